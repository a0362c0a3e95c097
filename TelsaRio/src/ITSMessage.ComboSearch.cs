/*
 * Handles keyboard-driven searching and layout for the ITSMessage form. Key presses on a combo box
 * whose Tag is "CIC" or "PRO_TYPE" build a search string in the Text of
 * c29813e6aa6dd9505522500c606cb3336. That string filters a copy of the matching lookup table with
 * a contains-style LIKE, and the target combo is rebound to the result; Enter clears the string
 * and rebinds the full table. The drop-down handler attached during filtering lifts the form when
 * the list would run past the screen's working area. Other helpers move focus with arrow keys,
 * pick a default cancel-by option, size the form to its visible panels and dispose the component
 * container.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSMessage : Form
    {
        /// <summary>
        /// Both Tag branches share one buffer, c29813e6aa6dd9505522500c606cb3336.Text, so
        /// characters typed in one search combo carry into the other until Enter clears it.
        /// Exceptions are logged, not rethrown.
        /// </summary>
        private void SearchCombo_KeyPress(object sender, KeyPressEventArgs e)
        {
            Int32 keyValue = Convert.ToInt32(e.KeyChar);

            try
            {
                // Tag is upper-cased on both sides, so "cic" or "Cic" also match.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "CIC".ToUpper())
                {
                    switch (keyValue)
                    {
                        // Only ASCII digits, letters and Backspace (char code 8, equal to
                        // Keys.Back) change the buffer; any other character matches no case and
                        // leaves the list as it was.
                        case Int32 ci when (ci >= (Int32)'0' && ci <= (Int32)'9') || (ci >= (Int32)'a' && ci <= (Int32)'z') || (ci >= (Int32)'A' && ci <= (Int32)'Z') || ci == (Int32)Keys.Back:
                            // On an empty buffer Backspace leaves it empty instead of calling
                            // Substring with a negative length.
                            if (ci == (Int32)Keys.Back)
                                c29813e6aa6dd9505522500c606cb3336.Text = c29813e6aa6dd9505522500c606cb3336.Text.Length > 0 ? c29813e6aa6dd9505522500c606cb3336.Text.Substring(0, c29813e6aa6dd9505522500c606cb3336.Text.Length - 1) : "";
                            else
                                c29813e6aa6dd9505522500c606cb3336.Text += e.KeyChar.ToString();
                            // A buffer that is blank after trimming, such as after backspacing the
                            // last character, skips rebinding, so the combo keeps its previous
                            // list.
                            if (c29813e6aa6dd9505522500c606cb3336.Text.Trim() != string.Empty)
                            {
                                // Filtering works on a copy so dtBranches and its DefaultView stay
                                // unfiltered for the Enter case.
                                DataTable filtered = dtBranches.Copy();

                                ce6e5e73dbd16bc37bcdde11be35d5bf4.DropDownStyle = ComboBoxStyle.DropDown;
                                ce6e5e73dbd16bc37bcdde11be35d5bf4.DropDown += new EventHandler(SearchCombo_DropDown);

                                if (filtered.Rows.Count > 0)
                                {
                                    // Single quotes are doubled to escape them in the filter
                                    // expression; a buffer of "ab" gives BOOKING_CODE like '%ab%',
                                    // matching any code that contains ab.
                                    filtered.DefaultView.RowFilter = "BOOKING_CODE" + " like " + "'%" + c29813e6aa6dd9505522500c606cb3336.Text.Replace("'", "''") + "%'";
                                    // ToTable builds a new table holding only the rows that pass
                                    // the filter.
                                    filtered = filtered.DefaultView.ToTable();
                                }

                                // When nothing matches, one placeholder row with BRANCH_ID 0 is
                                // added so the list still shows an entry.
                                if (filtered.Rows.Count == 0)
                                {
                                    DataRow row = filtered.NewRow();

                                    row["BOOKING_CODE"] = "不清楚資料";
                                    row["BRANCH_ID"] = 0;

                                    filtered.Rows.Add(row);
                                }

                                ce6e5e73dbd16bc37bcdde11be35d5bf4.DataSource = filtered;
                                ce6e5e73dbd16bc37bcdde11be35d5bf4.DisplayMember = "BOOKING_CODE";
                                ce6e5e73dbd16bc37bcdde11be35d5bf4.ValueMember = "BRANCH_ID";
                            }
                            break;
                        // Enter (char code 13) resets the search: the buffer is cleared and the
                        // unfiltered dtBranches is bound with a five-item drop-down limit.
                        case Int32 ci when (ci == (Int32)Keys.Enter):
                            c29813e6aa6dd9505522500c606cb3336.Text = "";
                            ce6e5e73dbd16bc37bcdde11be35d5bf4.DataSource = dtBranches;
                            ce6e5e73dbd16bc37bcdde11be35d5bf4.MaxDropDownItems = 5;
                            ce6e5e73dbd16bc37bcdde11be35d5bf4.DisplayMember = "BOOKING_CODE";
                            ce6e5e73dbd16bc37bcdde11be35d5bf4.ValueMember = "BRANCH_ID";

                            // DoEvents before each F4 lets pending messages run before the next
                            // key is queued; F4 toggles a focused combo box's drop-down, so the
                            // two presses are delivered in sequence.
                            Application.DoEvents();
                            System.Windows.Forms.SendKeys.Send("{F4}");
                            Application.DoEvents();
                            System.Windows.Forms.SendKeys.Send("{F4}");
                            break;
                    }
                }

                // Same key rules as the CIC branch, but without its blank-buffer check, so
                // backspacing to empty rebinds a filtered copy instead of keeping the previous
                // list.
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == "PRO_TYPE".ToUpper())
                {
                    switch (keyValue)
                    {
                        case Int32 ci when (ci >= (Int32)'0' && ci <= (Int32)'9') || (ci >= (Int32)'a' && ci <= (Int32)'z') || (ci >= (Int32)'A' && ci <= (Int32)'Z') || ci == (Int32)Keys.Back:
                            if (ci == (Int32)Keys.Back)
                                c29813e6aa6dd9505522500c606cb3336.Text = c29813e6aa6dd9505522500c606cb3336.Text.Length > 0 ? c29813e6aa6dd9505522500c606cb3336.Text.Substring(0, c29813e6aa6dd9505522500c606cb3336.Text.Length - 1) : "";
                            else
                                c29813e6aa6dd9505522500c606cb3336.Text += e.KeyChar.ToString();

                            // The copy leaves c92823fa9c65560818936cd6b523e32ac unfiltered, since
                            // the Enter case binds it directly.
                            DataTable filteredTypes = c92823fa9c65560818936cd6b523e32ac.Copy();

                            cf934429da2a24664f5d9e32fb41f05e8.DropDownStyle = ComboBoxStyle.DropDown;
                            cf934429da2a24664f5d9e32fb41f05e8.DropDown += new EventHandler(SearchCombo_DropDown);
                            if (filteredTypes.Rows.Count > 0)
                            {
                                filteredTypes.DefaultView.RowFilter = "USER_NAME" + " like " + "'%" + c29813e6aa6dd9505522500c606cb3336.Text.Replace("'", "''") + "%'";
                                filteredTypes = filteredTypes.DefaultView.ToTable();
                            }
                            // Placeholder row with USER_ID 0 when no USER_NAME contains the
                            // buffer.
                            if (filteredTypes.Rows.Count == 0)
                            {
                                DataRow row = filteredTypes.NewRow();

                                row["USER_NAME"] = "不清楚資料";
                                row["USER_ID"] = 0;

                                filteredTypes.Rows.Add(row);
                            }
                            cf934429da2a24664f5d9e32fb41f05e8.DataSource = filteredTypes;
                            cf934429da2a24664f5d9e32fb41f05e8.DisplayMember = "USER_NAME";
                            cf934429da2a24664f5d9e32fb41f05e8.ValueMember = "USER_ID";
                            break;
                        case Int32 ci when (ci == (Int32)Keys.Enter):
                            c29813e6aa6dd9505522500c606cb3336.Text = "";
                            cf934429da2a24664f5d9e32fb41f05e8.DataSource = c92823fa9c65560818936cd6b523e32ac;
                            cf934429da2a24664f5d9e32fb41f05e8.MaxDropDownItems = 5;
                            cf934429da2a24664f5d9e32fb41f05e8.DisplayMember = "USER_NAME";
                            cf934429da2a24664f5d9e32fb41f05e8.ValueMember = "USER_ID";

                            Application.DoEvents();
                            System.Windows.Forms.SendKeys.Send("{F4}");
                            Application.DoEvents();
                            System.Windows.Forms.SendKeys.Send("{F4}");
                            break;
                    }
                }
            }
            catch (Exception ex)
            {
                // Logged under the label SetComboTextForSearch together with the combo's Tag and
                // the full exception text.
                AppShared.SetErrorLog("SetComboTextForSearch: " + (sender as ComboBox).Tag.ToString() + " : " + ex.ToString());
            }
        }

        private void SearchCombo_DropDown(object sender, EventArgs e)
        {
            ComboBox comboBox = (ComboBox)sender;

            int dropDownHeight = comboBox.DropDownHeight;
            // Space below runs from the combo's bottom edge, in screen coordinates, to the bottom
            // of the working area of the screen that holds it, which excludes the taskbar.
            int spaceBelow = Screen.FromControl(comboBox).WorkingArea.Bottom -
                                                    comboBox.PointToScreen(new Point(0, comboBox.Height)).Y;

            // Example: a DropDownHeight of 106 with 80 pixels below gives an overflow of 26, so
            // the form's Top moves up 26 pixels; if the list fits, nothing moves.
            if (dropDownHeight > spaceBelow)
            {
                int overflow = dropDownHeight - spaceBelow;

                this.Top = this.Top - overflow;
            }
        }

        /// <summary>
        /// Up moves focus to the previous tab-stop control and Down to the next, including nested
        /// controls and wrapping at either end; other keys are left alone.
        /// </summary>
        private void ArrowKeys_KeyDown(object sender, KeyEventArgs e)
        {
            Control control = sender as Control;

            if (e.KeyCode == Keys.Up)
            {
                this.SelectNextControl(control,
                                                                      false, true, true, true);
                return;
            }

            if (e.KeyCode == Keys.Down)
            {
                this.SelectNextControl(control,
                         true, true, true, true);
                return;
            }
        }

        private void SelectDefaultCancelByOption()
        {
            // A result of 0 selects rdoMyAccount, 1 selects c1cc03be6626a0a7fc56b83d94b9b7b8a, and
            // any other value selects c888a957ae38768ecd41724ef063a7c0a; only that last case shows
            // c1e2b6a0d20c70d36fceb0e066c49ed85.
            int option = AppShared.ConvertToInt32(SyteVel.CDH_CancelByOptionSetDefault);

            switch (option)
            {
                case 0:
                    rdoMyAccount.Checked = true;
                    c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = false;
                    break;
                case 1:
                    c1cc03be6626a0a7fc56b83d94b9b7b8a.Checked = true;
                    c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = false;
                    break;
                default:
                    c888a957ae38768ecd41724ef063a7c0a.Checked = true;
                    c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = true;
                    break;
            }
        }

        private void SetHeightForVisiblePanels()
        {
            // The first matching branch wins, so order matters: with only panRefund visible the
            // form is 175 high, with no panel visible 305, and with
            // c1e2b6a0d20c70d36fceb0e066c49ed85 and panRefundBy visible but not panRefund it is
            // 270.
            if (c1e2b6a0d20c70d36fceb0e066c49ed85.Visible && panRefundBy.Visible && panRefund.Visible)
                this.Height = 240;
            else if (c1e2b6a0d20c70d36fceb0e066c49ed85.Visible && panRefundBy.Visible)
                this.Height = 270;
            else if (c1e2b6a0d20c70d36fceb0e066c49ed85.Visible && panRefund.Visible)
                this.Height = 240;
            else if (c1e2b6a0d20c70d36fceb0e066c49ed85.Visible)
                this.Height = 240;
            else if (panRefundBy.Visible && panRefund.Visible)
                this.Height = 240;
            else if (panRefund.Visible)
                this.Height = 175;
            else if (panRefundBy.Visible)
                this.Height = 270;
            else
                this.Height = 305;

            // Docking to the bottom at full form width keeps c1e2b6a0d20c70d36fceb0e066c49ed85
            // along the lower edge after the height change.
            if (c1e2b6a0d20c70d36fceb0e066c49ed85.Visible)
            {
                c1e2b6a0d20c70d36fceb0e066c49ed85.Width = this.Width;
                c1e2b6a0d20c70d36fceb0e066c49ed85.Dock = DockStyle.Bottom;
            }
        }

        /// <summary>
        /// 清除任何使用中的資源。
        /// </summary>
        /// <param name="disposing">如果應該處置 Managed 資源則為 true，否則為 false。</param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only when disposing is true, meaning an explicit
            // Dispose call rather than finalization; the base form then releases its own
            // resources.
            if (disposing && (componentContainer != null))
            {
                componentContainer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
