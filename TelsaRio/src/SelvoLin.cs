/*
 * Wraps stored-procedure calls for bank-note rows, PNR-wise amenities, a download URL lookup and
 * bulk ticket print data. Each method gets a connection from GetConnection, binds inputs through
 * AddInParameter, runs the command through ExecuteCommand, GetDataSet or GetDataTable, and closes
 * the connection before returning. Several methods read company, branch or branch-user ids from
 * AppShared session state, so those must be set before calling them. Three methods retry when the
 * execute helper reports a database lock, bounded by the cls retry settings. Failures in most
 * methods are logged through AppShared.SetErrorLog and reach the caller only as a false result or
 * an empty table.
 */
using System;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;

using TelsaRio.Class;
using TelsaRio.Class.Properties;
using static TelsaRio.ITSDatabase;

namespace TelsaRio
{
    public static partial class SelvoLin
    {
        /// <summary>
        /// Sends one bank-note row with five transaction and amount pairs, plus the user, IP
        /// address and PC registration id, to the insert-or-update procedure. It returns the last
        /// ExecuteCommand result. Unlike the other methods here it has no catch, so exceptions
        /// reach the caller.
        /// </summary>
        public static bool InsertOrUpdateBankNote(int? BN_ID, long BN_JM_PNRNO, int BN_TransactionID1, double BN_Amount1, int BN_TransactionID2, double BN_Amount2, int BN_TransactionID3, double BN_Amount3, int BN_TransactionID4, double BN_Amount4, int BN_TransactionID5, double BN_Amount5, int BN_UM_UserID, string BN_IPAddress, int BN_PCRM_PCRegistrationID)
        {
            // Stays false if no attempt runs, for example when the first connection does not open.
            bool FnRtnbool = false;

            // Attempt counter; it starts at 1, so dbtry equals the number of the attempt in
            // progress.
            int dbtry = 1;
            // Set by ExecuteCommand when the call hit a database lock; it drives both the exit
            // checks inside the loop and the loop condition.
            bool Isdblock = false;

            do
            {
                // The using block disposes each connection before the next attempt, including when
                // a break leaves the loop.
                using (SqlConnection objcon = GetConnection())
                {
                    // If the connection did not open, nothing executes and Isdblock keeps its
                    // previous value. On the first pass that is false, so the loop ends and false
                    // is returned. On a retry pass it is true, so the loop moves on to the next
                    // attempt.
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand objCommand = new SqlCommand(SqlQry.InsertOrUpdateBankNote, objcon))
                        {
                            objCommand.CommandType = CommandType.StoredProcedure;

                            AddInParameter(objCommand, SqlQry.BN_ID, SqlDbType.Int, BN_ID);
                            AddInParameter(objCommand, SqlQry.BN_JM_PNRNO, SqlDbType.BigInt, BN_JM_PNRNO);
                            AddInParameter(objCommand, SqlQry.BN_TransactionID1, SqlDbType.Int, BN_TransactionID1);
                            AddInParameter(objCommand, SqlQry.BN_Amount1, SqlDbType.Real, BN_Amount1);
                            AddInParameter(objCommand, SqlQry.BN_TransactionID2, SqlDbType.Int, BN_TransactionID2);
                            AddInParameter(objCommand, SqlQry.BN_Amount2, SqlDbType.Real, BN_Amount2);
                            AddInParameter(objCommand, SqlQry.BN_TransactionID3, SqlDbType.Int, BN_TransactionID3);
                            AddInParameter(objCommand, SqlQry.BN_Amount3, SqlDbType.Real, BN_Amount3);
                            AddInParameter(objCommand, SqlQry.BN_TransactionID4, SqlDbType.Int, BN_TransactionID4);
                            AddInParameter(objCommand, SqlQry.BN_Amount4, SqlDbType.Real, BN_Amount4);
                            AddInParameter(objCommand, SqlQry.BN_TransactionID5, SqlDbType.Int, BN_TransactionID5);
                            AddInParameter(objCommand, SqlQry.BN_Amount5, SqlDbType.Real, BN_Amount5);
                            AddInParameter(objCommand, SqlQry.BN_UM_UserID, SqlDbType.Int, BN_UM_UserID);
                            AddInParameter(objCommand, SqlQry.BN_IPAddress, SqlDbType.VarChar, BN_IPAddress);
                            AddInParameter(objCommand, SqlQry.BN_PCRM_PCRegistrationID, SqlDbType.Int, BN_PCRM_PCRegistrationID);
                            // The company id comes from the session rather than from a parameter.
                            AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, AppShared.Company_Id_Session);

                            FnRtnbool = ExecuteCommand(objCommand, out Isdblock);

                            // These breaks leave the do-while itself and skip dbtry++. Trace with
                            // dbmaxretry 3 and a large limit: attempts 1 and 2 lock and advance
                            // dbtry to 2 and 3. Attempt 3 locks, 3 >= 3 breaks, so at most three
                            // calls run and the last result is returned.
                            if (Isdblock == false)
                                break;
                            else if (dbtry >= cls.dbmaxretry)
                                break;
                        }
                    }
                }
                // Reached only when the pass did not break, so the while condition compares the
                // next attempt's number with dbmaxretrylimit. The smaller of dbmaxretry and
                // dbmaxretrylimit caps the attempts. With a limit of 2 and dbmaxretry 5, attempt 2
                // locks, dbtry becomes 3, and 3 <= 2 ends the loop.
                dbtry++;
            } while ((Isdblock == true && dbtry <= cls.dbmaxretrylimit));

            return FnRtnbool;
        }

        /// <summary>
        /// Reads bank-note rows for one PNR and returns a copy of the first result table. It
        /// returns an empty table when there is no table, the call throws, or the connection does
        /// not open.
        /// </summary>
        public static DataTable GetBankNote(int paraJM_PNRNO)
        {
            int dbtry = 1;
            bool Isdblock = false;

            DataTable StkDt = new DataTable();

            do
            {
                DataSet DS = new DataSet();
                // Placeholder instance so the finally block always has a non-null connection to
                // pass to CloseAndDisposeConnection, even if GetConnection throws.
                SqlConnection objcon = new SqlConnection();
                {
                    try
                    {
                        objcon = GetConnection();
                        if (objcon.State == ConnectionState.Open)
                        {
                            using (SqlCommand objCommand = new SqlCommand(SqlQry.GetBankNote, objcon))
                            {
                                AddInParameter(objCommand, SqlQry.JM_PNRNO, SqlDbType.Int, paraJM_PNRNO);

                                DS = GetDataSet(objCommand, out Isdblock);
                                if (Isdblock == true)
                                {

                                    // The continue jumps to while(true) only after the finally
                                    // block has closed this connection, so the next pass opens a
                                    // new one. With dbmaxretry 3 and an increment of 1, locked
                                    // attempts at dbtry 1, 2 and 3 retry. A fourth lock falls
                                    // through with dbtry 4 and keeps whatever GetDataSet returned.
                                    if (dbtry <= cls.dbmaxretry)
                                    {
                                        dbtry = dbtry + cls.dbretryincremental;
                                        continue;
                                    }
                                }

                                if (DS.Tables.Count > 0)
                                {
                                    // Copy detaches the table from the DataSet, so the returned
                                    // table does not depend on DS.
                                    StkDt = DS.Tables[0].Copy();
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Any exception is logged with a fixed prefix, and the method still
                        // returns the table built so far, which is the empty one unless the copy
                        // already ran.
                        AppShared.SetErrorLog(SqlQry.SP_SAVE_STOCK + ex.ToString());
                    }
                    finally
                    {
                        CloseAndDisposeConnection(objcon);
                        objcon = null;
                        GC.Collect();
                    }
                }

                // Reached after a successful pass, a failed one, or an exhausted lock retry; only
                // the continue above repeats the loop.
                break;

            } while (true);

            return StkDt;
        }

        /// <summary>
        /// Reads the download URL table for the fixed company constant
        /// SqlQry.Sp_Common_Company_Id_Const rather than the session company. It makes one attempt
        /// with no lock retry and returns an empty table on failure or when the connection does not
        /// open.
        /// </summary>
        public static DataTable FetchDownloadUrl()
        {
            DataTable StkDt = new DataTable();

            SqlConnection objcon = new SqlConnection();
            {
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand objCommand = new SqlCommand(SqlQry.SP_FETCH_DOWNLOAD_URL, objcon))
                        {
                            AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, SqlQry.Sp_Common_Company_Id_Const);

                            StkDt = GetDataTable(objCommand);

                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(SqlQry.SP_SAVE_STOCK + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
            }

            return StkDt;
        }

        /// <summary>
        /// Records an amenity description for one integer PNR under the session company, branch and
        /// branch user, with the booking type and status given by the caller. Returns
        /// ExecuteCommand's result, or false when the connection does not open or an exception is
        /// caught and logged.
        /// </summary>
        public static bool AddPNRWiseAmenities(int PNRNo,string ParaString,int BTM_BookingTypeID,int PAM_Status)
        {
           bool flag = false;
           SqlConnection objcon = new SqlConnection();
           {
               try
               {
                   objcon = GetConnection();
                   if (objcon.State == ConnectionState.Open)
                   {
                       using (SqlCommand objCommand = new SqlCommand(SqlQry.SP_ADD_PNR_WISE_AMENITIES, objcon))
                       {

                           AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, AppShared.Company_Id_Session);
                           AddInParameter(objCommand, SqlQry.BM_BranchID, SqlDbType.Int, AppShared.Branch_Id);
                           AddInParameter(objCommand, SqlQry.BM_Branch_UM_UserID, SqlDbType.Int, AppShared.Branch_User_Id);
                           AddInParameter(objCommand, SqlQry.JM_PNRNO,SqlDbType.Int,PNRNo);
                           AddInParameter(objCommand, SqlQry.PAM_BookingTypeID, SqlDbType.Int, BTM_BookingTypeID);
                           AddInParameter(objCommand, SqlQry.PAM_Status, SqlDbType.Int, PAM_Status);
                           AddInParameter(objCommand, SqlQry.PAM_Description, SqlDbType.VarChar, ParaString);
                           
                           
                           // This ExecuteCommand overload reports no lock flag, so nothing is
                           // retried here.
                           flag = ExecuteCommand(objCommand);
                         
                       }
                   }
               }
               catch (Exception ex)
               {
                   AppShared.SetErrorLog(SqlQry.SP_ADD_PNR_WISE_AMENITIES + ex.ToString());
               }
               finally
               {
                   CloseAndDisposeConnection(objcon);
                   objcon = null;
                   GC.Collect();
               }
           }

           return flag;
        }
        /// <summary>
        /// Multi-booking variant that uses the multi-booking procedure. It sends no PAM_Status,
        /// and the PNR string goes into a VarChar parameter.
        /// </summary>
        public static bool AddPNRWiseAmenities_multiBook(string PNRNo, string ParaString, int BTM_BookingTypeID)
        {
            bool flag = false;
            SqlConnection objcon = new SqlConnection();
            {
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand objCommand = new SqlCommand(SqlQry.SP_ADD_PNR_WISE_AMENITIES_MB, objcon))
                        {
                            AddInParameter(objCommand, SqlQry.JM_PNRNO, SqlDbType.VarChar, PNRNo);
                            AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, AppShared.Company_Id_Session);
                            AddInParameter(objCommand, SqlQry.BM_BranchID, SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(objCommand, SqlQry.BM_Branch_UM_UserID, SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(objCommand, SqlQry.PAM_Description, SqlDbType.VarChar, ParaString);
                            AddInParameter(objCommand, SqlQry.PAM_BookingTypeID, SqlDbType.Int, BTM_BookingTypeID);
                           

                            // The outcome follows the same rules as AddPNRWiseAmenities: false
                            // when the connection does not open or an exception is caught and
                            // logged.
                            flag = ExecuteCommand(objCommand);

                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(SqlQry.SP_ADD_PNR_WISE_AMENITIES_MB + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
            }

            return flag;
        }

        /// <summary>
        /// Returns amenities for a PNR on one route and route time. The company id comes from the
        /// caller rather than the session, and the procedure is named by a string literal instead
        /// of a SqlQry constant. Returns an empty table on failure.
        /// </summary>
        public static DataTable FetchAmenitiesByPNRNO(int JM_PNRNO, int RM_Routeid, int RT_RouteTimeID, int CM_CompanyID)
        {
            DataTable dt = new DataTable();

            SqlConnection objcon = new SqlConnection();
            {
                try
                {
                    objcon = GetConnection();
                    if (objcon.State == ConnectionState.Open)
                    {
                        using (SqlCommand objCommand = new SqlCommand("Sp_Fetch_PNR_Wise_Amenities", objcon))
                        {
                            AddInParameter(objCommand, SqlQry.JM_PNRNO, SqlDbType.Int, JM_PNRNO);
                            AddInParameter(objCommand, SqlQry.RM_RouteID, SqlDbType.Int, RM_Routeid);
                            AddInParameter(objCommand, SqlQry.RT_RouteTimeID, SqlDbType.Int, RT_RouteTimeID);
                            AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, CM_CompanyID);
                            dt = GetDataTable(objCommand);
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(SqlQry.MSGLBL_TRNSC_FAILURE_CAPTION + ex.ToString());
                }
                finally
                {
                    CloseAndDisposeConnection(objcon);
                    objcon = null;
                    GC.Collect();
                }
            }
            return dt;
        }
        /// <summary>
        /// Fetches the print list for one journey date, route, route time, city pair and main
        /// arrangement, also filtered by the session branch and branch user. It retries on a lock
        /// the same way GetBankNote does.
        /// </summary>
        public static DataTable FetchBulkTicketPrintData(PROP_CurBookingVars objCurrentROUTE)
        {
            DataTable dtBulkPrintData = new DataTable();
            int dbtry = 1;
            bool Isdblock = false;
            do
            {
                SqlConnection objcon = new SqlConnection();
                {
                    try
                    {
                        objcon = GetConnection();
                        if (objcon.State == ConnectionState.Open)
                        {
                            using (SqlCommand objCommand = new SqlCommand(SqlQry.Sp_Fetch_Bulk_PnrList_For_Print, objcon))
                            {
                                // SqlDbType.Date sends only the date part of JM_JourneyStartDate.
                                AddInParameter(objCommand, SqlQry.JM_JourneyStartDate, SqlDbType.Date, objCurrentROUTE.JM_JourneyStartDate);
                                // CM_CompanyID is taken from the route passed in by the caller.
                                AddInParameter(objCommand, SqlQry.CM_CompanyID, SqlDbType.Int, objCurrentROUTE.CM_CompanyID);
                                AddInParameter(objCommand, SqlQry.RM_RouteID, SqlDbType.Int, objCurrentROUTE.RM_RouteID);
                                AddInParameter(objCommand, SqlQry.RT_RouteTimeID, SqlDbType.Int, objCurrentROUTE.RT_RouteTimeID);
                                AddInParameter(objCommand, SqlQry.RTM_FromCityID, SqlDbType.Int, objCurrentROUTE.RTM_FromCityID);
                                AddInParameter(objCommand, SqlQry.RTM_ToCityID, SqlDbType.Int, objCurrentROUTE.RTM_ToCityID);
                                AddInParameter(objCommand, SqlQry.RM_RouteMainArrangementID, SqlDbType.Int, objCurrentROUTE.MainArragementID);
                                AddInParameter(objCommand, SqlQry.BM_BranchID, SqlDbType.Int, AppShared.Branch_Id);
                                AddInParameter(objCommand, SqlQry.BM_Branch_UM_UserID, SqlDbType.Int, AppShared.Branch_User_Id);

                                // On a lock within the retry budget, continue restarts the loop
                                // after finally closes this connection. Once dbtry passes
                                // dbmaxretry, the locked result is kept and returned.
                                dtBulkPrintData = GetDataTable(objCommand, out Isdblock);
                                if (Isdblock == true)
                                {
                                    if (dbtry <= cls.dbmaxretry)
                                    {
                                        dbtry = dbtry + cls.dbretryincremental;
                                        continue;
                                    }
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        AppShared.SetErrorLog(SqlQry.MSGLBL_TRNSC_FAILURE_CAPTION + ex.ToString());
                    }
                    finally
                    {
                        CloseAndDisposeConnection(objcon);
                        objcon = null;
                        GC.Collect();
                    }
                }

                break;
            } while (true);

            // Empty table when the connection did not open or an exception was logged.
            return dtBulkPrintData;
        }
    }
}
