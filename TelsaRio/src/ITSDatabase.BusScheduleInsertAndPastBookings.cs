/*
 * Runs stored procedures for saving a bus schedule, reading a day's bus schedule, looking up
 * discount schemes for a booking, listing past bookings by phone number, and reading a booking's
 * log. Each method opens a connection through GetConnection, binds parameters with AddInParameter,
 * fills the result through GetDataTable or GetDataSet, and logs any caught error through
 * AppShared.SetErrorLog rather than rethrowing. The finally block of every method closes and
 * disposes the connection and calls GC.Collect. InsertBusScduleData and FetchBookingLog_V2 retry
 * once when GetDataSet reports a transient failure.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Sends every field of the schedule object to ins_GL_BusDetails and returns whatever data
        /// set the procedure yields; on a caught error or an unopened connection it returns an
        /// empty DataSet.
        /// </summary>
        public static DataSet InsertBusScduleData(Class.Properties.InsertBusSchedule OBJECTS)
        {
            DataSet dataSet = new DataSet();

            // Retry counter: starting at 5, the first transient result passes the num <= 5 test
            // and raises it to 6, so the second pass fails the test and the loop ends, giving at
            // most two attempts.
            int num = 5;
            while (true)
            {
                // This starting value is always overwritten by the out argument of GetDataSet
                // before it is tested.
                bool isTransient = (5 > 0);
                // A placeholder connection, so the finally block has a non-null object to close
                // even if GetConnection throws.
                SqlConnection conn = new SqlConnection();
                try
                {
                    conn = GetConnection();
                    // If the connection is not open, nothing runs and the loop breaks, returning
                    // the empty data set.
                    if (conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand command = new SqlCommand("ins_GL_BusDetails", conn))
                        {
                            AddInParameter(command, "CUM_BranchID", SqlDbType.VarChar, OBJECTS.BranchID);
                            AddInParameter(command, "CUM_CompanyID", SqlDbType.Int, OBJECTS.CompanyID);
                            AddInParameter(command, "CM_FromCityID", SqlDbType.Int, OBJECTS.FromCityID);
                            AddInParameter(command, "CM_ToCityID", SqlDbType.Int, OBJECTS.ToCityID);
                            AddInParameter(command, "RT_RouteTimeID", SqlDbType.Int, OBJECTS.TimeID);
                            AddInParameter(command, "RM_RouteID", SqlDbType.Int, OBJECTS.RouteID);
                            AddInParameter(command, "BUSM_CarrierCode", SqlDbType.NVarChar, OBJECTS.BusID);
                            AddInParameter(command, "BUSS_Driver1", SqlDbType.NVarChar, OBJECTS.DriverName1);
                            AddInParameter(command, "BUSS_Driver2", SqlDbType.NVarChar, OBJECTS.DriverName2);
                            AddInParameter(command, "BUSS_DM_PhoneNo", SqlDbType.VarChar, OBJECTS.DM_PhoneNo);
                            AddInParameter(command, "BUSS_PickupManID", SqlDbType.Int, OBJECTS.PickupManID);
                            AddInParameter(command, "BUSS_PM_PhoneNo", SqlDbType.VarChar, OBJECTS.PM_PhoneNo);
                            AddInParameter(command, "BUSS_BranchUserID", SqlDbType.Int, OBJECTS.BranchUserID);
                            AddInParameter(command, "BUSS_ScheduleDate", SqlDbType.DateTime, OBJECTS.ScheduleDate);
                            AddInParameter(command, "BUSS_Conductor", SqlDbType.NVarChar, OBJECTS.Conductor);
                            AddInParameter(command, "CM_SubCityID", SqlDbType.Int, OBJECTS.SubCityID);
                            AddInParameter(command, "BUSS_VerifyCall", SqlDbType.VarChar, OBJECTS.VerifyCall);
                            AddInParameter(command, "PSI_IsSameDay", SqlDbType.Int, OBJECTS.PSI_IsSameDay);

                            dataSet = GetDataSet(command, out isTransient);
                            // Trace: first call reports transient with num 5, so num becomes 6 and
                            // the loop retries; a second transient report finds num 6 and keeps
                            // that second result.
                            if ((isTransient == true && num <= 5))
                            {
                                num = num + 1;
                                // Continuing from inside the try still runs the finally block, so
                                // each retry gets a fresh connection.
                                continue;
                            }

                        }
                    }
                }
                catch (Exception ex)
                {
                    // Any exception is logged and the loop breaks, returning whatever dataSet held
                    // at that point.
                    AppShared.SetErrorLog("InsertBusScduleData" + ex.ToString());
                }
                finally
                {
                    // Runs on every pass, including retries, before the next connection is opened.
                    CloseAndDisposeConnection(conn);
                    conn = null;
                    GC.Collect();
                }
                break;
            }
            return dataSet;
        }

        /// <summary>
        /// Reads the bus schedule for one bill date, scoped to the session's company; returns an
        /// empty table on error or an unopened connection.
        /// </summary>
        public static DataTable SelectIfuelBusScheduleDetail(DateTime BillDate)
        {
            DataTable dataTable = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("sp_GL_BusSchedule", conn))
                    {
                        AddInParameter(command, "CM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        // The date goes as a yyyy-MM-dd string, so any time-of-day part of
                        // BillDate is dropped.
                        AddInParameter(command, "BillDate", SqlDbType.VarChar, BillDate.ToString("yyyy-MM-dd"));
                        dataTable = GetDataTable(command);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SelectBusScheduleDetail" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return dataTable;
        }

        /// <summary>
        /// Asks sp_IS_GetDiscountSchemes which discounts apply to a booking described by paraSAVE
        /// plus a coupon code and scheme id, returning the table and the procedure's vMessage text.
        /// </summary>
        public static DataTable FetchDiscountScheme(TelsaRio.Class.Properties.PROP_SaveTicket paraSAVE, string CouponCode, int DS_ID, out string paraMessage)
        {
            DataTable dataTable = new DataTable();
            SqlConnection conn = new SqlConnection();
            // Assigned before the try so the out parameter has a value on every path, including
            // when an exception is caught.
            paraMessage = "";
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("sp_IS_GetDiscountSchemes", conn))
                    {
                        AddInParameter(command, "JM_JourneyStartDate", paraSAVE.JM_JourneyStartDate);
                        AddInParameter(command, "CM_CompanyID", paraSAVE.CM_CompanyID);
                        AddInParameter(command, "CM_CompanyID_BookBy", paraSAVE.CM_CompanyID_BookBy);
                        AddInParameter(command, "RM_RouteID", paraSAVE.RM_RouteID);
                        AddInParameter(command, "RT_RouteTimeID", paraSAVE.RT_RouteTimeID);
                        AddInParameter(command, "RTM_FromCityID", paraSAVE.RTM_FromCityID);
                        AddInParameter(command, "RTM_ToCityID", paraSAVE.RTM_ToCityID);
                        AddInParameter(command, "PM_PickupID", paraSAVE.PM_PickupID);
                        AddInParameter(command, "DM_DropID", paraSAVE.DM_DropID);
                        // The booking type is cast to int before binding.
                        AddInParameter(command, "BTM_BookingTypeID", (int)paraSAVE.BTM_BookingTypeID);
                        // Branch and branch user come from AppShared, not from the booking object.
                        AddInParameter(command, "CUM_BranchID", AppShared.Branch_Id);
                        AddInParameter(command, "BUM_BranchUserID", AppShared.Branch_User_Id);
                        AddInParameter(command, "AM_AgentID", paraSAVE.AM_AgentID);
                        AddInParameter(command, "CUM_IsBranchPrepaid", paraSAVE.IsBranchPrepaid);
                        // Cancellation flag, tollgate sync fields and phone agent are always sent
                        // as fixed values.
                        AddInParameter(command, "JM_ISNASCANCELLED", 0);
                        AddInParameter(command, "CAM_IsOnline", paraSAVE.CAM_IsOnline);
                        AddInParameter(command, "JM_PayableAmount", paraSAVE.JM_PayableAmount);
                        AddInParameter(command, "JM_TotalPassengers", paraSAVE.JM_TotalPassengers);
                        AddInParameter(command, "MainArragementID", paraSAVE.MainArragementID);
                        AddInParameter(command, "PSI_IsSameDay", paraSAVE.PSI_IsSameDay);
                        AddInParameter(command, "CouponCode", CouponCode);
                        // Single quotes in name and phone become backticks; a null name or phone
                        // throws here and the method returns an empty table with an empty message.
                        AddInParameter(command, "JM_PassengerName", paraSAVE.JM_PassengerName.Replace('\'', '`'));
                        AddInParameter(command, "JM_PHONE1", paraSAVE.JM_Phone1.Replace('\'', '`'));
                        AddInParameter(command, "JM_EmailID", paraSAVE.JM_EmailID);
                        AddInParameter(command, "Parameters", paraSAVE.Parameters);
                        AddInParameter(command, "MultiBook", paraSAVE.MultiBook);
                        AddInParameter(command, "JM_IsSync_Tollgate", 0);
                        AddInParameter(command, "JM_SyncCount_Tollgate", 0);
                        AddInParameter(command, "JM_PhoneAgent", "");
                        AddInParameter(command, "DS_ID", DS_ID);
                        // JM_VINO is registered as an output but its value is never read.
                        SqlParameter msResult = AddOutParameter(command, "JM_VINO", SqlDbType.Int, 4);
                        SqlParameter msgParam = AddOutParameter(command, "vMessage", SqlDbType.VarChar, 800);
                        dataTable = GetDataTable(command);
                        // Output values are read only after GetDataTable has executed the command;
                        // SafeString turns the raw value into the returned message.
                        paraMessage = AppShared.SafeString(msgParam.Value);

                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SaveBookingDetail_Web" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return dataTable;
        }

        /// <summary>
        /// Lists past bookings for a phone number within a company, with ReportMode passed through
        /// to sp_GL_GetPastBooking unchanged.
        /// </summary>
        public static DataTable FetchPastBookingData(int paraCM_CompanyID, string jm_PHONE1, int ParaReportMode)
        {
            DataTable dataTable = new DataTable();
            SqlConnection conn = new SqlConnection();
            try
            {
                conn = GetConnection();
                if (conn.State == ConnectionState.Open)
                {
                    using (SqlCommand command = new SqlCommand("sp_GL_GetPastBooking", conn))
                    {
                        // The phone number is bound as SqlDbType.Char.
                        AddInParameter(command, "JM_PHONE1", SqlDbType.Char, jm_PHONE1);
                        AddInParameter(command, "CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(command, "ReportMode", SqlDbType.Int, ParaReportMode);

                        dataTable = GetDataTable(command);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FetchPastBookingData" + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(conn);
                conn = null;
                GC.Collect();
            }
            return dataTable;
        }
        /// <summary>
        /// Fetches the log for one booking number, scoped to the current branch user and session
        /// company, with the same single retry as InsertBusScduleData.
        /// </summary>
        public static DataSet FetchBookingLog_V2(int JM_PNRNO)
        {
            DataSet dataSet = new DataSet();
            int num = 5;
            while (true)
            {
                bool isTransient = (5 > 0);
                SqlConnection sqlConnection = new SqlConnection();
                try
                {
                    sqlConnection = GetConnection();
                    if (sqlConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand sqlCommand = new SqlCommand("sp_IS_GetBookingLog_V2", sqlConnection))
                        {
                            AddInParameter(sqlCommand, "JM_VINO", SqlDbType.Int, JM_PNRNO);
                            AddInParameter(sqlCommand, "BUM_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(sqlCommand, "CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                            dataSet = GetDataSet(sqlCommand, out isTransient);
                            // Same trace as above: num goes from 5 to 6 on the first transient
                            // result, so only one retry happens.
                            if (isTransient && num <= 5)
                            {
                                num = num + 1;
                                continue;
                            }
                        }
                    }
                }
                catch (SqlException ex)
                {
                    // Only SqlException is caught here; other exceptions still run the finally
                    // block but propagate to the caller.
                    AppShared.SetErrorLog("FetchBookingLog" + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(sqlConnection);
                    sqlConnection = null;
                    GC.Collect();
                }
                break;
            }
            return dataSet;


        }

    }
}
