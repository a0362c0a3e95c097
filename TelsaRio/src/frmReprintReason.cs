using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Asks for the reason of a reprint, cancel, modify or non-reported entry. The reasons loaded
    /// at login (ITSDatabase.dtCancelReasons, dtModifyReasons, dtReprintReasons: ReasonID, Reason)
    /// are offered in the list, and other text may be typed. The caller reads the reason from Tag
    /// after the dialog closes: the reason's id for a cancel or modify, else its text.
    /// </summary>
    public class frmReprintReason : Form
    {
        private ComboBox cmbReason = new ComboBox();
        private Button btnOK = new Button();
        private bool isReasonID;

        public frmReprintReason(string strType)
        {
            string type = strType.ToUpper();
            isReasonID = type.Contains("CANCEL") || type.Contains("MODIFY");
            DataTable dtReasons = type.Contains("CANCEL") ? ITSDatabase.dtCancelReasons
                : type.Contains("MODIFY") ? ITSDatabase.dtModifyReasons : ITSDatabase.dtReprintReasons;
            Text = strType + " Reason";
            Tag = isReasonID ? "0" : "";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(360, 110);
            Label lblReason = new Label { Text = "Reason", Location = new Point(12, 15), AutoSize = true };
            cmbReason.Location = new Point(12, 38);
            cmbReason.Size = new Size(336, 21);
            if (dtReasons.Columns.Contains("ReasonID") && dtReasons.Columns.Contains("Reason"))
            {
                cmbReason.DataSource = dtReasons.Copy();
                cmbReason.DisplayMember = "Reason";
                cmbReason.ValueMember = "ReasonID";
            }
            btnOK.Text = "OK";
            btnOK.Location = new Point(273, 72);
            btnOK.Click += new EventHandler(btnOK_Click);
            AcceptButton = btnOK;
            Controls.AddRange(new Control[] { lblReason, cmbReason, btnOK });
            FormClosing += new FormClosingEventHandler(frmReprintReason_FormClosing);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
        }

        private void frmReprintReason_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (isReasonID)
            {
                Tag = AppShared.ConvertToInt32(cmbReason.SelectedValue).ToString();
            }
            else
            {
                Tag = cmbReason.Text.Trim();
            }
        }
    }
}
