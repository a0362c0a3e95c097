/*
 * Runs the route pick-up/drop chart, daily route memo, future booking graph, passenger booking
 * report and city and sub-route chart queries against SQL Server, and returns their rows as a
 * DataTable or DataSet. Every method takes the same path: it gets a connection from GetConnection,
 * builds a SqlCommand named after a database routine, binds typed inputs through AddInParameter,
 * and reads the result with GetDataTable or GetDataSet. Exceptions are logged through
 * AppShared.SetErrorLog and not rethrown, so callers get an empty result when the connection is
 * not open or the query fails. A finally block closes the connection and forces a garbage
 * collection on every call. Some inputs come from AppShared session values instead of arguments.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        #region "Report"
        /// <summary>
        /// Reads the pick-up/drop chart for one company, route, time and journey from/to pair on a
        /// given date. The arrangement id is not an argument: it is read from AppShared.Branch_Id
        /// at call time, so the same arguments can give different rows under a different branch.
        /// </summary>
        public static DataTable Report_RoutePickUpDropChart(int paraCM_CompanyID, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            // Created before the try so the method returns an empty table, never null, when the
            // connection is not open or the query throws.
            DataTable dt = new DataTable();
            // Replaced by GetConnection. If GetConnection throws, this placeholder is still what
            // finally passes to CloseConnection.
            SqlConnection objConn = new SqlConnection();

            try
            {
                objConn = GetConnection();
                // If the connection is not open, no command runs, nothing is logged, and the empty
                // table is returned.
                if (objConn.State == ConnectionState.Open)
                {
                    using (SqlCommand objCmd = new SqlCommand("Report_RoutePickUpDropChart", objConn))
                    {
                        AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(objCmd, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(objCmd, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        // The date goes to the database as text, not as a date type, so its format
                        // is whatever string the caller builds.
                        AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                        AddInParameter(objCmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(objCmd, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(objCmd, "paraUM_userID", SqlDbType.Int, paraUM_userID);
                        AddInParameter(objCmd, "paraBam_ArrangmentId", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(objCmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // dt is only replaced when GetDataTable returns, so an exception here
                        // leaves the empty table from the start of the method.
                        dt = GetDataTable(objCmd);
                    }
                }

            }
            catch (Exception ex)
            {
                // The full exception text, stack included, goes to the log and is swallowed, so
                // the caller cannot tell a failure from a query with no rows.
                AppShared.SetErrorLog("Report_RoutePickUpDropChart->Error Code 1" + ex.ToString());
            }
            finally
            {
                // Runs on success, on failure and in the not-open case alike. GC.Collect forces a
                // full collection on every report call.
                CloseConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Reads the daily route time-wise memo. Unlike Report_RoutePickUpDropChart, the user id
        /// and the booked-by company are not arguments but session values.
        /// </summary>
        public static DataTable Report_DailyRouteTimeWiseMemo(string paraJM_JourneyStartDate, int paraCM_CompanyID, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, int PSI_IsSameDay)
        {

            DataTable dt = new DataTable();
            SqlConnection objConn = new SqlConnection();

            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    using (SqlCommand objCmd = new SqlCommand("Report_DailyRouteTimeWiseMemo", objConn))
                    {
                        AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                        AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(objCmd, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(objCmd, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(objCmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(objCmd, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        // The user id comes from AppShared.Branch_User_Id, and the booked-by
                        // company on the next line comes from AppShared.Company_Id_Session.
                        AddInParameter(objCmd, "paraUM_userID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(objCmd, "paraCM_CompanyID_BookedBY", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(objCmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = GetDataTable(objCmd);
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Report_RoutePickUpDropChart->Error Code 1" + ex.ToString());
            }
            finally
            {
                CloseConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Reads the future booking graph for a date, a company and a journey from/to pair. Only
        /// those four values are bound to the command.
        /// </summary>
        public static DataTable Report_GetFutureBookingGraph(string paraJM_JourneyStartDate, int paraCM_CompanyID, int paraJM_JourneyFrom, int paraJM_JourneyTo,int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection objConn = new SqlConnection();

            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    using (SqlCommand objCmd = new SqlCommand("Report_GetFutureBookingGraph", objConn))
                    {
                        AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                        AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(objCmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(objCmd, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        dt = GetDataTable(objCmd);
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Report_GetFutureBookingGraph Error Code 1->" + ex.ToString());
            }
            finally
            {
                CloseConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return dt;
        }


        /// <summary>
        /// Reads the passenger booking report into a DataSet. The command name comes from
        /// AppShared.DB_FetchPassengerBookingReport173, not a literal, and the fetch can be tried a
        /// second time when GetDataSet signals a cause that a retry may clear.
        /// </summary>
        public static DataSet FetchPassengerBookingReport173(int paraCM_CompanyID, int cm_CompanyID_BookedBY, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            // Retry budget. It allows exactly one extra attempt because the check below raises it
            // past its limit the first time it fires.
            int retryCount = 4;
            DataSet ds;

            while (true)
            {
                // Each pass starts with a new DataSet and connection, so nothing from a failed
                // attempt carries over.
                ds = new DataSet();
                SqlConnection objConn = new SqlConnection();
                bool _isSuccess = false;

                try
                {
                    objConn = GetConnection();
                    if (objConn.State == ConnectionState.Open)
                    {
                        using (SqlCommand objCmd = new SqlCommand(AppShared.DB_FetchPassengerBookingReport173, objConn))
                        {
                            AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                            AddInParameter(objCmd, "paraCM_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                            AddInParameter(objCmd, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                            AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                            AddInParameter(objCmd, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                            AddInParameter(objCmd, "paraUM_userID", SqlDbType.Int, paraUM_userID);
                            AddInParameter(objCmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                            AddInParameter(objCmd, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                            AddInParameter(objCmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                            // The out flag is true when the fetch failed for a cause another try may
                            // clear (GetDataSet); exceptions thrown here still fall to the catch below.
                            ds = GetDataSet(objCmd, out _isSuccess);
                            if (_isSuccess)
                            {
                                // Trace: on the first pass retryCount is 4, so a set flag raises
                                // it to 7 and the loop goes round again. On the second pass 7 is
                                // greater than 4, so control falls through to break and that
                                // second DataSet is returned whatever the flag says. That makes
                                // two attempts at most.
                                if (retryCount <= 4)
                                {
                                    retryCount = retryCount + 3;
                                    // continue inside try still runs finally, so the first
                                    // connection is closed before the second pass opens a new one.
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception is logged but not retried: control runs finally and then
                    // reaches break.
                    AppShared.SetErrorLog("FetchPassengerBookingReport173 Error Code 1->" + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConn);
                    objConn = null;
                    GC.Collect();
                }
                // Reached after a usable fetch, after the second attempt, when the connection is
                // not open, or after an exception.
                break;
            }
            // Returns the DataSet from the last pass. It is empty if the connection was not open
            // or GetDataSet threw.
            return ds;
        }

        /// <summary>
        /// Reads the chart detail for a from/to city pair on a route and time. Unlike
        /// Report_RoutePickUpDropChart, the arrangement, branch city and branch user ids all come
        /// from the caller.
        /// </summary>
        public static DataTable FetchCityPickUpDropWiseChartDetail(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection objConn = new SqlConnection();

            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    using (SqlCommand objCmd = new SqlCommand("FetchCityPickUpDropWiseChartDetail", objConn))
                    {
                        AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(objCmd, "paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(objCmd, "fromCityID", SqlDbType.Int, fromCityID);
                        AddInParameter(objCmd, "toCityID", SqlDbType.Int, toCityID);
                        AddInParameter(objCmd, "paraRM_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(objCmd, "paraRT_Time", SqlDbType.Int, rt_Time);
                        // The start time and the city time are sent as text, in whatever format
                        // the caller passes.
                        AddInParameter(objCmd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(objCmd, "jm_JourneyCityTime", SqlDbType.VarChar, jm_JourneyCityTime);
                        // The sub-route flag is passed through unchanged as an int.
                        AddInParameter(objCmd, "isSubRoute", SqlDbType.Int, isSubRoute);
                        AddInParameter(objCmd, "paraBam_ArrangmentId", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(objCmd, "paraCD_CityID", SqlDbType.Int, branchCityID);
                        AddInParameter(objCmd, "paraUM_userID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(objCmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dt = GetDataTable(objCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // The log prefix has no separator, so the exception text follows it directly.
                AppShared.SetErrorLog("DB_FetchCityPickUpDropWiseChartDetail" + ex.ToString());
            }
            finally
            {
                CloseConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Reads the sub-route drop chart. It has the same shape as
        /// FetchCityPickUpDropWiseChartDetail, but uses a single journey-from id and has no to
        /// city, no city time and no sub-route flag.
        /// </summary>
        public static DataTable SubDropUpWiseChart(int cm_CompanyID, int cm_CompanyID_BookedBY, string fromDate, int rm_RouteID, int rt_Time, int paraJM_JourneyFrom, string jm_JourneyStartTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection objConn = new SqlConnection();

            try
            {
                objConn = GetConnection();
                if (objConn.State == ConnectionState.Open)
                {
                    using (SqlCommand objCmd = new SqlCommand("SubDropUpWiseChart", objConn))
                    {
                        AddInParameter(objCmd, "paraCM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(objCmd, "paraCM_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(objCmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(objCmd, "paraRM_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(objCmd, "paraRT_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(objCmd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(objCmd, "paraBam_ArrangmentId", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(objCmd, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(objCmd, "paraCD_CityID", SqlDbType.Int, branchCityID);
                        AddInParameter(objCmd, "paraUM_userID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(objCmd, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // As in the other DataTable methods, an exception or a closed connection
                        // leaves dt as the empty table created at the start.
                        dt = GetDataTable(objCmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SubDropUpWiseChart Error Code 1->" + ex.ToString());
            }
            finally
            {
                // Closes the connection and forces a collection on every path, as in the other
                // methods.
                CloseConnection(objConn);
                objConn = null;
                GC.Collect();
            }

            return dt;
        }

        #endregion
    }
}
