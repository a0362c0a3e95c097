/*
 * Checks a one-time code before a login may go on. When the form is built it shows where the code
 * was sent and at once starts a background POST to the login API, passing the e-mail, OTP, secret
 * code and company, branch, user and type. Resend stays disabled until that request ends. Verify
 * compares the typed text with the OTP already held in the passed object and closes with
 * DialogResult.OK only on a match.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Web;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// The login OTP (ITSLogin.LoginClick.cs, for the OTP types of BookingConfig): the OTP of the login row
    /// is sent to the user's e-mail through the company's login API, and the login goes on only
    /// when the user types it back (DialogResult.OK).
    /// </summary>
    public class frmVerifyLoginOTP : Form
    {
        private IContainer components = null;
        private Label lblMessage;
        private Label lblOTP;
        private TextBox txtVerifyOTP;
        private Button btnVerifyOTP;
        private Button btnResendOTP;
        private Button btnCancel;
        private BackgroundWorker bgwResendOTP;
        private TelsaRio.PROP.PROP_VerifyOTP globalPROP_VerifyOTP;

        public frmVerifyLoginOTP(TelsaRio.PROP.PROP_VerifyOTP paraTMP)
        {
            InitializeComponent();
            globalPROP_VerifyOTP = paraTMP;
            lblMessage.Text = ITSResourceEN.Notification.msgSentOTPTo + globalPROP_VerifyOTP.SMSString;
            txtVerifyOTP.Text = "";
            // Calling the click handler here sends the first code as soon as the form opens, so
            // the user does not have to press Resend.
            btnResendOTP_Click(btnResendOTP, new EventArgs());
        }

        private void btnVerifyOTP_Click(object sender, EventArgs e)
        {
            // The check is local against the OTP passed in; the API call only delivers it. Typed
            // text is trimmed, so surrounding spaces still match.
            if (txtVerifyOTP.Text.Trim() != AppShared.SafeString(globalPROP_VerifyOTP.OTP))
            {
                ZalviRen.Show(ITSResourceEN.Notification.msgOTPFailed, Program.strTitle, ZalviRen.MessageIcon.Information);
                txtVerifyOTP.Text = "";
                txtVerifyOTP.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // With ShowDialog, setting DialogResult closes the form without an explicit Close.
            this.DialogResult = DialogResult.Cancel;
        }

        private void btnResendOTP_Click(object sender, EventArgs e)
        {
            // Disabling first stops a second RunWorkerAsync while the worker is busy, which would
            // throw InvalidOperationException.
            btnResendOTP.Enabled = false;
            bgwResendOTP.RunWorkerAsync();
        }

        private void bgwResendOTP_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                using (WebClient wc = new WebClient())
                {
                    wc.Headers.Add("user-agent", "BusAssembly/" + AppShared.CurrentTelsaRioAssembly);
                    // Every value travels in the query string; the POST body is empty.
                    string strURL = globalPROP_VerifyOTP.LoginAPI + "?email=" + HttpUtility.UrlEncode(globalPROP_VerifyOTP.SMSString) + "&otp=" + HttpUtility.UrlEncode(globalPROP_VerifyOTP.OTP)
                        + "&code=" + HttpUtility.UrlEncode(globalPROP_VerifyOTP.SecretCode) + "&company=" + globalPROP_VerifyOTP.CompanyID
                        + "&branch=" + globalPROP_VerifyOTP.BranchID + "&user=" + globalPROP_VerifyOTP.UserID + "&type=" + globalPROP_VerifyOTP.OTPType;
                    wc.UploadString(strURL, "POST", "");
                }
            }
            catch (Exception objEx)
            {
                // A failed send is only logged, and the user sees no message.
                AppShared.SetErrorLog("###VerifyLoginOTP::" + objEx.Message);
            }
        }

        private void bgwResendOTP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after DoWork, whether or not the send failed.
            btnResendOTP.Enabled = true;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lblMessage = new Label();
            this.lblOTP = new Label();
            this.txtVerifyOTP = new TextBox();
            this.btnVerifyOTP = new Button();
            this.btnResendOTP = new Button();
            this.btnCancel = new Button();
            this.bgwResendOTP = new BackgroundWorker();
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold);
            this.lblMessage.Size = new Size(344, 45);
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            this.lblOTP.AutoSize = true;
            this.lblOTP.Location = new Point(27, 60);
            this.lblOTP.Text = "OTP";
            this.txtVerifyOTP.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.txtVerifyOTP.Location = new Point(120, 55);
            this.txtVerifyOTP.MaxLength = 6;
            this.txtVerifyOTP.Name = "txtVerifyOTP";
            this.txtVerifyOTP.Size = new Size(150, 26);
            this.txtVerifyOTP.TabIndex = 0;
            this.txtVerifyOTP.TextAlign = HorizontalAlignment.Center;
            this.btnVerifyOTP.Location = new Point(30, 105);
            this.btnVerifyOTP.Name = "btnVerifyOTP";
            this.btnVerifyOTP.Size = new Size(90, 32);
            this.btnVerifyOTP.TabIndex = 1;
            this.btnVerifyOTP.Text = "Verify";
            this.btnVerifyOTP.Click += new EventHandler(this.btnVerifyOTP_Click);
            this.btnResendOTP.Location = new Point(127, 105);
            this.btnResendOTP.Name = "btnResendOTP";
            this.btnResendOTP.Size = new Size(90, 32);
            this.btnResendOTP.TabIndex = 2;
            this.btnResendOTP.Text = "Resend";
            this.btnResendOTP.Click += new EventHandler(this.btnResendOTP_Click);
            this.btnCancel.Location = new Point(224, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            this.bgwResendOTP.DoWork += new DoWorkEventHandler(this.bgwResendOTP_DoWork);
            this.bgwResendOTP.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwResendOTP_RunWorkerCompleted);
            this.AcceptButton = this.btnVerifyOTP;
            this.ClientSize = new Size(344, 161);
            this.Controls.Add(this.lblOTP);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnResendOTP);
            this.Controls.Add(this.btnVerifyOTP);
            this.Controls.Add(this.txtVerifyOTP);
            this.Controls.Add(this.lblMessage);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmVerifyLoginOTP";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Verify OTP";
        }
    }
}
