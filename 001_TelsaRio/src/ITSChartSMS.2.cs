using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class;
using ICSharpCode.SharpZipLib.Zip;
using System.Net;
using System.Net.Security;
using System.Collections.Generic;
using TelsaRio.Class.Properties;
using System.Data.SqlClient;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
    public partial class ITSChartSMS : Form
    {
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            try
            {
                #region{Validate Rows}

                if (!(c86346224e89caa56348c9d61c14747b2.Checked)) 
                {
                    if (!(c1152e6b26b66cda8887edc7f6d61f3a8.Checked)) 
                    {
                        if (!(c8ff56eb280bd61e593ccc7bb3efb266b.Checked) && !(c8b69202528b7443cfc1da3cd10cbffb7.Checked)) 
                        {
                            if (!(ce6eac4763bbb876b6b520e77ef44ada8.Checked)) 
                            {
                                if (c6fb72ffc6ec6ab71a4158998bcacef1d.SelectedIndex == 0) 
                                {
                                    if (c7602d0c75306a08aa348d6926efa24f0.SelectedIndex == 0) 
                                    {
                                        ZalviRen.Show("Please select the departure time.","",ZalviRen.MessageIcon.Warning);
                                        c6fb72ffc6ec6ab71a4158998bcacef1d.Focus();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                if (c8ff56eb280bd61e593ccc7bb3efb266b.Checked)
                {
                    if ((AppShared.ConvertToInt32(ccccac2207218b894c8fa43d11c86fca4.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the bus capacity.","",ZalviRen.MessageIcon.Warning);
                        ccccac2207218b894c8fa43d11c86fca4.Focus();
                        return;
                    }
                }

                if (c1152e6b26b66cda8887edc7f6d61f3a8.Checked)
                {
                    if ((ZalviRen.Show("\r\nAs chart is already released, sending only additional passengers will be affected to bus driver. Are you sure you want to send SMS?? ", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }

                if (c8ff56eb280bd61e593ccc7bb3efb266b.Checked)
                {
                    if ((ZalviRen.Show("Are you sure you want to send the SMS to the selected passengers?", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }

                if (ce6eac4763bbb876b6b520e77ef44ada8.Checked)
                {
                    if ((AppShared.ConvertToInt32(cac0b3e68388a3a6ab1b9d96a5b3f91e5.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the new stop.","",ZalviRen.MessageIcon.Warning);
                        cac0b3e68388a3a6ab1b9d96a5b3f91e5.Focus();
                        return;
                    }
                }

                if (c9fbb58e6f5cc755c54a7e83733a651b9.Checked)
                {
                    if (string.IsNullOrEmpty(SelectedPickups))
                    {
                        ZalviRen.Show("Please select the passengers.","",ZalviRen.MessageIcon.Warning);
                        c9fbb58e6f5cc755c54a7e83733a651b9.Focus();
                        return;
                    }
                }

                if (ce6eac4763bbb876b6b520e77ef44ada8.Checked)
                {
                    if ((AppShared.ConvertToInt32(c9b0a28358f5c7104e4eec01ceed3094a.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the old stop.","",ZalviRen.MessageIcon.Warning);
                        c9b0a28358f5c7104e4eec01ceed3094a.Focus();
                        return;
                    }
                }

                if (!(c8ff56eb280bd61e593ccc7bb3efb266b.Checked) && !(c1152e6b26b66cda8887edc7f6d61f3a8.Checked))
                {
                    if ((ZalviRen.Show("Are you sure you want to send SMS?", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }
                #endregion
                #region{Set Values}
                int SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                int SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                if (c05c6e4c3afb91a022d2e7fce1471f427.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                }
                else if (cbf5b2f1302f7d38a52925ea9d426489a.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (c86346224e89caa56348c9d61c14747b2.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_UPDTAE_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                }
                else if (c1152e6b26b66cda8887edc7f6d61f3a8.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_ADD_PASS_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (c8ff56eb280bd61e593ccc7bb3efb266b.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (c8b69202528b7443cfc1da3cd10cbffb7.Checked) 
                {
                    if (c617cba05342e96f7c7bd69692fab7ebf.Checked) 
                    {
                        SMSType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS));
                        SMSReceive = ((int)(CodeSet.CodeEnum.CM_ALL_ON_HAND));
                    }
                    else
                    {
                        SMSType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS));
                        SMSReceive = (c8ff39fe53911f2189dfc4fc27d14e32e.Checked ? ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_SINGLE)) : ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_ALL)));
                    }

                }
                else if (ce6eac4763bbb876b6b520e77ef44ada8.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_CHANGEDNAME_MSG));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }

                PROP_SaveSMS _Properties = new PROP_SaveSMS();
                int MessageType = SMSType;
                if ((SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))) && (c8ff39fe53911f2189dfc4fc27d14e32e.Checked))
                    MessageType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SINGLE_SMS));
                else if ((SMSType == ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG))) && (c26dc3969f650e4f07cda2adcf278b04a.Checked))
                    MessageType = ((int)(CodeSet.CodeEnum.CM_MINUTE_SELECTED_MSG));
                _Properties.MType = MessageType;
                if ((((SMSType == ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG))) || (SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))))
                            && (c9fbb58e6f5cc755c54a7e83733a651b9.Checked))) 
                {
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_SINGLE));
                    _Properties.PNRList = SelectedPickups;
                }


                _Properties.TranType = ((int)(CodeSet.CodeEnum.TS_SAVE));
                _Properties.SMSType = SMSReceive;
                
                _Properties.CM_CompanyID = AppShared.Company_Id_Session;
                _Properties.BM_BranchID = AppShared.Branch_Id;
                
                if ((AppShared.Admin_User_Id == 0))
                    _Properties.UM_UserID = AppShared.Branch_User_Id;
                else
                    _Properties.UM_UserID = ((AppShared.Admin_User_Id <= ((int)(CodeSet.CodeEnum.CM_SYSTEM_USERS_CREATED))) ? AppShared.Admin_User_Id : AppShared.Branch_User_Id);
                
                _Properties.Hours = AppShared.ConvertToInt32(c6fb72ffc6ec6ab71a4158998bcacef1d.Text);
                _Properties.Minutes = AppShared.ConvertToInt32(c7602d0c75306a08aa348d6926efa24f0.Text);
                _Properties.JM_JourneyFrom = cb5c78e432c69c395c184904a9adc9a0c.RTM_FromCityID;
                _Properties.JM_JourneyTo = cb5c78e432c69c395c184904a9adc9a0c.RTM_ToCityID;
                _Properties.RM_RouteID = cb5c78e432c69c395c184904a9adc9a0c.RM_RouteID;
                _Properties.RT_Time = cb5c78e432c69c395c184904a9adc9a0c.RT_RouteTimeID;
                _Properties.JM_JourneyStartDate = cb5c78e432c69c395c184904a9adc9a0c.JM_JourneyStartDate.ToString("yyyyMMdd");

                if (cb3bd5b64e652057548d0ab68c986c161.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_SELECTED_PICKUP));
                else if (c92fb9086e81f427e959de70b2963000c.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP));
                else if (c00b41e0cf1dd410eed55edc58a93ad6d.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP_RELEASED));
                else if (c150ec7a85ddb567637bb514ed3770b9a.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP_RELEASED));

                if (((c9fbb58e6f5cc755c54a7e83733a651b9.Checked) 
                            && (!(string.IsNullOrEmpty(SelectedPickups))))) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_SELECTED_PASSANGER));

                _Properties.AdderssID = AppShared.ConvertToInt32(c53c23a21af83ca67bf025f3835895429.SelectedValue);
                if (((SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))) 
                            || (SMSType == ((int)(CodeSet.CodeEnum.CM_NAME_CHANGE_SMS)))))
                {
                    for (int i = 0; (i < c677c187c212b4171ba63d356e880d8ac.Rows.Count); i = (i + 1))
                    {
                        if ((AppShared.SafeString(c677c187c212b4171ba63d356e880d8ac.Rows[i].Cells[c30a68ed2ec4e5b9572f221d6bd7d13d2.Index].Value) == "YES"))
                            _Properties.PNRList = (_Properties.PNRList + ("," + AppShared.SafeString(c677c187c212b4171ba63d356e880d8ac.Rows[i].Cells[c062b72c563803ff00931b8e89c852c20.Index].Value)));
                    }

                    if (_Properties.PNRList != null && _Properties.PNRList.StartsWith(",", StringComparison.Ordinal))
                        _Properties.PNRList = _Properties.PNRList.Remove(0, 1);
                }

                System.Data.DataTable _dtPickup = new System.Data.DataTable();
                int seprateindex;
                string _postedData;               
                if ((SMSType == (int)(CodeSet.CodeEnum.CM_NAME_CHANGE_SMS)))
                {
                    _dtPickup = ((System.Data.DataTable)(cb6617b20178fc6f162f0bfc916f84217.DataSource)).Copy();
                    _dtPickup.DefaultView.RowFilter = "SC_StopCardID" + "=" + cb6617b20178fc6f162f0bfc916f84217.SelectedValue.ToString();
                    _dtPickup = _dtPickup.DefaultView.ToTable();

                    seprateindex = _dtPickup.Rows[0]["SC_StopName"].ToString().IndexOf(AppShared.issplit);
                    _Properties.Old_PickupID = AppShared.ConvertToInt32(_dtPickup.Rows[0]["SC_StopCardID"].ToString());
                    _Properties.Old_PickupName = _dtPickup.Rows[0]["SC_StopName"].ToString().Substring(0, seprateindex);
                    _Properties.Old_PickupTime = _dtPickup.Rows[0]["RTD_DepatureTime"].ToString();

                    _dtPickup = ca95c6975f444f8f846408b3df35e53ce.Copy();
                    _dtPickup.DefaultView.RowFilter = "SC_StopCardID" + "=" + cbd4866ad9648e99236a0c540d796d354.SelectedValue.ToString();
                    _dtPickup = _dtPickup.DefaultView.ToTable();
                    _Properties.New_PickupID = AppShared.ConvertToInt32(_dtPickup.Rows[0]["TP_PickupID"].ToString());
                    _Properties.New_PickupName = _dtPickup.Rows[0]["TP_Name"].ToString();
                    _Properties.New_PickupTime = c619bed49744e95c9a7b5eebd4724f5cf.Text.ToString() + ":" + c6c990d704c98ef99199cb2c79e765d45.Text.ToString() + ":" + cfb6b7a2a9483a302d016cfbbe570edc2.Text.ToString();
                }

                _Properties.Buscat = AppShared.ConvertToInt32(ccccac2207218b894c8fa43d11c86fca4.SelectedIndex);
                _Properties.BusTyp = AppShared.ConvertToInt32(cb732f1d16374b1b8464e946812a9bace.SelectedValue);
                _Properties.PSI_IsSameDay = AppShared.ConvertToInt32(cb5c78e432c69c395c184904a9adc9a0c.PSI_IsSameDay);
                _Properties.IsSendEmail = ((cd9d05d59cc202dba1f90b9cc5ba7f6c3.Checked) ? (int)(CodeSet.CodeEnum.TYPE_TRUE) : (int)(CodeSet.CodeEnum.TYPE_FALSE));
                _Properties.EmailSubject = AppShared.SafeString(c006fccb1d799e8ae482168e3dea9cb06.Text);
                _Properties.Remarks = AppShared.SafeString(c09f37c6e62ada3f1fdf73cbbdbb3308c.Text);
                _Properties.ManulText = AppShared.SafeString(c9aa23bb3169858fc202a7d2905773b53.Text);

                if ((SMSType == (int)(CodeSet.CodeEnum.CM_CHANGEDNAME_MSG)))
                {
                    _Properties.scidold = AppShared.ConvertToInt32(c9b0a28358f5c7104e4eec01ceed3094a.SelectedValue);
                    _Properties.scidnew = AppShared.ConvertToInt32(cac0b3e68388a3a6ab1b9d96a5b3f91e5.SelectedValue);
                    _Properties.mobileno = "";
                }

                _postedData =  JsonConvert.SerializeObject(_Properties);
                string SMSApiURL = AppShared.DomainName_SMS + "api/Schedule/get_Sms_Messages";
                
                try
                {
                    
                        if (ce7049f173061c447ea319ad14b73ac24 == null)
                        {
                            ce7049f173061c447ea319ad14b73ac24 = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                        }

                        ServicePointManager.ServerCertificateValidationCallback = ce7049f173061c447ea319ad14b73ac24;

                        System.Net.ServicePointManager.Expect100Continue = (0 != 1);
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                        WebClient wbClient = new WebClient();
                        wbClient.Headers.Add("content-type", "application/json");
                        string Response = wbClient.UploadString(SMSApiURL, "POST", _postedData);
                        Application.DoEvents();
                        Close();
                    
                }
                catch (WebException wex)
                {
                    AppShared.SetErrorLog("Unable to connect SMS server!. Need manually send the SMS. " + SMSApiURL + _postedData + wex);
                }
                
                #endregion
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("clse2445" + ex);
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            AppShared.OnChartSMS_tbl = new System.Data.DataTable();
            AppShared.OnChartSMS_Email_Sublect = "";
            AppShared.OnChartSMS_Email_Remarks = "";
            AppShared.OnChartSMSData = "";
            this.Close();

        }
    }

}
