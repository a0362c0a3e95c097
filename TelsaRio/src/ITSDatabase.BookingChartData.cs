/*
 * Loads booking-chart data for the static ITSDatabase class by running stored procedures and
 * returning the results as a DataTable or DataSet. Each method follows the same path. It gets a
 * fresh connection from GetConnection, then adds input parameters from the dbParameters object and
 * from the branch and user held in AppShared. It runs the command through GetDataSet or
 * GetDataTable and closes the connection in finally, with a retry loop bounded by Retry_DBCall.
 * Errors are logged through AppShared.SetErrorLog instead of being thrown, and
 * FetchCurrentRouteTimeFare also stores its results in the class-level fields
 * dtMagicboxAssignRoute and dtSeatWiseFare.
 */
using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;


namespace TelsaRio
{
    /// <summary>
    /// Description: Database 
    /// </summary>

    public static partial class ITSDatabase
    {

        /// <summary>
        /// 1-Fetch booking data (Source-Destination)
        /// </summary>        
        public static DataTable FetchBookingData(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dtData = new DataTable();
            // retryCount is set once, before the Retry label, so jumping back does not reset it.
            // With Retry_DBCall at 2 the procedure can run up to three times, and at 0 it runs
            // once.
            int retryCount = Retry_DBCall;

        // Everything below the label is rebuilt on each attempt: a new DataSet, a new connection
        // and a cleared success flag.
        Retry:
            DataSet dsData = new DataSet();
            SqlConnection cnnData = new SqlConnection();
            bool success = false;

            try
            {
                // GetConnection's result replaces the placeholder connection made above. If that
                // connection is not Open, the whole block is skipped, nothing is logged and the
                // empty dtData is returned.
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchData", cnnData))
                    {
                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        // Only this parameter is given an explicit SqlDbType; the others go
                        // through the overload that takes just the name and value.
                        AddInParameter(cmdGetData, "CM_CompanyID_BookBy", SqlDbType.NVarChar, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(cmdGetData, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmdGetData, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "JM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                        AddInParameter(cmdGetData, "RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(cmdGetData, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmdGetData, "BAM_ArrangementID", OBJECTS.BAM_ArrangementID);
                        // FetchBookingDataV2 sends this same procedure the caller's phone,
                        // auto-refresh flag and booking type. This call fixes them instead to an
                        // empty phone, 0 and the offline booking type.
                        AddInParameter(cmdGetData, "JM_Phone1", "");
                        AddInParameter(cmdGetData, "AutoRefresh", 0);
                        AddInParameter(cmdGetData, "BTM_BookingTypeID", (int)Class.Properties.Enums.BookingType.OfflineBooking);
                        // User and branch come from the AppShared values, not from OBJECTS.
                        AddInParameter(cmdGetData, "UM_UserID", AppShared.Branch_User_Id);
                        AddInParameter(cmdGetData, "BM_BranchID", AppShared.Branch_Id);
                        AddInParameter(cmdGetData, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        // GetDataSet reports through success, instead of throwing, a failure that
                        // another attempt may clear; only such a call takes the retry path.
                        dsData = GetDataSet(cmdGetData, out success);
                        // The goto leaves the using and try blocks, so the command is disposed and
                        // finally closes this connection and runs GC.Collect before the next
                        // attempt opens another. Once retryCount reaches 0, the result is kept
                        // whatever success says.
                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }

                        // Copy gives a table detached from dsData that holds only the first result
                        // set; any later result sets are dropped. With no result set, the empty
                        // table made at the start is returned.
                        if (dsData.Tables.Count > 0)
                            dtData = dsData.Tables[0].Copy();
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the method with a log entry, and dtData keeps whatever it
                // held, normally the empty table.
                AppShared.SetErrorLog("Error FetchBookingData-cnnData: " + ex.ToString());
            }
            finally
            {
                // Runs on every exit, including each goto back to Retry, so a connection is closed
                // once per attempt.
                CloseConnection(cnnData);
                cnnData = null;
                // Forces a full garbage collection after every attempt, not only once per call of
                // the method.
                GC.Collect();
            }

            return dtData;
        }

        public static DataTable FetchBookingAllDataOnDate(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dtData = new DataTable();
            int retryCount = Retry_DBCall;

        Retry:
            DataSet dsData = new DataSet();
            SqlConnection cnnData = new SqlConnection();
            bool success = false;
            try
            {
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    // Sends only the company, the journey date and the AppShared user, so the
                    // query is not narrowed to a source-destination pair, route or route time.
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchBookingDataOnDate_V1", cnnData))
                    {
                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "UM_UserID", AppShared.Branch_User_Id);
                        // Uses the same bounded retry as FetchBookingData, with one retryCount
                        // shared across all attempts.
                        dsData = GetDataSet(cmdGetData, out success);
                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }

                        if (dsData.Tables.Count > 0)
                            dtData = dsData.Tables[0].Copy();
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error FetchBookingAllDataOnDate-cnnData: " + ex.ToString());
            }
            finally
            {
                CloseConnection(cnnData);
                cnnData = null;
                GC.Collect();
            }

            return dtData;
        }

        /// <summary>
        /// Fetch booking data (Source-Destination)
        /// </summary>        
        public static DataSet FetchBookingDataV2(Class.Properties.dbParameters OBJECTS)
        {
            // Declared before the Retry label, so if a later attempt throws before GetDataSet
            // returns, the previous attempt's DataSet is what gets returned. The whole DataSet
            // goes back to the caller, not only its first table.
            DataSet dsData = new DataSet();
            int retryCount = Retry_DBCall;
        Retry:
            SqlConnection cnnData = new SqlConnection();

            bool success = false;
            try
            {
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchData", cnnData))
                    {

                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(cmdGetData, "CM_CompanyID_BookBy", SqlDbType.NVarChar, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(cmdGetData, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmdGetData, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "JM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                        AddInParameter(cmdGetData, "RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(cmdGetData, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmdGetData, "BAM_ArrangementID", OBJECTS.BAM_ArrangementID);
                        AddInParameter(cmdGetData, "JM_Phone1", OBJECTS.JM_Phone1);
                        AddInParameter(cmdGetData, "AutoRefresh", OBJECTS.AutoRefresh);
                        // Booking type, phone and auto-refresh come from the caller here, with the
                        // booking type cast to int for the parameter.
                        AddInParameter(cmdGetData, "BTM_BookingTypeID", (int)OBJECTS.BTM_BookingTypeID);
                        AddInParameter(cmdGetData, "BM_BranchID", AppShared.Branch_Id);
                        AddInParameter(cmdGetData, "UM_UserID", AppShared.Branch_User_Id);
                        AddInParameter(cmdGetData, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        dsData = GetDataSet(cmdGetData, out success);

                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error FetchBookingDataV2-dsData: " + ex.ToString());
            }
            finally
            {
                CloseConnection(cnnData);
                cnnData = null;
                GC.Collect();

            }

            return dsData;
        }

        public static DataTable FetchAllToolTipData(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dtData = new DataTable();
            int retryCount = Retry_DBCall;

        Retry:
            bool success = false;
            SqlConnection cnnData = new SqlConnection();
            // Cleared at the start of every attempt and again in catch; nothing in this method
            // sets it to true.
            AppShared.HasToolTip = false;

            try
            {
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchAllToolTipData", cnnData))
                    {
                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        // Unlike FetchBookingData, the book-by company is passed without an
                        // explicit SqlDbType, and the user comes from OBJECTS.UM_UserID instead of
                        // AppShared.
                        AddInParameter(cmdGetData, "CM_CompanyID_BookBy", OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(cmdGetData, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmdGetData, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmdGetData, "JM_JourneyCityTime", OBJECTS.JM_JourneyCityTime);
                        AddInParameter(cmdGetData, "RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(cmdGetData, "UM_UserID", OBJECTS.UM_UserID);
                        AddInParameter(cmdGetData, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        // GetDataTable returns a table directly, and each retry replaces dtData
                        // with the next attempt's table.
                        dtData = GetDataTable(cmdGetData, out success);

                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }

                        if (dtData.Rows.Count > 0)
                        {
                            // An empty RowFilter shows every row, so ToTable yields a new,
                            // unfiltered copy in the default view's order. A table with no rows is
                            // returned as it came.
                            dtData.DefaultView.RowFilter = "";
                            dtData = dtData.DefaultView.ToTable();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.HasToolTip = false;
                AppShared.SetErrorLog("FetchAllToolTipData: " + ex.ToString());
            }
            finally
            {
                CloseConnection(cnnData);
                cnnData = null;
                GC.Collect();
            }

            return dtData;
        }

        public static DataSet FetchCurrentRouteTimeFare(dbParameters OBJECTS)
        {
            // Declared before Retry, so the caller gets this DataSet back even though its tables
            // are also copied into the class fields below.
            DataSet dsData = new DataSet();
            int retryCount = Retry_DBCall;

        Retry:
            bool success = false;
            SqlConnection cnnData = new SqlConnection();
            try
            {
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchRouteTimeWiseSeatFare", cnnData))
                    {
                        AddInParameter(cmdGetData, "RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmdGetData, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(cmdGetData, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmdGetData, "IsHighlightSeat", OBJECTS.IsHighlightSeat);
                        AddInParameter(cmdGetData, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        dsData = GetDataSet(cmdGetData, out success);
                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }

                        // Reset once the retries are over, whether or not any result set came
                        // back.
                        AppShared.IS_ApplySeatRate = false;
                        // ToTable(true, selectColumns) keeps only these twelve columns and drops
                        // duplicate rows. For example, three rows that differ only in a column not
                        // listed here become one row of dtMagicboxAssignRoute. A name missing from
                        // the result set makes ToTable throw.
                        string[] selectColumns = new string[] { 
                        "BAM_ArrangementID", 
                        "BAM_IsFreeSitting",
                        "BAM_Multiples",
                        "BAM_Name",
                        "CM_CompanyID",
                        "BA_Length",
                        "BA_Width",
                        "BA_HorizontalSeatOption",
                        "BA_VerticalSeatOption",
                        "BA_SeatingCapacityOption",
                        "BA_NoOfRows",
                        "BA_NoOfColumns"
                        };

                        // Tables[0] is read only when a result set came back, otherwise
                        // dtMagicboxAssignRoute keeps whatever an earlier call stored; only
                        // SqlException is caught below, so any other exception leaves this method
                        // to the caller.
                        if (dsData.Tables.Count > 0)
                            dtMagicboxAssignRoute = dsData.Tables[0].DefaultView.ToTable(true, selectColumns);
                        // The second result set is copied only when present; with a single result
                        // set, dtSeatWiseFare keeps its earlier content. The copy is renamed
                        // tblSeatWiseFare whatever name the result set had.
                        if (dsData.Tables.Count >= 2)
                        {
                            dtSeatWiseFare = dsData.Tables[1].Copy();
                            dtSeatWiseFare.TableName = "tblSeatWiseFare";
                        }
                    }
                }
            }
            catch (SqlException sqlException)
            {
                // Logs the SQL error. dsData and the class fields are left in whatever state they
                // had reached.
                AppShared.SetErrorLog("Error FetchCurrentRouteTimeFare: " + sqlException.ToString());
            }
            finally
            {
                CloseConnection(cnnData);
                cnnData = null;
                GC.Collect();
            }

            return dsData;
        }

        public static DataTable FetchBusSchedule(Class.Properties.dbParameters OBJECTS)
        {
            DataTable dtData = new DataTable();
            int retryCount = Retry_DBCall;

        Retry:
            bool success = false;
            SqlConnection cnnData = new SqlConnection();
            try
            {
                cnnData = GetConnection();
                if (cnnData.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdGetData = new SqlCommand("ssp_SER_FetchRouteTime", cnnData))
                    {

                        AddInParameter(cmdGetData, "CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(cmdGetData, "RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(cmdGetData, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmdGetData, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmdGetData, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmdGetData, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        // The table from GetDataTable is returned as is, without copying. On a
                        // connection that is not open, or on an exception, the caller gets the
                        // empty table from the start or the table from the last completed attempt.
                        dtData = GetDataTable(cmdGetData, out success);
                        if (success && retryCount > 0)
                        {
                            retryCount += -1;
                            goto Retry;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error FetchBusSchedule: " + ex.ToString());
            }
            finally
            {
                CloseConnection(cnnData);
                cnnData = null;
                GC.Collect();
            }

            return dtData;
        }
    }
}
