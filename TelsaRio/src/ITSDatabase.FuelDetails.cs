/*
 * Each method runs one stored procedure and returns what it selects as a DataTable: it opens a
 * connection with GetConnection, binds arguments through AddInParameter, and reads rows with
 * GetDataTable. Every method sends the session's Company_Id_Session, and several also send the
 * signed-in branch or user ids held in AppShared. Nothing is thrown to callers: an unopened
 * connection or a caught exception leaves an empty, column-less table, and exceptions are written
 * to SetErrorLog prefixed with a procedure name. Each finally block closes the connection and
 * requests a garbage collection, so no connection outlives a call.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the schedule rows for one bus on one journey date, together with the procedure's
        /// status text through StatusMsg. StatusMsg starts as "" and stays "" when the connection
        /// doesn't open or the command throws.
        /// </summary>
        public static DataTable GetBusSchedule_By_BusNo(string BusNo, DateTime JourneyDate, out string StatusMsg)
        {
            DataTable dt = new DataTable();
            // A placeholder connection is created first so that the finally block has an object to
            // pass to CloseAndDisposeConnection even when GetConnection throws.
            SqlConnection con = new SqlConnection();
            StatusMsg = "";
            try
            {
                con = GetConnection();
                // When GetConnection returns a connection that isn't open, no command runs, and
                // the empty table created above is returned.
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_Bus_Schedule_By_BusNo, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        // The date goes in as text formatted with AppShared.DateFormatString and
                        // is bound as a Date parameter, so the server has to parse that format as
                        // a date.
                        AddInParameter(cmd, DBParam.Input.JRN_JourneyDate, SqlDbType.Date, JourneyDate.ToString(AppShared.DateFormatString));
                        AddInParameter(cmd, DBParam.Input.JRN_BusNo, SqlDbType.Int, BusNo);
                        // Output parameter holding up to 300 characters, which the procedure fills
                        // with its status message.
                        SqlParameter STatusParam = AddOutParameter(cmd, DBParam.Output.StatusMsg, SqlDbType.NVarChar, 300);
                        dt = GetDataTable(cmd);
                        // The output value is read only after GetDataTable has run the command,
                        // because the value is set when the command executes. If GetDataTable
                        // throws, this line is skipped and StatusMsg keeps "".
                        StatusMsg = AppShared.SafeString(STatusParam.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                // The procedure name is joined straight onto the exception text, so the log entry
                // shows which call failed.
                AppShared.SetErrorLog(SPNames.SP_Bus_Schedule_By_BusNo + ex.ToString());
            }
            finally
            {
                // This runs on success, on an early exit and after a logged exception alike.
                // Setting con to null afterwards only clears the local variable.
                CloseAndDisposeConnection(con);
                con = null;
                // A full collection is requested after every call, whether or not the call
                // succeeded.
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Lists the petrol pumps for the session's company. The active flag is always sent as
        /// true, and callers can't change it.
        /// </summary>
        public static DataTable FetchPetrolPumps_CompanyWises()
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_FETCH_PETROL_PUMPS_COMPANYWISES, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, DBParam.Input.PM_IsActive, SqlDbType.Bit, true);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_FETCH_PETROL_PUMPS_COMPANYWISES + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Returns the fuel entries for one bill date, scoped to the session's company and the
        /// signed-in branch user.
        /// </summary>
        public static DataTable SelectFuelDetail(DateTime BillDate)
        {
            DataTable dt = new DataTable();            
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_FETCH_FUEL_DETAIL, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        // The date is formatted with DateFormatString the same way as in
                        // GetBusSchedule_By_BusNo.
                        AddInParameter(cmd, DBParam.Input.BFM_BillDate, SqlDbType.Date, BillDate.ToString(AppShared.DateFormatString));
                        // Branch_User_Id comes from AppShared and not from an argument, so the
                        // result depends on who is signed in.
                        AddInParameter(cmd, DBParam.Input.Branch_User_Id, SqlDbType.Int, AppShared.Branch_User_Id);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_FETCH_FUEL_DETAIL + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Returns the route master rows for the session's company. The only parameter is the
        /// company id.
        /// </summary>
        public static DataTable SelectmainRouteDetail()
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_FETCH_ROUTE_MASTER, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_FETCH_ROUTE_MASTER + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Sends every field of a Prop_FuelDetail to one procedure and returns whatever that
        /// procedure selects. When the connection isn't open or an exception is caught, the result
        /// is an empty table with no columns.
        /// </summary>
        public static DataTable InsertFuelDetail(Prop_FuelDetail BFM)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_INSERT_FUEL_DETAIL, con))
                    {
                        // TransactionType and BFM_ID are passed through as the caller set them, so
                        // this procedure receives both values and acts on them.
                        AddInParameter(cmd, DBParam.Input.TransactionType, SqlDbType.NVarChar, BFM.TransactionType);
                        AddInParameter(cmd, DBParam.Input.BFM_ID, SqlDbType.Int, BFM.BFM_ID);
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, DBParam.Input.BM_BusID, SqlDbType.Int, BFM.BM_BusID);
                        AddInParameter(cmd, DBParam.Input.BFM_CurrentKM, SqlDbType.Decimal, BFM.BFM_CurrentKM);
                        AddInParameter(cmd, DBParam.Input.BFM_LastKM, SqlDbType.Decimal, BFM.BFM_LastKM);
                        AddInParameter(cmd, DBParam.Input.BFM_Diff, SqlDbType.Decimal, BFM.BFM_Diff);
                        AddInParameter(cmd, DBParam.Input.BFM_RouteName, SqlDbType.NVarChar, BFM.BFM_RouteName);
                        AddInParameter(cmd, DBParam.Input.BFM_RouteTime, SqlDbType.NVarChar, BFM.BFM_RouteTime);
                        AddInParameter(cmd, DBParam.Input.BFM_RouteRemarks, SqlDbType.NVarChar, BFM.BFM_RouteRemarks);
                        AddInParameter(cmd, DBParam.Input.BFM_DriverName, SqlDbType.NVarChar, BFM.BFM_DriverName);
                        AddInParameter(cmd, DBParam.Input.BFM_Trip, SqlDbType.NVarChar, BFM.BFM_Trip);
                        AddInParameter(cmd, DBParam.Input.CM_CityID, SqlDbType.Int, BFM.CM_CityID);
                        AddInParameter(cmd, DBParam.Input.PM_PumpID, SqlDbType.Int, BFM.PM_PumpID);
                        AddInParameter(cmd, DBParam.Input.BFM_BillNo, SqlDbType.NVarChar, BFM.BFM_BillNo);
                        AddInParameter(cmd, DBParam.Input.BFM_FuelLtr, SqlDbType.Decimal, BFM.BFM_FuelLtr);
                        AddInParameter(cmd, DBParam.Input.BFM_Amount, SqlDbType.Decimal, BFM.BFM_Amount);
                        // Two values are fixed here and not taken from BFM: the record is always
                        // sent as active, and IsInternalUpdate is always sent as false.
                        AddInParameter(cmd, DBParam.Input.BFM_IsActive, SqlDbType.Bit, true);
                        // Branch_User_Id and Branch_Id come from the signed-in session. Any branch
                        // values held on BFM are not used.
                        AddInParameter(cmd, DBParam.Input.Branch_User_Id, SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(cmd, DBParam.Input.Branch_Id, SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(cmd, DBParam.Input.BFM_Average, SqlDbType.Decimal, BFM.BFM_Average);
                        AddInParameter(cmd, DBParam.Input.BFM_Rate, SqlDbType.Decimal, BFM.BFM_Rate);
                        // The bill date goes in as the property's own value, unlike the other
                        // methods, which first format dates as text with DateFormatString.
                        AddInParameter(cmd, DBParam.Input.BFM_BillDate, SqlDbType.Date, BFM.BFM_BillDate);
                        AddInParameter(cmd, DBParam.Input.BFM_Remarks, SqlDbType.NVarChar, BFM.BFM_Remarks);
                        AddInParameter(cmd, DBParam.Input.IsInternalUpdate, SqlDbType.Bit, false);
                        AddInParameter(cmd, DBParam.Input.BFM_Driver1ID, SqlDbType.Int, BFM.BFM_Driver1ID);
                        AddInParameter(cmd, DBParam.Input.RM_RouteID, SqlDbType.Int, BFM.RM_RouteID);
                        AddInParameter(cmd, DBParam.Input.RT_RouteTimeID, SqlDbType.Int, BFM.RT_RouteTimeID);
                        // ScheduleID is bound as BigInt, the only 64-bit parameter in this method.
                        AddInParameter(cmd, DBParam.Input.ScheduleID, SqlDbType.BigInt, BFM.ScheduleID);
                        AddInParameter(cmd, DBParam.Input.BFM_BS_ScheduleDate, SqlDbType.Date, BFM.BFM_BS_ScheduleDate);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_FETCH_FUEL_DETAIL + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Deletes one fuel entry by id. The bill date, company and branch user are also sent, and
        /// the returned table is whatever the procedure selects.
        /// </summary>
        public static DataTable DeleteFuelDetail(int BFM_ID, DateTime BillDate)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_DELETE_FUEL_DETAIL, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, DBParam.Input.BFM_ID, SqlDbType.Int, BFM_ID);
                        // BillDate is formatted as text, as in SelectFuelDetail, so both methods
                        // send the date the same way.
                        AddInParameter(cmd, DBParam.Input.BFM_BillDate, SqlDbType.Date, BillDate.ToString(AppShared.DateFormatString));
                        AddInParameter(cmd, DBParam.Input.Branch_User_Id, SqlDbType.Int, AppShared.Branch_User_Id);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_DELETE_FUEL_DETAIL + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Sends one fuel id and a text list of ids to the hide procedure, along with the bill
        /// date, company and branch user.
        /// </summary>
        public static DataTable HideFuelDetail(int BFM_ID, DateTime BillDate,string BFM_IDs)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_Hide_FUEL_DETAIL, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, DBParam.Input.BFM_ID, SqlDbType.Int, BFM_ID);
                        AddInParameter(cmd, DBParam.Input.BFM_BillDate, SqlDbType.Date, BillDate.ToString(AppShared.DateFormatString));
                        AddInParameter(cmd, DBParam.Input.Branch_User_Id, SqlDbType.Int, AppShared.Branch_User_Id);
                        // BFM_IDs is bound as NVarChar and passed unchanged, so its format is set
                        // by the caller and the procedure.
                        AddInParameter(cmd, DBParam.Input.BFM_IDs, SqlDbType.NVarChar, BFM_IDs);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_DELETE_FUEL_DETAIL + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Returns the prepaid balance for the branch given as the argument. A fallback row makes
        /// sure callers always get a Balance value to read.
        /// </summary>
        public static DataTable FetchPrepaidBranchBalance(int Branch_Id)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_Fetch_Prepaid_Branch_Balance, con))
                    {
                        // This branch id is the method argument and not AppShared.Branch_Id, so a
                        // caller can ask for any branch's balance.
                        AddInParameter(cmd, DBParam.Input.Branch_Id, SqlDbType.Int, Branch_Id);
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        dt = GetDataTable(cmd);
                    }
                }
                // With no result set, for example when the connection did not open, the table has
                // no columns. A single Balance row of 0 is supplied so callers can read the first
                // row's Balance without checking. The same row is supplied if an exception is
                // thrown.
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("Balance", typeof(double));
                    DataRow dr = dt.NewRow();
                    dr["Balance"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_Fetch_Prepaid_Branch_Balance + ex.ToString());
                // If the table already has columns when the exception is caught, it is returned as
                // it stands, and no Balance row is added.
                if (dt.Columns.Count == 0)
                {
                    dt.Columns.Add("Balance", typeof(double));
                    DataRow dr = dt.NewRow();
                    dr["Balance"] = 0;
                    dt.Rows.Add(dr);
                }
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            // Usually one row with a Balance column, also after a logged exception.
            return dt;
        }        

        /// <summary>
        /// Returns prepaid credit rows for one agent, filtered by the online flag. CAM_IsOnline is
        /// sent as an Int, so any integer value reaches the procedure.
        /// </summary>
        public static DataTable FetchAgentCredit(int AM_AgentID, int CAM_IsOnline)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == System.Data.ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SPNames.SP_FETCH_AGENTS_PREPAIDCREDIT, con))
                    {
                        AddInParameter(cmd, DBParam.Input.Company_id, SqlDbType.Int, AppShared.Company_Id_Session);
                        // The agent id takes its parameter name from DBParam.InOutPara but is
                        // added with AddInParameter, so it goes in as an input only and nothing is
                        // read back from it.
                        AddInParameter(cmd, DBParam.InOutPara.AM_AgentID, SqlDbType.Int, AM_AgentID);
                        AddInParameter(cmd, DBParam.Input.CAM_IsOnline, SqlDbType.Int, CAM_IsOnline);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(SPNames.SP_FETCH_AGENTS_PREPAIDCREDIT + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            // Unlike FetchPrepaidBranchBalance, no fallback row is added here, so a failure
            // returns a table with no columns and no rows.
            return dt;
        }

    }
}
