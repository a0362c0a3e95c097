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

        private IContainer c07526ae4f4ed817167a84f1216e2b29c;
        private TextBox c6613200199d99ba0c8a165d7be4da851;
        private TextBox c3e3bc090cffd0cbf6e956bde2b6657fe;
        private ComboBox c92d504295255596d05e79eeda5e41e12;
        private ComboBox c2e78d4fa2f28609a9ffe9351e52bc185;
        private Button cac758a4e697789c3b9e97128465d4ae4;
        private Label c4b694e887e844a2fc7397a8c1206466d;
        private Label c2f8670ad4d4c0cf9a303aed8e370e467;
        private TextBox c29813e6aa6dd9505522500c606cb3336;
        private Label c3ba208baa6092b9824c109b801748b69;
        private Label c129749b21f6850c648e876b3d02b3d3e;
        private LinkLabel c61bcec415a36d923f6eef8d6c1c9efec;
        private Panel ca486509fc85a2e7543022e6f561b8c32;
        private CheckBox ccf4e3ca905a0b7beb5c3987d9f4386ad;
        private Label cd448c4f53b4782f9e48fb95c4c967346;
        private Panel c4bfe2004663073137579180146f789f2;
        private Panel c7d592f7687d65b458574de91c62b4027;
        private Panel cf1069a2e5e09d7cfdff425922e5b7555;
        private PictureBox cb4eb718d221d980ee50b29de4e41e060;
        private DataGridView c09c6b8bb4e71a95f3f965f2782da9b91;
        private DataGridViewTextBoxColumn c78995694f00e3bb6ceefd8c9f954a23d;
        private Timer c5d2ed78755526578ebeff0a90022039e;
        private Timer cb5b3fa4fc56cb500ebf6f5ebb6894c2c;
        private BackgroundWorker cb63aefa2fbedb21317a595d40aeb750d;
        private BackgroundWorker c8cb27d67e0ec5171ef24e10b783951b5;
        private BackgroundWorker c7e380900ce2a9597b4e3f680d9aeb956;
        private BackgroundWorker c17d17e818fc980f6ef1b56acd0e12fca;

        private DataTable c119b9ca08d93abe4f8ba498b6ec4dd2b = new DataTable();
        private DataTable c1377f9efb2d14434bf7c4adb0fd9e83a = NewBranchTable();
        private int c30b4a5aa010eefe0e068a1b26a177cca;
        private int c493e934fe543eb227bc7c7e7c9ffd541;
        private int c6d48890bb0cb0950351fb2c1f8e3f7e4;
        private bool cb2da8946bbabe70c74799c61f5f75d0f;
        private bool c728c81767e5c420526cd45c7fcbd41b3;
        private string ce4f1ec379fac02d37d1da1ee08c1d2e4 = "";
        private string c0ae7da12afe987484a1ff17a4684d0b0 = "";

        // The branch list the selection code fills row by row (Compnay_BranchSelection).
        private static DataTable NewBranchTable()
        {
            DataTable table = new DataTable();
            table.Columns.Add("City_Id", typeof(int));
            table.Columns.Add("Branch_Name", typeof(string));
            table.Columns.Add("Branch_Id", typeof(int));
            return table;
        }

        // Handlers and steps held by ITSLogin.3.cs, which needs ITSBooking (part P3); without that
        // file these calls are left out by the compiler.
        partial void WireBookingHandlers();
        partial void c797232e4a5489eef25056971d7ee3193();

        private void InitializeComponent()
        {
            this.components = new Container();
            this.c07526ae4f4ed817167a84f1216e2b29c = this.components;
            this.pnlHeader = new Panel();
            this.lblLoginHeader = new Label();
            this.lblTitle = new Label();
            this.picClose = new PictureBox();
            this.picMinimize = new PictureBox();
            this.bxLogo = new PictureBox();
            this.pnlLogin = new Panel();
            this.lblLoginWith = new Label();
            this.cmbUserLoginWith = new ComboBox();
            this.c92d504295255596d05e79eeda5e41e12 = new ComboBox();
            this.c2e78d4fa2f28609a9ffe9351e52bc185 = new ComboBox();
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
            this.ccf4e3ca905a0b7beb5c3987d9f4386ad = new CheckBox();
            this.cd448c4f53b4782f9e48fb95c4c967346 = new Label();
            this.btnLogin = new Button();
            this.btnCancel = new Button();
            this.btnSettings = new Button();
            this.lnkForgotPassword = new LinkLabel();
            this.lnkChangePassword = new LinkLabel();
            this.lnkRegister = new LinkLabel();
            this.c61bcec415a36d923f6eef8d6c1c9efec = new LinkLabel();
            this.lblCapsLock = new Label();
            this.picCapsLock = new PictureBox();
            this.lblSuccess = new Label();
            this.lblError = new Label();
            this.ca486509fc85a2e7543022e6f561b8c32 = new Panel();
            this.c4b694e887e844a2fc7397a8c1206466d = new Label();
            this.c2f8670ad4d4c0cf9a303aed8e370e467 = new Label();
            this.c29813e6aa6dd9505522500c606cb3336 = new TextBox();
            this.c3ba208baa6092b9824c109b801748b69 = new Label();
            this.c129749b21f6850c648e876b3d02b3d3e = new Label();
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
            this.c7d592f7687d65b458574de91c62b4027 = new Panel();
            this.c4bfe2004663073137579180146f789f2 = new Panel();
            this.cb4eb718d221d980ee50b29de4e41e060 = new PictureBox();
            this.c09c6b8bb4e71a95f3f965f2782da9b91 = new DataGridView();
            this.c78995694f00e3bb6ceefd8c9f954a23d = new DataGridViewTextBoxColumn();
            this.cf1069a2e5e09d7cfdff425922e5b7555 = new Panel();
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
            this.c5d2ed78755526578ebeff0a90022039e = new Timer(this.components);
            this.cb5b3fa4fc56cb500ebf6f5ebb6894c2c = new Timer(this.components);
            this.bwCompanyAndBranch = new BackgroundWorker();
            this.bwGetImageFiles = new BackgroundWorker();
            this.bwLogin = new BackgroundWorker();
            this.bwCheckInternetAvaibility = new BackgroundWorker();
            this.bwServerStatus = new BackgroundWorker();
            this.cb63aefa2fbedb21317a595d40aeb750d = new BackgroundWorker();
            this.c8cb27d67e0ec5171ef24e10b783951b5 = new BackgroundWorker();
            this.c17d17e818fc980f6ef1b56acd0e12fca = new BackgroundWorker();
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
                this.lblLoginWith, this.c92d504295255596d05e79eeda5e41e12, this.lblBranchName, this.c2e78d4fa2f28609a9ffe9351e52bc185,
                this.lblUserName, this.txtUserName, this.picUserName, this.lblPassword, this.txtPassword, this.picPassword,
                this.txtLoginCode, this.chkShowPassword, this.chkRememberMeWindowsServer, this.chkRememberMe, this.chkConsent,
                this.chkDeskWel, this.chkNewWelcome, this.ccf4e3ca905a0b7beb5c3987d9f4386ad, this.cd448c4f53b4782f9e48fb95c4c967346,
                this.btnLogin, this.btnCancel, this.btnSettings, this.lblCapsLock, this.picCapsLock, this.cmbUserLoginWith,
                this.c4b694e887e844a2fc7397a8c1206466d, this.c2f8670ad4d4c0cf9a303aed8e370e467, this.c3ba208baa6092b9824c109b801748b69,
                this.c129749b21f6850c648e876b3d02b3d3e, this.c29813e6aa6dd9505522500c606cb3336 });
            this.lblLoginWith.AutoSize = true;
            this.lblLoginWith.Location = new Point(8, 12);
            this.lblLoginWith.Text = "Company";
            this.c92d504295255596d05e79eeda5e41e12.DropDownStyle = ComboBoxStyle.DropDownList;
            this.c92d504295255596d05e79eeda5e41e12.Location = new Point(110, 8);
            this.c92d504295255596d05e79eeda5e41e12.Name = "cmbRegisteredBranch";
            this.c92d504295255596d05e79eeda5e41e12.Size = new Size(240, 21);
            this.c92d504295255596d05e79eeda5e41e12.TabIndex = 0;
            this.lblBranchName.AutoSize = true;
            this.lblBranchName.Location = new Point(8, 44);
            this.lblBranchName.Text = "Branch";
            this.c2e78d4fa2f28609a9ffe9351e52bc185.DropDownStyle = ComboBoxStyle.DropDownList;
            this.c2e78d4fa2f28609a9ffe9351e52bc185.Location = new Point(110, 40);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.Name = "cmbBranchName";
            this.c2e78d4fa2f28609a9ffe9351e52bc185.Size = new Size(240, 21);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.TabIndex = 1;
            this.c4b694e887e844a2fc7397a8c1206466d.AutoSize = true;
            this.c4b694e887e844a2fc7397a8c1206466d.Location = new Point(110, 66);
            this.c2f8670ad4d4c0cf9a303aed8e370e467.AutoSize = true;
            this.c2f8670ad4d4c0cf9a303aed8e370e467.Location = new Point(356, 44);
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
            this.ccf4e3ca905a0b7beb5c3987d9f4386ad.AutoSize = true;
            this.ccf4e3ca905a0b7beb5c3987d9f4386ad.Location = new Point(110, 196);
            this.ccf4e3ca905a0b7beb5c3987d9f4386ad.Text = "Disable login screen";
            this.ccf4e3ca905a0b7beb5c3987d9f4386ad.Visible = false;
            this.cd448c4f53b4782f9e48fb95c4c967346.Visible = false;
            this.lblCapsLock.AutoSize = true;
            this.lblCapsLock.Location = new Point(110, 222);
            this.lblCapsLock.Visible = false;
            this.picCapsLock.Visible = false;
            this.cmbUserLoginWith.Visible = false;
            this.c29813e6aa6dd9505522500c606cb3336.Visible = false;
            this.c3ba208baa6092b9824c109b801748b69.AutoSize = true;
            this.c3ba208baa6092b9824c109b801748b69.Location = new Point(110, 62);
            this.c129749b21f6850c648e876b3d02b3d3e.AutoSize = true;
            this.c129749b21f6850c648e876b3d02b3d3e.Location = new Point(110, 30);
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
            this.c61bcec415a36d923f6eef8d6c1c9efec.AutoSize = true;
            this.c61bcec415a36d923f6eef8d6c1c9efec.Location = new Point(150, 224);
            this.c61bcec415a36d923f6eef8d6c1c9efec.Text = "Download data";
            this.ca486509fc85a2e7543022e6f561b8c32.Location = new Point(12, 270);
            this.ca486509fc85a2e7543022e6f561b8c32.Size = new Size(260, 50);
            this.ca486509fc85a2e7543022e6f561b8c32.Controls.AddRange(new Control[] { this.lblError, this.lblSuccess });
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
            this.c7d592f7687d65b458574de91c62b4027.Location = new Point(12, 48);
            this.c7d592f7687d65b458574de91c62b4027.Size = new Size(696, 330);
            this.c7d592f7687d65b458574de91c62b4027.Visible = false;
            this.c4bfe2004663073137579180146f789f2.Location = new Point(12, 48);
            this.c4bfe2004663073137579180146f789f2.Size = new Size(696, 330);
            this.c4bfe2004663073137579180146f789f2.Visible = false;
            this.c4bfe2004663073137579180146f789f2.Controls.AddRange(new Control[] { this.cb4eb718d221d980ee50b29de4e41e060, this.c09c6b8bb4e71a95f3f965f2782da9b91 });
            this.cb4eb718d221d980ee50b29de4e41e060.SizeMode = PictureBoxSizeMode.Zoom;
            this.cb4eb718d221d980ee50b29de4e41e060.Visible = false;
            this.c09c6b8bb4e71a95f3f965f2782da9b91.Columns.Add(this.c78995694f00e3bb6ceefd8c9f954a23d);
            this.c09c6b8bb4e71a95f3f965f2782da9b91.Visible = false;
            this.c78995694f00e3bb6ceefd8c9f954a23d.DataPropertyName = "REMARKS";
            this.c78995694f00e3bb6ceefd8c9f954a23d.HeaderText = "Help";
            this.cf1069a2e5e09d7cfdff425922e5b7555.Location = new Point(12, 357);
            this.cf1069a2e5e09d7cfdff425922e5b7555.Size = new Size(696, 21);
            this.cf1069a2e5e09d7cfdff425922e5b7555.Visible = false;
            this.cf1069a2e5e09d7cfdff425922e5b7555.Controls.Add(this.picAdvertisement);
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
            this.c5d2ed78755526578ebeff0a90022039e.Interval = 10;
            this.cb5b3fa4fc56cb500ebf6f5ebb6894c2c.Interval = 1;
            this.cb63aefa2fbedb21317a595d40aeb750d.WorkerSupportsCancellation = true;
            this.cb63aefa2fbedb21317a595d40aeb750d.DoWork += new DoWorkEventHandler(this.DownloadUrlWorker_DoWork);
            this.cb63aefa2fbedb21317a595d40aeb750d.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DownloadUrlWorker_RunWorkerCompleted);
            this.c8cb27d67e0ec5171ef24e10b783951b5.WorkerSupportsCancellation = true;
            this.c8cb27d67e0ec5171ef24e10b783951b5.DoWork += new DoWorkEventHandler(this.DownloadUrlWorker_DoWork);
            this.c8cb27d67e0ec5171ef24e10b783951b5.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.DownloadUrlWorker_RunWorkerCompleted);
            this.c17d17e818fc980f6ef1b56acd0e12fca.DoWork += new DoWorkEventHandler(this.RouteWorker_DoWork);
            this.c17d17e818fc980f6ef1b56acd0e12fca.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.RouteWorker_RunWorkerCompleted);
            this.bwLogin.DoWork += new DoWorkEventHandler(this.RightsWorker_DoWork);
            // started by the constructor: the server probe and IP lookup (its answer shows in Ctrl+Alt+X)
            this.bwCheckInternetAvaibility.DoWork += (s, e) => AppShared.IsIConnectionAvail();
            this.bwCompanyAndBranch.DoWork += new DoWorkEventHandler(this.BranchMaster_DoWork);
            this.bwCompanyAndBranch.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.BranchMaster_RunWorkerCompleted);

            // events joined to the handlers that name them
            this.btnLogin.Click += new System.EventHandler(this.cmdLogin_Click);
            this.c92d504295255596d05e79eeda5e41e12.SelectedIndexChanged += new System.EventHandler(this.c8824a48997186627c04ef56a14dbb3b7);
            this.c92d504295255596d05e79eeda5e41e12.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.c2e78d4fa2f28609a9ffe9351e52bc185.Validating += new CancelEventHandler(this.BranchCombo_Validating);
            this.txtUserName.KeyDown += new KeyEventHandler(this.txtUserName_KeyDown);
            this.txtPassword.KeyDown += new KeyEventHandler(this.txtPassword_KeyDown);
            this.lnkForgotPassword.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lblForgototPassword_LinkClicked);
            this.c61bcec415a36d923f6eef8d6c1c9efec.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkDownloadData_LinkClicked);
            this.c61bcec415a36d923f6eef8d6c1c9efec.MouseHover += new System.EventHandler(this.lnkDownloadData_MouseHover);
            this.c61bcec415a36d923f6eef8d6c1c9efec.MouseLeave += new System.EventHandler(this.lnkDownloadData_MouseLeave);
            this.Load += new System.EventHandler(this.Page_Load);
            this.WireBookingHandlers();

            // ITSLogin
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(720, 455);
            this.Controls.Add(this.c4bfe2004663073137579180146f789f2);
            this.Controls.Add(this.cf1069a2e5e09d7cfdff425922e5b7555);
            this.Controls.Add(this.pnlLogin);
            this.Controls.Add(this.bxLogo);
            this.Controls.Add(this.lnkForgotPassword);
            this.Controls.Add(this.lnkChangePassword);
            this.Controls.Add(this.c61bcec415a36d923f6eef8d6c1c9efec);
            this.Controls.Add(this.ca486509fc85a2e7543022e6f561b8c32);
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
