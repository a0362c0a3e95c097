/*
 * Moves the program's cached lookup tables between static fields and encrypted XML files, and
 * applies settings rows to the static settings held in SyteVel. EncryptDataTableToFile writes each
 * cached DataSet, or a standalone DataTable wrapped by ConvertDtToDs, under a fixed file name.
 * DecryptFileToDataTable reads files back under the same names into the same fields. After
 * loading, it applies the settings tables through SetExeSetting, fetches a browser list from the
 * configured domain, and sets user rights between those two SetExeSetting calls.
 * SetExeDefaultSetting maps the first row of a settings table onto SyteVel values.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Net;

namespace TelsaRio
{
    /// <summary>
    /// Holds cached data tables and stores them to and loads them from encrypted XML files.
    /// </summary>
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Wraps a table in a new DataSet so it can be passed where a DataSet is expected. A
        /// non-empty dtName renames the passed table itself, not a copy. ADO.NET lets a DataTable
        /// belong to only one DataSet, so a table already in another DataSet makes Tables.Add
        /// throw, which is why callers pass a Copy().
        /// </summary>
        public static DataSet ConvertDtToDs(DataTable dt, string dtName)
        {
            DataSet ds = new DataSet();
            if (dtName != "")
            {
                dt.TableName = dtName;
            }
            ds.Tables.Add(dt);
            return ds;
        }

        /// <summary>
        /// Reads only the first row, and an empty table changes nothing. Settings are assigned one
        /// at a time, so if a column is missing or a conversion throws, those already assigned keep
        /// their new values and the rest keep their old ones; the error is only logged.
        /// </summary>
        public static void SetExeDefaultSetting(DataTable dt)
        {
            try
            {
                DataTable dtS = dt;
                if (dtS.Rows.Count > 0)
                {
                    DataRow dr = dtS.Rows[0];
                    // Stored theme numbers 0 to 9 map onto Theme members in a fixed order, for
                    // example 1 gives BLACK_CURVE and 5 gives AERO_BLUE. Any other number leaves
                    // ThemeID as it was.
                    switch (AppShared.ConvertToInt32(dr["ThemeID"]))
                    {
                        case 0:
                            SyteVel.ThemeID = (int)AppShared.Theme.OXYGEN_BLUE;
                            break;
                        case 1:
                            SyteVel.ThemeID = (int)AppShared.Theme.BLACK_CURVE;
                            break;
                        case 2:
                            SyteVel.ThemeID = (int)AppShared.Theme.VISTA_BLUE;
                            break;
                        case 3:
                            SyteVel.ThemeID = (int)AppShared.Theme.AERO_PINK;
                            break;
                        case 4:
                            SyteVel.ThemeID = (int)AppShared.Theme.VISTA_PINK;
                            break;
                        case 5:
                            SyteVel.ThemeID = (int)AppShared.Theme.AERO_BLUE;
                            break;
                        case 6:
                            SyteVel.ThemeID = (int)AppShared.Theme.MOSAIC;
                            break;
                        case 7:
                            SyteVel.ThemeID = (int)AppShared.Theme.BLACKHOLE;
                            break;
                        case 8:
                            SyteVel.ThemeID = (int)AppShared.Theme.DEBAIN_PINK;
                            break;
                        case 9:
                            SyteVel.ThemeID = (int)AppShared.Theme.CURVE_BLUE;
                            break;
                    }

                    SyteVel.DefaultBookingType = AppShared.ConvertToInt32(dr["BookingType"]);
                    // BookingDate 0 selects FORWARD and every other value, such as 1 or -1,
                    // selects BACK. PrintType below follows the same zero or non-zero rule.
                    if (AppShared.ConvertToInt32(dr["BookingDate"]) == 0)
                    {
                        SyteVel.DateSet = AppShared.BookingDate.FORWARD;
                    }
                    else
                    {
                        SyteVel.DateSet = AppShared.BookingDate.BACK;
                    }
                    if (AppShared.ConvertToInt32(dr["PrintType"]) == 0)
                    {
                        SyteVel.PrintReport = AppShared.PrintReport.OLD;
                    }
                    else
                    {
                        SyteVel.PrintReport = AppShared.PrintReport._NEW;
                    }
                    SyteVel.DefaultToolTip = AppShared.ConvertToBoolean(dr["ToolTip"]);
                    SyteVel.RoutePopUpNeed = AppShared.ConvertToBoolean(dr["RoutePopUp"]);
                    SyteVel.PhoneValidationNeed = AppShared.ConvertToBoolean(dr["PhoneValidation"]);
                    SyteVel.ES_IsShowCalender = AppShared.ConvertToBoolean(dr["IsShowCalender"]);
                    // A non-empty PhoneChara value is split on '|', so "-| " gives the two entries
                    // "-" and " ". An empty value sets PhoneChara to null, so readers must handle
                    // null rather than an empty array.
                    if (AppShared.SafeString(dr["PhoneChara"]) != "")
                    {
                        string[] splitChar = AppShared.SafeString(dr["PhoneChara"]).Split('|');
                        SyteVel.PhoneChara = splitChar;
                    }
                    else
                    {
                        SyteVel.PhoneChara = null;
                    }
                    SyteVel.ES_IsShowBusTypeFilter = AppShared.ConvertToBoolean(dr["IsShowBusTypeFilter"]);

                    SyteVel.ES_IsHTTPS = AppShared.ConvertToBoolean(dr["IsHTTPS"]);
                    // DomainSSL is given the HTTPS flag right after it is stored, so it sees the
                    // value from this row.
                    TelsaRio.DataBase.ITSGeneral.DomainSSL(SyteVel.ES_IsHTTPS);
                    SyteVel.ES_ClearSeatsOnNewRoute = AppShared.ConvertToBoolean(dr["ClearSeatsOnNewRoute"]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SetExeDefaultSetting-" + ex.Message);
            }
        }

        /// <summary>
        /// Does nothing unless AppShared.XmlSourceMemory is true. The writes run in sequence inside
        /// one try, so the first failing write skips every later file, shows one message and logs
        /// the full exception text.
        /// </summary>
        public static void EncryptDataTableToFile()
        {
            try
            {
                if (AppShared.XmlSourceMemory)
                {
                    AppShared.Encrypt_WriteXml("ds_AllAgent.xml", ds_AllAgent);
                    AppShared.Encrypt_WriteXml("ds_CompanyMarquee.xml", ds_CompMarquee);
                    AppShared.Encrypt_WriteXml("ds_ITSMarquee.xml", ds_ITSMarquee);
                    AppShared.Encrypt_WriteXml("ds_Branch.xml", ds_AllBranch);
                    AppShared.Encrypt_WriteXml("ds_GuestType.xml", ds_GuestType);
                    AppShared.Encrypt_WriteXml("ds_BusArrangement.xml", ds_BusArrangement);
                    AppShared.Encrypt_WriteXml("ds_BookingType.xml", ds_BookingType);
                    AppShared.Encrypt_WriteXml("ds_BookingType_Other.xml", ds_BookingType_Other);
                    AppShared.Encrypt_WriteXml("ds_BranchUsers.xml", ds_BranchUsers);
                    AppShared.Encrypt_WriteXml("ds_AllStopBooking.xml", ds_AllStopBooking);
                    AppShared.Encrypt_WriteXml("ds_Minutes4Route.xml", ds_Minutes4Route);
                    // Tables that live outside a DataSet are copied before wrapping, so the rename
                    // and the add to a new DataSet leave the live table and its current DataSet
                    // untouched.
                    AppShared.Encrypt_WriteXml("ds_XmlKey.xml", ConvertDtToDs(AppShared.tbl_XMLKey.Copy(), AppShared.tbl_XMLKey.TableName));
                    AppShared.Encrypt_WriteXml("ds_ExtraRoutes.xml", ds_ExtraRoutes);
                    AppShared.Encrypt_WriteXml("ds_StaticData.xml", ConvertDtToDs(dt_StaticData.Copy(), dt_StaticData.TableName));
                    AppShared.Encrypt_WriteXml("ds_RemarksType.xml", ConvertDtToDs(dt_RemarksType.Copy(), dt_RemarksType.TableName));
                    AppShared.Encrypt_WriteXml("ds_FareCaptions.xml", ConvertDtToDs(dt_FareCaptions.Copy(), dt_FareCaptions.TableName));
                    AppShared.Encrypt_WriteXml("ds_ForeColor.xml", ConvertDtToDs(AppShared.dtForeColor.Copy(), AppShared.dtForeColor.TableName));
                    AppShared.Encrypt_WriteXml("ds_RouteWisePhoneCancelMinute.xml", ConvertDtToDs(AppShared.dtRouteWisePhoneCancelMinute.Copy(), AppShared.dtRouteWisePhoneCancelMinute.TableName));
                    AppShared.Encrypt_WriteXml("ds_AllHotRoutes.xml", ConvertDtToDs(AppShared.dtHotRoute.Copy(), AppShared.dtHotRoute.TableName));
                    AppShared.Encrypt_WriteXml("ds_DoNotAllowFareChange.xml", ConvertDtToDs(dt_DoNotAllowFareChange.Copy(), dt_DoNotAllowFareChange.TableName));
                    AppShared.Encrypt_WriteXml("ds_Amenities.xml", ConvertDtToDs(dtAmenities.Copy(), dtAmenities.TableName));
                    AppShared.Encrypt_WriteXml("ds_OnlineWallet.xml", ConvertDtToDs(dtOnlineWallets.Copy(), dtOnlineWallets.TableName));
                    AppShared.Encrypt_WriteXml("ds_ReprintReasons.xml", ConvertDtToDs(dtReprintReasons.Copy(), dtReprintReasons.TableName));
                    AppShared.Encrypt_WriteXml("ds_ModifyReasons.xml", ConvertDtToDs(dtModifyReasons.Copy(), dtModifyReasons.TableName));
                    AppShared.Encrypt_WriteXml("ds_StateName.xml", ConvertDtToDs(dtStateName.Copy(), dtStateName.TableName));
                    AppShared.Encrypt_WriteXml("ds_CancelReasons.xml", ConvertDtToDs(dtCancelReasons.Copy(), dtCancelReasons.TableName));
                    AppShared.Encrypt_WriteXml("ds_dt_BookingTypeStopBooking.xml", ConvertDtToDs(dt_BookingTypeStopBooking.Copy(), dt_BookingTypeStopBooking.TableName));
                    // The server date is written as text in dd-MMM-yyyy form rather than as a
                    // table.
                    AppShared.Encrypt_WriteXml("ds_ServerDateTime.xml", AppShared.ServerDateTime.ToString("dd-MMM-yyyy"));
                    AppShared.Encrypt_WriteXml("ds_UserRights.xml", ds_UserRights);
                    AppShared.Encrypt_WriteXml("ds_dttxtBusNumber.xml", ConvertDtToDs(AppShared.dttxtBusNumber.Copy(), AppShared.dttxtBusNumber.TableName));
                    AppShared.Encrypt_WriteXml("ds_RTPickUpDrop.xml", ds_RTPickUpDrop);
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show("Error while refreshing XML data.", "Error", ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("EncryptDataTableToFile-" + ex.ToString());
            }
        }

        /// <summary>
        /// Reassigns each cached field from its file, using the same file names the writer uses. A
        /// failure skips everything after it: fields already read hold new data and later fields
        /// keep old data, then the error is logged and shown.
        /// </summary>
        public static void DecryptFileToDataTable()
        {
            try
            {
                ds_RTPickUpDrop = AppShared.Decrypt_ReadXml("ds_RTPickUpDrop.xml");
                ds_AllAgent = AppShared.Decrypt_ReadXml("ds_AllAgent.xml");
                ds_CompMarquee = AppShared.Decrypt_ReadXml("ds_CompanyMarquee.xml");
                ds_ITSMarquee = AppShared.Decrypt_ReadXml("ds_ITSMarquee.xml");
                ds_AllBranch = AppShared.Decrypt_ReadXml("ds_Branch.xml");
                ds_GuestType = AppShared.Decrypt_ReadXml("ds_GuestType.xml");
                ds_BusArrangement = AppShared.Decrypt_ReadXml("ds_BusArrangement.xml");
                ds_BookingType = AppShared.Decrypt_ReadXml("ds_BookingType.xml");
                ds_BookingType_Other = AppShared.Decrypt_ReadXml("ds_BookingType_Other.xml");
                ds_BranchUsers = AppShared.Decrypt_ReadXml("ds_BranchUsers.xml");
                ds_Minutes4Route = AppShared.Decrypt_ReadXml("ds_Minutes4Route.xml");
                ds_AllStopBooking = AppShared.Decrypt_ReadXml("ds_AllStopBooking.xml");
                ds_UserRights = AppShared.Decrypt_ReadXml("ds_UserRights.xml");
                ds_ExtraRoutes = AppShared.Decrypt_ReadXml("ds_ExtraRoutes.xml");
                AppShared.dttxtBusNumber = AppShared.Decrypt_ReadXmlDt("ds_dttxtBusNumber.xml");
                AppShared.tbl_XMLKey = AppShared.Decrypt_ReadXmlDt("ds_XmlKey.xml");
                // The wallet fields are set only when the key table has a row and a WCM_ID column.
                // When WCM_ID exists, WCM_CompanyName and WCD_WalletKey are read from the same row
                // without a check, so a missing column there throws to the outer handler.
                if (AppShared.tbl_XMLKey.Rows.Count > 0)
                {
                    if (AppShared.tbl_XMLKey.Columns.Contains("WCM_ID"))
                    {
                        AppShared.WCM_ID = AppShared.ConvertToInt32(AppShared.tbl_XMLKey.Rows[0]["WCM_ID"]);
                        AppShared.WCM_CompanyName = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["WCM_CompanyName"]);
                        AppShared.WCD_WalletKey = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["WCD_WalletKey"]);
                    }
                }
                dt_FareCaptions = AppShared.Decrypt_ReadXmlDt("ds_FareCaptions.xml");
                AppShared.dtForeColor = AppShared.Decrypt_ReadXmlDt("ds_ForeColor.xml");
                dt_StaticData = AppShared.Decrypt_ReadXmlDt("ds_StaticData.xml");
                dt_RemarksType = AppShared.Decrypt_ReadXmlDt("ds_RemarksType.xml");
                AppShared.dtRouteWisePhoneCancelMinute = AppShared.Decrypt_ReadXmlDt("ds_RouteWisePhoneCancelMinute.xml");
                AppShared.dtHotRoute = AppShared.Decrypt_ReadXmlDt("ds_AllHotRoutes.xml");
                dt_DoNotAllowFareChange = AppShared.Decrypt_ReadXmlDt("ds_DoNotAllowFareChange.xml");
                dtAmenities = AppShared.Decrypt_ReadXmlDt("ds_Amenities.xml");
                dtOnlineWallets = AppShared.Decrypt_ReadXmlDt("ds_OnlineWallet.xml");
                // The settings table (saved under the name ds_Minutes4Route) is applied from a copy
                // before the browser list and user rights. A missing table throws and is caught by
                // the outer handler.
                SetExeSetting(ds_Minutes4Route.Tables["ds_Minutes4Route"].Copy());
                // The browser list fetch has its own empty catch, so any failure in this block is
                // ignored and loading goes on to user rights and the DURATION settings.
                try
                {
                    WebClient webClient1 = new WebClient();
                    webClient1.Headers.Add("user-agent", "Opera browser/" + AppShared.CurrentTelsaRioAssembly);
                    System.IO.Stream stream1 = null;
                    stream1 = webClient1.OpenRead(AppShared.DomainName + "its45/KillBrowserList.htm");
                    System.IO.StreamReader reader1 = new System.IO.StreamReader(stream1);
                    SyteVel.KillBrowserList = reader1.ReadToEnd();
                    // The raw page text is stored first. Then the marker made of a char code
                    // followed by !--MINUTE is stripped, and the rest of the text stays in
                    // KillBrowserList.
                    SyteVel.KillBrowserList = SyteVel.KillBrowserList.Replace(((char)60).ToString() + "!--MINUTE", "");
                    var lstMonitor = SyteVel.KillBrowserList.Split((char)62);
                    // The number after the last separator is the timeout. With no separator, the
                    // default 15 is used.
                    int HoursToMIN = lstMonitor.Length > 1 ? AppShared.ConvertToInt32(lstMonitor[lstMonitor.Length - 1]) : 15;
                    // Integer division turns the value into whole units: above 720 it is divided
                    // by 1440, otherwise by 60, and the sign is dropped. For example, 120 gives 2,
                    // 1500 gives 1, and the default 15 gives 0.
                    SyteVel.KillBrowserMIN = Math.Abs(HoursToMIN / (HoursToMIN > 720 ? 1440 : 60));
                }
                catch { }
                // Runs after the user rights table has been loaded above. The argument is true
                // whenever flagRights.Emp is non-zero.
                AppShared.SetUserRights(0 != AppShared.flagRights.Emp);
                // The DURATION table is applied last and passed directly, not copied, so
                // SetExeSetting receives the cached instance itself. DataTableCollection returns
                // null for a missing name.
                SetExeSetting(ds_Minutes4Route.Tables["DURATION"]);
            }
            catch (Exception ex)
            {
                // The log prefix differs from the method name, so search the logs for
                // DecryptAndSaveFileToDataset.
                AppShared.SetErrorLog("DecryptAndSaveFileToDataset-" + ex.ToString());
                ZalviRen.Show("Error while refreshing XML data.", "Error", ZalviRen.MessageIcon.Error);
            }
        }
    }
}
