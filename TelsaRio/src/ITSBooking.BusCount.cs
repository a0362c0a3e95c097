using System;
using System.Data;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region GetDataForGE

        /// <summary>
        /// Returns the timings for the picker date shifted back by dayOffset days, and builds
        /// through expression a text that depends on which of those timings are at or after the
        /// selected time of day.
        /// </summary>
        private DataTable GetDataForGE(DataTable dtRouteTimes, out string expression, int busCount, int dayOffset)
        {
            expression = string.Empty;

            // Null or empty input is returned as is and expression stays empty, so callers must
            // handle both a null table and an empty expression.
            if (dtRouteTimes == null || dtRouteTimes.Rows.Count == 0)
                return dtRouteTimes;

            string filterDate;

            // dayOffset moves the date backwards, so a positive offset filters timings of earlier
            // days; the time of day of the picker is kept and later used as the cut-off.
            DateTime selectedDate = DtpDateTime.Value.AddDays(-dayOffset);
            filterDate = selectedDate.ToString(Properties.Resources.USBFormatDate);

            //Filter data for the computed date
            DataView dvRouteTimes = new DataView(dtRouteTimes);
            // The filter is built by concatenating resource fragments around the date text, so the
            // date format must match how the column is stored.
            dvRouteTimes.RowFilter = Properties.Resources.Start_Quote + filterDate + Properties.Resources.End_Qoute;

            DataTable dtFiltered = dvRouteTimes.ToTable();
            string times = "";


            if (dtFiltered.Rows.Count > 0)
            {
                // Each entry is the D_Less column value with the reaching time appended in short
                // time format; these joined strings feed the expression below.
                var allTimes = dtFiltered.AsEnumerable().Select(row => row.Field<string>(Properties.Resources.D_Less) + AppShared.ConvertToShortTimeFormat(0, row.Field<string>(Properties.Resources.Reaching_Time)));
                // Each row's reaching time is compared without the D_Less prefix, both sides in the
                // fixed-width 24-hour "HH:mm" form, so the text order is the time order.
                var nextTimes = allTimes.Where((time, i) => AppShared.ConvertToShortTimeFormat(0, dtFiltered.Rows[i].Field<string>(Properties.Resources.Reaching_Time)).CompareTo(selectedDate.ToString("HH:mm")) >= 0);
                // When no time passes the filter, times stays empty so the Else expression is
                // used below.
                times = string.Join(Properties.Resources.Commma, nextTimes.ToArray());
            }

            // With no rows on the computed date, expression stays empty even though a table is
            // returned.
            if (dtFiltered.Rows.Count > 0)
            {
                if (!string.IsNullOrEmpty(times))
                {
                    // busCount appears twice in the expression, once after the IF fragment and
                    // once after the AND fragment.
                    expression = Properties.Resources.Left_Aero + times + Properties.Resources.IF + busCount + Properties.Resources.AND + busCount + Properties.Resources.Right_Aero;
                }
                else
                {
                    // When no later timing exists, the expression holds only the Else fragment
                    // followed by the bus count.
                    expression = Properties.Resources.Else + busCount;
                }
            }

            return dtFiltered;
        }
        #endregion GetDataForGE

        #region Bus Count Drop Down
        /// <summary>
        /// Clears the pending bus count and the selection flag and stops the timer.
        /// </summary>
        private void ResetBusCountSelection()
        {
            pendingBusCount = null;
            isBusCountSelecting = false;
            cc39c71e47adc1881fc7b8d449e8a73e8.Stop();
        }

        /// <summary>
        /// Handles selections for child route buses.
        /// </summary>
        /// <param name="busCount">The selected bus count for the child route</param>
        private void SelectChildRouteBusCount(int busCount)
        {
            // The flag blocks a selection while one is already being applied; it is reset to false
            // afterwards so the next call can proceed.
            if (!isBusCountSelecting)
            {
                SelectRouteByBusCount(busCount);
                isBusCountSelecting = false;
            }
        }

        /// <summary>
        /// Handles selections for main route buses.
        /// </summary>
        /// <param name="busCount">The selected bus count</param>
        private void SelectMainRouteBusCount(int busCount)
        {
            if (!isBusCountSelecting)
            {
                SelectRouteByBusCount(busCount);
                isBusCountSelecting = false;
            }
        }

        /// <summary>
        /// Updates the route selection based on passed bus count when a matching route is found.
        /// </summary>
        /// <param name="busCount">The selected bus count</param>
        private void SelectRouteByBusCount(int busCount)
        {
            int routeIndex = 0;
            // routeIndex is used only when a route was found; otherwise the current route stays
            // selected.
            var found = TryGetRouteIndexForBusCount(busCount, out routeIndex);
            if (found)
            {
                // LoadSelectedRoute is called explicitly after the selected value is set.
                CmbReports.SelectedValue = routeIndex;
                LoadSelectedRoute();
            }
        }

        /// <summary>
        /// Executes the timer based bus count selection once the configured interval elapses.
        /// </summary>
        /// <param name="sender">The timer control raising the event</param>
        /// <param name="e">Standard event arguments</param>
        private void BusCountTimer_Tick(object sender, EventArgs e)
        {
            // The tick does nothing until a bus count is pending, so an idle timer has no effect.
            if (pendingBusCount.HasValue)
            {
                if (!isBusCountSelecting)
                {
                    // The timer is stopped before the selection so a slow route load cannot let
                    // another tick start a second selection.
                    cc39c71e47adc1881fc7b8d449e8a73e8.Stop();
                    SelectChildRouteBusCount(pendingBusCount.Value);
                    // The flag is set after the selection, and ResetBusCountSelection below clears
                    // it again along with the pending value.
                    isBusCountSelecting = true;
                    ResetBusCountSelection();
                }
            }
        }
        #endregion Bus Count Drop Down

        #region Company And Route Fare
        /// <summary>
        /// Validates whether the active company owns the currently booked tickets.
        /// </summary>
        /// <returns>True if the booking company matches the login company; otherwise false</returns>
        private bool IsLoginCompanyBooking()
        {
            // True only when the session company equals the company of the loaded route record.
            return (AppShared.Company_Id_Session == c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID);
        }

        /// <summary>
        /// Opens the route fare update form for the current booking.
        /// </summary>
        private void ShowRouteFareForm()
        {
            frmSetRouteFare routeFareForm = new frmSetRouteFare(c2b74b71f18f61206f2ef0788f969e3d7, 0);
            routeFareForm.ShowDialog();
        }

        /// <summary>
        /// Opens the route fare form when the route share settings allow fare changes.
        /// </summary>
        private void SetRouteFare()
        {
            DataTable dtRouteShare = GetRouteShareRows();
            if (dtRouteShare == null || dtRouteShare.Rows.Count == 0)
            {
                ZalviRen.Show(Properties.Resources.Message_TellMatserToSetUp, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Warning);
                return;
            }

            // Only the first matching share row is checked; further rows are ignored.
            var shareRow = dtRouteShare.Rows[0];
            string message;
            // A false result with an empty message means the share row itself was null, which gets
            // the setup warning below.
            if (CanChangeFare(shareRow, out message))
            {
                ShowRouteFareForm();
            }
            else if (!string.IsNullOrEmpty(message))
            {
                ZalviRen.Show(message, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Information);
            }
            else
            {
                ZalviRen.Show(Properties.Resources.Message_TellMatserToSetUp, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Warning);
            }
        }

        /// <summary>
        /// Finds the route share rows for the route's company and the login company.
        /// </summary>
        /// <returns>A DataTable with the matching route share records, or null when there are none</returns>
        private DataTable GetRouteShareRows()
        {
            // Tables[0] must exist; only its row count is checked.
            if (ITSDatabase.ds_BookingType_Other.Tables[0].Rows.Count > 0)
            {
                // The shared table is copied so setting the view filter does not change the shared
                // dataset.
                DataTable dtRouteShare = ITSDatabase.ds_BookingType_Other.Tables[0].Copy();
                // The filter is built by appending the route's company id and the session company
                // id to resource fragments, so both ids must be numeric for the expression to
                // parse.
                dtRouteShare.DefaultView.RowFilter = Properties.Resources.RTD_FareProcessByRTShareCompanyID + c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID + Properties.Resources.RTD_RouteShareType + AppShared.Company_Id_Session;
                return dtRouteShare.DefaultView.ToTable();
            }
            return null;
        }

        /// <summary>
        /// Evaluates whether a route share row permits fare changes for the current user profile.
        /// </summary>
        /// <param name="shareRow">The route share data row</param>
        /// <param name="message">Output explaining why fare changes were blocked</param>
        /// <returns>True when the share record allows fare editing; otherwise false</returns>
        private bool CanChangeFare(DataRow shareRow, out string message)
        {
            message = "";
            if (shareRow == null)
                return false;

            // Every missing permission is collected before returning, so the message lists all
            // reasons at once instead of only the first.
            var bookingFareAllowed = AppShared.ConvertToBoolean(shareRow[Properties.Resources.f_BookingFareProcess]);
            var issueFareAllowed = AppShared.ConvertToBoolean(shareRow[Properties.Resources.f_IssueFareProcess]);
            var hasFareRight = AppShared.UserRightsGA.AllowFareChange;

            var missingRights = new List<string>();
            if (!bookingFareAllowed)
                missingRights.Add(Properties.Resources.BookingFare);
            if (!issueFareAllowed)
                missingRights.Add(Properties.Resources.IssueFare);
            if (!hasFareRight)
                missingRights.Add(Properties.Resources.Right);
            var isReturnBlocked = false;
            // A branch city different from the route's start city counts as a return booking; a
            // start city id of 0 is never blocked.
            if (!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking && AppShared.Branch_CityId != c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID)
            {
                if (c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID != 0)
                {
                    isReturnBlocked = true;
                }
            }
            if (isReturnBlocked)
                missingRights.Add(Properties.Resources.ReturnBookingIsNotAllowed);


            if (missingRights.Count > 0)
            {
                // The message lists the missing items joined by the comma and space resource.
                message = Properties.Resources.You_Dont_Have_Right_TO_IssueTicket + string.Join(Properties.Resources.Comma_WithSpace, missingRights.ToArray());
                return false;
            }

            return true;
        }
        #endregion Company And Route Fare

        #region Set Seat
        /// <summary>
        /// Handles the seat wise fare change depending on the transaction type and user rights.
        /// </summary>
        private void SetSeatFare()
        {
            // For booking transactions the user first confirms the override; answering No shows
            // the manual fare boxes and skips the seat wise form.
            if (transactionMode == AppShared.TransactionType.Booking)
            {
                if (ConfirmFareOverride() == ZalviRen.DialogResult.Yes)
                {
                    OverrideFareRules();
                }
                else
                {
                    ShowFareEntry();
                    return;
                }
            }

            // Without the fare change right nothing further happens and focus is not moved.
            if (AppShared.UserRightsGA.AllowFareChange)
            {
                bool canChangeFare = true;
                // This repeats the return booking check of CanChangeFare but shows a single fixed
                // warning instead of the listed reasons.
                if (!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking)
                {
                    if (AppShared.Branch_CityId != c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID)
                    {
                        if (c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID != 0)
                        {
                            canChangeFare = false;
                        }
                    }
                }

                if (canChangeFare)
                {
                    ShowSeatWiseFareForm();
                }
                else
                {
                    ZalviRen.Show(Properties.Resources.Message_FareChangeDoesNotAllowReturnBooking, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Warning);
                }
                cmb_RouteTimeCount.Focus();
            }
        }

        /// <summary>
        /// Prompts the user to confirm the fare change.
        /// </summary>
        /// <returns>The dialog result selected by the user</returns>
        private ZalviRen.DialogResult ConfirmFareOverride()
        {
            // The default button is No, so pressing Enter does not confirm the override.
            return ZalviRen.Show(Properties.Resources.FareChangeMSGAlert, Properties.Resources.Caption_Bus, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);
        }

        /// <summary>
        /// Applies the fare override when the user confirms it.
        /// </summary>
        private void OverrideFareRules()
        {
            ApplySeatFareOverride();
            // The field is cleared after the override is applied, so the override runs before the
            // value is dropped.
            prevControlValue = null;
        }

        /// <summary>
        /// Shows fare boxes for manual fare entry when the user does not confirm the override.
        /// </summary>
        private void ShowFareEntry()
        {
            c449262ea41d9bd30afa5596f8e82f807.Visible = true;
            cd3aa8053f2cda46330376264ca49bf3c.Focus();
        }

        /// <summary>
        /// Hides the fare entry panel and shows the seat wise fare form.
        /// </summary>
        private void ShowSeatWiseFareForm()
        {
            c449262ea41d9bd30afa5596f8e82f807.Visible = false;
            // The session company is stored as the booking company before the dialog opens, so the
            // dialog sees who books.
            c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
            FrmSeatWiseFare seatWiseFareForm = new FrmSeatWiseFare(c2b74b71f18f61206f2ef0788f969e3d7);
            seatWiseFareForm.ShowDialog();
        }
        #endregion Set Seat

        #region Fare Change
        /// <summary>
        /// Launches the seat wise fare form when the route share settings allow fare changes.
        /// </summary>
        private void ChangeFare()
        {
            DataTable dtRouteShare = GetRouteShareRows();
            if (dtRouteShare == null || dtRouteShare.Rows.Count == 0)
            {
                ZalviRen.Show(Properties.Resources.MessageToNotSetFare, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Warning);
                return;
            }

            var shareRow = dtRouteShare.Rows[0];
            string message;
            if (CanChangeFare(shareRow, out message))
            {
                ShowSeatWiseFareForm();
            }
            else if (!string.IsNullOrEmpty(message))
            {
                ZalviRen.Show(message, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Information);
            }
            else
            {
                ZalviRen.Show(Properties.Resources.MessageFareNotAllowed, Properties.Resources.Caption_Bus, ZalviRen.MessageIcon.Warning);
            }
        }
        #endregion Fare Change

        #region Auto Block
        /// <summary>
        /// Determines whether the current user can place seats on permanent hold in auto block mode.
        /// </summary>
        /// <param name="shareRow">The route share permission row</param>
        /// <returns>True when auto block is allowed; otherwise false</returns>
        private bool CanAutoBlock(DataRow shareRow)
        {
            // Both the share row's seat process flag and the user's permanent hold right are
            // required.
            if (AppShared.ConvertToBoolean(shareRow[Properties.Resources.f_SeatProcess]))
                return AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold;
            else
                return false;
        }

        /// <summary>
        /// Opens the seat block form.
        /// </summary>
        private void ShowSeatBlockForm()
        {
            frmSetSeatBlock frm = new frmSetSeatBlock(c2b74b71f18f61206f2ef0788f969e3d7);
            frm.ShowDialog();
        }
        #endregion Auto Block

        #region Show Hide
        /// <summary>
        /// Hides the fare inputs when seat fares are defined for the bus classes.
        /// </summary>
        private void ToggleFareBoxes()
        {
            // The seat table is copied so the filter below leaves the source view unchanged.
            DataTable dtSeatDetail = c819b6d70f14a0e00c643e365363e63e9.Copy();
            if (dtSeatDetail.Rows.Count > 0)
            {
                dtSeatDetail.DefaultView.RowFilter = Properties.Resources.busClasserr;
            }
            // ToTable runs even when the table is empty, which just yields another empty table.
            dtSeatDetail = dtSeatDetail.DefaultView.ToTable();
            DataTable dtSeatWiseFare = ITSDatabase.dtSeatWiseFare.Copy();

            if (dtSeatDetail.Rows.Count > 0)
            {
                if (dtSeatWiseFare.Rows.Count > 0)
                {
                    // Deleted rows are excluded because reading a field of a deleted row throws.
                    var seatClasses = dtSeatDetail.AsEnumerable().Where(row => row.RowState != DataRowState.Deleted).Select(row => row.Field<string>(Properties.Resources.busClasserrType)).Distinct();
                    var sortedSeatClasses = seatClasses.OrderBy(seatClass => seatClass).ToArray();

                    // Null fare types are dropped so they cannot break the class comparison.
                    var fareTypes = dtSeatWiseFare.AsEnumerable().Where(row => row.Field<string>(Properties.Resources.SFS_FareType) != null).Select(row => row.Field<string>(Properties.Resources.SFS_FareType)).Distinct();
                    var sortedFareTypes = fareTypes.OrderBy(fareType => fareType).ToArray();

                    // Both lists are distinct and sorted, so the check asks whether the seat
                    // classes and fare types are the same set.
                    var isSameClasses = sortedSeatClasses.SequenceEqual(sortedFareTypes);
                    // The boxes are also hidden when there are no more seat rows than seat fare
                    // rows, even if the classes differ; for example 4 seat rows against 6 fare
                    // rows hide them.
                    if (isSameClasses || dtSeatDetail.Rows.Count <= dtSeatWiseFare.Rows.Count)
                    {
                        // The boxes are only hidden, never shown again here, so the method hides
                        // when the setting is on and otherwise leaves visibility unchanged.
                        if (ITSCompanySetting.OS_HideFareBoxBasedOnSeatFare)
                        {
                            c886f00ed8bd72b0044fad0ba8cef849b.Visible = false;
                            c684c50b5796039b57cda93f9c2dbad77.Visible = false;
                            c97305c24bc034428b12ec2e3ec055fe9.Visible = false;
                            cfd37a142f914ce5e13e843f9293e6275.Visible = false;
                            ce87f1e114c80737769d9dc3fd3d219e0.Visible = false;
                            c633dc173cfe8716ef6406bb2fb7ed290.Visible = false;

                            cbc74934a832b69b349cd1e8c6407223d.Visible = false;
                            cd8c4e69197c2667567305bc4cf48edbd.Visible = false;
                            c310c897895801d1a7c5b5c387b98b9e7.Visible = false;

                            c20a27a0227ec065ea16442abb8be67a1.Visible = false;
                            c7661d89ff1a47189d1d943f3ad0d7e02.Visible = false;
                            c773850dfaf20eaa616fd9ce678179c94.Visible = false;
                        }
                    }
                }
            }
        }
        #endregion Show Hide
    }
}
