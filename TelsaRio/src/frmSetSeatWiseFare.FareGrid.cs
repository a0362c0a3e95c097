/*
 * Filters a fare table by the boarding and dropping points picked in two list boxes, binds the
 * result to a styled grid, and restricts and reacts to keyboard input while grid cells are edited.
 * FilterDataGridView works on a copy of the table and applies one point filter, binds, then
 * applies the other and binds again, using BindGrid both times. While a fare cell is being edited,
 * dgvFareManagement_EditingControlShowing attaches ValidFare to the editing text box to filter
 * keystrokes and Update_Seat to react when the box loses focus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : System.Windows.Forms.Form
    {
        private System.Data.DataTable FilterDataGridView(
            System.Windows.Forms.DataGridView dataGridView,
            System.Data.DataTable dtCurrent,
            System.Windows.Forms.ListBox listBoxBoardingPoints,
            System.Windows.Forms.ListBox listBoxDropingPoints,
            string columnTrashArrangedBy,
            string columnTrashChartNumber)
        {
            // Filtering works on a copy, so RowFilter and ToTable never change dtCurrent; the copy
            // is also what gets returned.
            System.Data.DataTable dataSource = dtCurrent.Copy();
            try
            {
                string boardingPointValues = "";
                string droppingPointValues = "";
                if (dataSource.Rows.Count > 0)
                {
                    // A SelectedIndex of 0 in the boarding list switches the order: dropping
                    // points are filtered first and boarding points second.
                    if (listBoxBoardingPoints.SelectedIndex != 0)
                    {
                        foreach (object selectedItem in listBoxBoardingPoints.SelectedItems)
                        {
                            System.Data.DataRowView dataRowView = selectedItem as System.Data.DataRowView;
                            // Names go into the RowFilter IN list as quoted literals, with any
                            // single quote doubled.
                            boardingPointValues = boardingPointValues + "'" + dataRowView["ItsMaster_Name"].ToString().Replace("'", "''") + "',";
                        }
                        if (boardingPointValues.EndsWith(","))
                        {
                            // Trims the trailing comma, so names "A" and "Bay's End" become
                            // 'A','Bay''s End' and the filter reads col IN ('A','Bay''s End').
                            boardingPointValues = boardingPointValues.Remove(boardingPointValues.Length - 1);
                        }
                        dataSource.DefaultView.RowFilter = string.Concat(columnTrashArrangedBy + " IN (", boardingPointValues, ")");
                    }
                    else
                    {
                        foreach (object selectedItem2 in listBoxDropingPoints.SelectedItems)
                        {
                            System.Data.DataRowView dataRowView2 = selectedItem2 as System.Data.DataRowView;
                            droppingPointValues = droppingPointValues + "'" + dataRowView2["ItsMaster_Name"].ToString().Replace("'", "''") + "',";
                        }
                        if (droppingPointValues.EndsWith(","))
                        {
                            droppingPointValues = droppingPointValues.Remove(droppingPointValues.Length - 1);
                        }
                        dataSource.DefaultView.RowFilter = string.Concat(columnTrashChartNumber, " IN (", droppingPointValues, ")");
                    }
                    // ToTable materialises only the rows passing the filter, so the second pass
                    // below filters rows that have already been narrowed.
                    dataSource = dataSource.DefaultView.ToTable();
                }
                // Binds after the first filter as well as after the second. An empty table here
                // skips the second pass and leaves the grid unbound.
                this.BindGrid(dataGridView, dataSource, false);
                if (dataSource.Rows.Count > 0)
                {
                    if (listBoxBoardingPoints.SelectedIndex != 0)
                    {
                        // droppingPointValues is still empty here, because the first pass built only boardingPointValues. The
                        // same holds for boardingPointValues in the else branch, so each list is built only once.
                        foreach (object selectedItem3 in listBoxDropingPoints.SelectedItems)
                        {
                            System.Data.DataRowView dataRowView3 = selectedItem3 as System.Data.DataRowView;
                            droppingPointValues = droppingPointValues + "'" + dataRowView3["ItsMaster_Name"].ToString().Replace("'", "''") + "',";
                        }
                        if (droppingPointValues.EndsWith(","))
                        {
                            droppingPointValues = droppingPointValues.Remove(droppingPointValues.Length - 1);
                        }
                        dataSource.DefaultView.RowFilter = string.Concat(columnTrashChartNumber, " IN (", droppingPointValues, ")");
                    }
                    else
                    {
                        foreach (object selectedItem4 in listBoxBoardingPoints.SelectedItems)
                        {
                            System.Data.DataRowView dataRowView4 = selectedItem4 as System.Data.DataRowView;
                            boardingPointValues = boardingPointValues + "'" + dataRowView4["ItsMaster_Name"].ToString().Replace("'", "''") + "',";
                        }
                        if (boardingPointValues.EndsWith(","))
                        {
                            boardingPointValues = boardingPointValues.Remove(boardingPointValues.Length - 1);
                        }
                        dataSource.DefaultView.RowFilter = string.Concat(columnTrashArrangedBy, " IN (", boardingPointValues, ")");
                    }
                    // Both point filters are now combined in dataSource, the table this method
                    // returns.
                    dataSource = dataSource.DefaultView.ToTable();
                }
                this.BindGrid(dataGridView, dataSource, false);
            }
            catch (System.Exception e)
            {
                // On any error the message is shown and the table is returned as it stood before
                // the failing step, without rethrowing.
                ZalviRen.Show(e.Message, "BusTicketManagement2", ZalviRen.MessageIcon.Error);
            }
            return dataSource;
        }

        /// <summary>
        /// Applies the shared colour scheme, binds the table, and sets column sort mode unless
        /// IsExport is true.
        /// </summary>
        private void BindGrid(
            System.Windows.Forms.DataGridView dataGridView,
            System.Data.DataTable dataSource,
            bool IsExport)
        {
            // AutoGenerateColumns is off, so only columns already defined on the grid show data
            // from the table.
            dataGridView.AutoGenerateColumns = false;
            dataGridView.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            dataGridView.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = AppShared.PanelFromBackColor;
            dataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridView.RowsDefaultCellStyle.BackColor = AppShared.PanelFromBackColor;
            dataGridView.RowsDefaultCellStyle.ForeColor = AppShared.SearchBackColor;
            dataGridView.BackgroundColor = dataGridView.RowsDefaultCellStyle.BackColor;
            // Selection colours match the normal row colours, so a selected row looks like any
            // other row.
            dataGridView.DefaultCellStyle.SelectionBackColor = dataGridView.BackgroundColor;
            dataGridView.DefaultCellStyle.SelectionForeColor = dataGridView.RowsDefaultCellStyle.ForeColor;
            dataGridView.RowHeadersVisible = false;
            dataGridView.AllowUserToAddRows = false;

            // An empty table is bound as null, which clears the grid rather than showing its
            // headers over no rows.
            if (dataSource.Rows.Count > 0)
            {
                dataGridView.DataSource = dataSource;
            }
            else
            {
                dataGridView.DataSource = null;
            }

            if (!IsExport)
            {
                foreach (System.Windows.Forms.DataGridViewColumn dataGridViewColumn in dataGridView.Columns)
                {
                    // Programmatic sort mode stops header clicks from sorting the grid
                    // automatically; sorting happens only if code asks for it.
                    dataGridViewColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
                }
            }
        }

        /// <summary>
        /// Sets both radio buttons to Checked, one after the other.
        /// </summary>
        private void CheckedChangedProp(object sender, EventArgs e)
        {
            radForward.Checked = true;
            radBackWard.Checked = true;
        }

        private void dgvFareManagement_EditingControlShowing(
            object sender,
            System.Windows.Forms.DataGridViewEditingControlShowingEventArgs e)
        {
            // The editing control can be reused across cells, so the handlers are removed first.
            // This stops them from being attached twice.
            e.Control.KeyPress -= new KeyPressEventHandler(ValidFare);
            e.Control.Leave -= new EventHandler(Update_Seat);
            // Because && binds tighter than ||, the sender-name check applies only to the
            // colServiceId test. Each of the other column-index tests is enough on its own to
            // attach the handlers.
            if (dgvFareManagement.Name == ((System.Windows.Forms.Control)sender).Name &&
                dgvFareManagement.CurrentCell.ColumnIndex == colServiceId.Index ||
                dgvFareManagement.CurrentCell.ColumnIndex == Lower.Index ||
                dgvFareManagement.CurrentCell.ColumnIndex == Upper.Index ||
                dgvFareManagement.CurrentCell.ColumnIndex == colAmount.Index ||
                dgvFareManagement.CurrentCell.ColumnIndex == chkLower.Index)
            {
                System.Windows.Forms.TextBox textBox = e.Control as System.Windows.Forms.TextBox;
                // Only text-box editors get the handlers; any other editing control is left with
                // the handlers removed above.
                if (textBox != null)
                {
                    textBox.KeyPress += new KeyPressEventHandler(ValidFare);
                    textBox.Leave += new EventHandler(Update_Seat);
                }
            }
        }

        /// <summary>
        /// Filters keystrokes in fare cells by setting e.Handled, which the editing text box reads
        /// to decide whether to accept the character.
        /// </summary>
        private void ValidFare(object sender, KeyPressEventArgs e)
        {
            int num = Convert.ToInt32(e.KeyChar);
            // Code 46 with Control held returns before e.Handled is touched, so that key
            // combination passes through unchanged.
            if (num == 46 && System.Windows.Forms.Control.ModifierKeys == System.Windows.Forms.Keys.Control)
            {
                return;
            }
            // Allowed codes are 8, 9, 45 and 48–57. Every other key is swallowed.
            if (num == 8 || num == 9 || num == 45 || (num >= 48 && num <= 57))
            {
                e.Handled = false;
                return;
            }
            e.Handled = true;
        }

        /// <summary>
        /// Runs when the editing text box loses focus. Leaving the amount column sets the row's
        /// chkLower cell to 1 and its chkUpper cell to 0.
        /// </summary>
        private void Update_Seat(object sender, EventArgs e)
        {
            try
            {
                if (dgvFareManagement.CurrentCell.ColumnIndex == colAmount.Index)
                {
                    dgvFareManagement.CurrentRow.Cells[chkLower.Index].Value = 1;
                    dgvFareManagement.CurrentRow.Cells[chkUpper.Index].Value = 0;
                }
            }
            catch (System.Exception ex)
            {
                // Any failure here, such as a missing current cell, is shown in a message box; the
                // returned result is not used.
                System.Windows.Forms.DialogResult dialogResult = System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
    }
}
