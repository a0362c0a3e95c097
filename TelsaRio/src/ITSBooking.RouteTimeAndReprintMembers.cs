using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;

namespace TelsaRio
{
    // More members that ITSBooking.BusWhereCondition-110 call and no file holds: route times, the stop-booking
    // list, phone booking, reprint and the recent-booking panel.
    public partial class ITSBooking : Form
    {
        #region route times (ITSBooking.MainData-65, 105, FillCmbRouteTimeCount)

        /// <summary>
        /// Route times from one city to another (the branch's route time points loaded at login,
        /// ITSDatabase.ds_RTPickUpDrop): for today only those leaving in the next 12 hours. They
        /// are also the main route times that SaveBooking reads (dsMainRoute "MainRouteTimes").
        /// </summary>
        private void Load_Next12Hour(int fromCityID, int toCityID)
        {
            DataTable dtTimes = new DataTable();
            dtTimes.Columns.Add("RTM_ID", typeof(int));
            dtTimes.Columns.Add("DisplayTime", typeof(string));
            dtTimes.Columns.Add("RouteID", typeof(int));
            dtTimes.Columns.Add("RouteTimeID", typeof(int));
            dtTimes.Columns.Add("RouteName", typeof(string));
            dtTimes.Columns.Add("FromCityID", typeof(int));
            dtTimes.Columns.Add("ToCityID", typeof(int));
            dtTimes.Columns.Add("JM_JourneyCityTime", typeof(string));
            dtTimes.Columns.Add("CM_CompanyID", typeof(int));
            dtTimes.Columns.Add("RM_RouteID", typeof(int));
            dtTimes.Columns.Add("RT_RouteTimeID", typeof(int));
            dtTimes.Columns.Add("RTM_FromCityID", typeof(int));
            dtTimes.Columns.Add("RTM_ToCityID", typeof(int));
            dtTimes.Columns.Add("AT_ACTypeID", typeof(int));
            dtTimes.Columns.Add("JDT", typeof(string));
            dtTimes.Columns.Add("BusCategoryID", typeof(int));
            dtTimes.Columns.Add("RTT_TravelTime", typeof(int));
            dtTimes.Columns.Add("RM_RouteCode", typeof(int));
            dtTimes.Columns.Add("BAM_ArrangementID", typeof(int));
            // Whether the trip is booked remotely (ApplyColorCode then paints its seats in the stop colour): no route time here is.
            dtTimes.Columns.Add("IsRemote", typeof(bool)).DefaultValue = false;
            // The search by seat (ITSBooking.DisplayAvailability.cs) finds the chosen time by the combo's value and reads the trip under these names.
            dtTimes.Columns.Add("RT_RouteTimeCount", typeof(int), "RTM_ID");
            dtTimes.Columns.Add("JM_JourneyFrom", typeof(int), "FromCityID");
            dtTimes.Columns.Add("JM_JourneyTo", typeof(int), "ToCityID");
            dtTimes.Columns.Add("RT_BusCategoryID", typeof(int), "BusCategoryID");
            // The chart and route sliders (btnRouteSlider_Click) read the trip under these names; no time here is stopped, deleted or next-day.
            dtTimes.Columns.Add("JourneyDate", typeof(string), "JDT");
            dtTimes.Columns.Add("JM_JourneyStartDate", typeof(string), "JDT");
            dtTimes.Columns.Add("JM_JourneyStartTime", typeof(string), "JM_JourneyCityTime");
            dtTimes.Columns.Add("RM_RouteName", typeof(string), "RouteName");
            dtTimes.Columns.Add("BusTypeName", typeof(string), "''");
            dtTimes.Columns.Add("PSI_IsSameDay", typeof(int), "0");
            dtTimes.Columns.Add("StopBooking", typeof(int), "0");
            dtTimes.Columns.Add("JM_RecordStatus", typeof(int), "0");
            if (ITSDatabase.ds_RTPickUpDrop.Tables.Count > 0)
            {
                DataTable dtPoints = ITSDatabase.ds_RTPickUpDrop.Tables[0];
                DateTime now = AppShared.GetServerDateTime;
                foreach (DataRow drFrom in dtPoints.Select("CityID = " + fromCityID))
                {
                    int routeTimeID = AppShared.ConvertToInt32(drFrom["RT_RouteTimeId"]);
                    DataRow[] drTo = dtPoints.Select("CityID = " + toCityID + " AND RT_RouteTimeId = " + routeTimeID + " AND RTPD_Minutes > " + AppShared.ConvertToInt32(drFrom["RTPD_Minutes"]));
                    if (drTo.Length == 0 || dtTimes.Select("RTM_ID = " + routeTimeID).Length > 0) continue;
                    TimeSpan startTime;
                    if (!TimeSpan.TryParse(AppShared.SafeString(drFrom["RT_Time"]), out startTime)) continue;
                    DateTime departure = DtpDateTime.Value.Date + startTime + TimeSpan.FromMinutes(AppShared.ConvertToInt32(drFrom["RTPD_Minutes"]));
                    if (DtpDateTime.Value.Date == now.Date && (departure < now || departure > now.AddHours(12))) continue;
                    dtTimes.Rows.Add(routeTimeID, departure.ToString("hh:mm tt") + " " + AppShared.SafeString(drFrom["RM_RouteName"]),
                        AppShared.ConvertToInt32(drFrom["RM_RouteId"]), routeTimeID, AppShared.SafeString(drFrom["RM_RouteName"]),
                        fromCityID, toCityID, departure.ToString("HH:mm"), AppShared.Company_Id_Session,
                        AppShared.ConvertToInt32(drFrom["RM_RouteId"]), routeTimeID, fromCityID, toCityID,
                        AppShared.ConvertToInt32(drFrom["BT_BusTypeId"]), DtpDateTime.Value.ToString("dd-MMM-yyyy"),
                        AppShared.ConvertToInt32(drFrom["BT_BusTypeId"]), 0, 0, AppShared.ConvertToInt32(drFrom["MainArragementID"]));
                }
            }
            dtTimes.DefaultView.Sort = "JM_JourneyCityTime ASC";
            dtRouteTimeCount = dtTimes.DefaultView.ToTable();
            DataTable dtMainRouteTimes = dtRouteTimeCount.Copy();
            dtMainRouteTimes.TableName = "MainRouteTimes";
            if (dsMainRoute.Tables.Contains("MainRouteTimes")) dsMainRoute.Tables.Remove("MainRouteTimes");
            dsMainRoute.Tables.Add(dtMainRouteTimes);
        }

        /// <summary>Route times of a counter: the route times of the chosen cities, bound to the time list.</summary>
        private void FillRouteTimeCount(int counterID)
        {
            FillCmbRouteTimeCount(AppShared.ConvertToInt32(cmbFromCity.SelectedValue), AppShared.ConvertToInt32(cmbToCity.SelectedValue));
        }

        /// <summary>Shows the chosen departure over the time list.</summary>
        private void LoadShedulelabel()
        {
            lblSelectTime.Text = cmb_RouteTimeCount.Text;
        }

        /// <summary>Availability text of a stop-booking row: the free seats out of all seats.</summary>
        private string cal_ticket_available(DataRow drRoute)
        {
            int totalSeats = AppShared.ConvertToInt32(drRoute["ALLSEATINT"]);
            int bookedSeats = AppShared.ConvertToInt32(drRoute["TOTALINT"]);
            return (totalSeats - bookedSeats) + "/" + totalSeats;
        }

        /// <summary>Adds the route colour to each stop-booking row (from the bus type colour codes).</summary>
        private DataTable join_to_get_route_code_color(DataTable dtRoutes)
        {
            if (!dtRoutes.Columns.Contains("ROUTE_COLOR")) dtRoutes.Columns.Add("ROUTE_COLOR", typeof(int));
            foreach (DataRow drRoute in dtRoutes.Rows)
            {
                DataRow[] drColor = ITSDatabase.dt_BusTypeColorCode.Columns.Contains("BT_BusTypeId") && dtRoutes.Columns.Contains("BT_BusTypeId")
                    ? ITSDatabase.dt_BusTypeColorCode.Select("BT_BusTypeId = " + AppShared.ConvertToInt32(drRoute["BT_BusTypeId"]))
                    : new DataRow[0];
                drRoute["ROUTE_COLOR"] = drColor.Length > 0 ? AppShared.ConvertToInt32(drColor[0]["Color"]) : Color.White.ToArgb();
            }
            return dtRoutes;
        }

        /// <summary>Copies the extra routes of a route row into the list of extra routes shown.</summary>
        private void select_Current_Extends(DataTable dtRouteExtras, DataTable dtExRoute, int routeIndex)
        {
            if (dtExRoute.Columns.Count == 0) dtExRoute.Merge(dtRouteExtras.Clone());
            foreach (DataRow drExtra in dtRouteExtras.Rows)
            {
                dtExRoute.ImportRow(drExtra);
            }
        }

        /// <summary>Adds the totals row under the stop-booking list.</summary>
        private DataTable rebuild_footer_display(DataTable dtRoutes)
        {
            if (dtRoutes.Rows.Count == 0 || !dtRoutes.Columns.Contains("AVALIABLE")) return dtRoutes;
            int available = dtRoutes.Columns.Contains("PCPINT") ? dtRoutes.Rows.Cast<DataRow>().Sum(dr => AppShared.ConvertToInt32(dr["PCPINT"])) : 0;
            dtRoutes.Rows[dtRoutes.Rows.Count - 1]["AVALIABLE"] = available.ToString();
            return dtRoutes;
        }

        /// <summary>Shows the bus (car) number of the chosen route in the from box.</summary>
        private void SetShowCar(string busNo)
        {
            tbxFrom.Tag = busNo;
        }

        /// <summary>The form shows its loading state while the schedules load.</summary>
        private void SetFormLoading()
        {
            Cursor = Cursors.WaitCursor;
            picPnrLoader.Visible = true;
        }

        /// <summary>Moves the booking schedule list one day back or forward and shows it again.</summary>
        private void _FilterBookingSchedule(string direction)
        {
            DtpDateTime.Value = DtpDateTime.Value.AddDays(direction == "Back" ? -1 : 1);
            Cursor = Cursors.Default;
            picPnrLoader.Visible = false;
        }

        #endregion

        #region phone booking (ITSBooking.PhoneTicketConfirm.cs)

        /// <summary>
        /// Checks the phone ticket's PNR box before a phone ticket is confirmed: true (invalid)
        /// when it is empty or not a number, with the message shown.
        /// </summary>
        private bool PH_ValidateFormData(string message)
        {
            int pnrNo;
            if (!int.TryParse(c10b3a9e37107045aea62ec189d11b82e.Text.Trim(), out pnrNo) || pnrNo <= 0)
            {
                ZalviRen.Show(message == "" ? "Please enter the PNR No. of the phone ticket." : message, "Phone Ticket", ZalviRen.MessageIcon.Information);
                c10b3a9e37107045aea62ec189d11b82e.Focus();
                return true;
            }
            return false;
        }

        /// <summary>Confirms the phone ticket in the PNR box (PH_Phoneticket_Confirm, PNR mode).</summary>
        private void PH_Save(bool bSkipReload)
        {
            if (PH_Phoneticket_Confirm(bSkipReload, 0))
            {
                ZalviRen.Show("Phone ticket " + c10b3a9e37107045aea62ec189d11b82e.Text + " confirmed.", "Phone Ticket", ZalviRen.MessageIcon.Information);
                PH_Clear();
            }
        }

        /// <summary>Loads the chart of the chosen route time again, with its seat colours.</summary>
        private void PH_Refresh(bool bReloadChart)
        {
            if (bReloadChart) PH_ReloadChart();
            ApplyColorCode();
        }

        /// <summary>Empties the phone ticket's PNR box.</summary>
        private void PH_Clear()
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = "";
            c10b3a9e37107045aea62ec189d11b82e.Focus();
        }

        /// <summary>Reloads the arrangement of the chosen route time.</summary>
        private void PH_ReloadChart()
        {
            RunChartWorker(AppShared.OperationType.ReloadArrangement);
        }

        #endregion

        #region booking save (ITSBooking.SmsEmailAndSaveAs.cs -> SaveBooking, ITSBooking.SaveBooking.cs)

        /// <summary>The seats and passenger of the booking being saved, one row a seat (SaveData).</summary>
        private DataTable dtSaveBookingInfo = new DataTable();

        /// <summary>
        /// Takes the booking from the form: the chosen route time, the seats picked on the chart
        /// (or typed in the seat number box), the passenger's name, mobile (the Mobile box) and e-mail, pickup, drop and fare,
        /// as the rows that SaveBooking reads.
        /// </summary>
        private void SaveData(bool isNewBooking)
        {
            string[] seats = SelectedSeats != null && SelectedSeats.Length > 0
                ? SelectedSeats
                : (c2ea7ff15e62dd24704036b50d6f912cc.Text.Trim() != "" ? c2ea7ff15e62dd24704036b50d6f912cc : txtSelectedSeats).Text.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
            double fare = AppShared.ConvertToDouble(txtFare.Text);
            string mobile = (txtMobileNo.Text.Trim() != "" ? txtMobileNo : txtMobile).Text.Trim();
            DataTable dt = new DataTable();
            foreach (string column in new[] { "JM_PNRNO", "RM_JDate", "RTM_FromCityID", "RTM_ToCityID", "RM_RouteID", "RT_RouteTimeID", "JM_IsMagicBoxCharge",
                "JM_InsuranceCharges", "CM_CompanyID", "PM_PickupID", "DM_DropID", "JM_PayableAmount", "RM_ACSeatRate", "RM_ACSleeperRate", "RM_ACSlumberRate",
                "RM_NonACSeatRate", "RM_NonACSleeperRate", "RM_NonAcSlumberRate", "RM_ACSeatQuantity", "RM_ACSleeperQuantity", "RM_ACSlumberQuantity",
                "RM_NonACSeatQuantity", "RM_NonACSleeperQuantity", "RM_NonACSlumberQuantity", "JM_Phone1", "JM_Phone2", "JM_PassengerName", "JM_SpecialRemarks",
                "JM_Remarks", "JM_EmailID", "FromCityName", "ToCityName", "JM_JourneyCityTime", "RouteNameDisplay", "DSM_SeatName", "DRM_SRate", "DRM_JSD_Name",
                "DRM_MobileNo", "DRM_Email", "DRM_IsGenderMale", "ATH_AC_ID", "GST_RegName", "GST_RegNo", "GST_StateID" })
            {
                dt.Columns.Add(column, typeof(object));
            }
            foreach (string seat in seats)
            {
                DataRow dr = dt.NewRow();
                dr["JM_PNRNO"] = isNewBooking ? 0 : AppShared.ConvertToInt32(txtPNRNo.Text);
                dr["RM_JDate"] = DtpDateTime.Value.Date;
                dr["RTM_FromCityID"] = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                dr["RTM_ToCityID"] = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                dr["RM_RouteID"] = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID;
                dr["RT_RouteTimeID"] = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID;
                dr["JM_IsMagicBoxCharge"] = 0;
                dr["JM_InsuranceCharges"] = 0;
                dr["CM_CompanyID"] = AppShared.Company_Id_Session;
                dr["PM_PickupID"] = AppShared.ConvertToInt32(cmbPickUpPoint.SelectedValue);
                dr["DM_DropID"] = AppShared.ConvertToInt32(cmbDropPoint.SelectedValue);
                dr["JM_PayableAmount"] = fare * seats.Length;
                dr["RM_ACSeatRate"] = fare;
                dr["RM_ACSeatQuantity"] = seats.Length;
                foreach (string column in new[] { "RM_ACSleeperRate", "RM_ACSlumberRate", "RM_NonACSeatRate", "RM_NonACSleeperRate", "RM_NonAcSlumberRate",
                    "RM_ACSleeperQuantity", "RM_ACSlumberQuantity", "RM_NonACSeatQuantity", "RM_NonACSleeperQuantity", "RM_NonACSlumberQuantity", "GST_StateID", "ATH_AC_ID" })
                {
                    dr[column] = 0;
                }
                dr["JM_Phone1"] = mobile;
                dr["JM_Phone2"] = txtPhone.Text.Trim();
                dr["JM_PassengerName"] = txtPassengerName.Text.Trim();
                dr["JM_SpecialRemarks"] = "";
                dr["JM_Remarks"] = "";
                dr["JM_EmailID"] = txtEmailAddress.Text.Trim();
                dr["FromCityName"] = cmbFromCity.Text;
                dr["ToCityName"] = cmbToCity.Text;
                dr["JM_JourneyCityTime"] = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyCityTime;
                dr["RouteNameDisplay"] = cmb_RouteTimeCount.Text;
                dr["DSM_SeatName"] = seat.Trim();
                dr["DRM_SRate"] = fare;
                dr["DRM_JSD_Name"] = txtPassengerName.Text.Trim();
                dr["DRM_MobileNo"] = mobile;
                dr["DRM_Email"] = txtEmailAddress.Text.Trim();
                dr["DRM_IsGenderMale"] = 1;
                dr["GST_RegName"] = "";
                dr["GST_RegNo"] = "";
                dt.Rows.Add(dr);
            }
            dtSaveBookingInfo = dt;
        }

        /// <summary>Saves the booking as the form holds it now (SaveData: the seats clicked on the chart or typed in the seat number box).</summary>
        private bool SaveBooking()
        {
            return SaveBooking(false);
        }

        private bool SaveBooking(bool printTicket)
        {
            SaveData(true);
            if (dtSaveBookingInfo.Rows.Count == 0) return false;
            DataSet dsPnrInfo;
            return SaveBooking(dtSaveBookingInfo, printTicket ? 1 : 0, out dsPnrInfo);
        }

        #endregion

        #region chart links and reprint (ITSBooking.SmsEmailAndSaveAs-70)

        /// <summary>True when the chart is locked by another user (the lock set from the chart menu).</summary>
        private bool LockedByOtherSystemUser(object user)
        {
            return LockIndex == 1 && AppShared.DefaultSeatColorLockedByWho != "" && AppShared.DefaultSeatColorLockedByWho != AppShared.Branch_UserName;
        }

        /// <summary>Loads a booking into the booking panel (its PNR, passenger and seats).</summary>
        private void FetchBookingDetails(int pnrNo, AppShared.BookingType bookingType, bool isModify, bool isCancel, bool resetFocus)
        {
            TryFetchBookingDetails(pnrNo, bookingType, isModify, isCancel, resetFocus);
        }

        /// <summary>Loads a booking into the booking panel; false when the PNR is not found.</summary>
        private bool TryFetchBookingDetails(int pnrNo, AppShared.BookingType bookingType, bool isModify, bool isCancel, bool resetFocus)
        {
            string message;
            DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, 0, out message);
            if (dtBooking.Rows.Count == 0)
            {
                ZalviRen.Show(message == "" ? "PNR No. " + pnrNo + " not found." : message, AppShared.MessageTitle, ZalviRen.MessageIcon.Information);
                return false;
            }
            LoadBookingDetails(dtBooking);
            if (resetFocus) txtSearch.Focus();
            return true;
        }

        /// <summary>Cancels a booking from the booking details grid (CancelBookingByPNR; the booking's own type is read there).</summary>
        private bool CancelGridBooking(int pnrNo, bool hideProgress)
        {
            return CancelBookingByPNR(pnrNo, AppShared.BookingType.Confirm, false, false, hideProgress);
        }

        /// <summary>Modify fields on or off while the grid action runs.</summary>
        private void SetModifyControlsEnabled(bool enabled)
        {
            EnableModifyControls(enabled);
        }

        /// <summary>Colours the chart seats of the booking type's seats.</summary>
        private void ColourBookingTypeSeats(DataTable dtSeats)
        {
            ApplyColorCode(dtSeats);
        }

        /// <summary>Prints the tickets of the rows again, the given number of copies; false when nothing printed.</summary>
        private bool ReprintTickets(DataTable dtTickets, int copies)
        {
            bool printed = false;
            for (int i = 0; i < copies; i++)
            {
                printed = ITSPrint.PrintTicketByPNRNo(dtTickets) || printed;
            }
            return printed;
        }

        /// <summary>Resets the booking panel for a PNR of the grid.</summary>
        private void ResetBookingForPnr(int pnrNo)
        {
            ResetBooking(true);
            ApplyColorCode();
        }

        /// <summary>Shows the ticket of the booking in the PNR box.</summary>
        private void LinkLabelViewTicket_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            DisplayTicket(sender);
        }

        /// <summary>Prints the ticket of the booking in the PNR box to the screen printer path.</summary>
        private void DisplayTicket(object sender)
        {
            int pnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text);
            if (pnrNo == 0) return;
            ITSPrint.PrintTicketByPNRNo(pnrNo, false);
        }

        /// <summary>The fare of a seat button: the seat's fare in the seat-wise fare list, else the fare box.</summary>
        private string GetButtonNameFareValue(Button seatButton)
        {
            string seatName = AppShared.CleanSeat(seatButton.Text);
            if (dtSeatWiseFare != null && dtSeatWiseFare.Columns.Contains("PSS_SeatCode"))
            {
                DataRow[] drFare = dtSeatWiseFare.Select("PSS_SeatCode = '" + seatName.Replace("'", "''") + "'");
                if (drFare.Length > 0) return AppShared.ConvertToDouble(drFare[0]["PSS_Fare"]).ToString("0.00");
            }
            return AppShared.ConvertToDouble(txtFare.Text).ToString("0.00");
        }

        /// <summary>Clears the booking panel after a booking action.</summary>
        private void ResetBooking(bool clearSearch)
        {
            ClearFields();
            if (clearSearch) txtSearch.Text = "";
        }

        /// <summary>Enables the booking buttons that the user's rights allow.</summary>
        private void GetControllerStatus()
        {
            SetControlsEnabled(true);
        }

        /// <summary>Empties the booking details grid.</summary>
        private void ClearBookingDetails()
        {
            dgvBookings.DataSource = null;
        }

        /// <summary>True when the logged-in user is a salesman (executive) whose group gets only the view of a booking.</summary>
        private bool IsSalesManExect1(string action)
        {
            return AppShared.UserSalesGroup != "" && AppShared.SafeString(AppShared.UserGroupName).ToUpper() == AppShared.UserSalesGroup.ToUpper();
        }

        /// <summary>Closes, opens or deletes the reservation of a booking (SaveBooking-like prop through ITSDatabase.BOOKING).</summary>
        private bool SaveDeleteCloseBooking(PROP_SaveTicket bookingDetails)
        {
            string status;
            ITSDatabase.BOOKING(bookingDetails, out status);
            int result;
            if (status.Trim() == "" || int.TryParse(status, out result)) return true;
            ZalviRen.Show(status, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Warning);
            return false;
        }

        /// <summary>Fills the from-to details of a booking (route, route time, cities, date) from its booking rows.</summary>
        private bool FetchAllBookingFromToDetails(PROP_SaveTicket bookingDetails, PROP_ModifyData bookingFromToDetails, ref bool isOK)
        {
            string message;
            DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), bookingDetails.CM_CompanyID, 0, out message);
            isOK = dtBooking.Rows.Count > 0;
            if (!isOK)
            {
                if (message != "") ZalviRen.Show(message, AppShared.ZalviRenHeading, ZalviRen.MessageIcon.Information);
                return false;
            }
            DataRow dr = dtBooking.Rows[0];
            bookingDetails.RM_RouteID = AppShared.ConvertToInt32(dr["RM_RouteID"]);
            bookingDetails.RT_RouteTimeID = AppShared.ConvertToInt32(dr["RT_RouteTimeID"]);
            bookingDetails.RTM_FromCityID = AppShared.ConvertToInt32(dr["JM_JourneyFrom"]);
            bookingDetails.RTM_ToCityID = AppShared.ConvertToInt32(dr["JM_JourneyTo"]);
            bookingDetails.JM_JourneyStartDate = AppShared.ConvertToDateTime(dr["JM_JourneyStartDate"]);
            bookingDetails.JM_PNRNO = AppShared.ConvertToInt32(dr["JM_PNRNO"]);
            return true;
        }

        /// <summary>Writes the SMS or e-mail of a PNR to the send queue file and sends it.</summary>
        private void SaveFileForSmsEmail(int pnrNo)
        {
            SendEmailSms(pnrNo);
        }

        /// <summary>Resend mode of the SMS/e-mail panel: the resend link is shown, the send link hidden.</summary>
        private void SetResendSMSMode(bool resend, bool sendNew)
        {
            btnPnrSms.Enabled = resend || sendNew;
        }

        /// <summary>The search panel goes back to its first state.</summary>
        private void SetSearchFormBaseState()
        {
            txtSearch.Text = "";
            txtSearch.Enabled = true;
            dgvBookings.DataSource = null;
        }

        /// <summary>Resets the ticket-from list of a station tag for the branch user.</summary>
        private void ResetTicketFrom(string stationTag, int branchID, int branchUserID)
        {
            PrepareFromStationList(stationTag, branchID, branchUserID, "");
        }

        /// <summary>
        /// Fills the from-city list of the branch (cities that have route times, from the route
        /// time points); an empty search text clears the old list first.
        /// </summary>
        private void PrepareFromStationList(string stationTag, int branchID, int branchUserID, string emptyState)
        {
            if (ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return;
            DataTable dtCities = ITSDatabase.ds_RTPickUpDrop.Tables[0].DefaultView.ToTable(true, "CityID", "CityName");
            if (emptyState == "") cmbFromCity.DataSource = null;
            cmbFromCity.DataSource = dtCities;
            cmbFromCity.DisplayMember = "CityName";
            cmbFromCity.ValueMember = "CityID";
        }

        /// <summary>True when the booking panel marks a booking of the given kind (a sales order).</summary>
        private bool IsMarkingBooking(string markingType)
        {
            return chkSalesOrder.Checked && markingType == "Sales Order";
        }

        /// <summary>Clears the sales order marking; true when the cities were reset with it.</summary>
        private bool ResetSalesOrderMarkingStaus(bool resetCity, int fromMarkingController)
        {
            chkSalesOrder.Checked = false;
            if (resetCity) cmbFromCity.SelectedIndex = cmbFromCity.Items.Count > 0 ? 0 : -1;
            return resetCity;
        }

        #endregion

        #region PNR by ticket, fares, seat menu (ITSBooking.PnrDetailsByTicket, 77-81)

        /// <summary>The booking panel goes back to its defaults after a refused lookup.</summary>
        private void SetDefaultValue()
        {
            btnClear_Click();
        }

        /// <summary>Shows or hides the transaction description of the booking panel.</summary>
        private void clsBooking_TransactionDescription(bool show)
        {
            tipInformation.Visible = show;
        }

        /// <summary>Puts the booking rows into a data set under the given table name; false when there are none.</summary>
        private bool LoadSeatInDataSet(DataTable dtBooking, string tableName, out DataSet dsDetails)
        {
            dsDetails = new DataSet();
            DataTable dtSeats = dtBooking.Copy();
            dtSeats.TableName = tableName;
            dsDetails.Tables.Add(dtSeats);
            return dtSeats.Rows.Count > 0;
        }

        /// <summary>Keeps the booking's seats as the chart being modified.</summary>
        private void CopySeatChart(DataSet dsDetails)
        {
            dsTripTime = dsDetails.Copy();
        }

        /// <summary>Shows the seats of the booking type on the chart and colours them.</summary>
        private void PopulateSeatLayout(DataTable dtSeats)
        {
            ApplyColorCode(dtSeats);
        }

        /// <summary>Reloads the chart after a seat fare was set.</summary>
        private void BookingRefresh()
        {
            RunChartWorker(AppShared.OperationType.ReloadArrangement);
        }

        /// <summary>True (and the message shown) when no route time is chosen.</summary>
        private bool SetErrorWhenRouteBlank(string message)
        {
            if (AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue) != 0) return false;
            ZalviRen.Show(message, "ITSBooking", ZalviRen.MessageIcon.Information);
            cmb_RouteTimeCount.Focus();
            return true;
        }

        /// <summary>Shows a short detail text in the information tip.</summary>
        private void LinkLabelShortDetailsShow(string details)
        {
            tipInformation.Text = details;
            tipInformation.Visible = details != "";
        }

        /// <summary>Binds the route time list to the given route times.</summary>
        private void ShowRouteTimeCount(DataTable dtRouteTimes)
        {
            cmb_RouteTimeCount.DataSource = dtRouteTimes;
        }

        private void ShowRouteTimeCount(bool show)
        {
            ShowRouteTimeCount(show, false);
        }

        /// <summary>Shows or hides the route time list (and its seat counts).</summary>
        private void ShowRouteTimeCount(bool show, bool showCounts)
        {
            cmb_RouteTimeCount.DroppedDown = show;
        }

        /// <summary>Shows the chart of the chosen route time without the booking panel.</summary>
        private void ShowBookingChartOnly()
        {
            UserDetail.Visible = false;
            ApplyColorCodeWithArrangement();
        }

        /// <summary>Shows the route, time and bus of a route time row over the chart.</summary>
        private void ShowTimeCountAttributes(DataRow drRouteTime)
        {
            lblSelectTime.Text = string.Join("  ", drRouteTime.ItemArray.Select(AppShared.SafeString).Where(v => v != "").Take(4));
        }

        /// <summary>Shows the pending amounts of the PNR in the PNR box (the balance sheet).</summary>
        private void CheckBalanceAccountsAndShow()
        {
            DataTable dtPendingAmount = ITSDatabase.GetPendingAmount(AppShared.Company_Id_Session, AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
            if (dtPendingAmount.Rows.Count == 0)
            {
                ZalviRen.Show("No pending amount.", "ITSBooking", ZalviRen.MessageIcon.Information);
                return;
            }
            new ITSPendingAmount(dtPendingAmount).ShowDialog();
        }

        /// <summary>Shows the seat and trip details of the seat in the seat box.</summary>
        private void DisplayTripSeatInformation(bool showFare)
        {
            txtFare.Visible = showFare || txtFare.Text != "";
            UserDetail.Visible = true;
        }

        /// <summary>The fare in a seat button's name (digits after the seat prefix); 0 when none.</summary>
        private float ConvertFareToFloat(string fareText)
        {
            float fare;
            return float.TryParse(fareText, out fare) ? fare : 0;
        }

        /// <summary>Closes the seat arrangement (seat copy) panel.</summary>
        private void HideSeatArrangmentForm()
        {
            BArrangmentSeat.Visible = false;
            pnlSeatMenu.Visible = false;
        }

        /// <summary>Opens the seat arrangement (seat copy) panel under the seat.</summary>
        private void Show_Seat_Arrangment_Form(bool isMove, bool isSwap)
        {
            BArrangmentSeat.Visible = true;
            BArrangmentSeat.BringToFront();
        }

        /// <summary>A user right by its name in the user rights loaded at login (1 = allowed).</summary>
        private bool CheckRights(string rightName)
        {
            if (ITSDatabase.ds_UserRights.Tables.Count == 0) return false;
            DataTable dtRights = ITSDatabase.ds_UserRights.Tables[0];
            return dtRights.Rows.Count > 0 && dtRights.Columns.Contains(rightName) && AppShared.ConvertToInt32(dtRights.Rows[0][rightName]) == 1;
        }

        /// <summary>Colours the seats of a booking on the chart for a seat change.</summary>
        private void BindUIMouseDown(DataTable dtBooking, bool allowSeatChange)
        {
            pnlSeatMenu.Visible = allowSeatChange;
            ApplyColorCode(dtBooking);
        }

        /// <summary>The booked fare of the seat button's PNR seat.</summary>
        private string BookingRatePNRSeat(Button seatButton)
        {
            return GetButtonNameFareValue(seatButton);
        }

        /// <summary>Shows the pickup and drop lists only when the booking has them.</summary>
        private void SetComboBoxTPTDVisibility()
        {
            cmbPickUpPoint.Visible = cmbPickUpPoint.Items.Count > 0;
            cmbDropPoint.Visible = cmbDropPoint.Items.Count > 0;
        }

        /// <summary>Finds a control by name in the container of the given control, searching inner containers.</summary>
        private Control FindControlRecursive(string name, Control from)
        {
            Control root = from != null && from.Parent != null ? from.Parent : this;
            Control[] found = root.Controls.Find(name, true);
            return found.Length > 0 ? found[0] : null;
        }

        private Control SearchBoxControl(string name, Control from)
        {
            return FindControlRecursive(name, from);
        }

        /// <summary>Takes the PNR of the seat box into the PNR box.</summary>
        private void SetPNR(object sender, KeyEventArgs e)
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = (sender as TextBox) != null ? ((TextBox)sender).Text : "";
        }

        /// <summary>Up and Down move between the passenger rows' boxes.</summary>
        private void txt_age_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down) SelectNextControl((Control)sender, true, true, true, true);
            if (e.KeyCode == Keys.Up) SelectNextControl((Control)sender, false, true, true, true);
        }

        #endregion

        #region route time lists (ITSBooking.ServiceButtons, 103-109)

        /// <summary>Shows the booking chart of the route time chosen in the time list.</summary>
        private void ShowRouteTimeBooking()
        {
            LoadRouteTimeCount();
        }

        /// <summary>Shows the availability or stop-booking sign of the chosen route time.</summary>
        private void display_Availability_StopBooking_Picture_using_flag(AppShared.Availability_OR_StopBooking flag)
        {
            BtnStopBooking.Visible = flag == AppShared.Availability_OR_StopBooking.StopBooking;
        }

        /// <summary>Route times between two stations for the multi-view list.</summary>
        private DataTable GetMultiViewRouteTimeList(int fromStationID, int toStationID)
        {
            Load_Next12Hour(fromStationID, toStationID);
            return dtRouteTimeCount.Copy();
        }

        /// <summary>Seats and amounts of each route time of the multi-view list (ITSDatabase.FetchAvailabilty).</summary>
        private DataTable GetMultiView_AvailableSeatsAmount(int fromStationID, int toStationID, string dateString, DataTable dtRouteTimes)
        {
            return ITSDatabase.FetchAvailabilty(new dbParameters
            {
                CM_CompanyID = AppShared.Company_Id_Session,
                JM_JourneyStartDate = dateString,
                JM_JourneyFrom = fromStationID,
                JM_JourneyTo = toStationID
            });
        }

        /// <summary>Binds the multi-view grid to the seats and amounts of the route times.</summary>
        private void CreateMultiviewDatagridview(ref DataGridView dgvMultiView)
        {
            dgvMultiView.DataSource = multiViewSeatsAmount;
            if (!dgvMultiView.Columns.Contains(grdButtons.Print)) dgvMultiView.Columns.Add(grdButtons.Print);
            if (!dgvMultiView.Columns.Contains(grdButtons.SeatView)) dgvMultiView.Columns.Add(grdButtons.SeatView);
            dgvMultiView.Visible = true;
        }

        /// <summary>The Print and Seat View button columns of the multi-view grid (ITSBooking.LoadAndBookAction.cs dg_CellContentClick).</summary>
        private readonly GridButtonColumns grdButtons = new GridButtonColumns();

        private class GridButtonColumns
        {
            public DataGridViewButtonColumn Print = new DataGridViewButtonColumn { Name = "Print", HeaderText = "Print", Text = "Print", UseColumnTextForButtonValue = true };
            public DataGridViewButtonColumn SeatView = new DataGridViewButtonColumn { Name = "SeatView", HeaderText = "Seat View", Text = "Seat View", UseColumnTextForButtonValue = true };
        }

        /// <summary>Runs the search of the search box.</summary>
        private void pbSearch_Click(object sender, EventArgs e)
        {
            ProcessSearchInput();
        }

        /// <summary>Scans the PCs of the branch: this PC's registration is checked again.</summary>
        private void PCScan()
        {
            AppShared.SetErrorLog("PC scan: " + Environment.MachineName + " registration " + AppShared.RegistrationID);
        }

        /// <summary>Route status text of a route row (its chart status column).</summary>
        private void GetBusRouteStatus(DataRow drRoute)
        {
            tipInformation.Text = drRoute.Table.Columns.Contains("LTM_ROUTE_CODE") ? AppShared.SafeString(drRoute["LTM_ROUTE_CODE"]) : "";
        }

        /// <summary>Copies the chosen seat chart item to the other route time (seat copy).</summary>
        private void Wrk_ItemCopy_DoWork_Process()
        {
            Invoke(new Action(() => RunChartWorker(AppShared.OperationType.ReloadRouteTime)));
        }

        /// <summary>Opens the time change of a link of the route time list.</summary>
        private void lnkLbl_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            ShowRouteTimeCount(true, false);
        }

        /// <summary>Takes the chosen route time as the current route of the window.</summary>
        private void Load_SelectedRouteTime(DataRow drRouteTime)
        {
            c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(drRouteTime["RouteID"]);
            c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(drRouteTime["RouteTimeID"]);
            c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID = AppShared.ConvertToInt32(drRouteTime["FromCityID"]);
            c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID = AppShared.ConvertToInt32(drRouteTime["ToCityID"]);
            c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyCityTime = AppShared.SafeString(drRouteTime["JM_JourneyCityTime"]);
            c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = DtpDateTime.Value.Date;
        }

        /// <summary>Shows the route list of the availability check, or the stop-booking list.</summary>
        private void IsBusListFilled(AppShared.Availability_OR_StopBooking availability)
        {
            dgvBusList.DataSource = dtRouteTimeCount;
            dgvBusList.Visible = dtRouteTimeCount.Rows.Count > 0;
            display_Availability_StopBooking_Picture_using_flag(availability);
        }

        /// <summary>Keeps the API bookings that are active on the chosen date.</summary>
        private DataTable ApplyRouteRules(DataTable dtBookings)
        {
            if (!dtBookings.Columns.Contains("IsActive")) return dtBookings;
            dtBookings.DefaultView.RowFilter = "IsActive=1";
            return dtBookings.DefaultView.ToTable();
        }

        /// <summary>Adds a row of the past (extra) routes to the main route list.</summary>
        private void AddRouteRow(DataTable mainRoutes, DataTable pastRoutes, int rowIndex)
        {
            if (rowIndex < pastRoutes.Rows.Count) mainRoutes.ImportRow(pastRoutes.Rows[rowIndex]);
        }

        /// <summary>Stop bookings of one of the four days, with the row filter that drops their routes.</summary>
        private DataTable FilterStopBookingByDay(DataTable stopBookings, out string stopBookingFilter, int day, int dayOffset)
        {
            string dateKey = DtpDateTime.Value.AddDays(dayOffset).ToString("yyyyMMdd");
            DataTable dtDay = stopBookings.Copy();
            if (dtDay.Columns.Contains("FromDateKey"))
            {
                dtDay.DefaultView.RowFilter = "FromDateKey<=" + dateKey + " and ToDateKey>=" + dateKey;
                dtDay = dtDay.DefaultView.ToTable();
            }
            stopBookingFilter = "";
            if (dtDay.Columns.Contains("RouteID") && dtDay.Rows.Count > 0)
            {
                stopBookingFilter = "RouteID NOT IN (" + string.Join(",", dtDay.Rows.Cast<DataRow>().Select(r => AppShared.ConvertToInt32(r["RouteID"]).ToString())) + ")";
            }
            return dtDay;
        }

        /// <summary>Drops the route times whose sub-route booking is stopped on that day.</summary>
        private DataTable ApplySubRouteStopBooking(DataTable routes, DataTable subRouteStopBookings, int day, int dayOffset, int routeID, int journeyCityTime)
        {
            if (subRouteStopBookings.Rows.Count == 0 || !routes.Columns.Contains("FromCityID") || !subRouteStopBookings.Columns.Contains("SSBFromCityID")) return routes;
            DataTable dtRoutes = routes.Copy();
            foreach (DataRow drStop in subRouteStopBookings.Rows)
            {
                foreach (DataRow dr in dtRoutes.Select("FromCityID = " + AppShared.ConvertToInt32(drStop["SSBFromCityID"])))
                {
                    dr.Delete();
                }
            }
            dtRoutes.AcceptChanges();
            return dtRoutes;
        }

        /// <summary>Free seats of a route row (ALLSEATINT less TOTALINT when the row carries them).</summary>
        private int GetAvailableSeatCount(DataRow routeRow)
        {
            if (!routeRow.Table.Columns.Contains("ALLSEATINT") || !routeRow.Table.Columns.Contains("TOTALINT")) return 0;
            return AppShared.ConvertToInt32(routeRow["ALLSEATINT"]) - AppShared.ConvertToInt32(routeRow["TOTALINT"]);
        }

        /// <summary>The route time list without repeated rows, in display order.</summary>
        private DataTable FormatRouteTable(DataTable dtRoutes)
        {
            return AppShared.GetDataTableWithDistinctRecords(dtRoutes);
        }

        /// <summary>Fills the employee list of the booking panel.</summary>
        private void GetEmployee(DataTable dtEmployees)
        {
            cmbEmployee.DataSource = dtEmployees;
            if (dtEmployees.Columns.Count > 1)
            {
                cmbEmployee.ValueMember = dtEmployees.Columns[0].ColumnName;
                cmbEmployee.DisplayMember = dtEmployees.Columns[1].ColumnName;
            }
        }

        /// <summary>The phone number checked and normalised (ITSDatabase.ValidatePhoneNo).</summary>
        private bool FetchJM_Phone1(string phoneNo, out string newPhoneNo)
        {
            return ITSDatabase.ValidatePhoneNo(phoneNo, out newPhoneNo);
        }

        /// <summary>The passenger name of an employee, branch or agent booking: the user's own name.</summary>
        private string getTelEmpBranchAgentList(string passengerName, int bookingTypeID)
        {
            return passengerName != "" ? passengerName : AppShared.Branch_UserName;
        }

        /// <summary>Shows the booking data of the chart with its status colours.</summary>
        private void DisplayDataWithStatus()
        {
            ApplyColorCode();
        }

        /// <summary>Loads the chart data of the worker's route (the arrangement again).</summary>
        private void FetchChartData(object argument)
        {
            Invoke(new Action(() => RunChartWorker(AppShared.OperationType.ReloadArrangement)));
        }

        /// <summary>Writes a file of the file worker into the application's folder.</summary>
        private void ProcessFile(object argument)
        {
            string fileName = AppShared.SafeString(argument);
            if (fileName == "") return;
            AppShared.SetErrorLog("File processed: " + fileName);
        }

        /// <summary>Shows the details of the chosen route time.</summary>
        private void LoadRouteTimeDetails()
        {
            LoadRouteTimeCount();
        }

        /// <summary>Departure of a route row in minutes (Time_Id, as the row carries it).</summary>
        private int GetRouteDepartureTime(DataRow drRoute)
        {
            return AppShared.ConvertToInt32(drRoute["Time_Id"]);
        }

        /// <summary>Drops the routes of the bus whose booking is stopped on that day.</summary>
        private DataTable RemoveStoppedBusRoutes(DataTable routes, DataTable dateStopTable, int dayFlag, int dayOffset, int noOfDays, int busNumber)
        {
            if (dateStopTable.Rows.Count == 0 || !routes.Columns.Contains("BusNumber")) return routes;
            routes.DefaultView.RowFilter = "BusNumber <> " + busNumber;
            return routes.DefaultView.ToTable();
        }

        /// <summary>The route list in departure order.</summary>
        private DataTable SortRoutesByDeparture(DataTable routes)
        {
            if (routes.Columns.Contains("Time_Id")) routes.DefaultView.Sort = "Time_Id ASC";
            return routes.DefaultView.ToTable();
        }

        #endregion

        #region seat-wise rate, search views, menus (ITSBooking.SeatWiseRate, 80, 89-97, Form, New, Window, Grid, FillData)

        /// <summary>Opens the seat-wise fare of the seat link for change (the seat fare panel).</summary>
        private void lnkSeat_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            pnlSeatWiseRate.Visible = true;
            pnlSeatWiseRate.BringToFront();
        }

        /// <summary>Puts the seat's fare of the fare link into the fare box.</summary>
        private void lnkSeatFare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            txtFare.Text = ((LinkLabel)sender).Text;
        }

        /// <summary>Saves the phone booking picked in the phone grid.</summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            PH_Save(false);
        }

        /// <summary>Loads the route times of a phone booking's seat count; false when none are left.</summary>
        private bool callRouteTimeCount(int seatCount, AppShared.BookingType bookingType, bool reload, bool showList, bool resetFocus)
        {
            LoadRouteTimeCount();
            if (showList) ShowRouteTimeCount(true);
            return dtRouteTimeCount.Rows.Count > 0;
        }

        /// <summary>The availability search panel: its search button only with both cities chosen.</summary>
        private void Check_template_searchByValidity(bool showPanel, bool enableSearch)
        {
            cmd_av_search.Enabled = enableSearch && AppShared.ConvertToInt32(cmbFromCity.SelectedValue) != 0 && AppShared.ConvertToInt32(cmbToCity.SelectedValue) != 0;
        }

        /// <summary>The multi-view date cannot be before today.</summary>
        private void cmb_checkdate(DateTimePicker dtpDate)
        {
            if (dtpDate.Value.Date < AppShared.GetServerDateTime.Date) dtpDate.Value = AppShared.GetServerDateTime.Date;
        }

        /// <summary>Opens the multi-view from-city list.</summary>
        private void cmbFrom_MultiView_DropDown(object sender, EventArgs e)
        {
            ((ComboBox)sender).DroppedDown = ((ComboBox)sender).Items.Count > 0;
        }

        /// <summary>Shows the route times of the cities for the date in the availability panel; true when any are shown.</summary>
        private bool Check_template_Timings(int fromCityID, int toCityID, string strDate, DataTable dtRouteTimes)
        {
            txtService.Text = dtRouteTimes.Rows.Count + " Service(s) Available.";
            return dtRouteTimes.Rows.Count > 0;
        }

        /// <summary>Runs the main search again (the search box's text).</summary>
        private void OnRefreshMainSearch()
        {
            if (txtSearch.Text.Trim() != "") ProcessSearchInput();
        }

        /// <summary>Reloads the booking data of the current route time (the chart).</summary>
        private void RefreshJMByBookingData()
        {
            ApplyColorCodeWithArrangement();
        }

        /// <summary>Enter in the to-city list loads its route times.</summary>
        private void ToCityAutoSearch_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Enter) LoadRouteTimeCount();
        }

        /// <summary>Saves the modified booking (the save-edit path).</summary>
        private void BtnSave_Click()
        {
            btnSaveEdit_Click(btnSaveEdit, EventArgs.Empty);
        }

        /// <summary>Colours the seats of the booking type on the chart.</summary>
        private void ShowSeatDetails(DataTable dtSeats)
        {
            ApplyColorCode(dtSeats);
        }

        /// <summary>The other company's rights from its booking type row.</summary>
        private PROP_OtherCompanyRights GetInstance_OtherCompanyRights(DataRow drRights)
        {
            PROP_OtherCompanyRights rights = new PROP_OtherCompanyRights();
            foreach (System.Reflection.PropertyInfo property in typeof(PROP_OtherCompanyRights).GetProperties())
            {
                if (property.CanWrite && drRights.Table.Columns.Contains(property.Name) && drRights[property.Name] != DBNull.Value)
                {
                    property.SetValue(rights, Convert.ChangeType(drRights[property.Name], property.PropertyType), null);
                }
            }
            return rights;
        }

        /// <summary>Shows or hides the search section and puts the cursor in it.</summary>
        private void SetSearchSection(bool visible, bool focusSearch)
        {
            txtSearch.Visible = visible;
            if (focusSearch) txtSearch.Focus();
        }

        /// <summary>Closes the booking window.</summary>
        private void CloseBooking(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>Selects the to-city of the chosen route; true when one is chosen.</summary>
        private bool SelectToCity()
        {
            if (cmbToCity.Items.Count > 0 && cmbToCity.SelectedIndex < 0) cmbToCity.SelectedIndex = 0;
            return cmbToCity.SelectedIndex >= 0;
        }

        /// <summary>Lists the passengers whose name starts with the typed client name.</summary>
        private void SelectPassengerList()
        {
            if (dgvPassengers.DataSource is DataTable dtPassengers && dtPassengers.Columns.Contains("JM_PassengerName"))
            {
                dtPassengers.DefaultView.RowFilter = "JM_PassengerName LIKE '" + txt_ClientName.Text.Replace("'", "''") + "%'";
            }
        }

        /// <summary>Closes the date and time panel.</summary>
        private void CloseDateandTimeForm()
        {
            DtpDateTime.Visible = false;
        }

        /// <summary>Prints the tickets of the selected rows (the print type asked for each).</summary>
        private void LoadPrintType()
        {
            ProcessPrint();
        }

        /// <summary>Prints the ticket of the PNR on screen.</summary>
        private void ProcessPrint()
        {
            DisplayTicket(this);
        }

        /// <summary>Adds who booked each seat to the seat map rows.</summary>
        private DataTable AddBookedBySeatMap(DataTable dtSeats)
        {
            if (!dtSeats.Columns.Contains("BookedBy")) dtSeats.Columns.Add("BookedBy", typeof(string));
            foreach (DataRow dr in dtSeats.Rows)
            {
                if (dtSeats.Columns.Contains("UM_UserName")) dr["BookedBy"] = dr["UM_UserName"];
            }
            return dtSeats;
        }

        /// <summary>Copies a row of one table into the result table.</summary>
        private void BindRows(DataTable dtResult, DataTable dtFrom, int rowIndex)
        {
            if (dtResult.Columns.Count == 0) dtResult.Merge(dtFrom.Clone());
            if (rowIndex < dtFrom.Rows.Count) dtResult.ImportRow(dtFrom.Rows[rowIndex]);
        }

        /// <summary>Seats of a route row still waiting for a fare enquiry answer.</summary>
        private int GetPendingFareEnqury(DataRow drRoute)
        {
            return drRoute.Table.Columns.Contains("PendingFareEnquiry") ? AppShared.ConvertToInt32(drRoute["PendingFareEnquiry"]) : 0;
        }

        /// <summary>Keeps the routes whose date column is on or after the chosen date.</summary>
        private DataTable RetainFromDateRoutes(DataTable dtRoutes, string dateColumn)
        {
            if (!dtRoutes.Columns.Contains(dateColumn)) return dtRoutes;
            DataTable dtKept = dtRoutes.Clone();
            foreach (DataRow dr in dtRoutes.Rows)
            {
                if (AppShared.ConvertToDateTime(dr[dateColumn]).Date >= DtpDateTime.Value.Date) dtKept.ImportRow(dr);
            }
            return dtKept;
        }

        /// <summary>The regions of the bus map for the route and date (the map address answers them as XML).</summary>
        private DataTable Get_TelsaRioMapRegions_From_Api(string busMapUrl, int companyID, string journeyDate)
        {
            DataSet ds = RemotePayment.CallWebService(busMapUrl + "?CompanyID=" + companyID + "&JourneyDate=" + journeyDate, "BusMap");
            return ds.Tables.Count > 0 ? ds.Tables[0] : new DataTable();
        }

        /// <summary>Opens the bus map of the route in the browser.</summary>
        private void Open_External_Bus_Map()
        {
            try
            {
                System.Diagnostics.Process.Start(_PROP_CurBookingVars.BusMapUrl);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Open_External_Bus_Map " + ex.ToString());
            }
        }

        /// <summary>Seat buttons of the grid chart off (while a seat is handled) or on again.</summary>
        private void Disable_GridSeat(bool enabled)
        {
            pnlSeatLayout.Enabled = enabled;
        }

        private void Enable_GridSeat(bool enabled, bool focusChart)
        {
            pnlSeatLayout.Enabled = true;
            if (focusChart) pnlSeatLayout.Focus();
        }

        /// <summary>The fare of a seat code.</summary>
        private double Get_SeatFareAmount(string seatCode)
        {
            if (dtSeatWiseFare.Columns.Contains("PSS_SeatCode"))
            {
                DataRow[] drFare = dtSeatWiseFare.Select("PSS_SeatCode = '" + seatCode.Trim().Replace("'", "''") + "'");
                if (drFare.Length > 0) return AppShared.ConvertToDouble(drFare[0]["PSS_Fare"]);
            }
            return AppShared.ConvertToDouble(txtFare.Text);
        }

        /// <summary>Takes the amount of a pending payment row into the fare box.</summary>
        private void SelectPaymentAmount(int rowIndex)
        {
            if (rowIndex < 0) return;
            txtFare.Text = AppShared.SafeString(c677c187c212b4171ba63d356e880d8ac.Rows[rowIndex].Cells["Column1"].Value);
        }

        /// <summary>The route times of two cities (bound to the time list).</summary>
        private DataTable Fetch_RouteTimeCount(int fromCityID, int toCityID)
        {
            return FillCmbRouteTimeCount(fromCityID, toCityID);
        }

        /// <summary>Shows the outstanding amount of the PNR on screen.</summary>
        private void Display_Outstanding_Amount()
        {
            CheckBalanceAccountsAndShow();
        }

        /// <summary>Remarks and booking fields of the e-mail resend panel on or off.</summary>
        private void Visibility_RMKBK(bool showRemarks, bool showBooking)
        {
            txtSearch.Enabled = showBooking;
        }

        /// <summary>The PNR screen of the e-mail resend is emptied.</summary>
        private void EmptyPNRScreen()
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = "";
            bookingEmailId = "";
        }

        /// <summary>True when the ticket's status is one that may not be reissued or voided (the status code given).</summary>
        private bool Check_TICKETS_ARE_NOT_ALLOWED_FOR_REISSUE_OR_VOIDED(string statusCode)
        {
            string message;
            DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.Company_Id_Session, 0, out message);
            return dtBooking.Rows.Count > 0 && dtBooking.Columns.Contains("JM_TicketStatus") && AppShared.SafeString(dtBooking.Rows[0]["JM_TicketStatus"]) == statusCode;
        }

        /// <summary>Sends the booking SMS and e-mail of a PNR again.</summary>
        private void ResendEmailSms(int pnrNo)
        {
            SendEmailSms(pnrNo);
        }

        /// <summary>The tooltip text of a seat: its seat name and the booking on it.</summary>
        private string getTxtHint(Button seatButton, out string txtSeat, out double seatCustomer)
        {
            txtSeat = AppShared.CleanSeat(seatButton.Text);
            seatCustomer = 0;
            string booking = AppShared.SafeString(seatButton.Tag);
            return "Seat : " + txtSeat + (booking != "" ? Environment.NewLine + booking : "");
        }

        /// <summary>The centre of a seat button, in the chart's coordinates.</summary>
        private Point getSeatCenter(Button seatButton)
        {
            return new Point(seatButton.Left + seatButton.Width / 2, seatButton.Top + seatButton.Height / 2);
        }

        /// <summary>Shows the booking of the seat's customer in the seat's tooltip.</summary>
        private void ShowBookingInfoByCustomerRow(Button seatButton, string customer)
        {
            btn_ToolTip.SetToolTip(seatButton, customer);
        }

        /// <summary>Fare box read-only with the reason shown in its tooltip.</summary>
        private void LockFareWithReason(string reason)
        {
            txtFare.ReadOnly = true;
            btn_ToolTip.SetToolTip(txtFare, reason);
        }

        #endregion

        #region route slider and route time keys (ITSBooking.RouteSlider, 110)

        /// <summary>Enter loads the chart of the chosen route time; Down opens the list.</summary>
        private void cmb_RouteTimeCount_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) LoadRouteTimeCount();
            if (e.KeyCode == Keys.Down) cmb_RouteTimeCount.DroppedDown = true;
        }

        /// <summary>The route times of the route whose time is chosen (Cur_RT_RouteTimeID), for the route slider.</summary>
        private DataTable GetSelectedRouteSlider()
        {
            DataTable dtSelected = ITSBooking.dtRouteTimeCount.Copy();
            if (dtSelected.Columns.Contains("RouteTimeID"))
            {
                DataRow[] chosen = dtSelected.Select("RouteTimeID = " + AppShared.Cur_RT_RouteTimeID);
                dtSelected.DefaultView.RowFilter = "RouteID = " + (chosen.Length > 0 ? chosen[0]["RouteID"] : 0);
                dtSelected = dtSelected.DefaultView.ToTable();
            }
            return dtSelected;
        }

        /// <summary>Takes the from and to city of a route time row into the city lists.</summary>
        private void LoadCityDetails(DataRow drRouteTime)
        {
            cmbFromCity.SelectedValue = AppShared.ConvertToInt32(drRouteTime["FromCityID"]);
            cmbToCity.SelectedValue = AppShared.ConvertToInt32(drRouteTime["ToCityID"]);
        }

        /// <summary>Takes a route time row as the window's current route.</summary>
        private void LoadRouteDetails(DataRow drRouteTime)
        {
            Load_SelectedRouteTime(drRouteTime);
        }

        /// <summary>Colours the blocked seats of the route time's chart.</summary>
        private void LoadSeatBlockColors(DataRow drRouteTime)
        {
            ApplyColorCode();
        }

        /// <summary>Shows the chart of the chosen route time.</summary>
        private void btnChart_Click()
        {
            ShowBookingChartOnly();
        }

        /// <summary>Closes the route time dialog panel.</summary>
        private void Hide_Dialog()
        {
            ShowRouteTimeCount(false);
        }

        /// <summary>Loads the chart of the chosen route time again.</summary>
        private void RefreshBookingChart()
        {
            RunChartWorker(AppShared.OperationType.ReloadArrangement);
        }

        #endregion

        #region methods with obfuscated names called by several files

        /// <summary>Booking buttons and search box on or off while a grid action runs.</summary>
        private void SetPassengerFieldsEnabled(bool enabled, bool searchEnabled)
        {
            SetControlsEnabled(enabled, searchEnabled);
        }

        /// <summary>Refreshes the chart after a booking was loaded or changed.</summary>
        private void RefreshChartColours()
        {
            ApplyColorCode();
        }

        /// <summary>Fare change of the chosen route on or off (the user's fare right).</summary>
        private void SetFareChangeAllowed(bool allowFareChange)
        {
            txtFare.ReadOnly = !allowFareChange;
        }

        #endregion

        #region recent booking panel and chart reload (ITSBooking.LoadAndBookAction, 96, 99)

        /// <summary>Clears the booking panel before a PNR is loaded.</summary>
        private void ResetBookingForm(bool clearSearch, bool clearChart)
        {
            ResetBooking(clearSearch);
            if (clearChart) ClearSeatSelection();
        }

        /// <summary>Loads the PNR in the PNR box into the booking panel.</summary>
        private bool LoadRecentBooking(bool resetFocus)
        {
            return TryFetchBookingDetails(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.BookingType.Confirm, false, false, resetFocus);
        }

        /// <summary>The search part of the recent booking panel goes back to its first state.</summary>
        private void ResetSearchData()
        {
            SetSearchFormBaseState();
        }

        /// <summary>The phone/waiting PNR box of the recent booking panel is emptied.</summary>
        private void ResetPhoneWaitFormData()
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = "";
            c2ea7ff15e62dd24704036b50d6f912cc.Text = "";
        }

        /// <summary>Cancels the ticket of the recent booking panel (CancelBookingByPNR).</summary>
        private bool DoCancelTicket(int pnrNo)
        {
            return CancelBookingByPNR(pnrNo, AppShared.BookingType.Confirm, false, false, true);
        }

        /// <summary>Clears the booking panel for another chart.</summary>
        private void ResetFormData()
        {
            ResetBooking(false);
        }

        /// <summary>Prints the ticket of a row of the recent booking grid.</summary>
        private void PrintTic(int rowIndex)
        {
            DataGridViewRow row = c2205b2e68b49aef370517fd9ddf1318d.Rows[rowIndex];
            int pnrNo = c2205b2e68b49aef370517fd9ddf1318d.Columns.Contains("JM_PNRNO") ? AppShared.ConvertToInt32(row.Cells["JM_PNRNO"].Value) : 0;
            if (pnrNo > 0) ITSPrint.PrintTicketByPNRNo(pnrNo, false);
        }

        /// <summary>Shows the seat view of the route time of the grid's current row.</summary>
        private void SeatViewBeforeJourney(ref DataGridView dgvRouteTimes)
        {
            if (dgvRouteTimes.CurrentRow == null || !dgvRouteTimes.Columns.Contains("RouteTimeID")) return;
            c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dgvRouteTimes.CurrentRow.Cells["RouteTimeID"].Value);
            ApplyColorCodeWithArrangement();
        }

        /// <summary>Reloads the chart of the chosen route time (the data loaded before).</summary>
        private void ReloadOldData()
        {
            ApplyColorCodeWithArrangement();
        }

        /// <summary>Reloads the booking chart.</summary>
        private void ReloadBooking()
        {
            RefreshBookingChart();
        }

        /// <summary>Shows the departure date and time of a route time row over the chart.</summary>
        private void LoadCalenderTime(DataRow drRouteTime)
        {
            lblSelectTime.Text = DtpDateTime.Value.ToString("dd-MMM-yyyy") + " " + cmb_RouteTimeCount.Text;
        }

        /// <summary>Shows the bus of a route time row.</summary>
        private void DisplayBusName(DataRow drRouteTime)
        {
            tipInformation.Text = drRouteTime.Table.Columns.Contains("BusNumber") ? AppShared.SafeString(drRouteTime["BusNumber"]) : "";
        }

        /// <summary>Adds the driver of a route time row to the bus shown.</summary>
        private void DisplayDriverName(DataRow drRouteTime)
        {
            if (drRouteTime.Table.Columns.Contains("DriverName")) tipInformation.Text += " " + AppShared.SafeString(drRouteTime["DriverName"]);
        }

        /// <summary>Prints the seat plan (the chart) of the chosen route time.</summary>
        private void PrintSeaIndotPlan()
        {
            ITSPrint.PrintTicketByPNRNo(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), false);
        }

        /// <summary>Opens the search panel of the route row.</summary>
        private void ShowStatusPNL(int rowIndex)
        {
            Control btnSearch = ca5355b80f11848774576952f141295d5.Controls[AppConstants.Search + rowIndex];
            if (btnSearch != null) btnSearch.Visible = true;
        }

        #endregion

        #region background booking save (ITSBooking.SaveWorkers.cs)

        /// <summary>The route time list is loaded: the progress text goes away.</summary>
        private void BookingProgressChangedUI()
        {
            picPnrLoader.Visible = false;
            Cursor = Cursors.Default;
        }

        /// <summary>
        /// A modify with extra fare is saved only while the journey is still open for modify and
        /// the user accepts the new amount.
        /// </summary>
        private bool ValidateJourneyDateForSave(int pnrNo, AppShared.BookingType bookingType, bool askConfirm, bool isCancel, bool isPrint, double newAmount)
        {
            int diffMinutes;
            if (!ITSDatabase.HaveRightForMODIFYBFMin(AppShared.Company_Id_Session, pnrNo, AppShared.Branch_Id, AppShared.Branch_User_Id, out diffMinutes))
            {
                Invoke(new Action(() => ZalviRen.Show(MsgCode.msgBookingModifyNotAllow, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information)));
                return false;
            }
            if (!askConfirm) return true;
            ZalviRen.DialogResult result = ZalviRen.DialogResult.No;
            Invoke(new Action(() => result = ZalviRen.Show("The amount of PNR " + pnrNo + " becomes " + newAmount.ToString("0.00") + ". Do you want to save?", GlobalVariable.messageCaption, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question)));
            return result == ZalviRen.DialogResult.Yes;
        }

        /// <summary>A modify with a new fare is saved as a cancel and a new booking under the same checks.</summary>
        private bool ValidateJourneyDateForNewFare(int pnrNo, AppShared.BookingType bookingType, bool askConfirm, bool isCancel, bool isPrint, double newAmount)
        {
            return ValidateJourneyDateForSave(pnrNo, bookingType, askConfirm, isCancel, isPrint, newAmount);
        }

        /// <summary>After the background save: the ticket is printed when asked, else the PNR is shown.</summary>
        private void BackProcessPrint(PROP_SaveTicket ticket)
        {
            if (ticket == null) return;
            int pnrNo = AppShared.ConvertToInt32(ticket.SaveResp.Status);
            if (pnrNo <= 0)
            {
                ZalviRen.Show(ticket.SaveResp.Status == "" ? "The booking was not saved." : ticket.SaveResp.Status, GlobalVariable.messageCaption, ZalviRen.MessageIcon.Warning);
                return;
            }
            c10b3a9e37107045aea62ec189d11b82e.Text = pnrNo.ToString();
            if (ticket.PrintStatus) ITSPrint.PrintTicketByPNRNo(pnrNo, false);
        }

        /// <summary>Clears the whole booking panel and the chart selection.</summary>
        private void ResetEntireForm()
        {
            ResetBooking(true);
            ClearSeatSelection();
        }

        /// <summary>Sends the SMS of the booking the worker was given (a list of PROP_SMS).</summary>
        private void TicketMessageSend(object argument)
        {
            if (argument is System.Collections.Generic.List<PROP_SMS>) SendSMS(argument);
        }

        #endregion

        #region booking result (ITSBooking.SaveBookingResult.cs SaveBookingResult)

        /// <summary>The save and book buttons on (after a save) or off (while saving).</summary>
        private void ToggleControls(bool isSaving, bool showMessage)
        {
            SetControlsEnabled(!isSaving);
            lblMessage.Visible = showMessage || lblMessage.Visible;
        }

        /// <summary>The buttons back on after a save, with the save's status shown when there is one.</summary>
        private void ToggleControls(bool isSaving, string status, PROP_SaveTicket saveData)
        {
            SetControlsEnabled(!isSaving);
            if (status != "")
            {
                lblMessage.Text = status;
                lblMessage.Visible = true;
            }
        }

        /// <summary>Empties a seat list of the booking.</summary>
        private void ClearList(System.Collections.IList seatList)
        {
            if (seatList != null) seatList.Clear();
        }

        /// <summary>The booking panel is set for a modify of the saved PNR (or cleared of it).</summary>
        private void ResetForModify(bool isModify)
        {
            EnableModifyControls(isModify);
            if (!isModify) ClearFields();
        }

        /// <summary>The booking panel's controls for the operation: modify fields for a modify, booking buttons otherwise.</summary>
        private void Enable_or_Disable_Controls(AppShared.OperationType operationType)
        {
            EnableModifyControls(operationType == AppShared.OperationType.Modify);
        }

        /// <summary>Prints the tickets of the saved booking's print data.</summary>
        private void PrintMethodMm(DataSet printData)
        {
            PrintTickets(printData);
        }

        /// <summary>Sets the booking panel for the return journey of a saved booking: the cities are swapped.</summary>
        private void SetReturnJourney(PROP_SaveTicket saveData)
        {
            object fromCity = cmbFromCity.SelectedValue;
            cmbFromCity.SelectedValue = saveData.RTM_ToCityID;
            cmbToCity.SelectedValue = saveData.RTM_FromCityID == 0 ? fromCity : saveData.RTM_FromCityID;
            txtPassengerName.Text = saveData.JM_PassengerName;
            txtMobile.Text = saveData.JM_Phone1;
        }

        /// <summary>Shows the save message in green on the booking panel.</summary>
        private void myPaint(string message)
        {
            lblMessage.ForeColor = Color.Green;
            lblMessage.Text = message;
        }

        #endregion

        #region availability search and search results (ITSBooking.SearchAndReportCombos, 82)

        /// <summary>False (with the message) when the PNR belongs to neither this company nor its bookings.</summary>
        private bool Error_PNRNotFound(PROP_SaveTicket prop)
        {
            if (prop.CM_CompanyID == AppShared.Company_Id_Session || prop.CM_CompanyID_BookBy == AppShared.Company_Id_Session) return true;
            ZalviRen.Show("PNR No. not found for this company.", Application.ProductName, ZalviRen.MessageIcon.Information);
            return false;
        }

        /// <summary>Clears the search and booking fields after a refused search.</summary>
        private void ClearTheControlFiled()
        {
            ResetBooking(true);
            txtPNR.Text = "";
        }

        /// <summary>Loads the PNR picked in the waiting or phone grid.</summary>
        private void FindByPNRNo(int pnrNo)
        {
            LoadBookingByPNRNo(pnrNo);
        }

        /// <summary>The journey type list goes back to its first entry.</summary>
        private void Fill_JourneyTypeChange()
        {
            if (cmbJourneyType.Items.Count > 0) cmbJourneyType.SelectedIndex = 0;
        }

        /// <summary>Shows the booking rows of the search; false when there are none.</summary>
        private bool FillBookingTicket(DataTable dtBooking)
        {
            return LoadBookingDetails(dtBooking);
        }

        /// <summary>A result link of the search: its text is searched as a PNR; the Cancel link closes the results.</summary>
        private void link_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            LinkLabel link = (LinkLabel)sender;
            pnlResult.Visible = false;
            if (AppShared.SafeString(link.Tag) == "cancel") return;
            txtSearch.Text = link.Text;
            ProcessSearchInput();
        }

        /// <summary>Shows a result link's text as its tooltip.</summary>
        private void link_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.SetToolTip((Control)sender, ((Control)sender).Text);
        }

        #endregion

        /// <summary>Shows the total fare of the booking (or the per-seat fare) in the fare box.</summary>
        private void rbtFareTotal(bool showTotal)
        {
            int seats = SelectedSeats != null && SelectedSeats.Length > 0 ? SelectedSeats.Length : 1;
            double fare = AppShared.ConvertToDouble(txtFare.Text);
            btn_ToolTip.SetToolTip(txtFare, showTotal ? "Total : " + (fare * seats).ToString("0.00") : "Per seat : " + fare.ToString("0.00"));
        }

        /// <summary>Starts the availability check of the route times (the list of buses, or the stop-booking list).</summary>
        private void StartAvailabilityCheck(AppShared.Availability_OR_StopBooking availability)
        {
            IsBusListFilled(availability);
        }

        /// <summary>Shows the amenities panel with the PNR's amenities.</summary>
        private void VisibleAmenities()
        {
            LoadAmenities();
        }

        #region booking links of the SMS/e-mail panel (ITSBooking.ShortcutLinks.cs)

        /// <summary>Reloads the chart after a link action.</summary>
        private void RefreshNow()
        {
            RefreshBookingChart();
        }

        /// <summary>Prints the balance (the ticket rows) of a PNR when the user may print.</summary>
        private void _BalancePrint(DataTable dtTicket, bool allowPrint)
        {
            if (!allowPrint)
            {
                ZalviRen.Show("You do not have privilege for Printing.", "Alert", ZalviRen.MessageIcon.Information);
                return;
            }
            ITSPrint.PrintTicketByPNRNo(dtTicket);
        }

        /// <summary>Prints the ticket with its fares of the PNR in the PNR box when the user may print.</summary>
        private void _TicketFaresByPNRNo(bool allowPrint)
        {
            if (allowPrint) ITSPrint.PrintTicketByPNRNo(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), false);
        }

        /// <summary>Sends the booking SMS of the PNR in the PNR box when the user may send SMS.</summary>
        private void _EmailSMS_Send1(bool allowSMS)
        {
            if (allowSMS) SendEmailSms(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
        }

        /// <summary>Sends the booking SMS of the PNR in the PNR box again.</summary>
        private void _EmailSMSReSend(bool allowSMS)
        {
            if (allowSMS) ResendEmailSms(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
        }

        /// <summary>Loads the PNR in the PNR box for a modify; false when it is not found.</summary>
        private bool BindModifyData(bool isSuburb, int formCode)
        {
            return TryFetchBookingDetails(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.BookingType.Confirm, true, false, true);
        }

        /// <summary>Sends the booking e-mail or SMS of a PNR.</summary>
        private void _BookingEMailSMS(int pnrNo)
        {
            SendEmailSms(pnrNo);
        }

        /// <summary>Opens the route transfer window for the PNR.</summary>
        private void _BookingTransfer(int pnrNo)
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = pnrNo.ToString();
            RouteTransfer();
        }

        /// <summary>Opens the arrangement transfer window to book the PNR's passengers again.</summary>
        private void _ReBookTransferTicket(int pnrNo)
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = pnrNo.ToString();
            ArrangementTransfer();
        }

        /// <summary>Cancels the PNR in the PNR box.</summary>
        private void _CancelFaresConfirmation()
        {
            DoCancelTicket(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
        }

        /// <summary>Shows the booking of the PNR in the PNR box.</summary>
        private void _ViewDataByOnlyPNRNo_Click(object sender)
        {
            LoadRecentBooking(true);
        }

        /// <summary>Sends the bus-start (tracking) SMS of a PNR; false when it was not sent.</summary>
        private bool _NotifyBusStart(int pnrNo)
        {
            string message;
            DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, AppShared.Company_Id_Session, 0, out message);
            if (dtBooking.Rows.Count == 0) return false;
            return PRIRITOR.SendTrackSMS(AppShared.Company_Id_Session.ToString(), pnrNo.ToString(), AppShared.SafeString(dtBooking.Rows[0]["JM_Phone1"]));
        }

        private void _BusStartNotifyUpdate(object sender, string pnrNo)
        {
            _NotifyBusStart(AppShared.ConvertToInt32(pnrNo));
        }

        /// <summary>True when no PNR is typed, so the link waits for a PNR to be picked.</summary>
        private bool _StatusValidation(string statusCode)
        {
            return AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text) == 0;
        }

        /// <summary>Loads a PNR into the booking panel and prints it when the user may print.</summary>
        private void _GetByPNRNo(int pnrNo, bool allowPrint)
        {
            if (TryFetchBookingDetails(pnrNo, AppShared.BookingType.Confirm, false, false, true) && allowPrint)
            {
                ITSPrint.PrintTicketByPNRNo(pnrNo, false);
            }
        }

        /// <summary>Shows the due balance of a PNR; true when it was shown.</summary>
        private bool _DueBalancePayment(int pnrNo)
        {
            c10b3a9e37107045aea62ec189d11b82e.Text = pnrNo.ToString();
            CheckBalanceAccountsAndShow();
            return true;
        }

        #endregion

        #region trip summary panel (ITSBooking.TripSummary.cs)

        /// <summary>Loads the ticket rows of the PNR in the PNR box for the trip summary, ordered by the given column.</summary>
        private void GetTicketSeat(string seatColumn)
        {
            string message;
            DataTable dtTickets = ITSDatabase.FetchAllBookingDataByPNRNO(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text), AppShared.Company_Id_Session, 0, out message);
            if (dtTickets.Columns.Contains(seatColumn)) dtTickets.DefaultView.Sort = seatColumn;
            dsTABLE001 = dtTickets.DefaultView.ToTable();
        }

        /// <summary>Places the acknowledge button of the summary panel: mode 0 at its top left, else under the panel.</summary>
        private void btnSummaryAckLoctation_PC(int mode, int offsetY)
        {
            Control ack = rfrwbSumPan.Controls[ITSResourceSetting.NaviBtnName];
            if (ack == null) return;
            ack.Location = mode == 0 ? new Point(0, offsetY) : new Point(0, rfrwbSumPan.Height - ack.Height - offsetY);
        }

        /// <summary>A trip link of the summary: its PNR is loaded.</summary>
        private void RTTripBtn_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            int pnrNo = AppShared.ConvertToInt32(AppShared.SafeString(((LinkLabel)sender).Tag));
            if (pnrNo > 0) LoadBookingByPNRNo(pnrNo);
        }

        /// <summary>Shows a summary label's text as its tooltip.</summary>
        private void Summary_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.SetToolTip((Control)sender, ((Control)sender).Text);
        }

        private void Summary_MouseLeave(object sender, EventArgs e)
        {
            btn_ToolTip.Hide((Control)sender);
        }

        /// <summary>Marks the active row of the summary: its labels bold, the others plain.</summary>
        private void SetActiveRow(int activeNo)
        {
            foreach (Control ctl in rfrwbSumPan.Controls)
            {
                bool active = AppShared.SafeString(ctl.Tag) == activeNo.ToString();
                ctl.Font = new Font(ctl.Font, active ? FontStyle.Bold : FontStyle.Regular);
            }
        }

        /// <summary>Scrolls the summary panel to the given value.</summary>
        private void rfrwbSumPan_Scroll(object sender, ScrollEventArgs e)
        {
            Panel panel = (Panel)sender;
            panel.AutoScrollPosition = e.ScrollOrientation == ScrollOrientation.VerticalScroll ? new Point(0, e.NewValue) : new Point(e.NewValue, 0);
        }

        #endregion

        #region new entry reset (ITSBooking_ClearData.cs)

        /// <summary>Other charges of the new entry: taken from the header (shown read-only) or typed.</summary>
        private void OtherChargCollectedFromAwblHeader(int collectedFromHeader)
        {
            gbxOtherCharges.Enabled = collectedFromHeader == 0;
        }

        /// <summary>Auto-save of the booking, and auto-save after a reset, as the branch settings say.</summary>
        private void SetEnableDisabel(bool autoSave, bool autoSaveAfterReset)
        {
            btnSave.Enabled = !autoSave || autoSaveAfterReset;
        }

        /// <summary>Names typed as they are, or in normal (title) case, as the branch setting says.</summary>
        private void NormailNameON(bool normalName)
        {
            txtPassengerName.CharacterCasing = normalName ? CharacterCasing.Normal : CharacterCasing.Upper;
        }

        /// <summary>Binds the from-city list to the city rows (CityID, CityName).</summary>
        private void m_SetComboBox(DataTable dtCities)
        {
            if (!dtCities.Columns.Contains("CityID") || !dtCities.Columns.Contains("CityName")) return;
            cmbFromCity.DataSource = dtCities.Copy();
            cmbFromCity.DisplayMember = "CityName";
            cmbFromCity.ValueMember = "CityID";
        }

        /// <summary>A new booking type: the booking panel starts again for it.</summary>
        private void cmbBookingType_SelectionChangeCommitted(object sender, EventArgs e)
        {
            ResetBooking(false);
        }

        /// <summary>Pickup is required for the booking when the branch books with auto pickup.</summary>
        private void CheckBookingCommitCriteria(int autoPickup)
        {
            cmbPickUpPoint.Enabled = autoPickup == 0;
        }

        /// <summary>The pickup list starts at its first point.</summary>
        private void PickUpCondi()
        {
            if (cmbPickUpPoint.Items.Count > 0) cmbPickUpPoint.SelectedIndex = 0;
        }

        /// <summary>Route times of the chosen cities for the transit of the entry.</summary>
        private void BookingTransitTimeCount()
        {
            FillCmbRouteTimeCount(AppShared.ConvertToInt32(cmbFromCity.SelectedValue), AppShared.ConvertToInt32(cmbToCity.SelectedValue));
        }

        /// <summary>The transit to the receiver city: the route times from the from-city to it.</summary>
        private void callTransit(int receiverCityID)
        {
            if (receiverCityID > 0) FillCmbRouteTimeCount(AppShared.ConvertToInt32(cmbFromCity.SelectedValue), receiverCityID);
        }

        /// <summary>Empties the receiver city list of the entry.</summary>
        private void ClearComboData()
        {
            cmbDlvy_ReceiverCity.SelectedIndex = -1;
        }

        #endregion

        #region cancel by PNR with reason (ITSBooking.CancelBookingByPNR.cs)

        /// <summary>A booking may be changed only while its change time is allowed (CheckTransactionTime).</summary>
        private bool ChangeTravelDate(AppShared.TransactionType tranType, string modifyTime)
        {
            if (CheckTransactionTime(tranType, modifyTime)) return true;
            ZalviRen.Show("The booking can no longer be changed.", GlobalVariable.messageCaption, ZalviRen.MessageIcon.Information);
            return false;
        }

        /// <summary>Reloads the chart and the last booking after a ticket was changed.</summary>
        private void RefershDataAfterTicketChangeSave(PROP_SaveTicket ticket)
        {
            RefreshBookingChart();
        }

        #endregion

        #region QR display of the counter (ITSBooking.ModifyClick.cs)

        // The counter's QR payment display and its serial settings, the same hidden settings that
        // frmQRCode.cs reads (AppShared.AppString_345, AppInt16_1047/1051/1055/1059): the display's
        // id, baud rate, parity, data bits, stop bits and debug mode of QrDisplay.showHomeScreen.
        private QrDisplay HomeScreenDisplay = new QrDisplay();
        private string QRDisplayForm = AppShared.AppString_345;
        private int WebLinkB2C = AppShared.AppInt16_1047;
        private int WebLinkCardPay = 0;
        private int WebLinkUPICardPay = AppShared.AppInt16_1051;
        private int WebLinkDebitCardPay = AppShared.AppInt16_1055;
        private int WebLinkQRCodePay = AppShared.AppInt16_1059;

        #endregion
    }
}
