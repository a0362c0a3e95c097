using System;
using System.Data;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    // Members of ITSDatabase that the other windows call and no file holds, written with what their
    // callers imply.
    public static partial class ITSDatabase
    {
        /// <summary>Status of a ticket as the database returns it (s_tran_status).</summary>
        public enum enumSeatStatus
        {
            Blocked,
            Booked,
            Cancelled,
            Recycled,
            PartialBooked,
            Offered,
            Cancelled_By_Agent,
            Cancelled_By_Admin,
            Cancelled_By_Backoffice,
            Cancelled_By_Accounts
        }

        /// <summary>The company service-tax and bank rows (ITSBooking.134.cs filters its first table).</summary>
        public static DataSet ds_CompService = new DataSet();

        /// <summary>Column of the seat table that marks a seat as framed or NON_FRAME (ITSBooking.6.cs).</summary>
        public const string _FrameBooking = "FRAME_BOOKING";

        /// <summary>Files that EncryptDataTableToFile writes and ITSDatabase.10.cs reads back.</summary>
        public const string RTPickUpDroppt = "ds_RTPickUpDrop.xml";
        public const string const_Table_BusArrangement = "ds_BusArrangement.xml";

        /// <summary>Separates the parts of a remark the database returns (trip code, key).</summary>
        public const char SplitDelimiter = '|';

        /// <summary>
        /// Records the journey of the selected route time before its arrangement page opens
        /// (ITSBooking.84.cs). True when the procedure ran.
        /// </summary>
        public static bool AddJourneyMaincs(PROP_CurBookingVars objCurrentROUTE)
        {
            bool returnValue = false;
            int retry = 1;
            bool isRetry;
            do
            {
                isRetry = false;
                SqlConnection con = new SqlConnection();
                try
                {
                    con = GetConnection();
                    if (con.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("AddJourneyMain", con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, objCurrentROUTE.CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", SqlDbType.Int, objCurrentROUTE.RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", SqlDbType.Int, objCurrentROUTE.RT_RouteTimeID);
                            AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.Date, objCurrentROUTE.JM_JourneyStartDate);
                            AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, objCurrentROUTE.PSI_IsSameDay);
                            AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            returnValue = ExecuteCommand(cmd, out isRetry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("AddJourneyMaincs:" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(con);
                    con = null;
                }
                retry += 1;
            } while (isRetry && retry <= 3);
            return returnValue;
        }

        /// <summary>
        /// The SMS log rows of a PNR for one kind of message (ITSBooking SMSLogs): Access_Key,
        /// SMS_Seq_No and what the log holds.
        /// </summary>
        public static DataTable GetSMSLog(int CM_CompanyID, int JM_PNRNO, int smsType)
        {
            return FetchProcedureTable("GetSMSLog", cmd =>
            {
                AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                AddInParameter(cmd, "@JM_PNRNO", SqlDbType.Int, JM_PNRNO);
                AddInParameter(cmd, "@SMSType", SqlDbType.Int, smsType);
            });
        }

        /// <summary>
        /// The booking that one logged SMS tells of (journeyDate as dd-MMM-yyyy).
        /// </summary>
        public static DataTable GetSMSLogDetail(string accessKey, int smsSeqNo, string journeyDate)
        {
            return FetchProcedureTable("GetSMSLogDetail", cmd =>
            {
                AddInParameter(cmd, "@Access_Key", SqlDbType.VarChar, accessKey);
                AddInParameter(cmd, "@SMS_Seq_No", SqlDbType.Int, smsSeqNo);
                AddInParameter(cmd, "@JourneyDate", SqlDbType.VarChar, journeyDate);
            });
        }

        /// <summary>
        /// Runs one stored procedure on its own connection and returns its first result set, the
        /// way the fetch methods of this class do: up to three attempts while the failure is one
        /// that another attempt may clear; errors are logged and give an empty table.
        /// </summary>
        private static DataTable FetchProcedureTable(string procName, Action<SqlCommand> addParameters)
        {
            DataTable dt = new DataTable();
            int retry = 1;
            bool isRetry;
            do
            {
                isRetry = false;
                SqlConnection con = new SqlConnection();
                try
                {
                    con = GetConnection();
                    if (con.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand(procName, con))
                        {
                            cmd.CommandType = CommandType.StoredProcedure;
                            addParameters(cmd);
                            dt = GetDataTable(cmd, out isRetry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(procName + ":" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(con);
                    con = null;
                }
                retry += 1;
            } while (isRetry && retry <= 3);
            return dt;
        }
    }
}
