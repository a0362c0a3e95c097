/*
 * Shows a modal dialog that asks for a one-time code for the ticket passed in, and accepts it only
 * when the typed text matches the code read from the database. Building the form applies theme
 * colours and at once starts a send. The resend step disables its button and runs a background
 * worker. The worker reads the OTP row, stores the expected code in the text box's Tag and posts
 * to the row's SMS URL. Its completion step re-enables the button and reports the send.
 */
#region ::: Namespace :::
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using TelsaRio.Class;
using System.Net;
#endregion
namespace TelsaRio
{
    public class frmVerifyOTP : Form
    {
        private IContainer components = null;
        private Label lblMessage;
        private TextBox txtVerifyOTP;
        private Button btnVerifyOTP;
        private Button btnCancel;
        private BackgroundWorker bgwResendOTP;
        private Button btnResendOTP;
        private Label lblOTP;
        /// <summary>
        /// Replaced by the constructor's argument, which is used both to look up the OTP row and to
        /// show the phone number in the sent message.
        /// </summary>
        private Class.Properties.PROP_SaveTicket globalPROP_SaveTicket = new Class.Properties.PROP_SaveTicket();
        public frmVerifyOTP(Class.Properties.PROP_SaveTicket paraTMP)
        {
            InitializeComponent();
            globalPROP_SaveTicket = paraTMP;
            InitializeDesign();
            // Clearing Tag means verify fails until a code has been loaded: empty text is rejected
            // outright, and any non-empty text differs from an empty Tag.
            txtVerifyOTP.Text = "";
            txtVerifyOTP.Tag = "";
            txtVerifyOTP.Focus();
            // Calling the resend handler here sends a code as soon as the form is built; it must
            // follow InitializeComponent, which creates the worker and button it uses.
            btnResendOTP_Click(btnResendOTP, new EventArgs());

        }
        
        /// <summary>
        /// Removes any '#' and adds one back, so "63AEC0" and "#63AEC0" parse alike; empty input or
        /// a parse failure returns black, and a failure is logged.
        /// </summary>
        private Color ConvertColor(string strColor)
        {
            ColorConverter conv = new ColorConverter();
            Color newColor;
            newColor = new Color();
            newColor = Color.Black;
            try
            {
                if (AppShared.SafeString(strColor) != "")
                {
                    strColor = strColor.Replace("#", "");
                    newColor = (Color)conv.ConvertFromString("#" + strColor);
                }
            }
            catch (Exception objEx)
            {
                AppShared.SetErrorLog("####ConvertColor::" + objEx.ToString());
            }
            return newColor;
        }
        private void InitializeDesign()
        {
            #region ::: Theme Design :::
            // Each theme sets only the form, message and verify-button colours; a ThemeID outside
            // 0 to 9 keeps the designer defaults.
            if (SyteVel.ThemeID == 0)
            {
                this.BackColor = ConvertColor("#63AEC0");
                lblMessage.ForeColor = Color.Yellow;
                btnVerifyOTP.BackColor = AppShared.SearchBackColor;
                btnVerifyOTP.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 1)//Green
            {
                this.BackColor = ConvertColor("#3D9B3D");
                lblMessage.ForeColor = Color.GreenYellow;
                btnVerifyOTP.BackColor = Color.Black;
                btnVerifyOTP.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 2)//Blue
            {
                this.BackColor = ConvertColor("#006996");
                lblMessage.ForeColor = Color.Yellow;
                btnVerifyOTP.BackColor = AppShared.SearchBackColor;
                btnVerifyOTP.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 3)//Orange
            {
                this.BackColor = AppShared.SearchBackColor;
                lblMessage.ForeColor = ConvertColor("#FFE5B4");
                btnVerifyOTP.BackColor = AppShared.SearchBackColor;
                btnVerifyOTP.ForeColor = Color.Black;
            }
            else if (SyteVel.ThemeID == 4 || //Gray
                SyteVel.ThemeID == 5 ||//Brown
                SyteVel.ThemeID == 6 || //Gray ver.red
                SyteVel.ThemeID == 7 || //Red
                SyteVel.ThemeID == 8 || //Blue ver.UAC
                SyteVel.ThemeID == 9
                )
            {
                this.BackColor = AppShared.SearchBackColor;
                lblMessage.ForeColor =ConvertColor("#FFE5B4");
                btnVerifyOTP.BackColor = AppShared.SearchBackColor;
                btnVerifyOTP.ForeColor = Color.White;
            }

            // Copying the verify button's colours keeps the label and the other two buttons
            // matched to whichever theme branch ran.
            lblOTP.ForeColor = btnVerifyOTP.ForeColor;
            btnCancel.BackColor = btnVerifyOTP.BackColor;
            btnCancel.ForeColor = btnVerifyOTP.ForeColor;
            btnResendOTP.BackColor = btnVerifyOTP.BackColor;
            btnResendOTP.ForeColor = btnVerifyOTP.ForeColor;
            #endregion ::: Theme Design :::
        }
        private void btnVerifyOTP_Click(object sender, EventArgs e)
        {
            // The comparison is exact, so case and spaces count: with Tag "482913", typing
            // "482913" closes with OK, while "48291" shows the failure message and clears the box.
            if (txtVerifyOTP.Text == "" || txtVerifyOTP.Text != AppShared.SafeString(txtVerifyOTP.Tag))
            {
                ZalviRen.Show(ITSResourceEN.Notification.msgOTPFailed, AppConfig.messageBoxTitle, ZalviRen.MessageIcon.Information);
                txtVerifyOTP.Text = "";
                txtVerifyOTP.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            // On a form shown modally, setting DialogResult closes it without an explicit Close.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Runs on the worker thread; the result stays empty when no row comes back or the send
        /// throws, so the completion step then shows nothing. Only the first row is read.
        /// </summary>
        private void bgwResendOTP_DoWork(object sender, DoWorkEventArgs e)
        {
            string strResult = "";
            DataTable dtMobilenNoVerifyOTP = ITSDatabase.MobilenNoVerifyOTP(globalPROP_SaveTicket);
            if (dtMobilenNoVerifyOTP.Rows.Count > 0)
            {
                try
                {
                    WebClient wc = new WebClient();
                    wc.Headers.Add("user-agent", "BusAssembly/" + AppShared.CurrentTelsaRioAssembly);
                    string strURL = AppShared.SafeString(dtMobilenNoVerifyOTP.Rows[0]["SMSURL"]);
                    // Tag is set before the post, so if the post throws, the new code is already
                    // the expected one even though no sent message appears.
                    txtVerifyOTP.Tag = AppShared.SafeString(dtMobilenNoVerifyOTP.Rows[0]["OTP"]);
                    string sresponse = wc.UploadString(strURL, "POST", "");
                    strResult = "SSS";
                }
                catch (Exception objEx)
                {
                    AppShared.SetErrorLog("###VerifyOTP::" + objEx.Message);
                }
            }
            e.Result = strResult;
        }

        private void bgwResendOTP_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Re-enabled whatever the outcome, so the user can ask for another send after a
            // failure.
            btnResendOTP.Enabled = true;
            if (AppShared.SafeString(e.Result) == "SSS")
            {
                ZalviRen.Show(ITSResourceEN.Notification.msgSentOTPTo + globalPROP_SaveTicket.JM_Phone1, AppConfig.messageBoxTitle, ZalviRen.MessageIcon.Information);
            }
        }

        private void btnResendOTP_Click(object sender, EventArgs e)
        {
            // Disabling first stops a second RunWorkerAsync while the worker is busy, which
            // BackgroundWorker would reject with an InvalidOperationException.
            btnResendOTP.Enabled = false;
            bgwResendOTP.RunWorkerAsync();
        }

        private void txtVerifyOTP_KeyDown(object sender, KeyEventArgs e)
        {
            SetKeyMapping(e);
        }
        private void SetKeyMapping(KeyEventArgs e)
        {
            // Up arrow sends Shift+Tab to move focus back, down arrow sends Tab to move it
            // forward; other keys pass through unchanged.
            if (e.KeyCode == ITSEventKeyMapping.constUPARROW) { SendKeys.Send("+{TAB}"); ; }
            else if (e.KeyCode == ITSEventKeyMapping.constDOWNARROW) { SendKeys.Send("{TAB}"); ; }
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
            this.txtVerifyOTP = new TextBox();
            this.btnVerifyOTP = new Button();
            this.btnCancel = new Button();
            this.bgwResendOTP = new BackgroundWorker();
            this.btnResendOTP = new Button();
            this.lblOTP = new Label();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Dock = DockStyle.Top;
            this.lblMessage.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold);
            this.lblMessage.Location = new Point(0, 0);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new Size(344, 45);
            this.lblMessage.TabIndex = 5;
            this.lblMessage.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // txtVerifyOTP
            // 
            this.txtVerifyOTP.Font = new Font(FontFamily.GenericSansSerif, 12F, FontStyle.Bold);
            this.txtVerifyOTP.Location = new Point(120, 55);
            this.txtVerifyOTP.MaxLength = 6;
            this.txtVerifyOTP.Name = "txtVerifyOTP";
            this.txtVerifyOTP.Size = new Size(150, 26);
            this.txtVerifyOTP.TabIndex = 0;
            this.txtVerifyOTP.TextAlign = HorizontalAlignment.Center;
            this.txtVerifyOTP.KeyDown += new KeyEventHandler(this.txtVerifyOTP_KeyDown);
            // 
            // btnVerifyOTP
            // 
            this.btnVerifyOTP.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold);
            this.btnVerifyOTP.Location = new Point(30, 105);
            this.btnVerifyOTP.Name = "btnVerifyOTP";
            this.btnVerifyOTP.Size = new Size(90, 32);
            this.btnVerifyOTP.TabIndex = 1;
            this.btnVerifyOTP.UseVisualStyleBackColor = false;
            this.btnVerifyOTP.Click += new EventHandler(this.btnVerifyOTP_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold);
            this.btnCancel.Location = new Point(224, 105);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new Size(90, 32);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.UseVisualStyleBackColor = false;
            this.btnCancel.Click += new EventHandler(this.btnCancel_Click);
            // 
            // bgwResendOTP
            // 
            this.bgwResendOTP.DoWork += new DoWorkEventHandler(this.bgwResendOTP_DoWork);
            this.bgwResendOTP.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.bgwResendOTP_RunWorkerCompleted);
            // 
            // btnResendOTP
            // 
            this.btnResendOTP.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold);
            this.btnResendOTP.Location = new Point(127, 105);
            this.btnResendOTP.Name = "btnResendOTP";
            this.btnResendOTP.Size = new Size(90, 32);
            this.btnResendOTP.TabIndex = 2;
            this.btnResendOTP.UseVisualStyleBackColor = false;
            this.btnResendOTP.Click += new EventHandler(this.btnResendOTP_Click);
            // 
            // lblOTP
            // 
            this.lblOTP.AutoSize = true;
            this.lblOTP.Font = new Font(FontFamily.GenericSansSerif, 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.lblOTP.Location = new Point(27, 60);
            this.lblOTP.Name = "lblOTP";
            this.lblOTP.Size = new Size(80, 16);
            this.lblOTP.TabIndex = 4;
            // 
            // frmVerifyOTP
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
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
            this.MinimumSize = new Size(360, 200);
            this.Name = "frmVerifyOTP";
            this.ShowIcon = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
