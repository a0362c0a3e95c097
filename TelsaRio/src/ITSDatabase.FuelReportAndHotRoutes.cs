/*
 * Runs stored procedures in the database named by Constants.TABLE_PUMPFARE for fuel reports, live
 * bus status, empty seats per intermediate city, version checks, hot routes, coupon codes and past
 * bookings by phone number. Each method opens a connection through GetConnection, binds its inputs
 * with AddInParameter, and reads the result set with GetDataTable. Company, branch and user ids
 * come either from the arguments or from the session values on AppShared, so those must be set
 * before the session-based calls run. Errors are written to the log and not rethrown, so callers
 * get an empty table instead of an exception.
 */
namespace TelsaRio
{
    using TelsaRio.Class.Properties;
    using Newtonsoft.Json;
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public static partial class ITSDatabase
    {
        public static DataTable Fetch_FuelReportDetailrpt(Prop_FuelDetail BFM)
        {
            // Starts as an empty table so a closed connection or a caught exception still returns
            // a non-null, row-less result.
            DataTable dtbl = new DataTable();
            // This placeholder is replaced by GetConnection, and it keeps the finally block from
            // seeing an unassigned variable.
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                // If GetConnection does not return an open connection, no command runs and the
                // empty table is returned without any error being logged.
                if (connection.State == ConnectionState.Open)
                {
                    // The procedure name is qualified with the database from
                    // Constants.TABLE_PUMPFARE, so the call works whichever database the
                    // connection defaults to.
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.Report_FuelDetail", connection))
                    {
                        // The company comes from the session, not from BFM, so the report is
                        // limited to the logged-in company whatever BFM holds.
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(command, "@BFM_BillDate", SqlDbType.Date, BFM.BFM_BillDate);
                        AddInParameter(command, "@BFM_TOBillDate", SqlDbType.Date, BFM.BFM_TOBillDate);
                        AddInParameter(command, "@BM_BusID", SqlDbType.Int, BFM.BM_BusID);
                        AddInParameter(command, "@PM_PumpID", SqlDbType.Int, BFM.PM_PumpID);
                        AddInParameter(command, "@CM_CityID", SqlDbType.Int, BFM.CM_CityID);
                        AddInParameter(command, "@BFM_RouteName", SqlDbType.VarChar, BFM.BFM_RouteName);
                        AddInParameter(command, "@BFM_RouteTime", SqlDbType.VarChar, BFM.BFM_RouteTime);
                        // This overload passes no SqlDbType, so the parameter type is left to
                        // AddInParameter to decide.
                        AddInParameter(command, "@IsOnlyHideData", BFM.IsOnlyHideData);
                        dtbl = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The exception is logged and swallowed, and dtbl keeps whatever it held when the
                // exception was thrown.
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                // Runs on success and on failure, so the connection is released even when
                // GetDataTable throws.
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        public static DataTable GetLiveBusStatusByRouteTime(DateTime JM_JourneyStartDate, int CM_CompanyID, int RM_RouteID, int RT_RouteTimeID, int CM_CityID, int PSI_IsSameDay)
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.Get_Live_BusString", connection))
                    {
                        // The date is sent as year/month/day text under a Date type, so the time
                        // of day is dropped before it reaches the procedure.
                        AddInParameter(command, "@JM_JourneyStartDate", SqlDbType.Date, JM_JourneyStartDate.ToString("yyyy/MM/dd"));
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(command, "@RM_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(command, "@RT_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        AddInParameter(command, "@CM_CityID", SqlDbType.Int, CM_CityID);
                        // PSI_IsSameDay is passed through unchanged as an int flag.
                        AddInParameter(command, "@PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        dtbl = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        /// <summary>
        /// Caches the latest fuel rate in AppShared.Diesel_Rate and returns nothing, so callers
        /// read that field after this call.
        /// </summary>
        public static void GetlastFuelRate()
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.Fetch_CompanyRoute", connection))
                    {
                        // The lookup uses the session branch, so AppShared.Branch_Id must be set
                        // before this is called.
                        AddInParameter(command, "@BM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        // Passing 1 for @IsOnlyLatest is what limits the result to the most recent
                        // rate, so only the first row is read below.
                        AddInParameter(command, "@IsOnlyLatest", SqlDbType.Int, 1);
                        dtbl = GetDataTable(command);
                        if (dtbl.Rows.Count > 0)
                        {
                            // float.Parse follows the current culture, and it throws if the column
                            // is null or not numeric. That exception is logged, and Diesel_Rate
                            // keeps its previous value.
                            AppShared.Diesel_Rate = float.Parse(dtbl.Rows[0]["CM_FuelRate"].ToString());
                        }
                        else
                        {
                            // With no rows, a fixed default rate is stored so Diesel_Rate is still
                            // set. If the connection is not open, this branch is never reached and
                            // the old value stays.
                            AppShared.Diesel_Rate = 112;
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
        }

        public static DataTable Fetch_MiddlecitywiseEmptySeatist(int CM_CompanyId, int RM_RouteId, int RT_TimeID, DateTime JourneyStartDate)
        {
            // Left empty when the connection is not open or the call fails, so callers should
            // check the row count, not null.
            DataTable dtblCityWiseEmptySeatList = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.Fetch_MiddlecitywiseEmptySeatist", connection))
                    {
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, CM_CompanyId);
                        AddInParameter(command, "@RM_RouteID", SqlDbType.Int, RM_RouteId);
                        // The RT_TimeID argument is bound to the procedure's @RT_RouteTimeID
                        // parameter.
                        AddInParameter(command, "@RT_RouteTimeID", SqlDbType.Int, RT_TimeID);
                        // The journey date is formatted the same way as in
                        // GetLiveBusStatusByRouteTime, so only the date part is sent.
                        AddInParameter(command, "@JM_JourneyStartDate", SqlDbType.Date, JourneyStartDate.ToString("yyyy/MM/dd"));
                        dtblCityWiseEmptySeatList = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtblCityWiseEmptySeatList;
        }

        public static DataTable FetNewVersion()
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.ITSLast_Version", connection))
                    {
                        // Sends the running application's version and id so the procedure can
                        // compare them against its own version records.
                        AddInParameter(command, "@ITSVersion", SqlDbType.NVarChar, AppShared.ITSVersion);
                        // ApplicationDefine.AppId is cast to int to match the Int parameter type.
                        AddInParameter(command, "@ITS_ID", SqlDbType.Int, (int)ApplicationDefine.AppId);
                        dtbl = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        public static DataTable InsertUpdate_HotRoute(int FromID, int ToID, int IsActive, out string paraMessage)
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            // Set before the try block so the out parameter is assigned on every path, including a
            // closed connection or a caught exception.
            paraMessage = "";
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.InsertUpdate_HotRoute", connection))
                    {
                        // Company, branch and user all come from the session, so the hot route is
                        // saved under the logged-in user.
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(command, "@BM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(command, "@BM_UserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(command, "@FromID", SqlDbType.Int, FromID);
                        AddInParameter(command, "@ToID", SqlDbType.Int, ToID);
                        AddInParameter(command, "@IsActive", SqlDbType.Int, IsActive);
                        // The output parameter is created before the command runs so the procedure
                        // can write its status message into it.
                        SqlParameter paraMessageList = AddOutParameter(command, "@paraMessage", SqlDbType.NVarChar, ParameterDirection.Output);
                        dtbl = GetDataTable(command);
                        // Read only after GetDataTable has run, because SQL Server fills output
                        // parameters once the results are consumed. SafeString turns a null or
                        // DBNull value into a string.
                        paraMessage = AppShared.SafeString(paraMessageList.Value);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        public static DataTable Select_HotRoute()
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.Select_HotRoute", connection))
                    {
                        // The same session ids as in InsertUpdate_HotRoute scope the selection, so
                        // it lists the hot routes saved under the current company, branch and
                        // user.
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(command, "@BM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(command, "@BM_UserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        dtbl = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        public static DataTable FetchCouponCodeData(int CM_CompanyID, string CouponCode, int CC_IsActive, int RM_RouteID, int RT_RouteTimeID,int FromCityID, int ToCityID, int BTM_BookingTypeID, string JourneyDate,string journey_passenger,int MultiBook, int ArrangementID, out string paraMessage)
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            // Cleared up front so callers get an empty message when the procedure never runs.
            paraMessage = "";
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.CouponCodeFetch", connection))
                    {
                        // Unlike the branch and user ids below, the company id comes from the
                        // argument, so a caller can check coupons for a company other than the
                        // session one.
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(command, "@BM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(command, "@BM_UserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(command, "@RM_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(command, "@RT_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        AddInParameter(command, "@FromCityID", SqlDbType.Int, FromCityID);
                        AddInParameter(command, "@ToCityID", SqlDbType.Int, ToCityID);
                        AddInParameter(command, "@BTM_BookingTypeID", SqlDbType.Int, BTM_BookingTypeID);
                        // JourneyDate arrives as a string and is bound under a Date type, so its
                        // format must be one the conversion to Date accepts.
                        AddInParameter(command, "@JourneyDate", SqlDbType.Date, JourneyDate);
                        AddInParameter(command, "@CC_CouponCode", SqlDbType.VarChar, CouponCode);
                        AddInParameter(command, "@CC_IsActive", SqlDbType.Int, CC_IsActive);
                        AddInParameter(command, "@journey_passenger", SqlDbType.VarChar, journey_passenger);
                        AddInParameter(command, "@MultiBook", SqlDbType.Int, MultiBook);
                        AddInParameter(command, "@ArrangementID", SqlDbType.Int, ArrangementID);
                        // Any text the procedure writes to @paraMessage is returned through
                        // paraMessage after the call.
                        SqlParameter paraMessageList = AddOutParameter(command, "@paraMessage", SqlDbType.NVarChar, ParameterDirection.Output);
                        dtbl = GetDataTable(command);
                        // Set only when the command ran. If an exception is thrown first,
                        // paraMessage stays empty.
                        paraMessage = AppShared.SafeString(paraMessageList.Value);
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                GC.Collect();
            }
            return dtbl;
        }

        public static DataTable FetchPastAllBookingDataByMobileGrid(int CM_CompanyID, string jm_PHONE1)
        {
            DataTable dtbl = new DataTable();
            SqlConnection connection = new SqlConnection();
            try
            {
                connection = GetConnection();
                if (connection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand(Constants.TABLE_PUMPFARE + ".dbo.FetchPastAllBookingDataByMobileGrid", connection))
                    {
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        // The phone number is sent as entered, as NVarChar, with no trimming or
                        // formatting, so matching depends on how the procedure compares it.
                        AddInParameter(command, "@jm_PHONE1", SqlDbType.NVarChar, jm_PHONE1);
                        dtbl = GetDataTable(command);
                    }
                }
            }
            catch (Exception Ex)
            {
                // A failed lookup is logged, and the caller gets an empty table.
                AppShared.SetErrorLog(Constants._AT_ + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(connection);
                connection = null;
                // GC.Collect is called after every query, so each call also forces a full garbage
                // collection.
                GC.Collect();
            }
            return dtbl;
        }
    }
}
