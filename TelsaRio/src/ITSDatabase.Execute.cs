using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        #region Execute with retry flag

        /// <summary>
        /// The closing name most files of this class use; closes and disposes through
        /// CloseAndDisposeConnection.
        /// </summary>
        private static void CloseConnection(SqlConnection paraConn) => CloseAndDisposeConnection(paraConn);

        /// <summary>
        /// Like GetDataTable(SqlCommand), on the caller's connection and CommandType. paraRetry is
        /// true when the call failed for a cause that another attempt may clear (deadlock victim or
        /// a connection that is no longer open); the callers then reconnect and run it again.
        /// </summary>
        public static DataTable GetDataTable(SqlCommand paraCmd, out bool paraRetry)
        {
            DataTable Dummdt = new DataTable();
            paraRetry = false;
            try
            {
                paraCmd.CommandTimeout = 600;
                using (SqlDataAdapter SDA = new SqlDataAdapter(paraCmd))
                {
                    int firstvalue = SDA.Fill(Dummdt);
                }
            }
            catch (Exception exception)
            {
                paraRetry = IsRetryError(paraCmd, exception);
                AppShared.SetErrorLog(ErrorChr13 + paraCmd.CommandText + ErrorMessage + exception.Message);
            }
            return Dummdt;
        }

        /// <summary>
        /// Every result set of the command, one table each; paraRetry as in GetDataTable.
        /// </summary>
        public static DataSet GetDataSet(SqlCommand paraCmd, out bool paraRetry)
        {
            DataSet Dummds = new DataSet();
            paraRetry = false;
            try
            {
                paraCmd.CommandTimeout = 600;
                using (SqlDataAdapter SDA = new SqlDataAdapter(paraCmd))
                {
                    int firstvalue = SDA.Fill(Dummds);
                }
            }
            catch (Exception exception)
            {
                paraRetry = IsRetryError(paraCmd, exception);
                AppShared.SetErrorLog(ErrorChr13 + paraCmd.CommandText + ErrorMessage + exception.Message);
            }
            return Dummds;
        }

        /// <summary>
        /// Runs the command on the caller's open connection; true when ExecuteNonQuery did not
        /// throw. paraRetry as in GetDataTable.
        /// </summary>
        public static bool ExecuteCommand(SqlCommand paraCmd, out bool paraRetry)
        {
            bool returnValue = false;
            paraRetry = false;
            try
            {
                paraCmd.CommandTimeout = 600;
                paraCmd.ExecuteNonQuery();
                returnValue = true;
            }
            catch (Exception exception)
            {
                paraRetry = IsRetryError(paraCmd, exception);
                AppShared.SetErrorLog(@"E:" + paraCmd.CommandText + @"||" + exception.Message);
            }
            return returnValue;
        }

        /// <summary>
        /// An output parameter in the direction the caller names; its size is left unbounded so a
        /// text value comes back whole.
        /// </summary>
        public static SqlParameter AddOutParameter(SqlCommand paraCmd, string paraName, SqlDbType paraSqlDbType, ParameterDirection paraDirection)
        {
            SqlParameter dummSqlparameter = new SqlParameter(paraName, paraSqlDbType, -1);
            dummSqlparameter.Direction = paraDirection;
            paraCmd.Parameters.Add(dummSqlparameter);
            return dummSqlparameter;
        }

        /// <summary>
        /// An input-output parameter that starts with paraValue; size unbounded as above.
        /// </summary>
        public static SqlParameter AddOutParameter(SqlCommand paraCmd, string paraName, SqlDbType paraSqlDbType, object paraValue)
        {
            SqlParameter dummSqlparameter = new SqlParameter(paraName, paraSqlDbType, -1);
            dummSqlparameter.Direction = ParameterDirection.InputOutput;
            dummSqlparameter.Value = paraValue;
            paraCmd.Parameters.Add(dummSqlparameter);
            return dummSqlparameter;
        }

        private static bool IsRetryError(SqlCommand paraCmd, Exception exception)
        {
            // 1205: chosen as deadlock victim.
            return (exception is SqlException sqlException && sqlException.Number == 1205)
                || paraCmd.Connection == null || paraCmd.Connection.State != ConnectionState.Open;
        }

        #endregion
    }
}
