/*
 * Runs stored procedures for SMS logs, seat charts, collection and booking reports, journey setup
 * and wallet logging, and holds constants and a shared DataSet used by other parts of ITSDatabase.
 * Every report fetch goes through FetchProcedureTable. Its tuple overload turns name and value
 * pairs into a delegate. Its delegate overload opens a fresh connection for each attempt, switches
 * the command to stored-procedure mode, lets the delegate add parameters and reads one table
 * through GetDataTable. AddJourneyMaincs repeats that retry loop inline for a write through
 * ExecuteCommand, while AddITSPLWalletLog tries once.
 */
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
            /// <summary>
            /// No member has an explicit value, so Blocked is 0 and each later member is one
            /// higher, up to Cancelled_By_Accounts at 9. Inserting or reordering a member changes
            /// the number of every member after it.
            /// </summary>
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

        /// <summary>The company service-tax and bank rows (ITSBooking.SeatFareTotal.cs filters its first table).</summary>
        public static DataSet ds_CompService = new DataSet();

        /// <summary>Column of the seat table that marks a seat as framed or NON_FRAME (ITSBooking.BusArrangement.cs).</summary>
        public const string _FrameBooking = "FRAME_BOOKING";

        /// <summary>Files that EncryptDataTableToFile writes and ITSDatabase.ExeSettingFile.cs reads back.</summary>
        public const string RTPickUpDroppt = "ds_RTPickUpDrop.xml";
        public const string const_Table_BusArrangement = "ds_BusArrangement.xml";

        /// <summary>Separates the parts of a remark the database returns (trip code, key).</summary>
        public const char SplitDelimiter = '|';

        /// <summary>
        /// Records the journey of the selected route time before its arrangement page opens
        /// (ITSBooking.ArrangementReport.cs). True when the procedure ran.
        /// </summary>
        public static bool AddJourneyMaincs(PROP_CurBookingVars objCurrentROUTE)
        {
            // Only a pass that reaches ExecuteCommand sets returnValue. A later pass that throws
            // or finds the connection closed returns the previous attempt's result, and a first
            // pass that fails that way returns false.
            bool returnValue = false;
            int retry = 1;
            bool isRetry;
            do
            {
                // Cleared at the start of each pass so that an exception or a closed connection,
                // neither of which reaches ExecuteCommand, ends the loop rather than acting on an
                // earlier request to retry.
                isRetry = false;
                // Created first so that con is still a non-null object in the finally block when
                // GetConnection throws.
                SqlConnection con = new SqlConnection();
                try
                {
                    con = GetConnection();
                    if (con.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("AddJourneyMain", con))
                        {
                            // SqlCommand starts as CommandType.Text. Setting StoredProcedure makes
                            // the command text the procedure name and binds the added parameters
                            // to it by name.
                            cmd.CommandType = CommandType.StoredProcedure;
                            AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, objCurrentROUTE.CM_CompanyID);
                            AddInParameter(cmd, "@RM_RouteID", SqlDbType.Int, objCurrentROUTE.RM_RouteID);
                            AddInParameter(cmd, "@RT_RouteTimeID", SqlDbType.Int, objCurrentROUTE.RT_RouteTimeID);
                            // Sent typed as Date from the property, whereas the report fetches
                            // below take their journey dates as strings.
                            AddInParameter(cmd, "@JM_JourneyStartDate", SqlDbType.Date, objCurrentROUTE.JM_JourneyStartDate);
                            AddInParameter(cmd, "@PSI_IsSameDay", SqlDbType.Int, objCurrentROUTE.PSI_IsSameDay);
                            // The user always comes from AppShared.Branch_User_Id, never from
                            // objCurrentROUTE.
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
                // Counts attempts. It is 2 after the first, 3 after the second and 4 after the
                // third. So while isRetry stays true there are at most three attempts, one fewer
                // than GetSeatWiseFare and InsertSeatwiseRate allow.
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
            // Passing a lambda selects the delegate overload, so these parameters keep their
            // explicit SqlDbType, unlike the tuple-based calls below.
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
            // journeyDate goes as VarChar text, so the string the caller formats is exactly what
            // the procedure receives.
            return FetchProcedureTable("GetSMSLogDetail", cmd =>
            {
                AddInParameter(cmd, "@Access_Key", SqlDbType.VarChar, accessKey);
                AddInParameter(cmd, "@SMS_Seq_No", SqlDbType.Int, smsSeqNo);
                AddInParameter(cmd, "@JourneyDate", SqlDbType.VarChar, journeyDate);
            });
        }

        /// <summary>Seats of a route time (seat chart report).</summary>
        public static DataTable GetRouteSeat(int CM_CompanyID, int RM_RouteID, int RT_RouteTimeID, int CM_CompanyID_BookedBy)
        {
            // Each tuple becomes one parameter with its name exactly as written here, including
            // the @ prefix.
            return FetchProcedureTable("GetRouteSeat",
                ("@CM_CompanyID", CM_CompanyID),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy));
        }

        /// <summary>Amenities booked on a route time for a journey date (report sub-table).</summary>
        public static DataTable FetchRouteScheduleAmenity(int CM_CompanyID, int CM_CompanyID_BookedBy, int RM_RouteID, int RT_RouteTimeID, string JM_JourneyStartTime, int RTM_FromCityID, int RTM_ToCityID, string JM_JourneyStartDate, int BUM_BranchUserID, int PSI_IsSameDay)
        {
            // Date and time arrive as strings and pass through unchanged. The SQL type of every
            // value is left to the two-argument AddInParameter.
            return FetchProcedureTable("FetchRouteScheduleAmenity",
                ("@CM_CompanyID", CM_CompanyID),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@JM_JourneyStartTime", JM_JourneyStartTime),
                ("@RTM_FromCityID", RTM_FromCityID),
                ("@RTM_ToCityID", RTM_ToCityID),
                ("@JM_JourneyStartDate", JM_JourneyStartDate),
                ("@BUM_BranchUserID", BUM_BranchUserID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Passenger counts per agent for a route time and date.</summary>
        public static DataTable GetPassengerCountAgentWise(int CM_CompanyID, int IsCompany, int RM_RouteID, int RT_RouteTimeID, int RTM_FromCityID, int RTM_ToCityID, string JM_JourneyStartDate, string JM_JourneyStartTime, int CM_CompanyID_BookedBy, int BAM_ArrangementID, int BranchCityID, int BUM_BranchUserID, int PSI_IsSameDay)
        {
            // Thirteen pairs give thirteen parameters. A misspelled name reaches the procedure as
            // written, because FetchProcedureTable adds names without checking them.
            return FetchProcedureTable("GetPassengerCountAgentWise",
                ("@CM_CompanyID", CM_CompanyID),
                ("@IsCompany", IsCompany),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@RTM_FromCityID", RTM_FromCityID),
                ("@RTM_ToCityID", RTM_ToCityID),
                ("@JM_JourneyStartDate", JM_JourneyStartDate),
                ("@JM_JourneyStartTime", JM_JourneyStartTime),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy),
                ("@BAM_ArrangementID", BAM_ArrangementID),
                ("@BranchCityID", BranchCityID),
                ("@BUM_BranchUserID", BUM_BranchUserID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Collection of a journey date (full collection report).</summary>
        public static DataTable GetFullCollectionReport(int CM_CompanyID, int CM_CompanyID_BookedBy, string JM_JourneyStartDate, int BUM_BranchUserID, int PSI_IsSameDay)
        {
            return FetchProcedureTable("GetFullCollectionReport",
                ("@CM_CompanyID", CM_CompanyID),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy),
                ("@JM_JourneyStartDate", JM_JourneyStartDate),
                ("@BUM_BranchUserID", BUM_BranchUserID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Agent recharges of a date.</summary>
        public static DataTable GetReportAgentRecharge(string AsonDate, int CM_CompanyID)
        {
            // AsonDate is a preformatted string, so the caller decides how the date is written.
            return FetchProcedureTable("GetReportAgentRecharge",
                ("@AsonDate", AsonDate),
                ("@CM_CompanyID", CM_CompanyID));
        }

        /// <summary>Bookings of every branch in the month of a date.</summary>
        public static DataTable GetAllBranchMonthWiseBookingReport(int CM_CompanyID, int BM_IsFromDHBranch, int BM_BranchID, string AsonDate)
        {
            return FetchProcedureTable("GetAllBranchMonthWiseBookingReport",
                ("@CM_CompanyID", CM_CompanyID),
                ("@BM_IsFromDHBranch", BM_IsFromDHBranch),
                ("@BM_BranchID", BM_BranchID),
                ("@AsonDate", AsonDate));
        }

        /// <summary>Seat chart of a sub route for a journey date.</summary>
        public static DataTable GetSubRouteSeatChart(int CM_CompanyID, int CM_CompanyID_BookedBy, int RM_RouteID, int RT_RouteTimeID, int RTM_FromCityID, int RTM_ToCityID, string JM_JourneyStartDate, string JM_JourneyStartTime, string JM_JourneyCityTime, int BAM_ArrangementID, int BranchCityID, int PSI_IsSameDay)
        {
            return FetchProcedureTable("GetSubRouteSeatChart",
                ("@CM_CompanyID", CM_CompanyID),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@RTM_FromCityID", RTM_FromCityID),
                ("@RTM_ToCityID", RTM_ToCityID),
                ("@JM_JourneyStartDate", JM_JourneyStartDate),
                ("@JM_JourneyStartTime", JM_JourneyStartTime),
                ("@JM_JourneyCityTime", JM_JourneyCityTime),
                ("@BAM_ArrangementID", BAM_ArrangementID),
                ("@BranchCityID", BranchCityID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Passenger (non-parcel) details of a schedule, beside Get_ScheduleWiseParcelDetail.</summary>
        public static DataTable Get_ScheduleWiseNormalDetails(int CM_CompanyID, string JourneyDate, int RM_RouteID, int RT_RouteTimeID, int BUM_BranchUserID, int RTM_FromCityID, int RTM_ToCityID, int PSI_IsSameDay)
        {
            return FetchProcedureTable("Get_ScheduleWiseNormalDetails",
                ("@CM_CompanyID", CM_CompanyID),
                ("@JourneyDate", JourneyDate),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@BUM_BranchUserID", BUM_BranchUserID),
                ("@RTM_FromCityID", RTM_FromCityID),
                ("@RTM_ToCityID", RTM_ToCityID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Seats still open per branch for a route time and date.</summary>
        public static DataTable GetBranchWiseOpenSeat(int BM_BranchID, int BUM_BranchUserID, string JM_JourneyStartDate, int CM_CompanyID, int CM_CompanyID_BookedBy, int RTM_FromCityID, int RTM_ToCityID, int RM_RouteID, int RT_RouteTimeID, int BAM_ArrangementID, int BranchCityID, int PSI_IsSameDay)
        {
            // The pairs start with the branch, unlike the other calls. Stored-procedure parameters
            // bind by name, so pair order does not have to match the procedure's declaration.
            return FetchProcedureTable("GetBranchWiseOpenSeat",
                ("@BM_BranchID", BM_BranchID),
                ("@BUM_BranchUserID", BUM_BranchUserID),
                ("@JM_JourneyStartDate", JM_JourneyStartDate),
                ("@CM_CompanyID", CM_CompanyID),
                ("@CM_CompanyID_BookedBy", CM_CompanyID_BookedBy),
                ("@RTM_FromCityID", RTM_FromCityID),
                ("@RTM_ToCityID", RTM_ToCityID),
                ("@RM_RouteID", RM_RouteID),
                ("@RT_RouteTimeID", RT_RouteTimeID),
                ("@BAM_ArrangementID", BAM_ArrangementID),
                ("@BranchCityID", BranchCityID),
                ("@PSI_IsSameDay", PSI_IsSameDay));
        }

        /// <summary>Route times for the fuel report's route time list (frmFuelReport).</summary>
        public static DataTable FechPetrolReportRouteTime()
        {
            // Reads AppShared.Company_Id_Session on every call, so the list follows whichever
            // company the session holds at that moment.
            return FetchProcedureTable("FechPetrolReportRouteTime", ("@CM_CompanyID", AppShared.Company_Id_Session));
        }

        /// <summary>
        /// Writes one answered wallet call to the wallet log with the request text that was sent
        /// (ITS_OnlineWallet). True when the procedure ran.
        /// </summary>
        public static bool AddITSPLWalletLog(int BM_BranchID, int UM_UserID, int BUM_BranchUserID, string WalletMobileNo, int ErrorCode, int ErrorMsg, string SuccessMessage, string AgentNumber, string PartnerCode, string LogRequest, string IPAddress, int RegistrationID)
        {
            // A single attempt with no retry loop. Any failure before ExecuteCommand, whether a
            // closed connection or an exception, returns false.
            bool returnValue = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("AddITSPLWalletLog", con))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;
                        // The company comes from the session rather than from a parameter, and
                        // every value here is added without an explicit SqlDbType.
                        AddInParameter(cmd, "@CM_CompanyID", AppShared.Company_Id_Session);
                        AddInParameter(cmd, "@BM_BranchID", BM_BranchID);
                        AddInParameter(cmd, "@UM_UserID", UM_UserID);
                        AddInParameter(cmd, "@BUM_BranchUserID", BUM_BranchUserID);
                        AddInParameter(cmd, "@WalletMobileNo", WalletMobileNo);
                        AddInParameter(cmd, "@ErrorCode", ErrorCode);
                        AddInParameter(cmd, "@ErrorMsg", ErrorMsg);
                        AddInParameter(cmd, "@SuccessMessage", SuccessMessage);
                        AddInParameter(cmd, "@AgentNumber", AgentNumber);
                        AddInParameter(cmd, "@PartnerCode", PartnerCode);
                        AddInParameter(cmd, "@LogRequest", LogRequest);
                        AddInParameter(cmd, "@IPAddress", IPAddress);
                        AddInParameter(cmd, "@RegistrationID", RegistrationID);
                        // isRetry is received and discarded, so a failure ExecuteCommand marks as
                        // retryable is not tried again.
                        returnValue = ExecuteCommand(cmd, out bool isRetry);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("AddITSPLWalletLog:" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
            }
            return returnValue;
        }

        /// <summary>
        /// The lambda captures the parameters array and is called once per attempt, so each new
        /// command gets the same pairs. With zero pairs the procedure runs with no parameters.
        /// </summary>
        private static DataTable FetchProcedureTable(string procName, params (string Name, object Value)[] parameters)
        {
            return FetchProcedureTable(procName, cmd =>
            {
                foreach (var parameter in parameters)
                    AddInParameter(cmd, parameter.Name, parameter.Value);
            });
        }

        /// <summary>
        /// Runs one stored procedure on its own connection and returns its first result set, the
        /// way the fetch methods of this class do: up to three attempts while the failure is one
        /// that another attempt may clear; errors are logged and give an empty table.
        /// </summary>
        private static DataTable FetchProcedureTable(string procName, Action<SqlCommand> addParameters)
        {
            // Made once, before the loop. A pass that throws or finds the connection closed leaves
            // dt as the previous attempt's table, or as this empty table if the first pass fails
            // that way.
            DataTable dt = new DataTable();
            int retry = 1;
            bool isRetry;
            do
            {
                // Reset for the same reason as in AddJourneyMaincs: only GetDataTable can ask for
                // another attempt.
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
                            // Runs on a brand-new command each attempt, so the delegate must add
                            // its full set of parameters every time and must not rely on state
                            // from an earlier call.
                            addParameters(cmd);
                            dt = GetDataTable(cmd, out isRetry);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The procedure name starts the log entry, which tells the shared loop's
                    // failures apart.
                    AppShared.SetErrorLog(procName + ":" + ex.ToString());
                }
                finally
                {
                    // Runs after every pass, including one where GetConnection threw and con is
                    // still the unopened object created above.
                    CloseAndDisposeConnection(con);
                    con = null;
                }
                retry += 1;
            } while (isRetry && retry <= 3);
            return dt;
        }
    }
}
