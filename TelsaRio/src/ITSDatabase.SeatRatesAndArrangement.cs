/*
 * Wraps stored procedures for per-seat fares and seat arrangement changes as static methods of the
 * partial ITSDatabase class. Each method gets a connection from GetConnection and builds a
 * SqlCommand with AddInParameter. It runs the command through ExecuteCommand or GetDataTable, logs
 * any exception with AppShared.SetErrorLog and closes the connection in finally. The two seat-fare
 * methods repeat the call while the helper reports Retry, up to three extra times, and the
 * arrangement methods make a single attempt. Several methods take the acting user from shared
 * AppShared state rather than from arguments, and exceptions are logged rather than rethrown, so
 * callers see only false or the table held at the time.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Sends one seat's fare for a route, timing, arrangement and date to
        /// sp_Insert_SeatWiseFare and returns what ExecuteCommand reports. A false result can mean
        /// the connection was not open, the command failed, or an exception was logged.
        /// </summary>
        public static bool InsertSeatwiseRate(PROP_SeatWiseFare obj)
        {
            // Counts retries already made. The check below allows a retry while the count is 0, 1
            // or 2, so the procedure runs at most four times: attempts one to three raise it to 1,
            // 2 and 3, and the fourth attempt sees 3 and stops.
            int ExecuteCount = 0;
            SqlConnection theConnection = new SqlConnection();
            bool Retry = true;
            bool Result = false;

            // Each pass is one attempt. The loop ends at the break after finally unless a retry
            // sends control back through continue.
            while (true)
            {
                // Result is reset on every attempt, so a value from an earlier attempt cannot
                // outlive a later one that fails before ExecuteCommand returns.
                theConnection = new SqlConnection();
                Retry = true;
                Result = false;

                try
                {

                     // If the returned connection is in any state other than Open, the command is
                     // skipped, no retry happens and false is returned.
                     theConnection = GetConnection();



                    if (theConnection.State == ConnectionState.Open)
                    {



                        using (SqlCommand cmd = new SqlCommand("[sp_Insert_SeatWiseFare]", theConnection))
                        {

                            AddInParameter(cmd, "CompanyId", obj.CM_CompanyID);

                            // When an admin login row exists, the user id comes from the first
                            // row's UserId column; otherwise the branch user id is used. BranchId
                            // is the shared Branch_Id in both cases.
                            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                            {
                                AddInParameter(cmd, "BranchId", AppShared.Branch_Id);
                                AddInParameter(cmd, "UserId", AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UserId"]));

                            }
                            else
                            {
                                AddInParameter(cmd, "BranchId", AppShared.Branch_Id);
                                AddInParameter(cmd, "UserId", AppShared.Branch_User_Id);
                            }

                            AddInParameter(cmd, "RM_RouteID", obj.RM_RouteID);
                            AddInParameter(cmd, "RT_RouteTimeID", obj.RT_RouteTimeID);
                            AddInParameter(cmd, "RTM_FromCityID", obj.RTM_FromCityID);
                            AddInParameter(cmd, "RTM_ToCityID", obj.RTM_ToCityID);
                            AddInParameter(cmd, "Am_ArragnementId", obj.AM_ArragnementID);
                            AddInParameter(cmd, "IN_Date", obj.IN_DateString);
                            AddInParameter(cmd, "SF_SeatNo", obj.SF_SeatNo);
                            AddInParameter(cmd, "SF_SeatRate", obj.SF_SeatRate);
                            AddInParameter(cmd, "SF_IsActive", obj.SF_IsActive);
                            AddInParameter(cmd, "SF_ISChange", obj.SF_ISChange);
                            // Packs two shared values into one string separated by a pipe, so
                            // LiveIP A and RegistrationID R produce "A|R".
                            AddInParameter(cmd, "SF_IP", AppShared.LiveIP + "|" + AppShared.RegistrationID);
                            // The ticket type parameter takes obj.ISFareChangeType.
                            AddInParameter(cmd, "SF_TicketTypeId", obj.ISFareChangeType);
                            AddInParameter(cmd, "CM_CompanyId_BookBy", obj.CM_CompanyID_BookBy);
                            // The out flag from ExecuteCommand decides whether the attempt is
                            // repeated. Result is overwritten on every attempt, so the returned
                            // value is the last attempt's.
                            Result = ExecuteCommand(cmd, out Retry);

                            if (Retry && ExecuteCount <= 2)
                            {
                                ExecuteCount += 1;
                               
                                // continue leaves the using and try blocks, so the command is
                                // disposed and the finally block closes this attempt's connection
                                // before the next attempt obtains a new one.
                                continue;
                            }



                        }
                    }
                }

                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, and the loop then breaks without
                    // retrying, because only the Retry flag leads to another attempt.
                    AppShared.SetErrorLog("ITSDatabase---InsertSeatwiseRate:" + ex.ToString());
                }
                finally
                {
                    // Runs after every attempt, including those that retry. Close is called
                    // without a state check; if GetConnection threw, it closes the unopened
                    // SqlConnection created at the top of the loop, which has no effect.
                    theConnection.Close();

                    theConnection = null;
                    // Forces a garbage collection after every attempt, so a call with retries pays
                    // that cost once per try.
                    GC.Collect();


                }

                break;
            }

            return Result;
        }

        /// <summary>
        /// Reads seat-wise fares for a company, journey date, route, timing and arrangement from
        /// sp_GetSeatWiseFare, using the same retry loop and limit as InsertSeatwiseRate.
        /// PSI_IsSameDay is passed through unchanged as an int.
        /// </summary>
        public static DataTable GetSeatWiseFare(int RM_RouteID, int RT_RouteTimeID, int AM_ArragnementID, int PSI_IsSameDay, DateTime JM_JourneyStartDate, int CM_CompanyID)
        {
            int ExecuteCount = 0;
            DataTable eo;

            while (true)
            {
                // A new empty table is created on every attempt. If the connection is not open, or
                // an exception is thrown before GetDataTable returns, the caller receives this
                // empty table rather than rows from an earlier attempt.
                eo = new DataTable();
                bool Retry = true;
                SqlConnection theConnection = new SqlConnection();


                try
                {

                    theConnection = GetConnection();


                    if (theConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand cmd = new SqlCommand("[sp_GetSeatWiseFare]", theConnection))
                        {


                            AddInParameter(cmd, "CM_CompanyId", CM_CompanyID);
                            // The journey date is passed as a DateTime, whereas the arrangement
                            // methods below take their dates as strings.
                            AddInParameter(cmd, "SF_Date", JM_JourneyStartDate);
                            AddInParameter(cmd, "RM_RouteID", RM_RouteID);
                            AddInParameter(cmd, "RT_RouteTimeID", RT_RouteTimeID);
                            AddInParameter(cmd, "AM_ArragnementID", AM_ArragnementID);
                            AddInParameter(cmd, "PSI_IsSameDay",PSI_IsSameDay);


                            eo = GetDataTable(cmd, out Retry);

                            // Allows up to three retries, or four executions in all, and the table
                            // from the last attempt is returned.
                            if (Retry && ExecuteCount <= 2)
                            {
                                ExecuteCount += 1;
                                
                                continue;
                            }


                        }

                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("ITSDatabase-GetSeatWiseFare: " + ex.ToString());
                }
                finally
                {
                    // Unlike the insert, Close is called only when the connection is open.
                    if (theConnection.State == ConnectionState.Open)
                        theConnection.Close();

                    theConnection = null;
                    GC.Collect();


                }

                break;
            }

            return eo;
        }


        /// <summary>
        /// Method to Update TempArrangementDetail's Arrangement.
        /// </summary>
        /// <param name="cm_CompanyID"></param>
        /// <returns></returns>
        public static bool UpdateArrangementMaster(int cm_CompanyID, string jm_JourneyStartDate, string jm_JourneyStartTime, int JM_JourneyFrom, int rm_RouteID, int rt_Time, int bam_ArrangementID_New, int bam_ArrangementID_Old, int paraUM_UserID)
        {
            // Sends the old and new arrangement ids for one journey to
            // stp_Update_ArrangementMaster, together with the date, start time, origin, route and
            // timing. It makes a single attempt with no retry.
            bool blnReturn = false;
            SqlConnection theConnection = new SqlConnection();

            try
            {
                // Picks the booking user. A positive Admin_User_Id is used, and zero or a negative
                // value falls back to Branch_User_Id; for example, 12 gives 12, while 0 or -1
                // gives Branch_User_Id.
                int userId = 0;
                if (AppShared.Admin_User_Id == 0)
                {
                    userId = AppShared.Branch_User_Id;
                }
                else
                {
                    userId = AppShared.Admin_User_Id <= 0 ? AppShared.Branch_User_Id : AppShared.Admin_User_Id;
                }


                theConnection = GetConnection();

                if (theConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("[stp_Update_ArrangementMaster]", theConnection))
                    {
                        // Every parameter here is given an explicit string SqlDbType, although
                        // several of the values are ints.
                        AddInParameter(cmd, "CM_CompanyId", SqlDbType.VarChar, cm_CompanyID);
                        AddInParameter(cmd, "sf_Date", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(cmd, "SF_Time", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(cmd, "JM_JourneyFrom", SqlDbType.VarChar, JM_JourneyFrom);
                        AddInParameter(cmd, "RM_RouteID", SqlDbType.NVarChar, rm_RouteID);
                        AddInParameter(cmd, "rt_Time", SqlDbType.NVarChar, rt_Time);
                        AddInParameter(cmd, "am_ArrangementID_New", SqlDbType.VarChar, bam_ArrangementID_New);
                        AddInParameter(cmd, "am_ArrangementID_Old", SqlDbType.NVarChar, bam_ArrangementID_Old);
                        // The caller-supplied user id goes to UM_UserID, while the userId computed
                        // above goes to CM_CompanyId_BookBy.
                        AddInParameter(cmd, "UM_UserID", SqlDbType.NVarChar, paraUM_UserID);
                        AddInParameter(cmd, "CM_CompanyId_BookBy", SqlDbType.NVarChar, userId); 

                        // Uses the single-argument ExecuteCommand overload, so there is no Retry
                        // flag and no repeat.
                        blnReturn = ExecuteCommand(cmd);
                    }
                }


            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase--UpdateArrangementMaster---:" + ex.ToString());
            }
            finally
            {
                // Called even when GetConnection threw, in which case it closes the unopened
                // SqlConnection created at the top of the method.
                theConnection.Close();

                theConnection = null;
                GC.Collect();


            }
            return blnReturn;
        }

        /// <summary>
        /// Method to Insert TempArrangementDetail's Arrangement.
        /// </summary>
        /// <param name="cm_CompanyID"></param>
        /// <param name="bm_BranchId"></param>
        /// <returns></returns>
        public static bool InsertTempArrangement(int cm_CompanyID, int bm_BranchId, int bum_BranchUserId, string jm_JourneyStartDate, string jm_JourneyStartTime, string jm_JourneyCityTime, int jm_JourneyFrom, int jm_JourneyTo, int rm_RouteID, int rt_Time, int jm_PNRNO, string bad_SeatNo_New, string bad_SeatNo_Old, int bam_ArrangementID_New, int bam_ArrangementID_Old)
        {
            // Sends a PNR's old and new seat numbers and arrangement ids to
            // sp_Insert_TempArrangementDetail, together with company, branch, branch user and
            // journey details, in a single attempt. Unlike the methods above, the branch and user
            // ids come from the arguments rather than from AppShared.
            bool blnReturn = false;
            SqlConnection theConnection = new SqlConnection();

            try
            {
                theConnection = GetConnection();

                if (theConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("[sp_Insert_TempArrangementDetail]", theConnection))
                    {
                        AddInParameter(cmd, "CM_CompanyId", SqlDbType.VarChar, cm_CompanyID);
                        AddInParameter(cmd, "bm_BranchId", SqlDbType.VarChar, bm_BranchId);
                        AddInParameter(cmd, "bum_BranchUserId", SqlDbType.VarChar,bum_BranchUserId);
   
                        AddInParameter(cmd, "jm_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(cmd, "jm_JourneyStartTime", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(cmd, "jm_JourneyCityTime", SqlDbType.VarChar, jm_JourneyCityTime);
                        AddInParameter(cmd, "jm_JourneyFrom", SqlDbType.VarChar, jm_JourneyFrom);
                        AddInParameter(cmd, "jm_JourneyTo", SqlDbType.VarChar, jm_JourneyTo);
                        AddInParameter(cmd, "rm_RouteID", SqlDbType.VarChar, rm_RouteID);
                        AddInParameter(cmd, "rt_Time", SqlDbType.VarChar, rt_Time);
                        AddInParameter(cmd, "jm_PNRNO", SqlDbType.VarChar, jm_PNRNO);
                        AddInParameter(cmd, "bad_SeatNo_New", SqlDbType.VarChar, bad_SeatNo_New);
                        AddInParameter(cmd, "bad_SeatNo_Old", SqlDbType.VarChar, bad_SeatNo_Old);
                        AddInParameter(cmd, "bam_ArrangementID_New", SqlDbType.VarChar, bam_ArrangementID_New);
                        AddInParameter(cmd, "bam_ArrangementID_Old", SqlDbType.VarChar, bam_ArrangementID_Old);

                        // Makes one attempt with no retry; a logged exception leaves the result
                        // false.
                        blnReturn = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase-InsertTempArrangement:" + ex.ToString());
            }
            finally
            {
                 theConnection.Close();
                 theConnection = null;
                 GC.Collect();
            
            }

            return blnReturn;
        }


        /// <summary>
        /// Method to Delete TempArrangement
        /// </summary>
        /// <returns></returns>
        public static bool DeleteTempArrangementMaster(int cm_CompanyID, string jm_JourneyStartDate, string jm_JourneyStartTime, int JM_JourneyFrom, int rm_RouteID, int rt_Time, int bam_ArrangementID_New, int bam_ArrangementID_Old)
        {
            // Calls stp_Delete_TempArrangementMaster with the same journey keys as the first
            // UpdateArrangementMaster overload (company, date, start time, origin, route, timing
            // and both arrangement ids) but no user ids. It makes one attempt and returns false on
            // failure.
            bool blnReturn = false;
            SqlConnection theConnection = new SqlConnection();

            try
            {
                theConnection = GetConnection();

                if (theConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("[stp_Delete_TempArrangementMaster]", theConnection))
                    {
                        AddInParameter(cmd, "CM_CompanyId", SqlDbType.VarChar, cm_CompanyID);
                        AddInParameter(cmd, "sf_Date", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(cmd, "SF_Time", SqlDbType.VarChar, jm_JourneyStartTime);
                        AddInParameter(cmd, "JM_JourneyFrom", SqlDbType.VarChar, JM_JourneyFrom);
                        AddInParameter(cmd, "RM_RouteID", SqlDbType.VarChar, rm_RouteID);
                        AddInParameter(cmd, "rt_Time", SqlDbType.VarChar, rt_Time);
                        AddInParameter(cmd, "am_ArrangementID_New", SqlDbType.VarChar, bam_ArrangementID_New);
                        AddInParameter(cmd, "am_ArrangementID_Old", SqlDbType.VarChar, bam_ArrangementID_Old);

                        blnReturn = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase-DeleteTempArrangement:" + ex.ToString());
            }
            finally
            {
                theConnection.Close();

                theConnection = null;
                GC.Collect();


            }

            return blnReturn;
        }

        /// <summary>
        /// To Update ArrangementMaster from SeatMovementDetail
        /// </summary>
        /// <param name="CM_CompanyID"></param>
        /// <param name="RM_RouteID"></param>
        /// <param name="RT_RouteTimeID"></param>
        /// <param name="CAM_ID"></param>
        /// <param name="JourneyDate"></param>
        /// <param name="JM_JourneyStartTime"></param>
        /// <returns></returns>
        public static bool UpdateArrangementMaster(int CM_CompanyID, int RM_RouteID, int RT_RouteTimeID, int CAM_ID, string JourneyDate,string JM_JourneyStartTime, int UM_UserID)
        {
             // This overload runs GetCAMMovedArrangement with the CAM id, journey date and start
             // time for a route and timing, in one attempt. Here the booking user parameter is
             // always AppShared.Branch_User_Id, whereas the other overload uses a positive
             // Admin_User_Id when one is set.
             bool blnReturn = false;
            SqlConnection theConnection = new SqlConnection();

            try
            {
                theConnection = GetConnection();

                if (theConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("[GetCAMMovedArrangement]", theConnection))
                    {
                        AddInParameter(cmd, "CM_CompanyId", SqlDbType.VarChar, CM_CompanyID);
                        AddInParameter(cmd, "RM_RouteID", SqlDbType.VarChar, RM_RouteID);
                        AddInParameter(cmd, "RT_RouteTimeID", SqlDbType.VarChar, RT_RouteTimeID);
                        AddInParameter(cmd, "npCAM_ID", SqlDbType.VarChar, CAM_ID);
                        AddInParameter(cmd, "npSF_Date", SqlDbType.VarChar, JourneyDate);
                        AddInParameter(cmd, "npJM_JourneyStartTime", SqlDbType.VarChar, JM_JourneyStartTime);
                        AddInParameter(cmd, "CM_CompanyId_BookBy", SqlDbType.VarChar, AppShared.Branch_User_Id);

                        blnReturn = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSDatabase--UpdateArrangementMaster---:" + ex.ToString());
            }
            finally
            {
                // Closes the connection after the single attempt, whether or not it succeeded.
                theConnection.Close();

                theConnection = null;
                GC.Collect();


            }
            return blnReturn;
        }


    }
}
