/*
 * Holds application-wide state as public static fields of a partial static class. It keeps
 * configuration switches, keys and numbers read through AppConfig when the type is first
 * initialized, session values such as the current branch, user and company that start empty,
 * shared DataTables, UI colours and download locations. Any code in the program can read or
 * reassign these fields, so together they act as one shared mutable store. SetCertificatePolicy
 * adds a process-wide HTTPS certificate check to ServicePointManager, and it has to run before the
 * outgoing requests it should cover.
 */
using TelsaRio.Class.Properties;
using System;
using System.Windows.Forms;
using System.Data;
using System.Net.NetworkInformation;
using System.Management;
using System.Drawing;
using System.Net;
using ICSharpCode.SharpZipLib.Zip;
using System.Net.Security;



namespace TelsaRio
{
    public static partial class AppShared
    {
        #region CONSTANTS

        public const string MessageTitle = "Skyline Coach Software®";
        /// <summary>
        /// The value is the same text as the constant's name, so it can serve as a lookup key that
        /// matches the name exactly.
        /// </summary>
        public const string ITS_GetAllToolTipData = "ITS_GetAllToolTipData";

        #endregion

        /// <summary>
        /// Created empty with no columns, so Rows.Count is zero and whatever fills it must define
        /// its schema first; the same holds for every DataTable field below.
        /// </summary>
        public static DataTable dtAdminUserLogin = new DataTable();

        /// <summary>
        /// Initializers that call AppConfig run once, in textual order within this file, when
        /// AppShared is first used. Later changes to the configuration are not seen unless code
        /// reassigns the field.
        /// </summary>
        public static string DomainName = AppConfig.GetStringConfigKeyValue("DomainName");
        public static bool RunAsLocal = AppConfig.GetBooleanConfigKeyValue("RunAsLocal");
        public static bool IsStoreOnLocalPC = AppConfig.GetBooleanConfigKeyValue("IsStoreOnLocalPC");
        public static bool IsShowParcelDetail = AppConfig.GetBooleanConfigKeyValue("IsShowParcelDetail");
        public static bool IsLogFile = AppConfig.GetBooleanConfigKeyValue("IsLogFile");
        public static string KeyFileLocation = AppConfig.GetStringConfigKeyValue("KeyFileLocation");
        /// <summary>
        /// These start as empty strings rather than null, so callers can compare them or call
        /// string methods on them before any value is assigned.
        /// </summary>
        public static string DomainName_SMS = "";
        public static string DomainName_Email = "";
        public static string CopyRightYear = "";

        public static string HelpLineNo = "";
        public static string UpDown = "";

        public static bool ShowError = AppConfig.GetBooleanConfigKeyValue("ShowError");
        public static bool Registration = AppConfig.GetBooleanConfigKeyValue("Registration");
        public static bool ITSServerTest = AppConfig.GetBooleanConfigKeyValue("ITSServerTest");
        public static bool IsRegisteredBranchLogin = AppConfig.GetBooleanConfigKeyValue("IsRegisteredBranchLogin");
        /// <summary>
        /// Key strings are taken from configuration rather than written here, and this class stores
        /// whatever AppConfig returns without checking it.
        /// </summary>
        public static string Login_Key = AppConfig.GetStringConfigKeyValue("Login_Key");
        public static string SMS_Key = AppConfig.GetStringConfigKeyValue("SMS_Key");
        public static string KeyFileDecryptionKEY = AppConfig.GetStringConfigKeyValue("KeyFileDecryptionKEY");

        public static bool XmlSourceMemory = AppConfig.GetBooleanConfigKeyValue("XmlSourceMemory");
        /// <summary>
        /// No initializer, so this holds the enum's zero value until assigned; LoginDateTime
        /// likewise starts at DateTime.MinValue.
        /// </summary>
        public static ConnectionType OnDatabase;
        public static DateTime LoginDateTime;
        public static bool SyncData = AppConfig.GetBooleanConfigKeyValue("SyncData");
        public static bool IsBlackList = AppConfig.GetBooleanConfigKeyValue("IsBlackList");
        public static int BlackListCount = AppConfig.GetIntConfigKeyValue("BlackListCount");
        public static string BlackListReason = "";
        /// <summary>
        /// Unlike the neighbouring string fields this one has no initializer, so it is null until
        /// assigned, and calling a member on it before then throws NullReferenceException.
        /// </summary>
        public static string CompanyEmailID;
        public static string Branch_Code = "";
        public static string CompanyCode = "";
        /// <summary>
        /// Paths are built once by plain concatenation onto the application base directory; nothing
        /// here creates the folders.
        /// </summary>
        public static string TempDirectoryPath = AppDomain.CurrentDomain.BaseDirectory + "\\Temp";
        public static string ReportFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\ITSExe";
        public static string ITSXmlFilePath = AppDomain.CurrentDomain.BaseDirectory + "\\ITSExe\\Files";

        public static string MACAddress_2 = "";
        public static string MACAddress = "";

        /// <summary>
        /// Branch and company identifiers come from configuration as integers, while Branch_Name
        /// and Branch_UserName start empty.
        /// </summary>
        public static int Company_Id_Session = AppConfig.GetIntConfigKeyValue("Comp_ID");
        public static int Branch_Id = AppConfig.GetIntConfigKeyValue("Branch_ID");
        public static string Branch_Name = "";
        public static int Branch_CityId = AppConfig.GetIntConfigKeyValue("Branch_CITY_ID");
        public static bool Branch_IsPrepaid = AppConfig.GetBooleanConfigKeyValue("Branch_IsPrepaid");
        public static int Branch_User_Id = AppConfig.GetIntConfigKeyValue("Branch_User_Id");
        public static int Branch_PickUpID = AppConfig.GetIntConfigKeyValue("Branch_PickUP_ID");
        public static string Branch_UserName = "";

        public static string CurrentUserPassword = "";
        public static string CurrentUserName = "";
        public static string CompanyName = "";
        public static string ITSXmlGeneateTime = "";
        public static bool PrintTicket = AppConfig.GetBooleanConfigKeyValue("PrintTicket");
        public static bool IsArrangementChanged = false;
        public static bool IsTimeChanged = false;
        public static bool IsRouteTimeInActive = false;
        public static bool IsUserBranchCompanyActive = false;
        public static int RegistrationID = 0;
        public static bool VersionOK = false;
        public static string SecretKey = "";
        public static string CurrentTelsaRioAssembly = "";
        public static DataTable DtBookingFailed = new DataTable();
        public static DataTable DtArrangementXfer = new DataTable();
        public static DataTable DtRouteXFer = new DataTable();
        /// <summary>
        /// Fifteen slots, each null until assigned; only indexes 0 to 14 are valid, and any other
        /// index throws IndexOutOfRangeException.
        /// </summary>
        public static string[] BookingChartTextColor = new string[15];
        public static Color ChartSeatBackColor = Color.DarkGray;
        public static Color ReserveSeatBackColor = Color.Blue;
        /// <summary>
        /// The four-argument Color.FromArgb takes alpha first, so this colour is RGB (36, 51, 70)
        /// at alpha 19 of 255. That is about 7% opaque, so the background mostly shows through
        /// wherever it is painted.
        /// </summary>
        public static Color HoldSeatColor = Color.FromArgb(19, 36, 51, 70);

        /// <summary>
        /// One declaration defines four string fields, all starting empty.
        /// </summary>
        public static string ITSVersion = "",
            journeySeats1 = "", IDProofString = "", idps = "";

        public static bool HasDBParameter = false;
        public static bool NewVersionFound = false;
        public static bool HasInternet = false;
        public static bool IsRegistered = false;
        public static bool IsActive = false;

        /*Added for Changing Colours*/
        public static System.Drawing.Color ButtonBackColor = Color.Lavender;
        /// <summary>
        /// Colour defaults can be reassigned at run time; Color is a value type, so each read gets
        /// its own copy and changing the field does not alter colours already assigned to controls.
        /// </summary>
        public static System.Drawing.Color ButtonForeColor = Color.DodgerBlue;
        public static System.Drawing.Color GroupBoxFromBackColor = Color.Silver;
        public static System.Drawing.Color GroupBoxToBackColor = Color.White;

        public static System.Drawing.Color FormBackColor = Color.SkyBlue;
        public static System.Drawing.Color PanelFromBackColor = Color.CornflowerBlue;
        public static System.Drawing.Color PanelToBackColor = Color.White;
        public static System.Drawing.Color LabelForColor = Color.FloralWhite;
        public static System.Drawing.Color SearchForeColor = Color.MediumBlue;
        public static System.Drawing.Color SearchBackColor = Color.FloralWhite;

        public static bool HasToolTip = false;

        public static bool MessageFromLogin = false;
        public static string OnChartSMSData = "";
        public static DataTable OnChartSMS_tbl = new DataTable();
        public static string OnChartSMS_Email_Sublect = "";
        public static string OnChartSMS_Email_Remarks = "";

        /// <summary>
        /// A single SearchData instance is created at type initialization, and every reader shares
        /// it, so changes made through one reference are visible to all.
        /// </summary>
        public static SearchData FilterData = new SearchData();

        public static DataTable tbl_XMLKey = new DataTable();
        /// <summary>
        /// These two fields read the keys Despetchtime and DespetchDailytime, whose names differ
        /// from the field names, so those are the keys to edit in configuration.
        /// </summary>
        public static int PhoneCancelHour = AppConfig.GetIntConfigKeyValue("Despetchtime");
        public static int PhoneCancelMin = AppConfig.GetIntConfigKeyValue("DespetchDailytime");

        public static int mPHONE_WAIT_COUNT_PNRNO = AppConfig.GetIntConfigKeyValue("PHONE_WAIT_COUNT_PNRNO");
        public static string passwordChangeDate = "";
        public static string sendreIP = "";
        public static DataTable dttxtBusNumber = new DataTable();

        /// <summary>
        /// Read through the int getter and widened to double, so the field receives the integer
        /// that getter returns; AmenitiesAmount is filled the same way.
        /// </summary>
        public static double JM_RefundCharges = AppConfig.GetIntConfigKeyValue("JM_RefundCharges");
        public static string JM_RefundRemarks = "";

        /// <summary>
        /// Image fields start null, and Graphics.DrawImage throws ArgumentNullException for a null
        /// image, so drawing code needs a value assigned first.
        /// </summary>
        public static Image HomeIMG;
        public static string HomeIMGRedirectURL;
        public static Image ScreenSaverIMG;
        public static DataTable dt_PopUp = new DataTable();
        public static DataTable dtScreenSaver = new DataTable();

        /// <summary>
        /// Points at an executable inside the ITSExe folder, built from the base directory like the
        /// other paths.
        /// </summary>
        public static string Currentexe_assemblyInfo = AppDomain.CurrentDomain.BaseDirectory + "\\ITSExe\\TelsaRio.exe";

        public static DataTable dtPetrolPump = new DataTable();
        public static DataTable dtDistinctPumpCity = new DataTable();
        public static DataTable dtPetrolPumpRoute = new DataTable();
        public static bool isChecPetrolPumpValidation = AppConfig.GetBooleanConfigKeyValue("CheckPetrolPumpValidation");
        /// <summary>
        /// Read through the float getter; WCD_TDRChargesPer, WCD_TDRChargesAmt and
        /// IsAmountModifyFromTotalFareChange use the same getter and are widened from float to
        /// double, so they carry only float precision.
        /// </summary>
        public static float Diesel_Rate = AppConfig.GetFloatConfigKeyValue("DieselRate");
        public static int IsOtherBranchLogin = 0;
        public static DataTable dtForeColor = new DataTable();

        public static DateTime ServerDateTime;
        public static bool IsPrintBranchTicket = AppConfig.GetBooleanConfigKeyValue("IsPrintBranchTicket");
        /// <summary>
        /// Five string fields in one declaration, each starting empty.
        /// </summary>
        public static string Time1 = "", Time2 = "", Time3 = "", Time4 = "", ProcessID = "";
        public static string LiveIP = "";
        public static string MachineName = "";
        public static string dbParameterURL = "";

        /// <summary>
        /// Each test-server setting is read separately as an integer from its own key.
        /// </summary>
        public static int serviceLoadingSource = AppConfig.GetIntConfigKeyValue("ServiceLoadSource");
        public static int TestServer1 = AppConfig.GetIntConfigKeyValue("TestServer1");
        public static int TestServer2 = AppConfig.GetIntConfigKeyValue("TestServer2");
        public static int TestServer3 = AppConfig.GetIntConfigKeyValue("TestServer3");
        public static int TestServer4 = AppConfig.GetIntConfigKeyValue("TestServer4");

        public static DataTable dtRouteWisePhoneCancelMinute = new DataTable();

        public static DataTable dtHotRoute = new DataTable();
        public static string lnkMyBooking = "";
        public static int AgentRefundType = AppConfig.GetIntConfigKeyValue("AgentRefundType");

        public static bool ISCompanyAutoSugest = AppConfig.GetBooleanConfigKeyValue("ISCompanyAutoSugest");

        public static int NoOfTheme = AppConfig.GetIntConfigKeyValue("NoOfTheme");

        public static DataTable dtDownloadURl = new DataTable();

        public static string DownloadReportUrl = "";
        /// <summary>
        /// Download base URLs and archive names are written in code rather than read from
        /// configuration. The non-empty URLs end with a slash, so a file name can be appended
        /// directly.
        /// </summary>
        public static string DownloadableFileUrl = "http://203.0.113.10:805/downloads/";
        public static string ITSSupportFileNameUrl = "http://203.0.113.10:805/downloads/";
        public static string DownloadableFileName = "IIT_Release_V145..8.0.zip";
        public static string ITSSupportFileName = "";
        /// <summary>
        /// Left empty, so appending a file name to it yields only the file name.
        /// </summary>
        public static string DownloadableUATFileUrl = "";
        public static string DownloadableUATFileName = "UATrelease_V145.8.zip";
        public static string DownloadableNewFileUrl = "http://203.0.113.10:805/downloads/";
        public static string DownloadableNewFileName = "IIT_MainRelease_V14.8.0.0.zip";

        public static string DownloadTestExeUrl = "http://203.0.113.20:805/downloads/";
        public static string DownloadTestExeFileName = "IIT_Release_V1320.zip";

        #region

        /// <summary>
        /// Each downloadable component has a URL and file-name pair, both empty until assigned.
        /// </summary>
        public static string ICSharpCodedownloadUrl = "";
        public static string ICSharpCodedownloadFileName = "";

        public static string SkybounddownloadUrl = "";
        public static string SkyboundFileName = "";

        public static string xulrunnerdownloadUrl = "";
        public static string xulrunnerFileName = "";

        public static string ITSBrowserdownloadUrl = "";
        public static string ITSBrowserFileName = "";

        public static string ITSPrinterdownloadUrl = "";
        public static string ITSPrinterFileName = "";

        #endregion

        public static string localAmenities = "";
        public static double AmenitiesAmount = AppConfig.GetIntConfigKeyValue("AmenitiesAmount");

        public static DataTable dtExecutiveMaster = new DataTable();

        public static DataTable dtAdminQuestions = new DataTable();
        public static int WCM_ID = AppConfig.GetIntConfigKeyValue("WCM_ID");
        public static string WCM_CompanyName = "";
        public static string WCD_WalletKey = "";
        public static string WCD_OrderNo = "";
        public static double WCD_TDRChargesPer = AppConfig.GetFloatConfigKeyValue("WCD_TDRChargesPer");
        public static double WCD_TDRChargesAmt = AppConfig.GetFloatConfigKeyValue("WCD_TDRChargesAmt");
        public static int WCM_IsOTP = AppConfig.GetIntConfigKeyValue("WCM_IsOTP");

        /// <summary>
        /// Payment and remote-phone keys come from configuration like the login keys above.
        /// </summary>
        public static string RemotePaymentKey = AppConfig.GetStringConfigKeyValue("RemotePaymentKey");
        public static string PhoneRemoteEncryptKey = AppConfig.GetStringConfigKeyValue("PhoneRemoteEncryptKey");
        public static DataTable dtBusTypeMaster = new DataTable();
        
        public static bool IS_ApplySeatRate = AppConfig.GetBooleanConfigKeyValue("IS_ApplySeatRate");
        public static int Cur_RT_RouteTimeID = AppConfig.GetIntConfigKeyValue("Cur_RT_RouteTimeID");
        public static bool IsTransferRouteSlider = AppConfig.GetBooleanConfigKeyValue("IsTransferRouteSlider");

        public static int PBI_BM_BranchID = AppConfig.GetIntConfigKeyValue("BM_BranchID");
        public static int PBI_UM_UserID = AppConfig.GetIntConfigKeyValue("UM_UserID");
        public static int PBI_User = AppConfig.GetIntConfigKeyValue("UserID");
        public static string CompanyTimeFormat = "";
        public static int DoNotAllowExeLogin = AppConfig.GetIntConfigKeyValue("DoNotAllowExeLogin");

        public static int ShowOne = AppConfig.GetIntConfigKeyValue("ShowOne");

        public static string URLName = "";
        public static string EncKey = "";
        public static string TimeSta = "";
        public static int SMSTType = AppConfig.GetIntConfigKeyValue("SMSTType");
        public static string BusScheduleDate = "";

        /// <summary>
        /// QRPayURL and updatePNRURL read the same configuration key, so both start equal and
        /// differ only if one of them is reassigned.
        /// </summary>
        public static string QRPayURL = AppConfig.GetStringConfigKeyValue("QRPayURL");
        public static string QRorderID = "";
        /// <summary>
        /// QR payment state starts at zero or empty and holds values only once code assigns them.
        /// </summary>
        public static int QRstatus = 0;
        public static double QRamount = 0.00;
        public static string statusMessage = "";
        public static string updatePNRURL = AppConfig.GetStringConfigKeyValue("QRPayURL");

        public static string EncQRKey = "";
        public static string LastBookingPNR = "";
        public static string SessionCompany = "";
        public static int CurrentBookingStatus = 0;
        public static string CurrentBookingStatusMsg = "";

        /// <summary>
        /// Amount fields start at 0.00 and keep their last assigned value across bookings until
        /// reset.
        /// </summary>
        public static double ServicetaxAmountIncExc = 0.00;
        public static double ServiceTexRoundupAmt = 0.00;
        public static double LastModifydPNRAmount = 0.00;
        public static double QRPayableAmount = 0.00;

        public static string QRPort = AppConfig.GetStringConfigKeyValue("QRPayURL").ToLower() == "http://192.168.2.51:1004/" ? "75" : "76";

        public static DataTable dtQRImg = new DataTable();

        public static int PH_BookingOTP = AppConfig.GetIntConfigKeyValue("BookingOTP");
        public static int Admin_User_Id = AppConfig.GetIntConfigKeyValue("Admin_User");

        public static DataTable dtNewDiscountScheme = new DataTable();
        public static DataTable dtITSBankDetails = new DataTable();
        public static int QRPgType = AppConfig.GetIntConfigKeyValue("QRPgType");
        public static System.Drawing.Image BankQR;
        /// <summary>
        /// The three-argument FromArgb makes a fully opaque colour (alpha 255) of RGB 27, 27, 27,
        /// unlike the low alpha of HoldSeatColor.
        /// </summary>
        public static Color BlockSeatColor = Color.FromArgb(27, 27, 27);
        
        /// <summary>
        /// Two installer paths under ITSExe, one in each of two report folders.
        /// </summary>
        public static string DownloadCR32 = AppDomain.CurrentDomain.BaseDirectory + "\\ITSExe\\CR2008_32\\ITSCrystalReports6.msi";
        public static string DownloadCR64 = AppDomain.CurrentDomain.BaseDirectory + "\\ITSExe\\CR2008_64\\ITSCrystalReports64_6.msi";

        public static double IsAmountModifyFromTotalFareChange = AppConfig.GetFloatConfigKeyValue("IsAmountModifyFromTotalFareChange");

        public static bool IsAgentQRCode = AppConfig.GetBooleanConfigKeyValue("IsAgentQRCode");
        /// <summary>
        /// Request and platform type codes are plain integers from configuration, with separate
        /// keys for the ITS and remote-payment platform types below.
        /// </summary>
        public static int RequestType = AppConfig.GetIntConfigKeyValue("RequestType");
        public static int PlatformType = AppConfig.GetIntConfigKeyValue("PlatformType");
        public static string AgentQRURL = AppConfig.GetStringConfigKeyValue("AgentQRURL");

        public static int ITS_PlatformType = AppConfig.GetIntConfigKeyValue("ITS_PlatformType");
        public static int RemotePayment_PlatformType = AppConfig.GetIntConfigKeyValue("RemotePayment_PlatformType");

        #region Validate HTTPS URL

        /// <summary>
        /// Keeps the callback that was registered before SetCertificatePolicy added its own, but
        /// only when that callback has a Target, meaning it wraps an instance method. A callback on
        /// a static method, or no callback at all, leaves this field null.
        /// </summary>
        static RemoteCertificateValidationCallback OldVersion;

        /// <summary>
        /// Adds RemoteCertificateValidate to the global ServicePointManager callback, which covers
        /// every later HttpWebRequest or WebClient connection in the process. When several handlers
        /// are combined into one delegate, the return value of the last one decides. Calling this
        /// twice adds the method twice. Exceptions during registration are swallowed, so a failure
        /// leaves the previous policy in place and the caller is not told.
        /// </summary>
        public static void SetCertificatePolicy()
        {
            try
            {
                // Read before adding the new handler so the earlier one can be kept in OldVersion.
                var curPolicy = ServicePointManager.ServerCertificateValidationCallback;
                if (curPolicy != null && curPolicy.Target != null)
                    OldVersion = curPolicy;

                // += combines with any existing handler instead of replacing it, so an earlier
                // callback stays in the list ahead of this one.
                ServicePointManager.ServerCertificateValidationCallback += RemoteCertificateValidate;
            }
            catch (Exception) { }
        }

        /// <summary>
        /// Accepts a server certificate only when the platform reported no SSL policy errors. A
        /// name mismatch, an untrusted chain or a missing certificate makes it return false, and
        /// the connection then fails. The sender, cert and chain arguments are not inspected.
        /// </summary>
        static bool RemoteCertificateValidate(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors error)
        {
            try
            {
                return error == SslPolicyErrors.None;
            }
            catch (Exception)
            {
                // On any exception the certificate is rejected rather than accepted.
                return false;
            }
        }

        #endregion

    }
}
