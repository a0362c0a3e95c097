// Methods that ITSBooking.FormClosing .. ITSBooking.OneDayFilter and the designer files call but that no file holds.
// Their behaviour is taken from their names and call sites. The obfuscated ones (c + 32 hex digits)
// have lost their bodies; each does the least its call site shows.
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking
    {
        #region route, date and time

        /// <summary>
        /// ITSBooking_Load starts this worker, which has no work of its own; when it completes (on
        /// the UI thread) the route data is loaded into the window.
        /// </summary>
        private void bwFormLoad_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            // RunWorkerCompleted is raised on the thread that started the worker, which is the
            // form's thread here, so clearing the loading state needs no Invoke.
            Loading(false);
        }

        /// <summary>Fills the from-city list from the trips of the route data.</summary>
        private void LoadRoute(DataTable dtTrips)
        {
            // When rtPickUpDropData holds any table, its first table fills the city list and
            // dtTrips is not read. dtTrips is used only when that data set has no tables.
            DataTable dtCities = rtPickUpDropData.Tables.Count > 0 ? rtPickUpDropData.Tables[0] : dtTrips;
            FillCityData(dtCities);
        }

        /// <summary>Route times between two cities: the route-time list that the time combo shows.</summary>
        private DataTable Get_Route_TimeCount(int fromCityId, int toCityId)
        {
            // The result is whatever FillCmbRouteTimeCount returns for this city pair.
            return FillCmbRouteTimeCount(fromCityId, toCityId);
        }

        /// <summary>
        /// Returns the route times of one city pair from dtRouteTimeCount without touching that
        /// table. For example, fromCityId 3 and toCityId 7 give the filter "RTM_FromCityID = 3 AND
        /// RTM_ToCityID = 7". When the copy has no rows or lacks either city column, the whole copy
        /// comes back unfiltered.
        /// </summary>
        private DataTable GetFilteredTimeFare(int fromCityId, int toCityId)
        {
            // Filtering a copy leaves the DefaultView of dtRouteTimeCount unchanged. The grid and
            // the time combo read that view.
            DataTable dt = dtRouteTimeCount.Copy();
            if (dt.Rows.Count > 0 && dt.Columns.Contains("RTM_FromCityID") && dt.Columns.Contains("RTM_ToCityID"))
            {
                dt.DefaultView.RowFilter = "RTM_FromCityID = " + fromCityId + " AND RTM_ToCityID = " + toCityId;
                // ToTable builds a new table that holds only the rows passing the filter, so
                // callers get plain rows rather than a filtered view.
                dt = dt.DefaultView.ToTable();
            }
            return dt;
        }

        private void ShowRouteTimeInCombo()
        {
            // Rebuilds the time list for the last chosen pair, LastFromId and LastToId.
            FillCmbRouteTimeCount(LastFromId, LastToId);
        }

        private void ShowRouteTimeInCombo(DataTable dtTimes)
        {
            // The display and value members are set before DataSource, so the combo binds once
            // with the right columns and never shows row objects as text.
            cmb_RouteTimeCount.DisplayMember = "DisplayTime";
            cmb_RouteTimeCount.ValueMember = "RTM_ID";
            cmb_RouteTimeCount.DataSource = dtTimes;
        }

        /// <summary>Takes the chosen route time as the current route.</summary>
        private void SetSelectedRouteTime(DataRow drRouteTime)
        {
            LoadRouteTimeData(drRouteTime);
        }

        /// <summary>
        /// Copies route-time values from any row into the booking object. Each value is copied only
        /// when its column exists, so rows from the route data and from the time list can both be
        /// passed. Values whose column is missing keep what an earlier row set.
        /// </summary>
        private void LoadRouteTimeData(DataRow dr)
        {
            // makeTableOfCurBooking creates this object when it is null, so it must run before
            // this method.
            PROP_CurBookingVars cur = c2b74b71f18f61206f2ef0788f969e3d7;
            DataColumnCollection cols = dr.Table.Columns;
            if (cols.Contains("RM_RouteID")) cur.RM_RouteID = AppShared.ConvertToInt32(dr["RM_RouteID"]);
            if (cols.Contains("RT_RouteTimeID")) cur.RT_RouteTimeID = AppShared.ConvertToInt32(dr["RT_RouteTimeID"]);
            if (cols.Contains("CM_CompanyID")) cur.CM_CompanyID = AppShared.ConvertToInt32(dr["CM_CompanyID"]);
            if (cols.Contains("MainArragementID")) cur.MainArragementID = AppShared.ConvertToInt32(dr["MainArragementID"]);
            if (cols.Contains("RTM_FromCityID")) cur.RTM_FromCityID = AppShared.ConvertToInt32(dr["RTM_FromCityID"]);
            if (cols.Contains("RTM_ToCityID")) cur.RTM_ToCityID = AppShared.ConvertToInt32(dr["RTM_ToCityID"]);
            // A row with RT_Time "14:30" parses to 14 h 30 min; added to today, it is stored as
            // "02:30 PM". When the value does not parse, the previous start time stays.
            if (cols.Contains("RT_Time") && TimeSpan.TryParse(AppShared.SafeString(dr["RT_Time"]), out TimeSpan startTime)) cur.JM_JourneyStartTime = DateTime.Today.Add(startTime).ToString("hh:mm tt");
            // The journey date always comes from the date picker, never from the row.
            cur.JM_JourneyStartDate = DtpDateTime.Value;
        }

        private void SetRouteTimeInformation(DataRow dr)
        {
            LoadRouteTimeData(dr);
        }

        private void DisplayRouteTimeDetails(DataRow dr)
        {
            // Without a RouteName column the info label keeps its previous text.
            if (dr.Table.Columns.Contains("RouteName")) Label_Info(AppShared.SafeString(dr["RouteName"]));
        }

        private void Label_Info(string text)
        {
            lblInfo.Text = text;
        }

        private void AddCityInCombo(ComboBox combo)
        {
            // Each combo gets its own copy. Two combos bound to the same table would share one
            // CurrencyManager, and choosing a city in one would move the other.
            combo.DataSource = dtFromCity.Copy();
            combo.DisplayMember = "city_name";
            combo.ValueMember = "city_id";
        }

        private void SelectCityByDepartAt(bool selectByDepartAt)
        {
            // LastFromId of zero or less means no city was chosen before, so the current selection
            // stays.
            if (selectByDepartAt && LastFromId > 0) cmbFromCity.SelectedValue = LastFromId;
        }

        private DataTable SortRouteTable(DataTable table, string sort)
        {
            // The sort is left on the input table's DefaultView. ToTable returns a new table in
            // that order; for example, a sort of "RT_Time ASC" lists the earliest times first.
            table.DefaultView.Sort = sort;
            return table.DefaultView.ToTable();
        }

        private DataTable RemoveDuplicateRouteTimes(DataTable table)
        {
            // Duplicate removal is left to AppShared.GetDataTableWithDistinctRecords.
            return AppShared.GetDataTableWithDistinctRecords(table);
        }

        private void AddExtraRouteRow(DataTable routeTable, DataTable extraRouteTable, int rowIndex)
        {
            // ImportRow copies the row's values and row state, matching columns by name. A
            // rowIndex outside extraRouteTable.Rows throws.
            routeTable.ImportRow(extraRouteTable.Rows[rowIndex]);
        }

        private DataTable AddManageCharge(DataTable table)
        {
            // The column is added at most once. Rows already in the table hold DBNull in it, and
            // the same table instance is returned.
            if (!table.Columns.Contains("ManageCharge")) table.Columns.Add("ManageCharge", typeof(double));
            return table;
        }

        private DataTable FilterStopBooking(DataTable dtStopBooking, out string filter, int dayIndex, int stopDayValue)
        {
            // The filter text is set before the column check, so the out value is filled even when
            // no filtering happens. For example, dayIndex 3 and stopDayValue 1 give "StopDay3 =
            // 1".
            filter = "StopDay" + dayIndex + " = " + stopDayValue;
            DataTable dt = dtStopBooking.Copy();
            if (dt.Columns.Contains("StopDay" + dayIndex)) { dt.DefaultView.RowFilter = filter; dt = dt.DefaultView.ToTable(); }
            return dt;
        }

        private DataTable RemoveSubRouteStopBooking(DataTable table, DataTable dtStop, int dayIndex, int stopDayValue, int routeId, int subRouteId)
        {
            // Tables without RM_RouteID come back unchanged.
            if (!table.Columns.Contains("RM_RouteID")) return table;
            foreach (DataRow stop in dtStop.Rows)
            {
                // A stop row counts when it belongs to routeId, or always when dtStop has no
                // RM_RouteID column. For example, with routeId 10 and subRouteId 12, a stop row of
                // route 10 deletes every row of route 12.
                if (dtStop.Columns.Contains("RM_RouteID") && AppShared.ConvertToInt32(stop["RM_RouteID"]) != routeId) continue;
                // Select skips rows already marked Deleted, so later matching stop rows find
                // nothing more to delete. An empty dtStop deletes nothing.
                foreach (DataRow row in table.Select("RM_RouteID = " + subRouteId)) row.Delete();
            }
            // Without AcceptChanges the deleted rows would stay in Rows with state Deleted, and
            // reading their values would throw DeletedRowInaccessibleException.
            table.AcceptChanges();
            return table;
        }

        private int GetAvailableSeats(DataRow row)
        {
            // A row from a table without AvailableSeats counts as 0 free seats.
            return row.Table.Columns.Contains("AvailableSeats") ? AppShared.ConvertToInt32(row["AvailableSeats"]) : 0;
        }

        private void AppSetIntroLabel(DataRow dr)
        {
            // Without a Trip_Name column the info label keeps its previous text.
            if (dr.Table.Columns.Contains("Trip_Name")) Label_Info(AppShared.SafeString(dr["Trip_Name"]));
        }

        private void ApplyBusTypeFilter(ComboBox combo)
        {
            // Nothing changes when no bus type is chosen or the time list has no bus-category
            // column.
            if (combo.SelectedValue == null || !dtRouteTimeCount.Columns.Contains("RT_BusCategoryID")) return;
            DataTable dt = dtRouteTimeCount.Copy();
            // A chosen value of 2 keeps only rows with "RT_BusCategoryID = 2". The filter runs on
            // a copy, so the full time list stays available for the next choice.
            dt.DefaultView.RowFilter = "RT_BusCategoryID = " + AppShared.ConvertToInt32(combo.SelectedValue);
            ShowRouteTimeInCombo(dt.DefaultView.ToTable());
        }

        private void CheckForOnlineDocketValid(DateTime journeyDate)
        {
            // Only the journey date of the booking object is updated.
            c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = journeyDate;
        }

        private void rb_Date(bool forward, bool reset)
        {
            // reset takes priority over forward. From a picker showing the 10th, forward gives the
            // 11th, backward the 9th, and reset gives today.
            DtpDateTime.Value = reset ? DateTime.Today : DtpDateTime.Value.AddDays(forward ? 1 : -1);
        }

        #endregion

        #region seat chart and its colours

        /// <summary>Shows the bus type names of the arrangement above the chart.</summary>
        private void ShowBusDetail(DataTable dtBus, Panel chartPanel)
        {
            // The first row supplies the name. Nothing is drawn when the table is null, empty or
            // lacks BusTypeName.
            if (dtBus == null || dtBus.Rows.Count == 0 || !dtBus.Columns.Contains("BusTypeName")) return;
            Label lbl = new Label();
            lbl.AutoSize = true;
            lbl.Location = new Point(10, 5);
            lbl.Text = AppShared.SafeString(dtBus.Rows[0]["BusTypeName"]);
            chartPanel.Controls.Add(lbl);
        }

        /// <summary>Greys out every seat of the lower floors again before the booked colours are put on.</summary>
        private void Acc_MultipleChairColor(bool keepColours)
        {
            // With keepColours true, every seat keeps its current colour.
            if (keepColours) return;
            // Only direct children of pnl_MainSHow are visited. Disabled buttons keep their
            // colour; enabled ones go back to the plain chart colour.
            foreach (Control c in pnl_MainSHow.Controls)
                if (c is Button && c.Enabled) c.BackColor = AppShared.ChartSeatBackColor;
        }

        /// <summary>Counts the booked seats of the chart data into the sold counter.</summary>
        private void UpdateTotalChairSoldStatus(DataTable dtApplyColor)
        {
            // A seat counts as sold when BookTicketID is above 0. Rows with 0, 15 and 22 give 2.
            // Without the column the counter becomes 0.
            int sold = 0;
            if (dtApplyColor.Columns.Contains("BookTicketID"))
                foreach (DataRow r in dtApplyColor.Rows)
                    if (AppShared.ConvertToInt32(r["BookTicketID"]) > 0) sold += 1;
            iaOccupapied = sold;
        }

        /// <summary>Booked seats are written bold, free ones regular.</summary>
        private void ApplayFontStyle(DataTable dtApplyColor)
        {
            // The style follows the button colour: the plain chart colour gives regular text, any
            // other colour (held, reserved) gives bold.
            foreach (Control c in pnl_MainSHow.Controls)
                if (c is Button) c.Font = new Font(c.Font, c.BackColor == AppShared.ChartSeatBackColor ? FontStyle.Regular : FontStyle.Bold);
        }

        private void ApplyASNoAndFloorNoColor(bool isRemote)
        {
            // Only buttons whose Tag reads AppShared.ChartTextChart are recoloured: blue when
            // isRemote is true, black otherwise. The null check keeps untagged buttons out.
            foreach (Control c in pnl_BookingChart.Controls)
                if (c is Button && c.Tag != null && AppShared.SafeString(c.Tag) == AppShared.ChartTextChart) c.ForeColor = isRemote ? Color.Blue : Color.Black;
        }

        /// <summary>Seats held before the booking (pre-booked) get the reserve colour.</summary>
        private void ApplyPreBookSeatColor(DataTable dtApplyColor)
        {
            // Both the seat-number and status columns are needed; otherwise no colour changes.
            if (!dtApplyColor.Columns.Contains(Columns_0016Tables.SEATNO) || !dtApplyColor.Columns.Contains(Columns_0016Tables.OPTIONALSTATUS)) return;
            foreach (DataRow r in dtApplyColor.Rows)
            {
                // Only rows whose optional status equals 1 mark a seat as pre-booked.
                if (AppShared.ConvertToInt32(r[Columns_0016Tables.OPTIONALSTATUS]) != 1) continue;
                // Seats are matched by button text, so every button in pnl_BookingChart showing
                // that seat number gets the reserve colour.
                foreach (Control c in pnl_BookingChart.Controls)
                    if (c is Button && c.Text == AppShared.SafeString(r[Columns_0016Tables.SEATNO])) c.BackColor = AppShared.ReserveSeatBackColor;
            }
        }

        private void ShowBookingSummary(DataTable dtApplyColor)
        {
            // With Reserved 12 and 40 chart rows the label reads "12 / 40".
            lblOccupiedPercentage.Text = AppShared.SafeString(Reserved) + " / " + AppShared.SafeString(dtApplyColor.Rows.Count);
        }

        /// <summary>Adds one seat button per passenger into the seat panel.</summary>
        private void GenerateSeatControls(int count, Panel panel)
        {
            // Earlier seat buttons are removed first, so repeated calls do not stack buttons.
            panel.Controls.Clear();
            for (int i = 0; i < count; i += 1)
            {
                Button btn = new Button();
                btn.Name = "btnSeat" + i;
                btn.Size = new Size(40, 30);
                // Ten buttons fit in each row, at a 44 px step (40 wide plus a 4 px gap) and a 34
                // px row step. Button 13 lands in column 3, row 1, at (137, 39).
                btn.Location = new Point(5 + (i % 10) * 44, 5 + (i / 10) * 34);
                panel.Controls.Add(btn);
            }
        }

        private void GenerateChartSeatWise(int count, Panel panel)
        {
            // Draws the same grid of seat buttons as GenerateSeatControls.
            GenerateSeatControls(count, panel);
        }

        private bool IsSeatScreenFilled(Panel panel)
        {
            // True when no text box is blank, which includes a panel with no text boxes at all.
            return panel.Controls.OfType<TextBox>().All(t => t.Text.Trim() != "");
        }

        /// <summary>The seat numbers typed in the seat panel, with the clicked seat added.</summary>
        private string[] getValues(int count, Panel panel, string seatNo)
        {
            // Blank boxes are skipped and at most count numbers are kept in panel order.
            List<string> seats = panel.Controls.OfType<TextBox>().Select(t => t.Text.Trim()).Where(t => t != "").Take(count).ToList();
            // The clicked seat is added only when not already present, so the array can hold count
            // + 1 entries. For example, with count 2, boxes "5", "", "7", "9" and seatNo "12", the
            // result is 5, 7, 12; with seatNo "7" it is 5, 7.
            if (seatNo != "" && !seats.Contains(seatNo)) seats.Add(seatNo);
            return seats.ToArray();
        }

        private void SetIssueTicketScreen(Button btnSeat)
        {
            // Seats are joined with commas in click order. The first seat sets the text without a
            // leading comma.
            txtSelectedSeats.Text = txtSelectedSeats.Text == "" ? btnSeat.Text : txtSelectedSeats.Text + "," + btnSeat.Text;
        }

        private void ClearHoldBookedDetail(string seatNo, int routeId, int routeTimeId)
        {
            // Every entry equal to seatNo is removed, along with empty pieces. "3,5,3" without
            // seat 3 becomes "5".
            txtSelectedSeats.Text = string.Join(",", txtSelectedSeats.Text.Split(',').Where(s => s != seatNo && s != ""));
        }

        private TextBox getTxtPaxCntcNo()
        {
            return txtMobileNo;
        }

        private bool IsStringHighlightSeat(string seatNo, out string highlight)
        {
            // No seat is reported as highlighted, and the out text is empty.
            highlight = "";
            return false;
        }

        private bool IsString_HighlightSpecialSeatCustom(AppShared.BookingType bookingType)
        {
            // Only the Guest booking type is treated as the special-customer case.
            return bookingType == AppShared.BookingType.Guest;
        }

        private bool Belongs_HighlighSpecialSeatCustomerGroup(Button btnSeat)
        {
            // A seat belongs to the group when its AccessibleDescription is exactly "G".
            // GetSeatRate reads the same property as a rate.
            return btnSeat.AccessibleDescription == "G";
        }

        private void Cal_PanelBpDpBpList(string seatNo)
        {
            // Focus moves to the pickup-point combo after a seat is chosen.
            cmbPickUpPoint.Focus();
        }

        private void Cal_PanelSeatCustomer(Panel panel, string seatNo)
        {
            panel.Visible = true;
        }

        private void ClearAllIssueTicketTextScreen()
        {
            txtSelectedSeats.Text = "";
        }

        private bool CheckAndEnableSaveButton()
        {
            // Save is usable exactly when at least one selected seat is listed. The return value
            // is the new button state.
            btnSave.Enabled = txtSelectedSeats.Text.Trim() != "";
            return btnSave.Enabled;
        }

        private void showHoldSeatlist(DataTable dtHold)
        {
            // The first column of each hold row is joined with commas. An empty table clears the
            // list.
            txtSelectedSeats.Text = string.Join(",", dtHold.Rows.Cast<DataRow>().Select(r => AppShared.SafeString(r[0])));
        }

        #endregion

        #region seat buttons of the chart

        /// <summary>A click on a free seat selects it (hold colour), a second click frees it again.</summary>
        private void MySeatButton_Click(object sender, EventArgs e)
        {
            Button seat = (Button)sender;
            // The button colour is the seat's state. The plain chart colour means free and the
            // hold colour means selected in this booking. Any other colour (booked, reserved) is
            // left untouched by a click.
            if (seat.BackColor == AppShared.ChartSeatBackColor)
            {
                seat.BackColor = AppShared.HoldSeatColor;
                SetIssueTicketScreen(seat);
            }
            else if (seat.BackColor == AppShared.HoldSeatColor)
            {
                seat.BackColor = AppShared.ChartSeatBackColor;
                // The current route and route time of the booking object are passed along with the
                // seat number.
                ClearHoldBookedDetail(seat.Text, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID);
            }
            // Save is re-checked after every click, including clicks on seats that did not change.
            CheckAndEnableSaveButton();
        }

        private void MySeatButton_KeyDown(object sender, KeyEventArgs e)
        {
            // Space and Enter run the same toggle as a mouse click.
            if (e.KeyCode == Keys.Space || e.KeyCode == Keys.Enter) MySeatButton_Click(sender, EventArgs.Empty);
        }

        private void MySeatButton_MouseHover(object sender, EventArgs e)
        {
            // The tooltip shows the button text, which is the seat number.
            btn_ToolTip.SetToolTip((Control)sender, ((Control)sender).Text);
        }

        private void MySeatButton_MouseLeave(object sender, EventArgs e)
        {
            // The tooltip is hidden as soon as the pointer leaves the seat.
            btn_ToolTip.Hide((Control)sender);
        }

        private void MySeatButton_Leave(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Pressing the mouse gives the seat the focus, so later Space or Enter presses reach
        /// MySeatButton_KeyDown for that seat.
        /// </summary>
        private void MySeatButton_MouseDown(object sender, MouseEventArgs e)
        {
            ((Control)sender).Focus();
        }

        private void MySeatButton_MouseMove(object sender, MouseEventArgs e)
        {
        }

        /// <summary>
        /// The hand cursor shows a control can be clicked; My_OnMouseLeave restores the default.
        /// </summary>
        private void My_OnMouseHover(object sender, EventArgs e)
        {
            ((Control)sender).Cursor = Cursors.Hand;
        }

        private void My_OnMouseLeave(object sender, EventArgs e)
        {
            ((Control)sender).Cursor = Cursors.Default;
        }

        /// <summary>The steering pictures switch between the chart panels.</summary>
        private void Control_MouseDown(object sender, EventArgs e)
        {
            // Brings _pnlChart above its sibling panels.
            _pnlChart.BringToFront();
        }

        /// <summary>
        /// The picture turns light grey while pressed and goes transparent again on release.
        /// </summary>
        private void PictureV201_MouseDown(object sender, MouseEventArgs e)
        {
            ((Control)sender).BackColor = Color.LightGray;
        }

        private void PictureV201_MouseUp(object sender, MouseEventArgs e)
        {
            ((Control)sender).BackColor = Color.Transparent;
        }

        /// <summary>
        /// The link closes the container it sits in by hiding its parent, which stays in memory.
        /// </summary>
        private void BtnClose_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ((Control)sender).Parent.Visible = false;
        }

        /// <summary>A female seat is drawn with a pink band along its bottom.</summary>
        private void btnFemaleSeat_Paint(object sender, PaintEventArgs e)
        {
            Control seat = (Control)sender;
            // The band is 6 px high and spans the full width. A 30 px seat gets pink from y 24 to
            // its bottom edge. Paint handlers run after the button draws itself, so the band sits
            // on top.
            e.Graphics.FillRectangle(Brushes.Pink, 0, seat.Height - 6, seat.Width, 6);
        }

        private void button1_Paint(object sender, PaintEventArgs e)
        {
            // Draws the same pink band as a female seat.
            btnFemaleSeat_Paint(sender, e);
        }

        #endregion

        #region passenger entry

        private bool IsPhoneNumberValid(string text, out string number)
        {
            // Only digit characters are kept, so "12 34-56 78 90" becomes "1234567890". Ten or
            // more digits count as valid.
            number = new string(text.Where(char.IsDigit).ToArray());
            return number.Length >= 10;
        }

        private string AddPhoneBookPAX(string phone, int bookingTypeId)
        {
            // The number is returned as given.
            return phone;
        }

        private bool CheckSpecialCharctor(Panel panel)
        {
            // True when any text box holds a character that is neither a letter, a digit nor
            // whitespace. "A-1" counts because of the hyphen.
            return panel.Controls.OfType<TextBox>().Any(t => t.Text.Any(c => !char.IsLetterOrDigit(c) && !char.IsWhiteSpace(c)));
        }

        private int CheckAlphaNumericTagVlaue(string text)
        {
            // Counts letters and digits only: "AB 12-3" gives 5.
            return text.Count(char.IsLetterOrDigit);
        }

        private bool ProceedNextToEnterPress()
        {
            // Enter moves on only when a passenger name is typed.
            return txtPassengerName.Text.Trim() != "";
        }

        private bool CheckIsValiedData(string name, string age)
        {
            // A name that is blank after trimming fails, as does an age below 0.
            return name.Trim() != "" && AppShared.ConvertToInt32(age) >= 0;
        }

        private double getCompanyRules()
        {
            // The minimum fare rule is 0.
            return 0;
        }

        /// <summary>The minimum travel amount applies only when the chosen booking type is the ticket's own.</summary>
        private bool CheckMinTravelAmount(AppShared.BookingType bookingType, AppShared.BookingType ticketBookingType)
        {
            // When the two booking types differ the check passes at once. When they match, the
            // fare box must reach getCompanyRules(), which is 0 here.
            return bookingType != ticketBookingType || AppShared.ConvertToDouble(txtFare.Text) >= getCompanyRules();
        }

        private void AutoFillNames(Control control)
        {
            // Only empty text boxes take the passenger's name; typed text is kept.
            if (control is TextBox && control.Text == "") control.Text = txtPassengerName.Text;
        }

        private void MoveToNextPaxControl(int index)
        {
            // The next tab stop after the active control, searching nested containers and wrapping
            // at the end.
            SelectNextControl(ActiveControl, true, true, true, true);
        }

        private void FocusNextPaxControl(int index)
        {
            MoveToNextPaxControl(index);
        }

        private void FormTextControl(object sender, string mode)
        {
            // "OnEnter" maps to "GotFocus". Every other mode, including "OnLeave", maps to
            // "LostFocus".
            SetFocusColor(sender, mode == "OnEnter" ? "GotFocus" : "LostFocus");
        }

        private void txtPaxRemarks_Enter(object sender, string mode)
        {
            // "Leave" becomes "OnLeave" and then LostFocus. Any other mode becomes OnEnter and
            // then GotFocus.
            FormTextControl(sender, mode == "Leave" ? "OnLeave" : "OnEnter");
        }

        private void SetControleProperty(object sender, string property)
        {
            // Only the "ShowAlreadyOccupied" property changes anything, by turning the text red.
            if (property == "ShowAlreadyOccupied") ((Control)sender).ForeColor = Color.Red;
        }

        private Button FindControlMe(string name, Type type)
        {
            // Searches all nested controls by name. The exact type must match, so a subclass is
            // not found, and a match that is not a Button comes back as null.
            return Controls.Find(name, true).FirstOrDefault(c => c.GetType() == type) as Button;
        }

        private void fetchPassengerDetail(Button button, EventArgs e)
        {
            // A null button does nothing. Otherwise the button's own Click handlers fetch the
            // details.
            if (button != null) button.PerformClick();
        }

        private string ValidateBookingWithOutDoor(string stage)
        {
            // An empty string means the booking may go on; otherwise the text is the message to
            // show.
            return txtSelectedSeats.Text.Trim() == "" ? "Please select the seat(s)." : "";
        }

        private void fillNoOfSeat_Validate(object sender, string text)
        {
            // Empty pieces are dropped, so "3,,5," counts 2 seats.
            TxtTotalSeat.Text = AppShared.SafeString(txtSelectedSeats.Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Length);
        }

        private void fillCheckedSeat()
        {
            fillNoOfSeat_Validate(this, "");
        }

        private void fillPassengerDetail(string name)
        {
            txtPassengerName.Text = name;
        }

        private void GetMemberDetail(PROP_SaveTicket ticket)
        {
            txtMobileNo.Text = ticket.JM_Phone1;
        }

        private void displayRecoveryCrewInfo(DataTable dt)
        {
            dgvDetails1.DataSource = dt;
        }

        private void AddSelectedSeatBlock(int index)
        {
            fillCheckedSeat();
        }

        #endregion

        #region screen set-up and loading

        /// <summary>
        /// Each read asks AppShared.GetServerDateTime again, so two reads can differ.
        /// </summary>
        private DateTime serverDateTime { get { return AppShared.GetServerDateTime; } }

        /// <summary>Pickup/drop points get the "DisplayText" column the combos show (point name, then its time).</summary>
        private DataTable TransformPickupPointData(DataTable dt, string kind)
        {
            // The table is changed in place and returned. The column is added once, and every row
            // is rewritten on each call.
            if (!dt.Columns.Contains("DisplayText")) dt.Columns.Add("DisplayText", typeof(string));
            foreach (DataRow r in dt.Rows)
            {
                string name = dt.Columns.Contains("landmarkname") ? AppShared.SafeString(r["landmarkname"]) : "";
                string time = dt.Columns.Contains("JD_JourneyTimeDate") ? AppShared.SafeString(r["JD_JourneyTimeDate"]) : "";
                // A point with a time shows "Name - time", for example "Central Stand - 07:15 AM";
                // without a time it shows the name alone.
                r["DisplayText"] = time == "" ? name : name + " - " + time;
            }
            return dt;
        }

        /// <summary>A control the user's rights do not allow is switched off.</summary>
        private void ControlAccessNotAllowed(object sender, string formAccessName)
        {
            // Only the exact text "NotAllowed" disables the control. Other values leave it as it
            // is.
            if (formAccessName == "NotAllowed" && sender is Control) ((Control)sender).Enabled = false;
        }

        private void ApplyThemeValues(params string[] colours)
        {
            ApplyExtendedThemeValues(colours);
        }

        /// <summary>The theme colours (#RRGGBB) in order: form, panels, buttons, text; empty ones are left alone.</summary>
        private void ApplyExtendedThemeValues(params string[] colours)
        {
            // The colour strings are read with ColorTranslator.FromHtml, so "#336699" sets that
            // colour. Missing or empty entries leave the current colour.
            if (colours.Length > 0 && colours[0] != "") BackColor = ColorTranslator.FromHtml(colours[0]);
            if (colours.Length > 1 && colours[1] != "") layRouteBar.BackColor = ColorTranslator.FromHtml(colours[1]);
        }

        private void SetBackColor(Control control, Color colour)
        {
            // Color.Empty stands for no colour given, and the control keeps its own.
            if (colour.IsEmpty) return;
            control.BackColor = colour;
        }

        private void enableDisableMenu(bool enable, bool isTrue)
        {
            layButtons.Enabled = enable;
        }

        private void AssignDataToComboBox(DataTable dt)
        {
            // Column 1 is shown and column 0 is the value, so tables with fewer than two columns
            // are not bound.
            if (dt.Columns.Count < 2) return;
            cmbBonusCode.DataSource = dt;
            cmbBonusCode.DisplayMember = dt.Columns[1].ColumnName;
            cmbBonusCode.ValueMember = dt.Columns[0].ColumnName;
        }

        private void SetComboBoxTextAlign(AppShared.BookingType bookingType)
        {
            cmbBookingType.RightToLeft = RightToLeft.No;
        }

        private void cmbBookingType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The selected value is read as an int and cast to a booking type.
            SetComboBoxTextAlign((AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue));
        }

        private void pnlChild_SizeChanged(object size)
        {
            // Zero or a negative height leaves the panel's height unchanged.
            int height = AppShared.ConvertToInt32(size);
            if (height > 0) pnlChild.Height = height;
        }

        private void ChildType1_SelectedIndexChanged(object visible, object enabled)
        {
            ChildType1.Visible = AppShared.ConvertToBoolean(visible);
            ChildType1.Enabled = AppShared.ConvertToBoolean(enabled);
        }

        private void FontChildPanel(object bold)
        {
            // The font is rebuilt from the panel's current font, changing only bold versus
            // regular.
            pnlChild.Font = new Font(pnlChild.Font, AppShared.ConvertToBoolean(bold) ? FontStyle.Bold : FontStyle.Regular);
        }

        private void iSmartUtilityTimer()
        {
            SubSubSmartUtilityReset();
        }

        private void SubSubSmartUtilityReset()
        {
            // Clears IsCmbTimeCountClosed, so the time combo counts as not closed again.
            IsCmbTimeCountClosed = false;
        }

        private void Initialization_of_Values(bool seatsLoaded, bool reset)
        {
            // reset clears the chosen seats. The date goes back to today in both cases.
            if (reset) txtSelectedSeats.Text = "";
            DtpDateTime.Value = DateTime.Today;
        }

        private void Load_Grid()
        {
            // The grid is bound to the shared table itself, not a copy, so a filter on its
            // DefaultView also shows in the grid.
            dgvDetails1.DataSource = dtRouteTimeCount;
        }

        /// <summary>Draws the seat chart of the current route time's arrangement.</summary>
        private void Load_Seats()
        {
            // The chart is drawn for the chosen booking type: the list is filled from the loaded data first.
            GenerateBookingType();
            // The route time chosen in the time list is the current route (its row of the route data).
            DataRow[] drTime = ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0 ? new DataRow[0]
                : ITSDatabase.ds_RTPickUpDrop.Tables[0].Select("RT_RouteTimeId = " + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue));
            // When no row matches, the booking object keeps the route values of the previous route
            // time.
            if (drTime.Length > 0)
                LoadRouteTimeData(drTime[0]);
            // A chart is drawn only when the arrangement id is above 0, so a booking object never
            // filled from a row draws nothing.
            if (c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID > 0)
                BusArrangement(Panel40, Panel2, c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID, AppShared.ChartType._1Floor);
            // The chosen trip's fares (ITSBooking.TripFareLoad), from its row of the time list.
            foreach (DataRow drTrip in dtRouteTimeCount.Columns.Contains("RTM_ID") ? dtRouteTimeCount.Select("RTM_ID = " + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue)) : new DataRow[0]) LoadTripFares(drTrip);
        }

        private void ITS_Career_Rating_Update()
        {
        }

        private void LoadTicketBookingScreen()
        {
            // Loading the booking screen means running GenerateDataFromXML.
            GenerateDataFromXML();
        }

        private void LoadGuestTypes()
        {
        }

        private void LoadBookingList()
        {
        }

        private void LoadAgentBranch()
        {
        }

        private void GetUserRights()
        {
            // The OR keeps Save enabled if it already was. Fare-change rights can only switch it
            // on here.
            btnSave.Enabled = AppShared.UserRightsGA.AllowFareChange || btnSave.Enabled;
        }

        private void OpenTicketFareClient(int branchId)
        {
        }

        private void Get_AgentQuotaName(int cityId)
        {
        }

        private void Get_CurrencyInformation(int branchId)
        {
        }

        private void LoadAgentDetails(string agentCode)
        {
        }

        private void SetReadOnly(bool allowFareChange)
        {
            // Fare-change rights make the fare box editable; without them it is read-only.
            txtFare.ReadOnly = !allowFareChange;
        }

        private void SetReadOnly(string reason)
        {
            // Any reason makes the fare box read-only.
            txtFare.ReadOnly = true;
        }

        private void SetDiscountTypeReadOnly()
        {
            // The discount box follows the same fare-change right as the fare box.
            txtDiscount.ReadOnly = !AppShared.UserRightsGA.AllowFareChange;
        }

        private void SetDefaultFareDetails()
        {
            // The discount starts at 0, and GetDiscountAmount reads it back.
            txtDiscount.Text = "0";
        }

        private void CheckForConcession(DataTable dt)
        {
        }

        private void VisiblePBH(bool visible)
        {
            pbH.Visible = visible;
        }

        private void ShowPB(bool visible, bool keepTop)
        {
            pbH.Visible = visible;
            // keepTop also raises pbH above the controls that share its parent.
            if (keepTop) pbH.BringToFront();
        }

        private void UpdateMaxCount()
        {
        }

        private DataTable HideColumn(DataTable dt, string name)
        {
            return dt;
        }

        /// <summary>The journey grid shows one column per day.</summary>
        private void Transform_To_Calendar(ref DataGridView grid)
        {
            // Clicking a day header no longer re-sorts the rows, so the day columns keep their
            // order.
            foreach (DataGridViewColumn c in grid.Columns) c.SortMode = DataGridViewColumnSortMode.NotSortable;
        }

        private void FindDestination()
        {
            // After the from city, focus goes to the to-city combo.
            cmbToCity.Focus();
        }

        private void ResetReservedSeat()
        {
            // The reserved counter starts over at 0; ShowBookingSummary reads it.
            Reserved = 0;
        }

        #endregion

        #region booking

        private void ResetTicketInformation(bool update)
        {
            // Only the seat list and the seat count are cleared.
            txtSelectedSeats.Text = "";
            TxtTotalSeat.Text = "";
        }

        private void Reset_Booking()
        {
            // Passing the picker's own date clears the seats and keeps the journey day.
            Reset_Booking(DtpDateTime.Value);
        }

        private void Reset_Booking(DateTime journeyDate)
        {
            ResetTicketInformation(false);
            // The date is set after the seats are cleared.
            DtpDateTime.Value = journeyDate;
        }

        private void FillTicketInformation(string mode)
        {
            // Ticket details are filled by recounting the checked seats, whatever the mode.
            fillCheckedSeat();
        }

        private void FillBookedSeatForAgent()
        {
        }

        private void FetchDefaultData()
        {
        }

        private void TicketReservation()
        {
            BookPassengerTicket();
        }

        private void BookTicketFromPaxDetail()
        {
            BookPassengerTicket();
        }

        /// <summary>Books the selected seats.</summary>
        private void BookPassengerTicket()
        {
            // With no seats listed nothing is saved; SaveBooking runs only when a seat is chosen.
            if (txtSelectedSeats.Text.Trim() != "") SaveBooking();
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            BookPassengerTicket();
        }

        private void BookingFormKeyPress(string ticketNo)
        {
            // The ticket number is written into the ticket box.
            txtTicketNo.Text = ticketNo;
        }

        #endregion

        #region obfuscated methods whose bodies are not in the sources

        /// <summary>Whether the seat is one of the seats already taken in this booking.</summary>
        private bool IsSeatAlreadySelected(string seatNo, string except)
        {
            // Seats are compared as whole comma-separated entries, so "19" does not match "9".
            // With "4,9" listed, seat "9" is taken, except when except is "9".
            return seatNo != except && txtSelectedSeats.Text.Split(',').Contains(seatNo);
        }

        /// <summary>Next free numbered seat after seatNo on the chart ("" when none).</summary>
        private string NextFreeSeatNo(string seatNo, string lastSeat, string mode)
        {
            // Seats are searched in numeric order of their text. The first seat numbered above
            // seatNo that has the plain chart colour and is not already listed is returned. With 5
            // held and 6 free, a search from 4 returns "6".
            int from = AppShared.ConvertToInt32(seatNo);
            foreach (Button seat in activeFarePanel.Controls.OfType<Button>().OrderBy(b => AppShared.ConvertToInt32(b.Text)))
                if (AppShared.ConvertToInt32(seat.Text) > from && seat.BackColor == AppShared.ChartSeatBackColor && !IsSeatAlreadySelected(seat.Text, "")) return seat.Text;
            return "";
        }

        /// <summary>The first empty seat-number box of the seat panel.</summary>
        private TextBox GetNextSeatTextBox()
        {
            // Returns null when every box is filled.
            return pnlSeats.Controls.OfType<TextBox>().FirstOrDefault(t => t.Text.Trim() == "");
        }

        /// <summary>Seat numbers of the chart panel that are still free, as many as asked.</summary>
        private string[] PickFreeSeats(int count, Panel chartPanel, string after)
        {
            // Seats come in the panel's control order, not seat-number order. Fewer than count are
            // returned when not enough are free.
            return chartPanel.Controls.OfType<Button>().Where(b => b.BackColor == AppShared.ChartSeatBackColor && b.Text != "").Select(b => b.Text).Take(count).ToArray();
        }

        /// <summary>Writes the given seat numbers into the seat boxes of the panel.</summary>
        private void FillSeatBoxes(string[] seats, Panel panel)
        {
            TextBox[] boxes = panel.Controls.OfType<TextBox>().ToArray();
            // Filling stops at the shorter of the boxes and the seats, and a null array fills
            // nothing. Boxes beyond the seats keep their text.
            for (int i = 0; i < boxes.Length && seats != null && i < seats.Length; i += 1) boxes[i].Text = seats[i];
        }

        /// <summary>The rate shown on a seat: its AccessibleDescription when it holds a number, else the route fare.</summary>
        private string GetSeatRate(Button seat)
        {
            // A description of "450" shows 450. One that is not a positive number falls back to
            // the fare typed in txtFare.
            double rate = AppShared.ConvertToDouble(seat.AccessibleDescription);
            return AppShared.SafeString(rate > 0 ? rate : AppShared.ConvertToDouble(txtFare.Text));
        }

        /// <summary>Fallback of the fare load when no schedule row or fare table is at hand: the fare boxes are cleared.</summary>
        private void LoadTripFares()
        {
            // Clearing the fare box is the whole effect of this overload.
            txtFare.Text = "";
        }

        /// <summary>Restarts the given stopwatch.</summary>
        private void RestartStopwatch(System.Diagnostics.Stopwatch watch)
        {
            // Reset zeroes the elapsed time and Start runs it again, so timing counts from this
            // call.
            watch.Reset();
            watch.Start();
        }

        private void SetSeatWiseFareTable(DataTable dtFare)
        {
            // The seat-wise fare table is stored on ITSDatabase, where any later reader of
            // dtSeatWiseFare finds it.
            ITSDatabase.dtSeatWiseFare = dtFare;
        }

        private void cefd6a162ad13f60bf4e4cffa8e29bee7(object seatPanel, DataTable dtSeatWiseFare)
        {
        }

        private DataTable CopyAgentTable(DataTable dtAgent)
        {
            // Copy duplicates both structure and rows, so edits to the result do not reach
            // dtAgent.
            return dtAgent.Copy();
        }

        private void SetSaveEnabled(bool enable)
        {
            btnSave.Enabled = enable;
        }

        private void cb8eec98b726dc785140d9df4d0acf9a6(bool clear, bool keepRoute)
        {
            // Nothing is reset unless clear is true; keepRoute is handed to
            // ResetTicketInformation.
            if (clear) ResetTicketInformation(keepRoute);
        }

        private void FocusComboOnEnter(ComboBox combo, KeyEventArgs e)
        {
            // Enter moves focus to the given combo.
            if (e.KeyCode == Keys.Enter) combo.Focus();
        }

        private void SelectAllText(TextBox box, EventArgs e)
        {
            box.SelectAll();
        }

        private void c11b703f364790747b11f87d2ecb663b8(int agentId)
        {
        }

        private void c85499f1d5e6569d66128d20a2c52a93a(string cardId)
        {
        }

        private void c972cd10f2cd4387f489839606126aafb(object sender, EventArgs e)
        {
        }

        private void ca2b41885861d88445693ad17780bc388(bool reset)
        {
            // A reset clears the seats and keeps the picker's date.
            if (reset) Reset_Booking();
        }

        private void ResetPreviousTagView() { }
        private void cb0b9c800fb314b585b22270f822c08cd() { }
        private void FetchPointRate() { }
        private void c307de24707fd83cabdc2f4f6bf96e8a7() { }
        private void ca83755a1df11a4a83f9fd479e595638e() { }
        private void cc7f8187ceed75ec043bef834e41a45ed() { }
        private void c83af05570ea8c5ccbe006c30a2f53558() { }
        private void cd007a2bb2467f7a38ed9c260b2b7242e() { }
        private void cd81556f896a128b6fa474ff7973521ee() { }

        #endregion

        #region route time of ITSBooking.RouteTimeComboKeyUp

        private void makeTableOfCurBooking()
        {
            // An existing object is kept with its values; a new one is made only when none exists.
            if (c2b74b71f18f61206f2ef0788f969e3d7 == null) c2b74b71f18f61206f2ef0788f969e3d7 = new PROP_CurBookingVars();
        }

        private void FillBookingVars(DataTable dtRouteTime)
        {
            // Only the first row is read, and an empty table leaves the booking object unchanged.
            if (dtRouteTime.Rows.Count > 0) LoadRouteTimeData(dtRouteTime.Rows[0]);
        }

        private void RunWorkerSeatDetail(DataRow drRouteTime)
        {
            // The seat detail comes from the chosen route-time row.
            LoadRouteTimeData(drRouteTime);
        }

        private void Get_ServerPriceInfo(DataRow drRouteTime)
        {
            // The fare box is set only when the row has a Fare column.
            if (drRouteTime.Table.Columns.Contains("Fare")) txtFare.Text = AppShared.SafeString(drRouteTime["Fare"]);
        }

        private void Get_SortedServerPriceInfo(DataRow drRouteTime)
        {
            Get_ServerPriceInfo(drRouteTime);
        }

        private void CheckWaitingCountForCompany(int companyId)
        {
        }

        private void LoadAllRouteWiseAmenities()
        {
        }

        private void Get_BusTicketingAllotmentStatus(PROP_CurBookingVars route)
        {
        }

        private void cmb_RouteTimeCount_Reset()
        {
            // The first time is chosen, or none (-1) when the list is empty.
            cmb_RouteTimeCount.SelectedIndex = cmb_RouteTimeCount.Items.Count > 0 ? 0 : -1;
        }

        private void BINDDATA()
        {
            // Refresh only repaints the two point combos; their data stays as bound.
            CmbDropPoint.Refresh();
            cmbPickUpPoint.Refresh();
        }

        private void BtnClose_Click(object sender, EventArgs e)
        {
            ((Control)sender).Parent.Visible = false;
        }

        #endregion

        #region fares

        /// <summary>The highest fare among the chosen seats; Message tells which seat gave it.</summary>
        private int GetSeatMaxFareValueFromDb(string seatIndex, string seatsLeft, int maxFare, string seatName, out string message)
        {
            // The seat's fare arrives as text in seatIndex. The method keeps a running maximum
            // across calls.
            message = "";
            int fare = AppShared.ConvertToInt32(seatIndex);
            // With maxFare 500, "650" for seat "A3" returns 650 with message "A3". "400" returns
            // 500 with an empty message.
            if (fare > maxFare) { message = seatName; return fare; }
            return maxFare;
        }

        private void WhileSeatAssignResetSeatValues()
        {
            // An empty array, not null, so code reading the default seats finds no entries.
            addSeatNosDefault = new string[0];
        }

        private double GetRouteTimeFareAddOn(int routeTimeId)
        {
            // No fare add-on applies; callers get 0.
            return 0;
        }

        private double GetRouteTimeSurcharge(int routeTimeId)
        {
            return 0;
        }

        private void GetFareAdjustment(out int adjustType, out int adjustValue)
        {
            // Both out values are 0, so no adjustment type or amount applies.
            adjustType = 0;
            adjustValue = 0;
        }

        private double GetAgentTotalFare(string[] seats, double total)
        {
            // The total passes through unchanged whatever seats are given.
            return total;
        }

        private double GetAgentCommission(double fare)
        {
            // Agent commission is 0 for any fare.
            return 0;
        }

        private double GetDiscountAmount(double fare)
        {
            // The discount is the value of the discount box, whatever the fare.
            return AppShared.ConvertToDouble(txtDiscount.Text);
        }

        #endregion
    }
}
