/*
 * Builds login links to an external web portal and holds the static rights flags that gate ticket
 * and feature actions. Both redirect methods follow the same path: check the shared secret key,
 * encrypt the current user name, password and branch code with it, put them into a URL, then act
 * on the user's site access. Full access starts an external process with the URL, and Limited
 * access shows a modal ITSWebAccess dialog for the route instead. The methods return an empty
 * string when they go ahead, and a message to show when the key is missing or, for the connecting
 * route, when building or launching fails. The rights classes are plain static fields: every bool
 * reads false and every int reads 0 until something assigns them.
 */
using TelsaRio.Class.Properties;
using System;
using System.Diagnostics;
using System.Net.Mail;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;


namespace TelsaRio
{
    public static partial class AppShared
    {
        /// <summary>
        /// The caller gets back a message only when the key is missing, so a non-empty result means
        /// nothing was opened. Every value travels inside one "param" query value, joined by
        /// underscores. Some values carry a short tag in front, such as "c", "r", "ro", "rt" and
        /// "dt", and the portal has to split on those same separators.
        /// </summary>
        public static string RedirectToCargo(PROP_CurBookingVars objCurrentROUTE, string DtpDateTime)
        {


            // The result stays empty on every path except a missing key, including when site
            // access is neither Full nor Limited and nothing opens.
            string result = "";

            // Only an empty key stops here. The connecting-route method below uses IsNullOrEmpty
            // instead.
            if (AppShared.SecretKey != "")
            {
                //param=CompCode_UserName_Password_BranchCode

                string kUserName = EncryptString(CurrentUserName, SecretKey);
                // All three values are encrypted with the same key, so the portal must hold that
                // key to read them back.
                string kPassworrd = EncryptString(CurrentUserPassword, SecretKey);
                string kBranch = EncryptString(Branch_Code, SecretKey);

                // URL-encoding runs after encryption, so any reserved characters in the encrypted
                // text are escaped. Otherwise they could cut the query string short.
                kUserName = System.Web.HttpUtility.UrlEncode(kUserName);
                kPassworrd = System.Web.HttpUtility.UrlEncode(kPassworrd);
                kBranch = System.Web.HttpUtility.UrlEncode(kBranch);

                // Route and time ids go through ConvertToInt32, so route id 12 and time id 3
                // become "ro12_rt3". DtpDateTime is inserted exactly as passed, with no encoding.
                // The server date uses "dd-MMMM-yyyy", which spells the month in full in the
                // current culture's language.
                string URL = "" + AppShared.DomainName + "/agent/default.aspx?param=compcode_" + kUserName + "_" + kPassworrd + "_" + kBranch + "_c" + Company_Id_Session + "_isbus_r" + RegistrationID + "_" + "ro" + ConvertToInt32(objCurrentROUTE.RM_RouteID).ToString() + "_rt" + ConvertToInt32(objCurrentROUTE.RT_RouteTimeID).ToString() + "_dt" + DtpDateTime + "_" + GetServerDateTime.ToString("dd-MMMM-yyyy");

                // Only Full and Limited are acted on. Any other SiteAccess value skips both
                // branches silently.
                if (UserRightsGA.SiteAccess == AppShared.SiteAccess.Full)
                {

                    // With no browser configured, Process.Start gets just the URL and leaves the
                    // shell to open it with the default handler. Otherwise the configured value is
                    // run as the program, with the URL as its argument.
                    if (ITSCompanySetting.OS_SetDefaultBrowser == "" || ITSCompanySetting.OS_SetDefaultBrowser == "")
                    {
                        System.Diagnostics.Process.Start(URL);
                    }
                    else
                    {
                        System.Diagnostics.Process.Start(ITSCompanySetting.OS_SetDefaultBrowser, URL);
                    }


                }
                else if (UserRightsGA.SiteAccess == AppShared.SiteAccess.Limited)
                {
                    // The dialog gets the route object, not the URL built above. It is modal, so
                    // this call blocks until the user closes it, and the returned DialogResult is
                    // not inspected.
                    ITSWebAccess obj = new ITSWebAccess(objCurrentROUTE);
                    DialogResult dialogResult = obj.ShowDialog();
                }

            }
            else
            {
                // Returned to the caller for display. Nothing is encrypted or launched on this
                // path.
                result = "Please configure your accurate (Online secret key) in system as agreed with your service provider!";
            }

            return result;
        }

        /// <summary>
        /// Builds its URL with UriBuilder from the configured ConnectingRouteURL rather than by
        /// joining strings. Everything after the key check sits in a try block, so any exception
        /// comes back as a message string instead of propagating.
        /// </summary>
        public static string RedirectToConnectingRoute(PROP_CurBookingVars objCurrentROUTE, string journeyDate)
        {
            string redirectUrl = "";

            // A null or empty key returns the message before any encryption runs.
            if (string.IsNullOrEmpty(SecretKey))
            {
                return "Please configure your accurate (Online secret key) in system as agreed with your service provider!";
            }

            try
            {
                // Encryption happens inside the try, so a failure in EncryptString becomes the
                // returned message.
                string kUserName = EncryptString(CurrentUserName, SecretKey);
                string kPassword = EncryptString(CurrentUserPassword, SecretKey);
                string kBranch = EncryptString(Branch_Code, SecretKey);

                // ParseQueryString(string.Empty) gives an empty name/value collection. Its
                // ToString writes URL-encoded pairs joined by "&", so the encrypted values need no
                // separate UrlEncode call. Example output:
                // "comp=1040&userName=...&password=...&branchCode=...".
                var parameters = System.Web.HttpUtility.ParseQueryString(string.Empty);
                parameters["comp"] = "1040";
                parameters["userName"] = kUserName;
                parameters["password"] = kPassword;
                parameters["branchCode"] = kBranch;

                // This is a static field defaulting to "", so it must be assigned before this
                // method runs. A value UriBuilder cannot parse throws, and the catch below reports
                // it.
                var websiteUrl = AppShared.UserRightsBoooking.ConnectingRouteURL;

                // Setting Query replaces any query string already present in the configured URL.
                // Only the four parameters above are kept.
                var uriBuilder = new UriBuilder(websiteUrl)
                {
                    Query = parameters.ToString()
                };

                if (uriBuilder.Scheme == "http" && uriBuilder.Port == 80)
                {
                    uriBuilder.Port = 8080;
                }

                string finalUrl = uriBuilder.ToString();

                if (UserRightsGA.SiteAccess == AppShared.SiteAccess.Full)
                {
                    // IsNullOrEmpty covers a null setting as well, unlike the comparison in
                    // RedirectToCargo.
                    if (string.IsNullOrEmpty(ITSCompanySetting.OS_SetDefaultBrowser) || ITSCompanySetting.OS_SetDefaultBrowser == "")
                    {
                        var process = Process.Start(finalUrl);
                    }
                    else
                    {
                        Process.Start(ITSCompanySetting.OS_SetDefaultBrowser, finalUrl);
                    }
                }
                else if (UserRightsGA.SiteAccess == AppShared.SiteAccess.Limited)
                {
                    // As in RedirectToCargo, the dialog gets the route object and the built URL is
                    // not used for Limited access.
                    ITSWebAccess obj = new ITSWebAccess(objCurrentROUTE);
                    DialogResult dialogResult = obj.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // On success this variable is never assigned, so the method returns "". Any
                // non-empty return therefore means a missing key or a caught exception.
                redirectUrl = "Failed to generate connecting route redirect: " + ex.Message;
            }

            return redirectUrl;
        }

        /// <summary>
        /// Accepts a server certificate only when the TLS handshake reported no policy errors at
        /// all. Its signature matches the shape the System.Net certificate-validation callback
        /// expects.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        /// <summary>
        /// Rights for the logged-in user, mostly Booking/Modify/Cancel triples per ticket type. It
        /// also holds the ConnectingRouteURL that RedirectToConnectingRoute reads. As static state,
        /// one assignment affects every screen that checks it.
        /// </summary>
        public static class UserRightsBoooking
        {
            public static bool BookingConfirmTKT;
            public static bool ModifyConfirmTKT;
            public static bool CancelConfirmTKT;
            public static bool BookingPhoneTKT;
            public static bool ModifyPhoneTKT;
            public static bool CancelPhoneTKT;
            public static bool BookingAgentTKT;
            public static bool ModifyAgentTKT;
            public static bool CancelAgentTKT;
            public static bool BookingBranchTKT;
            public static bool ModifyBranchTKT;
            public static bool CancelBranchTKT;
            public static bool BookingGuestTKT;
            public static bool ModifyGuestTKT;
            public static bool CancelGuestTKT;
            public static bool BookingBankCardTKT;
            public static bool ModifyBankCardTKT;
            public static bool CancelBankCardTKT;
            public static bool BookingCompanyCardTKT;
            public static bool ModifyCompanyCardTKT;
            public static bool CancelCompanyCardTKT;
            #region " Staus Changes for TKT(AGENT QUOTA)"
            public static bool BookingAgentQuotaTKT;
            public static bool ModifyAgentQuotaTKT;
            public static bool CancelAgentQuotaTKT;
            #endregion
            #region " Staus Changes for TKT(WAITING)"
            public static bool BookingWaitingTKT;
            public static bool ModifyWaitingTKT;
            public static bool CancelWaitingTKT;
            #endregion
            #region " Staus Changes for TKT(OPENTKT)"
            public static bool BookingOpenTKT;
            public static bool ModifyOpenTKT;
            public static bool CancelOpenTKT;
            #endregion
            #region " Staus Changes for TKT(ANY)"
            public static bool BookingAPITKT;
            public static bool ModifyAPITKT;
            public static bool CancelAPITKT;
            #endregion

            #region " Staus Changes for TKT(B2C)"
            public static bool BookingB2CTKT;
            public static bool ModifyB2CTKT;
            public static bool CancelB2CTKT;
            #endregion

            #region " Staus Changes for TKT(Online Agent)"
            public static bool BookingOnlineAgentTKT;
            public static bool ModifyOnlineAgentTKT;
            public static bool CancelOnlineAgentTKT;
            #endregion

            #region " Staus Changes for TKT(Online Agent PHONE BOOKING)"
            public static bool BookingOnlineAgentPhoneTKT;
            public static bool ModifyOnlineAgentPhoneTKT;
            public static bool CancelOnlineAgentPhoneTKT;
            #endregion
            #region " Staus Changes for TKT(API PHONE BOOKING)"
            public static bool BookingAPIPhoneTKT;
            public static bool ModifyAPIPhoneTKT;
            public static bool CancelAPIPhoneTKT;
            #endregion

            public static bool BookingAgentCompanyCard;
            public static bool ModifyAgentCompanyCard;
            public static bool CancelAgentCompanyCard;

            public static bool OnlineWalletCreate;
            public static bool OnlineWalletModify;
            public static bool OnlineWalletCancel;


            public static bool ISParcelBooking;
            public static bool ShowTempHoldLog;

            public static bool RemotePaymentCreate;
            public static bool RemotePaymentModify;
            public static bool RemotePaymentCancel;

            public static bool BR_BranchQuotaCreate;
            public static bool BR_BranchQuotaModify;
            public static bool BR_BranchQuotaCancel;
            public static bool IsBranchDepositApproval;

            public static bool IsConnectingRoute;
            /// <summary>
            /// Starts as "" rather than null, so reading it before configuration gives an empty
            /// string, not a null reference.
            /// </summary>
            public static string ConnectingRouteURL = "";



            /// <summary>
            /// Set Default = false
            /// which means Do not add extra fare when challan return
            /// </summary>
            public static bool GA_AllowFareChangeInReturnBooking ;
        }

        /// <summary>
        /// Holds only Modify and Cancel flags, in pairs per ticket type, with no Booking flags,
        /// unlike UserRightsBoooking.
        /// </summary>
        public static class UserRightsOtherBranch
        {

            #region " Staus Changes for TKT(ONLINE SITE)"
            public static bool ModifyConfirmTKT;
            public static bool CancelConfirmTKT;
            #endregion
            #region " Staus Changes for TKT(PHONE)"
            public static bool ModifyPhoneTKT;
            public static bool CancelPhoneTKT;
            #endregion
            #region " Staus Changes for TKT(AGENT)"
            public static bool ModifyAgentTKT;
            public static bool CancelAgentTKT;
            #endregion
            #region " Staus Changes for TKT(BRANCH)"
            public static bool ModifyBranchTKT;
            public static bool CancelBranchTKT;
            #endregion
            #region " Staus Changes for TKT(GUEST)"
            public static bool ModifyGuestTKT;
            public static bool CancelGuestTKT;
            #endregion
            #region " Staus Changes for TKT(BANK CARD)"
            public static bool ModifyBankCardTKT;
            public static bool CancelBankCardTKT;
            #endregion
            #region " Staus Changes for TKT(COMPANY CARD)"
            public static bool ModifyCompanyCardTKT;
            public static bool CancelCompanyCardTKT;
            #endregion
            #region " Staus Changes for TKT(AGENT QUOTA)"
            public static bool ModifyAgentQuotaTKT;
            public static bool CancelAgentQuotaTKT;
            #endregion
            #region " Staus Changes for TKT(WAITING)"
            public static bool ModifyWaitingTKT;
            public static bool CancelWaitingTKT;
            #endregion
            #region " Staus Changes for TKT(OPENTKT)"
            public static bool ModifyOpenTKT;
            public static bool CancelOpenTKT;
            #endregion

            #region " Staus Changes for TKT(OnlineWallet)"
            public static bool ModifyOnlineWallet;
            public static bool CancelOnlineWallet;
            #endregion

            #region " Staus Changes for TKT(RemotePayment)"
            public static bool ModifyRemotePayment;
            public static bool CancelRemotePayment;
            #endregion

            #region " Staus Changes for TKT(BranchQuotaCreate-Modify-Cancel)"

            /// <summary>
            /// Spelled "BOA_BranchQuata" here but "BR_BranchQuota" in UserRightsBoooking, so
            /// searching for one name will not find the other.
            /// </summary>
            public static bool BOA_BranchQuataModify;
            public static bool BOA_BranchQuataCancel;
            #endregion


        }
        public static partial class UserRightsGA
        {
            /// <summary>
            /// A partial class, so more UserRightsGA members can live in other parts of AppShared.
            /// Every bool below is false until assigned.
            /// </summary>
            public static bool AllowRePrint;

            public static bool AllowBookingAFMin;
            public static bool AllowModifyBFMin;
            public static bool AllowCancelBFmin;

            public static bool AllowBackDateCancel;
            public static bool AllowFareChange;
            public static bool AllowDiscount;
            public static bool AllowInternet;
            public static bool AllowCancelAgentQuota;
            public static bool AllowStopBooking;
            public static bool ShowAllRoute;
            public static bool ShowUserCollection;
            public static bool AllowArrangementXFer;
            public static bool ShowBackDate;
            public static bool AllowRouteXFer;
            public static bool AllowChartSMS;
            public static bool NeedStaticData;
            public static bool AllowMultipleBooking;
            public static bool AllowBSPrintButton;
            public static bool AllowModifyNamephone;
            public static bool AllowModifyToCity;
            public static bool ApplyRouteBFMin;
            public static bool AllowConfirmToOpen;
            /// <summary>
            /// 1 HO
            /// allow billing for all user
            /// i.e. Show A*
            /// </summary>

            public static bool ShowAOnlineAgent;
            public static bool ShowOnlyBranchCityAgent;


            /// <summary>
            /// Both redirect methods branch on this value. Until it is assigned it holds the enum's
            /// zero value, and they open nothing unless that value is Full or Limited.
            /// </summary>
            public static AppShared.SiteAccess SiteAccess;
            public static string SiteNames;

            /// <summary>
            /// These GA_ options are ints rather than bools. They read 0 until assigned, so callers
            /// compare numbers rather than test true or false.
            /// </summary>
            public static int GA_AllowPrepaidBranchBooking;
            public static int GA_AllowChangeRefundCharges;
            public static int GA_AllowLessRefundChangees;
            public static int GA_AllowPetrolPumpModule;
            public static int GA_AllowKMEntry;
            public static int GA_AllowReturnPhoneBooking;

            public static bool ShowPrepaidBranchBalance;
            public static bool AllowChangeBusStatusPickupTime;
            public static bool GA_AllowUserToSendBranchAddressSMS;
            public static bool GA_IsPromptBackDateBooking;
            public static bool GA_AllowUserToSendBushubRechargeRequest;
            public static bool AllowModifyFromCity;
            public static bool AllowNonReported;

            public static bool AllowFareChangeInPhoneModify;
            public static bool GA_AllowToSetLessPhoneCancelTime;

            public static bool AllowLessFareChange;
            public static bool GA_AllowBookWithNewFare;

            public static bool GA_AllowMultyDateAgentQuota_Exe;
            public static bool GA_AllowMultyDateBranchQuota_Exe;
            public static bool GA_AllowCopyTime_Exe;
            public static bool GA_AllowSetRouteFareFromExe;
            public static bool GA_AllowSetSeatAsPermanentHold;
            public static bool GA_ModifyOnOtherCompanyRoute;
            public static bool GA_AllowUserToSetSeatWiseFare;

            /// <summary>
            /// Also an int, so it reads 0 until assigned.
            /// </summary>
            public static int GA_AddFareOnModify;

            public static bool GA_AllowToPrintCollectionReport;

            public static bool GA_AskCancelBranchUser;
            public static bool GA_AllowMultipleLogin;
            public static bool GA_AllowBusScheduleOnEXE;
            public static bool GA_AllowPhoneOnHoldSeat;
            public static bool GA_AllowToAskOTPinEXELogin;
            public static bool GA_IsBranchPNRModifyCharges;

            public static bool GA_AllowPickupChangeInModify;
            public static bool GA_CalculateCommissionForPrepaidBranch;

            public static bool GA_AskBranchUserForPhoneBooking;
            public static bool GA_AllowAddAgent;

            public static bool GA_AllowFareChangeInOfflineAgentModify;
            public static bool GA_ConfirmToBankCard;
            public static bool GA_BankCardToConfirm;
            public static bool GA_AllowSpecialRemarks;
            public static bool GA_ShowRemarksInExe;
            public static bool GA_AllowFareChangeInConfirmModify;
            public static bool GA_AutoBusSchedule;
            public static bool Bus_Schedule;
            public static bool GA_ShowOtherBranchPhoneBookingDetails;
        }
    }
}
