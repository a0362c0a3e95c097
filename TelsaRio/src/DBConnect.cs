/*
 * Runs stored procedures against a SQL Server database whose connection details are read from a
 * settings table through ITSDatabase. Each public operation follows one sequence: OpenConnection
 * builds the connection string and stores a new open connection in a static field. Next, a
 * SqlCommand is created in the shared command field and given parameters, and ExecuteCommand
 * attaches the shared connection and runs it. CloseConnection then runs in a finally block.
 * Because the connection and command live in static fields, ExecuteCommand depends on
 * OpenConnection having succeeded earlier in the same sequence.
 */
using System;
using System.Data.SqlClient;
using System.Data;


namespace TelsaRio
{
    public static class DBConnect
    {
        /// <summary>
        /// Replaced on each OpenConnection call and closed by CloseConnection; ExecuteCommand reads
        /// it, so it must be open before that call.
        /// </summary>
        private static SqlConnection mobjSqlConnection = null;
        /// <summary>
        /// Holds the command being built by UpdateDBConnectSuccessLog or db_TestTransaction_Insert;
        /// ExecuteCommand sets its timeout.
        /// </summary>
        private static SqlCommand mobjSqlCommand = null;

        #region TMP_CHANGE

        /// <summary>
        /// Rebuilt from the database on every read, so each OpenConnection first queries
        /// TB_Application_Setting. Returns an empty string when no ConString row exists.
        /// </summary>
        private static string gmstrConnectString
        {
            get
            {
                string paraServer = "";
                string paraDB = "";
                string paraUserID = "";
                string paraPassword = "";
                DataTable dt = ITSDatabase.GetDataTable(@"Select * from TB_Application_Setting Where Type ='App' and Name ='ConString' ");
                if (dt.Rows.Count > 0)
                {
                    string strValue = AppShared.SafeString(dt.Rows[0]["Value"]);
                    string[] paraSplit = strValue.Split(';');
                    if (paraSplit != null)
                    {
                        // Only even-indexed parts are read, apart from part 1, which the longer
                        // form joins to the server. With fewer than five parts nothing is assigned
                        // and every field stays empty.
                        for (int i = 0; i < paraSplit.Length; i = i + 2)
                        {
                            // Exactly five parts: parts 0, 2 and 4 become server, database and
                            // user ID; i stops at 4, so the i == 6 branch is not reached here.
                            if (paraSplit.Length == 5)
                            {
                                if (i == 0)
                                    paraServer = paraSplit[i].ToString().Trim();
                                if (i == 2)
                                    paraDB = paraSplit[i].ToString().Trim();
                                if (i == 4)
                                    paraUserID = paraSplit[i].ToString().Trim();
                                if (i == 6)
                                    paraPassword = paraSplit[i].ToString().Trim();
                            }
                            else if (paraSplit.Length >= 5)
                            {
                                // More than five parts: parts 0 and 1 are joined with a backslash,
                                // e.g. "a;b;c;d;e;f;g" gives Server=a\b, Database=c, User ID=e,
                                // Password=g.
                                if (i == 0)
                                    paraServer = paraSplit[i].ToString().Trim() + "\\" + paraSplit[(i + 1)].ToString().Trim();
                                if (i == 2)
                                    paraDB = paraSplit[i].ToString().Trim();
                                if (i == 4)
                                    paraUserID = paraSplit[i].ToString().Trim();
                                if (i == 6)
                                    paraPassword = paraSplit[i].ToString().Trim();
                            }

                        }
                    }

                    // Each value is followed by a semicolon, and a 300-second connect timeout is
                    // appended.
                    string[] paraConnectionString = { 
                                                         "Server="
                                                        ,paraServer+";" 
                                                        ,"Database="
                                                        ,paraDB+";"
                                                        ,"User ID="
                                                        ,paraUserID+";"
                                                        ,"Password="
                                                        ,paraPassword+";"
                                                        ,"Connect Timeout=300;"
                                                     }; 
                    strValue = string.Concat(paraConnectionString);
                    return strValue;
                }
                else
                {
                    return "";

                }
            }
        }

        #endregion

        /// <summary>
        /// Open connection
        /// </summary>
        public static bool OpenConnection()
        {
            try
            {
                GC.Collect();
                mobjSqlConnection = new SqlConnection(gmstrConnectString);
                mobjSqlConnection.Open();
            }
            catch (Exception ex)
            {
                // Failures are logged with the registration ID and machine name instead of being
                // rethrown, so callers learn of them only through the return value.
                bool bStatus = ITSDatabase.InsertDBConnectErrLog(AppShared.RegistrationID, "Registration Id :" + ex.ToString(), System.Environment.MachineName);
            }

            // True only when Open completed.
            return mobjSqlConnection.State == ConnectionState.Open;

        }



        /// <summary>
        /// Close connection
        /// </summary>
        public static void CloseConnection()
        {
            try
            {
                mobjSqlConnection.Close();
                mobjSqlConnection.Dispose();
                GC.Collect();
            }
            catch
            {
                // Any exception from closing or disposing is swallowed, and GC.Collect still runs.
                GC.Collect();
            }
        }

        public static bool ExecuteCommand(SqlCommand paraCmd)
        {
            bool ret = false;
            try
            {

                // Uses the shared connection, so OpenConnection must have succeeded first; the
                // command text is run as a stored procedure name.
                paraCmd.Connection = mobjSqlConnection;
                paraCmd.CommandType = CommandType.StoredProcedure;
                // The timeout is set on the shared command field, which both callers pass as
                // paraCmd, so it applies to the command being run.
                mobjSqlCommand.CommandTimeout = 600;
                paraCmd.ExecuteNonQuery();
                ret = true;
            }
            catch
            {
            }
            // Any failure in execution returns false without logging.
            return ret;
        }

        #region UpdateDBConnectSuccessLog

        public static bool UpdateDBConnectSuccessLog(int paraRegID, string paraMsg, string paraHostName)
        {
            bool bStatus = false;

            try
            {
                // If opening fails, bStatus stays false and no command is built; the finally block
                // still closes.
                bStatus = OpenConnection();
                if (bStatus)
                {

                    using (mobjSqlCommand = new SqlCommand("pro_DBConnectSuccessLog_Update"))
                    {
                        ITSDatabase.AddInParameter(mobjSqlCommand, "@ComputerName", System.Data.SqlDbType.VarChar, paraHostName);

                        ITSDatabase.AddInParameter(mobjSqlCommand, "@RegistrationID", System.Data.SqlDbType.Int, paraRegID);

                        // The activity date is the current local time, passed as a formatted
                        // string.
                        ITSDatabase.AddInParameter(mobjSqlCommand, "@ActivityDate", System.Data.SqlDbType.DateTime, System.DateTime.Now.ToString());

                        ITSDatabase.AddInParameter(mobjSqlCommand, "@ActivityMessage", System.Data.SqlDbType.VarChar, paraMsg);

                        bStatus = ExecuteCommand(mobjSqlCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("UpdateDBConnectSuccessLog :" + ex.ToString());
            }
            finally
            {
                // Runs on every path, including when OpenConnection failed.
                CloseConnection();
            }
            return bStatus;
        }

        #endregion

        /// <summary>
        /// Follows the same open, execute and close sequence as UpdateDBConnectSuccessLog, but the
        /// execution result is not returned to the caller.
        /// </summary>
        public static void db_TestTransaction_Insert(int PNRNO)
        {
            bool bStatus = false;
            try
            {
                bStatus = OpenConnection();
                if (bStatus)
                {

                    using (mobjSqlCommand = new SqlCommand("PRO_PNR_NO_Insert"))
                    {
                        // The registration ID comes from AppShared rather than from a parameter.
                        ITSDatabase.AddInParameter(mobjSqlCommand, "@RegistrationID", System.Data.SqlDbType.Int, AppShared.RegistrationID);

                        ITSDatabase.AddInParameter(mobjSqlCommand, "@PNRNO", System.Data.SqlDbType.Int, PNRNO);

                        bStatus = ExecuteCommand(mobjSqlCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("UpdateDBConnectSuccessLog :" + ex.ToString());
            }
            finally
            {
                CloseConnection();
            }
        }
    }
}
