/*
 * Runs stored procedures for payment confirmation, seat-wise fares, automatic bus scheduling,
 * staff lookup and bus schedule search, each through a static wrapper that opens its own
 * connection via GetConnection. Each wrapper binds its arguments together with session values from
 * AppShared, then executes through ExecuteCommand, GetDataTable or GetDataSet. The finally block
 * closes and disposes the connection whether the call succeeded or threw. Every wrapper except
 * UpdateConfirmToBankCard repeats the call up to two more times when the helper sets its retry
 * flag. Caught exceptions are only logged, so callers see an empty table or set, or false, instead
 * of an error.
 */
using System;
using System.Data;
using System.Data.OleDb;
using TelsaRio.Class.Properties;
using TelsaRio;

using System.Data.SqlClient;
using Newtonsoft.Json;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        // ================================================================
        // Payment Start
        // ================================================================
        public static DataTable UpdateConfirmToBankCard(int paraJM_PNRNO, int paraCM_CompanyID, int paraBTM_BookingTypeID, string paraPH_CardHolderName, int paraPH_TransStatus, out string paraMessage)
        {
            // Returned unchanged, and so empty, when the connection is not open or the call throws
            // before GetDataTable assigns it; this method makes one attempt only.
            DataTable objdt = new DataTable();
            // Starts as a placeholder so the finally block still gets a non-null connection to
            // dispose if GetConnection throws.
            SqlConnection objcon = new SqlConnection();
            // Stays "No Record" unless the output parameter is read, so a closed connection or an
            // exception leaves this default for the caller.
            paraMessage = "No Record";
            try
            {
                objcon = GetConnection();
                // A connection that comes back not open skips the procedure with nothing logged,
                // and the defaults above are returned.
                if (objcon.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("usp_UpdateConfirmToBankCard", objcon))
                    {
                        AddInParameter(command, "JM_PNRNO", SqlDbType.Int, paraJM_PNRNO);
                        AddInParameter(command, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(command, "BTM_BookingTypeID", SqlDbType.Int, paraBTM_BookingTypeID);

                        AddInParameter(command, "PH_CardHolderName", SqlDbType.NVarChar, paraPH_CardHolderName);
                        AddInParameter(command, "PH_TransStatus", SqlDbType.Int, paraPH_TransStatus);

                        // Branch, user and registration come from the logged-in session, not from
                        // the arguments, so all callers in one session send the same values.
                        AddInParameter(command, "UM_Branch_ID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(command, "UM_User_ID", SqlDbType.Int, AppShared.Branch_User_Id);

                        AddInParameter(command, "CRM_RegistrationID", SqlDbType.NVarChar, AppShared.RegistrationID);
                        // Kept in a local so its value can be read after execution; the procedure
                        // may write up to 100 characters into it.
                        var parameter = AddOutParameter(command, "Message", SqlDbType.NVarChar, 100);
                        objdt = GetDataTable(command);
                        // Read only after GetDataTable has executed the command, because an output
                        // parameter holds nothing before the command runs.
                        paraMessage = AppShared.SafeString(parameter.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("======" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objcon);
                objcon = null;
                GC.Collect();
            }
            return objdt;
        }
        // ================================================================
        // Payment End
        // ================================================================

        public static bool InsertSeatwiseFare(int JM_PNRNo, int JM_BookedBy_CM_CompanyID, string journey_passenger)
        {
            // With the counter at 1, a flagged retry raises it to 2, a second raises it to 3, and
            // a third fails the check, giving at most three attempts.
            int retryCnt = 1;
            SqlConnection objcon;

            Boolean IsNoError = false;
            // The loop ends only through break; the continue below is the only path back for
            // another attempt.
            do
            {
                // Each attempt needs a new placeholder, because the previous connection was
                // disposed and set to null in the finally block.
                objcon = new SqlConnection();
                Boolean IsCallRetry = false;
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("usp_InsertSeatwiseFare", objcon))
                        {
                            // The session company goes into CM_CompanyID, while the booking
                            // company comes from the argument, so the two can differ.
                            AddInParameter(command, "CM_CompanyID", AppShared.Company_Id_Session);
                            AddInParameter(command, "JM_PNRNo", SqlDbType.Int, JM_PNRNo);
                            AddInParameter(command, "JM_BookedBy_CM_CompanyID", SqlDbType.Int, JM_BookedBy_CM_CompanyID);
                            AddInParameter(command, "UM_Branch_ID", SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(command, "UM_User_ID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(command, "journey_passenger", SqlDbType.NVarChar, journey_passenger);
                            AddInParameter(command, "CRM_RegistrationID", SqlDbType.NVarChar, AppShared.RegistrationID);
                            AddInParameter(command, "CRM_Loggedin_IP", SqlDbType.NVarChar, AppShared.LiveIP);

                            // The helper returns success and reports through IsCallRetry whether
                            // the failure is worth repeating.
                            IsNoError = ExecuteCommand(command, out IsCallRetry);
                            if (IsCallRetry && retryCnt <= 2)
                            {
                                retryCnt = retryCnt + 1;
                                // Leaving by continue disposes the command and runs the finally
                                // block, so the old connection is closed before the next attempt
                                // opens a new one.
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged but never retried; control reaches the break, and
                    // IsNoError keeps whatever it held before the throw, false on the first
                    // attempt.
                    AppShared.SetErrorLog("======" + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
                // Reached after a run without the retry flag, after the retries are used up, or
                // after a caught exception.
                break;
            }
            while (true);
            return IsNoError;
        }
        // ================================================================
        // Bus Auto schedule Start
        // ================================================================
        public static DataSet FetchAutoBusSchedule(dbParameters OBJECTS)
        {
            // Each attempt replaces this set, so the result of the last attempt is returned even
            // if it still carried the retry flag.
            DataSet result = new DataSet();

            int retryCnt = 1;

            SqlConnection objcon;
            do
            {
                Boolean IsCallRetry = false;
                objcon = new SqlConnection();
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("usp_FetchAutoBusSchedule", objcon))
                        {
                            // These calls use the AddInParameter overload without an explicit
                            // SqlDbType, unlike most of the other wrappers.
                            AddInParameter(command, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(command, "RM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(command, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(command, "BM_BusID", OBJECTS.BM_BusID);
                            AddInParameter(command, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            result = GetDataSet(command, out IsCallRetry);
                            if (IsCallRetry && retryCnt <= 2)
                            {
                                retryCnt = retryCnt + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught here; any other exception leaves the method
                    // after the finally block has closed the connection.
                    AppShared.SetErrorLog("======" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
                break;
            }
            while (true);
            return result;
        }
        public static Boolean InsertAutoScheduleBus(PROP_AutoBusSchedule Obj)
        {
            // Same three-attempt limit as InsertSeatwiseFare, traced there.
            int retryCnt = 1;

            Boolean IsNoError = false;
            SqlConnection objcon;
            do
            {
                objcon = new SqlConnection();
                Boolean IsCallRetry = false;
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("usp_InsertAutoScheduleBus", objcon))
                        {
                            // The whole auto-schedule row comes from Obj, while user, branch and
                            // IP come from the session.
                            AddInParameter(command, "ABS_ID", SqlDbType.Int, Obj.ABS_ID);
                            AddInParameter(command, "CM_CompanyID", SqlDbType.Int, Obj.CM_CompanyID);
                            AddInParameter(command, "RM_RouteID", SqlDbType.Int, Obj.RM_RouteID);
                            AddInParameter(command, "RT_RouteTimeID", SqlDbType.Int, Obj.RT_RouteTimeID);
                            AddInParameter(command, "BM_BusID", SqlDbType.Int, Obj.BM_BusID);
                            // EffectiveDate is bound to three procedure parameters, so schedule
                            // date and search date always equal the effective date here.
                            AddInParameter(command, "EffectiveDate", SqlDbType.Date, Obj.EffectiveDate);
                            AddInParameter(command, "BS_ScheduleDate", SqlDbType.Date, Obj.EffectiveDate);
                            AddInParameter(command, "SearchDate", SqlDbType.Date, Obj.EffectiveDate);
                            AddInParameter(command, "ABS_Day", SqlDbType.Int, Obj.ABS_Day);
                            AddInParameter(command, "ABS_AdvanceDay", SqlDbType.Int, Obj.ABS_AdvanceDay);
                            AddInParameter(command, "ABS_IsActive", SqlDbType.Int, Obj.ABS_IsActive);


                            AddInParameter(command, "UM_User_ID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(command, "UM_Branch_ID", SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(command, "CRM_Loggedin_IP", SqlDbType.VarChar, AppShared.LiveIP);
                            // A false result with no retry flag is returned as is after the single
                            // break.
                            IsNoError = ExecuteCommand(command, out IsCallRetry);
                            if (IsCallRetry && retryCnt <= 2)
                            {
                                retryCnt = retryCnt + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("======" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
                break;
            }
            while (true);
            return IsNoError;
        }
        // ================================================================
        // Bus Auto schedule End
        // ================================================================

        // ================================================================
        // Driver Conductor pickupman Start
        // ================================================================
        public static DataSet GetDriverConductorPickupman()
        {
            // Empty when every attempt fails or the connection never opens.
            DataSet result = new DataSet();
            int retryCnt = 1;

            SqlConnection objcon;
            do
            {
                Boolean IsCallRetry = false;
                objcon = new SqlConnection();
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("usp_GetDriverConductorPickupman", objcon))
                        {
                            // Scoped only by the session company and branch; the method takes no
                            // arguments.
                            AddInParameter(command, "CM_CompanyID", AppShared.Company_Id_Session);
                            AddInParameter(command, "UM_Branch_ID", AppShared.Branch_Id);
                            result = GetDataSet(command, out IsCallRetry);
                            if (IsCallRetry && retryCnt <= 2)
                            {
                                retryCnt = retryCnt + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // As in FetchAutoBusSchedule, exceptions other than SqlException propagate to
                    // the caller.
                    AppShared.SetErrorLog("======" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
                break;
            }
            while (true);
            return result;
        }
        // ================================================================
        // Driver Conductor pickupman End
        // ================================================================
        public static DataTable GetBusSchedule(dbParameters OBJECTS)
        {
            // Filled only by the GetDataTable overload that reports a retry flag, unlike
            // UpdateConfirmToBankCard, which uses the overload without one.
            DataTable result = new DataTable();
            int retryCnt = 1;

            SqlConnection objcon;
            do
            {
                Boolean IsCallRetry = false;
                objcon = new SqlConnection();
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("SP_GetBusSchedule", objcon))
                        {
                            AddInParameter(command, "CM_CompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                            AddInParameter(command, "JM_JourneyFrom", SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                            AddInParameter(command, "JM_JourneyTo", SqlDbType.Int, OBJECTS.JM_JourneyTo);
                            AddInParameter(command, "RM_RouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                            AddInParameter(command, "RT_RouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                            // Bound as Date, so only the date part of the schedule value reaches
                            // the procedure.
                            AddInParameter(command, "BS_ScheduleDate", SqlDbType.Date, OBJECTS.BS_ScheduleDate);
                            // Passed as VarChar, while the other filters are Int or Date.
                            AddInParameter(command, "VerifyCall", SqlDbType.VarChar, OBJECTS.VerifyCall);
                            AddInParameter(command, "PSI_IsSameDay", SqlDbType.Int, OBJECTS.PSI_IsSameDay);
                            result = GetDataTable(command, out IsCallRetry);
                            // A retried call discards the earlier table and keeps the one from the
                            // next attempt.
                            if (IsCallRetry && retryCnt <= 2)
                            {
                                retryCnt = retryCnt + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("======" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
                break;
            }
            while (true);
            // The caller gets an empty table, not null, when the connection fails or an exception
            // is caught.
            return result;
        }
    }
}
