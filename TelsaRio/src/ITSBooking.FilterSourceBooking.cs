/*
 * Builds the list of departure times shown for one route and sub-route on the date in DtpDateTime,
 * binds it to cmb_RouteTimeCount and picks the selected entry. FilterSourceBookingPriorityWise
 * starts from the tables of ds_SR_RouteSettingsPriorityWise. It narrows them through a chain of
 * DataView row filters for extra routes, inactive sub-routes, removed or added sub-routes, stop
 * bookings and sub-route stop bookings, then formats each row's RouteTime text. The shared data
 * set and ITSDatabase tables are copied before any RowFilter is set on them here. Whenever the
 * list ends up empty, AddNoRouteRow appends a placeholder row and locks the seat box. Along the
 * way the method writes form state: dtRouteTimeCount, dtRouteTimeCountCopy, selectedRoute,
 * selectedRouteIndex, selectedRouteJourneyId and the loading flags.
 */
using TelsaRio.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns the dtRouteTimeCount field, not the local dataTable. Any exception is logged in
        /// the catch, and the field is then returned with whatever it held at that moment, which
        /// may come from an earlier call.
        /// </summary>
        private DataTable FilterSourceBookingPriorityWise(int RouteID, int SubRouteID)
        {
            DataTable dataTable;
            dataTable = new DataTable();
            try
            {
                var sourceTable = new DataTable();
                var oddDataTable = new DataTable();
                var evenDataTable = new DataTable();
                var monthWiseDataTable = new DataTable();
                var departureDate = DtpDateTime.Value;
                // Builds a yyyyMMdd integer so it can be compared numerically with SR_DayStartDate
                // and SR_DayEndUntilDate. Month 3 and day 5 become 03 and 05, so every value has
                // eight digits and numeric order matches date order. Its parity equals the parity
                // of the day of the month, which the even-day check below relies on.
                var dayValue = AppShared.ConvertToInt32(departureDate.Year + departureDate.Month.ToString("00") + departureDate.Day.ToString("00"));
                // Only the fourth table uses this filter: rows of this route and sub-route whose
                // start-to-end range contains the selected day.
                var responseMessage = "SR_RouteId=" + RouteID + " AND SR_SubRouteId=" + SubRouteID + " AND (SR_DayStartDate <= " + dayValue + " AND SR_DayEndUntilDate >= " + dayValue + ")";
                // Tables 0, 1 and 2 are read whenever the set has any table. They use look-ahead
                // offsets of 2, 1 and 0 days, and their filtered results are kept in oddDataTable,
                // evenDataTable and monthWiseDataTable for merging below.
                if (ds_SR_RouteSettingsPriorityWise.Tables.Count > 0)
                {
                    if (ds_SR_RouteSettingsPriorityWise.Tables[0].Rows.Count > 0)
                    {
                        sourceTable = ds_SR_RouteSettingsPriorityWise.Tables[0].Copy();
                        if (sourceTable.Rows.Count > 0)
                        {
                            var UntilDate = DtpDateTime.Value;
                            // Table 0 is matched against the date two days after the selection;
                            // for example a selected day 5 tests day 7, with AddDays carrying over
                            // month and year.
                            UntilDate = UntilDate.AddDays(2.0);
                            var nextDayDate = UntilDate.ToString("yyyyMMdd");
                            var dvSelect = sourceTable.DefaultView;
                            // Dates are compared unquoted, as numbers, and the route and sub-route
                            // conditions narrow the rows to the requested pair.
                            dvSelect.RowFilter = "(SR_DayStartDate <= " + nextDayDate + " AND SR_DayEndUntilDate >= " + nextDayDate + ") AND SR_RouteId=" + RouteID + " AND SR_SubRouteId=" + SubRouteID;
                            sourceTable = sourceTable.DefaultView.ToTable();
                            oddDataTable = sourceTable.Copy();
                        }
                    }

                    if (ds_SR_RouteSettingsPriorityWise.Tables[1].Rows.Count > 0)
                    {
                        sourceTable = ds_SR_RouteSettingsPriorityWise.Tables[1].Copy();
                        if (sourceTable.Rows.Count > 0)
                        {
                            var UntilDate = DtpDateTime.Value;
                            // Table 1 is tested against the day after the selection.
                            UntilDate = UntilDate.AddDays(1.0);
                            var nextDayDate = UntilDate.ToString("yyyyMMdd");
                            var dvSelect = sourceTable.DefaultView;
                            dvSelect.RowFilter = "(SR_DayStartDate <= " + nextDayDate + " AND SR_DayEndUntilDate >= " + nextDayDate + ") AND SR_RouteId=" + RouteID + " AND SR_SubRouteId=" + SubRouteID;
                            sourceTable = sourceTable.DefaultView.ToTable();
                        }

                        evenDataTable = sourceTable.Copy();
                    }

                    if (ds_SR_RouteSettingsPriorityWise.Tables[2].Rows.Count > 0)
                    {
                        sourceTable = ds_SR_RouteSettingsPriorityWise.Tables[2].Copy();
                        if (sourceTable.Rows.Count > 0)
                        {
                            var UntilDate = DtpDateTime.Value;
                            // Table 2 is tested against the selected day itself, with an offset of
                            // zero.
                            UntilDate = UntilDate.AddDays(0.0);
                            var nextDayDate = UntilDate.ToString("yyyyMMdd");
                            var dvSelect = sourceTable.DefaultView;
                            dvSelect.RowFilter = "(SR_DayStartDate <= " + nextDayDate + " AND SR_DayEndUntilDate >= " + nextDayDate + ") AND SR_RouteId=" + RouteID + " AND SR_SubRouteId=" + SubRouteID;
                            sourceTable = sourceTable.DefaultView.ToTable();
                        }

                        monthWiseDataTable = sourceTable.Copy();
                    }
                }
                // The fourth table is optional and is filtered on the selected day through
                // responseMessage. When it is absent or empty, sourceTable keeps whichever table
                // was last assigned above, so the merges below add to that table.
                if (ds_SR_RouteSettingsPriorityWise.Tables.Count > 3 && ds_SR_RouteSettingsPriorityWise.Tables[3].Rows.Count > 0)
                {
                    sourceTable = ds_SR_RouteSettingsPriorityWise.Tables[3].Copy();
                    sourceTable.DefaultView.RowFilter = responseMessage;
                    sourceTable = sourceTable.DefaultView.ToTable();
                }
                if (oddDataTable.Rows.Count > 0)
                {
                    // With MissingSchemaAction.Ignore, columns that sourceTable lacks are dropped
                    // from the merged rows instead of being added to its schema.
                    sourceTable.Merge(oddDataTable, preserveChanges: false, MissingSchemaAction.Ignore);
                }

                if (evenDataTable.Rows.Count > 0L)
                {
                    sourceTable.Merge(evenDataTable, preserveChanges: false, MissingSchemaAction.Ignore);
                }

                if (monthWiseDataTable.Rows.Count > 0L)
                {
                    sourceTable.Merge(monthWiseDataTable, preserveChanges: false, MissingSchemaAction.Ignore);
                }

                // Skipped when nothing produced rows; the column check also guards against a table
                // with no schema.
                if (sourceTable != null && sourceTable.Columns.Count > 0 && sourceTable.Rows.Count > 0)
                {
                    var totalRow = sourceTable.Rows.Count;
                    var i = 0;
                    var evenDatatable = sourceTable.Copy();
                    // A yyyyMMdd number is even exactly when its day of the month is even, so this
                    // counts rows that start on the selected day when that day is even.
                    evenDatatable.DefaultView.RowFilter = "SR_DayStartDate % 2 = 0 AND SR_DayStartDate = " + dayValue;
                    evenDatatable = evenDatatable.DefaultView.ToTable();
                    i = evenDatatable.Rows.Count;
                    // This is the complement of the filter above. sourceTable loses every row that
                    // starts on the selected day when the day is even; on odd days this step
                    // removes nothing.
                    sourceTable.DefaultView.RowFilter = "(SR_DayStartDate % 2 != 0 OR SR_DayStartDate <> " + dayValue + ")";
                    sourceTable = sourceTable.DefaultView.ToTable();
                    // Subtracts the rows actually removed from the rows counted as matching. For
                    // example, 6 rows with 2 matching and 4 remaining give 2 - (6 - 4) = 0, so
                    // nothing is logged. A non-zero result only writes a log entry; rows already
                    // removed stay removed.
                    var missingRoutes = i - (totalRow - sourceTable.Rows.Count);
                    if (missingRoutes != 0)
                    {
                        AppShared.SetErrorLog("Booking Issue on Date : " + dayValue + " | Route : " + RouteID + " | SubRoute = " + SubRouteID);
                    }
                }
                if (sourceTable.Rows.Count > 0)
                {
                    // Keeps one row per SR_SubRouteId, the one with the largest SR_RouteId.
                    // CopyToDataTable throws on an empty sequence, which the row check above
                    // prevents.
                    sourceTable = sourceTable.AsEnumerable().GroupBy(r => new { SR_SubRouteId = AppShared.ConvertToInt32(r["SR_SubRouteId"]) }).Select(g => g.OrderByDescending(s => s["SR_RouteId"]).First()).CopyToDataTable();
                }

                // The result of AddManageCharge becomes the base for both dataTable and
                // routeTable; routeTable is the table the extra-route steps below filter and
                // extend.
                sourceTable = AddManageCharge(sourceTable);
                dataTable = sourceTable.Copy();
                var routeTable = dataTable.Copy();
                var ds_UpdatePrioritySR = new DataSet();
                // dtPrioritySR below comes from table 0 of ds_ExtraRoutes, passed with the
                // selected day to FilterDataTableByDateRange on SR_DayStartDate, when that table
                // has rows; otherwise it comes from table 2.
                ds_UpdatePrioritySR = ITSDatabase.ds_ExtraRoutes.Copy();
                var startDate = DtpDateTime.Value;
                var ToDate = startDate.ToString("yyyyMMdd");
                if (ds_UpdatePrioritySR != null && ds_UpdatePrioritySR.Tables.Count > 0)
                {
                    var dtPrioritySR = new DataTable();
                    var dtUpdateSR = ds_UpdatePrioritySR.Tables[0].Copy();
                    if (dtUpdateSR.Rows.Count > 0)
                    {
                        dtPrioritySR = AppShared.FilterDataTableByDateRange(dtUpdateSR, "SR_DayStartDate", ToDate);
                    }
                    else
                    {
                        dtPrioritySR = ds_UpdatePrioritySR.Tables[2].Copy();
                    }

                    var dtDate = DtpDateTime.Value;
                    var nextDateNumeric = dtDate.ToString("yyyyMMdd");
                    var filterDataOdd = dtPrioritySR.Copy();
                    if (filterDataOdd.Rows.Count > 0)
                    {
                        // Here SR_DayStartDate is compared as a quoted string, unlike the numeric
                        // comparisons in the first section.
                        filterDataOdd.DefaultView.RowFilter = "SR_DayStartDate = '" + nextDateNumeric + "'";
                        filterDataOdd = filterDataOdd.DefaultView.ToTable();
                    }

                    var dupOddChk = "";
                    if (filterDataOdd.Rows.Count > 0)
                    {
                        // Builds a comma-separated list of the journey IDs listed for the selected
                        // day; null IDs become empty strings and are dropped. If every ID is null,
                        // the sequence is empty, Aggregate with no seed throws, and the outer
                        // catch ends the method.
                        dupOddChk = filterDataOdd.AsEnumerable().Select(r => r.Field<int?>("SR_JourneyTimeID").ToString()).Where(v => v != "").Aggregate((a, b) => a + "," + b);
                    }

                    var filterOdd = "";
                    if (!string.IsNullOrEmpty(dupOddChk))
                    {
                        // routeTable drops journeys that have an entry for the selected day.
                        filterOdd = "SR_JourneyTimeID NOT IN (" + dupOddChk + ")";
                    }

                    if (filterOdd == "")
                    {
                        // When there are no IDs, NOT IN (-1) is used so the filter string is never
                        // empty and the test below always passes.
                        filterOdd = "SR_JourneyTimeID NOT IN (-1)";
                    }

                    if (filterOdd != "")
                    {
                        if (routeTable.Rows.Count > 0)
                        {
                            routeTable.DefaultView.RowFilter = filterOdd;
                            routeTable = routeTable.DefaultView.ToTable();
                        }
                    }

                    dupOddChk = "";
                    filterOdd = "";
                    // Three more passes follow for 1, 2 and 3 days ahead. Each starts again from
                    // dataTable and excludes that day's journey IDs, restricted to one
                    // SR_DayTypeId. It then hands to AddExtraRouteRow, with routeTable as target,
                    // the rows whose SR_DayTypeId is 1, 2 or 3 and whose SR_DayValue is 0, 1 or 2
                    // respectively.
                    var extraRouteTable = dataTable.Copy();
                    var nextDate = DtpDateTime.Value;
                    nextDate = nextDate.AddDays(1.0);
                    nextDateNumeric = nextDate.ToString("yyyyMMdd");
                    filterDataOdd = dtPrioritySR.Copy();
                    if (filterDataOdd.Rows.Count > 0)
                    {
                        filterDataOdd.DefaultView.RowFilter = "SR_DayStartDate = '" + nextDateNumeric + "'";
                        filterDataOdd = filterDataOdd.DefaultView.ToTable();
                    }

                    if (filterDataOdd.Rows.Count > 0)
                    {
                        dupOddChk = filterDataOdd.AsEnumerable().Select(r => r.Field<int?>("SR_JourneyTimeID").ToString()).Where(v => v != "").Aggregate((a, b) => a + "," + b);
                    }

                    if (dupOddChk != "" && filterOdd == "")
                    {
                        // When IDs exist, this clause keeps only SR_DayTypeId 4 rows, which the
                        // 1-to-3 test in the loop below rejects. So this pass passes rows on only
                        // when no IDs are listed for that day.
                        filterOdd = filterOdd + "SR_JourneyTimeID NOT IN (" + dupOddChk + ") AND SR_DayTypeId = 4";
                    }

                    if (dupOddChk == "")
                    {
                        filterOdd = "SR_JourneyTimeID NOT IN (-1)";
                    }

                    if (filterOdd != "")
                    {
                        if (extraRouteTable.Rows.Count > 0)
                        {
                            extraRouteTable.DefaultView.RowFilter = filterOdd;
                            extraRouteTable = extraRouteTable.DefaultView.ToTable();
                        }
                    }

                    // Qualifying rows are passed by index to AddExtraRouteRow together with
                    // routeTable, which becomes dataTable at the end of this branch.
                    for (var rowIndex = 0; rowIndex < extraRouteTable.Rows.Count; rowIndex++)
                    {
                        var dayTypeId = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayTypeId"]);
                        var dayValueType = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayValue"]);
                        if (dayTypeId == 1 || dayTypeId == 2 || dayTypeId == 3)
                        {
                            if (dayValueType == 0)
                            {
                                AddExtraRouteRow(routeTable, extraRouteTable, rowIndex);
                            }
                        }
                    }

                    dupOddChk = "";
                    filterOdd = "";
                    extraRouteTable = dataTable.Copy();
                    nextDate = DtpDateTime.Value;
                    nextDate = nextDate.AddDays(2.0);
                    nextDateNumeric = nextDate.ToString("yyyyMMdd");
                    filterDataOdd = dtPrioritySR.Copy();
                    if (filterDataOdd.Rows.Count > 0)
                    {
                        filterDataOdd.DefaultView.RowFilter = "SR_DayStartDate = '" + nextDateNumeric + "'";
                        filterDataOdd = filterDataOdd.DefaultView.ToTable();
                    }

                    if (filterDataOdd.Rows.Count > 0)
                    {
                        dupOddChk = filterDataOdd.AsEnumerable().Select(r => r.Field<int?>("SR_JourneyTimeID").ToString()).Where(v => v != "").Aggregate((a, b) => a + "," + b);
                    }

                    if (dupOddChk != "" && filterOdd == "")
                    {
                        // On the two-days-ahead pass the clause is SR_DayTypeId 3, which the loop
                        // accepts. With IDs present, only day-type 3 rows whose journey is not
                        // listed for that day and whose SR_DayValue is 1 are passed on.
                        filterOdd = filterOdd + "SR_JourneyTimeID NOT IN (" + dupOddChk + ") AND SR_DayTypeId = 3";
                    }

                    if (dupOddChk == "")
                    {
                        filterOdd = "SR_JourneyTimeID NOT IN (-1)";
                    }

                    if (filterOdd != "")
                    {
                        if (extraRouteTable.Rows.Count > 0)
                        {
                            extraRouteTable.DefaultView.RowFilter = filterOdd;
                            extraRouteTable = extraRouteTable.DefaultView.ToTable();
                        }
                    }

                    for (var rowIndex = 0; rowIndex < extraRouteTable.Rows.Count; rowIndex++)
                    {
                        var dayTypeId = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayTypeId"]);
                        var dayValueType = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayValue"]);
                        if (dayTypeId == 1 || dayTypeId == 2 || dayTypeId == 3)
                        {
                            if (dayValueType == 1)
                            {
                                AddExtraRouteRow(routeTable, extraRouteTable, rowIndex);
                            }
                        }
                    }

                    dupOddChk = "";
                    filterOdd = "";
                    extraRouteTable = dataTable.Copy();
                    nextDate = DtpDateTime.Value;
                    nextDate = nextDate.AddDays(3.0);
                    nextDateNumeric = nextDate.ToString("yyyyMMdd");
                    filterDataOdd = dtPrioritySR.Copy();
                    if (filterDataOdd.Rows.Count > 0)
                    {
                        filterDataOdd.DefaultView.RowFilter = "SR_DayStartDate = '" + nextDateNumeric + "'";
                        filterDataOdd = filterDataOdd.DefaultView.ToTable();
                    }

                    if (filterDataOdd.Rows.Count > 0)
                    {
                        dupOddChk = filterDataOdd.AsEnumerable().Select(r => r.Field<int?>("SR_JourneyTimeID").ToString()).Where(v => v != "").Aggregate((a, b) => a + "," + b);
                    }

                    if (dupOddChk != "" && filterOdd == "")
                    {
                        // On the three-days-ahead pass the clause is SR_DayTypeId 2, and the loop
                        // then takes rows whose SR_DayValue is 2.
                        filterOdd = filterOdd + "SR_JourneyTimeID NOT IN (" + dupOddChk + ") AND SR_DayTypeId = 2";
                    }

                    if (dupOddChk == "")
                    {
                        filterOdd = "SR_JourneyTimeID NOT IN (-1)";
                    }

                    if (filterOdd != "")
                    {
                        if (extraRouteTable.Rows.Count > 0)
                        {
                            extraRouteTable.DefaultView.RowFilter = filterOdd;
                            extraRouteTable = extraRouteTable.DefaultView.ToTable();
                        }
                    }

                    for (var rowIndex = 0; rowIndex < extraRouteTable.Rows.Count; rowIndex++)
                    {
                        var dayTypeId = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayTypeId"]);
                        var dayValueType = AppShared.ConvertToInt32(extraRouteTable.Rows[rowIndex]["SR_DayValue"]);
                        if (dayTypeId == 1 || dayTypeId == 2 || dayTypeId == 3)
                        {
                            if (dayValueType == 2)
                            {
                                AddExtraRouteRow(routeTable, extraRouteTable, rowIndex);
                            }
                        }
                    }

                    // Only this branch replaces dataTable with routeTable; the else branch filters
                    // dataTable itself.
                    dataTable = routeTable.Copy();
                }
                else
                {
                    // With no extra-route tables at all, only rows with SR_DayTypeId 0 remain, so
                    // every odd, even and alternate-day row is dropped.
                    var defaultFilter = "SR_DayTypeId = 0";
                    if (dataTable.Rows.Count > 0)
                    {
                        dataTable.DefaultView.RowFilter = defaultFilter;
                        dataTable = dataTable.DefaultView.ToTable();
                    }
                }

                var filteredRoutes = dataTable.Copy();
                var journeyDate = DtpDateTime.Value.ToString("yyyyMMdd");
                var dtInActiveSubroute = ITSDatabase.Dt_InActiveSubroute.Copy();
                var dtInActiveByDate = new DataTable();
                if (dtInActiveSubroute != null)
                {
                    if (dtInActiveSubroute.Rows.Count > 0)
                    {
                        var inActiveFilter = "RouteId = " + RouteID + " AND SubRouteId = " + SubRouteID;
                        dtInActiveSubroute.DefaultView.RowFilter = inActiveFilter;
                        dtInActiveSubroute = dtInActiveSubroute.DefaultView.ToTable();
                        // Inactive entries for this route and sub-route are narrowed by FromDate.
                        // The routes are filtered only if that step leaves at least one entry.
                        dtInActiveByDate = AppShared.FilterDataTableByDateRange(dtInActiveSubroute, "FromDate", journeyDate);
                        if (dtInActiveByDate.Rows.Count > 0)
                        {
                            // dayValues[dayIndex] always equals dayIndex, so each of the three
                            // calls receives the same number twice. Each returned filter is
                            // applied to the already-filtered filteredRoutes, so the three filters
                            // combine like an AND.
                            int[] dayValues = { 0, 1, 2 };
                            for (var dayIndex = 0; dayIndex < dayValues.Length; dayIndex++)
                            {
                                string subRouteFilter;
                                var sameDayTable = FilterSubRoutesBySameDayValue(dayIndex, dtInActiveByDate, RouteID, SubRouteID, dayValues[dayIndex], out subRouteFilter);
                                // A call that returns an empty filter or an empty table leaves
                                // filteredRoutes as it was.
                                if (!string.IsNullOrEmpty(subRouteFilter))
                                {
                                    if (sameDayTable.Rows.Count > 0)
                                    {
                                        filteredRoutes.DefaultView.RowFilter = subRouteFilter;
                                        filteredRoutes = filteredRoutes.DefaultView.ToTable();
                                    }
                                }
                            }

                            // dataTable changes only when some inactive entry survived the date
                            // step.
                            dataTable = filteredRoutes.Copy();
                        }
                    }
                }

                var extraSubRoutes = new DataTable();
                var removedSubRoutes = new DataTable();
                var addedSubRoutes = new DataTable();
                var extraRows = new DataTable();
                var removedJourneyIds = "";
                var removeFilter = "";
                var routesWithExtra = dataTable.Copy();
                var dtExtraSubRoute = ITSDatabase.dtExtraSubRoute.Copy();
                // Extra sub-route rows for this pair feed two lists below: removals matched on
                // ES_RemoveDate and additions matched on ES_JourneyDate, both on the selected day.
                // When the source is empty, its empty copy is used and both steps are skipped.
                if (dtExtraSubRoute.Rows.Count > 0)
                {
                    var extraFilter = "RouteId = " + RouteID + " AND SubRouteId = " + SubRouteID;
                    dtExtraSubRoute.DefaultView.RowFilter = extraFilter;
                    removedSubRoutes = dtExtraSubRoute.DefaultView.ToTable();
                    extraSubRoutes = removedSubRoutes.Copy();
                }
                else
                {
                    extraSubRoutes = dtExtraSubRoute.Copy();
                }

                removedSubRoutes = extraSubRoutes.Copy();
                addedSubRoutes = extraSubRoutes.Copy();
                var extraDate = DtpDateTime.Value.ToString("yyyyMMdd");
                if (removedSubRoutes.Rows.Count > 0)
                {
                    // ES_SubRouteId is compared as a quoted string, while ES_RouteId is compared
                    // as a number.
                    var removedFilter = "ES_RemoveDate = '" + extraDate + "' AND ES_RouteId = " + RouteID + " AND ES_SubRouteId = '" + SubRouteID + "'";
                    removedSubRoutes.DefaultView.RowFilter = removedFilter;
                    removedSubRoutes = removedSubRoutes.DefaultView.ToTable();
                    if (removedSubRoutes.Rows.Count > 0)
                    {
                        removedJourneyIds = removedSubRoutes.AsEnumerable().Select(r => r.Field<int?>("ES_JourneyTimeID").ToString()).Where(v => v != "").Aggregate((a, b) => a + "," + b);
                        if (!string.IsNullOrEmpty(removedJourneyIds))
                        {
                            // AND binds tighter than OR in DataColumn expressions. A row is kept
                            // when its journey ID is not in the removed list, when its SR_RouteId
                            // differs while the sub-route matches, or when it has no journey ID.
                            // For example, with removed IDs 7,9, ID 7 on this route is dropped,
                            // but ID 7 on another route with the same sub-route stays.
                            removeFilter = "SR_JourneyTimeID NOT IN (" + removedJourneyIds + ") OR SR_RouteId <> " + RouteID + " AND SR_SubRouteId = '" + SubRouteID + "' OR SR_JourneyTimeID IS NULL";
                            routesWithExtra.DefaultView.RowFilter = removeFilter;
                            routesWithExtra = routesWithExtra.DefaultView.ToTable();
                        }
                    }
                }

                if (addedSubRoutes.Rows.Count > 0)
                {
                    var dvAdded = addedSubRoutes.DefaultView;
                    dvAdded.RowFilter = "ES_JourneyDate = '" + extraDate + "' AND ES_RouteId = '" + RouteID + "' AND ES_SubRouteId = '" + SubRouteID + "'";
                    addedSubRoutes = addedSubRoutes.DefaultView.ToTable();
                    // isExtraSubRouteLoading stays true while added rows are copied in, and is
                    // cleared once dataTable takes the result.
                    isExtraSubRouteLoading = true;
                    var addedCopy = addedSubRoutes.Copy();
                    if (addedCopy.Rows.Count > 0)
                    {
                        // extraRows starts with no columns; Merge, with its default
                        // MissingSchemaAction.Add, takes the schema from addedCopy along with its
                        // rows.
                        extraRows.Merge(addedCopy);
                    }

                    if (extraRows.Rows.Count > 0)
                    {
                        // Keeps the first row for each pair of ES_RouteId and ES_JourneyTimeID, so
                        // a journey listed twice for the day is passed on once.
                        extraRows = extraRows.AsEnumerable().GroupBy(r => new { RouteId = AppShared.ConvertToInt32(r["ES_RouteId"]), JourneyTimeID = AppShared.ConvertToInt32(r["ES_JourneyTimeID"]) }).Select(g => g.First()).CopyToDataTable();
                    }

                    for (var rowIndex = 0; rowIndex < extraRows.Rows.Count; rowIndex++)
                    {
                        // Added rows go into routesWithExtra, which already has the removals
                        // applied.
                        AddExtraRouteRow(routesWithExtra, extraRows, rowIndex);
                    }
                }

                dataTable = routesWithExtra.Copy();
                isExtraSubRouteLoading = false;
                extraRows.Dispose();
                if (SyteVel.ES_IsShowBusTypeFilter)
                {
                    if (cmbBusType.Text != "")
                    {
                        if (cmbBusType.Text != "All")
                        {
                            // A single quote in the bus type is doubled so it stays inside the
                            // quoted literal of the filter. The filter is skipped when the setting
                            // is off, the box is empty or the box shows All.
                            var busTypeFilter = "BusType = '" + cmbBusType.Text.Replace("'", "''") + "'";
                            dataTable.DefaultView.RowFilter = busTypeFilter;
                            dataTable = dataTable.DefaultView.ToTable();
                        }
                    }
                }

                // An empty list gets the placeholder row. Otherwise the seat box is unlocked,
                // unless the first row's RouteTime contains No Route, in which case the count is
                // zeroed and the box is shown read-only in white on red.
                if (dataTable.Rows.Count == 0)
                {
                    AddNoRouteRow(dataTable);
                }
                else if (!AppShared.SafeString(dataTable.Rows[0]["RouteTime"]).Contains("No Route"))
                {
                    txtTotalSeats.ReadOnly = false;
                    txtTotalSeats.ForeColor = Color.Black;
                    txtTotalSeats.BackColor = Color.White;
                }
                else
                {
                    txtTotalSeats.Text = "0";
                    txtTotalSeats.ReadOnly = true;
                    txtTotalSeats.ForeColor = Color.White;
                    txtTotalSeats.BackColor = Color.Red;
                }

                // isRouteListLoaded is set here regardless of what the later stop-booking steps
                // remove.
                isRouteListLoaded = true;
                routeTable = dataTable.Copy();
                ds_UpdatePrioritySR = ITSDatabase.ds_AllStopBooking.Copy();
                var stopBookingTable = new DataTable();
                // Stop bookings are applied only if ds_AllStopBooking has a table; dataTable is
                // replaced at the end of that block even when no filter was applied.
                if (ds_UpdatePrioritySR.Tables.Count > 0)
                {
                    var dtStopBooking = new DataTable();
                    if (ds_UpdatePrioritySR.Tables[0].Rows.Count > 0)
                    {
                        dtStopBooking = AppShared.FilterDataTableByDateRange(ds_UpdatePrioritySR.Tables[0].Copy(), "SB_FromDate", ToDate);
                    }
                    else
                    {
                        dtStopBooking = ds_UpdatePrioritySR.Tables[0].Copy();
                    }

                    var stopBookingFilter = "";
                    if (dtStopBooking.Rows.Count > 0)
                    {
                        // Four passes with dayIndex 0 to 3 map to stopDayValue 0, 1, 1 and 2:
                        // indexes 1 and 2 share value 1, and index 3 gives 3 - 1 = 2.
                        for (var dayIndex = 0; dayIndex < 4; dayIndex++)
                        {
                            int stopDayValue;
                            if (dayIndex == 0)
                            {
                                stopDayValue = 0;
                            }
                            else if (dayIndex == 1 || dayIndex == 2)
                            {
                                stopDayValue = 1;
                            }
                            else
                            {
                                stopDayValue = dayIndex - 1;
                            }

                            // FilterStopBooking returns a table, and through its out parameter the
                            // filter text that is applied next.
                            stopBookingTable = FilterStopBooking(dtStopBooking, out stopBookingFilter, dayIndex, stopDayValue);
                            if (!string.IsNullOrEmpty(stopBookingFilter))
                            {
                                // A filter is applied only when its table has rows and
                                // ShowStopBookingRoute is off; with that setting on, this step
                                // leaves routeTable unchanged. Each applied filter narrows the
                                // previous result.
                                if (stopBookingTable.Rows.Count > 0 && !SyteVel.ShowStopBookingRoute)
                                {
                                    routeTable.DefaultView.RowFilter = stopBookingFilter;
                                    routeTable = routeTable.DefaultView.ToTable();
                                }
                            }
                        }
                    }

                    dataTable = routeTable.Copy();
                }

                var subRouteStopTable = dataTable.Copy();
                var dtSubRouteStopBooking = ITSDatabase.dt_SubRouteStopBooking.Copy();
                var dtSubRouteStopByDate = new DataTable();
                // Sub-route stop bookings are narrowed to this route and sub-route, then by
                // SRS_FromDate.
                if (dtSubRouteStopBooking.Rows.Count > 0)
                {
                    if (dtSubRouteStopBooking.Rows.Count > 0)
                    {
                        var dvStop = dtSubRouteStopBooking.DefaultView;
                        dvStop.RowFilter = "SRS_RouteId = " + RouteID + " AND SRS_SubRouteId = " + SubRouteID + " ";
                        dtSubRouteStopBooking = dtSubRouteStopBooking.DefaultView.ToTable();
                    }

                    if (dtSubRouteStopBooking.Rows.Count > 0)
                    {
                        dtSubRouteStopByDate = AppShared.FilterDataTableByDateRange(dtSubRouteStopBooking, "SRS_FromDate", ToDate);
                    }
                }
                else
                {
                    dtSubRouteStopByDate = dtSubRouteStopBooking.Copy();
                }

                if (dtSubRouteStopByDate.Rows.Count > 0)
                {
                    // Uses the same dayIndex-to-stopDayValue mapping as the stop-booking passes
                    // above; each RemoveSubRouteStopBooking call receives the table returned by
                    // the previous one.
                    for (var dayIndex = 0; dayIndex < 4; dayIndex++)
                    {
                        int stopDayValue;
                        if (dayIndex == 0)
                        {
                            stopDayValue = 0;
                        }
                        else if (dayIndex == 1 || dayIndex == 2)
                        {
                            stopDayValue = 1;
                        }
                        else
                        {
                            stopDayValue = dayIndex - 1;
                        }

                        subRouteStopTable = RemoveSubRouteStopBooking(subRouteStopTable, dtSubRouteStopByDate, dayIndex, stopDayValue, RouteID, SubRouteID);
                    }
                }

                dataTable = subRouteStopTable.Copy();
                // The placeholder is added again if the stop-booking steps emptied the list.
                if (dataTable.Rows.Count == 0)
                {
                    AddNoRouteRow(dataTable);
                }

                // Never set to true in this method, so the prefix loop near the end always runs.
                var isRouteTimePrefixed = false;
                for (var rowIndex = 0; rowIndex < dataTable.Rows.Count; rowIndex++)
                {
                    var row = dataTable.Rows[rowIndex];
                    var timeParts = AppShared.SafeString(row["JM_JourneyCityTime"]).Split(':');
                    var journeyTime = AppShared.SafeString(row["JM_JourneyCityTime"]);
                    // A single-digit hour is zero-padded, so 9:30 PM becomes 09:30 PM; text
                    // without a colon is left as it is.
                    if (timeParts != null && timeParts.Length >= 2)
                    {
                        if (timeParts[0].Length == 1)
                        {
                            journeyTime = "0" + AppShared.SafeString(row["JM_JourneyCityTime"]);
                        }
                    }

                    row["JM_JourneyCityTimeDisplay"] = journeyTime;
                    // Any time text containing PM is marked PM; everything else, including 24-hour
                    // times, is marked AM.
                    row["RM_TimeType"] = journeyTime.Contains("PM") ? "PM" : "AM";
                    // Joins route ID and journey time ID as text before converting, so route 12
                    // and journey 345 give 12345, not 357.
                    row["RouteId_JTime"] = AppShared.ConvertToInt32(AppShared.SafeString(row["RM_RouteID"]) + AppShared.SafeString(row["SR_JourneyTimeID"]));
                    row["IsSelected"] = 0;
                    row["RouteCodeText"] = AppShared.ConvertToInt32(row["RouteCode"]).ToString();
                    var routeName = AppShared.SafeString(row["RouteName"]);
                    var routeCode = AppShared.SafeString(row["RouteCode"]);
                    // SrNo numbers the rows in their current order, before the sort below, and
                    // later serves as the combo box value.
                    row["SrNo"] = rowIndex + 1;
                    row["JourneyDate"] = DtpDateTime.Value.ToString("yyyyMMdd");
                    var availableSeats = GetAvailableSeats(row);
                    var displayTime = AppShared.SafeString(row["JM_JourneyCityTimeDisplay"]);
                    // The text starts with a space, the display time and the result of
                    // GetAvailableSeats. The suffix is chosen by the bus-number setting first,
                    // then by automatic availability with or without the availability text, and
                    // otherwise is a bar.
                    var routeTimeText = " " + displayTime + " " + availableSeats;
                    if (ITSCompanySetting.OS_IsShow_SeatAvailability_WithBusNo)
                    {
                        routeTimeText += " Seats | ";
                    }
                    else if (SyteVel.AutoAvailabilty)
                    {
                        if (SyteVel.ShowAvailability)
                        {
                            routeTimeText += " Seats Available ";
                        }
                        else
                        {
                            routeTimeText += " ";
                        }
                    }
                    else
                    {
                        routeTimeText += " | ";
                    }

                    routeTimeText += routeName;
                    if (SyteVel.ShowRouteCode)
                    {
                        // The route code is appended only when it converts to a non-zero number.
                        if (AppShared.ConvertToInt32(routeCode) != 0)
                        {
                            routeTimeText = routeTimeText + " (" + routeCode + ")";
                        }
                    }

                    var rowDayTypeId = AppShared.ConvertToInt32(row["SR_DayTypeId"]);
                    // Day types 1, 2 and 3 are tagged Odd Day, Even Day and Alternate Day; 0 and
                    // any other value get no tag.
                    if (rowDayTypeId > 0)
                    {
                        if (rowDayTypeId == 1)
                        {
                            routeTimeText += " [Odd Day]";
                        }
                        else if (rowDayTypeId == 2)
                        {
                            routeTimeText += " [Even Day]";
                        }
                        else if (rowDayTypeId == 3)
                        {
                            routeTimeText += " [Alternate Day]";
                        }
                    }

                    if (AppShared.ConvertToInt32(row["RT_IsOneDayRoot"]) == 1)
                    {
                        routeTimeText += " *";
                    }

                    // Text containing No Route is never written. The placeholder row therefore
                    // keeps No Route Available, and a row whose route name contains those words
                    // keeps its previous RouteTime.
                    if (!routeTimeText.Contains("No Route"))
                    {
                        row["RouteTime"] = routeTimeText;
                    }
                }

                // Sorting by RM_RouteDisplayTime does not renumber SrNo, so SrNo keeps the
                // pre-sort order.
                dataTable = SortRouteTable(dataTable, "RM_RouteDisplayTime ASC");
                if (dataTable.Rows.Count == 0)
                {
                    AddNoRouteRow(dataTable);
                }

                // Binding is done with isRouteTimeLoading set, since assigning DataSource to a
                // combo box can raise its selection-change events.
                dtRouteTimeCount = dataTable.Copy();
                isRouteTimeLoading = true;
                // Rows pass through GetDataTableWithDistinctRecords and RemoveDuplicateRouteTimes
                // before a copy is kept in dtRouteTimeCountCopy.
                dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(dtRouteTimeCount);
                dtRouteTimeCount = RemoveDuplicateRouteTimes(dtRouteTimeCount);
                dtRouteTimeCountCopy = dtRouteTimeCount.Copy();
                cmb_RouteTimeCount.DataSource = dtRouteTimeCount;
                cmb_RouteTimeCount.DisplayMember = "RouteTime";
                cmb_RouteTimeCount.ValueMember = "SrNo";
                isRouteTimeLoading = false;
                if (dtRouteTimeCount.Rows.Count > 0)
                {
                    if (cmb_RouteTimeCount.Items.Count > 0)
                    {
                        // The journey date text is split on hyphens, and its middle part is taken
                        // as a month number and replaced by the current culture's month name; 03
                        // becomes March in an English culture. int.Parse throws if that part is
                        // not a number, and the catch then ends the method.
                        var dateParts = cmbJourneyDate.Text.Split('-');
                        dateParts[1] = CultureInfo.CurrentCulture.DateTimeFormat.GetMonthName(int.Parse(dateParts[1]));
                        var selectedJourneyDate = dateParts[0] + "-" + dateParts[1] + "-" + dateParts[2];
                        // Both sides are parsed back to DateTime, so only the calendar day is
                        // compared, not the time of day.
                        if (DateTime.Parse(serverDateTime.ToString("dd-MMM-yyyy")) == DateTime.Parse(selectedJourneyDate))
                        {
                            // Skipped when the first row's RM_RouteID reads as 0.
                            if (AppShared.SafeString(dtRouteTimeCount.Rows[0]["RM_RouteID"]) != "0")
                            {
                                var timeTable = dtRouteTimeCount.Copy();
                                DataRow[] upcomingRows;
                                // Both time formats run the same code: sort by RM_RouteTime24 and
                                // keep times at or after the server clock. The comparison is
                                // against quoted HH:mm text, so for zero-padded values string
                                // order matches time order, for example 09:05 before 14:30.
                                if (AppShared.CompanyTimeFormat == "24")
                                {
                                    timeTable.DefaultView.Sort = "RM_RouteTime24 ASC";
                                    timeTable = timeTable.DefaultView.ToTable();
                                    var upcomingFilter = "RM_RouteTime24 >= '" + serverDateTime.ToString("HH:mm") + "'";
                                    upcomingRows = timeTable.Select(upcomingFilter);
                                }
                                else
                                {
                                    timeTable.DefaultView.Sort = "RM_RouteTime24 ASC";
                                    timeTable = timeTable.DefaultView.ToTable();
                                    var upcomingFilter = "RM_RouteTime24 >= '" + serverDateTime.ToString("HH:mm") + "'";
                                    upcomingRows = timeTable.Select(upcomingFilter);
                                }

                                // For a new booking on today's date, the first departure not yet
                                // passed becomes the selection; otherwise the first row is used.
                                if (bookingMode == BookingMode.New && upcomingRows.Length > 0)
                                {
                                    var upcomingIndex = timeTable.Rows.IndexOf(upcomingRows[0]);
                                    selectedRouteIndex = AppShared.ConvertToInt32(timeTable.Rows[upcomingIndex]["SrNo"]);
                                }
                                else
                                {
                                    selectedRouteIndex = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["SrNo"]);
                                }
                            }
                        }
                        else if (selectedRouteIndex <= dtRouteTimeCount.Rows.Count)
                        {
                            cmb_RouteTimeCount.SelectedValue = selectedRouteIndex;
                        }
                        else
                        {
                            selectedRouteIndex = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["SrNo"]);
                        }
                    }
                }

                if (dtRouteTimeCount.Rows.Count > 0)
                {
                    if (selectedRouteIndex != 0 && bookingMode == BookingMode.New)
                    {
                        // In new-booking mode the selection is looked up by SrNo; if no row
                        // matches, the first row's values are used instead.
                        sourceTable = dtRouteTimeCount.Copy();
                        if (sourceTable.Rows.Count > 0)
                        {
                            sourceTable.DefaultView.RowFilter = "SrNo = " + selectedRouteIndex;
                            sourceTable = sourceTable.DefaultView.ToTable();
                        }

                        if (sourceTable.Rows.Count > 0)
                        {
                            selectedRoute.RM_RouteID = AppShared.ConvertToInt32(sourceTable.Rows[0]["RM_RouteID"]);
                            selectedRoute.JM_JourneyCityTime = AppShared.SafeString(sourceTable.Rows[0]["JM_JourneyCityTime"]);
                            selectedRoute.RT_BusCategoryID = AppShared.ConvertToInt32(sourceTable.Rows[0]["RT_BusCategoryID"]);
                            selectedRouteJourneyId = AppShared.ConvertToInt32(sourceTable.Rows[0]["RouteId_JTime"]);
                            // Setting SelectedValue moves the combo box to the found departure.
                            cmb_RouteTimeCount.SelectedValue = selectedRouteIndex;
                            selectedRoute.RT_IsOneDayRoot = AppShared.ConvertToInt32(sourceTable.Rows[0]["RT_IsOneDayRoot"]);
                        }
                        else
                        {
                            selectedRoute.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RM_RouteID"]);
                            selectedRoute.JM_JourneyCityTime = AppShared.SafeString(dtRouteTimeCount.Rows[0]["JM_JourneyCityTime"]);
                            selectedRouteIndex = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["SrNo"]);
                            selectedRouteJourneyId = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteId_JTime"]);
                            selectedRoute.RT_IsOneDayRoot = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RT_IsOneDayRoot"]);
                        }
                    }
                    else
                    {
                        // Outside new-booking mode, or with no selection, the first row always
                        // becomes the selection.
                        selectedRoute.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RM_RouteID"]);
                        selectedRoute.JM_JourneyCityTime = AppShared.SafeString(dtRouteTimeCount.Rows[0]["JM_JourneyCityTime"]);
                        selectedRouteIndex = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["SrNo"]);
                        selectedRouteJourneyId = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteId_JTime"]);
                        selectedRoute.RT_IsOneDayRoot = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RT_IsOneDayRoot"]);
                    }

                    // The bus category comes from the first row unless the kept selection was
                    // found above.
                    if (!(selectedRouteIndex != 0 && bookingMode == BookingMode.New && sourceTable.Rows.Count > 0))
                    {
                        selectedRoute.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RT_BusCategoryID"]);
                    }
                    if (dtRouteTimeCount.Rows.Count != 0)
                    {
                        // Caps the drop-down height at 50 items: 8 rows give 8, 120 rows give 50.
                        cmb_RouteTimeCount.MaxDropDownItems = dtRouteTimeCount.Rows.Count > 50 ? 50 : dtRouteTimeCount.Rows.Count;
                    }
                }

                if (!isRouteTimePrefixed)
                {
                    // Adds one more leading space to each RouteTime in the bound table, so
                    // formatted rows start with two spaces and the placeholder with one.
                    for (var rowIndex = 0; rowIndex < dtRouteTimeCount.Rows.Count; rowIndex++)
                    {
                        dtRouteTimeCount.Rows[rowIndex]["RouteTime"] = " " + AppShared.SafeString(dtRouteTimeCount.Rows[rowIndex]["RouteTime"]);
                    }
                }

                if (dtRouteTimeCount.Rows.Count != 0)
                {
                    cmb_RouteTimeCount.MaxDropDownItems = dtRouteTimeCount.Rows.Count > 50 ? 50 : dtRouteTimeCount.Rows.Count;
                }

                // SelectedIndex is -1 when nothing is selected, which shows 0 / count.
                lblRouteCount.Text = (cmb_RouteTimeCount.SelectedIndex + 1).ToString() + " / " + cmb_RouteTimeCount.Items.Count;
            }

            catch (Exception ex)
            {
                AppShared.SetErrorLog("FilterSourceBookingPriorityWise_Page_Function: " + ex.ToString());
            }
            // After an exception this returns whatever dtRouteTimeCount held at that point.
            return dtRouteTimeCount;
        }

        /// <summary>
        /// Appends a placeholder row showing No Route Available, with zero IDs, 00:00 times and the
        /// last from and to city IDs. It then zeroes the seat count unless in modify mode, locks
        /// the seat box in white on red and calls ClearBookingDetails. The table must already have
        /// every column named here, or the assignment throws.
        /// </summary>
        private void AddNoRouteRow(DataTable routeTable)
        {
            var emptyRow = routeTable.NewRow();
            emptyRow["SR_RouteId"] = 0;
            emptyRow["FromCityId"] = LastFromId;
            emptyRow["ToCityId"] = LastToId;
            emptyRow["RouteName"] = "No Route";
            emptyRow["RT_BusTypeID"] = 0;
            emptyRow["RT_IsAC"] = 0;
            emptyRow["RT_IsSleeper"] = 0;
            emptyRow["RM_RouteTimeNumeric"] = 0;
            emptyRow["FromCityName"] = "";
            emptyRow["BusCategoryId"] = 0;
            emptyRow["ToCityName"] = "";
            emptyRow["SR_DayTypeId"] = 0;
            emptyRow["SR_DayTypeValue"] = 0;
            emptyRow["SR_JourneyTimeID"] = 0;
            emptyRow["RM_RouteTime"] = "00:00";
            emptyRow["JM_JourneyCityTime"] = "00:00";
            emptyRow["JM_JourneyCityTimeDisplay"] = "00:00";
            emptyRow["RouteTime"] = "No Route Available";
            emptyRow["SrNo"] = 0;
            emptyRow["AvailableSeats"] = 0;
            emptyRow["IsStopBooking"] = 0;
            routeTable.Rows.Add(emptyRow);
            // In modify mode the seat count text is left as it was, but the box is locked either
            // way.
            if (bookingMode != BookingMode.Modify)
            {
                txtTotalSeats.Text = "0";
            }

            txtTotalSeats.ReadOnly = true;
            txtTotalSeats.ForeColor = Color.White;
            txtTotalSeats.BackColor = Color.Red;
            ClearBookingDetails();
        }
    }
}
