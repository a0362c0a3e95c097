/*
 * Runs the stored procedures for a company's date and server time, fare charts, GST invoice print
 * data, adding an agent, country, state, city and city-location lookups, and the outside-network
 * temp-hold log. Each method opens a connection with GetConnection and acts only if it is Open. It
 * then builds a SqlCommand on a procedure name, adds values with AddInParameter, and runs it
 * through GetDataTable, GetDataSet or ExecuteCommand. The first three methods repeat the call
 * while the helper reports a retry status. Every method logs exceptions through
 * AppShared.SetErrorLog instead of throwing, and closes the connection and forces a garbage
 * collection in finally, so a failure shows up as an empty result, false, or ref values left as
 * passed.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Linq;
using System.Security.Cryptography;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using System.Runtime.CompilerServices;


namespace TelsaRio
{
    /// <summary>
    /// Static wrapper for database operations on SQL Server.
    /// Each operation creates a SqlCommand on a stored procedure and runs it through the helper functions of this class.
    /// </summary>
    public static partial class ITSDatabase
    {
        /// <summary>
        /// IN Company Date and IN Company Hour FetchDateByCompanyDayHour_ServerTime
        /// </summary>
        public static void FetchDateByCompanyDayHour_ServerTime(int cm_CompanyID, ref DateTime ServerDate, ref DateTime CmpDayHour)
        {
            // ServerDate and CmpDayHour are ref parameters and are only assigned further down, so
            // on any failure path the caller keeps the values it passed in.
            DataTable dataTable = new DataTable();
            Int32 retry = 0;
            // The loop leaves only through the break below, or through continue when a retry is
            // wanted. retry is checked before it is incremented, so GetDataTable runs at most
            // seven times: once with retry at 0, and again after each of the six increments up to
            // 6.
            while (true)
            {
                bool bIsRetryStatus = true;
                // Creating an unopened connection first means finally always has an object to
                // close, even when GetConnection throws.
                SqlConnection sqlConnection = new SqlConnection();
                try
                {
                    sqlConnection = GetConnection();
                    if (sqlConnection.State == ConnectionState.Open)
                    {

                        using (SqlCommand sqlCommand = new SqlCommand("ITSIS_GetDateByCompanyDayHour_ServerTime", sqlConnection))
                        {
                            AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                            dataTable = GetDataTable(sqlCommand, out bIsRetryStatus);
                            // continue leaves both the using block and the try, so the command is
                            // disposed and finally closes this connection before the next pass
                            // opens a new one. On the seventh attempt the condition fails and the
                            // code reads whatever table came back, even if the helper still asked
                            // for a retry.
                            if (bIsRetryStatus && retry <= 5)
                            {
                                retry += 1;
                                continue;
                            }
                            else
                            {
                                // With no rows, neither ref value is changed.
                                if (dataTable.Rows.Count > 0)
                                {
                                    string CmpHourDate;
                                    CmpHourDate = dataTable.Rows[0]["CmpDayHour"].ToString();
                                    // Spaces are removed before the checks, so a value made only
                                    // of spaces counts as empty and leaves CmpDayHour unchanged.
                                    CmpHourDate = CmpHourDate.Replace(" ", "");
                                    if (CmpHourDate != "")
                                    {
                                        if (CmpHourDate.Length >= 6)
                                        {
                                            // The three Substring calls read characters 4–5, 6–7
                                            // and 8–9, so they need at least ten characters after
                                            // the spaces are removed. Shorter text throws
                                            // ArgumentOutOfRangeException, which the catch below
                                            // logs. The resulting CmpDayHour always has a midnight
                                            // time part, because only year, month and day reach
                                            // the constructor.
                                            string m_Minute = CmpHourDate.ToString().Substring(4, 2);
                                            string m_Hour = CmpHourDate.ToString().Substring(6, 2);
                                            string m_Day = CmpHourDate.ToString().Substring(8, 2);
                                            // The first four characters are the year; m_Minute and
                                            // m_Hour are given to the DateTime constructor as month
                                            // and day.
                                            CmpDayHour = new DateTime(AppShared.ConvertToInt32(CmpHourDate.Substring(0, 4)), AppShared.ConvertToInt32(m_Minute), AppShared.ConvertToInt32(m_Hour));
                                        }
                                    }
                                    // CmpDayHour is assigned before ServerDate is parsed. If
                                    // Convert.ToDateTime fails on the ServerDate text, under the
                                    // current culture's date rules, CmpDayHour keeps its new value
                                    // and only ServerDate stays as passed.
                                    if (dataTable.Columns.Contains("ServerDate"))
                                    {
                                        if (AppShared.SafeString(dataTable.Rows[0]["ServerDate"]) != "")
                                        {
                                            ServerDate = Convert.ToDateTime(AppShared.SafeString(dataTable.Rows[0]["ServerDate"]));
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // The exception is logged with its full text and not rethrown. The break after
                    // finally then ends the method, so there is no retry after an exception.
                    AppShared.SetErrorLog("IN Company Date and IN Company Hour : FetchDateByCompanyDayHour_ServerTime()" + e.ToString());
                }
                finally
                {
                    // finally runs on every pass, including those left by continue, so no
                    // connection outlives its attempt.
                    CloseAndDisposeConnection(sqlConnection);
                    sqlConnection = null;
                    GC.Collect();
                }
                break;
            }
        }

        public static DataSet FetchFareAllRouteChart(Class.Properties.dbParameters OBJECTS)
        {
            // Starting from an empty DataSet means callers get an empty set, never null, when the
            // connection does not open or the first attempt throws.
            DataSet dataTable = new DataSet();
            Int32 retry = 0;
            while (true)
            {
                bool bIsRetryStatus = true;
                SqlConnection sqlConnection = new SqlConnection();
                try
                {
                    sqlConnection = GetConnection();
                    if (sqlConnection.State == ConnectionState.Open)
                    {

                        using (SqlCommand sqlCommand = new SqlCommand("ITSIS_GetFareAllRouteChart", sqlConnection))
                        {
                            AddInParameter(sqlCommand, "@JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(sqlCommand, "@JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(sqlCommand, "@JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            AddInParameter(sqlCommand, "@CM_CompanyID", OBJECTS.CM_CompanyID);
                            // If GetDataSet throws on a later attempt, dataTable still holds the
                            // set from the attempt before, and that is what is returned.
                            dataTable = GetDataSet(sqlCommand, out bIsRetryStatus);
                            // The retry limit works as in FetchDateByCompanyDayHour_ServerTime: at
                            // most seven calls. After that, the last set is returned even if the
                            // helper still reports a retry status.
                            if (bIsRetryStatus && retry <= 5)
                            {
                                retry += 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    AppShared.SetErrorLog("Error In Fetching Fare All Route Chart : FetchFareAllRouteChart() : " + e.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(sqlConnection);
                    sqlConnection = null;
                    GC.Collect();
                }
                break;
            }
            return dataTable;
        }

        public static DataTable FetchTicketPrintData_GSTInv(int paraJM_PNRNO)
        {
            DataTable dataTable = new DataTable();
            Int32 retry = 0;
            while (true)
            {
                SqlConnection sqlConnection = new SqlConnection();
                bool bIsRetryStatus = true;
                try
                {
                    sqlConnection = GetConnection();
                    if (sqlConnection.State == ConnectionState.Open)
                    {

                        using (SqlCommand sqlCommand = new SqlCommand("AIRCMLCOM_GET_CMPGSTInv_RPT", sqlConnection))
                        {
                            AddInParameter(sqlCommand, "@JM_PNRNO", SqlDbType.Int, paraJM_PNRNO);
                            // The company comes from AppShared.Company_Id_Session, not from a
                            // parameter, so the result depends on that shared value at call time.
                            AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                            dataTable = GetDataTable(sqlCommand, out bIsRetryStatus);
                            if (bIsRetryStatus && retry <= 5)
                            {
                                retry += 1;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    AppShared.SetErrorLog("Error In Fetching Ticket Print Data_GSTInv : FetchTicketPrintData_GSTInv() : " + e.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(sqlConnection);
                    sqlConnection = null;
                    GC.Collect();
                }
                break;
            }
            return dataTable;
        }

        public static bool AddAgent(int CM_CompanyID, int CM_CountryID, int SM_StateID, int CM_CityID, string AM_AgentName, string AM_OwnerName, string AM_PhoneNo1, int CLM_CityLocationID, string AM_Address)
        {
            // The result stays false when the connection does not open or anything throws;
            // otherwise it is whatever ExecuteCommand returns.
            bool result = false;
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_AddAgent", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(sqlCommand, "@CM_CountryID", SqlDbType.Int, CM_CountryID);
                        AddInParameter(sqlCommand, "@SM_StateID", SqlDbType.Int, SM_StateID);
                        AddInParameter(sqlCommand, "@CM_CityID", SqlDbType.Int, CM_CityID);
                        AddInParameter(sqlCommand, "@AM_AgentName", SqlDbType.VarChar, AM_AgentName);
                        // Only the arguments of this method carry data. Branch name, second phone,
                        // email, web site and the approve, active and discontinue flags are sent
                        // as empty strings.
                        AddInParameter(sqlCommand, "@AM_BranchAs", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@AM_OwnerName", SqlDbType.VarChar, AM_OwnerName);
                        AddInParameter(sqlCommand, "@AM_PhoneNo1", SqlDbType.VarChar, AM_PhoneNo1);
                        AddInParameter(sqlCommand, "@AM_PhoneNo2", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@CLM_CityLocationID", SqlDbType.Int, CLM_CityLocationID);
                        AddInParameter(sqlCommand, "@AM_Address", SqlDbType.VarChar, AM_Address);
                        AddInParameter(sqlCommand, "@AM_EmailID", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@AM_WebSite", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@AM_Approve", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@AM_Active", SqlDbType.VarChar, "");
                        AddInParameter(sqlCommand, "@AM_Discontinue", SqlDbType.VarChar, "");
                        // The approve, active and discontinue dates all get the same fixed
                        // literal, passed as a string with a DateTime type. @AM_IsDeleted is
                        // always 0.
                        AddInParameter(sqlCommand, "@AM_ApproveDate", SqlDbType.DateTime, "2018-01-01");
                        AddInParameter(sqlCommand, "@AM_ActiveDate", SqlDbType.DateTime, "2018-01-01");
                        AddInParameter(sqlCommand, "@AM_DiscontinueDate", SqlDbType.DateTime, "2018-01-01");
                        AddInParameter(sqlCommand, "@AM_IsDeleted", SqlDbType.Int, 0);

                        result = ExecuteCommand(sqlCommand);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error In Add Agent : AddAgent()" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return result;
        }

        /// <summary>
        /// IN Country FetchCountry
        /// </summary>
        public static DataTable FetchCountry(string Search)
        {
            // The lookups form a chain: a CM_CountryID from this table feeds FetchState, a
            // SM_StateID feeds FetchCity, and a CM_CityID feeds FetchCityLocation. AddAgent takes
            // the same four IDs.
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_FetchCountry", sqlConnection))
                    {
                        // Search goes in unchanged as @CM_CountryName; how it matches names is up
                        // to the procedure.
                        AddInParameter(sqlCommand, "@CM_CountryName", SqlDbType.VarChar, Search);
                        // This overload of GetDataTable reports no retry status, so these lookups
                        // make a single attempt. On an exception the empty table created above is
                        // returned.
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("FetchCountry() : " + e.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return dataTable;
        }

        /// <summary>
        /// IN State Fetch
        /// </summary>
        public static DataTable FetchState(int CM_CountryID)
        {
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_FetchState", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@CM_CountryID", SqlDbType.Int, CM_CountryID);
                        // A country with no states gives whatever the procedure returns, which may
                        // be a table with no rows; the method does not check it.
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("ITSIS_FetchState" + e.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return dataTable;
        }

        /// <summary>
        /// IN City Fetch
        /// </summary>
        public static DataTable FetchCity(int SM_StateID)
        {
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_FetchCity", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@SM_StateID", SqlDbType.Int, SM_StateID);
                        // As in FetchState, one attempt only, and an empty table on exception or a
                        // closed connection.
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("FetchCity : " + e.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return dataTable;
        }

        public static DataTable FetchCityLocation(int CM_CityID)
        {
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {

                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_FetchCityLocation", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@CM_CityID", SqlDbType.Int, CM_CityID);
                        // Failures here are logged with the same "FetchCity" label as FetchCity's
                        // own.
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("FetchCity : " + e.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            return dataTable;
        }


        /// <summary>
        /// OutSide Networking Temp Hold
        /// </summary>
        public static DataTable GetTempHoldLog(int CM_CompanyID,string FromDate, string ToDate,int Filter, int TH_RouteID, int RT_Time,int TH_FromCityID, int TH_ToCityID, int BM_BranchID, int BUM_BranchUserID)
        {
            // Nothing here checks whether FromDate and ToDate are valid dates. They are sent as
            // VarChar text exactly as the caller formats them, so their format must be one the
            // procedure accepts.
            DataTable dataTable = new DataTable();
            SqlConnection sqlConnection = new SqlConnection();
            try
            {
                sqlConnection = GetConnection();
                if (sqlConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand sqlCommand = new SqlCommand("ITSIS_GetOutsideNetWorkLog", sqlConnection))
                    {
                        AddInParameter(sqlCommand, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(sqlCommand, "@FromDate", SqlDbType.VarChar, FromDate);
                        AddInParameter(sqlCommand, "@ToDate", SqlDbType.VarChar, ToDate);
                        // Filter, route, time, cities, branch and branch user are all sent as Int,
                        // including RT_Time. What a given value selects is decided by the
                        // procedure.
                        AddInParameter(sqlCommand, "@Filter", SqlDbType.Int, Filter);
                        AddInParameter(sqlCommand, "@TH_RouteID", SqlDbType.Int, TH_RouteID);
                        AddInParameter(sqlCommand, "@RT_Time", SqlDbType.Int, RT_Time);
                        AddInParameter(sqlCommand, "@TH_FromCityID", SqlDbType.Int, TH_FromCityID);
                        AddInParameter(sqlCommand, "@TH_ToCityID", SqlDbType.Int, TH_ToCityID);
                        AddInParameter(sqlCommand, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                        AddInParameter(sqlCommand, "@BUM_BranchUserID", SqlDbType.Int, BUM_BranchUserID);
                        dataTable = GetDataTable(sqlCommand);
                    }
                }
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("GetOutsideNetWorkLog() : " + e.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(sqlConnection);
                sqlConnection = null;
                GC.Collect();
            }
            // Callers get an empty table rather than null when the log cannot be read. The
            // exception text goes only to the error log under the GetOutsideNetWorkLog label.
            return dataTable;
        }
    }
}
