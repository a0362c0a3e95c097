/*
 * Sends the SMS messages for a list of booking changes. It first decides which company the
 * messages are sent under, then handles each item whose PNR is non-zero. Book and qualifying
 * Update items get a confirmation message, plus a guest message for kiosk bookings. Cancel items
 * get a cancellation message. Qualifying Book items also send a pick-up message. Each message is
 * built from a database template and sent through PRIRITOR.SendMessage_Web, and any exception is
 * logged instead of being thrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Management;

using TelsaRio;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void InsertBookingSMSdetails(object Values)
        {
            try
            {
                // Table 6 of the shared booking-type dataset is copied, so the filter below never
                // changes the shared data. When that table is missing, an empty table skips both
                // the filter and the rights lookup.
                DataTable Dt_BookVia = (ITSDatabase.ds_BookingType_Other.Tables.Count <= 6 ? new DataTable() : ITSDatabase.ds_BookingType_Other.Tables[6].Copy());
                DataView view = Dt_BookVia.DefaultView;

                if (Dt_BookVia.Columns.Count > 0)
                {
                    // Keeps only booking-via rows with code '06' that link this booking's agent
                    // company to the session's company. ToTable then turns the filtered view into
                    // a table of just those rows.
                    view.RowFilter = "BTMA_BookingCode = '06' " +
                                    " AND CM_CompanyID='" + Props_CurBookingVar.CM_CompanyID + "'" +   // agent company id
                                    " AND BTMA_CreatedCompanyID=" + AppShared.Company_Id_Session;      // admin company id

                    Dt_BookVia = Dt_BookVia.DefaultView.ToTable();
                }

                #region Link

                // Messages go out under the session company unless a matching link row grants the
                // agent company the right to send its own booking SMS. Only the first matching row
                // is consulted.
                int SMS_CompanyID = AppShared.Company_Id_Session;

                if (Dt_BookVia.Rows.Count > 0)
                {
                    PROP_OtherCompanyRights prop_OtherCompanyRights = LoadOtherCompanyRights(Dt_BookVia.Rows[0]);
                    if (prop_OtherCompanyRights.OCBR_SentOwnBookingSMS)
                        SMS_CompanyID = Props_CurBookingVar.CM_CompanyID;
                }

                #endregion

                // The argument must be a List of PROP_SMS. Any other type throws an
                // InvalidCastException, which the catch below logs, and then nothing is sent.
                List<TelsaRio.Class.Properties.PROP_SMS> List_SMS = (List<TelsaRio.Class.Properties.PROP_SMS>)Values;

                foreach (TelsaRio.Class.Properties.PROP_SMS Prop_SMS in List_SMS)
                {

                    // PNRCode is 0, there is no booking | DownLoad from kiosk 
                    if (Prop_SMS.PNRNO != 0)
                    {
                        #region Booking Save

                        // Because && binds tighter than ||, this reads as: Book, or (booking type
                        // changed with both old and new above agent booking, or online flag
                        // changed to a value above None) together with Update. For example, an
                        // Update item whose online flag goes from None to an online agent type
                        // takes this branch.
                        if ((AppShared.ITSSMSTType)Prop_SMS.TranType == AppShared.ITSSMSTType.SMST_Book ||

                                    (
                                    // For third SMS Insert
                                    (Prop_SMS.BookingTypeID_Cur != Prop_SMS.BookingTypeID_Prev &&
                                    Prop_SMS.BookingTypeID_Cur > AppShared.BookingType.BT_AgentBooking &&
                                    Prop_SMS.BookingTypeID_Prev > AppShared.BookingType.BT_AgentBooking) ||

                                    // For Online Booking second SMS
                                    (Prop_SMS.CAM_IsOnline_Cur != Prop_SMS.CAM_IsOnline_Prev &&
                                    Prop_SMS.CAM_IsOnline_Cur > AppShared.AgentType.None)) &&

                                    (AppShared.ITSSMSTType)Prop_SMS.TranType == AppShared.ITSSMSTType.SMST_Update)
                        {
                            // The template type defaults to SMST_Book. Online, kiosk and gateway
                            // payment types switch it to Notify, agent, card and online agent
                            // types to BookAgent, and free seating to BookFree.
                            AppShared.ITSSMSTType SMSTType = AppShared.ITSSMSTType.SMST_Book;

                            // 02-Cash | 05-Paypal | 07-Credit Card | 10-Card
                            // 11-TransPayPal CreditCard | 12-BUSPilot | 13-ENETS | 15-OWALLET
                            if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineCashBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlinePayPalBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineCreditCardBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_KioskBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_PayPalCreditCardBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_BUSPilotBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_ENETSBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_GuestBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineWOTAPBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_BOCBooking || Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_SCBBooking
                                )
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_Notify;
                            }
                            // Card | Travel Agent
                            else if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_AgentBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_CardBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineAgentBooking)
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_BookAgent;
                            }
                            // Free Seating
                            else if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_FreeBooking)
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_BookFree;
                            }
                            PROP_SMS prop_SMSPayment = new PROP_SMS();

                            // Loads the resend booking SMS template for this PNR under the session
                            // company. The fields set after this call overwrite what the template
                            // returned.
                            ITSDatabase.FetchResendBookingSMS(
                                AppShared.Company_Id_Session,
                                AppShared.Branch_Id,
                                AppShared.Branch_User_Id,
                                SMSTType,
                                Prop_SMS.PNRNO,
                                out prop_SMSPayment);


                            prop_SMSPayment.MobileNo = Prop_SMS.MobileNo;
                            // The prompt flag and the booking type come from the first item in the
                            // list, not from the current item. The mobile number and PNR come from
                            // the current item.
                            prop_SMSPayment.IsPromptMessageEmpty = List_SMS[0].IsPromptMessageEmpty;
                            prop_SMSPayment.CM_CompanyID = SMS_CompanyID;
                            prop_SMSPayment.BM_BranchID = AppShared.Branch_Id;
                            prop_SMSPayment.BUM_BranchUserID = AppShared.Branch_User_Id;
                            prop_SMSPayment.RM_RouteID = Props_CurBookingVar.RM_RouteID;
                            prop_SMSPayment.RT_RouteTimeID = Props_CurBookingVar.RT_RouteTimeID;
                            prop_SMSPayment.PNRNO = Prop_SMS.PNRNO;
                            prop_SMSPayment.BookingTypeID_Cur = List_SMS[0].BookingTypeID_Cur;

                            // The result is stored but not checked, so the guest and pick-up
                            // messages still go out when this one is not sent.
                            bool SMSSent = PRIRITOR.SendMessage_Web(prop_SMSPayment);

                            // Kiosk bookings also send a guest message built from its own
                            // template. It carries the item's transaction type and booking type.
                            if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_KioskBooking)
                            {
                                #region Guest SMS

                                // The guest SMS goes out only while company SMS is active; later
                                // items are still processed.
                                if (SyteVel.CompanySMSActive)
                                {

                                prop_SMSPayment = new PROP_SMS();

                                ITSDatabase.FetchGuestBookingSMS(
                                    AppShared.Company_Id_Session,
                                    AppShared.Branch_Id,
                                    AppShared.Branch_User_Id,
                                    Prop_SMS.PNRNO,
                                    out prop_SMSPayment);

                                prop_SMSPayment.PNRNO = Prop_SMS.PNRNO;
                                prop_SMSPayment.BookingTypeID_Cur = Prop_SMS.BookingTypeID_Cur;
                                prop_SMSPayment.TranType = Prop_SMS.TranType;
                                prop_SMSPayment.CM_CompanyID = SMS_CompanyID;
                                prop_SMSPayment.BM_BranchID = AppShared.Branch_Id;
                                prop_SMSPayment.BUM_BranchUserID = AppShared.Branch_User_Id;
                                prop_SMSPayment.RM_RouteID = Props_CurBookingVar.RM_RouteID;
                                prop_SMSPayment.RT_RouteTimeID = Props_CurBookingVar.RT_RouteTimeID;

                                PRIRITOR.SendMessage_Web(prop_SMSPayment);
                                }

                                #endregion Guest SMS
                            }

                        }

                        #endregion

                        // A Cancel item never matches the Book or Update test above, so at most
                        // one of the two branches runs for each item.
                        if ((AppShared.ITSSMSTType)Prop_SMS.TranType == AppShared.ITSSMSTType.SMST_Cancel)
                        {
                            // The default SMST_Cancel also covers the online types listed next and
                            // any type not named. This includes online agent booking, which,
                            // unlike the booking branch, does not map to the agent template here.
                            AppShared.ITSSMSTType SMSTType = AppShared.ITSSMSTType.SMST_Cancel;

                            // 02-Cash | 05-Paypal | 07-Credit Card | 10-Card
                            // 11-TransPayPal CreditCard | 12-BUSPilot | 13-ENETS |15-OWALLET
                            if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineCashBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlinePayPalBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_OnlineCreditCardBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_KioskBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_PayPalCreditCardBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_BUSPilotBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_ENETSBooking || Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_GuestBooking)
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_Cancel;
                            }
                            // Card | Travel Agent
                            else if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_AgentBooking ||
                                Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_CardBooking)
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_CancelAgent;
                            }
                            // Free Seating
                            else if (Prop_SMS.BookingTypeID_Cur == AppShared.BookingType.BT_FreeBooking)
                            {
                                SMSTType = AppShared.ITSSMSTType.SMST_CancelFree;
                            }

                            PROP_SMS prop_SMSPayment = new PROP_SMS();

                            // Cancellations use FetchBookingSMS rather than the resend lookup used
                            // for bookings, again followed by per-item overrides.
                            ITSDatabase.FetchBookingSMS(
                                AppShared.Company_Id_Session,
                                AppShared.Branch_Id,
                                AppShared.Branch_User_Id,
                                SMSTType,
                                Prop_SMS.PNRNO,
                                out prop_SMSPayment);

                            prop_SMSPayment.MobileNo = Prop_SMS.MobileNo;

                            prop_SMSPayment.CM_CompanyID = SMS_CompanyID;
                            prop_SMSPayment.BM_BranchID = AppShared.Branch_Id;
                            prop_SMSPayment.BUM_BranchUserID = AppShared.Branch_User_Id;
                            prop_SMSPayment.RM_RouteID = Props_CurBookingVar.RM_RouteID;
                            prop_SMSPayment.RT_RouteTimeID = Props_CurBookingVar.RT_RouteTimeID;
                            prop_SMSPayment.PNRNO = Prop_SMS.PNRNO;

                            bool SMSSent = PRIRITOR.SendMessage_Web(prop_SMSPayment);
                        }

                        #region Pick UpMan

                        // Both alternatives require a Book item. The first covers Book items that
                        // are not online PayPal, credit card or cash. The second covers a pick-up
                        // change where both the old and new IDs are positive, for example 3 to 5,
                        // or a move away from online cash booking.
                        if ((AppShared.ITSSMSTType)Prop_SMS.TranType == AppShared.ITSSMSTType.SMST_Book &&
                            (Prop_SMS.BookingTypeID_Cur != AppShared.BookingType.BT_OnlinePayPalBooking) &&
                            (Prop_SMS.BookingTypeID_Cur != AppShared.BookingType.BT_OnlineCreditCardBooking) &&
                            (Prop_SMS.BookingTypeID_Cur != AppShared.BookingType.BT_OnlineCashBooking)
                            ||
                            (
                            // For Pickup Change
                            (Prop_SMS.PickUpID_Cur != Prop_SMS.PickUpID_Prev &&
                            Prop_SMS.PickUpID_Prev > 0 && Prop_SMS.PickUpID_Cur > 0)

                            // For Third SMS
                            || (Prop_SMS.BookingTypeID_Prev == AppShared.BookingType.BT_OnlineCashBooking &&
                            Prop_SMS.BookingTypeID_Cur != Prop_SMS.BookingTypeID_Prev)
                            )

                            && (AppShared.ITSSMSTType)Prop_SMS.TranType == AppShared.ITSSMSTType.SMST_Book

                            )
                        {
                            PROP_SMS prop_SMSPick = new PROP_SMS();

                            // With no pick-up row for this PNR, no pick-up message is sent.
                            DataTable Dt_Pickup = ITSDatabase.FetchPickUpManSMS(Prop_SMS.PNRNO);

                            if (Dt_Pickup.Rows.Count > 0)
                            {
                                // Credentials are read from the pick-up rows. The message text and
                                // number come from the first row's MessageName and CountryCode
                                // columns, with the mobile number taken as the CountryCode value.
                                prop_SMSPick = ITSDatabase.GetSMSCredential(Dt_Pickup, prop_SMSPick);
                                prop_SMSPick.Message = AppShared.SafeString(Dt_Pickup.Rows[0]["MessageName"]);
                                prop_SMSPick.MobileNo = AppShared.SafeString(Dt_Pickup.Rows[0]["CountryCode"]);
                                prop_SMSPick.PNRNO = Prop_SMS.PNRNO;
                                prop_SMSPick.BookingTypeID_Cur = Prop_SMS.BookingTypeID_Cur;
                                prop_SMSPick.TranType = Prop_SMS.TranType;
                                // The pick-up message always uses the session company, not
                                // SMS_CompanyID, so the own-booking-SMS right does not apply to
                                // it.
                                prop_SMSPick.CM_CompanyID = AppShared.Company_Id_Session;
                                prop_SMSPick.BM_BranchID = AppShared.Branch_Id;
                                prop_SMSPick.BUM_BranchUserID = AppShared.Branch_User_Id;
                                prop_SMSPick.RM_RouteID = Props_CurBookingVar.RM_RouteID;
                                prop_SMSPick.RT_RouteTimeID = Props_CurBookingVar.RT_RouteTimeID;

                                PRIRITOR.SendMessage_Web(prop_SMSPick);
                            }
                        }

                        #endregion
                    }
                }

            }
            catch (Exception ex)
            {
                // An exception from any item ends the loop, so later items in the list are not
                // processed.
                AppShared.SetErrorLog("ITS Booking :" + ex.ToString());
            }
        }
    }
}
