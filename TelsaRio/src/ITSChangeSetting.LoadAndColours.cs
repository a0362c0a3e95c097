/*
 * Sets up a settings form by binding a small language table to a combo box, colouring controls for
 * the active theme, and loading a QR port value from the registry into both the form and
 * AppShared.QRPort. A toggle switches the form between two widths and re-centres it on the primary
 * screen. Each of a set of click handlers opens the shared colour dialog and, on OK, puts the
 * chosen colour on the text of one fixed control. Dispose releases the component container before
 * the base form cleans up.
 */
namespace TelsaRio
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;
    using Microsoft.Win32;

    public partial class ITSChangeSetting : Form
    {
        /// <summary>
        /// Builds a new two-column table on each call, replacing any earlier one, and binds it to
        /// the combo box. Both columns are strings, so the IDs 1, 2 and 3 are stored as the text
        /// "1", "2" and "3", and the combo box's SelectedValue is a string, not an int.
        /// </summary>
        public void FiilBooking()
        {
            this.dtLanguage = new DataTable();
            DataColumn column = this.dtLanguage.Columns.Add("Name", Type.GetType("System.String"));
            DataColumn column1 = this.dtLanguage.Columns.Add("ID", Type.GetType("System.String"));
            // Rows appear in the list in the order they are added, so English is the first item.
            DataRow row = this.dtLanguage.NewRow();
            row["Name"] = "English";
            row["ID"] = 1;
            this.dtLanguage.Rows.Add(row);
            row = this.dtLanguage.NewRow();
            row["Name"] = "Арабский";
            row["ID"] = 2;
            this.dtLanguage.Rows.Add(row);
            row = this.dtLanguage.NewRow();
            row["Name"] = "Французский";
            row["ID"] = 3;
            this.dtLanguage.Rows.Add(row);
            // Display shows the Name column while SelectedValue returns the matching ID column.
            this.cd2c0d7b9ff60d210bebc1891f6b4571c.DataSource = this.dtLanguage;
            this.cd2c0d7b9ff60d210bebc1891f6b4571c.DisplayMember = "Name";
            this.cd2c0d7b9ff60d210bebc1891f6b4571c.ValueMember = "ID";
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void ITSChangeSetting_Load(object sender, EventArgs e)
        {
            this.BackColor = AppShared.FormBackColor;
            // this.Controls holds only the form's direct children, so controls inside panels or
            // group boxes keep their designer colours.
            foreach (Control control in this.Controls)
            {
                if (control is Label)
                {
                    // String.Contains is case-sensitive, so only labels whose name has a lowercase
                    // "x" are skipped and keep their own colour.
                    if (!control.Name.Contains("x"))
                    {
                        // ThemeID 1 and 3 give black text and 2 gives WhiteSmoke. Any other value
                        // leaves the label's colour unchanged.
                        if (SyteVel.ThemeID == 1)
                        {
                            control.ForeColor = Color.Black;
                        }
                        else if (SyteVel.ThemeID == 2)
                        {
                            control.ForeColor = Color.WhiteSmoke;
                        }
                        else if (SyteVel.ThemeID == 3)
                        {
                            control.ForeColor = Color.Black;
                        }
                    }
                }
                if (control is Button)
                {
                    // Unlike labels, any theme other than 1, including an unknown ID, gets white
                    // button text. The back colour is set for every button whatever the theme.
                    if (SyteVel.ThemeID == 1)
                    {
                        control.ForeColor = Color.Black;
                    }
                    else
                    {
                        control.ForeColor = Color.White;
                    }
                    control.BackColor = AppShared.SearchBackColor;
                }
                // Same mapping as for labels, but with no exception for names.
                if (control is CheckBox)
                {
                    if (SyteVel.ThemeID == 1)
                    {
                        control.ForeColor = Color.Black;
                    }
                    else if (SyteVel.ThemeID == 2)
                    {
                        control.ForeColor = Color.WhiteSmoke;
                    }
                    else if (SyteVel.ThemeID == 3)
                    {
                        control.ForeColor = Color.Black;
                    }
                }
            }
            // Reads the QR scanner port where UpdateButton_Click saves it. When the key is absent,
            // the port text box and AppShared.QRPort keep their previous values.
            var registryKey = Registry.CurrentUser.OpenSubKey("SOFTWARE\\ESSENTIAL\\TELSARIO\\SETTINGS");
            if (registryKey != null)
            {
                // SafeString turns the stored QrPort value into text for the box. The box text
                // is then copied to AppShared.QRPort, so the shared setting always matches what is
                // displayed.
                txtQrPort.Text = AppShared.SafeString(registryKey.GetValue("QrPort"));
                registryKey.Close();
                AppShared.QRPort = txtQrPort.Text;
            }
        }

        private void btnMore_Click(object sender, EventArgs e)
        {
            // Only a width of exactly 765 collapses the form to 493. Any other width, such as 493
            // or a user-resized 600, expands it to 765. The button text is switched to match the
            // new state.
            if (Width != 765)
            {
                Width = 765;
                cc0f1cad0475a42ea7944097fb696d625.Text = "<- Less";
            }
            else
            {
                Width = 493;
                cc0f1cad0475a42ea7944097fb696d625.Text = "More ->";
            }
            // Integer division centres the form on the primary screen's working area. For example,
            // a working area 1920 wide and a width of 765 give x = (1920 - 765) / 2 = 577. The
            // form is centred on the primary screen even when it is shown on another monitor.
            Location = new Point((Screen.PrimaryScreen.WorkingArea.Width - Width) / 2, (Screen.PrimaryScreen.WorkingArea.Height - Height) / 2);
            // Processes pending messages so the resize and move are painted before the handler
            // returns.
            Application.DoEvents();
        }

        /// <summary>
        /// Every lN_Click handler uses the same dlgTextColor instance, so the dialog opens with
        /// whichever colour was chosen last. Cancelling leaves the target control unchanged.
        /// </summary>
        private void l9_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                ccdb51cb93a4ac20915e68829197df83d.ForeColor = dlgTextColor.Color;
            }
        }

        private void l8_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c9c4994e11ce0fe1b1c8078fc6703d992.ForeColor = dlgTextColor.Color;
            }
        }

        private void l7_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cdf4a55e049835d3344ae998ab25cfdd8.ForeColor = dlgTextColor.Color;
            }
        }

        private void l6_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c6bd750ec7cb03ff20ed138e27d430a24.ForeColor = dlgTextColor.Color;
            }
        }

        private void l5_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c95b321356c28f2b5d00e1d26b96d39a6.ForeColor = dlgTextColor.Color;
            }
        }

        private void l4_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c6efee933570d7243456cdedf15dbf568.ForeColor = dlgTextColor.Color;
            }
        }

        private void l3_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c9b7f51f26f93358586e415faef914fa0.ForeColor = dlgTextColor.Color;
            }
        }

        private void l2_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cca94aac66e056c16c543767a4a47c7a7.ForeColor = dlgTextColor.Color;
            }
        }

        private void l1_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c25a51237af69664a292e1c9a2dcf97e5.ForeColor = dlgTextColor.Color;
            }
        }

        private void l11_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c8937842bce8ff0ecc639c446b965966c.ForeColor = dlgTextColor.Color;
            }
        }

        private void l14_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cccb255f3aeeab52ae4f5cb5868074bf2.ForeColor = dlgTextColor.Color;
            }
        }

        private void l13_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                c7d4f045bd5d49a53275ba537ec6fbbfc.ForeColor = dlgTextColor.Color;
            }
        }

        private void l12_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cf0c11da9017a692a918da4f131cdedcf.ForeColor = dlgTextColor.Color;
            }
        }

        private void l16_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cb447a5051ab1468a65ea8a5c0a38a90f.ForeColor = dlgTextColor.Color;
            }
        }

        private void l15_Click(object sender, EventArgs e)
        {
            if (dlgTextColor.ShowDialog() == DialogResult.OK)
            {
                cc4635353db23729605efe846fda82a35.ForeColor = dlgTextColor.Color;
            }
        }

        private void linkLabel1_LinkClicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// The component container is disposed only when disposing is true, meaning Dispose was
        /// called explicitly rather than from a finalizer. The base call then disposes the form and
        /// its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.componentContainer != null))
            {
                this.componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
