/*
 * Runs keyboard navigation between the booking form's entry fields, looks up an agent's pending
 * amount on a background worker and shows it in a label, clears the saved default cities from the
 * registry when the form closes, and prepares and shows the form. The worker pair passes its
 * answer as a string: the DoWork handler queries the database and sets the result, and the
 * completed handler reads it to set the label.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking:Form
    {
        /// <summary>
        /// Enter moves focus forward and Up moves it back, chosen by the sender's Name so one
        /// handler serves several controls; other keys and unlisted names do nothing.
        /// </summary>
        private void txtKeyDownEnter(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Up)
            {
                var controlName = ((Control)sender).Name.ToString();

                if (e.KeyCode == Keys.Enter)
                {
                    if (controlName == "txtCardNo")
                    {
                        txtMobile.Focus();
                    }
                    else if (controlName == "txtMobile")
                    {
                        // The transaction number box can be hidden, so Enter from the mobile box
                        // goes straight to the save button in that case.
                        if (txtTransactionNo.Visible == true)
                        {
                            txtTransactionNo.Focus();                            
                        }
                        else
                        {
                            btnSaveRemarks.Focus();
                        }                        
                    }
                    else if (controlName == "txtTransactionNo")
                    {
                        txtDato.Focus();
                    }
                    else if (controlName == "txtDato")
                    {
                        btnAddReceipt.Focus();
                    }
                }
                else if (e.KeyCode == Keys.Up)
                {
                    if (controlName == "txtCardNo")
                    {
                        // Up from the first field shows the travel details panel instead of moving
                        // focus.
                        panelTravelDetails.Visible = true;
                    }
                    else if (controlName == "txtMobile")
                    {
                        txtCardNo.Focus();
                    }
                    else if (controlName == "txtTransactionNo")
                    {
                        txtMobile.Focus();
                    }
                    else if (controlName == "txtDato")
                    {
                        txtTransactionNo.Focus();
                    }
                    else if (controlName == "txtReceiptAmount")
                    {
                        txtDato.Focus();
                    }
                    else if (controlName == "txtRemarks")
                    {
                        // Which control Up leads to depends on whether the save receipts button is
                        // visible.
                        if (btnSaveReceipts.Visible == true)
                        {
                            btnSaveReceipts.Focus();
                        }
                        else
                        {
                            txtMobile.Focus();                            
                        }
                    }
                }

            }
        }

        void AsyncGetAgentPendingAmount_DoWork(object sender, DoWorkEventArgs e)
        {
            // The argument must be a DataTable whose first row holds iAgentId; an empty table
            // throws on Rows[0].
            DataTable objResult = (DataTable)e.Argument;

            objResult = ITSDatabase.FetchAgentPendingAmount(AppShared.ConvertToInt32(objResult.Rows[0]["iAgentId"]));

            if (objResult.Rows.Count > 0)
            {
                // The result is always a string, "0" when the query returns no rows, so the
                // completed handler can compare text.
                e.Result = objResult.Rows[0]["RecordCount"].ToString();
            }
            else
            {
                e.Result = "0";
            }       
        }

        void AsyncGetAgentPendingAmount_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Any result other than the exact text "0" shows the label; for example "1500" is
            // parsed as a double and printed with the currency format.
            if (e.Result.ToString()!="0")
            {
                lblPendingAmount.Visible = true;
                lblPendingAmount.Text = "Agent Pending\n Largest Amt.:"+AppShared.ConvertToDouble(e.Result.ToString()).ToString(AppShared.CURRENCY_FORMAT);
            }
            else
            {
                lblPendingAmount.Visible = false;
            }            
        }

        private void ITSBooking_FormClosing(object sender, EventArgs e)
        {
            // Each value is written through its own opened key and closed at once; any failure,
            // including a missing key that makes OpenSubKey return null, is logged instead of
            // stopping the close.
            string keyName = AppShared.GetRegistryPath();
            bool writable = true;
            string valueName = "";

            try
            {
                valueName = "DefaultFromCity";
                Microsoft.Win32.RegistryKey key = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, writable);
                key.SetValue(valueName, "");
                key.Close();

                valueName = "DefaultToCity";
                Microsoft.Win32.RegistryKey key1 = Microsoft.Win32.Registry.CurrentUser.OpenSubKey(keyName, writable);
                key1.SetValue(valueName, "");
                key1.Close();
            }
            catch (Exception exp)
            {

                AppShared.SetErrorLog("Error at Form Close, Message:" + exp.ToString());
            }
        }

        private void InitializeAndShowForm(Control AgentIdControl)
        {
            // Both stopwatches are reset and the labels hidden before the form is shown, with
            // focus set on the from-city box.
            SetFormSizeAndLocation(AgentIdControl);

            ResetStopWatch(this.StopWatch1);
            ResetStopWatch(this.StopWatch2);

            SetLabelsVisible(false, false);


            this.boolReceiptAgain = true == true;

            linkRateLocator.Text = "&Fare Locator";


            LabelVisible = true == false;



            cmbFromCity.Focus();
            Show();
        }

    }

}
