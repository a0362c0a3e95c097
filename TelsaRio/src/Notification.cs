/*
 * Builds a fixed-size dialog with a notice, an OK button and a Cancel button. Only the OK button's
 * click sets isOk, so a caller that shows it modally can read either isOk or the returned
 * DialogResult.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// The commission notice a prepaid branch sees before it modifies an online agent's booking
    /// (ITSBooking.ModifyClick.cs): isOk tells whether the user accepted it.
    /// </summary>
    public class Notification : Form
    {
        /// <summary>
        /// Starts false for each new instance. Cancel, Escape or the title-bar close leave it
        /// false.
        /// </summary>
        public bool isOk;

        public Notification()
        {
            Text = "Notification";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 130);
            Label lblNotice = new Label { Text = "The commission of this booking will be calculated for your prepaid branch. Do you want to go on?", Location = new Point(12, 12), Size = new Size(396, 60) };
            Button btnOK = new Button { Text = "OK", Location = new Point(252, 90), DialogResult = DialogResult.OK };
            Button btnCancel = new Button { Text = "Cancel", Location = new Point(333, 90), DialogResult = DialogResult.Cancel };
            // Enter goes through AcceptButton, which performs btnOK's click, so isOk is set from
            // the keyboard as well as the mouse. The button's DialogResult then closes the modal
            // dialog.
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblNotice, btnOK, btnCancel });
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            isOk = true;
        }
    }
}
