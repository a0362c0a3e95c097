/*
 * Builds the list of departures that can be booked for one route and city time on the date picked
 * in DtpDateTime, and stores it in the form's dtRouteTimeCount table. Schedule rows for that day
 * and the three days before come from the form's ds set, are merged, cleared of rows blocked for
 * the day and reduced to one row per RouteTimeID. Extra routes, inactive sub-routes, extra
 * sub-routes and two kinds of stop bookings from the shared ITSDatabase tables then add or remove
 * rows in that order, each step working on a copy of the previous result. Each row then gets its
 * serial number, display time, search key and display text. The row to select is written into
 * currentRoute before FormatRouteTable gives the final table.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Linq;
using System.Data.Common;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Methods


        /// <summary>
        /// Rebuilds dtRouteTimeCount in place and returns nothing. Several steps assign the field
        /// part-way through, so later steps read the result of earlier ones, and the call order
        /// below must stay as it is.
        /// </summary>
        private void Book_FromGivenParameters(int RouteID, int JourneyCityTime)
        {
            // Only the pair (0, 0) ends the call early. A call with just one zero argument still
            // runs the whole pipeline.
            if (RouteID == 0 && JourneyCityTime == 0)
                return;

            try
            {
                DataTable ApiBookings = new DataTable();
                // Builds the day key as digits in the form yyyyMMdd. Month 3 and day 5 become "03"
                // and "05", so the key is the year followed by 0305. These are the same digits
                // that ToString("yyyyMMdd") gives for the earlier-day keys below.
                int bookingkey = AppShared.ConvertToInt32(DtpDateTime.Value.Year.ToString() + DtpDateTime.Value.Month.ToString("00") + DtpDateTime.Value.Day.ToString("00"));
                // Keeps active Table 0 rows whose FromDateKey..ToDateKey range contains the key.
                // The key is unquoted, so the filter compares the columns as numbers.
                string bookingdetails = "RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime + " and FromDateKey<=" + bookingkey + " and ToDateKey>=" + bookingkey + " and IsActive=1";

                DataTable firstDayRoutes = new DataTable();
                DataTable secondDayRoutes = new DataTable();
                DataTable thirdDayRoutes = new DataTable();

                // Tables 1 to 3 are read only when ds holds more than three tables. Table n is
                // matched against the day n days before the picked date, so a journey that began
                // earlier on the same route and city time still shows up.
                if (ds.Tables.Count > 3)
                {
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        ApiBookings = ds.Tables[1].Copy();
                        if (ApiBookings.Rows.Count > 0)
                        {
                            // Yesterday's key, in the same numeric yyyyMMdd digits as bookingkey,
                            // used against the validity range of Table 1.
                            string dateKey = DtpDateTime.Value.AddDays(-1).ToString("yyyyMMdd");
                            ApiBookings.DefaultView.RowFilter = "FromDateKey<=" + dateKey + " and ToDateKey>=" + dateKey + " and RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime;
                            ApiBookings = ApiBookings.DefaultView.ToTable();
                            firstDayRoutes = ApiBookings.Copy();
                        }
                    }

                    // Same filtering as Table 1, with a two-day offset. If the copy had no rows,
                    // the unfiltered copy would be kept, but the outer check already ensures the
                    // copy has rows.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        ApiBookings = ds.Tables[2].Copy();
                        if (ApiBookings.Rows.Count > 0)
                        {
                            string dateKey = DtpDateTime.Value.AddDays(-2).ToString("yyyyMMdd");
                            ApiBookings.DefaultView.RowFilter = "FromDateKey<=" + dateKey + " and ToDateKey>=" + dateKey + " and RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime;
                            ApiBookings = ApiBookings.DefaultView.ToTable();
                        }
                        secondDayRoutes = ApiBookings.Copy();
                    }

                    // Three-day offset for Table 3, handled like Table 2.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        ApiBookings = ds.Tables[3].Copy();
                        if (ApiBookings.Rows.Count > 0)
                        {
                            string dateKey = DtpDateTime.Value.AddDays(-3).ToString("yyyyMMdd");
                            ApiBookings.DefaultView.RowFilter = "FromDateKey<=" + dateKey + " and ToDateKey>=" + dateKey + " and RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime;
                            ApiBookings = ApiBookings.DefaultView.ToTable();
                        }
                        thirdDayRoutes = ApiBookings.Copy();
                    }
                }

                // When Table 0 has no rows, ApiBookings is not replaced here and still holds the
                // last table assigned above before the merges run.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    ApiBookings = ds.Tables[0].Copy();
                    ApiBookings.DefaultView.RowFilter = bookingdetails;
                    ApiBookings = ApiBookings.DefaultView.ToTable();
                }

                // The earlier-day rows are merged after the current-day rows.
                // MissingSchemaAction.Add adds any column these tables have that ApiBookings
                // lacks.
                if (firstDayRoutes.Rows.Count > 0)
                    ApiBookings.Merge(firstDayRoutes, false, MissingSchemaAction.Add);
                if (secondDayRoutes.Rows.Count > 0)
                    ApiBookings.Merge(secondDayRoutes, false, MissingSchemaAction.Add);
                if (thirdDayRoutes.Rows.Count > 0)
                    ApiBookings.Merge(thirdDayRoutes, false, MissingSchemaAction.Add);

                // Drops rows blocked for this exact day key. The blocked set is counted separately
                // so the split can be checked below.
                if (ApiBookings != null && ApiBookings.Columns.Count > 0 && ApiBookings.Rows.Count > 0)
                {
                    int totalCount = ApiBookings.Rows.Count;
                    DataTable blockedRoutes = ApiBookings.Copy();
                    blockedRoutes.DefaultView.RowFilter = "BlockDateKey=" + bookingkey;
                    blockedRoutes = blockedRoutes.DefaultView.ToTable();
                    int blockedCount = blockedRoutes.Rows.Count;

                    // The "is null" clause is needed because a DataView comparison with a null
                    // column is false for both = and <>. Without it, rows with no block date would
                    // be dropped too.
                    ApiBookings.DefaultView.RowFilter = "(BlockDateKey<>" + bookingkey + " or BlockDateKey is null)";
                    ApiBookings = ApiBookings.DefaultView.ToTable();

                    // The two filters should split the rows exactly. For example, 10 rows with 3
                    // blocked should leave 7, and 3 equals 10 - 7. Any other result is written to
                    // the error log, and processing continues.
                    if (blockedCount != totalCount - ApiBookings.Rows.Count)
                    {
                        AppShared.SetErrorLog("Booking Error=>Blocked route mismatch=>DateKey:" + bookingkey + " RouteID:" + RouteID.ToString() + " JourneyCityTime:" + JourneyCityTime.ToString());
                    }
                }

                // Keeps one row per RouteTimeID: the first in table order, so merged earlier-day
                // rows lose to rows already present. The row-count guard matters because
                // CopyToDataTable throws on an empty sequence.
                if (ApiBookings.Rows.Count > 0)
                {
                    ApiBookings = ApiBookings.AsEnumerable()
                        .GroupBy(row => new { RouteTimeID = AppShared.ConvertToInt32(row["RouteTimeID"]) })
                        .Select(group => group.First())
                        .CopyToDataTable();
                }

                // dtRouteTimeCount holds the route-rule result from here on. Each extra-route pass
                // below starts again from this table, not from the one filtered before it.
                ApiBookings = ApplyRouteRules(ApiBookings);
                dtRouteTimeCount = ApiBookings.Copy();

                DataTable mainRoutes = dtRouteTimeCount.Copy();
                // When the extra-route set has no tables, the else branch keeps only
                // ExtraRouteType=0 rows.
                DataSet sourceSet = ITSDatabase.ds_ExtraRoutes.Copy();

                if (sourceSet.Tables.Count > 0)
                {
                    DataTable extraRoutes = new DataTable();
                    string journeyDate = DtpDateTime.Value.ToString("yyyy-MM-dd");
                    DataTable allExtraRoutes = sourceSet.Tables[0].Copy();
                    // Extra-route rows are first narrowed to those whose ERFromDate range covers
                    // the journey date. The filtering is left to
                    // AppShared.FilterDataTableByDateRange.
                    if (allExtraRoutes.Rows.Count > 0)
                        extraRoutes = AppShared.FilterDataTableByDateRange(allExtraRoutes, "ERFromDate", journeyDate);
                    else
                        extraRoutes = allExtraRoutes.Copy();

                    string extraDate = DtpDateTime.Value.ToString("yyyy-MM-dd");
                    DataTable dayExtraRoutes = extraRoutes.Copy();
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        // ERJourneyDate is compared as a quoted yyyy-MM-dd string, so the column
                        // text must match that format exactly.
                        dayExtraRoutes.DefaultView.RowFilter = "(ERJourneyDate='" + extraDate + "')";
                        dayExtraRoutes = dayExtraRoutes.DefaultView.ToTable();
                    }

                    // Joins the non-empty RouteTimeIDs with commas, for example 12, 15 and 40 give
                    // "12,15,40" for the IN list below.
                    string routeTimeIds = "";
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        routeTimeIds = dayExtraRoutes.AsEnumerable()
                            .Select(row => AppShared.SafeString(row["RouteTimeID"]))
                            .Where(id => id != "")
                            .Aggregate((first, second) => first + "," + second);
                    }

                    string extraFilter = "";
                    // For the picked day, a route survives if it is a normal route (type 0) or an
                    // extra route listed for that day. Extra routes listed for no day are removed.
                    if (routeTimeIds != "")
                        extraFilter = "RouteTimeID IN (" + routeTimeIds + ") or ExtraRouteType=0";
                    else
                        extraFilter = "ExtraRouteType=0";

                    if (extraFilter != "" && mainRoutes.Rows.Count > 0)
                    {
                        mainRoutes.DefaultView.RowFilter = extraFilter;
                        mainRoutes = mainRoutes.DefaultView.ToTable();
                    }

                    routeTimeIds = "";
                    extraFilter = "";
                    // Yesterday's pass starts from the unfiltered route table, so it can find type
                    // 1 extra routes that the current-day filter above removed.
                    DataTable pastRoutes = dtRouteTimeCount.Copy();
                    extraDate = DtpDateTime.Value.AddDays(-1).ToString("yyyy-MM-dd");
                    dayExtraRoutes = extraRoutes.Copy();
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        dayExtraRoutes.DefaultView.RowFilter = "(ERJourneyDate='" + extraDate + "')";
                        dayExtraRoutes = dayExtraRoutes.DefaultView.ToTable();
                    }
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        routeTimeIds = dayExtraRoutes.AsEnumerable()
                            .Select(row => AppShared.SafeString(row["RouteTimeID"]))
                            .Where(id => id != "")
                            .Aggregate((first, second) => first + "," + second);
                    }
                    // When no ids are found, the filter falls back to type 0 rows. The loop below
                    // adds none of them, because it accepts only types 1 to 3.
                    if (routeTimeIds != "" && extraFilter == "")
                        extraFilter = extraFilter + "RouteTimeID IN (" + routeTimeIds + ") and ExtraRouteType=1";
                    else
                        extraFilter = "ExtraRouteType=0";

                    if (extraFilter != "" && pastRoutes.Rows.Count > 0)
                    {
                        pastRoutes.DefaultView.RowFilter = extraFilter;
                        pastRoutes = pastRoutes.DefaultView.ToTable();
                    }
                    // Rows that pass are appended to mainRoutes with AddRouteRow. They are added
                    // in addition to the current-day routes, not in place of them.
                    for (int i = 0; i < pastRoutes.Rows.Count; i++)
                    {
                        int extraType = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteType"]);
                        int extraStatus = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteStatus"]);
                        // Only extra routes with status 0 are carried over. Any other
                        // ExtraRouteStatus value keeps the row out of the list.
                        if ((extraType == 1 || extraType == 2 || extraType == 3) && extraStatus == 0)
                            AddRouteRow(mainRoutes, pastRoutes, i);
                    }

                    routeTimeIds = "";
                    extraFilter = "";
                    pastRoutes = dtRouteTimeCount.Copy();
                    // Same pass for two days back, matching ExtraRouteType=2 against the
                    // extra-route rows dated two days earlier.
                    extraDate = DtpDateTime.Value.AddDays(-2).ToString("yyyy-MM-dd");
                    dayExtraRoutes = extraRoutes.Copy();
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        dayExtraRoutes.DefaultView.RowFilter = "(ERJourneyDate='" + extraDate + "')";
                        dayExtraRoutes = dayExtraRoutes.DefaultView.ToTable();
                    }
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        routeTimeIds = dayExtraRoutes.AsEnumerable()
                            .Select(row => AppShared.SafeString(row["RouteTimeID"]))
                            .Where(id => id != "")
                            .Aggregate((first, second) => first + "," + second);
                    }
                    if (routeTimeIds != "" && extraFilter == "")
                        extraFilter = extraFilter + "RouteTimeID IN (" + routeTimeIds + ") and ExtraRouteType=2";
                    else
                        extraFilter = "ExtraRouteType=0";

                    if (extraFilter != "" && pastRoutes.Rows.Count > 0)
                    {
                        pastRoutes.DefaultView.RowFilter = extraFilter;
                        pastRoutes = pastRoutes.DefaultView.ToTable();
                    }
                    for (int i = 0; i < pastRoutes.Rows.Count; i++)
                    {
                        int extraType = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteType"]);
                        int extraStatus = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteStatus"]);
                        if ((extraType == 1 || extraType == 2 || extraType == 3) && extraStatus == 0)
                            AddRouteRow(mainRoutes, pastRoutes, i);
                    }

                    routeTimeIds = "";
                    extraFilter = "";
                    pastRoutes = dtRouteTimeCount.Copy();
                    // Same pass for three days back, matching ExtraRouteType=3. The three offsets
                    // line up with the "(Extra)", "(Extra +1)" and "(Extra +2)" labels added
                    // later.
                    extraDate = DtpDateTime.Value.AddDays(-3).ToString("yyyy-MM-dd");
                    dayExtraRoutes = extraRoutes.Copy();
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        dayExtraRoutes.DefaultView.RowFilter = "(ERJourneyDate='" + extraDate + "')";
                        dayExtraRoutes = dayExtraRoutes.DefaultView.ToTable();
                    }
                    if (dayExtraRoutes.Rows.Count > 0)
                    {
                        routeTimeIds = dayExtraRoutes.AsEnumerable()
                            .Select(row => AppShared.SafeString(row["RouteTimeID"]))
                            .Where(id => id != "")
                            .Aggregate((first, second) => first + "," + second);
                    }
                    if (routeTimeIds != "" && extraFilter == "")
                        extraFilter = extraFilter + "RouteTimeID IN (" + routeTimeIds + ") and ExtraRouteType=3";
                    else
                        extraFilter = "ExtraRouteType=0";

                    if (extraFilter != "" && pastRoutes.Rows.Count > 0)
                    {
                        pastRoutes.DefaultView.RowFilter = extraFilter;
                        pastRoutes = pastRoutes.DefaultView.ToTable();
                    }
                    for (int i = 0; i < pastRoutes.Rows.Count; i++)
                    {
                        int extraType = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteType"]);
                        int extraStatus = AppShared.ConvertToInt32(pastRoutes.Rows[i]["ExtraRouteStatus"]);
                        if ((extraType == 1 || extraType == 2 || extraType == 3) && extraStatus == 0)
                            AddRouteRow(mainRoutes, pastRoutes, i);
                    }

                    // Replaces the field with the current-day survivors plus the carried-over
                    // extra routes from the three earlier days.
                    dtRouteTimeCount = mainRoutes.Copy();
                }
                else
                {
                    // With no extra-route data at all, every extra route is dropped and only
                    // normal routes stay.
                    string normalRouteFilter = "ExtraRouteType=0";
                    if (dtRouteTimeCount.Rows.Count > 0)
                    {
                        dtRouteTimeCount.DefaultView.RowFilter = normalRouteFilter;
                        dtRouteTimeCount = dtRouteTimeCount.DefaultView.ToTable();
                    }
                }

                // Inactive sub-routes are filtered by the method's own RouteID and JourneyCityTime
                // first, and then by the InActiveFromDate range.
                DataTable activeRoutes = dtRouteTimeCount.Copy();
                string todayDate = DtpDateTime.Value.ToString("yyyy-MM-dd");
                DataTable inactiveSubRoutes = ITSDatabase.Dt_InActiveSubroute.Copy();
                DataTable datedInactiveSubRoutes = new DataTable();
                if (inactiveSubRoutes != null && inactiveSubRoutes.Rows.Count > 0)
                {
                    string inactiveFilter = "RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime;
                    inactiveSubRoutes.DefaultView.RowFilter = inactiveFilter;
                    inactiveSubRoutes = inactiveSubRoutes.DefaultView.ToTable();
                    datedInactiveSubRoutes = AppShared.FilterDataTableByDateRange(inactiveSubRoutes, "InActiveFromDate", todayDate);
                    if (datedInactiveSubRoutes.Rows.Count > 0)
                    {
                        // Offsets 0, -1, -2 and -3 run in turn. Each filter is applied on top of
                        // the previous one, so a row removed for any of the four days stays
                        // removed.
                        int[] dayValues = new int[] { 0, -1, -2, -3 };
                        for (int i = 0; i < dayValues.Length; i++)
                        {
                            string sameDayFilter;
                            // The helper returns the matching inactive rows, and a row filter
                            // through the out parameter. The filter is applied only when both are
                            // non-empty.
                            DataTable sameDayRoutes = FilterSubRoutesBySameDayValue(i, datedInactiveSubRoutes, RouteID, JourneyCityTime, dayValues[i], out sameDayFilter);
                            if (!string.IsNullOrEmpty(sameDayFilter) && sameDayRoutes.Rows.Count > 0)
                            {
                                activeRoutes.DefaultView.RowFilter = sameDayFilter;
                                activeRoutes = activeRoutes.DefaultView.ToTable();
                            }
                        }
                        // The field is replaced only when some inactive sub-route matched the date
                        // range. Otherwise the earlier table stays as it is.
                        dtRouteTimeCount = activeRoutes.Copy();
                    }
                }

                string subRouteDate = DtpDateTime.Value.ToString("yyyy-MM-dd");
                string subRouteIds = "";
                string subRouteFilter = "";
                DataTable datedExtraSubRoutes = new DataTable();
                DataTable routeExtraSubRoutes = new DataTable();
                DataTable dayExtraSubRoutes = new DataTable();
                DataTable addedSubRoutes = new DataTable();
                // Working copy for the extra sub-route step. Rows are removed from it and added to
                // it, then it replaces dtRouteTimeCount.
                DataTable routesWithSubRoutes = dtRouteTimeCount.Copy();
                DataTable extraSubRoutes = ITSDatabase.dtExtraSubRoute.Copy();
                if (extraSubRoutes.Rows.Count > 0)
                {
                    string extraSubRouteFilter = "RouteID=" + RouteID + " and JourneyCityTime=" + JourneyCityTime;
                    extraSubRoutes.DefaultView.RowFilter = extraSubRouteFilter;
                    routeExtraSubRoutes = extraSubRoutes.DefaultView.ToTable();
                    // When dtExtraSubRoute has no rows, the else branch just copies the empty
                    // table, and the later steps skip on zero rows.
                    datedExtraSubRoutes = AppShared.FilterDataTableByDateRange(routeExtraSubRoutes, "ESFromDate", DtpDateTime.Value.ToString("yyyy-MM-dd"));
                }
                else
                {
                    datedExtraSubRoutes = extraSubRoutes.Copy();
                }

                routeExtraSubRoutes = datedExtraSubRoutes.Copy();
                dayExtraSubRoutes = datedExtraSubRoutes.Copy();
                if (routeExtraSubRoutes.Rows.Count > 0)
                {
                    // JourneyCityTime is quoted here and compared as text, unlike the numeric
                    // comparison in the other RouteID filters.
                    string dayFilter = "(ESJourneyDate='" + subRouteDate + "' and RouteID=" + RouteID + " and JourneyCityTime='" + JourneyCityTime + "')";
                    routeExtraSubRoutes.DefaultView.RowFilter = dayFilter;
                    routeExtraSubRoutes = routeExtraSubRoutes.DefaultView.ToTable();
                    if (routeExtraSubRoutes.Rows.Count > 0)
                    {
                        subRouteIds = routeExtraSubRoutes.AsEnumerable()
                            .Select(row => AppShared.SafeString(row["SubRouteID"]))
                            .Where(id => id != "")
                            .Aggregate((first, second) => first + "," + second);
                        if (!string.IsNullOrEmpty(subRouteIds))
                        {
                            // Hides rows whose SubRouteID has an extra sub-route entry for the
                            // journey date. Rows with a different RouteID and the same city time
                            // are kept by the second clause.
                            subRouteFilter = "SubRouteID NOT IN (" + subRouteIds + ") or (RouteID<>" + RouteID + " and JourneyCityTime='" + JourneyCityTime + "')";
                            routesWithSubRoutes.DefaultView.RowFilter = subRouteFilter;
                            routesWithSubRoutes = routesWithSubRoutes.DefaultView.ToTable();
                        }
                    }
                }

                // The rows to add are taken from the extra sub-routes whose ESBookingDate is the
                // picked date and whose ESRouteID and ESJourneyCityTime match the arguments.
                if (dayExtraSubRoutes.Rows.Count > 0)
                {
                    dayExtraSubRoutes.DefaultView.RowFilter = "(ESBookingDate='" + subRouteDate + "' and ESRouteID=" + RouteID + " and ESJourneyCityTime='" + JourneyCityTime + "')";
                    dayExtraSubRoutes = dayExtraSubRoutes.DefaultView.ToTable();
                    // The flag is raised before the AddRouteRow calls for these rows and lowered
                    // only after the whole step finishes.
                    isExtraSubRouteLoading = true;
                    DataTable subRoutesToAdd = dayExtraSubRoutes.Copy();
                    if (subRoutesToAdd.Rows.Count > 0)
                        addedSubRoutes.Merge(subRoutesToAdd);
                    if (addedSubRoutes.Rows.Count > 0)
                    {
                        // Duplicate (RouteID, SubRouteID) pairs keep their first row, so each
                        // sub-route is added at most once.
                        addedSubRoutes = addedSubRoutes.AsEnumerable()
                            .GroupBy(row => new { RouteID = AppShared.ConvertToInt32(row["RouteID"]), SubRouteID = AppShared.ConvertToInt32(row["SubRouteID"]) })
                            .Select(group => group.First())
                            .CopyToDataTable();
                    }
                    // Each remaining extra sub-route row is appended to the working route table.
                    for (int i = 0; i < addedSubRoutes.Rows.Count; i++)
                    {
                        AddRouteRow(routesWithSubRoutes, addedSubRoutes, i);
                    }
                }

                // The field takes the sub-route result. The flag is reset whether or not any rows
                // were added.
                dtRouteTimeCount = routesWithSubRoutes.Copy();
                isExtraSubRouteLoading = false;
                addedSubRoutes.Dispose();

                // If nothing is left, one "No Service" placeholder row is added with zero ids and
                // 00:00 times. The same block is repeated after the stop-booking steps because
                // those steps can filter the placeholder out.
                if (dtRouteTimeCount.Rows.Count == 0)
                {
                    DataRow row = dtRouteTimeCount.NewRow();
                    row["FromCityID"] = 0;
                    row["ToCityID"] = 0;
                    row["JourneyCount"] = 0;
                    row["ServiceName"] = "No Service";
                    row["BusTypeID"] = 0;
                    row["FSortOrder"] = 0;
                    row["TSortOrder"] = 0;
                    row["SeatCount"] = 0;
                    row["From"] = "";
                    row["CompanyID"] = 0;
                    row["To"] = "";
                    row["ExtraRouteType"] = 0;
                    row["ArrangementID"] = 0;
                    row["RouteTimeID"] = 0;
                    row["DepartureTime"] = "00:00";
                    row["CityTime"] = "00:00";
                    row["DisplayTime"] = "00:00";
                    row["RouteDisplay"] = "No Route Available";
                    row["SrNo"] = 0;
                    row["IsStopBooking"] = 0;
                    row["IsSubRoute"] = 0;
                    dtRouteTimeCount.Rows.Add(row);
                }

                // The stop-booking pass starts from the current result, which includes any
                // placeholder row.
                mainRoutes = dtRouteTimeCount.Copy();
                sourceSet = ITSDatabase.ds_AllStopBooking.Copy();
                DataTable stopBookings = new DataTable();
                DataTable dayStopBookings = new DataTable();
                if (sourceSet.Tables.Count > 0)
                {
                    if (sourceSet.Tables[0].Rows.Count > 0)
                        stopBookings = AppShared.FilterDataTableByDateRange(sourceSet.Tables[0].Copy(), "SBFromDate", DtpDateTime.Value.ToString("yyyy-MM-dd"));
                    else
                        stopBookings = sourceSet.Tables[0].Copy();

                    string stopBookingFilter = "";
                    if (stopBookings.Rows.Count > 0)
                    {
                        // Maps loop index i to dayOffset as 0→0, 1→1, 2→1, 3→2. Indexes 1 and 2
                        // share an offset and are told apart by the i passed along with it.
                        for (int i = 0; i < 4; i++)
                        {
                            int dayOffset;
                            if (i == 0)
                                dayOffset = 0;
                            else if (i == 1 || i == 2)
                                dayOffset = 1;
                            else
                                dayOffset = i - 1;

                            // The returned filter removes routes only when it matched stop
                            // bookings and SyteVel.ShowStopBookingRoute is false. When that
                            // setting is on, stopped routes stay in the list.
                            dayStopBookings = FilterStopBookingByDay(stopBookings, out stopBookingFilter, i, dayOffset);
                            if (!string.IsNullOrEmpty(stopBookingFilter) && dayStopBookings.Rows.Count > 0 && !SyteVel.ShowStopBookingRoute)
                            {
                                mainRoutes.DefaultView.RowFilter = stopBookingFilter;
                                mainRoutes = mainRoutes.DefaultView.ToTable();
                            }
                        }
                    }
                    // The field changes only when ds_AllStopBooking has a table. Otherwise the
                    // previous result is left as it is.
                    dtRouteTimeCount = mainRoutes.Copy();
                }

                DataTable stopBookingRoutes = dtRouteTimeCount.Copy();
                DataTable subRouteStopBookings = ITSDatabase.dt_SubRouteStopBooking.Copy();
                DataTable datedSubRouteStopBookings = new DataTable();
                // Sub-route stop bookings are narrowed to active rows for this route and city
                // time, and then by the SSBFromDate range.
                if (subRouteStopBookings.Rows.Count > 0)
                {
                    subRouteStopBookings.DefaultView.RowFilter = "SSBRouteID=" + RouteID + " and SSBJourneyCityTime=" + JourneyCityTime + " and IsActive=1";
                    subRouteStopBookings = subRouteStopBookings.DefaultView.ToTable();
                    datedSubRouteStopBookings = AppShared.FilterDataTableByDateRange(subRouteStopBookings, "SSBFromDate", DtpDateTime.Value.ToString("yyyy-MM-dd"));
                }
                else
                {
                    datedSubRouteStopBookings = subRouteStopBookings.Copy();
                }

                // Uses the same index-to-offset mapping as the stop-booking loop above.
                for (int i = 0; i < 4; i++)
                {
                    int dayOffset;
                    if (i == 0)
                        dayOffset = 0;
                    else if (i == 1 || i == 2)
                        dayOffset = 1;
                    else
                        dayOffset = i - 1;

                    // ApplySubRouteStopBooking is called four times and each call gets the
                    // previous call's output. It is called even when the stop-booking table is
                    // empty.
                    stopBookingRoutes = ApplySubRouteStopBooking(stopBookingRoutes, datedSubRouteStopBookings, i, dayOffset, RouteID, JourneyCityTime);
                }
                dtRouteTimeCount = stopBookingRoutes.Copy();
                // Set once the route table has passed every filter, before the display fields are
                // filled in.
                isRouteTimeLoaded = true;

                // Second placeholder check, needed if the stop-booking steps removed every row.
                // This copy also sets RouteSearchKey.
                if (dtRouteTimeCount.Rows.Count == 0)
                {
                    DataRow row = dtRouteTimeCount.NewRow();
                    row["FromCityID"] = 0;
                    row["ToCityID"] = 0;
                    row["JourneyCount"] = 0;
                    row["ServiceName"] = "No Service";
                    row["BusTypeID"] = 0;
                    row["FSortOrder"] = 0;
                    row["TSortOrder"] = 0;
                    row["SeatCount"] = 0;
                    row["From"] = "";
                    row["CompanyID"] = 0;
                    row["To"] = "";
                    row["ExtraRouteType"] = 0;
                    row["ArrangementID"] = 0;
                    row["RouteTimeID"] = 0;
                    row["DepartureTime"] = "00:00";
                    row["CityTime"] = "00:00";
                    row["DisplayTime"] = "00:00";
                    row["RouteDisplay"] = "No Route Available";
                    row["SrNo"] = 0;
                    row["RouteSearchKey"] = 0;
                    row["IsStopBooking"] = 0;
                    row["IsSubRoute"] = 0;
                    dtRouteTimeCount.Rows.Add(row);
                }

                // Fills in the per-row display fields. SrNo is 1-based, RowIndex is the 0-based
                // position, and DisplayTime starts as a copy of CityTime.
                for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
                {
                    DataRow routeRow = dtRouteTimeCount.Rows[i];
                    routeRow["SrNo"] = i + 1;
                    routeRow["DisplayTime"] = routeRow["CityTime"];
                    routeRow["RowIndex"] = i;

                    // Pads a single-digit hour, so "9:30 PM" becomes "09:30 PM". Strings without a
                    // colon are left unchanged.
                    string[] timeParts = AppShared.SafeString(routeRow["DisplayTime"]).Split(new char[] { ':' });
                    string displayTime = AppShared.SafeString(routeRow["DisplayTime"]);
                    if (timeParts != null && timeParts.Length >= 2 && timeParts[0].Length == 1)
                        displayTime = "0" + AppShared.SafeString(routeRow["DisplayTime"]);

                    routeRow["DisplayTime"] = displayTime;
                    // AMPM is "PM" only when the time text contains PM. Any other text, including
                    // a 24-hour time, gives "AM".
                    routeRow["AMPM"] = displayTime.Contains("PM") ? "PM" : "AM";
                    // The search key is the RouteID text followed by the RouteTimeID text, so
                    // RouteID 12 and RouteTimeID 345 give "12345", converted to the number 12345.
                    routeRow["RouteSearchKey"] = AppShared.ConvertToInt32(AppShared.SafeString(routeRow["RouteID"]) + AppShared.SafeString(routeRow["RouteTimeID"]));
                    routeRow["IsSelected"] = 0;

                    string routeTime = AppShared.SafeString(routeRow["DisplayTime"]);
                    string serviceName = AppShared.SafeString(routeRow["ServiceName"]);
                    string routeCode = AppShared.SafeString(routeRow["RouteCode"]);
                    routeRow["jsoryear"] = DtpDateTime.Value.ToString("yyyy-MM-dd");

                    int availableSeats = GetAvailableSeatCount(routeRow);

                    // Builds text such as " 09:30 PM  |  23 Seats  |  name". The word after the
                    // seat count depends on the company and SyteVel settings, and can be missing.
                    string routeDisplay = " " + routeTime + "  |  " + availableSeats;
                    if (ITSCompanySetting.OS_IsShow_SeatAvailability_WithBusNo)
                    {
                        routeDisplay += " Seats  |  ";
                    }
                    else if (SyteVel.AutoAvailabilty)
                    {
                        if (SyteVel.ShowAvailability)
                            routeDisplay += " Avl  |  ";
                        else
                            routeDisplay += "  |  ";
                    }
                    else
                    {
                        routeDisplay += "  |  ";
                    }
                    routeDisplay += serviceName;

                    // The route code is shown in brackets only when its value converts to a
                    // non-zero integer.
                    if (SyteVel.ShowRouteCode && AppShared.ConvertToInt32(routeCode) != 0)
                        routeDisplay = routeDisplay + " [" + routeCode + "]";

                    // Type 1 is the extra route of the previous day, and types 2 and 3 are from
                    // two and three days back, matching the extra-route passes above. Other
                    // positive values add no label.
                    int extraType = AppShared.ConvertToInt32(routeRow["ExtraRouteType"]);
                    if (extraType > 0)
                    {
                        if (extraType == 1)
                            routeDisplay += " (Extra)";
                        else if (extraType == 2)
                            routeDisplay += " (Extra +1)";
                        else if (extraType == 3)
                            routeDisplay += " (Extra +2)";
                    }

                    // API-supplied routes are marked with an "(API)" suffix.
                    if (AppShared.ConvertToInt32(routeRow["IsApiRoute"]) == 1)
                        routeDisplay += " (API)";

                    // For a placeholder, the service name "No Service" appears in the built text.
                    // RouteDisplay then keeps "No Route Available".
                    if (!routeDisplay.Contains("No Service"))
                        routeRow["RouteDisplay"] = routeDisplay;
                }

                // The zero padding above keeps hours two digits wide before the rows are ordered
                // by DisplayTime.
                dtRouteTimeCount = SortRouteTable(dtRouteTimeCount, "DisplayTime ASC");

                // Third placeholder check, for the case where sorting returned an empty table.
                if (dtRouteTimeCount.Rows.Count == 0)
                {
                    DataRow row = dtRouteTimeCount.NewRow();
                    row["FromCityID"] = 0;
                    row["ToCityID"] = 0;
                    row["JourneyCount"] = 0;
                    row["ServiceName"] = "No Service";
                    row["BusTypeID"] = 0;
                    row["FSortOrder"] = 0;
                    row["TSortOrder"] = 0;
                    row["SeatCount"] = 0;
                    row["From"] = "";
                    row["CompanyID"] = 0;
                    row["To"] = "";
                    row["ExtraRouteType"] = 0;
                    row["ArrangementID"] = 0;
                    row["RouteTimeID"] = 0;
                    row["DepartureTime"] = "00:00";
                    row["CityTime"] = "00:00";
                    row["DisplayTime"] = "00:00";
                    row["RouteDisplay"] = "No Route Available";
                    row["SrNo"] = 0;
                    row["RouteSearchKey"] = 0;
                    row["IsStopBooking"] = 0;
                    row["IsSubRoute"] = 0;
                    dtRouteTimeCount.Rows.Add(row);
                }

                if (dtRouteTimeCount.Rows.Count > 0)
                {
                    // In Normal mode, a previously selected route is looked up again by its search
                    // key. In any other case, or when the key is 0, the first row is used.
                    if (selectedRouteSearchKey != 0 && bookingMode == BookingMode.Normal)
                    {
                        ApiBookings = dtRouteTimeCount.Copy();
                        if (ApiBookings.Rows.Count > 0)
                            ApiBookings.DefaultView.RowFilter = "RouteSearchKey=" + selectedRouteSearchKey;
                        ApiBookings = ApiBookings.DefaultView.ToTable();

                        // When the remembered key no longer matches a row, the first row of the
                        // sorted table is used instead.
                        if (ApiBookings.Rows.Count > 0)
                        {
                            currentRoute.RM_RouteID = AppShared.ConvertToInt32(ApiBookings.Rows[0]["RouteID"]);
                            currentRoute.JM_JourneyCityTime = AppShared.SafeString(ApiBookings.Rows[0]["CityTime"]);
                            currentRoute.RT_BusCategoryID = AppShared.ConvertToInt32(ApiBookings.Rows[0]["BusCategoryID"]);
                        }
                        else
                        {
                            currentRoute.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteID"]);
                            currentRoute.JM_JourneyCityTime = AppShared.SafeString(dtRouteTimeCount.Rows[0]["CityTime"]);
                            currentRoute.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["BusCategoryID"]);
                        }
                    }
                    else
                    {
                        currentRoute.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteID"]);
                        currentRoute.JM_JourneyCityTime = AppShared.SafeString(dtRouteTimeCount.Rows[0]["CityTime"]);
                        currentRoute.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["BusCategoryID"]);
                    }
                }

                // The formatted table replaces the field and is the final result of the method.
                dtRouteTimeCount = FormatRouteTable(dtRouteTimeCount);
            }
            catch (Exception ex)
            {
                // Any exception is logged with its full text and swallowed. dtRouteTimeCount then
                // keeps whatever value it held when the failing step began.
                AppShared.SetErrorLog("Booking Error=>Book_FromGivenParameters=>" + ex.ToString());
            }

        }
        #endregion
    }
}
