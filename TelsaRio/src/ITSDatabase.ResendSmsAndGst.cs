/*
 * Runs stored procedures on the database and hands back their results as DataTables, SMS records,
 * a shared table field or a message string. Each method gets a connection from GetConnection and
 * goes on only if it is open. It then builds a command with AddInParameter and AddOutParameter and
 * runs it through GetDataTable or ExecuteCommand. A finally block closes the connection and forces
 * a collection. Most methods also send company, branch and user ids kept in AppShared. Two methods
 * rerun their procedure a bounded number of times while GetDataTable reports a changed route.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the rows of USP_LM_TRN_LRDetailForTRContainerAssigned for one company, journey
        /// date, route and route time, together with the session company, branch and user ids. The
        /// result is an empty table when no open connection is obtained or when any exception is
        /// caught and logged.
        /// </summary>
        public static DataTable Get_ScheduleWiseParcelDetail(int Company_Id, DateTime JourneyDate, int RM_RouteID, int RT_RouteTimeID)
        {
            DataTable dtbl_ = new DataTable();
            SqlConnection sqlCon = new SqlConnection();

            try
            {
                  // If GetConnection does not return an open connection, the body is skipped and
                  // the empty table created above is returned.
                  sqlCon = GetConnection();
                if (sqlCon.State == ConnectionState.Open)
                {

                    using (SqlCommand SqlCmd = new SqlCommand("USP_LM_TRN_LRDetailForTRContainerAssigned", sqlCon))
                    {
                        AddInParameter(SqlCmd, "CM_CompanyID", SqlDbType.Int, Company_Id);
                        // The company passed in and the session company are sent as separate
                        // parameters, so they may differ.
                        AddInParameter(SqlCmd, "CM_CompanyID_Session", SqlDbType.Int, AppShared.Company_Id_Session);
                        // The date is sent as text in the "dd-MMM-yyyy HH:mm:ss" form. "HH" is a
                        // 24-hour clock, so 14:30 goes out as "14:30:00".
                        // Month names follow the current culture.
                        AddInParameter(SqlCmd, "JourneyDate", SqlDbType.DateTime, JourneyDate.ToString("dd-MMM-yyyy HH:mm:ss"));
                        AddInParameter(SqlCmd, "RM_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(SqlCmd, "RT_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        AddInParameter(SqlCmd, "BM_BranchID_Session", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(SqlCmd, "BUM_BranchUserID_Session", SqlDbType.Int, AppShared.Branch_User_Id);

                        dtbl_ = GetDataTable(SqlCmd);
                    }
                }
               
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase:Get_ScheduleWiseParcelDetail:" + ex.ToString());
            }
            finally
            {
                // This runs after a normal return and after a logged exception alike, so the
                // connection is closed on both paths; a full garbage collection is forced on every
                // call.
                CloseConnection(sqlCon);
                sqlCon = null;
                GC.Collect();
            }
            return dtbl_;
        }
        
        /// <summary>
        /// paraSMS is assigned before any check, so the out value is a new empty PROP_SMS on the
        /// early return and when no rows come back. Message and Status are read from output
        /// parameters of USP_SPR_TRN_FetchSMSForResendBooking.
        /// </summary>
        public static void FetchResendBookingSMS(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID, AppShared.ITSSMSTType paraSMSType, int jm_PNRNO, out TelsaRio.Class.Properties.PROP_SMS paraSMS)
        {
            paraSMS = new TelsaRio.Class.Properties.PROP_SMS();
            SqlConnection sqlCon = new SqlConnection();

            // When SyteVel.CompanySMSActive is false or paraSMSType has the enum value 0, the
            // method returns here before a connection is requested, so no procedure runs.
            if (!SyteVel.CompanySMSActive || paraSMSType == 0)
                return;
            try
            {
                sqlCon = GetConnection();
                if (sqlCon.State == ConnectionState.Open)
                {
                    string compQuery = "USP_SPR_TRN_FetchSMSForResendBooking";


                    using (SqlCommand SqlCmd = new SqlCommand(compQuery, sqlCon))
                    {
                        AddInParameter(SqlCmd, "CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(SqlCmd, "BM_BranchID", SqlDbType.Int, bm_BranchID);
                        AddInParameter(SqlCmd, "BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(SqlCmd, "AppSMSTType", SqlDbType.Int, (int)paraSMSType);
                        AddInParameter(SqlCmd, "JM_PNRNO", SqlDbType.Int, jm_PNRNO);

                        // Output values are read only after GetDataTable has run the command; a
                        // message longer than 150 characters cannot be returned through this
                        // parameter.
                        SqlParameter outMessage = AddOutParameter(SqlCmd, "@STMessage", SqlDbType.VarChar, 150);
                        SqlParameter outStatus = AddOutParameter(SqlCmd, "@intReturnCode", SqlDbType.Int);

                        DataTable dt = GetDataTable(SqlCmd);

                        // The outputs are copied only when the result set has at least one row;
                        // with zero rows paraSMS stays empty even if the procedure set them.
                        if (dt.Rows.Count > 0)
                        {
                            paraSMS.Message = AppShared.SafeString(outMessage.Value);
                            paraSMS.Status = AppShared.ConvertToInt32(outStatus.Value);
                            // paraSMS is replaced by the object GetSMSCredential builds from the
                            // returned table and the partly filled record.
                            paraSMS = GetSMSCredential(dt, paraSMS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"ITSDatabase.cs:FetchResendBookingSMS:" + ex.ToString());
            }
            finally
            {
                CloseConnection(sqlCon);
                sqlCon = null;
                GC.Collect();
            }
        }
        /// <summary>
        /// Sends the session ids, registration id, assembly info and the caller's machine
        /// description strings to USP_CheckForAppLatestVersion and returns its table. The table is
        /// empty on failure.
        /// </summary>
        public static DataTable CheckAssemblyVersioForDownlaod(string PCRM_OSName, string PCRM_OSDescription, string PCRM_OSArch, string PCRM_Cores, string PCRM_PhysicalMemory)
        {
            DataTable dtbl_ = new DataTable();
            SqlConnection sqlCon = new SqlConnection();

            try
            {
                sqlCon = GetConnection();
                if (sqlCon.State == ConnectionState.Open)
                {
                    
                    using (SqlCommand SqlCmd = new SqlCommand("USP_CheckForAppLatestVersion", sqlCon))
                    {
                        AddInParameter(SqlCmd, "CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(SqlCmd, "BM_BranchID_Session", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(SqlCmd, "BUM_BranchUserID_Session", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(SqlCmd, "AM_RegistrationID", SqlDbType.VarChar, AppShared.RegistrationID);
                        // Replace removes every occurrence of the prefix, so "BUS App: 1.2.3" goes
                        // out as "1.2.3". If Currentexe_assemblyInfo is null, the call throws; the
                        // exception is logged and an empty table is returned.
                        AddInParameter(SqlCmd, "AM_AssemblyInfo", SqlDbType.VarChar, AppShared.Currentexe_assemblyInfo.Replace("BUS App: ", ""));
                        AddInParameter(SqlCmd, "PCRM_OSName", SqlDbType.VarChar, PCRM_OSName);
                        AddInParameter(SqlCmd, "PCRM_OSDescription", SqlDbType.VarChar, PCRM_OSDescription);
                        AddInParameter(SqlCmd, "PCRM_OSArch", SqlDbType.VarChar, PCRM_OSArch);
                        AddInParameter(SqlCmd, "PCRM_Cores", SqlDbType.VarChar, PCRM_Cores);
                        AddInParameter(SqlCmd, "PCRM_PhysicalMemory", SqlDbType.VarChar, PCRM_PhysicalMemory);                      
                        
                        dtbl_ = GetDataTable(SqlCmd);
                        
                    }

                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase:CheckAssemblyVersioForDownlaod:" + ex.ToString());
            }
            finally
            {
                CloseConnection(sqlCon);
                sqlCon = null;
                GC.Collect();
            }
            return dtbl_;
        }

        /// <summary>
        /// Follows the same flow and early return as FetchResendBookingSMS, but it calls
        /// USP_SPR_TRN_FetchSMSForBookingBalance.
        /// </summary>
        public static void FetchRemotepaymentSMS(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID, AppShared.ITSSMSTType paraSMSType, int JM_PNRNO, out TelsaRio.Class.Properties.PROP_SMS paraSMS)
        {
            paraSMS = new TelsaRio.Class.Properties.PROP_SMS();
            SqlConnection sqlCon = new SqlConnection();

            if (!SyteVel.CompanySMSActive || paraSMSType == 0)
                return;
            try
            {
                sqlCon = GetConnection();
                if (sqlCon.State == ConnectionState.Open)
                {
                    string compQuery = "USP_SPR_TRN_FetchSMSForBookingBalance";


                    using (SqlCommand SqlCmd = new SqlCommand(compQuery, sqlCon))
                    {
                        AddInParameter(SqlCmd, "CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(SqlCmd, "BM_BranchID", SqlDbType.Int, bm_BranchID);
                        AddInParameter(SqlCmd, "BUM_BranchUserID", SqlDbType.Int, bum_BranchUserID);
                        AddInParameter(SqlCmd, "AppSMSTType", SqlDbType.Int, (int)paraSMSType);
                        AddInParameter(SqlCmd, "JM_PNRNO", SqlDbType.Int, JM_PNRNO);
                        SqlParameter outMessage = AddOutParameter(SqlCmd, "@STMessage", SqlDbType.VarChar, 150);
                        SqlParameter outStatus = AddOutParameter(SqlCmd, "@intReturnCode", SqlDbType.Int);

                        DataTable dt = GetDataTable(SqlCmd);

                        if (dt.Rows.Count > 0)
                        {
                            paraSMS.Message = AppShared.SafeString(outMessage.Value);
                            paraSMS.Status = AppShared.ConvertToInt32(outStatus.Value);
                            paraSMS = GetSMSCredential(dt, paraSMS);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"ITSDatabase.cs:FetchRemotepaymentSMS:" + ex.ToString());
            }
            finally
            {
                CloseConnection(sqlCon);
                sqlCon = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Returns nothing; the result of USP_CheckIsMagicBoxAvailable is stored in the shared
        /// dtMagicboxAssignRoute field, which callers read after this returns.
        /// </summary>
        public static void CheckIsMagicBoxAvailable(int CM_CompanyID, int RM_RouteID, int RT_RouteTimeID)
        {
            int TickCount = 0;
            // Each pass opens a new connection. A pass ends at the final break unless GetDataTable
            // reports a changed route and TickCount is still at most 10. TickCount goes 0, 2, 4,
            // 6, 8, 10, 12, so at most seven calls are made, and the last result stays in the
            // field.
            while (true)
            {
                // This starts as true, but GetDataTable overwrites it; when the connection is not
                // open, no command runs and the pass falls through to break.
                bool IsRouteChanged = true;
                SqlConnection sqlCon = new SqlConnection();
                try
                {
                    sqlCon = GetConnection();
                    if (sqlCon.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("USP_CheckIsMagicBoxAvailable", sqlCon))
                        {
                            AddInParameter(cmd, "CM_CompanyID", CM_CompanyID);
                            AddInParameter(cmd, "RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "RT_RouteTimeID", RT_RouteTimeID);

                            dtMagicboxAssignRoute = GetDataTable(cmd, out IsRouteChanged);
                            if (IsRouteChanged)
                            {
                                if (TickCount <= 10)
                                {
                                    TickCount += 2;
                                    // The finally block still runs before the next pass, so each
                                    // retry closes its connection first.
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (SqlException dex)
                {
                    // Only SqlException is caught here; any other exception leaves the method
                    // after the finally block has closed the connection.
                    AppShared.SetErrorLog("ITSDatabase:CheckIsMagicBoxAvailable:" + dex.ToString());
                }
                finally
                {
                    CloseConnection(sqlCon);
                    sqlCon = null;
                    GC.Collect();
                }
                // Reached after any pass that did not continue, including one that logged a
                // SqlException, so errors are not retried.
                break;
            }

        }

        /// <summary>
        /// Runs USP_VAL_RPT_WholeFuelSummaryReport with the dates, city and hide flag from BFM,
        /// plus the session company and user, and with route fixed at 0. It uses the same bounded
        /// retry on a changed route as CheckIsMagicBoxAvailable.
        /// </summary>
        public static DataTable Get_FuelSummaryReportDetail(Class.Properties.Prop_FuelDetail BFM)
        {
            DataTable DtReport = new DataTable();
            int TickCount = 0;
            while (true)
            {
                bool IsRouteChanged = true;
                SqlConnection sqlCon = new SqlConnection();
                try
                {
                    sqlCon = GetConnection();
                    if (sqlCon.State == ConnectionState.Open)
                    {
                        // If neither AppShared.IsFromShowLR nor AppShared.IsOnlineApp is set, no
                        // command runs and the empty table is returned.
                        if (AppShared.IsFromShowLR || AppShared.IsOnlineApp)
                        {
                            using (SqlCommand cmd = new SqlCommand("USP_VAL_RPT_WholeFuelSummaryReport", sqlCon))
                            {
                                AddInParameter(cmd, "CM_CompanyID", AppShared.Company_Id_Session);
                                AddInParameter(cmd, "RM_RouteID", 0);
                                AddInParameter(cmd, "BUM_BranchUserID", AppShared.Branch_User_Id);
                                AddInParameter(cmd, "BM_BillDate", BFM.BFM_BillDate);
                                AddInParameter(cmd, "BM_TOBillDate", BFM.BFM_TOBillDate);
                                AddInParameter(cmd, "CM_CityID", BFM.CM_CityID);
                                AddInParameter(cmd, "IsOnlyHideData", BFM.IsOnlyHideData);
                                // DtReport is overwritten on each pass, so after retries run out
                                // it holds the result of the seventh call.
                                DtReport = GetDataTable(cmd, out IsRouteChanged);
                                if (IsRouteChanged)
                                {
                                    if (TickCount <= 10)
                                    {
                                        TickCount += 2;
                                        continue;
                                    }
                                }
                            }
                        }
                        
                    }

                }
                catch (SqlException dex)
                {
                    AppShared.SetErrorLog("ITSDatabase:Get_FuelSummaryReportDetail:" + dex.ToString());
                }
                finally
                {
                    CloseConnection(sqlCon);
                    sqlCon = null;
                    GC.Collect();
                }
                break;
            }

            // An empty table comes back when no open connection was obtained, the flags blocked
            // the call, or a SqlException was logged.
            return DtReport;

        }

        /// <summary>
        /// Takes the PNR, company, route, route time and journey date from the first row of dt, and
        /// the state, name and number from OBJGst. It passes them to usp_Update_GST_Detail and
        /// returns the procedure's STmessage text. It returns "" when no open connection is
        /// obtained or when an exception is logged.
        /// </summary>
        public static string UpdateGSTDetailByPNR(DataTable dt,Class.Properties.PROP_GST OBJGst)
        {
            string returncode = "";
            SqlConnection sqlCon = new SqlConnection();
            try
            {
                sqlCon = GetConnection();
                if (sqlCon.State == ConnectionState.Open)
                {
                    string compQuery;
                    compQuery = "usp_Update_GST_Detail";

                    using (SqlCommand sqlCmd = new SqlCommand(compQuery, sqlCon))
                    {
                        AddInParameter(sqlCmd, "CM_CompanyID_Session", AppShared.Company_Id_Session);
                        AddInParameter(sqlCmd, "BUM_BranchUserID_Session", AppShared.Branch_User_Id);
                        // An empty dt makes Rows[0] throw; the exception is caught below and the
                        // method returns "".
                        AddInParameter(sqlCmd, "JM_PNRNO", dt.Rows[0]["JM_PNRNO"]);
                        AddInParameter(sqlCmd, "CM_CompanyID", dt.Rows[0]["CM_CompanyID"]);
                        AddInParameter(sqlCmd, "RM_RouteID", dt.Rows[0]["RM_RouteID"]);
                        AddInParameter(sqlCmd, "RT_RouteTimeID", dt.Rows[0]["RT_RouteTimeID"]);
                        AddInParameter(sqlCmd, "JM_JourneyDate", dt.Rows[0]["JM_JourneyDate"]);
                        AddInParameter(sqlCmd, "GST_StateID", OBJGst.GST_StateID);
                        AddInParameter(sqlCmd, "GST_RegName", OBJGst.GST_RegName);
                        AddInParameter(sqlCmd, "GST_RegNo", OBJGst.GST_RegNo);
                        SqlParameter outparammsg = AddOutParameter(sqlCmd, "@STmessage", SqlDbType.VarChar, 150);

                        bool isex = ExecuteCommand(sqlCmd);
                        // The message is read whatever ExecuteCommand returned, and a null or
                        // DBNull output becomes whatever AppShared.SafeString gives for it.
                        returncode = AppShared.SafeString(outparammsg.Value);

                    }

                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase:UpdateGSTDetailByPNR:" + ex.ToString());
            }
            finally
            {
                CloseConnection(sqlCon);
                sqlCon = null;
                GC.Collect();
            }
            return returncode;
        }


    }
}
