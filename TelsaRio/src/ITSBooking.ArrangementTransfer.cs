/*
 * Opens the arrangement transfer window for the current booking. The button starts
 * backgroundWorker1, whose DoWork invokes window creation onto the booking window's thread. The
 * completion handler then shows panel_Init only when AppShared.Editable is 1.
 */
using System.Windows.Forms;
using System.IO.Ports;
using System.ComponentModel;
using CrystalDecisions;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using TelsaRio;
using System.Management;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void btnArrangementTransfer_Click(object sender, System.EventArgs e)
        {
            // A click while the worker is still running is ignored, because RunWorkerAsync throws
            // while IsBusy is true.
            if (!backgroundWorker1.IsBusy)
                backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The window belongs to the booking window's thread, which pumps its messages.
                Invoke(new MethodInvoker(ArrangementTransfer));
            }
            catch
            { }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel_Init.Visible = AppShared.Editable == 1;
        }

        private void ArrangementTransfer()
        {
            ITSArrangementTransfer frm_arrangeTransfer = new ITSArrangementTransfer(Props_CurBookingVar);
            frm_arrangeTransfer.Show();
        }
    }
}
