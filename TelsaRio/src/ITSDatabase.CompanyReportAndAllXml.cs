/*
 * Downloads per-company report libraries and loads the session's reference data from one stored
 * procedure into shared static tables. CompanyReport works only against the production database:
 * it downloads ticketing and printer files, named with the company id, into the report folder and
 * stops silently at the first failed download. ITS_GetRouteTimeForALLXML calls the procedure with
 * the session's identity parameters and repeats the call whenever GetDataSet asks for a retry. It
 * then copies each result table by position into static fields of this class, AppShared and
 * SyteVel, and derives branch, wallet and setting values from them. Last, it adds "ALL" rows to
 * two lookup tables, reads a remote browser list, and either encrypts the tables to a file or
 * deletes stored files.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;

namespace TelsaRio
{
    public static partial class ITSDatabase
    {
        /// <summary>
        /// Fetches the company's report and printer files over HTTP into AppShared.ReportFilePath,
        /// overwriting files of the same name.
        /// </summary>
        public static void CompanyReport()
        {
            // All downloads share one try, so a failure skips every later file, and the empty
            // catch hides the error from the caller.
            try
            {
                if (AppShared.OnDatabase == AppShared.ConnectionType.Production)
                {
                    // One client with one header serves every request below, so each download
                    // sends the same key and assembly value.
                    System.Net.WebClient wc = new System.Net.WebClient();
                    wc.Headers.Add(AppShared.TelsaRioForLinkKey, AppShared.TelsaRioForLinkValue + AppShared.CurrentTelsaRioAssembly);
                    // Company-specific files take the company id as a prefix on both ends; with
                    // company id 12 this fetches DownloadReportUrl + "12Ticketing.dll" and saves
                    // it as ReportFilePath + "12Ticketing.dll".
                    wc.DownloadFile(AppShared.DownloadReportUrl + AppShared.Company_Id_Session + "Ticketing.dll", AppShared.ReportFilePath + AppShared.Company_Id_Session + "Ticketing.dll");

                    // The RTC library is fetched only when SyteVel.CanPrintCancelTicket is set;
                    // otherwise any copy already on disk stays as it is.
                    if (SyteVel.CanPrintCancelTicket) {
                        wc.DownloadFile(AppShared.DownloadReportUrl + AppShared.Company_Id_Session + "RTC.dll", AppShared.ReportFilePath + AppShared.Company_Id_Session + "RTC.dll"); 
                    }

                    // The zip library and ITSPrinter.zLib are shared files, so their names carry
                    // no company prefix.
                    wc.DownloadFile(AppShared.DownloadReportUrl + "ICSharpCode.SharpZipLib.dll", AppShared.ReportFilePath + "ICSharpCode.SharpZipLib.dll");
                    wc.DownloadFile(AppShared.DownloadReportUrl + "ITSPrinter.zLib", AppShared.ReportFilePath + "ITSPrinter.zLib");
                    // HeaderPrinter.zLib is company-specific again and follows the same prefix
                    // rule as the ticketing library.
                    wc.DownloadFile(AppShared.DownloadReportUrl + AppShared.Company_Id_Session + "HeaderPrinter.zLib", AppShared.ReportFilePath + AppShared.Company_Id_Session + "HeaderPrinter.zLib");
                }
            }
            catch { }
        }

        /// <summary>
        /// Loads the reference data for the logged-in branch and user into static tables; it
        /// returns nothing and reports failure only through the error log.
        /// </summary>
        public static void ITS_GetRouteTimeForALLXML()
        {
            // The loop runs again only through the continue below; every other path ends at the
            // break, so a thrown error or a connection that is not open leaves without a retry.
            while (true)
            {
                // A fresh result set and connection are made on each pass, so a retry never reuses
                // data from the earlier attempt.
                DataSet _dsResult = new DataSet();
                SqlConnection _cmdConn = new SqlConnection();
                bool _bRetry = false;
                try
                {
                    _cmdConn = GetConnection();
                    // When GetConnection returns a connection that is not open, nothing is loaded
                    // and the static fields keep their earlier values.
                    if (_cmdConn.State == ConnectionState.Open)
                    {
                        using (SqlCommand _cmdsql = new SqlCommand("ITS_GetRouteTimeForALLXML", _cmdConn))
                        {

                            AddInParameter(_cmdsql, "@Company_ID", SqlDbType.Int, AppShared.Company_Id_Session);
                            AddInParameter(_cmdsql, "@BranchID", SqlDbType.Int, AppShared.Branch_Id);
                            AddInParameter(_cmdsql, "@UserID", SqlDbType.Int, AppShared.Branch_User_Id);
                            AddInParameter(_cmdsql, "@BranchCityID", SqlDbType.Int, AppShared.Branch_CityId);
                            AddInParameter(_cmdsql, "@MACAddress", SqlDbType.VarChar, AppShared.MACAddress);
                            AddInParameter(_cmdsql, "@MACAddress_2", SqlDbType.VarChar, AppShared.MACAddress_2);
                            AddInParameter(_cmdsql, "@Version", SqlDbType.VarChar, AppShared.ITSVersion);
                            AddInParameter(_cmdsql, "@RegID", SqlDbType.VarChar, AppShared.RegistrationID);
                            // @Assembly is sent as the literal "Local" when running locally, and
                            // as CurrentTelsaRioAssembly otherwise.
                            if (AppShared.RunAsLocal)
                            {
                                AddInParameter(_cmdsql, "@Assembly", SqlDbType.VarChar, "Local");
                            }
                            else
                            {
                                AddInParameter(_cmdsql, "@Assembly", SqlDbType.VarChar, AppShared.CurrentTelsaRioAssembly);
                            }
                            AddInParameter(_cmdsql, "@IsOtherBranchLogin", SqlDbType.VarChar, AppShared.IsOtherBranchLogin);
                            // Stores the 12-hour local time at the moment of the call, for example
                            // "03:07:45 PM".
                            AppShared.Time3 = DateTime.Now.ToString("hh:mm:ss tt");
                            _dsResult = GetDataSet(_cmdsql, out _bRetry);
                            // A retry goes through finally first, which closes this pass's
                            // connection, and then calls the procedure again; no retry limit
                            // exists here.
                            if (_bRetry)
                            {
                                continue;
                            }
                            /*For User Rights Common*/
                            if (_dsResult.Tables.Count >= 19)
                            {
                                // The result is read by position only, so the procedure's table
                                // order is the contract; table 18 holds the single row with the
                                // server time.
                                AppShared.ServerDateTime = AppShared.ConvertToDateTime(_dsResult.Tables[18].Rows[0]["ServerDateTime"].ToString());

                                AppShared.dttxtBusNumber = _dsResult.Tables[2].Copy();

                                // Runs before the user rights and key-table blocks below, which
                                // come after it.
                                SetExeDefaultSetting(_dsResult.Tables[3].Copy());

                                //Sets the rights 
                                ds_UserRights = ConvertDtToDs(_dsResult.Tables[4].Copy(), "User_Rights");
                                // XmlSourceMemory changes only when table 1 has a row; an empty
                                // table leaves the earlier value.
                                if (_dsResult.Tables[1].Rows.Count > 0)
                                {
                                    AppShared.XmlSourceMemory = AppShared.ConvertToBoolean(_dsResult.Tables[1].Rows[0]["XmlSourceMemory"]);
                                }
                                // Runs after ds_UserRights is replaced, so controls are hidden
                                // from the rights just loaded.
                                AppShared.SetUserRights(false); //Hide controls based on user rights 
                                // User Rights End 
                                /*For User Rights Common End*/
                                ds_AllAgent = ConvertDtToDs(_dsResult.Tables[5].Copy(), "DsAgent");
                                ds_CompMarquee = ConvertDtToDs(_dsResult.Tables[6].Copy(), "CompanyMarquee");
                                ds_ITSMarquee = ConvertDtToDs(_dsResult.Tables[7].Copy(), "ITSMarquee");
                                ds_AllBranch = ConvertDtToDs(_dsResult.Tables[8].Copy(), "tblBranch");

                                // Filtering a copy keeps ds_AllBranch holding every branch while
                                // only the current one is looked up.
                                DataTable _dtLocalTable = ds_AllBranch.Tables["tblBranch"].Copy();
                                if(_dtLocalTable.Rows.Count > 0)
                                {
                                    // With Branch_Id 5 the filter is "Branch_ID = 5", and ToTable
                                    // keeps only the rows it matches.
                                    _dtLocalTable.DefaultView.RowFilter = "Branch_ID = " + AppShared.Branch_Id;
                                    _dtLocalTable = _dtLocalTable.DefaultView.ToTable();

                                    // The phone-hold delete times, auto location update and
                                    // offline agent QR flags change only when the current branch
                                    // is found.
                                    if (_dtLocalTable.Rows.Count > 0)
                                    {
                                        SyteVel.BM_AutoDeletePHHour = AppShared.ConvertToInt32(_dtLocalTable.Rows[0]["_DurationHourToDeletePhoneHoldBooking"]);
                                        SyteVel.BM_AutoDeletePHMins = AppShared.ConvertToInt32(_dtLocalTable.Rows[0]["_DurationMinsToDeletePhoneHoldBooking"]);

                                        SyteVel.AutoAvailabilty = AppShared.ConvertToBoolean(_dtLocalTable.Rows[0]["AllowUpdateBusLocationAuto"]);
                                        SyteVel.BM_IsOfflineAgentQR = AppShared.ConvertToBoolean(_dtLocalTable.Rows[0]["_IsOfflineAgentQR"]);
                                    }
                                }

                                ds_GuestType = ConvertDtToDs(_dsResult.Tables[9].Copy(), "tblGuestType");
                                ds_BusArrangement = ConvertDtToDs(_dsResult.Tables[10].Copy(), "ds_BusArrangement");
                                ds_BookingType = ConvertDtToDs(_dsResult.Tables[11].Copy(), "tblBookingType");
                                ds_BookingType_Other = ConvertDtToDs(_dsResult.Tables[12].Copy(), "tblBookingType");
                                ds_BranchUsers = ConvertDtToDs(_dsResult.Tables[13].Copy(), "ds_BranchUsers");
                                ds_AllStopBooking = ConvertDtToDs(_dsResult.Tables[14].Copy(), "tblStopsBooking");
                                ds_Minutes4Route = ConvertDtToDs(_dsResult.Tables[15].Copy(), "ds_Minutes4Route");
                                AppShared.tbl_XMLKey = _dsResult.Tables[16].Copy();

                                // For Wallet

                                if (AppShared.tbl_XMLKey.Rows.Count > 0)
                                {
                                    // The SMS and e-mail domains and the release notes of the row (the login window read them before it was loaded), with the scheme SetExeDefaultSetting chose.
                                    AppShared.DomainName_SMS = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["DOMINE_NAME_SMS"]);
                                    AppShared.DomainName_Email = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["DOMINE_NAME_EMAIL"]);
                                    SyteVel.VersionRemarks = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["VERSION_REMARKS"]);
                                    TelsaRio.DataBase.ITSGeneral.DomainSSL(SyteVel.ES_IsHTTPS);
                                    // The wallet fields are read only when the key table has a
                                    // WCM_ID column; without it they keep their earlier values.
                                    if (AppShared.tbl_XMLKey.Columns.Contains("WCM_ID"))
                                    {

                                        AppShared.WCM_ID = AppShared.ConvertToInt32(AppShared.tbl_XMLKey.Rows[0]["WCM_ID"]);

                                        AppShared.WCM_CompanyName = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["WCM_CompanyName"]);

                                        AppShared.WCD_WalletKey = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[0]["WCD_WalletKey"]);

                                        AppShared.WCD_TDRChargesPer = AppShared.ConvertToDouble(AppShared.tbl_XMLKey.Rows[0]["WCD_TDRChargesPer"]);
                                    }
                                }


                                //for Wallet End


                                ds_ExtraRoutes = ConvertDtToDs(_dsResult.Tables[17].Copy(), "ds_ExtraRoutes");
                                // From here each table is copied by its fixed index, up to table
                                // 43.
                                dt_StaticData = _dsResult.Tables[19].Copy();
                                dt_RemarksType = _dsResult.Tables[20].Copy();
                                dt_FareCaptions = _dsResult.Tables[21].Copy();
                                AppShared.dtForeColor = _dsResult.Tables[22].Copy();
                                AppShared.dtRouteWisePhoneCancelMinute = _dsResult.Tables[23].Copy();
                                AppShared.dtHotRoute = _dsResult.Tables[24].Copy();
                                dt_DoNotAllowFareChange = _dsResult.Tables[25].Copy();
                                dtAmenities = _dsResult.Tables[26].Copy();
                                dtOnlineWallets = _dsResult.Tables[27].Copy();
                                dtReprintReasons = _dsResult.Tables[28].Copy();
                                dtModifyReasons = _dsResult.Tables[29].Copy();
                                dtStateName = _dsResult.Tables[30].Copy();
                                dtCancelReasons = _dsResult.Tables[31].Copy();
                                dt_BookingTypeStopBooking = _dsResult.Tables[32].Copy();
                                dt_RouteTimeExtraFare = _dsResult.Tables[33].Copy();
                                dt_OnlineAPIB2CCharge = _dsResult.Tables[34].Copy();
                                dt_RouteTimeInsuranceCharge = _dsResult.Tables[35].Copy();
                                dt_BusTypeColorCode = _dsResult.Tables[36].Copy();
                                dt_RouteTimeWiseAgent = _dsResult.Tables[37].Copy();
                                dt_IDProof = _dsResult.Tables[38].Copy();
                                Dt_BankCardType = _dsResult.Tables[39].Copy();
                                Dt_SubCompany = _dsResult.Tables[40].Copy();
                                dtVerson = _dsResult.Tables[41].Copy();
                                dt_SubRouteStopBooking = _dsResult.Tables[42].Copy();
                                Dt_InActiveSubroute = _dsResult.Tables[43].Copy();

                                //Load Setting
                                SetExeSetting(ds_Minutes4Route.Tables["ds_Minutes4Route"].Copy()); //Set Global Vaiables


                                // Adds an "ALL" row with id "0" only when states exist, then sorts
                                // by name, so "ALL" takes its alphabetical place among the state
                                // names.
                                if (dtStateName.Rows.Count > 0)
                                {
                                    DataRow drNew = dtStateName.NewRow();
                                    drNew["tblState_Name"] = "ALL";
                                    drNew["tblState_Id"] = "0";
                                    dtStateName.Rows.Add(drNew);
                                    dtStateName.DefaultView.Sort = "tblState_Name ASC";
                                    dtStateName = dtStateName.DefaultView.ToTable();
                                }
                                // Adds an "ALL" row with id "0" only when ID proofs exist; the
                                // list is then sorted by id, not by name.
                                if (dt_IDProof.Rows.Count > 0)
                                {
                                    DataRow DrNew = dt_IDProof.NewRow();
                                    DrNew["LicenseName"] = "ALL";
                                    DrNew["id"] = "0";
                                    dt_IDProof.Rows.Add(DrNew);
                                    dt_IDProof.DefaultView.Sort = "id ASC";
                                    dt_IDProof = dt_IDProof.DefaultView.ToTable();
                                }


                                // This block has its own empty catch, so a failed read of the
                                // browser list leaves KillBrowserList and KillBrowserMIN as they
                                // were and loading goes on.
                                try
                                {
                                    System.Net.WebClient myWebClient = new System.Net.WebClient();
                                    myWebClient.Headers.Add(AppShared.TelsaRioForLinkKey, AppShared.TelsaRioForLinkValue + AppShared.CurrentTelsaRioAssembly);
                                    Stream stream = null;

                                    stream = myWebClient.OpenRead(AppShared.DomainName + "/KillBrowser.txt");
                                    StreamReader reader = new StreamReader(stream);
                                    SyteVel.KillBrowserList = reader.ReadToEnd();
                                    // "</br>" tags are removed before the text is split on '@'.
                                    SyteVel.KillBrowserList = SyteVel.KillBrowserList.Replace("</br>", "");
                                    string[] _split = SyteVel.KillBrowserList.Split(new Char[] { '@' });
                                    int _splitCount = 0;
                                    if (_split.Length > 1)
                                    {
                                        // The number is taken from the second-to-last piece; for
                                        // "a@600@" the split gives "a", "600" and "", so 600 is
                                        // used.
                                        _splitCount = AppShared.ConvertToInt32(_split[_split.Length - 2]);
                                    }
                                    // The count is divided by 60 with integer division, so 600
                                    // gives 10 and 90 gives 1; a count of 0 is divided by 1 and
                                    // stays 0.
                                    SyteVel.KillBrowserMIN = 0 + Math.Abs(_splitCount / (_splitCount == 0 ? 1 : 60));
                                }
                                catch { }

                                // Either encrypts the loaded tables to a local file or deletes
                                // stored files, depending on IsStoreOnLocalPC.
                                if (AppShared.IsStoreOnLocalPC)
                                {
                                    EncryptDataTableToFile();
                                }
                                else
                                {
                                    DeleteStoredFiles();
                                }
                            }
                        }
                    }
                }
                catch (Exception _ex)
                {
                    // Any error is only logged; finally still runs and the break ends the method
                    // with no retry.
                    AppShared.SetErrorLog("ERROR IN ITS_GetRouteTimeForALLXML ::" + _ex.ToString());
                }
                finally
                {
                    // Runs on every pass, including a retry and an error, so no connection stays
                    // open between attempts.
                    CloseAndDisposeConnection(_cmdConn);
                    _cmdConn = null;
                    GC.Collect();
                }
                break;
            }
        }
    }
}
