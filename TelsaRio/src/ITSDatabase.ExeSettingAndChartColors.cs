/*
 * Wraps database commands for a partial ITSDatabase class: reading desk-app credentials, SMS
 * access details, PNR statistics and chart colors, and writing journey updates, executive
 * settings, chart colors and login history. Every method follows the same path: get a connection
 * from GetConnection, and only if it is open, bind parameters with AddInParameter, then read rows
 * with GetDataTable or run ExecuteCommand. Exceptions are caught and written through
 * AppShared.SetErrorLog instead of thrown, so callers see empty strings, an empty table or false.
 * The finally block of every method passes the connection to CloseConnection and forces a garbage
 * collection. Some values come from AppShared session state rather than from the arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Security.Cryptography;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
    #region Basic
        /// <summary>
        /// Both out values are set to empty strings first, so they are assigned on every path. Only
        /// the first returned row is read, and its user id and password columns are decrypted with
        /// AppShared.Login_Key. If there are no rows, the connection is not open, or anything
        /// throws, callers get empty strings or whatever was assigned before the failure.
        /// </summary>
        public static void GetDeskAppUser_Password(int cm_CompanyID, out string ParaUserName, out string paraPassword)
        {
            paraPassword = "";
            ParaUserName = "";
            // The placeholder connection is replaced by GetConnection. If GetConnection throws,
            // con still holds this unopened object, so the finally block never passes null to
            // CloseConnection.
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                // A connection that is not open skips the work silently: nothing is logged and the
                // defaults are returned.
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_getDeskAppUser_Password";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        DataTable datatable = GetDataTable(cmd);
                        if (datatable.Rows.Count > 0)
                        {
                            ParaUserName = AppShared.SafeString(datatable.Rows[0]["UM_User_Id"]);
                            paraPassword = AppShared.SafeString(datatable.Rows[0]["UM_User_Password"]);
                            ParaUserName = AppShared.DecryptString(ParaUserName, AppShared.Login_Key);
                            // If this second decryption throws, the catch leaves paraPassword
                            // holding the raw column value while ParaUserName is already
                            // decrypted.
                            paraPassword = AppShared.DecryptString(paraPassword, AppShared.Login_Key);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged and swallowed, so the caller cannot tell a failure from
                // an empty result.
                AppShared.SetErrorLog("MyBase.GetDeskAppUser_Password " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                // Every method in this class forces a full collection after closing its
                // connection.
                GC.Collect();
            }
        }

        
        /// <summary>
        /// Starts with an empty DataTable and returns it unchanged when the connection is not open
        /// or the call throws. Otherwise it returns whatever GetDataTable produced for the given
        /// company.
        /// </summary>
        public static DataTable FetchSMSAccessDetails(int paraCM_CompanyID)
        {
            DataTable datatable = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_FetchSMSAccessDetails";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        datatable = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.FetchSMSAccessDetails " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return datatable;
        }

        /// <summary>
        /// The PNR comes from the argument, but the company id comes from
        /// AppShared.Company_Id_Session. That session value must be set before calling, or the
        /// lookup runs against whatever company id it currently holds.
        /// </summary>
        public static DataTable FetchPNRStatistics(int paraPNRNo)
        {
            DataTable datatable = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_FetchPNRStatistics";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@JL_PNRNo", SqlDbType.Int, paraPNRNo);
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        datatable = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.FetchPNRStatistics " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return datatable;
        }

        /// <summary>
        /// Returns ExecuteCommand's result, or false if the connection is not open or an exception
        /// is caught. The acting user and registration id are taken from AppShared.Branch_User_Id
        /// and AppShared.RegistrationID rather than from the arguments.
        /// </summary>
        public static Boolean UpdateJourneyInformation(int paraCM_CompanyID, int paraPNRNo, int paraPM_PickUpID, string paraJM_Remarks, int Modify_RemarkID, string paraJM_Phone1)
        {
            Boolean blnResult = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_updatejourneyinformationNew_V1";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@JL_PNRNo", SqlDbType.Int, paraPNRNo);
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmd, "@PM_PickUpID", SqlDbType.Int, paraPM_PickUpID);
                        // Remarks and phone are bound as VarChar, while the chart color methods
                        // below use NVarChar.
                        AddInParameter(cmd, "@JM_Remarks", SqlDbType.VarChar, paraJM_Remarks);
                        AddInParameter(cmd, "@UM_UserId", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(cmd, "@Modify_RemarkID", SqlDbType.Int, Modify_RemarkID);
                        AddInParameter(cmd, "@RegistrationID", SqlDbType.Int, AppShared.RegistrationID);
                        AddInParameter(cmd, "@JM_Phone1", SqlDbType.VarChar, paraJM_Phone1);
                        blnResult = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.UpdateJourneyInformation " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return blnResult;
        }
    #endregion

    #region Executive Setting


        /// <summary>
        /// Sends the company, branch and user ids followed by twelve setting values, all bound as
        /// Int. Errors are logged and not thrown, and the returned table is the one created at
        /// entry.
        /// </summary>
        public static DataTable InsertExeSetting(int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID,
                                int paraES_ThemeID, int paraES_DefaultBookingTypeID, int paraES_BookingDateSetting,
                                int paraES_TicketReport, int paraES_OnlineAgentNeed, int paraES_OpenRoutePopUp,
                                int paraES_PhoneValidationNeed, int paraES_DefaultToolTip, int ES_IsShowCalender,
                                int ES_IsShowBusTypeFilter, int ES_IsHTTPS, int ES_ClearSeatsOnNewRoute)
        {
            DataTable datatable = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_InsertExeSetting";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmd, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmd, "@UM_UserId", SqlDbType.Int, paraUM_UserID);

                        // The setting parameters are bound in the same order as the method's
                        // arguments. A new setting needs a matching argument and an AddInParameter
                        // call here.
                        AddInParameter(cmd, "@ES_ThemeID", SqlDbType.Int, paraES_ThemeID);
                        AddInParameter(cmd, "@ES_DefaultBookingTypeID", SqlDbType.Int, paraES_DefaultBookingTypeID);
                        AddInParameter(cmd, "@ES_BookingDateSetting", SqlDbType.Int, paraES_BookingDateSetting);
                        AddInParameter(cmd, "@ES_TicketReport", SqlDbType.Int, paraES_TicketReport);
                        AddInParameter(cmd, "@ES_OnlineAgentNeed", SqlDbType.Int, paraES_OnlineAgentNeed);
                        AddInParameter(cmd, "@ES_OpenRoutePopUp", SqlDbType.Int, paraES_OpenRoutePopUp);
                        AddInParameter(cmd, "@ES_PhoneValidationNeed", SqlDbType.Int, paraES_PhoneValidationNeed);
                        AddInParameter(cmd, "@ES_DefaultToolTip", SqlDbType.Int, paraES_DefaultToolTip);
                        AddInParameter(cmd, "@ES_IsShowCalender", SqlDbType.Int, ES_IsShowCalender);
                        AddInParameter(cmd, "@ES_IsShowBusTypeFilter", SqlDbType.Int, ES_IsShowBusTypeFilter);
                        AddInParameter(cmd, "@ES_IsHTTPS", SqlDbType.Int, ES_IsHTTPS);
                        AddInParameter(cmd, "@ES_ClearSeatsOnNewRoute", SqlDbType.Int, ES_ClearSeatsOnNewRoute);

                        Boolean blnResult = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.InsertExeSetting " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return datatable;
        }
        /// <summary>
        /// Follows the same pattern as FetchSMSAccessDetails. It returns an empty table when the
        /// connection is not open or an error is logged, and GetDataTable's result otherwise.
        /// </summary>
        public static DataTable FetchChartForeColor(int paraCM_CompanyID)
        {
            DataTable datatable = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_FetchChartForeColor";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        datatable = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.FetchChartForeColor " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return datatable;
        }

        /// <summary>
        /// Saves fifteen color strings for one company, each bound as NVarChar, and returns
        /// ExecuteCommand's result. It returns false when the connection is not open or an
        /// exception is caught.
        /// </summary>
        public static Boolean InsertChartForeColor(int paraCM_CompanyID, string paraES_ConfColor, string paraES_PhColor,
                                                string paraES_AgColor, string paraES_AgQuotaColor, string paraES_GuestColor,
                                                string paraES_BankC, string paraES_CompC, string paraES_BranchColor,
                                                string paraES_OnlineAgentColor, string paraES_B2CColor, string paraES_APiColor,
                                                string paraES_OnlineAgentPhoneColor, string paraES_OnlineAgentCardColor,
                                                string paraES_OnlineWallet, string paraES_RemotePayment)
        {
            Boolean blnResult = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    const string sqlstr = "sp_InsertChartForeColor";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmd, "@ES_ConfColor", SqlDbType.NVarChar, paraES_ConfColor);
                        AddInParameter(cmd, "@ES_PhColor", SqlDbType.NVarChar, paraES_PhColor);
                        AddInParameter(cmd, "@ES_AgColor", SqlDbType.NVarChar, paraES_AgColor);
                        AddInParameter(cmd, "@ES_AgQuotaColor", SqlDbType.NVarChar, paraES_AgQuotaColor);
                        AddInParameter(cmd, "@ES_GuestColor", SqlDbType.NVarChar, paraES_GuestColor);
                        AddInParameter(cmd, "@ES_BankC", SqlDbType.NVarChar, paraES_BankC);
                        AddInParameter(cmd, "@ES_CompC", SqlDbType.NVarChar, paraES_CompC);
                        AddInParameter(cmd, "@ES_BranchColor", SqlDbType.NVarChar, paraES_BranchColor);
                        AddInParameter(cmd, "@ES_OnlineAgentColor", SqlDbType.NVarChar, paraES_OnlineAgentColor);
                        AddInParameter(cmd, "@ES_B2CColor", SqlDbType.NVarChar, paraES_B2CColor);
                        AddInParameter(cmd, "@ES_APiColor", SqlDbType.NVarChar, paraES_APiColor);
                        AddInParameter(cmd, "@ES_OnlineAgentPhoneColor", SqlDbType.NVarChar, paraES_OnlineAgentPhoneColor);
                        AddInParameter(cmd, "@ES_OnlineAgentCardColor", SqlDbType.NVarChar, paraES_OnlineAgentCardColor);
                        AddInParameter(cmd, "@ES_OnlineWallet", SqlDbType.NVarChar, paraES_OnlineWallet);
                        AddInParameter(cmd, "@ES_RemotePayment", SqlDbType.NVarChar, paraES_RemotePayment);
                        blnResult = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("MyBase.InsertChartForeColor" + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return blnResult;
        }


    #endregion

    #region Login Hostory
    /// <summary>
    /// Records a login or logout for the given PC registration, company, branch and user. The
    /// creator id is resolved from session state before any database work.
    /// </summary>
    public static DataTable InsertLoginHistory(int PCRM_PCRegistrationID, int CM_CompanyID, int BM_BranchID, int UM_UserID, int LH_LoginType, string LH_Remarks)
{
        int intUserID = 0;
        // Picks the admin id when it is positive and the branch id otherwise. For example,
        // Admin_User_Id 0 gives Branch_User_Id, 7 gives 7, and -1 falls to the else branch, fails
        // the > 0 test and also gives Branch_User_Id.
        if (AppShared.Admin_User_Id == 0)
        {
            intUserID = AppShared.Branch_User_Id;
        }
        else
        {
            intUserID = AppShared.Admin_User_Id > 0 ? AppShared.Admin_User_Id : AppShared.Branch_User_Id;
        }

        DataTable datatable = new DataTable();
        SqlConnection con = new SqlConnection();
        try
            {
                // Session reads above happen outside the try, so any exception they raise is not
                // caught by this method's handler.
                con=GetConnection();
                if(con.State==ConnectionState.Open)
                {
                    const string sqlstr = "sp_InsertLoginHistory";
                    using (SqlCommand cmd = new SqlCommand(sqlstr, con))
                    {
                        AddInParameter(cmd, "@PCRM_PCRegistrationID", SqlDbType.Int, PCRM_PCRegistrationID);
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                        AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, UM_UserID);
                        AddInParameter(cmd, "@LH_LoginType", SqlDbType.Int, LH_LoginType);
                        // LH_LoginType 1 gives a "Login for " prefix and any other value gives
                        // "Logout for ". For example, type 1 with remarks "X" produces "Login for
                        // X Live IP:" followed by AppShared.LiveIP. If LiveIP is null, calling
                        // ToString throws, the catch logs it, and the command is never executed.
                        AddInParameter(cmd, "@LH_Remarks", SqlDbType.VarChar, ((LH_LoginType == 1 ?"Login for " : "Logout for ") + LH_Remarks) +" Live IP:" + AppShared.LiveIP.ToString());
                        // LH_CreatedBy is the session-derived id, which can differ from the
                        // UM_UserID argument bound above.
                        AddInParameter(cmd, "@LH_CreatedBy", SqlDbType.Int, intUserID);
                        // The boolean from ExecuteCommand is not used, so a failed insert is
                        // visible only where ExecuteCommand or the error log reports it.
                        ExecuteCommand(cmd);
                    }
                }
            }
            catch(Exception ex)
            {
                AppShared.SetErrorLog("MyBase.InsertLoginHistory " + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            // The table returned is the empty one created at entry, whatever happened above.
            return datatable;
        }
    #endregion
    }
}
