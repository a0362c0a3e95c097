using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    // Designer part of the message box. ITSMessage.BlacklistForms.cs and ITSMessage.RefundAndSizedForms.cs name the fields and controls of
    // ITSMessage.cs under other names (btnOK, lblMessageTitle, picture, c… names): each such name
    // holds the same field or control.
    public partial class ITSMessage
    {
        private string CallerMessageName { get { return MessageName; } set { MessageName = value; } }
        private string c620c9d261050b6808cbb4505b8e9f2da { get { return MessageName; } set { MessageName = value; } }
        private string ControlPickMessage { get { return MessageName; } }
        private DataTable dtBranches { get { return TablePax; } set { TablePax = value; } }
        private DataTable c92823fa9c65560818936cd6b523e32ac { get { return TableBirthCert; } set { TableBirthCert = value; } }
        private ZalviRen.MessageButtons c04fe65536e4b853c1befbbf3182ec081 { get { return CallerMessageButton; } set { CallerMessageButton = value; } }
        private ZalviRen.MessageDefaultButton cc1d1d98f1bfeaad5f16edbb4398aadbe { get { return CallerDefaultButton; } set { CallerDefaultButton = value; } }
        private int defaultMessageHeight;
        private int DefaultMessageHight { get { return defaultMessageHeight; } }
        private string _title { get { return lblTitle.Text; } }
        private int myHSpaceControl = 10;

        // The plain copy of ITSMessage.cs's layout (ITSMessage.BlacklistForms.cs) sets the buttons for this
        // call; ITSMessage.cs's own copy reads them from hidden values.
        public ITSMessage(string paraMessageName, string messageTitle, ZalviRen.MessageButtons CallerMessageButton, ZalviRen.MessageDefaultButton CallerDefaultButton, ZalviRen.MessageIcon CallerMessageIcon)
            : this(paraMessageName, messageTitle, CallerMessageButton, CallerDefaultButton, CallerMessageIcon, false)
        {
        }

        private IContainer componentContainer;
        private Button btnOK, ce0fd2a9bccb827de775928e749f0af3b, c68a5bece2b8150f18236beba10002abf, c7eaa51262858f57943f8bdd129375cef;
        private Button c8cb9d2311e500ad20522af4073eee6ed, c62281c8ddfae03e11a24872de7daf8f1, c56f90c9f1e958be0d7daf20d1f2f1854, c7372a733e7c773b9aa9c7200a67299e7;
        private Label lblMessageTitle, cd0dd001748fbdac92ea76c418b885d4f;
        private PictureBox picture, cbad290c7c81a0c9ffa4fc9e3784a1ab0;
        private Button btnCancel2nd, btnNotAutoApply, btnPrintTicket, btnClosePage, btnResend, btnPrintTicketInit;
        private Button btnPrintExit, btnPrintAll, btnExit, btnProceed, btnPrint;
        private Panel panHeader, panFooter, panel3, panMain, panRightBottom, panRightTop;
        private CheckBox chkBlackList, chkCancel;
        private Panel panelForChkBlackList, panelPaxBirthDate, panelRecall, c1e2b6a0d20c70d36fceb0e066c49ed85;
        private GroupBox gbxDOB;
        private ComboBox cmbDateBirth, cmbDay, cmbMonth, cmbYear, cmbBranch, cmbUser;
        private ComboBox ce6e5e73dbd16bc37bcdde11be35d5bf4, cf934429da2a24664f5d9e32fb41f05e8;
        private Label lblInputDateTime, LblInputNumb, lblHKID, lblReservedNo, lblInputTime, lblDocTypeName, lblHKID_EC, lblBoardingDateTime;
        private Panel panCancelByEmail, panCancelByOptionSetDefault, panTTIReservationNo, panCaller, panController, panCancelByICCardBalance;
        private RadioButton rdoCancelByEmail, rdoCancelByMobile, rdoCancelByICPPOrMobile, rdoRefundCashOption, rdoRefundICCardBalanceOption, rdoCreditAccount, RdoRecall;
        private Label lblTTIReservationNo, lblCallerName, lblCaller, lblEmail, lblCancelBy, lblICCardRefundOption, lblRecivableNow;
        private TextBox txtCallerTel, txtCallerName, txtEmail1, txtRefundCharges, txtRemarks, txtCreditCardNo;
        private Panel panRefund, panRefundBy;
        private Label lblRefundAmount, ccc683f2e41650a4dff04a2044b2048f3;
        private RadioButton rdoMyAccount, c1cc03be6626a0a7fc56b83d94b9b7b8a, c888a957ae38768ecd41724ef063a7c0a;
        private TextBox c29813e6aa6dd9505522500c606cb3336;
        // Controls ApplyControlLocations (ITSMessage.BranchUserChoice.cs) places and nothing else uses.
        private Label c4651f7db3dc1f7995a69ea2100e65502, cfd85dd7135636a9558b7f31b93cf77ce, c9f4c1bedc79004ed9440a36dfd823ef6, ccd238abd9d0c5da22c4230ecc6be6d05;
        private Label c2b40462c4ab6f9a15e28471404152211, c00095a5557a7f226223f3bc685e8a043, cd7921924c07d5ce0671d13d9548ef45e, cca320d06ce8df3fdb98423dca66d1e95;
        private Label c63426f2bad8e4fcc5a3e0e5259debed7, cd322f49bad13ee2912408ee29dd41c97, cde19584532b3964adcbf829de519adf4, c960283c9fa0db25e759a138232c19774;
        private Label cef6660e482088408ec4cd6c949d90286, c834d3a28df04408df2fa65ccc1ee7116, c03da78b879cfd4bf71cd20bec56bc713, cba0293d4ea49100e5f0bb409320244d7;
        private Label c12fb568385e22c01b7c9f10d713a84c8, cd6b8d66c31de43b6df1281cbcfbe8dba;

        private static Button NewButton(string text, int x, DialogResult result, bool visible)
        {
            Button button = new Button();
            button.Text = text;
            button.Location = new Point(x, 178);
            button.Size = new Size(70, 28);
            button.DialogResult = result;
            button.Visible = visible;
            return button;
        }

        private void InitializeComponent()
        {
            this.components = new Container();
            this.componentContainer = this.components;
            this.panHeader = new Panel();
            this.lblTitle = new Label();
            this.imgIcon = new PictureBox();
            this.panMain = new Panel();
            this.lblMessage = new Label();
            this.txtFocus = new TextBox();
            this.panRightBottom = new Panel();
            this.panRightTop = new Panel();
            this.panFooter = new Panel();
            this.panel3 = new Panel();

            // header: icon and title
            this.panHeader.BackColor = Color.SteelBlue;
            this.panHeader.Location = new Point(0, 0);
            this.panHeader.Size = new Size(430, 34);
            this.panHeader.Controls.Add(this.imgIcon);
            this.panHeader.Controls.Add(this.lblTitle);
            this.imgIcon.Location = new Point(7, 2);
            this.imgIcon.Size = new Size(30, 30);
            this.imgIcon.SizeMode = PictureBoxSizeMode.Zoom;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Font = new Font("Microsoft Sans Serif", 10F, FontStyle.Bold);
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(44, 8);
            this.lblMessageTitle = this.lblTitle;
            this.cd0dd001748fbdac92ea76c418b885d4f = this.lblTitle;
            this.picture = this.imgIcon;
            this.cbad290c7c81a0c9ffa4fc9e3784a1ab0 = this.imgIcon;

            // message and buttons
            this.panMain.Location = new Point(0, 0);
            this.panMain.Size = new Size(480, 215);
            this.panMain.Controls.Add(this.panHeader);
            this.lblMessage.Location = new Point(8, 40);
            this.lblMessage.Size = new Size(436, 130);
            this.lblMessage.TextAlign = ContentAlignment.MiddleLeft;
            this.txtFocus.Location = new Point(-100, 178);
            this.txtFocus.Size = new Size(10, 20);
            this.txtFocus.Visible = false;
            this.btnOk = NewButton("OK", 8, DialogResult.None, true);
            this.btnOk.Click += new System.EventHandler(this.btnOk_Click);
            this.btnYes = NewButton("Yes", 82, DialogResult.Yes, true);
            this.btnNo = NewButton("No", 156, DialogResult.No, true);
            this.btnCancel = NewButton("Cancel", 230, DialogResult.Cancel, false);
            this.btnRetry = NewButton("Retry", 304, DialogResult.Retry, false);
            this.btnAbort = NewButton("Abort", 378, DialogResult.Abort, false);
            this.btnIgnore = NewButton("Ignore", 452, DialogResult.Ignore, false);
            this.btnOK = this.btnOk;
            this.ce0fd2a9bccb827de775928e749f0af3b = this.btnOk;
            this.c68a5bece2b8150f18236beba10002abf = this.btnCancel;
            this.c7eaa51262858f57943f8bdd129375cef = this.btnYes;
            this.c8cb9d2311e500ad20522af4073eee6ed = this.btnNo;
            this.c62281c8ddfae03e11a24872de7daf8f1 = this.btnRetry;
            this.c56f90c9f1e958be0d7daf20d1f2f1854 = this.btnAbort;
            this.c7372a733e7c773b9aa9c7200a67299e7 = this.btnIgnore;
            this.btnCancel2nd = NewButton("Cancel", 230, DialogResult.Cancel, false);
            this.btnClosePage = NewButton("Close", 304, DialogResult.Cancel, false);
            this.btnPrintTicket = NewButton("Print", 156, DialogResult.OK, false);
            this.btnPrintTicketInit = NewButton("Print", 82, DialogResult.OK, false);
            this.btnNotAutoApply = NewButton("Not apply", 378, DialogResult.Ignore, false);
            this.btnResend = NewButton("Resend", 452, DialogResult.Retry, false);
            this.btnPrintExit = NewButton("Print/Exit", 8, DialogResult.None, false);
            this.btnPrintExit.Click += new System.EventHandler(this.PrintExit_Click);
            this.btnPrintAll = NewButton("Print all", 82, DialogResult.None, false);
            this.btnPrintAll.Click += new System.EventHandler(this.PrintAll_Click);
            this.btnExit = NewButton("Exit", 156, DialogResult.None, false);
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            this.btnProceed = NewButton("Proceed", 230, DialogResult.None, false);
            this.btnProceed.Click += new System.EventHandler(this.btnProceed_Click);
            this.btnPrint = NewButton("Print", 304, DialogResult.None, false);
            this.btnPrint.Click += new System.EventHandler(this.RefundChange_Click);
            this.panMain.Controls.Add(this.lblMessage);
            this.panMain.Controls.Add(this.txtFocus);
            this.panMain.Controls.AddRange(new Control[] { this.btnOk, this.btnYes, this.btnNo, this.btnCancel, this.btnRetry, this.btnAbort, this.btnIgnore,
                this.btnCancel2nd, this.btnClosePage, this.btnPrintTicket, this.btnPrintTicketInit, this.btnNotAutoApply, this.btnResend,
                this.btnPrintExit, this.btnPrintAll, this.btnExit, this.btnProceed, this.btnPrint });
            this.panRightBottom.Visible = false;
            this.panRightTop.Visible = false;
            this.panFooter.Visible = false;
            this.panel3.Visible = false;

            // optional panels, shown by the constructors and Load when a call asks for them
            this.chkBlackList = new CheckBox();
            this.chkBlackList.AutoSize = true;
            this.chkBlackList.Location = new Point(8, 4);
            this.panelForChkBlackList = new Panel();
            this.panelForChkBlackList.Location = new Point(10, 148);
            this.panelForChkBlackList.Size = new Size(300, 26);
            this.panelForChkBlackList.Visible = false;
            this.panelForChkBlackList.Controls.Add(this.chkBlackList);
            this.chkCancel = this.chkBlackList;
            this.txtRemarks = new TextBox();

            this.cmbDateBirth = new ComboBox();
            this.cmbMonth = new ComboBox();
            this.cmbYear = new ComboBox();
            for (int day = 1; day <= 31; day++)
            {
                this.cmbDateBirth.Items.Add(day.ToString());
            }
            for (int month = 1; month <= 12; month++)
            {
                this.cmbMonth.Items.Add(month.ToString());
            }
            this.cmbDay = this.cmbDateBirth;
            this.cmbDateBirth.Location = new Point(8, 18);
            this.cmbDateBirth.Size = new Size(50, 21);
            this.cmbMonth.Location = new Point(64, 18);
            this.cmbMonth.Size = new Size(50, 21);
            this.cmbYear.Location = new Point(120, 18);
            this.cmbYear.Size = new Size(70, 21);
            this.cmbMonth.KeyDown += new KeyEventHandler(this.cmbMonth_KeyDown);
            this.cmbYear.KeyDown += new KeyEventHandler(this.cmbYear_KeyDown);
            this.txtCreditCardNo = new TextBox();
            this.txtCreditCardNo.Location = new Point(200, 18);
            this.txtCreditCardNo.KeyPress += new KeyPressEventHandler(this.txtCreditCardNo_KeyPress);
            this.gbxDOB = new GroupBox();
            this.gbxDOB.Text = "Date of birth";
            this.gbxDOB.Location = new Point(0, 0);
            this.gbxDOB.Size = new Size(320, 46);
            this.gbxDOB.Controls.AddRange(new Control[] { this.cmbDateBirth, this.cmbMonth, this.cmbYear, this.txtCreditCardNo });
            this.panelPaxBirthDate = new Panel();
            this.panelPaxBirthDate.Location = new Point(10, 126);
            this.panelPaxBirthDate.Size = new Size(330, 48);
            this.panelPaxBirthDate.Visible = false;
            this.panelPaxBirthDate.Controls.Add(this.gbxDOB);

            // refund panels (ITSMessage.RefundAndSizedForms.cs) and the branch/user choice (ITSMessage.BranchUserChoice.cs, ITSMessage.ComboSearch.cs)
            this.lblRefundAmount = new Label();
            this.lblRefundAmount.AutoSize = true;
            this.lblRefundAmount.Location = new Point(8, 6);
            this.ccc683f2e41650a4dff04a2044b2048f3 = new Label();
            this.ccc683f2e41650a4dff04a2044b2048f3.AutoSize = true;
            this.ccc683f2e41650a4dff04a2044b2048f3.Location = new Point(160, 6);
            this.txtRefundCharges = new TextBox();
            this.txtRefundCharges.Location = new Point(300, 4);
            this.txtRefundCharges.Tag = "0";
            this.txtRefundCharges.Leave += new System.EventHandler(this.txtRefundCharges_Leave);
            this.txtRefundCharges.KeyDown += new KeyEventHandler(this.txtRefundCharges_KeyDown);
            this.lblRecivableNow = this.ccc683f2e41650a4dff04a2044b2048f3;
            this.panRefund = new Panel();
            this.panRefund.Size = new Size(480, 28);
            this.panRefund.Dock = DockStyle.Bottom;
            this.panRefund.Visible = false;
            this.panRefund.Controls.AddRange(new Control[] { this.lblRefundAmount, this.ccc683f2e41650a4dff04a2044b2048f3, this.txtRefundCharges });
            this.rdoMyAccount = new RadioButton();
            this.rdoMyAccount.Text = "My account";
            this.rdoMyAccount.Location = new Point(8, 4);
            this.c1cc03be6626a0a7fc56b83d94b9b7b8a = new RadioButton();
            this.c1cc03be6626a0a7fc56b83d94b9b7b8a.Text = "Booked user";
            this.c1cc03be6626a0a7fc56b83d94b9b7b8a.Location = new Point(130, 4);
            this.c888a957ae38768ecd41724ef063a7c0a = new RadioButton();
            this.c888a957ae38768ecd41724ef063a7c0a.Text = "Other user";
            this.c888a957ae38768ecd41724ef063a7c0a.Location = new Point(252, 4);
            this.rdoCreditAccount = this.c1cc03be6626a0a7fc56b83d94b9b7b8a;
            this.RdoRecall = this.c888a957ae38768ecd41724ef063a7c0a;
            this.panRefundBy = new Panel();
            this.panRefundBy.Size = new Size(480, 30);
            this.panRefundBy.Dock = DockStyle.Bottom;
            this.panRefundBy.Visible = false;
            this.panRefundBy.Controls.AddRange(new Control[] { this.rdoMyAccount, this.c1cc03be6626a0a7fc56b83d94b9b7b8a, this.c888a957ae38768ecd41724ef063a7c0a });
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4 = new ComboBox();
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4.Location = new Point(8, 4);
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4.Size = new Size(200, 21);
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4.Tag = "CIC";
            this.cf934429da2a24664f5d9e32fb41f05e8 = new ComboBox();
            this.cf934429da2a24664f5d9e32fb41f05e8.Location = new Point(216, 4);
            this.cf934429da2a24664f5d9e32fb41f05e8.Size = new Size(200, 21);
            this.cf934429da2a24664f5d9e32fb41f05e8.Tag = "PRO_TYPE";
            this.cmbBranch = this.ce6e5e73dbd16bc37bcdde11be35d5bf4;
            this.cmbUser = this.cf934429da2a24664f5d9e32fb41f05e8;
            this.c29813e6aa6dd9505522500c606cb3336 = new TextBox();
            this.c29813e6aa6dd9505522500c606cb3336.Visible = false;
            this.c1e2b6a0d20c70d36fceb0e066c49ed85 = new Panel();
            this.c1e2b6a0d20c70d36fceb0e066c49ed85.Size = new Size(480, 30);
            this.c1e2b6a0d20c70d36fceb0e066c49ed85.Dock = DockStyle.Bottom;
            this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = false;
            this.c1e2b6a0d20c70d36fceb0e066c49ed85.Controls.AddRange(new Control[] { this.ce6e5e73dbd16bc37bcdde11be35d5bf4, this.cf934429da2a24664f5d9e32fb41f05e8, this.c29813e6aa6dd9505522500c606cb3336 });
            this.panelRecall = this.c1e2b6a0d20c70d36fceb0e066c49ed85;
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4.SelectedValueChanged += new System.EventHandler(this.cmb_BranchList_SelectedValueChanged);
            this.ce6e5e73dbd16bc37bcdde11be35d5bf4.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.cf934429da2a24664f5d9e32fb41f05e8.KeyPress += new KeyPressEventHandler(this.SearchCombo_KeyPress);
            this.rdoMyAccount.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            this.c1cc03be6626a0a7fc56b83d94b9b7b8a.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);
            this.c888a957ae38768ecd41724ef063a7c0a.CheckedChanged += new System.EventHandler(this.Rb_CheckedChanged);

            // cancel-by panels (Load): e-mail/phone, the cancel option, IC card refund
            this.lblCaller = new Label();
            this.lblCaller.AutoSize = true;
            this.lblCaller.Location = new Point(10, 8);
            this.lblCaller.Text = "Phone";
            this.txtCallerTel = new TextBox();
            this.txtCallerTel.Location = new Point(175, 4);
            this.txtCallerTel.Size = new Size(140, 20);
            this.lblCallerName = new Label();
            this.lblCallerName.AutoSize = true;
            this.lblCallerName.Location = new Point(175, 30);
            this.lblCallerName.Text = "Name";
            this.lblCallerName.Visible = false;
            this.txtCallerName = new TextBox();
            this.txtCallerName.Location = new Point(175, 30);
            this.txtCallerName.Visible = false;
            this.lblEmail = new Label();
            this.lblEmail.AutoSize = true;
            this.lblEmail.Location = new Point(10, 34);
            this.lblEmail.Text = "E-mail";
            this.txtEmail1 = new TextBox();
            this.txtEmail1.Location = new Point(90, 30);
            this.panCancelByEmail = new Panel();
            this.panCancelByEmail.Size = new Size(480, 58);
            this.panCancelByEmail.Visible = false;
            this.panCancelByEmail.Controls.AddRange(new Control[] { this.lblCaller, this.txtCallerTel, this.lblCallerName, this.txtCallerName, this.lblEmail, this.txtEmail1 });
            this.panCaller = this.panCancelByEmail;
            this.panController = new Panel();
            this.panController.Visible = false;
            this.lblCancelBy = new Label();
            this.lblCancelBy.AutoSize = true;
            this.lblCancelBy.Location = new Point(10, 8);
            this.lblCancelBy.Text = "Cancel by";
            this.rdoCancelByICPPOrMobile = new RadioButton();
            this.rdoCancelByICPPOrMobile.Text = "IC card or phone";
            this.rdoCancelByICPPOrMobile.Location = new Point(90, 4);
            this.rdoCancelByEmail = new RadioButton();
            this.rdoCancelByEmail.Text = "E-mail";
            this.rdoCancelByEmail.Location = new Point(90, 26);
            this.rdoCancelByMobile = new RadioButton();
            this.rdoCancelByMobile.Text = "Phone";
            this.rdoCancelByMobile.Location = new Point(90, 48);
            this.panCancelByOptionSetDefault = new Panel();
            this.panCancelByOptionSetDefault.Size = new Size(480, 72);
            this.panCancelByOptionSetDefault.Visible = false;
            this.panCancelByOptionSetDefault.Controls.AddRange(new Control[] { this.lblCancelBy, this.rdoCancelByICPPOrMobile, this.rdoCancelByEmail, this.rdoCancelByMobile });
            this.lblICCardRefundOption = new Label();
            this.lblICCardRefundOption.AutoSize = true;
            this.lblICCardRefundOption.Location = new Point(10, 8);
            this.lblICCardRefundOption.Text = "Refund";
            this.rdoRefundCashOption = new RadioButton();
            this.rdoRefundCashOption.Text = "Cash";
            this.rdoRefundCashOption.Location = new Point(90, 4);
            this.rdoRefundICCardBalanceOption = new RadioButton();
            this.rdoRefundICCardBalanceOption.Text = "IC card balance";
            this.rdoRefundICCardBalanceOption.Location = new Point(200, 4);
            this.panCancelByICCardBalance = new Panel();
            this.panCancelByICCardBalance.Size = new Size(480, 30);
            this.panCancelByICCardBalance.Visible = false;
            this.panCancelByICCardBalance.Controls.AddRange(new Control[] { this.lblICCardRefundOption, this.rdoRefundCashOption, this.rdoRefundICCardBalanceOption });
            this.lblTTIReservationNo = new Label();
            this.lblTTIReservationNo.Visible = false;
            this.panTTIReservationNo = new Panel();
            this.panTTIReservationNo.Visible = false;
            this.panTTIReservationNo.Controls.Add(this.lblTTIReservationNo);

            // labels of the themed layout; they stay hidden in this plain one
            this.lblInputDateTime = new Label();
            this.LblInputNumb = new Label();
            this.lblHKID = new Label();
            this.lblReservedNo = new Label();
            this.lblInputTime = new Label();
            this.lblDocTypeName = new Label();
            this.lblHKID_EC = new Label();
            this.lblBoardingDateTime = new Label();
            this.label2 = new Label();
            foreach (Label label in new Label[] { this.label2, this.lblInputDateTime, this.LblInputNumb, this.lblHKID, this.lblReservedNo, this.lblInputTime, this.lblDocTypeName, this.lblHKID_EC, this.lblBoardingDateTime })
            {
                label.Visible = false;
                this.panRightTop.Controls.Add(label);
            }
            this.c4651f7db3dc1f7995a69ea2100e65502 = new Label();
            this.cfd85dd7135636a9558b7f31b93cf77ce = new Label();
            this.c9f4c1bedc79004ed9440a36dfd823ef6 = new Label();
            this.ccd238abd9d0c5da22c4230ecc6be6d05 = new Label();
            this.c2b40462c4ab6f9a15e28471404152211 = new Label();
            this.c00095a5557a7f226223f3bc685e8a043 = new Label();
            this.cd7921924c07d5ce0671d13d9548ef45e = new Label();
            this.cca320d06ce8df3fdb98423dca66d1e95 = new Label();
            this.c63426f2bad8e4fcc5a3e0e5259debed7 = new Label();
            this.cd322f49bad13ee2912408ee29dd41c97 = new Label();
            this.cde19584532b3964adcbf829de519adf4 = new Label();
            this.c960283c9fa0db25e759a138232c19774 = new Label();
            this.cef6660e482088408ec4cd6c949d90286 = new Label();
            this.c834d3a28df04408df2fa65ccc1ee7116 = new Label();
            this.c03da78b879cfd4bf71cd20bec56bc713 = new Label();
            this.cba0293d4ea49100e5f0bb409320244d7 = new Label();
            this.c12fb568385e22c01b7c9f10d713a84c8 = new Label();
            this.cd6b8d66c31de43b6df1281cbcfbe8dba = new Label();

            // ITSMessage
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.ClientSize = new Size(515, 215);
            this.Controls.Add(this.panelForChkBlackList);
            this.Controls.Add(this.panelPaxBirthDate);
            this.Controls.Add(this.panCancelByICCardBalance);
            this.Controls.Add(this.panCancelByOptionSetDefault);
            this.Controls.Add(this.panCancelByEmail);
            this.Controls.Add(this.panRefund);
            this.Controls.Add(this.panRefundBy);
            this.Controls.Add(this.c1e2b6a0d20c70d36fceb0e066c49ed85);
            this.Controls.Add(this.panRightBottom);
            this.Controls.Add(this.panRightTop);
            this.Controls.Add(this.panTTIReservationNo);
            this.Controls.Add(this.panController);
            this.Controls.Add(this.panFooter);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panMain);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSMessage";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ITS";
            this.Load += new System.EventHandler(this.frmITSMessage_Load);
            this.KeyDown += new KeyEventHandler(this.ITSMessage_KeyDown);
            this.Activated += new System.EventHandler(this.ITSMessage_Activated);
        }
    }
}
