/*
 * Collects a whole-number OTP of zero or more in a small modal dialog. The code is written to the
 * shared AppShared.PH_BookingOTP, where the caller reads it after the dialog closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Asks for the passenger's OTP when a booking is reported (ITSBooking.btnReported_Click).
    /// The code goes to AppShared.PH_BookingOTP; closing without a code leaves it at -1.
    /// </summary>
    public class frmReportedOTP : Form
    {
        private TextBox txtOTP = new TextBox();
        private Button btnOK = new Button();

        public frmReportedOTP()
        {
            Text = "Reporting OTP";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(260, 100);
            // The value is reset when the dialog is constructed, so a code from an earlier report
            // cannot survive a dialog that is closed without OK.
            AppShared.PH_BookingOTP = -1;
            Label lblOTP = new Label { Text = "OTP", Location = new Point(12, 15), AutoSize = true };
            txtOTP.Location = new Point(60, 12);
            txtOTP.Size = new Size(188, 20);
            btnOK.Text = "OK";
            btnOK.Location = new Point(173, 60);
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            Controls.AddRange(new Control[] { lblOTP, txtOTP, btnOK });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            int otp;
            // Input is trimmed and must parse as an int of 0 or more. For example " 0123 " stores
            // 123, while "12a" or "-5" shows the prompt and keeps the dialog open.
            if (!int.TryParse(txtOTP.Text.Trim(), out otp) || otp < 0)
            {
                ZalviRen.Show("Please enter the OTP.", "Reporting OTP", ZalviRen.MessageIcon.Information);
                return;
            }
            AppShared.PH_BookingOTP = otp;
            // Setting DialogResult closes the modal dialog, and this happens only after the code
            // has been stored.
            DialogResult = DialogResult.OK;
        }
    }
}
