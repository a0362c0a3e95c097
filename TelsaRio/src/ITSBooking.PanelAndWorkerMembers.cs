using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    // Members of the booking window that its files (ITSBooking.BusMapAndSchedule-161, BRIDATORBooking, DorveLin,
    // TelsaRio.ITSBooking, TelsaRio.exe) call and no file holds, written from their callers.
    public partial class ITSBooking
    {
        private PickUpLabelLayout cscBookingPassengerPickUp = new PickUpLabelLayout();

        // Columns of the booking data (ITSDatabase.FetchAllBookingDataByPNRNO) read by the
        // non-reported path (ITSBooking.NonReported).
        private const string Book_FromName = "RM_RouteNameFrom";
        private const string Book_TillName = "RM_RouteNameTo";
        private const string Book_RouteName = "RM_RouteName";
        private const string Book_Fare = "JM_PayableAmount";
        private const string Extra_SeatStickerNo = "SeatName";
        private const string Extra_JM_JourneyStartDate = "JM_JourneyStartDate";
        private const string Extra_RT_RouteTime = "RT_Time";
        private const string Extra_JM_PhoneNo = "JM_PhoneNo";
        private const string Shared_BookingTypeID = "BTM_BookingTypeID";
        private const string Master_CompanyId = "CM_CompanyID";
        private const string Shared_RouteId = "RM_RouteID";
        private const string Shared_RouteTimeId = "RT_RouteTimeID";

        // Messages of the seat change and cancel path (ITSBooking.SaveEdit). EA_OnlineCancelError is the
        // text an online operator's refusal carries in the result.
        private const string EA_OnlineCancelError = "Online Cancel Error";
        private const string EA_RouteTimeInActMsg = "This route time is not active now.";
        private const string EA_CancelPrintMsg = "Do you want to print the ticket?";
        private const string Please_Try_Again_While_Customer_Request = "The seat arrangement has changed. Please try again at the customer's request.";
        private const string CancelTicketSaveOnlyMsg = "The ticket is saved, it is not printed.";
        private const string CancelTicketErrorMsg = "The ticket could not be changed.";
        private const string CancelTicketErrorMsgPart1 = "Error in btnSaveEdit_Click for PNR ";
        private const string CancelTicketErrorMsgPart2 = " : ";

        // The reference seat of a half fare pays half of its seat type's amount (ITSBooking.SeatFareTotal).
        private double STaxHalfAmt { get { return AppShared.ConvertToDouble(txt_Amount_PType1.Text) / 2; } }
        private double SeatTypeSHalfRate { get { return AppShared.ConvertToDouble(txt_Amount_PType2.Text) / 2; } }
        private double SeatTypeVHalfRate { get { return AppShared.ConvertToDouble(txt_Amount_PType3.Text) / 2; } }
        private double Seat_SpitTypeHalfRate { get { return AppShared.ConvertToDouble(Split_Txt_Amount_PType1.Text) / 2; } }
        private double Seat_SpitTypeSHalfRate { get { return AppShared.ConvertToDouble(Split_Txt_Amount_PType2.Text) / 2; } }
        private double Seat_SpitTypeVHalfRate { get { return AppShared.ConvertToDouble(Split_Txt_Amount_PType3.Text) / 2; } }


        #region BRIDATORBooking, DorveLin

        // The booking's status line (cleared by ResetBookingState) tells what the operator does now.
        private void ChangeBookingCondition(object sender, string condition)
        {
            c29813e6aa6dd9505522500c606cb3336.Text = condition;
            if (sender is Control ctl && ctl != this)
                btn_ToolTip.SetToolTip(ctl, condition);
        }

        private void CheckEditTextbox(string message)
        {
            c29813e6aa6dd9505522500c606cb3336.Text = message;
        }

        // The idle time is counted by mouseMovementTimerHD_Tick; timeCondition is true below a limit.
        private bool IsIdleLimitReached(int limit)
        {
            return !timeCondition(limit);
        }

        private void FillSeatAvailabilityLabel(bool showBooked, bool showAvailable)
        {
            lblBookedSeat.Visible = showBooked;
            lblAvailableSeat.Visible = showAvailable;
        }

        private void FillBottomRow()
        {
            lblBookedSeat.Refresh();
            lblAvailableSeat.Refresh();
        }

        // The journey-date list that FillJourneyDateBooking fills and binds to cmbJourneyDate.
        private void AddJourneyDateSelectionColumns()
        {
            if (dtJourneyDateSelection.Columns.Count > 0) return;
            dtJourneyDateSelection.Columns.Add("Index_DateTime", typeof(int));
            dtJourneyDateSelection.Columns.Add("DisplayDate", typeof(string));
            dtJourneyDateSelection.Columns.Add("RDay", typeof(int));
            dtJourneyDateSelection.Columns.Add("RMonth", typeof(int));
            dtJourneyDateSelection.Columns.Add("RYear", typeof(int));
            dtJourneyDateSelection.Columns.Add("RDayMonthYear", typeof(string));
        }

        // Leaving the date picker selects its day in the journey-date list.
        private void DtpDateTime_Leave(object sender, EventArgs e)
        {
            string key = DtpDateTime.Value.Day.ToString("D2") + DtpDateTime.Value.Month.ToString("D2") + DtpDateTime.Value.Year;
            DataRow[] rows = dtJourneyDateSelection.Select("RDayMonthYear = '" + key + "'");
            if (rows.Length > 0)
                cmbJourneyDate.SelectedValue = rows[0]["Index_DateTime"];
        }

        // Rebuilds the journey dates when the day of the picker has moved on.
        private void FillBookingGrid(DateTime lastDate)
        {
            if (lastDate.Date != DtpDateTime.Value.Date)
                FillJourneyDateBooking();
        }

        // The destinations of the given city list that can be reached from the chosen city.
        private void FilterCity(DataTable dtCities)
        {
            if (dtCities == null) return;
            int fromCity = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
            DataTable dtTo = dtCities.Copy();
            string fromColumn = dtTo.Columns.Contains("city_id") ? "city_id" : dtTo.Columns.Contains("FROMCITYID") ? "FROMCITYID" : null;
            if (fromCity != 0 && fromColumn != null)
            {
                dtTo.DefaultView.RowFilter = fromColumn + " = " + fromCity;
                dtTo = dtTo.DefaultView.ToTable();
            }
            dtToCity = dtTo;
            FillToAbleCity(dtToCity);
        }

        // Fills dtRouteTimeCount (the route-time list of the two cities) and binds the combo to it.
        private DataTable FillCmbRouteTimeCount(int fromCityId, int toCityId)
        {
            Load_Next12Hour(fromCityId, toCityId);
            dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(dtRouteTimeCount);
            cmb_RouteTimeCount.DisplayMember = "DisplayTime";
            cmb_RouteTimeCount.ValueMember = "RTM_ID";
            cmb_RouteTimeCount.DataSource = dtRouteTimeCount;
            return dtRouteTimeCount;
        }

        private void fillRouteTime(DataRow drRouteTime)
        {
            LoadSelectedRouteTime(drRouteTime);
        }

        private void SMSLogs(int pnrNo, AppShared.EmailSms type)
        {
            DataTable dtLog = ITSDatabase.GetSMSLog(AppShared.Company_Id_Session, pnrNo, (int)type);
            dgvSMSLog.DataSource = dtLog;
            dgvSMSLog.Visible = true;
        }

        #endregion

        #region ITSBooking.BusMapAndSchedule - 119

        private void showTooltip(DataTable dtScheduleList)
        {
            if (dtScheduleList == null || dtScheduleList.Rows.Count == 0)
            {
                btn_ToolTip.SetToolTip(lbTotalSeat, "");
                return;
            }
            DataRow dr = dtScheduleList.Rows[0];
            string tip = "";
            foreach (DataColumn col in dtScheduleList.Columns)
            {
                if (col.ColumnName == "BusMap_image_hexa") continue;
                tip += col.ColumnName + ": " + AppShared.SafeString(dr[col]) + "\r\n";
            }
            btn_ToolTip.SetToolTip(lbTotalSeat, tip.TrimEnd());
        }

        private void updateGridSchedule(DataTable dtScheduleList)
        {
            lbTotalSeat.Text = dtScheduleList.Rows.Count > 0 && dtScheduleList.Columns.Contains("TotalSeat")
                ? AppShared.SafeString(dtScheduleList.Rows[0]["TotalSeat"])
                : lbTotalSeat.Text;
            lbTotalSeat.Tag = dtScheduleList;
        }

        // Closes the input box: it is cleared and its panel hidden.
        private void Close_exit()
        {
            TextBox_InputBox.Text = "";
            if (TextBox_InputBox.Parent != null && TextBox_InputBox.Parent != this)
                TextBox_InputBox.Parent.Visible = false;
        }

        // A mobile number is ten digits, after an optional +91 or 0; the ten digits are given back.
        private bool ValidateMobile(string text, out string mobileNo)
        {
            string err;
            mobileNo = "";
            if (!ITSValidation.ValidMobileNo(text, out err)) return false;
            mobileNo = text.Trim();
            mobileNo = mobileNo.Substring(mobileNo.Length - 10);
            return true;
        }

        private void getCurrentKm(PROP_CurrentReading currentReading)
        {
            string reading = ITSDatabase.Insert_CurrentReadingForDiesel(currentReading.BM_BusID);
            currentReading.CK_CurrentKM = AppShared.ConvertToInt32(reading);
            c9d62383d71444dd7c87e4ab3c735fd75.Text = currentReading.CK_CurrentKM.ToString();
            c9d62383d71444dd7c87e4ab3c735fd75.Tag = currentReading.BM_BusID;
        }

        // The typed boarding or destination place must be one of the combo's cities.
        private void txtBoardingPlaceValidating(object sender, string fieldName)
        {
            ComboBox cmb = sender as ComboBox;
            if (cmb == null || cmb.Text.Trim() == "") return;
            int index = cmb.FindStringExact(cmb.Text.Trim());
            if (index < 0)
            {
                suppressAutoTab = true;
                cmb.SelectedIndex = -1;
            }
            else
            {
                suppressAutoTab = false;
                cmb.SelectedIndex = index;
            }
        }

        #endregion

        #region ITSBooking.HotRoute - 159

        // Reloads the route-time list of the chosen cities.
        private void RouteTimeCountFillUp()
        {
            FillCmbRouteTimeCount(AppShared.ConvertToInt32(cmbFromCity.SelectedValue), AppShared.ConvertToInt32(cmbToCity.SelectedValue));
            LoadRouteTimeCount();
        }

        private double ConvertToTwoDecimal(double value)
        {
            return Math.Round(value, 2);
        }

        // The fare and charge fields can be edited (or not).
        private void DataControl(bool enable = true)
        {
            cd3aa8053f2cda46330376264ca49bf3c.Enabled = enable;
            cd3aa8053f2cda46330376264ca49bf3c.ReadOnly = !enable;
        }

        // The transaction charges (total fare and payable amount) are shown and editable, or not.
        private void gpb_TxnCharges(bool visible, bool enable)
        {
            foreach (TextBox charge in new[] { TxtTotalFare, txtPayableAmount })
            {
                charge.Visible = visible;
                charge.Enabled = enable;
            }
        }

        private void Fill_Entries(bool enable)
        {
            cmbFromCity.Enabled = enable;
            cmbToCity.Enabled = enable;
            DtpDateTime.Enabled = enable;
        }

        // The window opens just under the control that asked for it, as wide as the screen allows.
        private void SetFormSizeAndLocation(Control agentIdControl)
        {
            Rectangle screen = Screen.FromControl(agentIdControl).WorkingArea;
            Point p = agentIdControl.PointToScreen(new Point(0, agentIdControl.Height));
            StartPosition = FormStartPosition.Manual;
            Width = Math.Min(Width, screen.Width);
            Location = new Point(Math.Max(screen.Left, Math.Min(p.X, screen.Right - Width)), Math.Min(p.Y, screen.Bottom - Height));
        }

        // The fare locator link shows only while neither timing label is shown.
        private void SetLabelsVisible(bool firstTimer, bool secondTimer)
        {
            linkRateLocator.Visible = !firstTimer && !secondTimer;
        }

        private void DoWork(object argument)
        {
            RunBookingProcess(argument);
        }

        private void FillDropDown(bool keepSelection)
        {
            if (!keepSelection)
            {
                cmbFromCity.SelectedIndex = -1;
                cmbToCity.SelectedIndex = -1;
            }
        }

        // The platform fee and ITS tax are flat amounts of a route time, in its row of the route-time list.
        private double GetPFee(int routeTimeId)
        {
            return GetRouteTimeAmount(routeTimeId, "PFee");
        }

        private double GetITSTax(int routeTimeId)
        {
            return GetRouteTimeAmount(routeTimeId, "ITSTax");
        }

        private double GetRouteTimeAmount(int routeTimeId, string column)
        {
            if (dtRouteTimeCount == null || !dtRouteTimeCount.Columns.Contains(column) || !dtRouteTimeCount.Columns.Contains("RT_RouteTimeID"))
                return 0;
            DataRow[] rows = dtRouteTimeCount.Select("RT_RouteTimeID = " + routeTimeId);
            return rows.Length > 0 ? AppShared.ConvertToDouble(rows[0][column]) : 0;
        }

        // Height that shows every label of the seat-updation panel.
        private int GetallLabelHeight()
        {
            int height = 0;
            foreach (Control c in SeatUpdatePanel.Controls)
                if (c is Label && c.Visible) height = Math.Max(height, c.Bottom);
            return height + lblSeatUpdation.Height + 8;
        }

        // Shows (or hides) the seat-updation arrows and brings the panel's list to the front.
        private void PublishList(bool showList, bool showArrows = false)
        {
            if (showArrows)
            {
                imgincre.BringToFront();
                imgdecre.BringToFront();
            }
            if (showList)
            {
                panel3.Visible = true;
                panel3.BringToFront();
            }
        }

        // The boarding points are the cities of the executive list, the branch's city first.
        private void boradingpoints()
        {
            if (AppShared.dtExecutiveMaster.Rows.Count == 0) return;
            string[] strColumns = { "RM_CityID", "RM_CityName" };
            DataTable dtCity = AppShared.dtExecutiveMaster.DefaultView.ToTable("dtCity", true, strColumns).Copy();
            boradingpointsCb.DataSource = dtCity;
            boradingpointsCb.DisplayMember = "RM_CityName";
            boradingpointsCb.ValueMember = "RM_CityID";
            boradingpointsCb.SelectedValue = AppShared.Branch_CityId;
        }

        private void SelectCities()
        {
            if (dropingpointsCb.Items.Count > 0 && dropingpointsCb.SelectedIndex < 0)
                dropingpointsCb.SelectedIndex = 0;
            boradingpoints();
            // The admin feedback's locations, under their cities' names; a location lists its executives.
            cmbLocation.DisplayMember = "RM_CityName";
            cmbLocation.ValueMember = "K_LocationID";
            cmbLocation.DataSource = AppShared.dtExecutiveMaster.DefaultView.ToTable("dtLocation", true, "K_LocationID", "RM_CityName");
            PnlFrom.Visible = true;
        }

        // The link action (the PNR typed in the boxes) runs for a booking the user may open.
        private bool IsLinkActionAllowed()
        {
            return pnr1_1.Text.Trim() != "" && AppShared.ConvertToInt32(pnr1_1.Text.Trim()) > 0;
        }

        private void RunLinkAction()
        {
            ShowBookingDetailsPanelByPNR(AppShared.ConvertToInt32(pnr1_1.Text.Trim()), AppShared.EmailSms.None);
        }

        private void RunDefaultLinkAction()
        {
            pnr1_1.Text = "";
            pnr1_1.Focus();
        }

        #endregion

        #region ITSBooking.ResumeAll - 153

        // The route timing may be changed by a user with the right to set permanent holds or
        // to change fares.
        private bool IsAllowRouteTimingToChange()
        {
            return AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold || AppShared.UserRightsGA.AllowFareChange;
        }

        // The stopped route times of the current route start again.
        private void ResumeActualRouteTimings()
        {
            DataTable dtx = GetBookingsC();
            if (dtx == null) return;
            foreach (DataRow dr in dtx.Rows)
                ITSDatabase.DeleteStopBooking(AppShared.ConvertToInt32(dr[0]), DtpDateTime.Value, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID);
            RunChartWorker(AppShared.OperationType.ReloadRouteTime);
        }

        // The stop bookings of the current route time.
        private DataTable GetBookingsC()
        {
            return ITSDatabase.GetStopBooking(c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID);
        }

        // A stop on a hairpin bend (flagged on its row) may be resumed by anyone.
        private bool IsHairPinBending(DataRow dr)
        {
            return dr.Table.Columns.Contains("IsHairPinBending") && AppShared.ConvertToBoolean(dr["IsHairPinBending"]);
        }

        private void DeleteChangedRouteTimeBooking()
        {
            if (ZalviRen.Show(MSG.GT_DeleteBookingQuery, MSG.GC_Caption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) != ZalviRen.DialogResult.Yes)
                return;
            ITSDatabase.DeleteStopBooking(stopBookingId, DtpDateTime.Value, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID);
            RunChartWorker(AppShared.OperationType.ReloadRouteTime);
        }

        private void DeleteBooking()
        {
            ZalviRen.Show(MSG.GT_ContactAdministrator, MSG.GC_Caption, ZalviRen.MessageIcon.Error);
        }

        // The SMS count (the seat's Tag counts the messages sent) and the fare of a seat button.
        private void GetCurrentTimeSMSCount(Button ctrl, out string strRetValue, out double totalfare)
        {
            strRetValue = AppShared.SafeString(ctrl.Tag);
            totalfare = AppShared.ConvertToDouble(ctrl.AccessibleDescription);
        }

        private void SendBusTrackingSms()
        {
            PROP_SMS smsObj = new PROP_SMS();
            smsObj.PNRNO = currentPnrNo;
            smsObj.CM_CompanyID = AppShared.Company_Id_Session;
            smsObj.MobileNo = ccce7770b5956bf24c9a7cc60bad4c3aa.Text.Trim();
            SendSMS(new List<PROP_SMS> { smsObj });
        }

        // The route time of the clicked booking row is chosen.
        private void BindRouteTimeCount(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= cmb_RouteTimeCount.Items.Count) return;
            cmb_RouteTimeCount.SelectedIndex = rowIndex;
        }

        private DataTable GetSMSLog(string accessKey, int smsSeqNo, string journeyDate)
        {
            return ITSDatabase.GetSMSLogDetail(accessKey, smsSeqNo, journeyDate);
        }

        // Moves the SMS log grid to its first or last row.
        private void RecordBind(bool btnMoveFirst, bool btnMoveLast)
        {
            if (dgvSMSLog.Rows.Count == 0) return;
            int index = btnMoveFirst ? 0 : btnMoveLast ? dgvSMSLog.Rows.Count - 1 : dgvSMSLog.CurrentCell == null ? 0 : dgvSMSLog.CurrentCell.RowIndex;
            dgvSMSLog.CurrentCell = dgvSMSLog.Rows[index].Cells[0];
            dgvSMSLog.FirstDisplayedScrollingRowIndex = index;
        }

        private void El_SetTopSeatGrid()
        {
            if (dgvSeatStatus.Rows.Count > 0)
            {
                dgvSeatStatus.FirstDisplayedScrollingRowIndex = 0;
                dgvSeatStatus.CurrentCell = dgvSeatStatus.Rows[0].Cells[0];
            }
            dgvSeatStatus.Focus();
        }

        // Loads the booking's route and date on the window.
        private void AddPassengerControlsToMainForm(PROP_CurBookingVars vars)
        {
            DtpDateTime.Value = vars.JM_JourneyStartDate;
            cmbFromCity.SelectedValue = vars.RTM_FromCityID;
            cmbToCity.SelectedValue = vars.RTM_ToCityID;
        }

        private void ToggleFormSize(bool maximize, bool keepPanels)
        {
            WindowState = maximize && WindowState != FormWindowState.Maximized ? FormWindowState.Maximized : FormWindowState.Normal;
        }

        #endregion

        #region ITSBooking.RouteDetailWorkers - 128: chart, modify and report

        // Shows a message in the booking's status line.
        private void Message(string text)
        {
            c29813e6aa6dd9505522500c606cb3336.Text = text;
        }

        private void RefreshData()
        {
            dsTripTime = ITSDatabase.FetchAvailabilty(new dbParameters
            {
                CM_CompanyID = AppShared.Company_Id_Session,
                JM_JourneyStartDate = DtpDateTime.Value.ToString("MM/dd/yyyy"),
                JM_JourneyFrom = AppShared.ConvertToInt32(cmbFromCity.SelectedValue),
                JM_JourneyTo = AppShared.ConvertToInt32(cmbToCity.SelectedValue)
            }).DataSet ?? dsTripTime;
        }

        private void BindTripTime(DataTable dtTrips)
        {
            cmb_RouteTimeCount.DataSource = dtTrips;
            if (dtTrips.Columns.Contains("DisplayTime")) cmb_RouteTimeCount.DisplayMember = "DisplayTime";
            if (dtTrips.Columns.Contains("RTM_ID")) cmb_RouteTimeCount.ValueMember = "RTM_ID";
        }

        // The route's stops go with the Route Stops button, shown as its tooltip.
        private void BindRouteStops()
        {
            btnRouteStops.Tag = dtRouteStops;
            btn_ToolTip.SetToolTip(btnRouteStops, string.Join("\r\n", dtRouteStops.Rows.Cast<DataRow>().Select(r => string.Join(" ", r.ItemArray.Select(AppShared.SafeString)))));
        }

        // The chart is loaded again: only the route time, or the whole arrangement.
        private void RunChartWorker(AppShared.OperationType operation)
        {
            if (operation == AppShared.OperationType.ReloadRouteTime)
                LoadRouteTimeCount();
            ApplyColorCodeWithArrangement();
        }

        // The seat panel of the modify and cancel work is emptied and the chart coloured again.
        private void ResetSeatPanelData()
        {
            pnlParent.Controls.Clear();
            pnlUpper.Controls.Clear();
            TxtBookNo.Text = "";
            btnSaveEdit.Enabled = true;
            ApplyColorCode();
        }

        // A process is locked while a booking is saved, so a second save waits.
        private bool IsProcessLocked(string process)
        {
            if (bgwSaveTicket.IsBusy)
            {
                ZalviRen.Show("Please wait, " + process + " is in progress.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                return true;
            }
            return false;
        }

        // The seats of the booking may be changed by this branch: the booking company must be
        // known and blocked seats are never changed here.
        private bool IsSeatAvailable(PROP_SaveTicket prop)
        {
            if (prop.CM_CompanyID == 0 || prop.BTM_BookingTypeID == AppShared.BookingType.BlockSeat)
            {
                ZalviRen.Show("The seats of this booking cannot be changed.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                return false;
            }
            return true;
        }

        // The journey must still be open for changes for this branch user.
        private bool IsJourneyAndRouteTimeInactive(PROP_SaveTicket prop, PROP_ModifyData modifyData, ref bool allowModifyCharges)
        {
            int diffMinutes;
            bool haveRight = ITSDatabase.HaveRightForMODIFYBFMin(prop.CM_CompanyID, JM_PNRNO_Cur, AppShared.Branch_Id, AppShared.Branch_User_Id, out diffMinutes);
            if (!haveRight)
            {
                ZalviRen.Show("The journey time is over, the booking cannot be changed.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                return false;
            }
            allowModifyCharges = prop.OS_AllowModifyCharge || AppShared.UserRightsGA.AllowFareChange;
            return true;
        }

        private bool CheckRightForRemarkWaitingPrint(AppShared.TransactionType transaction, string journeyDateTime)
        {
            DateTime journey;
            if (DateTime.TryParse(journeyDateTime, out journey) && journey < AppShared.GetServerDateTime && !AppShared.UserRightsGA.ShowBackDate)
            {
                ZalviRen.Show("The journey date is over.", MsgInfoTitle, ZalviRen.MessageIcon.Information);
                return false;
            }
            return true;
        }

        private string GetNoMaximumMinimum(int branchId)
        {
            return branchId.ToString();
        }

        private void WRITELOGFORSAVE(bool isModify, bool isNew)
        {
            AppShared.SetErrorLog("SaveEdit PNR " + JM_PNRNO_Cur + (isModify ? " modify" : "") + (isNew ? " new" : ""));
        }

        private void ExecuteQueueWorker(PROP_CurBookingVars vars)
        {
            RunToolTipWorker(vars);
        }

        // Reads the seats of the chart again; a full read also clears the seat selection.
        private void ReadSeat(bool clearSelection)
        {
            if (clearSelection) TxtBookNo.Text = "";
            ApplyColorCode();
        }

        private void ClearBookPanel()
        {
            pnlParent.Controls.Clear();
            pnlUpper.Controls.Clear();
        }

        private void loadData(DateTimePicker picker)
        {
            picker.Value = AppShared.GetServerDateTime;
        }

        private void lblPNRResult_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowBookingDetailsPanelByPNR(AppShared.ConvertToInt32(lblPNRResult.Text), AppShared.EmailSms.None);
        }

        // The changed booking's ticket is printed without showing the report.
        private void PrintInVisibleTicket(LastBooking lastBooking)
        {
            if (AppShared.PrintTicket && AppShared.ConvertToInt32(lastBooking.PNRNo) > 0)
                TelsaRio.DataBase.ITSPrint.PrintTicketByPNRNo(AppShared.ConvertToInt32(lastBooking.PNRNo), false);
        }

        // The rate shown on a seat for internet sale is the seat's fare (kept in its Tag).
        private string GetRateOfSeatForInternetSale(Button seat)
        {
            return AppShared.ConvertToDouble(seat.Tag).ToString("0");
        }

        private void btnNew_Click()
        {
            ResetSeatPanelData();
            EnableButtons(true, true);
            cmbFromCity.Focus();
        }

        private void EnableButtons(bool enable, bool enablePrint)
        {
            btnSaveEdit.Enabled = enable;
            EnablePrint(enablePrint);
        }

        private void CallPrint(object appVar)
        {
            PrintInVisibleTicket(new LastBooking { PNRNo = _PNRNO.ToString() });
        }

        private void JsonLogsTicketTranfer(LastBooking lastBooking)
        {
            AppShared.SetErrorLog("Ticket transfer: " + Newtonsoft.Json.JsonConvert.SerializeObject(lastBooking));
        }

        private void EnablePrint(bool enable)
        {
            btnPrint.Enabled = enable;
        }

        private void ButtonVisibleStatus()
        {
            btnPrint.Visible = btnPrint.Enabled;
        }

        private void ButtonDefaultView(AppShared.OperationType operation)
        {
            EnableButtons(true, false);
            ButtonVisibleStatus();
        }

        private void Historial_Stop(System.Diagnostics.Stopwatch watch)
        {
            watch.Stop();
        }

        private void ClearToolTip()
        {
            btn_ToolTip.RemoveAll();
        }

        private void SetReportData(bool hasRegisterPrinter, bool printRegisterTickets)
        {
            AppShared.PrintTicket = hasRegisterPrinter || printRegisterTickets || AppShared.PrintTicket;
        }

        private void LastBookingCode(PROP_CurBookingVars vars)
        {
            c10b3a9e37107045aea62ec189d11b82e.Tag = vars.RT_RouteTimeID;
        }

        private void AddNewSearchItem(LastBooking lastBooking)
        {
            lastBooking.PNRNo = currentPnrNo.ToString();
            if (!cmbSearchBy.Items.Contains(lastBooking.PNRNo))
                cmbSearchBy.Items.Insert(0, lastBooking.PNRNo);
        }

        private void UpdateTranUI(bool printRegister = false)
        {
            EnablePrint(printRegister);
            ApplyColorCode();
        }

        private void UpdateRowsByChangeOperation(AppShared.OperationType operation)
        {
            ReadSeat(false);
        }

        private void picbPrint_Click(object sender, EventArgs e)
        {
            PrintInVisibleTicket(new LastBooking { PNRNo = c10b3a9e37107045aea62ec189d11b82e.Text });
        }

        private void SetAccountVisible(bool accountVisible, bool settingsVisible)
        {
            c10078810fadab06cffe8afad1fa67868.Visible = accountVisible;
        }

        #endregion

        #region ITSBooking.SeatRateAndContact, 120, 138: seats, fares

        // Only the seats of the current entry stay marked on the chart.
        private void ShowOnlySelectedSeats(object sender, string mode)
        {
            if (mode == "EnterLeave" && sender is TextBox txt)
                txt.BackColor = txt.Focused ? Color.LightYellow : Color.White;
            ApplyColorCode();
        }

        // At least one coupon goes with a booking.
        private void CheckSetCoupons(string couponNo)
        {
            if (couponNo != "") txt_RM_CouponNo.Text = couponNo;
            if (AppShared.ConvertToInt32(txt_RM_CouponNo.Text) < 1) txt_RM_CouponNo.Text = "1";
        }

        // The seat fare applies when a route rate on the screen differs from the route's own.
        private bool IfFareChangedApplySeatFare()
        {
            return AppShared.ConvertToDouble(txt_RM_ACSeatRate.Text) != Curbook.RM_ACSeatRate
                || AppShared.ConvertToDouble(txt_RM_NonACSeatRate.Text) != Curbook.RM_NonACSeatRate
                || AppShared.ConvertToDouble(txt_RM_ACSleeperRate.Text) != Curbook.RM_ACSleeperRate
                || AppShared.ConvertToDouble(txt_RM_NonACSleeperRate.Text) != Curbook.RM_NonACSleeperRate;
        }

        // The amenities of the PNR on screen are saved by bgwSaveTicket.
        private void save_Booking()
        {
            if (bgwSaveTicket.IsBusy) return;
            PROP_SaveTicket saveprop = new PROP_SaveTicket();
            saveprop.SaveResp.JM_PNRNO = AppShared.ConvertToInt32(txt_PNRNo.Text);
            saveprop.BTM_BookingTypeID = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
            DataTable dtAmenities = dt_Amenities as DataTable;
            if (dtAmenities != null && dtAmenities.Columns.Contains("AM_AmenitiesID"))
                saveprop.Amenities = string.Join(",", dtAmenities.Rows.Cast<DataRow>().Select(r => AppShared.SafeString(r["AM_AmenitiesID"])));
            bgwSaveTicket.RunWorkerAsync(saveprop);
        }

        private void UpdateBookingView(bool showSummary, bool showFailed)
        {
            dgvBookingList.Visible = showFailed || dgvBookingList.Rows.Count > 0;
            Refresh();
        }

        #endregion

        #region TelsaRio.ITSBooking

        // The journey dates of the booking type's services are listed again.
        private void LoadJourneyDateAndService(AppShared.BookingType bookingType)
        {
            FillJourneyDateBooking();
        }

        // Fetches the fare; it may be changed only when allowed.
        private void LoadFare(bool allowChange)
        {
            FetchFare();
            txt_fare.ReadOnly = !allowChange;
            ShowFareMessage(allowChange ? "" : "Fare can not be changed.");
        }

        private void ShowFareMessage(string text)
        {
            Message(text);
        }

        // A passenger row: the name box of passenger rowIndex + 1.
        private void CreateNewPaxRow(int rowIndex, Panel panel)
        {
            TextBox txtName = new TextBox();
            txtName.Name = "txtPaxName" + rowIndex;
            txtName.Width = Math.Max(120, panel.Width - 20);
            txtName.Location = new Point(5, 5 + rowIndex * (txtName.Height + 4));
            panel.Controls.Add(txtName);
            CurrentPaxRow = rowIndex;
        }

        private void LoadPassType(AppShared.BookingType bookingType)
        {
            chkHasBedLinen.Enabled = bookingType != AppShared.BookingType.FOC;
        }

        private void EnableDisableLogin()
        {
            cmbAgentName.Enabled = !IsLoading;
        }

        private void SetJourneyDate(DateTime journeyDate)
        {
            if (journeyDate >= DtpDateTime.MinDate && journeyDate <= DtpDateTime.MaxDate)
                DtpDateTime.Value = journeyDate;
        }

        private void SetStatusMessage(string text)
        {
            Message(text);
        }

        private void EnableBookingButtons(bool enable)
        {
            btnSaveEdit.Enabled = enable;
            btnPrint.Enabled = enable;
        }

        #endregion

        #region ITSBooking.TicketDetailsGrid: ticket details grid, bus schedule

        private void CleanGrid()
        {
            cdafef3f4cc6e756b1cd670568aeb953a.ClearSelection();
        }

        // The seat's row leaves the ticket details grid.
        private void RemoveRowBookingSummary(int seatNo)
        {
            for (int i = cdafef3f4cc6e756b1cd670568aeb953a.Rows.Count - 1; i >= 0; i--)
            {
                DataGridViewRow row = cdafef3f4cc6e756b1cd670568aeb953a.Rows[i];
                if (!row.IsNewRow && AppShared.ConvertToInt32(row.Cells["Seat No"].Value) == seatNo)
                    cdafef3f4cc6e756b1cd670568aeb953a.Rows.RemoveAt(i);
            }
        }

        // A seat goes into the grid once, and only a real seat number.
        private bool m_fnCheckAddToGridValid(int seatNo, AppShared.BookingType bookingType, object formEdit, object formSingle, bool silent)
        {
            if (seatNo <= 0) return false;
            foreach (DataGridViewRow row in cdafef3f4cc6e756b1cd670568aeb953a.Rows)
            {
                if (!row.IsNewRow && AppShared.ConvertToInt32(row.Cells["Seat No"].Value) == seatNo)
                {
                    if (!silent) ZalviRen.Show("Seat " + seatNo + " is already in the list.", "TelsaRio", ZalviRen.MessageIcon.Information);
                    return false;
                }
            }
            return true;
        }

        private void CommonBookingSummaryGrid(DataTable dtSummary)
        {
            cdafef3f4cc6e756b1cd670568aeb953a.DataSource = dtSummary;
        }

        private void SetBookingControlsEnabled(bool enable)
        {
            cmbFromCity.Enabled = enable;
            cmbToCity.Enabled = enable;
            DtpDateTime.Enabled = enable;
            cmb_RouteTimeCount.Enabled = enable;
        }

        private void RefreshCustomControls()
        {
            pnlSeatChart.Refresh();
        }

        // The schedule row's cities become the window's.
        private void GridMapping(DataTable dtSchedule)
        {
            DataRow dr = dtSchedule.Rows[0];
            if (dtSchedule.Columns.Contains("RTM_FromCityID")) LastFromId = AppShared.ConvertToInt32(dr["RTM_FromCityID"]);
            if (dtSchedule.Columns.Contains("RTM_ToCityID")) LastToId = AppShared.ConvertToInt32(dr["RTM_ToCityID"]);
        }

        // The schedule row's route and route time become the current booking's.
        private void RetriveTemplateFromTemplateName(DataRow dr)
        {
            if (dr.Table.Columns.Contains("RM_RouteID")) c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dr["RM_RouteID"]);
            if (dr.Table.Columns.Contains("BS_BusRouteTimeID")) c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dr["BS_BusRouteTimeID"]);
        }

        private void GetBusLayoutValue(DataRow dr)
        {
            if (dr.Table.Columns.Contains("MainArragementID")) c2b74b71f18f61206f2ef0788f969e3d7.MainArragementID = AppShared.ConvertToInt32(dr["MainArragementID"]);
        }

        private void GetUpScanCoordinates(DataRow dr)
        {
            if (dr.Table.Columns.Contains("BS_Coach")) lblTripStatus.Text = AppShared.SafeString(dr["BS_Coach"]);
        }

        #endregion

        #region ITSBooking.BookingListDoubleClick: reopen a booking of the list

        private void Doclick(DateTime journeyDate)
        {
            SetJourneyDate(journeyDate);
        }

        private void cmbBranchName1(DataTable dtCities)
        {
            FillCityData(dtCities);
        }

        private void cmbToCityBind1(DataTable dtCities)
        {
            FillToAbleCity(dtCities);
        }

        private DataTable ReadRouteTimeCount1(int fromCityId, int toCityId)
        {
            return FillCmbRouteTimeCount(fromCityId, toCityId);
        }

        // The stops of the schedule in their drop sequence.
        private void ReadDropSeqofSchedule(DataTable dtSchedule)
        {
            DataTable dt = dtSchedule.Copy();
            if (dt.Columns.Contains("DROPSEQ")) dt.DefaultView.Sort = "DROPSEQ";
            dtRouteStops = dt.DefaultView.ToTable();
        }

        private void ReadRouteByRouteTimeCountID(DataRow dr)
        {
            LoadSelectedRouteTime(dr);
        }

        private void SeatLayout1(DataRow dr)
        {
            ApplyColorCodeWithArrangement();
        }

        private void SetPaymentTypeMode(bool enablePaymentType, bool enablePaymentText)
        {
            cmbPaymentType.Enabled = enablePaymentType;
            txtPaymenteString.Enabled = enablePaymentText;
        }

        // The reopened booking's id is shown as its result.
        private void txtAvBooking_TextChanged(object sender, EventArgs e)
        {
            if (IsAvBookingEvent) return;
            lblPNRResult.Text = txtAvBooking.Text;
        }

        // The seats of the trip (schedule, trip, bus, seats) are looked up and given to afterSearch.
        private void InitSelectSeats(string[] tripDetails, Action<DataTable> afterSearch)
        {
            DataTable dtSeats = dtRouteTimeCount == null ? new DataTable() : dtRouteTimeCount.Copy();
            if (tripDetails != null && tripDetails.Length > 0 && dtSeats.Columns.Contains("ROUTETIMECOUNTID"))
            {
                string ids = string.Join(",", tripDetails.Where(t => AppShared.ConvertToInt32(t) != 0));
                if (ids != "") dtSeats.DefaultView.RowFilter = "ROUTETIMECOUNTID IN (" + ids + ")";
                dtSeats = dtSeats.DefaultView.ToTable();
            }
            afterSearch(dtSeats);
        }

        private void AfterSearchSeats(DataTable dtSeats)
        {
            AfterSearchSeats_NonGst(dtSeats);
            cmb_DownPoint.Checked = true;
        }

        private void AfterSearchSeats_NonGst(DataTable dtSeats)
        {
            if (dtSeats.Rows.Count > 0) LoadSelectedRouteTime(dtSeats.Rows[0]);
            ApplyColorCodeWithArrangement();
        }

        private void GridSeat_Click()
        {
            dgv_Seats.Focus();
        }

        #endregion

        // After the extra routes are merged (ITSBooking.PickupDropMerge), the route-time list is filled again.
        private void RefillRouteTimeList()
        {
            if (LastFromId != 0 && LastToId != 0)
                FillCmbRouteTimeCount(LastFromId, LastToId);
        }

        // Looks up the coupon of the given type for the amount typed (ITSBooking.CouponCode).
        private void LookUpCoupon(object sender, string couponType)
        {
            FetchCouponCodeDetailNAmount(couponType, 0, "", "", AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline);
        }

        private static bool CertificateValidationCallBack(object sender, System.Security.Cryptography.X509Certificates.X509Certificate cert, System.Security.Cryptography.X509Certificates.X509Chain chain, System.Net.Security.SslPolicyErrors errors)
        {
            return errors == System.Net.Security.SslPolicyErrors.None;
        }

        #region ITSBooking.ShownAndRights, 146, 160, 161: ticket entry

        private void BusBookingTicket_Resize(object sender, string caption)
        {
            PerformLayout();
        }

        // The six route-rate boxes of the ticket entry are emptied.
        private void BTC_ClearAll()
        {
            foreach (TextBox rate in new[] { c886f00ed8bd72b0044fad0ba8cef849b, c684c50b5796039b57cda93f9c2dbad77, c97305c24bc034428b12ec2e3ec055fe9, cfd37a142f914ce5e13e843f9293e6275, ce87f1e114c80737769d9dc3fd3d219e0, c633dc173cfe8716ef6406bb2fb7ed290 })
                rate.Text = "";
        }

        // A GST number is fifteen letters and digits; any other number is refused with a message.
        private bool BC_ShowGSTUnRegMsg(string gstNo, int bookingType, string journeyDate, string remark, int gstType, int arrangementId)
        {
            if (gstNo.Length == 15 && gstNo.All(char.IsLetterOrDigit))
                return true;
            ZalviRen.Show("The GST number " + gstNo + " is not valid.", "GST", ZalviRen.MessageIcon.Information);
            return false;
        }

        private void BC_GetGSTBookingValues()
        {
            c16c652e78b3c7c7dee099e627f6ffad2.Text = c68dc84860702a575e1889ab2bcbee094.Text.Trim().ToUpper();
        }

        // The route rates (and so the discount) may be changed, or not.
        private void RM_Discount_Enable(bool enable)
        {
            foreach (TextBox rate in new[] { c886f00ed8bd72b0044fad0ba8cef849b, c684c50b5796039b57cda93f9c2dbad77, c97305c24bc034428b12ec2e3ec055fe9, cfd37a142f914ce5e13e843f9293e6275, ce87f1e114c80737769d9dc3fd3d219e0, c633dc173cfe8716ef6406bb2fb7ed290 })
                rate.ReadOnly = !enable;
        }

        private void RM_Discount_EnableBySetting(string setting)
        {
            RM_Discount_Enable(setting == "1" || setting.Equals("Y", StringComparison.OrdinalIgnoreCase));
        }

        // One passenger row for each seat of the booking.
        private void BC_SetSeatsRange(int seats, Panel panel)
        {
            panel.Controls.Clear();
            for (int i = 0; i < seats; i++)
                CreateNewPaxRow(i, panel);
        }

        // The other charges of the booking type (the OtherCharges of its row in BookingType_Other).
        private void OC_SetOtherCharges(AppShared.BookingType bookingType)
        {
            double charges = 0;
            if (ITSDatabase.ds_BookingType_Other.Tables.Contains("BookingType_Other"))
            {
                DataTable dt = ITSDatabase.ds_BookingType_Other.Tables["BookingType_Other"];
                if (dt.Columns.Contains("OtherCharges") && dt.Columns.Contains("BTM_BookingTypeID"))
                    charges = dt.Select("BTM_BookingTypeID = " + (int)bookingType).Sum(r => AppShared.ConvertToDouble(r["OtherCharges"]));
            }
            c796eaf6daf3084223e7ed59ca66140ce.Text = charges.ToString("0.00");
        }

        // The AC sleeper rate box is usable only while it is shown.
        private void CB_AC_SetACSleeperLabel()
        {
            c684c50b5796039b57cda93f9c2dbad77.Enabled = c684c50b5796039b57cda93f9c2dbad77.Visible;
        }

        // A promotion is applied: the coupon check box is ticked.
        private void ApplyAllowPromo()
        {
            cd441d5727eef1261333141ec2e50a891.Checked = true;
        }

        private void SetFocusOnPaxDetail()
        {
            Control first = pnlPaxDetail.Controls.Cast<Control>().OrderBy(c => c.TabIndex).FirstOrDefault();
            if (first != null) first.Focus();
        }

        // A booking type may be used when it is the branch's own or the user may change booking types.
        private bool IsValidPermission(AppShared.BookingType type, AppShared.BookingType branchType)
        {
            return type == branchType || type == AppShared.BookingType.Confirm || AppShared.UserRightsGA.AllowFareChange;
        }

        // The registration number of the bus with the code, from the bus list.
        private bool GetBusRegistration(int busCode, System.Text.StringBuilder registration, int maxLength)
        {
            DataRow[] rows = AppShared.dttxtBusNumber.Select("BM_BusID = " + busCode);
            if (rows.Length == 0) return false;
            string no = AppShared.SafeString(rows[0]["txtBusNumber"]);
            registration.Append(no.Length > maxLength ? no.Substring(0, maxLength) : no);
            return true;
        }

        private void DisplayReport()
        {
            if (dgvBookingList.CurrentRow != null && dgvBookingList.CurrentRow.DataBoundItem is DataRowView view)
                ShoWNewBookingSummaryReport(view.Row);
        }

        #endregion

        #region ITSBooking.CertificatesAndNestedTypes: route, audio, file import

        private DataTable FillRouteTimeList(int fromCityId, int toCityId)
        {
            return FillCmbRouteTimeCount(fromCityId, toCityId);
        }

        // A failed MCI command of the audio player is reported with its text.
        internal void LogAudioError(int errorCode)
        {
            System.Text.StringBuilder text = new System.Text.StringBuilder(256);
            MciGetErrorString(errorCode, text, text.Capacity);
            AppShared.SetErrorLog("Audio: " + errorCode + " " + text);
        }

        // An imported sound file is played; a text file's lines are queued for the announcement.
        internal void PlaySoundFile(string path)
        {
            using (System.Media.SoundPlayer player = new System.Media.SoundPlayer(path))
                player.PlaySync();
        }

        internal void QueueAnnouncementLines(string path)
        {
            string lines = string.Join(",", System.IO.File.ReadAllLines(path).Where(l => l.Trim() != ""));
            Invoke((MethodInvoker)(() => btnPlay.Tag = lines));
        }

        #endregion

        #region ITSBooking.SendSmsAndAutoSchedule - 159

        private void TrySendSMS()
        {
            if (dgvSMSLog.Rows.Count == 0 && currentPnrNo == 0) return;
            SendBusTrackingSms();
        }

        // The search of the reservations grid: rows whose coach number or any cell holds the text.
        private void Search()
        {
            string text = txtCoachNo.Text.Trim();
            foreach (DataGridViewRow row in GV_Reservations.Rows)
            {
                if (row.IsNewRow) continue;
                bool match = text == "" || row.Cells.Cast<DataGridViewCell>().Any(c => AppShared.SafeString(c.Value).IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0);
                row.Visible = match;
            }
        }

        private void ITSBooking_TextChanged(object sender, string mode)
        {
            if (mode == "TEXT" && sender is TextBox txt)
                txt.ForeColor = txt.Text == "" ? Color.Silver : Color.Black;
        }

        private void LoadChart_And_LastSeatEntry()
        {
            RunChartWorker(AppShared.OperationType.ReloadArrangement);
        }

        // Locks (or unlocks) the chart of the typed number.
        private void ChartLockSelect(Control sender, string mode)
        {
            bool lockIt = mode == TranLang.gs_Lock;
            LockIndex = lockIt ? 1 : 0;
            if (sender != null) sender.Text = lockIt ? TranLang.gs_UnLock : TranLang.gs_Lock;
        }

        private DataTable GetRouteData(int fromCityId, int toCityId)
        {
            return FillCmbRouteTimeCount(fromCityId, toCityId);
        }

        private void GET_ROUTEWISE_STOP_DETAIL(DataRow dr)
        {
            dtRouteStops = ITSDatabase.FetchPickUpDrop_AllRoute(new dbParameters
            {
                CM_CompanyID = AppShared.Company_Id_Session,
                RM_RouteID = AppShared.ConvertToInt32(dr["RM_RouteID"]),
                RT_RouteTimeID = AppShared.ConvertToInt32(dr["RT_RouteTimeID"])
            });
        }

        private void LOAD_ROUTE_ADDRESS_INFO(DataRow dr)
        {
            LoadSelectedRouteTime(dr);
        }

        private void LoadTripNoteForCashier(DataRow dr)
        {
            lblTripStatus.Text = dr.Table.Columns.Contains("TripNote") ? AppShared.SafeString(dr["TripNote"]) : "";
        }

        private void LoadTicketEntry()
        {
            txtTicketNo.Text = "";
            txtTicketNo.Focus();
        }

        // The route whose bus count is the one chosen: its index in the reports combo.
        private bool TryGetRouteIndexForBusCount(int busCount, out int routeIndex)
        {
            routeIndex = 0;
            if (dtRouteTimeCount == null || !dtRouteTimeCount.Columns.Contains("BusCount")) return false;
            for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
            {
                if (AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["BusCount"]) == busCount)
                {
                    routeIndex = i;
                    return true;
                }
            }
            return false;
        }

        private void LoadSelectedRoute()
        {
            int index = AppShared.ConvertToInt32(CmbReports.SelectedValue);
            if (dtRouteTimeCount != null && index >= 0 && index < dtRouteTimeCount.Rows.Count)
                LoadSelectedRouteTime(dtRouteTimeCount.Rows[index]);
        }

        // The fare typed over the seat's fare is taken for the selected seat.
        private void ApplySeatFareOverride()
        {
            if (prevControlValue != null)
                SetSeatFare();
        }

        #endregion
    }
}
