/*
 * Opens the route transfer window for the current booking through backgroundWorker2, in the same
 * way as the arrangement transfer. The click starts the worker, DoWork invokes RouteTransfer on
 * the booking window's thread, and completion sets panel_Init visibility from AppShared.Editable.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions;
using CrystalDecisions.Shared;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void btnRouteTransfer_Click(object sender, EventArgs e)
        {
            if (!backgroundWorker2.IsBusy)
                backgroundWorker2.RunWorkerAsync();
        }

        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // The window belongs to the booking window's thread, which pumps its messages.
                Invoke(new MethodInvoker(RouteTransfer));
            }
            catch { }
        }

        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            panel_Init.Visible = AppShared.Editable == 1;
        }

        private void RouteTransfer()
        {
            ITSRouteTransfer frm_routeTransfer = new ITSRouteTransfer(Props_CurBookingVar);

            System.Drawing.Rectangle resoultion = Screen.PrimaryScreen.Bounds;

            // The window is shrunk only when it is wider or taller than the primary screen. The
            // smaller ratio is applied to both axes so proportions are kept. For a 1366x768 screen
            // and a 1400x900 window, the ratios are about 0.976 and 0.853, so 0.853 is used.
            if ((resoultion.Width < frm_routeTransfer.Width) || (resoultion.Height < frm_routeTransfer.Height))
            {
                float w_scale = ((float)resoultion.Width / (float)frm_routeTransfer.Width);
                float h_scale = ((float)resoultion.Height / (float)frm_routeTransfer.Height);
                float _s = Math.Min(w_scale, h_scale);
                frm_routeTransfer.Scale(new System.Drawing.SizeF(_s, _s));
            }

            frm_routeTransfer.StartPosition = FormStartPosition.CenterScreen;
            // Show returns at once without waiting for the window to close, which lets the worker
            // complete and the booking window stay usable.
            frm_routeTransfer.Show();
        }
    }
}
