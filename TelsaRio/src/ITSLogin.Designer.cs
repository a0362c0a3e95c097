using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    // Designer part of the login window. The files name the same control under several names
    // (txtUserName/txtUserID/c6613200..., btnLogin/cmdLogin, ...): each such name holds the same
    // control, set up once below.
    public partial class ITSLogin
    {
        private CheckBox chkConsent;
        private TextBox txtUserID;
        private Button cmdLogin;
        private Button cmdClose;
        private CheckBox chkDeskWel;
        private CheckBox chkNewWelcome;
        private Label lblSuccess;
        private Label lblError;
        private ComboBox cboCompanyName;
        private ComboBox cboBranchName;
        private ToolTip tooltip2;
        private Label lblBranchName;
        private TextBox txtLoginCode;

        private int OTPType;
        private DataTable dt_BranchMaster = new DataTable();
        private DataTable dt_CompanyMaster = new DataTable();
        private bool Is_Combo_Change;
        private bool _PasswordReset;
        private DataSet ds = new DataSet();
        private int _BranchId;
        private string tooltipmessag = "";

        private IContainer componentContainer;
        private TextBox c6613200199d99ba0c8a165d7be4da851;
        private TextBox c3e3bc090cffd0cbf6e956bde2b6657fe;
        private ComboBox cmbRegisteredBranch;
        private ComboBox cmbLoginBranch;
        private Button cac758a4e697789c3b9e97128465d4ae4;
        private Label lblSelectedBranch;
        private Label lblRegistrationId;
        private TextBox c29813e6aa6dd9505522500c606cb3336;
        private Label lblBranchSearch;
        private Label lblCompanySearch;
        private LinkLabel lnkDownloadData;
        private Panel pnl_ErrorMessage;
        private CheckBox chkIsDisableLoginScreen;
        private Label lblDisableLoginScreen;
        private Panel pnlPopUp;
        private Panel pnlPopUpPlace;
        private Panel pnlAdvertisement;
        private PictureBox pb_Home;
        private DataGridView dgHelpDescrp;
        private DataGridViewTextBoxColumn colRemarks;
        private Timer RevealTimer;
        private Timer GrowTimer;
        private BackgroundWorker DownloadUrlWorker;
        private BackgroundWorker DownloadUrlWorker2;
        private BackgroundWorker c7e380900ce2a9597b4e3f680d9aeb956;
        private BackgroundWorker RouteWorker;

        private DataTable dt_RegisteredBranch = new DataTable();
        private DataTable dt_BranchList = NewBranchTable();
        private int int_SelectedBranchId;
        private int int_SelectedCompanyId;
        private int int_SearchLength;
        private bool Is_Binding;
        private bool Is_Company_Change;
        private string str_SavedUserName = "";
        private string str_SavedPassword = "";

        // The branch list the selection code fills row by row (Compnay_BranchSelection).
        private static DataTable NewBranchTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("City_Id", typeof(int));
            table.Columns.Add("Branch_Name", typeof(string));
            table.Columns.Add("Branch_Id", typeof(int));
            return table;
        }

        // Handlers and steps held by ITSLogin.WindowHandlers.cs, which uses ITSBooking; without that
        // file these calls are left out by the compiler.
        partial void WireBookingHandlers();
        partial void AfterRoutesLoaded();

        private void InitializeComponent()
        {
            this.components = new Container();
            this.componentContainer = this.components;
            this.pnlHeader = new Panel();
            this.lblLoginHeader = new Label();
            this.lblTitle = new Label();
            this.picClose = new PictureBox();
            this.picMinimize = new PictureBox();
            this.bxLogo = new PictureBox();
            this.pnlLogin = new Panel();
            this.lblLoginWith = new Label();
            this.cmbUserLoginWith = new ComboBox();
            this.cmbRegisteredBranch = new ComboBox();
            this.cmbLoginBranch = new ComboBox();
            this.lblBranchName = new Label();
            this.lblUserName = new Label();
            this.txtUserName = new TextBox();
            this.lblPassword = new Label();
            this.txtPassword = new TextBox();
            this.txtLoginCode = new TextBox();
            this.picUserName = new PictureBox();
            this.picPassword = new PictureBox();
            this.chkShowPassword = new CheckBox();
            this.chkRememberMe = new CheckBox();
            this.chkRememberMeWindowsServer = new CheckBox();
            this.chkConsent = new CheckBox();
            this.chkDeskWel = new CheckBox();
            this.chkNewWelcome = new CheckBox();
            this.chkIsDisableLoginScreen = new CheckBox();
            this.lblDisableLoginScreen = new Label();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.btnSettings = new Button();
            this.lnkForgotPassword = new LinkLabel();
            this.lnkChangePassword = new LinkLabel();
            this.lnkRegister = new LinkLabel();
            this.lnkDownloadData = new LinkLabel();
            this.lblCapsLock = new Label();
            this.picCapsLock = new PictureBox();
            this.lblSuccess = new Label();
            this.lblError = new Label();
            this.pnl_ErrorMessage = new Panel();
            this.lblSelectedBranch = new Label();
            this.lblRegistrationId = new Label();
            this.c29813e6aa6dd9505522500c606cb3336 = new TextBox();
            this.lblBranchSearch = new Label();
            this.lblCompanySearch = new Label();
            this.cboCompanyName = new ComboBox();
            this.cboBranchName = new ComboBox();
            this.cboYear = new ComboBox();
            this.txtIPTest = new TextBox();
            this.txtSearchUser = new TextBox();
            this.pnlUserList = new Panel();
            this.dgvLogin = new DataGridView();
            this.colUserName = new DataGridViewTextBoxColumn();
            this.pnlProgress = new Panel();
            this.lblProgress = new Label();
            this.lblProgressStatus = new Label();
            this.pbLogin = new ProgressBar();
            this.lblPleaseWait = new Label();
            this.pnlPopUpPlace = new Panel();
            this.pnlPopUp = new Panel();
            this.pb_Home = new PictureBox();
            this.dgHelpDescrp = new DataGridView();
            this.colRemarks = new DataGridViewTextBoxColumn();
            this.pnlAdvertisement = new Panel();
            this.picAdvertisement = new PictureBox();
            this.pnlHelpLine = new Panel();
            this.picHelpLine = new PictureBox();
            this.lblHelpLine = new Label();
            this.lblHelpLineNo = new Label();
            this.pnlFooter = new Panel();
            this.lblPoweredBy = new Label();
            this.lblCopyRight = new Label();
            this.lblAssemblyVersion = new Label();
            this.lblServerStatus = new Label();
            this.picServerStatus = new PictureBox();
            this.toolTip1 = new ToolTip(this.components);
            this.tooltip2 = new ToolTip(this.components);
            this.tmrCapsLock = new Timer(this.components);
            this.tmrAdvertisement = new Timer(this.components);
            this.tmrServerStatus = new Timer(this.components);
            this.RevealTimer = new Timer(this.components);
            this.GrowTimer = new Timer(this.components);
            this.bwCompanyAndBranch = new BackgroundWorker();
            this.bwGetImageFiles = new BackgroundWorker();
            this.bwLogin = new BackgroundWorker();
            this.bwCheckInternetAvaibility = new BackgroundWorker();
            this.bwServerStatus = new BackgroundWorker();
            this.DownloadUrlWorker = new BackgroundWorker();
            this.DownloadUrlWorker2 = new BackgroundWorker();
            this.RouteWorker = new BackgroundWorker();
            this.c7e380900ce2a9597b4e3f680d9aeb956 = this.backgroundWorker2;
            this.txtUserID = this.txtUserName;
            this.c6613200199d99ba0c8a165d7be4da851 = this.txtUserName;
            this.c3e3bc090cffd0cbf6e956bde2b6657fe = this.txtPassword;
            this.cmdLogin = this.btnLogin;
            this.cac758a4e697789c3b9e97128465d4ae4 = this.btnLogin;
            this.cmdClose = this.btnCancel;

            // pnlHeader
            this.pnlHeader.BackColor = Color.SteelBlue;
            this.pnlHeader.Dock = DockStyle.Top;
            this.pnlHeader.Size = new Size(720, 40);
            this.pnlHeader.Controls.AddRange(new Control[] { this.lblLoginHeader, this.lblTitle, this.picMinimize, this.picClose });
            this.lblLoginHeader.AutoSize = true;
            this.lblLoginHeader.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            this.lblLoginHeader.ForeColor = Color.White;
            this.lblLoginHeader.Location = new Point(12, 10);
            this.lblLoginHeader.Text = "Login";
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(120, 13);
            this.lblTitle.Text = "TelsaRio";
            this.picMinimize.Location = new Point(652, 8);
            this.picMinimize.Size = new Size(24, 24);
            this.picClose.Location = new Point(684, 8);
            this.picClose.Size = new Size(24, 24);

            // bxLogo
            this.bxLogo.Location = new Point(12, 52);
            this.bxLogo.Size = new Size(260, 160);
            this.bxLogo.SizeMode = PictureBoxSizeMode.Zoom;

            // pnlLogin: company, branch, user name, password and the login buttons
            this.pnlLogin.Location = new Point(290, 48);
            this.pnlLogin.Size = new Size(420, 330);
            this.pnlLogin.Controls.AddRange(new Control[] {
                this.lblLoginWith, this.cmbRegisteredBranch, this.lblBranchName, this.cmbLoginBranch,
                this.lblUserName, this.txtUserName, this.picUserName, this.lblPassword, this.txtPassword, this.picPassword,
                this.txtLoginCode, this.chkShowPassword, this.chkRememberMeWindowsServer, this.chkRememberMe, this.chkConsent,
                this.chkDeskWel, this.chkNewWelcome, this.chkIsDisableLoginScreen, this.lblDisableLoginScreen,
                this.btnLogin, this.btnCancel, this.btnSettings, this.lblCapsLock, this.picCapsLock, this.cmbUserLoginWith,
                this.lblSelectedBranch, this.lblRegistrationId, this.lblBranchSearch,
                this.lblCompanySearch, this.c29813e6aa6dd9505522500c606cb3336 });
            this.lblLoginWith.AutoSize = true;
            this.lblLoginWith.Location = new Point(8, 12);
            this.lblLoginWith.Text = "Company";
            this.cmbRegisteredBranch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbRegisteredBranch.Location = new Point(110, 8);
            this.cmbRegisteredBranch.Name = "cmbRegisteredBranch";
            this.cmbRegisteredBranch.Size = new Size(240, 21);
            this.cmbRegisteredBranch.TabIndex = 0;
            this.lblBranchName.AutoSize = true;
            this.lblBranchName.Location = new Point(8, 44);
            this.lblBranchName.Text = "Branch";
            this.cmbLoginBranch.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbLoginBranch.Location = new Point(110, 40);
            this.cmbLoginBranch.Name = "cmbBranchName";
            this.cmbLoginBranch.Size = new Size(240, 21);
            this.cmbLoginBranch.TabIndex = 1;
            this.lblSelectedBranch.AutoSize = true;
            this.lblSelectedBranch.Location = new Point(110, 66);
            this.lblRegistrationId.AutoSize = true;
            this.lblRegistrationId.Location = new Point(356, 44);
            this.lblUserName.AutoSize = true;
            this.lblUserName.Location = new Point(8, 92);
            this.lblUserName.Text = "User Name";
            this.txtUserName.Location = new Point(110, 88);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(240, 20);
            this.txtUserName.TabIndex = 2;
            this.picUserName.Location = new Point(356, 88);
            this.picUserName.Size = new Size(20, 20);
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new Point(8, 124);
            this.lblPassword.Text = "Password";
            this.txtPassword.Location = new Point(110, 120);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new Size(240, 20);
            this.txtPassword.TabIndex = 3;
            this.picPassword.Location = new Point(356, 120);
            this.picPassword.Size = new Size(20, 20);
            this.txtLoginCode.Location = new Point(380, 120);
            this.txtLoginCode.Size = new Size(1, 20);
            this.txtLoginCode.TabIndex = 4;
            this.chkShowPassword.AutoSize = true;
            this.chkShowPassword.Location = new Point(110, 148);
            this.chkShowPassword.Text = "Show password";
            this.chkRememberMeWindowsServer.AutoSize = true;
            this.chkRememberMeWindowsServer.Location = new Point(240, 148);
            this.chkRememberMeWindowsServer.Text = "Remember me";
            this.chkRememberMeWindowsServer.TabIndex = 5;
            this.chkRememberMe.Visible = false;
            this.chkConsent.AutoSize = true;
            this.chkConsent.Location = new Point(110, 172);
            this.chkConsent.Text = "I acknowledge consent of recording";
            this.chkConsent.TabIndex = 6;
            this.chkDeskWel.Visible = false;
            this.chkNewWelcome.Visible = false;
            this.chkIsDisableLoginScreen.AutoSize = true;
            this.chkIsDisableLoginScreen.Location = new Point(110, 196);
            this.chkIsDisableLoginScreen.Text = "Disable login screen";
            this.chkIsDisableLoginScreen.Visible = false;
            this.lblDisableLoginScreen.Visible = false;
            this.lblCapsLock.AutoSize = true;
            this.lblCapsLock.Location = new Point(110, 222);
            this.lblCapsLock.Visible = false;
            this.picCapsLock.Visible = false;
            this.cmbUserLoginWith.Visible = false;
            this.c29813e6aa6dd9505522500c606cb3336.Visible = false;
            this.lblBranchSearch.AutoSize = true;
            this.lblBranchSearch.Location = new Point(110, 62);
            this.lblCompanySearch.AutoSize = true;
            this.lblCompanySearch.Location = new Point(110, 30);
            this.btnLogin.Location = new Point(110, 244);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.Size = new Size(110, 32);
            this.btnLogin.TabIndex = 7;
            this.btnLogin.Text = "Login";
            this.btnCancel.Location = new Point(240, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(110, 32);
            this.btnCancel.TabIndex = 8;
            this.btnCancel.Text = "Cancel";
            this.btnSettings.Location = new Point(356, 244);
            this.btnSettings.Size = new Size(32, 32);
            this.btnSettings.Visible = false;

            // links and messages under the logo
            this.lnkForgotPassword.AutoSize = true;
            this.lnkForgotPassword.Location = new Point(12, 224);
            this.lnkForgotPassword.Text = "Forgot password?";
            this.lnkChangePassword.AutoSize = true;
            this.lnkChangePassword.Location = new Point(12, 246);
            this.lnkChangePassword.Text = "Change password";
            this.lnkChangePassword.Visible = false;
            this.lnkRegister.Visible = false;
            this.lnkDownloadData.AutoSize = true;
            this.lnkDownloadData.Location = new Point(150, 224);
            this.lnkDownloadData.Text = "Download data";
            this.pnl_ErrorMessage.Location = new Point(12, 270);
            this.pnl_ErrorMessage.Size = new Size(260, 50);
            this.pnl_ErrorMessage.Controls.AddRange(new Control[] { this.lblError, this.lblSuccess });
            this.lblError.ForeColor = Color.Red;
            this.lblError.Location = new Point(2, 2);
            this.lblError.Size = new Size(256, 22);
            this.lblSuccess.ForeColor = Color.Green;
            this.lblSuccess.Location = new Point(2, 26);
            this.lblSuccess.Size = new Size(256, 22);

            // the hidden lists of other login layouts
            this.cboCompanyName.Visible = false;
            this.cboBranchName.Visible = false;
            this.cboYear.Visible = false;
            this.txtIPTest.Location = new Point(12, 330);
            this.txtSearchUser.Visible = false;
            this.pnlUserList.Visible = false;
            this.pnlUserList.Controls.Add(this.dgvLogin);
            this.dgvLogin.Columns.Add(this.colUserName);
            this.colUserName.DataPropertyName = "UserName";
            this.colUserName.HeaderText = "User Name";
            this.pnlProgress.Visible = false;
            this.pnlProgress.Controls.AddRange(new Control[] { this.lblProgress, this.lblProgressStatus, this.pbLogin, this.lblPleaseWait });

            // popup area (home picture and help grid) shown after login (CompleteLogin)
            this.pnlPopUpPlace.Location = new Point(12, 48);
            this.pnlPopUpPlace.Size = new Size(696, 330);
            this.pnlPopUpPlace.Visible = false;
            this.pnlPopUp.Location = new Point(12, 48);
            this.pnlPopUp.Size = new Size(696, 330);
            this.pnlPopUp.Visible = false;
            this.pnlPopUp.Controls.AddRange(new Control[] { this.pb_Home, this.dgHelpDescrp });
            this.pb_Home.SizeMode = PictureBoxSizeMode.Zoom;
            this.pb_Home.Visible = false;
            this.dgHelpDescrp.Columns.Add(this.colRemarks);
            this.dgHelpDescrp.Visible = false;
            this.colRemarks.DataPropertyName = "REMARKS";
            this.colRemarks.HeaderText = "Help";
            this.pnlAdvertisement.Location = new Point(12, 357);
            this.pnlAdvertisement.Size = new Size(696, 21);
            this.pnlAdvertisement.Visible = false;
            this.pnlAdvertisement.Controls.Add(this.picAdvertisement);
            this.picAdvertisement.Dock = DockStyle.Fill;

            // help line and footer
            this.pnlHelpLine.Location = new Point(12, 384);
            this.pnlHelpLine.Size = new Size(400, 24);
            this.pnlHelpLine.Controls.AddRange(new Control[] { this.picHelpLine, this.lblHelpLine, this.lblHelpLineNo });
            this.picHelpLine.Size = new Size(20, 20);
            this.lblHelpLine.AutoSize = true;
            this.lblHelpLine.Location = new Point(24, 4);
            this.lblHelpLine.Text = "Help line:";
            this.lblHelpLineNo.AutoSize = true;
            this.lblHelpLineNo.ForeColor = Color.SteelBlue;
            this.lblHelpLineNo.Location = new Point(90, 4);
            this.pnlFooter.Dock = DockStyle.Bottom;
            this.pnlFooter.Size = new Size(720, 28);
            this.pnlFooter.Controls.AddRange(new Control[] { this.lblPoweredBy, this.lblCopyRight, this.lblAssemblyVersion, this.lblServerStatus, this.picServerStatus });
            this.lblCopyRight.AutoSize = true;
            this.lblCopyRight.Location = new Point(12, 7);
            this.lblAssemblyVersion.AutoSize = true;
            this.lblAssemblyVersion.Location = new Point(560, 7);
            this.lblServerStatus.AutoSize = true;
            this.lblServerStatus.Location = new Point(300, 7);
            this.picServerStatus.Location = new Point(276, 4);
            this.picServerStatus.Size = new Size(20, 20);

            // timers and workers
            this.RevealTimer.Interval = 10;
            this.GrowTimer.Interval = 1;
            this.DownloadUrlWorker.WorkerSupportsCancellation = true;
            this.DownloadUrlWorker.DoWork += new DoWorkEventHandler(this.DownloadUrlWorker_DoWork);
            this.DownloadUrlWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DownloadUrlWorker_RunWorkerCompleted);
            this.DownloadUrlWorker2.WorkerSupportsCancellation = true;
            this.DownloadUrlWorker2.DoWork += new DoWorkEventHandler(this.DownloadUrlWorker_DoWork);
            this.DownloadUrlWorker2.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DownloadUrlWorker_RunWorkerCompleted);
            this.RouteWorker.DoWork += new DoWorkEventHandler(this.RouteWorker_DoWork);
            this.RouteWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RouteWorker_RunWorkerCompleted);
            this.bwLogin.DoWork += new DoWorkEventHandler(this.RightsWorker_DoWork);
            // started by the constructor: the server probe and IP lookup (its answer shows in Ctrl+Alt+X)
            this.bwCheckInternetAvaibility.DoWork += (s, e) => AppShared.IsIConnectionAvail();
            this.bwCompanyAndBranch.DoWork += new DoWorkEventHandler(this.BranchMaster_DoWork);
            this.bwCompanyAndBranch.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BranchMaster_RunWorkerCompleted);

            // events joined to the handlers that name them
            this.btnLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            this.cmbRegisteredBranch.SelectedIndexChanged += new System.EventHandler(this.cmbRegisteredBranch_SelectedIndexChanged);
            this.cmbRegisteredBranch.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.cmbLoginBranch.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.cmbLoginBranch.Validating += new CancelEventHandler(this.BranchCombo_Validating);
            this.txtUserName.KeyDown += new KeyEventHandler(this.txtUserName_KeyDown);
            this.txtPassword.KeyDown += new KeyEventHandler(this.txtPassword_KeyDown);
            this.lnkForgotPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblForgototPassword_LinkClicked);
            this.lnkDownloadData.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkDownloadData_LinkClicked);
            this.lnkDownloadData.MouseHover += new System.EventHandler(this.lnkDownloadData_MouseHover);
            this.lnkDownloadData.MouseLeave += new System.EventHandler(this.lnkDownloadData_MouseLeave);
            this.Load += new System.EventHandler(this.Page_Load);
            this.WireBookingHandlers();

            // ITSLogin
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(720, 455);
            this.Controls.Add(this.pnlPopUp);
            this.Controls.Add(this.pnlAdvertisement);
            this.Controls.Add(this.pnlLogin);
            this.Controls.Add(this.bxLogo);
            this.Controls.Add(this.lnkForgotPassword);
            this.Controls.Add(this.lnkChangePassword);
            this.Controls.Add(this.lnkDownloadData);
            this.Controls.Add(this.pnl_ErrorMessage);
            this.Controls.Add(this.pnlHelpLine);
            this.Controls.Add(this.txtIPTest);
            this.Controls.Add(this.pnlFooter);
            this.Controls.Add(this.pnlHeader);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ITSLogin";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "TelsaRio - Login";
        }
    }
}
