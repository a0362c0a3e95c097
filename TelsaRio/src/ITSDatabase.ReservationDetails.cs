/*
 * Runs five database commands for one journey selection (PickUpDropWiseChart, ReservationDetails,
 * ReservationDetailsEmpty, ReservationDetails_Amount and CityWiseDropSeats) and returns each
 * result as a DataTable. Every method takes the same fourteen values and binds them under the same
 * parameter names in the same order. The methods differ only in the command name and the log
 * prefix, so one set of arguments fits all of them. Each call gets its own connection from
 * GetConnection, fills the table through GetDataTable and releases the connection in a finally
 * block, so calls share no connection. Exceptions never reach the caller: they are written through
 * AppShared.SetErrorLog and the table created at the start comes back, still empty.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaRio
{
    public static partial class ITSDatabase
	{
		/// <summary>
		/// Fills a table from the PickUpDropWiseChart command. The result is empty in three cases:
		/// the query returns no rows, the connection is not in the Closed state so nothing runs, or
		/// any step throws. For example, a connection that comes back already Open skips the query
		/// and returns zero rows with no log entry, so the table alone cannot tell these cases
		/// apart.
		/// </summary>
		public static DataTable PickUpDropWiseChart(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
		{
			// Created up front so that every exit path, the catch included, returns a non-null
			// table.
			DataTable dataTable = new DataTable();
			// Gives the finally block a connection object to close even when GetConnection throws
			// before the assignment below.
			SqlConnection sqlConnection = new SqlConnection();
			try
			{
				sqlConnection = GetConnection();
				// The query runs only on a connection still in the Closed state; any other state
				// falls through to the empty table without logging. A null from GetConnection
				// throws here and is logged by the catch.
				if (sqlConnection.State == ConnectionState.Closed)
				{
					using (SqlCommand sqlCommand = new SqlCommand("PickUpDropWiseChart", sqlConnection))
					{
						AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
						AddInParameter(sqlCommand, "@paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
						// Dates and times are passed unchanged as NVarChar strings, so their
						// format must match what the database side reads; nothing here parses or
						// checks them.
						AddInParameter(sqlCommand, "@FromDate", SqlDbType.NVarChar, fromDate);
						AddInParameter(sqlCommand, "@FromCityID", SqlDbType.Int, fromCityID);
						AddInParameter(sqlCommand, "@ToCityID", SqlDbType.Int, toCityID);
						AddInParameter(sqlCommand, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
						AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, rt_Time);
						AddInParameter(sqlCommand, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
						AddInParameter(sqlCommand, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
						AddInParameter(sqlCommand, "@IsSubRoute", SqlDbType.Int, isSubRoute);
						AddInParameter(sqlCommand, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
						AddInParameter(sqlCommand, "@BranchCityID", SqlDbType.Int, branchCityID);
						AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
						AddInParameter(sqlCommand, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
						// If GetDataTable throws, this assignment never happens and the method
						// returns the empty table from the start.
						dataTable = GetDataTable(sqlCommand);
					}
				}
			}
			catch (Exception ex)
			{
				// The full exception text, prefixed with the method name, is the only record of a
				// failure; control then goes on to the finally block and the return.
				AppShared.SetErrorLog("ITSDatabase.PickUpDropWiseChart --> " + ex.ToString());
			}
			finally
			{
				// Runs after success, after failure and on the skipped-query path, so the
				// connection is released once per call however the method ends.
				CloseAndDisposeConnection(sqlConnection);
				sqlConnection = null;
				// Forces a garbage collection on every call, including calls that fail or skip the
				// query.
				GC.Collect();
			}
			return dataTable;
		}

		/// <summary>
		/// Same flow and same fourteen arguments as PickUpDropWiseChart, but runs the
		/// ReservationDetails command. Editing the parameter list here does not change the other
		/// four methods, which bind the same names.
		/// </summary>
		public static DataTable ReservationDetails(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
		{
			DataTable dataTable = new DataTable();
			SqlConnection sqlConnection = new SqlConnection();
			try
			{
				sqlConnection = GetConnection();
				// As above, a connection in any state but Closed means no query and an empty,
				// unlogged result.
				if (sqlConnection.State == ConnectionState.Closed)
				{
					using (SqlCommand sqlCommand = new SqlCommand("ReservationDetails", sqlConnection))
					{
						AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
						AddInParameter(sqlCommand, "@paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
						AddInParameter(sqlCommand, "@FromDate", SqlDbType.NVarChar, fromDate);
						AddInParameter(sqlCommand, "@FromCityID", SqlDbType.Int, fromCityID);
						AddInParameter(sqlCommand, "@ToCityID", SqlDbType.Int, toCityID);
						AddInParameter(sqlCommand, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
						AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, rt_Time);
						AddInParameter(sqlCommand, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
						AddInParameter(sqlCommand, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
						AddInParameter(sqlCommand, "@IsSubRoute", SqlDbType.Int, isSubRoute);
						AddInParameter(sqlCommand, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
						AddInParameter(sqlCommand, "@BranchCityID", SqlDbType.Int, branchCityID);
						AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlCommand, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
						// On an exception from GetDataTable the empty table from the start is kept
						// and returned.
						dataTable = GetDataTable(sqlCommand);
					}
				}
			}
			catch (Exception ex)
			{
				// The prefix names this method so that log entries from the five near-identical
				// methods can be told apart.
				AppShared.SetErrorLog("ITSDatabase.ReservationDetails --> " + ex.ToString());
			}
			finally
			{
				// Releases the connection on every path, the skipped-query path included.
				CloseAndDisposeConnection(sqlConnection);
				sqlConnection = null;
				GC.Collect();
			}
			return dataTable;
		}

		/// <summary>
		/// Runs the ReservationDetailsEmpty command with the same arguments. Whatever makes its
		/// rows differ from ReservationDetails lies in the command itself, since the binding here
		/// is identical.
		/// </summary>
		public static DataTable ReservationDetailsEmpty(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
		{
			DataTable dataTable = new DataTable();
			SqlConnection sqlConnection = new SqlConnection();
			try
			{
				sqlConnection = GetConnection();
				// A connection in any state but Closed returns zero rows without a log entry.
				if (sqlConnection.State == ConnectionState.Closed)
				{
					using (SqlCommand sqlCommand = new SqlCommand("ReservationDetailsEmpty", sqlConnection))
					{
						AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
						AddInParameter(sqlCommand, "@paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
						AddInParameter(sqlCommand, "@FromDate", SqlDbType.NVarChar, fromDate);
						AddInParameter(sqlCommand, "@FromCityID", SqlDbType.Int, fromCityID);
						AddInParameter(sqlCommand, "@ToCityID", SqlDbType.Int, toCityID);
						AddInParameter(sqlCommand, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
						AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, rt_Time);
						AddInParameter(sqlCommand, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
						AddInParameter(sqlCommand, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
						AddInParameter(sqlCommand, "@IsSubRoute", SqlDbType.Int, isSubRoute);
						AddInParameter(sqlCommand, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
						AddInParameter(sqlCommand, "@BranchCityID", SqlDbType.Int, branchCityID);
						AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlCommand, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
						// A throw here leaves dataTable as the empty table created at the start.
						dataTable = GetDataTable(sqlCommand);
					}
				}
			}
			catch (Exception ex)
			{
				// Logged and swallowed; the caller receives an empty table instead of an
				// exception.
				AppShared.SetErrorLog("ITSDatabase.ReservationDetailsEmpty --> " + ex.ToString());
			}
			finally
			{
				CloseAndDisposeConnection(sqlConnection);
				sqlConnection = null;
				GC.Collect();
			}
			return dataTable;
		}

		/// <summary>
		/// Runs the ReservationDetails_Amount command with the same fourteen arguments and the same
		/// connection handling. A failure yields an empty table, not an error.
		/// </summary>
		public static DataTable ReservationDetails_Amount(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
		{
			DataTable dataTable = new DataTable();
			SqlConnection sqlConnection = new SqlConnection();
			try
			{
				sqlConnection = GetConnection();
				// As in the other methods, only a Closed connection leads to a query.
				if (sqlConnection.State == ConnectionState.Closed)
				{
					using (SqlCommand sqlCommand = new SqlCommand("ReservationDetails_Amount", sqlConnection))
					{
						AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
						AddInParameter(sqlCommand, "@paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
						AddInParameter(sqlCommand, "@FromDate", SqlDbType.NVarChar, fromDate);
						AddInParameter(sqlCommand, "@FromCityID", SqlDbType.Int, fromCityID);
						AddInParameter(sqlCommand, "@ToCityID", SqlDbType.Int, toCityID);
						AddInParameter(sqlCommand, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
						AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, rt_Time);
						AddInParameter(sqlCommand, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
						AddInParameter(sqlCommand, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
						AddInParameter(sqlCommand, "@IsSubRoute", SqlDbType.Int, isSubRoute);
						AddInParameter(sqlCommand, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
						AddInParameter(sqlCommand, "@BranchCityID", SqlDbType.Int, branchCityID);
						AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlCommand, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
						// Columns and rows come entirely from the command; nothing here reshapes
						// the table.
						dataTable = GetDataTable(sqlCommand);
					}
				}
			}
			catch (Exception ex)
			{
				// The only trace of a failure in this method; the return that follows hands back
				// the empty table.
				AppShared.SetErrorLog("ITSDatabase.ReservationDetails_Amount --> " + ex.ToString());
			}
			finally
			{
				CloseAndDisposeConnection(sqlConnection);
				sqlConnection = null;
				GC.Collect();
			}
			return dataTable;
		}

        /// <summary>
        /// Runs the CityWiseDropSeats command with the same fourteen arguments and the same
        /// connection handling. An empty table means no rows, a skipped query or a logged
        /// exception.
        /// </summary>
        public static DataTable CityWiseDropSeats(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                // A connection in any state but Closed skips the query and is still released by
                // the finally block.
                if (sqlConnection.State == ConnectionState.Closed)
                {
                    using (SqlCommand sqlCommand = new SqlCommand("CityWiseDropSeats", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(sqlCommand, "@paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(sqlCommand, "@FromDate", SqlDbType.NVarChar, fromDate);
                        AddInParameter(sqlCommand, "@FromCityID", SqlDbType.Int, fromCityID);
                        AddInParameter(sqlCommand, "@ToCityID", SqlDbType.Int, toCityID);
                        AddInParameter(sqlCommand, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(sqlCommand, "@JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
                        AddInParameter(sqlCommand, "@JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
                        AddInParameter(sqlCommand, "@IsSubRoute", SqlDbType.Int, isSubRoute);
                        AddInParameter(sqlCommand, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(sqlCommand, "@BranchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(sqlCommand, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // If this throws, the exception is logged below and the empty table from
                        // the start is returned.
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                // The prefix names this method so its entries are distinct from those of the other
                // four commands.
                AppShared.SetErrorLog("ITSDatabase.CityWiseDropSeats --> " + ex.ToString());
            }
            finally
            {
                // Closes the connection whether the command ran, was skipped or failed.
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return dataTable;
        }
    }
}
