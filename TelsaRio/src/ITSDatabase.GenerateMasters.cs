/*
 * Loads company master and lookup data from SQL Server through named commands, with one static
 * method per data set. Each method gets a connection from GetConnection and goes on only if it
 * reports Open, then adds integer parameters through AddInParameter and reads rows with
 * GetDataTable. It then renames the table and, in all but the log method, adds it to a new
 * DataSet. Failures are caught and written through AppShared.SetErrorLog instead of being thrown,
 * so callers get an empty result rather than an exception. The branch loaders also copy
 * auto-delete timing for AppShared.Branch_Id into SyteVel, and the pickup/drop loader replaces
 * AppShared.dtBusTypeMaster, so these calls change shared state as well as returning data.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns a DataSet whose only table, named Table1, holds the rows
        /// FillAllAgentAllByCompanyId yields for the company id. If the connection does not report
        /// Open or any step throws, the DataSet comes back with no tables, so a caller reading
        /// Tables["Table1"] gets null rather than an exception.
        /// </summary>
        public static DataSet GenerateAllAgentAllByCompanyId(int paraCM_CompanyID)
        {
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            // Starts as an unopened connection so the finally block has an object to pass to
            // CloseAndDisposeConnection even when GetConnection throws.
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                // Any state other than Open skips the query with no log entry, leaving the DataSet
                // empty.
                if (ConITSConnection.State == ConnectionState.Open)
                {
                    // The using block disposes the command as soon as GetDataTable returns, before
                    // the connection is closed in finally.
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillAllAgentAllByCompanyId", ConITSConnection))
                    {
                        // This method does not check the id, so zero or negative values reach the
                        // database unchanged.
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                // ToString includes the stack trace, and the method name is the prefix; nothing is
                // rethrown, so whatever the DataSet holds at that point is still returned.
                AppShared.SetErrorLog("GenerateAllAgentAllByCompanyId: " + ExceptionArg.ToString());
            }
            finally
            {
                // Runs on success and failure alike; if GetConnection threw, this receives the
                // unopened connection made at declaration.
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                // Forces a full garbage collection after each call, so every lookup pays that
                // cost.
                GC.Collect();
            }

            return ParaDataSet;
        }

        // GENERATE COMPANY MARQUEE
        public static DataSet GenerateCompanyMarquee(int paraCM_CompanyID, int paraBM_BranchID, int paraCM_CityID)
        {
            // Narrows FillCompanyMarquee by company, branch and city ids, passed as given with no
            // range checks; the result has the same Table1 shape and the same empty-on-failure
            // rule as the agent lookup.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillCompanyMarquee", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdITSCommand, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdITSCommand, "@CM_CityId", SqlDbType.Int, paraCM_CityID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateCompanyMarquee: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        // GENERATE ITS MARQUEE
        public static DataSet GenerateITSMarquee(int paraCM_CompanyID)
        {
            // Takes only the company id; otherwise it uses the same fetch, naming and cleanup as
            // the company marquee loader.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillITSMarquee", ConITSConnection))
                    {
                        cmdITSCommand.CommandType = CommandType.StoredProcedure;
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateITSMarquee: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        //Examine the Branch Master
        public static DataSet GenerateBranchMaster(int paraCM_CompanyID, int paraBM_BranchID, int paraBUM_BranchUserID)
        {
            // Loads branches for a company, branch and branch user, then caches auto-delete timing
            // for the current branch as a side effect of returning the data.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillBranchMaster", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdITSCommand, "@BUM_BranchUserId", SqlDbType.Int, paraBUM_BranchUserID);
                        AddInParameter(cmdITSCommand, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    // The table goes into the DataSet before filtering, so the returned table is
                    // the full set even though ParaDataTable is reassigned below.
                    ParaDataSet.Tables.Add(ParaDataTable);
                    
                    //Filter the branches by the current Branch Id and make the variables equal to the found row
                    if (ParaDataTable.Rows.Count > 0)
                    {
                        // Sets the cached auto-delete timing from the row for AppShared.Branch_Id,
                        // not from paraBM_BranchID. The filter runs on the DefaultView of the
                        // table already added to the returned DataSet and is cleared again once the
                        // row is copied out, so callers see every row.
                        ParaDataTable.DefaultView.RowFilter = "BM_BranchId=" + AppShared.Branch_Id;
                        // ToTable copies only the rows passing the filter into a new table, so
                        // ParaDataTable now points at that copy. For example, with rows for
                        // branches 3, 5 and 7 and Branch_Id 5, the copy holds only the branch 5
                        // row.
                        ParaDataTable = ParaDataTable.DefaultView.ToTable();
                        ParaDataSet.Tables["Table1"].DefaultView.RowFilter = string.Empty;
                        // When Branch_Id matches no row, the SyteVel values keep whatever an
                        // earlier call set.
                        if (ParaDataTable.Rows.Count > 0)
                        {
                            // Only the first matching row is read; any later rows with the same
                            // branch id are ignored.
                            SyteVel.BM_AutoDeletePHHour = AppShared.ConvertToInt32(ParaDataTable.Rows[0]["BM_AutoDeletePHHour"]);
                            SyteVel.BM_AutoDeletePHMins = AppShared.ConvertToInt32(ParaDataTable.Rows[0]["BM_AutoDeletePHMins"]);
                        }
                    }
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateBranchMaster: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        //Examine the Branch Master
        public static DataSet GenerateBranchMaster(int paraCM_CompanyID)
        {
            // Company-wide overload calling FillBranchMaster_All. It applies the same Branch_Id
            // filter and SyteVel update as the overload above, so calling either one refreshes the
            // cached auto-delete timing.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillBranchMaster_All", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);

                    // FILTER BRANCHES BY THE CURRENT BRANCH ID
                    // IF FOUND MAKE THE VARIABLES EQUAL TO THE FOUND ROW
                    if (ParaDataTable.Rows.Count > 0)
                    {
                        ParaDataTable.DefaultView.RowFilter = "BM_BranchId=" + AppShared.Branch_Id;
                        ParaDataTable = ParaDataTable.DefaultView.ToTable();
                        // The filter lives on the table's DefaultView, so it is cleared before
                        // return and the DataSet's table stays unfiltered for callers; the
                        // filtered copy exists only in ParaDataTable.
                        ParaDataSet.Tables["Table1"].DefaultView.RowFilter = string.Empty;
                        if (ParaDataTable.Rows.Count > 0)
                        {
                            SyteVel.BM_AutoDeletePHHour = AppShared.ConvertToInt32(ParaDataTable.Rows[0]["BM_AutoDeletePHHour"]);
                            SyteVel.BM_AutoDeletePHMins = AppShared.ConvertToInt32(ParaDataTable.Rows[0]["BM_AutoDeletePHMins"]);
                        }
                    }
                }
            }
            catch (Exception ExceptionArg)
            {
                // Logs under the same label as the other overload, so log entries do not show
                // which overload failed.
                AppShared.SetErrorLog("GenerateBranchMaster: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        //Examine the Guest Type
        public static DataSet GenerateGuestType(int paraCM_CompanyID)
        {
            // A company-only lookup that follows the agent loader's pattern: Table1, one table,
            // and empty on failure.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillGuestType", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateGuestType: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        //Examine the Bus Arrangement
        // GENERATE BUS ARRANGEMENT
        public static DataSet GenerateBusArrangement(int paraCM_CompanyID)
        {
            // A company-only lookup with the same fetch, naming and cleanup as the guest type
            // loader.
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open) {

                    using (SqlCommand cmdITSCommand = new SqlCommand("FillBusArrangement", ConITSConnection)) {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg) {
                AppShared.SetErrorLog("GenerateBusArrangement: " + ExceptionArg.ToString());
            }
            finally {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

 
        /// <summary>
        /// Loads pickup and drop rows for the company and branch, and also sends
        /// AppShared.Branch_User_Id rather than a parameter, so results depend on that shared value
        /// at call time. Before returning, it rebuilds AppShared.dtBusTypeMaster from the same
        /// rows.
        /// </summary>
        public static DataSet GenerateRouteTimePickupDrop(int paraCM_CompanyID, int paraBM_BranchID)
        {
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillRouteTimePickupDrop", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdITSCommand, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        AddInParameter(cmdITSCommand, "@BUM_Branch_User_Id", SqlDbType.Int, AppShared.Branch_User_Id);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";

                    Console.WriteLine("DataBase.cs, line:433," + DateTime.UtcNow.ToString("HH:mm:ss.fffffff"));

                    //Remove duplicate rows and it is only for getting Bustype names 
                    string[] columns = { "BT_BusTypeId", "RTPD_RouteTimePickupDropId", "RTPD_VehicleTypeId" };
                    // With the distinct flag, rows that agree on all three listed columns collapse
                    // to one, and only those columns are kept. For example, two rows with
                    // BT_BusTypeId 2, RTPD id 10 and vehicle type 2 become one row. The field is
                    // replaced, not merged, on every call.
                    AppShared.dtBusTypeMaster = ParaDataTable.DefaultView.ToTable("BustypeView", true, columns);

                    //THIS IS ONLY FOR GETTING BUSTYPE IN RESERVATION FORM ONLOAD FUNCTION
                    // A pickup/drop row is kept when its vehicle type is its trip's bus type.
                    AppShared.dtBusTypeMaster.DefaultView.RowFilter = "RTPD_VehicleTypeId=BT_BusTypeId";
                    // ToTable turns the filter into a real table, so dtBusTypeMaster holds only
                    // the matching rows rather than a view over them. Continuing the example, a
                    // row with BT_BusTypeId 2 and vehicle type 3 is dropped.
                    AppShared.dtBusTypeMaster = AppShared.dtBusTypeMaster.DefaultView.ToTable();
                   
                    // Added only after the bus type table is built. If that step throws, the
                    // exception is logged and the DataSet is returned without this table, while
                    // dtBusTypeMaster may still hold its earlier value or the unfiltered distinct
                    // copy.
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateRouteTimePickupDrop :" + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        /// <summary>
        /// Returns a bare DataTable rather than a DataSet. On failure or when the connection is not
        /// open, the caller gets the empty table created at declaration, not null, and that table
        /// is not renamed to Table1.
        /// </summary>
        public static DataTable GenerateRouteTimePickupDrop_Log(int paraCM_CompanyID, int paraBM_BranchID)
        {
            DataTable ParaDataTable = new DataTable();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillRouteTimePickupDrop_Log", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdITSCommand, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    // Renamed even though no DataSet holds it here, so a caller that adds it to
                    // one finds it as Table1.
                    ParaDataTable.TableName = "Table1";
                }
            }
            catch (Exception ExceptionArg)
            {
                // Shares its log prefix with GenerateRouteTimePickupDrop, so searching the log for
                // that prefix finds failures from both methods.
                AppShared.SetErrorLog("GenerateRouteTimePickupDrop :" + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataTable;
        }
        /// <summary>
        /// Names its table FillBookingType instead of Table1, so callers must fetch it by that
        /// name; indexing the result with Table1 returns null.
        /// </summary>
        public static DataSet GenerateBookingType(int paraCM_CompanyID, int paraBM_BranchID)
        {
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillBookingType", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmdITSCommand, "@BM_BranchId", SqlDbType.Int, paraBM_BranchID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "FillBookingType";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateBookingType: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }

        /// <summary>
        /// Company-wide counterpart of GenerateBookingType using FillBookingType_Other. It keeps
        /// the FillBookingType table name, so code reading either result uses the same name.
        /// </summary>
        public static DataSet GenerateBookingType_Other(int paraCM_CompanyID)
        {
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillBookingType_Other", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "FillBookingType";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                // Logged under the GenerateBookingType label, so its failures appear under that
                // method's name.
                AppShared.SetErrorLog("GenerateBookingType: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }
        /// <summary>
        /// Loads branch users for the company through FillAllBranchUser, following the shared
        /// pattern of one fetch, the Table1 name and an empty result on failure.
        /// </summary>
        public static DataSet GenerateAllBranchUser(int paraCM_CompanyID)
        {
            DataTable ParaDataTable = new DataTable();
            DataSet ParaDataSet = new DataSet();
            SqlConnection ConITSConnection = new SqlConnection();
            try
            {
                ConITSConnection = GetConnection();

                if (ConITSConnection.State == ConnectionState.Open)
                {
                    using (SqlCommand cmdITSCommand = new SqlCommand("FillAllBranchUser", ConITSConnection))
                    {
                        AddInParameter(cmdITSCommand, "@CM_CompanyId", SqlDbType.Int, paraCM_CompanyID);
                        ParaDataTable = GetDataTable(cmdITSCommand);
                    }

                    ParaDataTable.TableName = "Table1";
                    ParaDataSet.Tables.Add(ParaDataTable);
                }
            }
            catch (Exception ExceptionArg)
            {
                AppShared.SetErrorLog("GenerateAllBranchUser: " + ExceptionArg.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(ConITSConnection);
                ConITSConnection = null;
                GC.Collect();
            }

            return ParaDataSet;
        }
    }
}
