/*
 * Handles a content click on a bookings grid row by restyling how selected cells look and loading
 * the row's HistoryFlag time into the phone hour, minute and AM/PM combo boxes. The handler reads
 * three cells of the clicked row: the action-label cell that was clicked, "Row" and "vType". It
 * branches on the "Row" text to pick selection colours. panel4 is disabled at the start and
 * enabled again only if the time-parsing step finishes without an exception.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void dgvBookings_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the column header row arrive with RowIndex -1, which would make the Rows
            // indexer throw.
            if (e.RowIndex < 0)
            {
                return;
            }
            string text = AppShared.SafeString(dgvBookings.Rows[e.RowIndex].Cells[e.ColumnIndex].Value);
            // A click on a cell showing one of these action labels leaves the handler here, so no
            // restyling or time loading happens.
            if (text == "Select" || text == "Re-Claim" || text == "Re-Booking" || text == "Change" || text == "Print" || text == "UnPlot" || text == "View")
            {
                return;
            }
            // When the "Row" cell of the clicked row converts to 0, every row's "Select" cell is
            // reset to the label "Select".
            if (AppShared.ConvertToInt32(dgvBookings.Rows[e.RowIndex].Cells["Row"].Value) == 0)
            {
                foreach (DataGridViewRow dataGridViewRow in dgvBookings.Rows)
                {
                    dataGridViewRow.Cells["Select"].Value = "Select";
                }
            }
            // Keeps panel4 disabled while the row is read; only a completed parse at the end turns
            // it back on.
            panel4.Enabled = (0 != 0);
            text = AppShared.SafeString(dgvBookings.Rows[e.RowIndex].Cells["vType"].Value);
            string text2 = AppShared.SafeString(dgvBookings.Rows[e.RowIndex].Cells["Row"].Value);
            string text3 = AppShared.SafeString(dgvBookings.Rows[e.RowIndex].Cells["HistoryFlag"].Value);
            // Gives each action-label column a Crimson selection fore colour on the grid's
            // background colour. Selected action cells then show no highlight band.
            foreach (object obj in dgvBookings.Columns)
            {
                DataGridViewColumn dataGridViewColumn = (DataGridViewColumn)obj;
                if (dataGridViewColumn.HeaderText == "Re-Booking" || dataGridViewColumn.HeaderText == "Re-Claim" || dataGridViewColumn.HeaderText == "Change" || dataGridViewColumn.HeaderText == "UnPlot" || dataGridViewColumn.HeaderText == "Print" || dataGridViewColumn.HeaderText == "Select")
                {
                    dataGridViewColumn.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dataGridViewColumn.DefaultCellStyle.SelectionBackColor = dgvBookings.BackgroundColor;
                }
            }
            // The branch is chosen by the "Row" cell's text. vType is only checked inside the
            // "Shipping" branch.
            if (text2 == "Shipping")
            {
                if (text == "Sea Freight" || text == "Air Freight" || text == "Courier" || text == "LCL")
                {
                    // For freight and courier vTypes, the selected row takes panel1's colour as
                    // its background and red text.
                    dgvBookings.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = panel1.BackColor;
                    dgvBookings.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.Red;
                }
                else
                {
                    dgvBookings.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = dgvBookings.BackgroundColor;
                    if (text2 == "Select" || text2 == "Re-Booking" || text2 == "Re-Claim" || text2 == "Change")
                    {
                        // Cell.DataGridView is the owning grid, so each of these lines sets the
                        // grid-wide DefaultCellStyle, not a single cell's style. Each assignment
                        // replaces the one before it.
                        dgvBookings.Rows[e.RowIndex].Cells["Re-Booking"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    }
                    if (text2 == "Shipping" || text2 == "Review" || text2 == "Modify" || text2 == "Confirm")
                    {
                        dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    }
                    if (text2 == "Plotted")
                    {
                        dgvBookings.Rows[e.RowIndex].Cells["UnPlot"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Print"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                        dgvBookings.Rows[e.RowIndex].Cells["Select"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Green;
                    }
                    // These Crimson assignments run last on the same grid-wide property. Whatever
                    // the earlier conditions set, the grid's selection fore colour ends up
                    // Crimson.
                    dgvBookings.Rows[e.RowIndex].Cells["vType"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["hblNo"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["hblDate"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["dchgCol"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["dchgDate"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["rateUnit"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                    dgvBookings.Rows[e.RowIndex].Cells["unitPrice"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                }
            }
            else
            {
                // This branch mirrors the non-freight part of the "Shipping" branch. It leaves the
                // row's SelectionBackColor as it was.
                if (text2 == "Select" || text2 == "Re-Booking" || text2 == "Re-Claim" || text2 == "Change")
                {
                    dgvBookings.Rows[e.RowIndex].Cells["Re-Booking"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                }
                if (text2 == "Shipping" || text2 == "Review" || text2 == "Modify" || text2 == "Confirm")
                {
                    dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                }
                if (text2 == "Plotted")
                {
                    dgvBookings.Rows[e.RowIndex].Cells["UnPlot"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Print"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Re-Claim"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Change"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                    dgvBookings.Rows[e.RowIndex].Cells["Select"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Green;
                }
                // As in the other branch, these run last, so the grid's default selection fore
                // colour always ends as Crimson here.
                dgvBookings.Rows[e.RowIndex].Cells["vType"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["hblNo"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["hblDate"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["dchgCol"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["dchgDate"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["rateUnit"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
                dgvBookings.Rows[e.RowIndex].Cells["unitPrice"].DataGridView.DefaultCellStyle.SelectionForeColor = Color.Crimson;
            }
            try
            {
                // HistoryFlag is split on '-' into an hour part carrying an AM/PM marker and a
                // minute part. For example, "9AM-30" splits into "9AM" and "30".
                string[] array = AppShared.SafeString(text3).Split(new char[] { '-' });
                // A value with no '-' yields one element and leaves the combo boxes unchanged.
                // panel4 is still enabled afterwards.
                if (array.Length > 1)
                {
                    // Any hour part without "AM" is treated as PM, even when it has no marker at
                    // all.
                    string text4 = array[0].Contains("AM") ? "AM" : "PM";
                    array[0] = array[0].Replace(text4, "");
                    // Continuing the example, "9AM" becomes "9" once the marker is removed. It is
                    // then formatted as "09". The minute part "30" formats as "30".
                    string text5 = AppShared.ConvertToInt32(array[0]).ToString("00");
                    int num3 = AppShared.ConvertToInt32(array[1]);
                    string text7 = num3.ToString("00");
                    cmbPhoneHours.Text = text5;
                    cmbPhoneMin.Text = text7;
                    cmbPhoneAMPM.Text = text4;
                }
                // Reached only if nothing above threw. Any exception skips this line and is
                // swallowed, leaving panel4 disabled.
                panel4.Enabled = true;
            }
            catch { }
        }
    }
}
