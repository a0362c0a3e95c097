/*
 * Runs a set of reporting stored procedures and returns each result as a DataTable, one static
 * method per report on the shared ITSDatabase partial class. Each call opens its own connection
 * with GetConnection, adds named inputs with AddInParameter, reads rows through GetDataTable, and
 * then closes and disposes the connection in a finally block, so no connection is kept between
 * calls. Exceptions are logged through AppShared.SetErrorLog and not rethrown, so a caller gets an
 * empty table both on failure and when the connection is not open. FetchRouteCheckList differs: it
 * reads its inputs from a dbParameters object and runs its procedure up to four times while
 * GetDataTable's out flag is true.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;

/**
 * this class has been segregate into 1 type as below-
 * 1.) Functions to call ADO.NET method in order to allow device to communicate with the server and fetch required data from database layer.
 * 
 * In this class, transacted data come into object dt (System.Data.DataTable DataType) which is returned by all functions (method)
 */

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Runs Fetch_PassengersByRouteReport_BS with company, booking company, route, time,
        /// journey from/to, start date, user and same-day flag, and returns the procedure's rows.
        /// The start date arrives as a string and is passed on unchanged, so its format must be one
        /// the procedure accepts; nothing here checks it.
        /// </summary>
        public static DataTable FetchPassengerBookingReport(int paraCM_CompanyID, int cm_CompanyID_BookedBY, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            // Created up front so the method returns an empty table rather than null when the
            // connection fails to open or an exception is thrown before GetDataTable assigns a
            // result.
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();

            try
            {
                // Replaces the unopened SqlConnection created above; that placeholder only gives
                // the finally block a non-null object to close if GetConnection throws.
                con = GetConnection();

                // If the connection did not open, no command runs and no log entry is written; the
                // caller simply receives the empty table.
                if (con.State == ConnectionState.Open)
                {

                    // The using block disposes the command before the connection is closed in
                    // finally.
                    using (SqlCommand cmd = new SqlCommand("Fetch_PassengersByRouteReport_BS", con))
                    {

                        // Parameter names must match the procedure's parameters as AddInParameter
                        // passes them on, so keep each name's spelling and '@' prefix exactly as
                        // written when editing.
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.NVarChar, paraCM_CompanyID);
                        AddInParameter(cmd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(cmd, "paraRM_RouteID", SqlDbType.NVarChar, paraRM_RouteID);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.NVarChar, paraJM_JourneyStartDate);
                        AddInParameter(cmd, "paraRT_Time", SqlDbType.NVarChar, paraRT_Time);
                        AddInParameter(cmd, "@paraUM_userID", SqlDbType.Int, paraUM_userID);
                        AddInParameter(cmd, "@paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmd, "@paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        dt = GetDataTable(cmd);

                    }
                }

            }

            catch (Exception ex)
            {
                // The method name is prefixed to the full exception text so log entries can be
                // traced to the report that failed; the exception is not rethrown.
                AppShared.SetErrorLog("FetchPassengerBookingReport:" + ex.ToString());
            }
            finally
            {
                // Runs on success, failure and the not-open case alike, so the connection is
                // released on every path; GC.Collect then forces a full collection after every
                // call.
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Takes the same arguments and sends the same parameters with the same types as
        /// FetchPassengerBookingReport, but calls FETCH_SEAT_NUMBER_WISE_REPORT_BS; the two methods
        /// are separate copies, so a parameter change made to one does not carry over to the other.
        /// </summary>
        public static DataTable FetchSEAT_NUMBER_WISEReport(int paraCM_CompanyID, int cm_CompanyID_BookedBY, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();

            try
            {
                con = GetConnection();

                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("FETCH_SEAT_NUMBER_WISE_REPORT_BS", con))
                    {

                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.NVarChar, paraCM_CompanyID);
                        AddInParameter(cmd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(cmd, "paraRM_RouteID", SqlDbType.NVarChar, paraRM_RouteID);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.NVarChar, paraJM_JourneyStartDate);
                        AddInParameter(cmd, "paraRT_Time", SqlDbType.NVarChar, paraRT_Time);
                        AddInParameter(cmd, "@paraUM_userID", SqlDbType.Int, paraUM_userID);
                        AddInParameter(cmd, "@paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmd, "@paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        dt = GetDataTable(cmd);

                    }
                }

            }

            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchPassengerBookingReport:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Calls Fetch_PassengerBooking_SubReport_ProcOutput_BS with eleven inputs, adding
        /// paraCheckListFor and branch and branch-user IDs to the route, time and date filters; all
        /// values except the date are sent as Int.
        /// </summary>
        public static DataTable FetchPassengerBooking_SubReport(int cm_CompanyID, int cm_CompanyID_BookedBY, int JM_JourneyFROM, int JM_JourneyTo,
            int rm_RouteID, int rt_Time, string jm_JourneyStartDate, int paraCheckListFor,
            int paraBM_BranchID, int paraBM_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();

            try
            {
                con = GetConnection();

                if (con.State == ConnectionState.Open)
                {

                    using (SqlCommand cmd = new SqlCommand("Fetch_PassengerBooking_SubReport_ProcOutput_BS", con))
                    {

                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        // Convert.ToInt32 on an int returns the same value, so these conversions
                        // do not change what is sent.
                        AddInParameter(cmd, "@paraJM_JourneyFROM", SqlDbType.Int, Convert.ToInt32(JM_JourneyFROM));
                        AddInParameter(cmd, "@paraJM_JourneyTo", SqlDbType.Int, Convert.ToInt32(JM_JourneyTo));
                        AddInParameter(cmd, "@paraRM_RouteID", SqlDbType.Int, Convert.ToInt32(rm_RouteID));
                        // The journey date is sent as VarChar here, while the other methods send
                        // their date strings as NVarChar.
                        AddInParameter(cmd, "@paraJM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(cmd, "@paraRT_Time", SqlDbType.Int, Convert.ToInt32(rt_Time));
                        AddInParameter(cmd, "@paraCheckListFor", SqlDbType.Int, paraCheckListFor);
                        AddInParameter(cmd, "@paraBM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmd, "@paraBM_BranchUserID", SqlDbType.Int, paraBM_BranchUserID);
                        AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        dt = GetDataTable(cmd);

                    }
                }

            }

            catch (Exception ex)
            {
                // Failures are logged and swallowed, so the caller gets the empty table from the
                // start of the method.
                AppShared.SetErrorLog("FetchPassengerBooking_SubReport:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Calls Fetch_BranchUserWiseCollectionData_ProcOutput_BS for one date, branch, branch user
        /// and company, returning the collection rows from that procedure.
        /// </summary>
        public static DataTable GetBranchUserWiseCollectionData_RP(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();

                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("Fetch_BranchUserWiseCollectionData_ProcOutput_BS", con))
                    {

                        AddInParameter(cmd, "@paraCM_CompanyID", SqlDbType.Int, Convert.ToInt32(cm_CompanyID));
                        // The parameter name is spelled @JM_JouneyStartDate; it has to match the
                        // procedure's declared name, so keep it as written.
                        AddInParameter(cmd, "@JM_JouneyStartDate", SqlDbType.NVarChar, jm_JouneryStartDate);
                        AddInParameter(cmd, "@paraBUM_BranchUserID", SqlDbType.Int, Convert.ToInt32(bum_BranchUserID));
                        AddInParameter(cmd, "@paraBM_BranchID", SqlDbType.Int, Convert.ToInt32(bm_BranchID));

                        dt = GetDataTable(cmd);

                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetBranchUserWiseCollectionData_RP:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Calls Fetch_RouteDepartureReport_ProcOutput_BS. The order of the method's arguments
        /// (branch, branch user, date, company, ...) differs from the order the parameters are
        /// added below, so match values by name rather than by position when editing.
        /// </summary>
        public static DataTable GetRouteDepartureReport(int paraBM_BranchID,
            int paraBUM_BranchUserID, string paraJM_JouneryStartDate,
            int paraCM_CompanyID, int paraCM_CompanyID_BookedBY, int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();

            try
            {
                con = GetConnection();

                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("Fetch_RouteDepartureReport_ProcOutput_BS", con))
                    {

                        AddInParameter(cmd, "@paraJM_JouneyStartDate", SqlDbType.NVarChar, paraJM_JouneryStartDate);

                        AddInParameter(cmd, "@paraCM_CompanyID", SqlDbType.Int, Convert.ToInt32(paraCM_CompanyID));

                        AddInParameter(cmd, "cm_CompanyID_BookedBY", SqlDbType.Int, Convert.ToInt32(paraCM_CompanyID_BookedBY));
                        AddInParameter(cmd, "@paraRM_RouteID", SqlDbType.Int, Convert.ToInt32(paraRM_RouteID));
                        AddInParameter(cmd, "@paraRT_Time", SqlDbType.Int, Convert.ToInt32(paraRT_Time));
                        AddInParameter(cmd, "@paraJM_JourneyFrom", SqlDbType.NVarChar, paraJM_JourneyFrom);
                        AddInParameter(cmd, "@paraJM_JourneyTo", SqlDbType.NVarChar, paraJM_JourneyTo);
                        AddInParameter(cmd, "@paraBUM_BranchUserID", SqlDbType.Int, Convert.ToInt32(paraBUM_BranchUserID));
                        AddInParameter(cmd, "@paraBM_BranchID", SqlDbType.NVarChar, paraBM_BranchID);
                        AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        dt = GetDataTable(cmd);
                    }

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetRouteDepartureReport:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        public static DataTable FetchRouteTimeWiseMEMO(int cm_CompanyID, int cm_CompanyID_Bookedby, int rm_RouteID,
        int rt_Time, string journeyDate, int BM_BranchUserID, int JM_JourneyFrom, int JM_JourneyTo, int PSI_IsSameDay)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();

            try
            {
                con = GetConnection();

                if (con.State == ConnectionState.Open)
                {

                    using (SqlCommand cmd = new SqlCommand("Fetch_RouteTimeWiseMEMO_ProcOutput_BS", con))
                    {

                        AddInParameter(cmd, "@paraCM_CompanyID", SqlDbType.NVarChar, cm_CompanyID);

                        AddInParameter(cmd, "@cm_CompanyID_BookedBY", SqlDbType.NVarChar, cm_CompanyID_Bookedby);
                        AddInParameter(cmd, "@paraRM_RouteID", SqlDbType.NVarChar, rm_RouteID);
                        AddInParameter(cmd, "@paraRT_Time", SqlDbType.NVarChar, rt_Time);
                        AddInParameter(cmd, "@paraJM_JouneyStartDate", SqlDbType.NVarChar, journeyDate);
                        // This is the only value in this method sent as Int apart from the
                        // same-day flag; the other IDs are added with NVarChar.
                        AddInParameter(cmd, "@paraBUM_BranchUserID", SqlDbType.Int, Convert.ToInt32(BM_BranchUserID));
                        AddInParameter(cmd, "@paraJM_JourneyFrom", SqlDbType.NVarChar, JM_JourneyFrom);
                        AddInParameter(cmd, "@paraJM_JourneyTo", SqlDbType.NVarChar, JM_JourneyTo);
                        AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        dt = GetDataTable(cmd);

                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchRouteTimeWiseMEMO:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }
        /// <summary>
        /// Runs Fetch_RouteCheckList_ProcOutput_BS with company, start date, start time, route and
        /// route-time values taken from the dbParameters object, repeating the call while
        /// GetDataTable's out flag reports true.
        /// </summary>
        public static DataTable FetchRouteCheckList(dbParameters OBJECTS)
        {
            // Counts calls made so far; it only grows on the repeat path, so it caps the number of
            // repeats rather than counting failures.
            int attempt = 1;
            DataTable dt;

            while (true)
            {
                // A fresh table and connection are made on every pass, so a pass whose connection
                // fails to open returns an empty table, not rows from an earlier pass.
                dt = new DataTable();
                SqlConnection con = new SqlConnection();
                bool NoDeadLock = true;

                try
                {
                    con = GetConnection();

                    if (con.State == ConnectionState.Open)
                    {

                        using (SqlCommand cmd = new SqlCommand("Fetch_RouteCheckList_ProcOutput_BS", con))
                        {

                            // Unlike the other methods, no SqlDbType is given here, so each
                            // parameter's type is left to this AddInParameter overload.
                            AddInParameter(cmd, "@paraCM_CompanyID", OBJECTS.CM_CompanyID);

                            AddInParameter(cmd, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(cmd, "JM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                            AddInParameter(cmd, "@paraRM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(cmd, "@paraRT_RouteTimeID", OBJECTS.RT_RouteTimeID);

                            // The out flag is true when a deadlock (or lost connection) was detected. Other
                            // failures surface as exceptions or an empty table.
                            dt = GetDataTable(cmd, out NoDeadLock);
                            // Traced: attempt starts at 1; a true flag moves it to 2, 3 and then
                            // 4, and the fourth call is returned even if its flag is true, since 4
                            // <= 3 fails. A false flag goes straight to break after one call.
                            if (NoDeadLock && attempt <= 3)
                            {
                                attempt += 1;
                                // The continue leaves the using block and the finally block first,
                                // so the command is disposed and the connection closed before the
                                // next pass opens a new one.
                                continue;
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception is logged and ends the loop through the break below; exceptions
                    // are not retried, and the table is whatever was assigned before the throw.
                    AppShared.SetErrorLog("FetchRouteCheckList:" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(con);
                    con = null;
                    GC.Collect();
                }
                // Reached after any pass that does not take the continue path, including the
                // exception and not-open cases, so the loop always ends here.
                break;
            }
            return dt;
        }
    }
}
