/*
 * Rebuilds the route list for one of the form's two sides and binds it to that side's combo box.
 * Rows come from a copy of a routeDataSet table, filtered by fromId, toId, a numeric date key and
 * filterId, and get a combined display column. They are then narrowed by route ids found in the
 * stop-booking tables for the picked date and for an offset day. Each side then merges extra
 * routes from ds_ExtraRoutes and sub-route rows from dtExtraSubRoute through CopyRouteRow and
 * BuildJourneyFilter before the result replaces sourceRoutes or targetRoutes. The
 * suppressRouteEvents and isLoadingRoutes fields are set at the start and set again after the try
 * block.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// side selects which route table, date picker and combo box are used: a value equal to the
        /// first pooled side string selects the source set, and any other value selects the target
        /// set. Errors are logged and not thrown, so a failed load leaves the tables and the
        /// binding at whatever point was reached.
        /// </summary>
        private void LoadRoutes(int fromId, int toId, int filterId, string side)
        {
            try
            {
                // Both flags are set from pooled constants before any table work. The lines after
                // the try/catch assign them again from other constants, and that runs even after a
                // logged exception because the catch does not rethrow.
                suppressRouteEvents = ConstPool.Int(77162) != 0;
                isLoadingRoutes = ConstPool.Int(77166) != 0;
                DataTable routes = new DataTable();
                // routes starts as a reference to the chosen side's table, so the Clear calls
                // below empty that same field's table. routes is reassigned to new tables later,
                // and the side's field is replaced near the end.
                routes = side == StringPool.Get(145804) ? sourceRoutes : targetRoutes;
                if (side == StringPool.Get(145804))
                    sourceRoutes.Rows.Clear();
                else if (side == StringPool.Get(145813))
                    targetRoutes.Rows.Clear();
                // This clears the same table again through the routes reference. When side matches
                // neither pooled value, only this call empties targetRoutes.
                routes.Rows.Clear();
                // filtered stays an empty, column-less table unless routeDataSet has more tables
                // than the pooled count checked next.
                DataTable filtered = new DataTable();
                DateTimePicker datePicker = side == StringPool.Get(145804) ? sourceDatePicker : targetDatePicker;
                // Year is an int, so adding the month text turns the expression into string
                // concatenation. For example, year 2024 followed by the month text and the day
                // text, each formatted with the pooled format, becomes one digit string that
                // ConvertToInt32 turns into the date key.
                int dateKey = AppShared.ConvertToInt32(datePicker.Value.Year + datePicker.Value.Month.ToString(StringPool.Get(19556)) + datePicker.Value.Day.ToString(StringPool.Get(19556)));
                // The filter interleaves fromId, toId, the date key twice and filterId between
                // pooled fragments, giving a DataView RowFilter expression.
                string rowFilter = StringPool.Get(20969) + fromId + StringPool.Get(21000) + toId + StringPool.Get(19637) + dateKey + StringPool.Get(19690) + dateKey + StringPool.Get(21037) + filterId;
                if (routeDataSet.Tables.Count > ConstPool.Int(77214))
                {
                    // Filtering a copy leaves the shared dataset table unchanged. ToTable returns
                    // a new table that holds only the rows the filter passes, and that table
                    // replaces filtered.
                    filtered = routeDataSet.Tables[ConstPool.Int(77218)].Copy();
                    filtered.DefaultView.RowFilter = rowFilter;
                    filtered = filtered.DefaultView.ToTable();
                }
                // The two string columns are added after filtering, so they exist only on this
                // working table. The first of them receives the combined display text below and
                // later serves as the combo's DisplayMember.
                filtered.Columns.Add(StringPool.Get(21144), typeof(string));
                filtered.Columns.Add(StringPool.Get(21169), typeof(string));
                // Each loop in this method starts at a pooled index and advances through NextIndex
                // with a pooled step and the current row count as its bound.
                for (int rowIndex = ConstPool.Int(77222); rowIndex < filtered.Rows.Count; rowIndex = NextIndex(rowIndex, ConstPool.Int(77226), filtered.Rows.Count))
                {
                    // The column is rewritten with its SafeString form before the next line joins
                    // it into the display text.
                    filtered.Rows[rowIndex][StringPool.Get(20788)] = AppShared.SafeString(filtered.Rows[rowIndex][StringPool.Get(20788)]);
                    // The display text is the value-member column, then a pooled separator, then
                    // the column normalized above. For example, a value of 12 and a name text N
                    // give "12", the separator, then N.
                    filtered.Rows[rowIndex][StringPool.Get(21144)] = AppShared.SafeString(filtered.Rows[rowIndex][StringPool.Get(9398)]) + StringPool.Get(20589) + AppShared.SafeString(filtered.Rows[rowIndex][StringPool.Get(20788)]);
                }
                routes = filtered.Copy();
                // This is a second pass over the display text. The text is split on a char cast
                // from a pooled code. When there are at least a pooled number of parts and a
                // chosen part has a pooled exact length, the pooled prefix string is put in front.
                for (int index = ConstPool.Int(77230); index < routes.Rows.Count; index = NextIndex(index, ConstPool.Int(77258), routes.Rows.Count))
                {
                    string displayText = routes.Rows[index][StringPool.Get(21144)].ToString();
                    char[] separators = new char[ConstPool.Int(77234)];
                    separators[ConstPool.Int(77238)] = (char)ConstPool.Int(77242);
                    string[] parts = displayText.Split(separators);
                    // displayValue defaults to the unchanged text, so rows that fail either test
                    // are written back as they were.
                    string displayValue = routes.Rows[index][StringPool.Get(21144)].ToString();
                    // The parts-length check guards the part index read on the next line.
                    if (parts != null && parts.Length >= ConstPool.Int(77246))
                    {
                        if (parts[ConstPool.Int(77250)].Length == ConstPool.Int(77254))
                            displayValue = StringPool.Get(127) + routes.Rows[index][StringPool.Get(21144)].ToString();
                    }
                    routes.Rows[index][StringPool.Get(21144)] = displayValue;
                }
                // A sort is set only when rows exist. ToTable then copies the rows in view order,
                // so routes holds them sorted, or unchanged when empty.
                if (routes.Rows.Count > ConstPool.Int(77262)) { routes.DefaultView.Sort = StringPool.Get(145870); }
                routes = routes.DefaultView.ToTable();
                // Copying keeps the shared ds_AllStopBooking untouched while its tables are
                // filtered below.
                var ds = ITSDatabase.ds_AllStopBooking.Copy();
                // activeRoutes receives the stop-based filters. routes is replaced by it only
                // inside this block, so without stop-booking tables the sorted list passes through
                // unfiltered.
                DataTable activeRoutes = routes.Copy();
                if (ds.Tables.Count > ConstPool.Int(77266))
                {
                    // The picked date is rendered with a pooled format and placed between pooled
                    // fragments in the stop table's filter.
                    string dateText = side == StringPool.Get(145804) ? sourceDatePicker.Value.ToString(StringPool.Get(14208)) : targetDatePicker.Value.ToString(StringPool.Get(14208));
                    var stopTable = ds.Tables[ConstPool.Int(77270)].Copy();
                    if (stopTable.Rows.Count > ConstPool.Int(77274))
                    {
                        stopTable.DefaultView.RowFilter = StringPool.Get(145899) + dateText + StringPool.Get(28025);
                        stopTable = stopTable.DefaultView.ToTable();
                    }
                    // This collects the value-member column of each matching stop row into one
                    // string, each value followed by the pooled separator. For example, ids 12 and
                    // 15 give 12, separator, 15, separator.
                    var idList = "";
                    for (int stopIndex = ConstPool.Int(77278); stopIndex < stopTable.Rows.Count; stopIndex = NextIndex(stopIndex, ConstPool.Int(77282), stopTable.Rows.Count))
                    {
                        string routeId = AppShared.SafeString(stopTable.Rows[stopIndex][StringPool.Get(9398)]);
                        idList = idList + routeId + StringPool.Get(7349);
                    }
                    // When the list ends with the separator, its tail is trimmed by a pooled
                    // length before the list is wrapped in the pooled filter fragments.
                    if (idList.Length > ConstPool.Int(77286))
                        if (idList.EndsWith(StringPool.Get(7349)))
                            idList = idList.Remove(idList.Length - ConstPool.Int(77290));
                    var stopFilter = "";
                    // If no stop rows match, stopFilter stays empty and activeRoutes is not
                    // filtered for this date.
                    if (idList != "")
                        stopFilter = StringPool.Get(145938) + idList + StringPool.Get(145985);
                    if (stopFilter != "")
                    {
                        // Filtering is skipped on an empty table. Otherwise ToTable replaces
                        // activeRoutes with only the rows that pass.
                        if (activeRoutes.Rows.Count > ConstPool.Int(77294))
                        {
                            activeRoutes.DefaultView.RowFilter = stopFilter;
                            activeRoutes = activeRoutes.DefaultView.ToTable();
                        }
                    }
                    // Both strings are reset so the offset-date pass builds its list from scratch
                    // instead of appending to the first one.
                    idList = "";
                    stopFilter = "";
                    // Each side passes its own pooled day count to AddDays, so this pass reads the
                    // stop bookings of a day other than the one the picker shows.
                    string nextDateText = side == StringPool.Get(145804) ? sourceDatePicker.Value.AddDays(ConstPool.Real(77306)).ToString(StringPool.Get(14208)) : targetDatePicker.Value.AddDays(ConstPool.Real(77298)).ToString(StringPool.Get(14208));
                    // The second pass takes its table index from another pooled constant and
                    // filters a fresh copy of that table.
                    stopTable = ds.Tables[ConstPool.Int(77314)].Copy();
                    if (stopTable.Rows.Count > ConstPool.Int(77318))
                    {
                        stopTable.DefaultView.RowFilter = StringPool.Get(145899) + nextDateText + StringPool.Get(28025);
                        stopTable = stopTable.DefaultView.ToTable();
                    }
                    for (int stopIndex = ConstPool.Int(77322); stopIndex < stopTable.Rows.Count; stopIndex = NextIndex(stopIndex, ConstPool.Int(77326), stopTable.Rows.Count))
                    {
                        string routeId = AppShared.SafeString(stopTable.Rows[stopIndex][StringPool.Get(9398)]);
                        idList = idList + routeId + StringPool.Get(7349);
                    }
                    if (idList.Length > ConstPool.Int(77330))
                        if (idList.EndsWith(StringPool.Get(7349)))
                            idList = idList.Remove(idList.Length - ConstPool.Int(77334));
                    // The id list opens with the same pooled fragment as the first pass but closes
                    // with a different one.
                    if (idList != "") { stopFilter = StringPool.Get(145938) + idList + StringPool.Get(146088); }
                    if (stopFilter != "")
                    {
                        if (activeRoutes.Rows.Count > ConstPool.Int(77338))
                        {
                            // This filter runs on the already narrowed activeRoutes, so a route
                            // must pass both stop-based filters to remain.
                            activeRoutes.DefaultView.RowFilter = stopFilter;
                            activeRoutes = activeRoutes.DefaultView.ToTable();
                        }
                    }
                    routes = activeRoutes.Copy();
                }
                // The side's field now holds a fresh table from ToTable, not the one cleared at
                // the top.
                if (side == StringPool.Get(145804))
                    sourceRoutes = routes.DefaultView.ToTable();
                else
                    targetRoutes = routes.DefaultView.ToTable();
                if (side == StringPool.Get(145804))
                {
                    // ds_TempRoute starts as a copy of the side's routes and is the table that
                    // CopyRouteRow is given below. ds is reused to hold a copy of ds_ExtraRoutes.
                    var ds_TempRoute = sourceRoutes.Copy();
                    ds = ITSDatabase.ds_ExtraRoutes.Copy();
                    if (ds.Tables.Count > ConstPool.Int(77342))
                    {
                        var extraDate = sourceDatePicker.Value.ToString(StringPool.Get(14208));
                        var extraTable = ds.Tables[ConstPool.Int(77346)].Copy();
                        if (extraTable.Rows.Count > ConstPool.Int(77350))
                        {
                            // Extra-route rows are kept only for the picked date, matched through
                            // a pooled fragment.
                            extraTable.DefaultView.RowFilter = StringPool.Get(146191) + extraDate + StringPool.Get(28025);
                            extraTable = extraTable.DefaultView.ToTable();
                        }
                        var extraIds = "";
                        for (int extraIndex = ConstPool.Int(77354); extraIndex < extraTable.Rows.Count; extraIndex = NextIndex(extraIndex, ConstPool.Int(77358), extraTable.Rows.Count))
                        {
                            string routeId = AppShared.SafeString(extraTable.Rows[extraIndex][StringPool.Get(9398)]);
                            extraIds = extraIds + routeId + StringPool.Get(7349);
                        }
                        if (extraIds.Length > ConstPool.Int(77362))
                            if (extraIds.EndsWith(StringPool.Get(7349)))
                                extraIds = extraIds.Remove(extraIds.Length - ConstPool.Int(77366));
                        var extraFilter = "";
                        // With ids present, the routes are filtered by a pooled fragment wrapped
                        // around the id list. With none, a fixed pooled filter takes its place.
                        if (extraIds != "") { extraFilter = StringPool.Get(146204) + extraIds + StringPool.Get(146245); }
                        if (extraFilter == "") { extraFilter = StringPool.Get(146389); }
                        if (extraFilter != "")
                        {
                            if (ds_TempRoute.Rows.Count > ConstPool.Int(77370))
                            {
                                ds_TempRoute.DefaultView.RowFilter = extraFilter;
                                ds_TempRoute = ds_TempRoute.DefaultView.ToTable();
                            }
                        }
                        extraIds = "";
                        extraFilter = "";
                        // dsExtraAll is a second copy of the side's routes. It is filtered by the
                        // offset-day extra list and serves as the source of rows added to
                        // ds_TempRoute.
                        var dsExtraAll = sourceRoutes.Copy();
                        // The extra routes are read again for a pooled day offset, from a table
                        // index taken from another pooled constant.
                        extraDate = sourceDatePicker.Value.AddDays(ConstPool.Real(77374)).ToString(StringPool.Get(14208));
                        extraTable = ds.Tables[ConstPool.Int(77382)].Copy();
                        if (extraTable.Rows.Count > ConstPool.Int(77386))
                        {
                            extraTable.DefaultView.RowFilter = StringPool.Get(146191) + extraDate + StringPool.Get(28025);
                            extraTable = extraTable.DefaultView.ToTable();
                        }
                        for (int extraIndex = ConstPool.Int(77390); extraIndex < extraTable.Rows.Count; extraIndex = NextIndex(extraIndex, ConstPool.Int(77394), extraTable.Rows.Count))
                        {
                            string routeId = AppShared.SafeString(extraTable.Rows[extraIndex][StringPool.Get(9398)]);
                            extraIds = extraIds + routeId + StringPool.Get(7349);
                        }
                        if (extraIds.Length > ConstPool.Int(77398))
                            if (extraIds.EndsWith(StringPool.Get(7349)))
                                extraIds = extraIds.Remove(extraIds.Length - ConstPool.Int(77402));
                        // extraFilter was cleared just above, so an id list builds the filter in
                        // the else-if branch. That branch opens with the first pass's pooled
                        // fragment and closes with a different one.
                        if (extraIds != "" && extraFilter != "")
                        {
                            extraFilter = extraFilter + StringPool.Get(146422) + extraIds + StringPool.Get(146471);
                        }
                        else if (extraIds != "")
                        {
                            if (extraFilter == "")
                                extraFilter = extraFilter + StringPool.Get(146204) + extraIds + StringPool.Get(146471);
                        }
                        // An empty id list replaces the filter with the fixed pooled filter, as in
                        // the first pass.
                        if (extraIds == "") { extraFilter = StringPool.Get(146389); }
                        if (extraFilter != "")
                        {
                            if (dsExtraAll.Rows.Count > ConstPool.Int(77406))
                            {
                                dsExtraAll.DefaultView.RowFilter = extraFilter;
                                dsExtraAll = dsExtraAll.DefaultView.ToTable();
                            }
                        }
                        // A row is added only when its first converted column equals one of three
                        // pooled values and the second column converts to 0. CopyRouteRow receives
                        // ds_TempRoute, dsExtraAll and the row index, and ds_TempRoute becomes
                        // sourceRoutes next.
                        for (int rowIdx = ConstPool.Int(77410); rowIdx < dsExtraAll.Rows.Count; rowIdx = NextIndex(rowIdx, ConstPool.Int(77426), dsExtraAll.Rows.Count))
                        {
                            var intDTAdd = AppShared.ConvertToInt32(dsExtraAll.Rows[rowIdx][StringPool.Get(20713)]);
                            var intBackupDTAdd = AppShared.ConvertToInt32(dsExtraAll.Rows[rowIdx][StringPool.Get(16399)]);
                            if (intDTAdd == ConstPool.Int(77414) || intDTAdd == ConstPool.Int(77418) || intDTAdd == ConstPool.Int(77422))
                            {
                                if (intBackupDTAdd == 0)
                                {
                                    CopyRouteRow(ds_TempRoute, dsExtraAll, rowIdx);
                                }
                            }
                        }
                        // sourceRoutes takes the merged table before the sub-route stage. If the
                        // date-filtered sub-route table has no rows, this merged table is what
                        // gets bound.
                        sourceRoutes = ds_TempRoute.Copy();
                        string dateText = sourceDatePicker.Value.ToString(StringPool.Get(14208));
                        var ds_FilterExtra = sourceRoutes.Copy();
                        var dtDeleteExtraSubRt = ITSDatabase.dtExtraSubRoute.Copy();
                        var dataTableFilter = new DataTable();
                        var dataTableSubRoute = new DataTable();
                        // Only a non-empty sub-route table goes through
                        // FilterDataTableByDateRange, using the pooled column name and the date
                        // text. An empty one is copied as is.
                        if (dtDeleteExtraSubRt.Rows.Count > ConstPool.Int(77430))
                            dataTableFilter = AppShared.FilterDataTableByDateRange(dtDeleteExtraSubRt, StringPool.Get(20869), dateText);
                        else
                            dataTableFilter = dtDeleteExtraSubRt.Copy();
                        // dataTableSubRoute keeps a separate copy of the date-filtered rows. The
                        // journey loop hands its own copies to BuildJourneyFilter, and this copy
                        // is narrowed by date, fromId and toId below.
                        dataTableSubRoute = dataTableFilter.Copy();
                        if (dataTableFilter.Rows.Count > ConstPool.Int(77434))
                        {
                            // journeyType runs between two pooled bounds. Each non-empty filter
                            // returned by BuildJourneyFilter is applied on top of the previous
                            // result, so a row must pass every journey filter to stay in
                            // ds_FilterExtra.
                            for (int journeyType = ConstPool.Int(77438); journeyType < ConstPool.Int(77450); journeyType = NextIndex(journeyType, ConstPool.Int(77446), ConstPool.Int(77450)))
                            {
                                var strJourneyFilter = BuildJourneyFilter(journeyType, dataTableFilter.Copy(), fromId, toId, dateText);
                                if (strJourneyFilter != "")
                                {
                                    if (dataTableFilter.Rows.Count > ConstPool.Int(77442))
                                    {
                                        ds_FilterExtra.DefaultView.RowFilter = strJourneyFilter;
                                        ds_FilterExtra = ds_FilterExtra.DefaultView.ToTable();
                                    }
                                }
                            }
                            if (dataTableSubRoute.Rows.Count > ConstPool.Int(77454))
                            {
                                // The sub-route rows are narrowed by the date text, fromId and
                                // toId between pooled fragments. Each remaining row is added to
                                // ds_FilterExtra after the journey filters have run, so added rows
                                // are not subject to those filters.
                                dataTableSubRoute.DefaultView.RowFilter = StringPool.Get(146603) + dateText + StringPool.Get(146630) + fromId + StringPool.Get(146675) + toId + StringPool.Get(28025);
                                dataTableSubRoute = dataTableSubRoute.DefaultView.ToTable();
                            }
                            var dt = dataTableSubRoute.Copy();
                            for (int subIndex = ConstPool.Int(77490); subIndex < dt.Rows.Count; subIndex = NextIndex(subIndex, ConstPool.Int(77494), dt.Rows.Count))
                            {
                                CopyRouteRow(ds_FilterExtra, dt, subIndex);
                            }
                            // The final source table is the journey-filtered routes plus the
                            // matching sub-route rows.
                            sourceRoutes = ds_FilterExtra.Copy();
                        }
                    }
                    else
                    {
                        // Without an extra-routes table, the side's routes are narrowed by one
                        // fixed pooled filter, provided the table has rows.
                        var strTQ = StringPool.Get(146716);
                        if (sourceRoutes.Rows.Count > ConstPool.Int(77498))
                        {
                            sourceRoutes.DefaultView.RowFilter = strTQ;
                            sourceRoutes = sourceRoutes.DefaultView.ToTable();
                        }
                    }
                    // This reapplies the split-and-prefix test to the final table, including rows
                    // added by CopyRouteRow. Rows already prefixed in the first pass are tested
                    // again on their new text.
                    for (int rowIdx = ConstPool.Int(77502); rowIdx < sourceRoutes.Rows.Count; rowIdx = NextIndex(rowIdx, ConstPool.Int(77530), sourceRoutes.Rows.Count))
                    {
                        string displayText = sourceRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        char[] separators = new char[ConstPool.Int(77506)];
                        separators[ConstPool.Int(77510)] = (char)ConstPool.Int(77514);
                        string[] parts = displayText.Split(separators);
                        string displayValue = sourceRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        if (parts != null && parts.Length >= ConstPool.Int(77518))
                        {
                            if (parts[ConstPool.Int(77522)].Length == ConstPool.Int(77526))
                                displayValue = StringPool.Get(127) + sourceRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        }
                        sourceRoutes.Rows[rowIdx][StringPool.Get(21144)] = displayValue;
                    }
                    // An empty result gets one placeholder row so the combo box still has an item.
                    // The pooled text goes into the display column and two other columns. The
                    // value-member column gets the pooled prefix string, assigned twice with the
                    // same value.
                    if (sourceRoutes.Rows.Count == 0)
                    {
                        var row = sourceRoutes.NewRow();
                        row[StringPool.Get(16330)] = StringPool.Get(146747);
                        row[StringPool.Get(9398)] = StringPool.Get(127);
                        row[StringPool.Get(21144)] = StringPool.Get(146747);
                        row[StringPool.Get(20788)] = StringPool.Get(146747);
                        row[StringPool.Get(9398)] = StringPool.Get(127);
                        sourceRoutes.Rows.Add(row);
                    }
                    // The flag is set from pooled constants around the three binding assignments,
                    // because setting a ComboBox's DataSource and members can raise its
                    // selection-change events.
                    suppressRouteEvents = ConstPool.Int(77534) != 0;
                    sourceRouteCombo.DataSource = sourceRoutes;
                    sourceRouteCombo.DisplayMember = StringPool.Get(21144);
                    sourceRouteCombo.ValueMember = StringPool.Get(9398);
                    suppressRouteEvents = ConstPool.Int(77538) != 0;
                }
                else
                {
                    // The target branch repeats the source steps with its own pooled constants,
                    // reading targetDatePicker and writing targetRoutes.
                    var ds_TempRoute = targetRoutes.Copy();
                    ds = ITSDatabase.ds_ExtraRoutes.Copy();
                    if (ds.Tables.Count > ConstPool.Int(77542))
                    {
                        var extraDate = targetDatePicker.Value.ToString(StringPool.Get(14208));
                        var extraTable = ds.Tables[ConstPool.Int(77546)].Copy();
                        if (extraTable.Rows.Count > ConstPool.Int(77550))
                        {
                            extraTable.DefaultView.RowFilter = StringPool.Get(146191) + extraDate + StringPool.Get(28025);
                            extraTable = extraTable.DefaultView.ToTable();
                        }
                        var extraIds = "";
                        for (int extraIndex = ConstPool.Int(77554); extraIndex < extraTable.Rows.Count; extraIndex = NextIndex(extraIndex, ConstPool.Int(77558), extraTable.Rows.Count))
                        {
                            string routeId = AppShared.SafeString(extraTable.Rows[extraIndex][StringPool.Get(9398)]);
                            extraIds = extraIds + routeId + StringPool.Get(7349);
                        }
                        if (extraIds.Length > ConstPool.Int(77562))
                            if (extraIds.EndsWith(StringPool.Get(7349)))
                                extraIds = extraIds.Remove(extraIds.Length - ConstPool.Int(77566));
                        var extraFilter = "";
                        // As on the source side, an empty id list falls back to the fixed pooled
                        // filter.
                        if (extraIds != "") { extraFilter = StringPool.Get(146204) + extraIds + StringPool.Get(146245); }
                        if (extraFilter == "") { extraFilter = StringPool.Get(146389); }
                        if (extraFilter != "")
                        {
                            if (ds_TempRoute.Rows.Count > ConstPool.Int(77570))
                            {
                                ds_TempRoute.DefaultView.RowFilter = extraFilter;
                                ds_TempRoute = ds_TempRoute.DefaultView.ToTable();
                            }
                        }
                        extraIds = "";
                        extraFilter = "";
                        // This copy is filtered by the target's offset-day extra list and supplies
                        // the rows that CopyRouteRow adds.
                        var dsExtraAll = targetRoutes.Copy();
                        extraDate = targetDatePicker.Value.AddDays(ConstPool.Real(77574)).ToString(StringPool.Get(14208));
                        extraTable = ds.Tables[ConstPool.Int(77582)].Copy();
                        if (extraTable.Rows.Count > ConstPool.Int(77586))
                        {
                            extraTable.DefaultView.RowFilter = StringPool.Get(146191) + extraDate + StringPool.Get(28025);
                            extraTable = extraTable.DefaultView.ToTable();
                        }
                        for (int extraIndex = ConstPool.Int(77590); extraIndex < extraTable.Rows.Count; extraIndex = NextIndex(extraIndex, ConstPool.Int(77594), extraTable.Rows.Count))
                        {
                            string routeId = AppShared.SafeString(extraTable.Rows[extraIndex][StringPool.Get(9398)]);
                            extraIds = extraIds + routeId + StringPool.Get(7349);
                        }
                        if (extraIds.Length > ConstPool.Int(77598))
                            if (extraIds.EndsWith(StringPool.Get(7349)))
                                extraIds = extraIds.Remove(extraIds.Length - ConstPool.Int(77602));
                        if (extraIds != "" && extraFilter != "")
                        {
                            extraFilter = extraFilter + StringPool.Get(146422) + extraIds + StringPool.Get(146471);
                        }
                        else if (extraIds != "")
                        {
                            if (extraFilter == "")
                                extraFilter = extraFilter + StringPool.Get(146204) + extraIds + StringPool.Get(146471);
                        }
                        if (extraIds == "") { extraFilter = StringPool.Get(146389); }
                        if (extraFilter != "")
                        {
                            if (dsExtraAll.Rows.Count > ConstPool.Int(77606))
                            {
                                dsExtraAll.DefaultView.RowFilter = extraFilter;
                                dsExtraAll = dsExtraAll.DefaultView.ToTable();
                            }
                        }
                        // The condition matches the source side's: one of three pooled values in
                        // the first column, and 0 in the backup column.
                        for (int rowIdx = ConstPool.Int(77610); rowIdx < dsExtraAll.Rows.Count; rowIdx = NextIndex(rowIdx, ConstPool.Int(77626), dsExtraAll.Rows.Count))
                        {
                            var intDTAdd = AppShared.ConvertToInt32(dsExtraAll.Rows[rowIdx][StringPool.Get(20713)]);
                            var intBackupDTAdd = AppShared.ConvertToInt32(dsExtraAll.Rows[rowIdx][StringPool.Get(16399)]);
                            if (intDTAdd == ConstPool.Int(77614) || intDTAdd == ConstPool.Int(77618) || intDTAdd == ConstPool.Int(77622))
                            {
                                if (intBackupDTAdd == 0)
                                {
                                    CopyRouteRow(ds_TempRoute, dsExtraAll, rowIdx);
                                }
                            }
                        }
                        targetRoutes = ds_TempRoute.Copy();
                        string dateText = targetDatePicker.Value.ToString(StringPool.Get(14208));
                        // ds_TempRoute holds the same rows that were just copied into
                        // targetRoutes, so this starts from the merged table.
                        var ds_FilterExtra = ds_TempRoute.Copy();
                        var dtDeleteExtraSubRt = ITSDatabase.dtExtraSubRoute.Copy();
                        var dataTableFilter = new DataTable();
                        var dataTableSubRoute = new DataTable();
                        if (dtDeleteExtraSubRt.Rows.Count > ConstPool.Int(77630))
                            dataTableFilter = AppShared.FilterDataTableByDateRange(dtDeleteExtraSubRt, StringPool.Get(20869), dateText);
                        else
                            dataTableFilter = dtDeleteExtraSubRt.Copy();
                        dataTableSubRoute = dataTableFilter.Copy();
                        if (dataTableFilter.Rows.Count > ConstPool.Int(77634))
                        {
                            // Each non-empty journey filter narrows ds_FilterExtra further, the
                            // same way as on the source side.
                            for (int journeyType = ConstPool.Int(77638); journeyType < ConstPool.Int(77650); journeyType = NextIndex(journeyType, ConstPool.Int(77646), ConstPool.Int(77650)))
                            {
                                var strJourneyFilter = BuildJourneyFilter(journeyType, dataTableFilter.Copy(), fromId, toId, dateText);
                                if (strJourneyFilter != "")
                                {
                                    if (dataTableFilter.Rows.Count > ConstPool.Int(77642))
                                    {
                                        ds_FilterExtra.DefaultView.RowFilter = strJourneyFilter;
                                        ds_FilterExtra = ds_FilterExtra.DefaultView.ToTable();
                                    }
                                }
                            }
                            if (dataTableSubRoute.Rows.Count > ConstPool.Int(77654))
                            {
                                // Sub-route rows for this date, fromId and toId are added after
                                // the journey filters have run.
                                dataTableSubRoute.DefaultView.RowFilter = StringPool.Get(146603) + dateText + StringPool.Get(146630) + fromId + StringPool.Get(146675) + toId + StringPool.Get(28025);
                                dataTableSubRoute = dataTableSubRoute.DefaultView.ToTable();
                            }
                            var dt = dataTableSubRoute.Copy();
                            for (int subIndex = ConstPool.Int(77690); subIndex < dt.Rows.Count; subIndex = NextIndex(subIndex, ConstPool.Int(77694), dt.Rows.Count))
                            {
                                CopyRouteRow(ds_FilterExtra, dt, subIndex);
                            }
                            targetRoutes = ds_FilterExtra.Copy();
                        }
                    }
                    else
                    {
                        // Without an extra-routes table, the target routes are narrowed by a fixed
                        // pooled filter when they have rows.
                        var strTQ = StringPool.Get(146389);
                        if (targetRoutes.Rows.Count > ConstPool.Int(77698))
                        {
                            targetRoutes.DefaultView.RowFilter = strTQ;
                            targetRoutes = targetRoutes.DefaultView.ToTable();
                        }
                    }
                    // The split-and-prefix test runs on the target's final table, including rows
                    // added by CopyRouteRow.
                    for (int rowIdx = ConstPool.Int(77702); rowIdx < targetRoutes.Rows.Count; rowIdx = NextIndex(rowIdx, ConstPool.Int(77730), targetRoutes.Rows.Count))
                    {
                        string displayText = targetRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        char[] separators = new char[ConstPool.Int(77706)];
                        separators[ConstPool.Int(77710)] = (char)ConstPool.Int(77714);
                        string[] parts = displayText.Split(separators);
                        string displayValue = targetRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        if (parts != null && parts.Length >= ConstPool.Int(77718))
                        {
                            if (parts[ConstPool.Int(77722)].Length == ConstPool.Int(77726))
                                displayValue = StringPool.Get(127) + targetRoutes.Rows[rowIdx][StringPool.Get(21144)].ToString();
                        }
                        targetRoutes.Rows[rowIdx][StringPool.Get(21144)] = displayValue;
                    }
                    // An empty target result gets the same placeholder row as the source side.
                    if (targetRoutes.Rows.Count == 0)
                    {
                        var row = targetRoutes.NewRow();
                        row[StringPool.Get(16330)] = StringPool.Get(146747);
                        row[StringPool.Get(9398)] = StringPool.Get(127);
                        row[StringPool.Get(21144)] = StringPool.Get(146747);
                        row[StringPool.Get(20788)] = StringPool.Get(146747);
                        row[StringPool.Get(9398)] = StringPool.Get(127);
                        targetRoutes.Rows.Add(row);
                    }
                    // Unlike the source side, suppressRouteEvents is not changed around this
                    // binding, so it keeps the value set at the start of the method.
                    targetRouteCombo.DataSource = targetRoutes;
                    targetRouteCombo.DisplayMember = StringPool.Get(21144);
                    targetRouteCombo.ValueMember = StringPool.Get(9398);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged with a pooled prefix and its full text, and is not
                // rethrown.
                AppShared.SetErrorLog(StringPool.Get(146758) + ex.ToString());
            }
            // These assignments run after both a normal finish and a logged exception, so each
            // flag ends with its closing pooled value either way.
            suppressRouteEvents = ConstPool.Int(77734) != 0;
            isLoadingRoutes = ConstPool.Int(77738) != 0;
        }
    }
}
