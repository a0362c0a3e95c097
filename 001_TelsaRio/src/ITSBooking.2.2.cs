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
        /// <summary>
        /// Any exception while opening the transfer window is swallowed, so the worker always
        /// completes normally.
        /// </summary>
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ArrangementTransfer();
            }
            catch
            { }
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The init panel comes back only when Editable is exactly 1, whatever happened in
            // DoWork.
            panel_Init.Visible = AppShared.Editable == 1;
        }

        private void ArrangementTransfer()
        {
            ITSArrangementTransfer frm_arrangeTransfer = new ITSArrangementTransfer(Props_CurBookingVar);
            frm_arrangeTransfer.Show();
        }
    }
}
