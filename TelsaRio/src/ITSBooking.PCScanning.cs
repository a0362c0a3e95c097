/*
 * Shows scan progress in a button tooltip and runs PCScan on a BackgroundWorker. The tooltip text
 * is rebuilt on every popup from the shared counters. The worker's completion handler sets
 * cf7dcdcb340afffc0f52425d92c88d1e3 to true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Microsoft.Win32;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void btn_ToolTip_Popup(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
			string szMsg = "";
			// Clears the tooltip first, so it stays empty when the conditions below fail.
			btn_ToolTip.SetToolTip(c90fa3ec86faf75b4aec54955b091d838, szMsg);
			// Guards the division below against zero scanned tickets.
			if (scannedTicketCount > 0)
			{
				if (!routeAvailabilityReady)
				{
					btn_ToolTip.ToolTipTitle = "Routes Covered: " + cmb_RouteTimeCount.Items.Count;
					szMsg += "\r\n";
					szMsg = szMsg + "From " + cmbFromCity.Text.ToUpper() + " To " + cmbToCity.Text.ToUpper();
					szMsg += "\r\n";
					szMsg = szMsg + "Scanned Ticket Count " + scannedTicketCount;
					szMsg = szMsg + "\r\n" + "Pending Ticket Count " + pendingTicketCount;
					// For example, 3 pending of 8 scanned gives 300 / 8 = 37.5, shown as "37.5%
					// Pending".
					szMsg += "\r\n" + Math.Round((decimal)(pendingTicketCount * 100) / scannedTicketCount, 2) + "% Pending";
					szMsg = szMsg + "\r\n" + "Ticket Total Count " + totalTicketCount;
					szMsg = szMsg + "\r\n" + "Press P Key to pause p_pcscan.";
					btn_ToolTip.SetToolTip(c90fa3ec86faf75b4aec54955b091d838, szMsg);
				}
			}
        }

        private void btn_ToolTip_Close(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void BWorker_PCScanning_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Cancellation is checked once, before scanning starts; an exception from the cast
                // is swallowed.
                if ((sender as BackgroundWorker).CancellationPending)
                {
                    e.Cancel = (true);
                }
            }
            catch
            {
            }
			PCScan();
        }

        /// <summary>
        /// Runs after DoWork ends, whether it finished, failed or was cancelled.
        /// </summary>
        private void BWorker_PCScanning_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            cf7dcdcb340afffc0f52425d92c88d1e3 = true;
        }
	}
}
