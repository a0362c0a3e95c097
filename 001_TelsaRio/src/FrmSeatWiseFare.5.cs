using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {
        private void SearchServiceDetail(object sender, EventArgs e)
        {
            try
            {
                DataTable dtTest = GetSeatFareDetail(cd55e5cd336500217e68405b6816fc302, c1fa800b3cbd737e892044949dde9f24d.Copy(), c00aa158630a780946feb2e48691984a9, c835528f83fd63c02866676342540595e, AppShared.GetLongDateString(19899), AppShared.GetLongDateString(20010));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Filters in two passes. The first pass uses the "from" list unless its first entry is
        /// selected, in which case it uses the "to" list. The second pass applies whichever list
        /// the first pass did not use. Returns the table left after both passes.
        /// </summary>
        private DataTable GetSeatFareDetail(DataGridView gridname, DataTable dt, ListBox cmbfrom, ListBox cmbto, string dt1, string dt2)
        {
            // The filtering works on a copy, so the caller's table and its DefaultView filter stay
            // untouched.
            DataTable dataTable = dt.Copy();
            string text = "";
            string text2 = "";
            if (dataTable.Rows.Count > 0)
            {
                if (cmbfrom.SelectedIndex != 0)
                {
                    foreach (object selectedItem in cmbfrom.SelectedItems)
                    {
                        DataRowView dataRowView = selectedItem as DataRowView;
                        text = text + dataRowView["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (text.EndsWith(","))
                    {
                        text = text.Remove(text.Length - 1);
                    }
                    
                    // Builds a DataView filter such as "col in (27,29)". The state values go in
                    // exactly as they are in the list, without quotes, so they must be valid
                    // literals for the filter column.
                    dataTable.DefaultView.RowFilter = dt1 + " in (" + text + ")";
                }
                else
                {
                    foreach (object selectedItem2 in cmbto.SelectedItems)
                    {
                        DataRowView dataRowView2 = selectedItem2 as DataRowView;
                        text2 = text2 + dataRowView2["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (text2.EndsWith(","))
                    {
                        text2 = text2.Remove(text2.Length - 1);
                    }
                    // text2 is filled here only when this branch runs. In that case the second
                    // pass uses text, which is still empty.
                    if (text2.Length > 0)
                        dataTable.DefaultView.RowFilter = dt2 + " in (" + text2 + ")";
                }

                // Filtered rows are copied into a new table, so the second pass filters this
                // reduced set rather than the full copy.
                dataTable = dataTable.DefaultView.ToTable();
            }
            // The first binding keeps the columns sortable. The call at the end rebinds the final
            // result with sorting turned off.
            clsgrid(gridname, dataTable, true);
            if (dataTable.Rows.Count > 0)
            {
                if (cmbfrom.SelectedIndex != 0)
                {
                    foreach (object selectedItem3 in cmbto.SelectedItems)
                    {
                        DataRowView dataRowView3 = selectedItem3 as DataRowView;
                        text2 = text2 + dataRowView3["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (text2.EndsWith(","))
                    {
                        text2 = text2.Remove(text2.Length - 1);
                    }

                    if (text2.Length > 0)
                        dataTable.DefaultView.RowFilter = dt2 + " in (" + text2 + ")";
                }
                else
                {
                    foreach (object selectedItem4 in cmbfrom.SelectedItems)
                    {
                        DataRowView dataRowView4 = selectedItem4 as DataRowView;
                        text = text + dataRowView4["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (text.EndsWith(","))
                    {
                        text = text.Remove(text.Length - 1);
                    }
                    
                    dataTable.DefaultView.RowFilter = dt1 + " in (" + text + ")";
                }
                dataTable = dataTable.DefaultView.ToTable();
            }
            // This is the final binding, so the grid's columns always end up not sortable.
            clsgrid(gridname, dataTable, false);
            return dataTable;
        }

        /// <summary>
        /// Applies the shared colours to the grid and binds it. A table with no rows clears the
        /// DataSource instead of binding an empty table.
        /// </summary>
        private void clsgrid(DataGridView gridname, DataTable dt, bool sortable)
        {
            gridname.AutoGenerateColumns = false;
            gridname.BorderStyle = BorderStyle.FixedSingle;
            gridname.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            gridname.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
            gridname.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            gridname.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
            gridname.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
            gridname.BackgroundColor = gridname.RowsDefaultCellStyle.BackColor;
            // The selection colours match the normal row colours, so a selected row looks no
            // different from the others.
            gridname.DefaultCellStyle.SelectionBackColor = gridname.BackgroundColor;
            gridname.DefaultCellStyle.SelectionForeColor = gridname.RowsDefaultCellStyle.ForeColor;
            gridname.RowHeadersVisible = false;
            gridname.AllowUserToAddRows = false;
            if (dt.Rows.Count > 0)
            {
                gridname.DataSource = dt;
            }
            else
            {
                gridname.DataSource = null;
            }
            if (!sortable)
            {
                foreach (DataGridViewColumn item in gridname.Columns)
                {
                    item.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        /// <summary>
        /// Selecting this option always unchecks the first box and checks the second.
        /// </summary>
        private void rdoSeperate_CheckedChanged(object sender, EventArgs e)
        {
            c4a481c4c29eb202f0d9711e47cda3750.Checked = false;
            ce2b4a3b7144cc7a49f7881f87aca5cd4.Checked = true;
        }

        /// <summary>
        /// The grid reuses its editing TextBox from cell to cell. The KeyPress handler is removed
        /// first so it is never attached twice. It is then attached again only when the current
        /// cell is in one of the listed columns.
        /// </summary>
        private void dgvPAX_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= txtNumeric_KeyPress;
            if (cd55e5cd336500217e68405b6816fc302.Name == ((Control)sender).Name && cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == cd41abf02145b6e77bca77a08aa540f69.Index
                || cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == c4fb95afa3b635bb8149183ea4a759960.Index
                || cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == c5487e5983de836e54f490aa22a7e4714.Index
                || cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == c28cddea8f0d38c67016eb30d1a28b41a.Index
                || cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == cdd4b65c37a53304f58969950576d4ae2.Index)
            {
                TextBox textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.KeyPress += txtNumeric_KeyPress;
                    textBox.Leave += txtCell_Leave;
                }
            }
        }

        /// <summary>
        /// Allows only the listed character codes: 8 for backspace, 13 for Enter, 46 for '.', 48–57
        /// for '0'–'9', and 96–105. Every other key press is swallowed.
        /// </summary>
        private void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num = Convert.ToInt32(e.KeyChar);
            // Shift+Enter returns before Handled is set, so the key keeps its default, not
            // handled, state.
            if (num == 13 && Control.ModifierKeys == Keys.Shift)
            {
                return;
            }
            if (num == 8 || num == 13 || num == 46 || (num >= 48 && num <= 57) || (num >= 96 && num <= 105))
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Leaving a cell in that one column sets two other cells in the same row to 1. Any error
        /// is shown in a message box rather than thrown.
        /// </summary>
        private void txtCell_Leave(object sender, EventArgs e)
        {
            try
            {
                if (cd55e5cd336500217e68405b6816fc302.CurrentCell.ColumnIndex == c28cddea8f0d38c67016eb30d1a28b41a.Index)
                {
                    cd55e5cd336500217e68405b6816fc302.CurrentRow.Cells[cdd4b65c37a53304f58969950576d4ae2.Index].Value = 1;
                    cd55e5cd336500217e68405b6816fc302.CurrentRow.Cells[c126a86b93366450969cc6a58652ba932.Index].Value = 1;
                }
            }
            catch (Exception e2)
            {
                var result = MessageBox.Show(e2.Message);
            }
        }
    }
}
