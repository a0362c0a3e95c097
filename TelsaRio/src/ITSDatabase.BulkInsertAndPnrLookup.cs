/*
 * Static data-access helpers on the partial ITSDatabase class that run stored procedures for
 * table-valued bulk uploads, payment notes, pickup updates and booking lookups by route, chart,
 * user, collection or PNR. Each method gets its own connection from GetConnection and builds a
 * command only when that connection reports Open. It then releases the connection in a finally
 * block or a using block, so no connection is shared between calls. Exceptions raised inside the
 * try blocks are logged through AppShared.SetErrorLog rather than rethrown, so callers see only
 * false, an empty string or an empty or default DataTable. Three methods retry when a helper
 * reports Error, opening a fresh connection on every pass.
 */
#pragma warning disable CS0108
#pragma warning disable IDE1006
#pragma warning disable CA1416
using System;
using System.Resources;
using System.Data.SqlClient;
using System.Data;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        public static bool BulkInsertData(System.Data.DataTable dataTable, string UserDefinedTableType, string SP, int Type, int CM_CompanyID_BookBy)
        {
            bool IsSuccess = false;
            // Starting from an unconnected instance means the finally block still has a non-null
            // object to pass to CloseAndDisposeConnection if GetConnection throws.
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {

                _SqlConnection = GetConnection();

                if (_SqlConnection.State == ConnectionState.Open)
                {
                    // The command comes from the connection itself, and the using block disposes
                    // it before the finally block closes that connection.
                    using (var comm = _SqlConnection.CreateCommand())
                    {
                        comm.CommandText = SP;
                        comm.CommandType = CommandType.StoredProcedure;

                        // Only the parameter name differs between the two branches. The stored
                        // procedure must declare whichever name matches the Type it is called
                        // with.
                        if (Type == 1)
                        {
                            var p = comm.Parameters.AddWithValue("@dtBulkUpload", dataTable);
                            p.SqlDbType = SqlDbType.Structured;
                            p.TypeName = UserDefinedTableType;
                        }
                        else
                        {
                            var p = comm.Parameters.AddWithValue("@dtOnlineBulkUpload", dataTable);
                            p.SqlDbType = SqlDbType.Structured;
                            p.TypeName = UserDefinedTableType;
                        }

                        comm.Parameters.AddWithValue("@BulAvailabilityUpdateType", Type);
                        comm.Parameters.AddWithValue("@CM_CompanyID_BookBy", CM_CompanyID_BookBy);
                        // The timeout is in seconds. It is raised so that large uploads are not
                        // cut off at the provider's default timeout.
                        comm.CommandTimeout = 260;
                        // The affected-row count is not inspected. Success means only that no
                        // exception was thrown.
                        int rsult = comm.ExecuteNonQuery();
                        IsSuccess = true;
                    }

                }

            }
            catch (Exception EX)
            {
                AppShared.SetErrorLog("Error while BulkInsertData InDatabase --> " + EX.ToString());
            }
            finally
            {
                // This runs on success, failure and the closed-connection path alike, so the
                // connection is released on every path through the try block.
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                GC.Collect();
            }
            return IsSuccess;
        }

        /// <summary>
        /// Records a payment note for the given company, branch and user. The amount, reference and
        /// remarks are sent as NVarChar strings without conversion. The IP address and registration
        /// ID come from AppShared rather than from the caller. The result is whatever
        /// ExecuteCommand reports, or false if the connection is not open or an exception is
        /// caught.
        /// </summary>
        public static bool AddPaymentNote(int CM_CompanyID, int BM_BranchID, int UM_UserID, string ParaAmount, string paraRefNumber, string paraRemarks)
        {
            bool IsSuccess = false;
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {

                _SqlConnection = GetConnection();

                if (_SqlConnection.State == ConnectionState.Open)
                {
                    // With the using declaration, the command is disposed at the end of the
                    // enclosing if block, before the finally block closes the connection.
                    using var comm = new SqlCommand("SP_InsertIntoAddPaymentNote", _SqlConnection);
                    AddInParameter(comm, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                    AddInParameter(comm, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                    AddInParameter(comm, "@UM_UserID", SqlDbType.Int, UM_UserID);
                    AddInParameter(comm, "@ParaAmount", SqlDbType.NVarChar, ParaAmount);
                    AddInParameter(comm, "@ParaRefNumber", SqlDbType.NVarChar, paraRefNumber);
                    AddInParameter(comm, "@ParaRemarks", SqlDbType.NVarChar, paraRemarks);
                    AddInParameter(comm, "@IPAddress", SqlDbType.NVarChar, AppShared.LiveIP);
                    AddInParameter(comm, "@RegistrationID", SqlDbType.NVarChar, AppShared.RegistrationID);
                    IsSuccess = ExecuteCommand(comm);
                }

            }
            catch (Exception EX)
            {
                AppShared.SetErrorLog("Error while AddPaymentNote InDatabase --> " + EX.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                GC.Collect();
            }
            return IsSuccess;
        }

        /// <summary>
        /// Loads booking data for a company and journey date, scoped to the current user counter's
        /// branch from AppShared. Only the first table of the returned DataSet is used, and it is
        /// copied.
        /// </summary>
        public static DataTable FetchBookingAllData_Routelist(Class.Properties.dbParameters OBJECTS)
        {
            // RetryCount is checked with <= 3 after each failure. Tracing 0→1→2→3→4 gives four
            // retries, so there are five attempts at most before the last result is accepted.
            var RetryCount = 0;
            DataTable dtFetchBookingAllData;
            while (true)
            {
                // A fresh table, DataSet and connection are created on every pass, so nothing from
                // a failed attempt carries into the next one.
                dtFetchBookingAllData = new System.Data.DataTable();
                DataSet DS = new DataSet();
                SqlConnection _SqlConnection = new SqlConnection();
                bool Error = false;
                try
                {
                    _SqlConnection = GetConnection();
                    if (_SqlConnection.State == ConnectionState.Open)
                    {
                        using var comm = new SqlCommand("SP_SelectBookingAllData", _SqlConnection);
                        AddInParameter(comm, "@CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(comm, "@JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(comm, "@BM_BranchID_UserCounter", AppShared.Branch_User_Id);
                        DS = GetDataSet(comm, out Error);
                    }
                    // This check sits outside the Open test. A closed connection leaves Error
                    // false and DS empty, so that path returns an empty table instead of retrying.
                    if (Error == true && RetryCount <= 3)
                    {
                        RetryCount += 1;
                        // The continue still runs the finally block, so each failed attempt's
                        // connection is closed before the loop opens a new one.
                        continue;
                    }
                    else
                    {
                        // Once retries are used up, the else branch runs even with Error set. The
                        // table is copied only if the DataSet actually holds one.
                        if (DS.Tables.Count > 0)
                        {
                            dtFetchBookingAllData = DS.Tables[0].Copy();
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("Error while FetchBookingAllData_Routelist --> " + EX.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(_SqlConnection);
                    _SqlConnection = null;
                    GC.Collect();
                }
                // Reached after a success, after the last allowed failure, or after a caught
                // exception. A thrown exception is logged once and is never retried.
                break;
            }
            return dtFetchBookingAllData;
        }

        /// <summary>
        /// Sends comma-separated seat numbers and pickup IDs for one PNR to SP_UpdatePickupDetails.
        /// The return value comes from the last ExecuteCommand call. After four failed retries,
        /// that is the failing attempt's result.
        /// </summary>
        public static bool UpdatePickupDetails(int pnrNo, string seatNoCsv, string pickupIdCsv)
        {
            bool IsSuccess = false;
            var retryCount = 0;
            while (true)
            {
                SqlConnection _SqlConnection = new SqlConnection();
                bool Error = false;
                try
                {
                    _SqlConnection = GetConnection();
                    if (_SqlConnection.State == ConnectionState.Open)
                    {
                        using var comm = new SqlCommand("SP_UpdatePickupDetails", _SqlConnection);
                        AddInParameter(comm, "@JM_PNRNO", SqlDbType.Int, pnrNo);
                        AddInParameter(comm, "@SeatNoCsv", SqlDbType.NVarChar, seatNoCsv);
                        AddInParameter(comm, "@PickupIdCsv", SqlDbType.NVarChar, pickupIdCsv);
                        IsSuccess = ExecuteCommand(comm, out Error);

                        // This check lives inside the Open test, so a closed connection skips
                        // retrying and returns false.
                        if (Error == true && retryCount <= 3)
                        {
                            retryCount += 1;
                            continue;
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("Error while UpdatePickupDetails --> " + EX.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(_SqlConnection);
                    _SqlConnection = null;
                    GC.Collect();
                }
                break;
            }
            return IsSuccess;
        }

        public static string BulkInsertWithMessage(DataTable dataTable, string userDefinedTableType, string storedProcedure, int type)
        {
            string returnMessage = "";
            // GetConnection is called outside the try block. An exception while obtaining the
            // connection therefore reaches the caller, while later failures are logged.
            using (SqlConnection _SqlConnection = GetConnection())
            {
                if (_SqlConnection.State == ConnectionState.Open)
                {
                    try
                    {
                        using (var comm = new SqlCommand(storedProcedure, _SqlConnection))
                        {
                            comm.CommandType = CommandType.StoredProcedure;
                            comm.CommandTimeout = 260;

                            var p = comm.Parameters.AddWithValue("@dtBulkUpload", dataTable);
                            p.SqlDbType = SqlDbType.Structured;
                            p.TypeName = userDefinedTableType;

                            comm.Parameters.AddWithValue("@BulAvailabilityUpdateType", type);

                            // The output is capped at 2000 characters, and longer text from the
                            // procedure is truncated to that size.
                            SqlParameter returnParam = new SqlParameter("@ReturnValue", SqlDbType.NVarChar, 2000)
                            {
                                Direction = ParameterDirection.Output
                            };
                            comm.Parameters.Add(returnParam);

                            int rowsAffected = comm.ExecuteNonQuery();
                            // The output value is read only after ExecuteNonQuery has completed,
                            // which is when SqlClient fills output parameters.
                            returnMessage = returnParam.Value.ToString();
                        }
                    }
                    catch (SqlException sqlEx)
                    {
                        AppShared.SetErrorLog("Error while BulkInsertWithMessage --> " + sqlEx.ToString());
                    }
                    catch (Exception ex)
                    {
                        AppShared.SetErrorLog("Error while BulkInsertWithMessage --> " + ex.ToString());
                    }
                }
            }
            return returnMessage;
        }

        /// <summary>
        /// Loads the print-chart rows for one route schedule, filtered by company, booking company,
        /// from/to points, date, time, route, route time, seat arrangement and the same-day flag.
        /// It uses the same retry limit as the other lookups, four retries after a reported error.
        /// </summary>
        public static DataTable FetchBookingDataForPRINTChart(Class.Properties.dbParameters OBJECTS)
        {
            var RetryCount = 0;
            DataTable dtFetchBookingData;
            while (true)
            {
                dtFetchBookingData = new System.Data.DataTable();
                SqlConnection _SqlConnection = new SqlConnection();
                bool Error = false;
                try
                {
                    _SqlConnection = GetConnection();
                    if (_SqlConnection.State == ConnectionState.Open)
                    {
                        using var comm = new SqlCommand("SP_FetchBookingDataForPRINTChart", _SqlConnection);
                        AddInParameter(comm, "@CM_CompanyID", OBJECTS.CM_CompanyID);
                        AddInParameter(comm, "@CM_CompanyID_BookBy", OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(comm, "@JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                        AddInParameter(comm, "@JM_JourneyTo", OBJECTS.JM_JourneyTo);
                        AddInParameter(comm, "@JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                        AddInParameter(comm, "@JM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                        AddInParameter(comm, "@RM_RouteID", OBJECTS.RM_RouteID);
                        AddInParameter(comm, "@RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                        AddInParameter(comm, "@BAM_ArrangementID", OBJECTS.BAM_ArrangementID);
                        AddInParameter(comm, "@PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                        // If every attempt fails, the table returned by the last GetDataTable call
                        // is what the method returns.
                        dtFetchBookingData = GetDataTable(comm, out Error);

                        if (Error == true && RetryCount <= 3)
                        {
                            RetryCount += 1;
                            continue;
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("Error while FetchBookingDataForPRINTChart --> " + EX.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(_SqlConnection);
                    _SqlConnection = null;
                    GC.Collect();
                }
                break;
            }
            return dtFetchBookingData;
        }

        /// <summary>
        /// Returns the last-booking rows for a company and user. On a closed connection or a caught
        /// exception, it returns the empty table created at the start.
        /// </summary>
        public static DataTable FetchLastBookingData(int paraCM_CompanyID, int um_UserID)
        {
            DataTable dtFetchLastBookingData = new System.Data.DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {
                    using var comm = new SqlCommand("SP_SelectLastBookingData", _SqlConnection);
                    AddInParameter(comm, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                    AddInParameter(comm, "@UM_UserID", SqlDbType.Int, um_UserID);
                    dtFetchLastBookingData = GetDataTable(comm);
                }
            }
            catch (Exception EX)
            {
                AppShared.SetErrorLog("Error while FetchLastBookingData --> " + EX.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                GC.Collect();
            }
            return dtFetchLastBookingData;
        }

        /// <summary>
        /// Returns the user's collection rows. It guarantees at least a CashCollection column
        /// whenever no columns came back.
        /// </summary>
        public static DataTable FetchCollection(int paraCM_CompanyID, int um_UserID)
        {
            DataTable dtFetchCollection = new System.Data.DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {
                    using var comm = new SqlCommand("SP_SelectCollection", _SqlConnection);
                    AddInParameter(comm, "@UM_UserID", SqlDbType.Int, um_UserID);
                    AddInParameter(comm, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dtFetchCollection = GetDataTable(comm);
                }
                // This check sits outside the Open test, so it also covers a closed connection.
                // Any result without columns becomes one row with CashCollection = 0, letting
                // callers read a total without checking for an empty table.
                if (dtFetchCollection.Columns.Count == 0)
                {
                    dtFetchCollection.Columns.Add("CashCollection", typeof(double));
                    DataRow newRow = dtFetchCollection.NewRow();
                    newRow["CashCollection"] = 0;
                    dtFetchCollection.Rows.Add(newRow);
                }
            }
            catch (Exception EX)
            {
                AppShared.SetErrorLog("Error while FetchCollection --> " + EX.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                GC.Collect();
            }
            return dtFetchCollection;
        }// FetchCollection
        public static DataTable FetchAllBookingDataByPNRNO(int paraJM_PNRNO, int paraCM_CompanyID,int paraJM_CompanyPNRNO, out string paraMessage)
        {
            DataTable dtFetchAllBookingDataByPNRNO = new System.Data.DataTable();
            SqlConnection _SqlConnection = new SqlConnection();
            // Assigning the out parameter first satisfies C#'s definite-assignment rule. It also
            // leaves the caller an empty message if the connection is closed or an exception
            // occurs.
            paraMessage = "";
            
            try
            {
                _SqlConnection = GetConnection();
                if (_SqlConnection.State == ConnectionState.Open)
                {
                    using var comm = new SqlCommand("SP_SelectAllBookingDataByPNRNO", _SqlConnection);
                    AddInParameter(comm, "@JM_PNRNO", SqlDbType.Int, paraJM_PNRNO);
                    AddInParameter(comm, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                    AddInParameter(comm, "@BM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                    AddInParameter(comm, "@BM_BranchID_UserCounter", SqlDbType.Int, AppShared.Branch_User_Id);
                    AddInParameter(comm, "@JM_CompanyPNRNO", SqlDbType.Int, paraJM_CompanyPNRNO);
                    var paraNewMessage = AddOutParameter(comm, "@ParaMessage", SqlDbType.VarChar, 2000);
                    dtFetchAllBookingDataByPNRNO = GetDataTable(comm);
                    // The output value is read after GetDataTable has run the command, because
                    // output parameters are only filled once execution completes. SafeString is
                    // applied to that value before it is returned.
                    paraMessage=AppShared.SafeString(paraNewMessage.Value);
                }
            }
            catch (Exception EX)
            {
                AppShared.SetErrorLog("Error while SelectAllBookingDataByPNRNO --> " + EX.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(_SqlConnection);
                _SqlConnection = null;
                GC.Collect();
            }
            return dtFetchAllBookingDataByPNRNO;
        }
    }



}
