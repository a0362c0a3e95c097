/*
 * Runs six report queries against SQL Server and returns each result as a DataTable. Every method
 * follows the same path: get a connection from GetConnection, run the command only if that
 * connection is open, bind each argument with AddInParameter, fill the table through GetDataTable,
 * then hand the connection to CloseAndDisposeConnection in a finally block. No state is shared
 * between calls, and each call gets and releases its own connection. Failures go to
 * AppShared.SetErrorLog instead of being thrown, so callers get an empty table both when a query
 * fails and when the connection is not open.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {

        #region Queries


        /// <summary>
        /// Returns the passenger list from USP_PassengerListReport_FetchPassengerList for one
        /// route, departure time, journey leg and start date, filtered by operating company,
        /// booking company and user. PSI_IsSameDay is passed on as an Int flag for the procedure to
        /// interpret. When the connection is not open or anything throws, the empty table created
        /// at the top is returned.
        /// </summary>
        public static DataTable FetchPassengerListReport(int paraCM_CompanyID, int cm_CompanyID_BookedBY, int paraRM_RouteID, int paraRT_Time, int paraJM_JourneyFrom, int paraJM_JourneyTo, string paraJM_JourneyStartDate, int paraUM_userID, int PSI_IsSameDay)
        {
            // Starts as an empty table so every failure path has something to return. It is
            // replaced only once GetDataTable has returned.
            DataTable _Table = new DataTable();
            // Starts as an unopened connection so the finally block has an object to hand to
            // CloseAndDisposeConnection even if GetConnection itself throws.
            SqlConnection _SqlConnection = new SqlConnection();

            try
            {
                _SqlConnection = GetConnection();
                // A connection in any state other than Open skips the query and logs nothing, so
                // the caller silently gets the empty table.
                if (_SqlConnection.State == ConnectionState.Open)
                {
                    // The using block disposes the command before the finally block releases its
                    // connection. The start date is bound as VarChar, so the procedure has to
                    // parse the caller's string and the caller must build it in the format the
                    // procedure expects.
                    using (SqlCommand cmdGetDetailsForLotSale = new SqlCommand("USP_PassengerListReport_FetchPassengerList", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JouneryStartDate", SqlDbType.VarChar, paraJM_JourneyStartDate);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraUM_UserID", SqlDbType.Int, paraUM_userID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmdGetDetailsForLotSale, "cm_CompanyID_BookedBY", SqlDbType.Int, cm_CompanyID_BookedBY);
                        AddInParameter(cmdGetDetailsForLotSale, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        // Assigned only after GetDataTable completes, so an exception inside it
                        // leaves _Table as the empty table from the top of the method.
                        _Table = GetDataTable(cmdGetDetailsForLotSale);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, not rethrown, so a caller cannot tell a
                // failed query from a report that simply has no rows.
                AppShared.SetErrorLog("GetSalableSeatPlanFromVehicleSchedule:" + ex.ToString());
            }
            finally
            {
                // Runs on success, on failure and on the not-open path alike, so every connection
                // obtained here is handed back for closing.
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                // Forces a full garbage collection on every call, which adds a pause to each
                // report request.
                GC.Collect();
            }
            return _Table;
        }

        /// <summary>
        /// Reads seat-wise rows from USP_RouteWeek_Sale_Collection_Summary_By_Seat for one route,
        /// time, journey leg and start date. The rows are narrowed by branch, branch user,
        /// operating company and booking company, and the same-day flag is passed through.
        /// Connection, logging and empty-table behaviour match FetchPassengerListReport.
        /// </summary>
        public static DataTable GetRouteDepartureReportSeatWise(int paraBM_BranchID, int paraBUM_BranchUserID, string paraJM_JouneryStartDate, int paraCM_CompanyID, int paraCM_CompanyID_BookedBY, int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time, int PSI_IsSameDay)
        {
            DataTable _Table = new DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                // As in the other reports, a connection that is not open skips the query without
                // logging and returns the empty table.
                if (_SqlConnection.State == ConnectionState.Open)
                {


                    using (SqlCommand cmdGetDetailsForLotSale = new SqlCommand("USP_RouteWeek_Sale_Collection_Summary_By_Seat", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JouneryStartDate", SqlDbType.VarChar, paraJM_JouneryStartDate);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBUM_BranchUserID", SqlDbType.Int, paraBUM_BranchUserID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdGetDetailsForLotSale, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // Assigned only after GetDataTable has returned, so a failure leaves the
                        // empty table in place.
                        _Table = GetDataTable(cmdGetDetailsForLotSale);
                    }

                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller sees only an empty table.
                AppShared.SetErrorLog("USP_RouteWeek_Sale_Collection_Summary_By_Seat ERROR :" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;

                GC.Collect();
            }
            return _Table;
        }


        /// <summary>
        /// Takes the filters of GetRouteDepartureReportSeatWise plus an arrangement ID and a city
        /// ID, and reads rows from USP_SeatWise_Inquiry_Report. Failures and a connection that is
        /// not open both yield the empty table created below.
        /// </summary>
        public static DataTable GetSeatWiseInquiryReport(int paraBM_BranchID, int paraBUM_BranchUserID, string paraJM_JouneryStartDate, int paraCM_CompanyID, int paraCM_CompanyID_BookedBY, int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time, int paraBAM_ArrangementID, int paraCM_CityID, int PSI_IsSameDay)
        {
            DataTable _Table = new DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {


                    using (SqlCommand cmdGetDetailsForLotSale = new SqlCommand("USP_SeatWise_Inquiry_Report", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetDetailsForLotSale, "@paraJM_JouneryStartDate", SqlDbType.VarChar, paraJM_JouneryStartDate);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBAM_ArrangementID", SqlDbType.Int, paraBAM_ArrangementID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CityID", SqlDbType.Int, paraCM_CityID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBUM_BranchUserID", SqlDbType.Int, paraBUM_BranchUserID);
                        AddInParameter(cmdGetDetailsForLotSale, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // Twelve arguments are bound here in total. A new filter needs both a new
                        // method parameter and a matching AddInParameter call, using the name the
                        // procedure declares.
                        _Table = GetDataTable(cmdGetDetailsForLotSale);
                    }

                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so the caller sees only an empty table.
                AppShared.SetErrorLog("USP_Seatwise_Seat_Details_Report ERROR :" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;

                GC.Collect();
            }
            return _Table;
        }

        /// <summary>
        /// Takes exactly the same twelve arguments as GetSeatWiseInquiryReport and binds them under
        /// the same names. The only difference is that it runs USP_BranchwiseInquiryReport, so both
        /// reports can be fed one set of filter values. The error and empty-result handling is
        /// identical.
        /// </summary>
        public static DataTable GetBranchWiseInquiryReport(int paraBM_BranchID, int paraBUM_BranchUserID, string paraJM_JouneryStartDate, int paraCM_CompanyID, int paraCM_CompanyID_BookedBY, int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time, int paraBAM_ArrangementID, int paraCM_CityID, int PSI_IsSameDay)
        {
            DataTable _Table = new DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {


                    using (SqlCommand cmdGetDetailsForLotSale = new SqlCommand("USP_BranchwiseInquiryReport", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetDetailsForLotSale, "@paraJM_JouneryStartDate", SqlDbType.VarChar, paraJM_JouneryStartDate);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraRT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        AddInParameter(cmdGetDetailsForLotSale, "paraJM_JourneyTo", SqlDbType.Int, paraJM_JourneyTo);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBAM_ArrangementID", SqlDbType.Int, paraBAM_ArrangementID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraCM_CityID", SqlDbType.Int, paraCM_CityID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdGetDetailsForLotSale, "paraBUM_BranchUserID", SqlDbType.Int, paraBUM_BranchUserID);
                        AddInParameter(cmdGetDetailsForLotSale, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // Assigned only once GetDataTable returns, so any failure before that
                        // leaves the empty table.
                        _Table = GetDataTable(cmdGetDetailsForLotSale);
                    }

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("USP_BranchwiseInquiryReport ERROR :" + ex.ToString());
            }
            finally
            {
                // Runs on every path, including when the connection never opened.
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;

                GC.Collect();
            }
            return _Table;
        }

        #endregion

        #region Procedures
        /// <summary>
        /// Reads reservation rows from USP_GetReservationDetails_AmountWithSummary for one date,
        /// route and time. The rows can be narrowed by from-city and to-city, arrangement, branch
        /// city and branch user. isSubRoute and PSI_IsSameDay are Int flags passed straight
        /// through, and the two journey times travel as strings.
        /// </summary>
        public static DataTable ReservationDetails_AmountWithSummary(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int fromCityID, int toCityID, int rm_RouteID, int rt_Time, string jm_JourneyStartTime, string jm_JourneyCityTime, int isSubRoute, int bam_ArrangementID, int branchCityID, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable _Table = new DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand cmdGetSummary = new SqlCommand("USP_GetReservationDetails_AmountWithSummary", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetSummary, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        // The method parameter paraCM_CompanyID_BookedBY is sent under the name
                        // cm_CompanyID_BookedBY, which both reservation procedures here use.
                        AddInParameter(cmdGetSummary, "cm_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        // fromDate is bound as VarChar, so the procedure receives the caller's
                        // string and must parse it.
                        AddInParameter(cmdGetSummary, "fromDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(cmdGetSummary, "fromCityID", SqlDbType.Int, fromCityID);
                        AddInParameter(cmdGetSummary, "toCityID", SqlDbType.Int, toCityID);
                        AddInParameter(cmdGetSummary, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(cmdGetSummary, "rt_Time", SqlDbType.Int, rt_Time);
                        // Both journey times are strings bound as SqlDbType.Time, so each must
                        // hold text the Time type accepts, for example "14:30:00". A value it
                        // cannot read fails when the command runs, lands in the catch, and the
                        // caller gets an empty table.
                        AddInParameter(cmdGetSummary, "jm_JourneyStartTime", SqlDbType.Time, jm_JourneyStartTime);
                        AddInParameter(cmdGetSummary, "jm_JourneyCityTime", SqlDbType.Time, jm_JourneyCityTime);
                        AddInParameter(cmdGetSummary, "isSubRoute", SqlDbType.Int, isSubRoute);
                        AddInParameter(cmdGetSummary, "bam_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(cmdGetSummary, "branchCityID", SqlDbType.Int, branchCityID);
                        AddInParameter(cmdGetSummary, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(cmdGetSummary, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        // Assigned only after GetDataTable returns. If the time conversion or the
                        // query fails, the empty table stays.
                        _Table = GetDataTable(cmdGetSummary);
                    }

                }
            }
            catch (Exception ex)
            {
                // Logged and swallowed, so an empty table here may mean bad time strings rather
                // than no reservations.
                AppShared.SetErrorLog("USP_GetReservationDetails_AmountWithSummary :" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;

                GC.Collect();
            }
            return _Table;
        }
        #endregion


        #region Queries with Procedures
        /// <summary>
        /// A narrower companion of ReservationDetails_AmountWithSummary that reads from
        /// USP_GetReservationDetails_Summary. It keeps the company, booking company, date, route,
        /// time, branch user and same-day arguments and drops the city, sub-route, arrangement and
        /// journey-time ones. Like every method here, it returns the empty table on failure or when
        /// the connection is not open.
        /// </summary>
        public static DataTable ReservationDetails_Summary(int cm_CompanyID, int paraCM_CompanyID_BookedBY, string fromDate, int rm_RouteID, int rt_Time, int bum_BranchUserID, int PSI_IsSameDay)
        {
            DataTable _Table = new DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand cmdGetSummary = new SqlCommand("USP_GetReservationDetails_Summary", _SqlConnection))
                    {
                        //Set the parameter list
                        AddInParameter(cmdGetSummary, "cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmdGetSummary, "cm_CompanyID_BookedBY", SqlDbType.Int, paraCM_CompanyID_BookedBY);
                        // Bound as VarChar like the other date strings, so the caller's format is
                        // what the procedure must parse.
                        AddInParameter(cmdGetSummary, "fromDate", SqlDbType.VarChar, fromDate);
                        AddInParameter(cmdGetSummary, "rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(cmdGetSummary, "rt_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(cmdGetSummary, "bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(cmdGetSummary, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);

                        // Assigned only on success, so any failure returns the empty table created
                        // above.
                        _Table = GetDataTable(cmdGetSummary);
                    }

                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown.
                AppShared.SetErrorLog("USP_GetReservationDetails_Summary :" + ex.ToString());
            }
            finally
            {
                // Releases the connection on every path, including when it never opened.
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;

                GC.Collect();
            }
            return _Table;
        }
        #endregion
    }


}
