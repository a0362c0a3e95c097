/*
 * Runs write operations against the database: password change, stop-booking insert and delete,
 * client version update, journey phone time, ticket cancel-and-reissue, and connection-error
 * logging. Every method follows one pattern: take a connection from GetConnection, continue only
 * if it is Open, build a SqlCommand from the procedure-style name in query, add inputs with
 * AddInParameter and outputs with AddOutParameter, and let ExecuteCommand report success as a
 * bool. Output parameters are read only when that bool is true. Exceptions are logged through
 * AppShared.SetErrorLog and turned into a false result, and finally closes the connection and
 * forces a garbage collection. Several methods read or write static AppShared fields, so callers
 * see those side effects after the call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the bool from ExecuteCommand, or false when the connection is not open or
        /// anything throws; nothing else reports why it failed.
        /// </summary>
        public static bool ChangePassword(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID, string new_Password)
        {
            bool status = false;
            // This placeholder is replaced by GetConnection, but it means conn is never null in
            // finally even if GetConnection throws, so CloseConnection always gets an object.
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();

                // A connection that did not open skips the command entirely, leaving status false
                // without any log entry.
                if (conn.State == ConnectionState.Open)
                {
                    string query = "spgPassword_BranchUser";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, "@bm_BranchID", SqlDbType.Int, bm_BranchID);
                        AddInParameter(cmd, "@bum_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(cmd, "@bum_Password", SqlDbType.VarChar, new_Password);
                        // The cached password is assigned before ExecuteCommand runs, so
                        // AppShared.CurrentUserPassword holds new_Password even when status ends
                        // up false or the command throws.
                        AppShared.CurrentUserPassword = new_Password;                                             
                        status = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // The full exception text goes to the error log and is swallowed; the caller only
                // sees status, which stays false if the throw came before ExecuteCommand returned.
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                // A full garbage collection is forced after each call, on success and failure
                // alike.
                GC.Collect();
            }
            return status;
        }

        public static bool InsertStopBooking(int cm_CompanyID, int rm_RouteID, int rt_RouteTimeID, int paraJM_JourneyFrom, string rsbr_MultipleDate, string rsbr_Remark, int paraUserID, out string paraSB_Status)
        {
            bool status = false;
            // An out parameter must be assigned on every path, including the exception path, so it
            // starts empty here.
            paraSB_Status = "";
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();

                if (conn.State == ConnectionState.Open)
                {
                    string query = "spiStopBooking_Multiple";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, "@rm_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(cmd, "@rt_RouteTimeID", SqlDbType.Int, rt_RouteTimeID);
                        AddInParameter(cmd, "@rsbr_Remark", SqlDbType.VarChar, rsbr_Remark);
                        AddInParameter(cmd, "@arrDates", SqlDbType.VarChar, rsbr_MultipleDate);
                        AddInParameter(cmd, "@paraUserID", SqlDbType.Int, paraUserID);
                        AddInParameter(cmd, "@paraJM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                        // The output buffer is declared at 4000 characters; longer text from the
                        // database would not fit in it.
                        SqlParameter paraSB_StatusP = AddOutParameter(cmd, "@paraSB_Status", SqlDbType.VarChar, 4000);
                        status = ExecuteCommand(cmd);
                        if (status)
                        {
                            // SafeString turns the raw output value into a string, which covers a
                            // DBNull result.
                            paraSB_Status = AppShared.SafeString(paraSB_StatusP.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }

        /// <summary>
        /// The acting user is chosen from AppShared rather than passed in. With Admin_User_Id 0 it
        /// uses Branch_User_Id; with Admin_User_Id 3000 it uses 3000; with Admin_User_Id 6000,
        /// which is above 5000, it falls back to Branch_User_Id.
        /// </summary>
        public static bool DeleteStopBooking(int paraStopBookingId, DateTime JM_JourneyStartDate, int RT_RouteTimeID, int RM_RouteID, int paraCM_CM_CompanyID)
        {
            int userId = 0;
            if (AppShared.Admin_User_Id == 0)
            {
                userId = AppShared.Branch_User_Id;
            }
            else
            {
                userId = AppShared.Admin_User_Id <= 5000 ? AppShared.Admin_User_Id : AppShared.Branch_User_Id;
            }
            bool status = false;
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    string query = "spu_DeleteStopBooking";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@sb_StopBookingId", SqlDbType.Int, paraStopBookingId);
                        AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.DateTime, JM_JourneyStartDate);
                        AddInParameter(cmd, "@cm_CompanyID", SqlDbType.Int, paraCM_CM_CompanyID);
                        AddInParameter(cmd, "@rm_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(cmd, "@rt_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        // The branch comes from the session-wide AppShared.Branch_Id, not from the
                        // arguments, so it always reflects the logged-in branch.
                        AddInParameter(cmd, "@bm_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(cmd, "@bum_BranchUserID", SqlDbType.Int, userId);
                        status = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }

        /// <summary>
        /// Records the client version and assembly text against the registration ID in pcrmRegID,
        /// returning ExecuteCommand's result.
        /// </summary>
        public static bool UpdateComputerLogin_Version(string appVersion, string paraAssembly, int pcrmRegID)
        {
            bool status = false;
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    string query = "spuComputerLogin_Version";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        // The version arrives as a string but is declared Decimal, so it must be
                        // text that the Decimal type can accept when the command runs.
                        AddInParameter(cmd, "@cllg_TelsaRioVersion", SqlDbType.Decimal, appVersion);
                        AddInParameter(cmd, "@cllg_TelsaRioAssembly", SqlDbType.VarChar, paraAssembly);
                        AddInParameter(cmd, "@pcrm_RegID", SqlDbType.Int, pcrmRegID);
                        status = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }

        /// <summary>
        /// paraTimeStatus is a second, separate result: it is filled from the Bit output only when
        /// ExecuteCommand succeeds, and is false on every other path.
        /// </summary>
        public static bool UpdateJMPhoneTime(int cm_CompanyID, int jm_ModifyBy, int jm_PNRNO, string jm_PhoneTime, out bool paraTimeStatus)
        {
            bool status = false;
            paraTimeStatus = false;
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();

                if (conn.State == ConnectionState.Open)
                {
                    string query = "spuJM_Journey_PhoneTime";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@cm_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, "@jm_ModifyBy", SqlDbType.Int, jm_ModifyBy);
                        AddInParameter(cmd, "@jm_PNRNO", SqlDbType.Int, jm_PNRNO);
                        AddInParameter(cmd, "@jm_PhoneTime", SqlDbType.VarChar, jm_PhoneTime);
                        SqlParameter paraTimeStatusP = AddOutParameter(cmd, "@paraTimeStatus", SqlDbType.Bit);
                        status = ExecuteCommand(cmd);
                        if (status)
                        {
                            // ConvertToBoolean reads the Bit output value, which can be DBNull if
                            // the database never set it.
                            paraTimeStatus = AppShared.ConvertToBoolean(paraTimeStatusP.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }

        /// <summary>
        /// Cancels seats on an existing PNR and books the replacement in one command. It returns
        /// the execution status, passes back a message, and publishes route, arrangement and time
        /// change flags through AppShared for the calling screen.
        /// </summary>
        public static bool CancelAndInsertNewTicket(
            int paraJM_PNRNo, int paraBookingTypeID, string paraSeatNos, string journeyStartTime, int arrangementID, int bm_BranchID, int bm_UserID,
            double paraJM_Cancel_Amount, double paraJM_OrginalPayable, double RefundCharge, string RefundRemarks,
            out string paraMessage, int IsWalletCancellation)
        {
            bool status = false;
            paraMessage = "";
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                
                if (conn.State == ConnectionState.Open)
                {
                    string query = "spu_CancelAndInsert_New";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@paraJM_PNRNo", SqlDbType.Int, paraJM_PNRNo);
                        AddInParameter(cmd, "@paraBookingTypeID", SqlDbType.Int, paraBookingTypeID);
                        AddInParameter(cmd, "@bm_BranchID", SqlDbType.Int, bm_BranchID);
                        AddInParameter(cmd, "@bum_UserID", SqlDbType.Int, bm_UserID);
                        AddInParameter(cmd, "@paraSeatNos", SqlDbType.VarChar, paraSeatNos);
                        AddInParameter(cmd, "@journeyStartTime", SqlDbType.VarChar, journeyStartTime);
                        AddInParameter(cmd, "@arrangementID", SqlDbType.Int, arrangementID);
                        AddInParameter(cmd, "@paraJM_Cancel_Amount", SqlDbType.Float, paraJM_Cancel_Amount);
                        // An original payable of exactly 0 is sent as DBNull instead of 0. For
                        // example, 0.0 goes as NULL, while 150.5 goes as 150.5.
                        AddInParameter(cmd, "@paraJM_OrginalPayable", SqlDbType.Float, paraJM_OrginalPayable != 0 ? paraJM_OrginalPayable : (object)DBNull.Value);                        

                        AddInParameter(cmd, "@IsWalletCancellation", SqlDbType.Int, IsWalletCancellation);                    
                        AddInParameter(cmd, "@RefundCharge", SqlDbType.Float, RefundCharge);
                        AddInParameter(cmd, "@RefundRemarks", SqlDbType.NVarChar, RefundRemarks);
                        // Registration, refund type and branch user come from AppShared session
                        // state, not from the arguments.
                        AddInParameter(cmd, "@RegID", SqlDbType.Int, AppShared.RegistrationID);
                        
                        AddInParameter(cmd, "@AgentRefundType", SqlDbType.Int, AppShared.AgentRefundType);
                        // The admin user ID is taken from the first row of
                        // AppShared.dtAdminUserLogin, or 0 when that table has no rows. This
                        // overload and the assembly one below are called without an explicit
                        // SqlDbType.
                        AddInParameter(cmd, "@bm_AdminUserID", AppShared.dtAdminUserLogin.Rows.Count > 0 ? AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["bum_BranchUserID"]) : 0);
                        AddInParameter(cmd, "@bum_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(cmd, "@cllg_TelsaRioAssembly", AppShared.CurrentTelsaRioAssembly);
                        // Four outputs are declared: a 4000-character message and three Bit flags,
                        // all read only after a successful execute.
                        SqlParameter paraMessageP = AddOutParameter(cmd, "@paraMessage", SqlDbType.VarChar, 4000);
                        SqlParameter paraIsRouteTimeInActiveP = AddOutParameter(cmd, "@paraIsRouteTimeInActive", SqlDbType.Bit);
                        SqlParameter paraIsArrangementChangedP = AddOutParameter(cmd, "@paraIsArrangementChanged", SqlDbType.Bit);
                        SqlParameter paraIsTimeChangedP = AddOutParameter(cmd, "@paraIsTimeChanged", SqlDbType.Bit);
                        status = ExecuteCommand(cmd);

                        // PrintTicket and IsRouteTimeInActive are reset on every outcome.
                        // IsArrangementChanged and IsTimeChanged are assigned only inside the
                        // success branch, so after a failure they keep whatever values they held
                        // before this call.
                        AppShared.PrintTicket = false;
                        AppShared.IsRouteTimeInActive = false;
                        if (status)
                        {
                            paraMessage = AppShared.SafeString(paraMessageP.Value);
                            AppShared.IsRouteTimeInActive = AppShared.ConvertToBoolean(paraIsRouteTimeInActiveP.Value);
                            AppShared.IsArrangementChanged = AppShared.ConvertToBoolean(paraIsArrangementChangedP.Value);
                            AppShared.IsTimeChanged = AppShared.ConvertToBoolean(paraIsTimeChangedP.Value);
                        }
                        else
                        {
                            // On failure the caller gets a fixed message and the user also sees it
                            // in a modal error box through ZalviRen.Show, before the connection is
                            // closed.
                            paraMessage = "Error resolving ticket changes.";
                            ZalviRen.Show(paraMessage, "Error", ZalviRen.MessageIcon.Error);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }

        /// <summary>
        /// Writes a connection-error record for a registration and host. It opens its own
        /// connection through GetConnection, so the record is stored only if that connection opens;
        /// otherwise it returns false.
        /// </summary>
        public static bool InsertDBConnectErrLog(int paraRegID, string paraMsg, string paraHostName)
        {
            bool status = false;
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();

                if (conn.State == ConnectionState.Open)
                {
                    string query = "spiDBConnectErrLog";
                    using (SqlCommand cmd = new SqlCommand(query, conn))
                    {
                        AddInParameter(cmd, "@pcrm_RegID", SqlDbType.Int, paraRegID);
                        AddInParameter(cmd, "@pcrm_HostName", SqlDbType.VarChar, paraHostName);
                        // The error date is sent as text from DateTime.Now.ToString(), so it uses
                        // local time and the current culture's date format, not a typed DateTime.
                        AddInParameter(cmd, "@cllg_ErrDate", SqlDbType.VarChar, DateTime.Now.ToString());
                        AddInParameter(cmd, "@cllg_ErrMsg", SqlDbType.VarChar, paraMsg);
                        status = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error -> " + ex.ToString());
            }
            finally
            {
                CloseConnection(conn);
                conn = null;
                GC.Collect();
            }
            return status;
        }
    }
}
