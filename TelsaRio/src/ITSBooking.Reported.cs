/*
 * Marks a booking's tickets as reported from the booking form, and also holds a PageDown print
 * shortcut and two seat-chart helpers. The report click reads the ticket checkboxes and loads the
 * booking by PNR. It then asks for confirmation, and for an OTP when the company setting requires
 * one, before calling ITSDatabase.TransferToReported and refreshing the form's UI controls. Errors
 * in that flow are shown or logged, not rethrown. BlinkMFsheat rebuilds the form's shared
 * splitTickets array from a colour table. BindTicketSlippingData shows a panel with a split-ticket
 * grid, or hides it when there are no rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Data.OleDb;
using System.Data.SqlClient;
using System.Windows.Forms;


using System.Diagnostics.Eventing;
using TelsaRio.Class.Properties;
using TelsaRio.Class;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Runs the whole report flow in one pass: collect tickets, load the PNR, confirm,
        /// transfer, then refresh. Every early exit returns without an exception, and anything
        /// unexpected that reaches the outer catch is only logged.
        /// </summary>
        protected void btnReported_Click(System.Object sender, System.EventArgs e)
        {
            // Filled from the first booking row and handed to AddNewSearchItem once the transfer
            // succeeds.
            LastBooking objLastBooking = new LastBooking();
            bool IsReported = false;
            try
            {
                // Set before any check, so it keeps this value even when the method returns early.
                transactionMode = AppShared.TransactionType.BookingCode;
                string str = "";
                string STRNSELECTEDTICKETS = "";

                // Only CheckBox controls directly inside this container count. Checked texts are
                // joined into STRNSELECTEDTICKETS and unchecked texts into str, each followed by a
                // comma.
                foreach (Control CTL in c3b3520a42047a08888e5c49bc878ff19.Controls)
                {
                    if (CTL is CheckBox)
                    {
                        if ((CTL as CheckBox).Checked)
                        {
                            // The duplicate test matches whole entries of the list, so "1" is
                            // still added once "11," is in it.
                            if (!("," + STRNSELECTEDTICKETS).Contains("," + CTL.Text + ","))
                            {
                                STRNSELECTEDTICKETS += CTL.Text + ",";
                            }
                        }
                        else
                        {
                            // Same whole-entry duplicate test as above, applied to the unchecked
                            // list.
                            if (!("," + str).Contains("," + CTL.Text + ","))
                            {
                                str = str + CTL.Text + ",";
                            }
                        }
                    }
                }

                // Strips the final comma, so checked boxes "A1" and "A2" give "A1,A2" rather than
                // "A1,A2,".
                if (str.EndsWith(","))
                {
                    str = str.Remove(str.Length - 1);
                }
                if (STRNSELECTEDTICKETS.EndsWith(","))
                {
                    STRNSELECTEDTICKETS = STRNSELECTEDTICKETS.Remove(STRNSELECTEDTICKETS.Length - 1);
                }

                currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text);
                string Str1 = "";
                // Str1 comes back through the out parameter; any non-empty text is treated as an
                // error and stops the flow below.
                DataTable DataEntry = ITSDatabase.FetchAllBookingDataByPNRNO(currentPnrNo, AppShared.Company_Id_Session, 1, out Str1);
                if (Str1 != "")
                {
                    ZalviRen.Show(Str1, AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                    ClearToolTip();
                    ApplyColorCode();
                    return;
                }
                // Str1 is always empty at this point because a non-empty value has already
                // returned, so the message shown is always "Not available for reporting".
                if (DataEntry.Rows.Count == 0)
                {
                    ZalviRen.Show(Str1 == "" ? "Not available for reporting" : Str1, AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                    ApplyColorCode();
                    return;
                }
                else if (DataEntry.Rows.Count == 1)
                {
                    // With exactly one row, the row's SplitTickets replaces whatever the
                    // checkboxes selected. With several rows the checked list is kept.
                    STRNSELECTEDTICKETS = AppShared.SafeString(DataEntry.Rows[0]["SplitTickets"]);
                }
                // This stops the flow when there are several rows and no box was checked, or when
                // the single row has no SplitTickets.
                if (STRNSELECTEDTICKETS == "")
                {
                    ZalviRen.Show("Booking not found", AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                    return;
                }

                // Every display field is read from the first row only.
                string RouteName1 = AppShared.SafeString(DataEntry.Rows[0]["RM_RouteName"]);
                string RouteName2 = AppShared.SafeString(DataEntry.Rows[0]["RM_JourneyRoute2"]);
                objLastBooking.MainRouteName = AppShared.SafeString(DataEntry.Rows[0]["RM_Group_Report_Name"]);
                objLastBooking.SubRouteName = RouteName1 + " to " + RouteName2;
                objLastBooking.PNRAmount = AppShared.ConvertToDouble(DataEntry.Rows[0]["TotalAmount"]).ToString("0.00");
                objLastBooking.PNRNo = currentPnrNo.ToString();
                objLastBooking.JDate = AppShared.ConvertToDateTime(DataEntry.Rows[0]["JM_JourneyStartDate"]).ToString("dd-MM-yyyy");
                objLastBooking.JTime = AppShared.SafeString(DataEntry.Rows[0]["RT_Time"]);
                objLastBooking.BTypeID = AppShared.ConvertToInt32(DataEntry.Rows[0]["BT_BookingTypeID"]);
                objLastBooking.TranStatus = AppShared.TransactionType.CurrentTransActiveBooking;
                // Unchecked seats come first, with the reported tickets in brackets; unchecked
                // "A3" with tickets "A1,A2" gives "A3 (A1,A2)".
                objLastBooking.SeatNames = str + " (" + STRNSELECTEDTICKETS + ")";
                objLastBooking.JM_PhoneNo = AppShared.SafeString(DataEntry.Rows[0]["JM_PhoneNo"]);


                ZalviRen.DialogResult dr = ZalviRen.DialogResult.No;
                dr = ZalviRen.Show("Do you want to report" + " Ticket No." + STRNSELECTEDTICKETS + "?",
                                                                    AppShared.ErrorHeader,
                                                                    ZalviRen.MessageButtons.YesNo,
                                                                    ZalviRen.MessageDefaultButton.Button2,
                                                                    ZalviRen.MessageIcon.Question);

                 c6e13a4dfb2785e0decc84d1454d89562.Focus();

                 PROP_SaveTicket Prop = new PROP_SaveTicket();
                 // The dialog is YesNo: No (also closing the box) ends here, and only Yes fills
                 // Prop for the transfer.
                 if (dr == ZalviRen.DialogResult.No)
                {
                    ClearToolTip();
                    return;
                }
                else if (dr == ZalviRen.DialogResult.Yes)
                {
                    // When the company setting asks for an OTP, the modal OTP form runs first. A
                    // value of -1 in AppShared.PH_BookingOTP after it closes cancels the report.
                    if (ITSCompanySetting.OS_AskOTPOnReporting)
                    {
                        frmReportedOTP doc = new frmReportedOTP();
                        DialogResult DocResult = DialogResult.None;
                        DocResult = doc.ShowDialog();
                        if (AppShared.PH_BookingOTP == -1)
                        {
                            ClearToolTip();
                            return;
                        }
                    }
                    else
                    {
                        Prop.PH_BookingOTP = -1;
                    }
                    // Prop carries the first row's company, journey date, route and route time
                    // into the transfer call below.
                    Prop.CM_CompanyID = AppShared.ConvertToInt32(DataEntry.Rows[0]["CM_CompanyID"]);
                    Prop.JM_JourneyStartDate = AppShared.ConvertToDateTime(DataEntry.Rows[0]["JM_JourneyStartDate"]);
                    Prop.RM_RouteID = AppShared.ConvertToInt32(DataEntry.Rows[0]["RM_RouteID"]);
                    Prop.RT_RouteTimeID = AppShared.ConvertToInt32(DataEntry.Rows[0]["RT_RouteTimeID"]);
                    Prop.PH_BookingOTP = AppShared.PH_BookingOTP;
                    // The status moves from an active booking to a report only after the user
                    // answers Yes.
                    objLastBooking.TranStatus = AppShared.TransactionType.CurrentTransReport;
                }

                // The first flag is true when a register printer name is configured, and the
                // second when printing register tickets is switched on.
                SetReportData(c2b74b71f18f61206f2ef0788f969e3d7.RegistersPrinterName == "" ? false : true,
                           c2b74b71f18f61206f2ef0788f969e3d7.IsConfig_PrintRegisterTickets != 0);
                string LastError = "";
                IsReported = false;
                string TransferError = "";
                // The date is passed as "yyyy-MM-dd" text, not as a DateTime. The procedure's text
                // goes into TransferError, which TransferToReported shows itself; a false result
                // is told below and the chart refreshed.
                IsReported = ITSDatabase.TransferToReported(Prop.CM_CompanyID,
                                                                                                currentPnrNo,
                                                                                                Prop.JM_JourneyStartDate.ToString("yyyy-MM-dd"),
                                                                                                Prop.RM_RouteID,
                                                                                                Prop.RT_RouteTimeID,
                                                                                                STRNSELECTEDTICKETS,
                                                                                                Prop.PH_BookingOTP, ref TransferError);
                
                // A true result refreshes the last-booking data and the search list before the UI
                // updates.
                if (IsReported)
                {
                    try
                    {
                        LastBookingCode(c2b74b71f18f61206f2ef0788f969e3d7);
                        AddNewSearchItem(objLastBooking);
                        if (LastError.Contains("OTP not found for this ticket"))
                        {
                            UpdateTranUI(c2b74b71f18f61206f2ef0788f969e3d7.IsConfig_PrintRegisterTickets != 0);
                            UpdateTranUI();
                            c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
                            c2ea7ff15e62dd24704036b50d6f912cc.Enabled = true;
                            c693a89cbcc25656351c91b873f4c276a.Restart();
                            c2e17d1402bb35c7a8a051085ed8b7789.Restart();
                            UpdateTranUI();
                            c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
                            c2ea7ff15e62dd24704036b50d6f912cc.Enabled = true;
                            ClearToolTip();
                            return;
                        }

                        // When the seat arrangement has been changed, the user is warned and the
                        // ChangeSeat update is applied. The method then returns before the tooltip
                        // and colour refresh that follow.
                        if (AppShared.IsArrangementChanged)
                        {
                            msgBoxText = "Selected Seat is Changed because\n\nConfigure by Admin.";
                            ZalviRen.Show(msgBoxText, AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                            UpdateTranUI(c2b74b71f18f61206f2ef0788f969e3d7.IsConfig_PrintRegisterTickets != 0);
                            UpdateRowsByChangeOperation(AppShared.OperationType.ChangeSeat);
                            return;
                        }
                        // Normal success path: tooltips are rebuilt for the current config and the
                        // seat colours are reapplied.
                        ClearToolTip();
                        RunToolTipWorker(c2b74b71f18f61206f2ef0788f969e3d7);
                        ApplyColorCode();
                        AddNewSearchItem(objLastBooking); 
                    }
                    catch (Exception ex)
                    {
                        // The two restarts and the input reset run before the error is classified,
                        // so the UI is reset whatever the exception was.
                        c693a89cbcc25656351c91b873f4c276a.Restart();
                        c2e17d1402bb35c7a8a051085ed8b7789.Restart();

                        UpdateTranUI();

                        c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
                        c2ea7ff15e62dd24704036b50d6f912cc.Enabled = true;

                        string strError1 = "ORA-01405";
                        string strError2 = "Not a valid month";
                        string strError3 = "Unable to connect to any of the specified MySQL hosts";
                        string strError4 = "MySQL Database required";
                        string strError5 = "Fetch has been disabled";
                        // Because && binds tighter than ||, strError1 and strError2 must both
                        // appear, while any one of the other three texts is enough. Any match is
                        // reported as a lost network connection.
                        if ((ex.ToString().Contains(strError1) &&
                            ex.ToString().Contains(strError2) ||
                            ex.ToString().Contains(strError3) ||
                            ex.ToString().Contains(strError4) ||
                            ex.ToString().Contains(strError5)))
                        {
                            msgBoxText = "No network connection!" +
                                            "\n\nPNR No : " + currentPnrNo;
                            ZalviRen.Show(msgBoxText, AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                        }
                        else
                        {
                            // Only this branch writes the exception to the error log; matches in
                            // the branch above are shown but not logged.
                            ZalviRen.Show("There is error in booking.", AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                            AppShared.SetErrorLog("PNR No : " + currentPnrNo + ", " + ex.ToString());
                        }

                        UpdateTranUI(c2b74b71f18f61206f2ef0788f969e3d7.IsConfig_PrintRegisterTickets != 0);
                        UpdateTranUI();

                        c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
                        c2ea7ff15e62dd24704036b50d6f912cc.Enabled = true;
                        ClearToolTip();
                        return;
                    }
                }
                else
                {
                    // A false transfer result lands here; the message the procedure returned was
                    // already shown inside TransferToReported.
                    ZalviRen.Show("Reported transfer was not completed.", AppShared.ErrorHeader, ZalviRen.MessageIcon.Warning);
                    ClearToolTip();
                    ApplyColorCode();
                }
            }
            catch (Exception ex)
            {
                // The outer catch logs the error but shows the user nothing.
                AppShared.SetErrorLog("Error Occour while reporting a booking : " + ex.ToString());
            }
        }

        /// <summary>
        /// PageDown triggers the same handler as the print button, passing that control as the
        /// sender.
        /// </summary>
        void ITSBooking1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.PageDown)
            {
                picbPrint_Click(ce2ef153c60de503d2c693847dc52f457, new EventArgs());
            }
        }

        /// <summary>
        /// Collects the SplitTickets of every row that shares a ticket group with an IsUsed=3,
        /// IssueType=2 row, but only when SyteVel.IsBlinkMF is 1.
        /// </summary>
        protected void BlinkMFsheat(DataTable paraDtApplyColor)
        {
            // Reset first, so splitTickets stays null when the flag is off, the table is empty or
            // nothing matches.
            splitTickets = null;
            if (SyteVel.IsBlinkMF == 1)
            {
                if (paraDtApplyColor.Rows.Count > 0)
                {
                    // Filtering works on copies, so the DefaultView filter of the caller's table
                    // is left unchanged.
                    DataTable Dt1 = paraDtApplyColor.Copy();
                    DataTable Dt2 = paraDtApplyColor.Copy();
                    Dt1.DefaultView.RowFilter = "IsUsed=3 and IssueType=2";
                    Dt1 = Dt1.DefaultView.ToTable();
                    string str = "";
                    // Each matching row adds its SplitTickets in single quotes followed by a
                    // comma.
                    for (int i = 0; i < Dt1.Rows.Count; i++)
                    {
                        str = str + "'" + Dt1.Rows[i]["SplitTickets"] + "'" + ",";
                    }
                    if (str.Length > 0)
                    {
                        int len = str.Length;
                        // Drops the last comma and adds brackets: "'T1','T2'," becomes
                        // "('T1','T2')", which gives the DataView filter "SplitTickets
                        // IN('T1','T2')".
                        str = "(" + str.Substring(0, len - 1) + ")";
                        Dt2.DefaultView.RowFilter = "SplitTickets IN" + str;
                        Dt2 = Dt2.DefaultView.ToTable();
                        // There is one entry per row of the full table in those groups, so rows
                        // with other IsUsed or IssueType values are included. A group spread over
                        // several rows repeats its value.
                        splitTickets = new string[Dt2.Rows.Count];
                        for (int i = 0; i < Dt2.Rows.Count; i++)
                        {
                            splitTickets[i] = AppShared.SafeString(Dt2.Rows[i]["SplitTickets"]);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the split-ticket grid panel, placed over a reference control, when the table has
        /// rows with a seat name, and hides the panel otherwise. Errors are logged, not thrown.
        /// </summary>
        private void BindTicketSlippingData(DataTable DTTicketSplitting)
        {
            try
            {
                if (DTTicketSplitting != null)
                {
                    if (DTTicketSplitting.Rows.Count > 0)
                    {
                        if (DTTicketSplitting.Columns.Count > 0)
                        {
                            // The filter is set on the caller's own DefaultView and stays there;
                            // the local variable then points to a filtered copy.
                            DTTicketSplitting.DefaultView.RowFilter = "SeatName is not null";
                            DTTicketSplitting = DTTicketSplitting.DefaultView.ToTable();
                        }
                    }

                    // Checked again after filtering, because dropping rows with a null SeatName
                    // can leave the table empty.
                    if (DTTicketSplitting.Rows.Count > 0)
                    {
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = true;
                        c482e7b833a2184adfcd1dddb1696f2c1.Text = "Segment: " + DTTicketSplitting.Rows[0]["SegmentName"].ToString();
                        // The panel sits at the reference control's position, and the second
                        // control is aligned to that control's right edge.
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Location = new Point(c3bc78a6cd5c692b63e764643c65961e3.Location.X, c3bc78a6cd5c692b63e764643c65961e3.Location.Y);
                        ca5952678c3c191322c8fa53c5b7be462.Location = new Point(c3bc78a6cd5c692b63e764643c65961e3.Location.X + c3bc78a6cd5c692b63e764643c65961e3.Width - ca5952678c3c191322c8fa53c5b7be462.Width, c3bc78a6cd5c692b63e764643c65961e3.Location.Y - ca5952678c3c191322c8fa53c5b7be462.Width);
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Width = cb02d2007ff308669ce82a57b47fdb781.Width;
                        // The panel height is the sum of three control heights minus 2; e.g. 200,
                        // 30 and 40 give a height of 268.
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Height = cb02d2007ff308669ce82a57b47fdb781.Height + cefd63d72c1fa6551d5d19c1451072c0e.Height + c3bc78a6cd5c692b63e764643c65961e3.Height - (2);
                        c4dc26bb2750d6f8f689a08dcfef0b30e.BackColor = Color.Black;
                        c4dc26bb2750d6f8f689a08dcfef0b30e.ForeColor = Color.White;
                        cdafef3f4cc6e756b1cd670568aeb953a.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                        cdafef3f4cc6e756b1cd670568aeb953a.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                        cdafef3f4cc6e756b1cd670568aeb953a.BackgroundColor = AppShared.SearchBackColor;
                        cdafef3f4cc6e756b1cd670568aeb953a.AutoGenerateColumns = true;
                        // Columns are generated from the filtered table, so the grid shows
                        // whatever columns that query returns.
                        cdafef3f4cc6e756b1cd670568aeb953a.DataSource = DTTicketSplitting;
                        cdafef3f4cc6e756b1cd670568aeb953a.Focus();
                    }
                    else
                    {
                        c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;
                    }
                }
                else
                {
                    c4dc26bb2750d6f8f689a08dcfef0b30e.Visible = false;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and the panel keeps whatever visibility it had before the
                // failure.
                AppShared.SetErrorLog("BindTicketSlippingData " + ex.ToString());
            }
        }

    }
}
