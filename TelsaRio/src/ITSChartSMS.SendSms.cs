/*
 * Handles the OK and Cancel buttons of a chart SMS form. OK checks the checkbox and combo
 * selections, asks for confirmation, and maps the chosen option to a message type code and a
 * receiver code. It then fills a PROP_SaveSMS from the form controls, AppShared session values and
 * chartTrip. Finally it serialises that object to JSON, POSTs it to the SMS server and closes the
 * form. Cancel resets the shared AppShared chart-SMS values and closes the form without sending.
 */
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
        /// <summary>
        /// A failed check returns early and leaves the form open for correction. Answering No to a
        /// confirmation closes the form without sending. Any exception not caught inside is logged
        /// by the outer catch, and the form stays open.
        /// </summary>
        private void btnOK_Click_1(object sender, EventArgs e)
        {
            try
            {
                #region{Validate Rows}

                // The departure-time check runs only when none of update, add-passenger, minute,
                // on-hand or stop-change is checked. It fails only when both hours and minutes are
                // at index 0, so hours 0 with minutes 2 passes.
                if (!(chkUpdateChartSms.Checked)) 
                {
                    if (!(chkAddPassengerSms.Checked)) 
                    {
                        if (!(chkMinuteMsg.Checked) && !(chkOnHandSms.Checked)) 
                        {
                            if (!(chkStopChangeMsg.Checked)) 
                            {
                                if (cmbHours.SelectedIndex == 0) 
                                {
                                    if (cmbMinutes.SelectedIndex == 0) 
                                    {
                                        ZalviRen.Show("Please select the departure time.","",ZalviRen.MessageIcon.Warning);
                                        cmbHours.Focus();
                                        return;
                                    }
                                }
                            }
                        }
                    }
                }

                // Index 0 of the bus capacity combo counts as no selection.
                if (chkMinuteMsg.Checked)
                {
                    if ((AppShared.ConvertToInt32(cmbBusCapacity.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the bus capacity.","",ZalviRen.MessageIcon.Warning);
                        cmbBusCapacity.Focus();
                        return;
                    }
                }

                if (chkAddPassengerSms.Checked)
                {
                    // If both add-passenger and minute are checked, this prompt appears first and
                    // the minute prompt follows it.
                    if ((ZalviRen.Show("\r\nAs chart is already released, sending only additional passengers will be affected to bus driver. Are you sure you want to send SMS?? ", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }

                if (chkMinuteMsg.Checked)
                {
                    if ((ZalviRen.Show("Are you sure you want to send the SMS to the selected passengers?", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }

                // The stop-change checks are split: the new stop is checked here and the old stop
                // further down. Both use index 0 as no selection.
                if (chkStopChangeMsg.Checked)
                {
                    if ((AppShared.ConvertToInt32(cmbNewStop.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the new stop.","",ZalviRen.MessageIcon.Warning);
                        cmbNewStop.Focus();
                        return;
                    }
                }

                // SelectedPickups holds the chosen passengers as one string; null or empty means
                // none were picked.
                if (chkSelectedPassengers.Checked)
                {
                    if (string.IsNullOrEmpty(SelectedPickups))
                    {
                        ZalviRen.Show("Please select the passengers.","",ZalviRen.MessageIcon.Warning);
                        chkSelectedPassengers.Focus();
                        return;
                    }
                }

                if (chkStopChangeMsg.Checked)
                {
                    if ((AppShared.ConvertToInt32(cmbOldStop.SelectedIndex) == 0))
                    {
                        ZalviRen.Show("Please select the old stop.","",ZalviRen.MessageIcon.Warning);
                        cmbOldStop.Focus();
                        return;
                    }
                }

                // The general prompt is skipped for minute and add-passenger messages because each
                // has its own prompt above.
                if (!(chkMinuteMsg.Checked) && !(chkAddPassengerSms.Checked))
                {
                    if ((ZalviRen.Show("Are you sure you want to send SMS?", "", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)) 
                    {
                            Close();
                            return;
                    }
                }
                #endregion
                #region{Set Values}
                // The defaults match the new-chart-before-release case, so these values stay if no
                // option below is checked. In the else-if chain the first checked box wins, so its
                // order sets the priority.
                int SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                int SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                if (chkNewChartBeforeRelease.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                }
                else if (chkNewChartFirstTime.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_NEW_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (chkUpdateChartSms.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_UPDTAE_CHART_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_MINUTES_BEFORE_RELEASE));
                }
                else if (chkAddPassengerSms.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_ADD_PASS_SMS));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (chkMinuteMsg.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }
                else if (chkOnHandSms.Checked) 
                {
                    // All-on-hand takes precedence. Otherwise the single checkbox chooses between
                    // the single and all booking-hand receiver codes.
                    if (chkAllOnHand.Checked) 
                    {
                        SMSType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS));
                        SMSReceive = ((int)(CodeSet.CodeEnum.CM_ALL_ON_HAND));
                    }
                    else
                    {
                        SMSType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS));
                        SMSReceive = (chkOnHandSingle.Checked ? ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_SINGLE)) : ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_ALL)));
                    }

                }
                else if (chkStopChangeMsg.Checked) 
                {
                    SMSType = ((int)(CodeSet.CodeEnum.CM_CHANGEDNAME_MSG));
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_FIRST_TIME));
                }

                PROP_SaveSMS _Properties = new PROP_SaveSMS();
                // MessageType narrows SMSType for on-hand single and minute selected messages and
                // is sent as MType. The SMSType property set below receives the receiver code, not
                // this local SMSType.
                int MessageType = SMSType;
                if ((SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))) && (chkOnHandSingle.Checked))
                    MessageType = ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SINGLE_SMS));
                else if ((SMSType == ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG))) && (chkMinuteSelected.Checked))
                    MessageType = ((int)(CodeSet.CodeEnum.CM_MINUTE_SELECTED_MSG));
                _Properties.MType = MessageType;
                // For minute or on-hand messages with selected passengers, the receiver becomes
                // booking-hand-single and the selected pickups seed PNRList.
                if ((((SMSType == ((int)(CodeSet.CodeEnum.CM_MINUTE_MSG))) || (SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))))
                            && (chkSelectedPassengers.Checked))) 
                {
                    SMSReceive = ((int)(CodeSet.CodeEnum.CM_BOOKING_HAND_SINGLE));
                    _Properties.PNRList = SelectedPickups;
                }


                _Properties.TranType = ((int)(CodeSet.CodeEnum.TS_SAVE));
                _Properties.SMSType = SMSReceive;
                
                _Properties.CM_CompanyID = AppShared.Company_Id_Session;
                _Properties.BM_BranchID = AppShared.Branch_Id;
                
                // An Admin_User_Id of 0 uses the branch user. A nonzero id at or below
                // CM_SYSTEM_USERS_CREATED is used as is, and any larger id falls back to the
                // branch user.
                if ((AppShared.Admin_User_Id == 0))
                    _Properties.UM_UserID = AppShared.Branch_User_Id;
                else
                    _Properties.UM_UserID = ((AppShared.Admin_User_Id <= ((int)(CodeSet.CodeEnum.CM_SYSTEM_USERS_CREATED))) ? AppShared.Admin_User_Id : AppShared.Branch_User_Id);
                
                // Hours and minutes come from the combo text, not its index.
                _Properties.Hours = AppShared.ConvertToInt32(cmbHours.Text);
                _Properties.Minutes = AppShared.ConvertToInt32(cmbMinutes.Text);
                _Properties.JM_JourneyFrom = chartTrip.RTM_FromCityID;
                _Properties.JM_JourneyTo = chartTrip.RTM_ToCityID;
                _Properties.RM_RouteID = chartTrip.RM_RouteID;
                _Properties.RT_Time = chartTrip.RT_RouteTimeID;
                // The journey date is sent as an eight-digit year, month, day string with no
                // separators.
                _Properties.JM_JourneyStartDate = chartTrip.JM_JourneyStartDate.ToString("yyyyMMdd");

                // The first checked scope box wins, and the last two branches send the same code.
                // If none is checked, ForSelectedCityOnly keeps whatever PROP_SaveSMS starts with.
                if (chkSelectedPickup.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_SELECTED_PICKUP));
                else if (chkAllPickup.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP));
                else if (chkAllPickupReleased.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP_RELEASED));
                else if (c150ec7a85ddb567637bb514ed3770b9a.Checked) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_ALL_PICKUP_RELEASED));

                // A non-empty passenger selection overrides the pickup scope chosen above.
                if (((chkSelectedPassengers.Checked) 
                            && (!(string.IsNullOrEmpty(SelectedPickups))))) 
                    _Properties.ForSelectedCityOnly = ((int)(CodeSet.CodeEnum.CM_SELECTED_PASSANGER));

                _Properties.AdderssID = AppShared.ConvertToInt32(cmbAddress.SelectedValue);
                // Grid rows whose selected cell reads exactly "YES" add ",PNR" to PNRList.
                // Starting from null with rows A and B gives ",A" and then ",A,B", and the leading
                // comma is stripped to "A,B". If PNRList was already "X", the result is "X,A,B".
                if (((SMSType == ((int)(CodeSet.CodeEnum.CM_BOOKING_ON_HAND_SMS))) 
                            || (SMSType == ((int)(CodeSet.CodeEnum.CM_NAME_CHANGE_SMS)))))
                {
                    for (int i = 0; (i < c677c187c212b4171ba63d356e880d8ac.Rows.Count); i = (i + 1))
                    {
                        if ((AppShared.SafeString(c677c187c212b4171ba63d356e880d8ac.Rows[i].Cells[colSelected.Index].Value) == "YES"))
                            _Properties.PNRList = (_Properties.PNRList + ("," + AppShared.SafeString(c677c187c212b4171ba63d356e880d8ac.Rows[i].Cells[colPnrNo.Index].Value)));
                    }

                    if (_Properties.PNRList != null && _Properties.PNRList.StartsWith(",", StringComparison.Ordinal))
                        _Properties.PNRList = _Properties.PNRList.Remove(0, 1);
                }

                System.Data.DataTable _dtPickup = new System.Data.DataTable();
                int seprateindex;
                string _postedData;               
                if ((SMSType == (int)(CodeSet.CodeEnum.CM_NAME_CHANGE_SMS)))
                {
                    // The DataSource is copied so that setting RowFilter does not change the view
                    // of the combo's own table. The filter reads "SC_StopCardID=<selected value>".
                    _dtPickup = ((System.Data.DataTable)(cmbPickupCity.DataSource)).Copy();
                    _dtPickup.DefaultView.RowFilter = "SC_StopCardID" + "=" + cmbPickupCity.SelectedValue.ToString();
                    _dtPickup = _dtPickup.DefaultView.ToTable();

                    // The old stop name is cut before the AppShared.issplit separator. If no row
                    // matches or the separator is missing, Rows[0] or Substring throws and the
                    // outer catch logs it.
                    seprateindex = _dtPickup.Rows[0]["SC_StopName"].ToString().IndexOf(AppShared.issplit);
                    _Properties.Old_PickupID = AppShared.ConvertToInt32(_dtPickup.Rows[0]["SC_StopCardID"].ToString());
                    _Properties.Old_PickupName = _dtPickup.Rows[0]["SC_StopName"].ToString().Substring(0, seprateindex);
                    _Properties.Old_PickupTime = _dtPickup.Rows[0]["RTD_DepatureTime"].ToString();

                    // The new pickup is looked up in dtActivePickups by the pickup point combo.
                    // Its time joins the three labels with colons, so "07", "30" and "00" give
                    // "07:30:00".
                    _dtPickup = dtActivePickups.Copy();
                    _dtPickup.DefaultView.RowFilter = "SC_StopCardID" + "=" + cmbPickupPoint.SelectedValue.ToString();
                    _dtPickup = _dtPickup.DefaultView.ToTable();
                    _Properties.New_PickupID = AppShared.ConvertToInt32(_dtPickup.Rows[0]["TP_PickupID"].ToString());
                    _Properties.New_PickupName = _dtPickup.Rows[0]["TP_Name"].ToString();
                    _Properties.New_PickupTime = lblNewPickupHour.Text.ToString() + ":" + lblNewPickupMinute.Text.ToString() + ":" + lblNewPickupSecond.Text.ToString();
                }

                // Bus capacity is sent as the combo's selected index, while bus type uses its
                // selected value.
                _Properties.Buscat = AppShared.ConvertToInt32(cmbBusCapacity.SelectedIndex);
                _Properties.BusTyp = AppShared.ConvertToInt32(cmbBusType.SelectedValue);
                _Properties.PSI_IsSameDay = AppShared.ConvertToInt32(chartTrip.PSI_IsSameDay);
                // The email flag is sent as the TYPE_TRUE or TYPE_FALSE code rather than a bool.
                _Properties.IsSendEmail = ((chkSendEmail.Checked) ? (int)(CodeSet.CodeEnum.TYPE_TRUE) : (int)(CodeSet.CodeEnum.TYPE_FALSE));
                _Properties.EmailSubject = AppShared.SafeString(lblEmailSubject.Text);
                _Properties.Remarks = AppShared.SafeString(c09f37c6e62ada3f1fdf73cbbdbb3308c.Text);
                _Properties.ManulText = AppShared.SafeString(lblManualText.Text);

                // A stop-change message sends the old and new stop ids and an empty mobile number.
                if ((SMSType == (int)(CodeSet.CodeEnum.CM_CHANGEDNAME_MSG)))
                {
                    _Properties.scidold = AppShared.ConvertToInt32(cmbOldStop.SelectedValue);
                    _Properties.scidnew = AppShared.ConvertToInt32(cmbNewStop.SelectedValue);
                    _Properties.mobileno = "";
                }

                // Json.NET serialises the public members of _Properties into the request body.
                _postedData =  JsonConvert.SerializeObject(_Properties);
                string SMSApiURL = AppShared.DomainName_SMS + "api/Schedule/get_Sms_Messages";
                
                try
                {
                    
                        // The callback is created once and then reused. Assigning it to
                        // ServicePointManager applies it to every later HTTPS request in the
                        // process, not just this one.
                        if (certValidationCallback == null)
                        {
                            certValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);
                        }

                        ServicePointManager.ServerCertificateValidationCallback = certValidationCallback;

                        // This enables Expect: 100-continue and restricts later connections to TLS
                        // 1.2. Both are process-wide settings.
                        System.Net.ServicePointManager.Expect100Continue = (0 != 1);
                        System.Net.ServicePointManager.SecurityProtocol = System.Net.SecurityProtocolType.Tls12;
                        WebClient wbClient = new WebClient();
                        wbClient.Headers.Add("content-type", "application/json");
                        // UploadString blocks the UI thread until the server replies. The response
                        // text is not read, and the form closes after any successful reply.
                        string Response = wbClient.UploadString(SMSApiURL, "POST", _postedData);
                        Application.DoEvents();
                        Close();
                    
                }
                catch (WebException wex)
                {
                    // A connection failure or error status is only logged, together with the URL,
                    // the payload and the exception. No message is shown and the form stays open.
                    AppShared.SetErrorLog("Unable to connect SMS server!. Need manually send the SMS. " + SMSApiURL + _postedData + wex);
                }
                
                #endregion
            }
            catch (Exception ex)
            {
                // Any other exception, including failed lookups above, is logged with a fixed
                // prefix and nothing is shown to the user.
                AppShared.SetErrorLog("clse2445" + ex);
            }
        }

        private void btnCancel_Click_1(object sender, EventArgs e)
        {
            // Cancel clears the table and the email subject, remarks and data strings shared
            // through AppShared before closing. OK leaves these values untouched.
            AppShared.OnChartSMS_tbl = new System.Data.DataTable();
            AppShared.OnChartSMS_Email_Sublect = "";
            AppShared.OnChartSMS_Email_Remarks = "";
            AppShared.OnChartSMSData = "";
            this.Close();

        }
    }

}
