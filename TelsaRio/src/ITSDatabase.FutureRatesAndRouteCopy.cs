/*
 * Wraps database procedures for inserting weekday fares and future rates, reading stop bookings,
 * future rates and route details, deactivating future rates, saving pickup settings and copying a
 * route, all as static members of the shared partial database class. Every method runs the same
 * loop: it decrypts a starting trial counter, gets a connection from GetConnection and binds
 * parameters with AddInParameter. It then runs the procedure through ExecuteCommand, GetDataTable
 * or GetDataSet, logs any exception through AppShared.SetErrorLog and closes the connection in
 * finally. Most company, IP and registration values come from shared AppShared state rather than
 * from arguments.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Sends one fare row, including the six seat and berth fares, day and active flag, to the
        /// weekday insert procedure. It returns ExecuteCommand's return value from the last pass,
        /// or false if the connection was not open or an exception was logged.
        /// </summary>
        public static bool InsertFareSettingDaywise(PROP_RouteFareSettingDaywise obj)
        {
            // The starting counter comes from decrypting a stored constant. This conversion sits
            // outside the try, so a decrypted value that is not an integer throws to the caller
            // instead of reaching the error log.
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));
            bool Result=false;

            while (true)
            {
                // Resetting on each pass means a pass that fails or finds the connection closed
                // returns false rather than the value from an earlier pass.
                Result = false;

                // This blank connection is a placeholder so that finally always has an object to
                // pass to CloseConnection, even when GetConnection throws before assigning.
                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    // When GetConnection returns a connection that is not open, the command is
                    // skipped, Result stays false and the loop ends at the break below.
                    if (Con.State == System.Data.ConnectionState.Open)
                    {
                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_FareSetting_Daywise_InsertInfo, Con))
                        {
                            // The company is taken from the session, not from obj, so the caller
                            // cannot insert for another company through this method.
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, obj.RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, obj.RT_RouteTimeID);
                            AddInParameter(Com, ITSDBConstant.RTM_RouteTimeMatrixID_FIELD, obj.RTM_RouteTimeMatrixID);
                            AddInParameter(Com, ITSDBConstant.RFSD_ToCityID_FIELD, obj.RFSD_ToCityID);
                            AddInParameter(Com, ITSDBConstant.RFSD_FromCityID_FIELD, obj.RFSD_FromCityID);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSeat_FIELD, obj.RFSD_AcSeat);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSleep_FIELD, obj.RFSD_AcSleep);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSlumb_FIELD, obj.RFSD_AcSlumb);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSeat_FIELD, obj.RFSD_NonAcSeat);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSleep_FIELD, obj.RFSD_NonAcSleep);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSlumb_FIELD, obj.RFSD_NonAcSlumb);
                            AddInParameter(Com, ITSDBConstant.RFSD_Day_FIELD, obj.RFSD_Day);
                            AddInParameter(Com, ITSDBConstant.RRSD_IsActive_FIELD, obj.RRSD_IsActive);
                            AddInParameter(Com, ITSDBConstant.CUM_UserID_FIELD, obj.CUM_UserID);
                            // The logged origin is the live IP and the registration ID joined by
                            // the shared separator constant.
                            AddInParameter(Com, ITSDBConstant.LiveIP_FIELD, AppShared.LiveIP + WeldelorConstant.SPACEBAR + AppShared.RegistrationID);
                            // The screen tag is the route master screen name with the registration
                            // ID appended, so other route screens calling this are logged under
                            // the same name.
                            AddInParameter(Com, ITSDBConstant.Screen_FIELD, ITSDBConstant.RouteMaster_Screen_Name + AppShared.RegistrationID);
                            Result = ExecuteCommand(Com, out boolCommandSuccess);
                            // When the out flag is true and the counter has not passed the
                            // maximum, the counter grows and the loop starts another pass with a
                            // new connection. For example, with a start of 1, increment 1 and
                            // maximum 3, passes run at counters 1, 2, 3 and 4, and the fourth ends
                            // because 4 exceeds 3.
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The full exception text is logged after the method's own prefix. The result
                    // is forced to false so that a partly run command does not report success.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_InsertFareSettingDaywise_Method + ex.ToString());
                    Result = false;
                }
                finally
                {
                    // Closing in finally releases the connection on every pass, including before a
                    // continue, so repeated passes do not hold several connections open.
                    CloseConnection(Con);
                    Con = null;
                    // A full garbage collection runs after every pass, which adds its cost to each
                    // call of this method.
                    GC.Collect();
                }
                // Reached after a normal pass whose continue condition failed, after a logged
                // exception, or when the connection was not open. It is the only way out of the
                // loop.
                break;
            }

            return Result;
        }

        /// <summary>
        /// Returns the rows the stop booking procedure gives for one route and route time within
        /// the session company. The table is empty when the connection is not open or an exception
        /// is logged.
        /// </summary>
        public static DataTable GetStopBooking(int RM_RouteID, int RT_RouteTimeID)
        {
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));
            DataTable ResultTable = new DataTable();

            while (true)
            {
                // A fresh table on each pass makes a failed pass return an empty table rather than
                // rows left from an earlier pass.
                ResultTable = new DataTable();

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {
                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_StopMaster_StopBooking_Select_UsingRouteTimeIDInfo, Con))
                        {
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, RT_RouteTimeID);
                            ResultTable = GetDataTable(Com, out boolCommandSuccess);
                            // Same continue rule as the insert methods: a true out flag within the
                            // counter limit runs the query again and replaces the table with the
                            // new result.
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // No rows are added on failure, so callers get an empty table and cannot tell
                    // an error from a route with no stop bookings.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_GetStopBooking_Method + ex.ToString());
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return ResultTable;
        }


        /// <summary>
        /// Saves the pickup setting for a route, route time and destination city by calling the
        /// route time matrix insert procedure. It returns ExecuteCommand's return value or false.
        /// </summary>
        public static bool SetRouteTime_PickupSettingInfo(PROP_RouteTimeMatrix obj)
        {

            // Unlike the other methods, res is not reset at the top of each pass, so a pass that
            // finds the connection closed keeps the value from the previous pass.
            bool res = false;
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));

            while (true)
            {

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {

                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_TimeTran_RouteTimeMatrix_Insert_UsingPickUpSettingInfo, Con))
                        {
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);

                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, obj.RM_RouteID);

                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, obj.RT_RouteTimeID);

                            AddInParameter(Com, ITSDBConstant.RTM_ToCityID_FIELD, obj.RTM_ToCityID);

                            AddInParameter(Com, ITSDBConstant.CUM_UserID_FIELD, obj.CUM_UserID);

                            // This call sends the IP and registration ID but no screen name.
                            AddInParameter(Com, ITSDBConstant.LiveIP_FIELD, AppShared.LiveIP + WeldelorConstant.SPACEBAR + AppShared.RegistrationID);

                            res = ExecuteCommand(Com, out boolCommandSuccess);
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_SetRouteTime_PickupSettingInfo_Method + ex.ToString());
                    // A logged exception always yields false, even if an earlier pass had
                    // succeeded.
                    res = false;
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return res;

        }


        /// <summary>
        /// Reads the future rate list for the company given as an argument instead of the session
        /// company. A caller can therefore query any company ID it passes.
        /// </summary>
        public static DataTable GetFutureRate(int CM_CompanyID)
        {
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));

            DataTable ResultTable = new DataTable();

            while (true)
            {
                ResultTable = new DataTable();

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == ConnectionState.Open)
                    {

                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_FareSetting_Datewise_Select_FutureRate, Con))
                        {
                            // The only parameter is the company ID, so filtering by route or date
                            // is left to the procedure or to the caller.
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, CM_CompanyID);
                            
                            ResultTable = GetDataTable(Com, out boolCommandSuccess);

                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }


                catch (Exception ex)
                {
                    // On failure the fresh empty table from the start of the pass is returned.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_GetFutureRate_Method + ex.ToString());

                }


                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;


            }
            return ResultTable;

        }

        /// <summary>
        /// Returns the future rate rows for one route, route time and date within the session
        /// company.
        /// </summary>
        public static DataTable GetFutureRate_Detail(int RM_RouteID, int RT_RouteTimeID, string FRS_Date)
        {

            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));

            DataTable ResultTable = new DataTable();

            while (true)
            {
                ResultTable = new DataTable();

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {
                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_FareSetting_Datewise_Select__FutureRate_Detail, Con))
                        {
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, RT_RouteTimeID);
                            // The date goes through unchanged as a string under the Commadate
                            // field, so its format must match what the procedure parses. The
                            // insert and deactivate methods bind the same field.
                            AddInParameter(Com, ITSDBConstant.Commadate_FIELD, FRS_Date);
                            ResultTable = GetDataTable(Com, out boolCommandSuccess);
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // This method logs under a prefix of its own, separate from the GetFutureRate
                    // prefix, so failures of the two reads can be told apart in the log.
                    AppShared.SetErrorLog(ITSDBConstant.GetLogError_FutureRateDetailTable_Method + ex.ToString());
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return ResultTable;
        }


        /// <summary>
        /// Sends one dated fare row to the datewise insert procedure. It returns the out flag from
        /// ExecuteCommand rather than its return value.
        /// </summary>
        public static bool InsertFutureRate(PROP_RouteFareSettingDatewise obj)
        {
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));
            bool Result = false;
            // Declared outside the loop and never reset, this flag keeps the value set by the last
            // completed ExecuteCommand call. If a later pass throws before that call finishes, the
            // method still returns the earlier value.
            bool boolCommandSuccess = false;
            while (true)
            {
                SqlConnection Con = new SqlConnection();

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {
                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_FareSetting_Datewise_InsertInfo, Con))
                        {
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, obj.RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, obj.RT_RouteTimeID);
                            AddInParameter(Com, ITSDBConstant.RTM_RouteTimeMatrixID_FIELD, obj.RTM_RouteTimeMatrixID);
                            AddInParameter(Com, ITSDBConstant.RFSD_ToCityID_FIELD, obj.RFSD_ToCityID);
                            AddInParameter(Com, ITSDBConstant.RFSD_FromCityID_FIELD, obj.RFSD_FromCityID);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSeat_FIELD, obj.RFSD_AcSeat);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSleep_FIELD, obj.RFSD_AcSleep);
                            AddInParameter(Com, ITSDBConstant.RFSD_AcSlumb_FIELD, obj.RFSD_AcSlumb);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSeat_FIELD, obj.RFSD_NonAcSeat);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSleep_FIELD, obj.RFSD_NonAcSleep);
                            AddInParameter(Com, ITSDBConstant.RFSD_NonAcSlumb_FIELD, obj.RFSD_NonAcSlumb);
                            AddInParameter(Com, ITSDBConstant.CUM_UserID_FIELD, obj.CUM_UserID);
                            // The date travels in the object's Commadate string and must use the
                            // same format as the one GetFutureRate_Detail and
                            // InActiveFutureRateDetails pass.
                            AddInParameter(Com, ITSDBConstant.Commadate_FIELD, obj.Commadate);
                            AddInParameter(Com, ITSDBConstant.RFSD_IsActive_FIELD, obj.RFSD_IsActive);
                            AddInParameter(Com, ITSDBConstant.LiveIP_FIELD, AppShared.LiveIP + WeldelorConstant.SPACEBAR + AppShared.RegistrationID);
                            AddInParameter(Com, ITSDBConstant.Screen_FIELD, ITSDBConstant.RouteMaster_Screen_Name + AppShared.RegistrationID);
                            // Result receives ExecuteCommand's return value, but only
                            // boolCommandSuccess decides the loop and the method's result.
                            Result = ExecuteCommand(Com, out boolCommandSuccess);
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The catch does not change boolCommandSuccess, so a failure on the first pass
                    // returns its initial false.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_InsertFutureRate_Method + ex.ToString());
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return boolCommandSuccess;
        }




        /// <summary>
        /// Marks the future rate rows for a route, route time and date as inactive for the company
        /// given as an argument. It returns ExecuteCommand's return value.
        /// </summary>
        public static bool InActiveFutureRateDetails(int RM_RouteID, int RT_RouteTimeID, string FRS_Date, int CM_CompanyID)
        {
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));
            bool boolCommandSuccess = false;

            while (true)
            {
                // Here the names are swapped compared with the other methods. boolCommandSuccess
                // holds the return value that is handed back, while boolStatus receives the out
                // flag that decides whether the loop runs again.
                boolCommandSuccess = false;
                
                SqlConnection Con = new SqlConnection();
                bool boolStatus = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {
                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_FareSetting_Datewise_InActive_FutureRateDetails, Con))
                        {
                            // The company comes from the caller, as in GetFutureRate, not from the
                            // session.
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, CM_CompanyID);
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.RT_RouteTimeID_FIELD, RT_RouteTimeID);
                            AddInParameter(Com, ITSDBConstant.Commadate_FIELD, FRS_Date);
                            boolCommandSuccess = ExecuteCommand(Com, out boolStatus);
                            // A repeat pass runs the same deactivation again for the same route,
                            // time and date.
                            if (boolStatus == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_InActiveFutureRateDetails_Method + ex.ToString());
                    // Forcing false on exception means the caller sees failure even when the out
                    // flag of an earlier pass was true.
                    boolCommandSuccess = false;
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return boolCommandSuccess;
        }




        /// <summary>
        /// Reads route details as a DataSet, so the procedure may return several result tables.
        /// Callers index those tables by position.
        /// </summary>
        public static DataSet GetRouteDetail(int RM_RouteID)
        {
            // This counter plays the same role as trialno in the other methods.
            int Trial = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));

            DataSet Result = new DataSet();

            while (true)
            {
                // Each pass starts from an empty DataSet, so a failure returns one with no tables.
                // A caller indexing Tables[0] without checking would then throw.
                Result = new DataSet();

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {

                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_Master_Select_GetRouteDetail, Con))
                        {
                            // The route ID is bound before the company here. The order does not
                            // matter if the helper binds parameters by name.
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);

                            Result = GetDataSet(Com, out boolCommandSuccess);

                            if (boolCommandSuccess == true && Trial <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                Trial += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }



                }


                catch (Exception ex)
                {
                    // The exception is only logged, and the caller receives the empty DataSet from
                    // the start of the failed pass.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_GetRouteDetail_Method + ex.ToString());
                }
                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;
            }
            return Result;
        }

        /// <summary>
        /// Asks the route copy procedure to copy the given route with a new arrangement, bus
        /// category, bus type, advance booking limit, display name and phone booking setting. It
        /// returns the procedure's result table.
        /// </summary>
        public static DataTable Route_Copy(int RM_RouteID, int CSAM_CompanyArrangementID, int BCM_BusCategoryID, int RM_AdvanceBookingMaxDay, string RM_RouteNameDisplay, int RM_AllowPhoneBooking,int BTM_BusTypeID)
        {
            int trialno = Convert.ToInt32(ITSEncryption.Decrypt(WeldelorConstant.TRIAlNUMBER));

            DataTable ResultTable = new DataTable();

            while (true)
            {
                ResultTable = new DataTable();

                SqlConnection Con = new SqlConnection();
                bool boolCommandSuccess = false;

                try
                {
                    Con = GetConnection();
                    if (Con.State == System.Data.ConnectionState.Open)
                    {

                        using (SqlCommand Com = new SqlCommand(ITSDBProcedures.Route_Copy, Con))
                        {
                            AddInParameter(Com, ITSDBConstant.RM_RouteID_FIELD, RM_RouteID);
                            AddInParameter(Com, ITSDBConstant.Company_Id_FIELD, AppShared.Company_Id_Session);
                            AddInParameter(Com, ITSDBConstant.CSAM_CompanyArrangementID_FIELD, CSAM_CompanyArrangementID);
                            AddInParameter(Com, ITSDBConstant.BCM_BusCategoryID_FIELD, BCM_BusCategoryID);
                            // The bus type goes under BusTypeMasterID_FIELD, although the argument
                            // is last in the method signature.
                            AddInParameter(Com, ITSDBConstant.BusTypeMasterID_FIELD, BTM_BusTypeID);
                            AddInParameter(Com, ITSDBConstant.RM_AdvanceBookingMaxDay_FIELD, RM_AdvanceBookingMaxDay);
                            AddInParameter(Com, ITSDBConstant.RM_RouteNameDisplay_FIELD, RM_RouteNameDisplay);
                            // Phone booking is passed as an int rather than a bool, so the value
                            // the procedure expects must be agreed with callers.
                            AddInParameter(Com, ITSDBConstant.RM_AllowPhoneBooking_FIELD, RM_AllowPhoneBooking);
                            // The user comes from AppShared.Branch_User_Id, not from a caller
                            // argument as in the insert methods.
                            AddInParameter(Com, ITSDBConstant.CUM_UserID_FIELD, AppShared.Branch_User_Id);
                            // Only the live IP is sent here, without the registration ID, and no
                            // screen name is bound.
                            AddInParameter(Com, ITSDBConstant.LiveIP_FIELD, AppShared.LiveIP);
                            ResultTable = GetDataTable(Com, out boolCommandSuccess);

                            // Because a true out flag within the counter limit starts another
                            // pass, the copy procedure can run again on the same route. The table
                            // from the last pass is the one returned.
                            if (boolCommandSuccess == true && trialno <= WeldelorConstant.TRIAlNUMBER_MAX)
                            {
                                trialno += WeldelorConstant.TRIAlNUMBER_INCREMENT;
                                continue;
                            }
                        }
                    }
                }


                catch (Exception ex)
                {
                    // On failure the empty table from the start of the pass comes back, so callers
                    // cannot tell whether any copy was made before the exception.
                    AppShared.SetErrorLog(ITSDBConstant.SetLogError_Route_Copy_Method + ex.ToString());

                }


                finally
                {
                    CloseConnection(Con);
                    Con = null;
                    GC.Collect();
                }
                break;


            }
            // Returns the table from the last completed pass, or an empty table when the
            // connection was not open or the command failed.
            return ResultTable;
        }


    }
}
