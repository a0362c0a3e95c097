/*
 * Cancels one booking, identified by its PNR number, from the booking form. It loads the booking
 * rows, runs a chain of gate checks, asks the database layer to cancel, then refreshes the chart
 * and sends a cancellation SMS. Each failed gate shows a message and returns false at once. Those
 * early returns skip the refresh at the end of the method, so they repaint the chart only when
 * both blnSkipRefresh and blnResetFocus are true. The first data row supplies nearly every value
 * used. intPNRNo drives all database calls, while dblPNRNo is only used to build message text.
 */
namespace TelsaRio
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using TelsaRio.Class;
    using TelsaRio.DataBase;
    using System.Windows.Forms;
    using System.Drawing.Printing;
    using System.Data.OleDb;
    using System.Drawing.Design;
    using System.Management;
    using System.Timers;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.Security.Permissions;
    using static AppShared;

    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns true only when BookingCancel reports success. The passed enBookingType is
        /// replaced by the stored booking type before it is read. On success the chart and booking
        /// data are refreshed only when blnSkipRefresh is false, and the chart again at the end
        /// when blnResetFocus is true.
        /// </summary>
        private bool CancelBookingByPNR(int intPNRNo, AppShared.BookingType enBookingType, bool blnOption, bool blnSkipRefresh, bool blnResetFocus, double dblPNRNo)
        {
            bool functionReturnValue = false;
            LastBooking oLastBooking = new LastBooking();

            try
            {
                string msg;
                // msg is filled by the fetch and reused as the warning text when no rows come
                // back, so a database-side reason reaches the user.
                DataTable dtblGetBooking = ITSDatabase.FetchAllBookingDataByPNRNO(intPNRNo, Company_Id_Session, 1, out msg);
                if (dtblGetBooking.Rows.Count > 0)
                {
                    // A non-zero outstanding amount only produces an informational message; the
                    // method does not stop here and carries on toward cancellation.
                    if (ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]) != 0)
                    {
                        string strDragDropMessage = ITSGeneral.MsgDragDrop(ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]), dblPNRNo);
                        ZalviRen.Show("BOOKING IS NOT COMPLETED (AMOUNT TO PAY = " +
                              ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]) + ") \n\n" + "PNRNO = " + dblPNRNo + "" + "\n\n" + "NOTE: " + strDragDropMessage, "IT SOFTS AC", ZalviRen.MessageIcon.Information);
                    }

                        // The stored booking type overrides the argument, so every later check
                        // (agent quota rights, Reserve/Queue exemption, SMS type) uses the
                        // booking's own type.
                        enBookingType = (AppShared.BookingType)ConvertToInt32(dtblGetBooking.Rows[0]["OS_BookingTypeID"]);
                        {
                            int withBlock = ConvertToInt32(dtblGetBooking.Rows[0]["OS_TicketStatus_CID"]);
                            // A ticket already in the Cancel status stops the method before any
                            // rule checks or database change.
                            if (withBlock == (int)TicketStatus.Cancel)
                            {
                                ZalviRen.Show("Ticket alerady cancelled any ticket operation not allowed", "IT SOFTS AC", ZalviRen.MessageIcon.Warning);
                                if (blnSkipRefresh)
                                {
                                    if (blnResetFocus)
                                    {
                                        RefreshChartColours();
                                    }
                                }
                                return functionReturnValue;
                            }
                        }
                        AppShared.AgentType CurAgentType = (AppShared.AgentType)ConvertToInt32(dtblGetBooking.Rows[0]["OS_IsOnline"]);
                        int CurBranchId = ConvertToInt32(dtblGetBooking.Rows[0]["OS_BranchId"]);
                        int CurCompanyId = ConvertToInt32(dtblGetBooking.Rows[0]["OC_CompanyID"]);
                        // PropSaveTicket collects the booking's company, branch, type and agent
                        // kind. It is handed to the timing checks and later to the data refresh,
                        // so these fields must be set before those calls.
                        TelsaRio.Class.Properties.PROP_SaveTicket PropSaveTicket = new TelsaRio.Class.Properties.PROP_SaveTicket();
                        PropSaveTicket.CM_CompanyID = CurCompanyId;
                        // The booked-for company comes from the booking row, while the booking-by
                        // company is the session company, so the two can differ.
                        PropSaveTicket.CM_CompanyID_BookBy = Company_Id_Session;
                        PropSaveTicket.BM_BranchID = CurBranchId;
                        PropSaveTicket.BTM_BookingTypeID = enBookingType;
                        PropSaveTicket.CAM_IsOnline = CurAgentType;
                        PropSaveTicket.TranType = AppShared.TransactionType.BookingModify;
                        PropSaveTicket.OnlineWalletOrderNo = SafeString(dtblGetBooking.Rows[0]["OS_OnlineWalletOrderNo"]);
                        // A false result from the trip timing check ends the call without touching
                        // the booking.
                        if (!MasterTripMinBeforeBookingCheck(PropSaveTicket))
                        {
                            if (blnSkipRefresh)
                            {
                                if (blnResetFocus)
                                {
                                    RefreshChartColours();
                                }
                            }
                            return functionReturnValue;
                        }

                        TelsaRio.Class.Properties.PROP_ModifyData PropModifyData = new TelsaRio.Class.Properties.PROP_ModifyData();
                        bool AllowModifyCharge = false;
                        // The ref flag is copied onto PropSaveTicket before the result is tested,
                        // so it is recorded even when the check fails and the method returns.
                        bool blnModifyCharge = RouteTimeMinBeforeBookingCheck(PropSaveTicket, PropModifyData, ref AllowModifyCharge);
                        PropSaveTicket.OS_AllowModifyCharge = AllowModifyCharge;
                        if (!blnModifyCharge)
                        {
                            if (blnSkipRefresh)
                            {
                                if (blnResetFocus)
                                {
                                    RefreshChartColours();
                                }
                            }
                            return functionReturnValue;
                        }

                        // Reserve and Queue bookings skip the travel date check. Every other type
                        // passes its booking date, formatted with DTFormat, to ChangeTravelDate,
                        // and a refusal aborts.
                        if (enBookingType != AppShared.BookingType.Reserve && enBookingType != AppShared.BookingType.Queue)
                        {
                            string strModifyTime = Convert.ToDateTime(dtblGetBooking.Rows[0]["OS_BookingDate"]).ToString(DTFormat);
                            if (!ChangeTravelDate(TransactionType.BookingModify, strModifyTime))
                            {
                                if (blnSkipRefresh)
                                {
                                    if (blnResetFocus)
                                    {
                                        RefreshChartColours();
                                    }
                                }
                                return functionReturnValue;
                            }
                        }

                        int intBookingStatusCID = ConvertToInt32(dtblGetBooking.Rows[0]["OS_BookingStatus_CID"]);
                        int intTicketStatusCID = ConvertToInt32(dtblGetBooking.Rows[0]["OS_TicketStatus_CID"]);
                        int intScheduleId = ConvertToInt32(dtblGetBooking.Rows[0]["OS_ScheduleId"]);

                        DateTime inste = ConvertToDateTime(dtblGetBooking.Rows[0]["OS_BookingDate"]);
                        string strBookingDate = inste.ToString(DTFormat);

                        double dblAmountToPay = ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]);
                        string msg1 = "";
                        string strLoginDateTime = "";
                        // Only agent quota cancellations need the AllowCancelAgentQuota right;
                        // other booking types pass this check regardless of that right.
                        if (AppShared.UserRightsGA.AllowCancelAgentQuota == false && enBookingType == AppShared.BookingType.CancelAgentQuotaTicket)
                        {
                            ZalviRen.Show("Sorry, you don't have rights for cancel agent quota tickets.", "IT SOFTS AC", ZalviRen.MessageIcon.Error);
                            if (blnSkipRefresh)
                            {
                                if (blnResetFocus)
                                {
                                    RefreshChartColours();
                                }
                            }
                            return functionReturnValue;
                        }

                        {
                            string strCompanyID = SafeString(dtblGetBooking.Rows[0]["OC_CompanyCode"]);
                            string strBranchID = SafeString(dtblGetBooking.Rows[0]["OB_BranchCode"]);
                            // functionReturnValue has not been set since it was initialised to
                            // false, so this block always runs.
                            if (!functionReturnValue)
                            {
                                int intSetMinBFCharge = 0;
                                string strBreartchargerule = "";
                                string strBreakChargeRemark = "";

                                double dblBreakCharge = 0;
                                double dblRefundAmount = 0;
                                double dblMinBFCharge = 0;
                                double dblBreakChargeLimit = 0;

                                string LogedInUserName = CurrentUserName;
                                // The two branches are complementary, so exactly one rights query
                                // runs. Either one decides whether the cancel is allowed and fills
                                // the break charge outputs, the cancellation timing code and the
                                // login time remark.
                                if (SyteVel.RightsForSetPendingAmount)
                                {
                                    functionReturnValue = ITSDatabase.HaveRightForCANCELBFMin_Pending(0, Company_Id_Session, intPNRNo, Branch_Id, Branch_User_Id, out intSetMinBFCharge, dblAmountToPay, out dblBreakCharge, out dblRefundAmount, out dblMinBFCharge, out strBreartchargerule, out strLoginDateTime);
                                    // The pending-amount query's rule text doubles as the break
                                    // charge remark; the other query writes the remark directly.
                                    strBreakChargeRemark = strBreartchargerule;
                                }
                                else if (!SyteVel.RightsForSetPendingAmount)
                                {
                                    functionReturnValue = ITSDatabase.HaveRightForCANCELBFMin(Company_Id_Session, intPNRNo, Branch_Id, Branch_User_Id, out intSetMinBFCharge, dblAmountToPay, out dblBreakCharge, out dblRefundAmount, out dblMinBFCharge, out strBreakChargeRemark, out dblBreakChargeLimit, msg1, out strLoginDateTime);
                                }
                                if (!functionReturnValue)
                                {
                                    // The timing code is cast to BreakCancellationTime for a
                                    // readable description. When that description is empty, the
                                    // "cancel (...)" clause is left out and the message goes
                                    // straight to the contact line.
                                    string strCancellationTiming = EnumCollection.Functions.GetDescription((BreakCancellationTime)intSetMinBFCharge);
                                    string app = "Ticket(s) cannot be cancelled because the passenger(s) have already boarded the bus.\n" + "You could " + (strCancellationTiming != "" ? " cancel \n(" + strCancellationTiming + ").\n" : "") + "Please contact your HOM/Zonal Office for further Support" + "\n\n" + "PNRNO : " + dblPNRNo + "\n\n" + $"Remarks : {strLoginDateTime} ";
                                    ZalviRen.Show(app, "IT SOFTS AC", ZalviRen.MessageIcon.Warning);
                                    if (blnSkipRefresh)
                                    {
                                        if (blnResetFocus)
                                        {
                                            RefreshChartColours();
                                        }
                                    }
                                    return functionReturnValue;
                                }

                                // Reached only when the rights query allowed the cancel; the check
                                // repeats that condition.
                                if (functionReturnValue)
                                {
                                    string BranchName = "";
                                    double CurCancelAmount = 0;
                                    string strLoginName = AppShared.CurrentUserName;
                                    int cancelStage = 0;
                                    // Joins every row's branch name with a trailing comma, for
                                    // example rows "A" and "B" give "A,B,".
                                    for (int i = 0; i < dtblGetBooking.Rows.Count; i++)
                                    {
                                        BranchName += SafeString(dtblGetBooking.Rows[i]["OB_BranchName"]) + ",";
                                    }
                                    // The two OS_AmountToPay terms cancel each other, so the
                                    // amount equals OS_BreakCharge; for example 300 + 50 - 300 =
                                    // 50.
                                    CurCancelAmount = ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]) + ConvertToDouble(dtblGetBooking.Rows[0]["OS_BreakCharge"]) - ConvertToDouble(dtblGetBooking.Rows[0]["OS_AmountToPay"]);

                                    string strCurSeatName = SafeString(dtblGetBooking.Rows[0]["OS_SeatName"]);

                                    string strCancelRemarkOther = "";
                                    int intOtherReasonId = 0;
                                    if (SyteVel.BM_IsAskCancelReason)
                                    {
                                        // When the setting asks for a reason, the dialog must
                                        // return a reason id in its Tag. Closing it with Cancel or
                                        // leaving Tag null returns false with nothing cancelled,
                                        // disposing the dialog first.
                                        frmReprintReason oReprintReason = new frmReprintReason("4 Cancellation Reasons");
                                        DialogResult dResult = oReprintReason.ShowDialog();
                                        if (dResult == DialogResult.Cancel || oReprintReason.Tag == null)
                                        {
                                            oReprintReason.Dispose();
                                            if (blnSkipRefresh)
                                            {
                                                if (blnResetFocus)
                                                {
                                                    RefreshChartColours();
                                                }
                                            }
                                            return false;
                                        }
                                        // The reason id is taken from the dialog's Tag once a
                                        // reason is given. When no reason is asked for, it
                                        // stays 0 when passed to BookingCancel.
                                        intOtherReasonId = ConvertToInt32(oReprintReason.Tag.ToString());
                                        oReprintReason.Dispose();
                                    }
                                    // The IsBlackList flag is sent as 1 or 0. cancelStage and
                                    // strCancelRemarkOther come back from the database call and
                                    // decide whether the success message is shown.
                                    functionReturnValue = ITSDatabase.BookingCancel(Company_Id_Session, intPNRNo, (int)enBookingType, Branch_User_Id, Branch_Id, CurCancelAmount, IsBlackList ? 1 : 0, 0, "Cancel via Ticket Cancellation", out cancelStage, out strCancelRemarkOther, 0, intOtherReasonId);
                                    // A cancelStage of 0 is the only case that shows the success
                                    // message. The refresh and SMS steps below depend on other
                                    // conditions and do not check it.
                                    if (cancelStage == 0)
                                    {
                                        // The remark is split on the shared delimiter. The first
                                        // part becomes an upper-cased trip code and the second
                                        // part a key string; with fewer than two parts both stay
                                        // empty.
                                        string[] arrEndMaskingValues = strCancelRemarkOther.Split(ITSDatabase.SplitDelimiter);
                                        string strTripCode = "";
                                        string magicKeyStatic = "";
                                        if (arrEndMaskingValues.Length >= 2)
                                        {
                                            strTripCode = SafeString(arrEndMaskingValues[0]).ToUpper();
                                            magicKeyStatic = SafeString(arrEndMaskingValues[1]);
                                        }


                                        // A verbatim string, so the line breaks and leading spaces
                                        // of the following lines are part of the shown text.
                                        string prvComVouLastNo = $@"BOOKING IS CANCEL 
                                        Successfully CANCEL 

                                        PNR Number:{intPNRNo} ";

                                        oLastBooking = null;
                                        ZalviRen.Show(prvComVouLastNo, "IT SOFTS AC", ZalviRen.MessageIcon.Information);
                                    }

                                    // The route time id is set on PropSaveTicket before it is
                                    // passed to the data refresh below.
                                    PropSaveTicket.RT_RouteTimeID = ConvertToInt32(dtblGetBooking.Rows[0]["RTM_RouteTimeID"]);
                                    {
                                        // On success, the refresh runs only when the caller did
                                        // not ask to skip it; the chart repaint inside also needs
                                        // blnResetFocus.
                                        if (!blnSkipRefresh)
                                        {
                                            if (blnResetFocus)
                                            {
                                                RefreshChartColours();
                                            }
                                            RefershDataAfterTicketChangeSave(PropSaveTicket);
                                        }
                                    }
                                    // The SMS is sent only when BookingCancel returned true, as a
                                    // one-entry list carrying the booking's mobile number, PNR and
                                    // the BookingCancel transaction type.
                                    if (functionReturnValue)
                                    {
                                        TelsaRio.Class.Properties.PROP_SMS objPROP_SMS = new TelsaRio.Class.Properties.PROP_SMS();
                                        List<TelsaRio.Class.Properties.PROP_SMS> lstPROP_SMS = new List<TelsaRio.Class.Properties.PROP_SMS>();
                                        objPROP_SMS.BookingTypeID_Cur = enBookingType;
                                        objPROP_SMS.MobileNo = SafeString(dtblGetBooking.Rows[0]["OS_MobileNo"]);
                                        objPROP_SMS.PNRNO = intPNRNo;
                                        objPROP_SMS.TranType = TransactionType.BookingCancel;
                                        lstPROP_SMS.Add(objPROP_SMS);
                                        PRIRITOR.SendSMSMsg(lstPROP_SMS);
                                    }
                                }
                            }
                        }
                }
                else
                {
                    // An empty msg from the fetch falls back to the fixed not-found text;
                    // otherwise the database message is shown as is.
                    string strMessages = (msg == "") ? "Booking Detail not found for this Booking Number. Please verify PNR# or contact TorvaTix with this info." : msg;
                    ZalviRen.Show(strMessages, "IT SOFTS AC", ZalviRen.MessageIcon.Warning);
                    ApplyColorCode();
                    // Lets the form handle pending window messages so the recoloured chart shows
                    // before the method returns.
                    Application.DoEvents();
                    functionReturnValue = false;
                }
            }
            catch (Exception ex)
            {
                // The exception is reported generically and logged with the PNR and exception
                // message. functionReturnValue keeps its last value, so a failure after a
                // successful BookingCancel still returns true.
                ZalviRen.Show("Exception Occured." + "", "IT SOFTS AC", ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("Error While Retrieving Booking Detail TelsaRio.Booking.RefreshData() For Code = " + intPNRNo + ". Code = " + ex.Message);
            }

            // Only the not-found, exception and completed cancel paths reach this repaint. Every
            // early return above bypasses it.
            if (blnResetFocus)
            {
                RefreshChartColours();
            }
            return functionReturnValue;
        }
    }
}
