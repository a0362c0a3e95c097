/*
 * Runs read-only lookups against SQL Server stored procedures and hands each result back as a
 * DataTable. Every method follows the same sequence: it gets a connection from GetConnection and,
 * only if that connection is open, binds parameters with AddInParameter and AddOutParameter. It
 * then fills the table through GetDataTable and closes the connection in a finally block. Some
 * methods also send branch, user or company values read from AppShared, which are shared
 * application state rather than caller arguments. No method rethrows: any exception is written
 * through AppShared.SetErrorLog, and the caller gets the empty table created at the start.
 */
using System.Web;
using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Data.Common;
using System.Data.SqlClient;
using System.Windows.Forms;


namespace TelsaRio
{
    public static partial class ITSDatabase
    {



        /// <summary>
        /// Copies ten fields from OBJECTS, plus the branch and branch-user ids from AppShared, into
        /// usp_FetchAllBookingDataBySeatNo. It returns the resulting rows and passes the
        /// procedure's status text back through paraStatusMsg. If the connection is not open, or
        /// anything throws, the result is an empty table and the message is "".
        /// </summary>
        public static DataTable FetchAllBookingDataBySeatNo(dbParameters OBJECTS, out string paraStatusMsg)
        {
            DataTable FetchAllBookingDataBySeatNoList = new DataTable();
            // This placeholder keeps con non-null, so the finally block still has an object to
            // pass to CloseConnection when GetConnection itself throws.
            SqlConnection con = new SqlConnection();
            // The out parameter is assigned before the try so it has a value on every path,
            // including the early exit when the connection is not open.
            paraStatusMsg = "";
            try
            {

                con = GetConnection();
                // A connection that is not open skips the query without logging anything, so the
                // caller cannot tell it apart from a lookup that matched no rows.
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchAllBookingDataBySeatNo", con))
                    {
                        AddInParameter(cmd, "paraJM_JourneyFrom", SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        AddInParameter(cmd, "paraJM_JourneyTo", SqlDbType.Int, OBJECTS.JM_JourneyTo);
                        AddInParameter(cmd, "paraRT_RouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmd, "paraJM_JourneyCityTime", SqlDbType.VarChar, OBJECTS.JM_JourneyCityTime);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        // Bound as SmallInt, so the seat number must lie between -32768 and 32767
                        // to reach the procedure.
                        AddInParameter(cmd, "paraBAD_SeatNo", SqlDbType.SmallInt, OBJECTS.BAD_SeatNo);
                        AddInParameter(cmd, "paraRM_RouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        AddInParameter(cmd, "paraBAM_ArrangementID", SqlDbType.Int, OBJECTS.BAM_ArrangementID);
                        AddInParameter(cmd, "paraCM_CompanyID_BookBy", SqlDbType.Int, OBJECTS.CM_CompanyID_BookBy);

                        // Branch and user ids come from AppShared, not from OBJECTS, so callers
                        // cannot choose another branch through the parameter object.
                        AddInParameter(cmd, "paraBRHM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(cmd, "paraBUM_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);

                        // The output value is declared with size 100, so the procedure can return
                        // at most 100 characters of status text.
                        SqlParameter parameterStatusMsg = AddOutParameter(cmd, "paraStatusMsg", SqlDbType.VarChar, 100);
                        FetchAllBookingDataBySeatNoList = GetDataTable(cmd);
                        // This is read only after GetDataTable has run the command; if
                        // GetDataTable throws, this line is skipped and paraStatusMsg keeps the ""
                        // set earlier.
                        paraStatusMsg = AppShared.SafeString(parameterStatusMsg.Value);
                    }
                }
            }
            catch (Exception tryEx)
            {
                // The exception is logged and swallowed, so execution continues to the finally
                // block and returns the table as it stood: empty unless GetDataTable had already
                // returned.
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchAllBookingDataBySeatNo " + tryEx.ToString());
            }
            finally
            {
                // The finally block runs on every path, whether the query succeeded, threw, or was
                // skipped because the connection was closed.
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return FetchAllBookingDataBySeatNoList;
        }

        /// <summary>
        /// Sends five machine-identifying strings, all bound as VarChar, to
        /// usp_FetchBranDetailsByPCR_Proccessor_No and returns the matching rows. Unlike the
        /// booking lookups, it reads nothing from AppShared and has no status output. The processor
        /// number is bound first even though it is the second argument in the signature.
        /// </summary>
        public static DataTable FetchBranch_Company_Registration(string paramacAddress, string paraPCRM_Processor_No, string systemName, string machineName, string domainName)
        {
            DataTable BRin_BRINDataList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {

                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchBranDetailsByPCR_Proccessor_No", con))
                    {
                        AddInParameter(cmd, "paraPCRM_Processor_No", SqlDbType.VarChar, paraPCRM_Processor_No);
                        AddInParameter(cmd, "paramacAddress", SqlDbType.VarChar, paramacAddress);
                        AddInParameter(cmd, "paraSystemName", SqlDbType.VarChar, systemName);
                        AddInParameter(cmd, "paraMachineName", SqlDbType.VarChar, machineName);
                        AddInParameter(cmd, "paraDomainName", SqlDbType.VarChar, domainName);
                        BRin_BRINDataList = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchBranDetailsByPCR_Proccessor_No " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }
            return BRin_BRINDataList;
        }


        /// <summary>
        /// Looks up bookings by phone number through usp_FetchAllBookingDataByMobileGrid. The
        /// caller's company id is bound as paraCM_CompanyID_BookBy, and only the branch id, not the
        /// branch-user id, is added from AppShared.
        /// </summary>
        public static DataTable FetchAllBookingDataByMobileGrid(int paraCM_CompanyID, string jm_PHONE1)
        {
            DataTable FAllBookingDataByMobileGridList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchAllBookingDataByMobileGrid", con))
                    {

                        AddInParameter(cmd, "paraCM_CompanyID_BookBy", SqlDbType.Int, paraCM_CompanyID);
                        // The phone string is passed through as VarChar unchanged, so any trimming
                        // or formatting must happen before this call.
                        AddInParameter(cmd, "paraJM_PHONE1", SqlDbType.VarChar, jm_PHONE1);

                        AddInParameter(cmd, "paraBRHM_BranchID", SqlDbType.Int, AppShared.Branch_Id);

                        FAllBookingDataByMobileGridList = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog(
                    "Exception in ITSDatabase.FetchAllBookingDataByMobileGrid " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;

                GC.Collect();
            }
            return FAllBookingDataByMobileGridList;
        }

        /// <summary>
        /// Fetches card data for one journey through usp_FetchCompanyCardDetailData and writes the
        /// procedure's status text into RetMsg. RetMsg is reset to "" first, so whatever the caller
        /// passed in is lost even when the query is skipped or fails.
        /// </summary>
        public static DataTable FetchCompanyCardDetailData(int paraCM_CompanyID, string ccm_CardNo, string J_Date, int RM_RouteID, int RT_RouteTimeID, int JM_JourneyFrom, int JM_JourneyTo, ref string RetMsg)
        {
            RetMsg = "";
            DataTable FetchCompanyCardDetailDataList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchCompanyCardDetailData", con))
                    {
                        // The procedure's paraCM_CompanyID slot takes the session company from
                        // AppShared. The caller's paraCM_CompanyID argument goes to
                        // paraCCM_CompanyID on the next lines.
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(cmd, "paraCCM_CardNo", SqlDbType.VarChar, ccm_CardNo);
                        AddInParameter(cmd, "paraCCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
                        // The journey date is bound as VarChar, so its text format is whatever the
                        // caller supplies; nothing here parses or checks it.
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, J_Date);
                        AddInParameter(cmd, "paraRM_RouteID", SqlDbType.Int, RM_RouteID);
                        AddInParameter(cmd, "paraRT_RouteTimeID", SqlDbType.Int, RT_RouteTimeID);
                        AddInParameter(cmd, "paraJM_JourneyFrom", SqlDbType.Int, JM_JourneyFrom);
                        AddInParameter(cmd, "paraJM_JourneyTo", SqlDbType.Int, JM_JourneyTo);

                        SqlParameter parameterStatusMsg = AddOutParameter(cmd, "paraStatusMsg", SqlDbType.VarChar, 100);
                        FetchCompanyCardDetailDataList = GetDataTable(cmd);
                        // As in the seat-number lookup, the status is read after GetDataTable,
                        // with the same 100-character limit.
                        RetMsg = AppShared.SafeString(parameterStatusMsg.Value);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchCompanyCardDetailData " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;

                GC.Collect();
            }
            return FetchCompanyCardDetailDataList;
        }


        /// <summary>
        /// Binds only the booking company id and the PNR number, both as Int, and adds no branch or
        /// user filter from AppShared. Rows from usp_FetchWaitingBookingDataByPNRNO are returned as
        /// given.
        /// </summary>
        public static DataTable FetchWaitingBookingDataByPNRNO(int paraCM_CompanyID, int paraJM_PNRNO)
        {
            DataTable FetchWaitingBookingDataByPNRNOList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchWaitingBookingDataByPNRNO", con))
                    {
                        AddInParameter(cmd, "paraCM_CompanyID_BookBy", SqlDbType.Int, paraCM_CompanyID);
                        AddInParameter(cmd, "paraJM_PNRNO", SqlDbType.Int, paraJM_PNRNO);
                        FetchWaitingBookingDataByPNRNOList = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchWaitingBookingDataByPNRNO " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;

                GC.Collect();
            }
            return FetchWaitingBookingDataByPNRNOList;
        }

        /// <summary>
        /// Returns the rows from usp_FetchMultiViewChartData for one company, one date string and
        /// one from/to city pair. It uses only its arguments and reads no shared state.
        /// </summary>
        public static DataTable FetchMultiViewChartData(int cm_CompanyID, string jm_JourneyStartDate, int jm_JourneyFrom, int jm_JourneyTo)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchMultiViewChartData", con))
                    {
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, jm_JourneyStartDate);
                        AddInParameter(cmd, "paraJM_JourneyFrom", SqlDbType.Int, jm_JourneyFrom);
                        AddInParameter(cmd, "paraJM_JourneyTo", SqlDbType.Int, jm_JourneyTo);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchMultiViewChartData " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;


                GC.Collect();
            }
            return dt;
        }

        /// <summary>
        /// Loads phone bookings through usp_FetchAllPHONEBookingDataBy_NoOfSeats, using both
        /// company ids and the journey date from OBJECTS plus the AppShared branch id. It has no
        /// status output, so failures surface only as an empty table and a log entry.
        /// </summary>
        public static DataTable FetchAllPHONEBookingDataBy_NoOfSeats(dbParameters OBJECTS)
        {
            DataTable FetchAllBookingDataByArrangementIDList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchAllPHONEBookingDataBy_NoOfSeats", con))
                    {

                        AddInParameter(cmd, "paraCM_CompanyID_BookBy", SqlDbType.Int, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        // Bound as TinyInt, so NoOfPhoneSeat must be between 0 and 255 to be sent.
                        AddInParameter(cmd, "paraNoOfPhoneSeat", SqlDbType.TinyInt, OBJECTS.NoOfPhoneSeat);
                        AddInParameter(cmd, "paraBRHM_BranchID", SqlDbType.Int, AppShared.Branch_Id);

                        FetchAllBookingDataByArrangementIDList = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchAllBookingDataByArrangementID " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;

                GC.Collect();
            }
            return FetchAllBookingDataByArrangementIDList;
        }


        /// <summary>
        /// Sends a single company id to usp_FetchCompanyNotesDataByAutoTicket and returns its rows,
        /// or an empty table on failure.
        /// </summary>
        public static DataTable FetchCompanyNotes(int cm_CompanyID)
        {
            DataTable dt = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchCompanyNotesDataByAutoTicket", con))
                    {
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, cm_CompanyID);
                        dt = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchCompanyNotes " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;


                GC.Collect();
            }
            return dt;
        }


        /// <summary>
        /// Takes the same dbParameters type as the other lookups, written with its namespace path.
        /// It binds fewer fields than the seat-number lookup: there is no JourneyTo, no seat number
        /// and no status output, but it adds the booking type id.
        /// </summary>
        public static DataTable FetchSeatDetailsByBookingType(Class.Properties.dbParameters OBJECTS)
        {
            DataTable FetchAllBookingDataBySeatNoList = new DataTable();
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (var cmd = new SqlCommand("usp_FetchBookingDataByBookingTypeID", con))
                    {
                        AddInParameter(cmd, "paraCM_CompanyID", SqlDbType.Int, OBJECTS.CM_CompanyID);
                        AddInParameter(cmd, "paraCM_CompanyID_BookBy", SqlDbType.Int, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(cmd, "paraJM_JourneyStartDate", SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(cmd, "paraRM_RouteID", SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(cmd, "paraRT_RouteTimeID", SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(cmd, "paraBAM_ArrangementID", SqlDbType.Int, OBJECTS.BAM_ArrangementID);
                        AddInParameter(cmd, "paraJM_JourneyFrom", SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        // BTM_BookingTypeID is cast to int before binding as TinyInt, so its
                        // numeric value must fall between 0 and 255.
                        AddInParameter(cmd, "paraBTM_BookingTypeID", SqlDbType.TinyInt, (int)OBJECTS.BTM_BookingTypeID);


                        // Branch and branch-user ids again come from AppShared, so results are
                        // limited to the current session's branch in the same way as the
                        // seat-number lookup.
                        AddInParameter(cmd, "paraBRHM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        AddInParameter(cmd, "paraBUM_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        FetchAllBookingDataBySeatNoList = GetDataTable(cmd);
                    }
                }
            }
            catch (Exception tryEx)
            {
                AppShared.SetErrorLog("Exception in ITSDatabase.FetchSeatDetailsByBookingType " + tryEx.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;


                GC.Collect();
            }
            // The returned table is empty if the connection was not open or the query threw;
            // otherwise it is whatever GetDataTable produced.
            return FetchAllBookingDataBySeatNoList;
        }
    }
}
