/*
 * Turns the seat rows gathered for one PNR on the ITSBooking form into a PROP_SaveTicket, saves it
 * through ITSDatabase.BOOKING and then refreshes the form. SaveBooking runs in three guarded
 * stages. The first prepares the ticket: charges, the passenger string and per-seat service tax.
 * The second saves it: GST details, the database call and the SMS. The third finishes:
 * schedule-change warnings and the last-booking summary. Each stage has its own catch that shows a
 * message, logs the PNR with the exception text and returns false. Header values come from the
 * first row and per-seat values from every row. The method reads and writes form state such as
 * objMainCityTimeProp, dsMainRoute, tranTypeCur and the deck panels.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;
namespace TelsaRio
{
    /// <summary>
    /// Represents the ITSBooking class object.
    /// </summary> 
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region "Save"
        /// <summary>
        /// Expects one row per booked seat, with the header columns repeated on each row. Returns
        /// true when the booking was saved, when the OTP dialog was confirmed, or when a
        /// schedule-change or inactive-schedule warning took over. Returns false when any stage
        /// threw or the database message was neither empty nor an integer. dsPnrInfo holds whatever
        /// ITSDatabase.BOOKING returned, or an empty DataSet if the method left before that call.
        /// </summary>
        private bool SaveBooking(DataTable dtRouteBookingInfo, int intPrintStatus, out DataSet dsPnrInfo)
        {
            // Per-seat MagicBox and insurance surcharges. They start at 0 and are added to every
            // seat rate, rate column and amount below, so each keeps its value only when the
            // checks further down keep it.
            double intBMCharge = 0, intInsCharge = 0;
            string strMessage = "";
            // Summary of this booking, handed to SetLastBookingInfo only at the very end and only
            // when the save was valid.
            LastBooking objLastBooking = new LastBooking();
            // Assigned before any work so that every early return still gives the caller a
            // non-null, empty DataSet.
            dsPnrInfo = new DataSet();

            // Carries every header and per-seat value into ITSDatabase.BOOKING and into the OTP
            // dialog.
            TelsaRio.Class.Properties.PROP_SaveTicket objPROP_SaveTicket = new TelsaRio.Class.Properties.PROP_SaveTicket();
            #region "PROP_SaveTicket"
            // The PNR is read from the first row only when a row exists, so an empty table leaves
            // JM_PNRNO at its default.
            if (dtRouteBookingInfo.Rows.Count > 0)
            { objPROP_SaveTicket.JM_PNRNO = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["JM_PNRNO"]); }

            // Overwritten by each stage. Its final value is the method's result.
            bool isValid = true;

            // No journey end or reporting time is recorded here. These dates get the SqlDateTime
            // minimum and the times an empty string.
            objPROP_SaveTicket.JM_JourneyEndDate = SqlDateTime.MinValue;
            objPROP_SaveTicket.JM_JourneyEndTime = "";
            objPROP_SaveTicket.JM_ReportingDate = SqlDateTime.MinValue;
            objPROP_SaveTicket.JM_ReportingTime = "";
            objPROP_SaveTicket.PH_DateTime = SqlDateTime.MinValue;
            #endregion

            try
            {
                // The seat panels are locked and cleared before the long save. DoEvents lets the
                // form repaint that state before the database work starts.
                SetDefaultSeatorSleeper(false);
                SetControlsEnabled(false);
                ClearSeatSelection(pnlLowerDeck);
                ClearSeatSelection(pnlUpperDeck);
                Application.DoEvents();

                // tranTypeCur is a form field. Setting it here makes this save a new booking, and
                // the same value is copied into the ticket.
                tranTypeCur = AppShared.TransactionType.NewBooking;
                btnBook.Focus();
                objPROP_SaveTicket.TranType = tranTypeCur;
                // Header values are read from row 0 only. Every row is assumed to share the same
                // date, route, route time and city pair.
                objPROP_SaveTicket.JM_JourneyStartDate = AppShared.ConvertToDateTime(dtRouteBookingInfo.Rows[0]["RM_JDate"]);
                objPROP_SaveTicket.RTM_FromCityID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RTM_FromCityID"]);
                objPROP_SaveTicket.RTM_ToCityID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RTM_ToCityID"]);
                objPROP_SaveTicket.RM_RouteID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_RouteID"]);
                objPROP_SaveTicket.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RT_RouteTimeID"]);
                objPROP_SaveTicket.JM_IsMagicBoxCharge = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["JM_IsMagicBoxCharge"]);
                objPROP_SaveTicket.JM_InsuranceCharges = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["JM_InsuranceCharges"]);
                // JM_JourneyCityTime set here from objMainCityTimeProp is replaced further down by
                // the value from the first table row.
                objPROP_SaveTicket.JM_JourneyCityTime = objMainCityTimeProp.JM_JourneyCityTime;
                objPROP_SaveTicket.JM_JourneyStartTime = objMainCityTimeProp.JM_JourneyStartTime;
                objPROP_SaveTicket.MainArragementID = objMainCityTimeProp.MainArragementID;

                objPROP_SaveTicket.CM_CompanyID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["CM_CompanyID"]);
                objPROP_SaveTicket.BTM_BookingTypeID = AppShared.BookingType.SeatBooking;

                // Both isMagicBoxCharge and the insurance flag set below are reset to false after
                // the charge checks.
                isMagicBoxCharge = AppShared.ConvertToBoolean(objPROP_SaveTicket.JM_IsMagicBoxCharge) == true;
                // The MagicBox amount is looked up for the route time, but it only stays in
                // intBMCharge when the row's flag is 0, the amount is positive and the user
                // answers Yes. Example: flag 0, charge 30, Yes sets the flag to 1 and adds 30 per
                // seat. No, or a flag already set, leaves 0.
                intBMCharge = GetMagicBoxCharge(objPROP_SaveTicket.RT_RouteTimeID);
                if (objPROP_SaveTicket.JM_IsMagicBoxCharge == 0 && intBMCharge > 0)
                {
                    ZalviRen.DialogResult mbResult = ZalviRen.Show("Do you want to include MagicBox Amt.( " + intBMCharge + " ) on ticket ?" +
                        Environment.NewLine + "Yes - To Include " +
                        Environment.NewLine + "No - To exclude MB Amt from main schedule and add MB Amt on same ticket ",
                        AppShared.Message.ConfirmationTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);

                    if (mbResult == ZalviRen.DialogResult.Yes)
                        objPROP_SaveTicket.JM_IsMagicBoxCharge = 1;
                    else
                        intBMCharge = 0;
                }
                else
                    intBMCharge = 0;

                isInsuranceCharge = AppShared.ConvertToBoolean(objPROP_SaveTicket.JM_InsuranceCharges) == true;
                // Insurance is looked up only when the row carries no insurance charge. Otherwise
                // intInsCharge stays 0. The lookup uses objMainCityTimeProp's route time, not the
                // row's.
                if (objPROP_SaveTicket.JM_InsuranceCharges == 0)
                {
                    intInsCharge = GetInsuranceCharge(objMainCityTimeProp.RT_RouteTimeID);
                }

                isMagicBoxCharge = false;
                isInsuranceCharge = false;

                // Agent and BBI_ fields are zeroed or emptied. The branch and user are filled from
                // AppShared just before the save.
                objPROP_SaveTicket.ABI_AgentCityID = 0;
                objPROP_SaveTicket.AM_AgentID = 0;
                objPROP_SaveTicket.ABI_TicketNo = "";
                objPROP_SaveTicket.ABI_NetRate = 0;
                objPROP_SaveTicket.BBI_BM_BranchID = 0;
                objPROP_SaveTicket.BBI_TicketNo = "";
                objPROP_SaveTicket.BBI_UM_UserID = 0;
                objPROP_SaveTicket.PM_PickupID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["PM_PickupID"]);
                objPROP_SaveTicket.DM_DropID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["DM_DropID"]);

                // The surcharge is added once per seat. Example: a payable of 1000 with MagicBox
                // 20, insurance 5 and 2 rows gives 1000 + 25 × 2 = 1050. This may later be
                // replaced by the tax-inclusive total.
                objPROP_SaveTicket.JM_PayableAmount = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["JM_PayableAmount"]) + (intBMCharge + intInsCharge) * AppShared.ConvertToInt32(dtRouteBookingInfo.Rows.Count);

                // Each class rate gets the per-seat surcharge only when it is above zero. Example:
                // an AC seat rate of 500 with a surcharge of 25 becomes 525, while a rate of 0
                // stays 0, so classes not sold on this bus keep no price.
                objPROP_SaveTicket.RM_ACSeatRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSeatRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSeatRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_ACSleeperRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSleeperRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSleeperRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_ACSlumberRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSlumberRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_ACSlumberRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_NonACSeatRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonACSeatRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonACSeatRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_NonACSleeperRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonACSleeperRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonACSleeperRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_NonAcSlumberRate = AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonAcSlumberRate"]) + (AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[0]["RM_NonAcSlumberRate"]) > 0 ? intBMCharge + intInsCharge : 0);
                objPROP_SaveTicket.RM_ACSeatQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_ACSeatQuantity"]);
                objPROP_SaveTicket.RM_ACSleeperQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_ACSleeperQuantity"]);
                objPROP_SaveTicket.RM_ACSlumberQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_ACSlumberQuantity"]);
                objPROP_SaveTicket.RM_NonACSeatQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_NonACSeatQuantity"]);
                objPROP_SaveTicket.RM_NonACSleeperQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_NonACSleeperQuantity"]);
                objPROP_SaveTicket.RM_NonACSlumberQuantity = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["RM_NonACSlumberQuantity"]);
                objPROP_SaveTicket.JM_Phone1 = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_Phone1"]);
                objPROP_SaveTicket.JM_Phone2 = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_Phone2"]);
                objPROP_SaveTicket.JM_PassengerName = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_PassengerName"]);
                // Exactly one of the two remark fields is filled. Special remarks need both the
                // checkbox and the GA_AllowSpecialRemarks right; otherwise the plain remarks
                // column is used.
                if (chkAllowSpecialremarks.Checked && AppShared.UserRightsGA.GA_AllowSpecialRemarks)
                {
                    objPROP_SaveTicket.JM_SpecialRemarks = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_SpecialRemarks"]);
                }
                else
                {
                    objPROP_SaveTicket.JM_Remarks = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_Remarks"]);
                }
                objPROP_SaveTicket.JM_EmailID = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_EmailID"]);
                // One row per seat, so the passenger count is the row count.
                objPROP_SaveTicket.JM_TotalPassengers = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows.Count);
                objPROP_SaveTicket.FromCityName = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["FromCityName"]);
                objPROP_SaveTicket.ToCityName = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["ToCityName"]);
                objPROP_SaveTicket.JM_JourneyCityTime = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["JM_JourneyCityTime"]);
                objPROP_SaveTicket.RouteNameDisplay = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["RouteNameDisplay"]);

                objLastBooking.MainRouteName = objPROP_SaveTicket.RouteNameDisplay;
                objLastBooking.SubRouteName = objPROP_SaveTicket.FromCityName + " - " + objPROP_SaveTicket.ToCityName;
                // PNRAmount is set here, cleared below, then rebuilt from the seat loop. If a
                // route time matches, it is replaced again by the tax-inclusive total.
                objLastBooking.PNRAmount = objPROP_SaveTicket.JM_PayableAmount.ToString("0.00");
                objLastBooking.PNRNo = objPROP_SaveTicket.JM_PNRNO.ToString();
                objLastBooking.JDate = objPROP_SaveTicket.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                objLastBooking.JTime = objPROP_SaveTicket.JM_JourneyCityTime;
                objLastBooking.BTypeID = 1;
                objLastBooking.TranStatus = AppShared.TransactionType.SeatBooking;
                objLastBooking.JM_PhoneNo = objPROP_SaveTicket.JM_Phone1;
                objLastBooking.SeatNames = "";
                objLastBooking.PNRAmount = "";

                string strSeatNames = "";
                double intTotAmt = 0;
                // Builds the comma-separated seat list and the per-seat total. Example: seats A1
                // at 500 and A2 at 600 with a surcharge of 25 give "A1,A2" and 1150.00.
                for (int i = 0; i < dtRouteBookingInfo.Rows.Count; i++)
                {
                    strSeatNames += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DSM_SeatName"]) + ",";
                    intTotAmt += AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge;
                }
                // The loop leaves a trailing comma, so "A1,A2," is trimmed to "A1,A2". An empty
                // table leaves an empty string.
                if (strSeatNames.EndsWith(",")) strSeatNames = strSeatNames.Remove(strSeatNames.Length - 1);
                objLastBooking.SeatNames = strSeatNames;
                objLastBooking.PNRAmount = intTotAmt.ToString("0.00");

                #region "PassengerDetail"
                // One record per seat, with fields joined by delimiter and records ended by tilde.
                // Each record holds the seat name, name, rate with surcharges, gender flag and
                // ATH_AC_ID. When SyteVel.OS_AllowToFetchAllPaxDetail is on, a field from
                // DBNull.Value follows the seat name and mobile and email follow the name.
                // MultiBook is set from the same flag.
                string strPassengerdetail = "";
                for (int i = 0; i < dtRouteBookingInfo.Rows.Count; i++)
                {
                    strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DSM_SeatName"]) + delimiter;
                    if (SyteVel.OS_AllowToFetchAllPaxDetail)
                        strPassengerdetail += AppShared.SafeString(System.DBNull.Value) + delimiter;
                    strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DRM_JSD_Name"]) + delimiter;

                    if (SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DRM_MobileNo"]) + delimiter;
                        strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DRM_Email"]) + delimiter;
                    }
                    // The seat rate written here includes the MagicBox and insurance surcharges,
                    // matching the amounts summed above.
                    strPassengerdetail += AppShared.SafeString(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge) + delimiter;
                    strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["DRM_IsGenderMale"]) + delimiter;
                    strPassengerdetail += AppShared.SafeString(dtRouteBookingInfo.Rows[i]["ATH_AC_ID"]) + tilde;
                }
                // Drops the tilde after the last record so the string ends on the final field.
                if (strPassengerdetail != "" && strPassengerdetail.EndsWith(tilde))
                    strPassengerdetail = strPassengerdetail.ToString().Remove(strPassengerdetail.Length - 1);
                #endregion

                objPROP_SaveTicket.Parameters = strPassengerdetail;
                objPROP_SaveTicket.BM_BranchID = AppShared.Branch_Id;
                objPROP_SaveTicket.UM_UserID = AppShared.Branch_User_Id;
                objPROP_SaveTicket.JM_ModifyBy = AppShared.Branch_User_Id;
                objPROP_SaveTicket.MultiBook = SyteVel.OS_AllowToFetchAllPaxDetail ? 1 : 0;

                // intPrintStatus arrives as an int and is stored as a boolean print flag.
                objPROP_SaveTicket.PrintStatus = AppShared.ConvertToBoolean(intPrintStatus);
                objPROP_SaveTicket.JM_TicketStatus = 0;

                // The OTP step runs only for a modify booking with a phone number that is not a
                // seat blocking. Confirming the dialog returns true at once, skipping tax, save
                // and SMS, so dsPnrInfo stays empty. Any other dialog result continues to the
                // normal save.
                if (ITSCompanySetting.OS_AskOTPOnModifyBooking && objPROP_SaveTicket.TranType == AppShared.TransactionType.ModifyBooking)
                {
                    if (AppShared.SafeString(objPROP_SaveTicket.JM_Phone1) != ""
                        && objPROP_SaveTicket.BTM_BookingTypeID != AppShared.BookingType.SeatBlocking)
                    {
                        frmVerifyOTP objfrmVerifyOTP = new frmVerifyOTP(objPROP_SaveTicket);
                        DialogResult dialogResult = objfrmVerifyOTP.ShowDialog();
                        if (dialogResult == System.Windows.Forms.DialogResult.OK)
                        {
                            ce_PaySt.Focus();
                            isValid = true;
                            return isValid;
                        }
                    }
                }

                //Service Tax
                DataTable dtRouteTime = dsMainRoute.Tables["MainRouteTimes"].Copy();
                // The main route times are narrowed to the exact company, route, time and city
                // pair. The AC type and journey date-time are then read from the first match. With
                // no match, the tax loop does not run and the pre-tax payable total is kept.
                string strFilterRT = "CM_CompanyID = " + objPROP_SaveTicket.CM_CompanyID;
                // The ids are concatenated into the filter expression, for example "CM_CompanyID =
                // 3 and RM_RouteID = 12 and ...".
                strFilterRT += " and RM_RouteID = " + objPROP_SaveTicket.RM_RouteID;
                strFilterRT += " and RT_RouteTimeID = " + objPROP_SaveTicket.RT_RouteTimeID;
                strFilterRT += " and RTM_FromCityID = " + objPROP_SaveTicket.RTM_FromCityID;
                strFilterRT += " and RTM_ToCityID = " + objPROP_SaveTicket.RTM_ToCityID;

                // ToTable keeps only the rows matching the filter, so Rows[0] below is the first
                // matching route time.
                dtRouteTime.DefaultView.RowFilter = strFilterRT;
                dtRouteTime = dtRouteTime.DefaultView.ToTable();

                // Running totals across seats: tax, payable amount with tax, and round-up amount.
                double dblTotalServTax = 0, dblTotPayableAmt = 0, dblServTaxRoundUp = 0;
                // Per-seat outputs of GETRateAndServiceTaxAmount. They are declared outside the
                // loop, so a seat that runs no calculation adds whatever the previous seat left in
                // them, or zero for the first seat.
                double dblDRM_ServiceTax = 0, dblDRM_AmountWithTax = 0, dblDRM_RoundUpTax = 0;
                int intIsIncludedTax = 0;

                #region "New Service Tax"
                // One tax calculation per seat, each on that seat's rate plus surcharges. The
                // route-time count in the condition stops the loop at once when nothing matched.
                for (int i = 0; i < dtRouteBookingInfo.Rows.Count && dtRouteTime.Rows.Count > 0; i++)
                {
                    // Bookings for the session's own company take their tax settings from
                    // ITS_ServiceTax. Other companies use the OwnSchedule_BookingType row set for
                    // them under the session company.
                    if (AppShared.Company_Id_Session == objPROP_SaveTicket.CM_CompanyID)
                    {
                        // The four ServTaxType branches make the same call and differ only in the
                        // AC and non-AC percentage settings passed: package, own schedule, other
                        // own schedule, or the default Per values.
                        if (ServTaxType == 0) //Upgrade Service Tax
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge, AppShared.ConvertToInt32(dtRouteTime.Rows[0]["AT_ACTypeID"]), ref dblDRM_ServiceTax, ref dblDRM_AmountWithTax
                                                        , ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax
                                                        , ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax
                                                        , ref dblDRM_RoundUpTax, dtRouteTime.Rows[0]["JDT"].ToString(), AppShared.ConvertToInt32(objPROP_SaveTicket.BTM_BookingTypeID)
                                                        , AppShared.ConvertToInt32(objPROP_SaveTicket.CAM_IsOnline), ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin
                                                        , ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp
                                                        , ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment
                                                        , ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard
                                                        , out intIsIncludedTax);
                            // RT_ISIncludeTax is overwritten for every seat, so the last seat's
                            // value is the one left on objMainCityTimeProp.
                            objMainCityTimeProp.RT_ISIncludeTax = intIsIncludedTax;
                        }
                        else if (ServTaxType == 1) //Own Schedule Service Tax
                        {
                            double temp = ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge, AppShared.ConvertToInt32(dtRouteTime.Rows[0]["AT_ACTypeID"]), ref dblDRM_ServiceTax, ref dblDRM_AmountWithTax
                                                        , ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax
                                                        , ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax
                                                        , ref dblDRM_RoundUpTax, dtRouteTime.Rows[0]["JDT"].ToString(), AppShared.ConvertToInt32(objPROP_SaveTicket.BTM_BookingTypeID)
                                                        , AppShared.ConvertToInt32(objPROP_SaveTicket.CAM_IsOnline), ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin
                                                        , ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp
                                                        , ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment
                                                        , ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard
                                                        , out intIsIncludedTax);
                            objMainCityTimeProp.RT_ISIncludeTax = intIsIncludedTax;

                        }
                        else if (ServTaxType == 2) //Other Own Schedule Service Tax
                        {
                            double temp=ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge, AppShared.ConvertToInt32(dtRouteTime.Rows[0]["AT_ACTypeID"]), ref dblDRM_ServiceTax, ref dblDRM_AmountWithTax
                                                        , ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax
                                                        , ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax
                                                        , ref dblDRM_RoundUpTax, dtRouteTime.Rows[0]["JDT"].ToString(), AppShared.ConvertToInt32(objPROP_SaveTicket.BTM_BookingTypeID)
                                                        , AppShared.ConvertToInt32(objPROP_SaveTicket.CAM_IsOnline), ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin
                                                        , ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp
                                                        , ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment
                                                        , ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard
                                                        , out intIsIncludedTax);
                            objMainCityTimeProp.RT_ISIncludeTax = intIsIncludedTax;
                        }
                        else
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge, AppShared.ConvertToInt32(dtRouteTime.Rows[0]["AT_ACTypeID"]), ref dblDRM_ServiceTax, ref dblDRM_AmountWithTax
                                                        , ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer
                                                        , ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer
                                                        , ref dblDRM_RoundUpTax, dtRouteTime.Rows[0]["JDT"].ToString(), AppShared.ConvertToInt32(objPROP_SaveTicket.BTM_BookingTypeID)
                                                        , AppShared.ConvertToInt32(objPROP_SaveTicket.CAM_IsOnline), ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin
                                                        , ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp
                                                        , ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment
                                                        , ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard
                                                        , out intIsIncludedTax);
                            objMainCityTimeProp.RT_ISIncludeTax = intIsIncludedTax;
                        }
                    }
                    else
                    {
                        // Defaults for a company with no setting row. In that case no calculation
                        // runs for the seat.
                        bool blnIsMBCharge = false, blnIsGreenTax = false;
                        double dblOTST = 0;
                        bool blnIsCalMBToServiceCharge = false, blnIsCalInsToServiceCharge = false;
                        double dblNOTST = 0;
                        int intOSaleTaxTypeID = 0;
                        bool blnIsServiceCharge10PerHP5P = false, blnPCAL = false, blnSCType2 = false, blnSCType3 = false, blnSCType4 = false, blnSCType5 = false, blnIsBothSideST = false, blnIsSTRemotePayment = false;
                        bool blnIsSTNonAcBranch = false, blnIsSTNonAcOfflineAgent = false, blnIsSTNonAcLoginAgent = false, blnIsSTNonAcBankCard = false;

                        #region "Intialie Setting value"
                        DataTable dtSetting = new DataTable();
                        // If ds_BookingType_Other has no tables, an empty DataTable is used
                        // instead.
                        dtSetting = ITSDatabase.ds_BookingType_Other.Tables.Count > 0 ? ITSDatabase.ds_BookingType_Other.Tables["OwnSchedule_BookingType"].Copy() : new DataTable();
                        // Selects the setting row for the booked company whose parent is the
                        // session company. Only the first match is read.
                        dtSetting.DefaultView.RowFilter = "CM_CompanyID = " + objPROP_SaveTicket.CM_CompanyID.ToString() + " and CM_ParentCompanyID = " + AppShared.Company_Id_Session;
                        dtSetting = dtSetting.DefaultView.ToTable();
                        if (dtSetting.Rows.Count > 0)
                        {
                            blnIsMBCharge = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsMBAmtAsService"]);
                            blnIsGreenTax = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsGreenTaxAsService"]);
                            blnIsCalMBToServiceCharge = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsCalMBToServiceCharge"]);
                            blnIsCalInsToServiceCharge = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsCalInsToServiceCharge"]);

                            // The state-tax pair for bus and non-bus is chosen by ServTaxType,
                            // following the same four cases as the own-company branch.
                            if (ServTaxType == 0) //Upgrade Service Tax
                            {
                                dblOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_AssignBusStateTax"]);
                                dblNOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_AssignNonBusStateTax"]);
                            }
                            else if (ServTaxType == 1) //Own Schedule Service Tax
                            {
                                dblOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_OwnAssignBusStateTax"]);
                                dblNOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_OwnAssignNonBusStateTax"]);
                            }
                            else if (ServTaxType == 2) //Other Own Schedule Service Tax
                            {
                                dblOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_OtherOwnAssignBusStateTax"]);
                                dblNOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_OtherOwnAssignNonBusStateTax"]);
                            }
                            else
                            {
                                dblOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_DefaultBusStateTax"]);
                                dblNOTST = AppShared.ConvertToDouble(dtSetting.Rows[0]["AM_DefaultNonBusStateTax"]);
                            }

                            blnIsServiceCharge10PerHP5P = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsAddServiceChargeHP"]);
                            blnPCAL = AppShared.ConvertToBoolean(dtSetting.Rows[0]["PCortesyCalByNetPayAmtForSC"]);
                            blnSCType2 = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsServiceChargeRegularInclBoth10P"]);
                            blnSCType3 = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsServiceChargeRegularInclBoth15P"]);
                            blnSCType4 = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsServiceChargeRegularInclBoth20P"]);
                            blnSCType5 = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsServiceChargeRegularInclBoth25P"]);
                            blnIsBothSideST = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsBothSideST"]);
                            blnIsSTRemotePayment = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsSTRemotePayment"]);
                            intOSaleTaxTypeID = AppShared.ConvertToInt32(dtSetting.Rows[0]["OSalesTaxTypeID"]);
                            blnIsSTNonAcBranch = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsSTNonAcBranch"]);
                            blnIsSTNonAcOfflineAgent = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsSTNonAcOfflineAgent"]);
                            blnIsSTNonAcLoginAgent = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsSTNonAcLoginAgent"]);
                            blnIsSTNonAcBankCard = AppShared.ConvertToBoolean(dtSetting.Rows[0]["IsSTNonAcBankCard"]);

                            // Same calculation as for the own company, but the settings come from
                            // the company's setting row instead of ITS_ServiceTax.
                            double temp = ITSGSTCalc.GETRateAndServiceTaxAmount(AppShared.ConvertToDouble(dtRouteBookingInfo.Rows[i]["DRM_SRate"]) + intBMCharge + intInsCharge, AppShared.ConvertToInt32(dtRouteTime.Rows[0]["AT_ACTypeID"]), ref dblDRM_ServiceTax, ref dblDRM_AmountWithTax
                                                        , blnIsMBCharge, blnIsGreenTax, dblOTST
                                                        , blnIsCalMBToServiceCharge, blnIsCalInsToServiceCharge, dblNOTST
                                                        , ref dblDRM_RoundUpTax, dtRouteTime.Rows[0]["JDT"].ToString(), AppShared.ConvertToInt32(objPROP_SaveTicket.BTM_BookingTypeID)
                                                        , AppShared.ConvertToInt32(objPROP_SaveTicket.CAM_IsOnline), blnIsServiceCharge10PerHP5P, blnPCAL
                                                        , blnSCType2, blnSCType3, blnSCType4, intOSaleTaxTypeID
                                                        , blnSCType5, blnIsBothSideST, blnIsSTRemotePayment
                                                        , blnIsSTNonAcBranch, blnIsSTNonAcOfflineAgent, blnIsSTNonAcLoginAgent, blnIsSTNonAcBankCard
                                                        , out intIsIncludedTax);
                            objMainCityTimeProp.RT_ISIncludeTax = intIsIncludedTax;
                        }
                        #endregion
                    }
                    // Accumulates the per-seat outputs for the ticket totals.
                    dblTotalServTax += dblDRM_ServiceTax;
                    dblTotPayableAmt += dblDRM_AmountWithTax;
                    dblServTaxRoundUp += dblDRM_RoundUpTax;
                }
                #endregion

                // The round-up total is rounded to two decimals through "0.00" formatting and
                // removed from the tax. Example: tax 45.678 and round-up 0.322 give a round-up of
                // 0.32 and a tax amount of 45.358.
                objPROP_SaveTicket.ServiceTaxAmt = dblTotalServTax - AppShared.ConvertToDouble(dblServTaxRoundUp.ToString("0.00"));
                objPROP_SaveTicket.ServiceTaxRoundUpAmt = AppShared.ConvertToDouble(dblServTaxRoundUp.ToString("0.00"));
                // When a route time matched, the payable amount and the summary amount become the
                // sum of per-seat amounts with tax. Example: two seats at 551.25 each give
                // 1102.50, replacing the earlier pre-tax total.
                if (dtRouteTime.Rows.Count > 0)
                {
                    objLastBooking.PNRAmount = dblTotPayableAmt.ToString("0.00");
                    objPROP_SaveTicket.JM_PayableAmount = dblTotPayableAmt;
                }
            }
            catch (Exception ex)
            {
                // Nothing has been sent to the database at this point, so failing here saves no
                // booking.
                ZalviRen.Show("Unable to prepare the booking.", AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("SaveBooking (prepare) PNR: " + objPROP_SaveTicket.JM_PNRNO + " Error: " + ex.Message);
                isValid = false;
                return isValid;
            }

            try
            {
                // GST details start from the first row's values.
                PROP_GST objPROP_GST = new PROP_GST();
                objPROP_GST.GST_RegName = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["GST_RegName"]);
                objPROP_GST.GST_RegNo = AppShared.SafeString(dtRouteBookingInfo.Rows[0]["GST_RegNo"]);
                objPROP_GST.GST_StateID = AppShared.ConvertToInt32(dtRouteBookingInfo.Rows[0]["GST_StateID"]);
                if (ITSCompanySetting.OS_IsApplyGST)
                {
                    // The dialog receives the GST object by ref and can change it before it is
                    // copied to the ticket.
                    frmFetchGSTDetail objfrmFetchGSTDetail = new frmFetchGSTDetail(ref objPROP_GST);
                    objfrmFetchGSTDetail.ShowDialog();
                }
                // The GST fields are copied only when a state is set. A state id of 0 leaves the
                // ticket's GST fields as they were.
                if (objPROP_GST.GST_StateID != 0)
                {
                    objPROP_SaveTicket.GST_RegName = objPROP_GST.GST_RegName;
                    objPROP_SaveTicket.GST_RegNo = objPROP_GST.GST_RegNo;
                    objPROP_SaveTicket.GST_StateID = objPROP_GST.GST_StateID;
                }

                strMessage = "";
                // strMessage is the only signal of the outcome. An integer is read as the
                // reference number, an empty message as success, and any other text as failure.
                dsPnrInfo = ITSDatabase.BOOKING(objPROP_SaveTicket, out strMessage);
                int refNo = 0;
                // Example: "4521" gives refNo 4521 and success; "" gives success with refNo 0; any
                // non-numeric text gives failure and is shown as a warning later.
                isValid = Int32.TryParse(strMessage, out refNo);
                if (strMessage.Trim() == "") isValid = true;
                if (isValid)
                {

                    // A single SMS entry is sent for the booking, using the returned reference
                    // number and the first phone number.
                    PROP_SMS obPROP_SMS = new PROP_SMS();
                    List<PROP_SMS> listPROP_SMS = new List<PROP_SMS>();

                    obPROP_SMS.BookingTypeID_Cur = objPROP_SaveTicket.BTM_BookingTypeID;
                    obPROP_SMS.TranType = AppShared.TransactionType.SeatBooking;

                    obPROP_SMS.PNRNO = refNo;
                    obPROP_SMS.MobileNo = objPROP_SaveTicket.JM_Phone1;
                    listPROP_SMS.Add(obPROP_SMS);

                    SendSMS(listPROP_SMS);
                    // Cleared on success so that the numeric reference is not shown as a warning
                    // in the final stage.
                    strMessage = "";
                }
            }
            catch (Exception ex)
            {
                // This also runs if the database call succeeded but a later step such as the SMS
                // threw, so false here does not prove nothing was saved.
                ZalviRen.Show("Unable to save the booking.", AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("SaveBooking (save) PNR: " + objPROP_SaveTicket.JM_PNRNO + " - " + ex.Message);
                isValid = false;
                return isValid;
            }

            try
            {
                #region "Supervisor"
                // Each schedule-change check warns, switches the form to update mode and returns
                // true. That skips SetLastBookingInfo, ApplyColorCode and the final DoEvents.
                if (AppShared.IsArrangementChanged == true)
                {
                    strStatusMessage = AppShared.Message.ArrangementChange;
                    ZalviRen.Show(strStatusMessage, AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Warning);
                    SetOperationType(AppShared.OperationType.Update);
                    return true;
                }
                if (AppShared.IsTimeChanged == true)
                {
                    strStatusMessage = AppShared.Message.TimeChange;
                    ZalviRen.Show(strStatusMessage, AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Warning);
                    SetOperationType(AppShared.OperationType.Update);
                    return true;
                }
                #endregion

                // An inactive schedule resets the form: fields are cleared, seat defaults are
                // restored and both decks are rechecked before returning true.
                if (AppShared.IsRouteTimeInActive)
                {
                    strStatusMessage = "This schedule is Inactive now...,";

                    ZalviRen.Show(strStatusMessage, AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Warning);
                    this.ClearFields();
                    this.SetDefaultSeatorSleeper(false);
                    this.CheckArrangement(pnlLowerDeck);
                    this.CheckArrangement(pnlUpperDeck);

                    isValid = true;
                    return isValid;
                }

                Application.DoEvents();
                // Reached with text only when the database returned a non-numeric message. In that
                // case isValid is false and the summary is not updated.
                if (strMessage.Trim() != "")
                    ZalviRen.Show(strMessage, AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Warning);

                if (isValid)
                {
                    // The last-booking summary is shown only for a valid save.
                    SetLastBookingInfo(objLastBooking);
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show("Unable to complete the booking.", AppShared.Message.ConfirmationTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("SaveBooking (complete) PNR: " + objPROP_SaveTicket.JM_PNRNO + " Error: " + ex.Message);
                isValid = false;
                return isValid;
            }
            // Runs for both valid and failed saves that reached the end of the final stage, so the
            // seat colours are refreshed either way.
            ApplyColorCode();
            Application.DoEvents();
            return isValid;
        }
        #endregion
    }
}
