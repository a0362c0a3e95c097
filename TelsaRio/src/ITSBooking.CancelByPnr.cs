/*
 * Cancels one booking by its PNR number after a series of checks, confirmation dialogs and
 * optional wallet refunds. It loads the PNR's rows and runs guard checks on the first row: status,
 * reprint reason, commission, modify rights, transaction time, quota rights and minimum fare. It
 * then builds a summary and shows a confirmation dialog whose variant depends on booking type and
 * user rights. A confirmed cancel goes to ITSDatabase.BookingCancel, then to the UI refresh and
 * the SMS send. Refund charges, wallet keys and the chosen branch pass between steps through
 * static fields on AppShared and ZalviRen, which this code resets before the dialog and reads
 * after it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;

namespace TelsaRio
{
  public partial class ITSBooking : Form
  {
    /// <summary>
    /// Each failed check shows a message and exits early, so nothing is cancelled before the user
    /// confirms. The bookingType argument is replaced by the value stored on the booking. The
    /// method returns false on every path, so callers must learn the outcome from the messages
    /// shown and the refreshed layout, not from the return value.
    /// </summary>
    private bool CancelBookingByPNR(int pnrNo, AppShared.BookingType bookingType, bool isFromSearch, bool isMultiCancel, bool hideProgress)
    {
      LastBooking lastBooking = new LastBooking();
      try
      {
        string Message = "";
        // One row comes back per seat on the PNR. The first row supplies the booking-wide fields
        // and every row supplies a seat number; Message holds the database's text when nothing is
        // found.
        DataTable allBookingDataByPnrno = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, 0, out Message);
        bool flag = false;
        // An empty table goes to the else branch at the end, which reports "No Booking Found" or
        // the database message.
        if (allBookingDataByPnrno.Rows.Count > 0)
        {
          DataRow row = allBookingDataByPnrno.Rows[0];
          // The stored booking type wins over the caller's value, and every later type check and
          // the cancel call use it.
          bookingType = (AppShared.BookingType) AppShared.ConvertToInt32(row["BTM_BookingTypeID"]);
          int statusId = AppShared.ConvertToInt32(row["JM_StatusIDBook"]);
          // Status 2 is the one shown as BOARDED, and such a booking is refused.
          if (statusId == 2)
          {
            ZalviRen.Show("Booking Status : BOARDED", "ITS Transport", ZalviRen.MessageIcon.Information);
            // Early exits hide the progress indicator only when both isMultiCancel and
            // hideProgress are true. A single cancel that stops here leaves the indicator alone.
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          // The column may be absent from the result, so it is checked first; any non-empty reason
          // text blocks the cancel and is shown as is.
          if (allBookingDataByPnrno.Columns.Contains("IsReprintReason") && AppShared.SafeString(row["IsReprintReason"]) != "")
          {
            ZalviRen.Show(AppShared.SafeString(row["IsReprintReason"]), "ITS Transport", ZalviRen.MessageIcon.Information);
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          AppShared.AgentType agentType = (AppShared.AgentType) AppShared.ConvertToInt32(row["CAM_IsOnline"]);
          int bookedBranchId = AppShared.ConvertToInt32(row["BM_BranchId"]);
          int bookedCompanyId = AppShared.ConvertToInt32(row["CM_CompanyId"]);
          PROP_SaveTicket propSaveTicket = new PROP_SaveTicket();
          propSaveTicket.CM_CompanyID = bookedCompanyId;
          propSaveTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
          propSaveTicket.BM_BranchID = bookedBranchId;
          propSaveTicket.BTM_BookingTypeID = bookingType;
          propSaveTicket.CAM_IsOnline = agentType;
          propSaveTicket.TranType = AppShared.TransactionType.Cancel;
          propSaveTicket.OnlineWalletOrderNo = AppShared.SafeString(row["OnlineWalletOrderNo"]);
          // The ticket object carries the booked company and branch, the session company as
          // booker, and a Cancel transaction type, so both checks judge the original booking, not
          // the current user's branch.
          if (!this.CheckBookingCommissionLessThenCurrent(propSaveTicket))
          {
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          PROP_ModifyData propModifyData = new PROP_ModifyData();
          bool HasFreeSMS = false;
          // CheckModifyRights can set HasFreeSMS through ref, but this method does not read it
          // afterwards.
          if (!this.CheckModifyRights(propSaveTicket, propModifyData, ref HasFreeSMS))
          {
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          // Booking types 4 and 11 skip the time-window check. All other types are checked against
          // the original booking time, passed as a Book transaction in "dd/MMM/yyyy hh:mm:ss tt"
          // format (12-hour clock with AM/PM).
          if ((int) bookingType != 4 && (int) bookingType != 11)
          {
            DateTime dateTime1 = Convert.ToDateTime(row["JM_BookingDate"]);
            string sTransDate = dateTime1.ToString("dd/MMM/yyyy hh:mm:ss tt");
            if (!this.CheckTransactionTime(AppShared.TransactionType.Book, sTransDate))
            {
              if (isMultiCancel && hideProgress)
                this.HideProgress();
              return false;
            }
          }
          double amount = AppShared.ConvertToDouble(row["JM_Amount"]);
          string requestedBy = "";
          int beforeId = AppShared.ConvertToInt32(row["BFM_BeforeID"]);
          // Type 0 PNRs need the AllowCancelAgentQuota right; without it the cancel stops here.
          if (!AppShared.UserRightsGA.AllowCancelAgentQuota && (int) bookingType == 0)
          {
            ZalviRen.Show("You have no right to CANCEL AGENT QUOTA PNR.", "ITS Transport", ZalviRen.MessageIcon.Information);
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          string PassengerName = AppShared.SafeString(row["JM_PassengerName"]);
          string journeyTime = AppShared.SafeString(row["JourneyTime"]);
          flag = false;
          int AgnDeductionAmount = 0;
          double RefundedCharges = 0.0;
          double Commission = 0.0;
          double AmountPaid = 0.0;
          string message = "";
          string pendingMessage = "";
          double RequestedRefundCharges = 0.0;
          string Remarks = "";
          // The two rights checks fill the same outputs. Only the non-pending variant returns
          // RequestedRefundCharges, so in the pending case it stays 0.0 and the dialog branches
          // treat it as no requested refund.
          if (SyteVel.RightsForSetPendingAmount)
          {
            flag = ITSDatabase.HaveRightForCANCELBFMin_Pending(0, AppShared.Company_Id_Session, pnrNo, AppShared.Branch_Id, AppShared.Branch_User_Id, out AgnDeductionAmount, amount, out RefundedCharges, out Commission, out AmountPaid, out message, out Remarks);
            pendingMessage = message;
          }
          else if (!SyteVel.RightsForSetPendingAmount)
            flag = ITSDatabase.HaveRightForCANCELBFMin(AppShared.Company_Id_Session, pnrNo, AppShared.Branch_Id, AppShared.Branch_User_Id, out AgnDeductionAmount, amount, out RefundedCharges, out Commission, out AmountPaid, out pendingMessage, out RequestedRefundCharges, requestedBy, out Remarks);
          // A false result means the cancel would break the minimum-fare rule. The message adds
          // the quota fare line only when AgnDeductionAmount is above zero.
          if (!flag)
          {
            string quotaFare = this.GetQuotaFareText(AgnDeductionAmount);
            this.messageText = "Minimum fare should not less than JAMAT Quota fare.\nJourney Time : " + journeyTime + "\nPassenger : " + PassengerName + "\n" + (AgnDeductionAmount > 0 ? "JAMAT Quota fare : " + quotaFare : "") + "\nRemark : " + Remarks;
            ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageIcon.Information);
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          string seatNos = "";
          // Builds a comma-joined seat list with a trailing comma, for example rows with seats 3
          // and 4 give "3,4,". The trailing comma is removed before the list is used.
          for (int index = 0; index < allBookingDataByPnrno.Rows.Count; index++)
            seatNos = seatNos + AppShared.SafeString(allBookingDataByPnrno.Rows[index]["SeatNo"]) + ",";
          // Worked example: JM_Amount 500 + IsOnlineCharges 20 - AgentCommission 30 +
          // VehProv_Charges 10 gives a total of 500.
          double totalAmount = AppShared.ConvertToDouble(row["JM_Amount"]) + AppShared.ConvertToDouble(row["IsOnlineCharges"]) - AppShared.ConvertToDouble(row["AgentCommission"]) + AppShared.ConvertToDouble(row["VehProv_Charges"]);
          // cancelAmount is fixed here, before totalAmount may be replaced by WCD_RefundAmount.
          // BookingCancel therefore receives the computed total, while the dialog and the wallet
          // refund may use the replaced value.
          double cancelAmount = totalAmount;
          string fromCity = AppShared.SafeString(row["JM_FromCity"]);
          string toCity = AppShared.SafeString(row["JM_ToCity"]);
          lastBooking.MainRouteName = AppShared.SafeString(row["RouteName"]);
          lastBooking.SubRouteName = fromCity + " - " + toCity;
          lastBooking.PNRAmount = AppShared.ConvertToDouble(row["JM_Amount"]).ToString("0.00");
          lastBooking.PNRNo = pnrNo.ToString();
          lastBooking.JDate = AppShared.ConvertToDateTime(row["JM_BookingDate"]).ToString("dd-MM-yyyy");
          lastBooking.JTime = AppShared.SafeString(row["JourneyTime"]);
          lastBooking.BTypeID = AppShared.ConvertToInt32(row["BTM_BookingTypeID"]);
          lastBooking.TranStatus = AppShared.TransactionType.Cancel;
          lastBooking.SeatNames = "";
          lastBooking.PNRAmount = "";
          lastBooking.JM_PhoneNo = AppShared.SafeString(row["JM_PhoneNo"]);
          // The guard keeps Remove from failing with a negative index when no seat numbers were
          // found.
          if (seatNos.Length > 0)
            seatNos = seatNos.Remove(seatNos.Length - 1);
          lastBooking.SeatNames = seatNos;
          lastBooking.PNRAmount = totalAmount.ToString("0.00");
          // With PNR 12, seats "3,4", no requested refund and no pending text, the result is "PNR
          // No: 12\nSeat No: 3,4\n". A non-zero RequestedRefundCharges adds a "Refund Requested, "
          // line before the seat list.
          this.messageText = "PNR No: " + pnrNo + (seatNos != "" ? (RequestedRefundCharges != 0.0 ? "\nRefund Requested, " : "\n") + "Seat No: " + seatNos : "") + "\n" + (pendingMessage != "" ? "\n" + pendingMessage : "");
          int refundPercentage = 0;
          // These are reset so that a non-zero ModifyBranchID after the dialog can only come from
          // the dialog itself. The branch override further down depends on that.
          ZalviRen.ModifyBranchID = 0;
          ZalviRen.ModifyUserID = 0;
          // Refund charges start from the configured value on every call. Some dialog branches
          // overwrite them with RefundedCharges, and the wallet refund amounts and BookingCancel
          // read the result.
          AppShared.JM_RefundCharges = AppConfig.GetIntConfigKeyValue("JM_RefundCharges");
          int branchId = AppShared.Branch_Id;
          int branchUserId = AppShared.Branch_User_Id;
          ZalviRen.BookedBranchID = AppShared.ConvertToInt32(row["BM_BranchId"]);
          ZalviRen.BookedUserID = AppShared.ConvertToInt32(row["JM_BookingUserID"]);
          int rowBookingTypeId = AppShared.ConvertToInt32(row["BTM_BookingTypeID"]);
          ZalviRen.DialogResult dialogResult;
          // Type 1 always gets a plain Yes/No dialog here, so the later branch that also lists
          // type 1 is never reached for it.
          if (rowBookingTypeId == 1)
          {
            ITSMessage.IsBookingType = 0;
            dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question, false);
          }
          else if (SyteVel.OS_AllowToAskAgentRefund && rowBookingTypeId == 0 && ((int) agentType == 1 || (int) agentType == 0))
          {
            // When the user may change refund charges, the dialog opens with Yes as default and
            // the charges editable. Otherwise No is the default, the charges are fixed and the
            // computed RefundedCharges are applied directly.
            if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowChangeRefundCharges.ToString()))
            {
              dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question, 0, RefundedCharges.ToString("0.00"), totalAmount, true, SyteVel.OS_AllowToAskAgentRefund);
            }
            else
            {
              dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question, 0, RefundedCharges.ToString("0.00"), totalAmount, false, SyteVel.OS_AllowToAskAgentRefund);
              AppShared.JM_RefundCharges = RefundedCharges;
            }
          }
          else
          {
            // Types 2 to 9 take this branch when the user may change refund charges, so types 5 to
            // 9 only reach the branch-user dialog below when that right is missing.
            if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowChangeRefundCharges.ToString()) && (rowBookingTypeId == 2 || rowBookingTypeId == 3 || rowBookingTypeId == 4 || rowBookingTypeId == 5 || rowBookingTypeId == 6 || rowBookingTypeId == 7 || rowBookingTypeId == 8 || rowBookingTypeId == 9))
            {
              // For a type 4 booking with BFM_BeforeID 127, a wallet order and a positive
              // WCD_RefundAmount, the dialog shows the stored wallet refund amount instead of the
              // computed total.
              if (rowBookingTypeId == 4 && beforeId == 127 && !string.IsNullOrEmpty(AppShared.SafeString(row["OnlineWalletOrderNo"])) && AppShared.ConvertToDouble(row["WCD_RefundAmount"]) > 0.0)
                totalAmount = AppShared.ConvertToDouble(row["WCD_RefundAmount"]);
              // With no requested refund, the editable-charges dialog is shown. When a refund was
              // already requested, a plain confirmation is shown and the fetched RefundedCharges
              // are used as they are.
              if (RequestedRefundCharges == 0.0)
              {
                dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question, 0, RefundedCharges.ToString("0.00"), totalAmount, AppShared.UserRightsGA.GA_AskCancelBranchUser, AppShared.UserRightsGA.GA_AskCancelBranchUser);
              }
              else
              {
                dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question, false);
                AppShared.JM_RefundCharges = RefundedCharges;
              }
              // AgentRefundType is set to 0 on this path and to 1 on the fallback path below. The
              // other paths leave whatever value it already had.
              AppShared.AgentRefundType = 0;
            }
            else if (AppShared.UserRightsGA.GA_AskCancelBranchUser && (rowBookingTypeId == 1 || rowBookingTypeId == 5 || rowBookingTypeId == 6 || rowBookingTypeId == 7 || rowBookingTypeId == 8 || rowBookingTypeId == 9 || rowBookingTypeId == 10 || rowBookingTypeId == 11))
            {
              // This dialog lets the user choose another branch and user, which it reports through
              // ZalviRen.ModifyBranchID and ModifyUserID.
              dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question, 0, RefundedCharges.ToString("0.00"), totalAmount, false, AppShared.UserRightsGA.GA_AskCancelBranchUser);
            }
            else
            {
              // Fallback path: plain confirmation with No as default and the computed refund
              // charges applied.
              dialogResult = ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question, false);
              AppShared.JM_RefundCharges = RefundedCharges;
              AppShared.AgentRefundType = 1;
            }
            // A confirmed dialog that picked a branch moves the cancel to that branch and user.
            // This override is applied only inside this else block.
            if (AppShared.UserRightsGA.GA_AskCancelBranchUser && dialogResult == ZalviRen.DialogResult.Yes && ZalviRen.ModifyBranchID != 0)
            {
              branchId = ZalviRen.ModifyBranchID;
              branchUserId = ZalviRen.ModifyUserID;
            }
          }
          // For a confirmed type 4 booking paid by online wallet, the wallet refund prompt decides
          // the final answer and replaces the earlier dialog result.
          if (dialogResult == ZalviRen.DialogResult.Yes && propSaveTicket.OnlineWalletOrderNo != "" && (int) propSaveTicket.BTM_BookingTypeID == 4)
          {
            // The shared wallet table is copied before the RowFilter is applied, so filtering does
            // not change the view of ITSDatabase.dtOnlineWallets. The filter keeps wallets whose
            // WCM_ID matches the booking's payment mode.
            DataTable walletTable = ITSDatabase.dtOnlineWallets.Copy();
            walletTable.DefaultView.RowFilter = "WCM_ID = " + AppShared.SafeString(row["JM_PaymentMode"]);
            walletTable = walletTable.DefaultView.ToTable();
            AppShared.WCD_WalletKey = "";
            AppShared.WCM_ID = 0;
            // The wallet fields are filled only when exactly one wallet matches. With zero or
            // several matches, the key stays empty and WCM_ID stays 0.
            if (walletTable.Rows.Count == 1)
            {
              AppShared.WCD_WalletKey = AppShared.SafeString(walletTable.Rows[0]["WCD_WalletKey"].ToString());
              AppShared.WCM_ID = AppShared.ConvertToInt32(walletTable.Rows[0]["WCM_ID"].ToString());
              AppShared.WCM_CompanyName = AppShared.SafeString(walletTable.Rows[0]["WCM_CompanyName"].ToString());
            }
            PROP_WalletBooking propWalletBooking = new PROP_WalletBooking();
            // Worked example: a total of 500 with refund charges of 50 gives a wallet refund of
            // 450.
            propWalletBooking.TotalAmount = AppShared.ConvertToDouble(totalAmount - AppShared.JM_RefundCharges);
            propWalletBooking.Name = propSaveTicket.JM_PassengerName;
            propWalletBooking.MobileNo = AppShared.SafeString(row["JM_PhoneNo"]);
            propWalletBooking.PromoCode = "";
            propWalletBooking.Comment = "";
            propWalletBooking.JM_PNRNO = pnrNo;
            propWalletBooking.OrderId = propSaveTicket.OnlineWalletOrderNo;
            DialogResult walletResult = this.ShowWalletRefund(propWalletBooking, false);
            if (walletResult == DialogResult.Yes)
              dialogResult = ZalviRen.DialogResult.Yes;
            else
              dialogResult = ZalviRen.DialogResult.No;
          }
          // Cancel is treated like No. Both stop the cancel before any reason is asked or any
          // database change is made.
          if (dialogResult == ZalviRen.DialogResult.No || dialogResult == ZalviRen.DialogResult.Cancel)
          {
            if (isMultiCancel && hideProgress)
              this.HideProgress();
            return false;
          }
          int cancelStatus = 0;
          string cancelResult = "";
          int reasonId = 0;
          // When cancel reasons are required, closing the reason form with Cancel aborts.
          // Otherwise the selected reason id is read from the form's Tag.
          if (SyteVel.BM_IsAskCancelReason)
          {
            frmReprintReason frmReprintReason = new frmReprintReason("CANCEL");
            if (frmReprintReason.ShowDialog() == DialogResult.Cancel)
            {
              frmReprintReason.Dispose();
              if (isMultiCancel && hideProgress)
                this.HideProgress();
              return false;
            }
            reasonId = AppShared.ConvertToInt32(frmReprintReason.Tag.ToString());
            frmReprintReason.Dispose();
          }
          // The blacklist flag is passed as 1 or 0 and refundPercentage is always 0 here.
          // cancelStatus and cancelResult carry the outcome back.
          flag = ITSDatabase.BookingCancel(AppShared.Company_Id_Session, pnrNo, (int) bookingType, branchUserId, branchId, cancelAmount, AppShared.IsBlackList ? 1 : 0, AppShared.JM_RefundCharges, AppShared.JM_RefundRemarks, out cancelStatus, out cancelResult, refundPercentage, reasonId);
          // A zero cancelStatus is the path that shows the success message. It nulls lastBooking
          // before ShowLastBooking is called. Any other status clears flag, so only a cancel that
          // succeeded resets the amenities, refunds the wallet and sends the cancellation SMS.
          if (cancelStatus == 0)
          {
            string[] messageArray = new string[0];
            // A result of "Done~10:30" splits into MESSAGE "DONE" and PollTime "10:30", which are
            // appended to the success text. A single part replaces the success text entirely.
            if (cancelResult != "")
              messageArray = cancelResult.Split('~');
            string MESSAGE = "";
            string PollTime = "";
            this.messageText = "PNR " + pnrNo + " Cancelled Successfully";
            if (messageArray.Length == 1)
              this.messageText = messageArray[0];
            else if (messageArray.Length >= 2)
            {
              MESSAGE = AppShared.SafeString(messageArray[0]).ToUpper();
              PollTime = AppShared.SafeString(messageArray[1]);
              this.messageText = this.messageText + "\n Polling Cancel Message :" + MESSAGE + ". \n Poll Time :" + PollTime + ". ";
            }
            lastBooking = null;
            ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageIcon.Information);
          }
          else
            flag = false;
          if (flag)
          {
            // A zero cancelStatus of a BookingCancel call that succeeded takes this branch.
            // Amenities are reset and wallet refunds go out here, and the SMS below is sent.
            SelvoLin.AddPNRWiseAmenities(pnrNo, "", (int) bookingType, 0);
            // The QR wallet refund needs type 4, BFM_BeforeID 127 and the company's QR booking
            // setting. It repeats the WCD_RefundAmount substitution on the stored row values
            // before building the amount.
            if ((int) bookingType == 4 && beforeId == 127 && ITSCompanySetting.OS_IsAllowQRCodeBooking)
            {
              if (rowBookingTypeId == 4 && beforeId == 127 && !string.IsNullOrEmpty(AppShared.SafeString(row["OnlineWalletOrderNo"])) && AppShared.ConvertToDouble(row["WCD_RefundAmount"]) > 0.0)
                totalAmount = AppShared.ConvertToDouble(row["WCD_RefundAmount"]);
              // The refunded amount is totalAmount minus the global AppShared.JM_RefundCharges.
              // That value is only assigned in some dialog branches, so in others it stays at the
              // configured value it was reset to before the dialog.
              string url1 = "http://wallet.example/api/Wallet/QRTransactionApi?token=" + this.GetToken() + "&bookingTypeRef=3&orderNo=" + propSaveTicket.OnlineWalletOrderNo + "&jmPnrno=" + pnrNo + "&message=online ticket cancelled&amount=" + (totalAmount - AppShared.JM_RefundCharges).ToString() + "&appmode=ITS_SERVER";
              RemotePayment.CallWebService(url1, "WCalletTransaction");
            }
            else if ((int) bookingType == 2)
            {
              // Type 2 refunds go through the transaction API with sendSms=1. The first row of the
              // returned "DataTable" table is then written to the remote payment log together with
              // the request text, IP and registration id.
              string address = "http://wallet.example/api/Wallet/TransactionApi?token=" + this.GetToken() + "&bookingTypeRef=3&orderNo=" + propSaveTicket.OnlineWalletOrderNo + "&jmPnrno=" + pnrNo + "&message=online ticket cancelled&amount=" + (totalAmount - AppShared.JM_RefundCharges).ToString() + "&sendSms=1";
              DataSet dataSet = RemotePayment.CallWebService(address, "WalletSendSMS");
              string strAPIRequest = AppShared.SafeString(address + " & Result : 1");
              string Iputility = TelsaRio.DataBase.ITSGeneral.GetIP();
              int UserID = AppShared.ConvertToInt32(AppShared.RegistrationID);
              // If the response holds no such table or row, the exception is caught below and the
              // error message is shown, even though the database cancel has already been made.
              DataRow resultRow = dataSet.Tables["DataTable"].Rows[0];
              ITSDatabase.AddRemotePaymentLog(AppShared.ConvertToInt32(resultRow["ResultCode"]), AppShared.ConvertToInt32(resultRow["ResultID"]), AppShared.ConvertToInt32(resultRow["TranType"]), AppShared.SafeString(resultRow["Message"]), AppShared.ConvertToInt32(resultRow["TotalPt"]), AppShared.ConvertToInt32(resultRow["OrderNo"]), AppShared.SafeString(resultRow["OldWalletKey"]), strAPIRequest, Iputility, UserID);
            }
          }
          // Pointing the selected route time at this booking's trip makes the following seat
          // layout refresh target that trip.
          this.selectedRouteTime.RT_RouteTimeID = AppShared.ConvertToInt32(row["RT_RouteTimeID"]);
          this.ApplyColorCode();
          // After a successful cancel, lastBooking is null here. After a failed cancel status, it
          // still holds the details gathered above.
          this.SetLastBookingInfo(lastBooking);
          // In multi-cancel mode, hiding progress and refreshing the layout are left to the
          // caller. A single cancel refreshes the layout only when TotalWaitingCount is 0.
          if (!isMultiCancel)
          {
            if (hideProgress)
              this.HideProgress();
            if (this.TotalWaitingCount == 0)
              this.RefreshSeatLayout(this.selectedRouteTime);
          }
          // The cancellation SMS is sent after the UI refresh, as a one-item list holding the
          // booking's phone number and current type.
          if (flag)
          {
            PROP_SMS propSms = new PROP_SMS();
            List<PROP_SMS> propSmsList = new List<PROP_SMS>();
            propSms.BookingTypeID_Cur = bookingType;
            propSms.MobileNo = AppShared.SafeString(row["JM_PhoneNo"]);
            propSms.PNRNO = pnrNo;
            propSms.TranType = AppShared.TransactionType.Cancel;
            propSmsList.Add(propSms);
            this.SendSMS(propSmsList);
          }
        }
        else
        {
          // An empty DataTable uses the database message when there is one. Application.DoEvents
          // lets the colour changes paint before returning.
          this.messageText = Message == "" ? "No Booking Found" : Message;
          ZalviRen.Show(this.messageText, "ITS Transport", ZalviRen.MessageIcon.Information);
          this.ApplyColorCode();
          Application.DoEvents();
          return false;
        }
      }
      catch (Exception ex)
      {
        // Any exception shows a generic retry message and logs the PNR with the exception text,
        // then falls through to the final progress handling.
        ZalviRen.Show("Error : Please Try Again Cancel Operation.", "ITS Transport", ZalviRen.MessageIcon.Error);
        AppShared.SetErrorLog("Booking Cancel Error for PNRNO : " + pnrNo + " " + ex.Message);
      }
      // Reached after the full cancel path and after an exception. Here hideProgress alone
      // decides, unlike the early exits that also require isMultiCancel.
      if (hideProgress)
        this.HideProgress();
      return false;
    }
  }
}
