using TelsaRio.Class;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Net;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void bgwSendEmail_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch { }
            SendEmailToCustomers(e.Argument);
        }

        private void bgwSendEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }

        private void SendEmailToCustomers(object customerEssentials)
        {
            try
            {
                List<PROP_SMS> sMSMessageList = (List<PROP_SMS>)customerEssentials;
                foreach (PROP_SMS sMSMessage in sMSMessageList)
                {
                    if (AppShared.ValidateEmailAddress(sMSMessage.CustomerEmail))
                    {
                        if (ITSBooking.serverCertificateCallback == null)
                        {
                            ITSBooking.serverCertificateCallback = new System.Net.Security.RemoteCertificateValidationCallback(ValidateServerCertificate);
                        }
                        ServicePointManager.ServerCertificateValidationCallback = ITSBooking.serverCertificateCallback;
                        ServicePointManager.Expect100Continue = true;
                        ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                        using (WebClient wc = new WebClient())
                        {
                            wc.Headers.Add("Port", "7" + AppShared.CurrentTelsaRioAssembly);

                            string data = "";
                            string URI = AppShared.DomainName_Email + "EmailStation.aspx";

                            data = "V" + sMSMessage.PNRNO + "~" +
                                   "W" + AppShared.Company_Id_Session + "~" +
                                   "X" + AppShared.CompanyName.Replace("\'", "^!^") + "~" +
                                   "Z" + sMSMessage.CustomerEmail + "~" +
                                   "1a" + ((int)AppShared.OnDatabase == 0 ? "V" : "&") + "~" +
                                   "1b" + sMSMessage.EmailType;

                            data = AppShared.EncryptString(data, AppShared.SMS_Key);
                            data = data.Replace("Æ", "%/%");
                            data = data.Replace("\'", "\\");
                            data = data.Replace("@", "+");
                            data = data.Replace("+", "%2B");
                            data = data.Replace("/", "%2F");
                            data = data.Replace("=", "%3D");
                            data = data.Replace("#", "%23");

                            URI += "?Query=" + data;
                            wc.UploadString(URI, "POST", "");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("exception01:" + ex.ToString());
            }
        }

#if false // repeat: the copy in ITSBooking.ArrangementTransfer.cs/3.2.cs (transfer windows) keeps this name
        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch { }
            PrintTickets(e.Argument);
        }
#endif

#if false // repeat: the copy in ITSBooking.ArrangementTransfer.cs/3.2.cs (transfer windows) keeps this name
        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                bool cancellationPending = backgroundWorker.CancellationPending;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Exception in background worker. ::" + ex.ToString());
            }
        }
#endif

        private void PrintTickets(object obj)
        {
            try
            {
                DataSet customerDataSet = new DataSet();
                customerDataSet = (DataSet)obj;
                int tableIndex = 0;
                while (tableIndex < customerDataSet.Tables.Count)
                {
                    ITSPrint.PrintTicketByPNRNo(customerDataSet.Tables[tableIndex]);
                    tableIndex += 1;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Exception - Sending SMS :: " + ex.ToString());
            }
        }

#if false // repeat: the copy in ITSBooking.ArrangementTransfer.cs/3.2.cs (transfer windows) keeps this name
        private void backgroundWorker2_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
            }
            catch { }
            PrintTickets(e.Argument);
        }
#endif

#if false // repeat: the copy in ITSBooking.ArrangementTransfer.cs/3.2.cs (transfer windows) keeps this name
        private void backgroundWorker2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
        }
#endif

        private void bgwFile_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker backgroundWorker = sender as BackgroundWorker;
                if (backgroundWorker.CancellationPending)
                {
                    e.Cancel = true;
                }
                ProcessFile(e.Argument);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BackgroundWork11(file):" + ex.ToString());
            }
        }

        private void bgwRouteTimeCount_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                selectedRouteTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                Is_Binding = false;
                dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(dtRouteTimeCount);
                dtRouteTimeCount = dtRouteTimeCount.Copy();
                cmb_RouteTimeCount.DataSource = dtRouteTimeCount;
                cmb_RouteTimeCount.DisplayMember = "RTTCount";
                cmb_RouteTimeCount.ValueMember = "RTT_count_id";
                Is_Binding = false;
                System.Data.DataTable dt = dtRouteTimeCount.Copy();
                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.RowFilter = "RTTCount>15 and RTTCount<=" + selectedRouteTimeId;
                }
                dt = dt.DefaultView.ToTable();
                if (dt.Rows.Count > 0)
                {
                    c0affa9c953d3b0763485b7674ebbbbd1 = AppShared.ConvertToInt32(dt.Rows[0]["RTM_ID"]);
                    cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["RTT_count_id"]);
                }
                c9d9d24613b1efb5e187dd041ba00e8ca = true;
                LoadRouteTimeDetails();
                c7849d9b9e412cb5e07863f7c3d0514b5.Text = "Calculate";
                c7849d9b9e412cb5e07863f7c3d0514b5.Enabled = true;
            }
            catch { }
        }
    }
}
