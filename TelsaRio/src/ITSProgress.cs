/*
 * Prints the tickets in a table one PNR at a time, behind a small dialog that shows progress.
 * Printing starts only once the dialog is on screen, and it runs on a background worker. The
 * worker sends a percentage and a status line back to the UI thread, where the bar and label are
 * updated. When the worker ends, any error is written to the log and the dialog result is set to
 * OK. With no close box, the user cannot end the dialog while printing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.DataBase;

namespace TelsaRio
{
    /// <summary>
    /// Bulk ticket print (the Ticket List report): prints the ticket of each PNR in the table,
    /// one after the other, with a progress bar, and closes when done.
    /// </summary>
    public class ITSProgress : Form
    {
        private DataTable dtTickets;
        private ProgressBar pbPrint = new ProgressBar();
        private Label lblStatus = new Label();
        /// <summary>
        /// ReportProgress throws InvalidOperationException unless WorkerReportsProgress is true.
        /// </summary>
        private BackgroundWorker bgwPrint = new BackgroundWorker { WorkerReportsProgress = true };

        public ITSProgress(DataTable dtStoreTicketsPrint)
        {
            dtTickets = dtStoreTicketsPrint;
            Text = "Printing Tickets";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            ControlBox = false;
            ClientSize = new Size(400, 80);
            lblStatus.Location = new Point(12, 10);
            lblStatus.Size = new Size(376, 20);
            pbPrint.Location = new Point(12, 40);
            pbPrint.Size = new Size(376, 23);
            Controls.Add(lblStatus);
            Controls.Add(pbPrint);
            bgwPrint.DoWork += new DoWorkEventHandler(bgwPrint_DoWork);
            bgwPrint.ProgressChanged += new ProgressChangedEventHandler(bgwPrint_ProgressChanged);
            bgwPrint.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwPrint_RunWorkerCompleted);
            // Starting in Shown rather than the constructor makes the dialog visible before the
            // first ticket prints.
            Shown += new EventHandler(ITSProgress_Shown);
        }

        private void ITSProgress_Shown(object sender, EventArgs e)
        {
            bgwPrint.RunWorkerAsync();
        }

        private void bgwPrint_DoWork(object sender, DoWorkEventArgs e)
        {
            // Each PNR is kept once, in the order it first appears. Rows with PNRs 5, 5, 7 print 5
            // and then 7. A null or empty table leaves the list empty, so the dialog ends at once
            // with OK.
            List<int> pnrList = new List<int>();
            if (dtTickets != null)
            {
                foreach (DataRow row in dtTickets.Rows)
                {
                    int pnrNo = AppShared.ConvertToInt32(row["JM_PNRNO"]);
                    if (!pnrList.Contains(pnrNo)) pnrList.Add(pnrNo);
                }
            }
            for (int i = 0; i < pnrList.Count; i++)
            {
                // The percentage uses integer division and is reported before printing. With 3
                // PNRs the bar shows 33, 66 and 100, so it already reads 100 while the last ticket
                // is still printing.
                bgwPrint.ReportProgress((i + 1) * 100 / pnrList.Count, "Printing PNR " + pnrList[i] + " (" + (i + 1) + " of " + pnrList.Count + ")");
                // An exception here ends the loop, so the remaining PNRs are not printed, and it
                // reaches the completed handler as e.Error.
                ITSPrint.PrintTicketByPNRNo(pnrList[i], false);
            }
        }

        private void bgwPrint_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            pbPrint.Value = e.ProgressPercentage;
            lblStatus.Text = AppShared.SafeString(e.UserState);
        }

        private void bgwPrint_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null) AppShared.SetErrorLog("ITSProgress " + e.Error.ToString());
            // The result is OK even when an error was logged. Setting DialogResult closes the form
            // when it was opened with ShowDialog.
            DialogResult = DialogResult.OK;
        }
    }
}
