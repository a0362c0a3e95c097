/*
 * Handles mouse activity on the booking-details grid held in cba82b0b89c5dee4f331ee3684b8598a4 on
 * the ITSBooking form. A cell click reads the row's PNR and booking type, then dispatches on the
 * clicked column's header text to cancel, recolour seats, reprint, duplicate-print, reset or edit
 * a phone reservation's auto-cancel time. The work is delegated to form helpers such as
 * CancelGridBooking, TryFetchBookingDetails, ColourBookingTypeSeats, ReprintTickets and
 * ResetBookingForPnr, and to ITSDatabase and ITSPrint. The two mouse handlers switch the form's
 * cursor to a hand over columns 0 and 5 and back to the default on leaving a cell.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Header text is compared case-insensitively through ToUpper, so a "Cancel" or "CANCEL"
        /// header both match; any exception not caught by an inner block is logged with only its
        /// message and the click is dropped.
        /// </summary>
        private void Dgv_BookingDetails_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // A negative row index means the column header was clicked, so there is no row to
                // read a PNR from.
                if (e.RowIndex < 0)
                {
                    return;
                }
                this.Is_Binding = true;
                AppShared.BookingType bookingType = AppShared.BookingType.Booking;
                int pnrNo = 0;
                // If either cell cannot be read, the error is logged and the click still goes on
                // with pnrNo 0 and booking type Booking, or with whatever was read before the
                // failure.
                try
                {
                    pnrNo = AppShared.ConvertToInt32(this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["PNR"].Value);
                    // The PNR is echoed into c10b3a9e37107045aea62ec189d11b82e; the Seats, RePrint
                    // and Details branches blank it again once they finish.
                    this.c10b3a9e37107045aea62ec189d11b82e.Text = pnrNo.ToString();
                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["BTM_BookingTypeID"].Value);
                }
                catch (Exception exception)
                {
                    AppShared.SetErrorLog("Error while fetching the booking type :" + exception.ToString());
                }
                if (this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText.ToUpper() == "Cancel".ToUpper())
                {
                    // Answering No returns before any control is hidden or disabled, so the form
                    // stays as it was.
                    if (ZalviRen.Show("Do you want to cancel the Ticket then press Yes else No", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                    {
                        return;
                    }
                    this.c7fed95d2ec2ea9bac624cb4f042da531.Visible = false;
                    // Pumps pending messages so the hidden control repaints before the
                    // cancellation runs on the UI thread.
                    Application.DoEvents();
                    this.SetPassengerFieldsEnabled(false, true);
                    this.SetModifyControlsEnabled(false);
                    // On success the grid is unbound so the cancelled booking no longer shows; on
                    // failure c7fed95d2ec2ea9bac624cb4f042da531 is made visible again.
                    if (this.CancelGridBooking(pnrNo, true))
                    {
                        this.c7fed95d2ec2ea9bac624cb4f042da531.Visible = false;
                        this.cba82b0b89c5dee4f331ee3684b8598a4.DataSource = null;
                        Application.DoEvents();
                    }
                    else
                    {
                        this.c7fed95d2ec2ea9bac624cb4f042da531.Visible = true;
                    }
                    return;
                }
                TelsaRio.Class.Properties.dbParameters dbParameter;
                if (this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText.ToUpper() == "Seats".ToUpper())
                {
                    // Seats are recoloured only when TryFetchBookingDetails reports success for
                    // this PNR and booking type.
                    if (this.TryFetchBookingDetails(pnrNo, bookingType, false, false, false))
                    {
                        Application.DoEvents();
                        this.c7fed95d2ec2ea9bac624cb4f042da531.BringToFront();
                        // The query parameters take company, route, route time and origin city
                        // from c2b74b71f18f61206f2ef0788f969e3d7, but the booking company from the
                        // session.
                        dbParameter = new TelsaRio.Class.Properties.dbParameters()
                        {
                            CM_CompanyID = this.c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
                            CM_CompanyID_BookBy = AppShared.Company_Id_Session,
                            RM_RouteID = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID,
                            RT_RouteTimeID = this.c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID,
                            JM_JourneyFrom = this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID
                        };
                        TelsaRio.Class.Properties.dbParameters dbParameter1 = dbParameter;
                        DateTime value = this.DtpDateTime.Value;
                        // The journey date is sent as day/month/year text, so 5 March 2024 becomes
                        // "05/03/2024".
                        dbParameter1.JM_JourneyStartDate = value.ToString("dd/MM/yyyy");
                        dbParameter.BAM_ArrangementID = this.c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                        dbParameter.BTM_BookingTypeID = bookingType;
                        DataTable dataTable = ITSDatabase.FetchSeatDetailsByBookingType(dbParameter);
                        // The result table is named after the booking type's integer value, so a
                        // type whose value is 3 yields TableName "3" before ColourBookingTypeSeats
                        // sees it.
                        dataTable.TableName = ((int)bookingType).ToString();
                        this.ColourBookingTypeSeats(dataTable);
                        this.c10b3a9e37107045aea62ec189d11b82e.Text = "";
                        this.transactionMode = AppShared.TransactionType.Booking;
                        Application.DoEvents();
                    }
                    return;
                }
                if (this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText.ToUpper() == "RePrint".ToUpper())
                {
                    // The rights check runs before the confirmation, so a user without reprint
                    // rights is never asked.
                    if (!AppShared.UserRightsGA.AllowRePrint)
                    {
                        this.msgBoxText = "You don't have rights for reprint";
                        ZalviRen.Show(this.msgBoxText, "ITS", ZalviRen.MessageIcon.Information);
                        return;
                    }
                    // Answering No falls through the remaining header checks; none match
                    // "RePrint", so only Is_Binding is cleared at the end.
                    if (ZalviRen.Show("Do you want to print the Ticket then press Yes else No", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        Application.DoEvents();
                        GC.Collect();
                        bool flag = TelsaRio.DataBase.ITSPrint.PrintTicketByPNRNo(pnrNo, false);
                        this.c10b3a9e37107045aea62ec189d11b82e.Text = "";
                        this.transactionMode = AppShared.TransactionType.Booking;
                        return;
                    }
                }
                if (this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText.ToUpper() == "Details".ToUpper())
                {
                    string str = "";
                    // The message text comes back through the out parameter and is shown when the
                    // lookup yields too few rows.
                    DataTable dataTable1 = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, 0, out str);
                    // One row or fewer counts as no data, and the dialog uses the returned message
                    // unless it is empty, in which case "No Data In List" is shown.
                    if (dataTable1.Rows.Count <= 1)
                    {
                        this.msgBoxText = (str == "" ? "No Data In List" : str);
                        ZalviRen.Show(this.msgBoxText, "ITS", ZalviRen.MessageIcon.Error);
                        return;
                    }
                    if (ZalviRen.Show("Do you want to duplicate print the Ticket then press Yes else No", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        // The table already fetched above is handed straight to ReprintTickets;
                        // answering No falls through like the RePrint branch.
                        bool flag1 = this.ReprintTickets(dataTable1, 1);
                        this.c10b3a9e37107045aea62ec189d11b82e.Text = "";
                        this.transactionMode = AppShared.TransactionType.Booking;
                        return;
                    }
                }
                if (AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText).ToUpper() == "Reset".ToUpper())
                {
                    this.ResetBookingForPnr(pnrNo);
                    return;
                }
                // Phone works as a two-step toggle: the first click on an inactive row arms it,
                // and a later click on the now active row saves the chosen time.
                if (AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText).ToUpper() == "Phone".ToUpper())
                {
                    if (AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["BTM_IsPhoneReservation"].Value) == "InActive")
                    {
                        // Marking this row Active and every other row InActive keeps at most one
                        // row armed for a time change.
                        this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["BTM_IsPhoneReservation"].Value = "Active";
                        // cc708c772df9ebad0e0f2376dad238b4c stays enabled only while a row is
                        // armed; the save path disables it again.
                        this.cc708c772df9ebad0e0f2376dad238b4c.Enabled = true;
                        try
                        {
                            foreach (DataGridViewRow row in this.cba82b0b89c5dee4f331ee3684b8598a4.Rows)
                            {
                                if (row.Index == e.RowIndex)
                                {
                                    continue;
                                }
                                row.Cells["BTM_IsPhoneReservation"].Value = "InActive";
                            }
                            // The stored auto-cancel time is split on the colon to preload the
                            // hour, minute and AM/PM combo boxes; for example "7:30PM" gives hour
                            // "07", minute "30" and "PM". Text with no colon leaves the combos
                            // unchanged.
                            string str1 = AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["AutoCancel"].Value);
                            char[] chrArray = new char[] { ':' };
                            string[] strArrays = str1.Split(chrArray);
                            if (strArrays.Length > 1)
                            {
                                // Any text after the colon that lacks "PM" is taken as AM.
                                string str2 = (strArrays[1].Contains("PM") ? "PM" : "AM");
                                int num1 = AppShared.ConvertToInt32(strArrays[0]);
                                string str3 = num1.ToString("00");
                                strArrays[1] = strArrays[1].Replace(str2, "");
                                int num2 = AppShared.ConvertToInt32(strArrays[1]);
                                string str4 = num2.ToString("00");
                                this.cmbPhoneHours.Text = str3;
                                this.cmbPhoneMin.Text = str4;
                                this.cmbPhoneAMPM.Text = str2;
                                bool flag2 = this.cmbPhoneHours.Focus();
                            }
                        }
                        catch (Exception exception1)
                        {
                            AppShared.SetErrorLog("Error while changing phone reservation type :" + exception1.ToString());
                        }
                        // Returning here stops the next block from seeing the freshly set "Active"
                        // value and saving in the same click.
                        return;
                    }
                }
                // This block is reached only when the row was already Active before the click,
                // that is, on the second click of the toggle.
                if (AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Columns[e.ColumnIndex].HeaderText).ToUpper() == "Phone".ToUpper() && AppShared.SafeString(this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["BTM_IsPhoneReservation"].Value) == "Active")
                {
                    // Without the auto-cancel setting, only a warning is shown and the row stays
                    // armed, because the disarming steps below sit in the other branch.
                    if (!SyteVel.HasPhoneAutoCancel)
                    {
                        this.msgBoxText = "You cannot change the phone reservation type";
                        ZalviRen.Show(this.msgBoxText, "ITS", ZalviRen.MessageIcon.Warning);
                    }
                    else
                    {
                        // The new time is rebuilt from the combo boxes, for example "07", "30" and
                        // "PM" give "07:30 PM", and the same text is shown in the prompt and sent
                        // to the database.
                        string str5 = string.Concat(this.cmbPhoneHours.Text, ":", this.cmbPhoneMin.Text, " ", this.cmbPhoneAMPM.Text);
                        if (ZalviRen.Show(string.Concat("Do you want to update it's auto cancellation time to ", str5, " for the pnr ", pnrNo, " then press Yes else No"), "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                        {
                            bool flag3 = false;
                            // When the update call returns true, the seat map is refreshed for
                            // phone bookings so the seat colours reflect the change.
                            if (ITSDatabase.UpdateJMPhoneTime(AppShared.Company_Id_Session, AppShared.Branch_User_Id, pnrNo, str5, out flag3))
                            {
                                Application.DoEvents();
                                this.c7fed95d2ec2ea9bac624cb4f042da531.BringToFront();
                                dbParameter = new TelsaRio.Class.Properties.dbParameters()
                                {
                                    CM_CompanyID = this.c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
                                    CM_CompanyID_BookBy = AppShared.Company_Id_Session,
                                    RM_RouteID = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID,
                                    RT_RouteTimeID = this.c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID,
                                    JM_JourneyFrom = this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID
                                };
                                TelsaRio.Class.Properties.dbParameters dbParameter2 = dbParameter;
                                DateTime value1 = this.DtpDateTime.Value;
                                dbParameter2.JM_JourneyStartDate = value1.ToString("dd/MM/yyyy");
                                dbParameter.BAM_ArrangementID = this.c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID;
                                dbParameter.BTM_BookingTypeID = AppShared.BookingType.Phone;
                                DataTable dataTable2 = ITSDatabase.FetchSeatDetailsByBookingType(dbParameter);
                                dataTable2.TableName = "2";
                                this.ColourBookingTypeSeats(dataTable2);
                                Application.DoEvents();
                            }
                            // The error is shown whenever the out flag comes back false, whatever
                            // the update call returned.
                            if (!flag3)
                            {
                                this.msgBoxText = "Error while updating the phone reservation auto cancel type!";
                                ZalviRen.Show(this.msgBoxText, "ITS", ZalviRen.MessageIcon.Error);
                            }
                        }
                        // Whether the user answered Yes or No, the row is disarmed and the control
                        // disabled, so the next Phone click starts the toggle over.
                        this.cba82b0b89c5dee4f331ee3684b8598a4.Rows[e.RowIndex].Cells["BTM_IsPhoneReservation"].Value = "InActive";
                        this.cc708c772df9ebad0e0f2376dad238b4c.Enabled = false;
                    }
                }
                // Is_Binding is cleared only on this path; the branches that return earlier leave
                // it set.
                this.Is_Binding = false;
            }
            catch (Exception exception2)
            {
                AppShared.SetErrorLog(string.Concat("Error while Dgv_BookingDetails_CellClick ", exception2.Message));
            }
        }

        private void Dgv_BookingDetails_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Only data rows in columns 0 and 5 get the hand cursor; moving elsewhere does not
            // restore it, which is left to the leave handler.
            if ((e.ColumnIndex == 0 || e.ColumnIndex == 5) && e.RowIndex >= 0)
            {
                base.Cursor = Cursors.Hand;
            }
        }

        private void Dgv_BookingDetails_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving any cell puts the form's cursor back to the default, undoing the hand set by
            // the move handler.
            base.Cursor = Cursors.Default;
        }
    }
}
