/*
 * Handles route-time selection, the reload of the booking chart for a chosen route, temp booking
 * lookup, and the hover and press feedback of toolbar picture buttons on the booking form. The
 * slider dialogs return their choice through AppShared.Cur_RT_RouteTimeID and
 * AppShared.IsTransferRouteSlider, and btnRouteSlider_Click compares the returned id with the
 * combo's current one to decide whether to reload. A reload either runs LoadDataRouteTime or
 * selects the new id in the combo and replays an Enter key through its KeyDown handler.
 * LoadDataRouteTime narrows the route tables in steps (sort number, then city pair, then
 * route-time id) and uses the resulting row to fill city, route and seat data before loading the
 * schedule and chart. The mouse handlers follow one pattern: on enter, a hand cursor and a
 * tooltip; on leave, the default cursor; while pressed, a sunken border.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Drawing;
using Newtonsoft.Json;
namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form


    {
        private void btnRouteSlider_Click(object sender, System.EventArgs e)
        {
            try
            {
                DataTable dtRouteTimeCount = new DataTable();
                // Copying the shared static table keeps any filtering or edits in the dialog away
                // from the form's own route-time data.
                dtRouteTimeCount = ITSBooking.dtRouteTimeCount.Copy();
                // Seeding the shared id with the current selection lets the dialogs start from it,
                // and lets the checks below detect whether the user picked a different route time.
                AppShared.Cur_RT_RouteTimeID = this.cmb_RouteTimeCount.RT_RouteTimeID;
                ITSChartSlider _ChartSliderForm = new ITSChartSlider(dtRouteTimeCount, this.BackColor, Color.White);
                DialogResult RetRouteTimeResult = _ChartSliderForm.ShowDialog();
                // The flag is read as it stands after the chart slider closes. It picks the
                // second, route-level slider path over a direct combo update.
                if (AppShared.IsTransferRouteSlider)
                {
                    // Before the route slider opens, the flag is reset from the transfer-route
                    // checkbox, so that dialog sees the user's current transfer choice.
                    AppShared.IsTransferRouteSlider = (this.CheckTransferRoute.Checked == true);
                    dtRouteTimeCount = this.GetSelectedRouteSlider();
                    ITSRouteSlider _RouteSlider = new ITSRouteSlider(dtRouteTimeCount, this.BackColor, Color.White);
                    DialogResult RetRouteResult = _RouteSlider.ShowDialog();

                    // On a changed id, the id's text is handed to LoadDataRouteTime, which parses
                    // it and matches it against the RT_RouteTimeSort column.
                    if (!(AppShared.Cur_RT_RouteTimeID == this.cmb_RouteTimeCount.RT_RouteTimeID))
                    {
                        this.LoadDataRouteTime(AppShared.Cur_RT_RouteTimeID.ToString());
                        return;
                    }
                }
                else
                {
                    if (!(AppShared.Cur_RT_RouteTimeID == this.cmb_RouteTimeCount.RT_RouteTimeID))
                    {
                        this.cmb_RouteTimeCount.SelectedValue = AppShared.Cur_RT_RouteTimeID;
                        // Selecting the value alone does not load anything. Replaying an Enter key
                        // through the combo's KeyDown handler reuses the combo's normal load path.
                        this.cmb_RouteTimeCount_KeyDown(this.cmb_RouteTimeCount, new System.Windows.Forms.KeyEventArgs(System.Windows.Forms.Keys.Enter));
                    }
                }
            }
            catch (Exception Ex)
            {
                // Exceptions are only logged, so a failure leaves the form as it was with no
                // message to the user.
                AppShared.SetErrorLog(Ex.ToString());
            }
        }

        /// <summary>
        /// Loads the chart for the route whose sort number is given as text. A blank text sends
        /// focus to the from-city box. A sort number that matches no row shows a warning. If dsURL
        /// holds two tables or fewer, nothing is loaded and no message appears.
        /// </summary>
        private void LoadDataRouteTime(string strRouteTimeText)
        {
            // The journey date is copied to the combo first, so lookups made through the combo use
            // the picked date.
            this.cmb_RouteTimeCount.DTJourneyDate = this.DtpDateTime.Value;
            this.CounterIDValue = 0;
            bool _NextStatus = false;
            if (!(strRouteTimeText.Trim() == ""))
            {
                int SortID = 0;
                // If parsing fails, SortID stays 0 and the filter below then looks for rows whose
                // sort value is 0.
                bool resRTTCTextBox = int.TryParse(strRouteTimeText.Trim(), out SortID);
                if (this.dsURL.Tables.Count > 2)
                {
                    DataTable dtRTSort = this.dsURL.Tables["BUSROUTETIMECOUNT"].Copy();
                    if (dtRTSort.Rows.Count > 0)
                    {
                        // The filter is set only on a non-empty table. For text "12" the filter is
                        // "RT_RouteTimeSort=12".
                        dtRTSort.DefaultView.RowFilter = "RT_RouteTimeSort=" + SortID;
                    }
                    // ToTable materialises only the rows that pass the filter. An empty source
                    // gives an empty table and leads to the warning path.
                    dtRTSort = dtRTSort.DefaultView.ToTable();
                    if (dtRTSort.Rows.Count > 0)
                    {
                        _NextStatus = true;
                        this.cmbToCity.Focus();
                        this.CounterIDValue = (0);
                        int _intFromID = 0;
                        int _intToID = 0;
                        // LastFromId and LastToId take the route's own city ids from the first
                        // match. The JM_ ids are kept locally to find the matching journey rows.
                        LastFromId = AppShared.ConvertToInt32(dtRTSort.Rows[0]["FromCityID"]);
                        LastToId = AppShared.ConvertToInt32(dtRTSort.Rows[0]["ToCityID"]);
                        _intFromID = AppShared.ConvertToInt32(dtRTSort.Rows[0]["JM_FromCityId"]);
                        _intToID = AppShared.ConvertToInt32(dtRTSort.Rows[0]["JM_ToCityId"]);
                        // DoEvents lets pending paint and input messages run before the XML data
                        // is generated, so the form stays responsive during the load.
                        System.Windows.Forms.Application.DoEvents();
                        this.GenerateDataFromXML();

                        System.Windows.Forms.Application.DoEvents();
                        int _intRouteTimeID;
                        // Filters the form's route-time table by the journey's city pair. For from
                        // 3 and to 7 the filter is "JRT.FromCityID=3 AND JRT.ToCityID=7". The
                        // column names contain the dot literally.
                        DataTable dtRouteTimeCntFiltered = dtRouteTimeCount.Copy();
                        if (dtRouteTimeCntFiltered.Rows.Count > 0)
                        {
                            dtRouteTimeCntFiltered.DefaultView.RowFilter = "JRT.FromCityID=" + _intFromID + " AND JRT.ToCityID=" + _intToID + "";
                        }
                        dtRouteTimeCntFiltered = dtRouteTimeCntFiltered.DefaultView.ToTable();
                        if (dtRouteTimeCntFiltered.Rows.Count > 0)
                        {
                            // With no matching pair, the combo keeps its previous selection and
                            // the later steps use that instead.
                            this.cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(dtRouteTimeCntFiltered.Rows[0]["RT_RouteTimeID"]);
                            strRouteTimeText = AppShared.SafeString(dtRouteTimeCntFiltered.Rows[0]["JRT_RouteTimeSort"]);
                        }
                        _intRouteTimeID = 0;
                        // The id is read back from the combo, so the rest of the load follows
                        // whatever the combo actually holds after the assignment above.
                        _intRouteTimeID = AppShared.ConvertToInt32(this.cmb_RouteTimeCount.SelectedValue);
                        dtRouteTimeCntFiltered = dtRouteTimeCount.Copy();
                        if (dtRouteTimeCntFiltered.Rows.Count > 0)
                        {
                            dtRouteTimeCntFiltered.DefaultView.RowFilter = "RT_RouteTimeID=" + _intRouteTimeID;
                        }
                        dtRouteTimeCntFiltered = dtRouteTimeCntFiltered.DefaultView.ToTable();
                        // City, route and seat-block colours all load from the same route-time
                        // row, in that order. If no row matches the id, all three are skipped, but
                        // the schedule and chart below still run.
                        if (dtRouteTimeCntFiltered.Rows.Count > 0)
                        {
                            System.Windows.Forms.Application.DoEvents();
                            this.LoadCityDetails(dtRouteTimeCntFiltered.Rows[0]);
                            this.LoadRouteDetails(dtRouteTimeCntFiltered.Rows[0]);
                            this.LoadSeatBlockColors(dtRouteTimeCntFiltered.Rows[0]);
                        }
                        this.RunWorkerBUSSCHEDULE(this.cmb_RouteTimeCount);
                        this.ApplyColorCodeWithArrangement();
                        // Both checkboxes follow app config values, where only 1 means checked.
                        this.chk_TakeLine.Checked = Convert.ToBoolean(AppShared.GetAppConfigValueToInt("TakeLine") == 1);
                        this.chkOnePage.Checked = Convert.ToBoolean(AppShared.GetAppConfigValueToInt("IsOnePageCounterMenu") == 1);
                        _NextStatus = this.cmb_RouteTimeCount.Focus();
                        // The chart loads after focus returns to the combo. The return then skips
                        // the not-found warning below.
                        this.btnChart_Click();
                        this.Hide_Dialog();
                        return;
                    }
                    // Reached when no row has the parsed sort number. The text is selected so the
                    // user can type a new number over it.
                    ZalviRen.Show("Route details not found!", "TelsaRio", ZalviRen.MessageIcon.Warning);
                    this.txtnumtemp.SelectionStart = 0;
                    this.txtnumtemp.SelectionLength = this.txtnumtemp.Text.Length;
                    this.txtnumtemp.Focus();
                }
            }
            else
            {
                // Blank input sends focus back to the from-city box and clears _OKCounter.
                _NextStatus = this.cmbFromCity.Focus();
                this._OKCounter = false;
            }
        }

        private void btnRefreshChart_Click(object sender, System.EventArgs e)
        {
            this.RefreshBookingChart();
        }

        /// <summary>
        /// Opens details for the temp booking number typed by the user and refreshes the chart
        /// afterwards. Non-numeric input only warns and reselects the text.
        /// </summary>
        private void btnTempBooking_Click(object sender, System.EventArgs e)
        {
            try
            {
                int TempBookingNo = 0;
                bool _IsNum = int.TryParse(AppShared.SafeString(this.txtTempBookingNo.Text), out TempBookingNo);
                if (_IsNum)
                {
                    if (TempBookingNo > 0)
                    {
                        // Each details dialog can pass on a further booking number through its
                        // Tag. A Tag of 57 opens booking 57 next, and a value of 0 or below ends
                        // the loop.
                        while (true)
                        {
                            ITSPNRDetails _PNRDetails = new ITSPNRDetails(TempBookingNo);
                            DialogResult RetPNRResult = _PNRDetails.ShowDialog();
                            if (AppShared.ConvertToInt32(_PNRDetails.Tag) <= 0)
                            {
                                break;
                            }
                            TempBookingNo = AppShared.ConvertToInt32(_PNRDetails.Tag);
                        }
                    }
                    else
                    {
                        ZalviRen.Show("Please Input Valid Temp Booking Number.", "TelsaRio", ZalviRen.MessageIcon.Warning);
                    }
                    // The chart refreshes after both the dialog loop and the warning for a zero or
                    // negative number, but not after non-numeric input.
                    this.RefreshBookingChart();
                }
                else
                {
                    ZalviRen.Show("Please Input Valid Temp Booking Number.", "TelsaRio", ZalviRen.MessageIcon.Warning);
                    bool _NextStatus = this.txtTempBookingNo.Focus();
                    this.txtTempBookingNo.SelectionStart = 0;
                    this.txtTempBookingNo.SelectionLength = this.txtTempBookingNo.Text.Length;
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking,btnTempBooking_Click : " + ex.ToString());
            }
        }

        /// <summary>
        /// Hover feedback for the payment summary button: a hand cursor and a titled tooltip. The
        /// matching leave handler restores the default cursor.
        /// </summary>
        private void btnPaymentSummary_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnPaymentSummary, "Payment Summary");
        }

        private void btnPaymentSummary_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnPaymentSummary_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            // While the mouse button is held, the border is sunken. MouseUp sets it back to a
            // single flat line.
            this.btnPaymentSummary.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void btnPaymentSummary_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnPaymentSummary.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }


        /// <summary>
        /// Same hover, leave and press pattern as the payment summary button, with its own tooltip
        /// text.
        /// </summary>
        private void btnpnrStatment_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnpnrStatment, "PNRStatement");
        }

        private void btnpnrStatment_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnpnrStatment_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnpnrStatment.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void btnpnrStatment_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnpnrStatment.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Only the cursor changes for this button. No tooltip is set, and the press handlers below
        /// leave its border unchanged.
        /// </summary>
        private void btnShortcut_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void btnShortcut_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnShortcut_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        private void btnShortcut_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
        }

        /// <summary>
        /// Cash transfer button, following the same cursor, tooltip and border pattern.
        /// </summary>
        private void btnCashTransfer_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnCashTransfer, "CashTransfer");
        }

        private void btnCashTransfer_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnCashTransfer_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnCashTransfer.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

        }

        private void btnCashTransfer_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnCashTransfer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Meta count button, following the same cursor, tooltip and border pattern.
        /// </summary>
        private void btnMetaCount_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnMetaCount, "Meta Count");
        }

        private void btnMetaCount_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnMetaCount_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnMetaCount.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

        }

        private void btnMetaCount_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnMetaCount.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Voucher button, following the same cursor, tooltip and border pattern.
        /// </summary>
        private void btnVoucher_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnVoucher, "Voucher");
        }

        private void btnVoucher_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnVoucher_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnVoucher.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;

        }

        private void btnVoucher_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnVoucher.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Payment collection button, following the same cursor, tooltip and border pattern.
        /// </summary>
        private void btnPaymentCollection_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnPaymentCollection, "Payment Collection");
        }

        private void btnPaymentCollection_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnPaymentCollection_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnPaymentCollection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void btnPaymentCollection_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnPaymentCollection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Fare collection button, following the same cursor, tooltip and border pattern.
        /// </summary>
        private void btnFareCollection_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            this.btn_ToolTip.SetToolTip(this.btnFareCollection, "Fare Collection");
        }

        private void btnFareCollection_MouseLeave(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btnFareCollection_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnFareCollection.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
        }

        private void btnFareCollection_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.btnFareCollection.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Sets the refresh button's tooltip. This button has no press handlers shown here, so its
        /// border does not change.
        /// </summary>
        private void btnRefreshDG_MouseEnter(object sender, System.EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Quick Tip";
            System.Windows.Forms.ToolTip _with7 = this.btn_ToolTip;
            System.Windows.Forms.PictureBox _with8 = this.btnRefreshDG;


            string _with9;
            // Either value of IsTakeLine gives the same text, so the tooltip reads the same in
            // both modes.
            if (Convert.ToBoolean(this.IsTakeLine))
            {
                _with9 = "Refresh Journeys";
            }
            else
            {
                _with9 = "Refresh Journeys";
            }
            // A newline is appended to the tooltip text before it is set on the picture box.
            _with7.SetToolTip(_with8, _with9 + "\n");
        }
    }
}
