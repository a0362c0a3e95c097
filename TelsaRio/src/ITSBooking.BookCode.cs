/*
 * Moves keyboard focus between the booking form's fields with the Up and Down arrow keys, and
 * starts the booking work on a background worker. The arrow handlers pick the next field by
 * checking which fields are visible, so hidden fields are skipped. When no visible field is left,
 * focus falls back to the mobile number box or the book code box, and that box's text is selected.
 * RunBookingProcess hands its argument to bgwBookingProcess, whose DoWork handler passes it on to
 * DoWork on a worker thread.
 */
using System;
using System.ComponentModel;
using System.Web;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;

namespace TelsaRio
{
    //booking form
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Arrow-key handler for the route box: Up goes to the book code box with its text fully
        /// selected, and Down goes to the booking type combo. Both keys clear
        /// _isSuggestionBoxEnabled before focus leaves this box.
        /// </summary>
        private void txtRoute_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                _isSuggestionBoxEnabled = false;
                txtBookCode.Focus();
                // Selecting the whole text means the next keystroke replaces the book code instead
                // of adding to it.
                txtBookCode.SelectionStart = 0;
                txtBookCode.SelectionLength = txtBookCode.Text.Length;
            }
            if (e.KeyCode == Keys.Down)
            {
                _isSuggestionBoxEnabled = false;
                cmbBookingType.Focus();
            }
        }
        /// <summary>
        /// Shared by several passenger text boxes, and it branches on the sender's Name rather than
        /// on which box it was wired to. If a box is renamed, it drops into the final else
        /// branches. Up walks forward through the chain alternate number, email, age, gender, ID
        /// proof details. Down walks backward through the same chain towards passenger name.
        /// </summary>
        private void txtBookCode_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                // From the mobile number box, Up takes the first visible field after it in the
                // chain. If none of them is visible, focus stays on the mobile number box.
                if (((Control)sender).Name.ToString() == "txtMobileNo")
                {
                    if (txtAlternateNo.Visible)
                        txtAlternateNo.Focus();
                    else if (txtEmail.Visible)
                        txtEmail.Focus();
                    else if (txtAge.Visible)
                        txtAge.Focus();
                    else if (txtGender.Visible)
                        txtGender.Focus();
                    else if (txtIDProofDetails.Visible)
                        txtIDProofDetails.Focus();
                    else
                    {
                        // Fallback when every later field is hidden: refocus the mobile number box
                        // and select its whole text, so Up never leaves focus nowhere.
                        txtMobileNo.Focus();
                        txtMobileNo.SelectionStart = 0;
                        txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtAlternateNo")
                {
                    if (txtEmail.Visible)
                        txtEmail.Focus();
                    else if (txtAge.Visible)
                        txtAge.Focus();
                    else if (txtGender.Visible)
                        txtGender.Focus();
                    else if (txtIDProofDetails.Visible)
                        txtIDProofDetails.Focus();
                    else
                    {
                        txtMobileNo.Focus();
                        txtMobileNo.SelectionStart = 0;
                        txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtEmail")
                {
                    if (txtAge.Visible)
                        txtAge.Focus();
                    else if (txtGender.Visible)
                        txtGender.Focus();
                    else if (txtIDProofDetails.Visible)
                        txtIDProofDetails.Focus();
                    else
                    {
                        txtMobileNo.Focus();
                        txtMobileNo.SelectionStart = 0;
                        txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtAge")
                {
                    if (txtGender.Visible)
                        txtGender.Focus();
                    else if (txtIDProofDetails.Visible)
                        txtIDProofDetails.Focus();
                    else
                    {
                        txtMobileNo.Focus();
                        txtMobileNo.SelectionStart = 0;
                        txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtGender")
                {
                    if (txtIDProofDetails.Visible)
                        txtIDProofDetails.Focus();
                    else
                    {
                        txtMobileNo.Focus();
                        txtMobileNo.SelectionStart = 0;
                        txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtIDProofDetails")
                {
                    // ID proof details is the last field in the Up chain, so Up wraps straight
                    // back to the mobile number box.
                    txtMobileNo.Focus();
                    txtMobileNo.SelectionStart = 0;
                    txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                }
                else
                {
                    // Any sender whose name is not listed above also lands on the mobile number
                    // box.
                    txtMobileNo.Focus();
                    txtMobileNo.SelectionStart = 0;
                    txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                }
            }
            else if (e.KeyCode == Keys.Down)
            {
                if (((Control)sender).Name.ToString() == "txtMobileNo")
                {
                    // Down from the mobile number box always goes to the book code box and ignores
                    // passenger name.
                    txtBookCode.Focus();
                    txtBookCode.SelectionStart = 0;
                    txtBookCode.SelectionLength = txtBookCode.Text.Length;
                }
                else if (((Control)sender).Name.ToString() == "txtAlternateNo")
                {
                    // Down first tries passenger name, then falls back to the book code box.
                    if (txtPassengerName.Visible)
                        txtPassengerName.Focus();
                    else
                    {
                        txtBookCode.Focus();
                        txtBookCode.SelectionStart = 0;
                        txtBookCode.SelectionLength = txtBookCode.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtEmail")
                {
                    if (txtAlternateNo.Visible)
                        txtAlternateNo.Focus();
                    else if (txtPassengerName.Visible)
                        txtPassengerName.Focus();
                    else
                    {
                        txtBookCode.Focus();
                        txtBookCode.SelectionStart = 0;
                        txtBookCode.SelectionLength = txtBookCode.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtAge")
                {
                    if (txtEmail.Visible)
                        txtEmail.Focus();
                    else if (txtAlternateNo.Visible)
                        txtAlternateNo.Focus();
                    else if (txtPassengerName.Visible)
                        txtPassengerName.Focus();
                    else
                    {
                        txtBookCode.Focus();
                        txtBookCode.SelectionStart = 0;
                        txtBookCode.SelectionLength = txtBookCode.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtGender")
                {
                    if (txtAge.Visible)
                        txtAge.Focus();
                    else if (txtEmail.Visible)
                        txtEmail.Focus();
                    else if (txtAlternateNo.Visible)
                        txtAlternateNo.Focus();
                    else if (txtPassengerName.Visible)
                        txtPassengerName.Focus();
                    else
                    {
                        txtBookCode.Focus();
                        txtBookCode.SelectionStart = 0;
                        txtBookCode.SelectionLength = txtBookCode.Text.Length;
                    }
                }
                else if (((Control)sender).Name.ToString() == "txtIDProofDetails")
                {
                    // Example: with age and email hidden, Down from ID proof details goes to
                    // gender if it is visible. If gender is also hidden, it goes to alternate
                    // number, then to passenger name, and finally to the book code box.
                    if (txtGender.Visible)
                        txtGender.Focus();
                    else if (txtAge.Visible)
                        txtAge.Focus();
                    else if (txtEmail.Visible)
                        txtEmail.Focus();
                    else if (txtAlternateNo.Visible)
                        txtAlternateNo.Focus();
                    else if (txtPassengerName.Visible)
                        txtPassengerName.Focus();
                    else
                    {
                        txtBookCode.Focus();
                        txtBookCode.SelectionStart = 0;
                        txtBookCode.SelectionLength = txtBookCode.Text.Length;
                    }
                }
                else
                {
                    // Unlisted senders on Down go to the book code box with its text selected.
                    txtBookCode.Focus();
                    txtBookCode.SelectionStart = 0;
                    txtBookCode.SelectionLength = txtBookCode.Text.Length;
                }
            }
        }
        /// <summary>
        /// Starts the booking work in the background so the form stays responsive, and passes
        /// aArgument through to DoWork unchanged.
        /// </summary>
        private void RunBookingProcess(object aArgument)
        {
            try
            {
                // BackgroundWorker.RunWorkerAsync throws InvalidOperationException if the worker
                // is already running. The catch logs that, so a request made while a booking is
                // still in progress does not run.
                bgwBookingProcess.RunWorkerAsync(aArgument);
            }
            catch (System.Exception e)
            {
                AppShared.SetErrorLog("RunBookingProcess--" + e.ToString());
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread, not the UI thread.
        /// </summary>
        private void bgwBookingProcess_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker_done = sender as BackgroundWorker;

                // A cancellation request only marks the result as cancelled here. Execution still
                // continues to the DoWork call below.
                if (worker_done.CancellationPending == true)
                {
                    e.Cancel = true;
                }
            }
            catch { }
            // Sits outside the try block, so an exception from DoWork is not swallowed by the
            // empty catch. BackgroundWorker then reports it through
            // RunWorkerCompletedEventArgs.Error.
            DoWork(e.Argument);
        }
        /// <summary>
        /// BackgroundWorker raises this on the thread that started it once the DoWork handler
        /// returns, whether it finished, was cancelled, or threw. This handler reads none of those
        /// outcomes.
        /// </summary>
        private void bgwBookingProcess_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }
    }
}
