/*
 * Runs the database side of moving bookings from one route, date, time and arrangement to another.
 * Each method opens its own connection through GetConnection and passes named parameters to one
 * procedure. Most methods pass both the old and new values. Methods that return bool hand back the
 * helper's success flag, or the seat status in the temp insert. The check and fetch methods return
 * values through out parameters or a DataTable. Each call checks that the connection is open, logs
 * any exception through AppShared.SetErrorLog, and closes the connection in finally, so nothing is
 * shared between calls and nothing here enforces an order between them.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {

        /// <summary>
        /// Sends the old and new journey date, route, time and arrangement with the from and to IDs
        /// to the update procedure. Returns true only when ExecuteCommand reports success, and only
        /// then are the two out values read from the procedure's output parameters.
        /// </summary>
        public static bool UpdateRouteTransfer(Int32 cm_CompanyID, Int32 um_UserID, Int32 fromID, Int32 toID, string journeyStartDate_Old, string journeyStartDate_New, Int32 rm_RouteID_Old, Int32 rm_RouteID_New, Int32 rt_Time_Old, Int32 rt_Time_New, Int32 arrangementID_Old, Int32 arrangementID_New, out Int32 paraRouteXfer, out string paraSeatList)
        {
            bool retVal = false;

            // Out parameters must be set before any return. These defaults, 0 and an empty string,
            // are what the caller gets on a closed connection, a failed command or an exception.
            paraRouteXfer = 0;

            paraSeatList = "";


            // Starting with a real, unopened connection object gives the finally block something
            // to close even when GetConnection throws before assignment.
            SqlConnection dbconnection = new SqlConnection();
            // When an exception is raised, retVal keeps its starting value of false, so the caller
            // sees failure; the error is also written to the log. The other bool methods in this file
            // behave the same way.
            try
            {
                dbconnection = GetConnection();

                // When DBConnection_New hands back a connection that is not open, no command runs
                // and the method returns false with its out values left at their defaults.
                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("TELSARIO_UpdateRouteTransfer_PS_V2", dbconnection))
                    {

                        //InParam
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(command, "@um_UserID", SqlDbType.Int, um_UserID);

                        AddInParameter(command, "@journeyStartDate_Old", SqlDbType.VarChar, journeyStartDate_Old);
                        AddInParameter(command, "@journeyStartDate_New", SqlDbType.VarChar, journeyStartDate_New);

                        AddInParameter(command, "@FromID", SqlDbType.Int, fromID);
                        AddInParameter(command, "@ToID", SqlDbType.Int, toID);

                        AddInParameter(command, "@rm_RouteID_Old", SqlDbType.Int, rm_RouteID_Old);
                        AddInParameter(command, "@rt_Time_Old", SqlDbType.Int, rt_Time_Old);
                        AddInParameter(command, "@arrangementID_Old", SqlDbType.Int, arrangementID_Old);

                        AddInParameter(command, "@rm_RouteID_New", SqlDbType.Int, rm_RouteID_New);
                        AddInParameter(command, "@rt_Time_New", SqlDbType.Int, rt_Time_New);
                        AddInParameter(command, "@arrangementID_New", SqlDbType.Int, arrangementID_New);

                        // Transfer type is fixed at 0 and the new seat number is sent empty here,
                        // whereas InsertTempRouteTransfer passes real old and new seat numbers.
                        AddInParameter(command, "@TransferType", SqlDbType.Int, 0);
                        AddInParameter(command, "@BAD_SeatNo_New", SqlDbType.VarChar, "");

                        //OutParam
                        SqlParameter pRouteXfer = AddOutParameter(command, "@RouteXfer", SqlDbType.Int);

                        SqlParameter pSeatList = AddOutParameter(command, "@SeatList", SqlDbType.VarChar, "");

                        retVal = ExecuteCommand(command);

                        // A failed command shows an error message box to the user as well as
                        // returning false; the out values are left at their defaults.
                        if (retVal == false)
                        {
                            ZalviRen.Show("Error while performing Route Transfer. Please try after some time...", "Seaview Travels", ZalviRen.MessageIcon.Error);
                        }
                        else
                        {
                            // Output values exist only after the command has run. They pass
                            // through the AppShared converters rather than being cast directly.
                            paraRouteXfer = AppShared.ConvertToInt32(pRouteXfer.Value);
                            paraSeatList = AppShared.SafeString(pSeatList.Value);
                        }
                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                // Runs on success, failure and exception alike. Close on a connection that was
                // never opened does not throw, and the forced collection follows every call.
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }

            return retVal;
        }

        /// <summary>
        /// Records one seat move for a PNR in the temp transfer data. It sends old and new seat,
        /// route, time, date, start time, city time and arrangement. Success is judged by the
        /// returned seat status, not by whether the command ran.
        /// </summary>
        public static bool InsertTempRouteTransfer(Int32 cm_CompanyID, Int32 um_UserID, Int32 paraJM_PNRNo, string journeyStartDate_Old, string journeyStartDate_New, string paraSeatNo_Old, string paraSeatNo_New, Int32 rm_RouteID_Old, Int32 rm_RouteID_New, Int32 rt_Time_Old, Int32 rt_Time_New, string journeyStartTime_Old, string journeyStartTime_New, string journeyCityTime_Old, string journeyCityTime_New, Int32 arrangementID_Old, Int32 arrangementID_New, out string SeatStatus, out string msgstatus)
        {
            bool retVal = false;

            SeatStatus = "";
            msgstatus = "";


            SqlConnection dbconnection = new SqlConnection();
            try
            {
                dbconnection = GetConnection();

                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("TELSARIO_RT_InsertTempRouteTransfer", dbconnection))
                    {
                        //InParam
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(command, "@JM_PNRNo", SqlDbType.Int, paraJM_PNRNo);
                        AddInParameter(command, "@um_UserID", SqlDbType.Int, um_UserID);

                        AddInParameter(command, "@BAD_SeatNo_Old", SqlDbType.VarChar, paraSeatNo_Old);
                        AddInParameter(command, "@BAD_SeatNo_New", SqlDbType.VarChar, paraSeatNo_New);

                        AddInParameter(command, "@rm_RouteID_Old", SqlDbType.Int, rm_RouteID_Old);
                        AddInParameter(command, "@rm_RouteID_New", SqlDbType.Int, rm_RouteID_New);

                        AddInParameter(command, "@rt_Time_Old", SqlDbType.Int, rt_Time_Old);
                        AddInParameter(command, "@rt_Time_New", SqlDbType.Int, rt_Time_New);

                        AddInParameter(command, "@journeyStartDate_Old", SqlDbType.VarChar, journeyStartDate_Old);
                        AddInParameter(command, "@journeyStartDate_New", SqlDbType.VarChar, journeyStartDate_New);

                        AddInParameter(command, "@journeyStartTime_Old", SqlDbType.VarChar, journeyStartTime_Old);
                        AddInParameter(command, "@journeyStartTime_New", SqlDbType.VarChar, journeyStartTime_New);

                        AddInParameter(command, "@journeyCityTime_Old", SqlDbType.VarChar, journeyCityTime_Old);
                        AddInParameter(command, "@journeyCityTime_New", SqlDbType.VarChar, journeyCityTime_New);

                        AddInParameter(command, "@bam_ArrangementID_Old", SqlDbType.Int, arrangementID_Old);
                        AddInParameter(command, "@bam_ArrangementID_New", SqlDbType.Int, arrangementID_New);

                        SqlParameter pSeatStatus = AddOutParameter(command, "@SeatStatus", SqlDbType.VarChar, 10);

                        // This success flag is overwritten a few lines below, so a command that
                        // reports failure can still yield true if the status output holds an
                        // accepted value.
                        retVal = ExecuteCommand(command);

                        // SeatStatus is handed back to the caller whatever its value, so the
                        // caller can see which status caused a false result.
                        SeatStatus = AppShared.SafeString(pSeatStatus.Value);

                        // Only "C" or "Y" count as success. For example, "N" or an empty status
                        // gives false even when ExecuteCommand returned true.
                        if (SeatStatus == "C" || SeatStatus == "Y")
                        {
                            retVal = true;
                        }
                        else
                        {
                            retVal = false;
                        }

                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }

            return retVal;
        }

        /// <summary>
        /// Clears temp transfer data for one old journey, identified by company, user, from and to
        /// IDs, old date, route, time and arrangement. No new-side values or seat numbers are sent.
        /// The result is ExecuteCommand's flag, false on a closed connection or exception.
        /// </summary>
        public static bool DeleteTempRouteTransfer(Int32 cm_CompanyID, Int32  um_UserID, Int32 fromID, Int32 toID, string journeyStartDate_Old, Int32 rm_RouteID_Old, Int32 rt_Time_Old, Int32 arrangementID_Old)
        {
            bool retVal = false;

            SqlConnection dbconnection = new SqlConnection();
            try
            {
                dbconnection = GetConnection();

                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("TELSARIO_RT_DeleteTempRouteTransfer", dbconnection))
                    {
                        //InParam
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(command, "@um_UserID", SqlDbType.Int, um_UserID);

                        AddInParameter(command, "@FromID", SqlDbType.Int, fromID);
                        AddInParameter(command, "@ToID", SqlDbType.Int, toID);

                        AddInParameter(command, "@rm_RouteID_Old", SqlDbType.Int, rm_RouteID_Old);
                        AddInParameter(command, "@rt_Time_Old", SqlDbType.Int, rt_Time_Old);
                        AddInParameter(command, "@journeyStartDate_Old", SqlDbType.VarChar, journeyStartDate_Old);
                        AddInParameter(command, "@arrangementID_Old", SqlDbType.Int, arrangementID_Old);

                        retVal = ExecuteCommand(command);

                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }

            return retVal;
        }

        /// <summary>
        /// Asks whether a route, date, time and arrangement is currently being transferred and
        /// which branch code is reported with it. Returns nothing itself: failures are only logged,
        /// and the caller sees 0 and an empty string.
        /// </summary>
        public static void CheckRouteTransfer(Int32 cm_CompanyID, string jm_JourneyStartDate, Int32 rm_RouteID, Int32 rt_Time, Int32 bam_ArrangementID, out Int32 IsRouteBeingTransfer, out string branchCode_User)
        {
            // This flag never leaves the method. It only decides whether the output parameters are
            // read into the out values.
            bool retVal = true;

            IsRouteBeingTransfer = 0;

            branchCode_User = "";

            SqlConnection dbconnection = new SqlConnection();
            try
            {
                dbconnection = GetConnection();

                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("TELSARIO_CheckRouteTransfer_V2", dbconnection))
                    {
                        //InParam
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(command, "@JM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(command, "@RM_RouteID", SqlDbType.Int, rm_RouteID);
                        AddInParameter(command, "@RT_Time", SqlDbType.Int, rt_Time);
                        AddInParameter(command, "@BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);

                        //OutParam
                        SqlParameter pRetVal = AddOutParameter(command, "@RetVal", SqlDbType.Int);

                        // The branch code comes back only through this output parameter and is
                        // copied out only when the command succeeds.
                        SqlParameter pBranchCode = AddOutParameter(command, "@BranchCode", SqlDbType.VarChar, "");

                        retVal = ExecuteCommand(command);

                        if (retVal)
                        {
                            IsRouteBeingTransfer = AppShared.ConvertToInt32(pRetVal.Value);
                            branchCode_User = AppShared.SafeString(pBranchCode.Value);
                        }
                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }
        }

        /// <summary>
        /// Reads the temp transfer status rows for one journey described by the dbParameters
        /// object.
        /// </summary>
        public static DataTable FetchTempRouteTransferData(TelsaRio.Class.Properties.dbParameters OBJECTS)
        {
            // Starts as an empty table, which is what the caller receives when the connection is
            // not open or an exception is raised before GetDataTable assigns a result.
            DataTable dt = new DataTable();

            SqlConnection dbconnection = new SqlConnection();
            try
            {
                dbconnection = GetConnection();

                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("[TELSARIO_RT_CheckRouteTransferPNRStatus]", dbconnection))
                    {
                        //InPara
                        AddInParameter(command, "@CM_CompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        // Property names differ from parameter names. JM_JourneyFrom and
                        // JM_JourneyTo feed @FromID and @ToID, and RT_RouteTimeID feeds @rt_Time.
                        AddInParameter(command, "@FromID", SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        AddInParameter(command, "@ToID", SqlDbType.Int, OBJECTS.JM_JourneyTo);
                        AddInParameter(command, "@journeyStartDate", SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(command, "@journeyStartTime", SqlDbType.VarChar, OBJECTS.JM_JourneyStartTime);
                        AddInParameter(command, "@rm_RouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(command, "@rt_Time", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(command, "@bam_ArrangementID", SqlDbType.Int, OBJECTS.BAM_ArrangementID);

                        // Whatever GetDataTable returns replaces the empty starting table.
                        dt = GetDataTable(command);
                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Removes one temp transfer row, matched only by PNR number and new seat number. Unlike
        /// the other methods, no company or user ID is sent. Returns ExecuteCommand's flag, or
        /// false on a closed connection or exception.
        /// </summary>
        public static bool RemoveFromTempRouteXfer(Int32 paraJM_PNRNO, string paraBAD_SeatNo_New)
        {
            SqlConnection dbconnection = new SqlConnection();

            bool retVal = false;
            try
            {
                dbconnection = GetConnection();

                if (dbconnection.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("TELSARIO_RT_RemoveFromTempRouteXfer", dbconnection))
                    {
                        AddInParameter(command, "@JM_PNRNo", SqlDbType.Int, paraJM_PNRNO);
                        AddInParameter(command, "@BAD_SeatNo_New", SqlDbType.VarChar, paraBAD_SeatNo_New);

                        // No output parameters are read, so true means only that the command ran,
                        // not that a row matched.
                        retVal = ExecuteCommand(command);
                    }
                }
            }
            catch (Exception sqlex)
            {
                AppShared.SetErrorLog("Exception : " + sqlex.ToString());
            }
            finally
            {
                dbconnection.Close();
                dbconnection = null;
                GC.Collect();
            }

            // Stays false unless the open-connection branch ran and ExecuteCommand returned true.
            return retVal;
        }
    }
}
