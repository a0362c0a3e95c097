/*
 * Six report queries on the shared ITSDatabase class each run one named database command and
 * return its rows as a DataTable. Every method follows the same path: get a connection from
 * GetConnection, build a SqlCommand on it, attach typed input values through AddInParameter, fill
 * the table with GetDataTable, then close the connection in a finally block. Failures are written
 * with AppShared.SetErrorLog and not rethrown, so callers get the row-less table created at the
 * start instead of an exception. The two main/sub report pairs send identical values to different
 * commands.
 */
using System;

namespace TelsaRio
{
   public static partial class ITSDatabase
   {
      #region "Reports"
      /// <summary>
      /// Return Data Table From Via Routes And City
      /// </summary>
      public static System.Data.DataTable ViaCityReport(int cm_CompanyID, int rm_RouteID, int rt_Time, int bum_BranchUserID)
      {
         // Created before the try so that every path, including a caught failure or an unopened
         // connection, returns a non-null table.
         System.Data.DataTable odt = new System.Data.DataTable();
         // A placeholder, so the finally block has a non-null reference to close even when
         // GetConnection throws before assigning.
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();
         try
         {
            oConn = GetConnection();
            // If the connection is not open, no command runs and the empty table is returned with
            // nothing logged.
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               // The using block disposes only the command; the connection is closed separately in
               // finally.
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_BranchViaComponent", oConn))
               {
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, cm_CompanyID);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, rm_RouteID);
                  // rt_Time is sent as an int under @jm_JourneyTime, not as a time type.
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, rt_Time);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, bum_BranchUserID);

                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            // Exception.ToString includes the type, message and stack trace; the exception is
            // swallowed here.
            AppShared.SetErrorLog("Error in ViaCityReport:" + Ex.ToString());
         }
         finally
         {
            // Runs after success, after a logged failure and when the connection never opened.
            CloseAndDisposeConnection(oConn);
            oConn = null;
            // Forces a full garbage collection on every call, after the connection reference is
            // dropped.
            GC.Collect();
         }

         return odt;
      }

      /// <summary>
      /// Return Data Table From OnwardReturn
      /// </summary>
      public static System.Data.DataTable GetBranchOnWardReturnBooking(int cm_CompanyId, string jm_JourneyStartDate, int BranchCityID, int RM_RouteID, int RT_Time, int BM_BranchUserID)
      {
         System.Data.DataTable odt = new System.Data.DataTable();
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();
         try
         {
            oConn = GetConnection();
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_BranchOnWardReturnBooking_Update", oConn))
               {
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, cm_CompanyId);
                  // The date arrives as a string but is typed as Date, so it must be in a form the
                  // conversion accepts; if conversion fails, the error lands in the catch below
                  // and the empty table is returned.
                  AddInParameter(oCmd, "@jm_JourneyStartDate", System.Data.SqlDbType.Date, jm_JourneyStartDate);
                  // The branch city id is sent as @ci_CityID.
                  AddInParameter(oCmd, "@ci_CityID", System.Data.SqlDbType.Int, BranchCityID);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, RM_RouteID);
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, RT_Time);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, BM_BranchUserID);
                  // Pumps pending Windows Forms messages before the blocking query, so any queued
                  // UI event handlers run at this point, inside this call.
                  System.Windows.Forms.Application.DoEvents();

                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            // The sub-report method logs this same text, so log entries from the two cannot be
            // told apart by message.
            AppShared.SetErrorLog("Error in GetBranchOnWardReturnBooking:" + Ex.ToString());
         }
         finally
         {
            CloseAndDisposeConnection(oConn);
            oConn = null;
            GC.Collect();

         }
         return odt;
      }
      /// <summary>
      /// Return Data Table From OnwardReturn
      /// </summary>
      public static System.Data.DataTable GetBranchOnWardReturnBooking_SubReport(int cm_CompanyId, string jm_JourneyStartDate, int BranchCityID, int RM_RouteID, int RT_Time, int BM_BranchUserID)
      {
         System.Data.DataTable odt = new System.Data.DataTable();
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();
         try
         {
            oConn = GetConnection();
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               // Same six values as GetBranchOnWardReturnBooking, sent to a different command.
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_BranchOnWardReturnBooking_update_DetRpt", oConn))
               {
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, cm_CompanyId);
                  AddInParameter(oCmd, "@jm_JourneyStartDate", System.Data.SqlDbType.Date, jm_JourneyStartDate);
                  AddInParameter(oCmd, "@ci_CityID", System.Data.SqlDbType.Int, BranchCityID);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, RM_RouteID);
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, RT_Time);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, BM_BranchUserID);
                  // Same message pumping as in GetBranchOnWardReturnBooking, right before the
                  // query blocks.
                  System.Windows.Forms.Application.DoEvents();

                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            AppShared.SetErrorLog("Error in GetBranchOnWardReturnBooking:" + Ex.ToString());
         }
         finally
         {
            CloseAndDisposeConnection(oConn);
            oConn = null;
            GC.Collect();
         }

         return odt;
      }
      /// <summary>
      /// Return Data Table From GetLetestBooking
      /// </summary>
      public static System.Data.DataTable GetLetestBooking(int cm_CompanyID, int paraCM_CompanyID_BookedBY,
                                                           string JourneyStartDate, int fromCityID, int toCityID,
                                                            int rm_RouteID, int rt_Time, int bum_BranchUserID, int PSI_IsSameDay)
      {
         System.Data.DataTable odt = new System.Data.DataTable();
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();

         try
         {
            oConn = GetConnection();
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_ShowLatestBooking", oConn))
               {
                  // Values are added in a different order from the method signature, so match each
                  // argument to its @name when editing.
                  AddInParameter(oCmd, "@jm_JourneyStartDate", System.Data.SqlDbType.Date, JourneyStartDate);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, rm_RouteID);
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, rt_Time);
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, cm_CompanyID);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, bum_BranchUserID);
                  AddInParameter(oCmd, "@FromCityID", System.Data.SqlDbType.Int, fromCityID);
                  AddInParameter(oCmd, "@ToCityID", System.Data.SqlDbType.Int, toCityID);
                  // The booking company is a separate value from @cm_CompanyID; both are always
                  // sent.
                  AddInParameter(oCmd, "@cm_CompanyID_BookedBY", System.Data.SqlDbType.Int, paraCM_CompanyID_BookedBY);
                  // An int sent as TinyInt, so only 0 to 255 can be stored; a value such as 300 or
                  // -1 fails when the command runs and is caught, leaving the table empty.
                  AddInParameter(oCmd, "@PSI_IsSameDay", System.Data.SqlDbType.TinyInt, PSI_IsSameDay);
                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            // Logs under this method's own name.
            AppShared.SetErrorLog("Error in GetLetestBooking:" + Ex.ToString());
         }
         finally
         {
            CloseAndDisposeConnection(oConn);
            oConn = null;
            GC.Collect();
         }
         return odt;
      }

      //Tender-Passenger list
      public static System.Data.DataTable PassengerPickupDropChart(string JM_JourneyStartDate, int RM_RouteID, int RT_RouteTimeID, int CM_CompanyID, int UM_UserID, int RTM_FromCityID, int RTM_ToCityID, int CM_CompanyID_BookedBY, int RT_Arrangement, int PSI_IsSameDay)
      {
         System.Data.DataTable odt = new System.Data.DataTable();
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();
         try
         {
            oConn = GetConnection();
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_ShowVehicleVisualizationRecords", oConn))
               {
                  // Ten values in all: the same nine as GetLetestBooking plus @Arrangement.
                  AddInParameter(oCmd, "@jm_JourneyStartDate", System.Data.SqlDbType.Date, JM_JourneyStartDate);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, RM_RouteID);
                  // RT_RouteTimeID fills the same @jm_JourneyTime slot that the other methods fill
                  // from their time argument.
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, RT_RouteTimeID);
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, CM_CompanyID);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, UM_UserID);
                  AddInParameter(oCmd, "@FromCityID", System.Data.SqlDbType.Int, RTM_FromCityID);
                  AddInParameter(oCmd, "@ToCityID", System.Data.SqlDbType.Int, RTM_ToCityID);
                  AddInParameter(oCmd, "@cm_CompanyID_BookedBY", System.Data.SqlDbType.Int, CM_CompanyID_BookedBY);

                  // @Arrangement is sent only by this method and its sub-report partner.
                  AddInParameter(oCmd, "@Arrangement", System.Data.SqlDbType.Int, RT_Arrangement);

                  // Same 0 to 255 TinyInt limit as in GetLetestBooking.
                  AddInParameter(oCmd, "@PSI_IsSameDay", System.Data.SqlDbType.TinyInt, PSI_IsSameDay);

                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            // The logged text names GetLetestBooking, so entries from this method appear under
            // that name.
            AppShared.SetErrorLog("Error in GetLetestBooking:" + Ex.ToString());
         }
         finally
         {
            CloseAndDisposeConnection(oConn);
            oConn = null;
            GC.Collect();
         }
         return odt;
      }
      
      /// <summary>
      ///  Common Details 
      /// </summary>
      public static System.Data.DataTable PassengerPickupDropChart_SubReport(string JM_JourneyStartDate, int RM_RouteID, int RT_RouteTimeID, int CM_CompanyID, int UM_UserID, int RTM_FromCityID, int RTM_ToCityID, int CM_CompanyID_BookedBY, int RT_Arrangement, int PSI_IsSameDay)
      {
         System.Data.DataTable odt = new System.Data.DataTable();
         System.Data.SqlClient.SqlConnection oConn = new System.Data.SqlClient.SqlConnection();
         try
         {
            oConn = GetConnection();
            if (oConn.State == System.Data.ConnectionState.Open)
            {
               // Receives exactly the same ten values as PassengerPickupDropChart; only the
               // command differs.
               using (System.Data.SqlClient.SqlCommand oCmd = new System.Data.SqlClient.SqlCommand("USP_ShowVehicleVisualizationRecordsSubReport", oConn))
               {
                  AddInParameter(oCmd, "@jm_JourneyStartDate", System.Data.SqlDbType.Date, JM_JourneyStartDate);
                  AddInParameter(oCmd, "@rm_RouteID", System.Data.SqlDbType.Int, RM_RouteID);
                  AddInParameter(oCmd, "@jm_JourneyTime", System.Data.SqlDbType.Int, RT_RouteTimeID);
                  AddInParameter(oCmd, "@cm_CompanyID", System.Data.SqlDbType.Int, CM_CompanyID);
                  AddInParameter(oCmd, "@um_UserID", System.Data.SqlDbType.Int, UM_UserID);
                  AddInParameter(oCmd, "@FromCityID", System.Data.SqlDbType.Int, RTM_FromCityID);
                  AddInParameter(oCmd, "@ToCityID", System.Data.SqlDbType.Int, RTM_ToCityID);
                  AddInParameter(oCmd, "@cm_CompanyID_BookedBY", System.Data.SqlDbType.Int, CM_CompanyID_BookedBY);

                  AddInParameter(oCmd, "@Arrangement", System.Data.SqlDbType.Int, RT_Arrangement);

                  AddInParameter(oCmd, "@PSI_IsSameDay", System.Data.SqlDbType.TinyInt, PSI_IsSameDay);

                  odt = GetDataTable(oCmd);
               }
            }
         }
         catch (Exception Ex)
         {
            // Also logged under the GetLetestBooking text, like PassengerPickupDropChart.
            AppShared.SetErrorLog("Error in GetLetestBooking:" + Ex.ToString());
         }
         finally
         {
            CloseAndDisposeConnection(oConn);
            oConn = null;
            GC.Collect();
         }
         // Holds the command's rows on success, or the row-less table from the start if anything
         // failed or the connection was not open.
         return odt;
      }
      #endregion

   }
}
