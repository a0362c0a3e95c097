/*
 * Handles two parts of the booking form: owner-drawing the route-time list and a small
 * current-kilometre entry for a bus. In the list, each item is drawn from the matching row of
 * dtRouteTimeCountSaved, coloured by bus type, and the page label is updated. In the kilometre
 * entry, the user looks up a bus number in a filtered suggestion list and types a reading; the
 * save button sends both to ITSDatabase.Insert_CurrentReading on a BackgroundWorker, and the
 * completion handler acts on the returned status string. The flag
 * c8bd202cb20c8d0eed0524e2a13925011 is shared by the key handlers and the bus box's Leave handler,
 * and decides whether leaving keeps or clears the typed values.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /*----------------------------------------RTC--------------------------------------------------*/
        private void cmb_RouteTimeCount_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            Color cForecolor = Color.Black;
            Color cBackcolor = Color.White;
            try
            {
                // Item i is drawn from row i, so nothing is drawn unless the saved table and the
                // combo hold the same number of entries; otherwise the items stay blank.
                if (dtRouteTimeCountSaved != null && cmb_RouteTimeCount.Items.Count != 0 && dtRouteTimeCountSaved.Rows.Count == cmb_RouteTimeCount.Items.Count)
                {
                    if (e.Index < 0) { return; }
                    cForecolor = Color.Black;
                    cBackcolor = Color.White;
                    // A selected item gets white text on lime green; any other item starts as
                    // black on white.
                    if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                    {
                        cBackcolor = Color.LimeGreen;
                        cForecolor = Color.White;
                    }
                    int i = e.Index;
                    if (i >= dtRouteTimeCountSaved.Rows.Count) { return; }
                    DataRow dr = dtRouteTimeCountSaved.Rows[i];
                    // For Bus type wise color code
                    int BusTypeID;
                    // A non-numeric BM_TypeID skips the lookup, leaving the default text colour.
                    if (int.TryParse(dr["BM_TypeID"].ToString(), out BusTypeID))
                    {
                        // Filtering a copy leaves the DefaultView of the shared colour table
                        // unchanged for other callers.
                        DataTable dtColor = ITSDatabase.dt_BusTypeColorCode.Copy();
                        dtColor.DefaultView.RowFilter = string.Format("BTM_TYPEID={0}", BusTypeID);
                        DataTable dt1 = dtColor.DefaultView.ToTable();
                        // A colour row for the bus type wins. Without one, only non-AC buses get
                        // dark grey, so an AC bus with no colour row keeps black, or white when
                        // selected.
                        if (dt1.Rows.Count > 0)
                        {
                            cForecolor =
                                ColorTranslator.FromHtml(AppShared.SafeString(dt1.Rows[0]["BTM_COLOR"].ToString()));
                        }
                        else if (!AppShared.ConvertToBoolean(dr["BM_ISAC"].ToString()))
                        {
                            cForecolor = ColorTranslator.FromHtml("#262626");
                        }
                    }
                    // For Focus row - set white
                    if (((e.State & (DrawItemState.Focus)) == DrawItemState.Focus)) { cForecolor = Color.White; }

                    using (SolidBrush backgroundBrush = new SolidBrush(cBackcolor))
                    {
                        e.Graphics.FillRectangle(backgroundBrush, e.Bounds);
                    }
                    using (SolidBrush sb1 = new SolidBrush(cForecolor))
                    {
                        e.Graphics.DrawString(dr["ROUTE_TIME"].ToString(), e.Font, sb1, e.Bounds.X, e.Bounds.Y);
                    }
                    // Each item draw rewrites the label, so it shows whichever item was drawn
                    // last; index 2 in a five-item list gives "Buses - Page: 3 of 5".
                    c2183e55357704ec809a9952367447805.Text = string.Format("Buses - Page: {0} of {1}", i + 1, cmb_RouteTimeCount.Items.Count);
                }
            }
            catch (Exception ex)
            {
                // Any drawing error is logged with the transaction mode and both city texts, then
                // focus moves to the journey date.
                String ErrMsg = string.Format("Reference:66AX73454_{0}\r\nCBO :{1}\r\nCBD :{2}\r\n{3}", transactionMode, cmbFromCity.Text, cmbToCity.Text, ex);
                AppShared.SetErrorLog(ErrMsg);
                cmbJourneyDate.Focus();
            }
        }

        private void lnk_edit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens the entry with an empty bus number, reading and bus id, so a previous pick is
            // not reused.
            ca506c058987f3be1039a02c8f36d1ca2.Visible = true;
            cd646ddd0fbfbeea473c9c984c2d9d50a.Text = "";
            c9d62383d71444dd7c87e4ab3c735fd75.Text = "";
            cd646ddd0fbfbeea473c9c984c2d9d50a.Tag = "";
        }

        private void btnsave_Click(object sender, EventArgs e)
        {
            // The reading is checked before the bus number, and each failure shows its own
            // message.
            if (c9d62383d71444dd7c87e4ab3c735fd75.Text.Trim().ToString() != "")
            {
                if (cd646ddd0fbfbeea473c9c984c2d9d50a.Text.Trim().ToString() != "")
                {
                    TelsaRio.Class.Properties.PROP_CurrentReading Rds = new TelsaRio.Class.Properties.PROP_CurrentReading();
                    // The bus id comes from the bus box's Tag, not from its text.
                    Rds.BM_BusID = AppShared.ConvertToInt32(cd646ddd0fbfbeea473c9c984c2d9d50a.Tag.ToString());
                    Rds.CK_CurrentKM = AppShared.ConvertToInt32(c9d62383d71444dd7c87e4ab3c735fd75.Text.Trim().ToString());
                    bw_SaveCurrntKm(Rds);
                    c74659cf8e2d85e15c7cdbf64fba15f9b.Enabled = true;
                }
                else
                {
                    ZalviRen.Show("Please enter your Bus NO.", "Current KM", ZalviRen.MessageIcon.Error);
                    c9d62383d71444dd7c87e4ab3c735fd75.Focus();
                }
            }
            else
            {
                ZalviRen.Show("Please enter current KM.", "Current KM", ZalviRen.MessageIcon.Error);
                c9d62383d71444dd7c87e4ab3c735fd75.Focus();
            }
        }

        /// <summary>
        /// Starts the save only when the worker is idle; a click while a save is running is dropped
        /// without any message.
        /// </summary>
        private void bw_SaveCurrntKm(object CurrentReading)
        {
            try
            {
                if (!bwSaveCurrentKm.IsBusy)
                {
                    bwSaveCurrentKm.RunWorkerAsync(CurrentReading);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("62XYC6743-21" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs on the worker thread, so it only passes the reading to the database and returns its
        /// status string as the result for the completion handler.
        /// </summary>
        private void bw_Timing_DoWork(object sender, DoWorkEventArgs e)
        {
            TelsaRio.Class.Properties.PROP_CurrentReading Rds = new TelsaRio.Class.Properties.PROP_CurrentReading();
            Rds = (TelsaRio.Class.Properties.PROP_CurrentReading)e.Argument;
            string Result = ITSDatabase.Insert_CurrentReading(Rds);
            e.Result = Result;
        }

        private void bw_Timing_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            c74659cf8e2d85e15c7cdbf64fba15f9b.Enabled = true;
            // The status string picks the branch: success hides ca506c058987f3be1039a02c8f36d1ca2
            // and returns to the from-city box. Failure or "ALREADYEXIST" shows a message and
            // clears the reading. Any other string is stored in the reading box's Tag.
            if (e.Result.ToString() == Messages.Success)
            {
                ca506c058987f3be1039a02c8f36d1ca2.Visible = false;
                cmbFromCity.Focus();
            }
            else if (e.Result.ToString() == Messages.Failure)
            {
                ZalviRen.Show(MBMsg.AddWarningMessage, "Current KM", ZalviRen.MessageIcon.Error);
                c9d62383d71444dd7c87e4ab3c735fd75.Text = "";
                c9d62383d71444dd7c87e4ab3c735fd75.Tag = "";
                // ca506c058987f3be1039a02c8f36d1ca2 is focused before the reading box, so focus
                // ends on the reading box.
                ca506c058987f3be1039a02c8f36d1ca2.Focus();
                c9d62383d71444dd7c87e4ab3c735fd75.Focus();
            }
            else if (e.Result.ToString() == "ALREADYEXIST")
            {
                ZalviRen.Show("Cannot add! Currrent KM is already exists.", "Current KM", ZalviRen.MessageIcon.Error);
                c9d62383d71444dd7c87e4ab3c735fd75.Text = "";
                c9d62383d71444dd7c87e4ab3c735fd75.Tag = "";
                ca506c058987f3be1039a02c8f36d1ca2.Focus();
                c9d62383d71444dd7c87e4ab3c735fd75.Focus();
            }
            else
            {
                c9d62383d71444dd7c87e4ab3c735fd75.Tag = e.Result.ToString();
            }
        }

        private void txtKm_KeyDown(object sender, KeyEventArgs e)
        {
            // The flag is cleared on every key and set again only by Enter or a Down-key pick;
            // txtBusnumber_Leave reads it to decide whether to clear the entry.
            c8bd202cb20c8d0eed0524e2a13925011 = false;
            if (e.KeyCode.Equals(Keys.Enter))
            {
                c8bd202cb20c8d0eed0524e2a13925011 = true;
                if (cfb391746ae0bcd266d04fcc12a16fba5.Visible)
                {
                    cfb391746ae0bcd266d04fcc12a16fba5.Focus();
                }
            }
            if (e.KeyCode.Equals(Keys.Down))
            {
                // Down takes the current suggestion, upper-cased, as the bus number, hides the
                // list and runs the bus validation before moving on to the reading.
                if (cfb391746ae0bcd266d04fcc12a16fba5.Items.Count > 0)
                {
                    cd646ddd0fbfbeea473c9c984c2d9d50a.Text = cfb391746ae0bcd266d04fcc12a16fba5.Text.ToUpper();
                    cfb391746ae0bcd266d04fcc12a16fba5.Visible = false;
                    c8bd202cb20c8d0eed0524e2a13925011 = true;
                    txtBusNumber_Validated(sender, e);
                    c9d62383d71444dd7c87e4ab3c735fd75.Focus();
                }
            }
        }

        private void txtKM_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Character filtering is left to AppShared.Numeric_KeyPress.
            AppShared.Numeric_KeyPress(sender, e);
        }

        private void txtKm_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                // Enter moves on to c74659cf8e2d85e15c7cdbf64fba15f9b only when a reading has been
                // typed; otherwise it shows a message and keeps focus.
                if (c9d62383d71444dd7c87e4ab3c735fd75.Text.ToString().Trim() != "")
                {
                    e.Handled = true;
                    c74659cf8e2d85e15c7cdbf64fba15f9b.Focus();
                }
                else
                {
                    ZalviRen.Show("Please enter Current KM", "Current KM", ZalviRen.MessageIcon.Error);
                    c9d62383d71444dd7c87e4ab3c735fd75.Focus();
                }
            }

            if (e.KeyCode.Equals(Keys.Up))
            {
                cd646ddd0fbfbeea473c9c984c2d9d50a.Focus();
            }
        }

        private void txtBusnumber_TextChanged(object sender, EventArgs e)
        {
            // Filtering a copy leaves the DefaultView of the shared bus table untouched.
            DataTable dv = AppShared.dttxtBusNumber.Copy();
            AutoCompleteStringCollection col = new AutoCompleteStringCollection();
            StringBuilder busNumberFilter = new StringBuilder();
            foreach (char ch in cd646ddd0fbfbeea473c9c984c2d9d50a.Text.ToString())
            {
                // LIKE wildcards and brackets are wrapped in brackets, and quotes are doubled, so
                // typed text matches literally. For example, AB'1% becomes the filter BM_BUSNUMBER
                // LIKE '%AB''1[%]%'.
                if (ch == '[' || ch == ']' || ch == '*' || ch == '%') busNumberFilter.Append('[').Append(ch).Append(']');
                else if (ch == '\'') busNumberFilter.Append("''");
                else busNumberFilter.Append(ch);
            }
            dv.DefaultView.RowFilter = "BM_BUSNUMBER LIKE '%" + busNumberFilter.ToString() + "%'";
            dv = dv.DefaultView.ToTable();
            if (dv.Rows.Count > 0)
            {
                // The list appears only when there are matches and the trimmed text is not empty.
                // It is as wide as the bus box, 60 high and 15 below the box's top.
                if (cd646ddd0fbfbeea473c9c984c2d9d50a.Text.Trim().Length.ToString() != "0")
                {
                    cfb391746ae0bcd266d04fcc12a16fba5.Visible = true;
                    cfb391746ae0bcd266d04fcc12a16fba5.Width = cd646ddd0fbfbeea473c9c984c2d9d50a.Width;
                    cfb391746ae0bcd266d04fcc12a16fba5.Location = new Point(cd646ddd0fbfbeea473c9c984c2d9d50a.Location.X, cd646ddd0fbfbeea473c9c984c2d9d50a.Location.Y + 15);
                    cfb391746ae0bcd266d04fcc12a16fba5.Height = 60;
                }
                else
                {
                    cfb391746ae0bcd266d04fcc12a16fba5.Visible = false;
                }
            }
            else
            {
                cfb391746ae0bcd266d04fcc12a16fba5.Visible = false;
            }

            // The filtered rows are rebound on every change, so the list holds only the current
            // matches, shown by number and valued by bus id.
            cfb391746ae0bcd266d04fcc12a16fba5.DataSource = dv;
            cfb391746ae0bcd266d04fcc12a16fba5.DisplayMember = "BM_BUSNUMBER";
            cfb391746ae0bcd266d04fcc12a16fba5.ValueMember = "BM_BUSID";
        }

        /// <summary>
        /// Leaving the bus box without a pick clears bus, reading and the chosen bus id, so a
        /// half-entered reading is not kept.
        /// </summary>
        private void txtBusnumber_Leave(object sender, EventArgs e)
        {
            // Only a leave with the flag set, meaning after Enter or a Down-key pick, keeps the
            // typed bus and reading.
            if (!c8bd202cb20c8d0eed0524e2a13925011)
            {
                cd646ddd0fbfbeea473c9c984c2d9d50a.Text = "";
                c9d62383d71444dd7c87e4ab3c735fd75.Text = "";
                cd646ddd0fbfbeea473c9c984c2d9d50a.Tag = "";
            }
            // The flag is reset after every leave, so the next leave clears the entry again unless
            // a new pick sets it.
            c8bd202cb20c8d0eed0524e2a13925011 = false;
            // When ca506c058987f3be1039a02c8f36d1ca2 is hidden, focus returns to the from-city box
            // and the booking controls are refreshed with the user's fare-change right.
            if (!ca506c058987f3be1039a02c8f36d1ca2.Visible)
            {
                cmbFromCity.Focus();
                gpb_TxnCharges(true, false);
                DataControl(AppShared.UserRightsGA.AllowFareChange);
                Fill_Entries(true);
            }
        }
    }
}
