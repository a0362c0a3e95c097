/*
 * Reads SMS data for bookings and charts from SQL Server stored procedures. Each method gets a
 * connection from GetConnection and runs one procedure only when that connection is open, adding
 * parameters through the AddInParameter and AddOutParameter helpers. Any exception is written
 * through AppShared.SetErrorLog, and the connection is closed in a finally block.
 * FetchGuestBookingSMS returns early when SyteVel.CompanySMSActive is false; otherwise it turns
 * the returned rows into a PROP_SMS holding a message, a status, credentials and a comma-separated
 * list of mobile numbers. The other methods return either a string output parameter or the result
 * table unchanged.
 */
using System;
using System.Collections.Generic;

using System.Data;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;
using System.Windows.Forms;

namespace TelsaRio
{
  public static partial class ITSDatabase // Connection to database
  {
    #region ............ Guest Booking SMS ..............
    /// <summary>
    /// Runs it_UR_InsertTicketSMS_SP for one PNR and builds paraSMS from the rows it returns.
    /// paraSMS is set to a new PROP_SMS before the active check, so the caller gets an object even
    /// when company SMS is off and nothing is queried.
    /// </summary>
    public static void FetchGuestBookingSMS(int cm_CompanyID, int bm_BranchID, int bum_BranchUserID,
          int jm_PNRNO, out PROP_SMS paraSMS)
    {
      // The table starts empty so the row-count test after the try works when the connection is
      // not open or GetDataTable throws; in both cases dt keeps this empty table.
      DataTable dt = new DataTable();
      paraSMS = new PROP_SMS();
      SqlConnection sqlCon = new SqlConnection();

      // This returns before the try block, so no connection is opened and the finally block does
      // not run.
      if (!SyteVel.CompanySMSActive)
      {
        return;
      }

      try
      {
        // GetConnection replaces the placeholder connection created above. Only an open connection
        // leads to the procedure call.
        sqlCon = GetConnection();
        if (sqlCon.State == ConnectionState.Open)
        {
          string procSMS = "it_UR_InsertTicketSMS_SP";
          using (SqlCommand cmd = new SqlCommand(procSMS, sqlCon))
          {
            AddInParameter(cmd, "xCM_CompanyID", SqlDbType.Int, cm_CompanyID);
            AddInParameter(cmd, "xBM_BranchID", SqlDbType.SmallInt, bm_BranchID);
            AddInParameter(cmd, "xBUM_BranchUserID", SqlDbType.SmallInt, bum_BranchUserID);
            AddInParameter(cmd, "xJM_PNRNO", SqlDbType.BigInt, jm_PNRNO);
            SqlParameter p1 = AddOutParameter(cmd, "xResultID", SqlDbType.Decimal);
            dt = GetDataTable(cmd);
          }
        }
      }
      catch (Exception ex)
      {
        AppShared.SetErrorLog("[Fetch Guest Booking SMS Error] : " + ex.ToString());
      }
      finally
      {
        // Runs on success and on failure, so the connection is released before the rows are read.
        // GC.Collect forces a full collection after every call.
        CloseConnection(sqlCon);
        sqlCon = null;
        GC.Collect();
      }

      if (dt.Rows.Count > 0)
      {
        // The message is taken from row 5's rErrorText, and status 2 is set, only when there are
        // more than five rows. GetSMSCredential then receives the whole table, and the object it
        // returns replaces paraSMS.
        if (dt.Rows.Count > 5)
        {
          paraSMS.Message = AppShared.SafeString(dt.Rows[5]["rErrorText"]);
          paraSMS.Status = 2;

          paraSMS = GetSMSCredential(dt, paraSMS);
        }

        // The same variable is reused as the out target for every ValidatePhoneNo call below.
        string phoneNo = "";

        // Each later block reads a fixed row index, so any result with fewer than 12 rows (highest
        // index used is 11) throws IndexOutOfRangeException here; this runs after the try block, so
        // that exception reaches the caller instead of the error log.
        if (
          AppShared.SafeString(dt.Rows[0]["rCTAPhone"]) != "-" ||
          AppShared.SafeString(dt.Rows[0]["rCTAPhone"]) != ""
          )
        {
          phoneNo = "";
          // The number added is the phoneNo that ValidatePhoneNo outputs, not the raw column text,
          // and it is added only when the call returns true.
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[0]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            // Each accepted number is appended with a trailing comma. For example, valid numbers A
            // and B build "A,B,", and the end of the method trims this to "A,B".
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        // Rows are read in the order 0, 2, 1, 3 and then 4 to 11. If rows 1 and 2 both hold valid
        // numbers, row 2's number comes before row 1's in MobileNo.
        if (
             AppShared.SafeString(dt.Rows[2]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[2]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[2]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        // This test reads rows 1 and 7 but only row 1's phone is validated; the blocks for rows 5
        // and 7 likewise test one row and add another.
        if (
             AppShared.SafeString(dt.Rows[1]["rCTAPhone"]) != "" ||
             AppShared.SafeString(dt.Rows[7]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[1]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[3]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[3]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[3]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[4]["rCTAPhone"]) != "" ||
             AppShared.SafeString(dt.Rows[4]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[4]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[5]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[8]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[5]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[6]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[6]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[6]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[7]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[10]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[7]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[8]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[8]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[8]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[9]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[9]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[9]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[10]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[10]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[10]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
        if (
             AppShared.SafeString(dt.Rows[11]["rCTAPhone"]) != "-" ||
             AppShared.SafeString(dt.Rows[11]["rCTAPhone"]) != "")
        {
          phoneNo = "";
          bool isValid = ValidatePhoneNo(AppShared.SafeString(dt.Rows[11]["rCTAPhone"]), out phoneNo);
          if (isValid)
          {
            paraSMS.MobileNo += phoneNo + ",";
          }
        }
      }

      // Removes a single trailing comma left by the last appended number. If no number was added,
      // there is no comma to remove.
      if (paraSMS.MobileNo.EndsWith(","))
      {
        paraSMS.MobileNo = paraSMS.MobileNo.Remove(paraSMS.MobileNo.Length - 1);
      }
    }
    #endregion

    #region .................. CHART SMS URL
    /// <summary>
    /// Sends the company id, the message text and a CSV of phone numbers to SMSURLGenerate_sp, and
    /// returns its xretUrlCSV output as a string. The result is "" when the connection is not open,
    /// when execution fails, or when an exception is logged.
    /// </summary>
    public static string FetchChartSMSURL(int paraCM_CompanyID, string paraMessage, string paraphCSV)
    {
      SqlConnection sqlCon = new SqlConnection();
      string retUrlCSV = "";

      try
      {
        sqlCon = GetConnection();

        if (sqlCon.State == ConnectionState.Open)
        {
          string procSMSURLGenerate = "SMSURLGenerate_sp";

          using (SqlCommand cmd = new SqlCommand(procSMSURLGenerate, sqlCon))
          {
            AddInParameter(cmd, "xCM_CompanyID", SqlDbType.Int, paraCM_CompanyID);
            AddInParameter(cmd, "xMessage", SqlDbType.NVarChar, paraMessage);
            AddInParameter(cmd, "xphCSV", SqlDbType.NVarChar, paraphCSV);
            // The output parameter is declared as NVarChar with size 500, and its Value is read
            // after execution.
            SqlParameter p1 = AddOutParameter(cmd, "xretUrlCSV", SqlDbType.NVarChar ,500);
            bool isSuccess = ExecuteCommand(cmd);
            // The output is read only when ExecuteCommand reports success; otherwise retUrlCSV
            // keeps its empty-string default.
            if (isSuccess)
            {
              retUrlCSV = AppShared.SafeString(p1.Value);
            }
          }

        }
      }
      catch (Exception ex)
      {
        AppShared.SetErrorLog("[Fetch SMSUrl Generate Error] : " + ex.ToString());
      }
      finally
      {
        // Same cleanup as the other methods: the connection is closed whatever the outcome, and a
        // collection is forced.
        CloseConnection(sqlCon);
        sqlCon = null;
        GC.Collect();
      }
      return retUrlCSV;
    }

    #endregion
    #region .................. FET ON CHART SMS            
    /// <summary>
    /// Passes journey, route, time and message-timing filters to jMessageGenInhandForSMSs_sp and
    /// returns its rows. These parameters use the AddInParameter overload without a SqlDbType. The
    /// start date goes as a string, so its text must be in a form the procedure accepts.
    /// </summary>
    public static DataTable FetchOnChartSMS(int paraCM_CompanyID, int paraBM_BranchID, int paraUM_UserID, int paraMType, int paraHours, int paraMinutes,
                                            int paraJM_JourneyFrom, int paraJM_JourneyTo, int paraRM_RouteID, int paraRT_Time,
                                            string paraJM_JourneyStartDate, int ForSelectedCityOnly)
    {
      SqlConnection sqlCon = new SqlConnection();
      DataTable dt = new DataTable();
      try
      {
        sqlCon = GetConnection();
        if (sqlCon.State == ConnectionState.Open)
        {
          string proj = "jMessageGenInhandForSMSs_sp";

          using (SqlCommand cmd = new SqlCommand(proj, sqlCon))
          {
            AddInParameter(cmd, "xCM_CompanyID", paraCM_CompanyID);
            AddInParameter(cmd, "xBM_BranchID", paraBM_BranchID);
            AddInParameter(cmd, "xUM_UserID", paraUM_UserID);
            AddInParameter(cmd, "xJM_JourneyFrom", paraJM_JourneyFrom);
            AddInParameter(cmd, "xJM_JourneyTo", paraJM_JourneyTo);
            AddInParameter(cmd, "xRM_RouteID", paraRM_RouteID);
            AddInParameter(cmd, "xRT_Time", paraRT_Time);
            AddInParameter(cmd, "xJM_JourneyStartDate", paraJM_JourneyStartDate);
            AddInParameter(cmd, "xpfHour", paraHours);
            AddInParameter(cmd, "xpfMinute", paraMinutes);
            AddInParameter(cmd, "xpfMType", paraMType);
            // ForSelectedCityOnly is passed through as an int flag, unchanged.
            AddInParameter(cmd, "xForSelectedCityOnly", ForSelectedCityOnly);
            dt = GetDataTable(cmd);
          }
        }
      }
      catch (Exception ex)
      {
        AppShared.SetErrorLog("[Fetch on chart SMS Error] : " + ex.ToString());
      }
      finally
      {
        CloseConnection(sqlCon);
        sqlCon = null;
        GC.Collect();
      }
      // On a closed connection or a logged exception, this is the empty table created at the
      // start. Callers then see zero rows and no columns, and only the error log shows that the
      // call failed.
      return dt;
    }

    /// <summary>
    /// Fetches pickup-person phone and SMS rows for one PNR from jmFetchPickUpManPhoneNSMS. The int
    /// argument is sent as BigInt.
    /// </summary>
    public static DataTable FetchPickUpManSMS(int paraPNRNo)
    {
      DataTable dt = new DataTable();
      SqlConnection sqlCon = new SqlConnection();

      try
      {
        sqlCon = GetConnection();
        if (sqlCon.State == ConnectionState.Open)
        {
          string procSMS = "jmFetchPickUpManPhoneNSMS";
          using (SqlCommand cmd = new SqlCommand(procSMS, sqlCon))
          {
            AddInParameter(cmd, "xJM_PNRNO", SqlDbType.BigInt, paraPNRNo);
            // An empty table is returned when the connection is not open or GetDataTable throws,
            // the same as in FetchOnChartSMS.
            dt = GetDataTable(cmd);
          }
        }
      }
      catch (Exception ex)
      {
        AppShared.SetErrorLog("[Fetch PickUp SMS Error] : " + ex.ToString());
      }
      finally
      {
        // The connection is closed and a collection forced even when the procedure call fails.
        CloseConnection(sqlCon);
        sqlCon = null;
        GC.Collect();
      }
      return dt;
    }
    #endregion
  }
}
