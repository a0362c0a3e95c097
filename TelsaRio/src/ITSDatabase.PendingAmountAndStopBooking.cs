/*
 * Runs stored procedures for pending amounts, confirm-to-open, stop-booking data, route tags,
 * phone-time updates and arrangement booking data, one static method per procedure. Each method
 * gets a connection from GetConnection, adds named parameters, runs the procedure through
 * GetDataTable, GetDataSet or ExecuteCommand, and closes the connection in a finally block.
 * Exceptions never reach the caller: they are written to the error log with the method's label,
 * and the method returns the value it started with, such as a new empty table or set, or false
 * with any out string left empty. FetchStopBookingData and UpdateJMPhoneTimeV2 retry up to five
 * times, ten seconds apart, while the helper's out flag asks for another attempt.
 */
#region NameSpaces

using System;
using System.Data;
using System.Data.SqlClient;

#endregion

// ReSharper disable once CheckNamespace
namespace TelsaRio
{
    public static partial class ITSDatabase
    {

        /// <summary>
        /// Returns the procedure's rows for the given company, branch and user. If the connection
        /// is not open or anything throws, the caller gets the new empty DataTable, so an empty
        /// result can mean failure as well as no rows.
        /// </summary>
        public static DataTable SelectExeSetting(int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID)
        {
            var dt = new DataTable();
            // This placeholder means the finally block always has a connection to pass to
            // CloseAndDisposeConnection, even when GetConnection throws before the assignment.
            var cnnHire = new SqlConnection();
            try
            {
                cnnHire = GetConnection();
                // A connection that comes back unopened is not an error here: the procedure is
                // skipped and nothing is logged.
                if (cnnHire.State == ConnectionState.Open)
                {
                    using (var cmdHire = new SqlCommand("ITS_Pr_SelectExeSetting", cnnHire))
                    {
                        AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdHire, "BM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdHire, "UM_UserID", SqlDbType.Int, paraUM_UserID);
                        dt = GetDataTable(cmdHire);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: SelectExeSetting: " + ex.ToString());
            }
            finally
            {
                // The finally block runs on every path, including a failed call, so the connection
                // is always handed back. GC.Collect forces a full collection on every call.
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Also sends AppShared.RegistrationID. The Message output is read only when ExecuteCommand
        /// reports success.
        /// </summary>
        public static bool MakeConfirmToOpen(int paraCM_CompanyID, int paraJM_BookedBY_CM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraJM_PNRNo, out string paraMessage)
        {
            // Starts false, so a connection that fails to open, or an exception, returns false
            // with an empty message. Only a true result from ExecuteCommand returns true.
            var ret = false;
            var cnnHire = new SqlConnection();
            paraMessage = "";
            try
            {

                cnnHire = GetConnection();
                if (cnnHire.State == ConnectionState.Open)
                {
                    using (var cmdHire = new SqlCommand("ITS_Pr_MakeConfirmToOpen", cnnHire))
                    {
                        AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdHire, "JM_BookedBY_CM_CompanyID", SqlDbType.Int, paraJM_BookedBY_CM_CompanyID);
                        AddInParameter(cmdHire, "BM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdHire, "UM_UserID", SqlDbType.Int, paraUM_UserID);
                        AddInParameter(cmdHire, "JM_PNRNo", SqlDbType.Int, paraJM_PNRNo);
                        AddInParameter(cmdHire, "RegistrationID", SqlDbType.NVarChar, AppShared.RegistrationID);
                        // The output text read back is limited to the 300-character size given
                        // here.
                        var v_Message = AddOutParameter(cmdHire, "Message", SqlDbType.NVarChar, 300);
                        ret = ExecuteCommand(cmdHire);
                        if (!ret)
                        {
                            // This return still runs the finally block, so the connection is
                            // closed. paraMessage keeps its empty value.
                            return false;
                        }
                        // The raw output value may be DBNull; AppShared.SafeString turns it into
                        // the string handed to the caller.
                        paraMessage = AppShared.SafeString(v_Message.Value);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: MakeConfirmToOpen: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return ret;
        }

        /// <summary>
        /// The three amounts arrive as doubles and are sent as Money parameters. The journey start
        /// date goes as NVarChar text, so its format is whatever the caller passes. Returns false
        /// when the connection is not open or the call throws.
        /// </summary>
        public static bool InsertPendingAmount(int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraJM_PNRNo, int paraBTM_BookingTypeID, string paraJM_JourneyStartDate, int paraRM_RouteID, int paraRT_Time, double paraPAD_TotalAmount, double paraPAD_PendingAmount, double paraPAD_ReceiveAmount, int ReceivePaymentType)
        {
            // As in MakeConfirmToOpen, a connection that is not open or an exception returns
            // false. Only ExecuteCommand can make the result true.
            var ret = false;
            var cnnHire = new SqlConnection();
            try
            {
                cnnHire = GetConnection();
                if (cnnHire.State == ConnectionState.Open)
                {
                     using (var cmdHire = new SqlCommand("ITS_Pr_InsertPendingAmount", cnnHire))
                     {
                        AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdHire, "JM_PNRNo", SqlDbType.Int, paraJM_PNRNo);
                        AddInParameter(cmdHire, "BTM_BookingTypeID", SqlDbType.Int, paraBTM_BookingTypeID);
                        AddInParameter(cmdHire, "BM_BranchID", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdHire, "UM_UserID", SqlDbType.Int, paraUM_UserID);
                        AddInParameter(cmdHire, "RM_RouteID", SqlDbType.Int, paraRM_RouteID);
                        AddInParameter(cmdHire, "RT_Time", SqlDbType.Int, paraRT_Time);
                        AddInParameter(cmdHire, "JM_JourneyStartDate", SqlDbType.NVarChar, paraJM_JourneyStartDate);
                        AddInParameter(cmdHire, "PAD_PendingAmount", SqlDbType.Money, paraPAD_PendingAmount);
                        AddInParameter(cmdHire, "PAD_ReceiveAmount", SqlDbType.Money, paraPAD_ReceiveAmount);
                        AddInParameter(cmdHire, "PAD_TotalAmount", SqlDbType.Money, paraPAD_TotalAmount);
                        AddInParameter(cmdHire, "ReceivePaymentType", SqlDbType.Int, ReceivePaymentType);
                        ret = ExecuteCommand(cmdHire);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: InsertPendingAmount: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return ret;
        }

        /// <summary>
        /// Looks up rows by the same company and PNR number pair that InsertPendingAmount sends. On
        /// failure it returns the new empty DataTable.
        /// </summary>
        public static DataTable GetPendingAmount(int paraCM_CompanyID, int paraJM_PNRNo)
        {
            var dt = new DataTable();
            var cnnHire = new SqlConnection();
            try
            {
                cnnHire = GetConnection();
                if (cnnHire.State == ConnectionState.Open)
                {
                     using (var cmdHire = new SqlCommand("ITS_Pr_GetPendingAmount", cnnHire))
                     {
                        AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdHire, "JM_PNRNo", SqlDbType.Int, paraJM_PNRNo);
                        dt = GetDataTable(cmdHire);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: GetPendingAmount: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Makes up to five attempts, each with its own connection. Another attempt is made only
        /// when GetDataSet sets isLoop. The DataSet from the last attempt is returned, or an empty
        /// one if no attempt got that far.
        /// </summary>
        public static DataSet FetchStopBookingData(int cm_CompanyID,  int rm_RouteID, int rt_Time, int paraJM_JourneyFrom, string jm_JourneyStartDate, int PSI_IsSameDay)
        {
            var ds= new DataSet();
            // Worked case: if GetDataSet asks for a retry on every attempt, attempts 1 to 4 each
            // sleep 10 seconds and attempt 5 does not. That is about 40 seconds of waiting before
            // the fifth result is returned.
            for (int i = 1; i <= 5; i++)
            {
                // Reset on each attempt. An exception or an unopened connection leaves it false,
                // so those failures end the loop after a single try instead of being retried.
                var isLoop = false;
                var cnnHire = new SqlConnection();
                try
                {
                    cnnHire = GetConnection();
                    if (cnnHire.State == ConnectionState.Open)
                    {
                        using (var cmdHire = new SqlCommand("ITS_Pr_FetchStopBookingData", cnnHire))
                        {
                            AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                            AddInParameter(cmdHire, "RM_RouteID", SqlDbType.Int, rm_RouteID);
                            AddInParameter(cmdHire, "JM_JourneyFrom", SqlDbType.Int, paraJM_JourneyFrom);
                            AddInParameter(cmdHire, "RT_Time", SqlDbType.Int, rt_Time);
                            AddInParameter(cmdHire, "JM_JourneyStartDate", SqlDbType.NVarChar, jm_JourneyStartDate);
                            AddInParameter(cmdHire, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                            ds = GetDataSet(cmdHire,out isLoop);
                            // Breaking out here still runs the finally block, which closes this
                            // attempt's connection.
                            if (!isLoop) break;
                            // The sleep happens inside the using block, so this attempt's
                            // connection stays open for the 10 seconds until the finally block
                            // closes it.
                            if (i <= 4) System.Threading.Thread.Sleep(10000);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Entries from this method are logged under the FetchBookingData label.
                    AppShared.SetErrorLog("BUS DB: FetchBookingData : " + e.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(cnnHire);
                    cnnHire = null;
                    GC.Collect();
                }

                // The decision to retry is made after the finally block, so each attempt's
                // connection is released before the next GetConnection.
                if (isLoop) continue;
                break;
            }
            return ds;
        }

        /// <summary>
        /// On success, paraTagStatus receives the procedure's TagStatus output. Otherwise it stays
        /// empty and the method returns false.
        /// </summary>
        public static bool InsertRouteTag(int paraCM_CompanyID, string paraJM_JourneyStartDate, int paraJM_JourneyFrom, int paraRM_RouteID, int paraRT_Time, int paraBM_BranchID, int paraUM_UserID, int paraTagType, out string paraTagStatus)
        {
            var ret = false;
            paraTagStatus = "";
            var cnnHire = new SqlConnection();
            try
            {
                cnnHire = GetConnection();
                if (cnnHire.State == ConnectionState.Open)
                {
                     using (var cmdHire = new SqlCommand("ITS_Pr_InsertRouteTag", cnnHire))
                     {
                        // These calls use the AddInParameter overload without an explicit
                        // SqlDbType, so that overload decides each parameter's type.
                        AddInParameter(cmdHire, "CM_CompanyID", paraCM_CompanyID);
                        AddInParameter(cmdHire, "BM_BranchID", paraBM_BranchID);
                        AddInParameter(cmdHire, "UM_UserID", paraUM_UserID);
                        AddInParameter(cmdHire, "JM_JourneyStartDate", paraJM_JourneyStartDate);
                        AddInParameter(cmdHire, "JM_JourneyFrom", paraJM_JourneyFrom);
                        AddInParameter(cmdHire, "RM_RouteID", paraRM_RouteID);
                        AddInParameter(cmdHire, "RT_Time", paraRT_Time);
                        AddInParameter(cmdHire, "TagType", paraTagType);
                        var v_TagStatus = AddOutParameter(cmdHire, "TagStatus", SqlDbType.NVarChar, 300);
                        ret = ExecuteCommand(cmdHire);
                        // The output parameter is read only after a successful execution. A failed
                        // execution leaves paraTagStatus empty.
                        if (ret)
                        {
                            paraTagStatus = AppShared.SafeString(v_TagStatus.Value);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: InsertRouteTag: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return ret;
        }

        /// <summary>
        /// Sends every PNR number in one NVarChar value, together with the phone hour and minute.
        /// It uses the same retry pattern as FetchStopBookingData, driven by the isLoop flag that
        /// ExecuteCommand sets.
        /// </summary>
        public static bool UpdateJMPhoneTimeV2(int cm_CompanyID, string jm_PNRNO_CSV, int jm_PhoneHour, int jm_PhoneMin)
        {
            // Stays false if the connection never opens or an exception is thrown before
            // ExecuteCommand returns, as in MakeConfirmToOpen.
            var ret = false;
            // ret holds the result of the last attempt made. For example, if attempts 1 and 2 ask
            // for a retry and attempt 3 does not, there are two 10-second sleeps and the method
            // returns attempt 3's result.
            for (int i = 1; i <= 5; i++)
            {
                
                var cnnHire = new SqlConnection();
                // Cleared on each attempt, so an exception or an unopened connection stops the
                // loop instead of retrying.
                var isLoop = false;
                try
                {
                    cnnHire = GetConnection();
                    if (cnnHire.State == ConnectionState.Open )
                    {
                        using (var cmdHire = new SqlCommand("ITS_Pr_UpdateJMPhoneTimeV2", cnnHire))
                        {
                           AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                            AddInParameter(cmdHire, "jm_PNRNO_CSV", SqlDbType.NVarChar, jm_PNRNO_CSV);
                            AddInParameter(cmdHire, "jm_PhoneHour", SqlDbType.Int, jm_PhoneHour);
                            AddInParameter(cmdHire, "jm_PhoneMin", SqlDbType.Int, jm_PhoneMin);
                            ret = ExecuteCommand(cmdHire, out isLoop);
                            if (!isLoop) break;
                            // No sleep follows the fifth attempt, because the loop ends there
                            // whatever the flag says.
                            if (i <= 4) System.Threading.Thread.Sleep(10000);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("BUS DB:UpdateJMPhoneTimeV2: " + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(cnnHire);
                    cnnHire = null;
                    GC.Collect();
                }
                // When a retry is wanted, the loop continues with a new connection, because the
                // finally block has already closed this one.
                if (isLoop) continue;
                break;
            }
            return ret;
        }

        /// <summary>
        /// Makes one attempt only, with no retry loop. The start time and city time are sent as
        /// NVarChar text next to the integer route, time and arrangement keys. On failure it
        /// returns the new empty DataTable.
        /// </summary>
        public static DataTable FetchBookingDataForArrangement(int cm_CompanyID, int jm_JourneyFrom,int jm_JourneyTo, string jm_JourneyStartDate,string jm_JourneyStartTime , string jm_JourneyCityTime, int rm_RouteID, int rt_Time, int bam_ArrangementID, int PSI_IsSameDay)
        {
            var dt = new DataTable();
            var cnnHire = new SqlConnection();
            try
            {
                cnnHire = GetConnection();
                if (cnnHire.State == ConnectionState.Open)
                {
                    using (var cmdHire = new SqlCommand("ITS_Pr_FetchBookingDataForArrangement", cnnHire))
                     {
                        AddInParameter(cmdHire, "CM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmdHire, "JM_JourneyFrom", SqlDbType.Int, jm_JourneyFrom);
                        AddInParameter(cmdHire, "JM_JourneyTo", SqlDbType.Int, jm_JourneyTo);
                       AddInParameter(cmdHire, "JM_JourneyStartDate", SqlDbType.NVarChar, jm_JourneyStartDate);
                        AddInParameter(cmdHire, "JM_JourneyStartTime", SqlDbType.NVarChar, jm_JourneyStartTime);
                        AddInParameter(cmdHire, "JM_JourneyCityTime", SqlDbType.NVarChar, jm_JourneyCityTime);
                       AddInParameter(cmdHire, "RM_RouteID", SqlDbType.Int, rm_RouteID);
                       AddInParameter(cmdHire, "RT_Time", SqlDbType.Int, rt_Time);
                       AddInParameter(cmdHire, "BAM_ArrangementID", SqlDbType.Int, bam_ArrangementID);
                        AddInParameter(cmdHire, "PSI_IsSameDay", SqlDbType.Int, PSI_IsSameDay);
                        // The table is assigned only when the procedure runs. An unopened
                        // connection or an exception leaves the empty table created at the start.
                        dt = GetDataTable(cmdHire);
                    }

                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BUS DB: FetchBookingDataForArrangement: " + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(cnnHire);
                cnnHire = null;
                GC.Collect();
            }
            return dt;
        }
    }
}
