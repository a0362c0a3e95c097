/*
 * Handles link clicks on the booking form that run shortcut actions against a PNR number. Each
 * "_Key_Click" handler clears keyActionCode and then does one of two things: if _StatusValidation
 * accepts its three-letter code, it stores that code; otherwise it runs the action at once on the
 * PNR parsed from the c10b3a9e37107045aea62ec189d11b82e text box. _BookingSmsEmail_Click later
 * reads the stored code when a ticket link is clicked, writes that link's PNR into the same text
 * box, and dispatches to the matching action. Exceptions are caught in every handler and logged,
 * and all but one also show a warning box.
 */
namespace TelsaRio
{
    using System;
    using System.Data;
    using System.Windows.Forms;

    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Runs whichever action code the key handlers stored in keyActionCode,
        /// using the clicked link's text as the PNR number. Every path ends by clearing that code,
        /// including after a caught exception, so one stored action runs for one click only. Apart
        /// from a confirmed cancellation, the early returns inside the try skip that clearing, so
        /// after those the stored action stays pending for the next click.
        /// </summary>
        private void _BookingSmsEmail_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Lets pending window messages run before the handler starts its own work.
            Application.DoEvents();
            try
            {
                // If the sender is not a LinkLabel, label is null and the next line throws, which
                // lands in the catch below.
                LinkLabel label = sender as LinkLabel;
                // Links tagged "Email" carry no PNR action and only refresh the form.
                if (AppShared.SafeString(label.Tag) == "Email")
                {
                    this.RefreshNow();
                    return;
                }
                else
                {
                    // The parsed PNR is written back into the same box the key handlers read their
                    // PNR from, so both paths see the clicked ticket.
                    int pPNRNo = AppShared.ConvertToInt32(label.Text);
                    this.c10b3a9e37107045aea62ec189d11b82e.Text = pPNRNo.ToString();
                    if (this.keyActionCode == "BKS")
                    {
                        // The int rights flags become booleans here, where any nonzero value means
                        // allowed; the booking type comes from the
                        // c96ab84b1b5bd2e8f8b8cb18f4c2b893a field cast to BookingType.
                        bool flag = this.TryFetchBookingDetails(pPNRNo, (AppShared.BookingType) this.c96ab84b1b5bd2e8f8b8cb18f4c2b893a, AppShared.UserRightsGA.AllowPrint != 0, AppShared.UserRightsGA.AllowSMS != 0, AppShared.UserRightsGA.AllowEmail != 0);
                    }
                    else if (this.keyActionCode == "INQ")
                    {
                        string pMessage = "";
                        // The lookup is scoped to the session company; an empty table is treated
                        // as an unknown PNR, and a database message, when present, is shown
                        // instead of the default text.
                        DataTable table = ITSDatabase.FetchAllBookingDataByPNRNO(pPNRNo, AppShared.Company_Id_Session, 0, out pMessage);
                        if (table.Rows.Count == 0)
                        {
                            ZalviRen.Show((pMessage != "") ? pMessage : "Invalid PNR. Check ticket number and try again.", "Alert", ZalviRen.MessageIcon.Warning);
                            this.RefreshNow();
                            Application.DoEvents();
                            return;
                        }
                        // Re-printing is gated by AllowRePrint, a boolean, unlike the integer
                        // AllowPrint used elsewhere.
                        if (!AppShared.UserRightsGA.AllowRePrint)
                        {
                            this.msgBoxText = (pMessage == "") ? "You do not have privilege for Re-Printing." : pMessage;
                            ZalviRen.Show(this.msgBoxText, "Alert", ZalviRen.MessageIcon.Error);
                            this.RefreshNow();
                            return;
                        }
                        this.msgBoxText = "Print only ticket (PNRNO: " + pPNRNo + ") ?";
                        // Button2 (No) is the default, so pressing Enter declines and only
                        // refreshes the form; Yes prints the ticket for this PNR.
                        if (ZalviRen.Show(this.msgBoxText, "Alert", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                        {
                            Application.DoEvents();
                            TelsaRio.DataBase.ITSPrint.PrintTicketByPNRNo(pPNRNo, true);
                        }
                        else
                        {
                            this.RefreshNow();
                        }
                    }
                    else if (this.keyActionCode == "CAN")
                    {
                        string str4 = "";
                        // Cancellation starts with the same lookup and the same empty-table
                        // handling as the inquiry branch.
                        DataTable table2 = ITSDatabase.FetchAllBookingDataByPNRNO(pPNRNo, AppShared.Company_Id_Session, 0, out str4);
                        if (table2.Rows.Count == 0)
                        {
                            ZalviRen.Show((str4 != "") ? str4 : "Invalid PNR. Check ticket number and try again.", "Alert", ZalviRen.MessageIcon.Warning);
                            this.RefreshNow();
                            Application.DoEvents();
                            return;
                        }
                        // When c6b76ec5030eb3ade97172d3e6a94dd55 is set, the balance-print path
                        // replaces cancellation entirely and returns at once.
                        if (this.c6b76ec5030eb3ade97172d3e6a94dd55)
                        {
                            this._BalancePrint(table2, AppShared.UserRightsGA.AllowPrint != 0);
                            return;
                        }
                        else
                        {
                            // BookingQty is read before the dialog because it later decides which
                            // control gets focus if the user declines.
                            int num2 = AppShared.ConvertToInt32(table2.Rows[0]["BookingQty"]);
                            this.msgBoxText = "Confirm Ticket Cancellation?";
                            // No is the default here too. A Yes runs GC.Collect, then the fare
                            // step with print rights, then sets suppressAutoTab, and clears
                            // keyActionCode itself because this return bypasses the clearing at
                            // the end.
                            if (ZalviRen.Show(this.msgBoxText, "Alert", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                            {
                                GC.Collect();
                                this._TicketFaresByPNRNo(AppShared.UserRightsGA.AllowPrint != 0);
                                this.suppressAutoTab = true;
                                this.keyActionCode = "";
                                this.RefreshNow();
                                return;
                            }
                            else
                            {
                                // On No, the fares are fetched with printing off, and the booking
                                // type and the first row's mobile number are copied into the SMS
                                // controls before _EmailSMS_Send1 runs with the SMS right.
                                this._TicketFaresByPNRNo(false);
                                table2.TableName = "Details";
                                // The earlier empty-table return means this count is nonzero by
                                // now, so this block runs on every declined cancellation.
                                if (table2.Rows.Count > 0)
                                {
                                    this.c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = this.cmbBookingType.SelectedValue;
                                    this.c2ea7ff15e62dd24704036b50d6f912cc.Text = AppShared.SafeString(table2.Rows[0]["MobileNo"]);
                                    this._EmailSMS_Send1(AppShared.UserRightsGA.AllowSMS != 0);
                                    Application.DoEvents();
                                }
                                // Quantities 1 to 4 choose focus by whether the booking is online.
                                // For example, quantity 3 with CAM_IsOnline 0 focuses the
                                // booking-type combo, while quantity 5 always selects and focuses
                                // the cd3aa8053f2cda46330376264ca49bf3c box.
                                if (((num2 == 1) || (num2 == 2)) || ((num2 == 3) || (num2 == 4)))
                                {
                                    if (this.modifyBookingData.CAM_IsOnline == 0)
                                    {
                                        this.cmbBookingType.Focus();
                                    }
                                    else
                                    {
                                        // The whole text is selected before focusing, so the next
                                        // keystrokes replace it.
                                        this.cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                                        this.cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = this.cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                                        bool flag3 = this.cd3aa8053f2cda46330376264ca49bf3c.Focus();
                                    }
                                }
                                else
                                {
                                    this.cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                                    this.cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = this.cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                                    this.cd3aa8053f2cda46330376264ca49bf3c.Focus();
                                }
                            }
                        }
                    }
                    else if (this.keyActionCode == "EML")
                    {
                        this._EmailSMSReSend(AppShared.UserRightsGA.AllowSMS != 0);
                    }
                    else if (this.keyActionCode == "CRU")
                    {
                        // Filtering a copy leaves the DefaultView of dtSeatBookingData untouched.
                        // The filter inserts the link text unquoted, and if no row matches,
                        // Rows[0] throws and the catch handles it.
                        DataTable table3 = this.dtSeatBookingData.Copy();
                        table3.DefaultView.RowFilter = "Field1 = " + label.Text;
                        table3 = table3.DefaultView.ToTable();
                        int num3 = AppShared.ConvertToInt32(table3.Rows[0][AppKeys.COL_CODE].ToString());
                        // A route code maps to the group-codes form and any other code to the
                        // suburbs form. For example, COL_CODE equal to TAKE_FORM_ROUTES_V yields
                        // TAKE_FORM_GROUPCODES_V, and BindModifyData then receives false.
                        num3 = (num3 == AppKeys.TAKE_FORM_ROUTES_V) ? AppKeys.TAKE_FORM_GROUPCODES_V : AppKeys.TAKE_FORM_SUBURBS_V;
                        bool flag4 = this.BindModifyData(num3 == AppKeys.TAKE_FORM_SUBURBS_V, num3);
                    }
                    else if (this.keyActionCode == "PRE")
                    {
                        string str6 = "";
                        // The balance reprint reuses the PNR lookup and empty-table handling, then
                        // prints with the AllowPrint right.
                        DataTable table4 = ITSDatabase.FetchAllBookingDataByPNRNO(pPNRNo, AppShared.Company_Id_Session, 0, out str6);
                        if (table4.Rows.Count == 0)
                        {
                            ZalviRen.Show((str6 != "") ? str6 : "Invalid PNR. Check ticket number and try again.", "Alert", ZalviRen.MessageIcon.Warning);
                            this.RefreshNow();
                            Application.DoEvents();
                            return;
                        }
                        this._BalancePrint(table4, AppShared.UserRightsGA.AllowPrint != 0);
                    }
                    else if (this.keyActionCode == "BSE")
                    {
                        // The channel field is set before the call, because _BookingEMailSMS
                        // receives only the PNR.
                        this.emailSmsChannel = AppShared.EmailSms.Email;
                        this._BookingEMailSMS(pPNRNo);
                    }
                    else if (this.keyActionCode == "BOT")
                    {
                        this._BookingTransfer(pPNRNo);
                    }
                    else if (this.keyActionCode == "CFC")
                    {
                        // These two branches do not use the parsed PNR; the CTC branch passes the
                        // clicked link itself on.
                        this._CancelFaresConfirmation();
                    }
                    else if (this.keyActionCode == "CTC")
                    {
                        this._ViewDataByOnlyPNRNo_Click(sender);
                    }
                    else if (this.keyActionCode == "TBU")
                    {
                        this._ReBookTransferTicket(pPNRNo);
                    }
                    else if (this.keyActionCode == "NNS")
                    {
                        bool flag5 = this._NotifyBusStart(pPNRNo);
                    }
                    else if (this.keyActionCode == "DUE")
                    {
                        bool flag6 = this._DueBalancePayment(pPNRNo);
                    }
                }
            }
            catch (Exception exception)
            {
                // The full exception text, including the stack trace, is logged under the "Booking
                // 1069" prefix.
                ZalviRen.Show("Not able to process...!", "Alert", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("Booking 1069 : " + exception.ToString());
            }
            // Runs after the try completes normally or after the catch, but not after a return
            // inside the try.
            this.keyActionCode = "";
        }

        /// <summary>
        /// Serves a second kind of ticket link that does not use keyActionCode. It keeps the PNR in
        /// currentPnrNo rather than in the text box, then hands both the sender and the PNR text to
        /// _BusStartNotifyUpdate. Its plain EventArgs signature lets it be wired to a general click
        /// event.
        /// </summary>
        private void _BookingSmsEmail1_Click(object sender, EventArgs e)
        {
            Application.DoEvents();
            try
            {
                LinkLabel label = sender as LinkLabel;
                if (AppShared.SafeString(label.Tag) == "Email")
                {
                    this.RefreshNow();
                }
                else
                {
                    this.currentPnrNo = AppShared.ConvertToInt32(label.Text);
                    this._BusStartNotifyUpdate(sender, this.currentPnrNo.ToString());
                }
            }
            catch (Exception exception)
            {
                ZalviRen.Show("Not able to process...!", "Alert", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("Booking 1069 : " + exception.ToString());
            }
        }

        private void _BookingWindow_Key_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                // Clearing first means a code left pending by another shortcut does not survive
                // when validation returns false.
                this.keyActionCode = "";
                // When _StatusValidation returns true, only the code is stored and the action
                // waits for a ticket link click; when it returns false, the action runs now on the
                // PNR already in the box.
                if (this._StatusValidation("BKS"))
                {
                    this.keyActionCode = "BKS";
                }
                else
                {
                    this._GetByPNRNo(AppShared.ConvertToInt32(this.c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.UserRightsGA.AllowPrint != 0);
                }
            }
            catch (Exception exception)
            {
                ZalviRen.Show("Not able to process...!", "Alert", ZalviRen.MessageIcon.Warning);
                // These key handlers log only exception.Message, not the full exception text.
                AppShared.SetErrorLog("Booking 2137 => " + exception.Message);
            }
            Application.DoEvents();
        }

        private void _BusStartConfirmation_Key_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                this.keyActionCode = "";
                // Same pattern as the booking shortcut, but the immediate path runs
                // _NotifyBusStart.
                if (this._StatusValidation("NNS"))
                {
                    this.keyActionCode = "NNS";
                }
                else
                {
                    bool flag = this._NotifyBusStart(AppShared.ConvertToInt32(this.c10b3a9e37107045aea62ec189d11b82e.Text));
                }
            }
            catch (Exception exception)
            {
                ZalviRen.Show("Not able to process...!", "Alert", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("Booking 2137 => " + exception.Message);
            }
            Application.DoEvents();
        }

        private void _DueBalancePayment_Key_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                this.keyActionCode = "";
                // A stored "DUE" runs the due balance payment on the next ticket link click.
                if (this._StatusValidation("DUE"))
                {
                    this.keyActionCode = "DUE";
                }
                else
                {
                    // The immediate path parses the PNR from the text box, and ConvertToInt32
                    // decides what non-numeric text becomes.
                    bool flag = this._DueBalancePayment(AppShared.ConvertToInt32(this.c10b3a9e37107045aea62ec189d11b82e.Text));
                }
            }
            catch (Exception exception)
            {
                ZalviRen.Show("Not able to process...!", "Alert", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("Booking 2137 => " + exception.Message);
            }
            Application.DoEvents();
        }

        private void _reBookingTransfer_Key_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                this.keyActionCode = "";
                // Same store-or-run pattern for the "TBU" code, whose action is
                // _ReBookTransferTicket.
                if (this._StatusValidation("TBU"))
                {
                    this.keyActionCode = "TBU";
                }
                else
                {
                    this._ReBookTransferTicket(AppShared.ConvertToInt32(this.c10b3a9e37107045aea62ec189d11b82e.Text));
                }
            }
            catch (Exception exception)
            {
                // Unlike the other handlers, this catch shows no message box, so a failure here
                // reaches only the error log.
                AppShared.SetErrorLog("Booking 1559 " + exception.ToString());
            }
            // Lets pending window messages run again after the action, including after a caught
            // exception.
            Application.DoEvents();
        }
    }
}
