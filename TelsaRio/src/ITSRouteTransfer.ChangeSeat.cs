/*
 * Turns a clerk's seat pick on the route-transfer form into a stored transfer request. A left
 * click checks that a free target seat is chosen and asks for confirmation. It then moves the
 * seat's colour and tag from the source button to the target button and gathers dates, combo
 * values and pricing results. These go to ITSDatabase.InsertTempRouteTransfer. On success it adds
 * a row to AppShared.DtRouteXFer, updates the counters and labels, and reloads both seat charts.
 */
using System;
using System.Data;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Handles a mouse click on the change-seat control and runs the whole transfer in one
        /// pass; each early return leaves the form as it is at that point.
        /// </summary>
        private void btnChangeRouteSeating01_Click(object sender, MouseEventArgs e)
        {
            try
            {
                // Right or middle clicks fall through and do nothing.
                if (e.Button == MouseButtons.Left)
                {
                    string BusSeatVariable, DialogMsg;
                    // If the target seat button is not in the chart's free-seat colour, no free
                    // seat has been picked, so the clerk is warned and nothing is stored.
                    if (selectedTargetSeat.BackColor != AppShared.ChartSeatBackColor)
                    {
                        // The target seat number has carriage returns, line feeds and spaces
                        // removed so it reads as one token in the warning text.
                        BusSeatVariable = targetSeatNo;
                        BusSeatVariable = BusSeatVariable.Replace("\r", "");
                        BusSeatVariable = BusSeatVariable.Replace("\n", "");
                        BusSeatVariable = BusSeatVariable.Replace(" ", "");

                        DialogMsg = "You have not selected any Seat No. \n\n To transfer seat " + BusSeatVariable + ", please select Seat No.";
                        ZalviRen.Show(DialogMsg, AppShared.iTSMessageTitle, ZalviRen.MessageIcon.Error);

                        System.GC.Collect();
                        seatPreview.Visible = false;
                        return;
                    }
                    
                    c2ce56fc899d09bd551782f6ddda84f01 = true;
                    // From here the preview stays visible even if the clerk later answers No.
                    seatPreview.Visible = true;
                    
                    // The target's new caption copies the line-break layout of the source caption:
                    // if the source held "\r", "\n" or a space, the same character is appended to
                    // the target number.
                    string DisplayText = targetSeatNo;
                    if (sourceSeatNo.Contains("\r"))
                        DisplayText = DisplayText + "\r";
                    if (sourceSeatNo.Contains("\n"))
                        DisplayText = DisplayText + "\n";
                    if (sourceSeatNo.Contains(" "))
                        DisplayText = DisplayText + " ";
                    
                    // Only CR and LF are removed from the source number, not spaces, before it is
                    // compared with the target number and used in messages and storage.
                    sourceSeatNo = sourceSeatNo.Replace("\r", "");
                    sourceSeatNo = sourceSeatNo.Replace("\n", "");
                    string DisplayMsg = "You are about to transfer bus seat";
                    string SeatMsg;

                    // Example: source "12\r\n" becomes "12"; with target "12" the message reads "
                    // 12. ", otherwise " 12 to seat 14 ".
                    if (sourceSeatNo != targetSeatNo)
                    {
                        SeatMsg = " " + sourceSeatNo + " to seat " + targetSeatNo + " ";
                    }
                    else
                    {
                        SeatMsg = " " + sourceSeatNo + ". ";
                    }

                    DisplayMsg = DisplayMsg + SeatMsg + "Would you like to continue?";
                    
                    // The dialog's default is the second button (No), so pressing Enter cancels;
                    // on No nothing is changed or stored.
                    if (ZalviRen.Show(DisplayMsg, AppShared.iTSMessageTitle, ZalviRen.MessageButtons.YesNo, 
                        ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Information) == ZalviRen.DialogResult.No)
                    {
                        System.GC.Collect();
                        return;
                    }

                    // Lets the form repaint after the dialog closes, before the seat buttons are
                    // rewritten.
                    Application.DoEvents();
                    System.GC.Collect();

                    // The source button goes back to the free-seat colour with an empty tag, and
                    // the target takes the preview's colour and tag, so the chart shows the move
                    // before the database call.
                    sourceSeatButton.BackColor = AppShared.ChartSeatBackColor;
                    sourceSeatButton.Tag = "";
                    sourceSeatButton.Text = sourceSeatButton.Text.Replace("\r", "");
                    sourceSeatButton.Text = sourceSeatButton.Text.Replace("\n", "");

                    selectedTargetSeat.Text = DisplayText;
                    selectedTargetSeat.BackColor = seatPreview.BackColor;
                    selectedTargetSeat.Tag = seatPreview.Tag;
                    
                    // The user id stored with the request comes from the preview's tag, not from
                    // the session.
                    int UserID = AppShared.ConvertToInt32(seatPreview.Tag);
                    
                    string TripDate = dtpSourceDate.Value.ToString("yyyy-MM-dd");
                    string TransferDate = dtpTargetDate.Value.ToString("yyyy-MM-dd");
                    
                    // Each id is read from the combo named on its line via
                    // AppShared.ConvertToInt32. The row built below reads the same combos, so the
                    // two must stay in step.
                    int TripRouteID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                    int TripBusId = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
                    int NewBusId = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                    int TransferRouteID = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                    int TransferPricingID = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
                    int TripPricingID = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);

                    // sourceArrangementId is read right after the TRIP pricing call and
                    // targetArrangementId right after the TRANSFER call. Each value therefore
                    // reflects the call just made, so these pairs must keep their order.
                    GetExpressPricingDetails(TripRouteID, TripBusId, NewBusId, TransferPricingID, "TRIP");
                    int NEW_IS_CHILD = sourceArrangementId;

                    GetExpressPricingDetails(TripRouteID, TripBusId, TransferRouteID, TripPricingID, "TRANSFER");
                    int NEW_FILL_SEAT = targetArrangementId;

                    string NEW_BUS_NAME = GetDisplayName(cmbSourceTime.Text);
                    string NEW_SUBROUTE = GetDisplayName(cmbTargetTime.Text);

                    // Stops before anything is sent to the database when CheckIfTripClosed reports
                    // true.
                    if (CheckIfTripClosed() == true) return;

                    string msg = "", errmsg = "";

                    // Returns a success flag and fills msg with a status word; only "SUCCESS" and
                    // "ERROR" produce a message to the clerk.
                    bool res = ITSDatabase.InsertTempRouteTransfer(AppShared.Company_Id_Session, 
                                                            AppShared.Branch_User_Id, 
                                                            UserID,
                                                            TripDate, 
                                                            TransferDate,
                                                            sourceSeatNo, 
                                                            targetSeatNo,
                                                            NewBusId, 
                                                            TransferRouteID, 
                                                            TransferPricingID, 
                                                            TripPricingID, 
                                                            sourceStartTime,
                                                            targetStartTime,
                                                            NEW_BUS_NAME, NEW_SUBROUTE, 
                                                            NEW_IS_CHILD, 
                                                            NEW_FILL_SEAT, 
                                                            out msg, out errmsg);
                    if (msg.ToString() == "SUCCESS")
                    {
                        ZalviRen.Show("Transfer request for \nticket " + sourceSeatNo.ToString() +
                                           " to seat " + targetSeatNo.ToString() +
                                           " / " + targetSeatNo.ToString() +
                                           " has been added successfully.", AppShared.iTSMessageTitle, ZalviRen.MessageIcon.Information);

                        // After either outcome both the trip side and the transfer side are
                        // cleared through their own click handlers.
                        ClearRequest_Trip_Click(btnShowSource, new EventArgs());
                        ClearRequest_Transfer_Click(btnShowTarget, new EventArgs());
                    }
                    else if (msg.ToString() == "ERROR")
                    {
                        ZalviRen.Show("Transfer request for \nticket " + sourceSeatNo.ToString() +
                                           " to seat " + targetSeatNo.ToString() +
                                           " / " + targetSeatNo.ToString() +
                                           " could not be added.\nPlease contact your administrator!", 
                                           AppShared.iTSMessageTitle,
                                           ZalviRen.MessageIcon.Error);

                        ClearRequest_Trip_Click(btnShowSource, new EventArgs());
                        ClearRequest_Transfer_Click(btnShowTarget, new EventArgs());
                    }
                    // Counters move only when the insert returned true, whatever text came back in
                    // msg.
                    if (res)
                    {
                        c14a1f6827aa924d13a07247c4d308047 = false;
                        requestsPending = true;
                        transferredSeatCount = transferredSeatCount + 1;
                    }

                    // Example: with totalSeatCount 3 and transferredSeatCount now 3, the remainder
                    // is 0, so the flag is cleared even when this insert failed.
                    if ((totalSeatCount - transferredSeatCount) <= 0)
                    {
                        c14a1f6827aa924d13a07247c4d308047 = false;
                    }

                    if (res)
                    {
                        try
                        {
                            DataRow dr;
                            dr = AppShared.DtRouteXFer.NewRow();
                            // ItemIdxfer is one more than the current row count, e.g. 4 rows give
                            // id 5. Ids stay sequential only while rows are appended and never
                            // removed.
                            dr["ItemIdxfer"] = AppShared.DtRouteXFer.Rows.Count + 1;
                            dr["UserIdXfer"] = UserID;
                            // Combo columns are stored as "text^value^TT", so readers of this
                            // table must split on '^'.
                            dr["BusNameXfer"] = cmbTransferFromCity.Text + "^" + TripRouteID + "^TT";
                            dr["RouteIDXfer"] = cmbTransferToCity.Text + "^" + TripBusId + "^TT";
                            dr["BusSeatXfer"] = targetSeatNo;
                            dr["newBusSeatXfer"] = sourceSeatNo;
                            dr["newBusNameXfer"] = cmbSourceRoute.Text + "^" + cmbSourceRoute.SelectedValue.ToString() + "^TT";
                            dr["newTimeTableCodeXfer"] = cmbTargetRoute.Text + "^" + cmbTargetRoute.SelectedValue.ToString() + "^TT";
                            dr["newRouteIDXfer"] = cmbSourceTime.Text + "^" + cmbSourceTime.SelectedValue.ToString() + "^TT";
                            dr["newPricingCodeXfer"] = cmbTargetTime.Text + "^" + cmbTargetTime.SelectedValue.ToString() + "^TT";
                            // The table keeps dates as dd/MM/yyyy, while the database call above
                            // received yyyy-MM-dd.
                            dr["TripDateXfer"] = this.dtpSourceDate.Value.ToString("dd/MM/yyyy");
                            dr["TransTypeXfer"] = this.dtpTargetDate.Value.ToString("dd/MM/yyyy");
                            dr["TransferTime"] = AppShared.GetServerDateTime.ToLongTimeString() + "";

                            // Any failure while building or adding the row is swallowed; the
                            // database insert has already been made by then.
                            AppShared.DtRouteXFer.Rows.Add(dr);

                        }
                        catch
                        {
                        }
                    }

                    // Both controls, the save button and the source-panel button named
                    // btnRouteSeating10 are disabled after every confirmed attempt, successful or
                    // not.
                    ca2e9512e3b64756cc34a268332f5620e.Enabled = false;
                    c35211c91d26e976cfe21393b6c8a3326.Enabled = false;

                    if (pnlSourceSeats != null)
                    {
                        foreach (Control ctrl in pnlSourceSeats.Controls)
                        {
                            if (ctrl is Button)
                            {
                                if (ctrl.Name == "btnRouteSeating10")
                                {
                                    ctrl.Enabled = false;
                                    // Stops at the first button with that name.
                                    break;
                                }
                            }
                        }
                    }

                    btnSaveEntry.Enabled = false;
                    // Displayed counts are clamped. Example: total 5 and transferred 6 show 0
                    // vacant and 5 transferred.
                    lblVacantSeats.Text = "TOTAL VACANT SEATS: " + ((totalSeatCount - transferredSeatCount) < 0 ? 0 : (totalSeatCount - transferredSeatCount));
                    lblTransferredSeats.Text = "TOTAL TRANSFERRED SEATS: " + ((transferredSeatCount > totalSeatCount) ? totalSeatCount : transferredSeatCount);
                    // Both seat charts are reloaded from current data, which can replace the
                    // colours and tags set earlier in this method.
                    LoadStatusSeat_Trip("TRANSFER");
                    LoadStatusSeat("TRIP");

                    if (pnlSourceSeats != null)
                    {
                        foreach (Control ctrl in pnlSourceSeats.Controls)
                        {
                            if (ctrl is Button)
                            {
                                // Only buttons in the free-seat colour are touched; their captions
                                // are trimmed and stripped of CR, LF and spaces, e.g. "1 2\r\n"
                                // becomes "12".
                                if (ctrl.BackColor == AppShared.ChartSeatBackColor)
                                {
                                    string btntxt = ctrl.Text.Trim();
                                    btntxt = btntxt.Replace("\r", "");
                                    btntxt = btntxt.Replace("\n", "");
                                    btntxt = btntxt.Replace(" ", "");
                                    ctrl.Text = btntxt;
                                }
                            }
                        }
                    }
                    return;

                }
            }
            catch (Exception Ex)
            {
                // Any exception is written to the error log with the handler name and the clerk
                // sees no message.
                AppShared.SetErrorLog("Message: btnChangeRouteSeating01_Click: " + Ex.ToString());
                return;
            }
        }
    }
}
