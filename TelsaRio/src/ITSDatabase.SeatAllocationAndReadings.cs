/*
 * Runs a set of parameterised database commands, built from caller arguments or from session
 * values held in AppShared, and returns the results as a DataTable, DataSet or string. Every
 * method follows the same path: take a connection from GetConnection, continue only when its state
 * equals an expected value, build a SqlCommand, bind values through AddInParameter, and read the
 * result with GetDataTable or GetDataSet. Exceptions are caught and written through
 * AppShared.SetErrorLog rather than rethrown, so callers get an empty or partly filled result
 * instead of an exception. Several methods read company, branch and user ids from AppShared, and
 * the phone-booking lookup writes blacklist fields back into AppShared, so call order against that
 * shared state matters.
 */
namespace TelsaRio
{
    using System;
    using System.Data;
    using System.Data.SqlClient;

    public static partial class ITSDatabase
    {
        /// <summary>
        /// Binds nine caller values into one command and returns its rows. The table starts empty,
        /// so a skipped or failed query gives zero rows rather than null.
        /// </summary>
        public static DataTable FetchTempArrangementData(int cm_CompanyID, int jm_JourneyFrom, int jm_JourneyTo, string jm_JourneyStartDate, string jm_JourneyStartTime, int rm_RouteID, int rt_Time, int bam_ArrangementID, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            // Creating a connection here keeps con non-null, so the finally block can always pass
            // it to CloseAndDisposeConnection, even when GetConnection throws before it assigns.
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                // The command runs only when the connection's state equals the expected value.
                // Otherwise nothing executes, nothing is logged, and the empty table from above is
                // returned.
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32250)))
                {
                    // The using block disposes the command when it ends. That happens before the
                    // finally block closes the connection, so the command never outlives its
                    // connection.
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66332), con))
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32254), cm_CompanyID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16345), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32258), jm_JourneyFrom);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16374), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32262), jm_JourneyTo);
                        // The date and start time are passed on as the strings the caller gave,
                        // with no parsing here. Their format must already suit the command.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10678), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32266), jm_JourneyStartDate);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(17592), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32270), jm_JourneyStartTime);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32274), rm_RouteID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16330), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32278), rt_Time);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62563), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32282), bam_ArrangementID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16399), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32286), PSI_IsSameDay);
                        // GetDataTable executes the command. If it throws, table keeps the empty
                        // instance created at the top.
                        table = GetDataTable(command);
                    }
                }
            }
            catch (Exception exception)
            {
                // The full exception text is appended to a fixed prefix, logged and swallowed, so
                // a caller cannot tell a failed query from one that matched no rows.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66391) + exception.ToString());
            }
            finally
            {
                // Runs on success, on failure and on the skipped-state path alike. con is then set
                // to null and a full collection is forced, so no code after this point may use the
                // connection.
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Sends route, time and date values together with both a new and an old arrangement id,
        /// and returns the rows as a DataTable. fromDate and jm_JourneyStartTime travel as strings.
        /// </summary>
        public static DataTable FetchArrangementRouteSeatAllocation(int cm_CompanyID, int paraJM_JourneyFrom, int rm_RouteID, int rt_Time, string fromDate, string jm_JourneyStartTime, int bam_ArrangementID_New, int bam_ArrangementID_Old)
        {
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32290)))
                {
                    // This command is built without a using block. The inner try/finally below
                    // gives the same guarantee: it disposes the command even when binding or
                    // GetDataTable throws, and the exception still reaches the outer catch.
                    SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66444), con);
                    try
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32294), cm_CompanyID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16345), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32298), paraJM_JourneyFrom);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32302), rm_RouteID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(17592), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32306), jm_JourneyStartTime);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66505), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32310), fromDate);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16330), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32314), rt_Time);
                        // The new and old arrangement ids go out as two separate parameters.
                        // Swapping the two arguments at a call site changes the query without any
                        // error being raised here.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(44939), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32318), bam_ArrangementID_New);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(44982), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32322), bam_ArrangementID_Old);
                        table = GetDataTable(command);
                    }
                    finally
                    {
                        if (command != null)
                        {
                            // Disposal here happens before the outer finally closes the
                            // connection.
                            command.Dispose();
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                // The exception is logged and swallowed. table stays empty unless GetDataTable had
                // already returned.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66522) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Follows the same flow as FetchTempArrangementData but has no jm_JourneyTo argument, so
        /// eight values are bound instead of nine.
        /// </summary>
        public static DataTable FetchRouteTransferSeatAllocation(int cm_CompanyID, int JM_journeyFROM, int rm_RouteID, int rt_Time, string journeyStartDate, string jm_JourneyStartTime, int bam_ArrangementID, int PSI_IsSameDay)
        {
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32326)))
                {
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66593), con))
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32330), cm_CompanyID);
                        // JM_journeyFROM is bound with a different first argument to
                        // AddInParameter than the journey-from value in the two methods above.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66658), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32334), JM_journeyFROM);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(9358), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32338), rm_RouteID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(17592), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32342), jm_JourneyStartTime);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(10678), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32346), journeyStartDate);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16330), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32350), rt_Time);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62563), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32354), bam_ArrangementID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16399), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32358), PSI_IsSameDay);
                        // The query result, or the empty table if the state check failed or an
                        // exception was raised before this assignment.
                        table = GetDataTable(command);
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged and swallowed like the other methods, so callers only see an empty table.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66687) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Returns booking rows for a phone number, company and booking type. As a side effect it
        /// refreshes IsBlackList, BlackListCount and BlackListReason in AppShared, which callers
        /// read after this returns.
        /// </summary>
        public static DataTable FetchPassengertodayPhoneBookingList(string jm_Phone1, int cm_CompanyID, int BTM_BookingTypeID)
        {
            DataSet set = new DataSet();
            DataTable table = new DataTable();
            // IsBlackList is reset to a fixed value before the query. A value left by an earlier
            // lookup never survives this call, even when the query is skipped or fails.
            AppShared.IsBlackList = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32362) != 0;
            SqlConnection con = new SqlConnection();
            bool flag = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32366) != 0;
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32370)))
                {
                    // Here the connection is attached after the command is constructed. Because it
                    // is set before execution, the effect is the same as passing it to the
                    // constructor.
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66756)))
                    {
                        command.Connection = con;
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(35692), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32374), jm_Phone1);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32378), cm_CompanyID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(30970), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32382), BTM_BookingTypeID);
                        // GetDataSet returns the command's result tables as one DataSet, and its
                        // out value goes into flag.
                        set = GetDataSet(command, out flag);
                        // The copy happens only when the set holds more tables than a fixed
                        // threshold. Otherwise the empty table is returned.
                        if (set.Tables.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32386))
                        {
                            // Copy produces an independent table with both schema and rows, so the
                            // returned table does not depend on the DataSet.
                            table = set.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32390)].Copy();
                            // Blacklist fields are read only when the set holds exactly the
                            // expected number of tables and the chosen table has a row. With any
                            // other shape, IsBlackList keeps its reset value and BlackListCount is
                            // left untouched.
                            if (set.Tables.Count == A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32394))
                            {
                                if (set.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32398)].Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32402))
                                {
                                    // Cells are read through ToString and converted by AppShared
                                    // helpers. A DBNull cell therefore arrives as an empty string,
                                    // and its result depends on those helpers.
                                    AppShared.IsBlackList = AppShared.ConvertToBoolean(set.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32406)].Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32410)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(65179)].ToString());
                                    AppShared.BlackListCount = AppShared.ConvertToInt32(set.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32414)].Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32418)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66817)].ToString());
                                    if (AppShared.IsBlackList)
                                    {
                                        // BlackListReason is written only for a blacklisted
                                        // result. Otherwise it keeps what an earlier call stored,
                                        // so callers should read it only when IsBlackList is true.
                                        AppShared.BlackListReason = AppShared.SafeString(set.Tables[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32422)].Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32426)][A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66846)].ToString());
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(65208) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Sends BM_BusID and CK_CurrentKM from objReading, along with company, branch and user ids
        /// from AppShared, and returns one cell of the result as a string. An empty string means
        /// either a failure or a skipped query.
        /// </summary>
        public static string Insert_CurrentReading(TelsaRio.Class.Properties.PROP_CurrentReading objReading)
        {
            string str = "";
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32430)))
                {
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66881), con))
                    {
                        // If objReading is null this line throws. The catch below logs it, and the
                        // method returns the empty string.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(14605), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32434), objReading.BM_BusID);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66960), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32438), objReading.CK_CurrentKM);
                        // Company, branch and user ids come from AppShared, not from objReading,
                        // so those session values must be set before this is called.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32442), AppShared.Company_Id_Session);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32446), AppShared.Branch_Id);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(66985), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32450), AppShared.Branch_User_Id);
                        // The last parameter is a fixed value, not anything the caller supplies.
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67004), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32454), A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(2866));
                        table = GetDataTable(command);
                        // Indexing Rows throws when the result has no row. The catch then logs the
                        // exception and str stays empty, so an empty result and a failure look the
                        // same to the caller.
                        str = table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32458)][A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32462)].ToString();
                    }
                }
            }
            catch (Exception exception)
            {
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67019) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return str;
        }

        /// <summary>
        /// Binds only a bus id and returns one result cell as text, or a fixed fallback string when
        /// the result has no row.
        /// </summary>
        public static string Insert_CurrentReadingForDiesel(int BM_BusID)
        {
            string str = "";
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32466)))
                {
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67062), con))
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(14605), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32470), BM_BusID);
                        table = GetDataTable(command);
                        // Unlike Insert_CurrentReading, the row count is checked first, so an
                        // empty result gives the fallback string rather than a logged exception.
                        if (table.Rows.Count > A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32474))
                        {
                            str = table.Rows[A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32478)][A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32482)].ToString();
                        }
                        else
                        {
                            str = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127);
                        }
                    }
                }
            }
            catch (Exception exception)
            {
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67139) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return str;
        }

        /// <summary>
        /// Takes no arguments. The result depends entirely on AppShared.Company_Id_Session, which
        /// must be set beforehand.
        /// </summary>
        public static DataTable FetchBusNumbers()
        {
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32486)))
                {
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67222), con))
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32490), AppShared.Company_Id_Session);
                        table = GetDataTable(command);
                    }
                }
            }
            catch (Exception exception)
            {
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67259) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }

        /// <summary>
        /// Loads a DataSet for the session's company and branch. It repeats the whole
        /// connect-and-query cycle while GetDataSet sets its out flag and the counter is still
        /// within its bound.
        /// </summary>
        public static DataSet FetchHomePageText()
        {
            // num starts at a fixed value, moves by a fixed step on each retry, and is compared
            // against a fixed bound. This limits how many passes the loop can make.
            int num = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32494);
            DataSet set;
            while (true)
            {
                // Each pass creates a fresh DataSet and connection, so a retry never reuses the
                // results or connection of an earlier attempt.
                set = new DataSet();
                SqlConnection con = new SqlConnection();
                bool flag = A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32498) != 0;
                try
                {
                    con = GetConnection();
                    if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32502)))
                    {
                        using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67296), con))
                        {
                            AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32506), AppShared.Company_Id_Session);
                            AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(13204), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32510), AppShared.Branch_Id);
                            set = GetDataSet(command, out flag);
                            // A retry happens only when flag is true and num is still within the
                            // bound. Otherwise control leaves the using and try blocks, reaches
                            // break, and the DataSet from this pass is returned.
                            if (flag && (num <= A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32514)))
                            {
                                num += A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32518);
                                // continue leaves the using and try blocks. The command is
                                // disposed and the finally block closes the connection before the
                                // next pass opens a new one.
                                continue;
                            }
                        }
                    }
                }
                catch (Exception exception)
                {
                    // An exception ends the loop without a retry: the catch logs it, finally runs,
                    // and break returns this pass's DataSet, which stays empty if GetDataSet
                    // threw.
                    AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67343) + exception.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(con);
                    con = null;
                    GC.Collect();
                }
                // Reached after a successful query, a failed state check or a caught exception.
                // Only the continue above starts another pass.
                break;
            }
            return set;
        }

        /// <summary>
        /// Returns rows for the session company and the given FromCityID. Nothing here checks the
        /// city id, so an unknown id simply yields whatever the command returns.
        /// </summary>
        public static DataTable FetchAllActivePickUpByCityID(int FromCityID)
        {
            DataTable table = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ((ConnectionState)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32522)))
                {
                    using (SqlCommand command = new SqlCommand(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67390), con))
                    {
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(16305), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32526), AppShared.Company_Id_Session);
                        AddInParameter(command, A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(19899), (SqlDbType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32530), FromCityID);
                        table = GetDataTable(command);
                    }
                }
            }
            catch (Exception exception)
            {
                // Logged and swallowed, so a failed lookup reaches the caller as an empty table.
                AppShared.SetErrorLog(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(67435) + exception.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return table;
        }
    }
}
