/*
 * Narrows a schedule table to the rows that fit the date chosen in DtpDateTime and a same-day
 * flag, and turns the matching rows into RowFilter expressions that select them by PSI_ID or
 * PSI_RouteTimeID. GetOneDayFilter runs up to four filtering passes in order, each on a copy of
 * the source, so the caller's table and its DefaultView are not changed. Later passes overwrite
 * both the working table and the filter from earlier ones. The out filter is only replaced when a
 * pass finds rows, so it may describe an earlier pass than the returned table.
 * BuildRouteTimeIDFilter separately gathers route time ids over a four-day window around a given
 * date.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Filters the schedule rows by search date and same-day setting.
        /// </summary>
        /// <param name="PSI_IsSameDay">Same-day flag the rows must match</param>
        /// <param name="dsSubTmp">Source data table</param>
        /// <param name="paraFromCityId">Origin city id</param>
        /// <param name="paraToCityId">Destination city id</param>
        /// <param name="daysOffset">Day offset parameter</param>
        /// <param name="filter">Output filter expression built from the matching rows</param>
        /// <returns>Filtered DataTable</returns>
        public DataTable GetOneDayFilter(int PSI_IsSameDay, DataTable dsSubTmp, int paraFromCityId, int paraToCityId, int daysOffset, out string filter)
        {
            string filter_have_data_psi_id_list = "";
            filter = "";
            string s_search_date = "";
            string str = "";
            // Two copies: dataTable carries the results of the first passes, while dataTable2 is
            // taken from the source again before the exact-date pass.
            DataTable dataTable = dsSubTmp.Copy();
            DataTable dataTable2 = dsSubTmp.Copy();
            if (dataTable.Rows.Count > 0)
            {
                filter = "";
                // The search date comes from the DtpDateTime control, not from a parameter, and is
                // written as yyyy-MM-dd text in quotes inside the filter expression.
                s_search_date = DtpDateTime.Value.ToString("yyyy-MM-dd");
                str = "PSD_RealTravelDate >= '" + s_search_date + "' AND PSI_IsSameDay = " + PSI_IsSameDay;
                dataTable.DefaultView.RowFilter = str;
                dataTable = dataTable.DefaultView.ToTable();
                if (dataTable.Rows.Count > 0)
                {
                    filter_have_data_psi_id_list = "";
                    // Null PSI_ID values are dropped before joining. With ids 12, 15 and 20 the
                    // join gives "12,15,20", which becomes the in-list below.
                    var pList = dataTable.AsEnumerable()
                                .Select(r => r.Field<int?>("PSI_ID")?.ToString())
                                .Where(s => !string.IsNullOrEmpty(s));
                    filter_have_data_psi_id_list = pList.Aggregate((a, b) => a + "," + b);
                    if (!string.IsNullOrEmpty(filter_have_data_psi_id_list))
                    {
                        // Example: for flag 1 this yields "PSI_ID in (12,15,20) AND (PSI_IsSameDay
                        // = 1 OR PSI_IsSameDay = 1)".
                        filter = "PSI_ID in (" + filter_have_data_psi_id_list +
                                 ") AND (PSI_IsSameDay = " + PSI_IsSameDay +
                                 " OR PSI_IsSameDay = " + PSI_IsSameDay + ")";
                    }
                }
            }

            // fallback when nothing matched the requested same-day setting
            if (dataTable.Rows.Count == 0 && filter == "")
            {
                filter = string.Empty;
                bool rule_more_than_one_psi = false;
                // This pass is reached when the source was empty or the first pass matched
                // nothing. It starts again from the full source and also requires the given origin
                // and destination city ids.
                dataTable = dsSubTmp.Copy();
                s_search_date = DtpDateTime.Value.ToString("yyyy-MM-dd");
                str = "(PSD_RealTravelDate >= '" + s_search_date +
                      "') AND (PSI_IsSameDay = " + PSI_IsSameDay +
                      ") AND (PSI_FromCityID = " + paraFromCityId +
                      " AND PSI_ToCityID = " + paraToCityId + ")";
                dataTable.DefaultView.RowFilter = str;
                dataTable = dataTable.DefaultView.ToTable();
                if (dataTable.Rows.Count > 0)
                {
                    var plist2 = dataTable.AsEnumerable()
                                .Select(r => r.Field<int?>("PSI_ID")?.ToString())
                                .Where(s => !string.IsNullOrEmpty(s));
                    filter_have_data_psi_id_list = plist2.Aggregate((a, b) => a + "," + b);
                    // Without a PSI_IsMoreThanOnePSI column, filter stays empty even though rows
                    // were found.
                    if (dataTable.Columns.Contains("PSI_IsMoreThanOnePSI"))
                    {
                        // A single row flagged 1 is enough to make the filter keep only flagged
                        // rows. Otherwise it keeps the rows whose flag is not 1.
                        rule_more_than_one_psi = dataTable.AsEnumerable().Any(r => r.Field<int?>("PSI_IsMoreThanOnePSI") == 1);
                        if (rule_more_than_one_psi)
                        {
                            filter = "PSI_ID in (" + filter_have_data_psi_id_list +
                                     ") AND PSI_FromCityID = " + paraFromCityId +
                                     " AND PSI_ToCityID = " + paraToCityId +
                                     " AND PSI_IsMoreThanOnePSI = 1";
                        }
                        else
                        {
                            filter = "PSI_ID in (" + filter_have_data_psi_id_list +
                                     ") AND PSI_FromCityID = " + paraFromCityId +
                                     " AND PSI_ToCityID = " + paraToCityId +
                                     " AND PSI_IsMoreThanOnePSI <> 1";
                        }
                    }
                }
            }

            // narrow to the exact search date
            if (PSI_IsSameDay == 0 || PSI_IsSameDay == 1)
            {
                // This pass runs only for flag values 0 and 1; for any other value the method
                // returns the result of the passes above. Rows must fall exactly on the search
                // date in both PSD_RealTravelDate and PSD_ServiceSDateTime.
                dataTable2 = dsSubTmp.Copy();

                string s_pre_search_date = DtpDateTime.Value.ToString("yyyy-MM-dd");
                str = "(PSD_RealTravelDate = '" + s_pre_search_date +
                      "') AND (PSD_ServiceSDateTime = '" + s_pre_search_date +
                      "') AND PSI_IsSameDay = " + PSI_IsSameDay;
                dataTable2.DefaultView.RowFilter = str;

                // dataTable is replaced even when this pass finds nothing. In that case the method
                // returns an empty table while filter still holds the expression from an earlier
                // pass.
                dataTable = dataTable2.DefaultView.ToTable();
                if (dataTable.Rows.Count > 0)
                {
                    var plist3 = dataTable.AsEnumerable()
                                .Select(r => r.Field<int?>("PSI_ID")?.ToString())
                                .Where(s => !string.IsNullOrEmpty(s));
                    filter_have_data_psi_id_list = plist3.Aggregate((a, b) => a + "," + b);
                    if (!string.IsNullOrEmpty(filter_have_data_psi_id_list))
                    {
                        // Unlike the fallback, this expression always requires
                        // PSI_IsMoreThanOnePSI <> 1, whatever the flags on the matched rows.
                        filter = "PSI_ID in (" + filter_have_data_psi_id_list +
                                 ") AND PSI_FromCityID = " + paraFromCityId +
                                 " AND PSI_ToCityID = " + paraToCityId +
                                 " AND PSI_IsMoreThanOnePSI <> 1";
                    }
                }
            }

            // one more targeted round of tuning
            if (PSI_IsSameDay == 1)
            {
                // Only for flag 1: the exact-date rows are filtered again by PSD_RealTravelDate
                // and the flag, and filter is rebuilt from what remains. s_search_date holds the
                // same control date used above.
                if (dataTable.Rows.Count > 0)
                {
                    str = "(PSD_RealTravelDate = '" + s_search_date +
                          "') AND PSI_IsSameDay = " + PSI_IsSameDay;
                    dataTable.DefaultView.RowFilter = str;
                    dataTable = dataTable.DefaultView.ToTable();
                    if (dataTable.Rows.Count > 0)
                    {
                        filter = "";
                        filter_have_data_psi_id_list = "";

                        var plist4 = dataTable.AsEnumerable()
                                     .Select(r => r.Field<int?>("PSI_ID")?.ToString())
                                     .Where(s => !string.IsNullOrEmpty(s));
                        filter_have_data_psi_id_list = plist4.Aggregate((a, b) => a + "," + b);

                        if (!string.IsNullOrEmpty(filter_have_data_psi_id_list))
                        {
                            filter = "PSI_ID in (" + filter_have_data_psi_id_list +
                                     ") AND PSI_FromCityID = " + paraFromCityId +
                                     " AND PSI_ToCityID = " + paraToCityId +
                                     " AND PSI_IsMoreThanOnePSI <> 1";
                        }
                    }
                }
            }

            // Returns the table from the last pass that ran, which is not necessarily the pass the
            // out filter was built from.
            return dataTable;
        }

        /// <summary>
        /// Builds "(PSI_RouteTimeID in (...))" from every row on the given route whose
        /// PSI_ServiceSDateTime falls on the day before selectedDate, on that day, or one or two
        /// days after. Returns an empty string when no id is found.
        /// </summary>
        public string BuildRouteTimeIDFilter(DataTable dsSubTmp, int paraFromCityId, int paraToCityId, DateTime selectedDate)
        {
            // Offsets in days from selectedDate. Their order decides the order of ids in the
            // result.
            int[] days = { -1, 0, 1, 2 };
            List<string> ids = new List<string>();

            for (int c = 0; c < days.Length; c++)
            {
                int d = days[c];
                string dateStr = selectedDate.AddDays(d).ToString("yyyy-MM-dd");
                // Each pass matches one calendar day exactly, as yyyy-MM-dd text, on the given
                // origin and destination.
                string filterString = string.Format("(PSI_ServiceSDateTime = '{0}') " +
                                                    "AND (PSI_FromCityID = {2}) " +
                                                    "AND (PSI_ToCityID = {3})",
                                                    dateStr, c, paraFromCityId, paraToCityId);

                // A fresh copy for each day, so each RowFilter starts from the full source rather
                // than from the previous day's rows.
                DataTable dtTmp = dsSubTmp.Copy();
                dtTmp.DefaultView.RowFilter = filterString;
                dtTmp = dtTmp.DefaultView.ToTable();

                if (dtTmp.Rows.Count > 0)
                {
                    foreach (DataRow row in dtTmp.Rows)
                    {
                        // A DBNull value becomes an empty string through ToString and is skipped
                        // below.
                        string routeTimeID = row["PSI_RouteTimeID"].ToString();
                        if (!string.IsNullOrEmpty(routeTimeID))
                        {
                            // Keeps ids unique in first-seen order, so a route time found on
                            // several days appears once. Example: id 7 on day -1, then 7 and 9 on
                            // day 0, give "(PSI_RouteTimeID in (7,9))".
                            if (!ids.Contains(routeTimeID))
                                ids.Add(routeTimeID);
                        }
                    }
                }
            }

            if (ids.Count > 0)
            {
                // The ids are inserted without quotes, so the expression compares them as they
                // appear in the in-list.
                string joinedIds = string.Join(",", ids.ToArray());
                return "(PSI_RouteTimeID in (" + joinedIds + "))";
            }
            return "";
        }
    }
}
