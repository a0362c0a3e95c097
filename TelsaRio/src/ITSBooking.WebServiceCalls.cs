/*
 * Runs ticket-booking and mobile-number payment calls on BackgroundWorker threads, and fills and
 * reads the online wallet combo. Each DoWork handler builds or takes a request string, sends it
 * through RemotePayment.CallWebService with an operation name, returns the DataSet as the worker
 * result, and writes the first row of its "Table" to the remote payment log. getRMparameterslog
 * supplies the client fields sent with a booking, and MaskPaymentKey removes the payment key from
 * the logged copy. The wallet methods copy ITSDatabase.dtOnlineWallets, bind the combo, and copy
 * the selected wallet's fields into AppShared.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Web;
using System.Windows.Forms;

using TelsaRio.DataBase;
using TelsaRio.Class;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region popupClass

        void callWebService(object sender, DoWorkEventArgs e)
        {
            // The worker is started with a PROP_SaveTicket as its argument; any other argument
            // type makes this cast throw inside the worker.
            TelsaRio.Class.Properties.PROP_SaveTicket _Req = (TelsaRio.Class.Properties.PROP_SaveTicket)e.Argument;

            string pickUpTime = _Req.PM_PickUpTime;

            // Only the first two parts are sent, so "10:30:00" becomes "10:30"; a time without ':'
            // leaves parts[1] out of range and the worker ends with an exception.
            string[] parts = pickUpTime.Split(':');

            // The typed values (email, phone, passenger name, remarks and the passengers' fields)
            // are URL-encoded, so a '&' or '=' in them stays inside its own field. PlatFormType
            // appears twice in this string.
            string data =
                "RequestType=Payment" +
                "&UserID=" + getRMparameterslog() +
                "&Envelope=Envelope" +
                "&BranchID=" + _Req.MainArragementID +
                 "&PlatFormType=ITSENTEGRAP" +
                "&QueryType=0" +



                "&JourneyCityTime=" + _Req.JM_JourneyCityTime +
                "&CompanyID=" + _Req.CM_CompanyID +
                "&DropId=" + _Req.DM_DropID +
                "&FromCityID=" + _Req.RTM_FromCityID +
                "&FromCityName=" + _Req.FromCityName +
                "&PlatFormType=" + AppShared.RemotePayment_PlatformType +
                "&JourneyStartDate=" + _Req.JM_JourneyStartDate.ToString("dd-MMM-yyyy") +
                "&JourneyTripName=" + _Req.RouteNameDisplay +
                "&Amounts=" + _Req.JM_DisplayPayable +
                "&PNR_No=" + _Req.SaveResp.JM_PNRNO +
                "&Email=" + HttpUtility.UrlEncode(_Req.JM_EmailID) +
                "&Phone1=" + HttpUtility.UrlEncode(_Req.JM_Phone1) +
                "&PassengerName=" + HttpUtility.UrlEncode(_Req.JM_PassengerName) +
                "&PickupID=" + _Req.PM_PickupID +
                "&PickUpTime=" + parts[0] + ":" + parts[1] +
                "&Remarks=" + HttpUtility.UrlEncode(_Req.JM_Remarks) +
                "&RouteID=" + _Req.RM_RouteID +
                "&StartTimeTime=" + _Req.JM_JourneyStartTime +
                "&RouteTimeID=" + _Req.RT_RouteTimeID +
                "&SeatList=" + _Req.JM_SeatList +
                "&Parameters=" + HttpUtility.UrlEncode(_Req.Parameters) +
                "&ToCityId=" + _Req.RTM_ToCityID +
                "&ToCityName=" + _Req.ToCityName +
                "&TotalPassengerCount=" + _Req.JM_TotalPassengers;


            // "Book_Ticket" selects the remote operation; the same helper serves the mobile call
            // with "Mobile_and_Flag".
            DataSet ds = RemotePayment.CallWebService(data, "Book_Ticket");

            e.Result = ds;


            #region "Add to Log Table"

            // The log fields come from row 0 of the table named "Table"; a response without that
            // table or any row throws here, after the result has been set.
            int _port = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["Port"]);
            int _appId = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["AppId"]);
            int _responseCode = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["ResponseCode"]);
            string _responseMsg = AppShared.SafeString(ds.Tables["Table"].Rows[0]["ResponseMsg"]);
            int _qrCodeType = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["QrCodeType"]);
            int _qrCodeSize = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["QrCodeSize"]);
            string _qrCodeData = AppShared.SafeString(ds.Tables["Table"].Rows[0]["QRCodeData"]);
            // The request holds the payment key through the UserID part, so the key is replaced by
            // "***" before the text is stored in the log.
            string _requestData = AppShared.SafeString(MaskPaymentKey(data) + "&APiKey=");
            string _createdIP = TelsaRio.DataBase.ITSGeneral.GetIP();
            int _userName = AppShared.ConvertToInt32(AppShared.RegistrationID);


            Boolean valResult = ITSDatabase.AddRemotePaymentLog(_port, _appId, _responseCode, _responseMsg, _qrCodeType, _qrCodeSize, _qrCodeData, _requestData, _createdIP, _userName);
            #endregion

        }

        /// <summary>
        /// Replaces every occurrence of the configured key, so with key "K1" the text
        /// "a=K1&amp;b=K1" becomes "a=***&amp;b=***"; an empty text or an empty key returns the
        /// text unchanged.
        /// </summary>
        private static string MaskPaymentKey(string text)
        {
            string key = AppShared.SafeString(AppShared.RemotePaymentKey);
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(key))
                return text;
            return text.Replace(key, "***");
        }

        private void callAsyncPopulateEticket2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // e.Result is the DataSet set by the DoWork handler; if that handler threw, reading it
            // rethrows the stored error.
            DataSet ds = (DataSet)e.Result;
        }

        private void callWebServicePointAddition(object sender, DoWorkEventArgs e)
        {
            // The argument is the whole request for this call and is sent without change.
            string _PaymentMobileNumber = (string)e.Argument;

            DataSet ds = RemotePayment.CallWebService(_PaymentMobileNumber, "Mobile_and_Flag");

            e.Result = ds;

            #region "Add to Log Table"

            int _port = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["Port"]);
            int _appId = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["AppId"]);
            int _responseCode = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["ResponseCode"]);
            string _responseMsg = AppShared.SafeString(ds.Tables["Table"].Rows[0]["ResponseMsg"]);
            int _qrCodeType = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["QrCodeType"]);
            int _qrCodeSize = AppShared.ConvertToInt32(ds.Tables["Table"].Rows[0]["QrCodeSize"]);
            string _qrCodeData = AppShared.SafeString(ds.Tables["Table"].Rows[0]["QRCodeData"]);
            // This request is logged as passed in; no key masking is applied here.
            string _requestData = AppShared.SafeString(_PaymentMobileNumber + "&APiKey=");
            string _createdIP = TelsaRio.DataBase.ITSGeneral.GetIP();
            int _userName = AppShared.ConvertToInt32(AppShared.RegistrationID);


            ITSDatabase.AddRemotePaymentLog(_port, _appId, _responseCode, _responseMsg, _qrCodeType, _qrCodeSize, _qrCodeData, _requestData, _createdIP, _userName);
            #endregion
        }

        private void callAsyncPopulateEticket2_RunWorkerCompletedPointAddition(object sender, RunWorkerCompletedEventArgs e)
        {
            DataSet ds = (DataSet)e.Result;
        }

        /// <summary>
        /// Fields are joined with '&amp;' without encoding, and the string is placed after
        /// "UserID=", so its Version, Branch and other pairs arrive as separate fields of the
        /// booking request.
        /// </summary>
        private string getRMparameterslog()
        {
            string _ResultString;

            string _myIp = TelsaRio.DataBase.ITSGeneral.GetIP();

            _ResultString = "HostName="
                + "&Version=" + AppShared.Currentexe_assemblyInfo
                + "&Branch_Id=" + AppShared.Branch_Id
                + "&Branch_User_Id=" + AppShared.Branch_User_Id
                + "&Company_Id_Session=" + AppShared.Company_Id_Session
                + "&IP Address=" + _myIp
                + "&Registration ID =" + AppShared.RegistrationID
                + "&ApiKey =" + AppShared.RemotePaymentKey;

            return _ResultString;
        }

        #endregion popupClass

        /// <summary>
        /// Binds the combo to a copy of the wallet table and returns true only when the table has
        /// at least one row.
        /// </summary>
        bool fillOnlinePointsWallet()
        {
            bool ResultVal = false;
            DataTable dt = ITSDatabase.dtOnlineWallets.Copy();



            if (dt.Rows.Count > 0)
            {
                c4bd27662a3ae6df932a47ddd055e46fe.DataSource = dt;
                c4bd27662a3ae6df932a47ddd055e46fe.DisplayMember = "WCM_CompanyName";
                c4bd27662a3ae6df932a47ddd055e46fe.ValueMember = "WCM_ID";
                ResultVal = true;
            }
            else
            {
                // With no wallets, the binding is removed before "NONE" is added, because Items
                // cannot be changed while DataSource is set.
                c4bd27662a3ae6df932a47ddd055e46fe.DataSource = null;
                c4bd27662a3ae6df932a47ddd055e46fe.Items.Insert(0, "NONE");
            }
            return ResultVal;
        }

        private void OnlineWalletCombo_Click(object sender, EventArgs e)
        { }

        private void OnlineWalletCombo_Changed(object sender, EventArgs e)
        {
            DataTable dtTmp = ITSDatabase.dtOnlineWallets.Copy();

            // The filter needs a selected value; SelectedValue is null when nothing is selected or
            // while the list shows only "NONE", and then no row is matched.
            object selectedWallet = c4bd27662a3ae6df932a47ddd055e46fe.SelectedValue;
            // During binding, SelectedValue can be the bound DataRowView instead of a WCM_ID; that
            // case and null use "1=0", which matches no row. A value of 5 gives the filter
            // "WCM_ID=5".
            dtTmp.DefaultView.RowFilter = (selectedWallet == null || selectedWallet is DataRowView) ? "1=0" : "WCM_ID=" + selectedWallet.ToString();
            dtTmp = dtTmp.DefaultView.ToTable();

            // Key, ID and name are cleared first, so they stay empty unless one row matches; the
            // TDR percentage and OTP flag are not cleared and keep their earlier values in that
            // case.
            AppShared.WCD_WalletKey = "";
            AppShared.WCM_ID = 0;
            AppShared.WCM_CompanyName = "";

            // Exactly one row is required; no match or duplicate WCM_ID rows leave the cleared
            // values.
            if (dtTmp.Rows.Count == 1)
            {
                AppShared.WCD_WalletKey = AppShared.SafeString(dtTmp.Rows[0]["WCM_APIKeyC"].ToString());
                AppShared.WCM_ID = AppShared.ConvertToInt32(dtTmp.Rows[0]["WCM_ID"].ToString());
                AppShared.WCD_TDRChargesPer = AppShared.ConvertToDouble(dtTmp.Rows[0]["WCM_TDRChargesPer"]);
                AppShared.WCM_CompanyName = AppShared.SafeString(dtTmp.Rows[0]["WCM_CompanyName"].ToString());
                AppShared.WCM_IsOTP = AppShared.ConvertToInt32(dtTmp.Rows[0]["WCM_IsOTP"]);
            }
        }
    }
}
