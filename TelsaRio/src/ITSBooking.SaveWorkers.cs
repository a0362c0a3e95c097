/*
 * Runs the booking save and its follow-up messaging on background workers for the booking form.
 * bgTxnSave_DoWork picks one of four save paths from the ticket's transaction type, booking type
 * and the user's rights, and stores the result on the ticket it returns.
 * bgTxnSave_RunWorkerCompleted then prints on success or shows an error, resets the UI and moves
 * focus back to the route-time list. The SMS/email workers pass their argument to
 * TicketMessageSend or BindEmailDataTable; their completed handlers are empty.
 * BookingProgressChanged rebinds the route-time combo from the static dtRouteTimeCount while
 * trying to keep the current selection.
 */
namespace TelsaRio {
    using TelsaRio;
    using TelsaRio.Class;
    using TelsaRio.Class.Properties;
    using System;
    using System.CodeDom;
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Data;
    using System.Net;
    using System.Net.Security;
    using System.Net.WebSockets;
    using System.Resources;
    using System.Runtime.CompilerServices;
    using System.Runtime.Serialization.Formatters.Binary;
    using System.Runtime.Versioning;
    using System.Security.Cryptography.X509Certificates;
    using System.Timers;
    using System.Windows.Forms;

    public partial class ITSBooking : Form {

        /// <summary>
        /// Reads the selection before rebinding, because assigning a new DataSource resets
        /// SelectedValue. Is_Binding stays true only while DataSource and the member names are set.
        /// After rebinding, the saved id is looked up in a copy of the table, for example id 12
        /// gives the filter "RT_RouteTimeId =12". On a match, AllowBooking is copied and the
        /// selection is restored. With no match the selection is left as the rebind set it. Any
        /// exception is swallowed, so a failure part-way can leave Is_Binding true.
        /// </summary>
        private void BookingProgressChanged(object sender, RunWorkerCompletedEventArgs e) {
            try {
                this.selectedRouteTimeId = AppShared.ConvertToInt32(this.cmb_RouteTimeCount.SelectedValue);
                this.Is_Binding = true;
                // Duplicate rows are removed before binding, and dtRouteTimeCountSaved keeps a
                // separate copy of the cleaned table.
                ITSBooking.dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(ITSBooking.dtRouteTimeCount);
                this.dtRouteTimeCountSaved = ITSBooking.dtRouteTimeCount.Copy();
                this.cmb_RouteTimeCount.DataSource = ITSBooking.dtRouteTimeCount;
                this.cmb_RouteTimeCount.DisplayMember = "RT_RouteTimeNo";
                this.cmb_RouteTimeCount.ValueMember = "RT_RouteTimeId";
                this.Is_Binding = false;
                DataTable dt = ITSBooking.dtRouteTimeCount.Copy();
                // An empty table gets no filter, and ToTable below then returns an empty table, so
                // the second check skips the restore.
                if (dt.Rows.Count > 0) {
                    dt.DefaultView.RowFilter = "RT_RouteTimeId =" + this.selectedRouteTimeId.ToString();
                }
                dt = dt.DefaultView.ToTable();
                if (dt.Rows.Count > 0) {
                    this.c0affa9c953d3b0763485b7674ebbbbd1 = AppShared.ConvertToInt32(dt.Rows[0]["AllowBooking"]);
                    this.cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["RT_RouteTimeId"]);
                }
                this.c9d9d24613b1efb5e187dd041ba00e8ca = false;
                this.BookingProgressChangedUI();
                this.c7849d9b9e412cb5e07863f7c3d0514b5.Text = "Show &All";
                this.c7849d9b9e412cb5e07863f7c3d0514b5.Enabled = false;
            } catch {
            }
        }

        /// <summary>
        /// Expects a PROP_SaveTicket as the worker argument. It returns the same ticket in e.Result
        /// with SaveResp, Amenities and RT_ISIncludeTax filled in. Resp.IsSuccess is set false here
        /// and never changed in this method.
        /// </summary>
        private void bgTxnSave_DoWork(object sender, DoWorkEventArgs e) {
            PROP_SaveTicket tkt = new PROP_SaveTicket();
            tkt = (PROP_SaveTicket)e.Argument;
            TelsaRio.Class.Properties.PROP_SaveResp Resp = new TelsaRio.Class.Properties.PROP_SaveResp();
            Resp.IsSuccess = false;
            try {
                string NewPnrNo = "";
                // Modify with an added fare: needs the same booking type as the original, a
                // positive GA_AddFareOnModify and OS_AllowModifyCharge. If validation fails,
                // nothing is saved, NewPnrNo stays empty and PrintData is not set.
                if ((tkt.TranType == AppShared.TransactionType.Modify) && (tkt.BTM_BookingTypeID == this.modifyBookingData.BTM_BookingTypeID) && (((tkt.BTM_BookingTypeID == this.modifyBookingData.BTM_BookingTypeID) && (AppShared.UserRightsGA.GA_AddFareOnModify > 0)) && tkt.OS_AllowModifyCharge)) {
                    // When tax is not included, tax and round-up are taken out of the payable
                    // amount. The validation amount then adds them back with the extra fare.
                    // Example: payable 1050, tax 45, round-up 5, add-fare 100 gives a stored 1000
                    // and a validated 1150.
                    if (this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax == 0) {
                        tkt.JM_PayableAmount -= tkt.ServiceTaxRoundUpAmt + tkt.ServiceTaxAmt;
                    }
                    if (this.ValidateJourneyDateForSave(tkt.JM_PNRNO, tkt.BTM_BookingTypeID, true, false, false, tkt.JM_PayableAmount + AppShared.UserRightsGA.GA_AddFareOnModify + ((this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax == ((int)ITSEnum.YesNo.Yes)) ? 0D : tkt.ServiceTaxAmt + tkt.ServiceTaxRoundUpAmt))) {
                        tkt.TranType = AppShared.TransactionType.MODIFYWITHFARE;
                        tkt.JM_TDRCharge = AppShared.UserRightsGA.GA_AddFareOnModify;
                        tkt.JM_Remarks += "(On modify " + tkt.JM_PNRNO;
                        tkt.JM_SpecialRemarks = tkt.JM_SpecialRemarks;
                        Resp.PrintData = ITSDatabase.BOOKING(tkt, out NewPnrNo);
                    }
                } else if (((tkt.TranType == AppShared.TransactionType.Modify) && (tkt.BTM_BookingTypeID == this.modifyBookingData.BTM_BookingTypeID)) && ((((tkt.BTM_BookingTypeID == this.modifyBookingData.BTM_BookingTypeID) && AppShared.UserRightsGA.AllowFareChange) && AppShared.UserRightsGA.GA_AllowBookWithNewFare) && !this.modifyBookingData.IsPrepaidBranch_PNRNo) && ((AppShared.Company_Id_Session == AppShared.ConvertToInt32(tkt.CM_CompanyID)) && ((this.modifyBookingData.JM_PayableAmount - ((this.modifyBookingData.JM_IsIncludeTax == ((int)ITSEnum.YesNo.Yes)) ? 0D : this.modifyBookingData.ServiceTaxAmount)) != (tkt.JM_PayableAmount - ((this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax == ((int)ITSEnum.YesNo.Yes)) ? 0D : tkt.ServiceTaxAmt + tkt.ServiceTaxRoundUpAmt))))) {
                    bool GA_AllowBookWithNewFare = true;
                    // Without the return-booking right, a route whose from-city is set and differs
                    // from the branch city blocks the rebooking. In that case nothing is saved.
                    if ((!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking && (AppShared.Branch_CityId != this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID)) && (this.c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID != 0)) {
                        GA_AllowBookWithNewFare = false;
                    }
                    if (GA_AllowBookWithNewFare) {
                        if (this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax == 0) {
                            tkt.JM_PayableAmount -= tkt.ServiceTaxRoundUpAmt + tkt.ServiceTaxAmt;
                        }
                        if (this.ValidateJourneyDateForNewFare(tkt.JM_PNRNO, tkt.BTM_BookingTypeID, true, false, false, tkt.JM_PayableAmount + ((this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax == ((int)ITSEnum.YesNo.Yes)) ? 0D : tkt.ServiceTaxAmt + tkt.ServiceTaxRoundUpAmt))) {
                            tkt.TranType = AppShared.TransactionType.CANCLEADDNEWBOOKING;
                            Resp.PrintData = ITSDatabase.BOOKING(tkt, out NewPnrNo);
                        }
                    }
                } else if (AppShared.UserRightsGA.GA_AllowMultyDateAgentQuota_Exe && ((tkt.TranType == AppShared.TransactionType.NEW) && ((tkt.BTM_BookingTypeID == AppShared.BookingType.Agent) && (tkt.JM_JourneyStartDate.ToString("dd-MMM-yyyy") != tkt.QuotaEndDate.ToString("dd-MMM-yyyy"))))) {
                    Resp.PrintData = ITSDatabase.InsertAgentQuota(tkt, out NewPnrNo);
                } else {
                    Resp.PrintData = ITSDatabase.BOOKING(tkt, out NewPnrNo);
                }
                // Runs for every path, so LastBookingPNR becomes empty when a validation above
                // blocked the save.
                AppShared.LastBookingPNR = NewPnrNo;
                Resp.Status = NewPnrNo;
                tkt.SaveResp = Resp;
                tkt.Amenities = AppShared.localAmenities;
                tkt.RT_ISIncludeTax = this.c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax;
                e.Result = tkt;
            } catch (Exception exp) {
                // Rethrowing makes the exception reach bgTxnSave_RunWorkerCompleted as e.Error.
                // The log tag names BookingProgressChanged, not this method.
                AppShared.SetErrorLog("\n [BookingProgressChanged]\n" + exp.ToString());
                throw;
            }
        }

        /// <summary>
        /// e.Result is read only when e.Error is null, since reading Result after a worker failure
        /// throws. The UI cleanup after the try runs whatever the outcome.
        /// </summary>
        private void bgTxnSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
            try {
                if (e.Error != null) {
                    ZalviRen.Show("The booking could not be saved. Please try again.", AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Error);
                } else {
                    this.BackProcessPrint((PROP_SaveTicket)e.Result);
                }
            } catch (Exception exp) {
                AppShared.SetErrorLog("\n [bgTxnSave_RunWorkerCompleted]\n" + exp.ToString());
            }
            if (SyteVel.DateSet.ToString() == "AC") {
                this.cmb_RouteTimeCount.Focus();
            } else {
                this.cmbFromCity.Focus();
            }
            this.c8d54393014ca54d016aafbb3452c20dc.Text = "";
            this.c3323a802fb44f7b37ee675b8afd5b6bc.Text = "";
            // The form is reset only after a successful save, so a failed save keeps the entered
            // data for another try.
            if (e.Error == null) {
                this.ResetEntireForm();
            }
            this.c7162fea24f0b12b41d6bbfe4b4b6a585.Visible = false;
            this.ce14a228e8cd033d61b7424ab6fe9fb78.Visible = false;
            this.c7162fea24f0b12b41d6bbfe4b4b6a585.Enabled = false;
            this.ce14a228e8cd033d61b7424ab6fe9fb78.Enabled = false;
            this.c7659fd8b2d7f9dab74dc7718866cc6a7.Visible = false;
            this.cd04e8334acef84aa5f6ee38c96e31149.Text = "Booking in Progress";
            // Calls the link handler directly with the first link of that label, and needs Links
            // to hold at least one entry.
            this.linkLabel1_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(this.c4ae837ac12e0c2cdc98905c0939fa0b1.Links[0]));
            this.cmb_RouteTimeCount.Focus();
            // A synthetic Down key is sent to the route-time combo's KeyDown handler after
            // focusing it.
            this.cmb_RouteTimeCount_KeyDown(this.cmb_RouteTimeCount, new KeyEventArgs(Keys.Down));
        }

        /// <summary>
        /// Setting e.Cancel does not stop the send below, which runs whether or not cancellation
        /// was requested. If sender is not a BackgroundWorker, the null dereference is swallowed.
        /// </summary>
        private void bgwAgentDuplicate_DoWork(object sender, DoWorkEventArgs e) {
            try {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending) {
                    e.Cancel = true;
                }
            } catch {
            }
            this.TicketMessageSend(e.Argument);
        }

        private void bgwAgentDuplicate_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }

        /// <summary>
        /// Same pattern as bgwAgentDuplicate_DoWork: the cancellation check does not prevent
        /// TicketMessageSend from running.
        /// </summary>
        private void bgwEmail_DoWork(object sender, DoWorkEventArgs e) {
            try {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending) {
                    e.Cancel = true;
                }
            } catch {
            }
            this.TicketMessageSend(e.Argument);
        }

        private void bgwEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }

        private void bgwOnBoardEmail_DoWork(object sender, DoWorkEventArgs e) {
            this.BindEmailDataTable(e.Argument);
        }

        private void bgwOnBoardEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }

        /// <summary>
        /// Expects a DataTable with smsGroupBy and BM_BranchMobileNo columns. An "SMS" column is
        /// added and set to 1 or 0 per row from the send result. Adding the column fails if it
        /// already exists, and the catch then skips all sending. Any exception stops the remaining
        /// rows and is logged.
        /// </summary>
        private void BindEmailDataTable(object objdata) {
            try {
                DataTable dt = (DataTable)objdata;
                dt.Columns.Add("SMS", typeof(int));
                // OnChartSMS_tbl is replaced with a new empty table and not filled in this method.
                AppShared.OnChartSMS_tbl = new DataTable();
                for (int rowCount = 0; rowCount < dt.Rows.Count; rowCount++) {
                    PROP_SMS prop = new PROP_SMS();
                    prop = ITSDatabase.GetSMSCredential(dt, prop);
                    prop.Message = AppShared.SafeString(dt.Rows[rowCount]["smsGroupBy"]) + "\r\n" + AppShared.OnChartSMS_Email_Remarks;
                    prop.MobileNo = AppShared.SafeString(dt.Rows[rowCount]["BM_BranchMobileNo"]);
                    prop.CM_CompanyID = AppShared.Company_Id_Session;
                    prop.BM_BranchID = AppShared.Branch_Id;
                    prop.BUM_BranchUserID = AppShared.Branch_User_Id;
                    prop.RM_RouteID = this.c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
                    prop.RT_RouteTimeID = this.c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
                    prop.BookingTypeID_Cur = (AppShared.BookingType)AppShared.SMSTType;
                    prop.TranType = AppShared.TransactionType.NEW;
                    dt.Rows[rowCount]["SMS"] = PRIRITOR.SendMessage_Web(prop) ? 1 : 0;
                }
                // The email pass runs only if the table has an EmailId column, and skips rows
                // whose EmailId is empty.
                if (dt.Columns.Contains("EmailId")) {
                    for (int rowCount = 0; rowCount < dt.Rows.Count; rowCount++) {
                        if (AppShared.SafeString(dt.Rows[rowCount]["EmailId"].ToString()) != "") {
                            // The callback is created once and reused. It accepts a server
                            // certificate only when there are no SSL policy errors. These
                            // ServicePointManager settings are process-wide and affect every later
                            // request, not just this one.
                            if (null == strictCertificateCallback) {
                                strictCertificateCallback = new RemoteCertificateValidationCallback((o, certificate, chain, errors) => errors == SslPolicyErrors.None);
                            }
                            ServicePointManager.ServerCertificateValidationCallback = strictCertificateCallback;
                            ServicePointManager.Expect100Continue = false;
                            ServicePointManager.SecurityProtocol = SecurityProtocolType.Ssl3 | SecurityProtocolType.Tls | SecurityProtocolType.Tls11 | SecurityProtocolType.Tls12;
                            WebClient wc = new WebClient();
                            wc.Headers.Add("User-Agent", "Users " + AppShared.CurrentTelsaRioAssembly);
                            string Datas = "";
                            string Uri = AppShared.DomainName_Email + "/EmailWS/EmailSendWeb.aspx?id=";
                            // Builds a key=value query string. "&" in the company name becomes
                            // "and" so it cannot split a field. The CC address depends on whether
                            // OnDatabase is Testing.
                            Datas = string.Concat(new object[] { 
                                "CM_CompanyID=", AppShared.Company_Id_Session, "&CM_CompanyName=", AppShared.CompanyName.Replace("&", "and"), "&EmailId=", dt.Rows[rowCount]["EmailId"].ToString(), "&REPORTTILE=", AppShared.OnChartSMS_Email_Sublect, 
                                "&CstTXT=", dt.Rows[rowCount]["smsGroupBy"].ToString(), "\r\n", AppShared.OnChartSMS_Email_Remarks, "&CCEMAIL=", (AppShared.OnDatabase == ITSEnum.ModelType.Testing) ? "qa-inbox@mail.example" : "copies@mail.example"
                             });
                            // After encryption with SMS_Key, several characters are swapped for
                            // fixed tokens so the text can travel in the URL's id parameter. The
                            // receiver must reverse the same substitutions.
                            Datas = AppShared.EncryptString(Datas, AppShared.SMS_Key);
                            Datas = Datas.Replace("+", "AA776aaWW");
                            Datas = Datas.Replace("/", "ZZ776zzOO");
                            Datas = Datas.Replace("=", "SS776ssGG");
                            Datas = Datas.Replace(",", "CC776ccEE");
                            Datas = Datas.Replace("{", "EE776eeYY");
                            Datas = Datas.Replace("}", "MM776mmTT");
                            Datas = Datas.Replace(":", "LL776llOO");
                            Uri = Uri + Datas;
                            // Posts an empty body with the data carried in the URL. The response
                            // is not checked.
                            string s = wc.UploadString(Uri, "POST", "");
                        }
                    }
                }
            } catch (Exception ex) {
                AppShared.SetErrorLog("\n [BindEmailDataTable]\n" + ex.ToString());
            }
        }

        /// <summary>
        /// Same as bgwOnBoardEmail_DoWork: the argument must be the DataTable that
        /// BindEmailDataTable expects.
        /// </summary>
        private void bgwOnChartEmail_DoWork(object sender, DoWorkEventArgs e) {
            this.BindEmailDataTable(e.Argument);
        }

        private void bgwOnChartEmail_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e) {
        }
    }
}
