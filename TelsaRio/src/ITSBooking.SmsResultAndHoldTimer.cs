/*
 * Loads a booking by PNR number and decides whether the current user may resend its SMS, then
 * opens a phone-number popup or warns and resets the search form. The booking source (and, for
 * agent bookings, the agent type) picks which SMS right applies and the label used in the warning.
 * The link-click handlers clear or repopulate search inputs and then return the form to its base
 * state. These methods share form fields such as emailSmsChannel, sellingPhoneNo, keyActionCode
 * and placePopupsLeft.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio {
    public partial class ITSBooking : Form {

        #region 'SMS Result'

        /// <summary>
        /// Reads only the first row returned for the PNR and the company in session, so any further
        /// rows are ignored.
        /// </summary>
        private void ShowSMSResult(int pnrNo) {
            try {
                SetResendSMSMode(true, false);
                // Set before the fetch because the channel is passed to FetchAllBookingDataByPNRNO
                // as an int.
                emailSmsChannel = AppShared.EmailSms.SMS;
                // Limits the number field to 10 characters, whether typed or filled from the
                // booking.
                ccce7770b5956bf24c9a7cc60bad4c3aa.MaxLength = 10;
                cdbe2a4ecc8541edd79669a99e1d69295.Text = "RESEND SMS";

                // Places ce0180e28361668f14480421c54ee57d4 level with
                // c3b3520a42047a08888e5c49bc878ff19, either next to its right edge or shifted left
                // by that control's own width. For X=100 and Width=300 the popup lands at X=400 on
                // the right, or X=-200 on the left.
                if (!placePopupsLeft) {
                    ce0180e28361668f14480421c54ee57d4.Location = new System.Drawing.Point(c3b3520a42047a08888e5c49bc878ff19.Location.X + c3b3520a42047a08888e5c49bc878ff19.Width, c3b3520a42047a08888e5c49bc878ff19.Location.Y);
                } else {
                    ce0180e28361668f14480421c54ee57d4.Location = new System.Drawing.Point(c3b3520a42047a08888e5c49bc878ff19.Location.X - c3b3520a42047a08888e5c49bc878ff19.Width, c3b3520a42047a08888e5c49bc878ff19.Location.Y);
                }

                // Receives the fetch's message, which is shown only when no rows come back.
                string resultText = "";
                DataTable dtBookingForResendSMS = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, (int)emailSmsChannel, out resultText);

                if (dtBookingForResendSMS.Rows.Count > 0) {
                    int bookingFrom = AppShared.ConvertToInt32(dtBookingForResendSMS.Rows[0]["BOOKING_FROM"]);
                    ce0180e28361668f14480421c54ee57d4.Visible = true;
                    AppShared.AgentType agentType = (AppShared.AgentType)AppShared.ConvertToInt32(dtBookingForResendSMS.Rows[0]["AGENT_TYPE"]);
                    // Starts as allowed, so an agent booking with an unmatched agent type, and the
                    // sources this first chain does not list, stay allowed.
                    bool isAllowSMS = true;
                    string errorMessage = "";
                    // This first chain picks which SMS right governs each booking source.
                    // TICKETING and CALLCENTER are always allowed.
                    if (bookingFrom == (int)AppShared.BookingFrom.WEB) {
                        isAllowSMS = AppShared.SMSRights.AllowConfirmSMS;
                        errorMessage = "CONFIRM SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.IVRS) {
                        isAllowSMS = AppShared.SMSRights.AllowPhoneSMS;
                        errorMessage = "PHONE SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.AGENT) {

                        if (agentType == AppShared.AgentType.General) {
                            isAllowSMS = AppShared.SMSRights.AllowGENERALAgentSMS;
                            errorMessage = "GENERAL SMS";
                        } else if (agentType == AppShared.AgentType.Online) {
                            isAllowSMS = AppShared.SMSRights.AllowONLINEAgentSMS;
                            errorMessage = "ONLINE SMS";
                        } else if (agentType == AppShared.AgentType.API) {
                            isAllowSMS = AppShared.SMSRights.AllowAPIAgentSMS;
                            errorMessage = "API SMS";
                        } else if (agentType == AppShared.AgentType.B2C) {
                            isAllowSMS = AppShared.SMSRights.AllowB2CAgentSMS;
                            errorMessage = "B2C SMS";
                        }

                    } else if (bookingFrom == (int)AppShared.BookingFrom.BRANCH) {
                        isAllowSMS = AppShared.SMSRights.AllowBranchSMS;
                        errorMessage = "BRANCH SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.GUEST) {
                        isAllowSMS = AppShared.SMSRights.AllowGuestSMS;
                        errorMessage = "GUEST SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.CARD) {
                        isAllowSMS = AppShared.SMSRights.AllowBankCardSMS;
                        errorMessage = "BANK CARD SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.COMPANY) {
                        isAllowSMS = AppShared.SMSRights.AllowCompanyCardSMS;
                        errorMessage = "COMPANY CARD SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.MOBILE) {
                        isAllowSMS = AppShared.SMSRights.AllowAgentQuotaSMS;
                        errorMessage = "AGENT QUOTA SMS";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.TICKETING) {
                        isAllowSMS = true;
                        errorMessage = "TICKETING";
                    } else if (bookingFrom == (int)AppShared.BookingFrom.CALLCENTER) {
                        isAllowSMS = true;
                        errorMessage = "CALL CENTER";
                    }


                    // The second chain replaces the first chain's labels with booking-source
                    // names. Agent bookings keep their SMS labels. Only its final else changes the
                    // permission, setting it to false for any source not listed here.
                    if (bookingFrom == (int)AppShared.BookingFrom.IVRS) {
                        errorMessage = "PHONE BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.WEB) {
                        errorMessage = "WEB SITE".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.AGENT) {
                        if (agentType == AppShared.AgentType.General) {
                            errorMessage = "GENERAL SMS";
                        } else if (agentType == AppShared.AgentType.Online) {
                            errorMessage = "ONLINE SMS";
                        } else if (agentType == AppShared.AgentType.API) {
                            errorMessage = "API SMS";
                        } else if (agentType == AppShared.AgentType.B2C) {
                            errorMessage = "B2C SMS";
                        }
                    } else if (bookingFrom == (int)AppShared.BookingFrom.BRANCH) {
                        errorMessage = "BOOKING OCCUPIED BY BRANCH".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.GUEST) {
                        errorMessage = "GUEST BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.CARD) {
                        errorMessage = "BANK CARD BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.COMPANY) {
                        errorMessage = "COMPANY CARD BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.MOBILE) {
                        errorMessage = "AGENT QUOTA BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.ENQUIRY) {
                        errorMessage = "ENQUIRY BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.WAITING) {
                        errorMessage = "WAITING BOOKING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.APP) {
                        errorMessage = "MOBILE APP".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.KIOSK) {
                        errorMessage = "KIOSK".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.PARTNER) {
                        errorMessage = "PARTNER".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.TICKETING) {
                        errorMessage = "TICKETING".ToUpper();
                    } else if (bookingFrom == (int)AppShared.BookingFrom.CALLCENTER) {
                        errorMessage = "CALL CENTER".ToUpper();
                    } else {
                        isAllowSMS = false;
                        errorMessage = "Unknown Booking Source " + bookingFrom + ".";
                    }


                    if (isAllowSMS) {
                        // Fills the number field from SELLING_PHONE_NR and selects all of it, so
                        // typing replaces the whole number. The field is editable only when
                        // GA_AllowToChangePhoneNoOnResendSMS is set.
                        sellingPhoneNo = AppShared.SafeString(dtBookingForResendSMS.Rows[0]["SELLING_PHONE_NR"]);
                        ce0180e28361668f14480421c54ee57d4.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
                        ce0180e28361668f14480421c54ee57d4.BringToFront();
                        ccce7770b5956bf24c9a7cc60bad4c3aa.Text = sellingPhoneNo;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionStart = 0;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionLength = ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Length;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.Enabled = AppShared.SMSRights.GA_AllowToChangePhoneNoOnResendSMS;
                        ccce7770b5956bf24c9a7cc60bad4c3aa.Focus();
                    } else {
                        // The label appears twice in the warning, once in the sentence and once in
                        // the rights path shown to the user.
                        ZalviRen.Show("You don't have the user rights to send " + errorMessage + ".  \nContact Administrator to set User Rights [ SMS / " + errorMessage, "Information", ZalviRen.MessageIcon.Warning);
                        SetSearchFormBaseState();
                        cmbFromCity.Focus();
                    }
                } else {
                    // Falls back to a fixed message when the fetch left resultText empty.
                    ZalviRen.Show(resultText == "" ? "Booking not exists" : resultText, "Information", ZalviRen.MessageIcon.Warning);
                    SetSearchFormBaseState();
                    cmbFromCity.Focus();
                }



            } catch (Exception ex) {
                // Failures are only logged with the full exception text. The user sees no message,
                // and the form is not reset here.
                AppShared.SetErrorLog(" ShowSMSResult -> " + ex.ToString());
            }
        }

        #endregion

        #region 'Task: ShowHoldTimerHeader'

        /// <summary>
        /// Has an empty body, so callers get no effect.
        /// </summary>
        private void ShowHoldTimerHeader(string headerText) {
        }

        #endregion

        #region 'Task: chkSalesPrice_CheckedChanged '

        private void chkSalesPrice_CheckedChanged(object sender, LinkLabelLinkClickedEventArgs e) {
            // Lets pending window messages run before the reset starts.
            System.Windows.Forms.Application.DoEvents();
            try {
                // The clicked control's Tag is passed as the key for ResetTicketFrom, together
                // with the branch and branch-user ids.
                ResetTicketFrom(AppShared.SafeString((sender as Control).Tag), AppShared.Branch_Id, AppShared.Branch_User_Id);
            } catch (Exception ex) {
                ZalviRen.Show("", "Information", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("chkSalesPrice_CheckedChanged -> " + ex.Message);
            }
            // Runs after the try/catch, so the base state and color arrangement are applied even
            // when the reset throws.
            SetSearchFormBaseState();
            ApplyColorCodeWithArrangement();
        }

        #endregion

        #region 'Task: chkMoney_CheckedChanged '

        private void chkMoney_CheckedChanged(object sender, LinkLabelLinkClickedEventArgs e) {
            // Holds the text of the TextBox tagged "from_station" so it survives the clearing
            // below.
            string empttyState = "";
            try {
                // Walks only the direct children of c3b3520a42047a08888e5c49bc878ff19. Each
                // TextBox is read if tagged "from_station" and then cleared, so if several carry
                // that tag, the last one's text is kept.
                foreach (Control ctrl in c3b3520a42047a08888e5c49bc878ff19.Controls) {
                    if (ctrl is TextBox) {
                        TextBox txt = ctrl as TextBox;
                        if (AppShared.SafeString(txt.Tag) == "from_station") {
                            empttyState = txt.Text;
                        }
                        txt.Text = "";
                    }
                }
                // Rebuilds the from-station list using the sender's Tag and the saved text. Here
                // the base state is applied only when this call succeeds.
                PrepareFromStationList(AppShared.SafeString((sender as Control).Tag), AppShared.Branch_Id, AppShared.Branch_User_Id, empttyState);
                SetSearchFormBaseState();
                ApplyColorCodeWithArrangement();
            } catch (Exception ex) {
                AppShared.SetErrorLog("chkMoney_CheckedChanged -> " + ex.Message);
            }
        }

        #endregion

        #region 'Task: chkSalesOrder_CheckedChanged '

        private void chkSalesOrder_CheckedChanged(object sender, LinkLabelLinkClickedEventArgs e) {
            System.Windows.Forms.Application.DoEvents();
            try {

                // When a marking booking is under way, records the action code and leaves. Because
                // the return is inside the try, SetSearchFormBaseState at the end is skipped.
                if (IsMarkingBooking("Sales Order")) {
                    keyActionCode = "SALES ORDER";
                    return;
                }

                int fromMarkingController = 0;
                // Compares the sender's text with "Sales Order" after upper-casing both, so any
                // letter case sets the flag to 1.
                if (AppShared.SafeString((sender as Control).Text).ToUpper() == "Sales Order".ToUpper()) {
                    fromMarkingController = 1;
                }

                // The flag tells ResetSalesOrderMarkingStaus whether the click came from the
                // control captioned Sales Order.
                bool isResetCity = ResetSalesOrderMarkingStaus(true, fromMarkingController);

            } catch (Exception ex) {
                ZalviRen.Show("", "Information", ZalviRen.MessageIcon.Warning);
                AppShared.SetErrorLog("chkSalesPrice_CheckedChanged -> " + ex.Message);
            }
            // Reached after a normal pass or a caught exception, but not after the early return
            // above.
            SetSearchFormBaseState();
        }

        #endregion
    }
}
