/*
 * Books seats through a stored procedure on behalf of an agent quota and records each insert
 * attempt in the shared in-memory table AppShared.DtBookingFailed. The method first prepares a
 * tracking row keyed by the request's UniqueID, then calls the procedure in a loop that retries
 * after a failed call, building an HTML error text that is written to the error log once the loop
 * settles. The procedure's status output is returned through paraOutStatus and is also parsed to
 * decide whether the tracking row is marked as an error. The tracking row is then either added to
 * the shared table or copied over the existing row with the same UniqueID.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using Microsoft.Win32;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the DataSet produced by the booking procedure, or an empty DataSet when no
        /// connection opens or an exception occurs before the call; paraOutStatus carries the
        /// procedure's status text, a retry-failure message, or an empty string.
        /// </summary>
        public static DataSet InsertAgentQuota(Class.Properties.PROP_SaveTicket paraSAVE, out string paraOutStatus)
        {
            // Counts retries after failed calls; it survives loop passes because it is declared
            // outside the loop, so the limit of 20 retries gives at most 21 calls.
            int intTryCount = 0;

            // Error text gathered across every pass of the loop, so messages from earlier retries
            // still appear in the single log entry written at the end.
            string strError = "";

            // A row is always created from the shared table's schema, but it is only added to that
            // table when no row with the same UniqueID already exists.
            DataRow drBookingFailedNew = AppShared.DtBookingFailed.NewRow();
            DataTable dtBookingFailedSel = new DataTable();
            // Stays true unless the procedure call is reached, so a missing connection or an early
            // exception leaves the flag set for the caller.
            AppShared.PrintTicket = true;

            try
            {
                // Tracking rows are only prepared and later stored for insert transactions; other
                // transaction types skip both steps.
                if (paraSAVE.TranType == AppShared.TransactionType.Insert)
                {
                    // The filter runs on a copy, so the shared table's default view is left
                    // unchanged; the filtered result holds any existing rows for this UniqueID.
                    dtBookingFailedSel = AppShared.DtBookingFailed.Copy();
                    dtBookingFailedSel.DefaultView.RowFilter = "UniqueID='" + paraSAVE.UniqueID.ToString() + "'";
                    dtBookingFailedSel = dtBookingFailedSel.DefaultView.ToTable();

                    // An empty result means this UniqueID is new, so the row is filled from the
                    // request here; otherwise the matching row is refreshed after the call.
                    if (dtBookingFailedSel.Rows.Count == 0)
                    {
                        // The reference is one past the current row count, e.g. 7 when the shared
                        // table already holds 6 rows.
                        drBookingFailedNew["Reference"] = AppShared.DtBookingFailed.Rows.Count + 1;
                        drBookingFailedNew["UniqueID"] = paraSAVE.UniqueID;
                        drBookingFailedNew["IsError"] = false;
                        drBookingFailedNew["Error"] = "";
                        drBookingFailedNew["PNRNumber"] = paraSAVE.JM_PNRNO;
                        drBookingFailedNew["FromCityID"] = paraSAVE.RTM_FromCityID;
                        drBookingFailedNew["ToCityID"] = paraSAVE.RTM_ToCityID;
                        drBookingFailedNew["RouteID"] = paraSAVE.RM_RouteID;
                        drBookingFailedNew["FromCity"] = paraSAVE.FromCityName;
                        drBookingFailedNew["ToCity"] = paraSAVE.ToCityName;
                        drBookingFailedNew["RouteName"] = paraSAVE.RouteNameDisplay;
                        drBookingFailedNew["RouteTimeID"] = paraSAVE.RT_RouteTimeID;
                        drBookingFailedNew["JourneyStartTime"] = paraSAVE.JM_JourneyStartTime;
                        drBookingFailedNew["JourneyCityTime"] = paraSAVE.JM_JourneyCityTime;
                        // The journey date is stored as text in the same day-month-year form that
                        // is sent to the procedure.
                        drBookingFailedNew["JourneyStartDate"] = paraSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                        drBookingFailedNew["BookingTypeID"] = paraSAVE.BTM_BookingTypeID;
                        drBookingFailedNew["BookingType"] = paraSAVE.BTM_BookingTypeName;
                        drBookingFailedNew["Parameters"] = paraSAVE.Parameters;
                        drBookingFailedNew["TotalPassengers"] = paraSAVE.JM_TotalPassengers;
                        drBookingFailedNew["PassengerName"] = paraSAVE.JM_PassengerName;
                        drBookingFailedNew["Phone1"] = paraSAVE.JM_Phone1;
                        drBookingFailedNew["Phone2"] = paraSAVE.JM_Phone2;
                        drBookingFailedNew["Remarks"] = paraSAVE.JM_Remarks;
                        drBookingFailedNew["EmailID"] = paraSAVE.JM_EmailID;
                        drBookingFailedNew["PickupID"] = paraSAVE.PM_PickupID;
                        drBookingFailedNew["DropID"] = paraSAVE.DM_DropID;
                        drBookingFailedNew["MultiBook"] = paraSAVE.MultiBook;
                        drBookingFailedNew["MArrangementID"] = paraSAVE.MainArragementID;
                        // Stored as text with two decimals, e.g. 450 becomes "450.00"; the refresh
                        // path further down stores the amount itself instead.
                        drBookingFailedNew["FixedFare"] = paraSAVE.JM_PayableAmount.ToString("0.00");
                        drBookingFailedNew["FaresAcSeat"] = paraSAVE.RM_ACSeatRate;
                        drBookingFailedNew["FaresAcSleep"] = paraSAVE.RM_ACSleeperRate;
                        drBookingFailedNew["FaresAcSlum"] = paraSAVE.RM_ACSlumberRate;
                        drBookingFailedNew["FaresNAcSeat"] = paraSAVE.RM_NonACSeatRate;
                        drBookingFailedNew["FaresNAcSleep"] = paraSAVE.RM_NonACSleeperRate;
                        drBookingFailedNew["FaresNAcSlum"] = paraSAVE.RM_NonAcSlumberRate;

                        drBookingFailedNew["QACSeat"] = paraSAVE.RM_ACSeatQuantity;
                        drBookingFailedNew["QACSleep"] = paraSAVE.RM_ACSleeperQuantity;
                        drBookingFailedNew["QACSlum"] = paraSAVE.RM_ACSlumberQuantity;
                        drBookingFailedNew["QNACSeat"] = paraSAVE.RM_NonACSeatQuantity;
                        drBookingFailedNew["QNACSleep"] = paraSAVE.RM_NonACSleeperQuantity;
                        drBookingFailedNew["QNACSlum"] = paraSAVE.RM_NonACSlumberQuantity;
                        drBookingFailedNew["GuestTypeID"] = paraSAVE.GTM_GuestTypeID;
                        drBookingFailedNew["PHCardNumber"] = paraSAVE.PH_CardID;
                        drBookingFailedNew["AgentID"] = paraSAVE.AM_AgentID;
                        drBookingFailedNew["AgentName"] = paraSAVE.AM_AgentName;
                        drBookingFailedNew["AgentCityID"] = paraSAVE.ABI_AgentCityID;
                        drBookingFailedNew["AgentCity"] = paraSAVE.ABI_AgentCity;
                        drBookingFailedNew["AgentTicketNumber"] = paraSAVE.ABI_TicketNo;
                        drBookingFailedNew["BookingBranchID"] = paraSAVE.BBI_BM_BranchID;
                        drBookingFailedNew["BookingBranch"] = paraSAVE.BBI_BM_Branch;
                        drBookingFailedNew["BookingUserID"] = paraSAVE.BBI_UM_UserID;
                        drBookingFailedNew["BookingUser"] = paraSAVE.BBI_UM_User;
                        drBookingFailedNew["BookingTicketNumber"] = paraSAVE.BBI_TicketNo;
                    }
                }
            }

            catch { }
            // Leaves only through the return at the end; a failed procedure call within the retry
            // limit jumps back here with continue, after the finally block has closed the
            // connection.
            while (true)
            {
                #region GET VALUES
                // After the assignment psSAVE refers to the same object as paraSAVE, so values
                // read through either name are the same.
                Class.Properties.PROP_SaveTicket psSAVE = new Class.Properties.PROP_SaveTicket();
                psSAVE = paraSAVE;
                // Cleared on each pass, so a retry never carries an earlier status forward.
                paraOutStatus = "";

                #endregion GET VALUES

                // A fresh connection and DataSet are made on every pass because the finally block
                // closes the connection at the end of each pass.
                DataSet dsReturn = new DataSet();
                SqlConnection conn = new SqlConnection();
                bool boolIsErrorDuringTran = false;
                string strSQL = "";

                try
                {
                    conn = GetConnection();

                    #region EXECUTE PROC
                    // When the connection is not open, no call is made, the status stays empty and
                    // no retry happens, so the method returns an empty DataSet.
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand(STR_PROC_BOOK_TICKET, conn))
                        {
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_COMPANY_ID, psSAVE.CM_CompanyID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_BRANCH_ID, psSAVE.BM_BranchID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_USER_ID, psSAVE.UM_UserID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_ROUTE_ID, psSAVE.RM_RouteID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_ROUTE_TIME_ID, psSAVE.RT_RouteTimeID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_JOURNEY_START_DATE, psSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy"));
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_QUOTA_END_DATE, psSAVE.QuotaEndDate.ToString("dd-MMM-yyyy"));
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_AGENT_CITY_ID, psSAVE.ABI_AgentCityID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_AGENT_ID, psSAVE.AM_AgentID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_SEAT_LIST, psSAVE.JM_SeatList);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_FROM_CITY_ID, psSAVE.RTM_FromCityID);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_TO_CITY_ID, psSAVE.RTM_ToCityID);
                            // Apostrophes in the passenger name are replaced by backticks before
                            // the name is sent to the procedure.
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_PASSENGER_NAME, psSAVE.JM_PassengerName.Replace(Convert.ToChar(39), Convert.ToChar(96)));
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_JOURNEY_STATUS, psSAVE.JM_TicketStatus);
                            AddInParameter(cmd, STR_PROC_AUTO_INSERT_QUOTA, psSAVE.IsAutoInsertQuota);
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_PICKUP_ID, psSAVE.PM_PickupID);
                            // The registration ID is converted to an integer and sent as the
                            // license parameter, together with the running client assembly value.
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_LICENSE_ID, AppShared.ConvertToInt32(AppShared.RegistrationID.ToString()));
                            AddInParameter(cmd, STR_PROC_BOOK_TICKET_PARA_CLIENT_VERSION, AppShared.CurrentTelsaRioAssembly);
                            // Output parameters come back from the procedure: the available quota,
                            // an IsError text of up to 50 characters and an arrangement number of
                            // up to 200 characters; only IsError is read here.
                            AddOutParameter(cmd, STR_PROC_BOOK_TICKET_AVAILABLE_QUOTA, SqlDbType.VarChar);
                            SqlParameter outParameter1 = AddOutParameter(cmd, "IsError", SqlDbType.VarChar, 50);
                            SqlParameter outParameter2 = AddOutParameter(cmd, STR_PROC_BOOK_TICKET_ArrangementNo, SqlDbType.VarChar, 200);

                            // The out flag set here decides between the success branch and the
                            // retry branch below.
                            dsReturn = GetDataSet(cmd, out boolIsErrorDuringTran);

                            // These shared flags are cleared once the call has been made, whether
                            // or not it reported an error.
                            AppShared.PrintTicket = false;
                            AppShared.IsRouteTimeInActive = false;
                            AppShared.IsUserBranchCompanyActive = false;

                            try
                            {
                                if (!boolIsErrorDuringTran)
                                {
                                    // The IsError output becomes the status; further down it is
                                    // parsed as a comma-separated list of integers to decide
                                    // whether the booking succeeded.
                                    paraOutStatus = AppShared.SafeString(outParameter1.Value);
                                    AppShared.IsRouteTimeInActive = false;
                                    AppShared.IsArrangementChanged = false;
                                    AppShared.IsTimeChanged = false;
                                    AppShared.IsUserBranchCompanyActive = false;

                                    if (AppShared.ConvertToInt32(outParameter1.Value) == 1)
                                        AppShared.IsUserBranchCompanyActive = false;

                                    // Any text left from earlier retries is tidied and closed with
                                    // a line break so it can be logged after a call that succeeded
                                    // on a later try.
                                    strError = AppShared.SafeString(strError);

                                    // Drops one trailing comma, e.g. "a,b," becomes "a,b".
                                    if (strError.EndsWith(","))
                                        strError = strError.Remove(strError.Length - 1);

                                    if (strError != "")
                                        strError += "<br />";
                                }

                                else
                                {
                                    // Retries while fewer than 20 retries have been made: the
                                    // count goes from 0 to 1 on the first failure and from 19 to
                                    // 20 on the twentieth, and the next failure falls through to
                                    // the final failure handling.
                                    if (boolIsErrorDuringTran && intTryCount < 20)
                                    {
                                        intTryCount = intTryCount + 1;

                                        // The opening HTML tags are added only once, before the
                                        // first retry message; the matching closing tags are
                                        // appended when the text is logged.
                                        if (strError == "")
                                            strError = "<font color=red><b><i>";

                                        strError = strError + "Error In Booking, Tried " + intTryCount + " Times!! - Error: ";
                                        // Appends the transaction type, branch, user, PNR,
                                        // passenger count, payable amount and parameters so each
                                        // failed try can be traced in the log.
                                        strError = strError + "<br/> MNo." + paraSAVE.TranType + " " + "BTi: " + paraSAVE.BM_BranchID + " " + "UI: " + paraSAVE.UM_UserID + " " + "Pa: " + paraSAVE.JM_PNRNO + " " + "Ta: " + paraSAVE.JM_TotalPassengers + " " + "Af: " + paraSAVE.JM_PayableAmount.ToString("0.00") + " " + "<br/> Pa: " + paraSAVE.Parameters + "<br/>";

                                        // Skips the logging and tracking-row steps for this pass;
                                        // the finally block still runs before the loop starts
                                        // again.
                                        continue;
                                    }

                                    strError = AppShared.SafeString(strError);

                                    if (strError.EndsWith(","))
                                        strError = strError.Remove(strError.Length - 1);

                                    if (strError != "")
                                        strError += "<br />Booking Failed!!";

                                    // After the retry limit the status says how many tries were
                                    // made, e.g. "Error In Booking, Tried 20 Times!! - Insert
                                    // Failed!!" when the transaction type prints as Insert.
                                    paraOutStatus = "Error In Booking, Tried " + intTryCount + " Times!! - " + paraSAVE.TranType.ToString() + " Failed!!";
                                }
                            }

                            catch { }
                        }
                    }

                    // Only reached on a pass that does not retry, so the accumulated text is
                    // logged once, with the closing tags that match the ones opened before the
                    // first retry.
                    if (strError != "")
                    {
                        AppShared.SetErrorLog(strError + "</b></i></font>");
                    }

                    #endregion EXECUTE PROC
                }

                catch (Exception ex)
                {
                    // strSQL is never assigned in this method, so the entry holds only the BOOK or
                    // CANCEL label and the exception text.
                    AppShared.SetErrorLog("Error occured in MNo." + ((psSAVE.TranType == AppShared.TransactionType.Insert) ? "BOOK" : "CANCEL") +
                                          " " + strSQL + " = " + ex.ToString());
                }

                finally
                {
                    // Runs on every pass, including passes that end in continue, so each try
                    // releases its own connection.
                    CloseAndDisposeConnection(conn);
                    conn = null;

                    // Take Care Of Memory Leaks
                    GC.Collect();
                }

                // Runs after the final pass only, because retries leave the loop body through
                // continue before reaching this point.
                if (psSAVE.TranType == AppShared.TransactionType.Insert)
                {
                    try
                    {
                        int intTicketNo = 0;

                        // Starts as true, but an empty status still fails, because splitting an
                        // empty string yields one empty part that does not parse.
                        bool boolIsNumber = true;
                        // Every part must parse as an integer; the loop stops at the first part
                        // that does not. For "1201,1202" the flag stays true and intTicketNo ends
                        // as 1202; for "1201,x" the flag becomes false and intTicketNo is 0, since
                        // a failed TryParse sets its out value to 0.
                        foreach (string strSplit in paraOutStatus.Split(','))
                        {
                            boolIsNumber = int.TryParse(strSplit, out intTicketNo);

                            if (!boolIsNumber)
                                break;
                        }

                        // The row is flagged as an error exactly when some part of the status is
                        // not a number.
                        drBookingFailedNew["IsError"] = boolIsNumber ? false : true;
                        // Holds the last parsed number, or 0 when parsing failed.
                        drBookingFailedNew["PNRNumber"] = intTicketNo;

                        // The "Error:" prefix is taken out of the status before it is stored, and
                        // this cleaned text is what the caller receives through paraOutStatus.
                        paraOutStatus = paraOutStatus.Replace("Error:", "");

                        // The Error column holds the bare status when parsing failed. When parsing
                        // succeeded, it holds the status wrapped as "Error: …&quot;".
                        drBookingFailedNew["Error"] = !boolIsNumber ? paraOutStatus : "Error: " + paraOutStatus + "&quot;";
                        // Only the new row gets a timestamp; the refresh of an existing row below
                        // leaves its time unchanged.
                        drBookingFailedNew["DateTime"] = DateTime.Now;

                        // Uses the lookup result taken before the procedure call, so a row added
                        // to the shared table with the same UniqueID during the call is not seen
                        // here.
                        if (dtBookingFailedSel.Rows.Count == 0)
                            AppShared.DtBookingFailed.Rows.Add(drBookingFailedNew);
                        else
                        {
                            // Linear scan for the row whose UniqueID matches the request, compared
                            // as text.
                            for (int i = 0; i < AppShared.DtBookingFailed.Rows.Count; i++)
                            {
                                // Values are copied from the request rather than from the new row,
                                // because that row was only filled when no match existed.
                                if (AppShared.SafeString(AppShared.DtBookingFailed.Rows[i]["UniqueID"]) == paraSAVE.UniqueID.ToString())
                                {
                                    AppShared.DtBookingFailed.Rows[i]["IsError"] = boolIsNumber ? false : true;
                                    AppShared.DtBookingFailed.Rows[i]["Error"] = !boolIsNumber ? paraOutStatus : "Error: " + paraOutStatus + "&quot;";
                                    AppShared.DtBookingFailed.Rows[i]["PNRNumber"] = intTicketNo;
                                    AppShared.DtBookingFailed.Rows[i]["FromCityID"] = paraSAVE.RTM_FromCityID;
                                    AppShared.DtBookingFailed.Rows[i]["ToCityID"] = paraSAVE.RTM_ToCityID;
                                    AppShared.DtBookingFailed.Rows[i]["RouteID"] = paraSAVE.RM_RouteID;
                                    AppShared.DtBookingFailed.Rows[i]["RouteTimeID"] = paraSAVE.RT_RouteTimeID;
                                    AppShared.DtBookingFailed.Rows[i]["FromCity"] = paraSAVE.FromCityName;
                                    AppShared.DtBookingFailed.Rows[i]["ToCity"] = paraSAVE.ToCityName;
                                    AppShared.DtBookingFailed.Rows[i]["RouteName"] = paraSAVE.RouteNameDisplay;
                                    AppShared.DtBookingFailed.Rows[i]["JourneyStartTime"] = paraSAVE.JM_JourneyStartTime;
                                    AppShared.DtBookingFailed.Rows[i]["JourneyCityTime"] = paraSAVE.JM_JourneyCityTime;
                                    // Unlike the new-row path, the amount is stored here without
                                    // being formatted as text.
                                    AppShared.DtBookingFailed.Rows[i]["FixedFare"] = paraSAVE.JM_PayableAmount;
                                    AppShared.DtBookingFailed.Rows[i]["JourneyStartDate"] = paraSAVE.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                                    AppShared.DtBookingFailed.Rows[i]["BookingTypeID"] = paraSAVE.BTM_BookingTypeID;
                                    AppShared.DtBookingFailed.Rows[i]["BookingType"] = paraSAVE.BTM_BookingTypeName;
                                    AppShared.DtBookingFailed.Rows[i]["Parameters"] = paraSAVE.Parameters;
                                    AppShared.DtBookingFailed.Rows[i]["TotalPassengers"] = paraSAVE.JM_TotalPassengers;
                                    AppShared.DtBookingFailed.Rows[i]["PassengerName"] = paraSAVE.JM_PassengerName;
                                    AppShared.DtBookingFailed.Rows[i]["Phone1"] = paraSAVE.JM_Phone1;
                                    AppShared.DtBookingFailed.Rows[i]["Phone2"] = paraSAVE.JM_Phone2;
                                    AppShared.DtBookingFailed.Rows[i]["Remarks"] = paraSAVE.JM_Remarks;
                                    AppShared.DtBookingFailed.Rows[i]["EmailID"] = paraSAVE.JM_EmailID;
                                    AppShared.DtBookingFailed.Rows[i]["PickupID"] = paraSAVE.PM_PickupID;
                                    AppShared.DtBookingFailed.Rows[i]["DropID"] = paraSAVE.DM_DropID;
                                    AppShared.DtBookingFailed.Rows[i]["MultiBook"] = paraSAVE.MultiBook;
                                    AppShared.DtBookingFailed.Rows[i]["MArrangementID"] = paraSAVE.MainArragementID;
                                    AppShared.DtBookingFailed.Rows[i]["FaresAcSeat"] = paraSAVE.RM_ACSeatRate;
                                    AppShared.DtBookingFailed.Rows[i]["FaresAcSleep"] = paraSAVE.RM_ACSleeperRate;
                                    AppShared.DtBookingFailed.Rows[i]["FaresAcSlum"] = paraSAVE.RM_ACSlumberRate;
                                    AppShared.DtBookingFailed.Rows[i]["FaresNAcSeat"] = paraSAVE.RM_NonACSeatRate;
                                    AppShared.DtBookingFailed.Rows[i]["FaresNAcSleep"] = paraSAVE.RM_NonACSleeperRate;
                                    AppShared.DtBookingFailed.Rows[i]["FaresNAcSlum"] = paraSAVE.RM_NonAcSlumberRate;

                                    AppShared.DtBookingFailed.Rows[i]["QACSeat"] = paraSAVE.RM_ACSeatQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["QACSleep"] = paraSAVE.RM_ACSleeperQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["QACSlum"] = paraSAVE.RM_ACSlumberQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["QNACSeat"] = paraSAVE.RM_NonACSeatQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["QNACSleep"] = paraSAVE.RM_NonACSleeperQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["QNACSlum"] = paraSAVE.RM_NonACSlumberQuantity;
                                    AppShared.DtBookingFailed.Rows[i]["RouteName"] = paraSAVE.RouteNameDisplay;
                                    AppShared.DtBookingFailed.Rows[i]["GuestTypeID"] = paraSAVE.GTM_GuestTypeID;
                                    AppShared.DtBookingFailed.Rows[i]["PHCardNumber"] = paraSAVE.PH_CardID;
                                    AppShared.DtBookingFailed.Rows[i]["AgentID"] = paraSAVE.AM_AgentID;
                                    AppShared.DtBookingFailed.Rows[i]["AgentName"] = paraSAVE.AM_AgentName;
                                    AppShared.DtBookingFailed.Rows[i]["AgentCityID"] = paraSAVE.ABI_AgentCityID;
                                    AppShared.DtBookingFailed.Rows[i]["AgentCity"] = paraSAVE.ABI_AgentCity;
                                    AppShared.DtBookingFailed.Rows[i]["AgentTicketNumber"] = paraSAVE.ABI_TicketNo;
                                    AppShared.DtBookingFailed.Rows[i]["BookingBranchID"] = paraSAVE.BBI_BM_BranchID;
                                    AppShared.DtBookingFailed.Rows[i]["BookingBranch"] = paraSAVE.BBI_BM_Branch;
                                    AppShared.DtBookingFailed.Rows[i]["BookingUserID"] = paraSAVE.BBI_UM_UserID;
                                    AppShared.DtBookingFailed.Rows[i]["BookingUser"] = paraSAVE.BBI_UM_User;
                                    AppShared.DtBookingFailed.Rows[i]["BookingTicketNumber"] = paraSAVE.BBI_TicketNo;
                                    // Only the first row with a matching UniqueID is updated.
                                    break;
                                }
                            }
                        }
                    }

                    catch { }
                }

                // The same DataSet is returned for success, for failure after the last retry, and
                // for a missing connection, so callers tell these cases apart through
                // paraOutStatus.
                return dsReturn;
            }
        }
    }
}
