/*
 * Sends SMS, remote-payment, customer-tracking and QR-payment requests from the desktop client to
 * remote HTTP endpoints, and builds the JSON booking payload that goes with a QR payment. The four
 * SMS-style senders follow one pattern: guard against an empty message or number, normalise the
 * comma-separated mobile numbers, join the fields into one string, encrypt it with
 * AppShared.SMS_Key, percent-escape a few characters, and POST it. Each retries only on
 * timeout-like errors. Several methods set process-wide ServicePointManager options before
 * sending. SENDQR posts a QR payment request, logs it together with the GenerateJsonString
 * payload, and then shows the QR form modally.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Net;
using System.Data;
using System.Drawing.Imaging;
using TelsaRio;
using System.Windows.Forms;
using TelsaRio.PROP;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;

namespace TelsaRio
{
    public static partial class PRIRITOR
    {
        /// <summary>
        /// Sends one SMS through the gateway whose address, user name and password come from
        /// paraSMS. It returns true only when an UploadString call finishes without throwing. Every
        /// failure is logged to the error log rather than thrown, and the method then returns
        /// false, so callers must check the result.
        /// </summary>
        public static bool SendMessage(PROP_SMS paraSMS)
        {
            bool IsMessageSent = false;

            try
            {
                // The empty-message prompt appears only when the caller sets IsPromptMessageEmpty.
                // The early return just below happens either way, so a silent caller still gets
                // false.
                if (paraSMS.Message == "")
                {
                    if (paraSMS.IsPromptMessageEmpty == true)
                    {
                        ZalviRen.Show("Message is empty, contact ICS Support", "Error", ZalviRen.MessageIcon.Error);
                    }
                }

                // An empty message or empty number list ends the call before any network setup. In
                // that case no ServicePointManager setting is changed and nothing is logged.
                if (paraSMS.Message == "" || paraSMS.MobileNo == "")
                {
                    return IsMessageSent;
                }

                // ServicePointManager settings apply to the whole process, not just this request,
                // so every later HTTPS call in the application inherits them. The callback accepts
                // a server certificate only when no SSL policy error was reported, and the
                // protocol is pinned to TLS 1.2.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate
                (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
                {
                    return sslpolicyerrors == System.Net.Security.SslPolicyErrors.None;
                };
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                // One WebClient and its headers are reused for all five send attempts below.
                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded" + AppShared.CurrentTelsaRioAssembly);

                // Normalises the comma-separated numbers. Blank entries are skipped, one leading
                // zero is stripped, the remainder goes through ValidatePhoneNo, and the validated
                // number loses one more leading zero if it has one. For example, "0123,,0456"
                // sends "123" and "456" to validation; if both come back unchanged, the list
                // becomes "123,456".
                string[] ar = paraSMS.MobileNo.Split(new char[] { ',' });
                string MobileNoList = "";
                foreach (string StrNum in ar)
                {
                    if (AppShared.SafeString(StrNum) == "") continue;
                    string stra = StrNum;
                    if (stra.StartsWith("0") == true)
                    {
                        stra = stra.Substring(1);
                    }
                    string CM_MobileNo = "";
                    // Only the out value decides whether the number is kept. An empty out string
                    // drops the entry, whatever the method returns.
                    ITSDatabase.ValidatePhoneNo(stra.ToString(), out CM_MobileNo);
                    if (CM_MobileNo != "")
                    {
                        // The validated number may carry its own leading zero even after the
                        // earlier strip, so it is trimmed once more before being added.
                        if (CM_MobileNo.StartsWith("0") == true)
                        {
                            CM_MobileNo = CM_MobileNo.Substring(1);
                        }
                        MobileNoList = MobileNoList + (CM_MobileNo + ",");
                    }
                }
                // Every accepted number was appended with a trailing comma, so the final comma is
                // removed here. If no number survived, the list stays empty and the request is
                // still built.
                if (MobileNoList.EndsWith(",") == true)
                {
                    MobileNoList = MobileNoList.Remove(MobileNoList.Length - 1, 1);
                }
                // Escapes ampersands inside the message so they do not split the inner query
                // string into extra parameters. This change is written back into paraSMS.Message,
                // so the caller's object sees the escaped text afterwards.
                paraSMS.Message = paraSMS.Message.Replace("&", "%26");
                string MyParameters = "";
                // The inner query string uses parameter names supplied by paraSMS (the *_QS
                // fields), so each gateway can define its own key names. The whole string, gateway
                // URL included, is what gets encrypted below.
                MyParameters = paraSMS.URL + "sendsms.aspx?";
                MyParameters = MyParameters + paraSMS.UserName_QS + "=" + paraSMS.UserName;
                MyParameters = MyParameters + "&" + paraSMS.Password_QS + "=" + paraSMS.Password;
                MyParameters = MyParameters + "&" + paraSMS.MobileNo_QS + "=" + MobileNoList;
                MyParameters = MyParameters + "&" + paraSMS.Message_QS + "=" + paraSMS.Message;
                MyParameters = MyParameters + "&" + paraSMS.GSM_QS + "=" + paraSMS.GSM;



                // The request is sent only when URL, user name and password are all non-empty. If
                // any is empty, control falls through to the final return and the method reports
                // false without logging anything.
                if (paraSMS.URL != "")
                {
                    if (paraSMS.UserName != "")
                    {
                        if (paraSMS.Password != "")
                        {
                            // The encrypted text is escaped for a small fixed set of characters
                            // before it is placed in the outer query string. Other characters pass
                            // through unchanged, so this list must cover whatever EncryptString
                            // can emit that would break a URL.
                            string strUrl = AppShared.EncryptString(MyParameters.ToString(), AppShared.SMS_Key);
                            strUrl = strUrl.Replace("‘", "%91");
                            strUrl = strUrl.Replace("-", "%2D");
                            strUrl = strUrl.Replace("·", "%B7");
                            strUrl = strUrl.Replace("Þ", "%DE");
                            strUrl = strUrl.Replace("&", "%26");
                            strUrl = strUrl.Replace("+", "%2B");
                            strUrl = strUrl.Replace(";", "%3B");
                            // The type flag is appended after the escaping, so its own "&" stays a
                            // real separator. An OnDatabase value of 1 sends TEST; any other value
                            // sends LIVE.
                            strUrl = strUrl + "&type=" + ((int)(AppShared.OnDatabase) == 1 ? "TEST" : "LIVE");

                            // The encrypted payload is the single US123ER parameter of the outer
                            // URL on the DomainName_SMS host. The POST body itself is empty.
                            strUrl = AppShared.DomainName_SMS + "Bin/SMSAPI.aspx?US123ER=" + strUrl;

                            // Makes at most five attempts. Success ends the loop at once, and only
                            // the two timeout-like messages checked below lead to another try.
                            for (int SendAttempt = 1; SendAttempt <= 5; SendAttempt++)
                            {
                                try
                                {
                                    // The server's reply is not inspected. Success means only that
                                    // the POST completed without an exception.
                                    string responseFromServer = ws.UploadString(strUrl, "POST", "");
                                    IsMessageSent = true;
                                    break;
                                }
                                catch (System.Exception ex)
                                {
                                    if (ex.InnerException != null)
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                                    }
                                    else
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                                    }

                                    // Retry decisions compare the upper-cased text of the whole
                                    // exception, stack trace included. Any exception whose text
                                    // contains either phrase leads to a retry; any other exception
                                    // stops after it is logged.
                                    string ErrorCondition = "Still waiting processing your request".ToUpper();
                                    string ErrorCondition2 = "The operation has timed out".ToUpper();
                                    string exceptionDes = ex.ToString().ToUpper();
                                    if ((exceptionDes.Contains(ErrorCondition) || exceptionDes.Contains(ErrorCondition2)))
                                    {
                                        continue;
                                    }
                                    // A non-timeout failure ends the attempts, and IsMessageSent
                                    // stays false.
                                    break;
                                }
                            }
                            // Returns the loop's outcome directly once credentials were present,
                            // whether or not any attempt succeeded.
                            return IsMessageSent;
                        }
                    }
                }        
            }
            catch (System.Exception ex)
            {
                // Catches anything thrown during preparation, such as a null MobileNo, or by the
                // logging itself. The inner exception is logged in place of the outer one when it
                // exists.
                if (ex.InnerException != null)
                {
                    AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                }
                else
                {
                    AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                }
            }

            // Reached on the credential-missing path and after an outer exception; in both cases
            // the value is still false.
            return IsMessageSent;
        }

        /// <summary>
        /// Sends an SMS request whose encrypted payload holds the normalised numbers and the
        /// numeric identifiers passed in, rather than the message text or credentials. It uses the
        /// same encrypt, escape, post and retry pattern and the same true-only-on-completed-POST
        /// result as SendMessage.
        /// </summary>
        public static bool SendMessage_Safe(PROP_SMS paraSMS, int SMS_Type, int CompanyID, int BranchID, int BranchUserID, int PNRNO, int SPID)
        {
            bool IsMessageSent = false;

            try
            {
                if (paraSMS.Message == "")
                {
                    if (paraSMS.IsPromptMessageEmpty == true)
                    {
                        ZalviRen.Show("Message is empty, contact ICS Support", "Error", ZalviRen.MessageIcon.Error);
                    }
                }

                if (paraSMS.Message == "" || paraSMS.MobileNo == "")
                {
                    return IsMessageSent;
                }

                // No ServicePointManager settings are changed here, so the request runs under
                // whatever process-wide certificate and protocol settings are current at the time.
                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded" + AppShared.CurrentTelsaRioAssembly);

                // Uses the same normalisation as SendMessage: blank entries are skipped, each
                // number goes through ValidatePhoneNo, and up to two leading zeros are stripped.
                string[] ar = paraSMS.MobileNo.Split(new char[] { ',' });
                string MobileNoList = "";
                foreach (string StrNum in ar)
                {
                    if (AppShared.SafeString(StrNum) == "") continue;
                    string stra = StrNum;
                    if (stra.StartsWith("0") == true)
                    {
                        stra = stra.Substring(1);
                    }
                    string CM_MobileNo = "";
                    ITSDatabase.ValidatePhoneNo(stra.ToString(), out CM_MobileNo);
                    if (CM_MobileNo != "")
                    {
                        if (CM_MobileNo.StartsWith("0") == true)
                        {
                            CM_MobileNo = CM_MobileNo.Substring(1);
                        }
                        MobileNoList = MobileNoList + (CM_MobileNo + ",");
                    }
                }
                if (MobileNoList.EndsWith(",") == true)
                {
                    MobileNoList = MobileNoList.Remove(MobileNoList.Length - 1, 1);
                }
                // The payload is a comma-joined list in this fixed order: numbers, SMS type,
                // company, branch, branch user, PNR and SPID. Because the number list is itself
                // comma-joined, two numbers take two positions. For example, numbers "123,456"
                // with type 1 give "123,456,1,...". Note that the log lines below record
                // paraSMS.PNRNO, not the PNRNO parameter.
                string MyParameters = "";
                MyParameters = MobileNoList.ToString() ?? "";
                MyParameters = MyParameters + "," + SMS_Type.ToString();
                MyParameters = MyParameters + "," + CompanyID.ToString();
                MyParameters = MyParameters + "," + BranchID.ToString();
                MyParameters = MyParameters + "," + BranchUserID.ToString();
                MyParameters = MyParameters + "," + PNRNO.ToString();
                MyParameters = MyParameters + "," + SPID.ToString();


                // URL, user name and password gate the send even though none of them is part of
                // this payload.
                if (paraSMS.URL != "")
                {
                    if (paraSMS.UserName != "")
                    {
                        if (paraSMS.Password != "")
                        {
                            // The same escaping set and TEST/LIVE suffix are used as in
                            // SendMessage, so the receiving endpoint can decode the three senders
                            // alike.
                            string strUrl = AppShared.EncryptString(MyParameters.ToString(), AppShared.SMS_Key);
                            strUrl = strUrl.Replace("‘", "%91");
                            strUrl = strUrl.Replace("-", "%2D");
                            strUrl = strUrl.Replace("·", "%B7");
                            strUrl = strUrl.Replace("Þ", "%DE");
                            strUrl = strUrl.Replace("&", "%26");
                            strUrl = strUrl.Replace("+", "%2B");
                            strUrl = strUrl.Replace(";", "%3B");
                            strUrl = strUrl + "&type=" + ((int)(AppShared.OnDatabase) == 1 ? "TEST" : "LIVE");

                            // Posts to the same SMSAPI endpoint as SendMessage, with the same
                            // US123ER parameter name.
                            strUrl = AppShared.DomainName_SMS + "Bin/SMSAPI.aspx?US123ER=" + strUrl;

                            // Retry rules match SendMessage: at most five attempts, with further
                            // tries only after the two timeout-like messages.
                            for (int SendAttempt = 1; SendAttempt <= 5; SendAttempt++)
                            {
                                try
                                {
                                    string responseFromServer = ws.UploadString(strUrl, "POST", "");
                                    IsMessageSent = true;
                                    break;
                                }
                                catch (System.Exception ex)
                                {
                                    if (ex.InnerException != null)
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                                    }
                                    else
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                                    }

                                    string ErrorCondition = "Still waiting processing your request".ToUpper();
                                    string ErrorCondition2 = "The operation has timed out".ToUpper();
                                    string exceptionDes = ex.ToString().ToUpper();
                                    if ((exceptionDes.Contains(ErrorCondition) || exceptionDes.Contains(ErrorCondition2)))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            }
                            return IsMessageSent;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (ex.InnerException != null)
                {
                    AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                }
                else
                {
                    AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                }
            }

            return IsMessageSent;
        }

        /// <summary>
        /// Sends an SMS through the Service1.svc SendSMS endpoint, with booking context added to
        /// the message. Unlike SendMessage, no URL or credential check gates the send, and the
        /// method does not touch ServicePointManager.
        /// </summary>
        public static bool SendMessage_Web(PROP_SMS paraSMS)
        {
            bool IsMessageSent = false;

            try
            {
                if (paraSMS.Message == "")
                {
                    if (paraSMS.IsPromptMessageEmpty == true)
                    {
                        ZalviRen.Show("Message is empty, contact ICS Support", "Error", ZalviRen.MessageIcon.Error);
                    }
                }

                if (paraSMS.Message == "" || paraSMS.MobileNo == "")
                {
                    return IsMessageSent;
                }

                // Relies on whatever process-wide certificate and protocol settings are already in
                // effect.
                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded" + AppShared.CurrentTelsaRioAssembly);

                string[] ar = paraSMS.MobileNo.Split(new char[] { ',' });
                string MobileNoList = "";
                foreach (string StrNum in ar)
                {
                    if (AppShared.SafeString(StrNum) == "") continue;
                    string stra = StrNum;
                    if (stra.StartsWith("0") == true)
                    {
                        stra = stra.Substring(1);
                    }
                    string CM_MobileNo = "";
                    // Only the out value CM_MobileNo decides inclusion; the returned flag is not
                    // consulted.
                    bool Validphone  = ITSDatabase.ValidatePhoneNo(stra.ToString(), out CM_MobileNo);
                    if (CM_MobileNo != "")
                    {
                        if (CM_MobileNo.StartsWith("0") == true)
                        {
                            CM_MobileNo = CM_MobileNo.Substring(1);
                        }
                        MobileNoList = MobileNoList + (CM_MobileNo + ",");
                    }
                }
                if (MobileNoList.EndsWith(",") == true)
                {
                    MobileNoList = MobileNoList.Remove(MobileNoList.Length - 1, 1);
                }
                
                // The escaped message is written back to paraSMS.Message, so the caller's object
                // is changed.
                paraSMS.Message = paraSMS.Message.Replace("&", "%26");
                string MyParameters = "";
                // The payload layout is: company, numbers, message, PNR, booking type, transaction
                // type, branch, branch user, route and route time, joined by commas. Commas inside
                // the message or between numbers are not escaped, so the field positions shift
                // with them.
                MyParameters = paraSMS.CM_CompanyID.ToString();
                MyParameters = MyParameters + "," + MobileNoList;
                MyParameters = MyParameters + "," + paraSMS.Message;

                MyParameters = MyParameters + "," + paraSMS.PNRNO;                
                // Enum values are sent as their integer codes, so renumbering BookingTypeID_Cur or
                // TranType changes what the endpoint receives.
                MyParameters = MyParameters + "," + (int)paraSMS.BookingTypeID_Cur;                
                MyParameters = MyParameters + "," + (int)paraSMS.TranType;
                MyParameters = MyParameters + "," + paraSMS.BM_BranchID;
                MyParameters = MyParameters + "," + paraSMS.BUM_BranchUserID;                
                MyParameters = MyParameters + "," + paraSMS.RM_RouteID;                
                MyParameters = MyParameters + "," + paraSMS.RT_RouteTimeID;                

                // The payload is encrypted and escaped exactly as in the other senders, but
                // without the URL and credential gate, so an empty gateway configuration still
                // produces a request.
                string strUrl = AppShared.EncryptString(MyParameters.ToString(), AppShared.SMS_Key);
                strUrl = strUrl.Replace("‘", "%91");
                strUrl = strUrl.Replace("-", "%2D");
                strUrl = strUrl.Replace("·", "%B7");
                strUrl = strUrl.Replace("Þ", "%DE");
                strUrl = strUrl.Replace("&", "%26");
                strUrl = strUrl.Replace("+", "%2B");
                strUrl = strUrl.Replace(";", "%3B");
                strUrl = strUrl + "&type=" + ((int)(AppShared.OnDatabase) == 1 ? "TEST" : "LIVE");

                // The encrypted payload travels as the Parameter query value. The POST body is
                // empty, and the reply is ignored as in the other senders.
                strUrl = AppShared.DomainName_SMS + "Service1.svc/SendSMS?Parameter=" + strUrl;

                // Has the same five-attempt loop. Because there is no early return inside the
                // loop, control always reaches the single return at the end.
                for (int SendAttempt = 1; SendAttempt <= 5; SendAttempt++)
                {
                    try
                    {
                        string responseFromServer = ws.UploadString(strUrl, "POST", "");
                        IsMessageSent = true;
                        break;
                    }
                    catch (System.Exception ex)
                    {
                        if (ex.InnerException != null)
                        {
                            AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                        }
                        else
                        {
                            AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                        }

                        string ErrorCondition = "Still waiting processing your request".ToUpper();
                        string ErrorCondition2 = "The operation has timed out".ToUpper();
                        string exceptionDes = ex.ToString().ToUpper();
                        if ((exceptionDes.Contains(ErrorCondition) || exceptionDes.Contains(ErrorCondition2)))
                        {
                            continue;
                        }
                        break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (ex.InnerException != null)
                {
                    AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                }
                else
                {
                    AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                }
            }

            // True only if one of the attempts completed without throwing.
            return IsMessageSent;
        }

        /// <summary>
        /// Posts a remote-payment request for a booking and returns true only if a POST completed.
        /// It sets the process-wide TLS options like SendMessage and shares its credential gate.
        /// </summary>
        public static bool SendRemotePaymentMessage(PROP_SMS paraSMS)
        {
            bool IsMessageSent = false;

            try
            {
                if (paraSMS.Message == "")
                {
                    if (paraSMS.IsPromptMessageEmpty == true)
                    {
                        ZalviRen.Show("Message is empty, contact ICS Support", "Error", ZalviRen.MessageIcon.Error);
                    }
                }

                // A zero PNR only shows a prompt and does not stop the call, so the request can
                // still be sent with PNR 0.
                if (paraSMS.PNRNO == 0)
                {
                    ZalviRen.Show("PNR No is Blank, contact ICS Support", "Error", ZalviRen.MessageIcon.Error);
                }

                // An empty message or number list still ends the call here, after any prompts
                // above have been shown.
                if (paraSMS.Message == "" || paraSMS.MobileNo == "")
                {
                    return IsMessageSent;
                }

                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate
                (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
                {
                    return sslpolicyerrors == System.Net.Security.SslPolicyErrors.None;
                };
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded" + AppShared.CurrentTelsaRioAssembly);

                string[] ar = paraSMS.MobileNo.Split(new char[] { ',' });
                string MobileNoList = "";
                foreach (string StrNum in ar)
                {
                    if (AppShared.SafeString(StrNum) == "") continue;
                    string stra = StrNum;
                    if (stra.StartsWith("0") == true)
                    {
                        stra = stra.Substring(1);
                    }
                    string CM_MobileNo = "";
                    bool Validphone = ITSDatabase.ValidatePhoneNo(stra.ToString(), out CM_MobileNo);
                    if (CM_MobileNo != "")
                    {
                        if (CM_MobileNo.StartsWith("0") == true)
                        {
                            CM_MobileNo = CM_MobileNo.Substring(1);
                        }
                        MobileNoList = MobileNoList + (CM_MobileNo + ",");
                    }
                }
                if (MobileNoList.EndsWith(",") == true)
                {
                    MobileNoList = MobileNoList.Remove(MobileNoList.Length - 1, 1);
                }

                paraSMS.Message = paraSMS.Message.Replace("&", "%26");
                string MyParameters = "";
                // Takes the company from the session-wide AppShared.Company_Id_Session rather than
                // from paraSMS. The layout is company, numbers, message, PNR, booking type code
                // and transaction type code.
                MyParameters = AppShared.Company_Id_Session.ToString();
                MyParameters = MyParameters + "," + MobileNoList;
                MyParameters = MyParameters + "," + paraSMS.Message;

                MyParameters = MyParameters + "," + paraSMS.PNRNO;                
                MyParameters = MyParameters + "," + (int)paraSMS.BookingTypeID_Cur;
                MyParameters = MyParameters + "," + (int)paraSMS.TranType;

                // URL, user name and password must all be set, although none of them is part of
                // the payload.
                if (paraSMS.URL != "")
                {
                    if (paraSMS.UserName != "")
                    {
                        if (paraSMS.Password != "")
                        {
                            string strUrl = AppShared.EncryptString(MyParameters.ToString(), AppShared.SMS_Key);
                            strUrl = strUrl.Replace("‘", "%91");
                            strUrl = strUrl.Replace("-", "%2D");
                            strUrl = strUrl.Replace("·", "%B7");
                            strUrl = strUrl.Replace("Þ", "%DE");
                            strUrl = strUrl.Replace("&", "%26");
                            strUrl = strUrl.Replace("+", "%2B");
                            strUrl = strUrl.Replace(";", "%3B");
                            strUrl = strUrl + "&type=" + ((int)(AppShared.OnDatabase) == 1 ? "TEST" : "LIVE");

                            // Targets the RemotePaymentAPI endpoint with the same US123ER
                            // parameter. The retry rules and reply handling match SendMessage.
                            strUrl = AppShared.DomainName_SMS + "Bin/RemotePaymentAPI.aspx?US123ER=" + strUrl;

                            for (int SendAttempt = 1; SendAttempt <= 5; SendAttempt++)
                            {
                                try
                                {
                                    string responseFromServer = ws.UploadString(strUrl, "POST", "");
                                    IsMessageSent = true;
                                    break;
                                }
                                catch (System.Exception ex)
                                {
                                    if (ex.InnerException != null)
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                                    }
                                    else
                                    {
                                        AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                                    }

                                    string ErrorCondition = "Still waiting processing your request".ToUpper();
                                    string ErrorCondition2 = "The operation has timed out".ToUpper();
                                    string exceptionDes = ex.ToString().ToUpper();
                                    if ((exceptionDes.Contains(ErrorCondition) || exceptionDes.Contains(ErrorCondition2)))
                                    {
                                        continue;
                                    }
                                    break;
                                }
                            }
                            return IsMessageSent;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                if (ex.InnerException != null)
                {
                    AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                }
                else
                {
                    AppShared.SetErrorLog("CurrentSMSClient PNR-" + paraSMS.PNRNO.ToString() + " Ex-" + ex.ToString());
                }
            }

            return IsMessageSent;
        }

        /// <summary>
        /// Sends a customer-tracking request for one PNR to the given numbers. It returns true only
        /// if a POST completed. All inputs are strings and are joined as given, so the caller
        /// decides their format.
        /// </summary>
        public static bool SendTrackSMS(string CM_CompanyID, string JM_PNRNO, string MobileNo)
        {
            bool BoolMessageSent = false;

            try
            {
                // Sets the same process-wide certificate check, Expect100Continue and TLS 1.2
                // options as SendMessage.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate
                (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
                {
                    return sslpolicyerrors == System.Net.Security.SslPolicyErrors.None;
                };
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", "application/x-www-form-urlencoded" + AppShared.CurrentTelsaRioAssembly);

                // There is no empty or null guard on MobileNo. A null value throws here and lands
                // in the outer catch, which logs it and returns false.
                string[] ar = MobileNo.Split(new char[] { ',' });
                string MobileNoList = "";
                foreach (string StrNum in ar)
                {
                    if (AppShared.SafeString(StrNum) == "") continue;
                    string stra = StrNum;
                    if (stra.StartsWith("0") == true)
                    {
                        stra = stra.Substring(1);
                    }
                    string CM_MobileNo = "";
                    bool Validphone = ITSDatabase.ValidatePhoneNo(stra.ToString(), out CM_MobileNo);
                    if (CM_MobileNo != "")
                    {
                        if (CM_MobileNo.StartsWith("0") == true)
                        {
                            CM_MobileNo = CM_MobileNo.Substring(1);
                        }
                        MobileNoList = MobileNoList + (CM_MobileNo + ",");
                    }
                }
                if (MobileNoList.EndsWith(",") == true)
                {
                    MobileNoList = MobileNoList.Remove(MobileNoList.Length - 1, 1);
                }

                // The layout is: company, PNR, session company, session branch, session user, then
                // the numbers, which come last so their commas only extend the tail. The three
                // session values are read from AppShared at the time of the call.
                string MyParameters = "";
                MyParameters = CM_CompanyID;
                MyParameters = MyParameters + "," + JM_PNRNO;
                MyParameters = MyParameters + "," + AppShared.Company_Id_Session;
                MyParameters = MyParameters + "," + AppShared.Branch_Id;
                MyParameters = MyParameters + "," + AppShared.Branch_User_Id;
                MyParameters = MyParameters + "," + MobileNoList;

                // Only an empty PNR blocks the send. An empty number list still produces a
                // request.
                if (JM_PNRNO != "")
                {
                    string strUrl = AppShared.EncryptString(MyParameters.ToString(), AppShared.SMS_Key);
                    strUrl = strUrl.Replace("‘", "%91");
                    strUrl = strUrl.Replace("-", "%2D");
                    strUrl = strUrl.Replace("·", "%B7");
                    strUrl = strUrl.Replace("Þ", "%DE");
                    strUrl = strUrl.Replace("&", "%26");
                    strUrl = strUrl.Replace("+", "%2B");
                    strUrl = strUrl.Replace(";", "%3B");
                    strUrl = strUrl + "&type=" + ((int)(AppShared.OnDatabase) == 1 ? "TEST" : "LIVE");

                    // Posts to the TrackCustomer endpoint with the same escaping, TEST/LIVE suffix
                    // and five-attempt timeout-only retry as the SMS senders.
                    strUrl = AppShared.DomainName_SMS + "Bin/TrackCustomer.aspx?US123ER=" + strUrl;

                    for (int SendAttempt = 1; SendAttempt <= 5; SendAttempt++)
                    {
                        try
                        {
                            string responseFromServer = ws.UploadString(strUrl, "POST", "");
                            BoolMessageSent = true;
                            break;
                        }
                        catch (System.Exception ex)
                        {
                            if (ex.InnerException != null)
                            {
                                AppShared.SetErrorLog("CurrentSMSClient Inner exception PNR- " + JM_PNRNO.ToString() + " Ex-" + ex.InnerException.ToString());
                            }
                            else
                            {
                                AppShared.SetErrorLog("CurrentSMSClient PNR- " + JM_PNRNO.ToString() + " Ex-" + ex.ToString());
                            }

                            string ErrorCondition = "Still waiting processing your request".ToUpper();
                            string ErrorCondition2 = "The operation has timed out".ToUpper();
                            string exceptionDes = ex.ToString().ToUpper();
                            if ((exceptionDes.Contains(ErrorCondition) || exceptionDes.Contains(ErrorCondition2)))
                            {
                                continue;
                            }
                            break;
                        }
                    }
                }
            }
            catch (System.Exception ex)
            {
                // The outer log entry records every input and session identifier so a failed
                // tracking request can be traced afterwards; the inner exception is preferred when
                // one exists.
                if (ex.InnerException != null)
                {
                    AppShared.SetErrorLog("Customer Tracking SMS Error! CM_CompanyID-" + CM_CompanyID + " JM_PNRNO-" + JM_PNRNO + " MobileNo-" + MobileNo + " CM_CompanyID_Session-" + AppShared.Company_Id_Session.ToString() + " BranchID-" + AppShared.Branch_Id.ToString() + " UserID-" + AppShared.Branch_User_Id.ToString() + " Exc- " + ex.InnerException.ToString());
                }
                else
                {
                    AppShared.SetErrorLog("Customer Tracking SMS Error! CM_CompanyID-" + CM_CompanyID + " JM_PNRNO-" + JM_PNRNO + " MobileNo-" + MobileNo + " CM_CompanyID_Session-" + AppShared.Company_Id_Session.ToString() + " BranchID-" + AppShared.Branch_Id.ToString() + " UserID-" + AppShared.Branch_User_Id.ToString() + " Exc- " + ex.ToString());
                }
            }

            return BoolMessageSent;
        }

        /// <summary>
        /// Flattens a PROP_SaveTicket into a compact JSON string of booking and seat-block fields.
        /// SENDQR stores this string in the QR booking log. Property names in the anonymous object
        /// become the JSON keys, so renaming one changes the payload.
        /// </summary>
        public static string GenerateJsonString(PROP_SaveTicket obj)
        {
            string strColl = "";

            // PM_PickUpTime must hold at least three colon-separated parts. Part 1 becomes the
            // pickup time and part 2 the pickup name; with fewer parts, indexing throws
            // IndexOutOfRangeException. For example, "a:b:c" gives time "b" and name "c".
            string[] strTime = obj.PM_PickUpTime.Split(new char[] { ':' });

            // Values pass through SafeString or ConvertToInt32/ConvertToDouble to fix their JSON
            // types. Several keys are fixed constants, such as the BLOCK status, empty reference
            // fields and zero remote type, and some repeat one source: both seat lists come from
            // JM_SeatList, both discount keys from JM_Discount, and JM_TotalPayable from
            // JM_PayableAmount. Tax and TDR settings are read from the static ITS_ServiceTax and
            // ITSCompanySetting values.
            var result = new
            {
                JM_JourneyStartDate = AppShared.SafeString((obj.JM_JourneyStartDate.ToString("dd-MMM-yyyy"))),
                JM_JourneyStartTime = AppShared.SafeString(obj.JM_JourneyStartTime),
                JM_JourneyCityTime = AppShared.SafeString(obj.JM_JourneyCityTime),
                CM_CompanyID_BookBy = AppShared.SafeString(obj.CM_CompanyID_BookBy),
                RTM_FromCityID = AppShared.ConvertToInt32(obj.RTM_FromCityID),
                RM_RouteID = AppShared.SafeString(obj.RM_RouteID),
                RTM_ToCityID = AppShared.ConvertToInt32(obj.RTM_ToCityID),
                RT_RouteTimeID = AppShared.SafeString(obj.RT_RouteTimeID),
                PM_PickupID = AppShared.SafeString(obj.PM_PickupID),
                DM_DropID = AppShared.SafeString(obj.DM_DropID),
                BTM_BookingTypeID = AppShared.ConvertToInt32((int)obj.BTM_BookingTypeID),
                JM_PayableAmount = AppShared.ConvertToDouble(obj.JM_PayableAmount),
                JM_TotalPassengers = AppShared.ConvertToInt32(obj.JM_TotalPassengers),
                MainArragementID = AppShared.ConvertToInt32(obj.MainArragementID),
                RM_ACSeatRate = AppShared.ConvertToInt32(obj.RM_ACSeatRate),
                RM_ACSleeperRate = AppShared.ConvertToInt32(obj.RM_ACSleeperRate),
                RM_ACSlumberRate = AppShared.ConvertToInt32(obj.RM_ACSlumberRate),
                RM_NonACSeatRate = AppShared.ConvertToInt32(obj.RM_NonACSeatRate),
                RM_NonAcSlumberRate = AppShared.ConvertToInt32(obj.RM_NonAcSlumberRate),
                RM_NonACSleeperRate = AppShared.ConvertToInt32(obj.RM_NonACSleeperRate),
                RM_ACSeatQuantity = AppShared.ConvertToInt32(obj.RM_ACSeatQuantity),
                RM_ACSleeperQuantity = AppShared.ConvertToInt32(obj.RM_ACSleeperQuantity),
                RM_ACSlumberQuantity = AppShared.ConvertToInt32(obj.RM_ACSlumberQuantity),
                RM_NonACSeatQuantity = AppShared.ConvertToInt32(obj.RM_NonACSeatQuantity),
                RM_NonACSleeperQuantity = AppShared.ConvertToInt32(obj.RM_NonACSleeperQuantity),
                RM_NonACSlumberQuantity = AppShared.ConvertToInt32(obj.RM_NonACSlumberQuantity),
                JM_PassengerName = AppShared.SafeString(obj.JM_PassengerName),
                JM_Phone1 = AppShared.SafeString(obj.JM_Phone1),
                JM_Phone2 = AppShared.SafeString(obj.JM_Phone2),
                JM_EmailID = AppShared.SafeString(obj.JM_EmailID),
                JM_Remarks = AppShared.SafeString(obj.JM_Remarks),
                PH_Amount = AppShared.ConvertToDouble(obj.PH_Amount),
                Parameters = AppShared.SafeString(obj.Parameters),
                ServiceTaxAmt = AppShared.ConvertToDouble(obj.ServiceTaxAmt),
                ServiceTaxRoundUpAmt = AppShared.ConvertToDouble(obj.ServiceTaxRoundUpAmt),
                MultiBook = AppShared.ConvertToInt32(obj.MultiBook),
                psaols_MobileNo = "",
                GTM_GuestTypeID = AppShared.SafeString(obj.GTM_GuestTypeID),
                ABI_AgentCityID = AppShared.SafeString(obj.ABI_AgentCityID),
                ABI_NetRate = AppShared.SafeString(obj.ABI_NetRate),
                ABI_TotalSeat = AppShared.SafeString(obj.ABI_TotalSeat),
                ABI_TicketNo = AppShared.SafeString(obj.ABI_TicketNo),
                AM_AgentID = AppShared.SafeString(obj.AM_AgentID),
                BBI_BM_BranchID = AppShared.SafeString(obj.BBI_BM_BranchID),
                BBI_TicketNo = AppShared.SafeString(obj.BBI_TicketNo),
                BBI_UM_UserID = AppShared.SafeString(obj.BBI_UM_UserID),
                PH_CardHolderName = AppShared.SafeString(obj.PH_CardHolderName),
                PH_TransStatus = AppShared.ConvertToInt32(obj.PH_TransStatus),
                PH_CardID = AppShared.SafeString(obj.PH_CardID),
                JM_SeatList = AppShared.SafeString(obj.JM_SeatList),
                JM_BookingRefNo = "",
                TranType = AppShared.SafeString(AppShared.ConvertToInt32(obj.TranType)),
                JM_SeatStatus = "BLOCK",
                psals_SeatList = AppShared.SafeString(obj.JM_SeatList),
                psals_SeatBlockStatus = "BLOCK",
                CM_CompanyID_SeatBlockBy = "",
                psals_SeatStatus = "",
                psals_CurrentBookingStatus = "",
                psals_L1L2L3ypeID = "",
                psals_CM_CompanyID_SeatBookedBy = "",
                psals_SeatStatusChangedBy = "",
                psals_SeatStatusChangedFrom = "",
                psals_BookingRefNo = "",
                psals_Remarks = "",
                JM_JourneyStatus = AppShared.ConvertToInt32(obj.JM_JourneyStatus),
                JM_OriginalTotalPayable = AppShared.ConvertToDouble(obj.JM_OriginalTotalPayable),
                JM_Discount = AppShared.SafeString(obj.JM_Discount),
                JM_ServiceTax = AppShared.SafeString(obj.ServiceTaxAmt),
                JM_ArrangementDiscount = "0",
                PhoneCancelMin = AppShared.SafeString(obj.PhoneCancelMin),
                IS_ACBusServiceTaxPer = AppShared.SafeString(ITS_ServiceTax.IS_ACBusServiceTaxPer),
                CM_ServiceTaxRoundUp = AppShared.SafeString(ITS_ServiceTax.CM_ServiceTaxRoundUp),
                GST_RegNo = AppShared.SafeString(obj.GST_RegNo),
                GST_StateID = AppShared.SafeString(obj.GST_StateID),
                GST_RegName = AppShared.SafeString(obj.GST_RegName),
                GST_CompanyName = "",
                BM_DiscountCouponCode = "",
                JM_SourceType = "",
                PSI_IsSameDay = AppShared.ConvertToInt32(obj.PSI_IsSameDay),
                JM_DiscountAmount = AppShared.SafeString(obj.JM_Discount),
                CAM_IsOnline = AppShared.ConvertToInt32(obj.CAM_IsOnline),
                FromCityName = AppShared.SafeString(obj.FromCityName),
                ToCityName = AppShared.SafeString(obj.ToCityName),
                PM_PickupTime = AppShared.SafeString(strTime[1]),
                PM_PickupName = AppShared.SafeString(strTime[2]),
                RouteNameDisplay = AppShared.SafeString(obj.RouteNameDisplay),
                PM_CalculatedPickupTime = "",
                DM_CalculatedDropingTime = "",
                CM_CompanyName = "",
                CM_CompanyCode = "",
                IsRemoteType = 0,
                JM_IsValidationForQRCodeBooking = AppShared.ConvertToInt32(obj.JM_IsValidationForQRCodeBooking),
                OS_IsRemotePaymentTDR = AppShared.ConvertToInt32(ITSCompanySetting.OS_IsRemotePaymentTDR),
                OS_RemotePaymentTDRCharge = (float)ITSCompanySetting.OS_RemotePaymentTDRCharge,
                OS_IsIncludeRemotePaymentTDR = AppShared.ConvertToInt32(ITSCompanySetting.OS_IsIncludeRemotePaymentTDR),
                OS_QRCodePaymentTDRCharge = (float)ITSCompanySetting.OS_QRCodePaymentTDRCharge,
                JM_TDRCharge = (float)obj.JM_TDRCharge,
                JM_TotalPayable = AppShared.ConvertToDouble(obj.JM_PayableAmount),
                IsBlackList = AppShared.ConvertToInt32(AppShared.IsBlackList),
                JM_BlackListCancellationCharge = 0.0
            };
                
            // Formatting.None gives single-line JSON with no indentation.
            strColl = JsonConvert.SerializeObject(result, Newtonsoft.Json.Formatting.None);
            return strColl;
        }


        /// <summary>
        /// Requests a QR payment for a booking, logs the request and reply, and opens the QR form.
        /// It returns nothing. Failures appear only as message boxes, and AppShared.QRstatus is
        /// reset to 0 before the attempt and again on any exception.
        /// </summary>
        public static void SENDQR(PROP_SaveTicket obj, string CallFrom)
        {
            string strrandomstring = "";
            // The random key's alphabet. Each key character is chosen by a random byte modulo the
            // alphabet length.
            string chars = "ABCDEFGHIJKLMNOPQRSTUVWXY01203040506097";
            char[] stringChars = new char[16];
            byte[] randomBytes = new byte[stringChars.Length];
            // Sixteen bytes come from the cryptographic generator, one per key character, and the
            // provider is disposed as soon as the bytes are filled.
            using (System.Security.Cryptography.RNGCryptoServiceProvider rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(randomBytes);
            }

            // Maps each byte onto the alphabet by remainder. With a 39-character alphabet, byte
            // 200 gives 200 % 39 = 5, which selects chars[5], the character 'F'.
            for (int i = 0; i < stringChars.Length; i++)
            {
                stringChars[i] = chars[randomBytes[i] % chars.Length];
            }

            strrandomstring = new String(stringChars);

            // Uses the same three-part pickup string as GenerateJsonString: part 1 is the time and
            // part 2 the name, and fewer parts throw before any request is made.
            string[] strTime = obj.PM_PickUpTime.Split(new char[] { ':' });
            PROP_QRPayment Qrobj = new PROP_QRPayment();

            Qrobj.PassengerName = obj.JM_PassengerName;
            Qrobj.PassengerMobile = obj.JM_Phone1;
            Qrobj.PassengerEmailID = obj.JM_EmailID;
            Qrobj.JourneyDate = obj.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
            Qrobj.ArrangementID = obj.MainArragementID;
            Qrobj.RouteTime = obj.JM_JourneyStartTime;
            Qrobj.CityTime = obj.JM_JourneyCityTime;
            Qrobj.PickupTime = strTime[1];
            Qrobj.MainRouteName = obj.RouteNameDisplay;
            Qrobj.FromCityID = obj.RTM_FromCityID;
            Qrobj.ToCityID = obj.RTM_ToCityID;
            Qrobj.FromCityName = obj.FromCityName;
            Qrobj.ToCityName = obj.ToCityName;
            Qrobj.PickUpID = obj.PM_PickupID;
            Qrobj.PickupName = strTime[2];
            Qrobj.SeatList = obj.JM_SeatList;
            Qrobj.SeatString = obj.Parameters;
            Qrobj.TDR = obj.JM_TDRCharge;
            Qrobj.PNRAmount = obj.JM_PayableAmount;
            Qrobj.TotalPax = obj.JM_TotalPassengers;
            Qrobj.Remarks = obj.JM_Remarks;
            Qrobj.DropID = obj.DM_DropID;
            Qrobj.DropName = "";
            Qrobj.DropTime = "";
            Qrobj.CompanyID = obj.CM_CompanyID;
            Qrobj.RouteCompanyID = obj.CM_CompanyID_BookBy;
            Qrobj.RouteID = obj.RM_RouteID;
            Qrobj.RouteTimeID = obj.RT_RouteTimeID;
            Qrobj.PGType = AppShared.QRPgType;
            Qrobj.IsRemoteType = 0;
            Qrobj.ServiceTax = obj.ServiceTaxAmt;
            Qrobj.RoundUP = obj.ServiceTaxRoundUpAmt;
            Qrobj.IsIncludeTax = 0;
            Qrobj.CouponCode = "";
            Qrobj.OrderDisount = 0;
            Qrobj.IsQRPay = 1;
            Qrobj.RandomKey = strrandomstring;
            // The company name is sent with any " (New)" suffix removed.
            Qrobj.CompanyName = AppShared.SessionCompany.Replace(" (New)", "");
            Qrobj.RegistrationID = AppShared.RegistrationID;
            Qrobj.ReqTypeID = 3;
            Qrobj.ITS_PlatformType = AppShared.ITS_PlatformType;

            // Clears the shared QR status before the request; the catch below clears it again, so
            // a failure leaves it at 0.
            AppShared.QRstatus = 0;
            string json = JsonConvert.SerializeObject(Qrobj);
            const string jsonHeader = "application/json";
            // The request posts the serialised PROP_QRPayment as a JSON body to the configured QR
            // payment address.
            string strurl = AppShared.QRPayURL;
            try
            {
                PROP_SObject data = new PROP_SObject();
                PROP_QRUrls urls = new PROP_QRUrls();
                string strMaxJson = "";

                // Sets the same process-wide certificate check and TLS 1.2 options as the SMS
                // senders.
                System.Net.ServicePointManager.ServerCertificateValidationCallback = delegate
                (object s, System.Security.Cryptography.X509Certificates.X509Certificate certificate, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors sslpolicyerrors)
                {
                    return sslpolicyerrors == System.Net.Security.SslPolicyErrors.None;
                };
                System.Net.ServicePointManager.Expect100Continue = true;
                System.Net.ServicePointManager.SecurityProtocol = SecurityProtocolType.Tls12;

                WebClient ws = new WebClient();
                ws.Headers.Add("Content-Type", jsonHeader);

                int mCount = 1;
                // Reposts while the reply is empty. mCount starts at 1 and the loop breaks once
                // mCount exceeds 5, so at most six posts are made. An exception from UploadString
                // leaves the loop at once and goes to the catch.
                while (true)
                {
                    strMaxJson = ws.UploadString(strurl, "POST", json);
                    if (strMaxJson != "" || mCount > 5)
                    {
                        break;
                    }
                    mCount += 1;
                }

                // After six empty replies, mCount is 6, so this test shows the network error and
                // skips logging and the form.
                if (strMaxJson == "" && mCount >= 5)
                {
                    ZalviRen.Show("Network Error, Please try again!", "Error", ZalviRen.MessageIcon.Error);
                }
                else
                {
                    string strSqlDate = "";
                    // Only a call tagged QRPGCreation logs the booking's PNR; other callers log an
                    // empty value.
                    if (CallFrom == "QRPGCreation") strSqlDate = AppShared.SafeString(obj.JM_PNRNO);
                    else strSqlDate = "";

                    // The reply is JSON whose d property is itself a JSON string, so it is
                    // deserialised twice: first the wrapper, then the URLs and order ID inside d.
                    data = JsonConvert.DeserializeObject<PROP_SObject>(strMaxJson);
                    urls = JsonConvert.DeserializeObject<PROP_QRUrls>(data.d);

                    // The booking payload is built only after a non-empty reply arrives, and is
                    // stored with the request, reply and order ID.
                    string QRBookingPayload = GenerateJsonString(obj);

                    // Logs with a status of 0, the branch and user from the booking, and the
                    // session company. The order ID comes from the inner deserialisation, so this
                    // call throws into the catch if that result is null.
                    ITSDatabase.QRBookingLog(strurl, json, data.d, urls.orderID, 0, obj.BM_BranchID, obj.UM_UserID, AppShared.Company_Id_Session, AppShared.ConvertToDouble(obj.JM_PayableAmount), QRBookingPayload, strSqlDate, obj.JM_Phone1, CallFrom);

                    // The form receives the same random key that was sent as RandomKey, together
                    // with the returned URLs, and it blocks until the user closes it.
                    frmQRCode frm = new frmQRCode(urls, strrandomstring, Qrobj);
                    DialogResult R = frm.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether network, deserialisation, logging or form, shows only the
                // exception message; the details are not written to the error log.
                ZalviRen.Show(ex.Message, "Error", ZalviRen.MessageIcon.Error);
                AppShared.QRstatus = 0;
            }
        }

    }
}
