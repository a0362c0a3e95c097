using System;
using System.Data;
using System.Data.SqlClient;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Net;
using System.Net.Security;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void Btn_ResumeAll_Click(object sender, EventArgs e)
        {
            bool bResumed = false;
            if ((IsAllowRouteTimingToChange() == true))
            {
                if ((AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold))
                {
                    ResumeActualRouteTimings();
                    bResumed = true;
                }
            }
            if (!bResumed)
            {
                DataTable dtx = GetBookingsC();
                if ((dtx != null))
                {
                    if ((dtx.Rows.Count > 0))
                    {
                        DataRow dr = (dtx.Rows[0]);
                        if ((IsHairPinBending(dr) == true))
                        {
                            ResumeActualRouteTimings();
                            bResumed = true;
                        }
                        else
                        {
                            ZalviRen.Show(MSG.GT_ContactAdministrator, MSG.GC_Caption, ZalviRen.MessageIcon.Error);
                            return;
                        }
                    }
                }
                if (!bResumed)
                {
                    ZalviRen.Show(MSG.GT_ContactAdministrator, MSG.GC_Caption, ZalviRen.MessageIcon.Error);
                }
            }
            cmb_RouteTimeCount.Focus();
            ced0e3fea6ace2167feca21729f26436e.Focus();
            ced0e3fea6ace2167feca21729f26436e.Tag = "";
        }

#if REPEAT // Timer1_Tick stands fuller in ITSBooking.ServiceButtons.cs
        void Timer1_Tick(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
            btn_ToolTip.ToolTipTitle = MSG.GT_AutoResumeTime;
            btn_ToolTip.SetToolTip(c8f31fe7033d370ef8b48bfdc63e6cdc0, MSG.GT_AutoResumeTime2);
        }
#endif

        private void LblMsg_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = MSG.GT_Time;
            btn_ToolTip.SetToolTip((Control)sender, MSG.GT_AutoResumeTime);
        }

        private void TxtMobileNo_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = MSG.GT_Time;
            btn_ToolTip.SetToolTip((Control)sender, MSG.GT_DeleteBooking);
        }

        private void PctDeleteBooking_Click(object sender, EventArgs e)
        {
            if ((IsAllowRouteTimingToChange() == true))
            {
                DeleteChangedRouteTimeBooking();
                return;
            }
            DeleteBooking();
        }

        string GetSmsCount(Button ctrl)
        {
            string strRetValue = "";
            double totalfare = 500;

            GetCurrentTimeSMSCount(ctrl, out strRetValue, out totalfare);
            if (ITSCompanySetting.OS_DisplayTotalFareOnChart)
            {
                return AppShared.SafeString(totalfare);
            }
            return strRetValue;
        }

        private void LblMsg_Click(object sender, EventArgs e)
        {
            if (emailSmsChannel == AppShared.EmailSms.Chart && AppShared.SMSRights.GA_AllowToSendBusTrackSMS)
            {
                if (AppShared.SafeString(cd8410a74edb933f40d439316aad73b4d.Tag) != "0")
                {
                    if (AppShared.SafeString(c629c5ab1a0cd47526b65e0c668313bd4.Tag) == "PANEL")
                    {
                        cd8410a74edb933f40d439316aad73b4d.Visible = 1 == 1;
                        c629c5ab1a0cd47526b65e0c668313bd4.Visible = 1 == 1;
                        return;
                    }
                }
            }
            cd8410a74edb933f40d439316aad73b4d.Visible = 1 == 0;
            c629c5ab1a0cd47526b65e0c668313bd4.Visible = 1 == 0;
        }

        private void TxtMobileNo_KeyDown(object sender, EventArgs e)
        {
            try
            {
                if (ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Trim() == "")
                {                    
                    ZalviRen.Show(MSG.GT_EnterMobileNo, MSG.GC_Caption, ZalviRen.MessageIcon.Error);
                    ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionStart = 0;
                    ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionLength = ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Length;
                    ccce7770b5956bf24c9a7cc60bad4c3aa.Focus();
                    return;
                }
                string errMsg = "";
                if (!ITSValidation.ValidMobileNo(ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Trim(), out errMsg))
                {
                    ZalviRen.Show(errMsg, MSG.GC_Caption, ZalviRen.MessageIcon.Error);
                    ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionStart = 0;
                    ccce7770b5956bf24c9a7cc60bad4c3aa.SelectionLength = ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Length;
                    ccce7770b5956bf24c9a7cc60bad4c3aa.Focus();
                    return;
                }
                if (ZalviRen.Show(MSG.GT_DeleteBookingQuery, MSG.GC_Caption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                {
                    SendBusTrackingSms();
                    return;
                }
                TelsaRio.Class.Properties.PROP_SMS smsObj = new TelsaRio.Class.Properties.PROP_SMS();
                List<TelsaRio.Class.Properties.PROP_SMS> smsObjArr = new List<TelsaRio.Class.Properties.PROP_SMS>();
                smsObj.PNRNO = currentPnrNo;
                smsObj.CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID;
                smsObj.MobileNo = AppShared.SafeString(ccce7770b5956bf24c9a7cc60bad4c3aa.Text);
                smsObjArr.Add(smsObj);

                int CompanyId = AppShared.Company_Id_Session;

                string Url = (AppShared.DomainName_SMS + "/TrackService/Service1.asmx/TrackBookingSMS");
                string xmlBody;
                xmlBody = "{sc: '" + CompanyId + "', "  + "pnrno: '" + smsObj.PNRNO + "', CompId: '" + AppShared.Company_Id_Session;
                xmlBody = xmlBody + "', Branch_Id: '" + AppShared.Branch_Id + "', Branch_User_Id: '" + AppShared.Branch_User_Id;
                xmlBody = xmlBody + "', mobileno: '" + smsObj.MobileNo;
                xmlBody = xmlBody + "'}";

                try
                {
                    if (certificateValidationCallback == null)
                    {
                        certificateValidationCallback = new System.Net.Security.RemoteCertificateValidationCallback(CertificateValidationCallBack);
                    }
                    System.Net.ServicePointManager.ServerCertificateValidationCallback = certificateValidationCallback;
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls | System.Net.SecurityProtocolType.Tls11 | System.Net.SecurityProtocolType.Tls12;
                    System.Net.WebClient client = new System.Net.WebClient();
                    client.Headers.Add("Content-Type", "application/json; charset=utf-8");

                    string reply = client.UploadString(Url, "POST", xmlBody);
                }
                catch (Exception ex)
                {
                    throw ex;
                }
                                
                SendBusTrackingSms();
                cmbFromCity.Focus();
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog("Booking - TxtMobileNo_KeyDown : " + ex.ToString());
            }
        }

        void SendSMS(object data)
        {
            try
            {
                List<TelsaRio.Class.Properties.PROP_SMS> objPUP_SMSArr = (List<TelsaRio.Class.Properties.PROP_SMS>)data;
                foreach (TelsaRio.Class.Properties.PROP_SMS objPUP_SMS in objPUP_SMSArr)
                {
                    if (objPUP_SMS.PNRNO != 0)
                    {
                        bool Ret = PRIRITOR.SendTrackSMS(objPUP_SMS.CM_CompanyID.ToString(), objPUP_SMS.PNRNO.ToString(), objPUP_SMS.MobileNo.ToString());
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Booking - SaveBookingTrackSms :" + ex.ToString());
            }
        }

        private void BackgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            BackgroundWorker worker = sender as BackgroundWorker;

            try
            {
                if ((worker.CancellationPending == true))
                {
                    e.Cancel = true;
                }
            }
            catch { }

            SendSMS(e.Argument);
        }

        private void BackgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

        }

        private void PctSaveBooking_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
            btn_ToolTip.ToolTipTitle = MSG.GT_SaveMyRoute;
            btn_ToolTip.SetToolTip((Control)sender, MSG.GT_SaveMyRoute_);
        }

        private void DgvBooking_MouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            BindRouteTimeCount(e.RowIndex);
        }
    }
}
