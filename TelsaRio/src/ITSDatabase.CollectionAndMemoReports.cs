/*
 * Runs report queries for pickup and drop points, sub-route collection, counter refunds and
 * time-wise memos. Each method calls one stored procedure with the caller's filters and returns
 * the result as a DataTable. Every method follows the same sequence: get a connection from
 * GetConnection, build a SqlCommand only if that connection reports Open, add each filter through
 * AddInParameter, then read rows with GetDataTable. Exceptions are caught, written to
 * AppShared.SetErrorLog with a text label and not rethrown, so callers get an empty table both on
 * error and when the connection is not open. No state is shared between calls, and each method
 * hands its own connection to CloseConnection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common; 
namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the rows of Proc_ITS_GetServiceByFromCityToCity for one company, date, city
        /// pair, route and timing. Dates and times are passed as strings with no conversion, so
        /// their format must be what the procedure expects. The isSubRoute and PSI_IsSameDay flags
        /// are plain ints with no range check here.
        /// </summary>
        public static DataTable FetchCityPickUp(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            // Starts as an empty table, so a connection that is not open or a caught exception
            // still returns a non-null DataTable with no columns and no rows.
            DataTable table = new DataTable();
            // Set to an unopened connection so the finally block has an object to pass to
            // CloseConnection even if GetConnection throws before the assignment below.
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();

                // If the connection is not Open, no command runs and the empty table is returned
                // without any log entry.
                if (connection.State == ConnectionState.Open)
                {
                    // The using block disposes the command when GetDataTable returns; the
                    // connection is left for the finally block.
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_GetServiceByFromCityToCity", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        // The argument named paraCM_CompanyID_BookedBY is sent under the key
                        // cm_CompanyID_BookedBY.
                        AddInParameter(sqlComd, "cm_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        // The key is spelled jm_JouneryStartDate here and in every other method in
                        // this file; it is passed as written, so changing the spelling in one
                        // place would send the date under a different name.
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(sqlComd, "cm_FromCityID", SqlDbType.Int, fromCityID);
                        AddInParameter(sqlComd, "cm_ToCityID", SqlDbType.Int, toCityID);
                        AddInParameter(sqlComd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlComd, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlComd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(sqlComd, "jm_JourneyCityTime", SqlDbType.VarChar, jm_JourneyCityTime);
                        AddInParameter(sqlComd, "isSubRoute", SqlDbType.Int, isSubRoute);
                        AddInParameter(sqlComd, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(sqlComd, "branchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(sqlComd, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlComd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // GetDataTable's result replaces the empty table; if it throws, the empty
                        // table stays as the return value.
                        table = GetDataTable(sqlComd);
                    }
                } 
            }
            catch (Exception e)
            {
                // The full exception text, stack trace included, is logged and then swallowed, so
                // the method still returns the table as it stood, normally the empty one.
                AppShared.SetErrorLog("Proc_ITS_GetServiceByFromCityToCity.ITS_Fetch => " + e.ToString());
            }
            finally
            {
                // Runs on success, on failure and on the not-Open path alike, so the connection
                // always reaches CloseConnection.
                CloseConnection(connection);
                connection = null;
                // Forces a full garbage collection after every call, whatever the outcome.
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns drop points from Proc_ITS_GetDropUpPoints for a route and timing on a date.
        /// Unlike the pickup query, it takes no city pair; the starting point is the integer
        /// paraJM_JourneyFrom, sent under the key jm_JourneyFrom. Its argument order (route,
        /// rt_Time, journey-from, start time) differs from the memo methods below, so positional
        /// calls must follow each signature on its own.
        /// </summary>
        public static DataTable FetchCityDropUp(int cm_CompanyID, int cm_CompanyID_BookedBY, string fromDate, int rm_RouteID, int rt_Time, int paraJM_JourneyFrom, string jm_JourneyStartTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();

                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_GetDropUpPoints", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(sqlComd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(sqlComd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlComd, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlComd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(sqlComd, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        // Attached after bam_ArrangementID, although the signature lists it before
                        // jm_JourneyStartTime.
                        AddInParameter(sqlComd, "jm_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(sqlComd, "branchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(sqlComd, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlComd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        table = GetDataTable(sqlComd);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("Proc_ITS_GetDropUpPoints.ITS_Fetch => " + e.ToString());
            }
            finally
            {
                CloseConnection(connection);
                connection = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Sends the same stored procedure the same fourteen parameters, in the same order, as
        /// FetchCityPickUp, so identical arguments produce an identical database call. A change to
        /// the procedure's inputs has to be made in both parameter lists.
        /// </summary>
        public static DataTable GetSubRouteWiseCollection(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_GetServiceByFromCityToCity", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(sqlComd, "cm_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(sqlComd, "cm_FromCityID", SqlDbType.Int, fromCityID);
                        AddInParameter(sqlComd, "cm_ToCityID", SqlDbType.Int, toCityID);
                        AddInParameter(sqlComd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlComd, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlComd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(sqlComd, "jm_JourneyCityTime", SqlDbType.VarChar, jm_JourneyCityTime);
                        AddInParameter(sqlComd, "isSubRoute", SqlDbType.Int, isSubRoute);
                        AddInParameter(sqlComd, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(sqlComd, "branchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(sqlComd, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlComd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        table = GetDataTable(sqlComd);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("Proc_ITS_GetServiceByFromCityToCity.ITS_Fetch => " + e.ToString());
            }
            finally
            {
                CloseConnection(connection);
                connection = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns refund rows from Proc_ITS_FetchRefundDataByCounter for one branch user on one
        /// date. The signature takes the date first and the company last, while the command adds
        /// the company first, so positional callers must follow the signature and not the parameter
        /// list below.
        /// </summary>
        public static DataTable GetBranchUserWiseRefundData(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        {
            DataTable table = new DataTable();
            SqlConnection connection = new SqlConnection();
            try 
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_FetchRefundDataByCounter", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, jm_JouneryStartDate);
                        AddInParameter(sqlComd, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        // bm_BranchID is attached last, although it is the second argument.
                        AddInParameter(sqlComd, "bm_BranchID", SqlDbType.Int, bm_BranchID);

                        table = GetDataTable(sqlComd);
                    }
                }
            }
            catch (Exception e)
            {
                // The label names both the procedure and this method, so entries from here can be
                // told apart in the error log.
                AppShared.SetErrorLog("Proc_ITS_FetchRefundDataByCounter.GetBranchUserWiseRefundData => " + e.ToString());
            }
            finally
            {
                CloseConnection(connection);
                connection = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns memo rows from Proc_ITS_FetchTimeBranchWiseMemoData for one branch, route and
        /// departure on a date. It takes bm_BranchID instead of branchCityID. Its user filter is
        /// sent under the upper-case key BM_BranchUserID, not the bum_BranchUserID key the other
        /// methods use.
        /// </summary>
        public static DataTable GetTimeBranchWiseMemoData(int cm_CompanyId, int cm_CompanyID_BookedBY, int bm_BranchID, string jm_JourneyStartDate, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, int bam_ArrangementID, int paraJM_JourneyFrom, int BM_BranchUserID, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();

                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_FetchTimeBranchWiseMemoData", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyId);
                        AddInParameter(sqlComd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(sqlComd, "bm_BranchID", SqlDbType.Int, bm_BranchID);
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(sqlComd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlComd, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlComd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(sqlComd, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        // The integer journey-from value goes under the key jm_JourneyFrom, the
                        // same key FetchCityDropUp uses.
                        AddInParameter(sqlComd, "jm_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(sqlComd, "BM_BranchUserID", SqlDbType.Int, BM_BranchUserID);
                        AddInParameter(sqlComd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        table = GetDataTable(sqlComd);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("Proc_ITS_FetchTimeBranchWiseMemoData => " + e.ToString());
            }
            finally
            {
                CloseConnection(connection);
                connection = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns memo rows across branches from Proc_ITS_FetchTimeWiseAllBranchMemo, filtered by
        /// branchCityID and bum_BranchUserID instead of a single branch ID. Its arguments put
        /// jm_JourneyStartTime right after the date, before route and rt_Time. Both memo methods
        /// take eleven arguments, but they are not interchangeable by position.
        /// </summary>
        public static DataTable GetTimeWiseAllBranchMemo(int cm_CompanyId, int cm_CompanyID_BookedBY, string jm_JourneyStartDate, string jm_JourneyStartTime, int rm_RouteID, int rt_Time, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int paraJM_JourneyFrom, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();

                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlComd = new SqlCommand("Proc_ITS_FetchTimeWiseAllBranchMemo", connection))
                    {
                        AddInParameter(sqlComd, "cm_CompanyID", SqlDbType.Int, cm_CompanyId);
                        AddInParameter(sqlComd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(sqlComd, "jm_JouneryStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(sqlComd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(sqlComd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlComd, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlComd, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        // jm_JourneyFrom is attached before branchCityID and bum_BranchUserID,
                        // although the signature lists it after them.
                        AddInParameter(sqlComd, "jm_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(sqlComd, "branchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(sqlComd, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlComd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        table = GetDataTable(sqlComd);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("Proc_ITS_FetchTimeBranchWiseMemoData => " + e.ToString());
            }
            finally
            {
                CloseConnection(connection);
                connection = null;
                GC.Collect();
            }
            // An empty table here can also mean the connection was not Open or the call threw, so
            // an empty result alone does not show that the date had no memos.
            return table;
        }
    }
}
