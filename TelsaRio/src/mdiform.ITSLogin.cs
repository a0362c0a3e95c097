/*
 * Sets up and loads the login window: the constructor copies settings from the first row of
 * AppShared.tbl_XMLKey into AppShared, builds the company and branch table schemas, wires a
 * background worker to GetImageFiles and starts the internet-availability worker. GetImageFiles
 * downloads a home image and a screen-saver image from URLs in the first rows of
 * AppShared.dt_PopUp and AppShared.dtScreenSaver and stores them in AppShared for other screens to
 * use. Page_Load fills the user name and password boxes from an encrypted file saved next to the
 * executable, checks registration, then runs company and branch selection and shows the form with
 * focus on the user name box.
 */
using System;
using System.Data;
using System.Drawing;
using System.IO;
using System.Net;
using System.Windows.Forms;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
    public partial class ITSLogin :Form
    {
        private string ErrorMessage = "";
        /// <summary>
        /// Has no columns until the constructor adds a string name column and an int ID column; the
        /// ID column uses the same DB.SetString call and type as the one added to dtBranch.
        /// </summary>
        private DataTable dtCompany = new DataTable();
        /// <summary>
        /// Gets three columns in the constructor: an int ID, a string name and an int company ID
        /// declared the same way as in dtCompany.
        /// </summary>
        private DataTable dtBranch = new DataTable();
        private DataTable dtYears = new DataTable();
        private DataSet dsCompanyBranch = new DataSet();
        private int numCapsLock;
        private int num_CapsLock;
        private bool IsClosed = false;
        private int numAttachedProgram;
        private bool IsLoginProcessing;
        private DataSet dsClose = new DataSet();
        /// <summary>
        /// Set by Page_Load from the saved credentials file and copied into txtUserName; it stays
        /// empty when the file is missing, empty or not in the expected shape.
        /// </summary>
        private string UserSearchEntry = "";
        private string Password = "";
        int numActiveWindowsTrackerViaEvents;
        /// <summary>
        /// Created here rather than by the designer, so its DoWork and RunWorkerCompleted handlers
        /// are attached by hand in the constructor.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorker2 = new System.ComponentModel.BackgroundWorker();
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel pnlLogin;
        private System.Windows.Forms.Button btnLogin;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblLoginWith;
        private System.Windows.Forms.ComboBox cmbUserLoginWith;
        private System.Windows.Forms.Label lblTitle;
        private System.Windows.Forms.TextBox txtPassword;
        private System.Windows.Forms.TextBox txtUserName;
        private System.Windows.Forms.PictureBox picUserName;
        private System.Windows.Forms.PictureBox picPassword;
        private System.Windows.Forms.Button btnSettings;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Label lblProgressStatus;
        private System.Windows.Forms.ProgressBar pbLogin;
        private System.Windows.Forms.Label lblPleaseWait;
        private System.Windows.Forms.Panel pnlFooter;
        private System.Windows.Forms.Label lblPoweredBy;
        private System.Windows.Forms.Label lblCopyRight;
        private System.Windows.Forms.Timer tmrCapsLock;
        private System.Windows.Forms.Timer tmrAdvertisement;
        private System.Windows.Forms.PictureBox picAdvertisement;
        private System.Windows.Forms.PictureBox picClose;
        private System.Windows.Forms.LinkLabel lnkForgotPassword;
        private System.Windows.Forms.Label lblCapsLock;
        private System.Windows.Forms.PictureBox picCapsLock;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Timer tmrServerStatus;
        private System.Windows.Forms.ComboBox cboYear;
        private System.ComponentModel.BackgroundWorker bwCompanyAndBranch;
        private System.ComponentModel.BackgroundWorker bwGetImageFiles;
        private System.Windows.Forms.TextBox txtIPTest;
        private System.Windows.Forms.CheckBox chkShowPassword;
        private System.Windows.Forms.LinkLabel lnkRegister;
        private System.Windows.Forms.TextBox txtSearchUser;
        private System.Windows.Forms.Label lblServerStatus;
        private System.Windows.Forms.Panel pnlUserList;
        private System.Windows.Forms.DataGridView dgvLogin;
        private System.Windows.Forms.PictureBox bxLogo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUserName;
        private System.Windows.Forms.PictureBox picHelpLine;
        private System.ComponentModel.BackgroundWorker bwLogin;
        private System.Windows.Forms.Label lblHelpLine;
        private System.Windows.Forms.Panel pnlHelpLine;
        private System.Windows.Forms.Label lblHelpLineNo;
        private System.Windows.Forms.PictureBox picMinimize;
        private System.Windows.Forms.PictureBox picServerStatus;
        private System.Windows.Forms.Label lblLoginHeader;
        private System.Windows.Forms.Panel pnlHeader;
        private System.ComponentModel.BackgroundWorker bwCheckInternetAvaibility;
        private System.ComponentModel.BackgroundWorker bwServerStatus;
        private System.Windows.Forms.Label lblAssemblyVersion;
        private System.Windows.Forms.CheckBox chkRememberMe;
        private System.Windows.Forms.LinkLabel lnkChangePassword;
        private System.Windows.Forms.CheckBox chkRememberMeWindowsServer;
        /// <summary>
        /// InitializeComponent must run first, because every later step reads or changes controls,
        /// timers and workers that it creates.
        /// </summary>
        public ITSLogin()
        {
            InitializeComponent();
            dgvLogin.AutoGenerateColumns = DB.SetInt32(0) != 0;
            txtIPTest.Visible = DB.SetInt32(1) != 0;
            txtIPTest.BorderStyle = BorderStyle.None;
            // The seven settings are read only when the row count is greater than the
            // DB.SetInt32(0) value; all of them come from the same row index, so when the guard
            // fails the AppShared values keep whatever they held before.
            if (AppShared.tbl_XMLKey.Rows.Count > DB.SetInt32(0))
            {
                AppShared.DomainName = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["DOMINE_NAME"]);
                AppShared.DomainName_SMS = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["DOMINE_NAME_SMS"]);
                AppShared.DomainName_Email = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["DOMINE_NAME_EMAIL"]);
                SyteVel.VersionRemarks = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["VERSION_REMARKS"]);
                AppShared.ShowError = AppShared.ConvertToBoolean(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["ShowError"]);
                AppShared.ITSServerTest = AppShared.ConvertToBoolean(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["ITSServerTest"]);
                AppShared.HelpLineNo = AppShared.SafeString(AppShared.tbl_XMLKey.Rows[DB.SetInt32(0)]["HelpLineNo"]);
            }
            // Runs outside the guard above, so the labels show the current AppShared values even
            // when no settings row was read.
            lblHelpLineNo.Text = AppShared.HelpLineNo;
            lblCopyRight.Text = AppShared.CopyRightYear;
            // Schema only; rows are added later, and the int columns reject values that cannot be
            // converted to int.
            dtCompany.Columns.Add(DB.SetString("CompanyName", 1), typeof(string));
            dtCompany.Columns.Add(DB.SetString("CompanyID", 0), typeof(int));
            dtBranch.Columns.Add(DB.SetString("BranchID", 2), typeof(int));
            dtBranch.Columns.Add(DB.SetString("BranchName", 3), typeof(string));
            dtBranch.Columns.Add(DB.SetString("CompanyID", 0), typeof(int));
            // Attached once here; attaching again would run GetImageFiles twice for each start of
            // the worker.
            this.backgroundWorker2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker2_DoWork);
            this.backgroundWorker2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker2_RunWorkerCompleted);
            // With this flag false, BackgroundWorker.CancelAsync throws InvalidOperationException,
            // so the flag must be true before any code tries to cancel these workers.
            bwCompanyAndBranch.WorkerSupportsCancellation = DB.SetInt32(1) != 0;
            bwGetImageFiles.WorkerSupportsCancellation = DB.SetInt32(1) != 0;
            // Starts while the form is still being built and before it is shown, so the
            // availability check runs at the same time as the rest of the start-up.
            bwCheckInternetAvaibility.RunWorkerAsync();
            tmrAdvertisement.Enabled = DB.SetInt32(1) != 0;
            // Timer.Stop sets Enabled back to false, so whatever the line above set, the
            // advertisement timer is stopped when the constructor returns.
            tmrAdvertisement.Stop();
            lblServerStatus.Text = "";
            System.Reflection.Assembly executingAssembly = System.Reflection.Assembly.GetExecutingAssembly();
            System.Version ver = executingAssembly.GetName().Version;
            lblAssemblyVersion.Text = DB.SetString("Ver. : ") + ver.ToString();
            lblAssemblyVersion.ForeColor = lblHelpLineNo.ForeColor;
        }
        /// <summary>
        /// Runs on a thread-pool thread; any exception is written to the error log here, so the
        /// worker completes without an error result.
        /// </summary>
        private void backgroundWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                GetImageFiles();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(DB.SetString("ITSLogin : Page_Load() ") + ex.ToString());
            }
        }

        /// <summary>
        /// Left empty: results reach other code only through the AppShared image and URL fields
        /// that GetImageFiles sets.
        /// </summary>
        private void backgroundWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        { }

        /// <summary>
        /// Uses two separate try blocks, so a failed home-image download does not stop the
        /// screen-saver download.
        /// </summary>
        private void GetImageFiles()
        {
            try
            {
                if (AppShared.dt_PopUp != null)
                {
                    if (AppShared.dt_PopUp.Rows.Count >= DB.SetInt32(1))
                    {
                        // Only the first row is checked, and only when its type code matches;
                        // other rows in the table are never read.
                        if (AppShared.dt_PopUp.Rows[DB.SetInt32(0)]["TYPE_CODE"].ToString() == DB.SetString("HOMEIMG"))
                        {
                            if (AppShared.dt_PopUp.Rows[DB.SetInt32(0)]["InvokeURL"].ToString().Trim() != "")
                            {
                                using (var webClient = new WebClient())
                                {
                                    // A User-Agent header is sent with every request, built from a
                                    // fixed prefix and the current assembly value.
                                    webClient.Headers.Add(DB.SetString("User-Agent"), DB.SetString("TelsaRio ") + AppShared.CurrentTelsaRioAssembly);
                                    using (var stream = webClient.OpenRead(AppShared.dt_PopUp.Rows[DB.SetInt32(0)]["InvokeURL"].ToString()))
                                    {
                                        // Image.FromStream needs its stream to stay open for the
                                        // life of the image; copying it into a new Bitmap lets the
                                        // stream and the first image be disposed at once.
                                        using (var img = System.Drawing.Image.FromStream(stream)) AppShared.HomeIMG = new System.Drawing.Bitmap(img);
                                    }
                                }
                                // The logo gets a click handler only when a redirect URL is
                                // present, and it is added again on every call that reaches this
                                // point.
                                if (AppShared.dt_PopUp.Rows[DB.SetInt32(0)]["URL"].ToString().Trim() != "")
                                {
                                    AppShared.HomeIMGRedirectURL = AppShared.dt_PopUp.Rows[DB.SetInt32(0)]["URL"].ToString().Trim();
                                    this.bxLogo.Click += new System.EventHandler(this.HomeImage_Click);
                                }
                                else
                                    this.Cursor = System.Windows.Forms.Cursors.Default;
                            }
                        }
                    }
                }
            }
            catch (WebException ex)
            {
                // When the inner exception is present, only the inner exception is logged, which
                // usually holds the socket or I/O cause behind the WebException.
                if (ex.InnerException != null)
                    AppShared.SetErrorLog(DB.SetString("ITSLogin : GetImageFiles()Dashboard WebException critical error: ") + ex.InnerException.ToString());
                else
                    AppShared.SetErrorLog(DB.SetString("ITSLogin : GetImageFiles()Dashboard WebException critical error: ") + ex.ToString());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(DB.SetString("ITSLogin : GetImageFiles()Dashboard critical error: ") + ex.ToString());
            }
            try
            {
                // Same steps as the home-image block, without a redirect URL; any failure here is
                // only logged, and ScreenSaverIMG keeps its earlier value.
                if (AppShared.dtScreenSaver != null)
                {
                    if (AppShared.dtScreenSaver.Rows.Count >= DB.SetInt32(1))
                    {
                        if (AppShared.dtScreenSaver.Rows[DB.SetInt32(0)]["TYPE_CODE"].ToString() == DB.SetString("SCREENSAVER"))
                        {
                            if (AppShared.dtScreenSaver.Rows[DB.SetInt32(0)]["InvokeURL"].ToString().Trim() != "")
                            {
                                using (var webClient = new WebClient())
                                {
                                    webClient.Headers.Add(DB.SetString("User-Agent"), DB.SetString("TelsaRio ") + AppShared.CurrentTelsaRioAssembly);
                                    using (var stream = webClient.OpenRead(AppShared.dtScreenSaver.Rows[DB.SetInt32(0)]["InvokeURL"].ToString()))
                                    {
                                        using (var img = System.Drawing.Image.FromStream(stream)) AppShared.ScreenSaverIMG = new System.Drawing.Bitmap(img);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(DB.SetString("ITSLogin : GetImageFiles() ScreenSaver critical error: ") + ex.ToString());
            }
        }
        /// <summary>
        /// Resolves this machine's host name, then picks an address counted back from the end of
        /// AddressList by DB.SetInt32(1); the list order comes from the resolver, so the address
        /// chosen can differ between machines.
        /// </summary>
        internal static string GetIPAddress()
        {
            string strHostName = "";
            strHostName = System.Net.Dns.GetHostName();
            System.Net.IPHostEntry iPHostEntry = System.Net.Dns.GetHostEntry(strHostName);
            System.Net.IPAddress[] address = iPHostEntry.AddressList;
            return address[address.Length - DB.SetInt32(1)].ToString();
        }

        private void Page_Load(object sender, System.EventArgs e)
        {
            // Sets a shared flag before anything else, so messages shown during loading can see
            // that they come from the login screen.
            AppShared.MessageFromLogin = DB.SetInt32(1) != 0;
            // The file sits in the application's base directory; when it does not exist, the
            // saved-credentials step is skipped and the boxes stay as designed.
            string fileName = System.AppDomain.CurrentDomain.BaseDirectory + AppShared.FNAME;
            if (System.IO.File.Exists(fileName))
            {
                try
                {
                    string myString = "";
                    // Only the first line is used; any further lines in the file are ignored.
                    using (System.IO.TextReader tr = new System.IO.StreamReader(fileName))
                    {
                        myString = tr.ReadLine();
                        tr.Close();
                    }
                    myString = AppShared.SafeString(myString);
                    if (myString != "")
                    {
                        // Decrypted with AppShared.KeyFileDecryptionKEY, so the file must have
                        // been encrypted with the same key or the catch below skips it.
                        myString = AppShared.DecryptString(myString, AppShared.KeyFileDecryptionKEY);
                        string[] stringSeparator;
                        string[] myArr;
                        stringSeparator = new string[] { DB.SetString("-ITS-") };
                        // StringSplitOptions.None keeps empty parts, so an empty password still
                        // gives the expected part count, while a password that contains the
                        // separator gives extra parts and the saved entry is ignored.
                        myArr = myString.Split(stringSeparator, System.StringSplitOptions.None);
                        if (myArr.Length == DB.SetInt32(2))
                        {
                            UserSearchEntry = AppShared.SafeString(myArr[DB.SetInt32(0)]);
                            Password = AppShared.SafeString(myArr[DB.SetInt32(1)]);
                            txtUserName.Text = UserSearchEntry;
                            txtPassword.Text = Password;
                            // Ticks this box to show that the boxes were filled from the saved
                            // file.
                            chkRememberMeWindowsServer.Checked = DB.SetInt32(1) != 0;
                        }
                    }
                }
                catch
                {
                }
            }
            // When registration fails, the boxes are not enabled here; an error message is shown,
            // but loading still continues.
            if (IsRegistrationDone())
            {
                txtUserName.Enabled = DB.SetInt32(1) != 0;
                txtPassword.Enabled = DB.SetInt32(1) != 0;
            }
            else
            {
                string msg = DB.SetString("!_SYSTEM HAVE PROBLEM WITH CONNECTION TO DOMAIN SERVER." + "\r\n" + "PLEASE CONTACT NORTALIA." + "\r\n" + "MAGIC NO: 12");
                ZalviRen.Show(msg, DB.SetString(""), ZalviRen.MessageIcon.Error);
            }

            // Runs after the credentials step, so company and branch selection sees the saved user
            // name already in place.
            Compnay_BranchSelection();
            bxLogo.Image = TelsaRio.Properties.Resources.elvodor_logo;
            // The form is shown before Focus is called, because a control on a hidden form cannot
            // take focus.
            base.Show();
            txtUserName.Focus();
            cmbUserLoginWith.DropDownHeight = DB.SetInt32(50);
        }
    }
}
