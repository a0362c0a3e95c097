/*
 * Handles the login button of the ITSLogin form from start to finish. It checks recording consent
 * and verifies the credentials through ITSDatabase, then copies the single matching row's user,
 * branch and company settings into static fields on AppShared, SyteVel and ITSCompanySetting. A
 * version-check call supplies the URL, keys and timestamp that the later encrypted web request
 * depends on, so it must run before that request is built. Optional OTP and admin-login dialogs
 * can abort the login. Finally it sends the encrypted credentials to AppShared.URLName, then
 * either opens a browser and exits, shows the cargo welcome screen, or calls Cargo_login.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.IO.Compression;
using System.Linq;
using System.Management;
using System.Reflection;
using System.Security.Principal;
using System.Windows.Forms;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;

namespace TelsaRio
{
    public partial class ITSLogin : System.Windows.Forms.Form
    {
        /// <summary>
        /// Any failure before a successful single-row match returns early with a message. Later
        /// failures are mostly logged, and the flow carries on to the next stage.
        /// </summary>
        private void cmdLogin_Click(object sender, System.EventArgs e)
        {
            // Consent is checked before any database call, so an unticked box never reaches
            // VerifyLogin.
            if (this.chkConsent.Checked == false)
            {
                ZalviRen.Show("Please acknowledge consent of recording", "Failed", ZalviRen.MessageIcon.Information);
                this.chkConsent.Focus();
                return;
            }

            System.Data.DataTable objLoginDtTab = new System.Data.DataTable();
            // The row count decides the outcome: exactly one row logs in, more than one reports
            // duplicate usernames, and zero reports a mismatch or empty fields. The Branch_Id
            // passed here is the current value, and it is replaced from the row further down.
            objLoginDtTab = ITSDatabase.VerifyLogin(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.SafeString(this.txtUserID.Text), AppShared.SafeString(this.txtPassword.Text));

            if (objLoginDtTab.Rows.Count == 1)
            {

                DateTime dateANDTime = DateTime.Now;
                // The "yyyyMMddHHmmss" pattern gives 14 digits with the year first, so stored
                // stamps sort as text in time order.
                AppShared.Time2 = dateANDTime.ToString("yyyyMMddHHmmss");

                // Both buttons stay disabled through the dialogs below. Only an abandoned OTP or
                // admin-login dialog turns them back on.
                this.cmdLogin.Enabled = false;
                this.cmdClose.Enabled = false;

                System.Data.DataRow row;
                try
                {
                    row = objLoginDtTab.Rows[0];
                }
                catch
                {
                    this.txtPassword.Text = "";
                    ZalviRen.Show("Please enter valid username or password", "Failed", ZalviRen.MessageIcon.Information);
                    this.txtUserName.Focus();
                    return;
                }

                // Trimmed values are stored here, while VerifyLogin received SafeString of the
                // untrimmed text. These stored values are what get encrypted for the web request
                // and the browser URL below.
                AppShared.CurrentUserPassword = this.txtPassword.Text.Trim();
                AppShared.CurrentUserName = this.txtUserID.Text.Trim();
                AppShared.Branch_UserName = AppShared.SafeString(row["FullName"]) + "" + "";

                // The branch settings below are read from the same row by column name and
                // converted through AppShared helpers.
                AppShared.Branch_User_Id = AppShared.ConvertToInt32(row["BranchUserId"]);
                AppShared.Branch_Code = AppShared.SafeString(row["BranchCode"]);
                AppShared.CompanyEmailID = AppShared.SafeString(row["EmailAddress"]);
                SyteVel.PhoneRequired = AppShared.ConvertToBoolean(row["BM_PhoneInCust"]);

                //---------------------------------------
                AppShared.Branch_IsPrepaid = AppShared.ConvertToBoolean(row["branchIsPrepaid"]);
                AppShared.passwordChangeDate = AppShared.SafeString(row["completed_on"]);
                AppShared.IsPrintBranchTicket = AppShared.ConvertToBoolean(row["BM_PrintBranchTicket"]);
                AppShared.IsStoreOnLocalPC = AppShared.ConvertToBoolean(row["BM_StoreReceiptOnLocalPC"]);
                AppShared.IsShowParcelDetail = AppShared.ConvertToBoolean(row["BM_ShowParcelDetail"]);

                SyteVel.BM_IsAskReprintReason = AppShared.ConvertToBoolean(row["BM_IsAskReprintReason"]);
                SyteVel.BM_IsAskModifyReason = AppShared.ConvertToBoolean(row["BM_IsAskModifyReason"]);
                SyteVel.BM_IsAskCancelReason = AppShared.ConvertToBoolean(row["BM_IsAskCancelReason"]);
                SyteVel.BM_IsAskNonReportedReason = AppShared.ConvertToBoolean(row["BM_IsAskNonReportedReason"]);
                SyteVel.BM_AskOTPOnPhoneBooking = AppShared.ConvertToBoolean(row["BM_AskOTPOnPhoneBooking"]);
                // This value later chooses how the browser login URL is opened.
                ITSCompanySetting.OS_SetDefaultBrowser = AppShared.SafeString(row["OS_SetDefaultBrowser"]);

                //-----------------
                AppShared.Branch_CityId = AppShared.ConvertToInt32(row["cityId"]);
                // Branch_Id now comes from the row, and the OTP form and later calls use this
                // value.
                AppShared.Branch_Id = AppShared.ConvertToInt32(row["branchId"]);
                AppShared.Branch_Name = AppShared.SafeString(row["BranchName"]);
                AppShared.SessionCompany = AppShared.SafeString(row["CompanyName"]);
                // OTPType is compared with BookingConfig values below to decide whether the email
                // OTP dialog is shown.
                OTPType = AppShared.ConvertToInt32(row["OTPType"]);
                try
                {
                    // Get Current Assembly Version Values at Runtime from API CHECKVERSION

                    string strMAGE = "";
                    string strOSVer = "";
                    // getOSDetail fills both strings through ref. They are sent with the
                    // service-pack text, CPU count and RAM size to the version check.
                    AppShared.getOSDetail(ref strMAGE, ref strOSVer);

                    string strServicePack = System.Environment.OSVersion.VersionString;
                    string cpuCount = System.Environment.ProcessorCount.ToString();
                    string RAMAmt = AppShared.GetRamSize();

                    System.Data.DataTable dtAssCheck = null;
                    // The first returned row supplies URLName, EncKey and TimeSta, which the
                    // encrypted request further down relies on.
                    dtAssCheck = ITSDatabase.CheckAssemblyVersioForDownlaod(strMAGE, strServicePack, strOSVer, cpuCount, RAMAmt);

                    // With no rows, the AppShared fields keep whatever values they already held.
                    if (dtAssCheck.Rows.Count > 0)
                    {
                        AppShared.URLName = AppShared.SafeString(dtAssCheck.Rows[0]["URLName"]);
                        AppShared.EncKey = AppShared.SafeString(dtAssCheck.Rows[0]["EncKey"]);
                        AppShared.TimeSta = AppShared.SafeString(dtAssCheck.Rows[0]["TimeSta"]);
                        AppShared.QRPayURL = AppShared.SafeString(dtAssCheck.Rows[0]["QRPayURL"]);
                        AppShared.QRPgType = AppShared.ConvertToInt32(dtAssCheck.Rows[0]["QRPgType"]);
                        AppShared.RequestType = AppShared.ConvertToInt32(dtAssCheck.Rows[0]["RequestType"]);
                        AppShared.PlatformType = AppShared.ConvertToInt32(dtAssCheck.Rows[0]["PlatformType"]);
                        AppShared.AgentQRURL = AppShared.SafeString(dtAssCheck.Rows[0]["AgentQRURL"]);
                        AppShared.ITS_PlatformType = AppShared.ConvertToInt32(dtAssCheck.Rows[0]["ITS_PlatformType"]);
                        AppShared.RemotePayment_PlatformType = AppShared.ConvertToInt32(dtAssCheck.Rows[0]["RemotePayment_PlatformType"]);
                    }

                    if (dtAssCheck.Rows.Count > 0)
                    {
                        // The flag is compared as the text "1", and token authentication is
                        // skipped when running locally.
                        if (dtAssCheck.Rows[0]["Token_Required"].ToString() == "1" && !AppShared.RunAsLocal)
                        {
                            DoWork_Authentication();
                        }
                    }
                }
                catch (Exception objExp)
                {
                    // Any failure here is only logged, including a null table or a missing column,
                    // and the login continues.
                    AppShared.SetErrorLog("Failed to get data from version check: " + objExp.ToString());
                }

                //------------------------



                string getUser = "";
                string getPassword = "";
                // Only the App3 database setting fetches separate credentials for the desktop app.
                if (AppShared.OnDatabase == ITSDatabaseEnum.OnDataBaseApp3)
                {
                    ITSDatabase.GetDeskAppUser_Password(AppShared.Company_Id_Session, out getUser, out getPassword);

                    // An empty user or password is treated as being offline. A warning is shown
                    // and the process ends.
                    if (getUser == "" || getPassword == "")
                    {
                        //Offline
                        ZalviRen.Show("Unable to Connect Internet/Server. " + AppShared.HelpLineNo, "Failed", ZalviRen.MessageIcon.Warning);
                        Application.Exit();
                        // Application.Exit closes the forms, and Kill then ends the process at
                        // once, so the return below is never reached.
                        Process.GetCurrentProcess().Kill();
                        return;
                    }
                    else
                    {
                        if (getUser != "")
                        {
                            if (getPassword != "")
                            {
                                // Both values must be non-empty to replace the credentials held on
                                // CurrentDatabase.
                                AppShared.CurrentDatabase.User = getUser;
                                AppShared.CurrentDatabase.Password = getPassword;
                            }
                        }
                    }
                }

                //Admin Login or Branch Booking Auth Login
                if (OTPType == BookingConfig.OTPRequiredForBranchExe || OTPType == BookingConfig.OTPRequiredForAll)
                { //Email OTP

                    if (
                    (objLoginDtTab.Rows[0]["EmailAddress"].ToString() != "") && (objLoginDtTab.Rows[0]["Emailformat"].ToString() != ""))
                    {
                        // The OTP dialog appears only for the two OTP types above, and only when
                        // both EmailAddress and Emailformat are non-empty. Otherwise this step is
                        // skipped without a message.
                        TelsaRio.PROP.PROP_VerifyOTP objPropObj = new TelsaRio.PROP.PROP_VerifyOTP();

                        // The Emailformat column goes into OTP and EmailAddress into SMSString,
                        // and the dialog receives both through this property object.
                        objPropObj.OTP = objLoginDtTab.Rows[0]["Emailformat"].ToString();
                        objPropObj.SMSString = objLoginDtTab.Rows[0]["EmailAddress"].ToString();
                        objPropObj.CompanyID = AppShared.Company_Id_Session;
                        objPropObj.BranchID = AppShared.Branch_Id;
                        objPropObj.UserID = AppShared.Branch_User_Id;
                        objPropObj.SecretCode = AppShared.SafeString(objLoginDtTab.Rows[0]["SecretCode"]);
                        objPropObj.LoginAPI = AppShared.SafeString(objLoginDtTab.Rows[0]["LoginAPI"]);
                        objPropObj.OTPType = OTPType;

                        frmVerifyLoginOTP objFrmVerifyLoginOTP = new frmVerifyLoginOTP(objPropObj);
                        System.Windows.Forms.DialogResult DRP = objFrmVerifyLoginOTP.ShowDialog();
                        // Any result other than OK, such as closing the dialog, turns the buttons
                        // back on and ends the login.
                        if (DRP != System.Windows.Forms.DialogResult.OK)
                        {
                            this.cmdLogin.Enabled = true;
                            this.cmdClose.Enabled = true;
                            return;
                        }
                    }
                }

                //----------------------------------------------
                if (AppShared.OnDatabase == ITSDatabaseEnum.OnDataBaseApp3 && (AppShared.SafeString(row["UserGroupName"]).ToUpper() == AppShared.UserSalesGroup.ToUpper() || AppShared.SafeString(row["UserGroupName"]).ToUpper() == AppShared.PrepaidSalesGroup.ToUpper()) || AppShared.SafeString(row["UserGroupName"]).ToUpper() == AppShared.BranchAdminGroup.ToUpper())
                {
                    // This block runs for a sales or prepaid sales group on App3, or for the
                    // branch admin group on any database, because && binds tighter than || in the
                    // condition. Group names are compared in upper case.
                    frmAdminLogin frmADMIN = new frmAdminLogin();
                    System.Windows.Forms.DialogResult DRadm = frmADMIN.ShowDialog();
                    // Success is judged by whether the admin dialog filled dtAdminUserLogin, not
                    // by its DialogResult. An empty table aborts the login.
                    if (AppShared.dtAdminUserLogin.Rows.Count == 0)
                    {
                        this.cmdLogin.Enabled = true;
                        this.cmdClose.Enabled = true;
                        return;
                    }
                }

            }
            else if (objLoginDtTab.Rows.Count > 1)
            {


                // More than one row means duplicate usernames. The password is cleared and nothing
                // is stored.
                string sMsg = "Multiple users with same username exist. Please contact Fabrikam support for correction of entry." + "\n";
                sMsg = sMsg + "following username are duplicate." + "\n" + AppShared.HelpLineNo;

                ZalviRen.Show(sMsg, "Failed", ZalviRen.MessageIcon.Information);

                this.txtPassword.Text = "";
                this.txtPassword.Focus();
                return;
            }
            else
            {

                // Zero rows gives a mismatch message, or a prompt for input when either box is
                // blank after trimming.
                string sMsg = "Your username and password do not match.";
                if (txtUserID.Text.Trim() == "" || txtPassword.Text.Trim() == "")
                    sMsg = "Please enter username and password.";
                ZalviRen.Show(sMsg, "Failed", ZalviRen.MessageIcon.Information);
                this.txtPassword.Text = "";
                this.txtPassword.Focus();
                return;
            }

            // Only a successful single-row login reaches this point.
            this.btnCancel.Focus();

            //Getting current Assembly Version
            string currBusAssVer = "";

            try
            {
                // The executing assembly's full version is stored in CurrentTelsaRioAssembly. If
                // reading it fails, VersionOK is set to false.
                Assembly asm = Assembly.GetExecutingAssembly();
                System.Version ASMVer = asm.GetName().Version;
                var iMajor = AppShared.ConvertToInt32(ASMVer.Build.ToString());
                var iMinor = AppShared.ConvertToInt32(ASMVer.Revision.ToString());
                currBusAssVer = AppShared.SafeString(ASMVer);
                AppShared.CurrentTelsaRioAssembly = currBusAssVer;
            }

            catch (Exception ex)
            {
                AppShared.VersionOK = false;
                AppShared.SetErrorLog("Failed to get Current TelsaRio Assembly Version: " + ex.ToString());
            }

            try
            {
                // The request is built only when DoNotAllowExeLogin is 0 and SecretKey is
                // non-empty. The encryption itself uses TimeSta and EncKey, not SecretKey.
                if (AppShared.DoNotAllowExeLogin == 0)
                {
                    if (AppShared.SecretKey != "")
                    {
                        try
                        {
                            string strAdminUser = "";
                            string strAdminPass = "";

                            // TimeSta is encrypted with EncKey, and each credential is encrypted
                            // with TimeSta as its key, so both values from the version check must
                            // already be set.
                            string encString = AppShared.EncryptString(AppShared.TimeSta, AppShared.EncKey);
                            string encUser = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.TimeSta);
                            string encPwd = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.TimeSta);

                            // Admin credentials and the admin id come from the row left by the
                            // admin-login dialog.
                            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                            {
                                strAdminUser = AppShared.EncryptString(AppShared.SafeString(AppShared.dtAdminUserLogin.Rows[0]["SecUser"]), AppShared.TimeSta);
                                strAdminPass = AppShared.EncryptString(AppShared.SafeString(AppShared.dtAdminUserLogin.Rows[0]["SecPass"]), AppShared.TimeSta);
                                AppShared.Admin_User_Id = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["LoginId"]);
                            }
                            else
                            {
                                // Without an admin login, the literal "x" is encrypted in place of
                                // each admin field, so the request still carries six values.
                                strAdminUser = "x";
                                strAdminPass = "x";
                                strAdminUser = AppShared.EncryptString(strAdminUser, AppShared.TimeSta);
                                strAdminPass = AppShared.EncryptString(strAdminPass, AppShared.TimeSta);
                            }

                            string strBookingPointer = AppShared.EncryptString(AppShared.Branch_Code, AppShared.TimeSta);
                            // Six encrypted values are joined with a leading '|', in the form
                            // "|user|pwd|admUser|admPass|branch|time".
                            string str = "|" + encUser + "|" + encPwd + "|" + strAdminUser + "|" + strAdminPass + "|" + strBookingPointer + "|" + encString;
                            // Any occurrence of the separator literal inside the values is
                            // replaced, so it cannot clash with the separator added below.
                            str = str.Replace("Aㆁ大byt", "book");
                            
                            // RemoveEmptyEntries drops the empty piece before the leading '|', so
                            // entries 0 to 5 are the six values. If any value is empty, there are
                            // fewer entries, aaa[5] throws, and the catch below logs it.
                            string[] aaa = str.Split((new[] { '|' }), StringSplitOptions.RemoveEmptyEntries);

                            // Each piece is URL-encoded on its own and rejoined with the separator
                            // literal in the same order.
                            str = HttpUtility.UrlEncode(aaa[0]) + "Aㆁ大byt" + HttpUtility.UrlEncode(aaa[1]) + "Aㆁ大byt" + HttpUtility.UrlEncode(aaa[2]) + "Aㆁ大byt" + HttpUtility.UrlEncode(aaa[3]) + "Aㆁ大byt" + HttpUtility.UrlEncode(aaa[4]) + "Aㆁ大byt" + HttpUtility.UrlEncode(aaa[5]);

                            // The encoded string is appended directly to URLName, and GetPage
                            // writes its response into strml.
                            str = AppShared.URLName + str;
                            string strml = "";
                            AppShared.GetPage(str, ref strml);
                        }
                        catch (Exception exa)
                        {
                            // The inner exception is logged when there is one, otherwise the
                            // exception itself.
                            AppShared.SetErrorLog("Failed to get data : " + (exa.InnerException ?? exa).ToString());
                        }
                    }
                    else
                    {
                        // With no SecretKey, a warning is shown, but the method still goes on to
                        // the welcome and cargo step.
                        string msg = "Unable to get SecretKey , Please Contact Fabrikam ...";
                        ZalviRen.Show(msg, "Failed", ZalviRen.MessageIcon.Warning);
                        this.txtUserID.Focus();
                    }
                }

            }

            catch (Exception exx)
            {
                AppShared.SetErrorLog("Failed to Save data : " + exx.ToString());
            }

            try
            {
                    //This is Decomm Cargo Code if System is Destop APP
                if (this.chkDeskWel.Checked)
                {
                    // This browser login needs SecretKey, which here is the key for all three
                    // values, unlike the request above.
                    if (AppShared.SecretKey != "")
                    {
                        string encUser = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                        string encPass = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                        string EncBranchCode = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
                        // The values are URL-encoded after encryption so they fit as query
                        // parameters.
                        EncBranchCode = HttpUtility.UrlEncode(EncBranchCode);
                        encUser = HttpUtility.UrlEncode(encUser);
                        encPass = HttpUtility.UrlEncode(encPass);
                       
                        // The w and f parameters are always 1. c and r carry the company and
                        // registration ids unencrypted.
                        string strfilURL = (AppShared.DomainName + "login.aspx?uc=" + encUser + "&pc=" + encPass + "&p=" + EncBranchCode + "&c=" + AppShared.Company_Id_Session + "&r=" + AppShared.RegistrationID + "&w=" + 1 + "&f=" + 1);

                        // IE or an empty setting lets Process.Start open the URL by itself. Any
                        // other setting is started as a program with the URL as its argument.
                        if ((ITSCompanySetting.OS_SetDefaultBrowser == "IE") | (ITSCompanySetting.OS_SetDefaultBrowser == ""))
                        {
                            Process returnApp = Process.Start(strfilURL);            //load this in internet Explorer

                        }
                        else
                        {
                            Process.Start(ITSCompanySetting.OS_SetDefaultBrowser, strfilURL);            //load this in default browser specified

                        }

                        // After the browser is launched, the application exits and the process is
                        // killed.
                        Application.Exit();
                        Process.GetCurrentProcess().Kill();
                    }
                    else
                    {
                        // Without SecretKey, no URL is built and the form stays open.
                        string msg = "Unable to get SecretKey , Please Contact Fabrikam ...";
                        ZalviRen.Show(msg, "Failed", ZalviRen.MessageIcon.Warning);
                        this.txtUserID.Focus();
                    }
                }
                else
                {
                        //New Cargo Code                    
                    if (this.chkNewWelcome.Checked && AppShared.ConvertToBoolean(objLoginDtTab.Rows[0]["Show_CargoWelcome"]))
                    {

                            //#####Show CargoWelcome Screen Logic

                            AppShared.UserRightsGA.SiteAccess = AppShared.SiteAccess.WELCOMESCREENCARGO;                           
                            // The welcome path needs both the checkbox and the Show_CargoWelcome
                            // column from the login row.
                            TelsaRio.Class.Properties.PROP_CurBookingVars objCurBookingVars = new TelsaRio.Class.Properties.PROP_CurBookingVars();

                            // An empty return string from RedirectToCargo means success. Any other
                            // text is shown as the error.
                            var errMsg = AppShared.RedirectToCargo(objCurBookingVars, "Auto");

                            if (errMsg == "")
                            {
                                // When the welcome screen is not opened as a dialog, the login
                                // process ends here.
                                if (!AppShared.ConvertToBoolean(objLoginDtTab.Rows[0]["Open_CargoWelcomeAsDialog"]))
                                {
                                    Application.Exit();
                                    
                                    Process.GetCurrentProcess().Kill();
                                }
                            }
                            if (errMsg == "")
                            {
                                // When the welcome screen is opened as a dialog, Cargo_login runs
                                // after RedirectToCargo returns.
                                if (AppShared.ConvertToBoolean(objLoginDtTab.Rows[0]["Open_CargoWelcomeAsDialog"]))
                                {
                                    Cargo_login();
                                }
                            }
                            else
                            {
                                // On failure, the message is shown and focus moves to the user id
                                // box without clearing the fields.
                                ZalviRen.Show(errMsg, "Failed", ZalviRen.MessageIcon.Information);
                                this.txtUserID.Focus();
                            }
                    }
                    else
                    {
                        //Old Cargo Code
                        try
                        {
                            // If Cargo_login fails, both boxes are cleared, VersionOK is set to
                            // false, and the error is logged.
                            Cargo_login();
                        }
                        catch (Exception exd)
                        {
                            AppShared.VersionOK = false;
                            this.txtUserID.Text = "";
                            this.txtPassword.Text = "";
                            this.txtUserID.Focus();
                            AppShared.SetErrorLog("Failed to Save data : " + exd.ToString());
                        }
                    }
                }
            }

            catch (Exception objExx)
            {
                // Any other failure in this stage clears the credentials and logs the error,
                // leaving the form open for another attempt.
                this.txtUserID.Text = "";
                this.txtPassword.Text = "";
                this.txtUserID.Focus();
                AppShared.SetErrorLog("Failed to Save data : " + objExx.ToString());
            }
        }
    }
}
