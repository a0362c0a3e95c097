/*
 * Checks phone numbers for SMS use, copies SMS gateway settings from a table row, and calls stored
 * procedures that return SMS data for on-chart changes, the on-chart passenger list and whether a
 * cancellation is allowed. Each database method follows the same path: it takes a connection from
 * GetConnection and works only if it is Open, adds named inputs with AddInParameter, and reads
 * results through GetDataTable, GetDataSet or ExecuteCommand. A finally block closes the
 * connection on every path. Errors are logged through AppShared.SetErrorLog with a text prefix and
 * are not rethrown, so callers get an empty table or default out values instead of an exception.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns whether paraPhone is accepted. OutPhone starts as the input and changes only
        /// when the parsed number has more than ten digits. A string without a leading zero needs
        /// at least ten characters, and one with a leading zero needs at least eleven.
        /// </summary>
        public static bool ValidatePhoneNo(string paraPhone, out string OutPhone)
        {
            bool IsValid = true;
            OutPhone = paraPhone;
            // Traced length rules: "987654321" (nine characters) and "0987654321" (ten characters
            // with a zero) are rejected here. "9876543210" stays valid with OutPhone unchanged,
            // and longer strings go on to the numeric checks.
            if (!paraPhone.StartsWith("0"))
            {
                if (paraPhone.Length < 10)
                {
                    IsValid = false;
                }
                else if (paraPhone.Length == 10)
                {
                    OutPhone = paraPhone;
                }
            }
            else
            {
                if (paraPhone.Length <= 10)
                {
                    IsValid = false;
                }
            }
            if (IsValid)
            {
                double paraTest = 0;
                // If the parse fails, paraTest stays 0 and its string "0" is too short for the
                // prefix test, so the result is false. A number with a leading zero that parses to
                // ten digits stays valid with OutPhone as typed: "09876543210" returns true and
                // OutPhone is still "09876543210".
                IsValid = Double.TryParse(paraPhone, out paraTest);
                // The length test runs on the parsed number, so a leading zero is lost here:
                // "09876543210" becomes "9876543210", ten digits, which like any ten-digit number
                // needs no prefix.
                if (paraTest.ToString().Length > 10)
                {
                    // The prefix test keeps numbers whose digit string starts "91", has "44" at
                    // index 1 or has "57" at index 2; any other number with more than ten digits
                    // is rejected. Example: "919876543210" passes and OutPhone becomes
                    // "919876543210".
                    if (((paraTest.ToString().Substring(0, 2) == "91") || (paraTest.ToString().Substring(1, 2) == "44")) || (paraTest.ToString().Substring(2, 2)) == "57")
                    {
                        // For long numbers, OutPhone is the parsed digit string, so any leading
                        // zero is dropped: "0919876543210" parses to 919876543210, starts with
                        // "91", and OutPhone becomes "919876543210".
                        OutPhone = paraTest.ToString();
                        IsValid = true;
                    }
                    else
                    {
                        // Example: "12345678901" gives the substrings "12", "23" and "34", none of
                        // which matches, so the method returns false.
                        IsValid = false;


                    }
                }
            }
            return IsValid;

        }
        /// <summary>
        /// Copies the SMR_ columns of the first row into paraPROP_SMS through AppShared.SafeString
        /// and returns it. Any further rows are ignored. If the table is empty, the argument comes
        /// back untouched. If a named column is absent, the DataRow indexer throws an
        /// ArgumentException, which is not caught here.
        /// </summary>
        public static PROP_SMS GetSMSCredential(DataTable ParaTable, PROP_SMS paraPROP_SMS)
        {
            if (ParaTable.Rows.Count == 0)
            {
                return paraPROP_SMS;
            }
            paraPROP_SMS.URL = AppShared.SafeString(ParaTable.Rows[0]["SMR_URL"]);
            paraPROP_SMS.UserName = AppShared.SafeString(ParaTable.Rows[0]["SMR_Username"]);
            paraPROP_SMS.Password = AppShared.SafeString(ParaTable.Rows[0]["SMR_Password"]);
            paraPROP_SMS.GSM = AppShared.SafeString(ParaTable.Rows[0]["SMR_GSM"]);
            paraPROP_SMS.UserName_QS = AppShared.SafeString(ParaTable.Rows[0]["SMR_Username_QS"]);
            paraPROP_SMS.Password_QS = AppShared.SafeString(ParaTable.Rows[0]["SMR_Password_QS"]);
            paraPROP_SMS.MobileNo_QS = AppShared.SafeString(ParaTable.Rows[0]["SMR_MobileNo_QS"]);
            paraPROP_SMS.Message_QS = AppShared.SafeString(ParaTable.Rows[0]["SMR_Message_QS"]);
            paraPROP_SMS.GSM_QS = AppShared.SafeString(ParaTable.Rows[0]["SMR_GSM_QS"]);
            return paraPROP_SMS;
        }
        /// <summary>
        /// Sends the old and new pickup id, name and time, together with the journey keys, to
        /// USP_SEL_GetOnChange and returns the table it produces. If the connection is not open or
        /// any step throws, the result is the empty DataTable created at the start, and the error
        /// is logged with the "MakePickUpchnageSMS" prefix.
        /// </summary>
        public static DataTable FetchPickUpChangeSMS(string paraJM_JourneyStartDate, int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraRM_RouteID, int paraRT_TimeID, int paraJM_JourneyFromID, int paraJM_JourneyToID, int Old_PickupID, string Old_PickupName, string Old_PickupTime, int New_PickupID, string New_PickupName, string New_PickupTime)
        {
            SqlConnection objConn = new SqlConnection();
            DataTable FileData = new DataTable();
            try
            {
                objConn = GetConnection();
                // Only an open connection is used. Otherwise control skips to finally and the
                // empty table is returned.
                if (objConn.State == ConnectionState.Open)
                {
                    const string strProc = "USP_SEL_GetOnChange";
                    using (SqlCommand objCommand = new SqlCommand(strProc, objConn))
                    {
                        AddInParameter(objCommand, "paraJM_JourneyStartDate", paraJM_JourneyStartDate);

                        AddInParameter(objCommand, "paraCM_CompanyID", paraCM_CompanyID);

                        AddInParameter(objCommand, "paraBM_BranchID", paraBM_BranchID);
                        AddInParameter(objCommand, "paraUM_UserID", paraUM_UserID);
                        AddInParameter(objCommand, "paraRM_RouteID", paraRM_RouteID);
                        AddInParameter(objCommand, "paraRT_TimeID", paraRT_TimeID);
                        AddInParameter(objCommand, "paraJM_JourneyFromID", paraJM_JourneyFromID);
                        AddInParameter(objCommand, "paraJM_JourneyToID", paraJM_JourneyToID);
                        AddInParameter(objCommand, "Old_PickupID", Old_PickupID);
                        AddInParameter(objCommand, "Old_PickupName", Old_PickupName);
                        AddInParameter(objCommand, "Old_PickupTime", Old_PickupTime);
                        AddInParameter(objCommand, "New_PickupID", New_PickupID);
                        AddInParameter(objCommand, "New_PickupName", New_PickupName);
                        AddInParameter(objCommand, "New_PickupTime", New_PickupTime);
                        FileData = GetDataTable(objCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MakePickUpchnageSMS" + ex.ToString());
            }
            finally
            {
                // Runs after success, after a caught exception and when the connection was not
                // open, so the connection from GetConnection is closed before the method returns.
                CloseAndDisposeConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return FileData;

        }
        /// <summary>
        /// Same pattern as FetchPickUpChangeSMS, but for USP_SEL_GetOnBusChange, with the bus
        /// category and type sent under the parameter names Buscat and BusTyp. Failures give an
        /// empty table and a log entry prefixed "BusTypechnageSMS".
        /// </summary>
        public static DataTable FetchBusTypeChangeSMS(string paraJM_JourneyStartDate, int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraRM_RouteID, int paraRT_TimeID, int paraJM_JourneyFromID, int paraJM_JourneyToID, int Buscat, int BusTyp)
        {
            SqlConnection objConn = new SqlConnection();
            DataTable FileData = new DataTable();
            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    const string strProc = "USP_SEL_GetOnBusChange";
                    using (SqlCommand objCommand = new SqlCommand(strProc, objConn))
                    {
                        AddInParameter(objCommand, "paraCM_CompanyID", paraCM_CompanyID);

                        AddInParameter(objCommand, "paraBM_BranchID", paraBM_BranchID);
                        AddInParameter(objCommand, "paraUM_UserID", paraUM_UserID);
                        AddInParameter(objCommand, "paraJM_JourneyStartDate", paraJM_JourneyStartDate);
                        AddInParameter(objCommand, "paraRM_RouteID", paraRM_RouteID);
                        AddInParameter(objCommand, "paraRT_TimeID", paraRT_TimeID);
                        AddInParameter(objCommand, "paraJM_JourneyFromID", paraJM_JourneyFromID);
                        AddInParameter(objCommand, "paraJM_JourneyToID", paraJM_JourneyToID);
                        AddInParameter(objCommand, "Buscat", Buscat);
                        AddInParameter(objCommand, "BusTyp", BusTyp);
                        FileData = GetDataTable(objCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BusTypechnageSMS" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return FileData;

        }
        /// <summary>
        /// Calls USP_SEL_OnBoardingPoint_BusStartSMS with the journey keys, the message type, the
        /// address id, the PNR list and a manual text, and returns its table. The strings are
        /// passed as given. Two inputs go out under longer names: paraJM_JourneyFrom is sent as
        /// paraJM_JourneyFromID, and paraRT_Time as paraRT_TimeID.
        /// </summary>
        public static DataTable FetchOnChartAddressSMS(int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraMType, int paraAdderssID, int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time, string paraJM_JourneyStartDate, string PNRList, string ManulText)
        {
            SqlConnection objConn = new SqlConnection();
            DataTable DtbPassengerDetails = new DataTable();
            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    const string strProc = "[USP_SEL_OnBoardingPoint_BusStartSMS]";
                    using (SqlCommand objCommand = new SqlCommand(strProc, objConn))
                    {
                        AddInParameter(objCommand, "paraCM_CompanyID", paraCM_CompanyID);
                        AddInParameter(objCommand, "paraBM_BranchID", paraBM_BranchID);
                        AddInParameter(objCommand, "paraUM_UserID", paraUM_UserID);
                        AddInParameter(objCommand, "paraJM_JourneyFromID", paraJM_JourneyFrom);
                        AddInParameter(objCommand, "paraJM_JourneyToID", paraJM_JourneyTo);
                        AddInParameter(objCommand, "paraRM_RouteID", paraRM_RouteID);
                        AddInParameter(objCommand, "paraRT_TimeID", paraRT_Time);
                        AddInParameter(objCommand, "paraJM_JourneyStartDate", paraJM_JourneyStartDate);
                        AddInParameter(objCommand, "paraAdderssID", paraAdderssID);
                        AddInParameter(objCommand, "paraMType", paraMType);
                        AddInParameter(objCommand, "PNRList", PNRList);
                        AddInParameter(objCommand, "ManulText", ManulText);
                        DtbPassengerDetails = GetDataTable(objCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log prefix is the same one FetchPickUpChangeSMS writes, so only the
                // exception text that follows tells these entries apart.
                AppShared.SetErrorLog("MakePickUpchnageSMS" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return DtbPassengerDetails;

        }
        /// <summary>
        /// Returns the first table of USP_SEL_OnBoardingPoint_BusSeats_V4 for the route, company,
        /// date, start time, cities and time id held in OBJECTS. The query is repeated while
        /// GetDataSet reports IsVirtualID, up to a fixed limit.
        /// </summary>
        public static DataTable FetchOnChartPassangerDetails(PROP_CurBookingVars OBJECTS)
        {
            // i counts attempts. Attempts 1 to 5 that report IsVirtualID each raise i and loop
            // again, so i reaches 6. The sixth attempt's result is kept whatever the flag says,
            // which means GetDataSet runs at most six times.
            int i = 1;
            DataTable FileData;
            while (true)
            {
                // A new table, data set and connection are made on each pass, so a retry starts
                // clean. If the final attempt fails, the method returns an empty table, not data
                // from an earlier pass.
                FileData = new DataTable();
                DataSet DsList = new DataSet();
                SqlConnection objConn = new SqlConnection();
                bool IsVirtualID = false;
                try
                {
                    objConn = GetConnection();
                    if (objConn.State == ConnectionState.Open)
                    {
                        const string strProc = "USP_SEL_OnBoardingPoint_BusSeats_V4";
                        using (SqlCommand objCommand = new SqlCommand(strProc, objConn))
                        {
                            AddInParameter(objCommand, "paraRM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(objCommand, "paraCM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(objCommand, "paraJM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(objCommand, "paraJM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                            AddInParameter(objCommand, "paraJM_JourneyFromID", OBJECTS.RTM_FromCityID);
                            AddInParameter(objCommand, "paraJM_JourneyToID", OBJECTS.RTM_ToCityID);
                            AddInParameter(objCommand, "paraRT_TimeID", OBJECTS.RT_RouteTimeID);
                            DsList = GetDataSet(objCommand, out IsVirtualID);
                            if (IsVirtualID && i <= 5)
                            {
                                i += 1;
                                // continue leaves the try block, so finally closes this attempt's
                                // connection before the next pass opens a new one.
                                continue;
                            }
                            if (DsList.Tables.Count > 0)
                            {
                                // Copy gives a table that DsList does not own. Only Tables[0] is
                                // used. If the data set has no tables, the empty table from this
                                // pass is returned.
                                FileData = DsList.Tables[0].Copy();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Exceptions are not retried. They are logged, and the break below returns the
                    // empty table from this pass.
                    AppShared.SetErrorLog("FetchOnChartPassangerDetailsV4" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objConn);
                    objConn = null;
                    GC.Collect();
                }
                // Every path except the IsVirtualID retry ends the loop here, including a
                // connection that did not open.
                break;
            }
            return FileData;
        }
        /// <summary>
        /// Asks USP_SEL_HaveRightTo_CANCEL_WithMins whether the branch user may cancel the given
        /// seats of the PNR for paraJM_CancelAmount. It returns the procedure's bit result and
        /// passes refund charge, deduction percentage, minutes, wallet credit offer and status
        /// texts back through the out parameters.
        /// </summary>
        public static bool HaveRightForCANCELBFMin(int paraCM_companyID, int paraJM_PNRNO, int paraBM_BranchID, int paraBUM_BranchUserID, out int paraDiffMinutes, double paraJM_CancelAmount, out double paraJM_RefundCharges, out double paraDeductPer, out double paraDiffMinCancel, out string paramStatusMsg, out double ParaWalletCreditOffer, string JM_SeatList, out string paraStatusReason)
        {
            // These defaults (false, zero, empty string) remain in place if the connection is not
            // open, if ExecuteCommand returns false, or if an exception is caught.
            bool flag = false;
            paraDiffMinutes = 0;
            paraJM_RefundCharges = 0;
            paraDeductPer = 0;
            paraDiffMinCancel = 0;
            paramStatusMsg = "";
            ParaWalletCreditOffer = 0;
            paraStatusReason = "";
            SqlConnection objConn = new SqlConnection();
            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open) // if connection Open
                {
                    const string strProc = "USP_SEL_HaveRightTo_CANCEL_WithMins";
                    using (SqlCommand objCommand = new SqlCommand(strProc, objConn))
                    {
                        AddInParameter(objCommand, "paraCM_companyID", paraCM_companyID);
                        AddInParameter(objCommand, "paraJM_PNRNO", paraJM_PNRNO);
                        AddInParameter(objCommand, "paraBM_BranchID", paraBM_BranchID);
                        AddInParameter(objCommand, "paraBUM_BranchUserID", paraBUM_BranchUserID);
                        AddInParameter(objCommand, "paraJM_CancelAmount", paraJM_CancelAmount);
                        AddInParameter(objCommand, "JM_SeatList", JM_SeatList);
                        SqlParameter OutParamsRefundAmount = AddOutParameter(objCommand, "OutParamsRefundAmount", SqlDbType.Decimal);
                        SqlParameter OutParamDeductPercentage = AddOutParameter(objCommand, "OutParamDeductPercentage", SqlDbType.Decimal);
                        SqlParameter OutParamsDifferenceMinutes = AddOutParameter(objCommand, "OutParamsDifferenceMinutes", SqlDbType.Int);
                        SqlParameter OutParamsHaveRightTO_CANCEL = AddOutParameter(objCommand, "OutParamsHaveRightTO_CANCEL", SqlDbType.Bit);
                        SqlParameter OutParamsDeff_MinsCancel = AddOutParameter(objCommand, "OutParamsDeff_MinsCancel", SqlDbType.Int);
                        // The NVarChar sizes cap the returned texts at 1000 characters for the
                        // status message and 500 for the status reason.
                        SqlParameter OutParamsStatusErrMsg = AddOutParameter(objCommand, "OutParamsStatusErrMsg", SqlDbType.NVarChar, 1000);
                        SqlParameter OutParamsStatusReason = AddOutParameter(objCommand, "OutParamsStatusReason", SqlDbType.NVarChar, 500);
                        SqlParameter paraWalletCreditOffer = AddOutParameter(objCommand, "paraWalletCreditOffer", SqlDbType.Decimal);
                        bool BlnSucessResult = ExecuteCommand(objCommand);
                        // Output values are read only after a successful execution. On failure,
                        // every out argument keeps its default from above.
                        if (BlnSucessResult)
                        {
                            paramStatusMsg = AppShared.SafeString(OutParamsStatusErrMsg.Value);
                            flag = AppShared.ConvertToBoolean(OutParamsHaveRightTO_CANCEL.Value);
                            paraDiffMinutes = AppShared.ConvertToInt32(OutParamsDeff_MinsCancel.Value);
                            paraJM_RefundCharges = AppShared.ConvertToDouble(OutParamsRefundAmount.Value);
                            paraDiffMinCancel = AppShared.ConvertToDouble(OutParamsDifferenceMinutes.Value);
                            paraDeductPer = AppShared.ConvertToDouble(OutParamDeductPercentage.Value);
                            // The wallet credit offer is read from the procedure output named
                            // paraWalletCreditOffer, which was declared with AddOutParameter
                            // despite its input-style name.
                            ParaWalletCreditOffer = AppShared.ConvertToDouble(paraWalletCreditOffer.Value);
                            paraStatusReason = AppShared.SafeString(OutParamsStatusReason.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("HaveRightForCANCELBFMin:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objConn);
                objConn = null;
                GC.Collect();
            }
            return flag;
        }


    }
}
