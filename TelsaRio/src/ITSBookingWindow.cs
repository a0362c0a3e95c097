/*
 * Decides whether a booking's confirmation email can be resent and, if so, shows an editable email
 * box filled with the booking's stored address. PrepareResendEmail first positions the control
 * ce0180e28361668f14480421c54ee57d4 according to the current channel and side setting. It then
 * loads the booking rows for the PNR and uses the first row's confirmation channel and agent type,
 * checked against the email rights, to decide whether a confirmation was sent. If none was sent,
 * or the PNR has no rows, it shows a message, clears the PNR screen and refocuses the from-city
 * box. EmailLabel_LinkClicked either records action code "3" or calls ResendEmailSms, and both
 * methods log exceptions instead of letting them escape.
 */
#region Using Directives

using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

#endregion

namespace TelsaRio
{
    //declare the class
    public partial class ITSBooking : Form
    {

        #region >> Private Methods

        private void PrepareResendEmail(int pnrNo)
        {
            try
            {
                ce0180e28361668f14480421c54ee57d4.BorderStyle = BorderStyle.None;
                // Caps the email text box at 1000 characters before it is filled from the booking
                // row below.
                ccce7770b5956bf24c9a7cc60bad4c3aa.MaxLength = 1000;
                cdbe2a4ecc8541edd79669a99e1d69295.Text = "BOOKING CONFIRMED FOR : ";
                // Placement depends on the form-level emailSmsChannel, not on the channel stored
                // with the booking, which is read later.
                if (emailSmsChannel == AppShared.EmailSms.AgentEmail)
                {
                    if (!placePopupsLeft)
                    {
                        // Puts the control against the right edge of
                        // c3b3520a42047a08888e5c49bc878ff19, level with its top; an anchor at
                        // X=100 with width 200 places it at X=300.
                        ce0180e28361668f14480421c54ee57d4.Location = new Point(c3b3520a42047a08888e5c49bc878ff19.Location.X + c3b3520a42047a08888e5c49bc878ff19.Width, c3b3520a42047a08888e5c49bc878ff19.Location.Y);
                    }
                    else
                    {
                        // Puts the control so its right edge meets the anchor's left edge; an
                        // anchor at X=400 with a control width of 250 gives X=150.
                        ce0180e28361668f14480421c54ee57d4.Location = new Point(c3b3520a42047a08888e5c49bc878ff19.Location.X - ce0180e28361668f14480421c54ee57d4.Width, c3b3520a42047a08888e5c49bc878ff19.Location.Y);
                    }
                }
                else
                {
                    // Adds the X of cb16a666bda24332a67773a1169df3c72 to the X of
                    // cb02d2007ff308669ce82a57b47fdb781, and the Top of
                    // ced0e3fea6ace2167feca21729f26436e to the Y of the same control.
                    ce0180e28361668f14480421c54ee57d4.Location = new Point(cb16a666bda24332a67773a1169df3c72.Location.X + cb02d2007ff308669ce82a57b47fdb781.Location.X, ced0e3fea6ace2167feca21729f26436e.Top + cb02d2007ff308669ce82a57b47fdb781.Location.Y);
                }

                string ITEMID = "";
                // ITEMID comes back through the out parameter and is used only as the warning text
                // when no rows are returned.
                DataTable dtBookingDetail = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, 1, out ITEMID);
                if (dtBookingDetail.Rows.Count > 0)
                {

                    // Only the first row is read, both for the channel and for the agent type.
                    int confirmsendEmailSms = AppShared.ConvertToInt32(dtBookingDetail.Rows[0]["ConfirmsendEmailSms"]);
                    AppShared.AgentType agentType = (AppShared.AgentType)AppShared.ConvertToInt32(dtBookingDetail.Rows[0]["AgentType"]);
                    bool Chk_Send_Confirm_Message = false;
                    string EmailID = "";
                    // The first matching channel wins; if its right is off or no branch matches,
                    // the flag stays false and EmailID stays empty.
                    if (confirmsendEmailSms == (int)AppShared.EmailSms.AgentEmail && AppShared.EmailRights.AllowConfirmEmail == true)
                    {//Agent Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Agent Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.AgentPhone && AppShared.EmailRights.AllowPhoneEmail == true)
                    {//Phone Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Phone Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.Agent)
                    {
                        if (agentType == AppShared.AgentType.General && AppShared.EmailRights.AllowGENERALAgentEmail == true)
                        {//Genral Agent Email
                            Chk_Send_Confirm_Message = true;
                            EmailID = "General Agent Email";
                        }
                        else if (agentType == AppShared.AgentType.Online && AppShared.EmailRights.AllowONLINEAgentEmail == true)
                        {//Online Agent Email
                            Chk_Send_Confirm_Message = true;
                            EmailID = "Online Agent Email";
                        }
                        else if (agentType == AppShared.AgentType.API && AppShared.EmailRights.AllowAPIAgentEmail == true)
                        {//API Agent Email
                            Chk_Send_Confirm_Message = true;
                            EmailID = "API Agent Email";
                        }
                        else if (agentType == AppShared.AgentType.B2C && AppShared.EmailRights.AllowB2CAgentEmail == true)
                        {//B2C Agent Email
                            Chk_Send_Confirm_Message = true;
                            EmailID = "B2C Agent Email";
                        }
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.Branch && AppShared.EmailRights.AllowBranchEmail == true)
                    {//Branch Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Branch Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.Guest && AppShared.EmailRights.AllowGuestEmail == true)
                    {//Guest Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Guest Email";

                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.BankCard && AppShared.EmailRights.AllowBankCardEmail == true)
                    {//Bank Card Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Bank Card Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.CompanyCard && AppShared.EmailRights.AllowCompanyCardEmail == true)
                    {//Company Card Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Company Card Email";

                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.AgentQuota && AppShared.EmailRights.AllowAgentQuotaEmail == true)
                    {//Agent Quota Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Agent Quota Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.OnlineDeposit && AppShared.EmailRights.AllowOnlineWalletEmail == true)
                    {//Online Wallet Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Online Wallet Email";
                    }
                    else if (confirmsendEmailSms == (int)AppShared.EmailSms.Others && AppShared.EmailRights.AllowConfirmEmail == true)
                    {
                        //Others Email
                        Chk_Send_Confirm_Message = true;
                        EmailID = "Others Email";
                    }

                    if (Chk_Send_Confirm_Message)
                    {
                        // Stored in the form field bookingEmailId so that later code can see the
                        // address being edited.
                        bookingEmailId = AppShared.SafeString(dtBookingDetail.Rows[0]["EmailId"]);
                        Visibility_RMKBK(true, true);

                        ce0180e28361668f14480421c54ee57d4.Visible = true;
                        // Copies the back colour of ce2c3f5fd65229d932e8a8fe63f535ac6 so the shown
                        // control blends with it.
                        ce0180e28361668f14480421c54ee57d4.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
                        ce0180e28361668f14480421c54ee57d4.BringToFront();

                        ccce7770b5956bf24c9a7cc60bad4c3aa.Text = bookingEmailId;
                        // Selecting the whole address means the user's first keystroke replaces it
                        // rather than appending to it.
                        ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionStart = 0;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionLength = ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Length;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.Focus();
                    }
                    else
                    {
                        // When no channel matched, EmailID is empty here, so the channel name in
                        // the message is blank.
                        ZalviRen.Show("Entered PNR No is Not Found in " + EmailID + ".\n\n" + "No Confirmation Message was Sent for this PNR Booking : " + EmailID, "Info", ZalviRen.MessageIcon.Information);
                        EmptyPNRScreen();
                        cmbFromCity.Focus();
                    }
                }
                else
                {
                    // An empty ITEMID falls back to the fixed invalid-PNR text; otherwise the text
                    // returned by the fetch is shown.
                    ZalviRen.Show(ITEMID == "" ? "Invalid PNR NO. !" : ITEMID, "Info", ZalviRen.MessageIcon.Warning);
                    EmptyPNRScreen();
                    cmbFromCity.Focus();
                }
            }
            catch (Exception Err)
            {
                // The exception is only logged, so a failure can leave the control already moved
                // but not filled.
                AppShared.SetErrorLog("btnResendEmailSMSClick" + Err.ToString());
            }
        }
        private void EmailLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Processes pending window messages before the check and again after it, so the form
            // repaints around the work.
            Application.DoEvents();
            try
            {
                // A true result stores action code "3" in keyActionCode instead of resending; the
                // same code is passed to the check.
                if (Check_TICKETS_ARE_NOT_ALLOWED_FOR_REISSUE_OR_VOIDED("3"))
                {
                    keyActionCode = "3";
                }
                else
                {
                    // The number sent for resending is the text of
                    // c10b3a9e37107045aea62ec189d11b82e converted to an integer.
                    ResendEmailSms(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
                }
            }
            catch (Exception Err)
            {
                AppShared.SetErrorLog("EmailLabel_LinkClicked : " + Err.ToString());
            }
            Application.DoEvents();
        }
        #endregion //>> Private Methods

    }
}
