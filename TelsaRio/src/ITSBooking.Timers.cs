/*
 * Runs the booking form's periodic screen effects and short animations from WinForms timer ticks.
 * stripReconnect_Tick runs on every tick of its timer and flips colours, fonts, button styles and
 * visibility so that labels, seats and icons blink. It also polls several stopwatch-style timers
 * (Elapsed, Reset, Start); once one passes its threshold, it resets that timer and runs the
 * matching one-off action, such as hiding a message or reloading booking data. tmrSeatRemark_Tick
 * and tmrNotice_Tick grow a label or panel one step per tick until it reaches full size, then stop
 * their own timer. stripToolTip_Tick stops its timer at once and loads tooltip data for
 * SelectedRoute into dtAllTooltipData.
 */
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System;
using System.Management;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Each tick moves every blink forward by one step, so each effect blinks at this timer's
        /// interval. The state each blink alternates between is read back from the control itself
        /// rather than kept in a field. The early return in the dead-mouse check skips every later
        /// step for that tick.
        /// </summary>
        private void stripReconnect_Tick(object sender, EventArgs e)
        {
            // Check for empty string condition
            if (Status_Seat == "")
            {
                // Toggle the link color between white and yellow when Status_Seat is empty
                if (lblTicketJMByABC.LinkColor == Color.White)
                {
                    // Only White and YellowGreen alternate in practice: YellowGreen falls to the
                    // final else and becomes White, and White turns YellowGreen on the next tick.
                    // Black behaves like any other colour. When Status_Seat is not empty, the
                    // colour stays where it is.
                    lblTicketJMByABC.LinkColor = Color.YellowGreen;
                }
                else if (lblTicketJMByABC.LinkColor == Color.Black)
                {
                    lblTicketJMByABC.LinkColor = Color.White;
                }
                else
                {
                    lblTicketJMByABC.LinkColor = Color.White; // Default fallback for safety
                }
            }

            // Toggle link color between red and green regardless of ticket sold status
            if (lblTicketPaperlessJMBy.LinkColor == Color.Red)
            {
                lblTicketPaperlessJMBy.LinkColor = Color.Green;
            }
            else
            {
                // Any colour other than Red, including a designer default, lands here, so from the
                // second tick the link strictly alternates Red and Green.
                lblTicketPaperlessJMBy.LinkColor = Color.Red;
            }

            // Set label colors based on ticket sold status and theme
            if (_TicketSold)
            {
                if (lblForwardFormHead.ForeColor == Color.White)
                {
                    // Flashes White and Red only while _TicketSold is true; any unexpected colour
                    // is forced to Red, which restarts the flash.
                    lblForwardFormHead.ForeColor = Color.Red;
                }
                else if (lblForwardFormHead.ForeColor == Color.Red)
                {
                    lblForwardFormHead.ForeColor = Color.White;
                }
                else
                {
                    lblForwardFormHead.ForeColor = Color.Red; // Default fallback for safety
                }
            }
            else if (SyteVel.ThemeID == 6)
            {
                // With nothing sold the heading holds a steady colour: Black for ThemeID 6 and
                // White for every other theme, which also ends any flash in progress.
                lblForwardFormHead.ForeColor = Color.Black;
            }
            else
            {
                lblForwardFormHead.ForeColor = Color.White;
            }

            // Enable or disable booking control based on whether the companies are the same
            if (AppShared.Company_Id_Session != SelectedRoute.CM_CompanyID)
            {
                // A route owned by a company other than the session's uses the route's own
                // AllowStopBooking flag; for the session's own company, the user's rights decide
                // instead.
                BookControl.Enabled = SelectedRoute.AllowStopBooking;
            }
            else
            {
                BookControl.Enabled = AppShared.UserRightsGA.AllowStopBooking;
            }
            // The redemption button is always enabled or disabled together with BookControl, so it
            // has to be set after BookControl.
            GoToRedemptionForm.Enabled = BookControl.Enabled;

            // Change button texts based on booking status
            if (!_BookingOpen)
            {
                // Only the closed state sets a caption here; while _BookingOpen is true, the text
                // is left as other code set it.
                BookControl.Text = Properties.Resources.openBooking;
            }

            if (!_UseNewBookingPage)
            {
                GoToRedemptionForm.Text = Properties.Resources.oldBookingPage;
            }
            else
            {
                GoToRedemptionForm.Text = Properties.Resources.newBookingPage;
                // Raised every tick, so it stays above sibling controls even if another one was
                // raised between ticks; RefreshTimer and pnlPopup are raised later in this same
                // tick and end up above it.
                SearchBox.BringToFront();
            }

            // Timer reset handling
            if (StopJMBy_Timer.Elapsed.Seconds > ByPassTimer)
            {
                // Elapsed.Seconds is the seconds component of the TimeSpan (0–59), not
                // TotalSeconds; for example, 1 min 10 s elapsed reads as 10. The same holds for
                // every Seconds and Minutes check below.
                StopJMBy_Timer.Reset();
                StopJMBy_Timer.Stop();
                // Reset both zeroes and halts the stopwatch, so this branch fires once per
                // restart, and this handler never shows the search box again.
                SearchBox.Visible = false;
            }

            // Ensure certain elements come to the front
            RefreshTimer.BringToFront();

            if (lblManualPickDrop.Visible)
            {
                // While visible, the manual pick/drop label is pinned to a fixed position and
                // recoloured every tick, with the booking-details table's background so that only
                // the lime text stands out.
                lblManualPickDrop.Location = new Point(158, 405);
                lblManualPickDrop.BackColor = tableBookingDetails.BackColor;
                lblManualPickDrop.ForeColor = Color.Lime;

                // Toggle font style for lblManualPickDrop
                if (lblManualPickDrop.Font.Bold)
                {
                    // Alternating Bold and Regular at the same 18.25 pt size makes the label
                    // pulse; a new Font is built each time because a Font's style cannot be
                    // changed in place.
                    lblManualPickDrop.Font = new Font(Properties.Resources.Common_ComicSans, 18.25F, FontStyle.Regular, GraphicsUnit.Point, 0);
                }
                else
                {
                    lblManualPickDrop.Font = new Font(Properties.Resources.Common_ComicSans, 18.25F, FontStyle.Bold, GraphicsUnit.Point, 0);
                }
            }

            // Reset and stop timer after 5 seconds
            if (MessageTimer.Elapsed.Seconds >= 5)
            {
                // The route time counts are redrawn from dtRouteTimeCount before the reset, which
                // also stops MessageTimer, so this runs once per start.
                ShowRouteTimeCount(dtRouteTimeCount);
                MessageTimer.Reset();
                MessageTimer.Stop();
            }

            // Visibility follows Blink_Ticket on every tick, so clearing the flag hides the panel
            // on the next tick.
            pnlBlinkTicket.Visible = Blink_Ticket;
            if (Blink_Ticket)
            {
                pnlBlinkTicket.BringToFront();
                btn_ToolTip.ToolTipTitle = Properties.Resources.mtsTicket;

                // Toggle color scheme and image
                if (lblMessage.ForeColor == Color.Red)
                {
                    // Four-step cycle Red → Magenta → Blue → RosyBrown → Red, each step paired
                    // with its own image. If lblMessage has any other colour, nothing changes, so
                    // the cycle only runs once its colour is one of these four.
                    lblMessage.ForeColor = Color.Magenta;
                    pnlBlinkTicket.Image = Properties.Resources.Ticket01;
                }
                else if (lblMessage.ForeColor == Color.Magenta)
                {
                    lblMessage.ForeColor = Color.Blue;
                    pnlBlinkTicket.Image = Properties.Resources.Ticket03;
                }
                else if (lblMessage.ForeColor == Color.Blue)
                {
                    lblMessage.ForeColor = Color.RosyBrown;
                    pnlBlinkTicket.Image = Properties.Resources.Ticket04;
                }
                else if (lblMessage.ForeColor == Color.RosyBrown)
                {
                    lblMessage.ForeColor = Color.Red;
                    pnlBlinkTicket.Image = Properties.Resources.waiting;
                }
            }

            if (SimulateMouseMove.Elapsed.Minutes > MouseWarningMins)
            {
                // Once SimulateMouseMove passes MouseWarningMins, the cursor position is saved and
                // CheckDeadMouse restarts from zero, beginning a wait to see whether the mouse
                // moves.
                SimulateMouseMove.Reset();
                SimulateMouseMove.Stop();
                newMousePos = Cursor.Position;
                CheckDeadMouse.Reset();
                CheckDeadMouse.Stop();
                CheckDeadMouse.Start();
            }

            // Check mouse position after 6 seconds
            if (CheckDeadMouse.Elapsed.Seconds > MouseWaitingSecs)
            {
                CheckDeadMouse.Reset();
                CheckDeadMouse.Stop();
                // A moved cursor ends the whole handler for this tick. The message, seat-blink,
                // reload, pickup-icon, salesman and popup steps below are skipped until the next
                // tick.
                if (newMousePos != Cursor.Position)
                    return;

                // dt is 06:30 on the first day of year 1. Compare is positive only when
                // MouseStartTime is earlier, for example 05:00 on that same day; then
                // CheckDeadMouse runs again for another MouseWaitingSecs wait. A MouseStartTime on
                // any later day never restarts it.
                DateTime dt = new DateTime(1, 1, 1, 6, 30, 0);
                if (DateTime.Compare(dt, MouseStartTime) > 0)
                {
                    CheckDeadMouse.Reset();
                    CheckDeadMouse.Start();
                }
            }

            // Additional message logic
            if (MessageTimer2.Elapsed.Seconds >= 5)
            {
                MessageTimer2.Reset();
                MessageTimer2.Stop();
                // The secondary message is cleared as well as hidden, so showing it again without
                // new text displays nothing.
                lblMessage2.Visible = false;
                lblMessage2.Text = "";
            }

            // Button style update logic
            if (seatarray != null)
            {
                // An exception abandons the rest of this array's pass for the tick, while the
                // empty catch lets the handler go on to the next array.
                try
                {
                    if (SeatGroupBox != null)
                    {
                        // Only every third element (indices 0, 3, 6, …) is a seat number compared
                        // with the cleaned button text; for a 6-element array, indices 0 and 3 are
                        // checked.
                        for (int i = 0; i < seatarray.Length; i += 3)
                        {
                            foreach (Control control in SeatGroupBox.Controls)
                            {
                                if (control is Button)
                                {
                                    string seatNo = AppShared.CleanSeat(control.Text);
                                    if (seatarray[i] == seatNo)
                                    {
                                        // Three-state cycle: Flat → Standard (9.75 pt) → Popup
                                        // (red 6-pixel border, 10.82 pt) → Flat. The Popup → Flat
                                        // step keeps the larger font, and any other style, such as
                                        // System, also goes to Flat. The break stops at the first
                                        // matching button, so duplicate seat labels only blink the
                                        // first one.
                                        if ((control as Button).FlatStyle == FlatStyle.Flat)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Standard;
                                            control.Font = new Font(Properties.Resources.Common_ComicSans, 9.75F, FontStyle.Regular);
                                        }
                                        else if ((control as Button).FlatStyle == FlatStyle.Standard)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Popup;
                                            (control as Button).FlatAppearance.BorderColor = Color.Red;
                                            (control as Button).FlatAppearance.BorderSize = 6;
                                            control.Font = new Font(Properties.Resources.Common_ComicSans, 10.82F, FontStyle.Regular);
                                        }
                                        else
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Flat;
                                        }
                                        // The tag is rewritten on every step, so the button
                                        // carries Status_ContradictorySeat even if its Tag was
                                        // changed between ticks.
                                        control.Tag = Status_ContradictorySeat;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            if (seatarray2 != null)
            {
                try
                {
                    if (SeatGroupBox != null)
                    {
                        for (int i = 0; i < seatarray2.Length; i += 3)
                        {
                            foreach (Control control in SeatGroupBox.Controls)
                            {
                                if (control is Button)
                                {
                                    string seatNo = AppShared.CleanSeat(control.Text);
                                    if (seatarray2[i] == seatNo)
                                    {
                                        // This cycle runs Flat → Popup → Standard → Flat, the
                                        // reverse order of the seatarray cycle, with no font,
                                        // border or Tag change; Standard and any other style fall
                                        // through to Flat.
                                        if ((control as Button).FlatStyle == FlatStyle.Flat)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Popup;
                                            break;
                                        }
                                        if ((control as Button).FlatStyle == FlatStyle.Popup)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Standard;
                                            break;
                                        }
                                        (control as Button).FlatStyle = FlatStyle.Flat;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            if (seatarray1 != null)
            {
                try
                {
                    if (SeatGroupBox != null)
                    {
                        for (int i = 0; i < seatarray1.Length; i += 3)
                        {
                            foreach (Control control in SeatGroupBox.Controls)
                            {
                                if (control is Button)
                                {
                                    string seatNo = AppShared.CleanSeat(control.Text);
                                    if (seatarray1[i] == seatNo)
                                    {
                                        // A two-state blink: Flat and Standard alternate, and any
                                        // other style is forced to Flat.
                                        if ((control as Button).FlatStyle == FlatStyle.Flat)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Standard;
                                            break;
                                        }
                                        if ((control as Button).FlatStyle == FlatStyle.Standard)
                                        {
                                            (control as Button).FlatStyle = FlatStyle.Flat;
                                            break;
                                        }
                                        (control as Button).FlatStyle = FlatStyle.Flat;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
                catch { }
            }

            // The refresh runs once the minutes component of ReloadDataTimer reaches
            // SyteVel.RefreshDataMins; a value of zero or less turns it off. Resetting stops the
            // timer, so the reload happens once per start.
            if (ReloadDataTimer.Elapsed.Minutes >= SyteVel.RefreshDataMins && SyteVel.RefreshDataMins > 0)
            {
                ReloadDataTimer.Reset();
                ReloadDataTimer.Stop();
                try
                {
                    // The backup notice is shown before the reload, and its colour settings are
                    // wrapped so that a failure there cannot stop RefreshJMByBookingData from
                    // running.
                    lblWriteBCkup.Visible = true;
                    lblWriteBCkup.BackColor = AppShared.SearchBackColor;
                    lblWriteBCkup.ForeColor = AppShared.SearchForeColor;
                }
                catch { }
                RefreshJMByBookingData();
            }

            if (SelectedRoute.CAM_IsOnline > 0)
            {
                // Same as !lblNoPickupIcon.Visible: the icon blinks while CAM_IsOnline is positive
                // and stays steadily visible otherwise.
                lblNoPickupIcon.Visible = (lblNoPickupIcon.Visible ? 1 : 0) == 0;
            }
            else
            {
                lblNoPickupIcon.Visible = true;
            }

            if (timertimegoto.Elapsed.Seconds > BlinkTimerSecs)
            {
                // This handler never hides lblSlseman, so once timertimegoto passes BlinkTimerSecs
                // it stays visible.
                lblSlseman.Visible = true;
            }

            if (pnlPopup.Visible)
            {
                // Raised last, so the popup sits above SearchBox, RefreshTimer and pnlBlinkTicket,
                // which were brought forward earlier in the same tick.
                pnlPopup.BringToFront();
            }
        }

        /// <summary>
        /// Grows lblSeatRemark by 10 px in height per tick, and by 25 px in width while the width
        /// is at most 300, keeping pnlPopup disabled while it grows. Starting from 0×0, tick 12
        /// reaches 120×300 and shows the title, tick 13 reaches 130×325, and tick 14 finishes. The
        /// finishing tick needs dgvPassengers to have a current cell.
        /// </summary>
        private void tmrSeatRemark_Tick(object sender, EventArgs e)
        {
            lblSeatRemark.Visible = true;
            if (lblSeatRemark.Height <= 120)
            {
                lblSeatRemark.Text = "";
                lblSeatRemark.Height += 10;
                if (lblSeatRemark.Width <= 300)
                {
                    lblSeatRemark.Width += 25;
                    pnlPopup.Enabled = false;
                }
                if (lblSeatRemark.Width >= 300)
                {
                    // The title appears only once the width reaches 300; on every narrower step
                    // the text is cleared.
                    lblSeatRemark.Text = Properties.Resources.seatRemarkTitle;
                    return;
                }
                lblSeatRemark.Text = "";
                return;
            }

            // Write the remark back to the selected row
            if (strSeatRemark != "" && strSeatRemark != Properties.Resources.noSeatRemark)
            {
                // Column index 5 of the current passenger row receives the remark unless it is
                // empty or the resource's no-remark text.
                dgvPassengers.Rows[dgvPassengers.CurrentCell.RowIndex].Cells[5].Value = strSeatRemark;
            }
            // Stopping here makes the finishing branch run once, and only here is pnlPopup enabled
            // again; the label then shows the stored cell value, whether or not it was just
            // written.
            tmrSeatRemark.Stop();
            pnlPopup.Enabled = true;
            lblSeatRemark.Text = AppShared.SafeString(dgvPassengers.Rows[dgvPassengers.CurrentCell.RowIndex].Cells[5].Value);
        }

        /// <summary>
        /// Same growth as the seat remark: 10 px taller per tick while height ≤ 120 and 25 px wider
        /// while width ≤ 300, then the panel is enabled and the timer stopped on the first tick
        /// after the height passes 120. Once a width step disables the panel, it stays disabled
        /// until that final tick, even after the width stops growing.
        /// </summary>
        private void tmrNotice_Tick(object sender, EventArgs e)
        {
            pnlNotice.Visible = true;
            if (pnlNotice.Height <= 120)
            {
                pnlNotice.Height += 10;
                if (pnlNotice.Width <= 300)
                {
                    pnlNotice.Width += 25;
                    pnlNotice.Enabled = false;
                }
            }
            else
            {
                pnlNotice.Enabled = true;
                tmrNotice.Stop();
            }
        }

        private void stripToolTip_Tick(object sender, EventArgs e)
        {
            // Stopped first, so each Start of stripToolTip gives exactly one fetch, whether the
            // fetch succeeds or throws.
            stripToolTip.Stop();
            try
            {
                dbParameters objParams = new dbParameters();
                // The booking company comes from the session, while the route's owning company,
                // cities, date, times and arrangement come from SelectedRoute; the start date is
                // sent as yyyy-MM-dd text.
                objParams.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                objParams.CM_CompanyID = SelectedRoute.CM_CompanyID;
                objParams.JM_JourneyFrom = SelectedRoute.RTM_FromCityID;
                objParams.JM_JourneyTo = SelectedRoute.RTM_ToCityID;
                objParams.JM_JourneyStartDate = SelectedRoute.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                objParams.JM_JourneyStartTime = SelectedRoute.JM_JourneyStartTime;
                objParams.RM_RouteID = SelectedRoute.RM_RouteID;
                objParams.RT_RouteTimeID = SelectedRoute.RT_RouteTimeID;
                objParams.BAM_ArrangementID = SelectedRoute.MainArragementID;
                objParams.JM_JourneyCityTime = SelectedRoute.JM_JourneyCityTime;
                objParams.PSI_IsSameDay = SelectedRoute.PSI_IsSameDay;

                dtAllTooltipData = ITSDatabase.FetchAllToolTipData(objParams);
            }
            catch (Exception ex)
            {
                // On failure the error is logged with the DB Fetch_3 prefix, and dtAllTooltipData
                // keeps its previous contents.
                AppShared.SetErrorLog("DB Fetch_3: " + ex.ToString());
            }
        }
    }
}
