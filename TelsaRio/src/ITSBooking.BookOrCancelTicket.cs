/*
 * Cancels a booking by PNR, runs background workers for a login check and an upgrade download,
 * compares the fare boxes with stored rates, and handles F12 on the seat status grid.
 * BookOrCancelTicket reads every row for the PNR and builds a save-ticket object and a LastBooking
 * summary from the first row. It then calls ITSDatabase.BookingCancel, shows the outcome and
 * refreshes the seat grid and passenger controls. The upgrade worker passes its string array from
 * DoWork to RunWorkerCompleted, where it decides whether to start the downloaded file.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.ComponentModel;
using Crystal = CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using TelsaRio.DataBase;
using TelsaRio.Class.Properties;
using System.Collections.Generic;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns true when BookingCancel returns true or reports Rate 0, and false when no rows
        /// come back. The eTransactionType passed in is replaced by the booking type stored on the
        /// first row. With the default dblCancellationRate of 0, the amount warning appears only if
        /// the stored amount is negative.
        /// </summary>
        private bool BookOrCancelTicket(int intPnrNo, AppShared.BookingType eTransactionType, 
            bool blnPrintTicket, bool blnAfterBook, bool blnFocusSeatGrid, double dblCancellationRate = 0)
        {
            bool IsResult = false;
            LastBooking objLastBooking = new LastBooking();
            try
            {
                string sMsg = "";

                /****************************************************************************
                 * Fetch All Booking related data
                 * Steps: Booking Amount, Ticekt Status, Seat Names 
                ******************************************************************************** */
                DataTable dtBookingData = ITSDatabase.FetchAllBookingDataByPNRNO(intPnrNo, 
                    AppShared.Company_Id_Session, 0, out sMsg);

                // No rows means the PNR could not be fetched, and the else branch shows sMsg
                // instead.
                if (dtBookingData.Rows.Count > 0)
                {
                    /* Check if cancellation rate is wrong; if CR is less than required */
                    if (AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"]) < dblCancellationRate)
                    {
                        // Shows when the stored amount is below the given rate. For example, a
                        // stored 450 with a rate of 500 shows both figures.
                        ZalviRen.Show("MSG-30:\n\nThe cancellation amount has been changed.\n\nCancellation Amount : "
                            + AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"]) +
                            "\nNew Cancellation Amount : " + dblCancellationRate +
                            "\n\n\nPlease begin the cancellation process again." +
                            ITSGeneral.MsgDragDrop(AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"]), dblCancellationRate),
                            AppShared.AppTitle, ZalviRen.MessageIcon.Warning);
                    }

                    // final checking before booking
                    eTransactionType = (AppShared.BookingType)AppShared.ConvertToInt32(dtBookingData.Rows[0]["BT_BookingTypeID"]);
                    int iTicketStatus = 0;

                    iTicketStatus = AppShared.ConvertToInt32(dtBookingData.Rows[0]["PM_TicketStatus"]);

                    // The cancelled-status warning moves focus to the seat grid only when both
                    // blnAfterBook and blnFocusSeatGrid are true.
                    if (iTicketStatus == (int)AppShared.TransactionType.Cancelled)
                    {
                        ZalviRen.Show("Cancelled ticket cannot be checked for modification", AppShared.AppTitle, ZalviRen.MessageIcon.Warning);

                        if (blnAfterBook == true)
                        {
                            if (blnFocusSeatGrid)
                            {
                                El_SetTopSeatGrid();
                            }
                        }

                        IsResult = false;
                    }

                    // alert: if online wallet booking:
                    AppShared.AgentType iIsOnline = (AppShared.AgentType)AppShared.ConvertToInt32(dtBookingData.Rows[0]["CAM_IsOnline"]);
                    int iCompanyID;
                    int iBranchId;
                    PROP_SaveTicket objSaveTicket;

                    double dblBookingAmt;

                    string sJDate;
                    int iDailyRouteTimeId;
                    string sSeatName;
                    string sUserName;

                    // Branch and company come from the booking row, while CM_CompanyID_BookBy is
                    // the session company. The two can differ when one company cancels another's
                    // booking.
                    iBranchId = AppShared.ConvertToInt32(dtBookingData.Rows[0]["BM_BranchID"]);
                    iCompanyID = AppShared.ConvertToInt32(dtBookingData.Rows[0]["CM_CompanyID"]);

                    objSaveTicket = new PROP_SaveTicket();
                    objSaveTicket.CM_CompanyID = iCompanyID;
                    objSaveTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objSaveTicket.BM_BranchID = iBranchId;
                    objSaveTicket.BTM_BookingTypeID = eTransactionType;
                    objSaveTicket.CAM_IsOnline = iIsOnline;
                    // The transaction type is fixed to Cancelled whatever the stored booking type
                    // is.
                    objSaveTicket.TranType = AppShared.TransactionType.Cancelled;
                    objSaveTicket.OnlineWalletOrderNo = AppShared.SafeString(dtBookingData.Rows[0]["PM_OnlineWalletOrderNo"]);

                    iDailyRouteTimeId = AppShared.ConvertToInt32(dtBookingData.Rows[0]["DRT_DailyRouteTimeID"]);
                    AppShared.ConvertToInt32(dtBookingData.Rows[0]["RM_RouteID"]);
                    int iBusId = AppShared.ConvertToInt32(dtBookingData.Rows[0]["BM_BusID"]);
                    int iSubRouteId = AppShared.ConvertToInt32(dtBookingData.Rows[0]["RM_SubRouteID"]);
                    AppShared.ConvertToInt32(dtBookingData.Rows[0]["RT_RouteTimeID"]);
                    // sJDate uses the dd/MM/yyyy format, while LastBooking.JDate below uses
                    // AppShared.DbDateTimeFormat.
                    sJDate = AppShared.ConvertToDateTime(dtBookingData.Rows[0]["PM_BookingDate"]).ToString("dd/MM/yyyy");
                    double dblOldBookingAmt = AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"]);
                    sSeatName = AppShared.SafeString(dtBookingData.Rows[0]["PM_SeatNames"]);
                    string sBookingTime = AppShared.SafeString(dtBookingData.Rows[0]["PM_BookingEntryTime"]);

                    // Booking or Cancellation
                    IsResult = true;
                    // IsResult was set to true on the line above, so this block always runs once
                    // rows exist.
                    if (IsResult == true)
                    {
                        string sSeats = "";
                        int i;

                        // The zero is replaced after the loop by amount plus service charge minus
                        // no-show charge. For example, 500 + 20 − 50 = 470, and that net value
                        // goes to BookingCancel and LastBooking.PNRAmount.
                        dblBookingAmt = 0;
                        sUserName = AppShared.CurrentUserName;
                        // Each row carries one seat name. Rows A1 and A2 give "A1,A2,", and the
                        // trailing comma is trimmed further down.
                        for (i = 0; i < dtBookingData.Rows.Count; i++)
                        {
                            sSeats = sSeats + AppShared.SafeString(dtBookingData.Rows[i]["SM_SeatName"]) + ",";
                        }

                        // Calculate Total Amount without penalty amount
                        // Amounts = Seat Amount + Service Charge - No Show charge
                        dblBookingAmt = AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"])
                            + AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_ServiceCharge"])
                            - AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_NoShowCharge"]);

                        string sTemp = AppShared.SafeString(dtBookingData.Rows[0]["PM_BookingEntryTime"]);
                        string sRouteFrom = AppShared.SafeString(dtBookingData.Rows[0]["RM_RouteNameFrom"]);
                        string sRouteTo = AppShared.SafeString(dtBookingData.Rows[0]["RM_RouteNameTo"]);

                        // PNRAmount is first set to the raw amount, then cleared, and finally set
                        // to the net amount, so only the net value remains.
                        objLastBooking.MainRouteName = AppShared.SafeString(dtBookingData.Rows[0]["BM_BookingOffice"]);
                        objLastBooking.SubRouteName = sRouteFrom + " TO " + sRouteTo;
                        objLastBooking.PNRAmount = AppShared.ConvertToDouble(dtBookingData.Rows[0]["PM_BookingAmt"]).ToString("0.00");
                        objLastBooking.PNRNo = intPnrNo.ToString();
                        objLastBooking.JDate = AppShared.ConvertToDateTime(dtBookingData.Rows[0]["PM_BookingDate"]).ToString(AppShared.DbDateTimeFormat);
                        objLastBooking.JTime = AppShared.SafeString(dtBookingData.Rows[0]["PM_BookingEntryTime"]);
                        objLastBooking.BTypeID = AppShared.ConvertToInt32(dtBookingData.Rows[0]["BT_BookingTypeID"]);
                        objLastBooking.TranStatus = AppShared.TransactionType.Cancelled;
                        objLastBooking.SeatNames = "";
                        objLastBooking.PNRAmount = "";

                        // remove last comma (,)
                        if (sSeats.Length > 0)
                        {
                            // Drops the trailing comma, so "A1,A2," becomes "A1,A2".
                            sSeats = sSeats.Remove(sSeats.Length - 1);
                        }
                        objLastBooking.SeatNames = sSeats;
                        objLastBooking.PNRAmount = dblBookingAmt.ToString("0.00");

                        // Cancellation
                        int Rate;
                        string[] pnrNewIndex;
                        string sMsg1;

                        Rate = 0;
                        sMsg1 = "";

                        // The transaction code is NonCashCancellation when AppShared.IsBlackList
                        // is set, and Cancelled otherwise. The fare-on-modify argument is
                        // CompanyCode, a dash and GA_AddFareOnModify. Rate and sMsg1 come back as
                        // out values.
                        IsResult = ITSDatabase.BookingCancel(AppShared.Company_Id_Session, intPnrNo, (int)eTransactionType, AppShared.Branch_User_Id,
                                            AppShared.Branch_Id, dblBookingAmt, AppShared.IsBlackList
                                            ? (int)AppShared.TransactionType.NonCashCancellation
                                            : (int)AppShared.TransactionType.Cancelled, 0,
                                            AppShared.CompanyCode + "-" + AppShared.UserRightsGA.GA_AddFareOnModify,
                                            out Rate, out sMsg1, 1, 0);

                        // A Rate of 0 is taken as success, and IsResult is forced to true even if
                        // BookingCancel returned false.
                        if (Rate == 0)
                        {
                            // The two-slot default cannot pass the five-field check below, so an
                            // empty sMsg1 adds no credit line.
                            pnrNewIndex = new string[2];

                            if (sMsg1 != "")
                            {
                                // Splits on character code 44, a comma. For "a,b,c,x9,120", field
                                // 3 upper-cased gives credit PNR X9 and field 4 gives amount 120.
                                pnrNewIndex = sMsg1.Split(Convert.ToChar(44));
                            }
                            string newPnr = "", newAmt = "";

                            // strBookingAmt__ is a form field that is reused here as the message
                            // text.
                            strBookingAmt__ = 
                                $"Cancellation Successful .\n\n\n" +
                                $"PNR status : CANCELLED \nPNR No : {intPnrNo}";

                            /* Ignore if BLock */
                            if (pnrNewIndex.Length >= 5)
                            {
                                newPnr = AppShared.SafeString(pnrNewIndex[3]).ToUpper();
                                newAmt = AppShared.SafeString(pnrNewIndex[4]);

                                strBookingAmt__ = strBookingAmt__ + "\n\nCredit PNR No : " + newPnr + "\nAmount : " + newAmt + "\r\n";
                            }

                            objLastBooking = null;
                            IsResult = true;
                            ZalviRen.Show(strBookingAmt__, AppShared.AppTitle, ZalviRen.MessageIcon.Information);

                        }
                        // save route time id of the cancelled booking
                        _PROP_CurBookingVars.RT_RouteTimeID = AppShared.ConvertToInt32(dtBookingData.Rows[0]["RT_RouteTimeID"]);

                        // When blnAfterBook is false, this refocuses the grid if asked and
                        // rebuilds the passenger controls from _PROP_CurBookingVars.
                        if (blnAfterBook != true)
                        {
                            if (blnFocusSeatGrid)
                            {
                                El_SetTopSeatGrid();
                            }

                            AddPassengerControlsToMainForm(_PROP_CurBookingVars);
                        }
                    }
                }
                else
                {
                    // Uses the database message when there is one, then reapplies the seat colours
                    // and pumps pending UI events so the grid repaints.
                    strBookingAmt__ = sMsg == "" ? "msggg-day" : sMsg;
                    ZalviRen.Show(strBookingAmt__, AppShared.AppTitle, ZalviRen.MessageIcon.Warning);
                    ApplyColorCode();
                    Application.DoEvents();

                    IsResult = false;
                }
            }
            catch (Exception printErr)
            {
                // Only the generic text is shown, and the PNR and exception message go to the
                // error log. IsResult keeps whatever value it had when the exception was thrown.
                ZalviRen.Show("Error - Log", AppShared.AppTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("MSG-20 - Cancellation not successfull " + intPnrNo + ".Exception " + printErr.Message);
            }

            // Runs on every path after the try block. The grid can therefore be focused twice when
            // an earlier branch already focused it.
            if (blnFocusSeatGrid)
            {
                El_SetTopSeatGrid();
            }

            return IsResult;
        }

        /// <summary>
        /// Checks the login on a background thread. Any exception is swallowed, so the worker
        /// always completes without an error result.
        /// </summary>
        private void bkgChkServerConnection_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                ITSDatabase.CurrentLogin_Check();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Nothing is done on completion of the login check.
        /// </summary>
        private void bkgChkServerConnection_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        private void bkgUpgrade_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // Expects a string array of at least two items. If the argument is not one, the
                // exception is swallowed, Result stays null and the completed handler does
                // nothing.
                string[] files = e.Argument as string[];
                if (!AppShared.DownloadFile(files[1], files[0]))
                {
                    // On a failed download, slot 1 is overwritten with the error marker, so the
                    // completed handler will not launch anything.
                    files[1] = UpgradeLocalShared.sDownLoadError;

                }
                e.Result = files;

            }
            catch
            {
            }
        }

        private void bkgUpgrade_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            string[] files = e.Result as string[];
            // Starts files[0] only when slot 1 holds the success marker, and never when slot 1
            // holds the error marker.
            if (files != null && files[1] == UpgradeLocalShared.sDownLoadSuccess)
            {
                System.Diagnostics.Process myProcess = System.Diagnostics.Process.Start(files[0]);
            }
        }

        /// <summary>
        /// Compares the six fare boxes with the rates held on c2b74b71f18f61206f2ef0788f969e3d7 and
        /// returns true at the first mismatch. Values are compared as doubles, so "500.00" equals
        /// 500, but 500.5 differs.
        /// </summary>
        private bool EvaluateRateValues()
        {
            bool isFareChanged = false;
            double isAcSeater = AppShared.ConvertToDouble(c886f00ed8bd72b0044fad0ba8cef849b.Text);
            double isAcSleeper = AppShared.ConvertToDouble(c684c50b5796039b57cda93f9c2dbad77.Text);
            double isAcSlumber = AppShared.ConvertToDouble(c97305c24bc034428b12ec2e3ec055fe9.Text);
            double isNonAcSeater = AppShared.ConvertToDouble(cfd37a142f914ce5e13e843f9293e6275.Text);
            double isNonAcSleeper = AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text);
            double isNonAcSlumber = AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text);

            if (isAcSeater != c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSeatRate)
            {
                isFareChanged = true;
            }
            else if (isAcSleeper != c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSleeperRate)
            {
                isFareChanged = true;
            }
            else if (isAcSlumber != c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSlumberRate)
            {
                isFareChanged = true;
            }
            else if (isNonAcSeater != c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSeatRate)
            {
                isFareChanged = true;
            }
            else if (isNonAcSleeper != c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSleeperRate)
            {
                isFareChanged = true;
            }
            else if (isNonAcSlumber != c2b74b71f18f61206f2ef0788f969e3d7.RM_NonAcSlumberRate)
            {
                isFareChanged = true;
            }

            return isFareChanged;
        }
        /// <summary>
        /// F12 on the seat status grid calls ToggleFormSize(true, false) and then makes
        /// c677c187c212b4171ba63d356e880d8ac visible.
        /// </summary>
        private void dgvSeatStatus_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F12)
            {
                ToggleFormSize(true, false);
                c677c187c212b4171ba63d356e880d8ac.Visible = true;
            }
        }
    }
}
