/*
 * Fetches report rows for a Windows Forms client as DataTables. Every method follows the same
 * path: it obtains a connection from GetConnection and, only if that connection is open, builds a
 * SqlCommand whose text is a fixed database routine name. It then binds the caller's values
 * through AddInParameter and hands the command to GetDataTable. No state is shared between the
 * methods beyond those helpers, so they can be called in any order. Each method logs and swallows
 * its own exceptions, and always clears the connection pool, disposes the connection and forces a
 * garbage collection before returning.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Web;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        #region public static DataTable GetAllDayMemo(int cm_CompanyId, int cm_CompanyId_BookedBy, string jm_JourneyStartDate, int bm_BranchID, int BM_BranchUserID)
        /// <summary>
        /// Returns the all-day memo rows for one company, booking company, journey date, branch and
        /// branch user. The result comes from the command text RptGetAllDayMemo.
        /// </summary>
        public static DataTable GetAllDayMemo(int cm_CompanyId, int cm_CompanyId_BookedBy, string jm_JourneyStartDate, int bm_BranchID, int BM_BranchUserID)
        {
            // Starts as an empty table with no columns. That empty table is what the caller gets
            // back when the connection is not open or anything throws before GetDataTable returns,
            // so callers cannot tell those cases apart from a real empty result.
            DataTable dtb = new DataTable();
            // Assigned a placeholder so the finally block always has a non-null connection to hand
            // to ClearPool, even when SolravioConnection throws before assignment.
            SqlConnection conn = new SqlConnection();
            try
            {
                // GetConnection replaces the placeholder. If it throws, control jumps to the catch
                // and the placeholder is what the finally block cleans up.
                conn = GetConnection();
                // A connection that comes back in any state other than Open is skipped silently:
                // no command runs, nothing is logged, and the empty table is returned.
                if (conn.State == ConnectionState.Open)
                {
                    // The using block disposes the command as soon as the table is filled. The
                    // connection itself is left for the finally block.
                    using (SqlCommand cmd = new SqlCommand("RptGetAllDayMemo", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyId);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId_BookedBy", SqlDbType.Int, cm_CompanyId_BookedBy);
                        // The journey date travels as a VarChar string and is not parsed or
                        // checked here, so its format must match what the database routine
                        // expects.
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, bm_BranchID);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchUserID", SqlDbType.Int, BM_BranchUserID);
                        // Processes pending window messages on the UI thread before the query
                        // blocks, so the form can repaint. Event handlers may run at this point,
                        // before the query has started.
                        Application.DoEvents();
                        // Only replaces dtb once GetDataTable returns. An exception inside it
                        // leaves the original empty table in place.
                        dtb = GetDataTable(cmd);
                    }

                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged with the method label and the full ex.ToString() text,
                // then swallowed, so callers never see a failure except as an empty table.
                AppShared.SetErrorLog("GetAllDayMemo Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                // Empties the pool for this connection's connection string on every call. Pooled
                // connections are therefore not reused between report calls, and each call pays
                // for a new physical connection.
                SqlConnection.ClearPool(conn);
                // Dispose runs after ClearPool and closes the connection whether or not the query
                // succeeded.
                conn.Dispose();
                conn = null;
                // Forces a full garbage collection on every call, which blocks the calling thread
                // until the collection completes. Setting conn to null just before only affects
                // this local variable.
                GC.Collect();
            }
            // Returns whatever table is held at this point: either the result of GetDataTable or
            // the initial empty table.
            return dtb;
        }
        #endregion

        #region public static DataTable GetAllDayBranchWiseMemo(int cm_CompanyId, int cm_CompanyId_BookedBY, string jm_JourneyStartDate, int bm_BranchID, int reportType, int BM_BranchUserID)
        /// <summary>
        /// Same flow as GetAllDayMemo, but it runs RptGetAllDayBranchWiseMemo and also passes
        /// reportType. reportType is forwarded as an Int without any range check, so its allowed
        /// values are decided by the database routine.
        /// </summary>
        public static DataTable GetAllDayBranchWiseMemo(int cm_CompanyId, int cm_CompanyId_BookedBY, string jm_JourneyStartDate, int bm_BranchID, int reportType, int BM_BranchUserID)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("RptGetAllDayBranchWiseMemo", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyId);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId_BookedBY", SqlDbType.Int, cm_CompanyId_BookedBY);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, bm_BranchID);
                        // reportType is the only argument this method adds over GetAllDayMemo. It
                        // is bound between the branch and branch-user parameters.
                        ITSDatabase.AddInParameter(cmd, "@ReportType", SqlDbType.Int, reportType);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchUserID", SqlDbType.Int, BM_BranchUserID);
                        // As in GetAllDayMemo, pending UI messages are pumped before the query.
                        // Only these first two methods do this, so the forms stay unresponsive
                        // during the other queries.
                        Application.DoEvents();
                        dtb = GetDataTable(cmd);
                    }

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetAllDayBranchWiseMemo Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            return dtb;
        }
        #endregion

        #region public static DataTable GetBranchUserWiseCollectionData(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        /// <summary>
        /// Runs GetBranchUserWiseCollectionData for one date, branch, branch user and company. Note
        /// the argument order: the date comes first and the company ID last, unlike the memo
        /// methods.
        /// </summary>
        public static DataTable GetBranchUserWiseCollectionData(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("GetBranchUserWiseCollectionData", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyID);
                        // The parameter name keeps the spelling JM_JouneryStartDate, matching the
                        // method argument. Renaming either side means the bound name no longer
                        // matches.
                        ITSDatabase.AddInParameter(cmd, "@JM_JouneryStartDate", SqlDbType.VarChar, jm_JouneryStartDate);
                        ITSDatabase.AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, bm_BranchID);
                        // This method has no DoEvents call, so the UI thread stays blocked for the
                        // whole query.
                        dtb = GetDataTable(cmd);
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetBranchUserWiseCollectionData Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            return dtb;
        }
        #endregion

        #region public static DataTable GetBranchUserWiseAgentRechargeData(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        /// <summary>
        /// Takes the same four arguments, in the same order, as GetBranchUserWiseCollectionData and
        /// binds them the same way. The only difference is that it runs the
        /// GetBranchUserWiseAgentRechargeData command.
        /// </summary>
        public static DataTable GetBranchUserWiseAgentRechargeData(string jm_JouneryStartDate, int bm_BranchID, int bum_BranchUserID, int cm_CompanyID)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("GetBranchUserWiseAgentRechargeData", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyID);
                        ITSDatabase.AddInParameter(cmd, "@JM_JouneryStartDate", SqlDbType.VarChar, jm_JouneryStartDate);
                        ITSDatabase.AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        ITSDatabase.AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, bm_BranchID);

                        // Any exception thrown while filling the table goes to the catch below,
                        // and the caller receives the initial empty table.
                        dtb = GetDataTable(cmd);
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetBranchUserWiseCollectionData Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            return dtb;
        }
        #endregion

        #region public static DataTable GetSeatNumberWiseChartData(int cm_CompanyID, int cm_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        /// <summary>
        /// Returns seat-chart rows for one schedule, identified by route, time, journey date and
        /// times, and seat arrangement. The rows come from
        /// GetSeatNumberWiseChartData_SchedulewiseSeatChart. Its thirteen arguments are the same
        /// values FetchRouteSeatAllocation takes, but in a different order: this method starts with
        /// the two company IDs, that one starts with the route. Positional callers must match each
        /// method separately.
        /// </summary>
        public static DataTable GetSeatNumberWiseChartData(int cm_CompanyID, int cm_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    // The command text differs from the method name, so search for this string,
                    // not the method name, when tracing the database side.
                    using (SqlCommand cmd = new SqlCommand("GetSeatNumberWiseChartData_SchedulewiseSeatChart", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyID);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId_BookedBy", SqlDbType.Int, cm_CompanyID_BookedBY);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.VarChar, fromDate);
                        // fromCityID and toCityID are bound to the @CM_CompanyID_From and
                        // @CM_CompanyID_To parameters. The argument names and the parameter names
                        // therefore describe the same two values differently.
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyID_From", SqlDbType.Int, fromCityID);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyID_To", SqlDbType.Int, toCityID);
                        ITSDatabase.AddInParameter(cmd, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(cmd, "@RT_Time", SqlDbType.Int, rt_Time);
                        // Both journey times are sent as NVarChar strings, while the journey date
                        // above is VarChar. rt_Time is a separate integer, so the schedule time
                        // reaches the database in two forms.
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
                        ITSDatabase.AddInParameter(cmd, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        ITSDatabase.AddInParameter(cmd, "@BranchCityID", SqlDbType.Int, branchCityID);
                        ITSDatabase.AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        // PSI_IsSameDay is passed as an Int rather than a bool. No value is
                        // checked here.
                        ITSDatabase.AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dtb = GetDataTable(cmd);
                    }
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetSeatNumberWiseChartData Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            return dtb;
        }
        #endregion



        /// <summary>
        /// Runs RQ_FetchScheduleWiseSeat with the same values as GetSeatNumberWiseChartData, but
        /// takes route, time and the city IDs first. A call with arguments in the other method's
        /// order still compiles wherever the types line up, so check the order at each call site.
        /// </summary>
        public static DataTable FetchRouteSeatAllocation(int rm_RouteID, int rt_Time, int fromCityId, int toCityID, string fromDate, string jm_JourneyStartTime, string jm_JourneyCityTime, int cm_CompanyID, int cm_CompanyID_BookedBY, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    // Parameters are added in a different sequence from the chart method: route
                    // and times come first, companies later. Only the names and values passed to
                    // AddInParameter are shared.
                    using (SqlCommand cmd = new SqlCommand("RQ_FetchScheduleWiseSeat", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.VarChar, fromDate);
                        ITSDatabase.AddInParameter(cmd, "@RT_Time", SqlDbType.Int, rt_Time);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyID_From", SqlDbType.Int, fromCityId);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyID_To", SqlDbType.Int, toCityID);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyID);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        ITSDatabase.AddInParameter(cmd, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        ITSDatabase.AddInParameter(cmd, "@BranchCityID", SqlDbType.Int, branchCityID);
                        ITSDatabase.AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        ITSDatabase.AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dtb = GetDataTable(cmd);
                    }

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchRouteSeatAllocation Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            return dtb;
        }

        #region public static DataTable FetchBookingCancelReportByRouteTime(int cm_CompanyID, int cm_CompanyID_BookedBY, int rm_RouteID, int rt_Time, int paraJM_JourneyFrom, string jm_JourneyStartDate, string jm_JourneyStartTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        /// <summary>
        /// Returns the schedule-wise cancellation rows from FetchScheduleWiseCancellationReport. It
        /// takes eleven arguments, and unlike the seat methods it has no journey city time and no
        /// destination.
        /// </summary>
        public static DataTable FetchBookingCancelReportByRouteTime(int cm_CompanyID, int cm_CompanyID_BookedBY, int rm_RouteID, int rt_Time, int paraJM_JourneyFrom, string jm_JourneyStartDate, string jm_JourneyStartTime, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dtb = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("FetchScheduleWiseCancellationReport", conn))
                    {
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId", SqlDbType.Int, cm_CompanyID);
                        ITSDatabase.AddInParameter(cmd, "@CM_CompanyId_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        ITSDatabase.AddInParameter(cmd, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        ITSDatabase.AddInParameter(cmd, "@RT_Time", SqlDbType.Int, rt_Time);
                        ITSDatabase.AddInParameter(cmd, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        // paraJM_JourneyFrom is bound to @JM_JourneyFrom and is the only origin
                        // value this report sends. There is no separate from-company or to-company
                        // pair as in the seat methods.
                        ITSDatabase.AddInParameter(cmd, "@JM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        ITSDatabase.AddInParameter(cmd, "@BranchCityID", SqlDbType.Int, branchCityID);
                        ITSDatabase.AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        ITSDatabase.AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dtb = GetDataTable(cmd);
                    }
                }

            }
            catch (Exception ex)
            {
                // The log label names this method, so failures here can be told apart from the
                // seat-chart queries in the error log.
                AppShared.SetErrorLog("FetchBookingCancelReportByRouteTime Method in SolravioDatabase. -->" + ex.ToString());
            }
            finally
            {
                // Cleanup matches the other methods: the pool is cleared, the connection is
                // disposed and a full collection is forced, whether the query succeeded, failed or
                // never ran.
                SqlConnection.ClearPool(conn);
                conn.Dispose();
                conn = null;
                GC.Collect();
            }
            // Either the cancellation rows or the untouched empty table from the start of the
            // method.
            return dtb;
        }
        #endregion

    }
}
