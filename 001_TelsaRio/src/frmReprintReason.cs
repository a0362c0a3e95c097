using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Asks for the reason of a reprint, cancel, modify or non-reported entry. The caller reads
    /// the reason from Tag after the dialog closes, so Tag always holds the entered text.
    /// </summary>
    public class frmReprintReason : Form
    {
        private TextBox txtReason = new TextBox();
        private Button btnOK = new Button();

        public frmReprintReason(string strType)
        {
            Text = strType + " Reason";
            Tag = "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 110);
            Label lblReason = new Label { Text = "Reason", Location = new Point(12, 15), AutoSize = true };
            txtReason.Location = new Point(12, 38);
            txtReason.Size = new Size(336, 20);
            btnOK.Text = "OK";
            btnOK.Location = new Point(273, 72);
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            Controls.AddRange(new Control[] { lblReason, txtReason, btnOK });
            FormClosing += new FormClosingEventHandler(frmReprintReason_FormClosing);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void frmReprintReason_FormClosing(object sender, FormClosingEventArgs e)
        {
            Tag = txtReason.Text.Trim();
        }
    }
}
