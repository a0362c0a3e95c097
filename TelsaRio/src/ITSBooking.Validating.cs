/*
 * Validates the pickup point and trip number fields of the booking form and runs a background
 * logging job. The isSuccess flag gates the pickup check: changing the pickup value or leaving the
 * route-time box clears it, so the next pickup validation can warn. The worker's DoWork records a
 * connection log and uploads a file's text. Its completion handler then restarts the scan timer
 * and deletes that file along with two others in the same folder.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.IO;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void cmbPickUpPoint_Validating(object sender, CancelEventArgs e)
        {
            if (!this.isSuccess)
            {
                // When the selected value converts to 0, a message is shown and focus is put back
                // on the box; e.Cancel is not set here.
                if (AppShared.ConvertToInt32(this.cmbPickUpPoint.SelectedValue) == 0)
                {
                    ZalviRen.Show(Ultilities.GetMeassage(234267), Ultilities.GetMeassage(274), (ZalviRen.MessageIcon)Ultilities.GetNumber(140680));
                    this.cmbPickUpPoint.Focus();
                }
            }
        }

        private void cmb_RouteTimeCount_Validating(object sender, CancelEventArgs e)
        {
            this.isSuccess = false;
        }

        private void cmbPickUpPoint_SelectedValueChanged(object sender, EventArgs e)
        {
            this.isSuccess = false;
        }

        private void txtTripNo_Validating(object sender, CancelEventArgs e)
        {
            // Only a blank trip number, or one equal to the GetMeassage(127) text, is handled; any
            // other entry passes unchanged.
            if (this.txtTripNo.Text.Trim() == Ultilities.GetMeassage(127) || this.txtTripNo.Text.Trim() == "")
            {
                if (!this.cmb_RouteTimeCount.Text.Contains(Ultilities.GetMeassage(171206)))
                {
                    // A box whose tag matches this text keeps its value instead of getting the
                    // default text.
                    if (AppShared.SafeString(this.txtTripNo.Tag) == Ultilities.GetMeassage(157483))
                    {
                        return;
                    }
                    this.txtTripNo.Text = Ultilities.GetMeassage(2866);
                }
                else
                {
                    this.trip_no_message = Ultilities.GetMeassage(234310);
                    ZalviRen.Show(this.trip_no_message, Ultilities.GetMeassage(274), (ZalviRen.MessageIcon)Ultilities.GetNumber(140684));
                }
            }
        }

        private void InsertDBTracertLog_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // This runs before the file is opened, so if the file is missing this log is still
                // written and the empty catch skips the insert.
                bool isInserted = DBConnect.UpdateDBConnectSuccessLog(AppShared.RegistrationID, Ultilities.GetMeassage(37170), Environment.MachineName);
                string contents = "";
                using (FileStream fs = File.OpenRead(AppShared.ITSXmlFilePath + Ultilities.GetMeassage(234393)))
                {
                    contents = File.ReadAllText(AppShared.ITSXmlFilePath + Ultilities.GetMeassage(234393));
                    fs.Close();
                }
                // An empty file sends nothing.
                if (contents != "")
                {
                    bool isUpdated = ITSDatabase.InsertDBTracertLog(AppShared.RegistrationID, contents, Environment.MachineName, "");
                }
            }
            catch
            { }
        }

        private void InsertDBTracertLog_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                // Reset already stops a stopwatch, so ScanCounterStopWatch stays at zero while
                // ScanStopWatch starts again from zero.
                this.ScanCounterStopWatch.Reset();
                this.ScanCounterStopWatch.Stop();

                this.ScanStopWatch.Reset();
                this.ScanStopWatch.Stop();
                this.ScanStopWatch.Start();

                // The deletes run after the worker ends, whether or not the upload succeeded.
                AppShared.DeleteFile(AppShared.ITSXmlFilePath + Ultilities.GetMeassage(234393));
                AppShared.DeleteFile(AppShared.ITSXmlFilePath + Ultilities.GetMeassage(226765));
                AppShared.DeleteFile(AppShared.ITSXmlFilePath + Ultilities.GetMeassage(226715));
            }
            catch
            { }
        }
    }
}
