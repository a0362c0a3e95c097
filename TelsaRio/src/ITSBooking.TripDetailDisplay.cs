/*
 * Builds and clears the trip-detail display on the ITSBooking form. DisplayTripDetail reads one
 * row of the grid c2205b2e68b49aef370517fd9ddf1318d, together with the city combos and the date
 * picker. It passes the panels c48a73a7bb39b92115a5690f27a37555b and
 * ccb637d27e3704a558a6a01442afab287 to BusArrangement and then calls ApplyColorCodeForMultiView,
 * and CleardisplayPanel later hides and empties those panels. The other methods show a colour-code
 * popup copied from a set of labels, block a save or search while certain panels are still
 * visible, format a minute count as day/hour/minute text, and open the ITSPhoneTime dialog. State
 * is shared through form fields such as msgBoxText, suppressAutoTab, lastClickedControl and
 * colorCodesStopwatch.
 */
using System;
using System.Data;

using System.Drawing;

using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Resets the seat display: both panels are hidden and emptied, the seat-booking rows are
        /// dropped and the flag ca01da44da8d189c1b2db5b5b0b0c4838 goes back to false.
        /// </summary>
        private void CleardisplayPanel()
        {
            // Convert.ToInt32(0) != 0 evaluates to false and Convert.ToInt32(1) != 0 to true; that
            // pattern is used for every boolean assignment in this file.
            c81c4ed73547a08f9719833ebc84d5f47.Visible = Convert.ToInt32(0) != 0;
            c81c4ed73547a08f9719833ebc84d5f47.Controls.Clear();
            ccb637d27e3704a558a6a01442afab287.Visible = Convert.ToInt32(0) != 0;
            ccb637d27e3704a558a6a01442afab287.Controls.Clear();
            dtSeatBookingData.Rows.Clear();

            // UpdateMaxCount runs only after dtSeatBookingData has been cleared, so it sees an
            // empty table.
            UpdateMaxCount();
            ca01da44da8d189c1b2db5b5b0b0c4838 = Convert.ToInt32(0) != 0;
        }

    
        /// <summary>
        /// Shows the seat layout for grid row rn, which must be a valid row index, or an
        /// out-of-range exception is logged. The layout is only made visible when the row's cell
        /// 0x1a value is non-zero.
        /// </summary>
        private void DisplayTripDetail(int rn)
        {
            try
            {
                // The grid stays disabled while the layout is rebuilt and is re-enabled at the end
                // of the method, after the catch block, so it is re-enabled even when an exception
                // was logged.
                c2205b2e68b49aef370517fd9ddf1318d.Enabled = Convert.ToInt32(0) != 0;
                c48a73a7bb39b92115a5690f27a37555b.Size = new System.Drawing.Size(Convert.ToInt32(0x282), Convert.ToInt32(0xe0));
                c48a73a7bb39b92115a5690f27a37555b.Location = new Point(Convert.ToInt32(7), Convert.ToInt32(0xbc));
                c48a73a7bb39b92115a5690f27a37555b.Visible = Convert.ToInt32(0) != 0;
                // DoEvents lets the hidden, resized panel repaint before the slower build starts.
                Application.DoEvents();

                // The old value of cell 0x1e is kept in c85925175bd15d2f0e09fa359d06f106f before
                // cell 0x1 is blanked, so that cell 0x1 can be refilled from it when no layout can
                // be shown.
                c85925175bd15d2f0e09fa359d06f106f = AppShared.SafeString(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x1e)].Value);
                c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x1)].Value = string.Empty;

                int TIN = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x1a)].Value);
                int fromcity =  AppShared.ConvertToInt32(cmbFrom_MultiView.SelectedValue);
                int tocity = AppShared.ConvertToInt32(cmbTo_Multiview.SelectedValue);
                int busid = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x2)].Value);
                string sale_Date = AppShared.SafeString(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x2c)].Value);
                int OrderBy = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x8)].Value);
                int CompanyID = AppShared.ConvertToInt32(AppShared.Company_Id_Session);
                string sJDate = string.Empty;
                int chartType;
                // The date text uses the current culture's abbreviated month name.
                sJDate = dtpDate_Multi.Value.ToString("dd-MMM-yyyy");
                chartType = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x11)].Value);
                Application.DoEvents();

                // A TIN of 0 is treated as "no seat total", and only the warning branch runs.
                if (TIN != 0)
                {
                    // BusArrangement always receives chart type 1 here, while the row's own
                    // chartType from cell 0x11 goes only to ApplyColorCodeForMultiView.
                    DataTable dt = BusArrangement(c48a73a7bb39b92115a5690f27a37555b, ccb637d27e3704a558a6a01442afab287, TIN, (AppShared.ChartType)Convert.ToInt32(0x1));
                    ApplyColorCodeForMultiView(CompanyID, sJDate, fromcity, tocity, busid, sale_Date, OrderBy, TIN, chartType);

                    c48a73a7bb39b92115a5690f27a37555b.Visible = Convert.ToInt32(1) != 0;
                    Application.DoEvents();
                    // Stopping and then starting the timer restarts its interval from this moment
                    // instead of letting an earlier countdown finish.
                    c3f18ba64752d286b0f638df39b84254a.Stop();
                    c3f18ba64752d286b0f638df39b84254a.Start();
                }
                else
                {
                    c2205b2e68b49aef370517fd9ddf1318d.Rows[rn].Cells[Convert.ToInt32(0x1)].Value = c85925175bd15d2f0e09fa359d06f106f;
                    ZalviRen.Show(Convert.ToString("Total seat not available. Please contact administrator"), Convert.ToString("Bus Desk"), (ZalviRen.MessageIcon)Convert.ToInt32(0x2));
                }

            }
            catch (Exception ex)
            {
                // Only ex.Message is logged here, whereas the other handlers in this file log the
                // full ex.ToString().
                AppShared.SetErrorLog(Convert.ToString("Error in Displaying Trip Datail (DisplayTripDetail): ") + ex.Message);
            }
            c2205b2e68b49aef370517fd9ddf1318d.Enabled = Convert.ToInt32(1) != 0;
        }


        /// <summary>
        /// Returns false and shows a warning when a panel that must be closed first is still
        /// visible, and returns true otherwise. Only "Save" and "Search" are checked; any other
        /// validateFrom value returns true with msgBoxText left empty.
        /// </summary>
        private bool ValidateMaxMinSeatAndSleeper(string validateFrom)
        {
            bool scrollTo = Convert.ToInt32(1) != 0;
            msgBoxText = "";
            // The checks are not exclusive, so when several panels are visible the last matching
            // check decides the message. For example, with both Seat Layout and Customer SMS
            // History open, the SMS message is shown.
            if (validateFrom == Convert.ToString("Save"))
            {
                if (c7fed95d2ec2ea9bac624cb4f042da531.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Seat Layout");
                }

                if (c9c26baa00fb5f0865b9d0eb14066fc15.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Customer Phone History");
                }

                if (cfd797c1b4d984f77f63a267cae937d44.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Main");
                }

                if (c10078810fadab06cffe8afad1fa67868.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Customer SMS History");
                }

                if (c4c0f137350ca86817182f11b81a25871.Visible)
                {
                    msgBoxText = Convert.ToString("Please close AC Seat History");
                }

                if (c7e3800bbb784a536a3a7780a8f1e4275.Visible)
                {
                    msgBoxText = Convert.ToString("Please close AC Customer History");
                }

                // Panel c449262ea41d9bd30afa5596f8e82f807 is simply hidden on save and never
                // blocks the save.
                if (c449262ea41d9bd30afa5596f8e82f807.Visible)
                {
                    c449262ea41d9bd30afa5596f8e82f807.Visible = Convert.ToInt32(0) != 0;
                }
            }

            // A search checks only three of the panels that a save checks.
            if (validateFrom == Convert.ToString("Search"))
            {
                if (c7fed95d2ec2ea9bac624cb4f042da531.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Seat Layout");
                }

                if (cfd797c1b4d984f77f63a267cae937d44.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Main");
                }

                if (c10078810fadab06cffe8afad1fa67868.Visible)
                {
                    msgBoxText = Convert.ToString("Please close Customer SMS History");
                }
            }

            // msgBoxText is a form field, reset to "" at the start, so a non-empty value here can
            // only come from this call.
            if (msgBoxText != "")
            {
                ZalviRen.Show(msgBoxText, Convert.ToString("Bus Desk"), (ZalviRen.MessageIcon)Convert.ToInt32(0x2));
                // On failure the method also sets suppressAutoTab and
                // c9d9d24613b1efb5e187dd041ba00e8ca to true and moves focus to cmbFromCity.
                suppressAutoTab = Convert.ToInt32(1) != 0;
                scrollTo = Convert.ToInt32(0) != 0;
                c9d9d24613b1efb5e187dd041ba00e8ca = Convert.ToInt32(1) != 0;
                bool setFous = cmbFromCity.Focus();
            }
            return scrollTo;
        }
        /// <summary>
        /// Copies text, fonts and colours from the labels numbered by TotalWidth onto the labels
        /// inside pnlCancelWindow, then shows that panel on top at the first label's position.
        /// </summary>
        private void DisplayColorCodes(int TotalWidth)
        {
            try
            {
                // With no colour codes loaded, nothing is shown and the popup keeps its previous
                // state.
                if (dtColorCodes.Rows.Count == Convert.ToInt32(0))
                {
                    return;
                }

                // The string indexer of a control collection returns null for a missing key, so a
                // missing panel or label leads to a NullReferenceException further down, which the
                // catch logs.
                Control ctrlColorCodes = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("pnlCancelWindow")];
                // The source labels are found by name plus TotalWidth. For example, a TotalWidth
                // of 3 looks up "lblFromColor3", "lblToColor3" and so on.
                Control ctrlFromColor = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblFromColor") + TotalWidth];
                Control ctrlToColor = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblToColor") + TotalWidth];
                Control ctrlMinutesColor = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblMinutesColor") + TotalWidth];
                Control ctrlMinuteText = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblMinuteText") + TotalWidth];
                Control ctrlActionColor = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblActionColor") + TotalWidth];
                Control ctrlActionText = ca5355b80f11848774576952f141295d5.Controls[Convert.ToString("lblActionText") + TotalWidth];

                Control ctrlFromLabel = ctrlColorCodes.Controls[Convert.ToString("lblFromLabel")];
                Control ctrlFrom = ctrlColorCodes.Controls[Convert.ToString("lblFrom")];
                Control ctrlTo = ctrlColorCodes.Controls[Convert.ToString("lblTo")];
                Control ctrlActions = ctrlColorCodes.Controls[Convert.ToString("lblActions")];
                Control ctrlMinuteLabel = ctrlColorCodes.Controls[Convert.ToString("lblMinuteLabel")];
                Control ctrlMinutes = ctrlColorCodes.Controls[Convert.ToString("lblMinutes")];

                ctrlFromLabel.Text = Convert.ToString("");
                ctrlFrom.Text = Convert.ToString("");
                ctrlTo.Text = Convert.ToString("");
                ctrlActions.Text = Convert.ToString("");
                ctrlMinuteLabel.Text = Convert.ToString("");
                ctrlMinutes.Text = Convert.ToString("");

                Control ctrlMainPanel = ctrlColorCodes.Controls[Convert.ToString("pnlMain")];

                Color fromforeColor = Color.Black;
                Color minutesforeColor = Color.Black;
                Color ctoforeColor = Color.Yellow;
                Color ctvforeColor = Color.Yellow;
                // Themes 0, 1 and 2 all give white for the from colour; any other ThemeID keeps
                // black.
                if (SyteVel.ThemeID == Convert.ToInt32(0))
                {
                    fromforeColor = Color.White;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x1))
                {
                    fromforeColor = Color.White;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x2))
                {
                    fromforeColor = Color.White;
                }


                // For the minutes colour, theme 0 gives white, themes 1 and 2 give black, and
                // other theme IDs stay black.
                if (SyteVel.ThemeID == Convert.ToInt32(0))
                {
                    minutesforeColor = Color.White;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x1))
                {
                    minutesforeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x2))
                {
                    minutesforeColor = Color.Black;
                }

                if (SyteVel.ThemeID == Convert.ToInt32(0))
                {
                    ctoforeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x1))
                {
                    ctoforeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x2))
                {
                    ctoforeColor = Color.Yellow;
                }


                if (SyteVel.ThemeID == Convert.ToInt32(0))
                {
                    ctvforeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x1))
                {
                    ctvforeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == Convert.ToInt32(0x2))
                {
                    ctvforeColor = Color.Yellow;
                }
                // The mapping is shifted: lblFrom takes lblToColor's text, lblTo takes
                // lblMinutesColor's, lblActions takes lblMinuteText's, lblMinuteLabel takes
                // lblActionColor's, and lblMinutes takes lblActionText's.
                ctrlFromLabel.Text = ctrlFromColor.Text;
                ctrlFromLabel.ForeColor = fromforeColor;
                ctrlFromLabel.BringToFront();
                ctrlFromLabel.Font = ctrlFromColor.Font;

                ctrlFrom.Text = ctrlToColor.Text;
                ctrlFrom.ForeColor = ctoforeColor;
                
                ctrlTo.Text = ctrlMinutesColor.Text;
                ctrlTo.Font = ctrlMinutesColor.Font;
                ctrlTo.ForeColor = ctoforeColor;
                
                ctrlActions.Text = ctrlMinuteText.Text;
                ctrlActions.ForeColor = fromforeColor;
                ctrlActions.BackColor = ctrlMinuteText.BackColor;
                ctrlActions.BringToFront();
                ctrlActions.Font = ctrlMinuteText.Font;

                ctrlMinuteLabel.Text = ctrlActionColor.Text;
                ctrlMinuteLabel.ForeColor = minutesforeColor;
                // The Tag of lblActionColor is copied as well, so later handlers that read
                // lblMinuteLabel.Tag see the source label's value.
                ctrlMinuteLabel.Tag = ctrlActionColor.Tag;
                ctrlMinuteLabel.BringToFront();
                ctrlMinuteLabel.Font = ctrlActionColor.Font;

                ctrlMinutes.Text = ctrlActionText.Text;
                ctrlMinutes.ForeColor = ctvforeColor;
                ctrlMinutes.BringToFront();
                ctrlMinutes.Font = ctrlActionText.Font;

                // Contains is an ordinal, case-sensitive test, so only the exact text "Cancelled"
                // turns the backgrounds red. This also overrides the back colour that lblActions
                // took from lblMinuteText above.
                if(ctrlActionColor.Text.Contains("Cancelled")){
                    ctrlMainPanel.BackColor = Color.Red;
                    ctrlActions.BackColor = Color.Red;
                    ctrlFromLabel.BackColor = Color.Red;
                    ctrlMinuteLabel.BackColor = Color.Red;
                    ctrlMinutes.BackColor = Color.Red;
                    ctrlFrom.BackColor = Color.Red;
                    ctrlTo.BackColor = Color.Red;
                    ctrlTo.BackColor = Color.Red;
                } else {
                    ctrlMainPanel.BackColor = AppShared.SearchBackColor;
                    ctrlActions.BackColor = AppShared.SearchBackColor;
                    ctrlFromLabel.BackColor = AppShared.SearchBackColor;
                    ctrlMinuteLabel.BackColor = AppShared.SearchBackColor;
                    ctrlMinutes.BackColor = AppShared.SearchBackColor;
                    ctrlFrom.BackColor = AppShared.SearchBackColor;
                    ctrlTo.BackColor = AppShared.SearchBackColor;
                    ctrlTo.BackColor = AppShared.SearchBackColor;
                }

                // pnlCancelWindow and the source labels are in the same container,
                // ca5355b80f11848774576952f141295d5, so the copied Location lines up in the same
                // coordinates.
                ctrlColorCodes.Location = new System.Drawing.Point(ctrlFromColor.Location.X, ctrlFromColor.Location.Y);
                ctrlColorCodes.Visible = Convert.ToInt32(1) != 0;

               
                ctrlColorCodes.BringToFront();
              
                // Records the label shown last and restarts colorCodesStopwatch from zero, so
                // elapsed time is measured from this display.
                lastClickedControl = ctrlMinuteLabel;
                colorCodesStopwatch.Reset();
                colorCodesStopwatch.Start();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(Convert.ToString("Error While Display Color Codes (DisplayColorCodes): ") + ex.ToString());
            }
        }
        /// <summary>
        /// Turns a count of minutes into text. For example, 90 gives "1 Hr 30 Mins", 1505 gives
        /// 1505/60 = 25 hours and 5 minutes, then 1 day and 1 hour, so "1 Day(s) 1 Hr 5 Mins". Zero
        /// or negative input gives an empty string because every part must be greater than 0.
        /// </summary>
        private string CovertToTime(int CMDPM)
        {
            string cmdpm_Tot = "";
            try
            {
                int minuts = Convert.ToInt32(0x3c);
                int Houts = Convert.ToInt32(0);
                int Days = Convert.ToInt32(0);

                // Integer division and remainder split the minutes; for 45 this gives 0 hours and
                // 45 minutes.
                Houts = CMDPM / Convert.ToInt32(0x3c);
                minuts = CMDPM % Convert.ToInt32(0x3c);
                // Days are split off only when there are 24 or more hours, so 23 hours stays "23
                // Hr".
                if (Houts > Convert.ToInt32(0x17))
                {
                    Days = Houts / Convert.ToInt32(0x18);
                    Houts = Houts % Convert.ToInt32(0x18);
                }

                if (Days > Convert.ToInt32(0))
                {
                    cmdpm_Tot = Days + Convert.ToString(" Day(s)");
                }

                // A space is added before the hour part only when a day part was written before
                // it.
                if (Houts > Convert.ToInt32(0) && Days > Convert.ToInt32(0))
                {
                    cmdpm_Tot = string.Concat(new object[] { cmdpm_Tot, " ", Houts, " Hr" });
                }
                else if (Houts > Convert.ToInt32(0))
                {
                    cmdpm_Tot = cmdpm_Tot + Houts + Convert.ToString(" Hr");
                }

                // Likewise, the minute part gets a leading space only when an hour part was
                // written.
                if (minuts > Convert.ToInt32(0) && Houts > Convert.ToInt32(0))
                {
                    cmdpm_Tot = string.Concat(new object[] { cmdpm_Tot, " ", minuts, " Mins" });
                }
                else if (minuts > Convert.ToInt32(0))
                {
                    cmdpm_Tot = cmdpm_Tot + minuts + Convert.ToString(" Mins");
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(Convert.ToString("Error in Converting Time in Color Code (CovertToTime): ") + ex.ToString());
            }
            return cmdpm_Tot;
        }
        /// <summary>
        /// Opens ITSPhoneTime modally with the given arguments and returns its result. It returns
        /// DialogResult.None when no auto-delete setting applies or when showing the dialog throws.
        /// </summary>
        private DialogResult ShowTimeSelector(string FormAlways, string BookingOrRouteOrCounter)
        {
            DialogResult dlgTime = DialogResult.None;
            try
            {
                // With HasPhoneAutoCancel set, any non-zero RM, BM or CM "PH" hour or minute value
                // opens the dialog. Without it, only the RM and CM phone-book hour and minute
                // values count, so BM values are ignored in that mode.
                if (SyteVel.HasPhoneAutoCancel && SyteVel.RM_AutoDeletePHHour != 0 || SyteVel.HasPhoneAutoCancel && SyteVel.RM_AutoDeletePHMins != 0 ||
                    SyteVel.HasPhoneAutoCancel && SyteVel.BM_AutoDeletePHHour != 0 || SyteVel.HasPhoneAutoCancel && SyteVel.BM_AutoDeletePHMins != 0 ||
                    SyteVel.HasPhoneAutoCancel && SyteVel.CM_AutoDeletePHHour != 0 ||
                        SyteVel.HasPhoneAutoCancel && SyteVel.CM_AutoDeletePHMins != 0 ||
                    !SyteVel.HasPhoneAutoCancel && SyteVel.RM_AutoDeletePhoneBookHour != 0 ||
                        !SyteVel.HasPhoneAutoCancel && SyteVel.RM_AutoDeletePhoneBookMinutes != 0 ||
                    !SyteVel.HasPhoneAutoCancel && SyteVel.CM_AutoDeletePhoneBookHour != 0 ||
                        !SyteVel.HasPhoneAutoCancel && SyteVel.CM_AutoDeletePhoneBookMinutes != 0)
                {
                    // Both branches create, show and dispose the same dialog with the same
                    // arguments.
                    if (SyteVel.HasPhoneAutoCancel)
                    {
                        Application.DoEvents();
                        ITSPhoneTime phTime = new ITSPhoneTime(FormAlways, BookingOrRouteOrCounter);
                        dlgTime = phTime.ShowDialog();
                        // A form shown with ShowDialog is not disposed when it closes, so Dispose
                        // is called explicitly after reading the result.
                        phTime.Dispose();
                        phTime = null;
                    }
                    else if (!SyteVel.HasPhoneAutoCancel)
                    {
                        Application.DoEvents();
                        ITSPhoneTime phTime = new ITSPhoneTime(FormAlways, BookingOrRouteOrCounter);
                        dlgTime = phTime.ShowDialog();
                        phTime.Dispose();
                        phTime = null;
                    }
                }
                
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(Convert.ToString("Error while Show Form (ShowTimeSelector): ") + ex.ToString());
            }
            // GC.Collect runs on every call, whether or not a dialog was shown.
            GC.Collect();
            return dlgTime;
        }
    }
}
