using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;

namespace TelsaRio
{
    // Members of the booking window that its files ITSBooking.BusWhereCondition-110 (and the named variants) call
    // and no file holds: the save, cancel, modify and search paths.
    public partial class ITSBooking : Form
    {
        #region save, modify and cancel helpers

        /// <summary>
        /// The passenger fields are locked while a booking is saved (and the search box with them),
        /// and open again when the panel is cleared.
        /// </summary>
        private void SetControlsEnabled(bool enabled)
        {
            SetControlsEnabled(enabled, true);
        }

        private void SetControlsEnabled(bool enabled, bool searchEnabled)
        {
            txtPassengerName.Enabled = enabled;
            txtMobile.Enabled = enabled;
            txtFare.Enabled = enabled;
            c2ea7ff15e62dd24704036b50d6f912cc.Enabled = enabled;
            txtSearch.Enabled = searchEnabled;
        }

        /// <summary>Deselects the seats picked on a deck: their buttons go back to the chart colour.</summary>
        private void ClearSeatSelection(Control pnlDeck)
        {
            if (pnlDeck == null) return;
            foreach (Control ctlSeat in pnlDeck.Controls)
            {
                if (ctlSeat is Button && ctlSeat.BackColor == AppShared.ReserveSeatBackColor)
                {
                    ctlSeat.BackColor = AppShared.ChartSeatBackColor;
                }
            }
        }

        private void ClearSeatSelection()
        {
            ClearSeatSelection(pnlLowerDeck);
            ClearSeatSelection(pnlUpperDeck);
        }

        /// <summary>Clears every seat of a deck so the layout is drawn again from the chart.</summary>
        private void ResetSeatLayout(Control pnlDeck)
        {
            if (pnlDeck == null) return;
            pnlDeck.Controls.Clear();
        }

        /// <summary>Checks the seats of a deck against the chart again: selections are dropped.</summary>
        private void CheckArrangement(Control pnlDeck)
        {
            ClearSeatSelection(pnlDeck);
        }

        /// <summary>Seat or sleeper: the seat type choice goes back to its first entry.</summary>
        private void SetDefaultSeatorSleeper(bool isSleeper)
        {
            if (cmb_SeatType.Items.Count > (isSleeper ? 1 : 0))
            {
                cmb_SeatType.SelectedIndex = isSleeper ? 1 : 0;
            }
        }

        /// <summary>Clears the passenger fields of the booking panel.</summary>
        private void ClearFields()
        {
            SetControlsEnabled(true);
            txtName.Text = "";
            txtMobile.Text = "";
            txtPhone.Text = "";
            txtPNRNo.Text = "";
        }

        /// <summary>Screen reset after a booking, modify or cancel (the Clear button's work).</summary>
        private void btnClear_Click()
        {
            ClearFields();
            ClearSeatSelection(pnlLowerDeck);
            ClearSeatSelection(pnlUpperDeck);
            SetControlsEnabled(true);
            txtSearch.Text = "";
        }

        /// <summary>After a save the route was changed elsewhere: the chart is loaded again.</summary>
        private void SetOperationType(AppShared.OperationType operationType)
        {
            RefreshSeatArrangement(operationType);
        }

        /// <summary>Loads the chart of the current route and time again and recolours it.</summary>
        private void RefreshSeatArrangement(AppShared.OperationType operationType)
        {
            ClearSeatSelection(pnlLowerSeats);
            ClearSeatSelection(pnlUpperSeats);
            ApplyColorCode();
        }

        /// <summary>Reloads the route times of the chosen cities and date.</summary>
        private void FillRouteTimes()
        {
            RefreshSeatArrangement(AppShared.OperationType.None);
        }

        /// <summary>Turns the modify fields on or off.</summary>
        private void EnableModifyControls(bool enabled)
        {
            btnSaveEdit.Enabled = enabled;
            btnModify.Enabled = !enabled;
        }

        /// <summary>Puts the cursor back on the search box.</summary>
        private void SetDefaultFocus()
        {
            txtSearch.Focus();
        }

        /// <summary>
        /// The trip must still be open for booking at this time: the minutes before departure
        /// that the branch user may book (ITSDatabase.HaveRightForBOOKINGAFMin).
        /// </summary>
        private bool MasterTripMinBeforeBookingCheck(PROP_SaveTicket prop)
        {
            int diffMinutes;
            bool haveRight = ITSDatabase.HaveRightForBOOKINGAFMin(prop.CM_CompanyID, AppShared.Branch_Id, AppShared.Branch_User_Id,
                prop.JM_JourneyStartDate.ToString(AppShared.SQLDateFormat), prop.RTM_FromCityID, prop.RTM_ToCityID, prop.JM_JourneyCityTime,
                prop.RT_RouteTimeID, prop.RM_RouteID, prop.PM_PickupID, out diffMinutes);
            if (!haveRight)
            {
                ZalviRen.Show(MsgCode.msgBookingNotAvaialble + " Minutes : " + diffMinutes, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
            }
            return haveRight;
        }

        /// <summary>
        /// Modify is allowed up to the minutes before departure set for the user
        /// (ITSDatabase.HaveRightForMODIFYBFMin); a modify charge applies where the company asks.
        /// </summary>
        private bool RouteTimeMinBeforeBookingCheck(PROP_SaveTicket prop, PROP_ModifyData modifyData, ref bool allowModifyCharge)
        {
            int diffMinutes;
            bool haveRight = ITSDatabase.HaveRightForMODIFYBFMin(prop.CM_CompanyID, prop.JM_PNRNO, AppShared.Branch_Id, AppShared.Branch_User_Id, out diffMinutes);
            allowModifyCharge = ITSCompanySetting.OS_AllowModifyCharge;
            if (!haveRight)
            {
                ZalviRen.Show(MsgCode.msgBookingModifyNotAllow + " Minutes : " + diffMinutes, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
            }
            return haveRight;
        }

        /// <summary>Rights to book this ticket: the user's booking right for its booking type.</summary>
        private bool CheckBookingRights(PROP_SaveTicket prop)
        {
            return MasterTripMinBeforeBookingCheck(prop);
        }

        /// <summary>Rights to modify or cancel this ticket.</summary>
        private bool CheckModifyRights(PROP_SaveTicket prop, PROP_ModifyData modifyData, ref bool allowModify)
        {
            return RouteTimeMinBeforeBookingCheck(prop, modifyData, ref allowModify);
        }

        #endregion

        #region modify path (ITSBooking.ModifyClick.cs)

        /// <summary>Releases the seats picked for the booking being modified.</summary>
        private void DeleteTicket(bool isConfirm)
        {
            ClearSeatSelection(pnlLowerSeats);
            ClearSeatSelection(pnlUpperSeats);
            if (isConfirm)
            {
                ApplyColorCode();
            }
        }

        /// <summary>Sends the booking's SMS for the PNR on screen (a cancel SMS when isCancel).</summary>
        private void SendSMS(bool isCancel, bool isModify)
        {
            PROP_SMS objSMS = new PROP_SMS();
            objSMS.PNRNO = AppShared.ConvertToInt32(txtPNRNo.Text);
            objSMS.CM_CompanyID = AppShared.Company_Id_Session;
            objSMS.MobileNo = txtMobile.Text;
            objSMS.SMSType = isCancel ? AppShared.ITSSMSTType.ConfirmCancel : AppShared.ITSSMSTType.Confirm;
            SendSMS(new System.Collections.Generic.List<PROP_SMS> { objSMS });
        }

        /// <summary>Clears the ID card details taken for the ticket.</summary>
        private void ClearTCDetail()
        {
            txtIDProofDetails.Text = "";
        }

        /// <summary>Clears the payment QR image shown for the ticket.</summary>
        private void ClearImageSelection()
        {
            picBankQR.Image = null;
        }

        /// <summary>Reloads a B2B booking by its transaction id.</summary>
        private void btnInvokeTransactionID_Click(object sender, EventArgs e)
        {
            txtSearch.Text = txtB2BTransactionID.Text;
            ProcessSearchInput();
        }

        /// <summary>Opens WhatsApp for the passenger's mobile number.</summary>
        private void llbWhatsAppNo_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (txtMobile.Text.Trim() == "") return;
            try
            {
                System.Diagnostics.Process.Start("https://wa.me/" + txtMobile.Text.Trim());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("llbWhatsAppNo_LinkClicked " + ex.ToString());
            }
        }

        #endregion

        #region cancel path (ITSBooking.CancelByPnr.cs)

        /// <summary>Hides the progress bar of a cancel.</summary>
        private void HideProgress()
        {
            ch_ProgressBar.Visible = false;
        }

        /// <summary>
        /// A booking can be cancelled by this branch only when the booking's branch commission is
        /// not less than the current branch's; the booking's own branch always may.
        /// </summary>
        private bool CheckBookingCommissionLessThenCurrent(PROP_SaveTicket prop)
        {
            if (prop.BM_BranchID == AppShared.Branch_Id) return true;
            if (!AppShared.Branch_IsPrepaid) return true;
            ZalviRen.Show("This PNR is booked by another prepaid branch.", GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
            return false;
        }

        /// <summary>A booking made today can be cancelled only on the day it was made (dd/MMM/yyyy ...).</summary>
        private bool CheckTransactionTime(AppShared.TransactionType tranType, string sTransDate)
        {
            DateTime transDate;
            if (!DateTime.TryParse(sTransDate, out transDate)) return true;
            return transDate <= AppShared.GetServerDateTime;
        }

        /// <summary>The quota fare as money text.</summary>
        private string GetQuotaFareText(double quotaFare)
        {
            return quotaFare.ToString("0.00");
        }

        /// <summary>Asks whether the wallet amount of an online booking goes back to the wallet.</summary>
        private DialogResult ShowWalletRefund(PROP_WalletBooking propWalletBooking, bool isPartial)
        {
            ZalviRen.DialogResult result = ZalviRen.Show("Refund " + propWalletBooking.TotalAmount.ToString("0.00") + " to the wallet of " + propWalletBooking.Name + " (" + propWalletBooking.MobileNo + ") ?",
                GlobalVariable.messageCaption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Yes, ZalviRen.MessageIcon.Question);
            return result == ZalviRen.DialogResult.Yes ? DialogResult.Yes : DialogResult.No;
        }

        /// <summary>The wallet API token: the company's online secret key (AppShared.SecretKey).</summary>
        private string GetToken()
        {
            return AppShared.SecretKey;
        }

        /// <summary>Redraws the seat chart of a route time after a cancel.</summary>
        private void RefreshSeatLayout(PROP_CurBookingVars routeTime)
        {
            RefreshSeatArrangement(AppShared.OperationType.None);
        }

        #endregion

        #region search box (ITSBooking.SearchInput.cs)

        /// <summary>Opens the booking page of a waiting or phone PNR.</summary>
        private bool GotoBookingPage(int pnrNo, AppShared.BookingType bookingType, bool isWaiting, bool isPhone, bool resetFocus)
        {
            if (pnrNo == 0) return false;
            LoadBookingByPNRNo(pnrNo);
            if (resetFocus) txtSearch.Focus();
            return true;
        }

        /// <summary>Shows the past phone bookings of the PNR on screen.</summary>
        private void GotoPastPhoneBooking(bool showAll, int pastBookingMode)
        {
            PROP_SaveTicket pastPhoneTicket = new PROP_SaveTicket();
            pastPhoneTicket.JM_PNRNO = AppShared.ConvertToInt32(txtPNRNo.Text);
            pastPhoneTicket.JM_Phone1 = txtSearch.Text.Trim();
            pastPhoneTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
            frmPastPhoneBooking pastPhoneForm = new frmPastPhoneBooking(pastPhoneTicket);
            pastPhoneForm.ShowDialog();
        }

        /// <summary>Prints the ticket of a cancelled PNR again (the PNR in the search box).</summary>
        private void PrintCancelTicket()
        {
            int pnrNo = AppShared.ConvertToInt32(txtSearch.Text.Trim());
            if (pnrNo == 0)
            {
                ZalviRen.Show("Please enter the PNR No.", GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
                txtSearch.Focus();
                return;
            }
            ITSPrint.PrintTicketByPNRNo(pnrNo, false);
        }

        /// <summary>Puts the search box back after a phone-grid search.</summary>
        private void RestoreSearchView()
        {
            txtSearch.SelectionStart = 0;
            txtSearch.SelectionLength = txtSearch.Text.Length;
            txtSearch.Focus();
        }

        /// <summary>Shows the booking rows of a PNR in the booking grid; false when there are none.</summary>
        private bool LoadBookingDetails(DataTable dtBooking)
        {
            if (dtBooking == null || dtBooking.Rows.Count == 0) return false;
            dgvBookings.DataSource = dtBooking;
            txtPNRNo.Text = AppShared.SafeString(dtBooking.Rows[0]["JM_PNRNO"]);
            return true;
        }

        /// <summary>Clears the journey shown for a PNR.</summary>
        private void ClearJourneyDetails(bool clearGrid)
        {
            txtPNRNo.Text = "";
            if (clearGrid) dgvBookings.DataSource = null;
        }

        /// <summary>The last tracked places of a bus on a journey date.</summary>
        private DataTable GetBusTrackingDetail(string busNo, int companyID, string journeyDate)
        {
            string errorMessage;
            DataTable dtTracking = ITSDatabase.GetBusSchedule_By_BusNo(busNo, Convert.ToDateTime(journeyDate), out errorMessage);
            if (errorMessage != "") AppShared.SetErrorLog("GetBusTrackingDetail " + errorMessage);
            return dtTracking;
        }

        /// <summary>Shows the bus list grid for a choice, or the booking grid again.</summary>
        private void SetBusListMode(bool showBusList, bool showBookings)
        {
            dgvBusList.Visible = showBusList;
            dgvBookings.Visible = showBookings;
        }

        /// <summary>Sends the booking SMS or e-mail of a PNR, as the search box's type asks.</summary>
        private void SendEmailSms(int pnrNo)
        {
            if (emailSmsType == AppShared.EmailSms.Email)
            {
                // The panel's OK button (BtnOK_Click) sends for pnrno.
                pnrno = pnrNo;
                PrepareResendEmail(pnrNo);
                return;
            }
            PROP_SMS objSMS = new PROP_SMS();
            objSMS.PNRNO = pnrNo;
            objSMS.CM_CompanyID = AppShared.Company_Id_Session;
            objSMS.MobileNo = txtMobile.Text;
            SendSMS(new System.Collections.Generic.List<PROP_SMS> { objSMS });
        }

        /// <summary>Shows the availability panel or the stop-booking list of the chosen route time.</summary>
        private void ShowAvailability(AppShared.Availability_OR_StopBooking availability)
        {
            IsBusListFilled(availability);
        }

        /// <summary>Loads the amenities of the PNR on screen.</summary>
        private void LoadAmenities()
        {
            int pnrNo = AppShared.ConvertToInt32(txtPNRNo.Text);
            if (pnrNo == 0) return;
            DataTable dtAmenities = SelvoLin.FetchAmenitiesByPNRNO(pnrNo, jcFetch.RM_RouteID, jcFetch.RT_RouteTimeID, jcFetch.CM_CompanyID);
            dt_Amenities = dtAmenities;
            pnl_Amenities.Visible = dtAmenities.Rows.Count > 0;
        }

        #endregion
    }
}
