using System;
using System.Data;
using System.Drawing;
using System.Net.NetworkInformation;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Management;
using Newtonsoft.Json;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region "Private Methods"

#if false // repeat: cmbJourneyDate_KeyDown of the route, date and time chain stands in ITSBooking.CityAndRouteComboEvents.cs
        /// <summary>
        /// Enter loads an existing ticket by number and rebuilds the screen from it. Tab counts
        /// presses and moves focus on after every third one.
        /// </summary>
        private void cmbJourneyDate_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                objPassengerShareInfo.JM_JourneyStartDate = DtpDateTime.Value;
                // Reset so the Tab cycle starts again after each Enter.
                journeyDateTabCount = 0;
                // check for valid ticket no..
                if (txtTicketNo.Text.Trim() != "")
                {
                    int ticketNo = 0;
                    bool isValid = int.TryParse(txtTicketNo.Text.Trim(), out ticketNo);
                    // A non-numeric entry and zero are both rejected. The text is selected so the
                    // clerk can overtype it.
                    if (isValid == false || ticketNo == 0)
                    {
                        ZalviRen.Show("Please enter valid [ Ticket No. ]", "TELSARIO", ZalviRen.MessageIcon.Information);
                        txtTicketNo.SelectionStart = 0;
                        txtTicketNo.SelectionLength = txtTicketNo.Text.Length;
                        txtTicketNo.Focus();
                        return;
                    }
                    // get booking
                    if (ds_BOOKINGTicket.Tables.Count > 2)
                    {
                        // The table is copied, so filtering its DefaultView leaves the shared
                        // dataset's view untouched.
                        DataTable dtTicket = ds_BOOKINGTicket.Tables[(int)FormEventsTables.BOOKING].Copy();
                        if (dtTicket.Rows.Count > 0)
                        {
                            // The filter is applied only when rows exist. On an empty table
                            // ToTable below returns no rows and the invalid-ticket message is
                            // shown.
                            dtTicket.DefaultView.RowFilter = "TKT_Id = " + ticketNo;
                        }
                        dtTicket = dtTicket.DefaultView.ToTable();
                        if (dtTicket.Rows.Count > 0)
                        {
                            // The flag stays true while the ticket is loaded and is cleared near
                            // the end. btnHidePaxRemarkPanel_KeyDown reads it to decide whether to
                            // send a Tab.
                            dateTimeServerSelected = true;
                            // Focus is moved away and back onto the schedule date, so that
                            // control's focus handlers run before the route data is loaded.
                            rdbGroupSaleBooking.Focus();
                            dtpScheduleDate.Focus();
                            int pickupId = 0, dropOffId = 0;
                            LastFromId = AppShared.ConvertToInt32(dtTicket.Rows[0]["TKT_From"]);
                            LastToId = AppShared.ConvertToInt32(dtTicket.Rows[0]["TKT_To"]);
                            pickupId = AppShared.ConvertToInt32(dtTicket.Rows[0]["TKT_PickUpPointId"]);
                            dropOffId = AppShared.ConvertToInt32(dtTicket.Rows[0]["TKT_DropOffPointId"]);
                            // Lets pending UI messages, such as the focus changes above, be
                            // processed before the slower schedule load.
                            Application.DoEvents();
                            // get Bus schedule
                            GenerateDataFromXML();
                            DataTable dtBusSchedule = GetBUSSCHEDULE_FromSqlLite(LastFromId, LastToId);

                            cmbToCity.SelectedValue = LastToId;
                            // The variable is reused for the route-time table. The match needs
                            // pickup, drop-off, from-city and to-city to agree with the ticket.
                            dtTicket = dtRouteTimeCount.Copy();
                            if (dtTicket.Rows.Count > 0)
                            {
                                dtTicket.DefaultView.RowFilter = "MD_Id = " + pickupId + " AND DropOff_Id = " + dropOffId + " AND LCM_Id = " + LastFromId + " AND CITY_Id = " + LastToId;
                            }
                            dtTicket = dtTicket.DefaultView.ToTable();
                            if (dtTicket.Rows.Count > 0)
                            {
                                cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(dtTicket.Rows[0]["RTC_ID"]);
                                // The ticket number box is overwritten with the bus code of the
                                // matched route time.
                                txtTicketNo.Text = AppShared.SafeString(dtTicket.Rows[0]["RTC_BusCode"]);
                            }
                            // Read back from the combo, so if no route time matched, the combo's
                            // previous selection is used.
                            int selectedTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                            dtTicket = dtRouteTimeCount.Copy();
                            if (dtTicket.Rows.Count > 0)
                            {
                                dtTicket.DefaultView.RowFilter = "RTC_ID = " + selectedTimeId;
                            }
                            dtTicket = dtTicket.DefaultView.ToTable();
                            // The three workers run only when the selected route time exists, and
                            // they get the same row in this order: schedule, seat structure, bus.
                            if (dtTicket.Rows.Count > 0)
                            {
                                Application.DoEvents();
                                RunWorkerRouteSchedule(dtTicket.Rows[0]);
                                RunWorkerSeatStructure(dtTicket.Rows[0]);
                                RunWorkerBus(dtTicket.Rows[0]);
                            }
                            RunWorkerBUSSCHEDULE(objPassengerShareInfo);
                            // The return value is not used. The arrangement is built for its
                            // effect before colour codes are applied over it.
                            DataTable dtBusArrangement = BusArrangement(selectedFrom, selectedTo, objPassengerShareInfo.MainArragementID, AppShared.ChartType.FullCharting);
                            ApplyColorCodeWithArrangement();
                            isChartRefreshPending = false;
                            FillTicketInformation("Booking");
                            dateTimeServerSelected = false;
                            cmbJourneyDate.Focus();
                            isJourneyDateLoaded = true;
                            // Called by hand after the load flag is set, so the date-change logic
                            // runs once with the loaded ticket.
                            cmbJourneyDate_ValueChanged();
                        }
                        else
                        {
                            ZalviRen.Show("Requested Ticket No. is not valid", "TELSARIO", ZalviRen.MessageIcon.Information);
                            txtTicketNo.SelectionStart = 0;
                            txtTicketNo.SelectionLength = txtTicketNo.Text.Length;
                            txtTicketNo.Focus();
                            return;
                        }
                    }
                }
                else
                {
                    // An empty ticket number just moves on to the schedule date without any
                    // lookup.
                    dtpScheduleDate.Focus();
                    dateTimeServerSelected = true;
                    return;
                }
            }
            if (e.KeyCode == Keys.Tab)
            {
                journeyDateTabCount += 1;
                // The fourth Tab press jumps to the seat count. The counter restarts at 1, not 0.
                if (journeyDateTabCount > 3)
                {
                    journeyDateTabCount = 1;
                    txtNoOfSeat.SelectionStart = 0;
                    txtNoOfSeat.SelectionLength = txtNoOfSeat.Text.Length;
                    txtNoOfSeat.Focus();
                }
            }
        }
#endif

        private void btnDateCancel_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                btn_ShowDetail.Focus();
            }
            if (e.KeyCode == Keys.Tab)
            {
                // The panel depends on search-by-booking mode or the fetch-all-passenger-details
                // setting. If it holds controls, Tab opens a seat block for the last index and
                // skips the mobile number field.
                Panel activePanel = (chk_IsSearchByBooking.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? pnlPaxDetailbyBooking : pnl_btnSeats;
                Control.ControlCollection controlCollections = activePanel.Controls;
                if (controlCollections.Count > 0)
                {
                    AddSelectedSeatBlock(controlCollections.Count - 1);
                    return;
                }
                bool returnValue = txtPaxMobNo.Focus();
                txtPaxMobNo.SelectionStart = 0;
                txtPaxMobNo.SelectionLength = txtPaxMobNo.Text.Length;
            }
        }

        private void txtSamePaxNo_KeyDown(object sender, KeyEventArgs e)
        {

            if (e.KeyCode == Keys.Enter)
            {
                // The paid amount is checked only when there is a fare, the pending-amount right
                // is granted and hold-seat is unchecked. The allowed range is 0 up to the total
                // fare.
                if (AppShared.ConvertToDouble(txtTotalFare.Text) > 0 && SyteVel.RightsForSetPendingAmount == true && holdSeatCheckState == CheckState.Unchecked)
                {
                    if (AppShared.ConvertToDouble(txtPaidAmount.Text) < 0)
                    {
                        ZalviRen.Show("Paid Amount should be Zero or greater than Zero", "TELSARIO", ZalviRen.MessageIcon.Information);
                        txtPaidAmount.SelectionStart = 0;
                        txtPaidAmount.SelectionLength = txtPaidAmount.Text.Length;
                        txtPaidAmount.Focus();
                        return;
                    }
                    else if (AppShared.ConvertToDouble(txtPaidAmount.Text) > AppShared.ConvertToDouble(txtTotalFare.Text))
                    {
                        ZalviRen.Show("Paid Amount should not greater than Ticket Amount", "TELSARIO", ZalviRen.MessageIcon.Information);
                        txtPaidAmount.SelectionStart = 0;
                        txtPaidAmount.SelectionLength = txtPaidAmount.Text.Length;
                        txtPaidAmount.Focus();
                        return;
                    }
                }
                // With fetch-all-passenger-details on, Enter books straight away. Otherwise it
                // moves on to the passenger name.
                if (SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    BookTicketFromPaxDetail();
                }
                else
                {
                    txtPaxName.SelectionStart = 0;
                    txtPaxName.SelectionLength = txtPaxName.Text.Length;
                    bool returnValue = txtPaxName.Focus();
                }
            }

            if (e.KeyCode == Keys.Tab)
            {
                txtPaxMobNo.SelectionStart = 0;
                txtPaxMobNo.SelectionLength = txtPaxMobNo.Text.Length;
                txtPaxMobNo.Focus();
            }
        }

        private void txtPaxMobNo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Tab)
            {
                txtNoOfSeat.SelectionStart = 0;
                txtNoOfSeat.SelectionLength = txtNoOfSeat.Text.Length;
                bool result = txtNoOfSeat.Focus();
            }
        }

        private void btnBook_Click(object sender, EventArgs e)
        {
            try
            {
                // The UI reset below runs only if booking does not throw. An exception skips it
                // and is only logged.
                BookPassengerTicket();
                dateTimeServerSelected = false;
                panelRightSeats.Visible = false;
                panelLeftSeats.Visible = false;
                isChartRefreshPending = false;
                IsResetScheduledReservation = false;
                // Rows are cleared instead of replacing the table, so anything bound to it keeps
                // its reference.
                dt_PaxRemarkForAutoComplete.Rows.Clear();
                if (SelectedSeats != null)
                {
                    if (panelDriver != null)
                    {
                        // Each selected seat button is matched by its cleaned text and restored to
                        // the unselected look. Both loops go over every button for every seat.
                        foreach (string SeatName in SelectedSeats)
                        {
                            foreach (Control ctr in panelDriver.Controls)
                            {
                                Button btnSeat = ctr as Button;
                                if (btnSeat != null)
                                {
                                    string CurrentSeatNo = AppShared.CleanSeat(btnSeat.Text);
                                    if (CurrentSeatNo == SeatName)
                                    {
                                        btnSeat.Text = CurrentSeatNo;
                                        btnSeat.FlatStyle = defaultSeatFlatStyle;
                                        btnSeat.FlatAppearance.BorderColor = Color.Red;
                                        btnSeat.BackgroundImage = (System.Drawing.Image)null;
                                        btnSeat.Font = new System.Drawing.Font("Tahoma", 16.25F, System.Drawing.FontStyle.Bold);
                                    }
                                }
                            }
                        }
                        // Cleared only when panelDriver exists. If panelDriver is null, the
                        // previous selection is kept.
                        previousSelectedSeats = null;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("BookPassengerTicket_Button  : " + ex.ToString());
            }
        }

        private void txtPaxRemarks_Leave(object sender, EventArgs e)
        {
            // The Tag is cleared before the shared Enter handler is called with "Leave", which
            // closes the remark autocomplete.
            txtPaxRemarks.Tag = "";
            txtPaxRemarks.SelectionStart = 0;
            txtPaxRemarks.SelectionLength = txtPaxRemarks.Text.Length;
            dt_PaxRemarkFiltered = new DataTable();
            txtPaxRemarks_Enter(sender, "Leave");
        }

        private void btnHidePaxRemarkPanel_KeyDown(object sender, EventArgs e)
        {
            // A Tab is sent only outside the ticket-load flow, so SendKeys does not move focus
            // while a ticket is being loaded.
            if (!dateTimeServerSelected)
            {
                SendKeys.Send("{TAB}");
            }
            FillTicketInformation("Refresh");
            IsResetScheduledReservation = true;
            // The auto timer is stopped, and the chart refresh is flagged as pending instead of
            // being run now.
            objTimerAuto.Reset();
            objTimerAuto.Stop();
            isChartRefreshPending = true;
            pnlPaxRemarkPopup.Visible = false;
            dt_PaxRemarkForAutoComplete.Rows.Clear();
            btn_ToolTip.SetToolTip(cmb_RouteTimeCount, "");
            txtPaxRemarks_Enter(sender, "Leave");
        }

        private void On_CheckedChanged(object sender, EventArgs e)
        {
            chk_IsSearchByBooking.FlatStyle = FlatStyle.Standard;
        }

        private void btnPaxSameWithPrimaryPax_Click(object sender, EventArgs e)
        {
            txtPaxMobNo.SelectionStart = 0;
            txtPaxMobNo.SelectionLength = txtPaxMobNo.Text.Length;
            txtPaxRemarks_Enter(sender, "Leave");
        }

        private void btnHidePaxRemarkPanel_Click(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = "Seat Details ";
            IsResetScheduledReservation = true;
            objTimerAuto.Reset();
            objTimerAuto.Stop();
            isChartRefreshPending = true;
            dt_PaxRemarkForAutoComplete.Rows.Clear();
            btn_ToolTip.SetToolTip(cmb_RouteTimeCount, "");
            txtPaxRemarks_Enter(sender, "Leave");
        }

        #endregion "Private methods"
    }


}
