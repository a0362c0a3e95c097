/*
 * Saves one booking by running the BOOK_INSERT or BOOK_UPDATE stored procedure and records the
 * outcome in the shared AppShared state. For inserts, a row holding the ticket's details is first
 * prepared for AppShared.DtBookingFailed, keyed by UniqueID. The save runs inside a loop that
 * opens a fresh connection on each pass, fills the command from the PROP_SaveTicket and reads the
 * procedure's output parameters into AppShared flags. When GetDataSet reports an error, the loop
 * retries up to five more times, builds a log text of each attempt and writes it through
 * AppShared.SetErrorLog. After the loop, inserts parse the returned status for a numeric PNR and
 * either add the prepared row to DtBookingFailed or update the existing row for that UniqueID.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using TelsaRio.Class.Properties;
using System.Management;
using BookingTransactionType = TelsaRio.AppShared.TransactionType;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the DataSet from the last pass that ran the procedure, or an empty DataSet when
        /// nothing ran. The procedure's status text comes back through paraOutStatus. The caller
        /// reads most results from AppShared (PrintTicket, IsRouteTimeInActive,
        /// IsArrangementChanged, IsTimeChanged, CurrentBookingStatus and CurrentBookingStatusMsg),
        /// so those values are only meaningful right after this call returns.
        /// </summary>
        public static DataSet BOOKING(PROP_SaveTicket paraSAVE, out string paraOutStatus)
        {
            // Declared outside the retry loop so the count carries across passes. Values 0 to 5
            // allow at most six attempts in all.
            int intRetryCount = 0;
            // Collects the retry trail across passes. It is logged once, after the last pass, and
            // only if it is non-empty.
            string strEmail = "";
            // NewRow gives a detached row with DtBookingFailed's schema. It becomes part of the
            // table only if the add branch near the end runs, and for non-insert transactions it
            // is never filled or added.
            DataRow drowOnError = AppShared.DtBookingFailed.NewRow();
            // Starts empty. If the try block below throws before the filter is applied, it stays
            // empty, and the end of the method then takes the add path rather than the update
            // path.
            DataTable dtBookFailed = new DataTable();

            try
            {
                // Only inserts are tracked in the failed-booking table. Updates and forced
                // completions skip this preparation and also skip the post-loop recording.
                if (paraSAVE.TranType == BookingTransactionType.Insert)
                {
                    // Filters a copy so the shared table's own DefaultView.RowFilter is left
                    // unchanged. ToTable then materialises only the rows with this UniqueID.
                    dtBookFailed = AppShared.DtBookingFailed.Copy();
                    // The UniqueID is placed unquoted into the filter expression, so the column is
                    // compared as a value. For example, UniqueID 17 gives the filter UniqueID=17.
                    dtBookFailed.DefaultView.RowFilter = @"UniqueID=" + paraSAVE.UniqueID.ToString() + @"";
                    dtBookFailed = dtBookFailed.DefaultView.ToTable();

                    // An empty result means this UniqueID has no row yet, so a new row is filled
                    // here. When a row already exists, nothing is filled, and that row is
                    // overwritten field by field after the loop.
                    if (dtBookFailed.Rows.Count == 0)
                    {
                        // The ID is the current row count plus one. For example, with 3 rows
                        // already present the new row gets ID 4, before it is added.
                        drowOnError["ID"] = AppShared.DtBookingFailed.Rows.Count + 1;
                        drowOnError["UniqueID"] = paraSAVE.UniqueID;
                        // Starts as status 4 with an empty Outstatus. Both are replaced after the
                        // loop once the procedure's reply has been parsed.
                        drowOnError["Status"] = "4";
                        drowOnError["Outstatus"] = "";
                        drowOnError["PNRNO"] = paraSAVE.JM_PNRNO;
                        drowOnError["RTM_FromCityID"] = paraSAVE.RTM_FromCityID;
                        drowOnError["RTM_ToCityID"] = paraSAVE.RTM_ToCityID;
                        drowOnError["RM_RouteID"] = paraSAVE.RM_RouteID;
                        drowOnError["FromCityName"] = paraSAVE.FromCityName;
                        drowOnError["ToCityName"] = paraSAVE.ToCityName;
                        drowOnError["RouteName"] = paraSAVE.RouteNameDisplay;
                        drowOnError["RT_RouteTimeID"] = paraSAVE.RT_RouteTimeID;
                        drowOnError["JM_JourneyStartTime"] = paraSAVE.JM_JourneyStartTime;
                        drowOnError["JM_JourneyCityTime"] = paraSAVE.JM_JourneyCityTime;
                        // Stored as text in dd-MMM-yyyy form, the same format sent to the
                        // procedure as @JM_JourneyStartDate.
                        drowOnError["JM_JourneyStartDate"] = paraSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                        drowOnError["BTM_BookingTypeID"] = paraSAVE.BTM_BookingTypeID;
                        drowOnError["BTM_BookingTypeName"] = paraSAVE.BTM_BookingTypeName;
                        drowOnError["Parameters"] = paraSAVE.Parameters;
                        drowOnError["JM_TotalPassengers"] = paraSAVE.JM_TotalPassengers;
                        drowOnError["JM_PassengerName"] = paraSAVE.JM_PassengerName;
                        drowOnError["JM_Phone1"] = paraSAVE.JM_Phone1;
                        drowOnError["JM_Phone2"] = paraSAVE.JM_Phone2;
                        drowOnError["JM_Remarks"] = paraSAVE.JM_Remarks;
                        drowOnError["JM_EmailID"] = paraSAVE.JM_EmailID;
                        drowOnError["PM_PickupID"] = paraSAVE.PM_PickupID;
                        drowOnError["DM_DropID"] = paraSAVE.DM_DropID;

                        drowOnError["MultiBook"] = paraSAVE.MultiBook;
                        drowOnError["MainArragementID"] = paraSAVE.MainArragementID;

                        // Fixed two-decimal text. For example, 450.5 is stored as "450.50".
                        drowOnError["JM_PayableAmount"] = paraSAVE.JM_PayableAmount.ToString("0.00");
                        drowOnError["RM_ACSeatRate"] = paraSAVE.RM_ACSeatRate;
                        drowOnError["RM_ACSleeperRate"] = paraSAVE.RM_ACSleeperRate;
                        drowOnError["RM_ACSlumberRate"] = paraSAVE.RM_ACSlumberRate;
                        drowOnError["RM_NonACSeatRate"] = paraSAVE.RM_NonACSeatRate;
                        drowOnError["RM_NonACSleeperRate"] = paraSAVE.RM_NonACSleeperRate;
                        drowOnError["RM_NonAcSlumberRate"] = paraSAVE.RM_NonAcSlumberRate;
                        drowOnError["RM_ACSeatQuantity"] = paraSAVE.RM_ACSeatQuantity;
                        drowOnError["RM_ACSleeperQuantity"] = paraSAVE.RM_ACSleeperQuantity;
                        drowOnError["RM_ACSlumberQuantity"] = paraSAVE.RM_ACSlumberQuantity;
                        drowOnError["RM_NonACSeatQuantity"] = paraSAVE.RM_NonACSeatQuantity;
                        drowOnError["RM_NonACSleeperQuantity"] = paraSAVE.RM_NonACSleeperQuantity;
                        drowOnError["RM_NonACSlumberQuantity"] = paraSAVE.RM_NonACSlumberQuantity;

                        drowOnError["GTM_GuestTypeID"] = paraSAVE.GTM_GuestTypeID;

                        drowOnError["PH_CardID"] = paraSAVE.PH_CardID;
                        drowOnError["AM_AgentID"] = paraSAVE.AM_AgentID;
                        drowOnError["AM_AgentName"] = paraSAVE.AM_AgentName;
                        drowOnError["ABI_AgentCityID"] = paraSAVE.ABI_AgentCityID;
                        drowOnError["ABI_AgentCity"] = paraSAVE.ABI_AgentCity;
                        drowOnError["ABI_TicketNo"] = paraSAVE.ABI_TicketNo;

                        drowOnError["BBI_BM_BranchID"] = paraSAVE.BBI_BM_BranchID;
                        drowOnError["BBI_BM_Branch"] = paraSAVE.BBI_BM_Branch;
                        drowOnError["BBI_UM_UserID"] = paraSAVE.BBI_UM_UserID;
                        drowOnError["BBI_UM_User"] = paraSAVE.BBI_UM_User;

                        drowOnError["BBI_TicketNo"] = paraSAVE.BBI_TicketNo;
                    }
                }
            }
            catch { }

            PROP_SaveTicket paraTicketSAVE;
            DataSet ds;
            SqlConnection sqlCon;
            bool isError;
            string strErrMessage;
            string strInputError;

            // The loop runs once unless the retry branch hits continue. Every other path,
            // including exceptions and a connection that did not open, reaches the break at the
            // bottom, or the early return on invalid input.
            while (true)
            {
                // paraTicketSAVE is reassigned to the caller's paraSAVE right away, so the new
                // instance created here is not the one used.
                paraTicketSAVE = new PROP_SaveTicket();
                paraTicketSAVE = paraSAVE;
                // Cleared on every pass so a retry does not carry over the status text of an
                // earlier attempt.
                paraOutStatus = "";
                ds = new DataSet();
                sqlCon = new SqlConnection();
                // isError starts true on each pass and only GetDataSet can clear it. So a pass
                // that never calls GetDataSet is treated as failed by the retry check below.
                isError = true;
                strErrMessage = "";

                try
                {
                    // Each attempt gets its own connection, which the finally block closes. If it
                    // is not Open, the whole command block is skipped and the loop ends without a
                    // retry.
                    sqlCon = GetConnection();

                    if (sqlCon.State == ConnectionState.Open)
                    {
                        // Inserts use BOOK_INSERT. Every other transaction type, including
                        // CompleteForceFullyBook, goes to BOOK_UPDATE, and the parameter set is
                        // then varied by TranType below.
                        using (SqlCommand cmd = new SqlCommand(((paraTicketSAVE.TranType == BookingTransactionType.Insert) ? "BOOK_INSERT" : "BOOK_UPDATE"), sqlCon))
                        {
                            // Forced completion sends no birth date. Other types clamp dates
                            // before 1 Jan 1900 up to that day, so a default DateTime.MinValue is
                            // sent as "01-Jan-1900".
                            if (paraTicketSAVE.TranType != BookingTransactionType.CompleteForceFullyBook)
                            {
                                if (paraTicketSAVE.JM_BirthDate < new DateTime(1900, 1, 1))
                                    paraTicketSAVE.JM_BirthDate = new DateTime(1900, 1, 1);

                                AddInParameter(cmd, "@JM_BirthDate", paraTicketSAVE.JM_BirthDate.ToString("dd-MMM-yyyy"));
                            }


                            // The registration ID is passed through its string form and
                            // AppShared.ConvertToInt32 before being sent.
                            AddInParameter(cmd, "@REG_RegistrationID", AppShared.ConvertToInt32(AppShared.RegistrationID.ToString()));

                            AddInParameter(cmd, "@JM_JourneyStartDate", paraTicketSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy"));

                            AddInParameter(cmd, "@JM_JourneyStartTime", paraTicketSAVE.JM_JourneyStartTime);
                            AddInParameter(cmd, "@JM_JourneyCityTime", paraTicketSAVE.JM_JourneyCityTime);

                            AddInParameter(cmd, "@CM_CompanyID", paraTicketSAVE.CM_CompanyID);
                            AddInParameter(cmd, "@CM_CompanyID_BookBy", paraTicketSAVE.CM_CompanyID_BookBy);

                            // The end date goes through AppShared.ConvertToDateTime and is then
                            // formatted as dd-MMM-yyyy, like the start date.
                            AddInParameter(cmd, "@JM_JourneyEndDate", AppShared.ConvertToDateTime(paraTicketSAVE.JM_JourneyEndDate).ToString("dd-MMM-yyyy"));
                            AddInParameter(cmd, "@JM_JourneyEndTime", paraTicketSAVE.JM_JourneyEndTime);

                            AddInParameter(cmd, "@JM_ReportingDate", paraTicketSAVE.JM_ReportingDate);

                            AddInParameter(cmd, "@JM_ReportingTime", paraTicketSAVE.JM_ReportingTime);
                            AddInParameter(cmd, "@PH_DateTime", paraTicketSAVE.PH_DateTime);

                            AddInParameter(cmd, "@RTM_FromCityID", paraTicketSAVE.RTM_FromCityID);
                            AddInParameter(cmd, "@RM_RouteID", paraTicketSAVE.RM_RouteID);
                            AddInParameter(cmd, "@RTM_ToCityID", paraTicketSAVE.RTM_ToCityID);
                            AddInParameter(cmd, "@RT_RouteTimeID", paraTicketSAVE.RT_RouteTimeID);
                            // Route frequency is passed through AppShared.ToDBNullValue rather
                            // than as-is.
                            AddInParameter(cmd, "@RT_RouteFrequency", AppShared.ToDBNullValue(paraTicketSAVE.RT_RouteFrequency));
                            AddInParameter(cmd, "@PM_PickupID", paraTicketSAVE.PM_PickupID);
                            AddInParameter(cmd, "@DM_DropID", paraTicketSAVE.DM_DropID);

                            AddInParameter(cmd, "@BTM_BookingTypeID", (int)paraTicketSAVE.BTM_BookingTypeID);
                            AddInParameter(cmd, "@BM_BranchID", paraTicketSAVE.BM_BranchID);
                            AddInParameter(cmd, "UM_UserID", paraTicketSAVE.UM_UserID);
                            AddInParameter(cmd, "@JM_TicketStatus", paraTicketSAVE.JM_TicketStatus);
                            // The boolean print flag is sent as 1 or 0.
                            AddInParameter(cmd, "@PrintStatus", ((paraTicketSAVE.PrintStatus == true) ? 1 : 0));
                            AddInParameter(cmd, "@PM_PaymentMode", paraTicketSAVE.PM_PaymentMode);

                            AddInParameter(cmd, "@JM_PayableAmount", paraTicketSAVE.JM_PayableAmount);
                            // The original total is sent only when it is non-zero and differs from
                            // the payable amount. For example, payable 450 with original 500 sends
                            // 500; payable 500 with original 500, or an original of 0, sends
                            // DBNull.
                            object oJM_OriginalTotalPayable = ((paraTicketSAVE.JM_PayableAmount != paraTicketSAVE.JM_OriginalTotalPayable && paraTicketSAVE.JM_OriginalTotalPayable != 0) ? paraTicketSAVE.JM_OriginalTotalPayable : System.DBNull.Value);
                            AddInParameter(cmd, "@JM_OriginalTotalPayable", oJM_OriginalTotalPayable);

                            AddInParameter(cmd, "@JM_TotalPassengers", paraTicketSAVE.JM_TotalPassengers);

                            AddInParameter(cmd, "@MainArragementID", paraTicketSAVE.MainArragementID);
                            AddInParameter(cmd, "@RM_ACSeatRate", paraTicketSAVE.RM_ACSeatRate);
                            AddInParameter(cmd, "@RM_ACSleeperRate", paraTicketSAVE.RM_ACSleeperRate);
                            AddInParameter(cmd, "@RM_ACSlumberRate", paraTicketSAVE.RM_ACSlumberRate);
                            AddInParameter(cmd, "@RM_NonACSeatRate", paraTicketSAVE.RM_NonACSeatRate);
                            AddInParameter(cmd, "@RM_NonAcSlumberRate", paraTicketSAVE.RM_NonAcSlumberRate);
                            AddInParameter(cmd, "@RM_NonACSleeperRate", paraTicketSAVE.RM_NonACSleeperRate);
                            AddInParameter(cmd, "@RM_ACSeatQuantity", paraTicketSAVE.RM_ACSeatQuantity);
                            AddInParameter(cmd, "@RM_ACSleeperQuantity", paraTicketSAVE.RM_ACSleeperQuantity);
                            AddInParameter(cmd, "@RM_ACSlumberQuantity", paraTicketSAVE.RM_ACSlumberQuantity);
                            AddInParameter(cmd, "@RM_NonACSeatQuantity", paraTicketSAVE.RM_NonACSeatQuantity);
                            AddInParameter(cmd, "@RM_NonACSleeperQuantity", paraTicketSAVE.RM_NonACSleeperQuantity);
                            AddInParameter(cmd, "@RM_NonACSlumberQuantity", paraTicketSAVE.RM_NonACSlumberQuantity);

                            AddInParameter(cmd, "@JM_PassengerName", paraTicketSAVE.JM_PassengerName.Replace((char)39, (char)39));
                            AddInParameter(cmd, "@JM_Phone1", paraTicketSAVE.JM_Phone1.Replace((char)39, (char)39));
                            AddInParameter(cmd, "@JM_Phone2", paraTicketSAVE.JM_Phone2.Replace((char)39, (char)39));
                            AddInParameter(cmd, "@JM_EmailID", paraTicketSAVE.JM_EmailID);

                            AddInParameter(cmd, "@JM_Remarks", paraTicketSAVE.JM_Remarks.Replace((char)39, (char)39));

                            AddInParameter(cmd, "@PH_CardHolderName", paraTicketSAVE.PH_CardHolderName);
                            AddInParameter(cmd, "@PH_CardID", paraTicketSAVE.PH_CardID);
                            AddInParameter(cmd, "@PH_CardProvidorID", paraTicketSAVE.PH_CardProvidorID);
                            AddInParameter(cmd, "@PH_TransStatus", paraTicketSAVE.PH_TransStatus);
                            AddInParameter(cmd, "@PH_IPAddress", paraTicketSAVE.PH_IPAddress);
                            AddInParameter(cmd, "@PH_Amount", paraTicketSAVE.PH_Amount);

                            AddInParameter(cmd, "@GTM_GuestTypeID", paraTicketSAVE.GTM_GuestTypeID);

                            AddInParameter(cmd, "@ABI_AgentCityID", paraTicketSAVE.ABI_AgentCityID);
                            AddInParameter(cmd, "@AM_AgentID", paraTicketSAVE.AM_AgentID);

                            AddInParameter(cmd, "@ABI_TicketNo", paraTicketSAVE.ABI_TicketNo);
                            AddInParameter(cmd, "@ABI_NetRate", paraTicketSAVE.ABI_NetRate);
                            AddInParameter(cmd, "@ABI_TotalSeat", paraTicketSAVE.ABI_TotalSeat);

                            AddInParameter(cmd, "Parameters", paraTicketSAVE.Parameters);

                            AddInParameter(cmd, "@BBI_BM_BranchID", paraTicketSAVE.BBI_BM_BranchID);
                            AddInParameter(cmd, "@BBI_TicketNo", paraTicketSAVE.BBI_TicketNo);
                            AddInParameter(cmd, "@BBI_UM_UserID", paraTicketSAVE.BBI_UM_UserID);

                            AddInParameter(cmd, "@JM_IsMagicBoxCharge", paraTicketSAVE.JM_IsMagicBoxCharge);
                            AddInParameter(cmd, "@Modify_RemarkID", paraTicketSAVE.Modify_RemarkID);
                            // Service-tax amounts go to Insert and CompleteForceFullyBook only.
                            // Any other update type runs BOOK_UPDATE without them.
                            if (paraTicketSAVE.TranType == BookingTransactionType.Insert)
                            {
                                AddInParameter(cmd, "@ServiceTaxAmt", paraTicketSAVE.ServiceTaxAmt);
                                AddInParameter(cmd, "@ServiceTaxRoundUpAmt", paraTicketSAVE.ServiceTaxRoundUpAmt);
                            }
                            else if (paraTicketSAVE.TranType == BookingTransactionType.CompleteForceFullyBook)
                            {
                                AddInParameter(cmd, "@ServiceTaxAmt", paraTicketSAVE.ServiceTaxAmt);
                                AddInParameter(cmd, "@ServiceTaxRoundUpAmt", paraTicketSAVE.ServiceTaxRoundUpAmt);
                            }
                            AddInParameter(cmd, "@OnlineWalletOrderNo", paraTicketSAVE.OnlineWalletOrderNo);

                            AddInParameter(cmd, "@JM_TDRCharge", paraTicketSAVE.JM_TDRCharge);

                            //GST
                            AddInParameter(cmd, "@GST_StateID", paraTicketSAVE.GST_StateID);
                            AddInParameter(cmd, "@GST_RegName", paraTicketSAVE.GST_RegName);
                            AddInParameter(cmd, "@GST_RegNo", paraTicketSAVE.GST_RegNo);

                            // The ID-proof details come from shared state in AppShared, not from
                            // the ticket object, so they must be set before this call.
                            AddInParameter(cmd, "@IDProofDetails", AppShared.IDProofString);

                            // Uses the UM_UserID of the first row of the admin login table, or 0
                            // when that table has no rows.
                            AddInParameter(cmd, "@BoardingBranchUserID", (AppShared.dtAdminUserLogin.Rows.Count > 0 ? AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UM_UserID"]) : 0));

                            AddInParameter(cmd, "@PSI_IsSameDay", paraTicketSAVE.PSI_IsSameDay);

                            AddInParameter(cmd, "@JM_SpecialRemarks", paraTicketSAVE.JM_SpecialRemarks);

                            AddInParameter(cmd, "@JM_ISQRCode", paraTicketSAVE.JM_ISQRCode);
                            // The YesNo value is reduced to 1 for Yes and 0 for anything else.
                            AddInParameter(cmd, "@JM_IsValidationForQRCodeBooking", (paraTicketSAVE.JM_IsValidationForQRCodeBooking == MyFunction.YesNo.Yes ? 1 : 0));

                            // The running assembly's identifier is stored with the booking.
                            AddInParameter(cmd, "@JM_BillingSoftwareVersion", AppShared.CurrentTelsaRioAssembly);

                            SqlParameter parmStatus = null;
                            // The modifier and discount are sent only for inserts.
                            if (paraTicketSAVE.TranType == BookingTransactionType.Insert)
                            {
                                AddInParameter(cmd, "@JM_ModifyBy", paraTicketSAVE.JM_ModifyBy);
                                AddInParameter(cmd, "@JM_Discount", paraTicketSAVE.JM_Discount);
                            }

                            // @JM_Status is the numeric outcome. After execution it becomes
                            // AppShared.CurrentBookingStatus.
                            parmStatus = AddOutParameter(cmd, "@JM_Status", SqlDbType.Int);

                            AddInParameter(cmd, "MultiBook", paraTicketSAVE.MultiBook);

                            SqlParameter parmPrintStatusOut = null;
                            // Only a forced completion sends the existing PNR and branch modify
                            // charges, and only it asks for the print-status output. For other
                            // types parmPrintStatusOut stays null.
                            if (paraTicketSAVE.TranType == BookingTransactionType.CompleteForceFullyBook)
                            {
                                AddInParameter(cmd, "@JM_PNRNO", paraTicketSAVE.JM_PNRNO);
                                parmPrintStatusOut = AddOutParameter(cmd, "@PrintStatus_Out", SqlDbType.Bit);
                                AddInParameter(cmd, "@JM_BranchModifyCharges", paraTicketSAVE.JM_BranchModifyCharges);
                            }

                            // The text status, up to 50 characters, becomes paraOutStatus on
                            // success. For inserts, it is later parsed for the PNR.
                            SqlParameter parmJM_JourneyStatusOut = AddOutParameter(cmd, "Status", SqlDbType.VarChar, 50);
                            SqlParameter parmIsRouteTimeInActiveOut = AddOutParameter(cmd, "@IsRouteTimeInActiveOut", SqlDbType.Bit);
                            SqlParameter parmIsArrangementChangedOut = AddOutParameter(cmd, "@IsArrangementChangedOut", SqlDbType.Bit);
                            SqlParameter parmIsRouteTimingChangedOut = AddOutParameter(cmd, "@IsRouteTimingChangedOut", SqlDbType.Bit);

                            // An empty Parameters string shows an error box but does not execute.
                            // Because isError stays true, the retry branch below still runs, so
                            // the box can appear on each of up to six passes.
                            if (string.IsNullOrEmpty(paraTicketSAVE.Parameters) == true)
                            {
                                ZalviRen.Show("Error in Input.Please try again later.", "Error", ZalviRen.MessageIcon.Error);
                            }
                            else if (AppShared.ValidateTicketInput(paraTicketSAVE.Parameters, paraTicketSAVE.MultiBook, paraTicketSAVE.JM_TotalPassengers, out strInputError) == false)
                            {
                                AppShared.PrintTicket = false;
                                AppShared.IsRouteTimeInActive = false;
                                AppShared.IsUserBranchCompanyActive = false;
                                AppShared.CurrentBookingStatus = 4;
                                AppShared.CurrentBookingStatusMsg = "Error in Input." + strInputError;
                                paraOutStatus = "Error in Input." + strInputError;
                                return ds;
                            }
                            else
                            {
                                // GetDataSet runs the command and reports failure through isError.
                                // That flag alone decides between the success path and the retry
                                // path.
                                ds = GetDataSet(cmd, out isError);
                            }

                            // These flags are reset before the outputs are read, so a failed pass
                            // leaves them false rather than holding values from an earlier
                            // booking.
                            AppShared.PrintTicket = false;
                            AppShared.IsRouteTimeInActive = false;
                            AppShared.IsUserBranchCompanyActive = false;

                            // The status text and code are copied from the output parameters
                            // whether or not execution succeeded.
                            AppShared.CurrentBookingStatusMsg = AppShared.SafeString(parmJM_JourneyStatusOut.Value);
                            AppShared.CurrentBookingStatus = AppShared.ConvertToInt32(parmStatus.Value);

                            try
                            {
                                if (isError == false)
                                {
                                    // On success, the caller gets the procedure's text status. Any
                                    // retry trail gathered before this pass is kept and finalised
                                    // just below so it still gets logged.
                                    paraOutStatus = AppShared.SafeString(parmJM_JourneyStatusOut.Value);

                                    if (paraTicketSAVE.TranType == BookingTransactionType.CompleteForceFullyBook)
                                    {
                                        // The print decision comes from the procedure only for
                                        // forced completion. Every other type leaves PrintTicket
                                        // false.
                                        if (parmPrintStatusOut != null)
                                            AppShared.PrintTicket = AppShared.ConvertToBoolean(parmPrintStatusOut.Value);
                                    }
                                    // The route-time, arrangement and timing flags are taken from
                                    // the procedure's bit outputs so the caller can react to
                                    // changes.
                                    AppShared.IsRouteTimeInActive = AppShared.ConvertToBoolean(parmIsRouteTimeInActiveOut.Value);
                                    AppShared.IsArrangementChanged = ((AppShared.ConvertToBoolean(parmIsArrangementChangedOut.Value)) == false ? false : true);
                                    AppShared.IsTimeChanged = ((AppShared.ConvertToBoolean(parmIsRouteTimingChangedOut.Value)) == false ? false : true);
                                    AppShared.IsUserBranchCompanyActive = false;
                                    if (AppShared.ConvertToInt32(parmStatus.Value) == 2)
                                    {
                                        AppShared.IsUserBranchCompanyActive = false;
                                    }
                                    // If earlier passes failed, their trail loses its trailing
                                    // newline and gets a blank-line separator. The success is then
                                    // still logged below with that trail.
                                    strEmail = AppShared.SafeString(strEmail);
                                    if (strEmail.EndsWith("\n"))
                                        strEmail = strEmail.Remove(strEmail.Length - 1);

                                    if (strEmail != "")
                                        strEmail = strEmail + "\n\n";
                                }
                                else
                                {
                                    // Failed passes 1 to 5 append a block and continue. For
                                    // example, the first failure writes a header line plus the
                                    // "Count:1" block, and the sixth failure, with intRetryCount
                                    // already 5, falls to the else branch.
                                    if (isError == true && intRetryCount < 5)
                                    {
                                        intRetryCount = intRetryCount + 1;
                                        if (strEmail == "")
                                            strEmail = "Booking Busy. Booking Re-Tried for Total of 5 Times";

                                        // Each failed pass adds the attempt number, transaction
                                        // type, branch, user, PNR, passenger count, amount and the
                                        // Parameters string.
                                        strEmail = strEmail + "Booking Busy. Booking Re-Tried (Count:" + intRetryCount + "), WITH TranType=" + paraTicketSAVE.TranType.ToString() + "\n";

                                        //Email
                                        strEmail = strEmail + "BM_BranchID=" + paraTicketSAVE.BM_BranchID + "\n";
                                        strEmail = strEmail + "UM_UserID=" + paraTicketSAVE.UM_UserID + "\n";
                                        strEmail = strEmail + "JM_PNRNO=" + paraTicketSAVE.JM_PNRNO + "\n";
                                        strEmail = strEmail + "JM_TotalPassengers=" + paraTicketSAVE.JM_TotalPassengers + "\n";
                                        strEmail = strEmail + "JM_PayableAmount=" + paraTicketSAVE.JM_PayableAmount.ToString("0.00") + "\n";
                                        strEmail = strEmail + "Parameters=" + paraTicketSAVE.Parameters + "\n\n";

                                        // continue leaves the using and try blocks, so cmd is
                                        // disposed and the finally block closes the connection
                                        // before the next pass opens a new one. The log write
                                        // below is skipped on these passes.
                                        continue;
                                    }
                                    else
                                    {
                                        // The final failure trims the trail and appends a
                                        // separator line before it is logged.
                                        strEmail = AppShared.SafeString(strEmail);
                                        if (strEmail.EndsWith("\n"))
                                            strEmail = strEmail.Remove(strEmail.Length - 1);

                                        if (strEmail != "")
                                            strEmail = strEmail + "\n" + "====================================\n";

                                        // The failure text includes the retry count and
                                        // transaction type. After six failures it reads
                                        // "Transaction fail.-E 01 Count5False, WITH TranType=…",
                                        // which the PNR parse at the end does not accept as
                                        // numeric.
                                        paraOutStatus = "Transaction fail." + "-E 01 Count" + intRetryCount + "False, WITH TranType=" + paraTicketSAVE.TranType.ToString() + "\n" + "-C 01";
                                    }
                                }
                            }
                            catch { }
                        }
                    }
                    // Written once per call, on the pass that did not continue. It covers a final
                    // success after retries as well as the final failure.
                    if (strEmail != "")
                    {
                        AppShared.SetErrorLog(strEmail + "Error in ITSDatabase.BOOKING");
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged with the transaction type and are not retried, because
                    // control falls through to the break after the finally block.
                    AppShared.SetErrorLog("Exception in ITSDatabase.ITSDatabase.BOOKING\n**PKiface transaction type:" + ((paraTicketSAVE.TranType == 0) ? "Insert" : "Update") + "**\n**Exception Section:" + strErrMessage + "\n**SQL:\n" + ex.ToString());
                }
                finally
                {
                    // Runs on every pass, including continue and the early return, so each
                    // attempt's connection is closed before the next one starts.
                    CloseAndDisposeConnection(sqlCon);
                    sqlCon = null;
                    GC.Collect();
                }
                // Any pass that did not continue ends the loop here.
                break;
            }

            // After the loop, inserts record their outcome in DtBookingFailed whether they
            // succeeded or failed.
            if (paraTicketSAVE.TranType == BookingTransactionType.Insert)
            {
                try
                {
                    #region OnError E01_Pending
                    //==============Start: On Error Log for Busy Service

                    int PNRNO = 0;
                    // Ends true only if every piece of the split status parses as an integer,
                    // since the loop stops at the first piece that does not.
                    bool isPnrNoStatus = false;

                    // The status text is split on character code 45. A purely numeric reply such
                    // as "12345" gives one piece, and an empty reply gives one empty piece.
                    string[] strResult = paraOutStatus.Split((char)45);

                    if (strResult != null)
                    {
                        foreach (string strRes in strResult)
                        {
                            // TryParse sets PNRNO to 0 on failure. So a failed parse leaves PNR 0,
                            // while a fully numeric reply leaves the value of the last piece. For
                            // example, "12345" gives 12345 with status 1, and an empty reply gives
                            // 0 with status 4.
                            isPnrNoStatus = int.TryParse(strRes, out PNRNO);
                            if (isPnrNoStatus == false)
                            {
                                break;
                            }
                        }
                    }

                    // Status 1 marks a reply read as a PNR and status 4 marks anything else. These
                    // fields are set on the prepared row, which is only used when no row existed
                    // for this UniqueID.
                    drowOnError["Status"] = ((isPnrNoStatus == false) ? 4 : 1);
                    drowOnError["PNRNO"] = PNRNO;

                    // Removing the E01_Pending marker also changes the paraOutStatus that the
                    // caller receives.
                    paraOutStatus = paraOutStatus.Replace(@"E01_Pending", "");

                    // A numeric reply is wrapped with the -E and -C markers. For example, "12345"
                    // is stored as "-E 12345-C", while non-numeric text is stored unchanged.
                    drowOnError["Outstatus"] = ((isPnrNoStatus == false) ? paraOutStatus : @"-E " + paraOutStatus + @"-C");

                    // ErrorDate is set only on the new row. The update branch below does not
                    // change it.
                    drowOnError["ErrorDate"] = DateTime.Now;

                    // The choice depends on the earlier filtered copy. With no prior row, the
                    // prepared row is added; otherwise, the matching row is updated in place.
                    if (dtBookFailed.Rows.Count == 0)
                    {
                        AppShared.DtBookingFailed.Rows.Add(drowOnError);
                    }
                    else
                    {
                        // Rows are matched by comparing UniqueID as text. Only the first match is
                        // updated, and nothing changes if none is found.
                        for (int i = 0; i < AppShared.DtBookingFailed.Rows.Count; i++)
                        {
                            // SafeString is used on the cell and ToString on the ticket's
                            // UniqueID, so both sides are compared as strings.
                            if (AppShared.SafeString(AppShared.DtBookingFailed.Rows[i]["UniqueID"]) == paraSAVE.UniqueID.ToString())
                            {
                                // The same status, Outstatus and PNR rules as for a new row are
                                // applied to the existing row.
                                AppShared.DtBookingFailed.Rows[i]["Status"] = ((isPnrNoStatus == false) ? 4 : 1);
                                AppShared.DtBookingFailed.Rows[i]["Outstatus"] = ((isPnrNoStatus == false) ? paraOutStatus : @"-E " + paraOutStatus + @"-C");
                                AppShared.DtBookingFailed.Rows[i]["PNRNO"] = PNRNO;
                                AppShared.DtBookingFailed.Rows[i]["RTM_FromCityID"] = paraSAVE.RTM_FromCityID;
                                AppShared.DtBookingFailed.Rows[i]["RTM_ToCityID"] = paraSAVE.RTM_ToCityID;
                                AppShared.DtBookingFailed.Rows[i]["RM_RouteID"] = paraSAVE.RM_RouteID;
                                AppShared.DtBookingFailed.Rows[i]["RT_RouteTimeID"] = paraSAVE.RT_RouteTimeID;
                                AppShared.DtBookingFailed.Rows[i]["FromCityName"] = paraSAVE.FromCityName;
                                AppShared.DtBookingFailed.Rows[i]["ToCityName"] = paraSAVE.ToCityName;
                                AppShared.DtBookingFailed.Rows[i]["RouteName"] = paraSAVE.RouteNameDisplay;
                                AppShared.DtBookingFailed.Rows[i]["JM_JourneyStartTime"] = paraSAVE.JM_JourneyStartTime;
                                AppShared.DtBookingFailed.Rows[i]["JM_JourneyCityTime"] = paraSAVE.JM_JourneyCityTime;
                                // Here the amount is written as a number, not as the "0.00" text
                                // used for a newly prepared row.
                                AppShared.DtBookingFailed.Rows[i]["JM_PayableAmount"] = paraSAVE.JM_PayableAmount;
                                AppShared.DtBookingFailed.Rows[i]["JM_JourneyStartDate"] = paraSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                                AppShared.DtBookingFailed.Rows[i]["BTM_BookingTypeID"] = paraSAVE.BTM_BookingTypeID;
                                AppShared.DtBookingFailed.Rows[i]["BTM_BookingTypeName"] = paraSAVE.BTM_BookingTypeName;
                                AppShared.DtBookingFailed.Rows[i]["Parameters"] = paraSAVE.Parameters;
                                AppShared.DtBookingFailed.Rows[i]["JM_TotalPassengers"] = paraSAVE.JM_TotalPassengers;
                                AppShared.DtBookingFailed.Rows[i]["JM_PassengerName"] = paraSAVE.JM_PassengerName;
                                AppShared.DtBookingFailed.Rows[i]["JM_Phone1"] = paraSAVE.JM_Phone1;
                                AppShared.DtBookingFailed.Rows[i]["JM_Phone2"] = paraSAVE.JM_Phone2;
                                AppShared.DtBookingFailed.Rows[i]["JM_Remarks"] = paraSAVE.JM_Remarks;
                                AppShared.DtBookingFailed.Rows[i]["JM_EmailID"] = paraSAVE.JM_EmailID;
                                AppShared.DtBookingFailed.Rows[i]["PM_PickupID"] = paraSAVE.PM_PickupID;
                                AppShared.DtBookingFailed.Rows[i]["DM_DropID"] = paraSAVE.DM_DropID;

                                AppShared.DtBookingFailed.Rows[i]["MultiBook"] = paraSAVE.MultiBook;
                                AppShared.DtBookingFailed.Rows[i]["MainArragementID"] = paraSAVE.MainArragementID;

                                AppShared.DtBookingFailed.Rows[i]["RM_ACSeatRate"] = paraSAVE.RM_ACSeatRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_ACSleeperRate"] = paraSAVE.RM_ACSleeperRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_ACSlumberRate"] = paraSAVE.RM_ACSlumberRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonACSeatRate"] = paraSAVE.RM_NonACSeatRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonACSleeperRate"] = paraSAVE.RM_NonACSleeperRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonAcSlumberRate"] = paraSAVE.RM_NonAcSlumberRate;
                                AppShared.DtBookingFailed.Rows[i]["RM_ACSeatQuantity"] = paraSAVE.RM_ACSeatQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RM_ACSleeperQuantity"] = paraSAVE.RM_ACSleeperQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RM_ACSlumberQuantity"] = paraSAVE.RM_ACSlumberQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonACSeatQuantity"] = paraSAVE.RM_NonACSeatQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonACSleeperQuantity"] = paraSAVE.RM_NonACSleeperQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RM_NonACSlumberQuantity"] = paraSAVE.RM_NonACSlumberQuantity;
                                AppShared.DtBookingFailed.Rows[i]["RouteName"] = paraSAVE.RouteNameDisplay;

                                AppShared.DtBookingFailed.Rows[i]["GTM_GuestTypeID"] = paraSAVE.GTM_GuestTypeID;

                                AppShared.DtBookingFailed.Rows[i]["PH_CardID"] = paraSAVE.PH_CardID;

                                AppShared.DtBookingFailed.Rows[i]["AM_AgentID"] = paraSAVE.AM_AgentID;
                                AppShared.DtBookingFailed.Rows[i]["AM_AgentName"] = paraSAVE.AM_AgentName;
                                AppShared.DtBookingFailed.Rows[i]["ABI_AgentCityID"] = paraSAVE.ABI_AgentCityID;
                                AppShared.DtBookingFailed.Rows[i]["ABI_AgentCity"] = paraSAVE.ABI_AgentCity;
                                AppShared.DtBookingFailed.Rows[i]["ABI_TicketNo"] = paraSAVE.ABI_TicketNo;

                                AppShared.DtBookingFailed.Rows[i]["BBI_BM_BranchID"] = paraSAVE.BBI_BM_BranchID;
                                AppShared.DtBookingFailed.Rows[i]["BBI_BM_Branch"] = paraSAVE.BBI_BM_Branch;
                                AppShared.DtBookingFailed.Rows[i]["BBI_UM_UserID"] = paraSAVE.BBI_UM_UserID;
                                AppShared.DtBookingFailed.Rows[i]["BBI_UM_User"] = paraSAVE.BBI_UM_User;

                                AppShared.DtBookingFailed.Rows[i]["BBI_TicketNo"] = paraSAVE.BBI_TicketNo;

                                // Stops after the first row with a matching UniqueID.
                                break;
                            }
                        }
                    }

                    //==============END: On Error Log for Busy Service

                    #endregion

                }
                catch { }
            }

            // The returned DataSet is empty when no connection opened, when the input was empty,
            // or when the loop ended without a successful GetDataSet. Otherwise it holds the
            // result of the last pass.
            return ds;
        }

    }
}
