/*
 * Wraps several route-time and fare stored procedures as static methods of the partial ITSDatabase
 * class. Each method gets a connection from GetConnection, adds named parameters with
 * AddInParameter, and runs the procedure through GetDataTable or ExecuteCommand. Every method uses
 * the same retry loop: when the helper sets its out flag r to true, that attempt is discarded, its
 * connection is closed, and the procedure runs again, up to ten extra times. Exceptions are logged
 * through AppShared.SetErrorLog and swallowed, so callers get an empty table or false rather than
 * an exception. Two methods read the company and client identity from AppShared state instead of
 * taking them as arguments.
 */
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Runtime;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Runs SPROP_RTCopy with the fields of the PROP_RTCopy object plus session values, and
        /// returns whatever table the procedure selects. The company ID comes from
        /// AppShared.Company_Id_Session, not from obj.
        /// </summary>
        public static DataTable RouteTime_Copy(PROP_RTCopy obj)
        {
            // Retry budget: it starts at 10, grows by 10 per repeat, and a repeat happens only
            // while it is at most 100 when checked. Trace: checks at 10, 20, up to 100 each repeat
            // (ten repeats), and the eleventh attempt sees 110 and stops. So the procedure runs at
            // most 11 times, with no pause between runs.
            int LockSqlIDCounter = 10;
            DataTable dt;
            while (true)
            {
                // A fresh table on each pass means a discarded earlier result is never returned.
                // If a later pass throws or gets no open connection, the caller receives this
                // empty table.
                dt = new DataTable();
                // This placeholder keeps conn non-null, so the finally block still has an object
                // to hand to CloseAndDisposeConnection if GetConnection throws.
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    // A new connection is obtained on every pass; no connection is reused across
                    // attempts.
                    conn = GetConnection();
                    // If the returned connection is not open, nothing is executed and no retry
                    // happens. The loop ends and the empty table from this pass is returned.
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_RTCopy", conn))
                        {
                            AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                            AddInParameter(cmd, "@RM_RouteID", obj.RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);                     
                            AddInParameter(cmd, "@RT_Hour", obj.RT_Hour);
                            AddInParameter(cmd, "@RT_Min", obj.RT_Min);
                            AddInParameter(cmd, "@RT_AMPM", obj.RT_AMPM);
                            AddInParameter(cmd, "@RT_Mean", obj.RT_Mean);
                            AddInParameter(cmd, "@RT_Category", obj.RT_Category);
                            AddInParameter(cmd, "@RT_FromDate", obj.RT_FromDate);
                            AddInParameter(cmd, "@RT_ToDate", obj.RT_ToDate);
                            AddInParameter(cmd, "@RT_InrFromDate", obj.RT_InrFromDate);
                            AddInParameter(cmd, "@RT_InrToDate", obj.RT_InrToDate);
                            AddInParameter(cmd, "@ET_DateString", obj.ET_DateString);
                            AddInParameter(cmd, "@ET_DayString", obj.ET_DayString);
                            // Tags the call with LiveIP and RegistrationID joined by an
                            // underscore; for example, values A and 7 give A_7.
                            AddInParameter(cmd, "@LiveIP", (AppShared.LiveIP + "_" + AppShared.RegistrationID));
                            AddInParameter(cmd, "@RT_UseSameDate", obj.RT_UseSameDate);                       
                            AddInParameter(cmd, "@UM_UserID", obj.UM_UserID);
                            AddInParameter(cmd, "@RT_RouteName", obj.RT_RouteName);
                            AddInParameter(cmd, "@RT_RouteNameAPIB2C", obj.RT_RouteNameAPIB2C);
                            AddInParameter(cmd, "@RT_RouteTimeCode", obj.RT_RouteTimeCode);
                            AddInParameter(cmd, "@RT_BusCategoryID", obj.RT_BusCategoryID);
                            AddInParameter(cmd, "@RT_General", obj.RT_General);
                            AddInParameter(cmd, "@RT_API", obj.RT_API);
                            AddInParameter(cmd, "@RT_B2C", obj.RT_B2C);
                            AddInParameter(cmd, "@RT_AgentLogin", obj.RT_AgentLogin);
                            AddInParameter(cmd, "@RT_IsActive", obj.RT_IsActive);
                            AddInParameter(cmd, "@RT_IsServiceTax", obj.RT_IsServiceTax);
                            AddInParameter(cmd, "@RT_Arrangement", obj.RT_Arrangement);
                            
                            // GetDataTable both fills the table and sets r. r being true is the
                            // only condition that triggers another attempt.
                            dt = GetDataTable(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                // A continue inside the try still runs the finally block first. So
                                // each discarded attempt closes its own connection before the next
                                // pass opens a new one.
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The failure is logged and swallowed, and control falls to the break below.
                    // An exception is therefore never retried and never reaches the caller.
                    AppShared.SetErrorLog("Database stored procedure(SPROP_RTCopy)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    // Forces a full garbage collection after every attempt, retries included, so a
                    // call that runs eleven times collects eleven times.
                    GC.Collect();
                }
                // The loop ends here when r was false, when the budget was spent, when the
                // connection was not open, or after a logged exception.
                break;
            }
            // On the last allowed attempt, dt holds GetDataTable's output even if r came back true
            // again.
            return dt;
        }

        /// <summary>
        /// Same retry and error handling as RouteTime_Copy, but the company ID is the caller's
        /// argument rather than the session value. Returns whatever SPROP_GetDateWiseFare selects
        /// for that route and route time.
        /// </summary>
        public static DataTable GetDateWiseFare(int RM_RouteID, int RT_RouteTimeID, int CM_CompanyID)
        {
            int LockSqlIDCounter = 10;
            DataTable dt;
            while (true)
            {
                dt = new DataTable();
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_GetDateWiseFare", conn))
                        {
                            AddInParameter(cmd, "@CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", RT_RouteTimeID);

                            dt = GetDataTable(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_GetDateWiseFare)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        /// <summary>
        /// Narrows the date-wise lookup to one FareDate, which is passed as a string. This method
        /// does no parsing or checking of it.
        /// </summary>
        public static DataTable GetDateWiseFareDetail(int RM_RouteID, int RT_RouteTimeID, string FareDate, int CM_CompanyID)
        {
            int LockSqlIDCounter = 10;
            DataTable dt;
            while (true)
            {
                dt = new DataTable();
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_GetDateWiseFareDetail", conn))
                        {
                            AddInParameter(cmd, "@CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", RT_RouteTimeID);
                            AddInParameter(cmd, "@FareDate", FareDate);

                            dt = GetDataTable(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_GetDateWiseFareDetail)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        /// <summary>
        /// Although it removes data, this returns the procedure's result set rather than a success
        /// flag, so callers judge the outcome from the table. An empty table is also what any
        /// failure or unopened connection yields.
        /// </summary>
        public static DataTable RemoveDateWiseFare(int RM_RouteID, int RT_RouteTimeID, string FareDate, int UM_UserID, int CM_CompanyID)
        {
            int LockSqlIDCounter = 10;
            DataTable dt;
            while (true)
            {
                dt = new DataTable();
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_RemoveDateWiseFare", conn))
                        {
                            AddInParameter(cmd, "@FareDate", FareDate);
                            AddInParameter(cmd, "@CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", RT_RouteTimeID);
                            AddInParameter(cmd, "@UM_UserID", UM_UserID);

                            dt = GetDataTable(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_RemoveDateWiseFare)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        /// <summary>
        /// Runs SPROP_InsertFareSettingDatewise with the PROP_RouteFareSettingDatewise fields and
        /// returns ExecuteCommand's bool. A false result covers a command that reported failure as
        /// well as an exception or an unopened connection; these cases are not told apart.
        /// </summary>
        public static bool InsertFareSettingDatewise(PROP_RouteFareSettingDatewise obj)
        {
            int LockSqlIDCounter = 10;
            bool result;
            while (true)
            {
                SqlConnection conn = new SqlConnection();
                bool r;
                // Reset on each pass, so an exception or unopened connection on a retry yields
                // false rather than the value from an earlier attempt.
                result = false;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_InsertFareSettingDatewise", conn))
                        {
                            // As in RouteTime_Copy, the company comes from the session, while the
                            // user comes from obj.CUM_UserID.
                            AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                            AddInParameter(cmd, "@RM_RouteID", obj.RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                            AddInParameter(cmd, "@RTM_RouteTimeMatrixID", obj.RTM_RouteTimeMatrixID);
                            AddInParameter(cmd, "@RFSD_ToCityID", obj.RFSD_ToCityID);
                            AddInParameter(cmd, "@RFSD_FromCityID", obj.RFSD_FromCityID);
                            AddInParameter(cmd, "@RFSD_AcSeat", obj.RFSD_AcSeat);
                            AddInParameter(cmd, "@RFSD_AcSleep", obj.RFSD_AcSleep);
                            AddInParameter(cmd, "@RFSD_AcSlumb", obj.RFSD_AcSlumb);
                            AddInParameter(cmd, "@RFSD_NonAcSeat", obj.RFSD_NonAcSeat);
                            AddInParameter(cmd, "@RFSD_NonAcSleep", obj.RFSD_NonAcSleep);
                            AddInParameter(cmd, "@RFSD_NonAcSlumb", obj.RFSD_NonAcSlumb);
                            // obj.Commadate is passed through without any processing in this
                            // method.
                            AddInParameter(cmd, "@Commadate", obj.Commadate);
                            AddInParameter(cmd, "@RFSD_IsActive", obj.RFSD_IsActive);                       
                            AddInParameter(cmd, "@CUM_UserID", obj.CUM_UserID);
                            AddInParameter(cmd, "@LiveIP", (AppShared.LiveIP + "_" + AppShared.RegistrationID));
                            // ActionLocation is built as ALID_ followed by RegistrationID; for
                            // example, RegistrationID 7 gives ALID_7.
                            AddInParameter(cmd, "@ActionLocation", ("ALID_" + AppShared.RegistrationID));


                            // The r from ExecuteCommand drives the same eleven-attempt rule, so a
                            // repeated attempt executes the procedure again with the same
                            // parameters.
                            result = ExecuteCommand(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_RemoveDateWiseFare)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            // Only the last attempt's result reaches the caller; the outcomes of discarded
            // attempts are not combined.
            return result;
        }

        /// <summary>
        /// Day-wise counterpart of GetDateWiseFare, with the same parameters, the caller-supplied
        /// company ID and the same retry loop.
        /// </summary>
        public static DataTable GetDayWiseFare(int RM_RouteID, int RT_RouteTimeID, int CM_CompanyID)
        {
            int LockSqlIDCounter = 10;
            DataTable dt;
            while (true)
            {
                dt = new DataTable();
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_GetDayWiseFare", conn))
                        {
                            AddInParameter(cmd, "@CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", RT_RouteTimeID);

                            dt = GetDataTable(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_GetDayWiseFare)" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        /// <summary>
        /// Runs SPROP_RemoveDayWise for one RFSD_DayWiseID, scoped by the caller's company ID and
        /// passing UM_UserID, and returns ExecuteCommand's bool.
        /// </summary>
        public static bool RemoveDayWise(int RFSD_DayWiseID, int UM_UserID, int CM_CompanyID)
        {
            int LockSqlIDCounter = 10;
            bool result;
            while (true)
            {
                // Reset at the start of each pass, so a throw from GetConnection or ExecuteCommand
                // on a retry cannot leave an earlier true in place.
                result = false;
                SqlConnection conn = new SqlConnection();
                bool r;
                try
                {
                    conn = GetConnection();
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("SPROP_RemoveDayWise", conn))
                        {
                            AddInParameter(cmd, "@CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "@RFSD_DayWiseID", RFSD_DayWiseID);    
                            AddInParameter(cmd, "@UM_UserID", UM_UserID);

                            // Like the insert, a true r repeats the whole call, up to eleven
                            // executions in total.
                            result = ExecuteCommand(cmd, out r);
                            if ((r == true) && (LockSqlIDCounter <= 100))
                            {
                                LockSqlIDCounter = LockSqlIDCounter + 10;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Database stored procedure(SPROP_RemoveDayWise)" + ex.ToString());
                    // Set to false explicitly on an exception, matching the reset at the top of
                    // the pass.
                    result = false;
                }
                finally
                {
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            // True only when the final attempt's ExecuteCommand returned true and no exception
            // followed.
            return result;
        }
    }
}
