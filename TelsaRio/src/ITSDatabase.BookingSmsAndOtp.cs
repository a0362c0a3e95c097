/*
 * Database calls for the booking screens. Each one opens its own connection from GetConnection,
 * runs one parameterised SQL statement or stored procedure through GetDataTable, logs any caught
 * exception with AppShared.SetErrorLog, and closes the connection in a finally block. Company,
 * branch and branch-user identifiers come from the session values held in AppShared, so those must
 * be set before any of these methods is called. Three methods wrap the call in a loop that reruns
 * the statement once when GetDataTable reports a retry; the rest make a single attempt. Caught
 * failures show up as an empty DataTable or a default output object, not as exceptions.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.Diagnostics;

namespace TelsaRio
{
    #region CommonMethods
    public static partial class ITSDatabase
    {
       

        /// <summary>
        /// Removes the current branch user's transfer rows for one journey date, route and route
        /// time within the session company. Because of the join to tblRoutMaster, rows whose route
        /// is not present there are left in place. Only SqlException is caught, so other exceptions
        /// reach the caller after the connection has been closed.
        /// </summary>
        public static void DeleteRoutetransfer(string JM_JourneyStartDate, int RM_RouteID,
                                        int RT_RouteTimeId)
        {
            // _RerunTime starts equal to _time, so the rerun test passes only once. On the first
            // retry 3 <= 3 holds and the counter becomes 4; on a second retry 4 <= 3 fails and the
            // loop ends through break.
            int _time = 3;
            int _RerunTime = _time;
            do
            {
                // Reset on each pass so that a retry flag from an earlier attempt cannot trigger
                // another rerun.
                bool _retry = false;

                // An unopened placeholder keeps SqlCon non-null for the finally block if
                // GetConnection throws.
                SqlConnection SqlCon = new SqlConnection();
                try
                {
                    SqlCon = GetConnection();
                    // If the connection did not open, nothing runs and the loop leaves at break
                    // without retrying.
                    if (SqlCon.State == ConnectionState.Open)
                    {
                        #region Get Value
                        // This is the T-SQL DELETE ... FROM ... JOIN form: the first FROM names
                        // the table that loses rows, and the second supplies the join that filters
                        // them.
                        string _strqry = " DELETE " +
                                         " FROM tblMenuTransferManagement " +
                                         " FROM tblMenuTransferManagement INNER JOIN tblRoutMaster " +
                                         " ON tblMenuTransferManagement.RM_RouteID = tblRoutMaster.RM_RouteID " +
                                         " WHERE tblMenuTransferManagement.CM_CompanyId = @CM_CompanyId  " +
                                         " AND tblMenuTransferManagement.JM_JourneyStartDate = @JM_JourneyStartDate   " +
                                         " AND tblMenuTransferManagement.RM_RouteID = @RM_RouteID  " +
                                         " AND tblMenuTransferManagement.RT_RouteTimeId = @RT_RouteTimeId  " +
                                         " AND tblMenuTransferManagement.BUM_BranchUserId = @BUM_BranchUserId ";

                        using (SqlCommand _sqlcmd = new SqlCommand(_strqry, SqlCon))
                        {

                            AddInParameter(_sqlcmd, "@CM_CompanyId", AppShared.Company_Id_Session);

                            AddInParameter(_sqlcmd, "@JM_JourneyStartDate ", JM_JourneyStartDate);

                            AddInParameter(_sqlcmd, "@RM_RouteID ", RM_RouteID);

                            AddInParameter(_sqlcmd, "@RT_RouteTimeId ", RT_RouteTimeId);

                            AddInParameter(_sqlcmd, "@BUM_BranchUserId ", AppShared.Branch_User_Id);

                            AddInParameter(_sqlcmd, "@actionId", ITSMenuActionType.Delete);

                            // GetDataTable is used only to execute the delete; the returned table
                            // is ignored and only the retry flag is acted on.
                            DataTable _datatable = GetDataTable(_sqlcmd, out _retry);
                            if (_retry && _RerunTime <= _time)
                            {
                                _RerunTime = _RerunTime + 1;
                                // continue runs the finally block first, so the rerun calls
                                // GetConnection again for a new connection.
                                continue;
                            }
                        }
                        #endregion
                    }
                }
                catch (SqlException ex)
                {

                    AppShared.SetErrorLog("Error : - " + ex.ToString());
                }
                finally
                {
                    // Runs on every pass, including the one abandoned by continue, and forces a
                    // garbage collection after each attempt.
                    CloseAndDisposeConnection(SqlCon);
                    SqlCon = null;
                    GC.Collect();
                }
                // Reached after a completed run, a caught SqlException or an unopened connection,
                // and ends the loop.
                break;

            } while (true);
        }

        public static DataTable GET_ExtraSubRoute()
        {
            DataTable _datatable = new DataTable();

            int _time = 3;
            int _RerunTime = _time;
            do
            {
                bool _retry = false;

                SqlConnection SqlCon = new SqlConnection();
                try
                {
                    SqlCon = GetConnection();
                    if (SqlCon.State == ConnectionState.Open)
                    {
                        #region Get Value
                        // The inner join to tblCities on CM_CityId means subroute cities without a
                        // matching row there are not listed.
                        string _strqry =
                                        " SELECT CityID,CityName  " +
                                        " FROM tblMenuExtraSubroutes INNER JOIN tblRoutemaster " +
                                        " ON tblMenuExtraSubroutes.RM_RouteId = tblRoutemaster.RM_RouteId  " +
                                        " INNER JOIN tblCities ON tblMenuExtraSubroutes.CityID = tblCities.CM_CityId   " +
                                        " WHERE tblMenuExtraSubroutes.CM_CompanyId = @CM_CompanyId  " +
                                        " AND (tblRoutemaster.FromCityID = @FromCityID   OR tblRoutemaster.ToCityID = @ToCityID) " +
                                        " AND tblMenuExtraSubroutes.BUM_BranchUserId = @BUM_BranchUserId ";

                        using (SqlCommand _sqlcmd = new SqlCommand(_strqry, SqlCon))
                        {

                            AddInParameter(_sqlcmd, "@CM_CompanyId", AppShared.Company_Id_Session);

                            AddInParameter(_sqlcmd, "@FromCityID", AppShared.Branch_CityId);

                            AddInParameter(_sqlcmd, "@ToCityID", SqlDbType.Int, AppShared.Branch_CityId);

                            AddInParameter(_sqlcmd, "@BUM_BranchUserId", SqlDbType.Int, AppShared.Branch_User_Id);

                            // On a retry, the table from the failed attempt is replaced by the
                            // rerun's result. If the single rerun is already spent, that table is
                            // returned as it is.
                            _datatable = GetDataTable(_sqlcmd, out _retry);
                            if (_retry && _RerunTime <= _time)
                            {
                                _RerunTime = _RerunTime + 1;
                                continue;
                            }

                        }

                        #endregion
                    }
                }
                catch (SqlException ex)
                {
                    AppShared.SetErrorLog("Error : - " + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(SqlCon);
                    SqlCon = null;
                    GC.Collect();
                }

                break;
            } while (true);
            return _datatable;
        }


        /// <summary>
        /// Runs sp_CustomerMobileNoVerifyOTP for the ticket's company, journey, route, route time,
        /// from and to cities, phone number, booking type and branch, and returns its result set.
        /// Unlike the looping methods it makes a single attempt; any exception is logged and an
        /// empty table is returned.
        /// </summary>
        public static DataTable MobilenNoVerifyOTP(PROP_SaveTicket Obj)
        {
            DataTable _datatable = new DataTable();

            SqlConnection SqlCon = new SqlConnection();
            try
            {
                SqlCon = GetConnection();
                if (SqlCon.State == ConnectionState.Open)
                {
                    #region Get Value


                    // Parameters in the EXEC text are matched to the procedure by position, while
                    // SqlCommand binds the supplied values by name, so the order of the
                    // AddInParameter calls below does not matter.
                    string _query = ("EXEC sp_CustomerMobileNoVerifyOTP @CM_CompanyID,@JourneyStartDate,@RouteID,@RouteTimeID,@JM_FromCityId" +
                         ",@JM_ToCityId,@BUM_BranchUserID,@Mobile1,@BookingTypeId,@BM_BranchId");


                    using (SqlCommand sqlCmd = new SqlCommand(_query, SqlCon))
                    {
                        AddInParameter(sqlCmd, "@CM_CompanyID", SqlDbType.Int, Obj.CM_CompanyID);

                        // The journey date is sent as text in day, abbreviated-month,
                        // two-digit-year form using the current culture, so the procedure receives
                        // a string rather than a date value.
                        AddInParameter(sqlCmd, "@JourneyStartDate", SqlDbType.VarChar,
                                      Obj.JM_JourneyStartDate.ToString("dd-MMM-yy"));

                        AddInParameter(sqlCmd, "@RouteID", SqlDbType.Int, Obj.RM_RouteID);

                        AddInParameter(sqlCmd, "@RouteTimeID", SqlDbType.Int, Obj.RT_RouteTimeID);

                        AddInParameter(sqlCmd, "@JM_FromCityId", SqlDbType.Int, Obj.RTM_FromCityID);

                        AddInParameter(sqlCmd, "@JM_ToCityId", SqlDbType.Int, Obj.RTM_ToCityID);

                        AddInParameter(sqlCmd, "@BUM_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);

                        AddInParameter(sqlCmd, "@Mobile1", SqlDbType.VarChar, Obj.JM_Phone1);

                        AddInParameter(sqlCmd, "@BookingTypeId", SqlDbType.Int, Obj.BTM_BookingTypeID);

                        AddInParameter(sqlCmd, "@CompanyId_BookBy", SqlDbType.Int, AppShared.Company_Id_Session);

                        AddInParameter(sqlCmd, "@BM_BranchId", SqlDbType.Int, Obj.BM_BranchID);

                        _datatable = GetDataTable(sqlCmd);
                    }

                    #endregion
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error : - " + ex.ToString());

            }
            finally
            {
                CloseAndDisposeConnection(SqlCon);
                SqlCon = null;
                GC.Collect();
            }
            return _datatable;

        }

        /// <summary>
        /// Checks that the session's branch user is still recorded as logged in under the session's
        /// RegistrationID for the session company and branch. Anything other than exactly one
        /// matching row, whether none or duplicates, ends the application immediately. An exception
        /// is only logged, and an empty table is returned without ending the program.
        /// </summary>
        public static DataTable CurrentLogin_Check()
        {
            DataTable _datatable = new DataTable();

            SqlConnection SqlCon = new SqlConnection();
            try
            {
                SqlCon = GetConnection();
                if (SqlCon.State == ConnectionState.Open)
                {

                    #region Get Value

                    // ISNULL maps a NULL login status to an empty string, so a user with no
                    // recorded status never matches the value 1.
                    String _query = ("SELECT BUM_BranchUserId FROM tblBranchUserMaster BUM " +
                                                 "WHERE BUM.CM_CompanyId = @CM_CompanyId AND BUM.BM_BranchId = @BM_BranchId  " +
                                                 "AND BUM.BUM_BranchUserId = @BUM_BranchUserId AND ISNULL(BUM_LoginStatus,'')=@BUM_LoginStatus AND BUM.BUM_RegistrationID=@BUM_RegistrationID");

                    using (SqlCommand _sqlcmd = new SqlCommand(_query, SqlCon))
                    {
                        AddInParameter(_sqlcmd, "@CM_CompanyId", SqlDbType.Int, AppShared.Company_Id_Session);

                        AddInParameter(_sqlcmd, "@BM_BranchId", SqlDbType.Int, AppShared.Branch_Id);

                        AddInParameter(_sqlcmd, "@BUM_BranchUserId", SqlDbType.Int, AppShared.Branch_User_Id);

                        AddInParameter(_sqlcmd, "@BUM_LoginStatus", SqlDbType.Int, "1");

                        AddInParameter(_sqlcmd, "@BUM_RegistrationID", SqlDbType.VarChar, AppShared.RegistrationID);

                        _datatable = GetDataTable(_sqlcmd);
                        if (_datatable.Rows.Count != 1)
                        {
                            Application.Exit();
                            // Application.Exit only requests shutdown, so killing the process
                            // stops the program at once; the finally block and return below are
                            // not reached in that case.
                            Process.GetCurrentProcess().Kill();
                        }
                    }
                    #endregion

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error : - " + ex.ToString());

            }
            finally
            {
                CloseAndDisposeConnection(SqlCon);
                SqlCon = null;
                GC.Collect();
            }
            return _datatable;

        }

        /// <summary>
        /// Sends the ticket's passenger count, payable and original totals, service tax amount and
        /// rounded tax amount to sp_GetTransactionFareChange and returns its result. It also passes
        /// the tax-inclusion and round-up flags, bus category and booking parameters. It reruns
        /// once like the other looping methods and, unlike DeleteRoutetransfer, catches every
        /// exception, returning an empty table when one occurs before any result is stored.
        /// </summary>
        public static DataTable GetTotalFareChange(PROP_SaveTicket Obj, int RT_BusCategoryID, int JM_IsIncludeTax,
                                                           int CM_ServiceTaxRoundUp)
        {
            DataTable _datatable = new DataTable();

            int _time = 3;
            int _RerunTime = _time;
            do
            {
                bool _retry = false;

                SqlConnection SqlCon = new SqlConnection();
                try
                {
                    SqlCon = GetConnection();
                    if (SqlCon.State == ConnectionState.Open)
                    {

                        #region Get Value


                        string _query = ("EXEC sp_GetTransactionFareChange @JourneyStartDate,@CompanyID,@CompanyID_Book," +
                                            "@RouteID,@RouteTimeID,@FromCityId,@ToCityId,@MainArragementId," +
                                            "@BusCategoryID,@TotalPassenger,@TotalFare,@NetTotalFare,@ServiceTaxAmount,@ROTaxFare,@IsIncludeTax,@ServiceTaxRoundUp,@BookingParameters,@BranchID,@BranchUserID,@IsMultiBook");

                        using (SqlCommand sqlCmd = new SqlCommand(_query, SqlCon))
                        {

                            // Several values here pass without an explicit SqlDbType, so their SQL
                            // type is left to the AddInParameter overload chosen for the value's
                            // .NET type.
                            AddInParameter(sqlCmd, "@JourneyStartDate", Obj.JM_JourneyStartDate);

                            AddInParameter(sqlCmd, "@CompanyID", SqlDbType.Int, Obj.CM_CompanyID);

                            AddInParameter(sqlCmd, "@CompanyID_Book", Obj.CM_CompanyID_BookBy);

                            AddInParameter(sqlCmd, "@RouteID", SqlDbType.Int, Obj.RM_RouteID);

                            AddInParameter(sqlCmd, "@RouteTimeID", SqlDbType.Int, Obj.RT_RouteTimeID);

                            AddInParameter(sqlCmd, "@FromCityId", Obj.RTM_FromCityID);

                            AddInParameter(sqlCmd, "@ToCityId", Obj.RTM_ToCityID);

                            AddInParameter(sqlCmd, "@MainArragementId", Obj.MainArragementID);

                            AddInParameter(sqlCmd, "@BusCategoryID", RT_BusCategoryID);

                            AddInParameter(sqlCmd, "@TotalPassenger", Obj.JM_TotalPassengers);

                            AddInParameter(sqlCmd, "@TotalFare", Obj.JM_PayableAmount);

                            AddInParameter(sqlCmd, "@NetTotalFare", Obj.JM_OriginalTotalPayable);

                            AddInParameter(sqlCmd, "@ServiceTaxAmount", Obj.ServiceTaxAmt);

                            AddInParameter(sqlCmd, "@ROTaxFare", Obj.ServiceTaxRoundUpAmt);

                            AddInParameter(sqlCmd, "@IsIncludeTax", JM_IsIncludeTax);

                            AddInParameter(sqlCmd, "@ServiceTaxRoundUp", CM_ServiceTaxRoundUp);

                            AddInParameter(sqlCmd, "@BookingParameters", Obj.Parameters);

                            AddInParameter(sqlCmd, "@IsMultiBook", Obj.MultiBook);

                            AddInParameter(sqlCmd, "@BranchID", AppShared.Branch_Id);

                            AddInParameter(sqlCmd, "@BranchUserID", AppShared.Branch_User_Id);

                            _datatable = GetDataTable(sqlCmd, out _retry);
                            if (_retry && _RerunTime <= _time)
                            {
                                _RerunTime = _RerunTime + 1;
                                continue;
                            }
                        }
                        #endregion

                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("Error : - " + ex.ToString());

                }
                finally
                {
                    CloseAndDisposeConnection(SqlCon);
                    SqlCon = null;
                    GC.Collect();
                }
                break;

            } while (true);
            return _datatable;
        }

        /// <summary>
        /// Builds the SMS for one PNR and message type. sp_GetMessageToSend returns the message
        /// text and a status through output parameters, plus a result set that GetSMSCredential
        /// reads. paraSMS is created before any check, so the caller always receives a non-null
        /// object, even when SMS is off, the type is None, or the call fails.
        /// </summary>
        public static void FetchBookingSMS(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID, AppShared.ITSSMSTType paraSMSType, int jm_PNRNO, out PROP_SMS paraSMS)
        {
            paraSMS = new PROP_SMS();
            SqlConnection SqlCon = new SqlConnection();

            // Returns before GetConnection is called, so no database work happens when company SMS
            // is inactive or no SMS type is requested.
            if (!SyteVel.CompanySMSActive || paraSMSType == AppShared.ITSSMSTType.None)
                return;

            try
            {
                SqlCon = GetConnection();
                if (SqlCon.State == ConnectionState.Open)
                {

                    #region  Get Value
                    // The procedure is called without the EXEC keyword, which SQL Server accepts
                    // because the call is the first statement of the batch.
                    String strqry = "sp_GetMessageToSend @CompanyId,@BranchId,@BranchUserId,@SMSType,@PNRNo,@Message OUTPUT,@Status OUTPUT";
                    using (SqlCommand sqlCmd = new SqlCommand(strqry, SqlCon))
                    {
                        AddInParameter(sqlCmd, "@CompanyId", SqlDbType.Int, cm_CompanyID);

                        AddInParameter(sqlCmd, "@BranchId", SqlDbType.Int, bm_BranchID);

                        AddInParameter(sqlCmd, "@BranchUserId", SqlDbType.Int, bum_BranchUserID);

                        AddInParameter(sqlCmd, "@SMSType", SqlDbType.Int, (int)paraSMSType);

                        // jm_PNRNO is an int here but is declared as BigInt for the procedure.
                        AddInParameter(sqlCmd, "@PNRNo", SqlDbType.BigInt, jm_PNRNO);

                        // The message output parameter is sized at 8000, the largest non-max
                        // varchar length.
                        SqlParameter _msg = AddOutParameter(sqlCmd, "@Message", SqlDbType.VarChar, 8000);
                        SqlParameter _statues = AddOutParameter(sqlCmd, "@Status", SqlDbType.Int);

                        DataTable dtbl = GetDataTable(sqlCmd);


                        // Message and status are copied only when the procedure also returned
                        // rows. With an empty result the caller gets a default PROP_SMS, whatever
                        // the output parameters hold.
                        if (dtbl.Rows.Count > 0)
                        {

                            paraSMS.Message = AppShared.SafeString(_msg.Value);
                            paraSMS.Status = AppShared.ConvertToInt32(_statues.Value);
                            // paraSMS is replaced by whatever GetSMSCredential returns, with the
                            // message and status just set passed in to it.
                            paraSMS = GetSMSCredential(dtbl, paraSMS);
                        }
                        #endregion
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error : - " + ex.ToString());

            }
            finally
            {
                // Not reached after the early return above, since that return comes before the try
                // block.
                CloseAndDisposeConnection(SqlCon);
                SqlCon = null;
                GC.Collect();
            }
        }

    }
   #endregion
    
}
