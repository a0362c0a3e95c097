/*
 * Shows a wallet login dialog for a booking payment. A constructor posts a login or verification
 * request to a SOAP wallet service, Load then decides from the stored reply whether the dialog
 * stays open, and the buttons resend or submit the OTP. Every service call goes through
 * CallWebService, which wraps a hand-built request element in a SOAP envelope via SchemaSource,
 * posts it, and turns each ITSAgent element of the reply into a row of the first DataSet table.
 * The reply fields are shared between constructors, Load and click handlers; the mobile number and
 * partner code from the login reply go back as OrderNo and Token in later calls. The outcome
 * reaches the caller through DialogResult and, on a verified OTP, AppShared.WCD_OrderNo.
 */
using TelsaRio;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Security;
using System.Windows.Forms;
using System.Xml;



namespace TelsaRio
{
    /// <summary>
    /// Summary description for ITS_OnlineWallet.
    /// </summary>
    /// 
    public class ITS_OnlineWallet : System.Windows.Forms.Form
    {
        /// <summary>
        /// Set only by the integer constructor; Load then closes the dialog with Abort even when
        /// the verification reply reports success.
        /// </summary>
        private bool blnSubmited = false;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label lblTitel;
        private System.Windows.Forms.TextBox txtOTP;
        private System.Windows.Forms.Label lblAgentNumber;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnRetry;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAmount;
        private System.Windows.Forms.Button btnResend;
        private System.Windows.Forms.Button btnResendSMS;

        /// <summary>
        /// Login path: adds the TDR charge to the amount, fills the labels, and sends the full
        /// booking to the service before the form is shown. Load reads the reply fields stored
        /// here, so they must be set before Load runs.
        /// </summary>
        public ITS_OnlineWallet(PROP_WalletBooking obj, string Type)
        {
            #region UWLogin

            // Reset first so a skipped or failed service call leaves empty values, which Load
            // treats as a failed login.
            ErrorCode = "";
            ErrorMsg = "";
            WalletOtpSuccess = "";
            WalletMobileNo = "";
            WCM_PartnerCode = "";
            UserIPAddress = "";
            AgentNumber = "";

            #endregion

            // Controls must exist before the labels and buttons below are touched.
            InitializeComponent();

            // A percentage surcharge is added before the amount is shown and sent. Example:
            // TotalAmount 1000 with WCD_TDRChargesPer 2.5 gives WCD_TDRChargesAmt 25.00 and a
            // TotalAmount of 1025.
            if (AppShared.WCD_TDRChargesPer > 0)
            {
                AppShared.WCD_TDRChargesAmt = Math.Round((obj.TotalAmount * AppShared.WCD_TDRChargesPer / 100), 2);
                obj.TotalAmount = obj.TotalAmount + AppShared.WCD_TDRChargesAmt;
            }

            lblTitel.Text = AppShared.WCM_CompanyName + " Wallet Login";
            // Fills UserIPAddress, which goes into the IPAddress element of the request below.
            GetAgentIPAddress();

            this.Text = AppShared.WCM_CompanyName;
            WalletOtpSuccess = "";

            lblAmount.Text = obj.TotalAmount.ToString(AppShared.CurrencyFormat);

            //Color code
            this.BackColor = AppShared.SearchBackColor;

            // Every button shares the send button's background, taken from
            // AppShared.FormBackColor.
            btnSend.BackColor = AppShared.FormBackColor;
            btnCancel.BackColor = btnSend.BackColor;
            btnRetry.BackColor = btnSend.BackColor;
            btnResend.BackColor = btnSend.BackColor;
            btnResendSMS.BackColor = btnSend.BackColor;

            // Runs before btnSend is set to black, so Resend SMS keeps btnSend's designer fore
            // colour while the other buttons turn black.
            btnResendSMS.ForeColor = btnSend.ForeColor;
            btnSend.ForeColor = System.Drawing.Color.Black;
            btnResend.ForeColor = btnSend.ForeColor;
            btnCancel.ForeColor = btnSend.ForeColor;
            btnRetry.ForeColor = btnSend.ForeColor;

            lblAgentNumber.ForeColor = System.Drawing.Color.White;
            lblTitel.ForeColor = lblAgentNumber.ForeColor;
            label1.ForeColor = lblAgentNumber.ForeColor;
            label2.ForeColor = lblAgentNumber.ForeColor;
            lblAmount.ForeColor = lblAgentNumber.ForeColor;

            txtOTP.Text = "";

            // Stays disabled until txtOTP_KeyUp sees at least six characters.
            btnSend.Enabled = false;

            lblAgentNumber.Text = obj.MobileNo;
            // Kept for the resend and submit requests, which send it as AgentNumber.
            AgentNumber = obj.MobileNo;

            DataSet ds = new DataSet();
            try
            {
                // Without a wallet key no request is sent, the reply fields stay empty and Load
                // closes the dialog as a failed login.
                if (AppShared.WCD_WalletKey != "")
                {
                    // Booking fields pass through XmlText so characters like & or < in names or
                    // comments cannot break the element; the amount is written as-is.
                    string _StrXML = "<ITSAgent_UpdateUWLoginLog xmlns=\"http://tempuri.org/\">" + "<XMLData> " + "<Branch_ID>" +
                           AppShared.Branch_Id.ToString() + "</Branch_ID>" +
                            "<User_ID>" + Convert.ToString(AppShared.Branch_User_Id) + "</User_ID>" +
                            "<UserSessionID>" + Convert.ToString(AppShared.Company_Id_Session) + "</UserSessionID>" +
                            "<UserAgent>TelsaRio</UserAgent>" +
                            "<IPAddress>" + UserIPAddress + "</IPAddress>" +
                            "<Registration_ID>" + AppShared.RegistrationID.ToString() + "</Registration_ID>" +
                            "<WalletKey>" + AppShared.WCD_WalletKey.ToString() + "</WalletKey>" +
                            "<MerchantID>" + AppShared.WCM_ID.ToString() + "</MerchantID>" +
                            "<ArrangementID>" + XmlText(obj.ArrangementID) + "</ArrangementID>" +
                            "<CityTime>" + XmlText(obj.CityTime) + "</CityTime>" +
                            "<Comment>" + XmlText(obj.Comment) + "</Comment>" +
                            "<Email>" + XmlText(obj.Email) + "</Email>" +
                            "<FromCityID>" + XmlText(obj.FromCityID) + "</FromCityID>" +
                            "<FromCityName>" + XmlText(obj.FromCityName) + "</FromCityName>" +
                            "<JourneyDate>" + XmlText(obj.JourneyDate) + "</JourneyDate>" +
                            "<MobileNo>" + XmlText(obj.MobileNo) + "</MobileNo>" +
                            "<Name>" + XmlText(obj.Name) + "</Name>" +
                            "<PickupID>" + XmlText(obj.PickupID) + "</PickupID>" +
                            "<PickupName>" + XmlText(obj.PickupName) + "</PickupName>" +
                            "<PickupTime>" + XmlText(obj.PickupTime) + "</PickupTime>" +
                            "<PromoCode>" + XmlText(obj.PromoCode) + "</PromoCode>" +
                            "<RouteCompanyID>" + XmlText(obj.RouteCompanyID) + "</RouteCompanyID>" +
                            "<RouteID>" + XmlText(obj.RouteID) + "</RouteID>" +
                            "<RouteTime>" + XmlText(obj.RouteTime) + "</RouteTime>" +
                            "<RouteTimeID>" + XmlText(obj.RouteTimeID) + "</RouteTimeID>" +
                            "<SeatList>" + XmlText(obj.SeatList) + "</SeatList>" +
                            "<SenderIP>" + AppShared.sendreIP + "</SenderIP>" +
                            "<ToCityID>" + XmlText(obj.ToCityID) + "</ToCityID>" +
                            "<ToCityName>" + XmlText(obj.ToCityName) + "</ToCityName>" +
                            "<TotalAmount>" + obj.TotalAmount + "</TotalAmount>" +
                             "</XMLData>" + "</ITSAgent_UpdateUWLoginLog>";

                    ds = CallWebService(_StrXML, "ITSAgent_UpdateUWLoginLog");

                    string _LogRequest = AppShared.SafeString("ID=ITSAgent_UpdateUWLoginLog&" + _StrXML);         //update log
                    int _Registration_Id = AppShared.ConvertToInt32(AppShared.RegistrationID);

                    // A reply with one column or none is treated as having no result, so the
                    // fields keep their empty values.
                    if (ds.Tables[0].Columns.Count > 1)
                    {
                        ErrorCode = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorCode"].ToString());
                        ErrorMsg = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorMsg"].ToString());
                        // Saved for later calls, where it is sent as the OrderNo element.
                        WalletMobileNo = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletMobileNo"].ToString());
                        if (ds.Tables[0].Columns.Contains("WalletOtpSuccess"))
                        {
                            WalletOtpSuccess = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletOtpSuccess"].ToString());
                        }
                        if (ds.Tables[0].Columns.Contains("PartnerCode"))
                        {
                            // Saved for later calls, where it is sent as the Token element.
                            WCM_PartnerCode = AppShared.SafeString(ds.Tables[0].Rows[0]["PartnerCode"].ToString());
                        }
                        // Writes one log row with ids and codes taken from the reply row, plus the
                        // request text and the caller's mobile number.
                        ITSDatabase.AddITSPLWalletLog(AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["User_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_User_ID"]), WalletMobileNo, AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorCode"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorMsg"]), WalletOtpSuccess, obj.MobileNo, WCM_PartnerCode, _LogRequest, UserIPAddress, _Registration_Id);
                    }
                }
                else
                {
                    ZalviRen.Show("Online - Wallet :WalletKey is not found , Please contact administrator", "Agent Wallet - Login", ZalviRen.MessageIcon.Question);
                    AppShared.SetErrorLog("Wallet Login is not found.  Try again,If you still face this same problem, Please contact administrator");
                }
            }

            catch (Exception e)
            {
                // Any error here, including a reply without tables, is only logged; Load then sees
                // the failure through the empty fields.
                AppShared.SetErrorLog("PayMODESSL - Register - SSLPaymentResponse - ERROR : " + e.ToString());
            }
        }

        /// <summary>
        /// Verification path: sends the order id, PNR and amount from obj instead of the full
        /// booking, and marks the dialog as already submitted.
        /// </summary>
        public ITS_OnlineWallet(PROP_WalletBooking obj, int Type)
        {
            #region
            ErrorCode = "";
            ErrorMsg = "";
            WalletOtpSuccess = "";
            WalletMobileNo = "";
            WCM_PartnerCode = "";
            UserIPAddress = "";
            AgentNumber = "";
            #endregion

            InitializeComponent();
            GetAgentIPAddress();

            // Makes a successful reply close the dialog with Abort in Load instead of waiting for
            // an OTP.
            blnSubmited = true;
            this.Text = AppShared.WCM_CompanyName;

            WalletOtpSuccess = "";
            lblAmount.Text = obj.TotalAmount.ToString(AppShared.CurrencyFormat);
            txtOTP.Text = "";

            btnSend.Enabled = false;
            DataSet ds = new DataSet();
            try
            {
                {   //verifies the agentno and otp

                    // The amount is sent in the SignatureHash element; the order id goes as
                    // OrderNo and the PNR as Token.
                    string _StrXML = "<ITSAgent_UpdateUWLoginLog xmlns=\"http://tempuri.org/\">" + "<XMLData> " + "<Branch_ID>" +
                            AppShared.Branch_Id + "</Branch_ID>" +
                             "<User_ID>" + Convert.ToString(AppShared.Branch_User_Id) + "</User_ID>" +
                             "<UserSessionID>" + Convert.ToString(AppShared.Company_Id_Session) + "</UserSessionID>" +
                             "<UserAgent>TelsaRio</UserAgent>" +
                             "<IPAddress>" + UserIPAddress + "</IPAddress>" +
                             "<Registration_ID>" + AppShared.RegistrationID + "</Registration_ID>" +
                             "<WalletKey>" + AppShared.WCD_WalletKey + "</WalletKey>" +
                             "<MerchantID>" + AppShared.WCM_ID + "</MerchantID>" +
                             "<AgentNumber>" + XmlText(obj.MobileNo) + "</AgentNumber>" +
                             "<OrderNo>" + XmlText(obj.OrderId) + "</OrderNo>" +
                             "<Token>" + XmlText(obj.JM_PNRNO) + "</Token>" +
                             "<SignatureHash>" + obj.TotalAmount + "</SignatureHash>" +
                             "</XMLData>" + "</ITSAgent_UpdateUWLoginLog>";

                    ds = CallWebService(_StrXML, "ITSAgent_UpdateUWLoginLog");

                    string _LogRequest = AppShared.SafeString("ID=ITSAgent_UpdateUWLoginLog&" + _StrXML);         //update log
                    int _Registration_Id = AppShared.ConvertToInt32(AppShared.RegistrationID);

                    // Same reply handling as the login constructor: fields are taken only when the
                    // first table has more than one column.
                    if (ds.Tables[0].Columns.Count > 1)
                    {
                        ErrorCode = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorCode"].ToString());
                        ErrorMsg = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorMsg"].ToString());
                        WalletMobileNo = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletMobileNo"].ToString());

                        if (ds.Tables[0].Columns.Contains("WalletOtpSuccess"))
                        {
                            WalletOtpSuccess = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletOtpSuccess"].ToString());
                        }
                        if (ds.Tables[0].Columns.Contains("PartnerCode"))
                        {
                            WCM_PartnerCode = AppShared.SafeString(ds.Tables[0].Rows[0]["PartnerCode"].ToString());
                        }

                        ITSDatabase.AddITSPLWalletLog(AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["User_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_User_ID"]), WalletMobileNo, AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorCode"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorMsg"]), WalletOtpSuccess, obj.MobileNo, WCM_PartnerCode, _LogRequest, UserIPAddress, _Registration_Id);
                    }
                }
            }

            catch (Exception e)
            {
                AppShared.SetErrorLog("PayMODESSL - Register - SSLPaymentResponse - ERROR : " + e.ToString());
            }
        }
        /// <summary>
        /// Filled from the login reply and echoed back as OrderNo and Token by the resend and
        /// submit requests.
        /// </summary>
        string WalletMobileNo = "", WCM_PartnerCode = "";
        /// <summary>
        /// Load and the handlers treat only ErrorCode "00" together with ErrorMsg "Success" as a
        /// success.
        /// </summary>
        string ErrorCode = "";
        string ErrorMsg = "";
        string WalletOtpSuccess = "";                           // Success message for User..
        string UserIPAddress = "";
        string AgentNumber = "";

        /// <summary>
        /// Escapes a value for element text with SecurityElement.Escape, e.g. "A&amp;B" becomes
        /// "A&amp;amp;B"; a null value ends up as an empty string.
        /// </summary>
        private static string XmlText(object value)
        {
            return SecurityElement.Escape(Convert.ToString(value)) ?? "";
        }

        /// <summary>
        /// The host name is not used. Only the IP address from ITSLogin.GetIPAddress is kept, and it goes into
        /// every request and log row.
        /// </summary>
        private void GetAgentIPAddress()
        {
            string strHostName = System.Net.Dns.GetHostName();
            UserIPAddress = ITSLogin.GetIPAddress();     //Agent IP Address
        }

        #region UW Related Web Services

        /// <summary>
        /// A failed login closes with Cancel; the result is set only on that path, since a result
        /// set during Load closes a modal dialog. Only a reply of "00" with "Success" keeps the
        /// dialog open for OTP entry, unless it was opened through the integer overload.
        /// </summary>
        private void ITS_OnlineWallet_Load(object sender, System.EventArgs e)
        {
            // Either value differing is enough to fail; a reply of "00" with any other message
            // still counts as a failure.
            if (ErrorCode != "00" || ErrorMsg != "Success")
            {
                DialogResult = DialogResult.Cancel;
                // The service's own message is preferred over the generic one when it sent one.
                if (WalletOtpSuccess != "")
                {
                    ZalviRen.Show(WalletOtpSuccess, AppShared.WCM_CompanyName, ZalviRen.MessageIcon.Warning);
                }
                else
                {
                    ZalviRen.Show("Agent Login has been Failed.. Please check it..", "Agent Wallet - Login", ZalviRen.MessageIcon.Warning);
                }

                WalletOtpSuccess = "";

                // Clears the shared order number so the caller does not pick up a value from an
                // earlier payment.
                AppShared.WCD_OrderNo = "";
                this.Close();
            }
            else if (blnSubmited)
            {
                WalletOtpSuccess = "";

                AppShared.WCD_OrderNo = "";

                // Abort marks a successful verification, as opposed to the Cancel used for a
                // failure.
                DialogResult = DialogResult.Abort;
                this.Close();
            }

            // With OTP turned off the title and OTP box are hidden, and the send button stays
            // disabled.
            if (AppShared.WCM_IsOTP == 0)
            {
                lblTitel.Visible = false;
                txtOTP.Visible = false;
                btnSend.Enabled = false;
            }

            // Puts the cursor in the OTP box so the code can be typed straight away.
            bool x = txtOTP.Focus();
            WalletOtpSuccess = "";
        }

        /// <summary>
        /// Closes with Abort and clears the shared order number.
        /// </summary>
        private void btnCancel_Click(object sender, System.EventArgs e)
        {
            WalletOtpSuccess = "";
            AppShared.WCD_OrderNo = "";
            DialogResult = DialogResult.Abort;
            Close();
        }

        /// <summary>
        /// Shared by the retry button and Resend SMS, both wired to this handler. It asks the
        /// service to send the OTP again, using the values saved from the login reply.
        /// </summary>
        private void btnRetry_Click(object sender, System.EventArgs e)
        {
            //Resends the otp to agent
            try
            {
                DataSet ds = new DataSet();
                string _StrXML = "<ITSAgent_ResendOTP xmlns=\"http://tempuri.org/\">" +
                    "<XMLData> " + "<Branch_ID>" + AppShared.Branch_Id + "</Branch_ID>" +
                         "<User_ID>" + Convert.ToString(AppShared.Branch_User_Id) + "</User_ID>" +
                         "<UserSessionID>" + Convert.ToString(AppShared.Company_Id_Session) + "</UserSessionID>" +
                         "<UserAgent>TelsaRio</UserAgent>" +
                         "<IPAddress>" + UserIPAddress + "</IPAddress>" +
                         "<Registration_ID>" + AppShared.RegistrationID + "</Registration_ID>" +
                         "<WalletKey>" + AppShared.WCD_WalletKey + "</WalletKey>" +
                         "<MerchantID>" + AppShared.WCM_ID + "</MerchantID>" +
                         "<AgentNumber>" + XmlText(AgentNumber) + "</AgentNumber>" +
                         "<OrderNo>" + XmlText(WalletMobileNo) + "</OrderNo>" +
                         "<Token>" + XmlText(WCM_PartnerCode) + "</Token>" +
                     "</XMLData>" +
                 "</ITSAgent_ResendOTP>";

                ds = CallWebService(_StrXML, "ITSAgent_ResendOTP");

                string _LogRequest = AppShared.SafeString("ID=ITSAgent_UpdateUWLoginLog&" + _StrXML);         //update log

                int _Registration_Id = AppShared.ConvertToInt32(AppShared.RegistrationID);

                // Cleared so a reply with no usable columns counts as a failure in the check
                // below.
                ErrorCode = "";
                ErrorMsg = "";

                if (ds.Tables[0].Columns.Count > 1)
                {
                    //ITSAgent::ErrorCode
                    ErrorCode = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorCode"].ToString());

                    //ITSAgent::ErrorMsg
                    ErrorMsg = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorMsg"].ToString());

                    //ITSAgent::WalletOtpSuccess
                    if (ds.Tables[0].Columns.Contains("WalletOtpSuccess"))
                    {
                        WalletOtpSuccess = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletOtpSuccess"].ToString());
                    }

                    //ITSAgent::Logdetails
                    ITSDatabase.AddITSPLWalletLog(AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["User_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_User_ID"]), WalletMobileNo, AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorCode"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorMsg"]), WalletOtpSuccess, AgentNumber, WCM_PartnerCode, _LogRequest, UserIPAddress, _Registration_Id);
                }

                // The service message is shown as a warning on failure and as a question on
                // success; a success without a message shows a generic error text.
                if (ErrorCode != "00" || ErrorMsg != "Success")
                {
                    if (WalletOtpSuccess != "")
                    {
                        ZalviRen.Show(WalletOtpSuccess, AppShared.WCM_CompanyName, ZalviRen.MessageIcon.Warning);
                    }
                    else
                    {
                        ZalviRen.Show("Agent Login has been Failed.. Please check it..", "Agent Wallet - Login", ZalviRen.MessageIcon.Warning);
                    }
                }
                else if (WalletOtpSuccess != "")
                {
                    ZalviRen.Show(WalletOtpSuccess, AppShared.WCM_CompanyName, ZalviRen.MessageIcon.Question);
                }
                else
                {
                    ZalviRen.Show("Wallet Error.. Try Again..", "Agent Wallet - Login", ZalviRen.MessageIcon.Question);
                }
            }

            catch (Exception ex)
            {
                // Errors are logged and reported, but the dialog stays open.
                AppShared.SetErrorLog("Call 'ITSAgent_ResendOTP' WebMethod : " + ex.ToString());
                ZalviRen.Show("Wallet Error.. Try Again..", "Agent Wallet - Login", ZalviRen.MessageIcon.Question);
            }

            // Cleared so a later message is never mixed up with this one.
            WalletOtpSuccess = "";
        }

        /// <summary>
        /// Shared by OK and Resend; both submit the typed OTP with the saved agent number, mobile
        /// number and partner code. Which button was pressed decides the dialog result on success.
        /// </summary>
        private void btnSend_Click(object sender, System.EventArgs e)           //send the otp to credit the wallet
        {
            try
            {
                DataSet ds = new DataSet();
                string _StrXML = "<ITSAgent_UpdateUWLoginLog xmlns=\"http://tempuri.org/\">" +
                   "<XMLData> " + "<Branch_ID>" + AppShared.Branch_Id + "</Branch_ID>" +
                            "<User_ID>" + Convert.ToString(AppShared.Branch_User_Id) + "</User_ID>" +
                            "<UserSessionID>" + Convert.ToString(AppShared.Company_Id_Session) + "</UserSessionID>" +
                            "<UserAgent>TelsaRio</UserAgent>" +
                            "<IPAddress>" + UserIPAddress + "</IPAddress>" +
                            "<Registration_ID>" + AppShared.RegistrationID + "</Registration_ID>" +
                            "<WalletKey>" + AppShared.WCD_WalletKey + "</WalletKey>" +
                            "<MerchantID>" + AppShared.WCM_ID + "</MerchantID>" +
                            "<AgentNumber>" + XmlText(AgentNumber) + "</AgentNumber>" +
                            "<OTP>" + XmlText(txtOTP.Text.ToString().Trim()) + "</OTP>" +
                            "<OrderNo>" + XmlText(WalletMobileNo) + "</OrderNo>" +
                            "<Token>" + XmlText(WCM_PartnerCode) + "</Token>" +
                            "</XMLData>" + "</ITSAgent_UpdateUWLoginLog>";

                ds = CallWebService(_StrXML, "ITSAgent_UpdateUWLoginLog");

                string _LogRequest = AppShared.SafeString("ID=ITSAgent_UpdateUWLoginLog&" + _StrXML);         //update log
                int _Registration_Id = AppShared.ConvertToInt32(AppShared.RegistrationID);

                // ErrorCode and ErrorMsg are not cleared here, so a reply without columns leaves
                // the values from the earlier call in place.
                if (ds.Tables[0].Columns.Count > 1)
                {
                    ErrorCode = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorCode"].ToString());
                    ErrorMsg = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorMsg"].ToString());
                    if (ds.Tables[0].Columns.Contains("WalletOtpSuccess"))
                    {
                        WalletOtpSuccess = AppShared.SafeString(ds.Tables[0].Rows[0]["WalletOtpSuccess"].ToString());
                    }
                    ITSDatabase.AddITSPLWalletLog(AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["User_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_User_ID"]), WalletMobileNo, AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorCode"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorMsg"]), WalletOtpSuccess, AgentNumber, WCM_PartnerCode, _LogRequest, UserIPAddress, _Registration_Id);
                }

                if (ErrorCode != "00" || ErrorMsg != "Success")         //invalid otp
                {
                    if (WalletOtpSuccess != "")
                    {
                        ZalviRen.Show(WalletOtpSuccess ?? "", AppShared.WCM_CompanyName, ZalviRen.MessageIcon.Warning);
                    }
                    else
                    {
                        ZalviRen.Show("Agent Login has been Failed.. Please check it..", "Agent Wallet - Login", ZalviRen.MessageIcon.Warning);
                    }
                }
                else                //valid otp
                {
                    // The mobile number from the login reply is handed to the caller as the order
                    // number.
                    AppShared.WCD_OrderNo = WalletMobileNo;
                    // Resend closes with OK and OK closes with Yes, letting the caller tell the
                    // two apart.
                    if (((Button)sender).Name.ToString() == "btnResend")
                    {
                        DialogResult = DialogResult.OK;
                    }
                    else
                    {
                        DialogResult = DialogResult.Yes;
                    }
                    Close();
                }
            }
            catch (Exception ex)
            {

                AppShared.SetErrorLog("Call 'ITSAgent_UpdateUWLoginLog' WebMethod : " + ex.ToString());

                // Asks whether to retry; one answer reruns this handler with the same sender and
                // the other closes the dialog with Cancel.
                ZalviRen.DialogResult _result = ZalviRen.Show("Wallet Error..Try Again..", "Agent Wallet - Login", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question);
                if (Convert.ToInt32(_result) == 0)
                {
                    btnSend_Click(sender, e);
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                    this.Close();
                }
            }

            WalletOtpSuccess = "";
        }

        private void txtOTP_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // At least six characters are needed after trimming: "12345" keeps Send disabled,
            // "123456" enables it. This runs only on key release in the OTP box.
            if (txtOTP.Text.Trim().Length > 5)
            {
                btnSend.Enabled = true;
            }
            else
            {
                btnSend.Enabled = false;
            }
        }

        /// <summary>
        /// Ensures the caller always gets a result; a close with no result set reports Cancel.
        /// </summary>
        private void ITS_OnlineWallet_Closing(object sender, System.Windows.Forms.FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.None)
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Wired to the OTP box and the OK, Cancel and retry buttons: Enter moves focus forward and
        /// Escape moves it back.
        /// </summary>
        private void ITS_OnlineWallet_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                // Controls whose names start with "dtp" or "cmb" keep their background; the others
                // are reset to white.
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "cmb")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                // Pending messages are processed before the Tab keystroke is queued.
                Application.DoEvents();
                SendKeys.Send("{TAB}");
            }
            if (e.KeyCode.Equals(Keys.Escape))
            {
                // Escape on the OK button goes back to the OTP box instead of the previous
                // control.
                if (((Control)sender).Name.ToString() == "btnSend")
                {
                    bool x = txtOTP.Focus();
                    return;
                }
                e.Handled = true;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "cmb")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                // Shift+Tab moves focus to the previous control.
                SendKeys.Send("+{TAB}");
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Posts one SOAP request and returns the reply as a DataSet whose first table holds one
        /// row per ITSAgent element. On a WebException, or if the reply cannot be read into a
        /// DataSet, an empty DataSet is returned, so callers reading Tables[0] throw into their own
        /// catch blocks.
        /// </summary>
        public System.Data.DataSet CallWebService(string StrXML, string MethodName)
        {

            string responseFromServer = String.Empty;
            DataSet ds = new DataSet();
            bool isException = false;
            try
            {

                // Every branch below sets the same default address; only a non-empty WalletURL
                // setting changes the target.
                string Url = "";
                if (AppShared.DomainName == "alnorio.example")
                {

                    if (AppShared.RunAsLocal == true)
                    {
                        Url = "http://qa.alnorio.example:8009/";
                    }
                    else
                    {
                        Url = "http://qa.alnorio.example:8009/";
                    }
                }
                else
                {
                    Url = "http://qa.alnorio.example:8009/";
                }
                // The WalletURL setting points the wallet service elsewhere; the address above is the default.
                if (AppConfig.GetStringConfigKeyValue("WalletURL") != "") Url = AppConfig.GetStringConfigKeyValue("WalletURL");
                // SOAPAction value, built from the same namespace as the request element plus the
                // method name.
                string _Url = "http://tempuri.org/" + MethodName;

                //Create XML Document
                XmlDocument XMLToSend = SchemaSource(StrXML);

                //Create WebRequest
                HttpWebRequest _WebRequest = CreateWebRequest(Url, _Url);
                _WebRequest.Method = "POST";
                _WebRequest.ContentType = "text/xml; charset=utf-8";
                _WebRequest.Accept = "text/xml";

                //Call Mehtod
                InsertSoapEnvelopeIntoWebRequest(XMLToSend, _WebRequest);

                //Get Response
                IAsyncResult _IAsyncResult = _WebRequest.BeginGetResponse(null, null);
                // Blocks the calling thread until the response arrives, so the call is synchronous
                // despite BeginGetResponse.
                _IAsyncResult.AsyncWaitHandle.WaitOne();

                //Get Return
                using (WebResponse webResponse = _WebRequest.EndGetResponse(_IAsyncResult))
                {
                    using (StreamReader Sread = new StreamReader(webResponse.GetResponseStream()))
                    {
                        responseFromServer = Sread.ReadToEnd();
                    }
                }
            }
            catch (WebException ex)
            {

                // The exception text is replaced by the response body when the server sent one;
                // either way the text is only logged and never parsed.
                responseFromServer = ex.ToString();
                isException = true;
                if (ex.Response != null)
                {
                    Stream errorStream = ex.Response.GetResponseStream();
                    if (errorStream != null)
                    {
                        using (var reader = new StreamReader(errorStream))
                        {
                            responseFromServer = reader.ReadToEnd();
                        }
                    }
                }
                AppShared.SetErrorLog("WebException : " + ex.ToString());

            }
            if (!isException)
            {
                XmlDocument xmlDoc = new XmlDocument();
                // With no resolver, external references in the reply are not fetched while it
                // loads.
                xmlDoc.XmlResolver = null;
                xmlDoc.LoadXml(responseFromServer);
                XmlElement elem = xmlDoc.DocumentElement;
                // Finds ITSAgent elements at any depth in the SOAP reply.
                XmlNodeList nodes = elem.GetElementsByTagName("ITSAgent");

                // Each ITSAgent's children are rewrapped as a Table element. Example: two ITSAgent
                // elements become "<ITSAgent><Table>...</Table><Table>...</Table></ITSAgent>",
                // which ReadXml turns into one table with two rows.
                string strXMLData = "<ITSAgent>";
                for (int i = 0; i < nodes.Count; i++)
                {
                    strXMLData = strXMLData + "<Table>" + nodes.Item(i).InnerXml.ToString() + "</Table>";
                }
                strXMLData += "</ITSAgent>";
                try
                {
                    XmlDocument xmlDocData = new XmlDocument();
                    xmlDocData.LoadXml(strXMLData);
                    XmlNodeReader xmlNodeReader = new XmlNodeReader(xmlDocData);
                    // The schema is inferred, so the columns are whatever child elements the reply
                    // carried; this is why callers check Columns.Contains for the optional ones.
                    XmlReadMode _ReadMode = ds.ReadXml(xmlNodeReader);
                }
                catch (Exception ex)
                {

                    // A reply that cannot be loaded is logged and an empty DataSet is returned.
                    AppShared.SetErrorLog("Read XML Error" + ex.ToString());
                }
            }

            return ds;
        }

        private static HttpWebRequest CreateWebRequest(string Url, string action)
        {
            // Besides SOAPAction, adds a header whose value includes
            // AppShared.CurrentTelsaRioAssembly.
            HttpWebRequest request = (HttpWebRequest)WebRequest.Create(Url);
            request.Headers.Add("SOAPAction", action);
            request.Headers.Add("alnorio.example", "WebServiceVersion_" + AppShared.CurrentTelsaRioAssembly);
            request.ContentType = "text/xml; charset=utf-8";
            request.Accept = "text/xml";
            request.Method = "POST";
            return request;
        }
        /// <summary>
        /// Places the request element inside a SOAP 1.1 envelope body; LoadXml throws if the
        /// combined text is not well-formed XML.
        /// </summary>
        private static XmlDocument SchemaSource(string StrXML)
        {
            string Schema = "<soap:Envelope xmlns:xsi=\"http://www.w3.org/2001/XMLSchema-instance\" xmlns:xsd=\"http://www.w3.org/2001/XMLSchema\"	xmlns:soap=\"http://schemas.xmlsoap.org/soap/envelope/\">" +
							"<soap:Body>" + StrXML + "</soap:Body></soap:Envelope>";
            XmlDocument soapEnvelopeDocument = new XmlDocument();
            soapEnvelopeDocument.LoadXml(Schema);


            return soapEnvelopeDocument;
        }

        private static void InsertSoapEnvelopeIntoWebRequest(XmlDocument soapEnvelopeXml, HttpWebRequest webRequest)
        {
            // The request stream must be closed, as the using does, before the response is
            // requested.
            using (Stream stream = webRequest.GetRequestStream())
            {
                soapEnvelopeXml.Save(stream);
            }
        }

        #endregion UW Related Web Services End

        /// <summary>
        /// This will take the PNRNO and Order No instance for update it to PL_Wallet Log
        /// </summary>
        /// <param name="PNRNO">PNR No(Primary Term)</param>
        /// <param name="OrderNo">OrderNo</param>
        public ITS_OnlineWallet(string PNRNO, string OrderNo)
        {
            UpdatePNRNo(PNRNO, OrderNo);
        }

        /// <summary>
        /// Updates the pnr no.
        /// </summary>
        /// <param name="PNRNO">The pnr no.</param>
        /// <param name="OrderNo">The order no.</param>
        public void UpdatePNRNo(string PNRNO, string OrderNo)
        {
            // Sends the booking reference with the order number and a fixed OTP text, and logs the
            // reply.
            try
            {

                string strHostName = System.Net.Dns.GetHostName();
                DataSet ds = new DataSet();

                string _StrXML = "<ITSAgent_UpdateUWLoginLog xmlns=\"http://tempuri.org/\">" +
              "<XMLData> " + "<Branch_ID>" + AppShared.Branch_Id + "</Branch_ID>" +
                       "<User_ID>" + Convert.ToString(AppShared.Branch_User_Id) + "</User_ID>" +
                       "<UserSessionID>" + Convert.ToString(AppShared.Company_Id_Session) + "</UserSessionID>" +
                       "<UserAgent>TelsaRio</UserAgent>" +
                       "<IPAddress>" + ITSLogin.GetIPAddress() + "</IPAddress>" +
                       "<Registration_ID>" + AppShared.RegistrationID + "</Registration_ID>" +
                       "<WalletKey>" + AppShared.WCD_WalletKey + "</WalletKey>" +
                       "<MerchantID>" + AppShared.WCM_ID + "</MerchantID>" +
                       "<OrderNo>" + XmlText(OrderNo) + "</OrderNo>" +
                       "<OTP>" + "WALLET_SERVICE_OTP" + "</OTP>" +
                       "<BookingReference>" + XmlText(PNRNO) + "</BookingReference>" +
                       "</XMLData>" + "</ITSAgent_UpdateUWLoginLog>";
                ds = CallWebService(_StrXML, "ITSAgent_UpdateUWLoginLog");
                string _LogRequest = AppShared.SafeString("ID=ITSAgent_UpdateUWLoginLog&" + _StrXML);
                // This path does not call GetAgentIPAddress, so the address is fetched again here
                // for the log row.
                string _UserIPAddress = ITSLogin.GetIPAddress();
                int _Registration_Id = AppShared.ConvertToInt32(AppShared.RegistrationID);

                // The codes are taken only when the reply has more than one column; the log call
                // below reads the same row either way.
                if (ds.Tables[0].Columns.Count > 1)
                {
                    ErrorCode = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorCode"].ToString());
                    ErrorMsg = AppShared.SafeString(ds.Tables[0].Rows[0]["ErrorMsg"].ToString());
                }
                // Passes OrderNo where the other calls pass WalletMobileNo; WalletOtpSuccess,
                // AgentNumber and WCM_PartnerCode keep whatever this instance holds.
                ITSDatabase.AddITSPLWalletLog(AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["User_ID"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["Branch_User_ID"]), OrderNo, AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorCode"]), AppShared.ConvertToInt32(ds.Tables[0].Rows[0]["ErrorMsg"]), WalletOtpSuccess, AgentNumber, WCM_PartnerCode, _LogRequest, _UserIPAddress, _Registration_Id);

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SetAgentNumberError-call 'ITSAgent_UpdateUWLoginLog' WebMethod PNRNO: " + PNRNO + "OrderNo: " + OrderNo + "Error:" + ex.ToString());
            }
        }
        /// <summary>
        /// Redirect to ors
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOrsRedirect_Click(object sender, System.EventArgs e)
        {
            // Closes with OK, the same result a successful Resend gives.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Redirect to Recent booking
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnRecentBookingRedirect_Click(object sender, System.EventArgs e)
        {
            // Closes with OK, so the caller cannot tell it apart from the other OK paths.
            DialogResult = DialogResult.OK;
            Close();
        }

        /// <summary>
        /// Releases the designer container when it exists; the base class then disposes the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout. Resend is wired to btnSend_Click and Resend SMS to btnRetry_Click.
        /// KeyDown is hooked on the OTP box and the OK, Cancel and retry buttons. ControlBox is
        /// off, so the window can only be closed through the buttons or code.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblTitel = new System.Windows.Forms.Label();
            this.txtOTP = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnSend = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnRetry = new System.Windows.Forms.Button();
            this.lblAgentNumber = new System.Windows.Forms.Label();
            this.lblAmount = new System.Windows.Forms.Label();
            this.btnResend = new System.Windows.Forms.Button();
            this.btnResendSMS = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTitel
            // 
            this.lblTitel.Font = new System.Drawing.Font("Microsoft Sans Serif", 15F, System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic);
            this.lblTitel.Location = new System.Drawing.Point(286, 128);
            this.lblTitel.Name = "lblTitel";
            this.lblTitel.Size = new System.Drawing.Size(312, 32);
            this.lblTitel.TabIndex = 0;
            this.lblTitel.Text = "Demo - Wallet";
            this.lblTitel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtOTP
            // 
            this.txtOTP.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.txtOTP.Location = new System.Drawing.Point(400, 172);
            this.txtOTP.Name = "txtOTP";
            this.txtOTP.Size = new System.Drawing.Size(198, 21);
            this.txtOTP.TabIndex = 3;
            this.txtOTP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITS_OnlineWallet_KeyDown);
            this.txtOTP.KeyUp += new System.Windows.Forms.KeyEventHandler(this.txtOTP_KeyUp);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label2.Location = new System.Drawing.Point(286, 64);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(111, 15);
            this.label2.TabIndex = 12;
            this.label2.Text = "Wallet Mobile Number";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.label1.Location = new System.Drawing.Point(286, 175);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(30, 15);
            this.label1.TabIndex = 14;
            this.label1.Text = "OTP";
            // 
            // btnSend
            // 
            this.btnSend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnSend.Location = new System.Drawing.Point(407, 244);
            this.btnSend.Name = "btnSend";
            this.btnSend.Size = new System.Drawing.Size(88, 24);
            this.btnSend.TabIndex = 15;
            this.btnSend.Text = "OK";
            this.btnSend.UseVisualStyleBackColor = true;
            this.btnSend.Click += new System.EventHandler(this.btnSend_Click);
            this.btnSend.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITS_OnlineWallet_KeyDown);
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnCancel.Location = new System.Drawing.Point(527, 244);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 24);
            this.btnCancel.TabIndex = 16;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            this.btnCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITS_OnlineWallet_KeyDown);
            // 
            // btnRetry
            // 
            this.btnRetry.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnRetry.Location = new System.Drawing.Point(368, 128);
            this.btnRetry.Name = "btnRetry";
            this.btnRetry.Size = new System.Drawing.Size(31, 29);
            this.btnRetry.TabIndex = 18;
            this.btnRetry.Text = "+";
            this.btnRetry.UseVisualStyleBackColor = true;
            this.btnRetry.Click += new System.EventHandler(this.btnRetry_Click);
            this.btnRetry.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITS_OnlineWallet_KeyDown);
            // 
            // lblAgentNumber
            // 
            this.lblAgentNumber.AutoSize = true;
            this.lblAgentNumber.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblAgentNumber.Location = new System.Drawing.Point(397, 64);
            this.lblAgentNumber.Name = "lblAgentNumber";
            this.lblAgentNumber.Size = new System.Drawing.Size(14, 15);
            this.lblAgentNumber.TabIndex = 19;
            this.lblAgentNumber.Text = "0";
            // 
            // lblAmount
            // 
            this.lblAmount.AutoSize = true;
            this.lblAmount.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.lblAmount.Location = new System.Drawing.Point(397, 95);
            this.lblAmount.Name = "lblAmount";
            this.lblAmount.Size = new System.Drawing.Size(14, 15);
            this.lblAmount.TabIndex = 21;
            this.lblAmount.Text = "0";
            // 
            // btnResend
            // 
            this.btnResend.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnResend.Location = new System.Drawing.Point(400, 201);
            this.btnResend.Name = "btnResend";
            this.btnResend.Size = new System.Drawing.Size(87, 31);
            this.btnResend.TabIndex = 22;
            this.btnResend.Text = "Resend";
            this.btnResend.UseVisualStyleBackColor = true;
            this.btnResend.Click += new System.EventHandler(this.btnSend_Click);
            // 
            // btnResendSMS
            // 
            this.btnResendSMS.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.btnResendSMS.Location = new System.Drawing.Point(493, 201);
            this.btnResendSMS.Name = "btnResendSMS";
            this.btnResendSMS.Size = new System.Drawing.Size(120, 31);
            this.btnResendSMS.TabIndex = 23;
            this.btnResendSMS.Text = "Resend SMS";
            this.btnResendSMS.UseVisualStyleBackColor = true;
            this.btnResendSMS.Click += new System.EventHandler(this.btnRetry_Click);
            // 
            // ITS_OnlineWallet
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(627, 300);
            this.ControlBox = false;
            this.Controls.Add(this.btnResendSMS);
            this.Controls.Add(this.btnResend);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.lblAmount);
            this.Controls.Add(this.btnRetry);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnSend);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblAgentNumber);
            this.Controls.Add(this.txtOTP);
            this.Controls.Add(this.lblTitel);
            this.Name = "ITS_OnlineWallet";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ITS_OnlineWallet_Closing);
            this.Load += new System.EventHandler(this.ITS_OnlineWallet_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}
