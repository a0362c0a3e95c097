/*
 * Handles the booking form's actions for a reservation number typed in the
 * c10b3a9e37107045aea62ec189d11b82e text box: confirm-ticket printing gated by payment-mode
 * rights, reopening a booking, plain reprint, and sending by email. The handlers share form
 * fields: currentPnrNo holds the number in use, msgBoxText carries prompt and result text,
 * keyActionCode records the action when IsSalesManExect1 diverts it, and emailSmsChannel picks the
 * send channel. Each booking lookup goes through ITSDatabase.FetchAllBookingDataByPNRNO scoped to
 * the session company. Most paths end by calling GetControllerStatus to refresh the form's
 * controls.
 */
using System;
using TelsaRio.DataBase;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
// ReSharper disable RedundantBoolCompare
// ReSharper disable SuggestUseVarKeywordEvident
// ReSharper disable ConvertIfStatementToSwitchStatement
// ReSharper disable InvertIf

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Prints a confirm ticket for the booking in currentPnrNo, but only when the user holds
        /// the PDF right that matches the booking's payment mode. The lookup uses the field as it
        /// already stands, so a caller must set currentPnrNo first; sender is cast to LinkLabel to
        /// show progress text while printing.
        /// </summary>
        private void RePrint_Ticket(object sender)
        {
            // Any failure, including a sender that is not a LinkLabel, is shown to the user and
            // logged.
            try
            {
                var strMsgBR = "";
                // An empty table means no booking was found for this number in the session
                // company, and strMsgBR may then carry the reason.
                var dtCurBookingDetails = ITSDatabase.FetchAllBookingDataByPNRNO(currentPnrNo, AppShared.Company_Id_Session, 0, out strMsgBR);
                if (dtCurBookingDetails.Rows.Count > 0)
                {
                    var intPaymentMode = AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.BookingPaymentMode]);
                    // The BookingType column is cast into AgentType; the value is only consulted
                    // in the pay-by-PNR branch below.
                    var eAgentType = (AppShared.AgentType)AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.BookingType]);
                    var CheckOk = false;

                    string puniPayment = "";
                    // The first branch whose test matches decides. For cash, credit and DC the
                    // right is part of the condition, so cash with AllowConfirmPDF off falls
                    // through every later branch, leaving CheckOk false and puniPayment empty, and
                    // the refusal message then names no payment type.
                    if ((intPaymentMode == (int)AppShared.PaymentMode.ePayByCash || intPaymentMode == (int)AppShared.PaymentMode.ePayByCredit || intPaymentMode == (int)AppShared.PaymentMode.ePayByDC) && AppShared.PDFRights.AllowConfirmPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Online Payment";
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByPhone)
                    {
                        if (AppShared.PDFRights.AllowPhonePDF)
                        {
                            CheckOk = true;
                            puniPayment = "Phone Payment";
                        }
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByPNR)
                    {
                        // For pay-by-PNR the agent type picks which right applies; any other agent
                        // type, or a missing right, leaves CheckOk false and the label empty.
                        if (eAgentType == AppShared.AgentType.General && AppShared.PDFRights.AllowGENERALAgentPDF)
                        {
                            CheckOk = true;
                            puniPayment = "Agent";
                        }
                        else if (eAgentType == AppShared.AgentType.Online && AppShared.PDFRights.AllowONLINEAgentPDF)
                        {
                            CheckOk = true;
                            puniPayment = "Agent";
                        }
                        else if (eAgentType == AppShared.AgentType.API && AppShared.PDFRights.AllowAPIAgentPDF)
                        {
                            CheckOk = true;
                            puniPayment = "Agent";
                        }
                        else if (eAgentType == AppShared.AgentType.B2C && AppShared.PDFRights.AllowB2CAgentPDF)
                        {
                            CheckOk = true;
                            puniPayment = "Agent";
                        }
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByBranch && AppShared.PDFRights.AllowBranchPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Branch";
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByGuest && AppShared.PDFRights.AllowGuestPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Guest";
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByAltBank && AppShared.PDFRights.AllowBankCardPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Bank";
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByAltCompany && AppShared.PDFRights.AllowCompanyCardPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Company";
                    }
                    else if (intPaymentMode == (int)AppShared.PaymentMode.ePayByQuota && AppShared.PDFRights.AllowAgentQuotaPDF)
                    {
                        CheckOk = true;
                        puniPayment = "Agent Quota";
                    }
                    if (CheckOk)
                    {
                        // The print runs only when Show returns 0; any other answer skips it, but
                        // the form is still reset below.
                        if (ZalviRen.Show("Do u want an confirm ticket print of Selected Booking ?" + "\nClick on No to continue...", AppShared.ZalviRenHeading, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Information) == 0)
                        {
                            // The number is read again from the text box here, after the rights
                            // check. That check used the value already in
                            // currentPnrNo, so if the box was edited since it
                            // was last read, the print goes to a different number than the one
                            // checked.
                            currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text);
                            ((LinkLabel)sender).Text = "Processing...";
                            // DoEvents lets the label repaint with the progress text before the
                            // print call blocks the UI thread.
                            Application.DoEvents();

                            DataBase.ITSPrint.PrintTicketByPNRNo(currentPnrNo, false);

                            ((LinkLabel)sender).Text = "Confirm";
                            Application.DoEvents();
                        }
                        // Whether or not the user printed, the booking is reset, the controls
                        // refreshed and the details cleared, and focus returns to the from-city
                        // box for the next booking.
                        ResetBooking(true);
                        GetControllerStatus();
                        ClearBookingDetails();
                        cmbFromCity.Focus();
                    }
                    else
                    {
                        ZalviRen.Show("You are not allowed to get an " + puniPayment + " Ticket Printout to Selected Booking..." + "\nPlease Contact Administrator." + "\nPrintout Allowed for " + puniPayment, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
                        GetControllerStatus();
                        cmbFromCity.Focus();
                    }
                }
                else
                {
                    // An empty message from the lookup falls back to a fixed not-confirmed text.
                    ZalviRen.Show((strMsgBR == "" ? "This is not a Confirmed Reservation No !!" : strMsgBR), AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
                    GetControllerStatus();
                    cmbFromCity.Focus();
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show("Error from  BOOKING." + "\nPlease Contact Administrator.", AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("RePrint_Ticket(object sender)" + ex);
                GetControllerStatus();
            }
        }

        private void LinkOpenBooking_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                // When IsSalesManExect1 returns true, only keyActionCode is recorded and the
                // booking is not opened here; the same string is passed to the check itself.
                if (IsSalesManExect1("View an"))
                {
                    keyActionCode = "View an";
                }
                else
                {
                    // OpenBooking has no exception handler of its own, so anything it throws lands
                    // in the catch below.
                    OpenBooking();
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show("Error from  BOOKING." + "\nPlease Contact Administrator.", AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("LinkOpenBooking_Click(object sender, LinkLabelLinkClickedEventArgs e)" + ex);
            }
        }

        /// <summary>
        /// Reopens a reservation in steps, each of which can end it early: read the number from the
        /// text box, save a close-reservation record, fetch the route details, save an
        /// open-reservation record, fetch the details again with the booking's own company, branch
        /// and service tax, then ask the user and call MakeConfirmToOpen. SaveDeleteCloseBooking
        /// and FetchAllBookingFromToDetails report failure by returning false, and each failure
        /// refreshes the controls and returns.
        /// </summary>
        private void OpenBooking()
        {
            currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text);
            var strMsgBR = "";
            var dtCurBookingDetails = ITSDatabase.FetchAllBookingDataByPNRNO(currentPnrNo, AppShared.Company_Id_Session, 0, out strMsgBR);
            if (dtCurBookingDetails.Rows.Count > 0)
            {
                var bookingDetails = new PROP_SaveTicket();
                bookingDetails.CM_CompanyID = AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.CompanyID]);
                bookingDetails.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                bookingDetails.BM_BranchID = AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.BranchID]);
                // The BookingPaymentMode column value is cast into BookingType and carried into
                // the route-details object below.
                bookingDetails.BTM_BookingTypeID = (AppShared.BookingType)AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.BookingPaymentMode]);
                bookingDetails.TranType = AppShared.TransactionType.CloseReservation;
                // The close record uses the booking's own company and branch, with the session
                // company as the booker.
                if (!SaveDeleteCloseBooking(bookingDetails))
                {
                    GetControllerStatus();
                    return;
                }
                var bookingFromToDetails = new PROP_ModifyData();
                bookingFromToDetails.BTM_BookingTypeID = bookingDetails.BTM_BookingTypeID;
                var isOK = true;
                if (!FetchAllBookingFromToDetails(bookingDetails, bookingFromToDetails, ref isOK))
                {
                    GetControllerStatus();
                    return;
                }
                // A fresh object is built for the open-reservation save, using the session company
                // and branch rather than the booking's.
                bookingDetails = new PROP_SaveTicket();
                bookingDetails.CM_CompanyID = AppShared.Company_Id_Session;
                bookingDetails.CM_CompanyID_BookBy = bookingDetails.CM_CompanyID;
                bookingDetails.BM_BranchID = AppShared.Branch_Id;
                bookingDetails.BTM_BookingTypeID = AppShared.BookingType.OpenReservation;
                bookingDetails.TranType = AppShared.TransactionType.OpenReservation;
                if (!SaveDeleteCloseBooking(bookingDetails))
                {
                    GetControllerStatus();
                    return;
                }
                bookingFromToDetails = new PROP_ModifyData();
                // The same object is then refilled with the booking's company and branch plus both
                // service tax amounts, keeping the open-reservation type and transaction, so the
                // second fetch sees the original booking's values.
                bookingDetails.CM_CompanyID = AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.CompanyID]);
                bookingDetails.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                bookingDetails.BM_BranchID = AppShared.ConvertToInt32(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.BranchID]);
                bookingDetails.ServiceTaxAmt = AppShared.ConvertToDouble(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.ServiceTaxAmt]);
                bookingDetails.ServiceTaxRoundUpAmt = AppShared.ConvertToDouble(dtCurBookingDetails.Rows[0][DataBase.DbBookingTicket.ServiceTaxRoundUpAmt]);
                bookingDetails.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                bookingDetails.BTM_BookingTypeID = AppShared.BookingType.OpenReservation;
                bookingDetails.TranType = AppShared.TransactionType.OpenReservation;
                // isOK is reset so that OS_AllowModifyCharge reflects only the outcome of this
                // second fetch.
                isOK = true;
                if (!FetchAllBookingFromToDetails(bookingDetails, bookingFromToDetails, ref isOK))
                {
                    GetControllerStatus();
                    return;
                }
                bookingDetails.OS_AllowModifyCharge = isOK;
                if (ZalviRen.Show("Do You Want to Open this Reservation No. : " + currentPnrNo + " ?", AppShared.ZalviRenHeading, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Information) == 0)
                {
                    msgBoxText = "";
                    // MakeConfirmToOpen is passed the CM_CompanyID of
                    // c2b74b71f18f61206f2ef0788f969e3d7, not the booking's company; msgBoxText
                    // receives any message, and a false result shows nothing here.
                    var success = ITSDatabase.MakeConfirmToOpen(c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID, AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, currentPnrNo, out msgBoxText);
                    if (success)
                    {
                        // On success the colour coding is reapplied and a non-empty returned
                        // message is shown.
                        ApplyColorCode();
                        if (msgBoxText != "")
                        {
                            ZalviRen.Show(msgBoxText, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
                        }
                    }
                }
            }
            else
            {
                ZalviRen.Show(strMsgBR == "" ? "This is not a Pending Reservation No !!" : strMsgBR, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
            }
            // Reached after the prompt whether answered yes or no, and after the not-found
            // message; the early returns above refresh the controls themselves.
            GetControllerStatus();
            Application.DoEvents();
        }

        /// <summary>
        /// Reprints the ticket for the number typed in the box, after the salesman check and the
        /// AllowRePrint right. On the normal path GetControllerStatus runs twice, inside the try
        /// and after it; the salesman and no-rights paths return from inside the try and so skip
        /// the final call.
        /// </summary>
        private void LinkRePrint_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                // The text is trimmed before conversion here, and the result is kept in
                // currentPnrNo, the field RePrint_Ticket reads.
                currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text.Trim());
                if (IsSalesManExect1("Print"))
                {
                    keyActionCode = "Print";
                    return;
                }
                else
                {
                    if (!AppShared.UserRightsGA.AllowRePrint)
                    {
                        msgBoxText = "Your Rights do not allow you to GET Re-Print Option..." + "\nPlease Contact Administrator.";
                        ZalviRen.Show(msgBoxText, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
                        GetControllerStatus();
                        return;
                    }
                    Application.DoEvents();
                    msgBoxText = "Do u want to take Re-Print of PNR No: " + currentPnrNo + "." + "\nClick on No to Give up...";
                    if (ZalviRen.Show(msgBoxText, AppShared.ZalviRenHeading, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Information) == 0)
                    {
                        Application.DoEvents();
                        GC.Collect();
                        bool blnPrint = DataBase.ITSPrint.PrintTicketByPNRNo(currentPnrNo, false);
                    }
                    GetControllerStatus();
                    GC.Collect();
                }
            }
            catch (Exception ex)
            {
                var strmsg1 = "data found";
                var strmsg2 = "OutOfMemoryException";
                var strmsg3 = "No records";
                var strmsg4 = "No Records";
                var strmsg5 = "Please check the Connectivity";
                // The whole exception text, including stack trace and inner exceptions, is
                // uppercased on both sides, so this test ignores case: a text holding "no records
                // found" matches here and never reaches the next branch, even though it also
                // contains "No records".
                if (ex.ToString().ToUpper().Contains("No Records Found".ToUpper()) ||
                    ex.ToString().ToUpper().Contains("Please enter valid PNR No".ToUpper()) ||
                    ex.ToString().ToUpper().Contains("Please enter PNR No".ToUpper()))
                {
                    msgBoxText = "There is No PNR Found for this Reservation No.\nPlease Check the ReservationNo.";
                    ZalviRen.Show(msgBoxText, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Error);
                }
                else if (ex.ToString().Contains(strmsg1) && ex.ToString().Contains(strmsg2) || 
                         ex.ToString().Contains(strmsg3) || ex.ToString().Contains(strmsg4) ||
                         ex.ToString().Contains(strmsg5))
                {
                    msgBoxText = "Sorry It is Not Working Now...";
                    ZalviRen.Show(msgBoxText, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Error);
                }
                else
                {
                    ZalviRen.Show("There is no Print for selected PNR No.", AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Error);
                }
                // Only ex.Message is logged, without the stack trace, unlike the other handlers
                // here, which log the whole exception.
                AppShared.SetErrorLog("While doing PrintOut\nDownload is Continueing....\n" + ex.Message);
            }
            GetControllerStatus();
        }

        /// <summary>
        /// Sends the booking by email: after the salesman check, it sets the shared channel to
        /// Email and passes the number from the text box to SaveFileForSmsEmail.
        /// </summary>
        private void LinkSendForEmail_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                var lnkLbl = sender as LinkLabel;
                // A sender that is not a LinkLabel leaves lnkLbl null, so the Tag read throws and
                // the catch logs it.
                var intEmailSmsFlagId = AppShared.ConvertToInt32(lnkLbl.Tag);
                if (IsSalesManExect1("Email"))
                {
                    keyActionCode = "Email";
                }
                else
                {
                    // The channel is set on the shared field ahead of the SaveFileForSmsEmail
                    // call.
                    emailSmsChannel = AppShared.EmailSms.Email;
                    SaveFileForSmsEmail(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
                }
            }
            catch (Exception ex)
            {
                // Errors in this handler are only logged; the user sees no message.
                AppShared.SetErrorLog("LinkOpenBooking_Click(object sender, LinkLabelLinkClickedEventArgs e)" + ex);
            }
            Application.DoEvents();
        }
    }
}
