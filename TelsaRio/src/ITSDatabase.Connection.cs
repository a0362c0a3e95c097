/*
 * Wraps ADO.NET access to SQL Server for the rest of the static ITSDatabase class and adds a few
 * process-level helpers. ConnectionString assembles credentials and the catalog name from
 * AppShared state. GetConnection opens a fresh connection for each call and asks the user to retry
 * or quit on failure. The string-based ExecuteCommand and GetDataTable overloads open and close
 * their own connection. The SqlCommand-based overloads leave the connection to the caller.
 * Failures are logged through AppShared.SetErrorLog rather than rethrown, so callers learn of them
 * only from a false or empty result.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using System.IO;
using System.Diagnostics;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {

        #region ForSql Properties
        /// <summary>
        /// Makes one AppShared.DeleteFile call per search-rule resource key, in a fixed order. Each
        /// call passes a localized text looked up by that key and a flag read from the integer
        /// resource of the same key. Most flags go through AppShared.ConvertToBool. Three are
        /// compared with zero instead, so any nonzero value such as 2 gives true. The final call
        /// always passes false. Adding a new rule set means adding another line here with its own
        /// key.
        /// </summary>
        public static void DeleteStoredFiles()
        {
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_ALLOCATION_DEFAULT_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_ALLOCATION_DEFAULT_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_CREDIT_NOTE_LOCAL_REPAIRS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_CREDIT_NOTE_LOCAL_REPAIRS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_SBILL_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_SBILL_SEARCH_RULES)));
            // Unlike most lines here, this flag is computed with a direct nonzero test rather than
            // ConvertToBool; the same holds for the next line and for the general-expenses line.
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_COURIER_SEARCH_RULES, ""), resourceManager.GetInt(ResourcefileConstants.DELETE_COURIER_SEARCH_RULES) != 0);
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_COURIER_INTER_SEARCH_RULES, ""), resourceManager.GetInt(ResourcefileConstants.DELETE_COURIER_INTER_SEARCH_RULES) != 0);
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_CREDIT_NOTE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_CREDIT_NOTE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_DETAILED_CRR_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_DETAILED_CRR_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_DIRECT_INWARD_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_DIRECT_INWARD_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_INTER_BRANCH_CHALLAN_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_INTER_BRANCH_CHALLAN_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_DISPATCH_OUT_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_DISPATCH_OUT_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_BY_CARGO_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_BY_CARGO_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_BY_CARGO_SBILLS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_BY_CARGO_SBILLS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_BY_HO_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_BY_HO_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_BY_HO_SBILLS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_BY_HO_SBILLS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EDUCATION_SBILLS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EDUCATION_SBILLS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EMPLOYEE_OPERATIONALS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EMPLOYEE_OPERATIONALS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_EMPLOYEE_PAYMENTS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_EMPLOYEE_PAYMENTS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_FIN_AC_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_FIN_AC_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_FRIDAY_REINFORCEMENT_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_FRIDAY_REINFORCEMENT_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_GENERAL_EXPENSES_SEARCH_RULES, ""), resourceManager.GetInt(ResourcefileConstants.DELETE_GENERAL_EXPENSES_SEARCH_RULES) != 0);
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_HUMAN_RESOURCE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_HUMAN_RESOURCE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_HOLIDAY_ENTRY_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_HOLIDAY_ENTRY_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_LEVY_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_LEVY_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_LOCAL_ATTENDANCE_OPERATIONALS_SEARCH_RULE, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_LOCAL_ATTENDANCE_OPERATIONALS_SEARCH_RULE)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_LOCAL_ATTENDANCE_SALARY_SEARCH_RULE, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_LOCAL_ATTENDANCE_SALARY_SEARCH_RULE)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_LOCAL_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_LOCAL_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_LOCAL_FREIGHT_STOCK_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_LOCAL_FREIGHT_STOCK_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_MISDUES_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_MISDUES_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_MISC_EMPLOYEE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_MISC_EMPLOYEE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_NON_COUPON_LR_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_NON_COUPON_LR_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_PA_CODE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_PA_CODE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_PAY_BASIS_SEARCH_RULE, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_PAY_BASIS_SEARCH_RULE)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_POS_INVOICE_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_POS_INVOICE_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_PS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_PS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_RECONCILE_REPORTS_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_RECONCILE_REPORTS_SEARCH_RULES)));
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_RETAIL_COUPON_EXPENSES_SEARCH_RULES, ""), AppShared.ConvertToBool(resourceManager.GetInt(ResourcefileConstants.DELETE_RETAIL_COUPON_EXPENSES_SEARCH_RULES)));
            // This entry ignores any integer resource and hard-codes the flag to false.
            AppShared.DeleteFile(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.DELETE_BALTI_DRIVER_CONSIGNOR_REPAIR_SEARCH_RULES, ""), false);
        }
        
        /// <summary>
        /// Launches targetfile with the default Process settings only when the path exists. A
        /// missing file returns silently with no message. Any exception from Start is reported to
        /// the user in a ZalviRen dialog, with a localized prefix followed by the exception text.
        /// </summary>
        public static void OpenApplication(string targetfile)
        {
            try
            {
                // The existence check means a nonexistent path never reaches Process.Start, so
                // only errors raised while starting an existing file are shown.
                if (File.Exists(targetfile))
                {
                    Process process = new Process();
                    process.StartInfo.FileName = targetfile;
                    bool result = process.Start();
                }
            }
            catch (Exception ex)
            {
                // The dialog icon comes from an integer resource cast to ZalviRen.MessageIcon, so
                // that resource must hold a valid member value of that enum.
                ZalviRen.Show(AppShared.MultiLingualMessage(ResourcefileConstants.SHARED_RES_PACKAGE_NAME, ResourcefileConstants.APPLICATION_START_ERROR, "") + ex.Message, AppShared.DescriptionText, (ZalviRen.MessageIcon)resourceManager.GetInt(ResourcefileConstants.ERROR_SYMBOL));
            }
        }

        #endregion

        #region ADO

        #region CONN

        /// <summary>
        /// Builds the connection string on every read, so changes to AppShared.CurrentDatabase or
        /// AppShared.DomainName take effect on the next GetConnection call.
        /// </summary>
        private static string ConnectionString
        {
            get
            {
                string sConnectionString = "";
                // The catalog is chosen by domain. If DomainName contains one of the listed site
                // markers, the catalog is WEBCATALOG when HostName contains SHAREDSQLVM_SAAS and
                // ENTERPRISECATALOG otherwise. Any other domain uses CurrentDatabase.Name.
                // Example: a domain containing SITEALPHA on host SHAREDSQLVM_SAAS01 yields
                // WEBCATALOG. The first three markers are matched case-sensitively and the last
                // four after ToUpper. The string also requests 3 reconnect retries 10 seconds
                // apart and a 15-second connect timeout. It tags the session's application name
                // with the RegistrationID between double dashes.
                sConnectionString = String.Concat(new object[] {
                "data source=",
                AppShared.CurrentDatabase.HostName,
                ";initial catalog=",
                (AppShared.DomainName.Contains(@"SITEALPHA") || AppShared.DomainName.Contains(@"SITEBETA")
                                || AppShared.DomainName.Contains(@"SITEGAMMA")
                                || AppShared.DomainName.ToUpper().Contains(@"SITEDELTA")
                                || AppShared.DomainName.ToUpper().Contains(@"SITEEPSILON")
                                || AppShared.DomainName.ToUpper().Contains(@"SITEZETA")
                                || AppShared.DomainName.ToUpper().Contains(@"SITEETA"))
                                      ? (AppShared.CurrentDatabase.HostName.Contains(@"SHAREDSQLVM_SAAS")
                                            ? @"WEBCATALOG"
                                            : @"ENTERPRISECATALOG")
                                      : AppShared.CurrentDatabase.Name,
                ";user id=",
                AppShared.CurrentDatabase.User,
                ";password=",
                AppShared.CurrentDatabase.Password,
                ";ConnectRetryCount=3; ConnectRetryInterval=10; Connection Timeout=",
                15,
                "; Application Name= CityWorks-ERP Activity--",
                AppShared.RegistrationID,
                "--"});
                return sConnectionString;
            }

        }

        /// <summary>
        /// Returns a new connection that the caller owns and must release, normally through
        /// CloseAndDisposeConnection. On success the connection is already open. If opening fails,
        /// the user picks Retry or Cancel. Cancel ends the application. After Retry, the method
        /// still returns this attempt's connection object, so callers must check State before use,
        /// as the string-based overloads below do.
        /// </summary>
        public static SqlConnection GetConnection()
        {
            // This placeholder is returned if the constructor on the next lines throws before
            // assignment, so the method never returns null.
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                // Forces a full garbage collection before every connection attempt; this runs on
                // each database call that goes through this method.
                GC.Collect();
                sqlConnection = new SqlConnection(ConnectionString);
                sqlConnection.Open();
            }
            catch
            {
                string message = "";
                message = "We're facing some issues in establishing the connection. Error 'ERP-DB#1'";
                ZalviRen.DialogResult buttonType = ZalviRen.Show(message, AppShared.DescriptionText,
                        ZalviRen.MessageButtons.RetryCancel,
                        ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Error);

                if (buttonType == ZalviRen.DialogResult.Retry)
                {
                    // Choosing Retry calls FetchServerDate from elsewhere in ITSDatabase, and that
                    // call does its own database work.
                    DateTime serverTime = FetchServerDate();
                }
                else
                {
                    // Application.Exit is followed by killing the current process, so nothing
                    // after this point runs, including pending finally blocks on other threads.
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }
            }
            return sqlConnection;
        }

        /// <summary>
        /// Closes the connection if open, disposes it, and forces a collection; null input skips
        /// straight to the collection. Only SqlException is caught and logged, so other exceptions
        /// from Close or Dispose reach the caller.
        /// </summary>
        public static void CloseAndDisposeConnection(SqlConnection paraConn)
        {
            try
            {
                if (paraConn != null)
                {
                    if (paraConn.State == ConnectionState.Open) paraConn.Close();
                    paraConn.Dispose();
                    // This clears only the parameter's local copy; callers that want their own
                    // variable cleared must assign null themselves, as the overloads below do.
                    paraConn = null;
                }
                GC.Collect();
            }
            catch (SqlException sqlexception)
            {
                GC.Collect();
                AppShared.SetErrorLog(@"ERR:CloseAndDisposeConnection - " + sqlexception.Message);
            }
        }
        #endregion

        #region Execute

        /// <summary>
        /// Runs a command on whatever connection the caller has attached and opened; this method
        /// neither opens nor closes it. CommandType is forced to Text and the timeout to 600
        /// seconds, overriding anything the caller set. Returns true only when ExecuteNonQuery
        /// completes without throwing. A zero-row update still returns true.
        /// </summary>
        public static bool ExecuteCommand(SqlCommand paraCmd)
        {
            bool returnValue = false;
            try
            {
                paraCmd.CommandType = CommandType.Text;
                paraCmd.CommandTimeout = 600;
                paraCmd.ExecuteNonQuery();
                returnValue = true;
            }
            catch (Exception exception)
            {
                // The full command text is written to the error log, but parameter values are not,
                // so logged failures show placeholders such as @name rather than data.
                AppShared.SetErrorLog(@"E:" + paraCmd.CommandText + @"||" + exception.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// Self-contained variant: opens its own connection through GetConnection, runs paraQuery
        /// as text with a 300-second timeout, and always releases the connection in finally. It
        /// returns false both when the query throws and when the connection did not open, since the
        /// command is then skipped without logging.
        /// </summary>
        public static bool ExecuteCommand(string paraQuery)
        {
            bool returnValue = false;
            SqlConnection Dummconn = new SqlConnection();
            try
            {
                Dummconn = GetConnection();
                // Guards against the unopened connection GetConnection can return after a Retry;
                // without this check ExecuteNonQuery would throw on a closed connection.
                if (Dummconn.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlCommand = new SqlCommand(paraQuery))
                    {
                        sqlCommand.Connection = Dummconn;
                        sqlCommand.CommandType = CommandType.Text;
                        sqlCommand.CommandTimeout = 300;
                        // The affected-row count is read but does not affect the result; success
                        // depends only on the absence of an exception.
                        int paraRowAffected = sqlCommand.ExecuteNonQuery();
                        returnValue = true;
                    }
                }

            }
            catch (Exception exception)
            {
                AppShared.SetErrorLog(@"E:" + paraQuery + ErrorMessage + exception.Message);
            }
            finally
            {
                // Runs whether or not the query succeeded, so every connection opened by this
                // method is closed and disposed before returning.
                CloseAndDisposeConnection(Dummconn);
                Dummconn = null;
                GC.Collect();
            }
            return returnValue;
        }

        /// <summary>
        /// Opens its own connection, fills a new DataTable from paraQuery with a 300-second
        /// timeout, and always closes the connection. The table is returned in every case. A failed
        /// query or unopened connection yields an empty table with no columns, which callers cannot
        /// tell apart from a query that matched nothing except by checking Columns.Count.
        /// </summary>
        public static DataTable GetDataTable(string ParaQuery)
        {
            DataTable Dummdt = new DataTable();
            SqlConnection Dummconn = new SqlConnection();
            try
            {
                Dummconn = GetConnection();
                if (Dummconn.State == ConnectionState.Open)
                {
                    using (SqlCommand Dummcmd = new SqlCommand(ParaQuery))
                    {
                        Dummcmd.Connection = Dummconn;
                        Dummcmd.CommandType = CommandType.Text;
                        Dummcmd.CommandTimeout = 300;
                        using (SqlDataAdapter SDA = new SqlDataAdapter(Dummcmd))
                        {
                            int firstvalue = SDA.Fill(Dummdt);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // When an inner exception exists, only its message is logged, prefixed with
                // ErrorText. Otherwise the outer message is logged with the ErrorChr13 prefix, so
                // the two cases are distinguishable in the log.
                if (exception.InnerException != null)
                {
                    AppShared.SetErrorLog(ErrorText + ParaQuery + ErrorMessage + exception.InnerException.Message);
                }
                else
                {
                    AppShared.SetErrorLog(ErrorChr13 + ParaQuery + ErrorMessage + exception.Message);
                }
            }
            finally
            {
                CloseAndDisposeConnection(Dummconn);
                Dummconn = null;
                GC.Collect();
            }
            return Dummdt;
        }
        #endregion

        #region DataTableRelated
        /// <summary>
        /// Fills a table from a caller-built command whose Connection must already be set.
        /// CommandType is forced to Text with a 600-second timeout. SqlDataAdapter.Fill opens a
        /// closed connection itself and closes it again afterwards, but leaves an already open
        /// connection open. Connection lifetime therefore stays with the caller either way.
        /// </summary>
        public static DataTable GetDataTable(SqlCommand paraCmd)
        {
            DataTable Dummdt = new DataTable();
            try
            {
                paraCmd.CommandType = CommandType.Text;
                paraCmd.CommandTimeout = 600;

                using (SqlDataAdapter SDA = new SqlDataAdapter(paraCmd))
                {
                    int firstvalue = SDA.Fill(Dummdt);
                }
            }
            catch (Exception exception)
            {
                if (exception.InnerException != null)
                {
                    AppShared.SetErrorLog(ErrorText + paraCmd.CommandText + ErrorMessage + exception.InnerException.Message);
                }
                else
                {
                    AppShared.SetErrorLog(ErrorChr13 + paraCmd.CommandText + ErrorMessage + exception.Message);
                }
            }
            return Dummdt;
        }

        /// <summary>
        /// Same as the Text overload except the caller chooses the command type, for example
        /// StoredProcedure, and the timeout is 300 seconds instead of 600. Errors are logged the
        /// same way and an empty table is returned on failure.
        /// </summary>
        public static DataTable GetDataTable(SqlCommand paraCmd, CommandType paraCommndType)
        {
            DataTable Dummdt = new DataTable();
            try
            {
                paraCmd.CommandType = paraCommndType;
                paraCmd.CommandTimeout = 300;
                using (SqlDataAdapter SDA = new SqlDataAdapter(paraCmd))
                {
                    int firstvalue = SDA.Fill(Dummdt);
                }
            }
            catch (Exception exception)
            {
                if (exception.InnerException != null)
                {
                    AppShared.SetErrorLog(ErrorText + paraCmd.CommandText + ErrorMessage + exception.InnerException.Message);
                }
                else
                {
                    AppShared.SetErrorLog(ErrorChr13 + paraCmd.CommandText + ErrorMessage + exception.Message);
                }
            }
            return Dummdt;
        }

        /// <summary>
        /// Adds an input parameter with an explicit SQL type. The type is set after the value, so
        /// it overrides whatever type ADO.NET would infer from paraValue. A null paraValue is
        /// stored as-is; SQL NULL requires DBNull.Value from the caller. Only SqlException is
        /// caught, so argument errors such as a duplicate or badly named parameter propagate.
        /// </summary>
        public static void AddInParameter(SqlCommand paraCmd, string paraName, SqlDbType paraSqlDbType, object paraValue)
        {
            try
            {
                SqlParameter dummSqlparameter = new SqlParameter();
                dummSqlparameter.ParameterName = paraName;
                dummSqlparameter.Value = paraValue;
                dummSqlparameter.SqlDbType = paraSqlDbType;
                dummSqlparameter.Direction = ParameterDirection.Input;
                SqlParameter P = paraCmd.Parameters.Add(dummSqlparameter);
            }
            catch (SqlException exception)
            {
                AppShared.SetErrorLog("ERR:AddInParameter - " + exception.Message);
            }
        }

        /// <summary>
        /// Shorthand overload that lets ADO.NET infer the SQL type from the runtime type of
        /// paraValue. A C# string, for example, becomes nvarchar. Callers needing a specific type
        /// or size should use the overload taking SqlDbType.
        /// </summary>
        public static void AddInParameter(SqlCommand paraCmd, string paraName, object paraValue)
        {
            try
            {
                paraCmd.Parameters.AddWithValue(paraName, paraValue);
            }
            catch (SqlException exception)
            {
                AppShared.SetErrorLog("ERR:AddInParameter - " + exception.Message);
            }
        }
        /// <summary>
        /// Registers a pure output parameter and returns it so the caller can read its Value after
        /// the command executes. paraSize matters for variable-length types: an nvarchar output
        /// with size 50 is truncated to 50 characters. The parameter object is returned even if
        /// adding it threw a logged SqlException.
        /// </summary>
        public static SqlParameter AddOutParameter(SqlCommand paraCmd, string paraName, SqlDbType paraSqlDbType, int paraSize)
        {
            SqlParameter dummSqlparameter = new SqlParameter();
            try
            {
                dummSqlparameter.ParameterName = paraName;
                dummSqlparameter.SqlDbType = paraSqlDbType;
                dummSqlparameter.Size = paraSize;
                dummSqlparameter.Direction = ParameterDirection.Output;
                paraCmd.Parameters.Add(dummSqlparameter);
            }
            catch (SqlException exception)
            {
                AppShared.SetErrorLog("ERR:AddOutParameter - " + exception.Message);
            }

            return dummSqlparameter;
        }

        /// <summary>
        /// Unlike the sized overload, this one uses InputOutput direction, so the parameter also
        /// sends its Value, null unless the caller sets it, as input. No size is set. It has no
        /// exception handling, so any failure propagates to the caller.
        /// </summary>
        public static SqlParameter AddOutParameter(SqlCommand paraCmd, string paraName, SqlDbType paraSqlDbType)
        {
            SqlParameter dummSqlparameter = new SqlParameter();
            dummSqlparameter.ParameterName = paraName;
            dummSqlparameter.SqlDbType = paraSqlDbType;
            dummSqlparameter.Direction = ParameterDirection.InputOutput;
            SqlParameter P = paraCmd.Parameters.Add(dummSqlparameter);
            return dummSqlparameter;
        }

        public static string GETSPID(SqlConnection paraSQLCon)
        {
            string GETSPID = "";
            DataTable Dummdt = new DataTable();
            SqlConnection Dummconn = paraSQLCon;
            if (Dummconn.State == ConnectionState.Open)
            {
                using (SqlCommand Dummcmd = new SqlCommand(@"SELECT @@SPID"))
                {
                    Dummcmd.Connection = Dummconn;
                    Dummcmd.CommandType = CommandType.Text;
                    Dummcmd.CommandTimeout = 300;
                    using (SqlDataAdapter SDA = new SqlDataAdapter(Dummcmd))
                    {
                        int firstvalue = SDA.Fill(Dummdt);
                        // SELECT @@SPID always yields exactly one row and one column, which is why
                        // the first cell is read without a row-count check.
                        GETSPID = Dummdt.Rows[0][0].ToString();
                    }

                }
            }
            return GETSPID;
        }

        /// <summary>
        /// Opens a registration page in the shell's default handler and then terminates this
        /// application. This happens only when AppShared.GetMackAddress_ForWebRedirect returns a
        /// non-empty string; otherwise the method does nothing and the application keeps running.
        /// </summary>
        public static void RedirecttoWeb()
        {

            string DummStr = AppShared.GetMackAddress_ForWebRedirect();
            String sComputerName = AppShared.SafeString(SystemInformation.ComputerName);
            String sMachineName = AppShared.SafeString(Environment.MachineName);
            if (DummStr != "")
            {

                // The URL is AppShared.DomainName followed directly by the page name, so
                // DomainName must end with a path separator for the address to be well formed.
                // Example: a DomainName ending in "/" gives
                // ".../Registration_PhysicalAddress.aspx?CallingapplName=DemoErp&MacId=...&mKey=...&mName=...".
                string strreRegUrl = AppShared.DomainName + @"Registration_PhysicalAddress.aspx";
                strreRegUrl = strreRegUrl + @"?CallingapplName=DemoErp";
                strreRegUrl = strreRegUrl + @"&MacId=" + DummStr;
                // mKey carries Environment.MachineName and mName carries
                // SystemInformation.ComputerName, both passed through AppShared.SafeString first.
                strreRegUrl = strreRegUrl + @"&mKey=" + sMachineName;
                strreRegUrl = strreRegUrl + @"&mName=" + sComputerName;

                Process myProcess = new Process();
                // UseShellExecute lets a URL be passed as FileName, so Windows opens it with the
                // registered browser rather than treating it as an executable path.
                myProcess.StartInfo.UseShellExecute = true;
                myProcess.StartInfo.FileName = strreRegUrl;
                bool DummbProcess = myProcess.Start();
                // The application exits immediately after the browser is launched, so any caller
                // code after RedirecttoWeb does not run when a redirect happens.
                Application.Exit();
                Process.GetCurrentProcess().Kill();
            }

        }
        #endregion
        #endregion       



    }
}
