/*
 * Sends seat-hold, hold-transfer and seat-block requests to SQL Server stored procedures, and
 * groups a set of file-name constants in nested structs. The three methods follow one pattern: get
 * a connection from GetConnection, and return false without logging if it is not open. Otherwise
 * they fill a stored-procedure command through AddInParameter and AddOutParameter, run it with
 * ExecuteCommand, and close the connection in finally. Several values come from the
 * application-wide AppShared state rather than the arguments, so that state must be set before
 * these methods are called. Exceptions are logged through AppShared.SetErrorLog and not rethrown,
 * so callers see only the boolean result.
 */
using System;
using System.Data.SqlClient;
using System.Data;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns true only when the command runs and, for a single hold, the procedure's
        /// one-character flag converts to true; in that case retMessage gets the procedure's
        /// message. When OBJECTS.HoldMultiple is true, the flag and message are not read,
        /// retMessage keeps the caller's value, and the result only says whether the command ran.
        /// </summary>
        public static bool SetPermanentSeatHold(dbParameters OBJECTS, ref string retMessage)
        {
            bool funcResult = false;
            // The empty connection gives finally something to dispose even if GetConnection
            // throws; otherwise it is replaced on the next step.
            SqlConnection totalSQLConnection = new SqlConnection();

            try
            {
                totalSQLConnection = GetConnection();

                // A connection that is not open skips the call entirely, leaving funcResult false
                // with nothing logged.
                if (totalSQLConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("SP_SYS_BookingPH", totalSQLConnection))
                    {
                        AddInParameter(cmd, "@pCompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        AddInParameter(cmd, "@pJourneyStartDate", SqlDbType.SmallDateTime, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmd, "@pRouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(cmd, "@pRouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmd, "@pOffice", SqlDbType.VarChar, OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmd, "@pDestination", SqlDbType.VarChar, OBJECTS.JM_JourneyTo);
                        AddInParameter(cmd, "@pJourneyStartTime", SqlDbType.VarChar, OBJECTS.JM_JourneyStartTime);
                        AddInParameter(cmd, "@pJourneyCityTime", SqlDbType.VarChar, OBJECTS.JM_JourneyCityTime);
                        AddInParameter(cmd, "@pBranchID", SqlDbType.Int, OBJECTS.BM_BranchID);
                        AddInParameter(cmd, "@pUserId", SqlDbType.Int, OBJECTS.UM_UserID);
                        AddInParameter(cmd, "@pPH_BookingType", SqlDbType.VarChar, OBJECTS.SeatBlockType);

                        // Both dates are turned to text with AppConstants.DBTIMEFORMAT before
                        // binding, so the SmallDateTime value is converted from that string.
                        AddInParameter(cmd, "@pFromDate", SqlDbType.SmallDateTime, OBJECTS.FromDate.ToString(AppConstants.DBTIMEFORMAT));
                        AddInParameter(cmd, "@pToDate", SqlDbType.SmallDateTime, OBJECTS.ToDate.ToString(AppConstants.DBTIMEFORMAT));

                        AddInParameter(cmd, "@pPH_DayName", SqlDbType.VarChar, OBJECTS.DayName);
                        AddInParameter(cmd, "@pBAD_SeatNo", SqlDbType.VarChar, OBJECTS.BAD_SeatNo);
                        AddInParameter(cmd, "@pTransStatus", SqlDbType.VarChar, OBJECTS.TransStatus);
                        AddInParameter(cmd, "@pRemarks", SqlDbType.VarChar, OBJECTS.JM_Remarks);

                        // The session company comes from AppShared, independent of
                        // OBJECTS.CM_CompanyID bound above.
                        AddInParameter(cmd, "@pSessionCompanyId", SqlDbType.Int, AppShared.Company_Id_Session);

                        // The output sizes are up to 4000 characters for the message and a single
                        // character for the flag; both are only filled once ExecuteCommand has
                        // run.
                        SqlParameter pOutRetMessage = AddOutParameter(cmd, "@pOutErrMessage", SqlDbType.VarChar, 4000);
                        SqlParameter pOutTransFlag = AddOutParameter(cmd, "@pOutTransFlag", SqlDbType.Char, 1);

                        funcResult = ExecuteCommand(cmd);
                        if (funcResult)
                        {
                            if (OBJECTS.HoldMultiple == false)
                            {
                                // ConvertToBoolean replaces the execution result with the flag, so
                                // a command that runs but returns a false flag still makes the
                                // method return false.
                                funcResult = AppShared.ConvertToBoolean(pOutTransFlag.Value);
                                retMessage = pOutRetMessage.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // funcResult is not reset here, so the method returns whatever value it held when
                // the exception occurred.
                AppShared.SetErrorLog("SetPermanentSeatHold: " + ex.ToString());
            }
            finally
            {
                // This runs on every path, including the not-open case, so each call releases its
                // connection.
                CloseAndDisposeConnection(totalSQLConnection);
                totalSQLConnection = null;
                GC.Collect();
            }
            return funcResult;
        }

        /// <summary>
        /// Runs SP_SYS_BookingTransferFromPH for one PNR and seat list, and returns whether the
        /// command ran; the procedure's text output comes back in newSeatList. Branch, user,
        /// registration and booking-company ids come from AppShared, not from the arguments, and
        /// JourneyStartDate is passed as a string into a SmallDateTime parameter.
        /// </summary>
        public static bool TransferToReported(int CompanyId, int PNRNo, string JourneyStartDate, int RouteId, int RouteTimeID, string SeatList, int PH_BookingOTP, ref string newSeatList)
        {
            bool funcResult = false;
            SqlConnection totalSQLConnection = new SqlConnection();

            try
            {
                totalSQLConnection = GetConnection();

                if (totalSQLConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("SP_SYS_BookingTransferFromPH", totalSQLConnection))
                    {
                        AddInParameter(cmd, "@pCompanyID", SqlDbType.Int, CompanyId);
                        AddInParameter(cmd, "@pBookedByCompanyId", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, "@pBranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(cmd, "@pUserId", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(cmd, "@pPNRNo", SqlDbType.Int, PNRNo);
                        AddInParameter(cmd, "@pJourneyStartDate", SqlDbType.SmallDateTime, JourneyStartDate);
                        AddInParameter(cmd, "@pRouteID", SqlDbType.Int, RouteId);
                        AddInParameter(cmd, "@pRouteTimeID", SqlDbType.Int, RouteTimeID);
                        AddInParameter(cmd, "@pSeatList", SqlDbType.VarChar, SeatList);
                        AddInParameter(cmd, "@pBranchUserRegId", SqlDbType.Int, AppShared.RegistrationID);
                        // The agent id is BUM_BranchUserID from the first row of
                        // AppShared.dtAdminUserLogin, or 0 when that table has no rows. This
                        // overload takes no SqlDbType, so the parameter type follows the value.
                        AddInParameter(cmd, "@pAgentID", ((AppShared.dtAdminUserLogin.Rows.Count > 0) ? AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["BUM_BranchUserID"]) : 0));
                        AddInParameter(cmd, "@pPH_BookingOTP", SqlDbType.VarChar, PH_BookingOTP);
                        // This output holds up to 4000 characters and is what the method hands
                        // back through newSeatList.
                        SqlParameter pOutNewSeatList = AddOutParameter(cmd, "@pOutTransFlag", SqlDbType.VarChar, 4000);
                        funcResult = ExecuteCommand(cmd);
                        // The output is read whether or not ExecuteCommand succeeded. Any
                        // non-empty text is also passed to ZalviRen.Show with the shared caption
                        // and the Information icon.
                        newSeatList = AppShared.SafeString(pOutNewSeatList.Value);
                        if (newSeatList != "")
                        {
                            ZalviRen.Show(AppShared.SafeString(pOutNewSeatList.Value), AppConstants.MESSAGE_CAPTION, ZalviRen.MessageIcon.Information);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception path forces false. newSeatList keeps whatever it held when the
                // exception occurred, which is the caller's value if the failure came before the
                // output was read.
                funcResult = false;
                AppShared.SetErrorLog("TransferToReported: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(totalSQLConnection);
                totalSQLConnection = null;
                GC.Collect();
            }
            return funcResult;
        }

        /// <summary>
        /// Runs SP_SYS_BookingBlockSeat_Normal with the journey, route, seat and block-seat values
        /// from OBJECTS. No output parameter is read, so true means only that ExecuteCommand
        /// reported success.
        /// </summary>
        public static bool UpdateBlockSeat(dbParameters OBJECTS)
        {
            bool funcResult = false;
            SqlConnection totalSQLConnection = new SqlConnection();

            try
            {
                totalSQLConnection = GetConnection();

                if (totalSQLConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("SP_SYS_BookingBlockSeat_Normal", totalSQLConnection))
                    {
                        AddInParameter(cmd, "@pCompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        AddInParameter(cmd, "@pBranchID", SqlDbType.Int, OBJECTS.BM_BranchID);
                        AddInParameter(cmd, "@pUserId", SqlDbType.Int, OBJECTS.UM_UserID);
                        AddInParameter(cmd, "@pOffice", SqlDbType.VarChar, OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmd, "@pDestination", SqlDbType.VarChar, OBJECTS.JM_JourneyTo);
                        AddInParameter(cmd, "@pJourneyStartDate", SqlDbType.SmallDateTime, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmd, "@pJourneyStartTime", SqlDbType.VarChar, OBJECTS.JM_JourneyStartTime);
                        AddInParameter(cmd, "@pRouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(cmd, "@pRouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmd, "@pSeatNo", SqlDbType.VarChar, OBJECTS.BAD_SeatNo);

                        AddInParameter(cmd, "@pBranchUserRegId", SqlDbType.Int, AppShared.RegistrationID);

                        // This is bound without an explicit SqlDbType, so the parameter type
                        // follows the value of OBJECTS.PSI_IsSameDay.
                        AddInParameter(cmd, "@pIsSameDay", OBJECTS.PSI_IsSameDay);
                        AddInParameter(cmd, "@pBlockSeatNo", SqlDbType.VarChar, OBJECTS.TH_BlockSeatNo);
                                                
                        funcResult = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with the method name as a prefix and is not rethrown.
                AppShared.SetErrorLog("UpdateBlockSeat: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(totalSQLConnection);
                totalSQLConnection = null;
                GC.Collect();
            }
            return funcResult;
        }

        /// <summary>
        /// Each nested struct holds only an XMLFileName constant, so a name is reached as, for
        /// example, ITSDatabase.BookingType.XMLFileName. Because these are const, their values are
        /// fixed at compile time in any code that reads them.
        /// </summary>
        public struct AllAgent
        {
            public const string XMLFileName = "sysaag.dll";
        }
        public struct AllBranchUser
        {
            public const string XMLFileName = "sysbubid.dll";
        }

        public struct Amenities
        {
            public const string XMLFileName = "sysAMNT.dll";
        }

        public struct BookingType
        {
            public const string XMLFileName = "sysbt.dll";
        }

        public struct BookingTypeOther
        {
            public const string XMLFileName = "sysbtot.dll";
        }
        public struct BookingTypeStopBooking
        {
            public const string XMLFileName = "sysBTSB.dll";
        }

        public struct BranchMaster
        {
            public const string XMLFileName = "sysbms.dll";
        }

        public struct BusArrangement
        {
            public const string XMLFileName = "sysbac.dll";
        }
        public struct BusNumber
        {
            public const string XMLFileName = "bn.dll";
        }
        public struct CancelReasons
        {
            public const string XMLFileName = "sysCR.dll";
        }
        public struct CompanyMarquee
        {
            public const string XMLFileName = "syscm.dll";
        }

        public struct DoNotAllowFareChange
        {
            public const string XMLFileName = "sysDNAFC.dll";
        }
        public struct ExtraRoutes
        {
            public const string XMLFileName = "sysrbfm.dll";
        }

        public struct FareCaptions
        {
            public const string XMLFileName = "sysFc.dll";
        }

        public struct ForeColor
        {
            public const string XMLFileName = "SysFco.dll";
        }

        public struct GuestType
        {
            public const string XMLFileName = "sysgt.dll";
        }
        public struct HotRoute
        {
            public const string XMLFileName = "sysHt.dll";
        }
        public struct ITSMarquee
        {
            public const string XMLFileName = "sysim.dll";
        }
        public struct MinutesForRoute
        {
            public const string XMLFileName = "sysmfr.dll";
        }

        public struct ModifyReason
        {
            public const string XMLFileName = "sysMR.dll";
        }

        public struct OnlineWallets
        {
            public const string XMLFileName = "sysOW.dll";
        }

        public struct RouteTimePickupDrop
        {
            public const string XMLFileName = "sysrtpd.dll";
        }

        public struct ReprintReason
        {
            public const string XMLFileName = "sysRR.dll";
        }

        public struct RouteWisePhoneCancelMinute
        {
            public const string XMLFileName = "rwpcm.dll";
        }
        public struct RemarksType
        {
            public const string XMLFileName = "sysRT.dll";
        }
        public struct StateName
        {
            public const string XMLFileName = "sysSN.dll";
        }

        public struct StaticData
        {
            public const string XMLFileName = "cmSta.dll";
        }

        public struct StopAllBooking
        {
            public const string XMLFileName = "sysasb.dll";
        }

        public struct SystemDate
        {
            public const string XMLFileName = "sysDt.dll";
        }

        public struct UserRights
        {
            public const string XMLFileName = "sysbur.dll";
        }

        /// <summary>
        /// The type name keeps its mixed casing, XMlKeyTable, so references must spell it exactly
        /// that way.
        /// </summary>
        public struct XMlKeyTable
        {
            public const string XMLFileName = "xml.dll";
        }
    }
}
