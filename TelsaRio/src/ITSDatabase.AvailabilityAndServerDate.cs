/*
 * Reads booking data from SQL Server through named database commands and writes rows to the error
 * log: seat availability, fares, the waiting-booking grid, the server date, a company's local
 * date, system info and a passenger's name. Every method follows the same path: GetConnection, a
 * new SqlCommand whose parameters are added with AddInParameter or AddOutParameter, then
 * GetDataTable or ExecuteCommand, and finally CloseAndDisposeConnection with a forced GC.Collect.
 * Most methods run inside a loop that issues the command again while the reported Success flag is
 * true, until a try counter runs out. Exceptions are logged through AppShared.SetErrorLog and
 * never rethrown, so callers get a fallback value instead. The AppShared company, branch and user
 * IDs are read here, and AppShared.IsBlackList is written.
 */
using System;
using System.Data;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        #region Availability Seats

        /// <summary>
        /// Returns the table from PRO_FETCH_NET_BOOK_AvailableSeat for one journey date, origin,
        /// destination and company. If the connection never opens or an exception is thrown, the
        /// result is the empty table created before the loop, or the table from an earlier pass.
        /// </summary>
        public static DataTable FetchAvailabilty(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dt = new DataTable();
            // The counter starts at 1 and the loop repeats while it is at most 3, so with Success
            // true on every pass the command runs four times: 1→2, 2→3 and 3→4 continue, and the
            // fourth pass breaks.
            int TryCount = 1;
            while (true)
            {
                bool Success = false;
                // A placeholder connection is created so the finally block always has an object to
                // close, even when GetConnection throws.
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    // If GetConnection returns a connection that is not open, nothing is executed
                    // and the loop breaks with dt unchanged.
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("PRO_FETCH_NET_BOOK_AvailableSeat", cs))
                        {
                            AddInParameter(cmd, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(cmd, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(cmd, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            AddInParameter(cmd, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            dt = GetDataTable(cmd, out Success);

                            // The continue leaves the try block, so finally closes this connection
                            // first and the next pass opens a fresh one and builds a new command.
                            if (Success == true && TryCount <= 3)
                            {
                                TryCount = TryCount + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - GetAvailabilaty: " + ex.ToString());
                }
                finally
                {

                    // This runs on every pass, whether the pass ends by continue, by break or
                    // through the catch block.
                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                // Reached when Success is false, the try count is used up, the connection was not
                // open, or an exception was logged.
                break;
            }
            return dt;
        }

        #endregion Availability Seats

        #region Fare Object

        /// <summary>
        /// Returns the table from PRO_FETCH_NET_BOOK_FareForWeb. It takes the same four journey and
        /// company filters and uses the same repeat-while-successful loop as FetchAvailabilty, so
        /// the command runs at most four times.
        /// </summary>
        public static DataTable FetchFare(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dt = new DataTable();

            int TryCount = 1;
            while (true)
            {
                bool Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("PRO_FETCH_NET_BOOK_FareForWeb", cs))
                        {
                            AddInParameter(cmd, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(cmd, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(cmd, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            AddInParameter(cmd, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            dt = GetDataTable(cmd, out Success);

                            // Repeats only while Success is true and the counter has not passed 3.
                            // A false Success ends the loop at once, and the last table read is
                            // returned.
                            if (Success == true && TryCount <= 3)
                            {
                                TryCount = TryCount + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - PRO_FETCH_NET_BOOK_FareForWeb: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        #endregion Fare Object

        #region Error Log

        /// <summary>
        /// Writes one row through ITS_PRO_SET_ErrorLog and returns the value that ExecuteCommand
        /// returned on the last pass. If the connection never opened or an exception was thrown, it
        /// returns false.
        /// </summary>
        public static bool SetErrorLog(string paraErrorMsg)
        {
            bool Success = false;
            int TryCount = 1;
            bool Exec_Success = false;
            // A do-while loop that exits through the break below or through the while test. With
            // Exec_Success true on every pass, the counter goes 1→2, 2→3 and 3→4, so the row is
            // written three times.
            do
            {
                // Reset on each pass so that a failed connection or an exception leaves the flag
                // false and the while condition ends the loop.
                Exec_Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("ITS_PRO_SET_ErrorLog", cs))
                        {
                            // The message is prefixed with "NETBooking ", and the timestamp is the
                            // local machine clock, not the database server's.
                            AddInParameter(cmd, "paraERR", "NETBooking " + paraErrorMsg);
                            AddInParameter(cmd, "paraERD", DateTime.Now);
                            AddInParameter(cmd, "CM_CompanyID", AppShared.Company_Id_Session);
                            AddInParameter(cmd, "paraBranchID", AppShared.Branch_Id);
                            AddInParameter(cmd, "paraEmpID", AppShared.Branch_User_Id);
                            // The assembly and registration text is sent only when the session
                            // company, branch and user IDs are all nonzero. If any of them is 0,
                            // the column gets "N/A".
                            if (AppShared.Company_Id_Session != 0 && AppShared.Branch_Id != 0 && AppShared.Branch_User_Id != 0)
                            {
                                AddInParameter(cmd, "paraMacIdentify", AppShared.CurrentTelsaRioAssembly + "->" + AppShared.RegistrationID);
                            }
                            else
                            {
                                AddInParameter(cmd, "paraMacIdentify", "N/A");
                            }
                            // Success holds ExecuteCommand's return value, and the out flag
                            // Exec_Success is what drives the repeat.
                            Success = ExecuteCommand(cmd, out Exec_Success);

                            if (Exec_Success == true && TryCount <= 3)
                            {
                                TryCount = TryCount + 1;
                            }
                            else
                            {
                                break;
                            }

                        }

                    }
                }
                catch (Exception ex)
                {
                    // Failures inside this method are passed to AppShared.SetErrorLog rather than
                    // recursing into this method directly.
                    AppShared.SetErrorLog("Error - SetErrorLog: " + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
            } while (Exec_Success == true && TryCount <= 3);
            return Success;
        }

        #endregion Error Log

        #region Load Waiting Booking List

        /// <summary>
        /// Returns the waiting-booking table from ITS_PRO_FETCH_WEBBOOK_WaitingBookingForGrid3,
        /// filtered by company, booking company, date, times, cities, route, route time,
        /// arrangement and the same-day flag.
        /// </summary>
        public static DataTable FetchWaitingBookingForGrid(Class.Properties.dbParameters OBJECTS)
        {
            int TryCount = 0;
            DataTable dtWaitingBookingForGrid;
            while (true)
            {
                // A new table is created on every pass, so a pass that fails to connect or throws
                // returns an empty table instead of the result of an earlier pass.
                dtWaitingBookingForGrid = new DataTable();

                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                bool Success = false;
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("ITS_PRO_FETCH_WEBBOOK_WaitingBookingForGrid3", cs))
                        {
                            // Every filter is sent as NVarChar, whatever the type of the matching
                            // property on OBJECTS.
                            AddInParameter(cmd, "CM_CompanyID", System.Data.SqlDbType.NVarChar, OBJECTS.CM_CompanyID);
                            AddInParameter(cmd, "CM_CompanyID_BookBy", System.Data.SqlDbType.NVarChar, OBJECTS.CM_CompanyID_BookBy);
                            AddInParameter(cmd, "JM_JourneyStartDate", System.Data.SqlDbType.NVarChar, OBJECTS.JM_JourneyStartDate);
                            AddInParameter(cmd, "JM_JourneyStartTime", System.Data.SqlDbType.NVarChar, OBJECTS.JM_JourneyStartTime);
                            AddInParameter(cmd, "JM_JourneyCityTime", System.Data.SqlDbType.NVarChar, OBJECTS.JM_JourneyCityTime);
                            AddInParameter(cmd, "JM_JourneyFrom", System.Data.SqlDbType.NVarChar, OBJECTS.JM_JourneyFrom);
                            AddInParameter(cmd, "JM_JourneyTo", System.Data.SqlDbType.NVarChar, OBJECTS.JM_JourneyTo);
                            AddInParameter(cmd, "RM_RouteID", System.Data.SqlDbType.NVarChar, OBJECTS.RM_RouteID);
                            AddInParameter(cmd, "RT_RouteTimeID", System.Data.SqlDbType.NVarChar, OBJECTS.RT_RouteTimeID);
                            AddInParameter(cmd, "BAM_ArrangementID", System.Data.SqlDbType.NVarChar, OBJECTS.BAM_ArrangementID);
                            AddInParameter(cmd, "PSI_IsSameDay", System.Data.SqlDbType.NVarChar, OBJECTS.PSI_IsSameDay);
                            dtWaitingBookingForGrid = GetDataTable(cmd, out Success);

                            // The counter starts at 0 and is raised after each execution. With
                            // Success true on every pass, it continues up to 10, so the command
                            // runs eleven times and the eleventh pass breaks.
                            TryCount = TryCount + 1;
                            if (Success == true && TryCount <= 10) { continue; }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - FetchWaitingBookingForGrid: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return dtWaitingBookingForGrid;
        }

        #endregion Load Waiting Booking List

        #region Fetch Server Date

        /// <summary>
        /// Returns the Returnz column of the first row from PRO_FETCH_SERVER_DATE_TIME. If there is
        /// no row, the connection fails or an exception is thrown, it falls back to the local
        /// machine's DateTime.Now.
        /// </summary>
        public static DateTime FetchServerDate()
        {
            int TryCount = 0;
            DataTable dtWaitingBookingForGrid;
            DateTime temp;

            while (true)
            {
                dtWaitingBookingForGrid = new DataTable();
                // The fallback is reset to the local clock on every pass, before any database
                // work.
                temp = new DateTime();
                temp = DateTime.Now;
                bool Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("PRO_FETCH_SERVER_DATE_TIME"))
                        {
                            cmd.Connection = cs;
                            dtWaitingBookingForGrid = GetDataTable(cmd, out Success);

                            TryCount = TryCount + 1;
                            // The counter starts at 0, so with Success true the command runs six
                            // times. The row is only read on the pass that does not continue.
                            if (Success == true && TryCount <= 5) { continue; }
                            if (dtWaitingBookingForGrid.Rows.Count > 0)
                            {
                                // The text is parsed by Convert.ToDateTime under the current
                                // culture. If parsing throws, the catch logs it and temp keeps the
                                // local-clock fallback.
                                temp = Convert.ToDateTime(AppShared.SafeString(dtWaitingBookingForGrid.Rows[0]["Returnz"]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - FetchServerDate: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return temp;
        }

        /// <summary>
        /// Same procedure, loop and fallback as FetchServerDate, but reads the ServerDateTime
        /// column of the first row.
        /// </summary>
        public static DateTime FetchServerDateTime()
        {
            int TryCount = 0;
            DataTable dtWaitingBookingForGrid;
            DateTime temp;

            while (true)
            {
                dtWaitingBookingForGrid = new DataTable();
                temp = new DateTime();
                temp = DateTime.Now;
                bool Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("PRO_FETCH_SERVER_DATE_TIME"))
                        {
                            cmd.Connection = cs;
                            dtWaitingBookingForGrid = GetDataTable(cmd, out Success);

                            TryCount = TryCount + 1;
                            if (Success == true && TryCount <= 5) { continue; }
                            if (dtWaitingBookingForGrid.Rows.Count > 0)
                            {
                                // As in FetchServerDate, a parse failure is caught and logged, and
                                // DateTime.Now is returned instead.
                                temp = Convert.ToDateTime(AppShared.SafeString(dtWaitingBookingForGrid.Rows[0]["ServerDateTime"]));
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - FetchServerDate: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return temp;
        }

        #endregion Fetch Server Date

        #region Fetch Current Date By Time Zone - Online Booking

        /// <summary>
        /// Gets a company's current date as text from the Returnz output parameter of
        /// ITS_PRO_FETCH_CompanyDate_DayHour and builds a date-only DateTime from it.
        /// </summary>
        public static DateTime FetchDateByCompanyDayHour(int cm_CompanyID)
        {
            // Stays default(DateTime), which is DateTime.MinValue, if the command does not execute
            // or its output is shorter than eight characters once the slashes are removed.
            DateTime dtReturn = default(DateTime);
            int TryCount = 1;
            while (true)
            {
                bool Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {
                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("ITS_PRO_FETCH_CompanyDate_DayHour", cs))
                        {
                            AddInParameter(cmd, "CM_CompanyID", System.Data.SqlDbType.Int, cm_CompanyID);
                            // Output parameter of up to 150 characters, read after execution.
                            System.Data.SqlClient.SqlParameter paraDateTime = AddOutParameter(cmd, "Returnz", System.Data.SqlDbType.NVarChar, 150);
                            bool Executed = ExecuteCommand(cmd, out Success);

                            // Same repeat rule as FetchAvailabilty: with Success true throughout,
                            // four executions. The output is only parsed on the pass that does not
                            // continue.
                            if (Success == true && TryCount <= 3)
                            {
                                TryCount = TryCount + 1;
                                continue;
                            }
                            // Parsing depends on the method's return value, while the repeat above
                            // depends on the out flag.
                            if (Executed == true)
                            {
                                string date = paraDateTime.Value.ToString();
                                // Slashes are removed so the day, month and year sit at fixed
                                // positions. Text in DD/MM/YYYY form becomes DDMMYYYY.
                                date = date.Replace("/", "");
                                if (date != "" && date.Length >= 8)
                                {
                                    // Positions 0–1 are the day, 2–3 the month and 4–7 the year,
                                    // and any characters after the eighth are ignored. If the
                                    // numbers give an invalid date, the DateTime constructor
                                    // throws and the catch below handles it.
                                    string strDD = date.ToString().Substring(0, 2);
                                    string strMM = date.ToString().Substring(2, 2);
                                    string strYYYY = date.ToString().Substring(4, 4);
                                    dtReturn = new DateTime(AppShared.ConvertToInt32(strYYYY), AppShared.ConvertToInt32(strMM), AppShared.ConvertToInt32(strDD));
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Falls back to the server date. The catch runs before finally, so
                    // FetchServerDate opens its own connection while this one is still open.
                    dtReturn = FetchServerDate();
                    AppShared.SetErrorLog("Error - FetchServerDate: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return dtReturn;
        }

        #endregion Fetch Current Date By Time Zone - Online Booking

        #region Fetch Static Data

        /// <summary>
        /// Returns the table from ITS_PRO_FETCH_SystemInfom for one company. The company ID is
        /// passed as Int, and the loop runs at most four times while Success stays true.
        /// </summary>
        public static DataTable FetchStaticData(int cm_CompanyID)
        {
            DataTable dt = new DataTable();

            int TryCount = 1;
            while (true)
            {
                bool Success = false;
                System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
                try
                {
                    cs = GetConnection();
                    if (cs.State == System.Data.ConnectionState.Open)
                    {

                        using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("ITS_PRO_FETCH_SystemInfom", cs))
                        {
                            AddInParameter(cmd, "CM_CompanyID", System.Data.SqlDbType.Int, cm_CompanyID);
                            dt = GetDataTable(cmd, out Success);

                            // When Success is false on the first pass, the command runs only once
                            // and that table is returned.
                            if (Success == true && TryCount <= 3)
                            {
                                TryCount = TryCount + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error - FetchStaticData: " + ex.ToString());
                }
                finally
                {

                    CloseAndDisposeConnection(cs);
                    cs = null;
                    GC.Collect();
                }
                break;
            }
            return dt;
        }

        #endregion Fetch Static Data

        #region Fetch Passenger

        /// <summary>
        /// Looks up a passenger by phone number and company with a single attempt and no retry
        /// loop. It returns the pfulnam value of the first row, or an empty string when there is no
        /// row, the connection fails or an exception is thrown.
        /// </summary>
        public static string FetchPassengerName(string jm_Phone1, int cm_CompanyID)
        {
            string strPassengerName = "";
            DataTable dtPassengerName = new DataTable();
            // The shared flag is cleared before the lookup, so a miss or a failure never leaves
            // the previous passenger's blacklist state in place.
            AppShared.IsBlackList = false;

            System.Data.SqlClient.SqlConnection cs = new System.Data.SqlClient.SqlConnection();
            try
            {
                cs = GetConnection();
                if (cs.State == System.Data.ConnectionState.Open)
                {

                    using (System.Data.SqlClient.SqlCommand cmd = new System.Data.SqlClient.SqlCommand("FetchPassengerName"))
                    {
                        cmd.Connection = cs;
                        AddInParameter(cmd, "PhoneNo", System.Data.SqlDbType.NVarChar, jm_Phone1);
                        AddInParameter(cmd, "CM_CompanyID", System.Data.SqlDbType.NVarChar, cm_CompanyID);
                        // This overload of GetDataTable gives no success flag, so only the row
                        // count decides whether a name is read.
                        dtPassengerName = GetDataTable(cmd);

                        if (dtPassengerName.Rows.Count > 0)
                        {
                            // Only the first row is used. The name and the blacklist flag are both
                            // taken from it, and any further rows are ignored.
                            strPassengerName = AppShared.SafeString(dtPassengerName.Rows[0]["pfulnam"]);
                            AppShared.IsBlackList = AppShared.ConvertToBoolean(dtPassengerName.Rows[0]["Blacklist"]);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error - ITS_PRO_FETCH_PassengerName: " + ex.ToString());
            }
            finally
            {

                CloseAndDisposeConnection(cs);
                cs = null;
                GC.Collect();
            }
            return strPassengerName;
        }

        #endregion Fetch Passenger
    }
}
