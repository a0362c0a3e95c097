/*
 * Modifies an existing quota booking whose PNR number is typed into the booking form, and submits
 * the changed booking through ITSDatabase.BOOKING. The handler loads every passenger row for the
 * PNR and refuses it unless the booking type, company ownership, trip timing and route timing
 * checks pass. It then offers service and insurance surcharges, asks whether to print, skip
 * printing or cancel, and gathers GST and ID proof details. It builds the delimited passenger
 * string and per-passenger tax totals in prop, then books either directly or through a QR payment
 * round trip. Booking and QR status come back through AppShared static fields before SMS, printing
 * and a form reset.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.IO.Ports;
using System.Net;
using System.Security.Cryptography;
using System.Windows.Forms;
using static TelsaRio.AppShared;
using TelsaRio;
using TelsaRio.Class;
using TelsaRio.DataBase;
using TelsaRio.Properties;
using System.Linq;
using Newtonsoft.Json;
using TelsaRio.Class.Properties;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// isValidToProceed only affects the final reset: when it is false, FillRouteTimes reloads
        /// the route times before ApplyColorCode runs. Several early exits skip btnClear_Click.
        /// Among them are the no-rows case, the OTP refusal, the prepaid notification refusal, and
        /// the arrangement or time-change exits.
        /// </summary>
        private void btnModify_Click(bool isValidToProceed)
        {
            // qrBooking becomes 1 when the user answers No to the modify prompt. serviceCharge and
            // InsuranceAmt are per-passenger surcharges added to every fare, total and berth rate
            // below, so leaving either at zero removes it everywhere.
            int qrBooking = 0; double serviceCharge = 0; double InsuranceAmt = 0; bool allowModifyCharge = false; DataTable dt = new DataTable(); LastBooking LastPNRInfo = new LastBooking();
            DataSet ds = new DataSet(); string TicketPrint = ""; ZalviRen.DialogResult dResult;
            // prop collects every field of the modified booking and is what ITSDatabase.BOOKING
            // finally receives. The PROP_SaveTicket objects built inside the availability checks
            // are separate and only feed those checks.
            TelsaRio.Class.Properties.PROP_SaveTicket prop = new TelsaRio.Class.Properties.PROP_SaveTicket();
            try
            {
                // pnrno is a form field rather than a local, so the catch blocks further down can
                // put the number into their log entries.
                pnrno = AppShared.ConvertToInt32(txtPNRNo.Text.Trim());
                prop.JM_PNRNO = pnrno;

                String ErrorMsg = "";
                // Loads the booking as one row per passenger seat for the session company and the
                // quota transaction type. Booking-level columns are read from row 0, and seat and
                // fare columns from every row. A lookup problem is reported through ErrorMsg,
                // which is tested first.
                dt = ITSDatabase.FetchAllBookingDataByPNRNO(pnrno, AppShared.Company_Id_Session, ((int)AppShared.TransactionType.Quota), out ErrorMsg);
                if (ErrorMsg != "")
                {
                    // A lookup error shows the message, clears the form and refocuses the
                    // from-city list. DoEvents processes pending window messages before the method
                    // returns.
                    ZalviRen.Show(ErrorMsg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Error);
                    btnClear_Click();
                    cmbFromCity.Focus();
                    Application.DoEvents();
                    return;
                }

                // Row 0 carries the booking-level values. With no rows, the else branch further
                // down reports that nothing can be modified.
                if (dt.Rows.Count > 0)
                {
                    prop.BM_BranchID = AppShared.ConvertToInt32(dt.Rows[0]["BM_BranchID"]);
                    prop.JM_OriginalTotalPayable = AppShared.ConvertToDouble(dt.Rows[0]["JM_OriginalTotalPayable"]);
                    prop.JM_IsMagicBoxCharge = AppShared.ConvertToInt32(dt.Rows[0]["JM_IsMagicBoxCharge"]);
                    prop.JM_InsuranceCharges = AppShared.ConvertToDouble(dt.Rows[0]["JM_InsuranceCharges"]);

                    int CompanyIDFromDB = AppShared.ConvertToInt32(dt.Rows[0]["CM_CompanyID"]);
                    AppShared.BookingType BTypeIDFromDB = (AppShared.BookingType)AppShared.ConvertToInt32(dt.Rows[0]["BTM_BookingTypeID"]);

                    int chkBranchId = prop.BM_BranchID;
                    // Only bookings of type Others may be modified here. Any other type is
                    // refused, and the type is appended to the message so the operator sees which
                    // type blocked it.
                    if (BTypeIDFromDB != AppShared.BookingType.Others)
                    {
                        Msg = MsgCode.msgBookingModifyNotAllow;
                        Msg = Msg + "BTypeID=" + BTypeIDFromDB.ToString();
                        ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                        btnClear_Click();
                        cmbFromCity.Focus();
                        Application.DoEvents();
                        return;
                    }

                    int CompanyIDFromDB_OnlineBooking = AppShared.ConvertToInt32(dt.Rows[0]["CM_CompanyID_BookBy"]);
                    // Blocks a PNR owned by the session company but booked by a different company,
                    // unless that row's OS_IsAllowBookTicket is non-zero. Example: owner 5, booked
                    // by 9, session 5 and OS_IsAllowBookTicket 0 is refused, while the same PNR
                    // opened from session 9 skips this test.
                    if (CompanyIDFromDB != CompanyIDFromDB_OnlineBooking && AppShared.Company_Id_Session == CompanyIDFromDB)
                    {
                        if (AppShared.ConvertToInt32(dt.Rows[0]["OS_IsAllowBookTicket"]) == 0)
                        {
                            Msg = "This PNRNo belongs to a different company!";
                            ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Warning);
                            btnClear_Click();
                            cmbFromCity.Focus();
                            Application.DoEvents();
                            return;
                        }
                    }

                    // Four availability checks run in sequence, and any failure clears the form
                    // and returns. This first pair tests the trip and route time as the owning
                    // company, using the booking's own branch and type, so a trip that is closed
                    // for the original booking stops the modify.
                    PROP_SaveTicket prop_SaveTicket = new PROP_SaveTicket();
                    prop_SaveTicket.CM_CompanyID = CompanyIDFromDB;
                    prop_SaveTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    prop_SaveTicket.BM_BranchID = chkBranchId;
                    prop_SaveTicket.BTM_BookingTypeID = BTypeIDFromDB;
                    prop_SaveTicket.TranType = AppShared.TransactionType.Quota;
                    if (!MasterTripMinBeforeBookingCheck(prop_SaveTicket))   //Check Master trip time valid to book or any HO Block arrangement
                    {
                        btnClear_Click();
                        return;
                    }
                    TelsaRio.Class.Properties.PROP_ModifyData _PROP_ModifyData = new TelsaRio.Class.Properties.PROP_ModifyData();
                    _PROP_ModifyData.BTM_BookingTypeID = BTypeIDFromDB;
                    allowModifyCharge = false;
                    // allowModifyCharge is reset to false just above and passed by ref. Whatever
                    // this check leaves in it is carried into the next prop_SaveTicket and, after
                    // the last check, into prop.OS_AllowModifyCharge.
                    if (!RouteTimeMinBeforeBookingCheck(prop_SaveTicket, _PROP_ModifyData, ref allowModifyCharge))     //Check RouteTime Minutes before Booking
                    {
                        btnClear_Click();
                        return;
                    }
                    // The second pair repeats the checks for the new booking. The master trip
                    // check runs as the session company from the logged-in branch, with type
                    // Others and the modify-charge flag. The route time check then runs as the
                    // owner company with a fresh PROP_ModifyData. Because allowModifyCharge is
                    // passed by ref again, this last check can overwrite the value the first route
                    // check found.
                    prop_SaveTicket = new PROP_SaveTicket();
                    prop_SaveTicket.CM_CompanyID = AppShared.Company_Id_Session;
                    prop_SaveTicket.OS_AllowModifyCharge = allowModifyCharge;
                    prop_SaveTicket.CM_CompanyID_BookBy = prop_SaveTicket.CM_CompanyID;
                    prop_SaveTicket.BM_BranchID = AppShared.Branch_Id;

                    prop_SaveTicket.BTM_BookingTypeID = AppShared.BookingType.Others;
                    prop_SaveTicket.TranType = AppShared.TransactionType.Quota;
                    if (!MasterTripMinBeforeBookingCheck(prop_SaveTicket))   //Check Master trip time valid to book or any HO Block arrangement
                    {
                        btnClear_Click();
                        return;
                    }
                    prop_SaveTicket = new PROP_SaveTicket();
                    prop_SaveTicket.CM_CompanyID = CompanyIDFromDB;
                    prop_SaveTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    prop_SaveTicket.BTM_BookingTypeID = AppShared.BookingType.Others;
                    prop_SaveTicket.TranType = AppShared.TransactionType.Quota;
                    _PROP_ModifyData = new TelsaRio.Class.Properties.PROP_ModifyData();
                    if (!RouteTimeMinBeforeBookingCheck(prop_SaveTicket, _PROP_ModifyData, ref allowModifyCharge))     //Check RouteTime Minutes before Booking
                    {
                        btnClear_Click();
                        return;
                    }

                    // The from and to city IDs are read again after the try block. The city names
                    // and OS_AllowModifyCharge are set only here.
                    prop.RTM_FromCityID = AppShared.ConvertToInt32(dt.Rows[0]["RTM_FromCityID"]);
                    prop.RTM_ToCityID = AppShared.ConvertToInt32(dt.Rows[0]["RTM_ToCityID"]);
                    prop.FromCityName = AppShared.SafeString(dt.Rows[0]["FROMCity"]);
                    prop.ToCityName = AppShared.SafeString(dt.Rows[0]["TOCity"]);
                    prop.OS_AllowModifyCharge = allowModifyCharge;

                    int CityID = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                    int RouteCityID = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                }
                else
                {
                    // ErrorMsg is always empty at this point, because a non-empty one returned
                    // earlier, so the modifies-not-available message is the one shown.
                    Msg = ErrorMsg == "" ? MsgCode.msgBookingModifiesNotAvaialble : ErrorMsg;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                    // Resets the modify print and full refund flags and calls ApplyColorCode
                    // without calling btnClear_Click, then returns.
                    blnModPrintTicket = false;
                    cmbFromCity.Focus();
                    blnModFullRefund = false;
                    ApplyColorCode();
                    return;
                }
            }
            catch (Exception ex)
            {
                // Any exception during loading or the checks shows a generic error, logs the PNR
                // with the full exception text, and clears the form.
                ZalviRen.Show(MsgCode.msgBOOError, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("fn_btnModify_Click: PNRNo=" + pnrno + " errmsg=" + ex.ToString());
                btnClear_Click();
                return;
            }
            string Parameter = "";
            // Code after the try relies on dt having at least one row; every path that reaches
            // here had rows, since the others return. End and reporting dates are set to the SQL
            // minimum date and their times to empty strings, instead of being copied from the
            // stored booking.
            prop.JM_JourneyEndDate = System.Data.SqlTypes.SqlDateTime.MinValue; prop.JM_JourneyEndTime = ""; prop.JM_ReportingDate = System.Data.SqlTypes.SqlDateTime.MinValue; prop.JM_ReportingTime = "";
            prop.PH_DateTime = System.Data.SqlTypes.SqlDateTime.MinValue;
            prop.RTM_FromCityID = AppShared.ConvertToInt32(dt.Rows[0]["RTM_FromCityID"]);
            prop.RTM_ToCityID = AppShared.ConvertToInt32(dt.Rows[0]["RTM_ToCityID"]);
            prop.RM_RouteID = AppShared.ConvertToInt32(dt.Rows[0]["RM_RouteID"]);
            prop.RT_RouteTimeID = AppShared.ConvertToInt32(dt.Rows[0]["RT_RouteTimeID"]);
            prop.JM_JourneyStartDate = AppShared.ConvertToDateTime(dt.Rows[0]["JM_JourneyStartDate"]);
            // Start time, city time and arrangement ID come from prop_Journey, the form's current
            // journey selection, rather than from the stored booking row.
            prop.JM_JourneyStartTime = prop_Journey.JM_JourneyStartTime;
            // The stored payable read here is replaced after the seat loop, and possibly again
            // after the tax loop.
            prop.JM_PayableAmount = AppShared.ConvertToDouble(dt.Rows[0]["JM_PayableAmount"]);
            prop.JM_JourneyCityTime = prop_Journey.JM_JourneyCityTime;
            prop.RouteNameDisplay = AppShared.SafeString(dt.Rows[0]["RouteNameDisplay"]);
            prop.PrintStatus = false;
            prop.MainArragementID = prop_Journey.MainArragementID;
            prop.PM_PickUpTime = cmbPickUpPoint.Text;

            //Service COst 
            isMagicBoxCharge = AppShared.ConvertToBoolean(prop.JM_IsMagicBoxCharge);
            // A service charge is only offered when the stored booking did not already carry one
            // and GetMagicBoxCharge returns a positive amount for the route time. Declining, or
            // either condition failing, sets it to zero so nothing is added. Accepting sets
            // prop.JM_IsMagicBoxCharge to 1 for the new booking.
            serviceCharge = GetMagicBoxCharge(prop.RT_RouteTimeID);
            if (prop.JM_IsMagicBoxCharge == 0 && serviceCharge > 0)
            {
                ZalviRen.DialogResult chargeResult = ZalviRen.Show("Service charge of " + serviceCharge + " is applicable. Do you want to apply it?", GlobalVariable.messageCaption,
                                ZalviRen.MessageButtons.YesNo,
                                ZalviRen.MessageDefaultButton.Button1,
                                ZalviRen.MessageIcon.Question);
                if (chargeResult == ZalviRen.DialogResult.Yes)
                {
                    prop.JM_IsMagicBoxCharge = 1;
                }
                else
                {
                    serviceCharge = 0;
                }
            }
            else
            {
                serviceCharge = 0;
            }

            //Insurance Cost 
            isInsuranceCharge = AppShared.ConvertToBoolean(prop.JM_InsuranceCharges);
            // Insurance is fetched only for a booking that had no insurance charge, and it is
            // added without asking. The route time passed is prop_Journey's, not the stored
            // booking's.
            if (prop.JM_InsuranceCharges == 0)
            {
                InsuranceAmt = GetInsuranceCharge(prop_Journey.RT_RouteTimeID);
            }

            isInsuranceCharge = false;
            isMagicBoxCharge = false;

            // LastPNRInfo is the summary handed to SetLastBookingInfo after a successful booking;
            // failure paths set it to null.
            LastPNRInfo.MainRouteName = prop.RouteNameDisplay;
            LastPNRInfo.SubRouteName = prop.FromCityName + " To " + prop.ToCityName;

            LastPNRInfo.PNRAmount = prop.JM_PayableAmount.ToString("0.00");
            LastPNRInfo.PNRNo = pnrno.ToString();
            LastPNRInfo.JDate = prop.JM_JourneyStartDate.ToString("dd-MM-yyyy");
            LastPNRInfo.JTime = prop.JM_JourneyCityTime;
            LastPNRInfo.BTypeID = 1;
            LastPNRInfo.TranStatus = AppShared.TransactionType.Quota;
            LastPNRInfo.SeatNames = "";
            LastPNRInfo.PNRAmount = "";
            LastPNRInfo.JM_PhoneNo = prop.JM_Phone1;

            // Example: seats A1 and A2 with original fares 500 and 600, serviceCharge 20 and
            // InsuranceAmt 10 give SeatName "A1, A2, ", trimmed to "A1, A2", and Amount 530 + 630
            // = 1160. AppShared.journeySeats1 is assigned inside the loop, so it keeps the
            // untrimmed list with its trailing separator.
            String SeatName = "";
            double Amount = 0;
            for (int d = 0; d < dt.Rows.Count; d++)
            {
                AppShared.journeySeats1 = SeatName = SeatName + AppShared.SafeString(dt.Rows[d]["BRTTD_SeatNo"]) + ", ";
                Amount = Amount + AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_PaxOriginalFare"]) + serviceCharge + InsuranceAmt;
            }
            if (SeatName.EndsWith(", "))
                SeatName = SeatName.Remove(SeatName.Length - 2);
            LastPNRInfo.PNRAmount = Amount.ToString("0.00");
            // When the stored fare excludes tax, the displayed amount adds prop's service tax and
            // round-up amounts, plus both surcharges times the row count. Those prop tax fields
            // are computed later in the tax loop, and PNRAmount is replaced there when that loop
            // yields a positive payable total.
            if (!AppShared.ConvertToBoolean(dt.Rows[0]["BS_ISIncludeTax"]))
            {
                LastPNRInfo.PNRAmount = (Amount + prop.ServiceTaxAmt + prop.ServiceTaxRoundUpAmt + (serviceCharge + InsuranceAmt) * dt.Rows.Count).ToString("0.00");
            }
            LastPNRInfo.SeatNames = SeatName;
            prop.JM_SeatList = SeatName;
            // The payable total is the stored JM_PayableAmount plus both surcharges for every
            // passenger: stored 1100 with 2 rows and 20 + 10 surcharges gives 1100 + 30 * 2 =
            // 1160.
            prop.JM_PayableAmount = AppShared.ConvertToDouble(dt.Rows[0]["JM_PayableAmount"]) + ((serviceCharge + InsuranceAmt) * dt.Rows.Count);

            // The prompt is YesNoCancel with the third button, Cancel, as default. Yes sets
            // PrintStatus. No sets qrBooking, and later also makes the booking type DiscountApp.
            // Cancel clears the form and returns.
            if (ITSCompanySetting.OS_IsAllowQRCodeBooking)
            {
                Msg = MsgCode.msgMoidfyPNR;
                dResult = ZalviRen.Show(Msg, GlobalVariable.messageCaption,
                                ZalviRen.MessageButtons.YesNoCancel,
                                ZalviRen.MessageDefaultButton.Button3,
                                ZalviRen.MessageIcon.Question);
            }
            else
            {
                Msg = MsgCode.msgMoidfyPNR;
                dResult = ZalviRen.Show(Msg, GlobalVariable.messageCaption,
                                ZalviRen.MessageButtons.YesNoCancel,
                                ZalviRen.MessageDefaultButton.Button3,
                                ZalviRen.MessageIcon.Question);
            }

            if (dResult == ZalviRen.DialogResult.Cancel)
            {
                System.GC.Collect();
                btnClear_Click();
                return;
            }

            if (dResult == ZalviRen.DialogResult.Yes)
            {
                prop.PrintStatus = true;
            }
            else if (dResult == ZalviRen.DialogResult.No)
            {
                qrBooking = 1;
            }

            // Errors from here until the tax totals are stored null LastPNRInfo, show the
            // booking-not-available message, log the PNR and clear the form. The inner try blocks
            // for ID proof and the prepaid notification catch their own errors and continue.
            try
            {
            //========GSt=============
            PROP_GST _PROP_GST = new PROP_GST();
            // GST details are seeded from the stored booking. When the company applies GST,
            // frmFetchGSTDetail edits the same object through its ref parameter. prop's GST fields
            // are copied only when GST_StateID is not -1.
            _PROP_GST.GST_RegName = AppShared.SafeString(dt.Rows[0]["TRAN_GSTRegName"]);
            _PROP_GST.GST_RegNo = AppShared.SafeString(dt.Rows[0]["TRAN_GSTNo"]);
            _PROP_GST.GST_StateID = AppShared.ConvertToInt32(dt.Rows[0]["GST_StateID"]);

            if (ITSCompanySetting.OS_IsApplyGST)
            {
                frmFetchGSTDetail frmDetail = new frmFetchGSTDetail(ref _PROP_GST);
                frmDetail.ShowDialog();
            }

            if (_PROP_GST.GST_StateID != -1)
            {
                prop.GST_RegName = _PROP_GST.GST_RegName;
                prop.GST_RegNo = _PROP_GST.GST_RegNo;
                prop.GST_StateID = _PROP_GST.GST_StateID;
            }
            //=========Fetch ID Proof============
            try
            {
                int isCallFrmIDProof = 0;

                // For another company's booking, OS_AskIDProof comes from the cached
                // ds_BookingType_Other settings, filtered to the row that pairs the journey's
                // company with the session company. isCallFrmIDProof stays 0 when there is no
                // table or no matching row.
                if (ITSDatabase.ds_BookingType_Other.Tables.Count > 0)
                {
                    DataTable dtCompanyInLocalDB = new DataTable();
                    dtCompanyInLocalDB = ITSDatabase.ds_BookingType_Other.Tables[0];
                    if (dtCompanyInLocalDB.Rows.Count > 0)
                    {
                        dtCompanyInLocalDB.DefaultView.RowFilter = "CompanyIDFromDB=" + prop_Journey.CM_CompanyID.ToString() + "and CM_CompanyID=" + AppShared.Company_Id_Session.ToString();
                        dtCompanyInLocalDB = dtCompanyInLocalDB.DefaultView.ToTable();
                    }
                    if (dtCompanyInLocalDB.Rows.Count > 0)
                    {
                        isCallFrmIDProof = AppShared.ConvertToInt32(dtCompanyInLocalDB.Rows[0]["OS_AskIDProof"]);
                    }
                }

                // The ID proof dialog opens in two cases. One is when the session company owns the
                // journey and its own setting asks for proof. The other is when another company
                // owns it, its cached setting is 1 and tran_type is 0. Only row 0's proof ID, seat
                // and card number are passed to the dialog.
                if ((AppShared.Company_Id_Session == prop_Journey.CM_CompanyID && ITSCompanySetting.OS_IsAskIDProof)
                    || (AppShared.Company_Id_Session != prop_Journey.CM_CompanyID && isCallFrmIDProof == 1 && tran_type == 0))
                {
                    prop_DIProof _prop_IDProof = new prop_DIProof();
                    _prop_IDProof.IDPRoofID = "";
                    _prop_IDProof.SeatNo = "";
                    _prop_IDProof.CardNumber = "";
                    _prop_IDProof.IDPRoofID = AppShared.SafeString(dt.Rows[0]["IDPRoofID"]);
                    _prop_IDProof.SeatNo = AppShared.SafeString(dt.Rows[0]["BRTTD_SeatNo"]);
                    _prop_IDProof.CardNumber = AppShared.SafeString(dt.Rows[0]["CardNumber"]);
                    frmFetchIdProof frmIdProof = new frmFetchIdProof(ref _prop_IDProof);
                    DialogResult dr = frmIdProof.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // An ID proof error is shown as information and the modify continues.
                ZalviRen.Show(ex.Message, GlobalVariable.messageCaption,ZalviRen.MessageIcon.Information);
            }

            try
            {
                // For a prepaid branch whose user rights calculate commission, the listed online
                // agent and discount types, and DiscountApp when the branch matches, must be
                // confirmed in the Notification dialog. Refusing deletes the held ticket, sends an
                // SMS, clears ticket and image selections, re-invokes an entered B2B transaction
                // ID, and returns without clearing the form.
                if (AppShared.Branch_IsPrepaid && AppShared.UserRightsGA.GA_CalculateCommissionForPrepaidBranch)
                {
                    if (prop.BTM_BookingTypeID == AppShared.BookingType.AgentOnline || prop.BTM_BookingTypeID == AppShared.BookingType.AgentQuotaOnline ||
                        prop.BTM_BookingTypeID == AppShared.BookingType.DiscountOnlineB2B || prop.BTM_BookingTypeID == AppShared.BookingType.DiscountOnlineB2C ||
                        prop.BTM_BookingTypeID == AppShared.BookingType.DiscountOnlineAPI ||
                        ((prop.BTM_BookingTypeID == AppShared.BookingType.DiscountApp) && (AppShared.Branch_Id == cmbBranchName.SelectedIndex)))
                    {

                        Notification notification = new Notification();
                        notification.ShowDialog();
                        if (notification.isOk == false)
                        {
                            DeleteTicket(false);
                            SendSMS(true, false);
                            ClearTCDetail();
                            ClearImageSelection();
                            if (prop.BTM_BookingTypeID == AppShared.BookingType.DiscountOnlineB2B)
                            {
                                if (txtB2BTransactionID.Text != "")
                                {
                                    btnInvokeTransactionID_Click(txtB2BTransactionID, new EventArgs());
                                }
                            }
                            return;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                System.Windows.Forms.MessageBox.Show(ex.Message);
            }

            // The form is put into quota mode and both seat panels are reset before booking.
            // DeleteTicket(false) runs here, while the final reset uses DeleteTicket(true).
            tran_type = AppShared.TransactionType.Quota;
            txtPassengerName.Focus();
            DeleteTicket(false);
            EnableModifyControls(false);
            ResetSeatLayout(pnlLowerSeats);
            ResetSeatLayout(pnlUpperSeats);

            Application.DoEvents();

            // Cancel has already returned, so only Yes and No reach this point: No books as
            // DiscountApp and Yes books as Others.
            if (dResult == ZalviRen.DialogResult.No)
            {
                prop.BTM_BookingTypeID = AppShared.BookingType.DiscountApp;
            }
            else
            {
                prop.BTM_BookingTypeID = AppShared.BookingType.Others;
            }
            prop.TranType = tran_type;
            // Agent and branch-booking fields are zeroed or emptied, so the modified booking
            // carries no agent or booking-branch details.
            prop.ABI_AgentCityID = 0;
            prop.AM_AgentID = 0;
            prop.ABI_TicketNo = "";
            prop.ABI_NetRate = 0;

            prop.BBI_BM_BranchID = 0;
            prop.BBI_TicketNo = "";
            prop.BBI_UM_UserID = 0;

            // Pickup, drop and owner company are copied from the stored booking. The owner company
            // decides further down whether the session company's own tax settings or another
            // company's cached ones are used.
            prop.PM_PickupID = AppShared.ConvertToInt32(dt.Rows[0]["PM_PickupID"]);
            prop.DM_DropID = AppShared.ConvertToInt32(dt.Rows[0]["DM_DropID"]);
            prop.CM_CompanyID = AppShared.ConvertToInt32(dt.Rows[0]["CM_CompanyID"]);
            //=======================

            prop.RM_ACSeatRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSeatRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSeatRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            // Each berth-class rate, the AC seat rate above included, gains the per-passenger
            // surcharges only when its stored rate is positive, so classes with no rate stay at
            // zero. A stored 400 with 20 service and 10 insurance becomes 430, while 0 stays 0.
            // Quantities are copied unchanged.
            prop.RM_ACSleeperRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSleeperRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSleeperRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            prop.RM_ACSlumberRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSlumberRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_ACSlumberRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            prop.RM_NonACSeatRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_NonACSeatRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_NonACSeatRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            prop.RM_NonACSleeperRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_NonACSleeperRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_NonACSleeperRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            prop.RM_NonAcSlumberRate = AppShared.ConvertToDouble(dt.Rows[0]["RM_NonAcSlumberRate"])
                                                        + ((AppShared.ConvertToDouble(dt.Rows[0]["RM_NonAcSlumberRate"]) > 0) ? serviceCharge + InsuranceAmt : 0);
            prop.RM_ACSeatQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_ACSeatQuantity"]);
            prop.RM_ACSleeperQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_ACSleeperQuantity"]);
            prop.RM_ACSlumberQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_ACSlumberQuantity"]);
            prop.RM_NonACSeatQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_NonACSeatQuantity"]);
            prop.RM_NonACSleeperQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_NonACSleeperQuantity"]);
            prop.RM_NonACSlumberQuantity = AppShared.ConvertToInt32(dt.Rows[0]["RM_NonACSlumberQuantity"]);

            prop.JM_Phone1 = AppShared.SafeString(dt.Rows[0]["JM_Phone1"]);
            prop.JM_Phone2 = AppShared.SafeString(dt.Rows[0]["JM_Phone2"]);
            prop.JM_PassengerName = AppShared.SafeString(dt.Rows[0]["MainPax"]);

            // Only one remark field is copied: special remarks when the box is ticked and the user
            // has that right, otherwise the ordinary remarks.
            if (chkSpecialRemarks.Checked && AppShared.UserRightsGA.GA_AllowSpecialRemarks)
            {
                prop.JM_SpecialRemarks = AppShared.SafeString(dt.Rows[0]["JM_SpecialRemarks"]);
            }
            else
            {
                prop.JM_Remarks = AppShared.SafeString(dt.Rows[0]["JM_Remarks"]);
            }
            prop.JM_EmailID = AppShared.SafeString(dt.Rows[0]["JM_EmailID"]);
            // There is one row per passenger, so the passenger count is the row count.
            prop.JM_TotalPassengers = AppShared.ConvertToInt32(dt.Rows.Count);

            Parameter = "";
            // Builds one record per passenger in this order: seat number, an extra empty field
            // when all pax details are fetched (DBNull.Value concatenates as an empty string), and
            // gender. Mobile and email follow only in that same mode. Then come the fare plus
            // surcharges, pax ticket number, TID, ID proof number and ID proof ID. Fields are
            // separated by ForCommaDelimiter, and each record ends with DelimiterForPaxFields.
            for (int d = 0; d < dt.Rows.Count; d++)
            {

                Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["BRTTD_SeatNo"]) + Enums.DelimiterASCII.ForCommaDelimiter
                     + (SyteVel.OS_AllowToFetchAllPaxDetail ? DBNull.Value + Enums.DelimiterASCII.ForCommaDelimiter : "");
                Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["BP_PassengerGender"]) + Enums.DelimiterASCII.ForCommaDelimiter;
                if (SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["BP_PassengerMobileNo"]) + Enums.DelimiterASCII.ForCommaDelimiter;
                    Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["BP_PassengerEmailID"]) + Enums.DelimiterASCII.ForCommaDelimiter;
                }
                // This is the per-passenger fare sent to the database: a stored original fare of
                // 500 with 20 service and 10 insurance is written as 530.
                Parameter = Parameter + AppShared.SafeString(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_PaxOriginalFare"]) + serviceCharge + InsuranceAmt) + Enums.DelimiterASCII.ForCommaDelimiter;
                Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["PaxTicketNo"]) + Enums.DelimiterASCII.ForCommaDelimiter;
                Parameter = Parameter + AppShared.SafeString(dt.Rows[d]["PaxTID"]);
                Parameter = Parameter + Enums.DelimiterASCII.ForCommaDelimiter + AppShared.SafeString(dt.Rows[d]["IDProofNumber"]);
                Parameter = Parameter + Enums.DelimiterASCII.ForCommaDelimiter + AppShared.ConvertToInt32(dt.Rows[d]["IDPRoofID"]);
                Parameter = Parameter + Enums.DelimiterASCII.DelimiterForPaxFields;
            }
            // Drops the trailing record delimiter by removing the last three characters of the
            // string.
            if (Parameter != "" && Parameter.EndsWith(Enums.DelimiterASCII.DelimiterForPaxFields))
            {
                Parameter = Parameter.ToString().Remove(Parameter.Length - 3);
            }


            //Insert
            prop.Parameters = Parameter;
            // Modify user, branch and user ID come from the current login, not the stored booking,
            // so the new booking is recorded against the operator doing the modify. MultiBook
            // follows the same OS_AllowToFetchAllPaxDetail flag that chose the record layout
            // above.
            prop.JM_ModifyBy = AppShared.Branch_User_Id;
            prop.BM_BranchID = AppShared.Branch_Id;
            prop.UM_UserID = AppShared.Branch_User_Id;
            prop.MultiBook = (SyteVel.OS_AllowToFetchAllPaxDetail ? 2 : 1);
            prop.JM_TicketStatus = 1;

            // OTP verification is asked only when the setting is on, the transaction is quota, the
            // booking has a primary phone and the type is not Others. After the assignment above,
            // that last condition means the user answered No. A No from frmVerifyOTP focuses the
            // mobile number box and returns without clearing the form.
            if (ITSCompanySetting.OS_AskOTPOnModifyBooking)
            {
                if (prop.TranType == AppShared.TransactionType.Quota)
                {
                    if (AppShared.SafeString(prop.JM_Phone1) != "")
                    {
                        if (prop.BTM_BookingTypeID != AppShared.BookingType.Others)
                        {
                            frmVerifyOTP ofrm = new frmVerifyOTP(prop);
                            DialogResult isValid = ofrm.ShowDialog();

                            if (isValid == System.Windows.Forms.DialogResult.No)
                            {
                                txtMobileNo.Focus();
                                return;
                            }
                        }
                    }
                }
            }

            // extrasubroute Info Start
            string newfilter = "CM_CompanyID=" + prop.CM_CompanyID
                + " and RM_RouteID=" + prop.RM_RouteID
                + " and RT_RouteTimeID=" + prop.RT_RouteTimeID
                + " and RTM_FromCityID=" + prop.RTM_FromCityID
                + " and RTM_ToCityID=" + prop.RTM_ToCityID;
            // Extra sub-route settings are looked up by company, route, route time and from/to
            // city. The form's dsExtraSubRoute is tried first, and ITSDatabase.dtExtraSubRoute
            // only when that has no match. Both tables are copied before filtering, so the shared
            // tables' DefaultView filters stay unchanged. Only row 0 of the result is used.
            DataTable dtExtraSubRoute = ITSDatabase.dtExtraSubRoute.Copy();
            DataTable dtTemp = dsExtraSubRoute.Tables[0].Copy();
            dtTemp.DefaultView.RowFilter = newfilter;
            dtTemp = dtTemp.DefaultView.ToTable();
            if (dtTemp.Rows.Count == 0)
            {
                dtExtraSubRoute.DefaultView.RowFilter = newfilter;
                dtExtraSubRoute = dtExtraSubRoute.DefaultView.ToTable();
                dtTemp = dtExtraSubRoute.Copy();
            }
            // extrasubroute Info End
            double serviceTaxAmtTemp = 0;
            // serviceTaxAmt, PayableAmount and RateExtraSubRoute are overwritten through ref on
            // each call; the three Temp variables add them up across passengers.
            double PayableAmountTemp = 0;
            double serviceTaxAccTemp = 0;
            double serviceTaxAmt = 0;
            double PayableAmount = 0;
            double RateExtraSubRoute = 0;
            int IsServiceTaxIncluded = 0;
            // Computes tax and payable amount per passenger. The loop does not run when no extra
            // sub-route row was found, which leaves the payable total from earlier. TranTypeID
            // picks the rate set: package rates for quota, own-schedule rates for reservation,
            // other-own-schedule rates for bundles, and the per-bus percentage otherwise.
            for (int d = 0; d < dt.Rows.Count && dtTemp.Rows.Count > 0; d++)
            {
                // When the session company owns the booking, its loaded ITS_ServiceTax settings
                // supply the flags and rates. Each call also writes whether tax is included into
                // prop_Journey.RT_ISIncludeTax.
                if (AppShared.Company_Id_Session == prop.CM_CompanyID)
                {
                    if (TranTypeID == (int)AppShared.TransactionType.Quota) // Quotabooking
                    {
                        TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_OriginalFare"])
                                                    + serviceCharge + InsuranceAmt, AppShared.ConvertToInt32(dtTemp.Rows[0]["MyCompany_RouteID"]), ref serviceTaxAmt, ref PayableAmount,
                                                     ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax,
                                                     ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax,
                                                     ref RateExtraSubRoute, Convert.ToString(dtTemp.Rows[0]["Static_IsTaxOnExtraSubRouteRate"]), (int)prop.BTM_BookingTypeID, (int)prop.CAM_IsOnline,
                                                     ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                                     ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                                     ITS_ServiceTax.CM_IsSTNonAcBranch,
                                                     ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsServiceTaxIncluded);
                        prop_Journey.RT_ISIncludeTax = IsServiceTaxIncluded;
                    }
                    else if (TranTypeID == (int)AppShared.TransactionType.Reservation) // Reservation
                    {
                        TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_OriginalFare"])
                                                   + serviceCharge + InsuranceAmt, AppShared.ConvertToInt32(dtTemp.Rows[0]["MyCompany_RouteID"]), ref serviceTaxAmt, ref PayableAmount,
                                                     ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                                     ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                                     ref RateExtraSubRoute, Convert.ToString(dtTemp.Rows[0]["Static_IsTaxOnExtraSubRouteRate"]), (int)prop.BTM_BookingTypeID, (int)prop.CAM_IsOnline,
                                                     ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                                     ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                                    ITS_ServiceTax.CM_IsSTNonAcBranch,
                                                     ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsServiceTaxIncluded);
                        prop_Journey.RT_ISIncludeTax = IsServiceTaxIncluded;
                    }
                    else if (TranTypeID == (int)AppShared.TransactionType.Bundles) // BundleShare
                    {
                        TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_OriginalFare"])
                                                   + serviceCharge + InsuranceAmt, AppShared.ConvertToInt32(dtTemp.Rows[0]["MyCompany_RouteID"]), ref serviceTaxAmt, ref PayableAmount,
                                                     ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                                     ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                                     ref RateExtraSubRoute, Convert.ToString(dtTemp.Rows[0]["Static_IsTaxOnExtraSubRouteRate"]), (int)prop.BTM_BookingTypeID, (int)prop.CAM_IsOnline,
                                                     ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                                     ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                                    ITS_ServiceTax.CM_IsSTNonAcBranch,
                                                         ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsServiceTaxIncluded);
                        prop_Journey.RT_ISIncludeTax = IsServiceTaxIncluded;
                    }
                    else  // Normal booking
                    {
                        TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_OriginalFare"])
                                                   + serviceCharge + InsuranceAmt, AppShared.ConvertToInt32(dtTemp.Rows[0]["MyCompany_RouteID"]), ref serviceTaxAmt, ref PayableAmount,
                                                     ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                                     ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                                     ref RateExtraSubRoute, Convert.ToString(dtTemp.Rows[0]["Static_IsTaxOnExtraSubRouteRate"]), (int)prop.BTM_BookingTypeID, (int)prop.CAM_IsOnline,
                                                     ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                                     ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                                    ITS_ServiceTax.CM_IsSTNonAcBranch,
                                                     ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsServiceTaxIncluded);
                        prop_Journey.RT_ISIncludeTax = IsServiceTaxIncluded;
                    }
                }
                else
                {
                    // For another company's booking, the tax flags and rates come from the cached
                    // ds_BookingType_Other row for the owner and session company pair; until read
                    // they stay false or zero. The tax call is made only when such a row exists.
                    bool IS_ACBusServiceTax = false;
                    bool IS_ACBusServiceTaxIncluded = false;
                    double CM_ACServiceTaxRate = 0;
                    bool IS_NonACBusServiceTax = false;
                    bool IS_NonACBusServiceTaxIncluded = false;
                    double CM_NonACServiceTaxRate = 0;
                    bool IS_STOffline = false;
                    bool IS_STLogin = false;
                    bool IS_STAPI = false;
                    bool IS_STB2C = false;
                    bool IS_STBranch = false;
                    bool IS_STBankCard = false;
                    bool IS_STITSPLWallet = false;
                    bool IS_STRemotePayment = false;
                    int ServiceTaxRoundUp = 0;
                    bool IS_NonAcBranch = false;
                    bool IS_NonAcOfflineAgent = false;
                    bool IS_NonAcLoginAgent = false;
                    bool IS_NonAcBankCard = false;

                    DataTable dtAadiInfo = ITSDatabase.ds_BookingType_Other.Tables.Count > 0 ? ITSDatabase.ds_BookingType_Other.Tables[0].Copy() : new DataTable();
                    dtAadiInfo.DefaultView.RowFilter = "CompanyIDFromDB=" + prop.CM_CompanyID + " and CM_CompanyID=" + AppShared.Company_Id_Session;
                    dtAadiInfo = dtAadiInfo.DefaultView.ToTable();
                    if (dtAadiInfo.Rows.Count > 0)
                    {
                        IS_ACBusServiceTax = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_ACBusServiceTax"]);
                        IS_ACBusServiceTaxIncluded = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_ACBusServiceTaxIncluded"]);
                        IS_NonACBusServiceTax = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_NonACBusServiceTax"]);
                        IS_NonACBusServiceTaxIncluded = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_NonACBusServiceTaxIncluded"]);
                        // The rate columns chosen here follow the same TranTypeID mapping as the
                        // own-company branch above.
                        if (TranTypeID == (int)AppShared.TransactionType.Quota) // Quotabooking
                        {
                            CM_ACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_ACPackageServiceTax"]);
                            CM_NonACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_NonACPackageServiceTax"]);
                        }
                        else if (TranTypeID == (int)AppShared.TransactionType.Reservation) // Reservation
                        {
                            CM_ACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_ACOwnScheduleServiceTax"]);
                            CM_NonACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_NonACOwnScheduleServiceTax"]);
                        }
                        else if (TranTypeID == (int)AppShared.TransactionType.Bundles) // BundleShare
                        {
                            CM_ACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_ACOtherOwnScheduleServiceTax"]);
                            CM_NonACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_NonACOtherOwnScheduleServiceTax"]);
                        }
                        else  // Normal booking
                        {
                            CM_ACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_ACServiceTaxRate"]);
                            CM_NonACServiceTaxRate = AppShared.ConvertToDouble(dtAadiInfo.Rows[0]["CM_NonACServiceTaxRate"]);
                        }
                        IS_STOffline = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STOffline"]);
                        IS_STLogin = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STLogin"]);
                        IS_STAPI = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STAPI"]);
                        IS_STB2C = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STB2C"]);
                        IS_STBranch = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STBranch"]);
                        IS_STBankCard = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STBankCard"]);
                        IS_STITSPLWallet = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STITSPLWallet"]);
                        IS_STRemotePayment = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STRemotePayment"]);
                        ServiceTaxRoundUp = AppShared.ConvertToInt32(dtAadiInfo.Rows[0]["CM_ServiceTaxRoundUp"]);
                        IS_NonAcBranch = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STNonAcBranch"]);
                        IS_NonAcOfflineAgent = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STNonAcOfflineAgent"]);
                        IS_NonAcLoginAgent = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STNonAcLoginAgent"]);
                        IS_NonAcBankCard = AppShared.ConvertToBoolean(dtAadiInfo.Rows[0]["IS_STNonAcBankCard"]);

                        // This is the same tax call as the own-company case, with the cached
                        // company values in place of ITS_ServiceTax.
                        TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dt.Rows[d]["BRTTD_OriginalFare"])
                                                               + serviceCharge + InsuranceAmt, AppShared.ConvertToInt32(dtTemp.Rows[0]["MyCompany_RouteID"]), ref serviceTaxAmt, ref PayableAmount,
                                                               IS_ACBusServiceTax, IS_ACBusServiceTaxIncluded, CM_ACServiceTaxRate,
                                                               IS_NonACBusServiceTax, IS_NonACBusServiceTaxIncluded, CM_NonACServiceTaxRate,
                                                               ref RateExtraSubRoute, Convert.ToString(dtTemp.Rows[0]["Static_IsTaxOnExtraSubRouteRate"]), (int)prop.BTM_BookingTypeID, (int)prop.CAM_IsOnline,
                                                               IS_STOffline, IS_STLogin, IS_STAPI, IS_STB2C, IS_STBranch,
                                                               ServiceTaxRoundUp, IS_STBankCard, IS_STITSPLWallet, IS_STRemotePayment,
                                                               IS_NonAcBranch,
                                                               IS_NonAcOfflineAgent, IS_NonAcLoginAgent, IS_NonAcBankCard, out IsServiceTaxIncluded);
                        prop_Journey.RT_ISIncludeTax = IsServiceTaxIncluded;
                    }
                }


                // Example with two passengers: calls that each return tax 27.15, payable 570 and
                // an extra sub-route amount of 2.128 give totals of 54.3, 1140 and 4.256.
                serviceTaxAmtTemp = serviceTaxAmtTemp + serviceTaxAmt;
                PayableAmountTemp = PayableAmountTemp + PayableAmount;
                serviceTaxAccTemp = serviceTaxAccTemp + RateExtraSubRoute;

            }

            // The extra sub-route total is rounded to two places through a formatted string and
            // taken out of the tax total. With the totals above, 54.3 and 4.256 give ServiceTaxAmt
            // 54.3 - 4.26 = 50.04 and ServiceTaxRoundUpAmt 4.26.
            prop.ServiceTaxAmt = serviceTaxAmtTemp - AppShared.ConvertToDouble(serviceTaxAccTemp.ToString("0.00"));
            prop.ServiceTaxRoundUpAmt = AppShared.ConvertToDouble(serviceTaxAccTemp.ToString("0.00"));
            // The computed payable replaces the earlier total and the displayed amount only when
            // it is positive, so a skipped tax loop keeps the value set after the seat loop.
            if (PayableAmountTemp > 0)
            {
                LastPNRInfo.PNRAmount = PayableAmountTemp.ToString("0.00");
                prop.JM_PayableAmount = PayableAmountTemp;
            }
            // AppShared.LastModifydPNRAmount is set before booking, so it holds the intended
            // amount even if the booking below fails.
            AppShared.LastModifydPNRAmount = prop.JM_PayableAmount;
            prop.PSI_IsSameDay = prop_Journey.PSI_IsSameDay;
            }
            catch (Exception ex)
            {
                LastPNRInfo = null;
                ZalviRen.Show(MsgCode.msgBookingNotAvaialble, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                AppShared.SetErrorLog("fn_btnModify_Click-GST DB:Seat(s)=" + pnrno + "---" + ex.Message);
                btnClear_Click();
                return;
            }

            TicketPrint = "";

            // Booking errors here null LastPNRInfo, show the not-available message and log, but do
            // not return. The post-booking block still runs with whatever TicketPrint holds.
            try
            {
            // For QR Code Booking
            if (qrBooking == 1 && ITSCompanySetting.OS_IsAllowQRCodeBooking)
            {
                // The QR path books twice. This first BOOKING call carries the validation flag and
                // the QRCodeValidation type, and its outcome is read from
                // AppShared.CurrentBookingStatus: 1 continues to payment, and 2 shows the status
                // message and clears the form.
                prop.JM_IsValidationForQRCodeBooking = 1;
                prop.BTM_BookingTypeID = AppShared.BookingType.QRCodeValidation;
                ds = ITSDatabase.BOOKING(prop, out TicketPrint);

                if (AppShared.CurrentBookingStatus == 1)
                {
                    if (prop_Journey.RT_ISIncludeTax == 0)
                    {
                        if ( AppShared.ServicetaxAmountIncExc > 0)
                            prop.JM_PayableAmount = prop.JM_PayableAmount ;
                        else
                            prop.JM_PayableAmount = prop.JM_PayableAmount ;
                    }
                    else
                        prop.JM_PayableAmount = prop.JM_PayableAmount ;

                    // A transaction discount charge applies only when QR booking is on, remote
                    // payment TDR is not included and the type is still QRCodeValidation. It is a
                    // percentage of the payable, rounded to two places and added to the payable.
                    // Example: payable 1000 at a rate of 2 gives 20, so 1020 goes to QR payment.
                    if (ITSCompanySetting.OS_IsAllowQRCodeBooking && !ITSCompanySetting.OS_IsIncludeRemotePaymentTDR)
                    {
                        if (prop.BTM_BookingTypeID == AppShared.BookingType.QRCodeValidation)
                            prop.JM_TDRCharge = Math.Round(prop.JM_PayableAmount * (ITSCompanySetting.OS_QRCodePaymentTDRCharge / 100), 2);
                        else
                            prop.JM_TDRCharge = 0;
                    }
                    else
                    {
                        prop.JM_TDRCharge = 0;
                    }

                    prop.JM_PayableAmount = prop.JM_PayableAmount + Math.Round(prop.JM_TDRCharge, 2);

                    // PRIRITOR.SENDQR receives the payable including the charge. Afterwards the
                    // code reads AppShared.QRstatus, QRorderID, QRamount, EncQRKey, QRPayURL and
                    // updatePNRURL. Status 0 and status 2 are handled below; any other value goes
                    // on to the common post-booking steps.
                    PRIRITOR.SENDQR(prop, GlobalVariable.BookingTicket);

                    // QRstatus 0 logs the attempt with an empty update URL and pax detail, then
                    // clears the shared QR values so a later QR booking does not reuse the order
                    // ID or key. It then clears the form, restores the home screen on the QR
                    // display when a port is set, and returns.
                    if (AppShared.QRstatus == 0)
                    {
                        int _CompanyID = prop.CM_CompanyID;
                        int _BranchId = prop.BM_BranchID;
                        int _UserID = prop.UM_UserID;
                        string _JM_SeatList = prop.JM_SeatList;
                        double _JM_PayableAmount = AppShared.ConvertToDouble(prop.JM_PayableAmount);
                        string _QRorderID = AppShared.QRorderID;
                        string _EncQRKey = AppShared.EncQRKey;
                        int _TranType = (int)AppShared.TransactionType.Quota;
                        int _BookingTypeID = AppShared.ConvertToInt32((int)prop.BTM_BookingTypeID);
                        string _QRPayURL = AppShared.QRPayURL;
                        string _StatusText = AppShared.SafeString(AppShared.QRstatus + " " + AppShared.statusMessage);

                        bool checkStatus = ITSDatabase.AddQRCodeLog(_CompanyID, _BranchId, _UserID, _JM_SeatList, _JM_PayableAmount, _QRorderID, _EncQRKey, _TranType, _BookingTypeID, _QRPayURL, _StatusText,
                            DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"), "", "");
                        AppShared.QRstatus = 0;
                        AppShared.QRorderID = "";
                        AppShared.QRamount = 0;
                        AppShared.EncQRKey = "";
                        AppShared.updatePNRURL = "";
                        btnClear_Click();
                        if (AppShared.QRPort != "")
                        {
                            bool show = HomeScreenDisplay.showHomeScreen(QRDisplayForm, AppShared.QRPort, WebLinkB2C, WebLinkCardPay, WebLinkUPICardPay,
                                WebLinkDebitCardPay, WebLinkQRCodePay);
                        }
                        return;
                    }
                    if (AppShared.QRstatus == 2)
                    {
                        // Ticket Print after QR Paymant Scanned
                        prop.OnlineWalletOrderNo = AppShared.QRorderID;
                        // On QRstatus 2 the real booking is made with the QR order number, the
                        // QRCode type and the validation flag off, without printing. The TDR
                        // charge is taken back out of the payable in every tax case, so the booked
                        // fare excludes it.
                        prop.JM_ISQRCode = 1;               // For Marking QR code Booking.
                        prop.BTM_BookingTypeID = AppShared.BookingType.QRCode;          // QR Code Report  
                        LastPNRInfo.BTypeID = 20;
                        prop.JM_IsValidationForQRCodeBooking = 0;
                        prop.SavePrintTicket = 0;
                        prop.PrintStatus = false;

                        if (prop_Journey.RT_ISIncludeTax == 0)  // if inc tax
                        {
                            prop.JM_PayableAmount = prop.JM_PayableAmount - prop.JM_TDRCharge;
                        }
                        else if (prop_Journey.RT_ISIncludeTax == 1) // if exclude tax
                        {
                            prop.JM_PayableAmount = prop.JM_PayableAmount - prop.JM_TDRCharge;
                        }
                        else  // else normal
                        {
                            prop.JM_PayableAmount = prop.JM_PayableAmount - prop.JM_TDRCharge;
                        }

                        // The second BOOKING call saves the modification. SetLastBookingInfo and
                        // LastBookingPNR are updated before the status message is read.
                        ds = ITSDatabase.BOOKING(prop, out TicketPrint);
                        SetLastBookingInfo(LastPNRInfo);
                        AppShared.LastBookingPNR = TicketPrint;

                        try
                        {
                            double PaxAmount = 0;
                            string PaxFareDetail = "";
                            // Loops on this thread until AppShared.CurrentBookingStatusMsg is
                            // non-empty; the message is then parsed as a comma-separated list of
                            // PNR numbers.
                            do
                            {
                            } while (AppShared.CurrentBookingStatusMsg == "");

                            string StatusMsg = AppShared.CurrentBookingStatusMsg;
                            // Spaces are stripped, and Except removes empty and duplicate entries
                            // before the paid amount is split evenly. "101, 102, 103" with
                            // QRamount 900 gives three PNRs of 300 each. PaxFareDetail then holds
                            // PNR, comma delimiter, amount and record delimiter for each PNR, with
                            // the last record delimiter cut off.
                            string[] newAllPNRNos = StatusMsg.Replace(" ", string.Empty).ToString().Split(new Char[] { ',' });
                            newAllPNRNos = newAllPNRNos.Except(new List<string> { string.Empty }).ToArray();
                            int cnt1 = newAllPNRNos.Count();
                            if (newAllPNRNos.Count() > 0)
                            {
                                PaxAmount = AppShared.ConvertToDouble(AppShared.QRamount / cnt1);
                            }
                            else
                            {
                                PaxAmount = AppShared.ConvertToDouble(AppShared.QRamount);
                            }
                            for (int k = 0; k < Convert.ToInt32(cnt1); k++)
                            {
                                PaxFareDetail = PaxFareDetail + newAllPNRNos[k] + Enums.DelimiterASCII.ForCommaDelimiter + PaxAmount + Enums.DelimiterASCII.DelimiterForPaxFields;
                            }
                            if (PaxFareDetail.EndsWith(Enums.DelimiterASCII.DelimiterForPaxFields))
                            {
                                PaxFareDetail = PaxFareDetail.Remove(PaxFareDetail.Length - 3);
                            }

                            // The order ID and pax detail are serialized to JSON, encrypted with
                            // EncQRKey, encrypted again with the QR order ID as key, and wrapped
                            // as {"data": ...} for the PNR update request.
                            var pnrDetail = new { PaxDetail = PaxFareDetail, OrderID = AppShared.QRorderID };
                            string jsonPNRDetail = JsonConvert.SerializeObject(pnrDetail);
                            string encPNRDetail = AppShared.EncryptString(jsonPNRDetail, AppShared.EncQRKey);
                            string encRequest = AppShared.EncryptString(encPNRDetail, AppShared.QRorderID);
                            string updatePNRURL = AppShared.updatePNRURL;
                            var requestData = new { data = encRequest };
                            string jsonRequest = JsonConvert.SerializeObject(requestData);
                            try
                            {
                                string responseFromServer = "";
                                // The update is POSTed only when the booking status is 1. The QR
                                // code log is written either way, with the URL plus request body
                                // and the pax detail, and QRBookingLog is written only on status
                                // 1. Failures here are logged as QRUpdatePNR and the shared QR
                                // state is still reset.
                                if (AppShared.CurrentBookingStatus == 1)    // Success
                                {
                                    WebClient client = new WebClient();
                                    client.Headers.Add("Content-Type", "application/json");
                                    responseFromServer = client.UploadString(updatePNRURL, "POST", jsonRequest);
                                }
                                int _CompanyID = prop.CM_CompanyID;
                                int _BranchId = prop.BM_BranchID;
                                int _UserID = prop.UM_UserID;
                                string _JM_SeatList = prop.JM_SeatList;
                                double _QRAmount = AppShared.ConvertToDouble(AppShared.QRamount);
                                string _QRorderID = AppShared.QRorderID;
                                string _EncQRKey = AppShared.EncQRKey;
                                int _TranType = (int)AppShared.TransactionType.Quota;
                                int _BookingTypeID = (int)AppShared.BookingType.QRCode;
                                string _QRPayURL = AppShared.QRPayURL;
                                string _StatusText = AppShared.SafeString(AppShared.QRstatus + " " + AppShared.statusMessage);

                                bool checkStatus = ITSDatabase.AddQRCodeLog(_CompanyID, _BranchId, _UserID, _JM_SeatList, _QRAmount, _QRorderID, _EncQRKey, _TranType, _BookingTypeID, _QRPayURL, _StatusText,
                                    DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss tt"), updatePNRURL + jsonRequest + "", PaxFareDetail);
                                if (AppShared.CurrentBookingStatus == 1)
                                {
                                    string decrptJson = PRIRITOR.GenerateJsonString(prop);
                                    bool logStatus = ITSDatabase.QRBookingLog(updatePNRURL, jsonRequest, responseFromServer, AppShared.QRorderID, AppShared.QRstatus, prop.BM_BranchID, prop.UM_UserID, AppShared.Company_Id_Session,
                                        AppShared.ConvertToDouble(AppShared.QRamount), decrptJson, AppShared.SafeString(prop.JM_PNRNO), prop.JM_Phone1, GlobalVariable.BookingTicket);
                                }
                            }
                            catch (Exception ex1)
                            {
                                AppShared.SetErrorLog("QRUpdatePNR:" + ex1.Message);
                            }
                            // Shared QR values are cleared and the QR panel emptied, so the next
                            // booking starts without an old order ID, key or update URL.
                            AppShared.QRstatus = 0;
                            AppShared.QRorderID = "";
                            AppShared.QRamount = 0;
                            AppShared.EncQRKey = "";
                            AppShared.updatePNRURL = "";
                            pnlQRCode.Controls.Clear();
                            btnClear_Click();
                            if (AppShared.QRPort != "")
                            {
                                bool show = HomeScreenDisplay.showHomeScreen(QRDisplayForm, AppShared.QRPort, WebLinkB2C, WebLinkCardPay, WebLinkUPICardPay,
                                    WebLinkDebitCardPay, WebLinkQRCodePay);
                            }
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog("BOOKING" + ex.ToString());
                        }
                    }
                }
                else if (AppShared.CurrentBookingStatus == 2)
                {
                    // CurrentBookingStatus 2 from the validation call shows its message, clears
                    // the form and restores the QR display home screen. TicketPrint is emptied so
                    // nothing is shown or split later.
                    ZalviRen.Show(AppShared.CurrentBookingStatusMsg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Error);
                    btnClear_Click();
                    if (AppShared.QRPort != "")
                    {
                        bool show = HomeScreenDisplay.showHomeScreen(QRDisplayForm, AppShared.QRPort, WebLinkB2C, WebLinkCardPay, WebLinkUPICardPay,
                            WebLinkDebitCardPay, WebLinkQRCodePay);
                    }
                    TicketPrint = "";
                }
            }
            else
            {
                // Without QR, a single BOOKING call makes the modification, and TicketPrint
                // receives its text for the steps below.
                prop.JM_IsValidationForQRCodeBooking = 0;
                ds = ITSDatabase.BOOKING(prop, out TicketPrint);

                if (AppShared.QRPort != "")
                {
                    bool show = HomeScreenDisplay.showHomeScreen(QRDisplayForm, AppShared.QRPort, WebLinkB2C, WebLinkCardPay, WebLinkUPICardPay,
                        WebLinkDebitCardPay, WebLinkQRCodePay);
                }
            }
            }
            catch (Exception ex)
            {
                LastPNRInfo = null;
                ZalviRen.Show(MsgCode.msgBookingNotAvaialble, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                AppShared.SetErrorLog("fn_btnModify_Click-ErrorBook:Seat(s)=" + pnrno + "---" + ex.Message);
            }


            try
            {
                // If the booking flagged a changed seat arrangement or route time, the held ticket
                // is deleted and the seats are refreshed for the modify operation. The method then
                // returns before SMS, printing and the final reset.
                if (AppShared.IsArrangementChanged)
                {
                    Msg = MsgCode.msgArrangementChanged;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                    DeleteTicket(true);
                    RefreshSeatArrangement(AppShared.OperationType.Modify);
                    LastPNRInfo = null;
                    return;
                }
                if (AppShared.IsTimeChanged)
                {
                    Msg = MsgCode.msgTimeChanged;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                    DeleteTicket(true);
                    RefreshSeatArrangement(AppShared.OperationType.Modify);
                    LastPNRInfo = null;
                    return;
                }

                // A TicketPrint that parses as an integer is taken as the new PNR number. An SMS
                // request for it goes to the primary phone, the last booking summary is updated,
                // and TicketPrint is emptied so no message box follows. Any other text is kept and
                // shown below.
                int IntMyPNRNo = 0;
                bool isChkNo = false;
                isChkNo = int.TryParse(TicketPrint, out IntMyPNRNo);
                if (isChkNo)
                {
                    TicketPrint = "";
                    TelsaRio.Class.Properties.PROP_SMS propSMS = new TelsaRio.Class.Properties.PROP_SMS();
                    List<TelsaRio.Class.Properties.PROP_SMS> PropListSMS = new List<TelsaRio.Class.Properties.PROP_SMS>();
                    propSMS.BookingTypeID_Cur = prop.BTM_BookingTypeID;
                    propSMS.TranType = AppShared.TransactionType.Quota;
                    propSMS.PNRNO = IntMyPNRNo;
                    propSMS.MobileNo = prop.JM_Phone1;
                    PropListSMS.Add(propSMS);
                    SendSMS(PropListSMS);
                    SetLastBookingInfo(LastPNRInfo);
                }
                // An inactive route time clears the form, deletes the held ticket and clears both
                // seat panels before returning.
                if (AppShared.IsRouteTimeInActive)
                {

                    Msg = MsgCode.msgRouteTimeInActive;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                    btnClear_Click();
                    DeleteTicket(true);
                    ClearSeatSelection(pnlLowerSeats);
                    ClearSeatSelection(pnlUpperSeats);
                    return;
                }

                Application.DoEvents();
                // PaxDetail_Tikcet gets TicketPrint split on commas; an empty string yields one
                // empty element.
                string[] arr = TicketPrint.Split(new Char[] { ',' });
                PaxDetail_Tikcet = arr;
                // Tickets print only when the user answered Yes, since the QR path sets
                // PrintStatus to false.
                if (prop.PrintStatus == true)
                {
                    PrintTickets(ds);
                }

                // Calls the WhatsApp link handler directly with the label's first link.
                // llbWhatsAppNo must hold at least one link, or the indexer throws into the catch
                // below.
                llbWhatsAppNo_LinkClicked(new object(), new LinkLabelLinkClickedEventArgs(llbWhatsAppNo.Links[0]));

                if (TicketPrint.Trim() != "")
                {
                    ZalviRen.Show(TicketPrint, GlobalVariable.messageCaption,ZalviRen.MessageIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // Failures are classified by searching the exception text. DUPLICATE, EXISTS or
                // ALTERNATE_SEAT, matched case-insensitively, mean a duplicate PNR. SeatStatus
                // together with notblock, or any of Left23jnv, SelectedSeatNotAvlb and Failed,
                // mean the seat cannot be modified. Anything else shows Sorry, and every case is
                // logged with the PNR.
                string stringToCheck = MsgCode.SeatStatus, stringToCheck1 = MsgCode.notblock, stringToCheck2 = MsgCode.Left23jnv, stringToCheck3 = MsgCode.SelectedSeatNotAvlb, stringToCheck4 = MsgCode.Failed;

                if (ex.ToString().ToUpper().Contains(MsgCode.DUPLICATE.ToUpper()) || ex.ToString().ToUpper().Contains(MsgCode.EXISTS.ToUpper()) ||
                    ex.ToString().ToUpper().Contains(MsgCode.ALTERNATE_SEAT.ToUpper()))
                {
                    Msg = MsgCode.DupPNRFind;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption,ZalviRen.MessageIcon.Information);
                }
                else if (ex.ToString().Contains(stringToCheck) && ex.ToString().Contains(stringToCheck1) ||
                    (ex.ToString().Contains(stringToCheck2) || ex.ToString().Contains(stringToCheck3) || ex.ToString().Contains(stringToCheck4)))
                {
                    Msg = MsgCode.SeatNotAvailaibleToModify;
                    ZalviRen.Show(Msg, GlobalVariable.messageCaption,ZalviRen.MessageIcon.Information);
                }
                else
                    ZalviRen.Show(MsgCode.Sorry, GlobalVariable.messageCaption,ZalviRen.MessageIcon.Information);

                AppShared.SetErrorLog("ModifyPNR:" + pnrno + "---" + ex.Message);
            }

            // This common ending runs for every path that did not return. It clears the form,
            // reloads route times only when isValidToProceed is false, reapplies colours, deletes
            // the held ticket, clears both seat panels and restores the default focus.
            btnClear_Click();
            if (!isValidToProceed)
            {
                FillRouteTimes();
                ApplyColorCode();
            }
            else
            {
                ApplyColorCode();
            }
            DeleteTicket(true);
            ClearSeatSelection(pnlLowerSeats);
            ClearSeatSelection(pnlUpperSeats);
            SetDefaultFocus();
            Application.DoEvents();
        }
    }
}
