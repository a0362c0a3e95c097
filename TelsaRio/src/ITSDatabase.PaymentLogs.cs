/*
 * Writes payment, QR-code, wallet and temp-hold records to SQL Server through stored procedures,
 * and reads booking rows for a route and time. Each method gets a connection from GetConnection
 * and builds a command only when that connection reports Open. It binds values with AddInParameter
 * and hands the command to ExecuteCommand, or to GetDataTable for the read. Besides the arguments,
 * values come from AppShared (LiveIP, Branch_Id, Branch_CityId, Branch_User_Id, RegistrationID).
 * Every exception is written through AppShared.SetErrorLog and swallowed, so callers see only
 * false or a possibly empty table. The methods share no state with each other and need no
 * particular call order.
 */
using System;
using System.Diagnostics.Eventing.Reader;
using System.Net;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Media;
using System.Data;
using System.Windows.Forms;
using System.Data.SqlClient;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.CodeDom.Compiler;
using System.Resources;
using System.Web;
using System.IO.Ports;
using System.Drawing.Printing;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using System.Security.Cryptography.X509Certificates;
using System.Net.Configuration;
using System.Security.Authentication;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Runs spDeleteTempHold for one hold, company and user, and returns whatever
        /// ExecuteCommand reports; the result stays false if the connection is not open or anything
        /// throws.
        /// </summary>
        public static bool DeleteTempHold(int THLID, int CM_CompanyID, int UM_UserID)
        {
            bool success = false;
            // Starts as an unopened connection so the finally block always has an object to pass
            // to CloseConnection, even when GetConnection itself throws.
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                string SpName = "spDeleteTempHold";
                // A connection in any state other than Open skips the procedure silently, so no
                // exception is raised and no error is logged.
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand(SpName, con))
                    {
                        AddInParameter(cmd, "@THLID", SqlDbType.Int, THLID);
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, UM_UserID);
                        // The IP address is read from shared application state rather than taken
                        // from the caller.
                        AddInParameter(cmd, "@IPAddress", SqlDbType.VarChar, AppShared.LiveIP);
                        success = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text is prefixed with the procedure name so log entries can be
                // traced to this call.
                AppShared.SetErrorLog("spDeleteTempHold :" + ex.ToString());
            }
            finally
            {
                // Runs on success, on failure and on the skipped path, and GC.Collect then forces
                // a collection of all generations on every call.
                CloseConnection(con);
                con = null;
                GC.Collect();
            }

            return success;
        }
        /// <summary>
        /// Reads bookings for the route and time in OBJECTS through spFetchBookingAfterCitytime,
        /// retrying while GetDataTable asks for another attempt through its out flag.
        /// </summary>
        public static DataTable FetchBookingAfterCitytime(dbParameters OBJECTS)
        {
            int Count = 0;
            DataTable dt = new DataTable();
            // Starts true only so the do-while body is entered; each pass resets it straight away.
            bool Continue = true;

            do
            {
                // Reset at the top of each pass, so a pass that fails before GetDataTable, or
                // finds the connection closed, ends the loop.
                Continue = false;
                try
                {
                    using (SqlConnection con = GetConnection())
                    {
                        if (con.State == ConnectionState.Open)
                        {
                            using (SqlCommand cmd = new SqlCommand("spFetchBookingAfterCitytime", con))
                            {
                                // This overload of AddInParameter takes no SqlDbType, unlike the
                                // other methods here, which state one explicitly.
                                AddInParameter(cmd, "@CM_CompanyID", OBJECTS.CM_CompanyID);
                                // Branch, branch city and user come from AppShared, while company,
                                // route, route time and journey points come from OBJECTS.
                                AddInParameter(cmd, "@BM_BranchID", AppShared.Branch_Id);
                                AddInParameter(cmd, "@BM_BranchCityID", AppShared.Branch_CityId);
                                AddInParameter(cmd, "@RM_RouteID", OBJECTS.RM_RouteID);
                                AddInParameter(cmd, "@RT_RouteTimeID", OBJECTS.RT_RouteTimeID);
                                AddInParameter(cmd, "@UM_UserID", AppShared.Branch_User_Id);

                                AddInParameter(cmd, "@JM_JourneyFrom", OBJECTS.JM_JourneyFrom);
                                AddInParameter(cmd, "@JM_JourneyTo", OBJECTS.JM_JourneyTo);


                                // Each attempt replaces dt, so only the table from the latest
                                // completed call is kept.
                                dt = GetDataTable(cmd, out Continue);
                                // Trace: passes with Count at 0, 1, 2 and 3 each raise it by one,
                                // and once it reaches 4 the while test (Count <= 3) fails, so
                                // GetDataTable runs at most four times and the Count <= 5 test
                                // here never sends a retry to break.
                                if (Continue && Count <= 5)
                                {
                                    Count += 1;
                                }
                                else
                                {
                                    // Leaves the loop at once when GetDataTable asked for no
                                    // retry.
                                    break;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Exceptions are logged per attempt; the while test then decides on retrying
                    // from whatever Continue holds.
                    AppShared.SetErrorLog("Exception FetchBookingAfterCitytime :" + ex.ToString());
                }
                finally
                {
                    GC.Collect();
                }

            } while (Continue && Count <= 3);
            // If no attempt reached GetDataTable, this is the empty table created at the start.
            return dt;
        }
        /// <summary>
        /// Records a QR-code payment step through spAddQRCodeLog, adding the registration ID, live
        /// IP and assembly version to the caller's values, and returns ExecuteCommand's result or
        /// false on any failure.
        /// </summary>
        public static bool AddQRCodeLog(int CM_CompanyID, int BM_BranchID, int UM_UserID, string QRL_SeatList, double QRL_PayableAmount, string QRL_OrderID, string QRL_RendomKey, int QRL_IsQRCode, int QRL_BookingTypeID, string QRL_Request, string QRL_Response, string QRL_CreateDate, string JM_PNRNo, string QRL_Status)
        {
            // The executing assembly's version tags each row with the build that wrote it.
            Assembly assembly = Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;
            bool success = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("spAddQRCodeLog", con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                        AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, UM_UserID);
                        AddInParameter(cmd, "@QRL_SeatList", SqlDbType.VarChar, QRL_SeatList);
                        // The amount arrives as a double but is bound as Decimal.
                        AddInParameter(cmd, "@QRL_PayableAmount", SqlDbType.Decimal, QRL_PayableAmount);
                        AddInParameter(cmd, "@QRL_OrderID", SqlDbType.VarChar, QRL_OrderID);
                        AddInParameter(cmd, "@QRL_RendomKey", SqlDbType.VarChar, QRL_RendomKey);
                        AddInParameter(cmd, "@QRL_IsQRCode", SqlDbType.Int, QRL_IsQRCode);
                        AddInParameter(cmd, "@QRL_BookingTypeID", SqlDbType.Int, QRL_BookingTypeID);
                        // The registration ID comes from AppShared rather than from a parameter.
                        AddInParameter(cmd, "@QRL_RegstrationID", SqlDbType.Int, AppShared.RegistrationID);
                        AddInParameter(cmd, "@QRL_Request", SqlDbType.VarChar, QRL_Request);
                        AddInParameter(cmd, "@QRL_Response", SqlDbType.VarChar, QRL_Response);
                        AddInParameter(cmd, "@QRL_IPAddress", SqlDbType.VarChar, AppShared.LiveIP);
                        AddInParameter(cmd, "@QRL_Version", SqlDbType.VarChar, "TelmerenLib" + version.ToString());
                        AddInParameter(cmd, "@JM_PNRNo", SqlDbType.VarChar, JM_PNRNo);
                        AddInParameter(cmd, "@QRL_Status", SqlDbType.VarChar, QRL_Status);   
                        success = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("spAddQRCodeLog :" + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }

            return success;
        }
        /// <summary>
        /// Logs a remote payment outcome through spAddRemotePaymentLog; unlike the QR methods, the
        /// IP address and PC registration ID are supplied by the caller.
        /// </summary>
        public static bool AddRemotePaymentLog(int CM_CompanyID, int BM_BranchID, int BranchUserID, string OrderNo, int Status, int StatusCode, string StatusMsg, string Request, string myIP, int PCRegID)
        {
            bool success = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("spAddRemotePaymentLog", con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                        AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, BranchUserID);
                        AddInParameter(cmd, "@RP_OrderNO", SqlDbType.VarChar, OrderNo);
                        AddInParameter(cmd, "@RP_Status", SqlDbType.Int, Status);
                        AddInParameter(cmd, "@RP_StatusCode", SqlDbType.Int, StatusCode);
                        AddInParameter(cmd, "@RP_StatusMsg", SqlDbType.VarChar, StatusMsg);
                        // The caller's Request text is stored under the @RP_URL parameter.
                        AddInParameter(cmd, "@RP_URL", SqlDbType.VarChar, Request);                        
                        AddInParameter(cmd, "@RP_IPAdress", SqlDbType.VarChar, myIP);
                        AddInParameter(cmd, "@RP_PCRegstrationID", SqlDbType.VarChar, PCRegID);
                        // Returns ExecuteCommand's result; it stays false when the connection is
                        // not open or an exception was caught.
                        success = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("spAddRemotePaymentLog :" + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }

            return success;
        }
        /// <summary>
        /// Inserts a wallet order log row through spWELTATOWalletOrderLogInsert, with the status,
        /// mobile number, state and request all supplied by the caller, and returns
        /// ExecuteCommand's result or false on failure.
        /// </summary>
        public static bool AddWELTATOWalletLog(int CM_CompanyID, int BM_BranchID, int UM_UserID, string WL_OrderNO, int WL_Txnstatus, int WL_TxnstatusCode, string WL_statusMessage, string WL_Mobile, string WL_state, string WL_Request, string WL_IPAddress, int WL_PCRegstrationID)
        {
            bool success = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("spWELTATOWalletOrderLogInsert", con))
                    {
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@BM_BranchID", SqlDbType.Int, BM_BranchID);
                        AddInParameter(cmd, "@UM_UserID", SqlDbType.Int, UM_UserID);
                        AddInParameter(cmd, "@WL_OrderNO", SqlDbType.VarChar, WL_OrderNO);
                        AddInParameter(cmd, "@WL_Txnstatus", SqlDbType.Int, WL_Txnstatus);
                        AddInParameter(cmd, "@WL_TxnstatusCode", SqlDbType.Int, WL_TxnstatusCode);
                        AddInParameter(cmd, "@WL_statusMessage", SqlDbType.VarChar, WL_statusMessage);
                        AddInParameter(cmd, "@WL_Mobile", SqlDbType.VarChar, WL_Mobile);
                        AddInParameter(cmd, "@WL_state", SqlDbType.VarChar, WL_state);
                        AddInParameter(cmd, "@WL_Request", SqlDbType.VarChar, WL_Request);
                        // The IP address is the caller's value, not AppShared.LiveIP.
                        AddInParameter(cmd, "@WL_IPAddress", SqlDbType.VarChar, WL_IPAddress);
                        AddInParameter(cmd, "@WL_PCRegstrationID", SqlDbType.VarChar, WL_PCRegstrationID);                        
                        success = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("spWELTATOWalletOrderLogInsert :" + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }

            return success;
        }
        /// <summary>
        /// Stores a QR booking's request URL, request and response JSON, booking JSON and caller
        /// tag through spQRBookingLog, and returns ExecuteCommand's result or false on failure.
        /// </summary>
        public static bool QRBookingLog(string QRB_RequestURL, string QRB_RequestJSON, string QRB_ResponseJSON, string QRB_OrderID, int QRB_Status, int QRB_BranchID, int QRB_BranchUserID, int CM_CompanyID, double Amount, string QRB_BookingJSON, string JM_PNRNo, string QRB_MobileNo, string CallFrom)
        {
            Assembly assembly = Assembly.GetExecutingAssembly();
            Version version = assembly.GetName().Version;
            bool success = false;
            SqlConnection con = new SqlConnection();
            try
            {
                con = GetConnection();
                if (con.State == ConnectionState.Open)
                {
                    using (SqlCommand cmd = new SqlCommand("spQRBookingLog", con))
                    {
                        AddInParameter(cmd, "@QRB_RequestURL", SqlDbType.VarChar, QRB_RequestURL);
                        AddInParameter(cmd, "@QRB_RequestJSON", SqlDbType.VarChar, QRB_RequestJSON);
                        AddInParameter(cmd, "@QRB_ResponseJSON", SqlDbType.VarChar, QRB_ResponseJSON);
                        AddInParameter(cmd, "@QRB_OrderID", SqlDbType.VarChar, QRB_OrderID);
                        AddInParameter(cmd, "@QRB_Status", SqlDbType.Int, QRB_Status);
                        AddInParameter(cmd, "@QRB_BranchID", SqlDbType.Int, QRB_BranchID);
                        AddInParameter(cmd, "@QRB_BranchUserID", SqlDbType.Int, QRB_BranchUserID);
                        AddInParameter(cmd, "@CM_CompanyID", SqlDbType.Int, CM_CompanyID);
                        AddInParameter(cmd, "@QRB_Amount", SqlDbType.Decimal, Amount);
                        AddInParameter(cmd, "@QRB_BookingJSON", SqlDbType.VarChar, QRB_BookingJSON);
                        AddInParameter(cmd, "@QRB_Version", SqlDbType.VarChar, "TelmerenLib" + version.ToString() + "TOR" + AppShared.LiveIP);
                        AddInParameter(cmd, "@QRB_MobileNo", SqlDbType.VarChar, QRB_MobileNo);
                        AddInParameter(cmd, "@JM_PNRNo", SqlDbType.VarChar, JM_PNRNo);
                        // CallFrom is stored unchanged so rows can be told apart by the code path
                        // that wrote them.
                        AddInParameter(cmd, "@QRB_CallFrom", SqlDbType.VarChar, CallFrom);
                        success = ExecuteCommand(cmd);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("spAddQRCodeLog :" + ex.ToString());
            }
            finally
            {
                CloseConnection(con);
                con = null;
                GC.Collect();
            }

            // False here means either that the connection was not open or that an exception was
            // logged; the caller cannot tell which.
            return success;
        }
    }
}
