/*
 * Loads fares for the schedule row picked on the booking form. It fills the route object in
 * c2b74b71f18f61206f2ef0788f969e3d7, the fare text boxes, the seat-wise fare table and the
 * per-seat rate labels. When certain booking types are modified by a user allowed to change the
 * destination city, it only refreshes the magic box flag and returns. Otherwise it copies route
 * IDs from the row and makes one database call that returns fare, seat-wise fare and company
 * setting tables. A null row, a result with no tables, or any exception falls back to the
 * parameterless LoadTripFares overload.
 */
namespace TelsaRio
{
    using TelsaRio.Class.Properties;
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ITSBooking : Form
    {
        /// <summary>
        /// drSchedule must carry the FromCityID, ToCityID, RM_RouteID, RT_RouteTimeID,
        /// BusCategoryID, RTT_TravelTime and RM_RouteCode columns read below; passing null skips
        /// the fetch and uses the parameterless overload instead.
        /// </summary>
        private void LoadTripFares(DataRow drSchedule)
        {
            // Every failure inside this block is caught below, so the form always ends with either
            // fetched fares or the fallback load.
            try
            {
                // In C# && binds tighter than ||, so types 10, 11 and 12 count only with their
                // extra condition: online for 10, prepaid branch PNR for 11, and the
                // branch-booking-as-confirm setting for 12.
                if (transactionMode == AppShared.TransactionType.Modify)
                {
                    if ((int)modifyBookingData.BTM_BookingTypeID == 1 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 3 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 5 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 7 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 8 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 9 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 10 &&
                        modifyBookingData.CAM_IsOnline > 0 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 11 &&
                        modifyBookingData.IsPrepaidBranch_PNRNo ||
                        (int)modifyBookingData.BTM_BookingTypeID == 12 && SyteVel.OS_IsBranchBookingAsConfirm ||
                        (int)modifyBookingData.BTM_BookingTypeID == 13 ||
                        (int)modifyBookingData.BTM_BookingTypeID == 14)
                    {
                        // With this right the method refreshes only RTMB_IsActive and returns.
                        // Fares, rate labels and the final call after the try block are all
                        // skipped.
                        if (AppShared.UserRightsGA.AllowModifyToCity)
                        {
                            // Cleared first so that a route with no magic box row ends with the
                            // flag at 0.
                            c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive = 0;
                            ITSDatabase.CheckIsMagicBoxAvailable(c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID);

                            // Only the first assignment row is read.
                            if (ITSDatabase.dtMagicboxAssignRoute.Rows.Count > 0)
                                c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive = AppShared.ConvertToInt32(ITSDatabase.dtMagicboxAssignRoute.Rows[0]["RTMB_IsActive"]);
                            // This return also bypasses the cc7f8187ceed75ec043bef834e41a45ed call
                            // at the end of the method.
                            return;
                        }
                    }
                }

                var dsRouteFare = new DataSet();
                var dtFare = new DataTable();
                var dtCompanySetting = new DataTable();
                // The date is sent as text: two-digit day, abbreviated month name and four-digit
                // year, formatted with the current culture.
                var journeyDate = DtpDateTime.Value.ToString("dd-MMM-yyyy");
                if (drSchedule != null)
                {
                    c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID = AppShared.ConvertToInt32(drSchedule["FromCityID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID = AppShared.ConvertToInt32(drSchedule["ToCityID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(drSchedule["RM_RouteID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(drSchedule["RT_RouteTimeID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(drSchedule["BusCategoryID"]);

                    c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag = AppShared.SafeString(drSchedule["RTT_TravelTime"]);
                    // The tag holds the bus category ID only when the travel-time value converts
                    // to true; otherwise it holds "0".
                    cd00061acd7dcb7f64e6d5e06f49f6b79.Tag = AppShared.ConvertToBoolean(drSchedule["RTT_TravelTime"])
                        ? drSchedule["BusCategoryID"].ToString()
                        : 0.ToString();
                    selectedRouteCode = AppShared.ConvertToInt32(drSchedule["RM_RouteCode"]);

                    // All six rates are zeroed before the fetch, so a route whose fare table is
                    // empty never keeps the previous trip's rates on the route object.
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSeatRate = 0.00;
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSleeperRate = 0.00;
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSlumberRate = 0.00;
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSeatRate = 0.00;
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSleeperRate = 0.00;
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_NonAcSlumberRate = 0.00;
                    var fareParams = new dbParameters
                    {
                        CM_CompanyID = c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID,
                        JM_JourneyFrom = c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID,
                        JM_JourneyTo = c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID,
                        RM_RouteID = c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID,
                        RT_RouteTimeID = c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID,
                        JM_JourneyStartDate = journeyDate,
                        PSI_IsSameDay = c2b74b71f18f61206f2ef0788f969e3d7.PSI_IsSameDay
                    };

                    // En-route quota is checked only for new bookings. If none of the seats typed
                    // in the passenger boxes is a changed seat, highlighting is turned off in the
                    // request.
                    if (ITSCompanySetting.OS_ApplyEnRouteQuota &&
                        transactionMode != AppShared.TransactionType.Modify)
                    {
                        DataTable dtChangedSeats = new DataTable();
                        if (dtSeatBookingData.Rows.Count > 0)
                        {
                            // This filter stays set on the shared view after the method ends.
                            dtSeatBookingData.DefaultView.RowFilter = "PSS_IsChange = 1";
                            dtChangedSeats = dtSeatBookingData.DefaultView.ToTable();
                        }

                        // Passenger text boxes are read from the multi-passenger panel when that
                        // checkbox is ticked or the fetch-all-pax setting is on.
                        var paxControls = cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail
                            ? pnlSeatsMulti.Controls
                            : pnlSeats.Controls;

                        // This builds a quoted list for the IN filter. For example, seats A1 and
                        // B2 give "'A1', 'B2'".
                        var seatCodes = "";
                        foreach (Control paxControl in paxControls)
                            if (paxControl is TextBox)
                                if (AppShared.SafeString((paxControl as TextBox).Tag) == "TXT_SEATNO")
                                    seatCodes += seatCodes == ""
                                        ? "'" + paxControl.Text + "'"
                                        : ", '" + paxControl.Text + "'";

                        // With no seat boxes found, no seat filter is applied, so any changed seat
                        // keeps highlighting as initialised.
                        if (seatCodes != "")
                            dtChangedSeats.DefaultView.RowFilter = "PSS_SeatCode IN (" + seatCodes + ")";
                        if (dtChangedSeats.DefaultView.ToTable().Rows.Count == 0)
                            fareParams.IsHighlightSeat = 0;
                    }
                    // Table 0 holds the fare rows, table 1 the seat-wise fares and table 2 the
                    // company settings. Table 1 is read before the table count is checked, so a
                    // result without it throws into the catch block.
                    dsRouteFare = ITSDatabase.FetchCurrentRouteTimeFare(fareParams);
                    SetSeatWiseFareTable(dsRouteFare.Tables[1].Copy());
                    cefd6a162ad13f60bf4e4cffa8e29bee7(ccaada05be87c398558d09243c64e9e9f, ITSDatabase.dtSeatWiseFare);
                    // Compression and logo values are reset before table 2 is read, so a trip
                    // without company settings does not inherit the previous trip's values.
                    isCompressed = false;
                    companyLogoName = "";
                    companySettingCssId = 0;
                    companySettingId = 0;
                    // Reset already stops and zeroes the stopwatch. It is restarted further down
                    // only when isCompressed is set.
                    compressionStopwatch.Reset();
                    compressionStopwatch.Stop();
                    ca83755a1df11a4a83f9fd479e595638e();
                    if (dsRouteFare.Tables.Count > 0)
                    {
                        dtFare = dsRouteFare.Tables[0].Copy();
                        if (dtFare.Rows.Count > 0)
                        {
                            // For an offline agent booking of type 1 being modified without the
                            // fare-change right, the booking's stored rates are shown and editing
                            // is locked. With the right, nothing here touches the boxes, the
                            // active-fare flags or the route rates.
                            if (transactionMode == AppShared.TransactionType.Modify &&
                                (int)modifyBookingData.BTM_BookingTypeID == 1 &&
                                modifyBookingData.CAM_IsOnline == 0)
                            {
                                if (!AppShared.UserRightsGA.GA_AllowFareChangeInOfflineAgentModify)
                                {
                                    c886f00ed8bd72b0044fad0ba8cef849b.Text = AppShared.SafeString(modifyBookingData.RM_ACSeatRate);
                                    c97305c24bc034428b12ec2e3ec055fe9.Text = AppShared.SafeString(modifyBookingData.RM_ACSleeperRate);
                                    c684c50b5796039b57cda93f9c2dbad77.Text = AppShared.SafeString(modifyBookingData.RM_ACSlumberRate);
                                    cfd37a142f914ce5e13e843f9293e6275.Text = AppShared.SafeString(modifyBookingData.RM_NonACSeatRate);
                                    c633dc173cfe8716ef6406bb2fb7ed290.Text = AppShared.SafeString(modifyBookingData.RM_NonACSleeperRate);
                                    ce87f1e114c80737769d9dc3fd3d219e0.Text = AppShared.SafeString(modifyBookingData.RM_NonACSlumberRate);
                                    SetFareChangeAllowed(false);
                                }
                            }
                            else
                            {
                                // Only the first fare row is used.
                                var acSeatRate = AppShared.ConvertToDouble(dtFare.Rows[0]["ACSeatRate"]);
                                var acSlumberRate = AppShared.ConvertToDouble(dtFare.Rows[0]["ACSlumberRate"]);
                                var acSleeperRate = AppShared.ConvertToDouble(dtFare.Rows[0]["ACSleeperRate"]);
                                var nonAcSeatRate = AppShared.ConvertToDouble(dtFare.Rows[0]["NonACSeatRate"]);
                                var nonAcSleeperRate = AppShared.ConvertToDouble(dtFare.Rows[0]["NonAcSleeperRate"]);
                                var nonAcSlumberRate = AppShared.ConvertToDouble(dtFare.Rows[0]["NonACSlumberRate"]);
                                // These active-fare flags are read as integers. They keep their
                                // earlier values whenever this branch is not entered.
                                bhthFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsBHTHFareActive"]);
                                seatFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsSeatFareActive"]);
                                isSleeperFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsSleeperFareActive"]);
                                isSlumberFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsSlumberFareActive"]);
                                isNonAcSeatFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsNonAcSeatFareActive"]);
                                nonAcSleeperFareActive = AppShared.ConvertToInt32(dtFare.Rows[0]["RTBD_IsNonAcSleeperFareActive"]);

                                // Each rate is stored in its matching field.
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSeatRate = acSeatRate;
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSleeperRate = acSleeperRate;
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_ACSlumberRate = acSlumberRate;
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSeatRate = nonAcSeatRate;
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_NonACSleeperRate = nonAcSleeperRate;
                                c2b74b71f18f61206f2ef0788f969e3d7.RM_NonAcSlumberRate = nonAcSlumberRate;

                                // A zero rate shows as an empty box. Each rate goes to its own box,
                                // as where the booking's rates are shown (ITSBooking.ShownAndRights.cs).
                                c886f00ed8bd72b0044fad0ba8cef849b.Text = acSeatRate == 0 ? "" : acSeatRate.ToString();
                                c97305c24bc034428b12ec2e3ec055fe9.Text = acSlumberRate == 0 ? "" : acSlumberRate.ToString();
                                c684c50b5796039b57cda93f9c2dbad77.Text = acSleeperRate == 0 ? "" : acSleeperRate.ToString();
                                cfd37a142f914ce5e13e843f9293e6275.Text = nonAcSeatRate == 0 ? "" : nonAcSeatRate.ToString();
                                ce87f1e114c80737769d9dc3fd3d219e0.Text = nonAcSleeperRate == 0 ? "" : nonAcSleeperRate.ToString();
                                c633dc173cfe8716ef6406bb2fb7ed290.Text = nonAcSlumberRate == 0 ? "" : nonAcSlumberRate.ToString();
                            }
                        }

                        // If this table has no rows, the values reset above stay in place: not
                        // compressed, empty logo name, IDs 0.
                        dtCompanySetting = dsRouteFare.Tables[2].Copy();
                        if (dtCompanySetting.Rows.Count > 0)
                        {
                            isCompressed = AppShared.ConvertToBoolean(dtCompanySetting.Rows[0]["CSS_IsCompressed"]);
                            companyLogoName = AppShared.SafeString(dtCompanySetting.Rows[0]["CML_CompanyLogoName"]);
                            companySettingCssId = AppShared.ConvertToInt32(dtCompanySetting.Rows[0]["CSS_ID"]);
                            companySettingId = AppShared.ConvertToInt32(dtCompanySetting.Rows[0]["CML_Id"]);
                        }
                    }
                    else
                    {
                        // A result with no tables means no fares were fetched, so the fallback
                        // load is used.
                        LoadTripFares();
                    }
                }
                else
                    LoadTripFares();

                // Booking type 3 in the combo always re-enables fare change, even after the lock
                // set for offline agent modifies above.
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 3)
                    SetFareChangeAllowed(true);

                // The visibility of c9ff069f944ac62317ffea412d9abf78a follows isCompressed, and it
                // is raised above overlapping controls.
                if (isCompressed)
                    compressionStopwatch.Start();
                c9ff069f944ac62317ffea412d9abf78a.Visible = isCompressed;
                c9ff069f944ac62317ffea412d9abf78a.BringToFront();

                // Rate labels are filled only on seat buttons that are visible, enabled, labelled
                // and drawn in the chart seat colour. For seat L5, for example, the search looks
                // for a control named "lblL5" anywhere under the button's parent panel.
                if (ITSCompanySetting.OS_ShowRateOnSeat)
                    foreach (Control seatControl in activeFarePanel.Controls)
                        if (seatControl is Button)
                            if (seatControl.BackColor == AppShared.ChartSeatBackColor && seatControl.Visible)
                                if (seatControl.Enabled)
                                    if (seatControl.Text != "")
                                    {
                                        var foundLabels = ((Panel) seatControl.Parent).Controls.Find("lbl" + seatControl.Text, true);
                                        // Zero or several matches leave the label as it is.
                                        if (foundLabels.Length == 1)
                                        {
                                            var lblSeatRate = ((Label) foundLabels[0]);
                                            lblSeatRate.TextAlign = ContentAlignment.MiddleCenter;
                                            lblSeatRate.Text = GetSeatRate((Button) seatControl);
                                            lblSeatRate.Visible = true;
                                        }
                                    }
            }
            catch (Exception ex)
            {
                // Any exception triggers the fallback load, and the exception is logged with a
                // "GetChartFare: " prefix.
                LoadTripFares();
                AppShared.SetErrorLog("GetChartFare: " + ex);
            }

            // Runs after both the normal path and the catch block, but not after the early return
            // for modify-to-city users.
            cc7f8187ceed75ec043bef834e41a45ed();
        }
    }
}
