/*
 * Checks booking permissions and cancel dates for the booking form, and resets the form when the
 * booking screen starts. ValidateBookingTypeRights maps the ticket's booking type, and for agent
 * bookings its CAM_IsOnline value, to a flag in AppShared.UserRightsBoooking. It warns the user
 * when that flag is false. ValidateTransactionDate checks only Cancel transactions, comparing the
 * entered date with the form's date value. InitializeBookingScreen restarts two stopwatches,
 * disables the passenger fields, resets the form's state, moves focus and shows the form.
 */
using System;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.IO.Ports;
using System.Data.SqlClient;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns the right flag for the ticket's booking type. When the flag is false it builds a
        /// warning from ITSLang texts, shows it, changes a control's text and returns false. It
        /// writes the form's shared msgBoxText field.
        /// </summary>
        private bool ValidateBookingTypeRights(TelsaRio.Class.Properties.PROP_SaveTicket ticket, TelsaRio.Class.Properties.PROP_ModifyData modifyData)
        {
            bool isAllowed;

            // Starts as false so that a booking type matching none of the branches below is
            // refused, with rightName still empty in the warning.
            isAllowed = false;

            string rightName = "";

            if (ticket.BTM_BookingTypeID == AppShared.BookingType.Confirm)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingConfirmTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c24C85E2DE0954099ECDA42048150E50A);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Phone)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingPhoneTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c2E2F9E180C5C0FE7593C1B69DA8129A5);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Agent)
            {
                // For Agent bookings, CAM_IsOnline picks the right: 0 for a plain agent, then
                // Online, API and B2C. Any other value leaves isAllowed false.
                if (ticket.CAM_IsOnline == 0)
                {
                    //Agent
                    isAllowed = AppShared.UserRightsBoooking.BookingAgentTKT;
                    rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c64a37924685026a868ec0499b7cc66e1);
                }
                else if (ticket.CAM_IsOnline == AppShared.AgentType.Online)
                {
                    //Online Agent
                    isAllowed = AppShared.UserRightsBoooking.BookingOnlineAgentTKT;
                    rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cF8D5CB839C964F538CC497AFD168303E);
                }
                else if (ticket.CAM_IsOnline == AppShared.AgentType.API)
                {
                    //API
                    isAllowed = AppShared.UserRightsBoooking.BookingAPITKT;
                    rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c492DB03E77BD8DE121A5891536859A56);
                }
                else if (ticket.CAM_IsOnline == AppShared.AgentType.B2C)
                {
                    //B2C
                    isAllowed = AppShared.UserRightsBoooking.BookingB2CTKT;
                    rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cCAE4C54C6218063666D3EF0BF2DFEAC4);
                }
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Branch)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingBranchTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c0F925C0AA3DCC30E3015A47C8E8CC024);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Guest)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingGuestTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cF5621C7F6213B0EC81A8F4B341D475EE);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.BankCard)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingBankCardTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cD3320C0CB5651532AD71B09E3C6C544E);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.CompanyCard)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingCompanyCardTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cF8D5CB839C964F538CC497AFD168303E);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Waiting)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingWaitingTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c0F71303257904B67F62920E1772A9B30);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.AgentQuota)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingAgentQuotaTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c26DF557B96295E1A53396A962F3C6E92);
            }
            else if (ticket.BTM_BookingTypeID == AppShared.BookingType.Open)
            {
                isAllowed = AppShared.UserRightsBoooking.BookingOpenTKT;
                rightName = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c8B1594A29F9FD4A5CF42D4ECC2EE7E51);
            }

            // Builds the booking type part of the warning from a leading text, an optional online
            // type number and the numeric booking type id.
            string bookingTypeText = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c0c18ee4badb67661cf922d7463211a14);
            string onlineTypeText = "";
            // Only Agent bookings whose CAM_IsOnline is at least AgentType.Online get the online
            // number. An Agent ticket with CAM_IsOnline 0 shows just its booking type id.
            if (ticket.CAM_IsOnline >= AppShared.AgentType.Online && (
                ticket.BTM_BookingTypeID == AppShared.BookingType.Agent))

            {
                onlineTypeText = ticket.CAM_IsOnline.ToString() + ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c293ED487055F4056DB8713C4318F9E6A);
            }

            bookingTypeText = bookingTypeText + onlineTypeText
                + ticket.BTM_BookingTypeID.ToString() + ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c19B8572E7FA31A34AE9B1ADA084C1600);

            if (!isAllowed)
            {
                // The text is assembled only on refusal and stored in msgBoxText, a field shared
                // with other members of this partial form, before it is shown.
                msgBoxText = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cA23F6C935CE4155C955470BCC9934AF5)
                    + bookingTypeText
                    + ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cD87036EFCC19A63CDC4D6831DA1FED4C)
                    + rightName
                    + ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c033791449428FB22FF955B122BBA11B4);

                ZalviRen.Show(msgBoxText, TelsaRio.Class.AppMessage.WarningMsgTitle, ZalviRen.MessageIcon.Warning);
                // Runs only after the warning, so the control's text changes only when the right
                // is missing.
                cd04e8334acef84aa5f6ee38c96e31149.Text = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c2D3D67773A7D5977B81CD25B621372FB);
            }

            return isAllowed;
        }

        /// <summary>
        /// Returns true for every transaction type except Cancel. For Cancel it returns false,
        /// after a warning, only when the user lacks AllowBackDateCancel and the entered date is
        /// earlier than the form's date value.
        /// </summary>
        private bool ValidateTransactionDate(AppShared.TransactionType TransType, string transactionDate)
        {
            bool isValid;

            isValid = true;

            try
            {
                if (TransType == AppShared.TransactionType.Cancel)
                {
                    string dateFormat = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c7233E94D85E40D9164E9C95767B68265);
                    // The form's value is formatted with the same format text that is then parsed
                    // by AppShared.ConvertToDateTime, so both dates go through the same conversion
                    // before being compared.
                    string travelDate = cf26e84107df2f4860f1ee513f27cd9f8.ToString(dateFormat);
                    // DateTime.Compare gives a negative result when the transaction date is
                    // earlier. For example, a transaction date of the 3rd against a form date of
                    // the 5th gives a result below zero.
                    int dateCompare = DateTime.Compare(AppShared.ConvertToDateTime(transactionDate), AppShared.ConvertToDateTime(travelDate));

                    // Users with AllowBackDateCancel skip the comparison entirely, so any earlier
                    // date passes for them.
                    if (!AppShared.UserRightsGA.AllowBackDateCancel)
                    {
                        string message;

                        if (dateCompare < 0)
                        {
                            // 'Cancel Date' entered cannot be prior to travel date
                            message = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.cBC5BE2AD60BC6D2440E59BDBDB4FD5D0);
                            ZalviRen.Show(message, TelsaRio.Class.AppMessage.WarningMsgTitle, ZalviRen.MessageIcon.Warning);
                            return false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception in the conversion or comparison is logged and the method falls
                // through to return isValid, which is still true, so the transaction is not
                // blocked.
                AppShared.SetErrorLog(ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c1E7583D336F0F67043FD019F6A2F99AD) + ex.ToString());
            }
            return isValid;
        }

        /// <summary>
        /// Prepares the booking screen. Steps run in order: a form helper, the stopwatch restarts,
        /// disabling the passenger fields, resetting state, setting focus and finally showing the
        /// form.
        /// </summary>
        private void InitializeBookingScreen()
        {
            c83af05570ea8c5ccbe006c30a2f53558();

            // Both stopwatch fields are restarted here, so their timing starts at this
            // initialization.
            RestartStopwatch(c693a89cbcc25656351c91b873f4c276a);
            RestartStopwatch(c2e17d1402bb35c7a8a051085ed8b7789);

            // Passenger input stays disabled until other code enables it through the same method.
            SetPassengerFieldsEnabled(false, false);

            suppressAutoTab = false;
            c13ef6ab7d11926f7adcdcda30d428536.Text = ITSLanguage.ITSLang.c9e9272584cb499669a10cedbea9a62f8(AppShared.ControlMessage.c066A0E265FFB645E93EE61705EC8139B);
            c9d9d24613b1efb5e187dd041ba00e8ca = false;

            // Focus is set first to cmbFromCity and then to cmb_RouteTimeCount. If both controls
            // can take focus, the route time combo holds it when Show runs.
            cmbFromCity.Focus();

            cmb_RouteTimeCount.Focus();
            // The form is displayed only after its state has been reset.
            Show();
        }
    }
}
