/*
 * Shows the history of one booking in a read-only grid. The constructor builds the grid and keeps
 * the PNR. Loading waits for the form's Load event, and Escape closes the window.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Lists the history of one booking (ITSDatabase.FetchBookingLog) for the search box's booking
    /// log mode.
    /// </summary>
    public class frmBookingLog : Form
    {
        private int intPNRNo;
        private DataGridView dgvLog = new DataGridView();

        public frmBookingLog(int pnrNo, AppShared.SearchBy enumSearch)
        {
            intPNRNo = pnrNo;
            Text = "Booking Log : PNR " + pnrNo;
            Size = new Size(900, 420);
            dgvLog.Dock = DockStyle.Fill;
            dgvLog.ReadOnly = true;
            dgvLog.AllowUserToAddRows = false;
            dgvLog.RowHeadersVisible = false;
            dgvLog.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Controls.Add(dgvLog);
            // KeyPreview lets the form's KeyDown handler see Escape even while the grid has focus.
            KeyPreview = true;
            KeyDown += new KeyEventHandler(frmBookingLog_KeyDown);
            // The database read runs on Load, when the window is being shown, and not while the
            // form is constructed.
            Load += new EventHandler(frmBookingLog_Load);
        }

        private void frmBookingLog_Load(object sender, EventArgs e)
        {
            DataTable dtLog = ITSDatabase.FetchBookingLog(intPNRNo);
            // With no rows the user is told so, but the empty table is still bound, so the grid
            // shows only its column headers.
            if (dtLog.Rows.Count == 0)
            {
                ZalviRen.Show("No log found for this PNR.", "Booking Log", ZalviRen.MessageIcon.Information);
            }
            dgvLog.DataSource = dtLog;
        }

        private void frmBookingLog_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape) Close();
        }
    }
}
