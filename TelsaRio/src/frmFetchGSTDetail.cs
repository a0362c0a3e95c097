/*
 * Shows a dialog for a state, a GST registration number and a company name, reading and writing
 * them through the PROP_GST object held in the GST field. The constructor sets that field from its
 * argument, colours the controls for the current theme, binds the state list and fills the fields
 * when a state is already stored. Update checks the input, copies it into the object and closes
 * the form. Close empties the object's fields and closes. Typing in the state combo builds a
 * search string in the hidden txtBuffer that filters the list; Backspace or leaving the combo
 * clears it.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace TelsaRio
{
    public partial class frmFetchGSTDetail : Form
    {
        /// <summary>
        /// This starting instance is replaced by the constructor's argument before any handler can
        /// use it.
        /// </summary>
        TelsaRio.Class.Properties.PROP_GST GST = new TelsaRio.Class.Properties.PROP_GST();

        public frmFetchGSTDetail(ref TelsaRio.Class.Properties.PROP_GST GST)
        {
            InitializeComponent();

            // LoadCombo must run before SelectedValue is set below, because a combo can only
            // select by value once DataSource and ValueMember are in place.
            LoadTheme();
            LoadCombo();

            this.GST = GST;

            // A state ID of zero or less means nothing has been stored, so the fields stay blank.
            if (this.GST.GST_StateID > 0)
            {
                cmbStateGST.SelectedValue = this.GST.GST_StateID;
                txtGSTRegName.Text = this.GST.GST_RegName;
                txtGSTRegNo.Text = this.GST.GST_RegNo;
            }

            cmbStateGST.Focus();
        }
        #region "Procedure Or Function"

        /// <summary>
        /// Gives Black when the string is empty or cannot be parsed, and logs a failed parse
        /// instead of throwing.
        /// </summary>
        private System.Drawing.Color GetColor(string myColor)
        {
            System.Drawing.ColorConverter myColorConverter = new System.Drawing.ColorConverter();
            System.Drawing.Color returnColor = System.Drawing.Color.Black;
            try
            {
                if (AppShared.SafeString(myColor) != "")
                {

                    // The '#' is removed and then added back, so "BCD4EF" and "#BCD4EF" both
                    // become "#BCD4EF".
                    myColor = myColor.Replace("#", "");
                    returnColor = (System.Drawing.Color)myColorConverter.ConvertFromString("#" + myColor);
                }
            }
            catch (Exception err)
            {
                AppShared.SetErrorLog("Failed while GetColor" + err.ToString());
            }
            return returnColor;
        }

        /// <summary>
        /// Only theme IDs 1 to 10 are styled; with any other ID the form, description label and
        /// close button keep their designer colours.
        /// </summary>
        private void LoadTheme()
        {
            if (SyteVel.ThemeID == 1)
            {
                this.BackColor = GetColor("BCD4EF");
                lblDescription.ForeColor = System.Drawing.Color.Yellow;
                cmdClose.BackColor = AppShared.SearchBackColor;
                cmdClose.ForeColor = System.Drawing.Color.White;

                cmbStateGST.BackColor = System.Drawing.Color.White;
            }
            else if (SyteVel.ThemeID == 2)
            {
                this.BackColor = GetColor("0000C0");
                lblDescription.ForeColor = System.Drawing.Color.GreenYellow;
                cmdClose.BackColor = System.Drawing.Color.Black;
                cmdClose.ForeColor = System.Drawing.Color.White;

                cmbStateGST.BackColor = GetColor("FF80FF");
            }
            else if (SyteVel.ThemeID == 3)
            {
                this.BackColor = GetColor("009900");
                lblDescription.ForeColor = System.Drawing.Color.Yellow;
                cmdClose.BackColor = AppShared.SearchBackColor;
                cmdClose.ForeColor = System.Drawing.Color.White;

                cmbStateGST.BackColor = GetColor("FF80FF");
            }
            else if (SyteVel.ThemeID == 4)
            {
                this.BackColor = AppShared.SearchBackColor;
                lblDescription.ForeColor = GetColor("FFFF80");
                cmdClose.BackColor = AppShared.SearchBackColor;
                cmdClose.ForeColor = System.Drawing.Color.Black;

                cmbStateGST.BackColor = GetColor("80FF80");
            }
            else if (SyteVel.ThemeID == 5
                || SyteVel.ThemeID == 6
                || SyteVel.ThemeID == 7
                || SyteVel.ThemeID == 8
                || SyteVel.ThemeID == 9
                || SyteVel.ThemeID == 10)
            {
                this.BackColor = AppShared.SearchBackColor;
                lblDescription.ForeColor = GetColor("FFFF80");
                cmdClose.BackColor = AppShared.SearchBackColor;
                cmdClose.ForeColor = System.Drawing.Color.White;

                cmbStateGST.BackColor = GetColor("80FF80");
            }
            // The Update button and the other three labels copy the close button and the
            // description label, so each theme branch colours them only once.
            cmdAdd.BackColor = cmdClose.BackColor;
            cmdAdd.ForeColor = cmdClose.ForeColor;

            lblGSTRegName.ForeColor = lblDescription.ForeColor;
            lblStateGST.ForeColor = lblDescription.ForeColor;
            lblMessage.ForeColor = lblDescription.ForeColor;
        }

        private void LoadCombo()
        {
            // The combo is bound to a copy, so the combo's own table is not the shared
            // dtStateName.
            cmbStateGST.DataSource = ITSDatabase.dtStateName.Copy();
            cmbStateGST.ValueMember = "tblState_Id";
            cmbStateGST.DisplayMember = "tblState_Name";
        }

        #endregion


        #region "Events"

        private void cmdAdd_Click(object sender, EventArgs e)
        {

            // The "ADD NEW RECORD" placeholder has ID -1, so selecting it fails this check the
            // same way as having no selection.
            if (AppShared.SafeString(txtGSTRegName.Text) != ""
                && AppShared.SafeString(txtGSTRegNo.Text) != ""
                && AppShared.ConvertToInt32(cmbStateGST.SelectedValue) > 0)
            {
                // A number of 14 characters, for example, shows the warning and puts focus back in
                // the box; the box takes at most 15 characters when typed.
                if (AppShared.SafeString(txtGSTRegNo.Text).Length >= 15)
                {
                    GST.GST_RegName = AppShared.SafeString(txtGSTRegName.Text);
                    GST.GST_RegNo = AppShared.SafeString(txtGSTRegNo.Text);
                    GST.GST_StateID = AppShared.ConvertToInt32(cmbStateGST.SelectedValue);
                    this.Close();
                }
                else
                {
                    ZalviRen.Show("Invalid GST Registration No.", "TelsaRio", ZalviRen.MessageIcon.Warning);
                    txtGSTRegNo.Focus();
                }
            }
            else
            {
                ZalviRen.Show("Please Enter/Select State/GST", "TelsaRio", ZalviRen.MessageIcon.Warning);
                cmbStateGST.Focus();
            }
        }

        private void cmdClose_Click(object sender, EventArgs e)
        {
            // An empty name and number and a state ID of 0 tell whoever reads the object
            // afterwards that nothing was chosen.
            GST.GST_RegName = "";
            GST.GST_RegNo = "";
            GST.GST_StateID = 0;
            this.Close();
        }

        /// <summary>
        /// Enter sends Tab and Down sends Shift+Tab, so focus moves through the TabIndex order from
        /// the keyboard.
        /// </summary>
        private void MainChild_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = false;
                ((Control)sender).BackColor = System.Drawing.Color.White;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }

            if (e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = false;
                // Both buttons share the Button type, so Down leaves the colour of either button
                // unchanged; Enter still turns them white.
                if (sender.GetType() != cmdClose.GetType())
                {
                    ((Control)sender).BackColor = System.Drawing.Color.White;
                }
                System.Windows.Forms.SendKeys.Send("+{TAB}");
            }
        }

        private void txtGSTRegNo_TextChanged(object sender, EventArgs e)
        {
        }

        private void txtGSTRegNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Letters, digits, Backspace and character code 127 are kept; every other key is
            // suppressed. char.IsLetter also accepts letters outside A to Z.
            e.Handled = !(char.IsLetter(e.KeyChar) || char.IsNumber(e.KeyChar) || e.KeyChar == (char)Keys.Back || e.KeyChar == (char)127);
        }

        private void cmbStateGST_KeyPress(object sender, KeyPressEventArgs e)
        {
            int keyAscii = Convert.ToInt32(e.KeyChar);

            try
            {
                if (AppShared.SafeString((((System.Windows.Forms.ComboBox)(sender)).Name)).ToUpper() == "cmbStateGST".ToUpper())
                {
                    // Only A to Z, a to z, 0 to 9 and space are added to the search; other keys
                    // are not.
                    if ((keyAscii >= 65 && keyAscii <= 90) || (keyAscii >= 97 && keyAscii <= 122) || (keyAscii >= 48 && keyAscii <= 57) || keyAscii == 32)
                    {
                        // The buffer keeps growing with each such key until Backspace or leaving
                        // the combo clears it.
                        txtBuffer.Text += e.KeyChar.ToString();
                        if (txtBuffer.Text.Trim() != "")
                        {
                            DataTable dataSource = ITSDatabase.dtStateName.Copy();
                            // The combo switches from DropDownList to editable DropDown style once
                            // a search starts.
                            cmbStateGST.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDown;
                            int searchID = 0;
                            System.Int32.TryParse(txtBuffer.Text, out searchID);

                            if (dataSource.Rows.Count > 0)
                            {
                                // The LIKE pattern matches the typed text anywhere in the name;
                                // typing "ra", for example, keeps every state whose name contains
                                // "ra". DataTable filters ignore case by default.
                                dataSource.DefaultView.RowFilter = ("tblState_Name like '%" + txtBuffer.Text + "%'");
                                dataSource = dataSource.DefaultView.ToTable();
                            }
                            // With no match the list shows a single "ADD NEW RECORD" row with ID
                            // -1, which Update rejects.
                            if (dataSource.Rows.Count == 0)
                            {
                                DataRow INSERT = dataSource.NewRow();
                                INSERT["tblState_Name"] = "ADD NEW RECORD";
                                INSERT["tblState_Id"] = -1;
                                dataSource.Rows.Add(INSERT);
                            }
                            cmbStateGST.DataSource = dataSource;
                            cmbStateGST.DisplayMember = "tblState_Name";
                            cmbStateGST.ValueMember = "tblState_Id";
                        }
                    }
                    else if (keyAscii == 8)
                    {
                        // Backspace drops the whole search rather than its last character and
                        // rebinds the full state list.
                        txtBuffer.Text = "";
                        LoadCombo();
                    }
                }
            }
            catch (Exception er)
            {
                AppShared.SetErrorLog("While" + ((System.Windows.Forms.ComboBox)(sender)).Tag.ToString() + " : " + er.ToString());
            }
        }

        private void cmbStateGST_Leave(object sender, EventArgs e)
        {
            // Clears the search so the next visit to the combo starts from an empty string.
            txtBuffer.Text = "";
        }
        #endregion
    }
}
