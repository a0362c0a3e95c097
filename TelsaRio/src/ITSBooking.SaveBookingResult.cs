/*
 * Handles the server's reply to a ticket save on the booking form. It reads the comma-separated
 * PNR list in the response status, fills the SMS and email record for each PNR, and decides
 * whether the save succeeded. On success it records pending amounts, prints, posts agent QR data
 * or starts background workers, sends email, sets phone auto-cancel times, and links online wallet
 * orders and return-journey PNRs. It returns early when the user's company is inactive (the
 * process then exits), when the save failed, or when the route arrangement or start time changed.
 * It shares form fields such as intPNR, mModifyData, chkReturnJourney.Tag and the message labels
 * with the rest of the form.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Net;
using System.Management;
using System.Security.Cryptography;
using Microsoft.Win32;
using TelsaRio.DataBase;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Save

        private void SaveBookingResult(PROP_SaveTicket SaveData)
        {
            bool blnPrintDefault = AppShared.ConvertToBoolean(0);
            AppShared.BookingType bookingTypeForPrint = SaveData.BTM_BookingTypeID;
            // Both values are stored in form fields rather than locals, so they outlive this call.
            passengerPhoneAry = SaveData.PassengerPhoneAry;
            is_register = SyteVel.RightsForCustRegisterAutomatic;

            LastBooking LstBook = new LastBooking();
            // A new booking whose print option is off is still printed when the response carries
            // at least one print table.
            blnPrintDefault = AppShared.ConvertToBoolean(SaveData.SavePrintTicket);
            if ((int)SaveData.TranType == (int)AppShared.TransactionType.NEW && blnPrintDefault == false)
                if (SaveData.SaveResp.PrintData.Tables.Count > 0)
                    blnPrintDefault = AppShared.ConvertToBoolean(1);

            // A modify starts from the existing PNR. It is replaced further down by the last PNR
            // parsed from the status when the save succeeds.
            if ((int)SaveData.TranType == (int)AppShared.TransactionType.Modify)
                LstBook.PNRNo = SaveData.JM_PNRNO.ToString();

            // The shared flags are copied onto the response so that every later check reads them
            // from SaveResp.
            SaveData.SaveResp.CheckRT_TimeChange = AppShared.IsTimeChanged;
            SaveData.SaveResp.CheckBAM_ArrangementID = AppShared.IsArrangementChanged;
            SaveData.SaveResp.RouteTimeStatus = AppShared.IsRouteTimeInActive;
            SaveData.SaveResp.IsUserBranchCompanyActive = AppShared.IsUserBranchCompanyActive;

            //Check For User Branch Company Active
            if (!SaveData.SaveResp.IsUserBranchCompanyActive)
            {
                // An inactive company shows the status text, if there is any, and then ends the
                // application. Kill stops the process at once, so nothing after it runs.
                if (SaveData.SaveResp.Status != "")
                    ZalviRen.Show(SaveData.SaveResp.Status, Common.Caption(), ZalviRen.MessageIcon.Information);
                Application.Exit();
                Process.GetCurrentProcess().Kill();
                return;
            }

            //Booking

            if (SaveData.SaveResp.Status != "")
            {
                bool blnRes = AppShared.ConvertToBoolean(0);
                // intPNR is a form field that later steps read for the pending amount, the shown
                // PNR and the phone auto-cancel ids. For example, "1201, 1202" becomes ["1201", "
                // 1202"], and each part is trimmed before it is parsed.
                intPNR = SaveData.SaveResp.Status.Split(',');
                int intJM_PNRNo = AppShared.ConvertToInt32(0);
                for (int i = 0; i < intPNR.Length; i = i + 1)
                {
                    intJM_PNRNo = AppShared.ConvertToInt32(0);
                    blnRes = int.TryParse(intPNR[i].Trim(), out intJM_PNRNo);
                    if (blnRes)
                    {
                        // A parsed PNR fills the SMS record at the same index only when one
                        // exists, so extra PNRs get no SMS record. SaveResp.JM_PNRNO ends up
                        // holding the last PNR that had a record.
                        if (i <= SaveData.mSMSData.Count - 1)
                        {
                            SaveData.mSMSData[i].PNRNO = intJM_PNRNo;
                            SaveData.mSMSData[i].CustomerEmail = SaveData.JM_EmailID;
                            SaveData.SaveResp.JM_PNRNO = intJM_PNRNo;
                            SaveData.mSMSData[i].CM_CompanyID = SaveData.CM_CompanyID;
                            SaveData.mSMSData[i].CAM_IsOnline_Cur = SaveData.CAM_IsOnline;
                            SaveData.mSMSData[i].CAM_IsOnline_Prev = SaveData.mModifyData.CAM_IsOnline;
                            // The SMS record uses the QR booking type only when the ticket is
                            // flagged as QR and the company allows QR booking.
                            if (SaveData.JM_ISQRCode == 1 && ITSCompanySetting.OS_IsAllowQRCodeBooking == true)
                                SaveData.mSMSData[i].BookingTypeID_Cur = AppShared.BookingType.QR;
                            else
                                SaveData.mSMSData[i].BookingTypeID_Cur = SaveData.BTM_BookingTypeID;
                            SaveData.mSMSData[i].TranType = SaveData.TranType;
                            SaveData.mSMSData[i].EmailType = "N";
                        }
                    }
                }
                // A status that parses whole is a single PNR and counts as success. Otherwise
                // every part must parse; the loop stops at the first part that fails and leaves
                // the result false. For example, "1201, 1202" succeeds, while a text message in
                // the status fails.
                blnRes = int.TryParse(SaveData.SaveResp.Status, out intJM_PNRNo);
                if (!blnRes && intPNR.Length > 0)
                {
                    blnRes = AppShared.ConvertToBoolean(1);
                    for (int i = 0; i < intPNR.Length; i = i + 1)
                    {
                        intJM_PNRNo = AppShared.ConvertToInt32(0);
                        blnRes = int.TryParse(intPNR[i].Trim(), out intJM_PNRNo);
                        if (!blnRes)
                            break;
                    }
                }
                SaveData.SaveResp.IsSuccess = blnRes;

                // The amenity worker gets the save data whenever amenities are enabled, unless the
                // save is a modify of a Phone booking whose CAM_IsOnline equals the Branch value.
                if (SyteVel.OS_AllowToSetAmenities)
                    if ((int)SaveData.TranType != (int)AppShared.TransactionType.Modify
                        || ((int)SaveData.BTM_BookingTypeID != (int)AppShared.BookingType.Phone || (int)SaveData.CAM_IsOnline != (int)AppShared.BookingType.Branch))
                        bgAmenity.RunWorkerAsync(SaveData);
            }
            else
                SaveData.SaveResp.IsSuccess = AppShared.ConvertToBoolean(0);

            if (SaveData.SaveResp.IsSuccess)
            {
                // A pending amount is recorded only for TranType 0, a MultiBook of 0 or 1, and an
                // amount above zero, and it is stored against the first PNR. For example, a
                // payable of 1000, tax of 50, round-up of 0 and pending of 300 give a total of
                // 1050 and a paid amount of 750.
                if (SyteVel.RightsForSetPendingAmount)
                    if (SaveData.MultiBook == 0 || SaveData.MultiBook == 1)
                        if ((int)SaveData.TranType == 0)
                            if (SaveData.PendingAmount > AppShared.ConvertToDouble(0))
                            {
                                bool pa = ITSDatabase.InsertPendingAmount(SaveData.CM_CompanyID, AppShared.Branch_Id, AppShared.Branch_User_Id,
                                    AppShared.ConvertToInt32(intPNR[0]), (int)SaveData.BTM_BookingTypeID, SaveData.JM_JourneyStartDate.ToString("dd-MMM-yyyy"),
                                    SaveData.RM_RouteID, SaveData.RT_RouteTimeID, SaveData.JM_PayableAmount + SaveData.ServiceTaxAmt + SaveData.ServiceTaxRoundUpAmt,
                                    SaveData.PendingAmount, SaveData.JM_PayableAmount + SaveData.ServiceTaxAmt + SaveData.ServiceTaxRoundUpAmt - SaveData.PendingAmount, 1);
                            }
                // On success the status is cleared. On failure it keeps the server's text, which
                // is passed to ToggleControls below.
                SaveData.SaveResp.Status = "";
            }

            // On failure the message is coloured by theme, the view-tickets tag is reset, and both
            // seat lists are cleared before the controls show the status.
            if (!SaveData.SaveResp.IsSuccess)
            {
                if (SyteVel.ThemeID == 2)
                    lblMessage.ForeColor = Color.Red;
                else if (SyteVel.ThemeID == 3)
                    lblMessage.ForeColor = Color.Maroon;
                else if (SyteVel.ThemeID == 4)
                    lblMessage.ForeColor = Color.Red;
                lblMessage.Text = "Error In Saving Ticket";
                lblViewTickets.Tag = 0;
                lblMessage.Visible = AppShared.ConvertToBoolean(1);
                lblViewTickets.Visible = AppShared.ConvertToBoolean(1);
                ToggleControls(false, false);
                IsYetToBook = false;
                isPrintKey = false;
                ClearList(selectedSeatList);
                ClearList(bookedSeatList);
                ToggleControls(false, SaveData.SaveResp.Status, SaveData);
                return;
            }

            // A changed arrangement is checked before a changed start time, so only one of the two
            // messages appears. Either one puts the form back into modify mode on the same PNR and
            // returns before any printing, SMS or email.
            if (SaveData.SaveResp.CheckBAM_ArrangementID)
            {
                msg = "Main Route Changed";
                ZalviRen.Show(msg, Common.Caption(), ZalviRen.MessageIcon.Information);
                ToggleControls(false, "", SaveData);
                ResetForModify(true);
                TranType = SaveData.TranType;
                lblPNRAgent.Text = SaveData.JM_PNRNO.ToString();
                Enable_or_Disable_Controls(AppShared.OperationType.Modify);
                return;
            }
            if (SaveData.SaveResp.CheckRT_TimeChange)
            {
                msg = "Journey Time Start Changed";
                ZalviRen.Show(msg, Common.Caption(), ZalviRen.MessageIcon.Information);
                ToggleControls(false, "", SaveData);
                ResetForModify(true);
                TranType = SaveData.TranType;
                lblPNRAgent.Text = SaveData.JM_PNRNO.ToString();
                Enable_or_Disable_Controls(AppShared.OperationType.Modify);
                return;
            }


            // PrintData is reused below to hold the customer's email address.
            PrintData = "";
            MessageData = "";
            if (SaveData.SaveResp.RouteTimeStatus == false) // Route time active
            {
                // This branch is an else-if, so a ticket that printed here skips the
                // branch-booking handling. Phone bookings are never printed here.
                if (blnPrintDefault && SaveData.SaveResp.IsSuccess && (int)bookingTypeForPrint != (int)AppShared.BookingType.Phone)
                {
                    PrintMethodMm(SaveData.SaveResp.PrintData);
                }
                else if ((int)bookingTypeForPrint == (int)AppShared.BookingType.Branch)
                {
                    // Branch handling applies to new bookings and to modifies of bookings that
                    // were Phone bookings.
                    if ((int)SaveData.TranType == (int)AppShared.TransactionType.NEW
                        || ((int)SaveData.TranType == (int)AppShared.TransactionType.Modify && (int)mModifyData.BTM_BookingTypeID == (int)AppShared.BookingType.Phone))
                    {
                        if (SaveData.JM_ISQRCode == 1 && ITSCompanySetting.OS_IsAllowQRCodeBooking)
                        {
                            if (blnPrintDefault)
                                if (SaveData.SaveResp.IsSuccess)
                                    if ((int)bookingTypeForPrint == (int)AppShared.BookingType.QR)
                                        PrintMethodMm(SaveData.SaveResp.PrintData);
                        }

                        else if (ITSCompanySetting.OS_IsAllowAgentQRCodeBooking && (int)bookingTypeForPrint == (int)AppShared.BookingType.Agent && AppShared.IsAgentQRCode)
                        {
                            // The agent QR payload carries the session, branch and passenger
                            // details and is posted as JSON to AgentQRURL. PnrAmount adds tax and
                            // round-up only when tax is not already included; for example, 1000 +
                            // 50 + 0.5 gives 1050.5, but 1000 when RT_ISIncludeTax is 1.
                            string ip = ITSGeneral.GetIP();
                            int agentqrcode = AppShared.IsAgentQRCode ? 1 : 0;
                            var paysSt = new
                            {
                                Common = new TelsaRio.PROP.CommonInfo
                                {
                                    CompanyID = AppShared.Company_Id_Session,
                                    BranchID = AppShared.Branch_Id,
                                    BranchUserID = AppShared.Branch_User_Id,
                                    RequestType = 0,
                                    Secret_key = AppShared.RemotePaymentKey,
                                    PcRegistrationID = AppShared.RegistrationID,
                                    ForwardedLocalIP = ip,
                                    Assembly = AppShared.Currentexe_assemblyInfo,
                                },
                                PassengerName = SaveData.JM_PassengerName,
                                PassengerMobile = SaveData.JM_Phone1,
                                PassengerMobile2 = SaveData.JM_Phone2,
                                PassengerEmailID = SaveData.JM_EmailID,
                                PnrNo = SaveData.SaveResp.JM_PNRNO,
                                JourneyDate = SaveData.JM_JourneyStartDate.ToString("dd-MMM-yyyy"),
                                ArrangementID = SaveData.MainArragementID,
                                RouteTime = SaveData.JM_JourneyStartTime,
                                CityTime = SaveData.JM_JourneyCityTime,
                                PickupTime = SaveData.PM_PickUpTime,
                                MainRouteName = SaveData.RouteNameDisplay,
                                FromCityName = SaveData.FromCityName,
                                ToCityName = SaveData.ToCityName,
                                PickUpID = SaveData.PM_PickupID,
                                PickupName = Pickup.PickUpName,
                                SeatList = SaveData.JM_SeatList,
                                SeatString = SaveData.Parameters,
                                Tdr = SaveData.JM_TDRCharge,
                                PnrAmount = SaveData.JM_PayableAmount + (SaveData.RT_ISIncludeTax == 1 ? 0 : SaveData.ServiceTaxAmt + SaveData.ServiceTaxRoundUpAmt),
                                TotalPax = SaveData.JM_TotalPassengers,
                                Remarks = SaveData.JM_Remarks,
                                DropID = SaveData.DM_DropID,
                                DropName = "",
                                DropTime = "",
                                CompanyID = SaveData.CM_CompanyID,
                                FromCityID = SaveData.RTM_FromCityID,
                                ToCityID = SaveData.RTM_ToCityID,
                                RouteID = SaveData.RM_RouteID,
                                RouteTimeID = SaveData.RT_RouteTimeID,
                                ReqID = AppShared.RequestType,
                                Pfid = AppShared.PlatformType,
                                PgType = AppShared.QRPgType,
                                bookingTypeID = AppShared.ConvertToInt32(SaveData.BTM_BookingTypeID),
                                isAgentQrCode = agentqrcode,
                            };
                            string payloadAgentQR = JsonConvert.SerializeObject(paysSt);
                            string link = AppShared.AgentQRURL;
                            try
                            {
                                WebClient webclient = new WebClient();
                                webclient.Headers.Add("Content-Type", "application/json");
                                webclient.UploadString(link, "POST", payloadAgentQR);
                            }
                            catch (WebException ex)
                            {
                                // A WebException is logged and does not stop the save flow. The
                                // agent QR flag is then cleared so the next booking does not
                                // repeat the post.
                                AppShared.SetErrorLog("AGENT QR CODE MM CAPTURE | " + ex.ToString());
                            }
                            AppShared.IsAgentQRCode = false;
                        }
                        else
                        {
                            // Any other branch booking hands the save data to the background
                            // worker.
                            bgWorker.RunWorkerAsync(SaveData);
                        }
                    }
                }
                // Email is considered only for new bookings of the listed types. It is sent only
                // when the right for that booking type and agent kind is set and the email address
                // is not empty.
                if ((int)SaveData.TranType == (int)AppShared.TransactionType.NEW)
                    if ((int)bookingTypeForPrint == (int)AppShared.BookingType.Branch ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.Phone ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.B2C ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.Agent ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.GENERAL_AGENT ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.IVR ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.QR ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.CRM ||
                        (int)bookingTypeForPrint == (int)AppShared.BookingType.Open)
                    {
                        try
                        {
                            PrintData = SaveData.JM_EmailID;
                            if (bookingTypeForPrint == AppShared.BookingType.Branch && AppShared.EmailRights.AllowConfirmEmail
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.Phone && AppShared.EmailRights.AllowPhoneEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.Branch && AppShared.EmailRights.AllowBranchEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.Agent && AppShared.EmailRights.AllowGENERALAgentEmail && (int)SaveData.CAM_IsOnline == 0)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.Agent && AppShared.EmailRights.AllowONLINEAgentEmail && (int)SaveData.CAM_IsOnline == (int)AppShared.AgentType.ONLINEAGENT)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.Agent && AppShared.EmailRights.AllowAPIAgentEmail && (int)SaveData.CAM_IsOnline == (int)AppShared.AgentType.APIAGENT)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.B2C && AppShared.EmailRights.AllowB2CAgentEmail && (int)SaveData.CAM_IsOnline == (int)AppShared.AgentType.B2CAGENT)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowGuestEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowBankCardEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowCompanyCardEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowWaitingEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowAgentQuotaEmail)
                                || ((int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowOpenEmail)
                                || (int)bookingTypeForPrint == (int)AppShared.BookingType.ONLINE && AppShared.EmailRights.AllowOnlineWalletEmail
                                )
                            {
                                if (PrintData != "")
                                {

                                    PROP_SMS pSMS = new PROP_SMS();
                                    List<PROP_SMS> lstPROPSMS = SaveData.mSMSData;

                                    // The whole SMS list is sent, so each PNR record that got
                                    // CustomerEmail above is included.
                                    SendEmailToCustomers(lstPROPSMS);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An email failure is logged and does not undo the save.
                            AppShared.SetErrorLog("SEND EMAIL | " + ex.ToString());
                        }
                    }
            }
            else
            {
                // An inactive route time turns the result into a failure. That makes the PNR,
                // wallet, return-journey and success-display steps below skip, while the phone
                // auto-cancel update still runs when TranType is 0 and the save had succeeded
                // before this point.
                SaveData.SaveResp.IsSuccess = AppShared.ConvertToBoolean(0);
                msg = "Route Time Is InActive, Ticket not Saved";
                ZalviRen.Show(msg, Common.Caption(), ZalviRen.MessageIcon.Warning);
            }

            // The shown PNR is the last entry in the list; for example, "1201,1202" gives 1202.
            if (intPNR != null)
            {
                if (SaveData.SaveResp.IsSuccess && intPNR.Length > 0)
                {
                    int intPNRNo = AppShared.ConvertToInt32(0);
                    bool res = int.TryParse(intPNR[intPNR.Length - 1], out intPNRNo);
                    if (res)
                        LstBook.PNRNo = AppShared.SafeString(intPNRNo);
                }
            }

            // All PNR parts are joined with commas and the trailing comma is removed. Parts are
            // not trimmed, so ["1201", " 1202"] gives "1201, 1202".
            if ((int)SaveData.TranType == 0)
            {
                if (SaveData.SaveResp.IsSuccess && (int)SaveData.BTM_BookingTypeID == (int)AppShared.BookingType.Phone && SyteVel.HasPhoneAutoCancel)
                {
                    string ids = "";
                    for (int i = 0; i < intPNR.Length; i = i + 1)
                        ids = ids + intPNR[i] + ",";
                    if (ids.EndsWith(","))
                        ids = ids.Remove(ids.Length - 1);

                    bool bln = ITSDatabase.UpdateJMPhoneTimeV2(SaveData.CM_CompanyID, ids, SaveData.PhoneCancelHour, SaveData.PhoneCancelMin);
                    if (!bln)
                    {
                        string strMsg = "PhoneNo Not Updated Properly!!";
                        ZalviRen.Show(strMsg, Common.Caption(), ZalviRen.MessageIcon.Warning);
                    }
                }
            }

            // The wallet order is linked only when the current booking type is ONLINE. The object
            // is built with the PNR and order number and disposed at once.
            if ((int)SaveData.TranType == 0 || ((int)SaveData.TranType == 2 && (int)mModifyData.BTM_BookingTypeID == (int)AppShared.BookingType.ONLINE))
            {
                if (SaveData.SaveResp.IsSuccess)
                {
                    if ((int)SaveData.BTM_BookingTypeID == (int)AppShared.BookingType.ONLINE)
                    {
                        ITS_OnlineWallet OnlineWalletOrdernoInsert = new ITS_OnlineWallet(LstBook.PNRNo.ToString(), SaveData.OnlineWalletOrderNo.ToString());
                        OnlineWalletOrdernoInsert.Dispose();
                    }
                }
            }
            // The tag holds the PNR of an earlier leg. A new save links that PNR to this one, and
            // the tag is then zeroed so the link is made only once.
            if (AppShared.ConvertToInt32(chkReturnJourney.Tag) != 0)
            {
                if (SaveData.SaveResp.IsSuccess)
                {
                    if ((int)SaveData.TranType == 0)
                    {
                        bool blnisInsert = ITSDatabase.ReturnBooking_PNRUpdate(AppShared.ConvertToInt32(chkReturnJourney.Tag), AppShared.ConvertToInt32(LstBook.PNRNo));
                        chkReturnJourney.Tag = 0;
                    }
                }
            }
            // When a return journey is requested and the ticket was saved, the form is reset and
            // filled for the return leg.
            // The new PNR is kept in the tag so the next save can link to it. SMS and e-mail are
            // sent before the reset, and the method stops there.
            if (SaveData.ReturnChecked == 1 && SaveData.SaveResp.IsSuccess)
            {
                isReturnJourney = false;
                chkReturnJourney.Checked = false;
                ResetForModify(false);
                SetReturnJourney(SaveData);

                // The tag is set only after the linking step above has already run, so this leg
                // does not link to itself; the return leg's save links back to it.
                chkReturnJourney.Tag = LstBook.PNRNo.ToString();
                lblMessage.Text = "Saved PNR No: " + LstBook.PNRNo;
                lblViewTickets.Tag = AppShared.SafeString(LstBook.PNRNo);
                lblViewTickets.Text = lblMessage.Text;
                lblMessage.Visible = AppShared.ConvertToBoolean(1);
                lblViewTickets.Visible = AppShared.ConvertToBoolean(1);
                RunToolTipWorker(Pickup);
                SendSMS(SaveData.mSMSData);

                if (SaveData.JM_EmailID != "")
                    SendEmailToCustomers(SaveData.mSMSData);

                ToggleControls(false, "", SaveData);
                ShowGreenTick.Image = Properties.Resources.SaveTicket;
                TranType = AppShared.TransactionType.NEW;
                // The reset handler is called directly with empty event arguments.
                ResetBookingState(this, EventArgs.Empty);

                txtComments.Text = "";
                txtComments.Enabled = AppShared.ConvertToBoolean(1);
                cmbFromCity.Focus();

                return;
            }

            // A normal save shows the PNR. SMS goes to non-Phone bookings, and to Phone bookings
            // only when they are QR bookings the company allows; email was already sent in the
            // earlier step.
            if (SaveData.SaveResp.IsSuccess)
            {
                myPaint("Saved PNR No: " + LstBook.PNRNo);
                lblMessage.Text = "Saved PNR No: " + LstBook.PNRNo;
                lblViewTickets.Text = lblMessage.Text;
                lblViewTickets.Tag = AppShared.SafeString(LstBook.PNRNo);
                lblMessage.Visible = AppShared.ConvertToBoolean(1);
                lblViewTickets.Visible = AppShared.ConvertToBoolean(1);
                RunToolTipWorker(Pickup);

                if ((int)SaveData.BTM_BookingTypeID != (int)AppShared.BookingType.Phone)
                {
                    SendSMS(SaveData.mSMSData);
                }

                else if (SaveData.JM_ISQRCode == 1 && ITSCompanySetting.OS_IsAllowQRCodeBooking)
                {
                    SendSMS(SaveData.mSMSData);
                }

                // The modify data is replaced so the next save does not compare against the
                // booking just saved.
                mModifyData = new PROP_ModifyData();
                IsYetToBook = AppShared.ConvertToBoolean(1);
            }
        }
        #endregion
    }
}
