/*
 * Loads the fares for the selected route time into the booking form and onto curBooking. For
 * modified bookings of some types, it returns early when the user may modify the destination city.
 * Otherwise it takes the row for the chosen route time from dtRouteTimeCount, copies its ids onto
 * curBooking and passes them to ITSDatabase.FetchCurrentRouteTimeFare. Table 0 of the result fills
 * the six rates and the count fields, table 1 holds the concession settings, and table 11 goes to
 * CheckForConcession. The shared field sw is reset on every pass that gets past the early return,
 * and started again only when a concession is allowed.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void FetchFare()
        {
            try
            {
                if (BookTransactionType == AppShared.TransactionType.Modify)
                {
                    // Because && binds tighter than ||, a Branch booking matches only when
                    // OS_IsBranchBookingAsConfirm is set; every other listed type matches on its
                    // own.
                    if ((int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Personal ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Mobile ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Email ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Central ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Branch &&
                        SyteVel.OS_IsBranchBookingAsConfirm ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Confirmation ||
                        (int)modifyBooking.BTM_BookingTypeID == (int)AppShared.BookingType.Technical)
                    {
                        // Returning here skips everything below, so the rates on curBooking, the
                        // rate text boxes and the concession fields keep their previous values.
                        if (AppShared.UserRightsGA.AllowModifyToCity)
                        {
                            // Do Nothing.. Allow UserRights as Modify from City to Any City 
                            return;
                        }
                    }
                }

                // ds starts with no tables; if no route row matches below, the table-count check
                // further down shows "N/A" in every rate box.
                DataSet ds = new DataSet();
                DataTable dtCurrentFare = new DataTable();
                DataTable dtConcession = new DataTable();

                string SelectedDate = DtpDateTime.Value.ToString(AppShared.DateFormat);

                // The filter is applied to a copy, so the default view of dtRouteTimeCount is left
                // unchanged.
                DataTable dtTemp = dtRouteTimeCount.Copy();

                if (dtTemp.Rows.Count > 0)
                {
                    // For a selected route time of 17, the filter is "RT_RouteTimeID=17".
                    dtTemp.DefaultView.RowFilter = "RT_RouteTimeID=" + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                }

                dtTemp = dtTemp.DefaultView.ToTable();

                if (dtTemp.Rows.Count > 0)
                {
                    // If several rows match, only the first one is used.
                    DataRow dr = dtTemp.Rows[0];

                    curBooking.RTM_FromCityID = AppShared.ConvertToInt32(dr["RTM_FromCityID"]);
                    curBooking.RTM_ToCityID = AppShared.ConvertToInt32(dr["RTM_ToCityID"]);

                    curBooking.RM_RouteID = AppShared.ConvertToInt32(dr["RM_RouteID"]);
                    curBooking.RT_RouteTimeID = AppShared.ConvertToInt32(dr["RT_RouteTimeID"]);
                    curBooking.RT_BusCategoryID = AppShared.ConvertToInt32(dr["RT_BusCategoryID"]);

                    dbParameters dbParam = new dbParameters();

                    dbParam.CM_CompanyID = curBooking.CM_CompanyID;
                    dbParam.JM_JourneyFrom = curBooking.RTM_FromCityID;
                    dbParam.JM_JourneyTo = curBooking.RTM_ToCityID;
                    dbParam.RM_RouteID = curBooking.RM_RouteID;
                    dbParam.RT_RouteTimeID = curBooking.RT_RouteTimeID;
                    dbParam.JM_JourneyStartDate = SelectedDate;
                    dbParam.PSI_IsSameDay = curBooking.PSI_IsSameDay;

                    // The highlight-seat check runs only for new bookings, and only when en-route
                    // quota is enabled.
                    if (ITSCompanySetting.OS_ApplyEnRouteQuota && BookTransactionType != AppShared.TransactionType.Modify)
                    {
                        if (dtUserQuota.Rows.Count > 0)
                        {
                            DataTable dtSeatHighLight = new DataTable();
                            if (dtUserQuota.Rows.Count > 0)
                            {
                                // Keeps highlighted quota seats that already have a ticket number.
                                // The filter stays set on the default view of dtUserQuota after
                                // this method returns.
                                dtUserQuota.DefaultView.RowFilter = "SD_IsHighLightSeat=1 AND QSD_TicketNumber<>''";
                                dtSeatHighLight = dtUserQuota.DefaultView.ToTable();
                            }

                            Control.ControlCollection ctrlColl;

                            // Passenger names are read from the first-passenger panel when all
                            // passenger details are fetched, and from the second panel otherwise.
                            if (chk_FetchAllPaxDetails.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                            {
                                ctrlColl = pnlFirstPaxTicket.Controls;
                            }
                            else
                            {
                                ctrlColl = pnlSecondPaxTicket.Controls;
                            }

                            string PaxName = "";
                            foreach (Control ctrl in ctrlColl)
                            {
                                if (ctrl is TextBox)
                                {
                                    if (AppShared.SafeString((ctrl as TextBox).Tag) == "PaxName")
                                    {
                                        // Builds a quoted, comma-separated list and doubles any
                                        // single quote so the filter expression parses. For
                                        // example, the names Ann and O'Neil become
                                        // 'Ann','O''Neil'.
                                        PaxName += PaxName == "" ? "'" + ctrl.Text.Replace("'", "''") + "'" :
                                        ",'" + ctrl.Text.Replace("'", "''") + "'";
                                    }
                                }
                            }

                            // With no passenger names, no seat-prefix filter is set, so any
                            // highlighted ticketed seat counts as a match.
                            if (PaxName != "")
                            {
                                dtSeatHighLight.DefaultView.RowFilter = "ST_SeatPrefix IN(" + PaxName + ")";
                            }

                            // IsHighlightSeat is set only when no highlighted, ticketed seat has a
                            // prefix that matches a passenger name on the form.
                            if (dtSeatHighLight.DefaultView.ToTable().Rows.Count == 0)
                            {
                                dbParam.IsHighlightSeat = 1;
                            }
                        }
                    }


                    ds = ITSDatabase.FetchCurrentRouteTimeFare(dbParam);
                    // The result must contain at least twelve tables; otherwise the index throws
                    // and the catch below clears the rates.
                    CheckForConcession(ds.Tables[11].Copy());
                }

                // Reached both when a route row was found and when none was.
                SetDefaultFareDetails();


                // The rates are zeroed first, so they stay 0 when the result has too few tables or
                // table 0 has no rows.
                curBooking.RM_ACSeatRate = 0;
                curBooking.RM_ACSleeperRate = 0;
                curBooking.RM_ACSlumberRate = 0;
                curBooking.RM_NonACSeatRate = 0;
                curBooking.RM_NonACSleeperRate = 0;
                curBooking.RM_NonAcSlumberRate = 0;

                isConcessionAllowed = false;
                _ConcessionBookingType = "";
                DefConsessionKeyID = 0;
                DefRouteTimeID = 0;

                sw.Reset();
                sw.Stop();

                // More than one table is required because both table 0 and table 1 are read below.
                if (ds.Tables.Count > 1)
                {
                    DataTable dtCurrentRoute = ds.Tables[0].Copy();

                    if (dtCurrentRoute.Rows.Count > 0)
                    {
                        // The Hi, Md and Lw columns are stored as the seat, slumber and sleeper
                        // rates, with the AC prefix for AC and the NAC prefix for non-AC.
                        double ACSeatRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["ACHi"]);
                        double ACSlumberRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["ACMd"]);
                        double ACSleeperRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["ACLw"]);
                        double NonAcSeatRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["NACHi"]);
                        double NonACSlumberRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["NACMd"]);
                        double NonACSleeperRate = AppShared.ConvertToDouble(dtCurrentRoute.Rows[0]["NACLw"]);

                        // These fields are filled from the quota columns exactly as named here;
                        // they are not reset when table 0 is empty.
                        ConcessionKeyID = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["CD_ConcessionKeyID"]);
                        SeatCount = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["QTM_UsedUpQuota"]);
                        SetCount = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["QTM_AvailableQuota"]);
                        SlumberCount = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["QTM_BlockQuota"]);
                        SleeperCount = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["QTM_MaxSeats"]);
                        NonASeatCount = AppShared.ConvertToInt32(dtCurrentRoute.Rows[0]["RT_RestSeats"]);

                        curBooking.RM_ACSeatRate = ACSeatRate;
                        curBooking.RM_ACSleeperRate = ACSleeperRate;
                        curBooking.RM_ACSlumberRate = ACSlumberRate;
                        curBooking.RM_NonACSeatRate = NonAcSeatRate;
                        curBooking.RM_NonACSleeperRate = NonACSleeperRate;
                        curBooking.RM_NonAcSlumberRate = NonACSlumberRate;

                        // The AC rates go to the txt_Non* boxes and the non-AC rates go to the
                        // others. A rate of 0 shows "N/A"; 450 shows "450".
                        txt_NonSeat.Text = ACSeatRate == 0 ? "N/A" : ACSeatRate.ToString();
                        txt_NonSlumber.Text = ACSlumberRate == 0 ? "N/A" : ACSlumberRate.ToString();
                        txt_NonSleeper.Text = ACSleeperRate == 0 ? "N/A" : ACSleeperRate.ToString();
                        txt_Seat.Text = NonAcSeatRate == 0 ? "N/A" : NonAcSeatRate.ToString();
                        txt_Sleeper.Text = NonACSleeperRate == 0 ? "N/A" : NonACSleeperRate.ToString();
                        txt_Slumber.Text = NonACSlumberRate == 0 ? "N/A" : NonACSlumberRate.ToString();
                    }

                    // Only the first row of the concession table is read; with no rows, the
                    // defaults set above remain.
                    dtConcession = ds.Tables[1].Copy();

                    if (dtConcession.Rows.Count > 0)
                    {
                        isConcessionAllowed = AppShared.ConvertToBoolean(dtConcession.Rows[0]["PM_IsAllowConcessionRate"]);
                        _ConcessionBookingType = AppShared.SafeString(dtConcession.Rows[0]["CM_ConcessionBookingTypes"]);
                        DefConsessionKeyID = AppShared.ConvertToInt32(dtConcession.Rows[0]["CD_ConcessionKeyID"]);
                        DefRouteTimeID = AppShared.ConvertToInt32(dtConcession.Rows[0]["RT_RouteTimeID"]);
                    }

                }
                else
                {
                    // Reached when no route row matched or the fetch returned at most one table.
                    // In these cases the rates stay 0 and the concession defaults stay in place.
                    txt_NonSeat.Text = "N/A";
                    txt_NonSlumber.Text = "N/A";
                    txt_NonSleeper.Text = "N/A";
                    txt_Seat.Text = "N/A";
                    txt_Sleeper.Text = "N/A";
                    txt_Slumber.Text = "N/A";

                }

                // sw was reset and stopped above, so it runs only when the current fare allows a
                // concession.
                if (isConcessionAllowed)
                {
                    sw.Start();
                }

            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown. The rates are cleared; other fields
                // assigned before the failure keep their new values.
                AppShared.SetErrorLog("ITSBookingGalleren.Crash in FetchFare :" + ex.ToString());
                curBooking.RM_ACSeatRate = 0;
                curBooking.RM_ACSleeperRate = 0;
                curBooking.RM_ACSlumberRate = 0;
                curBooking.RM_NonACSeatRate = 0;
                curBooking.RM_NonACSleeperRate = 0;
                curBooking.RM_NonAcSlumberRate = 0;
            }
        }
    }
}
