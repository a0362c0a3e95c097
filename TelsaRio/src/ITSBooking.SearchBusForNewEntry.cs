/*
 * Rebuilds the dgBusList bus listing for the chosen journey date and cities. Fare and
 * seat-availability tables are fetched once, then each row of a copy of dtRouteTimeCount becomes
 * one list row. For each route, the departure text is turned into minutes after journeyStartTime.
 * The matching availability and fare rows are picked by DataView filters on the route's hex IDs,
 * route code, destination and bus type. These values are joined into the CHART text (seat counts,
 * B: value, optional route number and preference) and the SLAB text (single and double fare
 * parts). Any exception ends the rebuild and is written to the error log.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Reads form state that must be set before the call: dtpJourneyDate for the query,
        /// journeyBaseDate, DtpDateTime and journeyStartTime for the time maths, and
        /// dtRouteTimeCount for the routes.
        /// </summary>
        private void SearchBusForNewEntry()
        {
            try
            {
                isMouseClicked = false;
                // Old rows are removed first, so a repeat search replaces the list instead of
                // appending to it.
                dgBusList.Rows.Clear();
                dbParameters p = new dbParameters();
                p.CM_CompanyID = AppShared.Company_Id_Session;
                // The date is sent as text with an abbreviated month name, and that name follows
                // the current culture.
                p.JM_JourneyStartDate = dtpJourneyDate.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                p.JM_JourneyFrom = dtpJourneyDate.RTM_FromCityID;
                p.JM_JourneyTo = dtpJourneyDate.RTM_ToCityID;

                DataTable dtFairForJourney = new DataTable();
                dtFairForJourney = ITSDatabase.FetchFare(p);
                DataTable dtAvailabilityForJourney = ITSDatabase.FetchAvailabilty(p);
                // The loop walks a copy, so its row count and order stay fixed even if
                // dtRouteTimeCount changes while the list is built.
                DataTable dtRoute = dtRouteTimeCount.Copy();
                string ChartStatus = "";
                string SingleValue = "";
                string RouteName = "";
                string UpdatedBy = "";
                string LtmDestinationCityID = "";
                string LtmRouteCode = "";

                int Hour = 0, Mins = 0;
                string HrMin = "";
                string[] HrMinArray = new string[2];
                string ArrTimeDay = "";
                HrMin = journeyStartTime.ToString("dd-MMM-yyyy HH:mm");
                DateTime TempTime = new DateTime();
                for (int i = 0; i < dtRoute.Rows.Count; i++)
                {
                    // These are reset on each pass so that a time with no ':' leaves Hour and Mins
                    // at zero. That route then gets a JM_DEP_TIME of 0 rather than the previous
                    // route's value.
                    Hour = 0; Mins = 0;
                    HrMin = "";
                    HrMinArray = new string[2];
                    // The H or M marker is stripped before splitting on ':'. The marker itself is
                    // read again from the raw text below.
                    HrMin = AppShared.SafeString(dtRoute.Rows[i]["ITS_CLT_ARR_DEP_TIME"]).Replace("H", "").Replace("M", "");
                    HrMinArray = HrMin.Split(':');
                    if (HrMinArray.Length >= 2)
                    {
                        Hour = AppShared.ConvertToInt32(HrMinArray[0]);
                        Mins = AppShared.ConvertToInt32(HrMinArray[1]);
                        HrMin = "";
                        HrMinArray = new string[2];
                        // Any text without an H is handled as the M case, including text that has
                        // neither marker.
                        ArrTimeDay = AppShared.SafeString(dtRoute.Rows[i]["ITS_CLT_ARR_DEP_TIME"]).Contains("H") ? "H" : "M";
                        if (ArrTimeDay != "H")
                        {
                            // M times are moved into the 12 to 23 range: 7 gives 7 % 12 + 12 = 19,
                            // 12 stays 12, and 0 gives 12.
                            Hour = Hour % 12 + 12;
                        }
                        // The DateTime constructor checks its ranges, so an hour above 23 or
                        // minutes above 59 throw here and end the whole rebuild through the catch
                        // below.
                        DateTime ArrDepTime = new DateTime(journeyBaseDate.Year, journeyBaseDate.Month,
                            journeyBaseDate.Day, Hour, Mins, 0);
                        // An H time with hour 12 is taken as just after midnight, so 12:10 H
                        // becomes 00:10.
                        if (ArrTimeDay == "H" && Hour == 12)
                        {
                            HrMin = string.Concat("00:", Mins.ToString("00"));
                        }
                        else
                        {
                            // For the other times the "HH:mm" text is split on ':', so the first
                            // part is the hour that goes to ConvertToInt32.
                            HrMin = ArrDepTime.ToString("HH:mm");
                        }
                        HrMinArray = HrMin.Split(':');
                        if (HrMinArray.Length >= 2)
                        {
                            Hour = AppShared.ConvertToInt32(HrMinArray[0]);
                            Mins = AppShared.ConvertToInt32(HrMinArray[1]);
                            // The route's day count decides, together with the marker, whether the
                            // time falls on the next day.
                            int DayCount = AppShared.ConvertToInt32(dtRoute.Rows[i]["JM_JOURNEY_DAY_COUNT"]);
                            TempTime = new DateTime(DtpDateTime.Value.Year, DtpDateTime.Value.Month, DtpDateTime.Value.Day, Hour, Mins, 0);
                            // Hours 0 to 4 move to the next day when the day count is 1 or the
                            // time is an H time; later hours move only for an H time with day
                            // count 1. Example: 12:10 H became hour 0 above, so TempTime becomes
                            // 00:10 on the day after DtpDateTime.
                            if (Hour == 0 || Hour == 1 || Hour == 2 || Hour == 3 || Hour == 4)
                            {
                                if (DayCount == 1 || ArrTimeDay == "H")
                                {
                                    TempTime = TempTime.AddDays(1);
                                }
                            }
                            else if (ArrTimeDay == "H" && DayCount == 1)
                            {
                                TempTime = TempTime.AddDays(1);
                            }
                            // Mins is reused to hold the offset from journeyStartTime, rounded to
                            // whole minutes. With a start of 18:00 and a time of 7:15 M on the
                            // same day, 19:15 minus 18:00 gives 75. The offset is negative when
                            // the time falls before the start.
                            TimeSpan whole = TempTime - journeyStartTime;
                            double whole2 = AppShared.ConvertToDouble(whole.TotalMinutes);
                            Mins = AppShared.ConvertToInt32(Math.Round(whole2, 0));
                        }
                    }

                    // ServiceNoHexID holds the boarding-point column and JourneyNoHexID holds the
                    // loading-point column; the filters below use these variables, not the column
                    // names.
                    int ServiceNoHexID = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_BOARDINGPOINT_HEXID"]);
                    int DestinationCityID = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_TOCITY_ID"]);
                    int BusType = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_BUSTYPE_ID"]);
                    int JourneyNoHexID = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_LOADING_POINT_HEXID"]);
                    int RouteCode = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_ROUTE_CODE"]);
                    RouteName = AppShared.SafeString(dtRoute.Rows[i]["RTM_ROUTE_NAME"]);
                    UpdatedBy = AppShared.SafeString(dtRoute.Rows[i]["UPDATED_BY"]);
                    string HpValue = AppShared.SafeString(dtRoute.Rows[i]["HP_VALUE"]);
                    SingleValue = AppShared.SafeString(dtRoute.Rows[i]["SINGLE_VALUE"]);
                    // When HP_VALUE mentions VOLVO BUS, that prefix is joined to the B: value with
                    // no space between them.
                    if (HpValue.Contains("VOLVO BUS"))
                    {
                        SingleValue = string.Concat("VOLVO BUS", SingleValue);
                    }
                    int CompanyID = AppShared.Company_Id_Session;
                    LtmDestinationCityID = AppShared.SafeString(dtRoute.Rows[i]["LTM_DESTINATION_CITY_ID"]);
                    LtmRouteCode = AppShared.SafeString(dtRoute.Rows[i]["LTM_ROUTE_CODE"]);
                    GetBusRouteStatus(dtRoute.Rows[i]);
                    ChartStatus = "";

                    // A fresh copy for each route keeps the filter off the shared availability
                    // table, so every route is matched against all rows.
                    DataTable dtAvailabilty = dtAvailabilityForJourney.Copy();
                    // An empty source gets no filter and stays empty after ToTable, which leads to
                    // the dash text below.
                    if (dtAvailabilty.Rows.Count > 0)
                    {
                        // The availability row's boarding-point column is matched against
                        // JourneyNoHexID, and its loading-point column against RouteCode.
                        dtAvailabilty.DefaultView.RowFilter = "RTM_BOARDINGPOINT_HEXID = " + JourneyNoHexID + " AND RTM_LOADING_POINT_HEXID = " + RouteCode;
                    }
                    dtAvailabilty = dtAvailabilty.DefaultView.ToTable();
                    // Only the first match is used. Counts are padded to two digits, so total 40,
                    // available 5 and booked 35 show as T:40/05/35.
                    if (dtAvailabilty.Rows.Count > 0)
                    {
                        ChartStatus = string.Concat(ChartStatus, "T:", AppShared.ConvertToInt32(dtAvailabilty.Rows[0]["TotalSeats"]).ToString("00"),
                            "/", AppShared.ConvertToInt32(dtAvailabilty.Rows[0]["AvailableSeats"]).ToString("00"),
                            "/", AppShared.ConvertToInt32(dtAvailabilty.Rows[0]["BookedSeats"]).ToString("00"));
                    }
                    else
                    {
                        ChartStatus += "T:- / A:- ";
                    }
                    // B: is always added, even when SingleValue is empty.
                    ChartStatus = string.Concat(ChartStatus, "  B:", SingleValue);
                    // The fare row must match company, both hex IDs, route code, destination and
                    // bus type; the first match supplies every fare.
                    DataTable dtFare = dtFairForJourney.Copy();
                    if (dtFare.Rows.Count > 0)
                    {
                        dtFare.DefaultView.RowFilter = "CM_COMPANYID = " + CompanyID +
                            " AND RTM_BOARDINGPOINT_HEXID = " + JourneyNoHexID +
                            " AND RTM_LOADING_POINT_HEXID = " + RouteCode +
                            " AND RTM_TOCITY_ID = " + DestinationCityID +
                            " AND RTM_BUSTYPE_ID = " + BusType;
                    }
                    dtFare = dtFare.DefaultView.ToTable();
                    string SingleFareStatus = "";
                    string DoubleFareStatus = "";
                    if (dtFare.Rows.Count > 0)
                    {
                        // Each fare part is added only when it is nonzero, with a space before
                        // each later slash marker. For example, single 500, HP 0 and all-berth 900
                        // give S:500 /A:900. If the single fare is zero, the text starts with /H:
                        // or /A:.
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_SINGLEFARE"]) != 0)
                        {
                            SingleFareStatus = "S:" + AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_SINGLEFARE"]).ToString("0");
                        }
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_HPFARE"]) != 0)
                        {
                            SingleFareStatus = string.Concat(SingleFareStatus, SingleFareStatus != "" ? " " : "", "/H:", AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_HPFARE"]).ToString("0"));
                        }
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_ALLBERTHFARE"]) != 0)
                        {
                            SingleFareStatus = string.Concat(SingleFareStatus, SingleFareStatus != "" ? " " : "", "/A:", AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_ALLBERTHFARE"]).ToString("0"));
                        }
                        // The double side is built the same way from the double, conveyance and
                        // double all-berth fares, using the same S:, /H: and /A: markers.
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_DOUBLEFARE"]) != 0)
                        {
                            DoubleFareStatus = "S:" + AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_DOUBLEFARE"]).ToString("0");
                        }
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_CONVEYANCE"]) != 0)
                        {
                            DoubleFareStatus = string.Concat(DoubleFareStatus, DoubleFareStatus != "" ? " " : "", "/H:", AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_CONVEYANCE"]).ToString("0"));
                        }
                        if (AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_DOUBLEALLBERTHFARE"]) != 0)
                        {
                            DoubleFareStatus = string.Concat(DoubleFareStatus, DoubleFareStatus != "" ? " " : "", "/A:", AppShared.ConvertToInt32(dtFare.Rows[0]["ITS_FMR_DOUBLEALLBERTHFARE"]).ToString("0"));
                        }
                    }
                    // The four checks below cover each combination exactly once: only single, only
                    // double, both, or neither.
                    string FareSlabStatus = "";
                    if (SingleFareStatus != "")
                    {
                        if (DoubleFareStatus == "")
                        {
                            FareSlabStatus = SingleFareStatus;
                        }
                    }
                    if (DoubleFareStatus != "")
                    {
                        if (SingleFareStatus == "")
                        {
                            FareSlabStatus = DoubleFareStatus;
                        }
                    }
                    if (DoubleFareStatus != "")
                    {
                        if (SingleFareStatus != "")
                        {
                            // With both sides present, the result is ST:, the single part, a space
                            // and slash, the double part and a trailing space, for example
                            // ST:S:500 /S:700 .
                            FareSlabStatus = string.Concat("ST:", SingleFareStatus, " /", DoubleFareStatus, " ");
                        }
                    }
                    if (DoubleFareStatus == "")
                    {
                        if (SingleFareStatus == "")
                        {
                            // NO SLAB also covers the case where no fare row matched, since both
                            // parts then stay empty.
                            FareSlabStatus = "NO SLAB";
                        }
                    }
                    int RouteNumber = AppShared.ConvertToInt32(dtRoute.Rows[i]["RTM_ROUTE_NO"]);
                    // The route number is appended only when the ShowRouteCode setting is on and
                    // the number is nonzero.
                    if (SyteVel.ShowRouteCode)
                    {
                        if (AppShared.ConvertToInt32(RouteNumber) != 0)
                        {
                            ChartStatus = string.Concat(ChartStatus, " ", RouteNumber, " ");
                        }
                    }
                    // Preferences 1 to 3 add a label; any other value adds nothing.
                    if (AppShared.ConvertToInt32(dtRoute.Rows[i]["LTM_ROUTE_PREFERNCE"]) > 0)
                    {
                        if (AppShared.ConvertToInt32(dtRoute.Rows[i]["LTM_ROUTE_PREFERNCE"]) == 1)
                        {
                            ChartStatus += "  (1st Pref.)";
                        }
                        else if (AppShared.ConvertToInt32(dtRoute.Rows[i]["LTM_ROUTE_PREFERNCE"]) == 2)
                        {
                            ChartStatus += "  (2nd Pref.)";
                        }
                        else if (AppShared.ConvertToInt32(dtRoute.Rows[i]["LTM_ROUTE_PREFERNCE"]) == 3)
                        {
                            ChartStatus += "  (3rd Pref.)";
                        }
                    }
                    // Both colours are written as empty strings for every row.
                    string ForeColor = "";
                    string BackColor = "";
                    DataRow _newRow = dgBusList.NewRow();
                    // SrNo is 1-based and follows the order of the route table.
                    _newRow["SrNo"] = i + 1;
                    _newRow["RTM_BOARDINGPOINT_HEXID"] = ServiceNoHexID;
                    _newRow["RTM_LOADING_POINT_HEXID"] = JourneyNoHexID;
                    _newRow["RTM_ROUTE_CODE"] = RouteCode;
                    _newRow["CHART"] = ChartStatus;
                    _newRow["LTM_DESTINATION_CITYID"] = LtmDestinationCityID;
                    _newRow["LTM_ROUTECODE"] = LtmRouteCode;
                    // JM_DEP_TIME holds the minute offset worked out above, or 0 when the time
                    // text had no ':'.
                    _newRow["JM_DEP_TIME"] = Mins;
                    _newRow["RTM_TOCITYID"] = DestinationCityID;
                    _newRow["RTM_ROUTE_NAME"] = RouteName;
                    _newRow["RTM_BUSTYPEID"] = BusType;
                    _newRow["UPDATED_BY"] = UpdatedBy;
                    _newRow["SLAB"] = FareSlabStatus;
                    _newRow["BackColor"] = BackColor;
                    _newRow["ForeColor"] = ForeColor;
                    dgBusList.Rows.Add(_newRow);
                }
            }
            catch (Exception ex)
            {
                // The full exception text is logged and nothing is rethrown, so the caller sees no
                // failure. Rows added before the error stay in the list.
                AppShared.SetErrorLog("ITS_BOOKING SearchBusForNewEntry error: " + ex.ToString());
            }
        }
    }
}
