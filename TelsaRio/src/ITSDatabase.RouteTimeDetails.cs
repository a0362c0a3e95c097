/*
 * Wraps stored procedures for route times, bus categories, extra and day-wise dates,
 * advance-booking checks, middle cities and pickup or drop points in static methods on the partial
 * ITSDatabase class. Every method follows one pattern: it opens a connection with GetConnection,
 * binds parameters with AddInParameter, and runs the procedure through GetDataTable or
 * ExecuteCommand. When that call raises the rlog flag, the method retries up to three more times.
 * Most calls also bind the company id held in AppShared.Company_Id_Session. Exceptions are written
 * to AppShared.SetErrorLog rather than thrown, so callers get a table, possibly empty, instead of
 * an error.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Returns the rows that SP_select_RouteTimeDetail gives for one route time id. This call
        /// and GetRouteTimeExtraDates bind only the id and no company id. The result is never null:
        /// a closed connection or a caught exception both yield an empty DataTable.
        /// </summary>
        public static DataTable GetRouteTimeDetail(int RT_RouteTimeID)
        {
            DataTable dtbl;
            // Counts retries, not attempts. With the check below, GetDataTable can run at most
            // four times per call: once at first and three more times.
            int retryCount = 0;
            while (true)
            {
                // The table is rebuilt at the top of every pass, so a retry drops whatever the
                // failed attempt produced. Only the last attempt's table reaches the return.
                dtbl = new DataTable();
                // Starting with an unopened instance keeps objConnection non-null if GetConnection
                // throws, so the finally block still has an object to pass to CloseConnection.
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    // If GetConnection hands back a connection that isn't open, no command runs.
                    // The loop breaks with the empty table from the top of the pass, and this case
                    // is neither retried nor logged.
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand2 = new SqlCommand("SP_select_RouteTimeDetail", objConnection))
                        {
                            AddInParameter(selectCommand2, "RT_RouteTimeID", RT_RouteTimeID);

                            // GetDataTable reports rlog through an out parameter; that flag alone
                            // decides whether this pass is repeated.
                            dtbl = GetDataTable(selectCommand2, out rlog);
                            if (rlog)
                            {
                                // Trace with rlog true on every attempt: on the first pass
                                // retryCount goes from 0 to 1 and the loop continues, and the
                                // second and third passes take it to 2 and then 3. On the fourth
                                // pass 3 < 3 is false, so control falls through to break and that
                                // fourth table is returned as it stands.
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    // The continue leaves the try block, so the finally block
                                    // closes this pass's connection before the next pass opens a
                                    // new one. Connections therefore never pile up across retries.
                                    continue;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // An exception ends the method after logging; it is never retried. If
                    // GetDataTable itself threw, dtbl still holds the empty table created for this
                    // pass.
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    // The collection runs in the finally block, so it happens once per attempt,
                    // retried ones included, and once more on the pass that finally breaks.
                    System.GC.Collect();
                }
                // Reached after a good result, after the retry limit, after a closed connection or
                // after a caught exception; all of them return the current dtbl.
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Looks up bus categories matching Search through SP_select_BC_BusCategory, with the same
        /// four-attempt retry and empty-table-on-failure rules as GetRouteTimeDetail.
        /// </summary>
        public static DataTable GetBusCategory(string Search)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand1 = new SqlCommand("SP_select_BC_BusCategory", objConnection))
                        {
                            // Search is bound unchanged, with no trimming or null check here. Any
                            // matching rules come from the stored procedure.
                            AddInParameter(selectCommand1, "Search", Search);
                            // The company id comes from AppShared.Company_Id_Session, like the
                            // other lookups in this class.
                            AddInParameter(selectCommand1, "Company_Id", AppShared.Company_Id_Session);

                            dtbl = GetDataTable(selectCommand1, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Fetches the extra dates tied to one route time through SP_select_RouteTimeExtraDates.
        /// Like GetRouteTimeDetail, it filters by the route time id alone and binds no company id.
        /// </summary>
        public static DataTable GetRouteTimeExtraDates(int RT_RouteTimeID)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand5 = new SqlCommand("SP_select_RouteTimeExtraDates", objConnection))
                        {
                            AddInParameter(selectCommand5, "RT_RouteTimeID", RT_RouteTimeID);

                            dtbl = GetDataTable(selectCommand5, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Reads day-wise data for a route time through SP_select_RouteDaysData, scoped to the
        /// session company id, and retries up to three times when rlog is raised.
        /// </summary>
        public static DataTable GetRouteTimeDaysDetail(int RT_RouteTimeID)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand2 = new SqlCommand("SP_select_RouteDaysData", objConnection))
                        {
                            // The company id is bound first here, but parameters are bound by
                            // name, so their order doesn't matter to the command.
                            AddInParameter(selectCommand2, "Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(selectCommand2, "RT_RouteTimeID", RT_RouteTimeID);

                            dtbl = GetDataTable(selectCommand2, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Runs SP_select_CheckAdvanceBooking for a route time and a date string and returns
        /// whatever table the procedure yields. The method itself makes no yes or no decision;
        /// callers must read the answer from the rows.
        /// </summary>
        public static DataTable CheckAdvanceBooking(int RT_RouteTimeID, string Commadate)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();

                SqlConnection objConnection = new SqlConnection();

                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand2 = new SqlCommand("SP_select_CheckAdvanceBooking", objConnection))
                        {
                            AddInParameter(selectCommand2, "Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(selectCommand2, "RT_RouteTimeID", RT_RouteTimeID);
                            // Commadate goes through exactly as the caller built it. No parsing,
                            // splitting or validation happens in this method.
                            AddInParameter(selectCommand2, "Commadate", Commadate);
                            dtbl = GetDataTable(selectCommand2, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Saves an edited route time by sending every field of a PROP_RTCopy to
        /// SP_Update_tRouteTime. Unlike UpdatePickupInfo, it reads the result back as a DataTable,
        /// so the procedure's output rows reach the caller.
        /// </summary>
        public static DataTable RouteTimeEdit(PROP_RTCopy obj)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();

                SqlConnection objConnection = new SqlConnection();

                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand insertCommand19 = new SqlCommand("SP_Update_tRouteTime", objConnection))
                        {
                            // Company id and user id come from different places: the company comes
                            // from the session in AppShared, while UM_UserID is taken from the
                            // passed object.
                            AddInParameter(insertCommand19, "@Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(insertCommand19, "@RT_RouteTimeID", obj.RT_RouteTimeID);
                            AddInParameter(insertCommand19, "@RT_FromDate", obj.RT_FromDate);
                            AddInParameter(insertCommand19, "@RT_ToDate", obj.RT_ToDate);
                            AddInParameter(insertCommand19, "@RT_Hour", obj.RT_Hour);
                            AddInParameter(insertCommand19, "@RT_Min", obj.RT_Min);
                            AddInParameter(insertCommand19, "@RT_AMPM", obj.RT_AMPM);
                            AddInParameter(insertCommand19, "@RT_Mean", obj.RT_Mean);
                            AddInParameter(insertCommand19, "@RT_UseSameDate", obj.RT_UseSameDate);
                            AddInParameter(insertCommand19, "@RT_Category", obj.RT_Category);
                            AddInParameter(insertCommand19, "@RT_AltFromDate", obj.RT_AltFromDate);
                            AddInParameter(insertCommand19, "@RT_AltToDate", obj.RT_AltToDate);
                            AddInParameter(insertCommand19, "@RT_DayWiseFromDate", obj.RT_DayWiseFromDate);
                            AddInParameter(insertCommand19, "@RT_DayWiseToDate", obj.RT_DayWiseToDate);
                            AddInParameter(insertCommand19, "@UM_UserID", obj.UM_UserID);
                            AddInParameter(insertCommand19, "@RT_RouteName", obj.RT_RouteName);
                            AddInParameter(insertCommand19, "@RT_RouteNameAPIB2C", obj.RT_RouteNameAPIB2C);
                            AddInParameter(insertCommand19, "@RT_RouteTimeCode", obj.RT_RouteTimeCode);
                            AddInParameter(insertCommand19, "@RT_BusCategoryID", obj.RT_BusCategoryID);
                            AddInParameter(insertCommand19, "RT_General", obj.RT_General);
                            AddInParameter(insertCommand19, "@RT_API", obj.RT_API);
                            AddInParameter(insertCommand19, "@RT_B2C", obj.RT_B2C);
                            AddInParameter(insertCommand19, "@RT_AgentLogin", obj.RT_AgentLogin);
                            AddInParameter(insertCommand19, "@RT_IsActive", obj.RT_IsActive);
                            AddInParameter(insertCommand19, "@RT_IsServiceTax", obj.RT_IsServiceTax);
                            AddInParameter(insertCommand19, "@RT_Arrangement", obj.RT_Arrangement);
                            // The extra-date and day strings ride along in the same call as the
                            // main route time fields, so one procedure run handles all of them.
                            AddInParameter(insertCommand19, "@ET_DateString", obj.ET_DateString);
                            AddInParameter(insertCommand19, "@ET_DayString", obj.ET_DayString);
                            // A failed update flagged through rlog resends the whole parameter
                            // set, up to four sends in all. Whether a repeated send is harmless
                            // depends on the procedure.
                            dtbl = GetDataTable(insertCommand19, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }

            return dtbl;
        }

        /// <summary>
        /// Lists the middle cities for a route and route time through SP_select_RouteMiddlecityNew,
        /// also passing a journey start time string that is bound unchanged.
        /// </summary>
        public static DataTable GetRouteMiddlecity(int RM_RouteID, int RT_RouteTimeID, string JM_JourneyStartTime)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand1 = new SqlCommand("SP_select_RouteMiddlecityNew", objConnection))
                        {
                            AddInParameter(selectCommand1, "Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(selectCommand1, "RM_RouteID", RM_RouteID);
                            AddInParameter(selectCommand1, "RT_RouteTimeID", RT_RouteTimeID);
                            AddInParameter(selectCommand1, "@JM_JourneyStartTime", JM_JourneyStartTime);

                            dtbl = GetDataTable(selectCommand1, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Returns pickup and drop rows for one city on a route and route time through
        /// SP_select_AllPickupDropDetail_ByCityIDNew, together with a journey city time string. The
        /// same retry and empty-table rules as the other readers apply.
        /// </summary>
        public static DataTable GetAllPickupDropDetail_ByCityID(int RM_RouteID, int RT_RouteTimeID, int CM_CityID, string JM_JourneyCityTime)
        {
            DataTable dtbl;
            int retryCount = 0;
            while (true)
            {
                dtbl = new DataTable();
                SqlConnection objConnection = new SqlConnection();
                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand selectCommand2 = new SqlCommand("SP_select_AllPickupDropDetail_ByCityIDNew", objConnection))
                        {
                            AddInParameter(selectCommand2, "Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(selectCommand2, "RM_RouteID", RM_RouteID);
                            AddInParameter(selectCommand2, "RT_RouteTimeID", RT_RouteTimeID);
                            AddInParameter(selectCommand2, "CM_CityID", CM_CityID);
                            AddInParameter(selectCommand2, "@JM_JourneyCityTime", JM_JourneyCityTime);
                            dtbl = GetDataTable(selectCommand2, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
            return dtbl;
        }

        /// <summary>
        /// Writes one pickup or drop setting through SP_Update_Pickup_OnCity_NO_New by running
        /// ExecuteCommand instead of reading a table. It returns nothing, so callers can't tell
        /// success from a logged failure.
        /// </summary>
        public static void UpdatePickupInfo(PROP_PickupSetting_Info PSI)
        {
            int retryCount = 0;
            while (true)
            {
                SqlConnection objConnection = new SqlConnection();

                bool rlog = false;
                try
                {
                    objConnection = GetConnection();
                    if (objConnection.State == ConnectionState.Open)
                    {
                        using (SqlCommand deleteCommand3 = new SqlCommand("SP_Update_Pickup_OnCity_NO_New", objConnection))
                        {
                            AddInParameter(deleteCommand3, "@Company_Id", AppShared.Company_Id_Session);
                            AddInParameter(deleteCommand3, "RM_RouteID", PSI.RM_RouteID);
                            AddInParameter(deleteCommand3, "@RT_RouteTimeID", PSI.RT_RouteTimeID);
                            AddInParameter(deleteCommand3, "@IsUpdateOnWeb", PSI.IsUpdateOnWeb);

                            // Branch and company both come from AppShared rather than from PSI, so
                            // the same PSI saved in two sessions can land under different
                            // branches.
                            AddInParameter(deleteCommand3, "@Branch_Id", AppShared.Branch_Id);
                            // The log value joins two AppShared values with a spaced colon; for
                            // example, values a and b give the text "a : b".
                            AddInParameter(deleteCommand3, "@Log", AppShared.LiveIP + " : " + AppShared.RegistrationID);

                            AddInParameter(deleteCommand3, "@PSM_PickupID", PSI.PSM_PickupID);
                            AddInParameter(deleteCommand3, "CM_CityID", PSI.CM_CityID);
                            AddInParameter(deleteCommand3, "@PM_PickupID", PSI.PM_PickupID);

                            // The depart fields are sent as a sign, a duration and a time, and the
                            // report fields as a duration and a time. Combining them into a
                            // schedule is left to the procedure.
                            AddInParameter(deleteCommand3, "@PSI_departSign", PSI.PSI_departSign);
                            AddInParameter(deleteCommand3, "@PSI_departDuration", PSI.PSI_departDuration);
                            AddInParameter(deleteCommand3, "@PSI_departTime", PSI.PSI_departTime);

                            AddInParameter(deleteCommand3, "@PSI_reportDuration", PSI.PSI_reportDuration);
                            AddInParameter(deleteCommand3, "@PSI_reportTime", PSI.PSI_reportTime);

                            AddInParameter(deleteCommand3, "@PSI_IsActive", PSI.PSI_IsActive);
                            AddInParameter(deleteCommand3, "@PSI_IsPickUp", PSI.PSI_IsPickUp);
                            AddInParameter(deleteCommand3, "@PSI_ISDrop", PSI.PSI_ISDrop);

                            AddInParameter(deleteCommand3, "@PSI_IsSameDay", PSI.PSI_IsSameDay);

                            AddInParameter(deleteCommand3, "@PSI_ISPickupVan", PSI.PSI_ISPickupVan);

                            // ExecuteCommand reports rlog in the same way GetDataTable does, so
                            // writes get the same retry handling as reads.
                            bool result1 = ExecuteCommand(deleteCommand3, out rlog);

                            if (rlog)
                            {
                                if (retryCount < 3)
                                {
                                    retryCount++;
                                    continue;
                                }
                            }
                        }
                    }

                }
                catch (Exception ex)
                {
                    // Here the catch is the only record of a failed update, because the method has
                    // no return value and doesn't rethrow.
                    AppShared.SetErrorLog("SPERROR : " + ex.ToString());
                }
                finally
                {
                    CloseConnection(objConnection);
                    objConnection = null;
                    System.GC.Collect();
                }
                break;
            }
        }
    }
}
