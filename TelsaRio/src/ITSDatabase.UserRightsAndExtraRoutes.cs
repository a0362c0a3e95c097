/*
 * Company-scoped lookups that each open a connection, run one SQL query or stored procedure
 * through the shared helpers AddInParameter and GetDataTable, and close the connection again.
 * Results come back as a named DataTable, sometimes wrapped in a DataSet, and an empty table or
 * DataSet is returned when the connection is not open or an exception is logged. GetUserRights
 * also stores a flag in AppShared.XmlSourceMemory. GenerateStopAllBooking is the only method that
 * retries its query.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        #region "Master"

        /// <summary>
        /// Returns a DataSet holding one "UserRights" table with a single UseXmlData column, from a
        /// scalar SQL function called with the company, branch user and branch ids.
        /// </summary>
        public static DataSet GetUserRights(int paraCM_CompanyID, int paraBUM_BranchUserID, int paraBM_BranchID)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();
            // Starting with a new instance means the finally block still has an object to pass to
            // CloseConnection when GetConnection throws.
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                // Returning inside the try still runs the finally block, so the connection is
                // closed on this path too.
                if (!(cn.State == ConnectionState.Open)) return ds;

                using (SqlCommand cmd = new SqlCommand("SELECT dbo.BPMUtCheckDefaultCompanyForUser(@CM_CompanyID, @BUM_BranchUserID, @BM_BranchID) as UseXmlData", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                    AddInParameter(cmd, "@BUM_BranchUserID", SqlDbType.Int, paraBUM_BranchUserID);
                    AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, paraBM_BranchID);

                    dt = GetDataTable(cmd);

                    // A scalar SELECT gives one row. Reading the value only when a row exists
                    // leaves the shared flag unchanged if the query returned nothing.
                    if (dt.Rows.Count > 0)
                    {
                        // Side effect: the converted first-row value is written to
                        // AppShared.XmlSourceMemory for use outside this method.
                        AppShared.XmlSourceMemory = AppShared.ConvertToBoolean(dt.Rows[0]["UseXmlData"]);
                    }
                }

                // The table is added even when it has no rows, so callers get an empty
                // "UserRights" table rather than no table.
                dt.TableName = "UserRights";
                ds.Tables.Add(dt);
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so callers detect failure only by the returned
                // DataSet having no table.
                AppShared.SetErrorLog("GetUserRights() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return ds;
        }

        /// <summary>
        /// Returns a DataSet with one "Minutes" table holding the single-row result of a scalar SQL
        /// function for the company.
        /// </summary>
        public static DataSet GetMinutesForRoute(int paraCM_CompanyID)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                if (!(cn.State == ConnectionState.Open)) return ds;

                using (SqlCommand cmd = new SqlCommand("SELECT dbo.BusMixGetMinutesForRoute(@CM_CompanyID) as Minutes", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dt = GetDataTable(cmd);
                }

                dt.TableName = "Minutes";
                ds.Tables.Add(dt);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetMinutesForRoute() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return ds;
        }

        /// <summary>
        /// Runs the query up to four times. With counter at 0, 1, 2 and 3 the loop repeats, and it
        /// stops once counter reaches 4. It retries only while GetDataTable reports failure through
        /// its out flag.
        /// </summary>
        public static DataSet GenerateStopAllBooking(int companyId)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();

            int counter = 0;
            bool notOk = false;
            do
            {
                // The flag is reset on each pass. If the connection is not open, it stays false
                // and the loop exits with an empty DataSet without retrying.
                notOk = false;

                try
                {
                    using (SqlConnection cn = GetConnection())
                    {
                        if (cn.State == ConnectionState.Open)
                        {
                            using (SqlCommand cmd = new SqlCommand("SELECT BD_BusDayID FROM dbo.GBPGetNotYetGeneratedStopAllViewDay(@CM_CompanyID)", cn))
                            {
                                AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, companyId);

                                dt = GetDataTable(cmd, out notOk);

                                if (!notOk)
                                {
                                    dt.TableName = "BusID";

                                    // The DataSet receives a copy of the table, not dt itself.
                                    // Because the loop breaks right after this, the DataSet holds
                                    // at most one "BusID" table.
                                    ds.Tables.Add(dt.Copy());
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("GenerateStopAllBooking() :" + ex.ToString());
                }
                finally
                {
                    GC.Collect();
                }

                // Reaching this with the flag still false, after success, a closed connection or a
                // caught exception, ends the loop.
                if (!notOk) break;

                int sum = counter + 1;

                counter = sum;
            }
            while (counter <= 3);

            return ds;
        }

        /// <summary>
        /// Returns a DataSet with one "ExtraRoutes" table holding the single-row result of a scalar
        /// SQL function for the company.
        /// </summary>
        public static DataSet GetExtraRoutes(int paraCM_CompanyID)
        {
            DataTable dt = new DataTable();
            DataSet ds = new DataSet();
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                if (!(cn.State == ConnectionState.Open)) return ds;

                using (SqlCommand cmd = new SqlCommand("SELECT dbo.BusMixGetExtraRoutes(@CM_CompanyID) as ExtraRoutes", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dt = GetDataTable(cmd);
                }

                dt.TableName = "ExtraRoutes";
                ds.Tables.Add(dt);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetExtraRoutes() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return ds;
        }

        /// <summary>
        /// Returns the "ExtraRoutes" table directly rather than wrapped in a DataSet. It is empty
        /// when the connection is closed or an error is logged.
        /// </summary>
        public static DataTable GetExtraRoutes_Log(int paraCM_CompanyID)
        {
            DataTable dt = new DataTable();
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                if (!(cn.State == ConnectionState.Open)) return dt;

                using (SqlCommand cmd = new SqlCommand("SELECT dbo.BusMixGetExtraRoutes_Log(@CM_CompanyID) as ExtraRoutes", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dt = GetDataTable(cmd);
                }

                dt.TableName = "ExtraRoutes";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetExtraRoutes() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Calls a stored procedure by name, so GetDataTable is given CommandType.StoredProcedure.
        /// The returned table keeps whatever name GetDataTable gives it.
        /// </summary>
        public static DataTable GetRemarksType(int paraCM_CompanyID)
        {
            DataTable dt = new DataTable();
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                if (!(cn.State == ConnectionState.Open)) return dt;

                using (SqlCommand cmd = new SqlCommand("BMMstGetRemarkTypesForBusTick", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dt = GetDataTable(cmd, CommandType.StoredProcedure);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetRemarksType() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return dt;
        }

        /// <summary>
        /// Same pattern as GetRemarksType, running a different stored procedure with only the
        /// company id parameter.
        /// </summary>
        public static DataTable GetFareCaptions(int paraCM_CompanyID)
        {
            DataTable dt = new DataTable();
            SqlConnection cn = new SqlConnection();

            try
            {
                cn = GetConnection();

                if (!(cn.State == ConnectionState.Open)) return dt;

                using (SqlCommand cmd = new SqlCommand("BMFARGTGetAllCaptionForBusTickPMS", cn))
                {
                    AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, paraCM_CompanyID);

                    dt = GetDataTable(cmd, CommandType.StoredProcedure);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetFareCaptions() :" + ex.ToString());
            }
            finally
            {
                CloseConnection(cn);

                cn = null;

                GC.Collect();
            }

            return dt;
        }
      
        #endregion
    }
}
