/*
 * Wraps four stored procedures: a trace log insert, a user feedback insert, a passenger email and
 * phone update, and a transfer to non-reported. Each is a static method that gets a connection
 * from GetConnection and builds the named command with parameters only if the connection is open.
 * It runs the command through ExecuteCommand and returns that bool. Only TransferToNonReported
 * reads session values from AppShared, such as login company, branch, user, registration ID and
 * the admin login table. Exceptions are caught and written with AppShared.SetErrorLog, so callers
 * get a bool rather than an exception, and every finally block closes the connection.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        //INSERT_DBTRACERTLOG
        //##########################################
        public static bool InsertDBTracertLog(int paraRegID, string paraLogData, string paraHostName, string paraIPAddress)
        {
            // Stays false unless ExecuteCommand runs and reports success, so a connection that is
            // not open skips the command and returns false.
            bool Flag = false;

            SqlConnection Conn = new SqlConnection();
            try
            {
                // GetConnection's result replaces the placeholder connection, and the command is
                // built only when its state is Open.
                Conn = GetConnection();

                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Cmd = new SqlCommand("INSERT_DBTRACERTLOG", Conn))
                    {
                        // The host name and IP address go as VarChar beside the numeric ID and the
                        // log text.
                        AddInParameter(Cmd, "paraMCN_HostName", SqlDbType.VarChar, paraHostName);
                        AddInParameter(Cmd, "paraMCN_IPAddress", SqlDbType.VarChar, paraIPAddress);

                        AddInParameter(Cmd, "paraMCN_ID", SqlDbType.Int, paraRegID);
                        AddInParameter(Cmd, "paraMCN_LogMemo", SqlDbType.VarChar, paraLogData);
                        Flag = ExecuteCommand(Cmd);
                    }
                }
            }
            catch (Exception Ex)
            {
                // The full exception text goes to the error log under the method name, and the
                // method then returns whatever Flag held.
                AppShared.SetErrorLog("Module : InsertDBTracertLog -" + Ex.ToString());
            }
            finally
            {
                // Runs on every path, including the not-open and exception paths, so the
                // connection is released on each call.
                CloseAndDisposeConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Flag;
        }
        //INSERT_USERFEEDBACK

        //##########################################
        public static bool InsertFeedBack(int paraCm_CompanyID, int paraBM_BranchID, int paraBUM_BranchUserID, string paraSubject, string paraFeeddbackDetails,
            int paraFeedBackType, int paraAM_AgentID, int paraABM_BranchID, int paraABUM_UserID, out int paraUF_ID)
        {
            bool Flag = false;
            // An out parameter must be assigned before any return, so it starts at 0. It stays 0
            // if the connection is not open, the command fails, or an exception is thrown before
            // the read.
            paraUF_ID = 0;

            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();

                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Cmd = new SqlCommand("INSERT_USERFEEDBACK", Conn))
                    {
                        // No SqlDbType is passed here, unlike in InsertDBTracertLog, so the
                        // parameter type is left to the value-only AddInParameter overload.
                        AddInParameter(Cmd, "paraCM_CompanyID", paraCm_CompanyID);
                        AddInParameter(Cmd, "paraBM_BranchID", paraBM_BranchID);
                        AddInParameter(Cmd, "paraBUM_BranchUserID", paraBUM_BranchUserID);
                        AddInParameter(Cmd, "paraFeedback", paraFeeddbackDetails);
                        AddInParameter(Cmd, "paraUF_Subject", paraSubject);
                        AddInParameter(Cmd, "paraFeedbackType", paraFeedBackType);

                        AddInParameter(Cmd, "paraAM_AgentID", paraAM_AgentID);
                        AddInParameter(Cmd, "paraABM_BranchID", paraABM_BranchID);
                        AddInParameter(Cmd, "paraABUM_UserID", paraABUM_UserID);
                        // The returned SqlParameter is kept so that its Value can be read once the
                        // command has run.
                        SqlParameter ReturnValue = AddOutParameter(Cmd, "paraUF_ID", SqlDbType.Int);

                        Flag = ExecuteCommand(Cmd);
                        if (Flag)
                        {
                            // Read only on success, where ConvertToInt32 turns the output value
                            // into the new feedback ID.
                            paraUF_ID = AppShared.ConvertToInt32(ReturnValue.Value);
                        }
                    }
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog("Module : InsertFeedBack -" + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Flag;
        }
        //UPDATE_PASS_EMAIL_ID
        //##################################################################
        public static bool UpdatePassengerEmailID(int paraJM_PNRNO, string paraJM_EmailID, string paraJM_Phone1)
        {
            bool Flag = false;
            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();

                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Cmd = new SqlCommand("UPDATE_PASS_EMAIL_ID", Conn))
                    {
                        // The PNR number selects the booking whose email and first phone number
                        // are replaced.
                        AddInParameter(Cmd, "paraJM_PNRNO", paraJM_PNRNO);
                        AddInParameter(Cmd, "paraJM_EmailID", paraJM_EmailID);
                        AddInParameter(Cmd, "paraJM_Phone1", paraJM_Phone1);
                        Flag = ExecuteCommand(Cmd);

                    }
                }
            }
            catch (Exception Ex)
            {
                // Logged under the name UpdateEmailID, not the method name, which matters when
                // searching the log.
                AppShared.SetErrorLog("Module : UpdateEmailID -" + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Flag;
        }
        //##########################################

        //TRANSFER_TO_NONREPORTED
        //##########################################
        public static bool TransferToNonReported(int CompanyId, int PNRNo, string JourneyStartDate, int RouteId, int RouteTimeID, string SeatList, ref string newSeatList, string JM_Remarks)
        {
            bool Flag = false;
            SqlConnection Conn = new SqlConnection();
            try
            {
                Conn = GetConnection();

                if (Conn.State == ConnectionState.Open)
                {
                    using (SqlCommand Cmd = new SqlCommand("TRANSFER_TO_NONREPORTED", Conn))
                    {
                        // CompanyId is the booking's company, while paraLoginCmpID comes from the
                        // session in AppShared, and the two can differ.
                        AddInParameter(Cmd, "paraCM_CompanyID", SqlDbType.Int, CompanyId);
                        AddInParameter(Cmd, "paraLoginCmpID", SqlDbType.Int, AppShared.Company_Id_Session);
                        AddInParameter(Cmd, "paraBM_BranchID", SqlDbType.Int, AppShared.Branch_Id);
                        // This name lacks the para prefix its neighbours use, and it must match
                        // the parameter name the procedure declares.
                        AddInParameter(Cmd, "BUM_BranchUserID", SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(Cmd, "paraJM_PNRNO", SqlDbType.Int, PNRNo);
                        AddInParameter(Cmd, "paraJMJD_JourneyStartDate", SqlDbType.VarChar, JourneyStartDate);
                        AddInParameter(Cmd, "paraRM_RouteID", SqlDbType.Int, RouteId);
                        AddInParameter(Cmd, "paraRTM_RouteTimeID", SqlDbType.Int, RouteTimeID);
                        AddInParameter(Cmd, "paraSeatList", SqlDbType.VarChar, SeatList);
                        AddInParameter(Cmd, "paraBankAccountID", SqlDbType.Int, AppShared.RegistrationID);
                        // The agent ID is BUM_BranchUserID from the first row of the admin login
                        // table, or 0 when that table has no rows.
                        AddInParameter(Cmd, "paraAM_AgentID", (AppShared.dtAdminUserLogin.Rows.Count > 0) ? AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["BUM_BranchUserID"]) : 0);
                        AddInParameter(Cmd, "paraTransferRemarks", SqlDbType.VarChar, JM_Remarks);
                        // The message, status and new seat list are all output parameters, but
                        // only the message and seat list are read after execution.
                        SqlParameter OutputParamRemarks = AddOutParameter(Cmd, "paraMsg", SqlDbType.VarChar);
                        SqlParameter ParaStatus = AddOutParameter(Cmd, "paraStatus", SqlDbType.Int, 1);
                        SqlParameter ParaNewSeatList = AddOutParameter(Cmd, "paraNewSeatList", SqlDbType.VarChar, 1);

                        Flag = ExecuteCommand(Cmd);
                        // newSeatList is a ref parameter, so the caller's variable is overwritten
                        // with the procedure's output whether or not Flag is true.
                        newSeatList = AppShared.SafeString(ParaNewSeatList.Value);
                        // The procedure's message is shown with an Information icon even when
                        // ExecuteCommand reports failure.
                        ZalviRen.Show(AppShared.SafeString(OutputParamRemarks.Value), "Message", ZalviRen.MessageIcon.Information);
                    }
                }
            }
            catch (Exception Ex)
            {
                // Reset here so that an exception raised after ExecuteCommand succeeded still
                // returns false, for example while reading outputs or showing the message. By then
                // newSeatList may already have been changed.
                Flag = false;
                AppShared.SetErrorLog("Module : TransferToNonReported -" + Ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(Conn);
                Conn = null;
                GC.Collect();
            }
            return Flag;
        }
    }
}
