/*
 * Wraps a set of SQL Server stored procedures for sign-in, route, route-time matrix and
 * fare-caption data, and holds a group of static DataSet and DataTable caches for the rest of the
 * application. Every method follows the same sequence. It opens a connection with GetConnection
 * and builds a SqlCommand named after the procedure. It attaches values with AddInParameter, then
 * runs the command through GetDataTable or ExecuteCommand. If that helper reports a connection
 * error through its out flag, the method jumps back to reconnect. Exceptions are written with
 * AppShared.SetErrorLog, and the finally block always closes the connection and forces a garbage
 * collection.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Static, so each cache is one instance shared by the whole process. Each starts as an
        /// empty DataSet rather than null, so callers can read Tables before anything loads it.
        /// None of the methods shown here reads or fills these caches.
        /// </summary>
        public static DataSet ds_RTPickUpDrop = new DataSet();
        public static DataSet ds_AllAgent = new DataSet();
        public static DataSet ds_CompMarquee = new DataSet();
        public static DataSet ds_ITSMarquee = new DataSet();
        public static DataSet ds_AllBranch = new DataSet();
        public static DataSet ds_GuestType = new DataSet();
        public static DataSet ds_AllStopBooking = new DataSet();
        public static DataTable dt_SubRouteStopBooking = new DataTable();
        public static DataSet ds_BusArrangement = new DataSet();
        public static DataSet ds_BookingType = new DataSet();
        public static DataSet ds_BookingType_Other = new DataSet();
        public static DataSet ds_BranchUsers = new DataSet();
        public static DataSet ds_Minutes4Route = new DataSet();
        public static DataSet ds_ExtraRoutes = new DataSet();
        public static DataSet ds_UserRights = new DataSet();

        /// <summary>
        /// Same pattern as the DataSet caches above: empty, process-wide DataTables created at type
        /// initialisation and not touched by the methods in this part of the class.
        /// </summary>
        public static DataTable dt_StaticData = new DataTable();
        public static DataTable dt_RemarksType = new DataTable();
        public static DataTable dt_FareCaptions = new DataTable();
        public static DataTable dt_DoNotAllowFareChange = new DataTable();
        public static DataTable dtAmenities = new DataTable();
        public static DataTable dtOnlineWallets = new DataTable();
        public static DataTable dtReprintReasons = new DataTable();
        public static DataTable dtModifyReasons = new DataTable();
        public static DataTable dtCancelReasons = new DataTable();
        public static DataTable dtMagicboxAssignRoute = new DataTable();
        public static DataTable dtStateName = new DataTable();
        public static DataTable dtSeatWiseFare = new DataTable();
        public static DataTable dtExtraSubRoute = new DataTable();
        public static DataTable dt_BookingTypeStopBooking = new DataTable();
        public static DataTable dt_RouteTimeExtraFare = new DataTable();
        public static DataTable dt_OnlineAPIB2CCharge = new DataTable();
        public static DataTable dt_RouteTimeInsuranceCharge = new DataTable();
        public static DataTable dt_BusTypeColorCode = new DataTable();
        public static DataTable dt_RouteTimeWiseAgent = new DataTable();
        public static DataTable dt_IDProof = new DataTable();
        public static DataTable Dt_BankCardType = new DataTable();
        public static DataTable Dt_SubCompany = new DataTable();
        public static DataTable dtVerson = new DataTable(); 
        public static DataTable Dt_InActiveSubroute = new DataTable();

        /// <summary>
        /// Sends the given user name and password to the admin_Signin procedure unchanged and
        /// returns whatever table it produces. The result is an empty table when the connection
        /// never opens or an exception is thrown.
        /// </summary>
        public static DataTable AdminLogin_Verify(string UserName, string Password)
        {
            // Retry counter. A retry happens while count is 1, 2 or 3, so a persistent connection
            // error gives four attempts in all (count goes 1, 2, 3, 4). After the fourth attempt,
            // the last table returned is used as is.
            int count = 1;
            DataTable _dt = new DataTable();
            // Starts as a real, unopened SqlConnection so the finally block has a non-null object
            // to close even if GetConnection throws on the first pass.
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            // Target of the retry jump. Each pass asks GetConnection for a fresh connection and
            // rebuilds the command from scratch.
            Fail:
                conn = GetConnection();
                // When the connection is not open, the body is skipped entirely. No retry happens,
                // and the empty _dt created above is returned.
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("admin_Signin", conn);
                    AddInParameter(cmd, "@UserName", UserName);
                    AddInParameter(cmd, "@Password", Password);

                    _dt = GetDataTable(cmd, out _ConnErr);
                    // The out flag separates a connection failure from an ordinary empty result.
                    // Only the flag triggers a retry; an empty table with the flag clear is
                    // returned immediately.
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    // Returning from inside try still runs the finally block, so the connection is
                    // closed after the table has been handed back from GetDataTable.
                    return _dt;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("admin_Signin:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                // Forces a full collection after every call, on success and failure alike.
                GC.Collect();
            }

            return _dt;
        }

        public static DataTable FetchRouteTimeDetail(int RM_RouteID)
        {
            int count = 1;
            DataTable _dt = new DataTable();
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("FetchRouteTimeDetail", conn);
                    AddInParameter(cmd, "@RM_RouteID", RM_RouteID);

                    _dt = GetDataTable(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    // Guarantees that callers can read an RM_RouteID column whether or not the
                    // procedure returned one.
                    if (!_dt.Columns.Contains("RM_RouteID"))
                    {
                        // Adds a computed expression column whose expression is the route id as
                        // text. For RM_RouteID 12 the expression is "12", so every row, including
                        // rows added later, reads 12. The column is read-only because it is an
                        // expression column.
                        DataColumn colRM_RouteID = _dt.Columns.Add("RM_RouteID", typeof(Int32), RM_RouteID.ToString());
                    }
                    return _dt;
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged with the admin_Signin: prefix, so search the log by
                // that text to find them.
                AppShared.SetErrorLog("admin_Signin:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }

            return _dt;
        }

        /// <summary>
        /// Sends the same six booking values as GetRouteTimeMatrix, all taken from the passed
        /// PROP_CurBookingVars, but calls the GetToCityByMainFromCity procedure. Its errors are
        /// logged with the GetRouteTimeMatrix: prefix.
        /// </summary>
        public static DataTable GetToCityByMainFromCity(PROP_CurBookingVars obj)
        {
            int count = 1;
            DataTable _dt = new DataTable();
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("GetToCityByMainFromCity", conn);
                    AddInParameter(cmd, "@JM_JourneyStartDate", obj.JM_JourneyStartDate);
                    AddInParameter(cmd, "@CM_CompanyID", obj.CM_CompanyID);
                    AddInParameter(cmd, "@RM_RouteID", obj.RM_RouteID);
                    AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                    AddInParameter(cmd, "@RTM_FromCityID", obj.RTM_FromCityID);
                    AddInParameter(cmd, "@RTM_ToCityID", obj.RTM_ToCityID);

                    _dt = GetDataTable(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    return _dt;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetRouteTimeMatrix:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return _dt;

        }

        /// <summary>
        /// Takes only the route id from the caller; the company comes from the current session.
        /// </summary>
        public static DataTable FetchRouteDetail(int RM_RouteID)
        {
            int count = 1;
            DataTable _dt = new DataTable();
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("FetchRouteDetail", conn);
                    AddInParameter(cmd, "@RM_RouteID", RM_RouteID);
                    // Because the company is read from AppShared.Company_Id_Session at call time,
                    // the session company must be set before this runs.
                    AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                    _dt = GetDataTable(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    return _dt;
                }
            }
            catch (Exception ex)
            {
                // Logged with the admin_Signin: prefix, like FetchRouteTimeDetail.
                AppShared.SetErrorLog("admin_Signin:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return _dt;
        }

        /// <summary>
        /// Unlike FetchRouteDetail, the company id here comes from the passed object, not from the
        /// session.
        /// </summary>
        public static DataTable GetRouteTimeMatrix(PROP_CurBookingVars obj)
        {
            int count = 1;
            DataTable _dt = new DataTable();
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("GetRouteTimeMatrix", conn);
                    AddInParameter(cmd, "@JM_JourneyStartDate", obj.JM_JourneyStartDate);
                    AddInParameter(cmd, "@CM_CompanyID", obj.CM_CompanyID);
                    AddInParameter(cmd, "@RM_RouteID", obj.RM_RouteID);
                    AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                    AddInParameter(cmd, "@RTM_FromCityID", obj.RTM_FromCityID);
                    AddInParameter(cmd, "@RTM_ToCityID", obj.RTM_ToCityID);

                    _dt = GetDataTable(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    return _dt;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetRouteTimeMatrix:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return _dt;
        }

        public static DataTable GetFareCaptionByRouteTime(int RT_RouteTimeID)
        {
            int count = 1;
            DataTable _dt = new DataTable();
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("GetFareCaptionByRouteTime", conn);
                    // The company comes from the session while the route time comes from the
                    // argument.
                    AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                    AddInParameter(cmd, "@RT_RouteTimeID", RT_RouteTimeID);

                    _dt = GetDataTable(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }

                    return _dt;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetFareCaptionByRouteTime:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }

            return _dt;
        }

        /// <summary>
        /// Returns the result of ExecuteCommand. It returns false when the connection never opens
        /// or an exception is thrown.
        /// </summary>
        public static bool FareCaption_Insert(PROP_FareCaption obj)
        {
            bool retVal = false;
            int count = 1;
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("FareCaption_Insert", conn);
                    AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                    AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                    AddInParameter(cmd, "@FC_ACFare", obj.FC_ACFare);
                    AddInParameter(cmd, "@FC_NonACFare", obj.FC_NonACFare);

                    AddInParameter(cmd, "@FC_ACSeat", obj.FC_ACSeat);
                    AddInParameter(cmd, "@FC_ACSLP", obj.FC_ACSLP);
                    AddInParameter(cmd, "@FC_ACSlmb", obj.FC_ACSlmb);
                    AddInParameter(cmd, "@FC_NonACSeat", obj.FC_NonACSeat);
                    AddInParameter(cmd, "@FC_NonACSLP", obj.FC_NonACSLP);
                    AddInParameter(cmd, "@FC_NonACSlmb", obj.FC_NonACSlmb);
                    AddInParameter(cmd, "@UM_UserID", obj.UM_UserID);
                    // IsCaptionChange is passed through as given. How the procedure uses it is
                    // decided on the server side.
                    AddInParameter(cmd, "@IsCaptionChange", obj.IsCaptionChange);

                    retVal = ExecuteCommand(cmd, out _ConnErr);
                    // A retry re-sends the whole insert on a new connection.
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }
                }
            }
            catch (Exception ex)
            {
                // Resets the result so an exception raised after ExecuteCommand returned true is
                // still reported as failure.
                retVal = false;
                AppShared.SetErrorLog("FareCaption_Insert:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return retVal;
        }
              
        /// <summary>
        /// Saves one route-time matrix cell. IsForFare chooses whether the distance and travel-time
        /// values or the fare and flag values are sent; the other group is replaced with fixed
        /// defaults.
        /// </summary>
        public static bool SetRouteTimeMatrixSetting(PROP_RouteTimeMatrix obj)
        {
            bool retVal = false;
            int count = 1;
            SqlConnection conn = new SqlConnection();
            bool _ConnErr = false;
            try
            {
            Fail:
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    SqlCommand cmd = new SqlCommand("SetRouteTimeMatrixSetting", conn);
                    AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                    AddInParameter(cmd, "@RM_RouteID", obj.RM_RouteID);
                    AddInParameter(cmd, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                    AddInParameter(cmd, "@RTM_RouteTimeMatrixID", obj.RTM_RouteTimeMatrixID);
                    AddInParameter(cmd, "@RTM_FromCityID", obj.RTM_FromCityID);
                    AddInParameter(cmd, "@RTM_ToCityID", obj.RTM_ToCityID);
                    AddInParameter(cmd, "@CUM_UserID", obj.CUM_UserID);
                    // IsForFare is sent as well, so the procedure sees which group of values is
                    // meaningful.
                    AddInParameter(cmd, "@IsForFare", obj.IsForFare);
                    // Distance and time are sent only when IsForFare is 0; otherwise they go as 0.
                    // Any value other than 0 or 1, such as 2, sends the defaults for both groups.
                    AddInParameter(cmd, "@RTM_Kilometer", obj.IsForFare == 0 ? obj.RTM_Kilometer : 0);
                    AddInParameter(cmd, "@RTM_Hour", obj.IsForFare == 0 ? obj.RTM_Hour : 0);
                    AddInParameter(cmd, "@RTM_Min", obj.IsForFare == 0 ? obj.RTM_Min : 0);

                    // The six fare values are sent only when IsForFare is 1; otherwise each is an
                    // empty string.
                    AddInParameter(cmd, "@RTM_AcSeat", obj.IsForFare == 1 ? obj.RTM_AcSeat : "");
                    AddInParameter(cmd, "@RTM_AcSLP", obj.IsForFare == 1 ? obj.RTM_AcSLP : "");
                    AddInParameter(cmd, "@RTM_AcSlmb", obj.IsForFare == 1 ? obj.RTM_AcSlmb : "");
                    AddInParameter(cmd, "@RTM_NonAcSeat", obj.IsForFare == 1 ? obj.RTM_NonAcSeat : "");
                    AddInParameter(cmd, "@RTM_NonAcSLP", obj.IsForFare == 1 ? obj.RTM_NonAcSLP : "");
                    AddInParameter(cmd, "@RTM_NonAcSlmb", obj.IsForFare == 1 ? obj.RTM_NonAcSlmb : "");
                    // Outside fare mode the row is sent as active and not flagged for API B2C,
                    // whatever the object holds.
                    AddInParameter(cmd, "@RTM_IsActive", obj.IsForFare == 1 ? obj.RTM_IsActive : true);
                    AddInParameter(cmd, "@RTM_IsAPIB2C", obj.IsForFare == 1 ? obj.RTM_IsAPIB2C : false);
                    // Records the machine as AppShared.LiveIP and AppShared.RegistrationID joined
                    // by two spaces, a semicolon and a space.
                    AddInParameter(cmd, "@UM_PCIP_Machine", AppShared.LiveIP + "  ; " + AppShared.RegistrationID);

                    // The boolean from ExecuteCommand becomes the method result unless a
                    // connection error triggers another attempt.
                    retVal = ExecuteCommand(cmd, out _ConnErr);
                    if (_ConnErr && count <= 3) { count += 1; goto Fail; }
                }
            }
            catch (Exception ex)
            {
                retVal = false;
                // The full exception text is logged. The caller only sees false.
                AppShared.SetErrorLog("SetRouteTimeMatrixSetting:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return retVal;
        }   
    }
}
