/*
 * Builds and styles a drop-down grid of pick-up towns for the booking form's pick-up point combo
 * box, then copies the chosen row's ID back into that combo box. When the combo selection changes,
 * the handler binds `dtPickUpDrop` to the grid and hides empty name columns and ID columns. It
 * then sizes the visible columns by which name languages have data and applies colours from the
 * current theme. The grid's Enter key handler writes the row's `PickUpPointID` into
 * `cmbPickUpPoint`. The cell mouse-enter handler shows the hovered row's code and names in three
 * labels.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Security.Cryptography;
using System.Management; 
using System.Media;
using CrystalDecisions.CrystalReports.Engine;
using Newtonsoft.Json;
using System.Collections.Concurrent;
using System.ComponentModel.Design;
using System.Net.Sockets;
using System.Security.Policy;
using Newtonsoft.Json.Linq;



namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region "Events"

        private void cmbPickUpPoint_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The panel's colour and position are fixed here. Its width and height are copied
                // from `cmbPickUpPoint` so the overlay lines up with the combo box.
                c5b9ce296512ae37c249b13a476f79bc3.BackColor = Color.Black;
                c5b9ce296512ae37c249b13a476f79bc3.Location = new Point(144, 52);

                //Width

                c5b9ce296512ae37c249b13a476f79bc3.Width = cmbPickUpPoint.Width;
                c90d4c4a9508b5db2672329f5c0bedfc6.Width = cmbPickUpPoint.Width;

                c3424efe74188d615a5b9f579cd4adeb4.Width = cmbPickUpPoint.Width;
                cdc7e25efcefc4e11f566961356c3887e.Width = cmbPickUpPoint.Width;
                ccde8703955bc3f625f5166e3e3ba8243.Width = cmbPickUpPoint.Width;
                c0b1e1b44b5d0f143cc3750164ef9ee5f.Width = cmbPickUpPoint.Width;

                // These three controls later receive the hovered row's text in
                // `dgvTownShip_CellMouseEnter`, so they get a white background here.
                cdc7e25efcefc4e11f566961356c3887e.BackColor = Color.White;
                ccde8703955bc3f625f5166e3e3ba8243.BackColor = Color.White;
                c0b1e1b44b5d0f143cc3750164ef9ee5f.BackColor = Color.White;

                //Height
                c5b9ce296512ae37c249b13a476f79bc3.Height = cmbPickUpPoint.Height;
                // This height is replaced by the fixed heights set near the end of the handler, so
                // those later values are the ones that stay.
                c90d4c4a9508b5db2672329f5c0bedfc6.Height = c5b9ce296512ae37c249b13a476f79bc3.Height + 79;
                // Several backgrounds and the grid header colour below are taken from this one
                // control, so changing its colour re-themes all of them together.
                c3424efe74188d615a5b9f579cd4adeb4.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;

                ccc53e8c2a600ad625615f631acc473ef.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
                ccc53e8c2a600ad625615f631acc473ef.ForeColor = Color.LightGreen;

                c5b9ce296512ae37c249b13a476f79bc3.Visible = false;

                //Booking Grid View

                c90d4c4a9508b5db2672329f5c0bedfc6.DataSource = dtPickUpDrop;

                // `TownCode`, `TownNameMM` and `TownNameEN` are used without a `Contains` check,
                // so `dtPickUpDrop` must have all three columns. A missing one makes the indexer
                // give null, and the catch logs the error and skips the rest of the styling.
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Width = 280;
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameMM"].Width = 120;
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameEN"].Width = 160;

                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].HeaderText = "Town Code";
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameMM"].HeaderText = "Town Name MM";
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameEN"].HeaderText = "Town Name EN";

                c90d4c4a9508b5db2672329f5c0bedfc6.RowHeadersVisible = false;

                // Each scan stops at the first row with a non-empty name, so a column counts as
                // empty only if every row is blank. On an empty table both flags stay true, and
                // only `TownCode` is shown.
                Boolean IsTownNameMMEmpty = true;
                int i;
                for (i = 0; i <= dtPickUpDrop.Rows.Count - 1; i++)
                {
                    if (AppShared.SafeString(dtPickUpDrop.Rows[i]["TownNameMM"]) != "")
                    {
                        IsTownNameMMEmpty = false;
                        break;
                    }
                }
                Boolean IsTownNameEMEmpty = true;
                for (i = 0; i <= dtPickUpDrop.Rows.Count - 1; i++)
                {
                    if (AppShared.SafeString(dtPickUpDrop.Rows[i]["TownNameEN"]) != "")
                    {
                        IsTownNameEMEmpty = false;
                        break;
                    }
                }
                // The ID columns below are hidden rather than removed because their values are
                // still needed. The Enter handler reads `PickUpPointID` from the grid row.
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Visible = true;
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameMM"].Visible = !(IsTownNameMMEmpty);
                c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameEN"].Visible = !(IsTownNameEMEmpty);

                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("IDColumn"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["IDColumn"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("TownID"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownID"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("TownDesc"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownDesc"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("AutoID"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["AutoID"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("RegionID"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["RegionID"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("TownShipID"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownShipID"].Visible = false;
                }
                if (c90d4c4a9508b5db2672329f5c0bedfc6.Columns.Contains("PickUpPointID"))
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["PickUpPointID"].Visible = false;
                }

                // The widths set above are overridden here by case. For example, if only the MM
                // column has names, `TownCode` gets 200, `TownNameMM` gets 160 and `TownNameEN`
                // stays hidden. If both name columns have data, all three get 100 each.
                if (IsTownNameMMEmpty && IsTownNameEMEmpty)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Width = 280;
                }

                else if (!IsTownNameMMEmpty && IsTownNameEMEmpty)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Width = 200;
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameMM"].Width = 160;
                }

                else if (IsTownNameMMEmpty && !IsTownNameEMEmpty)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Width = 200;
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameEN"].Width = 160;
                }

                else
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownCode"].Width = 100;
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameMM"].Width = 100;
                    c90d4c4a9508b5db2672329f5c0bedfc6.Columns["TownNameEN"].Width = 100;
                }

                // This is set after the binding, so the columns that the binding already generated
                // stay in place.
                c90d4c4a9508b5db2672329f5c0bedfc6.AutoGenerateColumns = false;
                c90d4c4a9508b5db2672329f5c0bedfc6.ReadOnly = true;
                c90d4c4a9508b5db2672329f5c0bedfc6.AllowUserToAddRows = false;
                c90d4c4a9508b5db2672329f5c0bedfc6.AllowUserToDeleteRows = false;
                c90d4c4a9508b5db2672329f5c0bedfc6.AllowUserToOrderColumns = false;
                c90d4c4a9508b5db2672329f5c0bedfc6.AllowUserToResizeColumns = false;
                c90d4c4a9508b5db2672329f5c0bedfc6.AllowUserToResizeRows = false;

                c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.Font = new Font("Rockwell", (float)9.75, FontStyle.Bold);
                c90d4c4a9508b5db2672329f5c0bedfc6.ColumnHeadersDefaultCellStyle.Font = new Font("Rockwell", (float)9.75, FontStyle.Bold);

                c90d4c4a9508b5db2672329f5c0bedfc6.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                c90d4c4a9508b5db2672329f5c0bedfc6.ColumnHeadersDefaultCellStyle.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
                c90d4c4a9508b5db2672329f5c0bedfc6.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;

                // Themes 0 and 1 take the selection colour from another control. Every other theme
                // ID uses WhiteSmoke.
                if (SyteVel.ThemeID == 0 || SyteVel.ThemeID == 1)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.SelectionBackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.SelectionForeColor = Color.Black;
                }
                else
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.SelectionBackColor = Color.WhiteSmoke;
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.SelectionForeColor = Color.Black;
                }

                c90d4c4a9508b5db2672329f5c0bedfc6.BackgroundColor = this.BackColor;
                c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.BackColor = this.BackColor;

                // Only themes 2, 3 and 13 set a cell text colour. Any other theme keeps whatever
                // foreground the grid already had.
                if (SyteVel.ThemeID == 2)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.ForeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == 3)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                }
                else if (SyteVel.ThemeID == 13)
                {
                    c90d4c4a9508b5db2672329f5c0bedfc6.DefaultCellStyle.ForeColor = Color.Black;
                }

                // These fixed sizes are the final ones and replace the heights derived from the
                // combo box earlier.
                c5b9ce296512ae37c249b13a476f79bc3.Height = 22;
                c90d4c4a9508b5db2672329f5c0bedfc6.Height = 100;

                // The grid takes focus so the user can move through rows with the keyboard and
                // press Enter to pick one.
                c5b9ce296512ae37c249b13a476f79bc3.BringToFront();
                c90d4c4a9508b5db2672329f5c0bedfc6.Focus();
              
            }

            catch (Exception ex)
            {
                // Any failure in the steps above, such as a missing column, ends up here. Only a
                // log entry is written, so the grid may be left partly styled.
                AppShared.SetErrorLog("ITS.Booking::cmbPickUpPoint_SelectedIndexChanged(::) " + ex.ToString());
            }
        }
      


        #endregion "Events"
        #region "TownListGridViewEvents"

        /// <summary>
        /// The cursor is set on the form itself, so it stays a hand until `MouseLeave` puts back
        /// the default.
        /// </summary>
        private void button2_MouseMove(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void button2_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void button2_MouseUp(object sender, MouseEventArgs e)
        {
        }

       
        private void button2_MouseDown(object sender, MouseEventArgs e)
        {
        }


        /// <summary>
        /// Enter is the only key handled, and every other key keeps the grid's default behaviour.
        /// </summary>
        private void dgv_PickUpPoint_KeyDown(object sender, KeyEventArgs e)
        {
            try
            {
                if ((int)e.KeyCode == (int)Keys.Enter) //13
                {
                    SendKeys.Send("{TAB}"); //if every user choose from pickuppoint dgv then it will select pickUpPoint combobox
                    // The row's hidden `PickUpPointID` becomes the combo box's `SelectedValue`, so
                    // it must match the combo box's value member. If there is no current row,
                    // `CurrentRow` is null, and the catch logs the exception before the panel is
                    // hidden.
                    cmbPickUpPoint.SelectedValue = c90d4c4a9508b5db2672329f5c0bedfc6.Rows[c90d4c4a9508b5db2672329f5c0bedfc6.CurrentRow.Index].Cells["PickUpPointID"].Value;
                    // The panel is hidden and focus goes back to `cmbPickUpPoint`, which closes
                    // the pick-up point choice.
                    c5b9ce296512ae37c249b13a476f79bc3.Visible = false;
                    cmbPickUpPoint.Focus();
                }

            }

            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITS.TownShipGridData::dgvTownShip_KeyDown(::) " + ex.ToString());
            }
        }

        private void dgvTownShip_CellMouseEnter(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // Each hover writes the code and both names of the row under the pointer to the
                // three labels. Missing values show as whatever `SafeString` returns. A header
                // cell has `RowIndex` -1, and `Rows[-1]` throws, which the catch below logs.
                cdc7e25efcefc4e11f566961356c3887e.Text = "Selected Cell => " + AppShared.SafeString(c90d4c4a9508b5db2672329f5c0bedfc6.Rows[e.RowIndex].Cells["TownCode"].Value);
                ccde8703955bc3f625f5166e3e3ba8243.Text = "Pick-Up Point Name MM => " + AppShared.SafeString(c90d4c4a9508b5db2672329f5c0bedfc6.Rows[e.RowIndex].Cells["TownNameMM"].Value);
                c0b1e1b44b5d0f143cc3750164ef9ee5f.Text = "Pick-Up Point Name EN => " + AppShared.SafeString(c90d4c4a9508b5db2672329f5c0bedfc6.Rows[e.RowIndex].Cells["TownNameEN"].Value);
            }

            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITS.Booking::dgvTownShip_CellMouseEnter(::) " + ex.ToString());
            }
        }

       
        #endregion 
    }
}
