/*
 * Runs report stored procedures for sub-route ticket counts, pickup inquiries, passenger details,
 * commission, bus income, city seat charts and amenities, and returns their rows as a DataTable or
 * DataSet. Each method follows the same path: it gets a connection from GetConnection, runs the
 * procedure only when that connection reports Open, binds every argument through AddInParameter,
 * and reads results with GetDataTable or GetDataSet. Exceptions are not rethrown. They are written
 * to AppShared.SetErrorLog, and the method returns the result object it holds, which is the empty
 * one created up front unless the read completed. The finally block hands the connection to
 * CloseConnection and forces a garbage collection. Only the pickup inquiry repeats its call,
 * looping while GetDataSet signals a timeout retry.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Unlike the route-level reports below, this one takes no route or time. It filters by
        /// company, booking company, date string, branch city and branch user.
        /// </summary>
        public static DataTable FetchSubRouteWiseTicketCount(int cm_CompanyID, int cm_CompanyID_Bookedby, string jm_JourneyStartDate, int branchCityID, int bum_BranchUserID)
        {
            // Created up front so a caller gets an empty table rather than null when the
            // connection is not open or the call throws before dt is reassigned.
            DataTable dt = new DataTable();
            // Placeholder so the finally block has a non-null object to pass to CloseConnection if
            // GetConnection throws.
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                // If GetConnection returns a connection that is not open, nothing runs and nothing
                // is logged, so the empty table from above is returned.
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_SubRouteWiseTicketCount", sqlConnection))
                    {
                        // Company ids and the branch user id are declared SmallInt, whose range is
                        // -32768 to 32767, even though the C# arguments are int.
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID", SqlDbType.SmallInt, cm_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID_Bookedby", SqlDbType.SmallInt, cm_CompanyID_Bookedby);
                        // The date travels as VarChar exactly as the caller formatted it. Nothing
                        // here parses or checks it, so the procedure decides how to read it.
                        ITSDatabase.AddInParameter(sqlcmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(sqlcmd, "branchCityID", SqlDbType.SmallInt, branchCityID);
                        ITSDatabase.AddInParameter(sqlcmd, "bum_BranchUserID", SqlDbType.SmallInt, bum_BranchUserID);
                        dt = ITSDatabase.GetDataTable(sqlcmd);

                    }
                }
            }
            catch (Exception sqlEx)
            {
                // Errors are logged and swallowed. A call that throws before dt is reassigned
                // returns the same empty table as a call on a connection that was not open.
                AppShared.SetErrorLog("Fetch ITS_sproc_SubRouteWiseTicketCount" + sqlEx.ToString());
            }
            finally
            {
                 // Runs on the success, failure and not-open paths alike, so every connection
                 // object held here is passed to CloseConnection once per call.
                 CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;


        }
        /// <summary>
        /// Returns a DataSet rather than a table, so the procedure's result can hold several
        /// tables. This is the only method here that retries.
        /// </summary>
        public static DataSet FetchPickupWiseInquiry(string JM_JourneyStartDate, int CM_CompanyID, int RM_RouteID, int RT_Time, int JM_JourneyFrom, int JM_JourneyTo, int UM_UserID, int JM_BookedBy_CM_CompanyID, int PSI_IsSameDay)
        {
            // Declared outside the loop so that the value from the last pass is what gets
            // returned.
            DataSet dt;
            while (true)
            {
                // Reset on each pass. If a later attempt fails before GetDataSet returns, the
                // caller gets an empty set instead of an earlier attempt's result.
                dt = new DataSet();
                SqlConnection sqlConnection = new SqlConnection();
                // Starts true, but it only matters after GetDataSet overwrites it. If the
                // connection is not open or an exception is caught, control reaches the break and
                // no retry happens.
                bool isTimeOutRetry = true;
                try
                {
                    sqlConnection = GetConnection();
                    if (sqlConnection.State == ConnectionState.Open)
                    {

                        using (SqlCommand cmd = new SqlCommand("ITS_sproc_PickupWiseInquiry", sqlConnection))
                        {
                            ITSDatabase.AddInParameter(cmd, "JM_JourneyStartDate", SqlDbType.VarChar, JM_JourneyStartDate);
                            ITSDatabase.AddInParameter(cmd, "CM_CompanyID", SqlDbType.SmallInt, CM_CompanyID);
                            ITSDatabase.AddInParameter(cmd, "RM_RouteID", SqlDbType.Int, RM_RouteID);
                            ITSDatabase.AddInParameter(cmd, "RT_Time", SqlDbType.SmallInt, RT_Time);
                            // JourneyFrom and JourneyTo in the same call are both sent as Int.
                            ITSDatabase.AddInParameter(cmd, "JM_JourneyFrom", SqlDbType.Int, JM_JourneyFrom);
                            ITSDatabase.AddInParameter(cmd, "JM_JourneyTo", SqlDbType.Int, JM_JourneyTo);
                            ITSDatabase.AddInParameter(cmd, "UM_UserID", SqlDbType.SmallInt, UM_UserID);
                            ITSDatabase.AddInParameter(cmd, "JM_BookedBy_CM_CompanyID", SqlDbType.SmallInt, JM_BookedBy_CM_CompanyID);
                            ITSDatabase.AddInParameter(cmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                            dt = GetDataSet(cmd,out isTimeOutRetry);
                            // continue leaves the try, so the finally block closes this connection
                            // and collects before the next pass gets a fresh one. The loop repeats
                            // for as long as GetDataSet sets the flag, with no count or delay
                            // applied here.
                            if (isTimeOutRetry)
                                continue;
                        }
                    }
                }
                catch (Exception sqlEx)
                {
                    AppShared.SetErrorLog("Fetch ITS_sproc_PickupWiseInquiry" + sqlEx.ToString());
                }
                finally
                {
                    CloseConnection(sqlConnection);
                    sqlConnection = null;
                    System.GC.Collect();
                }
                // Reached after a read that did not ask for a retry, after a logged exception, or
                // when the connection was not open.
                break;
            }
            return dt;
        }
        /// <summary>
        /// Passenger details for one route, time and date, filtered by from and to points, user and
        /// the same-day flag. Unlike the pickup inquiry, no booking company is passed.
        /// </summary>
        public static DataTable FetchMainRouteWisePassengerDetails(string jm_JourneyStartDate, int cm_CompanyID, int rm_RouteID, int rt_Time, int JM_JourneyFROM, int JM_JourneyTo, int UM_UserID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_MainRouteWisePassengerDetails", sqlConnection))
                    {
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID", SqlDbType.SmallInt, cm_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(sqlcmd, "rt_Time", SqlDbType.SmallInt, rt_Time);
                        ITSDatabase.AddInParameter(sqlcmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        // Here the from and to points are SmallInt, while the pickup inquiry and
                        // the amenities list send the same kind of values as Int.
                        ITSDatabase.AddInParameter(sqlcmd, "JM_JourneyFROM", SqlDbType.SmallInt, JM_JourneyFROM);
                        ITSDatabase.AddInParameter(sqlcmd, "JM_JourneyTo", SqlDbType.SmallInt, JM_JourneyTo);
                        ITSDatabase.AddInParameter(sqlcmd, "UM_UserID", SqlDbType.SmallInt, UM_UserID);
                        // PSI_IsSameDay is an int in every method here and is sent unchanged. The
                        // procedure decides what its values mean.
                        ITSDatabase.AddInParameter(sqlcmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = ITSDatabase.GetDataTable(sqlcmd);

                    }
                }
            }
            catch (Exception sqlEx)
            {
                AppShared.SetErrorLog("Fetch ITS_sproc_MainRouteWisePassengerDetails" + sqlEx.ToString());
            }
            finally
            {
                CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;


        }
        /// <summary>
        /// Runs ITS_sproc_BusWiseCommission, so the returned columns are whatever that procedure
        /// produces, regardless of the method name.
        /// </summary>
        public static DataTable FetchRouteTimeBookingMemo(string jm_JourneyStartDate, int cm_CompanyID, int rm_RouteID, int rt_Time, int BM_BranchUserID, int JM_JourneyFROM, int JM_JourneyTo, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_BusWiseCommission", sqlConnection))
                    {
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID", SqlDbType.SmallInt, cm_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(sqlcmd, "rt_Time", SqlDbType.SmallInt, rt_Time);
                        ITSDatabase.AddInParameter(sqlcmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        // The user goes in as BM_BranchUserID, the name this procedure receives,
                        // rather than the UM_UserID used by the passenger and pickup methods.
                        ITSDatabase.AddInParameter(sqlcmd, "BM_BranchUserID", SqlDbType.SmallInt, BM_BranchUserID);
                        ITSDatabase.AddInParameter(sqlcmd, "JM_JourneyFROM", SqlDbType.SmallInt, JM_JourneyFROM);
                        ITSDatabase.AddInParameter(sqlcmd, "JM_JourneyTo", SqlDbType.SmallInt, JM_JourneyTo);
                        ITSDatabase.AddInParameter(sqlcmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = ITSDatabase.GetDataTable(sqlcmd);

                    }
                }
            }
            catch (Exception sqlEx)
            {
                AppShared.SetErrorLog("Fetch ITS_sproc_BusWiseCommission" + sqlEx.ToString());
            }
            finally
            {
                 CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Takes the smallest filter set of the route reports: no from and to points and no
        /// same-day flag.
        /// </summary>
        public static DataTable FetchBusIncomeReceipt(string jm_JourneyStartDate, int cm_CompanyID, int rm_RouteID, int rt_Time, int BM_BranchUserID)
        {
            DataTable dt = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_BusIncomeReceipt", sqlConnection))
                    {
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID", SqlDbType.SmallInt, cm_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(sqlcmd, "rt_Time", SqlDbType.SmallInt, rt_Time);
                        ITSDatabase.AddInParameter(sqlcmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(sqlcmd, "BM_BranchUserID", SqlDbType.SmallInt, BM_BranchUserID);
                        dt = ITSDatabase.GetDataTable(sqlcmd);
                    }
                }
            }
            catch (Exception sqlEx)
            {
                AppShared.SetErrorLog("Fetch ITS_sproc_BusIncomeReceipt" + sqlEx.ToString());
            }
            finally
            {
                 CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Besides its arguments, this reads AppShared.Branch_CityId and
        /// AppShared.Company_Id_Session at call time, so its result depends on that shared state
        /// being set before the call.
        /// </summary>
        public static DataTable FetchCityWiseSeatChartReport(int RM_CompanyID, int RM_RouteID, int RT_RouteTime, int FromCityiD, string jm_JourneyStartDate, int BM_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_CityWiseSeatChartReport", sqlConnection))
                    {
                        ITSDatabase.AddInParameter(sqlcmd, "RM_CompanyID", SqlDbType.SmallInt, RM_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "RM_RouteID", SqlDbType.Int, RM_RouteID);
                        ITSDatabase.AddInParameter(sqlcmd, "RT_RouteTime", SqlDbType.SmallInt, RT_RouteTime);
                        ITSDatabase.AddInParameter(sqlcmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(sqlcmd, "FromCityiD", SqlDbType.SmallInt, FromCityiD);
                        // These two values come from shared static state rather than parameters,
                        // and both are sent as SmallInt.
                        ITSDatabase.AddInParameter(sqlcmd, "Branch_CityId", SqlDbType.SmallInt, AppShared.Branch_CityId);
                        ITSDatabase.AddInParameter(sqlcmd, "Company_Id_Session", SqlDbType.SmallInt, AppShared.Company_Id_Session);
                        ITSDatabase.AddInParameter(sqlcmd, "BM_BranchUserID", SqlDbType.SmallInt, BM_BranchUserID);
                        ITSDatabase.AddInParameter(sqlcmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = ITSDatabase.GetDataTable(sqlcmd);

                    }
                }
            }
            catch (Exception sqlEx)
            {
                AppShared.SetErrorLog("Fetch ITS_sproc_BusIncomeReceipt" + sqlEx.ToString());
            }
            finally
            {
                 CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// The para-prefixed argument names are passed to the procedure with the prefix kept, so
        /// they must match the procedure's parameter names as written.
        /// </summary>
        public static DataTable FetchPNRWiseAmenitiesList(int paraCM_CompanyID, int cm_CompanyID_BookedBY, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlcmd = new SqlCommand("ITS_sproc_PNRWiseAmenitiesList", sqlConnection))
                    {
                        ITSDatabase.AddInParameter(sqlcmd, "paraCM_CompanyID", SqlDbType.SmallInt, paraCM_CompanyID);
                        ITSDatabase.AddInParameter(sqlcmd, "cm_CompanyID_BookedBY", SqlDbType.SmallInt, cm_CompanyID_BookedBY);
                        ITSDatabase.AddInParameter(sqlcmd, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        ITSDatabase.AddInParameter(sqlcmd, "paraRT_Time", SqlDbType.SmallInt, paraRT_Time);
                        ITSDatabase.AddInParameter(sqlcmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                        // The user id is sent as Int here, while the other methods send user ids
                        // as SmallInt.
                        ITSDatabase.AddInParameter(sqlcmd, "paraUM_userID", SqlDbType.Int, paraUM_userID);
                        ITSDatabase.AddInParameter(sqlcmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        ITSDatabase.AddInParameter(sqlcmd, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        ITSDatabase.AddInParameter(sqlcmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = ITSDatabase.GetDataTable(sqlcmd);
                    }
                }
            }
            catch (Exception sqlEx)
            {
                AppShared.SetErrorLog("Fetch ITS_sproc_PNRWiseAmenitiesList" + sqlEx.ToString());
            }
            finally
            {
                CloseConnection(sqlConnection);
                sqlConnection = null;
                System.GC.Collect();
            }
            return dt;
        }



    }
}
