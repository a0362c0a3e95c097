/*
 * Shows a fixed-size dialog with a subject box, a multi-line feedback box and a Save button. Save
 * requires both boxes to hold more than whitespace, then passes the trimmed texts with the
 * session's company, branch and branch-user ids to ITSDatabase.InsertFeedBack, and closes the
 * dialog with OK only when that call reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// The feedback window of the booking screen (lnkFeedBack): a subject and the feedback text,
    /// saved for the branch user through ITSDatabase.InsertFeedBack.
    /// </summary>
    public class ITSFeedBack : Form
    {
        private TextBox txtSubject = new TextBox();
        private TextBox txtFeedBack = new TextBox();
        private Button btnSave = new Button();

        public ITSFeedBack()
        {
            Text = "FeedBack";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            ClientSize = new Size(420, 250);
            Label lblSubject = new Label { Text = "Subject", Location = new Point(12, 12), AutoSize = true };
            txtSubject.Location = new Point(12, 32);
            txtSubject.Size = new Size(396, 20);
            Label lblFeedBack = new Label { Text = "FeedBack", Location = new Point(12, 62), AutoSize = true };
            txtFeedBack.Location = new Point(12, 82);
            txtFeedBack.Size = new Size(396, 120);
            txtFeedBack.Multiline = true;
            btnSave.Text = "Save";
            // With the default Button width of 75, a left edge of 333 puts the button's right edge
            // at 408, leaving the same 12-pixel right margin in the 420-wide client area as the
            // 396-wide boxes that start at 12.
            btnSave.Location = new Point(333, 215);
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.AddRange(new Control[] { lblSubject, txtSubject, lblFeedBack, txtFeedBack, btnSave });
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Trim makes a box holding only spaces count as empty, so neither value reaches the
            // database blank.
            if (txtSubject.Text.Trim() == "" || txtFeedBack.Text.Trim() == "")
            {
                ZalviRen.Show("Please enter the subject and the feedback.", "FeedBack", ZalviRen.MessageIcon.Information);
                return;
            }
            int feedBackId;
            if (ITSDatabase.InsertFeedBack(AppShared.Company_Id_Session, AppShared.Branch_Id, AppShared.Branch_User_Id, txtSubject.Text.Trim(), txtFeedBack.Text.Trim(),
                0, 0, 0, 0, out feedBackId))
            {
                // Setting DialogResult on a form shown with ShowDialog closes it and returns OK to
                // the caller.
                DialogResult = DialogResult.OK;
            }
            else
            {
                // The form stays open with the typed text, so the user can press Save again.
                ZalviRen.Show("The feedback could not be saved.", "FeedBack", ZalviRen.MessageIcon.Information);
            }
        }
    }
}
