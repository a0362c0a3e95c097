/*
 * Filters seat-fare rows by the state values selected in two list boxes and shows the result in a
 * styled grid. It also keeps grid cell edits numeric and reacts when the user leaves a concession
 * cell. GetSeatFareDetail filters in two passes on a copied table and calls clsgrid after each
 * pass, so the grid ends up bound to the fully filtered rows. The cell editing handlers share the
 * grid's reused editing TextBox, which is why they are detached and then attached again each time
 * editing starts.
 */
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
                // Works on a copy of dtSeatFareDetail, so the filtering never changes the form's
                // own table. The returned table is not used further, and any exception is
                // discarded.
                DataTable dtTest = GetSeatFareDetail(dgvSeatFare, dtSeatFareDetail.Copy(), lstSeatFareFrom, lstSeatFareTo, AppShared.GetLongDateString(19899), AppShared.GetLongDateString(20010));
            }
            catch
            {
            }
        }

        /// <summary>
        /// Filters dt in two passes and returns the result. The first pass filters on the list box
        /// whose SelectedIndex is not 0 (cmbfrom, or else cmbto), and the second pass filters on
        /// the other one. dt1 and dt2 are used as the column expressions for the from and to
        /// filters.
        /// </summary>
        private DataTable GetSeatFareDetail(DataGridView gridname, DataTable dt, ListBox cmbfrom, ListBox cmbto, string dt1, string dt2)
        {
            // Filtering is done on this copy, so the caller's DefaultView is never changed.
            DataTable dataTable = dt.Copy();
            string fromFilterValues = "";
            string toFilterValues = "";
            if (dataTable.Rows.Count > 0)
            {
                if (cmbfrom.SelectedIndex != 0)
                {
                    foreach (object selectedItem in cmbfrom.SelectedItems)
                    {
                        DataRowView dataRowView = selectedItem as DataRowView;
                        // Builds an unquoted comma-separated list. For example, selected items
                        // holding 27 and 29 give "27,29," before the trailing comma is trimmed.
                        fromFilterValues = fromFilterValues + dataRowView["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (fromFilterValues.EndsWith(","))
                    {
                        fromFilterValues = fromFilterValues.Remove(fromFilterValues.Length - 1);
                    }
                    
                    // With the example above, the filter becomes "<dt1> in (27,29)".
                    dataTable.DefaultView.RowFilter = dt1 + " in (" + fromFilterValues + ")";
                }
                else
                {
                    foreach (object selectedItem2 in cmbto.SelectedItems)
                    {
                        DataRowView dataRowView2 = selectedItem2 as DataRowView;
                        toFilterValues = toFilterValues + dataRowView2["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (toFilterValues.EndsWith(","))
                    {
                        toFilterValues = toFilterValues.Remove(toFilterValues.Length - 1);
                    }
                    // toFilterValues is filled here only when this branch runs. In that case the second
                    // pass uses fromFilterValues, which is still empty.
                    if (toFilterValues.Length > 0)
                        dataTable.DefaultView.RowFilter = dt2 + " in (" + toFilterValues + ")";
                }

                // ToTable turns the filtered view into a new table, so the second pass filters
                // only the rows that survived the first.
                dataTable = dataTable.DefaultView.ToTable();
            }
            // The grid is bound after the first pass with sorting allowed. It is bound again after
            // the second pass.
            clsgrid(gridname, dataTable, true);
            if (dataTable.Rows.Count > 0)
            {
                if (cmbfrom.SelectedIndex != 0)
                {
                    foreach (object selectedItem3 in cmbto.SelectedItems)
                    {
                        DataRowView dataRowView3 = selectedItem3 as DataRowView;
                        // In this branch toFilterValues is still empty from the first pass, so the
                        // list holds only the cmbto selections.
                        toFilterValues = toFilterValues + dataRowView3["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (toFilterValues.EndsWith(","))
                    {
                        toFilterValues = toFilterValues.Remove(toFilterValues.Length - 1);
                    }

                    if (toFilterValues.Length > 0)
                        dataTable.DefaultView.RowFilter = dt2 + " in (" + toFilterValues + ")";
                }
                else
                {
                    foreach (object selectedItem4 in cmbfrom.SelectedItems)
                    {
                        DataRowView dataRowView4 = selectedItem4 as DataRowView;
                        fromFilterValues = fromFilterValues + dataRowView4["agn_gstin_state_data"].ToString() + ",";
                    }

                    if (fromFilterValues.EndsWith(","))
                    {
                        fromFilterValues = fromFilterValues.Remove(fromFilterValues.Length - 1);
                    }
                    
                    dataTable.DefaultView.RowFilter = dt1 + " in (" + fromFilterValues + ")";
                }
                // The result of this second filter is what gets bound and returned.
                dataTable = dataTable.DefaultView.ToTable();
            }
            // The final binding turns column sorting off.
            clsgrid(gridname, dataTable, false);
            return dataTable;
        }

        /// <summary>
        /// Applies the colours, borders and header settings and binds dt. An empty table unbinds
        /// the grid by setting DataSource to null rather than showing empty columns. With
        /// AutoGenerateColumns off, only columns already defined on the grid are shown.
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
            // Each column present at this point is set to NotSortable.
            if (!sortable)
            {
                foreach (DataGridViewColumn item in gridname.Columns)
                {
                    item.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
        }

        private void rdoSeperate_CheckedChanged(object sender, EventArgs e)
        {
            // Sets the two radio buttons as a pair, so selecting rdoSeperate always clears
            // rdoQuota.
            rdoQuota.Checked = false;
            rdoSeperate.Checked = true;
        }

        /// <summary>
        /// The grid reuses its editing TextBox from cell to cell. The KeyPress and Leave handlers are
        /// removed first so they are never attached twice. They are then attached again only when
        /// the current cell is in one of the listed columns.
        /// </summary>
        private void dgvPAX_EditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            e.Control.KeyPress -= txtNumeric_KeyPress;
            e.Control.Leave -= txtCell_Leave;
            if (dgvSeatFare.Name == ((Control)sender).Name && dgvSeatFare.CurrentCell.ColumnIndex == colFromSeatNo.Index
                || dgvSeatFare.CurrentCell.ColumnIndex == colToSeatNo.Index
                || dgvSeatFare.CurrentCell.ColumnIndex == colFareSeatNo.Index
                || dgvSeatFare.CurrentCell.ColumnIndex == colConcession.Index
                || dgvSeatFare.CurrentCell.ColumnIndex == colFareAmount.Index)
            {
                // The cast gives null for an editing control that is not a TextBox, and then no
                // handlers are attached.
                TextBox textBox = e.Control as TextBox;
                if (textBox != null)
                {
                    textBox.KeyPress += txtNumeric_KeyPress;
                    textBox.Leave += txtCell_Leave;
                }
            }
        }

        private void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            int num = Convert.ToInt32(e.KeyChar);
            // Shift+Enter returns without setting Handled, so the key passes through unchanged.
            if (num == 13 && Control.ModifierKeys == Keys.Shift)
            {
                return;
            }
            // Backspace (8), Enter (13), period (46), the digits 0–9 (48–57) and codes 96–105 are
            // let through. Every other character is suppressed by setting Handled to true.
            if (num == 8 || num == 13 || num == 46 || (num >= 48 && num <= 57) || (num >= 96 && num <= 105))
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        private void txtCell_Leave(object sender, EventArgs e)
        {
            try
            {
                // Leaving a concession cell sets the row's fare amount and row flag cells to 1.
                // Leaving a cell in any other column changes nothing.
                if (dgvSeatFare.CurrentCell.ColumnIndex == colConcession.Index)
                {
                    dgvSeatFare.CurrentRow.Cells[colFareAmount.Index].Value = 1;
                    dgvSeatFare.CurrentRow.Cells[colRowFlag.Index].Value = 1;
                }
            }
            catch (Exception e2)
            {
                // Any failure, such as a null CurrentCell or CurrentRow, is shown to the user
                // instead of being thrown.
                var result = MessageBox.Show(e2.Message);
            }
        }
    }
}
