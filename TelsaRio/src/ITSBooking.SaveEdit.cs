/*
 * Handles saving an edited booking. It splits the checkboxes in pnlEditSeats into ticked seats and
 * unticked seats, reloads the PNR's rows, and runs a chain of lock, journey-time and user-right
 * checks. It then works out cancel amounts for the unticked seats, asks for confirmation through
 * ZalviRen and passes the unticked list to ITSDatabase.CancelAndInsertNewTicket. Most failed
 * checks show a message, call ResetSeatPanelData and return early, so the order of the steps
 * matters. State moves through form fields such as propBooking, JM_PNRNO_Cur and the seat arrays,
 * and through AppShared values like JM_RefundCharges that the dialogs and the database call share.
 * Exceptions that escape the inner handlers are only logged.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using static TelsaRio.AppShared;
using System.Management;
using System.Data.SqlClient;
using Newtonsoft.Json;
using TelsaRio.Class.Properties;
using System.Linq;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Printing;
using TelsaRio.DataBase;


namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region Methods

        #region Save & Modify Data

        protected void btnSaveEdit_Click(object sender, EventArgs e)
        {


            // LB collects display values for PrintInVisibleTicket near the end: route names,
            // journey date and time, seat names and PNR. It is filled in step by step as the row
            // data is read.
            LastBooking LB = new LastBooking();
            // This flag has two uses. During the checks it receives the modify-charge permission
            // from IsJourneyAndRouteTimeInactive. After the save it is reset and then reused to
            // mean that the user chose to print.
            bool allowModifyCharges = false;
            try
            {
                // tranTypeCur is set back to None at the start of every save, before any check can
                // return.
                tranTypeCur = AppShared.TransactionType.None;
                // Both lists start with a comma so that the Contains test on ",name," can find a
                // repeated seat text anywhere in the list, including the first entry. For example,
                // boxes 3, 7 and 3 build ",3,7,", and trimming later gives "3,7".
                string labelTextHaveTick = ",";
                string labelTextPreOrCancel_Seat = ",";
                int totalCount = 0;
                int totalCountHaveTick = 0;

                // Only CheckBox controls count toward the totals. Ticked boxes go to
                // labelTextHaveTick. Unticked boxes go to labelTextPreOrCancel_Seat, the list that
                // is cancelled further down.
                foreach (Control c in pnlEditSeats.Controls)
                {
                    if (c is CheckBox)
                    {
                        totalCount += 1;
                        if ((c as CheckBox).Checked == true)
                        {
                            totalCountHaveTick += 1;
                            if (!labelTextHaveTick.Contains("," + c.Text + ","))
                            {
                                labelTextHaveTick = labelTextHaveTick + c.Text + ",";
                            }
                        }
                        else
                        {
                            if (!labelTextPreOrCancel_Seat.Contains("," + c.Text + ","))
                            {
                                labelTextPreOrCancel_Seat = labelTextPreOrCancel_Seat + c.Text + ",";
                            }
                        }
                    }
                }


                // Removes the seed comma and the trailing comma, leaving a plain comma-separated
                // list, or an empty string if that group had no boxes.
                if (labelTextPreOrCancel_Seat.EndsWith(","))
                {
                    labelTextPreOrCancel_Seat = labelTextPreOrCancel_Seat.Remove(labelTextPreOrCancel_Seat.Length - 1);
                }
                if (labelTextPreOrCancel_Seat.StartsWith(",")) { labelTextPreOrCancel_Seat = labelTextPreOrCancel_Seat.Remove(0, 1); }

                if (labelTextHaveTick.EndsWith(","))
                {
                    labelTextHaveTick = labelTextHaveTick.Remove(labelTextHaveTick.Length - 1);
                }
                if (labelTextHaveTick.StartsWith(",")) { labelTextHaveTick = labelTextHaveTick.Remove(0, 1); }
                // With every box ticked there is nothing to cancel, so the user is told and the
                // panel is reset. Because of this check, at least one unticked seat reaches the
                // steps below whenever the panel has checkboxes.
                if (totalCountHaveTick == totalCount)
                {
                    ZalviRen.Show("कृपया यात्री विवरण दर्ज करें.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                    ResetSeatPanelData();
                    return;
                }
                // This case is reached only when no box is ticked but some boxes exist. It returns
                // without resetting the panel, so the user's selection stays.
                if (totalCountHaveTick == 0)
                {
                    ZalviRen.Show("कृपया एक सीट बुक करें.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                    return;
                }

                // The PNR comes from TxtBookNo through AppShared.ConvertToInt32. The same number
                // is used for every later database call, the SMS and the error log.
                JM_PNRNO_Cur = AppShared.ConvertToInt32(TxtBookNo.Text);
                string ErrMessage = "";
                // Fetches all rows of the ticket, one per seat as the JS_SeatNo filter below
                // assumes. Row 0 also supplies the booking-level values used throughout this
                // handler.
                DataTable dtHaveTicket = ITSDatabase.FetchAllBookingDataByPNRNO(JM_PNRNO_Cur, AppShared.Company_Id_Session,
                    (int)AppShared.OperationType.GetCompleteTicketDetails, out ErrMessage);
                // A non-empty out message from the fetch stops the save. The seat panel is reset
                // and the chart colours are reapplied.
                if (ErrMessage != "")
                {
                    ZalviRen.Show(ErrMessage, MsgInfoTitle, ZalviRen.MessageIcon.Error);
                    ResetSeatPanelData();
                    ApplyColorCode();
                    return;
                }
                if (dtHaveTicket.Rows.Count == 0)
                {
                    // ErrMessage is always empty at this point, because a non-empty value returned
                    // above, so the fixed network text is the one shown.
                    ZalviRen.Show(ErrMessage == "" ? "डेटा सहेजा नहीं गया, आपका नेटवर्क धीमा चल रहा है कृपया पुन: प्रयास करें" : ErrMessage,
                        MsgInfoTitle, ZalviRen.MessageIcon.Error);
                    ApplyColorCode();

                    return;
                }
               
                // A MessageText column with a non-empty value in the first row acts as a
                // server-side refusal. Its text is shown and the save stops.
                if (dtHaveTicket.Columns.Contains("MessageText"))
                {
                    if (AppShared.SafeString(dtHaveTicket.Rows[0]["MessageText"]) != "")
                    {
                        ZalviRen.Show(AppShared.SafeString(dtHaveTicket.Rows[0]["MessageText"]), AppShared.MsgInfoTitle,
                             ZalviRen.MessageIcon.Information);
                        ApplyColorCode();
                        return;
                    }
                }
                int serverBranchID = 0;
                // A zero CM_CompanyID_BookBy in the first row stops the save with an information
                // message and a panel reset.
                serverBranchID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["CM_CompanyID_BookBy"]);

                if (serverBranchID == 0)
                {
                    ZalviRen.Show("यात्री के सफलतापूर्वक सशोधन करने के बाद कृपया अब समय और सीट चेक करे.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                    ResetSeatPanelData();
                    return;
                }
                // Both seat arrays are kept in form fields. Split on an empty list gives a
                // one-element array holding an empty string.
                arrHaveTickSeatNos = labelTextHaveTick.Split(',');
                arrPreOrCancelSeatNos = labelTextPreOrCancel_Seat.Split(',');
                string currentSeatNos = "";
                DataTable dtTemp = new DataTable();
                // For each unticked seat number, a fresh copy of the ticket table is filtered on
                // JS_SeatNo, and the SeatName of the first matching row is collected. Seats with
                // no matching row add nothing.
                foreach (string seatNo in arrPreOrCancelSeatNos)
                {
                    dtTemp = dtHaveTicket.Copy();
                    if (dtTemp.Rows.Count > 0)
                    {
                        dtTemp.DefaultView.RowFilter = "JS_SeatNo='" + seatNo + "'";
                    }
                    dtTemp = dtTemp.DefaultView.ToTable();
                    if (dtTemp.Rows.Count > 0)
                    {
                        currentSeatNos = currentSeatNos + AppShared.SafeString(dtTemp.Rows[0]["SeatName"]) + ",";
                    }
                }
                if (currentSeatNos.EndsWith(","))
                {
                    currentSeatNos = currentSeatNos.Remove(currentSeatNos.Length - 1);
                }
                // arrCurrentSeatNames ends up holding the seat names of the unticked seats, in
                // panel order.
                arrCurrentSeatNames = currentSeatNos.Split(',');
                // When IsProcessLocked reports "SaveEdit", the handler returns here without a
                // message or reset of its own.
                if (IsProcessLocked("SaveEdit"))
                {
                    return;
                }
                // The booking type, agent type, agent branch and server company are read once from
                // row 0. These four values drive the lock checks and the later choice of dialog.
                AppShared.BookingType bookTypee = (AppShared.BookingType)AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]);
                AppShared.AgentType agentType = (AppShared.AgentType)AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["CAM_IsOnline"]);
                int agentID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["AM_AgentID"]);
                int serverCompanyID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["CM_CompanyID"]);
                bool isLock = false;
              

                // First availability check, done on the server side: the server company, the
                // booking's agent branch, and the session company as the booking company. A false
                // result resets the panel and ends the save.
                PROP_SaveTicket propSetInProc = new PROP_SaveTicket();
                propSetInProc.CM_CompanyID = serverCompanyID;
                propSetInProc.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                propSetInProc.BM_BranchID = agentID;
                propSetInProc.BTM_BookingTypeID = bookTypee;
                propSetInProc.TranType = AppShared.TransactionType.None;
                propSetInProc.CAM_IsOnline = agentType;
                isLock = IsSeatAvailable(propSetInProc);
                if (!isLock)
                {
                    ResetSeatPanelData();
                    return;
                }


                PROP_ModifyData pMD = new PROP_ModifyData();
                allowModifyCharges = false;

                // The journey check also writes the modify-charge permission into
                // allowModifyCharges. On failure, the parent and upper panels are cleared as well
                // as the seat panel being reset.
                isLock = IsJourneyAndRouteTimeInactive(propSetInProc, pMD, ref allowModifyCharges);
                propSetInProc.OS_AllowModifyCharge = allowModifyCharges;
                if (!isLock)
                {
                    ResetSeatPanelData();
                    pnlParent.Controls.Clear();
                    pnlUpper.Controls.Clear();
                    return;
                }

                ////PNR Side ///////////
                propSetInProc = new PROP_SaveTicket();
                // Second availability check, this time on the PNR side, using the session company
                // and the logged-in branch. OnlineWalletOrderNo is stored on this object and is
                // read again by the wallet payment step.
                propSetInProc.CM_CompanyID = AppShared.Company_Id_Session;
                propSetInProc.CM_CompanyID_BookBy = propSetInProc.CM_CompanyID;
                propSetInProc.BM_BranchID = AppShared.Branch_Id;
                propSetInProc.BTM_BookingTypeID = bookTypee;
                propSetInProc.TranType = AppShared.TransactionType.None;
                propSetInProc.CAM_IsOnline = agentType;
                propSetInProc.OnlineWalletOrderNo = AppShared.SafeString(dtHaveTicket.Rows[0]["OnlineWalletOrderNo"].ToString());

                isLock = IsSeatAvailable(propSetInProc);
                if (!isLock)
                {
                    ResetSeatPanelData();
                    return;

                }

                // Before the second journey check the companies are switched back to server and
                // session, while the branch stays the logged-in one. pMD and allowModifyCharges
                // carry over from the first check.
                propSetInProc.CM_CompanyID = serverCompanyID;
                propSetInProc.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                isLock = IsJourneyAndRouteTimeInactive(propSetInProc, pMD, ref allowModifyCharges);
                propSetInProc.OS_AllowModifyCharge = allowModifyCharges;
                if (!isLock)
                {
                    ResetSeatPanelData();
                    pnlParent.Controls.Clear();
                    pnlUpper.Controls.Clear();
                    return;
                }
                // The journey start date is stored before the rights checks because
                // CheckRightForRemarkWaitingPrint receives it as formatted text.
                propBooking.JM_JourneyStartDate = AppShared.ConvertToDateTime(dtHaveTicket.Rows[0]["JM_JourneyStartDate"]);
                // Users without the AllowCancelAgentQuota right cannot change an AgentQuota
                // booking. Every other booking type passes this test.
                if (!AppShared.UserRightsGA.AllowCancelAgentQuota && bookTypee == AppShared.BookingType.AgentQuota)
                {
                    ZalviRen.Show("शाखा प्रयोगकर्ता के लिए आपको एजेन्ट कोटा सीट रद्द करने का अधिकार नहीं है, कृपया फ्रेंचाइज़ी को सूचित करें", AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Error);
                    ResetSeatPanelData();
                    return;
                }

                // Gift and waiting bookings skip the cancel-right check. For all other types,
                // messageTextMain is cleared first and a refusal resets the panel.
                if (bookTypee != AppShared.BookingType.IsGifts
                                    && bookTypee != AppShared.BookingType.WaitingBookingType)
                {
                    messageTextMain = "";
                    if (
                        !CheckRightForRemarkWaitingPrint(
                            AppShared.TransactionType.Cancel,
                            propBooking.JM_JourneyStartDate.ToString(AppShared
                                .DateFormatWithTimeForSaveUpdate)))
                    {
                        ResetSeatPanelData();
                        return;
                    }
                }

                // Copies the route, city and bus-category IDs from row 0 into propBooking, and
                // fills LB with the values printed later.
                propBooking.CM_CompanyID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["CM_CompanyID"]);
                propBooking.RTM_FromCityID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RTM_FromCityID"]);
                propBooking.RTM_ToCityID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RTM_ToCityID"]);
                propBooking.RM_RouteID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RM_RouteID"]);
                propBooking.RT_BusCategoryID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RT_BusCategoryID"]);
                int RouteTimeIDCur = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RT_RouteTimeID"]);
                propBooking.RT_RouteTimeID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["RT_RouteTimeID"]);
                double totalFareCur = AppShared.ConvertToDouble(dtHaveTicket.Rows[0]["TotalFare"]);
                string fromCityName = AppShared.SafeString(dtHaveTicket.Rows[0]["FromCityName"]);
                string toCityName = AppShared.SafeString(dtHaveTicket.Rows[0]["ToCityName"]);
                LB.MainRouteName = AppShared.SafeString(dtHaveTicket.Rows[0]["MainRouteName"]);
                LB.SubRouteName = fromCityName + " to " + toCityName;

                LB.PNRAmount = AppShared.ConvertToDouble(dtHaveTicket.Rows[0]["TotalFare"]).ToString("0");
                LB.PNRNo = JM_PNRNO_Cur.ToString();
                LB.JDate = AppShared.ConvertToDateTime(dtHaveTicket.Rows[0]["JM_JourneyStartDate"]).ToString("dd-MM-yyyy");
                LB.JTime = AppShared.SafeString(dtHaveTicket.Rows[0]["RT_RouteTimeName"]);
                LB.BTypeID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]);
                LB.TranStatus = AppShared.TransactionType.None;
                LB.SeatNames = labelTextPreOrCancel_Seat;
                // PNRAmount is blanked here. The amount LB finally carries is set inside the try
                // block below, from the unticked seats only.
                LB.PNRAmount = "";
                LB.JM_PhoneNo = AppShared.SafeString(dtHaveTicket.Rows[0]["JM_PhoneNo"]);
                Double Get_totalamt = 0;
                Double RefundCharges = 0;
                Double Get_prate2 = 0;
                // Works out the cancel amounts from the rows of the unticked seats. The filter
                // takes quoted names, for example "3,7" becomes "'3','7'". Any exception here
                // resets the edit panel and ends the save, so no partial amounts go further.
                try
                {
                    DataTable dtCheckChartSeat = dtHaveTicket.Copy();
                    Double getTotalAmount = 0;
                    string labelTextPreOrCancel_Seat1 = labelTextPreOrCancel_Seat.Replace(",", "','");
                    labelTextPreOrCancel_Seat1 = "'" + labelTextPreOrCancel_Seat1 + "'";
                    if (dtCheckChartSeat.Rows.Count > 0)
                    {
                        dtCheckChartSeat.DefaultView.RowFilter = "SeatName in (" + labelTextPreOrCancel_Seat1 + ")";
                    }
                    dtCheckChartSeat = dtCheckChartSeat.DefaultView.ToTable();
                    for (int i = 0; i < dtCheckChartSeat.Rows.Count; i++)
                    {
                        // getTotalAmount adds up AmtWithService for the unticked rows. Get_prate2
                        // adds a listed rate for each row: the RM_AC* fields of propBooking when
                        // JS_SeatType is 0, and the RM_NonAC* fields when it is 1.
                        // JS_SeatIsSleeper 0, 1 and 2 pick the seat, sleeper and slumber field,
                        // and any other value adds nothing.
                        getTotalAmount = getTotalAmount + AppShared.ConvertToDouble(dtCheckChartSeat.Rows[i]["AmtWithService"]);
                        int Get_colratee = 0; int Get_acseat = 0;
                        Get_colratee = AppShared.ConvertToInt32(dtCheckChartSeat.Rows[i]["JS_SeatType"]);
                        Get_acseat = AppShared.ConvertToInt32(dtCheckChartSeat.Rows[i]["JS_SeatIsSleeper"]);
                        /// getting Total Fare 
                        if (Get_colratee == 0)
                        {
                            if (Get_acseat == 0)
                            {
                                Get_prate2 = Get_prate2 + propBooking.RM_ACSeatRate;
                            }
                            else if (Get_acseat == 1)
                            {
                                Get_prate2 = Get_prate2 + (propBooking.RM_ACSleeperRate);
                            }
                            else if (Get_acseat == 2)
                            {
                                Get_prate2 = Get_prate2 + (propBooking.RM_ACSlumberRate);
                            }
                        }
                        else if (Get_colratee == 1)
                        {
                            if (Get_acseat == 0)
                            {
                                Get_prate2 = Get_prate2 + (propBooking.RM_NonACSeatRate);
                            }
                            else if (Get_acseat == 1)
                            {
                                Get_prate2 = Get_prate2 + (propBooking.RM_NonACSleeperRate);
                            }
                            else if (Get_acseat == 2)
                            {
                                Get_prate2 = Get_prate2 + (propBooking.RM_NonAcSlumberRate);
                            }
                        }
                    }

                    // When the rate sum equals the charged sum, Get_prate2 becomes 0. For example,
                    // two AC seats at RM_ACSeatRate 500 that were charged 1000 in total give 0. If
                    // they were charged 900, Get_prate2 stays 1000.
                    Get_prate2 = Get_prate2 == getTotalAmount ? 0 : Get_prate2;

                    ///////////// total fare done  ///////////////

                    Get_totalamt = 0;
                    DataTable dt = dtHaveTicket.Copy();
                    if (dt.Rows.Count > 0)
                    {
                        dt.DefaultView.RowFilter = "SeatName in (" + labelTextPreOrCancel_Seat1 + ")" + "";
                    }
                    dt = dt.DefaultView.ToTable();

                    for (int is1 = 0; is1 < dt.Rows.Count; is1++)
                    {
                        // Each unticked row adds AmtWithService, plus TOC and Water only when
                        // Relationship is 0. For example, 500 + 20 + 10 gives 530 for a row with
                        // Relationship 0, and 500 for a row with Relationship 1.
                        Get_totalamt = Get_totalamt + (AppShared.ConvertToDouble(dt.Rows[is1]["AmtWithService"]) + (AppShared.ConvertToInt32(dt.Rows[is1]["Relationship"]) == 0 ?
                            (AppShared.ConvertToDouble(dt.Rows[is1]["TOC"]) + AppShared.ConvertToDouble(dt.Rows[is1]["Water"]))
                            : 0));
                    }
                    // The phone booking fee is taken from the first filtered row only. It is added
                    // once per cancellation, not once per seat. If no seat row matched, this line
                    // throws and the catch below ends the save.
                    RefundCharges = Get_totalamt + AppShared.ConvertToDouble(dt.Rows[0]["JM_PhoneBookingFee"]);
                    // LB shows the rounded AmtWithService total of the cancelled seats, without
                    // TOC, Water or phone fee.
                    LB.PNRAmount = getTotalAmount.ToString("0");
                }
                catch
                {
                    ResetSeatPanelData();
                    return;
                }

                // journeyCityTime and the route time name are both used in the refusal message
                // below.
                string journeyCityTime = AppShared.SafeString(dtHaveTicket.Rows[0]["JM_JourneyCityTime"]);
                propBooking.JM_JourneyCityTime = AppShared.SafeString(dtHaveTicket.Rows[0]["RT_RouteTimeName"]);

                bool haveRightToCancel = false;
                int objBranchID = 0;
                double objTotalAmount = 0;
                double objMinimumAmount = 0;
                double objMaximumAmount = 0;
                string objMessageText_Para = String.Empty, objMessageText = String.Empty;
                double objLongMinValue = 0;
                string arragementNAmeremark = String.Empty;

                // The company setting chooses which rights call runs. The pending-amount variant
                // leaves objLongMinValue at 0 and does not take the ticked list. The other variant
                // also returns objLongMinValue and receives labelTextHaveTick. Both are passed
                // Get_totalamt and return objTotalAmount, the minimum and maximum amounts, and the
                // message text.
                if (SyteVel.RightsForSetPendingAmount)
                {
                    haveRightToCancel = ITSDatabase.HaveRightForCANCELBFMin_Pending((int)AppShared.RTOperationType.CancelTicketNew, AppShared.Company_Id_Session,
                        JM_PNRNO_Cur, AppShared.Branch_Id, AppShared.Branch_User_Id, out objBranchID, Get_totalamt,
                        out objTotalAmount, out objMinimumAmount, out objMaximumAmount, out objMessageText_Para, out arragementNAmeremark);
                    objMessageText = objMessageText_Para;
                }
                else if (!SyteVel.RightsForSetPendingAmount)
                {
                    haveRightToCancel = ITSDatabase.HaveRightForCANCELBFMin(AppShared.Company_Id_Session, JM_PNRNO_Cur, AppShared.Branch_Id,
                     AppShared.Branch_User_Id, out objBranchID, Get_totalamt, out objTotalAmount, out objMinimumAmount,
                     out objMaximumAmount, out objMessageText, out objLongMinValue, labelTextHaveTick, out arragementNAmeremark);
                }

                // On refusal, the message combines the journey time, the franchise contact from
                // GetNoMaximumMinimum when objBranchID is positive, and the arrangement remark
                // from the rights call. The panel is then reset.
                if (!haveRightToCancel)
                {
                    string reqNo = GetNoMaximumMinimum(objBranchID);
                    string msg = "अमान्य अधिकतम या न्यूनतम धनराशि.\n\n" + "यात्रा दिनांक/समय: " + propBooking.JM_JourneyCityTime +
                        " " + journeyCityTime +
                        "\n" + (objBranchID > 0 ? "\nफ्रेंचाइजी संपर्क विवरण:\n" + reqNo : "") +
                         "\n\n(नेटवर्क खराब होने की वजह से या यात्री का टिकट आरक्षण पूर्व में पहले से रद्द होने के कारण टिकट रद्द नहीं हो पा रहा है तो आप फ़्रेंचाइजी को बुला सकते है)\n\n" +
                        arragementNAmeremark;
                    ZalviRen.Show(msg, MsgInfoTitle, ZalviRen.MessageIcon.Error);


                    ResetSeatPanelData();
                    return;
                }

                // These defaults are used unless a dialog below changes them. eIBranchID and
                // eIUserID are the branch and user passed to CancelAndInsertNewTicket, and
                // operationType can become CancelTicketWithRefund.
                int operationType = (int)AppShared.OperationType.CancelTicketDetail;
                int eIBranchID = AppShared.Branch_Id;
                int eIUserID = AppShared.Branch_User_Id;
                string pnrTmp_Result = "";
                string cancelMessage = "";
                ZalviRen.DialogResult dr;

                // When agentRefundTypeCur is 1, a plain Yes/No question is shown with No as the
                // default button. No refund values are passed to the dialog.
                if (agentRefundTypeCur == 1)
                {
                    cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?";

                    dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                        ZalviRen.MessageIcon.Question);

                }
                else
                {
                    // With GA_AskCancelBranchUser, the booking's agent and user are placed in
                    // ZalviRen before the dialog opens. After a Yes, any non-zero ModifyBranchID
                    // is then used as eIBranchID and eIUserID.
                    if (AppShared.UserRightsGA.GA_AskCancelBranchUser)
                    {
                        ZalviRen.ModifyBranchID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["AM_AgentID"]);
                        ZalviRen.ModifyUserID = AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["UM_UserID"]);
                    }

                    // This branch covers online-agent bookings when the company allows asking
                    // about agent refunds and the agent type is None or Online. The dialog
                    // receives objTotalAmount and RefundCharges.
                    if (SyteVel.OS_AllowToAskAgentRefund
                        && AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.OnlineAgent
                        && (agentType == AppShared.AgentType.None || agentType == AppShared.AgentType.Online))
                    {
                        // When the user may change refund charges, that right is passed to the
                        // dialog and JM_RefundCharges is not assigned here. Otherwise 0 is passed
                        // and JM_RefundCharges is set to objTotalAmount after the dialog.
                        if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowChangeRefundCharges))
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                              ZalviRen.MessageIcon.Question, AppShared.UserRightsGA.GA_AllowChangeRefundCharges, objTotalAmount.ToString(), RefundCharges, true, AppShared.UserRightsGA.GA_AskCancelBranchUser);
                        }
                        else
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                              ZalviRen.MessageIcon.Question, 0, objTotalAmount.ToString(), RefundCharges, true, AppShared.UserRightsGA.GA_AskCancelBranchUser);
                            AppShared.JM_RefundCharges = objTotalAmount;
                        }

                        if (AppShared.UserRightsGA.GA_AskCancelBranchUser && dr == ZalviRen.DialogResult.Yes && ZalviRen.ModifyBranchID != 0)
                        {
                            eIBranchID = ZalviRen.ModifyBranchID;
                            eIUserID = ZalviRen.ModifyUserID;
                        }
                    }
                    else if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowChangeRefundCharges)
                        && (AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.RTC
                        || AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.OfflineAgent
                        || AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.TicketOnly
                        || AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.PhoneBooking
                        || AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.AgentQuota))
                    {
                        if (objLongMinValue == 0)
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                              ZalviRen.MessageIcon.Question, 1, objTotalAmount.ToString(), RefundCharges, true, AppShared.UserRightsGA.GA_AskCancelBranchUser);
                        }
                        else
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                              ZalviRen.MessageIcon.Question, 0, AppShared.UserRightsGA.GA_AskCancelBranchUser);

                            if (dr == ZalviRen.DialogResult.Yes)
                            {
                                operationType = (int)AppShared.OperationType.CancelTicketWithRefund;
                            }
                        }

                        // AgentRefundType is cleared after this dialog whichever button was
                        // pressed.
                        AppShared.AgentRefundType = 0;

                        if (AppShared.UserRightsGA.GA_AskCancelBranchUser && dr == ZalviRen.DialogResult.Yes && ZalviRen.ModifyBranchID != 0)
                        {
                            eIBranchID = ZalviRen.ModifyBranchID;
                            eIUserID = ZalviRen.ModifyUserID;
                        }
                    }
                    else
                    {
                        // All other cases follow the same split on objLongMinValue. Only the zero
                        // case stores objTotalAmount in JM_RefundCharges. Only the non-zero case
                        // can switch to CancelTicketWithRefund or take the branch user from the
                        // dialog.
                        if (objLongMinValue == 0)
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                              ZalviRen.MessageIcon.Question);
                            AppShared.JM_RefundCharges = objTotalAmount;
                        }
                        else
                        {
                            cancelMessage = "ऑनलाइन एजेंट टिकट रद्द करने हेतु आपके द्वारा बुक की गई सीट संख्या " + labelTextHaveTick +
                                      " को रद्द कर दिया जायेगा और बुक सीट संख्या " + labelTextPreOrCancel_Seat + " को रद्द किया जाये?" + (objMessageText != "" ? "\n\nनोट : " + objMessageText : "");

                            dr = ZalviRen.Show(cancelMessage, MsgInfoTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2,
                             ZalviRen.MessageIcon.Question, 0, AppShared.UserRightsGA.GA_AskCancelBranchUser);

                            if (dr == ZalviRen.DialogResult.Yes)
                            {
                                operationType = (int)AppShared.OperationType.CancelTicketWithRefund;
                            }

                            if (AppShared.UserRightsGA.GA_AskCancelBranchUser && dr == ZalviRen.DialogResult.Yes && ZalviRen.ModifyBranchID != 0)
                            {
                                eIBranchID = ZalviRen.ModifyBranchID;
                                eIUserID = ZalviRen.ModifyUserID;
                            }

                        }

                        AppShared.AgentRefundType = 0;
                    }

                }



                bool Is_Success = btnSaveEdit.Focus();
                // No or Cancel from any of the dialogs above ends the save with a panel reset.
                if (dr == ZalviRen.DialogResult.No || dr == ZalviRen.DialogResult.Cancel)
                {
                    ResetSeatPanelData();
                    return;
                }

                // Retry re-runs the lock and journey checks as an online-agent transaction, and
                // the cancel is then sent with the OnlineAgent type. A fresh propSetInProc is
                // built, so the wallet order number is not carried. The wallet step below needs
                // Yes, so it is not reached after Retry. A failed journey check here returns at
                // once.
                if (dr == ZalviRen.DialogResult.Retry)
                {
                    bookTypee = AppShared.BookingType.OnlineAgent;
                    propSetInProc = new PROP_SaveTicket();
                    propSetInProc.CM_CompanyID = AppShared.Company_Id_Session;
                    propSetInProc.CM_CompanyID_BookBy = propSetInProc.CM_CompanyID;
                    propSetInProc.BM_BranchID = AppShared.Branch_Id;
                    propSetInProc.BTM_BookingTypeID = bookTypee;
                    propSetInProc.CAM_IsOnline = agentType;
                    propSetInProc.TranType = AppShared.TransactionType.IsOnlineAgent;
                    isLock = IsSeatAvailable(propSetInProc);
                    if (!isLock)
                    {
                        ResetSeatPanelData();
                        return;
                    }

                    propSetInProc.CM_CompanyID = serverCompanyID;
                    propSetInProc.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    pMD = new PROP_ModifyData();
                    allowModifyCharges = false;
                    isLock = IsJourneyAndRouteTimeInactive(propSetInProc, pMD, ref allowModifyCharges);
                    if (!isLock)
                    {
                        return;
                    }
                    propSetInProc.OS_AllowModifyCharge = allowModifyCharges;
                    LB.TranStatus = AppShared.TransactionType.IsOnlineAgent;
                }
                WRITELOGFORSAVE(true, false);
                // The flag is cleared so that, from here on, it only records the print choice.
                allowModifyCharges = false;

                // The wallet step depends on the stored booking type being OnlineWallet, not on
                // bookTypee. It sends Get_totalamt minus JM_RefundCharges, for example 1060 - 100
                // = 960.
                if (dr == ZalviRen.DialogResult.Yes
                    && AppShared.ConvertToInt32(dtHaveTicket.Rows[0]["BTM_BookingTypeID"]) == (int)AppShared.BookingType.OnlineWallet)
                {
                    var walletData = new PROP_WalletBooking();
                    walletData.TotalAmount = AppShared.ConvertToDouble(Get_totalamt - AppShared.JM_RefundCharges);
                    walletData.Name = propSetInProc.JM_PassengerName;
                    walletData.MobileNo = AppShared.SafeString(dtHaveTicket.Rows[0]["JM_PhoneNo"]);
                    walletData.PromoCode = "";
                    walletData.Comment = "";
                    walletData.JM_PNRNO = JM_PNRNO_Cur;
                    walletData.OrderId = propSetInProc.OnlineWalletOrderNo;

                    var isDone = OpenOnlineWalletBrowser(walletData, false);
                    if (isDone == System.Windows.Forms.DialogResult.OK)
                    {
                        // The cancel runs only after the wallet browser returns OK. Otherwise
                        // pnrTmp_Result carries a balance message. isLock still holds true from
                        // the earlier checks, so the steps below run and that text is shown as the
                        // final message.
                        isLock = ITSDatabase.CancelAndInsertNewTicket(JM_PNRNO_Cur, (int)bookTypee, labelTextPreOrCancel_Seat, propBooking.JM_JourneyStartTime,
                   propBooking.MainArragementID, eIBranchID, eIUserID, Get_totalamt, Get_prate2, AppShared.JM_RefundCharges,
                   AppShared.JM_RefundRemarks, out pnrTmp_Result, operationType);
                    }
                    else
                    {
                        pnrTmp_Result = "ऑनलाइन ऑपरेटर लेनदेन के लिए आपके सिस्टम में पर्याप्त शेष धनराशि नहीं है.";
                    }
                }
                else
                {
                    // Every other confirmed path sends the unticked seats, the amounts, the refund
                    // charge and remark, and the chosen branch, user and operation type.
                    // pnrTmp_Result receives either a booking number or message text.
                    isLock = ITSDatabase.CancelAndInsertNewTicket(JM_PNRNO_Cur, (int)bookTypee, labelTextPreOrCancel_Seat, propBooking.JM_JourneyStartTime,
                        propBooking.MainArragementID, eIBranchID, eIUserID, Get_totalamt, Get_prate2, AppShared.JM_RefundCharges,
                        AppShared.JM_RefundRemarks, out pnrTmp_Result, operationType);

                }
                
                if (isLock)
                {
                    try
                    {
                        // The queue worker is started only when TotalWaitingCount is 0.
                        if (TotalWaitingCount == 0)
                        {
                            ExecuteQueueWorker(propBooking);
                        }

                        // A result containing EA_OnlineCancelError reloads the seats and both date
                        // lists and clears the booking panel. txtToCancel is left disabled.
                        if (pnrTmp_Result.Contains(EA_OnlineCancelError))
                        {
                            ReadSeat(true);
                            ClearBookPanel();
                            txtToCancel.Text = "";
                            txtToCancel.Enabled = true;

                            loadData(dtpBookOn);
                            loadData(dtpCancelOn);
                            ClearBookPanel();
                            txtToCancel.Text = "";
                            txtToCancel.Enabled = false;
                            ResetSeatPanelData();
                            return;
                        }
                        else
                        {
                            // If the arrangement or the route time changed, a warning is shown and
                            // the chart worker reloads that data. The handler returns without
                            // resetting the seat panel.
                            if (AppShared.IsArrangementChanged)
                            {
                                messageTextMain = Please_Try_Again_While_Customer_Request;
                                ZalviRen.Show(messageTextMain, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Warning);

                                ReadSeat(false);
                                RunChartWorker(AppShared.OperationType.ReloadArrangement);
                                return;
                            }
                            else if (AppShared.IsTimeChanged)
                            {
                                messageTextMain = EA_RouteTimeInActMsg;
                                ZalviRen.Show(messageTextMain, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Warning);
                                ReadSeat(false);
                                RunChartWorker(AppShared.OperationType.ReloadRouteTime);
                                return;
                            }
                            int bookingNo = 0;
                            // A purely numeric result is treated as the new PNR. It goes into LB,
                            // an SMS goes to the booking's phone with the passenger name, and the
                            // tooltip worker is started.
                            isLock = int.TryParse(pnrTmp_Result, out bookingNo);
                            if (isLock)
                            {
                                LB.PNRNo = bookingNo.ToString();
                                PROP_SMS pSMS = new PROP_SMS();
                                List<PROP_SMS> lstPSMS = new List<PROP_SMS>();
                                pSMS.TranType = AppShared.TransactionType.None;
                                pSMS.MobileNo = AppShared.SafeString(dtHaveTicket.Rows[0]["JM_PhoneNo"]);
                                pSMS.CustomerName = AppShared.SafeString(dtHaveTicket.Rows[0]["JM_PassengerName"]);
                                pSMS.PNRNO = bookingNo;
                                pSMS.BookingTypeID_Cur = bookTypee;

                                lstPSMS.Add(pSMS);
                                Prc_SendingSMS(lstPSMS);
                                RunToolTipWorker(propBooking);
                            }

                            if (!AppShared.IsRouteTimeInActive)
                            {
                                // allowModifyCharges is always false here, so the print question
                                // depends on PrintTicket and the booking type. Any answer other
                                // than No, Cancel included, sets the print flag. No clears the
                                // result text.
                                if (AppShared.PrintTicket && !allowModifyCharges
                                    && (bookTypee == AppShared.BookingType.RTC || bookTypee == AppShared.BookingType.OfflineAgent
                                    || bookTypee == AppShared.BookingType.TicketOnly || bookTypee == AppShared.BookingType.PhoneBooking
                                    || bookTypee == AppShared.BookingType.AgentQuota))
                                {
                                    if (isLock)
                                    {

                                        messageTextMain = EA_CancelPrintMsg;
                                        if ((ZalviRen.Show(messageTextMain, AppShared.MsgInfoTitle, ZalviRen.MessageButtons.YesNoCancel, ZalviRen.MessageDefaultButton.Button1,
                                            ZalviRen.MessageIcon.Question)) == ZalviRen.DialogResult.No)
                                        {
                                            pnrTmp_Result = "";
                                        }
                                        else
                                        {
                                            allowModifyCharges = true;
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // If the route time is inactive after the save, a combined warning
                                // is shown, the lists are reloaded and the panel is reset. No
                                // print question is asked.
                                messageTextMain = EA_RouteTimeInActMsg + "\n" + EA_CancelPrintMsg;
                                ZalviRen.Show(messageTextMain, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Warning);
                                ReadSeat(false);

                                loadData(dtpBookOn);
                                loadData(dtpCancelOn);
                                ClearBookPanel();
                                txtToCancel.Text = "";
                                txtToCancel.Enabled = false;
                                ResetSeatPanelData();
                                return;
                            }

                            if (allowModifyCharges)
                            {

                                // Printing uses the booking number parsed from the result. The
                                // return value overwrites isLock.
                                isLock = TelsaRio.DataBase.ITSPrint.PrintTicketByPNRNo(bookingNo, false);
                            }
                            else
                            {
                                // For CUG, gift, waiting and defence bookings, an empty result or
                                // a list made only of numbers becomes CancelTicketSaveOnlyMsg. For
                                // example, "1201, 1202" is replaced, while "1201,busy" stops at
                                // "busy" and is kept as it is.
                                if (bookTypee == AppShared.BookingType.CUG || bookTypee == AppShared.BookingType.IsGifts
                                    || bookTypee == AppShared.BookingType.WaitingBookingType || bookTypee == AppShared.BookingType.Defence)
                                {
                                    if (pnrTmp_Result != "")
                                    {
                                        bool Isint = false;

                                        //////// Check Other then PNR type message 
                                        string[] arrayMsgs = pnrTmp_Result.Split(',');
                                        foreach (string msg in arrayMsgs)
                                        {
                                            int iinarray = 0;
                                            Isint = int.TryParse(msg.Trim(), out iinarray);
                                            if (!Isint)
                                            {
                                                break;
                                            }
                                        }

                                        if (Isint)
                                        {
                                            pnrTmp_Result = CancelTicketSaveOnlyMsg;
                                        }
                                    }
                                    else
                                    {
                                        pnrTmp_Result = CancelTicketSaveOnlyMsg;
                                    }
                                }

                                // A single number is not shown to the user. Any other non-empty
                                // text appears as an information message.
                                isLock = int.TryParse(pnrTmp_Result, out bookingNo);
                                if (isLock)
                                {
                                    pnrTmp_Result = "";
                                }

                                if (pnrTmp_Result.ToString().Trim() != "")
                                    ZalviRen.Show(pnrTmp_Result, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Information);
                            }
                        }
                    }
                    catch (Exception excE)
                    {
                        // On failure after the save call, the lists are reloaded first. Exception
                        // text containing the connection markers, or the version text together
                        // with the forcibly-closed text, gives a retry warning. Anything else
                        // shows the cancel error and logs the PNR with the full exception.
                        loadData(dtpBookOn);
                        loadData(dtpCancelOn);
                        ClearBookPanel();
                        txtToCancel.Text = "";
                        txtToCancel.Enabled = true;

                        string conError = "Your version is not updated";
                        string conError1 = "connection was forcibly closed by the remote host";
                        string conError2 = "S0001";
                        string conError3 = "TCP Provider";
                        string conError5 = "विफल.ट्रांस";

                        if ((excE.ToString().Contains(conError) == true && excE.ToString().Contains(conError1) == true)
                             || excE.ToString().Contains(conError2) == true || excE.ToString().Contains(conError3) == true
                             || excE.ToString().Contains(conError5) == true)
                        {
                            messageTextMain = Please_Try_Again_While_Customer_Request;
                            ZalviRen.Show(messageTextMain, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Warning);
                        }
                        else
                        {
                            ZalviRen.Show(CancelTicketErrorMsg, AppShared.MsgInfoTitle, ZalviRen.MessageIcon.Error);
                            object[] _set = new object[4];
                            _set[0] = CancelTicketErrorMsgPart1;
                            _set[1] = JM_PNRNO_Cur;
                            _set[2] = CancelTicketErrorMsgPart2;
                            _set[3] = excE.ToString();
                            AppShared.SetErrorLog(string.Concat(_set));
                        }
                        ReadSeat(true);
                        ClearBookPanel();
                        txtToCancel.Text = "";
                        txtToCancel.Enabled = true;
                        ResetSeatPanelData();
                        return;
                    }

                    // This clean-up runs only after the post-save steps finish without returning
                    // early.
                    ResetSeatPanelData();
                    ApplyColorCode();

                    if (bookTypee == AppShared.BookingType.RTC || bookTypee == AppShared.BookingType.OfflineAgent ||
                            bookTypee == AppShared.BookingType.TicketOnly
                            || bookTypee == AppShared.BookingType.PhoneBooking)
                    {
                        // For these booking types, the PNR result link handler is invoked with the
                        // label's first link. Links[0] needs at least one link, otherwise the
                        // indexer throws and the outer catch logs it.
                        lblPNRResult_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(lblPNRResult.Links[0]));
                    }

                    // The saved values in LB are passed to the hidden ticket print on every
                    // successful path that reaches this point.
                    PrintInVisibleTicket(LB);

                    // A non-empty FemaleSeatHalfColor recolours the chart for ArrangmentIDNo. With
                    // OS_ShowRateOnSeat, each visible, enabled seat button in the chart colour
                    // that has text gets its rate written into a label named "lbl" plus its text.
                    // The label is updated only when exactly one such control is found.
                    if (ITSCompanySetting.FemaleSeatHalfColor != "")
                    {
                        ApplyColorCodeWithArrangement(ArrangmentIDNo);
                        if (ITSCompanySetting.OS_ShowRateOnSeat)
                        {
                            foreach (Control Ctl in pnlSeatChart.Controls)
                            {
                                if (Ctl is System.Windows.Forms.Button)
                                {
                                    if (Ctl.BackColor == AppShared.ChartSeatBackColor && Ctl.Visible)
                                    {
                                        if (Ctl.Enabled)
                                        {
                                            if (Ctl.Text != "" && ITSCompanySetting.OS_ShowRateOnSeat)
                                            {
                                                Control[] objControl = (Ctl.Parent as System.Windows.Forms.Panel).Controls.Find("lbl" + Ctl.Text.ToString(), true);
                                                if (objControl.Length == 1)
                                                {
                                                    Label lblRate = (Label)objControl[0];
                                                    lblRate.Text = GetRateOfSeatForInternetSale((System.Windows.Forms.Button)Ctl);
                                                    lblRate.Visible = true;
                                                }
                                            }

                                        }
                                    }
                                }
                            }
                        }

                    }

                }



            }
            catch (Exception ex)
            {
                // Exceptions that reach this catch are only logged. No message is shown and the
                // panel is not reset.
                AppShared.SetErrorLog("Error in Save Data " + ex.ToString());
            }
        }
        #endregion
        #endregion
    }
}
