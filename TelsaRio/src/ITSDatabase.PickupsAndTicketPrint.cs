/*
 * Static data-access methods of the ITSDatabase partial class that run named database commands to
 * read route details, pick-up and drop lists, arrangement data, and ticket, cancel-ticket, PDF and
 * voucher print data, plus one command that updates a ticket print count. Each method gets an open
 * connection from GetConnection and fills input parameters from a dbParameters object, its own
 * arguments or AppShared session values. It then reads the result through GetDataSet, GetDataTable
 * or ExecuteCommand. Eight of the nine methods can jump back to their StartTransaction label and
 * run the command up to two more times, decided by a flag from the helper; FetchPickUpDrop runs
 * once. Exceptions are logged rather than thrown, so callers get the initial empty result (or
 * false), or whatever the last completed attempt produced.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Data.Common;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {

       


        /// <summary>
        /// Returns a DataSet from "rptProcRouteDetail_dw" for the company, route, route time,
        /// journey date, from/to points and same-day flag in OBJECTS. The command can run up to
        /// three times in total when GetDataSet reports true through its out flag.
        /// </summary>
        public static DataSet FetchRouteDetail_xml(dbParameters OBJECTS)
        {
            // This empty DataSet is what the caller receives if the connection never opens or an
            // exception occurs before GetDataSet returns on the first attempt.
            DataSet dsFetchRouteDetail = new DataSet();
            bool blnResult = false;
            // The attempt counter starts at 1 and is not reset by the goto, which is what bounds
            // the retries.
            int intConertCounter = 1;
        // The label sits before the connection is created, so each retry builds a new connection.
        // Leaving the try block through goto runs the finally block first, so the previous
        // connection is closed before the jump.
        StartTransaction:
            SqlConnection Conn = new SqlConnection();
            {
                try
                {

                    Conn = GetConnection();
                    // If GetConnection hands back a connection that is not open, no command runs
                    // and the method falls through to finally and returns whatever result it
                    // already holds.
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("rptProcRouteDetail_dw", Conn))
                        {
                            AddInParameter(DBCommand, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(DBCommand, "RM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(DBCommand, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(DBCommand, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(DBCommand, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(DBCommand, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                            // BM_BankId is filled from the session value
                            // AppShared.Company_Id_Session, not from OBJECTS, so it follows the
                            // logged-in session rather than the caller's arguments.
                            AddInParameter(DBCommand, "BM_BankId", AppShared.Company_Id_Session);
                            AddInParameter(DBCommand, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            // Each attempt replaces the previous DataSet, so the set returned is
                            // the one read on the last attempt that completed.
                            dsFetchRouteDetail = GetDataSet(DBCommand, out blnResult);

                            // Trace: counter 1 and flag true gives counter 2 and a second run;
                            // flag true again gives counter 3 and a third run; after that, 3 <= 2
                            // fails and the method stops, whatever the flag.
                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }

                        }
                    }
                }
                catch (Exception EX)
                {
                    // The exception is swallowed after logging, so the caller cannot tell a
                    // failure from a genuinely empty result.
                    AppShared.SetErrorLog("FetchRouteDetail_xml()" + EX.ToString());
                }

                finally
                {
                    // The finally block runs on a normal exit, after a logged exception, and
                    // before every goto. A full garbage collection is therefore forced once per
                    // attempt.
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }
            return dsFetchRouteDetail;
        }




        /// <summary>
        /// Returns pick-up and drop data from "dg_PcikUpDropcheck" for the journey and route in
        /// OBJECTS. Unlike its siblings, it runs the command exactly once, with no retry label or
        /// flag.
        /// </summary>
        public static DataTable FetchPickUpDrop(dbParameters OBJECTS)
        {
            DataTable dtFetchPickUpDrop = new DataTable();

            SqlConnection Conn = new SqlConnection();
            {
                try
                {

                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("dg_PcikUpDropcheck", Conn))
                        {
                            AddInParameter(DBCommand, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(DBCommand, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(DBCommand, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            AddInParameter(DBCommand, "RM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(DBCommand, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(DBCommand, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(DBCommand, "BM_BankId", AppShared.Company_Id_Session);
                            AddInParameter(DBCommand, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);

                            // This GetDataTable overload takes no out flag, so the table it
                            // returns is final. On failure the empty table created above is
                            // returned.
                            dtFetchPickUpDrop = GetDataTable(DBCommand);

                        }
                    }
                }
                catch (Exception EX)
                {
                    // Errors are logged with the method name as a prefix and not rethrown.
                    AppShared.SetErrorLog("FetchPickUpDrop()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchPickUpDrop;
        }


        /// <summary>
        /// Returns arrangement data from "rptProcArrengementReport_dg_timeRestriction". This method
        /// sends JM_JourneyStartTime but no JM_JourneyTo or BM_BankId, so OBJECTS must carry a
        /// start time for this call.
        /// </summary>
        public static DataTable FetchNewArrangementData(dbParameters OBJECTS)
        {
            DataTable dtFetchArrangement = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {

                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("rptProcArrengementReport_dg_timeRestriction", Conn))
                        {
                            AddInParameter(DBCommand, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(DBCommand, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(DBCommand, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(DBCommand, "JM_JourneyStartTime", OBJECTS.JM_JourneyStartTime);
                            AddInParameter(DBCommand, "RM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(DBCommand, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(DBCommand, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);


                            // The out flag from GetDataTable decides whether the command is run
                            // again, and the table from the last completed attempt is kept.
                            dtFetchArrangement = GetDataTable(DBCommand, out blnResult);

                            // Same bound as the other readers: the first call plus at most two
                            // reruns, which is three GetDataTable calls at most.
                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("FetchNewArrangementData()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchArrangement;
        }


        /// <summary>
        /// Returns pick-up and drop data across routes from "dg_PcikUpDropcheck_AllRoute". Compared
        /// with FetchPickUpDrop, it adds RT_IsOneDayRoot, omits BM_BankId and can retry.
        /// </summary>
        public static DataTable FetchPickUpDrop_AllRoute(dbParameters OBJECTS)
        {
            DataTable dtFetchPickUpDrop = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {

                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("dg_PcikUpDropcheck_AllRoute", Conn))
                        {
                            AddInParameter(DBCommand, "CM_CompanyID", OBJECTS.CM_CompanyID);
                            AddInParameter(DBCommand, "RM_RouteID", OBJECTS.RM_RouteID);
                            AddInParameter(DBCommand, "RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                            AddInParameter(DBCommand, "JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                            AddInParameter(DBCommand, "JM_JourneyTo", OBJECTS.JM_JourneyTo);
                            AddInParameter(DBCommand, "JM_JourneyStartDate", OBJECTS.JM_JourneyStartDate);
                            AddInParameter(DBCommand, "PSI_IsSameDay", OBJECTS.PSI_IsSameDay);
                            AddInParameter(DBCommand, "RT_IsOneDayRoot", OBJECTS.RT_IsOneDayRoot);
                            dtFetchPickUpDrop = GetDataTable(DBCommand, out blnResult);

                            // A rerun reopens the connection and re-adds every parameter, because
                            // the whole command block is rebuilt after the jump.
                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }

                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("FetchPickUpDrop()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchPickUpDrop;
        }

        /// <summary>
        /// Returns ticket print rows for one PNR from "gen_Ticket5Fetch". The PNR and print reason
        /// come from the caller, while branch user, branch, LiveIP and RegistrationID come from
        /// AppShared session state.
        /// </summary>
        public static DataTable FetchTicketPrintData(int paraJM_PNRNO, string PrintReason)
        {

            DataTable dtFetchTicketPrint = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("gen_Ticket5Fetch", Conn))
                        {
                            // This overload fixes each parameter's SqlDbType explicitly (Int or
                            // VarChar) instead of leaving the type to be inferred from the value.
                            AddInParameter(DBCommand, "paraJM_PNRNO", System.Data.SqlDbType.Int, paraJM_PNRNO);
                            AddInParameter(DBCommand, "BM_BranchUserID", System.Data.SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(DBCommand, "PrintReason", System.Data.SqlDbType.VarChar, PrintReason);
                            AddInParameter(DBCommand, "BM_BranchID", System.Data.SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(DBCommand, "LiveIP", System.Data.SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(DBCommand, "RegistrationID", System.Data.SqlDbType.VarChar, AppShared.RegistrationID);
                            dtFetchTicketPrint = GetDataTable(DBCommand, out blnResult);

                            // If the flag stays true on all three attempts, the table from the
                            // third attempt is still returned.
                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("FetchTicketPrint()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchTicketPrint;
        }



        /// <summary>
        /// Returns cancelled-ticket print data from "gen_cancelTicketFetch". Here the company id is
        /// an argument from the caller, while branch, branch user, LiveIP and RegistrationID are
        /// taken from AppShared.
        /// </summary>
        public static DataTable FetchCancelTicketPrintData(int paraCM_CompanyID, int paraJM_PNRNO)
        {

            DataTable dtFetchTicketPrint = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("gen_cancelTicketFetch", Conn))
                        {
                            AddInParameter(DBCommand, "paraJM_PNRNO", System.Data.SqlDbType.Int, paraJM_PNRNO);
                            AddInParameter(DBCommand, "CM_CompanyID", System.Data.SqlDbType.Int, paraCM_CompanyID);
                            AddInParameter(DBCommand, "BM_BranchID", System.Data.SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(DBCommand, "BM_BranchUserID", System.Data.SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(DBCommand, "LiveIP", System.Data.SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(DBCommand, "RegistrationID", System.Data.SqlDbType.VarChar, AppShared.RegistrationID);
                            // As in the other readers, a retry discards this table and reads a new
                            // one.
                            dtFetchTicketPrint = GetDataTable(DBCommand, out blnResult);

                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    // Failures are logged under a label distinct from the plain ticket-print
                    // methods.
                    AppShared.SetErrorLog("FetchCancelTicketPrint()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchTicketPrint;
        }

        /// <summary>
        /// Returns ticket data for one PNR from "gen_Ticket5FetchPdf". It sends the same session
        /// values as FetchTicketPrintData but takes no print reason.
        /// </summary>
        public static DataTable FetchTicketPrintData_PDF(int paraJM_PNRNO)
        {

            DataTable dtFetchTicketPrint = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("gen_Ticket5FetchPdf", Conn))
                        {
                            AddInParameter(DBCommand, "paraJM_PNRNO", System.Data.SqlDbType.Int, paraJM_PNRNO);
                            AddInParameter(DBCommand, "BM_BranchUserID", System.Data.SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(DBCommand, "BM_BranchID", System.Data.SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(DBCommand, "LiveIP", System.Data.SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(DBCommand, "RegistrationID", System.Data.SqlDbType.VarChar, AppShared.RegistrationID);
                            // Retry control works the same way as in FetchTicketPrintData: a true
                            // flag triggers a rerun, for at most three runs.
                            dtFetchTicketPrint = GetDataTable(DBCommand, out blnResult);

                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("FetchTicketPrint()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchTicketPrint;
        }

        /// <summary>
        /// Returns voucher print data from "gen_Ticket5FetchVoucher". It takes the same arguments
        /// and session parameters as FetchTicketPrintData; only the command name differs.
        /// </summary>
        public static DataTable FetchTicketPrintVoucher(int paraJM_PNRNO, string PrintReason)
        {

            DataTable dtFetchTicketPrint = new DataTable();

            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("gen_Ticket5FetchVoucher", Conn))
                        {
                            AddInParameter(DBCommand, "paraJM_PNRNO", System.Data.SqlDbType.Int, paraJM_PNRNO);
                            AddInParameter(DBCommand, "BM_BranchUserID", System.Data.SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(DBCommand, "PrintReason", System.Data.SqlDbType.VarChar, PrintReason);
                            AddInParameter(DBCommand, "BM_BranchID", System.Data.SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(DBCommand, "LiveIP", System.Data.SqlDbType.VarChar, AppShared.LiveIP);
                            AddInParameter(DBCommand, "RegistrationID", System.Data.SqlDbType.VarChar, AppShared.RegistrationID);
                            // The last completed attempt's table is returned, or the initial empty
                            // table if none completed.
                            dtFetchTicketPrint = GetDataTable(DBCommand, out blnResult);

                            if ((blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    AppShared.SetErrorLog("FetchTicketPrint()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            return dtFetchTicketPrint;
        }

        /// <summary>
        /// Runs "gen_TicketCount" for one PNR and returns the success value of ExecuteCommand. The
        /// retry condition is the reverse of the readers: a false result triggers a rerun.
        /// </summary>
        public static bool SetTicketPrintCount(int paraJM_PNRNO)
        {
            // This stays false if the connection does not open or an exception occurs before
            // ExecuteCommand returns, so the caller sees false on failure.
            bool blnResult = false;
            int intConertCounter = 1;
            StartTransaction:

            SqlConnection Conn = new SqlConnection();
            {
                try
                {
                    Conn = GetConnection();
                    if (Conn.State == ConnectionState.Open)
                    {
                        using (SqlCommand DBCommand = new SqlCommand("gen_TicketCount", Conn))
                        {
                            AddInParameter(DBCommand, "paraJM_PNRNO", System.Data.SqlDbType.Int, paraJM_PNRNO);
                            // The out argument writes blnResult during the call, then the
                            // assignment overwrites it with the return value. After this line,
                            // blnResult holds the return value of ExecuteCommand.
                            blnResult = ExecuteCommand(DBCommand, out blnResult);

                            // Trace: a false result at counter 1 reruns at counter 2; false again
                            // reruns at counter 3; a third false stops and is returned. A true
                            // result at any point ends the loop.
                            if ((!blnResult == true) && (intConertCounter <= 2))
                            {
                                intConertCounter = intConertCounter + 1;
                                goto StartTransaction;
                            }
                        }
                    }
                }
                catch (Exception EX)
                {
                    // The log label names the command rather than the method.
                    AppShared.SetErrorLog("gen_TicketCount()" + EX.ToString());
                }

                finally
                {
                    CloseAndDisposeConnection(Conn);
                    Conn = null;
                    GC.Collect();
                }
            }

            // This returns true only when the last completed ExecuteCommand returned true.
            return blnResult;
        }

        
    }
}
