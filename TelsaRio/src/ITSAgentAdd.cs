/*
 * Builds a small fixed-size window with four labelled text boxes and a Save button, all in code.
 * Clicking Save checks that the agent name and phone are filled in. It then passes the trimmed
 * texts, with the session's company id and the branch city id, to the database call. The window
 * closes only when that call reports success.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Adds an agent from the booking screen (btn_AddAgent): name, owner, phone and address in the
    /// branch's city, saved through ITSDatabase.AddAgent.
    /// </summary>
    public class ITSAgentAdd : Form
    {
        private TextBox txtAgentName = new TextBox();
        private TextBox txtOwnerName = new TextBox();
        private TextBox txtPhone = new TextBox();
        private TextBox txtAddress = new TextBox();
        private Button btnSave = new Button();

        public ITSAgentAdd()
        {
            Text = "Add Agent";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = false;
            ClientSize = new Size(360, 190);
            // Captions and boxes are paired by index, so both arrays must keep the same order and
            // length. Row i sits at y = 12 + i * 32, with its label 3 px lower: Address (i = 3) is
            // at 108, and its label is at 111.
            string[] captions = { "Agent Name", "Owner Name", "Phone No", "Address" };
            TextBox[] boxes = { txtAgentName, txtOwnerName, txtPhone, txtAddress };
            for (int i = 0; i < boxes.Length; i++)
            {
                Controls.Add(new Label { Text = captions[i], Location = new Point(12, 15 + i * 32), AutoSize = true });
                boxes[i].Location = new Point(110, 12 + i * 32);
                boxes[i].Size = new Size(238, 20);
                Controls.Add(boxes[i]);
            }
            btnSave.Text = "Save";
            btnSave.Location = new Point(273, 150);
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.Add(btnSave);
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // Only the name and phone are required, and text that is only spaces counts as empty.
            // Owner and address may be left blank.
            if (txtAgentName.Text.Trim() == "" || txtPhone.Text.Trim() == "")
            {
                ZalviRen.Show("Please enter the agent name and phone number.", "Add Agent", ZalviRen.MessageIcon.Information);
                return;
            }
            // When the call returns false, the window stays open with the entries kept, so Save
            // can be pressed again.
            if (ITSDatabase.AddAgent(AppShared.Company_Id_Session, 0, 0, AppShared.Branch_CityId, txtAgentName.Text.Trim(), txtOwnerName.Text.Trim(),
                txtPhone.Text.Trim(), 0, txtAddress.Text.Trim()))
            {
                ZalviRen.Show("Agent saved.", "Add Agent", ZalviRen.MessageIcon.Information);
                Close();
            }
            else
            {
                ZalviRen.Show("The agent could not be saved.", "Add Agent", ZalviRen.MessageIcon.Information);
            }
        }
    }
}
