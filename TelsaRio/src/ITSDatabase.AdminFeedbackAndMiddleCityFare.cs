/*
 * Wraps several stored procedures as static ITSDatabase methods. They record a user login; read a
 * bus map, pickup-variant route times, middle-city fares and agent pending amounts; load and save
 * admin feedback; and submit a prepaid branch recharge request. Each method opens its own
 * connection with GetConnection, runs the procedure only when the connection reports Open, fills
 * most parameters from session values on AppShared, and closes the connection in a finally block.
 * Exceptions are logged through AppShared.SetErrorLog and swallowed, so callers get an empty
 * DataTable or no change rather than an exception. Four methods re-run their procedure while the
 * data layer reports IsSecCalRequired, up to AppShared.SameJourneyDateRetryCount extra times.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Writes one login-history row for the current session. Only LoginType and IPAddress come
        /// from the caller; every other value is read from AppShared. Nothing is returned, so a
        /// failed insert shows up only in the error log.
        /// </summary>
        public static void SetUserLogInHistory(int LoginType, string IPAddress)
        {
            // Created before the try so the finally block has a connection object to pass to
            // CloseConnection even when GetConnection throws.
            SqlConnection Conn = new SqlConnection();
            try
            {
                int intUserId = 0;
                if (AppShared.Admin_User_Id != 0)
                {
                    // This branch only runs for a non-zero admin id, so a positive admin id is
                    // stored as USER_ID and a negative one falls back to the branch user id, as in
                    // InsertLoginHistory. An admin id of zero also uses the branch user id.
                    if (AppShared.Admin_User_Id > 0) { intUserId = AppShared.Admin_User_Id; }
                    else { intUserId = AppShared.Branch_User_Id; }
                }
                else { intUserId = AppShared.Branch_User_Id; }

                // If the connection is not open, the procedure is skipped and no history row is
                // written, with nothing logged for that case.
                Conn = GetConnection();
                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Rq = new SqlCommand("PROC_InsertUserLoginHistory", Conn))
                    {
                        AddInParameter(Rq, "RegisterID", SqlDbType.Int, AppShared.RegistrationID);
                        AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(Rq, "BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        // The branch user id is always sent here, whatever the admin id is; the
                        // admin-or-branch choice made above travels separately in USER_ID.
                        AddInParameter(Rq, "BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(Rq, "LoginType", SqlDbType.TinyInt, LoginType);
                        AddInParameter(Rq, "IsOtherBranchLogin", SqlDbType.TinyInt, AppShared.IsOtherBranchLogin);
                        AddInParameter(Rq, "CurrentBusAssemblyID", SqlDbType.VarChar, AppShared.CurrentTelsaRioAssembly);
                        AddInParameter(Rq, "IPAddress", SqlDbType.VarChar, IPAddress);
                        AddInParameter(Rq, "USER_ID", SqlDbType.Int, intUserId);
                        bool Exe = ExecuteCommand(Rq);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase " + ex.ToString());
            }
            finally
            {
                // Runs after success, after a skipped call and after a logged exception alike. The
                // reference is then cleared and a garbage collection is forced; every method in
                // this group ends the same way.
                CloseConnection(Conn);
                Conn = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Returns the bus map rows for a bus code within the session company. The table is empty
        /// when the connection is not open or the call throws.
        /// </summary>
        public static DataTable GetBusmapDetailByBusNo(string BusNo)
        {
            DataTable Dt = new DataTable();
            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();
                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Rq = new SqlCommand("PROC_FetchBusmap", Conn))
                    {
                        AddInParameter(Rq, "BM_CD", SqlDbType.NVarChar, BusNo);
                        AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        // The map type flag is fixed at 1 for this lookup; a caller cannot request
                        // another type through this method.
                        AddInParameter(Rq, "BusMapTypeFlag", SqlDbType.TinyInt, 1);
                        Dt = GetDataTable(Rq);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase " + ex.ToString());
            }
            finally
            {
                CloseConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Dt;
        }
        /// <summary>
        /// Returns route times for a pickup variant and passes the procedure's text message back
        /// through RetMessage alongside the table.
        /// </summary>
        public static DataTable GetRouteTimePickupVariation(int CM_CompanyID, int RM_RouteID, int RT_RouteTimeID, string JM_JourneyDate, int FromCityID, int ToCityID, int PSI_IsSameDay, ref string RetMessage)
        {
            DataTable Dt = new DataTable();
            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();
                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Rq = new SqlCommand("PROC_FetchRouteTimeForPickupVariant", Conn))
                    {
                        AddInParameter(Rq, "CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(Rq, "RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(Rq, "RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        AddInParameter(Rq, "JourneyDate", SqlDbType.VarChar, JM_JourneyDate);
                        // The city ids arrive as int but are sent as BigInt parameters, which
                        // widens them without losing any value.
                        AddInParameter(Rq, "FromCityID", SqlDbType.BigInt, FromCityID);
                        AddInParameter(Rq, "ToCityID", SqlDbType.BigInt, ToCityID);
                        AddInParameter(Rq, "PickupIsSameDay", SqlDbType.TinyInt, PSI_IsSameDay);
                        // Output parameter of up to 200 characters. Execution fills it, so it can
                        // only be read after GetDataTable has run the command.
                        SqlParameter Retmsg = AddOutParameter(Rq, "ReturnMessage", SqlDbType.VarChar, 200);
                        Dt = GetDataTable(Rq);
                        // If an exception is thrown before this line, RetMessage keeps whatever
                        // value the caller passed in by ref.
                        RetMessage = AppShared.SafeString(Retmsg.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase " + ex.ToString());
            }
            finally
            {
                CloseConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Dt;
        }

        /// <summary>
        /// Fetches middle-city fares for a route time and journey date. It re-runs the procedure
        /// while GetDataTable reports that a second calculation is required.
        /// </summary>
        public static DataTable FetchMiddleCityFare(Class.Properties.dbParameters OBJECTS, int IsForFare)
        {
            DataTable Dt = new DataTable();
            // Counts passes for the retry limit. With SameJourneyDateRetryCount at 3, retries
            // happen at counts 1, 2 and 3, so the procedure runs at most four times. A limit of 0
            // or less means a single run.
            int intCount = 1;
            while (true)
            {
                // Each pass gets a fresh connection. The previous one was already closed, because
                // the finally block runs before continue moves to the next pass.
                SqlConnection Conn = new SqlConnection();
                bool IsSecCalRequired = false;
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand Rq = new SqlCommand("PROC_FetchMiddleCityFare", Conn))
                        {
                            // These calls use the AddInParameter overload without an SqlDbType, so
                            // each parameter's type is decided by that helper from the value taken
                            // from OBJECTS.
                            AddInParameter(Rq, "CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(Rq, "RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(Rq, "RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(Rq, "JourneyDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(Rq, "FromCityID", OBJECTS.JM_JourneyFrom);
                            AddInParameter(Rq, "IsForFare", IsForFare);
                            AddInParameter(Rq, "PickupIsSameDay", OBJECTS.PSI_IsSameDay);
                            // On the last allowed pass the table is kept and returned even if
                            // IsSecCalRequired is still true.
                            Dt = GetDataTable(Rq, out IsSecCalRequired);
                            // IF SAME JOURNEY DATE IS SELECTED AND THE CALCULATION ARE DONE WAY BEFORE...THEN RETRY AND GET THE DATA
                            if (IsSecCalRequired && intCount <= AppShared.SameJourneyDateRetryCount) { intCount += 1; continue; }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception ends the loop with no retry. Dt then holds the table from the
                    // last pass that completed GetDataTable, or the initial empty table.
                    AppShared.SetErrorLog("ITSDatabase FetchMiddleCityFare: " + ex.ToString());
                }
                finally
                {
                    CloseConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
                // Reached after any pass that did not continue: a normal result, retries used up,
                // a connection that was not open, or a logged exception.
                break;
            }
            return Dt;
        }
        /// <summary>
        /// Loads the feedback questions and the executive list into shared tables on AppShared
        /// instead of returning them. Callers read AppShared.dtAdminQuestions and
        /// AppShared.dtExecutiveMaster afterwards.
        /// </summary>
        public static void GetAdminFeedBackQuestions()
        {
            int intCount = 1;
            while (true)
            {
                // Created fresh on each pass so a retried result set never carries tables over
                // from the previous pass.
                DataSet DS = new DataSet();
                SqlConnection Conn = new SqlConnection();
                bool IsSecCalRequired = false;
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand Rq = new SqlCommand("PROC_FetchAllInitialMasterDataForBusAppFeedBack", Conn))
                        {
                            AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                            AddInParameter(Rq, "BranchID", SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(Rq, "BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            DS = GetDataSet(Rq, out IsSecCalRequired);
                            // IF SAME JOURNEY DATE IS SELECTED AND THE CALCULATION ARE DONE WAY BEFORE...THEN RETRY AND GET THE DATA
                            if (IsSecCalRequired && intCount <= AppShared.SameJourneyDateRetryCount)
                            {
                                intCount += 1;
                                continue;
                            }
                            else
                            {
                                // Both shared tables are replaced only when exactly two result
                                // tables arrive. Any other count, including zero, leaves the
                                // earlier AppShared values in place. Copy detaches the stored
                                // tables from DS.
                                if (DS.Tables.Count == 2)
                                {
                                    AppShared.dtAdminQuestions = DS.Tables[0].Copy();
                                    AppShared.dtExecutiveMaster = DS.Tables[1].Copy();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("ITSDatabase GetAdminFeedBackQuestions: " + ex.ToString());
                }
                finally
                {
                    CloseConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
                break;
            }
        }
        /// <summary>
        /// Saves one answered feedback question with the free-text suggestion and returns the
        /// procedure's first result table, or an empty table.
        /// </summary>
        public static DataTable InsertUserAdminFeedBack(Class.Properties.Prop_AdminQuestions Obj, string Suggestion)
        {
            int intCount = 1;
            DataTable DTTable;
            while (true)
            {
                // Reset at the start of each pass. It is filled only on the pass that does not
                // retry, so the returned table comes from that pass or stays empty.
                DTTable = new DataTable();
                DataSet DS = new DataSet();
                SqlConnection Conn = new SqlConnection();
                bool IsSecCalRequired = false;
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand Rq = new SqlCommand("PROC_InsertUserAdminFeedBack", Conn))
                        {
                            AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                            AddInParameter(Rq, "BranchID", SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(Rq, "BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(Rq, "EM_ID", SqlDbType.Int, Obj.EM_ID);
                            AddInParameter(Rq, "AFM_ID", SqlDbType.BigInt, Obj.AFM_ID);
                            AddInParameter(Rq, "AFM_Questions", SqlDbType.VarChar, Obj.AFM_Questions);
                            AddInParameter(Rq, "AFM_Ans1", SqlDbType.VarChar, Obj.AFM_Ans1);
                            AddInParameter(Rq, "AFM_Ans2", SqlDbType.VarChar, Obj.AFM_Ans2);
                            AddInParameter(Rq, "AFM_Ans3", SqlDbType.VarChar, Obj.AFM_Ans3);
                            AddInParameter(Rq, "AFM_Ans4", SqlDbType.VarChar, Obj.AFM_Ans4);
                            AddInParameter(Rq, "AFM_Answer", SqlDbType.VarChar, Obj.AFM_Answer);
                            AddInParameter(Rq, "IPAddress", SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(Rq, "Suggestion", SqlDbType.VarChar, Suggestion);
                            // A retry runs PROC_InsertUserAdminFeedBack again with the same
                            // parameters, so the write itself is repeated on each pass.
                            DS = GetDataSet(Rq, out IsSecCalRequired);
                            // IF SAME JOURNEY DATE IS SELECTED AND THE CALCULATION ARE DONE WAY BEFORE...THEN RETRY AND GET THE DATA
                            if (IsSecCalRequired && intCount <= AppShared.SameJourneyDateRetryCount)
                            {
                                intCount += 1;
                                continue;
                            }
                            else
                            {
                                // Only the first result table is kept; any further tables are
                                // ignored, and a result with no tables leaves DTTable empty.
                                if (DS.Tables.Count > 0)
                                {
                                    DTTable = DS.Tables[0].Copy();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("ITSDatabase InsertUserAdminFeedBack: " + ex.ToString());
                }
                finally
                {
                    CloseConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
                break;
            }
            return DTTable;
        }

        /// <summary>
        /// Submits a recharge request for the session branch and returns the procedure's first
        /// result table. It follows the same bounded retry and first-table rules as
        /// InsertUserAdminFeedBack.
        /// </summary>
        public static DataTable PrepaidBranchRechargeRequest(string BRR_Remarks, double BRR_Amount)
        {
            int intCount = 1;
            DataTable DTTable;
            while (true)
            {
                DTTable = new DataTable();
                DataSet DS = new DataSet();
                SqlConnection Conn = new SqlConnection();
                bool IsSecCalRequired = false;
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand Rq = new SqlCommand("PROC_InsertPrepaidBranchRechargeRequest", Conn))
                        {
                            AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                            AddInParameter(Rq, "BranchID", SqlDbType.Int, AppShared.Branch_Id);
                            // The double amount is passed as a Money parameter; the remarks and
                            // the session's live IP address go as VarChar.
                            AddInParameter(Rq, "BRR_Amount", SqlDbType.Money, BRR_Amount);
                            AddInParameter(Rq, "BRR_Remarks", SqlDbType.VarChar, BRR_Remarks);
                            AddInParameter(Rq, "BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(Rq, "LiveIPAddress", SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(Rq, "REGISTRATIONID", SqlDbType.VarChar, AppShared.RegistrationID);
                            DS = GetDataSet(Rq, out IsSecCalRequired);
                            // IF SAME JOURNEY DATE IS SELECTED AND THE CALCULATION ARE DONE WAY BEFORE...THEN RETRY AND GET THE DATA
                            if (IsSecCalRequired && intCount <= AppShared.SameJourneyDateRetryCount)
                            {
                                // Each retry re-submits the recharge request with the same amount
                                // and remarks.
                                intCount += 1;
                                continue;
                            }
                            else
                            {
                                if (DS.Tables.Count > 0)
                                {
                                    DTTable = DS.Tables[0].Copy();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("ITSDatabase PrepaidBranchRechargeRequest: " + ex.ToString());
                }
                finally
                {
                    CloseConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
                break;
            }
            return DTTable;
        }

        /// <summary>
        /// Reads the pending amount rows for one agent in the session company in a single attempt,
        /// with no retry loop. The table is empty on failure.
        /// </summary>
        public static DataTable FetchAgentPendingAmount(int AM_AgentID)
        {
            DataTable DTTable = new DataTable();
            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();
                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Rq = new SqlCommand("PROC_FetchAgentPendingAmount", Conn))
                    {
                        AddInParameter(Rq, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        // The int agent id is sent as a BigInt parameter, widened without change.
                        AddInParameter(Rq, "AM_AgentID", SqlDbType.BigInt, AM_AgentID);
                        DTTable = GetDataTable(Rq);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase FetchAgentPendingAmount: " + ex.ToString());
            }
            finally
            {
                CloseConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return DTTable;
        }
    }

}
