/*
 * Runs database commands for temporary seat holds, machine registration records, booking
 * cancellation and putting phone tickets on hold. Each method follows the same path: it takes a
 * connection from GetConnection and proceeds only if it is open. It then builds a command, adds
 * input parameters through AddInParameter, runs it with ExecuteCommand and, on success, reads any
 * output parameters. Exceptions are logged through SetErrorLog rather than rethrown, and a finally
 * block closes the connection on every path. Several parameters come from shared AppShared state
 * rather than from the arguments, so that state must be populated before these methods are called.
 */
using System;
using System.Data;
using System.Management;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Net.NetworkInformation;
using static TelsaRio.AppShared;
using System.Reflection.Emit;
using TelsaRio.Class.Properties;
namespace TelsaRio
{
    public static partial class ITSDatabase
    {

        /// <summary>
        /// Returns the output ID as a string only for a single hold whose command succeeds; for
        /// example, if the command sets the output parameter to 42, the result is "42". A multiple
        /// hold, a failed command, a closed connection or an exception all leave the empty string.
        /// </summary>
        public static string InsertTempHold(TelsaRio.Class.Properties.dbParameters OBJECTS)
        {
            string functionReturnValue = "";
            // This placeholder connection is replaced by GetConnection's result, but it means the
            // finally block has an object to pass to CloseAndDisposeConnection even if
            // GetConnection throws.
            var objCn = new System.Data.SqlClient.SqlConnection();
            try
            {

                objCn = GetConnection();
                // When the connection comes back in any state other than Open, no command is built
                // and the default return value is kept.
                if (objCn.State == System.Data.ConnectionState.Open)
                {
                    // HoldMultiple selects which of two command names to run; both receive the
                    // same input parameter list below.
                    string sp_name = (!OBJECTS.HoldMultiple)
                        ? (TID + IDS757720)
                        : (TID + IDS843062);
                    using (System.Data.SqlClient.SqlCommand ObjCmd = new System.Data.SqlClient.SqlCommand(sp_name, objCn))
                    {
                        AddInParameter(ObjCmd, TID + IDS212706, System.Data.SqlDbType.SmallInt, OBJECTS.CM_CompanyID);
                        AddInParameter(ObjCmd, TID + IDS791161, System.Data.SqlDbType.SmallInt, OBJECTS.BM_BranchID);
                        AddInParameter(ObjCmd, TID + IDS921126, System.Data.SqlDbType.Int, OBJECTS.UM_UserID);
                        AddInParameter(ObjCmd, TID + IDS947222, System.Data.SqlDbType.SmallInt, OBJECTS.CM_CompanyID_BookBy);
                        AddInParameter(ObjCmd, TID + IDS310179, System.Data.SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        AddInParameter(ObjCmd, TID + IDS280959, System.Data.SqlDbType.Int, OBJECTS.JM_JourneyTo);
                        AddInParameter(ObjCmd, TID + IDS954950, System.Data.SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(ObjCmd, TID + IDS715620, System.Data.SqlDbType.VarChar, OBJECTS.JM_JourneyStartTime);
                        AddInParameter(ObjCmd, TID + IDS865637, System.Data.SqlDbType.VarChar, OBJECTS.JM_JourneyCityTime);
                        AddInParameter(ObjCmd, TID + IDS421662, System.Data.SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(ObjCmd, TID + IDS436517, System.Data.SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(ObjCmd, TID + IDS213731, System.Data.SqlDbType.VarChar, OBJECTS.BAD_SeatNo);
                        // This Bit parameter is given a fixed value from the shared string
                        // constants, not a value from OBJECTS.
                        AddInParameter(ObjCmd, TID + IDS873763, System.Data.SqlDbType.Bit, TID + IDS784894);
                        // Passed without an explicit SqlDbType, so this goes through the
                        // AddInParameter overload that infers the type from the value.
                        AddInParameter(ObjCmd, TID + IDS595015, OBJECTS.PSI_IsSameDay);
                        System.Data.SqlClient.SqlParameter param_ID = null;
                        if (!OBJECTS.HoldMultiple)
                        {
                            param_ID = AddOutParameter(ObjCmd, TID + IDS293024, System.Data.SqlDbType.Int, TID + IDS623840);
                        }
                        // ExecuteCommand reports success as a bool; the output value is read only
                        // after it returns true, since it is not populated before execution.
                        bool success = ExecuteCommand(ObjCmd);
                        if (success)
                        {
                            if (!OBJECTS.HoldMultiple)
                            {
                                functionReturnValue = param_ID.Value.ToString();
                            }
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The exception text is appended to a fixed prefix and logged; the caller sees
                // only the default empty-string result.
                SetErrorLog(TID + IDS866935 + ex.ToString());
            }
            finally
            {
                // Runs after success, failure or exception alike; it releases the connection and
                // then forces a garbage collection on every call.
                CloseAndDisposeConnection(objCn);
                objCn = null;
                GC.Collect();
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Releases a held seat using the same company, branch, user, journey, route and seat keys
        /// as the single-hold insert, without the booked-by company, city time or flag parameters.
        /// The result is ExecuteCommand's bool, and it is false when the connection is not open or
        /// an exception is logged.
        /// </summary>
        public static bool ReleaseTempHold(TelsaRio.Class.Properties.dbParameters OBJECTS)
        {
            bool functionReturnValue = false;
            var objCn = new System.Data.SqlClient.SqlConnection();
            try
            {

                objCn = GetConnection();
                if (objCn.State == System.Data.ConnectionState.Open)
                {

                    using (System.Data.SqlClient.SqlCommand ObjCmd = new System.Data.SqlClient.SqlCommand(TID + IDS356565, objCn))
                    {
                        AddInParameter(ObjCmd, TID + IDS212706, System.Data.SqlDbType.SmallInt, OBJECTS.CM_CompanyID);
                        AddInParameter(ObjCmd, TID + IDS791161, System.Data.SqlDbType.SmallInt, OBJECTS.BM_BranchID);
                        AddInParameter(ObjCmd, TID + IDS921126, System.Data.SqlDbType.Int, OBJECTS.UM_UserID);
                        AddInParameter(ObjCmd, TID + IDS310179, System.Data.SqlDbType.Int, OBJECTS.JM_JourneyFrom);
                        AddInParameter(ObjCmd, TID + IDS280959, System.Data.SqlDbType.Int, OBJECTS.JM_JourneyTo);
                        AddInParameter(ObjCmd, TID + IDS954950, System.Data.SqlDbType.VarChar, OBJECTS.JM_JourneyStartDate);
                        AddInParameter(ObjCmd, TID + IDS715620, System.Data.SqlDbType.VarChar, OBJECTS.JM_JourneyStartTime);
                        AddInParameter(ObjCmd, TID + IDS421662, System.Data.SqlDbType.Int, OBJECTS.RM_RouteID);
                        AddInParameter(ObjCmd, TID + IDS436517, System.Data.SqlDbType.Int, OBJECTS.RT_RouteTimeID);
                        AddInParameter(ObjCmd, TID + IDS213731, System.Data.SqlDbType.VarChar, OBJECTS.BAD_SeatNo);
                        // The modifying user comes from AppShared.Branch_User_Id rather than from
                        // OBJECTS, so that shared value must be set before the call.
                        AddInParameter(ObjCmd, TID + IDS493134, System.Data.SqlDbType.Int, AppShared.Branch_User_Id);

                        functionReturnValue =  ExecuteCommand(ObjCmd);
                    }
                }
            }
            catch (System.Exception ex)
            {
                SetErrorLog(TID + IDS396924 + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objCn);
                objCn = null;
                GC.Collect();
            }
            return functionReturnValue;
        }
        /// <summary>
        /// Passes all 18 caller-supplied machine, owner, company and version values straight
        /// through as input parameters, with no checks in this method. Returns ExecuteCommand's
        /// result, or false if the connection is not open or an exception is logged.
        /// </summary>
        public static bool InsertRecordForPcRegister(string systemName, string systemProcessorID, string processorName, string systemDesktopName, string primaryOwnerName, string systemRegistryName, string roles, string biosCharacteristics, string base_bord_sno, int isActive, string companyName, string branchName, string userName, string macAddress, string macAddress_New, string appVersion, int isChild, int CompanyID)
        {



            bool functionReturnValue = false;
            var objCn = new System.Data.SqlClient.SqlConnection();
            try
            {

                objCn = GetConnection();
                if (objCn.State == System.Data.ConnectionState.Open)
                {
                    using (System.Data.SqlClient.SqlCommand ObjCmd = new System.Data.SqlClient.SqlCommand(TID + IDS423454, objCn))
                    {
                        AddInParameter(ObjCmd, TID + IDS931665, System.Data.SqlDbType.VarChar, systemName);
                        AddInParameter(ObjCmd, TID + IDS318917, System.Data.SqlDbType.VarChar, systemProcessorID);
                        AddInParameter(ObjCmd, TID + IDS441938, System.Data.SqlDbType.VarChar, processorName);
                        AddInParameter(ObjCmd, TID + IDS636827, System.Data.SqlDbType.VarChar, systemDesktopName);
                        AddInParameter(ObjCmd, TID + IDS836818, System.Data.SqlDbType.VarChar, primaryOwnerName);
                        AddInParameter(ObjCmd, TID + IDS558114, System.Data.SqlDbType.VarChar, systemRegistryName);
                        AddInParameter(ObjCmd, TID + IDS784909, System.Data.SqlDbType.VarChar, roles);
                        AddInParameter(ObjCmd, TID + IDS130726, System.Data.SqlDbType.VarChar, biosCharacteristics);
                        AddInParameter(ObjCmd, TID + IDS387979, System.Data.SqlDbType.Int, isActive);
                        AddInParameter(ObjCmd, TID + IDS398106, System.Data.SqlDbType.VarChar, base_bord_sno);
                        AddInParameter(ObjCmd, TID + IDS496484, System.Data.SqlDbType.VarChar, companyName);
                        AddInParameter(ObjCmd, TID + IDS543362, System.Data.SqlDbType.VarChar, branchName);
                        AddInParameter(ObjCmd, TID + IDS385429, System.Data.SqlDbType.VarChar, userName);
                        AddInParameter(ObjCmd, TID + IDS484923, System.Data.SqlDbType.VarChar, macAddress);
                        AddInParameter(ObjCmd, TID + IDS174483, System.Data.SqlDbType.VarChar, macAddress_New);
                        AddInParameter(ObjCmd, TID + IDS822716, System.Data.SqlDbType.VarChar, appVersion);
                        // isActive and isChild are sent as Int values, not Bit, so callers pass 0
                        // or 1 as plain integers.
                        AddInParameter(ObjCmd, TID + IDS114392, System.Data.SqlDbType.Int, isChild);
                        AddInParameter(ObjCmd, TID + IDS212706, System.Data.SqlDbType.Int, CompanyID);
                        functionReturnValue = ExecuteCommand(ObjCmd);
                    }
                }
            }
            catch (System.Exception ex)
            {
                SetErrorLog(TID + IDS527605 + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objCn);
                objCn = null;
                GC.Collect();
            }
            return functionReturnValue;
        }

        /// <summary>
        /// Returns true only when the cancellation command executes; cancelStatus and
        /// paraModifyBranchUser carry the command's output values, and callers interpret their
        /// meaning.
        /// </summary>
        public static bool BookingCancel(int cm_CompanyID, int jm_PNRNO, int btm_BookingTypeID, int jm_CancelBy, int jm_CancelBy_BranchID, double jm_Cancel_Amount, int paraIsBlackList, double RefundAmount, string RefundRemarks, out int cancelStatus, out string paraModifyBranchUser,int IsWalletCancellation,int Cancel_RemarkID)
        {
            bool functionReturnValue = false;
            // The out arguments are assigned defaults up front, so they hold 0 and "" on every
            // early or failing return, including a closed connection or an exception.
            cancelStatus = 0;
            paraModifyBranchUser = "";

            var objCn = new System.Data.SqlClient.SqlConnection();
            try
            {

                objCn = GetConnection();
                if (objCn.State == System.Data.ConnectionState.Open)
                {

                    using (System.Data.SqlClient.SqlCommand ObjCmd = new System.Data.SqlClient.SqlCommand(TID + IDS976370, objCn))
                    {
                        AddInParameter(ObjCmd, TID + IDS212706, System.Data.SqlDbType.SmallInt, cm_CompanyID);
                        AddInParameter(ObjCmd, TID + IDS411701, System.Data.SqlDbType.Int, jm_PNRNO);
                        AddInParameter(ObjCmd, TID + IDS703456, System.Data.SqlDbType.Int, jm_CancelBy);
                        AddInParameter(ObjCmd, TID + IDS961129, System.Data.SqlDbType.SmallInt, jm_CancelBy_BranchID);
                        AddInParameter(ObjCmd, TID + IDS874623, System.Data.SqlDbType.Decimal, jm_Cancel_Amount);
                        AddInParameter(ObjCmd, TID + IDS183718, System.Data.SqlDbType.Int, btm_BookingTypeID);
                        AddInParameter(ObjCmd, TID + IDS268576, System.Data.SqlDbType.Int, paraIsBlackList);
                        AddInParameter(ObjCmd, TID + IDS261309, System.Data.SqlDbType.Decimal, RefundAmount);
                        AddInParameter(ObjCmd, TID + IDS767769, System.Data.SqlDbType.VarChar, RefundRemarks);
                        // Registration ID, agent refund type, branch user ID and assembly value
                        // are read from AppShared, not from the arguments.
                        AddInParameter(ObjCmd, TID + IDS229259, System.Data.SqlDbType.Int, AppShared.RegistrationID);
                        AddInParameter(ObjCmd, TID + IDS715535, System.Data.SqlDbType.Int, AppShared.AgentRefundType);
                        AddInParameter(ObjCmd, TID + IDS650434, System.Data.SqlDbType.Int, IsWalletCancellation);
                        // The admin user ID is read from the first row of dtAdminUserLogin, using
                        // a column named like the parameter; with zero rows it falls back to 0.
                        // dtAdminUserLogin must itself be non-null for the Rows.Count check to
                        // run.
                        AddInParameter(ObjCmd, TID + IDS921126, AppShared.dtAdminUserLogin.Rows.Count > 0 ? AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0][TID + IDS921126]) : 0);
                        AddInParameter(ObjCmd, TID + IDS799903, System.Data.SqlDbType.Int, Cancel_RemarkID);
                        AddInParameter(ObjCmd, TID + IDS184762, System.Data.SqlDbType.Int, AppShared.Branch_User_Id);
                        AddInParameter(ObjCmd, TID + IDS842059, AppShared.CurrentTelsaRioAssembly);


                        // Both output parameters are registered before execution; the
                        // modify-branch-user parameter also receives an extra value argument
                        // alongside its VarChar type.
                        System.Data.SqlClient.SqlParameter param_cancelStatus = AddOutParameter(ObjCmd, TID + IDS976176, System.Data.SqlDbType.Int);
                        System.Data.SqlClient.SqlParameter param_modifyBranchUser = AddOutParameter(ObjCmd, TID + IDS377245, System.Data.SqlDbType.VarChar, TID + IDS735977);

                        functionReturnValue = ExecuteCommand(ObjCmd);
                        if (functionReturnValue)
                        {
                            // ConvertToInt32 and SafeString turn the raw parameter values into an
                            // int and a string. These are read only inside the success branch, so
                            // a failed command leaves the defaults of 0 and "".
                            cancelStatus = ConvertToInt32(param_cancelStatus.Value); 
                            paraModifyBranchUser = SafeString(param_modifyBranchUser.Value);
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                SetErrorLog(TID + IDS146103 + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objCn);
                objCn = null;
                GC.Collect();
            }

            return functionReturnValue;
        }


        /// <summary>
        /// Sets or clears the phone-hold value on a PNR and records the modifying user and journey
        /// end time. Returns ExecuteCommand's result, or false on a closed connection or a logged
        /// exception.
        /// </summary>
        public static bool PutPhoneTicketOnHold(int jm_ModifyBy, int jm_PNRNO, int jm_PhoneOnHold, string JM_JourneyEndTime)
        {
            bool functionReturnValue = false;
            var objCn = new System.Data.SqlClient.SqlConnection();
            try
            {

                objCn = GetConnection();
                if (objCn.State == System.Data.ConnectionState.Open)
                {

                    using (System.Data.SqlClient.SqlCommand ObjCmd = new System.Data.SqlClient.SqlCommand(TID + IDS752749, objCn))
                    {
                        AddInParameter(ObjCmd, TID + IDS493134, System.Data.SqlDbType.Int, jm_ModifyBy);
                        AddInParameter(ObjCmd, TID + IDS411701, System.Data.SqlDbType.Int, jm_PNRNO);
                        AddInParameter(ObjCmd, TID + IDS291797, System.Data.SqlDbType.Int, jm_PhoneOnHold);
                        // The end time is upper-cased before binding, for example "10:30 pm"
                        // becomes "10:30 PM". A null JM_JourneyEndTime throws here, and the catch
                        // block then logs it and returns false.
                        AddInParameter(ObjCmd, TID + IDS666683, System.Data.SqlDbType.VarChar, JM_JourneyEndTime.ToUpper());

                        // No output parameters are read here; the bool from ExecuteCommand is the
                        // method's entire result.
                        functionReturnValue = ExecuteCommand(ObjCmd);
                    }

                }
            }
            catch (System.Exception ex)
            {
                SetErrorLog(TID + IDS176098 + ex.ToString());
            }
            finally
            {
                CloseAndDisposeConnection(objCn);
                objCn = null;
                GC.Collect();
            }

            return functionReturnValue;
        }
    }
}
