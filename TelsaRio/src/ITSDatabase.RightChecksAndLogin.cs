/*
 * Wraps the stored procedures that check whether a branch user may cancel, modify or book a
 * journey, and also those that check agent balance, client build acceptance and login. Every
 * method follows the same path: GetConnection, then a SqlCommand whose inputs are added through
 * AddInParameter and outputs through AddOutParameter, then ExecuteCommand, GetDataTable or
 * GetDataSet, and finally conversion of the outputs through AppShared helpers. A Boolean result is
 * true only when the command ran and the procedure's own status output also converts to true. Any
 * exception is logged through AppShared.SetErrorLog and not rethrown, and the connection is closed
 * in a finally block. VerifyLogin also refreshes several AppShared tables as a side effect.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Security.Principal;
using Newtonsoft.Json;


namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Checks whether a cancellation is allowed and returns the charges the procedure computes.
        /// A false result cannot tell a failed call apart from a refusal. When execution succeeds,
        /// the out values are filled even if the cancel status is false, so callers can still read
        /// the reason and pending status.
        /// </summary>
        public static Boolean HaveRightForCANCELBFMin_Pending(Int32 paraCancelType, Int32 paraCM_companyID, Int32 paraJM_PNRNO,
            Int32 paraBM_BranchID, Int32 paraBUM_BranchUserID,out Int32 paraDiffMinutes, Double paraJM_CancelAmount, 
            out Double paraJM_RefundCharges, out Double paraDeductPer, out Double paraDiffMinCancel, 
            out String paraPendingStatus, out String paraStatusReason)
        {
            var flag = false;
            // C# requires every out parameter to be assigned before any return, so they are reset
            // here. Callers then get zero or empty strings when the connection is not open or an
            // exception is logged.
            paraDiffMinutes = 0;
            paraJM_RefundCharges = 0;
            paraDeductPer = 0;
            paraDiffMinCancel = 0;
            paraPendingStatus = "";
            paraStatusReason = "";
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("sp_GetDiffMinutesCancel", con))
                    {
                        AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, paraCM_companyID);
                        AddInParameter(cmd, SpConstants.ParaJourneyCode, SqlDbType.Int, paraJM_PNRNO);
                        AddInParameter(cmd, SpConstants.ParaBranchId, SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmd, SpConstants.ParaBranchUserId, SqlDbType.Int, paraBUM_BranchUserID);
                        AddInParameter(cmd, SpConstants.ParaCancelType, SqlDbType.Int, paraCancelType);
                        AddInParameter(cmd, SpConstants.ParaCancelAmount, SqlDbType.Float, paraJM_CancelAmount);


                        // Output parameters must be registered before ExecuteCommand, because
                        // their Value fields only hold the procedure's results after the command
                        // has run.
                        var ParaRefundCharges = AddOutParameter(cmd, SpConstants.ParaRefundCharges, SqlDbType.Float);
                        var paraDeductPercentage = AddOutParameter(cmd, SpConstants.ParaDeductPercentage, SqlDbType.Float);
                        var paraCancelationMinus = AddOutParameter(cmd, SpConstants.ParaCancelationMinus, SqlDbType.Float);
                        var paraCancelStatus = AddOutParameter(cmd, SpConstants.ParaCancelStatus, SqlDbType.Bit);
                        var paraMinutes = AddOutParameter(cmd, SpConstants.ParaMinutes, SqlDbType.Float);
                        // The two text outputs are given an explicit size of 500. A longer value
                        // from the procedure would not fit in this size.
                        var packparaPendingStatus = AddOutParameter(cmd, SpConstants.ParaPendingStatus, SqlDbType.VarChar, 500);
                        var packparaStatusReason = AddOutParameter(cmd, SpConstants.ParaStatusReason, SqlDbType.VarChar, 500);

                        flag = ExecuteCommand(cmd);
                        if (flag)
                        {
                            // This overwrites the execution flag with the procedure's cancel
                            // status. From here on, the return value reflects permission and not
                            // just whether the call succeeded.
                            flag = AppShared.ConvertToBoolean(paraCancelStatus.Value);
                            // The minutes output is declared as Float on the command but is handed
                            // out as Int32 through AppShared.ConvertToInt32.
                            paraDiffMinutes = AppShared.ConvertToInt32(paraMinutes.Value);
                            paraJM_RefundCharges = AppShared.ConvertToDouble(ParaRefundCharges.Value);
                            paraDiffMinCancel = AppShared.ConvertToDouble(paraCancelationMinus.Value);
                            paraDeductPer = AppShared.ConvertToDouble(paraDeductPercentage.Value);
                            paraPendingStatus = AppShared.SafeString(packparaPendingStatus.Value);
                            paraStatusReason = AppShared.SafeString(packparaStatusReason.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is swallowed after logging. The method returns the flag, and any
                // out values, as they stood when the exception occurred.
                AppShared.SetErrorLog("HaveRightForCANCELBFMin - P : " + ex.ToString());
            }
            finally
            {
                // This runs on every path: success, closed connection and exception. So the
                // connection from GetConnection is released even when the command never ran.
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return flag;
        }

        /// <summary>
        /// Same pattern as the cancel check, but with only four inputs. It is true only when
        /// execution succeeds and the procedure's cancel status bit converts to true. diffMinutes
        /// stays 0 unless execution succeeds.
        /// </summary>
        public static Boolean HaveRightForMODIFYBFMin(int companyId, int jm_PNRNO, int bm_BranchID, int bum_BranchUserID, out int diffMinutes)
        {
            var flag = false;
            diffMinutes = 0;
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("sp_GetDiffMinutesModtype_Pnr", con))
                    {
                        AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, companyId);
                        AddInParameter(cmd, SpConstants.ParaJourneyCode, SqlDbType.Int, jm_PNRNO);
                        AddInParameter(cmd, SpConstants.ParaBranchId, SqlDbType.Int, bm_BranchID);
                        AddInParameter(cmd, SpConstants.ParaBranchUserId, SqlDbType.Int, bum_BranchUserID);

                        var cancelParaStatus = AddOutParameter(cmd, SpConstants.ParaCancelStatus, SqlDbType.Bit);
                        // Here the minutes output is an Int. The cancel check above declares its
                        // minutes output as Float instead.
                        var diffMinutesP = AddOutParameter(cmd, SpConstants.ParaDiffMinutes, SqlDbType.Int);
                        flag = ExecuteCommand(cmd);
                        if (flag)
                        {
                            flag = AppShared.ConvertToBoolean(cancelParaStatus.Value);
                            diffMinutes = AppShared.ConvertToInt32(diffMinutesP.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("HaveRightForMODIFYBFMin - P : " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return flag;
        }

        /// <summary>
        /// Booking-time check against the journey's route, timing and pickup. The date and city
        /// time strings are passed through unchanged as VarChar, and no parsing or validation
        /// happens in this method.
        /// </summary>
        public static Boolean HaveRightForBOOKINGAFMin(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID,
            String jm_JourneyStartDate, int fromID, int toID, String journeyCityTime, int rt_Time,
            int rm_RouteID, int pickUpID, out int diffMinutes)
        {
            var flag = false;
            diffMinutes = 0;
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("sp_GetDiffMinutesModtype_P", con))
                    {
                        AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, SpConstants.ParaBranchId, SqlDbType.Int, bm_BranchID);
                        AddInParameter(cmd, SpConstants.ParaBranchUserId, SqlDbType.Int, bum_BranchUserID);

                        // Route, timing and pickup inputs identify which departure the minute
                        // difference is measured against. They are bound before the from/to city
                        // and date inputs, and SqlCommand matches parameters by name, not by
                        // position.
                        AddInParameter(cmd, SpConstants.RtTime, SqlDbType.Int, rt_Time);
                        AddInParameter(cmd, SpConstants.RmRouteId, SqlDbType.Int, rm_RouteID);
                        AddInParameter(cmd, SpConstants.JourneyCityTime, SqlDbType.VarChar, journeyCityTime);
                        AddInParameter(cmd, SpConstants.PickUp, SqlDbType.Int, pickUpID);

                        AddInParameter(cmd, SpConstants.ParaFromID, SqlDbType.Int, fromID);
                        AddInParameter(cmd, SpConstants.ParaToID, SqlDbType.Int, toID);
                        AddInParameter(cmd, SpConstants.Jmdate, SqlDbType.VarChar, jm_JourneyStartDate);

                        var cancelParaStatus = AddOutParameter(cmd, SpConstants.ParaCancelStatus, SqlDbType.Bit);
                        var diffMinutesP = AddOutParameter(cmd, SpConstants.ParaDiffMinutes, SqlDbType.Int);
                        flag = ExecuteCommand(cmd);
                        if (flag)
                        {
                            // As in the other permission checks, the return value becomes the
                            // procedure's cancel status bit once execution succeeds, and
                            // diffMinutes is read from the Int output.
                            flag = AppShared.ConvertToBoolean(cancelParaStatus.Value);
                            diffMinutes = AppShared.ConvertToInt32(diffMinutesP.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("HaveRightForBOOKINGAFMin - P : " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return flag;
        }
        /// <summary>
        /// Returns whatever table sp_CheckArrangementXfer produces for the given company, date,
        /// time, route and timing.
        /// </summary>
        public static DataTable CheckArrangementXfer(int cm_CompanyID, String jm_JourneyStartDate, String jm_JourneyStartTime, int rm_RouteID, int rt_Time)
        {
            // Starts as an empty DataTable. This is what the caller receives if the connection is
            // not open or an exception is logged before GetDataTable returns.
            DataTable dtXferArrNo = new DataTable();
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("sp_CheckArrangementXfer", con))
                    {
                        AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, SpConstants.Jmdate, SqlDbType.VarChar, jm_JourneyStartDate);
                        // The start time is bound to the same JourneyCityTime parameter that the
                        // booking check uses for journeyCityTime.
                        AddInParameter(cmd, SpConstants.JourneyCityTime, SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(cmd, SpConstants.RmRouteId, SqlDbType.Int, rm_RouteID);
                        AddInParameter(cmd, SpConstants.RtTime, SqlDbType.Int, rt_Time);

                        dtXferArrNo = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("CheckArrangementXfer - P : " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }

            return dtXferArrNo;
        }

 
        /// <summary>
        /// Asks the procedure whether the agent can cover bookingAmount. It returns false when the
        /// connection is not open, the command fails or an exception is logged.
        /// </summary>
        public static Boolean CheckAgentBalance(Int32 cm_CompanyID, int am_AgentID, Double bookingAmount)
        {
            Boolean flag = false;
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    // Two values are registered as outputs, and only the balance amount feeds the
                    // result.
                    flag = false;
                    using (var cmd = new SqlCommand("sp_CheckAgentBalance", con))
                    {
                        AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, SpConstants.ParaAgentId, SqlDbType.Int, am_AgentID);
                        AddInParameter(cmd, SpConstants.ParaBookingAmount, SqlDbType.Float, bookingAmount);

                        var paraBalanceAmt = AddOutParameter(cmd, SpConstants.ParaBalanceAmt, SqlDbType.Float);
                        var ParaBalanceMarginamt = AddOutParameter(cmd, SpConstants.ParaBalanceMarginamt, SqlDbType.Float);
                        flag = ExecuteCommand(cmd);
                        if (flag)
                        {
                            flag = false;
                            // The Float balance output becomes the return value through
                            // AppShared.ConvertToBoolean, so the outcome depends on how that
                            // helper maps the number the procedure writes.
                            flag = AppShared.ConvertToBoolean(paraBalanceAmt.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("CheckAgentBalance - P : " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return flag;
        }

        /// <summary>
        /// Sends the client's build and revision, plus the fromexe value, to
        /// sp_GetITSserverbuildRevision. It returns true only when the command runs and ParaResult
        /// converts to true.
        /// </summary>
        public static bool ITSBuildVersionStatus(int fromexe, int build, int revision)
        {
            var flag = false;
            var con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("sp_GetITSserverbuildRevision", con))
                    {
                        // These three input names are literal strings rather than SpConstants
                        // entries, so they must match the procedure's parameter names exactly.
                        AddInParameter(cmd, "@Build", SqlDbType.Int, build);
                        AddInParameter(cmd, "@Revision", SqlDbType.Int, revision);
                        AddInParameter(cmd, "@fromexecal", SqlDbType.Int, fromexe);
                        var paraResult = AddOutParameter(cmd, SpConstants.ParaResult, SqlDbType.Bit);
                        flag = ExecuteCommand(cmd);
                        if (flag)
                        {
                            flag = AppShared.ConvertToBoolean(paraResult.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBuildVersionStatus - P : " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(con);
                con = null;
                GC.Collect();
            }
            return flag;
        }

        /// <summary>
        /// Runs the login procedure and returns its first result table, with the user rows. Each
        /// loop pass builds a fresh DataSet, table and connection. A pass ends with break unless
        /// GetDataSet reports connectionStatus as true, in which case the whole call is repeated.
        /// </summary>
        public static DataTable VerifyLogin(int CM_CompanyID, int bm_BranchId, string userName, string password)
        {
            DataSet dsResult;
            DataTable dtBranchUser;
            while (true)
            {
                dsResult = new DataSet();
                dtBranchUser = new DataTable();
                var con = new SqlConnection();
                Boolean connectionStatus = false;
                try
                {
                    con = GetConnection();
                    if (con.State == ConnectionState.Open)
                    {
                        using (var cmd = new SqlCommand("sp_VerifyLogin_V4_All", con))
                        {
                            AddInParameter(cmd, SpConstants.ParaBranchId, SqlDbType.Int, bm_BranchId);
                            AddInParameter(cmd, SpConstants.CommonUserId, SqlDbType.VarChar, userName);
                            AddInParameter(cmd, SpConstants.ParaPassword, SqlDbType.VarChar, password);
                            AddInParameter(cmd, SpConstants.ParaCompanyId, SqlDbType.Int, CM_CompanyID);
                            // GetDataSet sets connectionStatus through its out parameter, and that
                            // value alone decides whether the loop retries.
                            dsResult = GetDataSet(cmd, out connectionStatus);


                            if (connectionStatus)
                            {
                                // continue leaves the try block, so the finally block below still
                                // closes the connection before the next pass opens a new one.
                                continue;
                            }

                            if (dsResult.Tables.Count > 0)
                            {
                                if (dsResult.Tables.Count > 0)
                                {
                                    // Copy gives a table detached from dsResult, so the returned
                                    // table does not depend on the DataSet built in this pass.
                                    dtBranchUser = dsResult.Tables[0].Copy();
                                }
                                // The second result always replaces AppShared.dt_PopUp. The screen
                                // saver, QR image and bank detail tables are only replaced when
                                // the procedure returns that many result sets; otherwise they keep
                                // their previous values.
                                AppShared.dt_PopUp = dsResult.Tables[1].Copy();
                                if (dsResult.Tables.Count >= 3)
                                {
                                    AppShared.dtScreenSaver = dsResult.Tables[2].Copy();
                                }
                                if (dsResult.Tables.Count >= 4)
                                {
                                    AppShared.dtQRImg = dsResult.Tables[3].Copy();
                                }
                                if (dsResult.Tables.Count >= 5)
                                {
                                    AppShared.dtITSBankDetails = dsResult.Tables[4].Copy();
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A logged exception ends the pass normally, so the loop still reaches break
                    // and returns whatever dtBranchUser held at that point.
                    AppShared.SetErrorLog("VerifyLogin - P : " + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(con);
                    con = null;
                    GC.Collect();
                }
                break;
            }
            // Without a result set, for example when the connection is not open or an exception is
            // logged first, this is the empty table created at the start of the last pass.
            return dtBranchUser;
        }
    }
}
