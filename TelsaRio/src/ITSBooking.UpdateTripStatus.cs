/*
 * Works out a booking status for each trip row in a DataTable and returns the table filtered and
 * sorted. Each row's "Time" text (hours:minutes, with an optional AM or PM) becomes a 24-hour
 * DepartureTime on the date of cf26e84107df2f4860f1ee513f27cd9f8. The row's hour, its "Ahead"
 * value and the chosen picker date then set SEC_TYPE, TimeCheck, EndTiming (multi only) and a
 * RouteStatus code from 0 to 4, with c7ff103aad7833e6de90205c1a1a5da4c as the reference time. Rows
 * whose time can't be read are logged and left without these values. After the loop, single and
 * multi tables are filtered, multi rows are renumbered and every non-empty table is sorted by
 * DepartureTime.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private DataTable UpdateTripStatus(DataTable dt, string type)
        {
            // Any exception not caught per row lands in the outer catch, which logs it and returns
            // dt as it stands, so rows already visited keep their new values.
            try
            {
                // routeEndTime is declared outside the loop, so it holds the last computed value
                // until a row sets it again.
                DateTime routeEndTime = default(DateTime);
                int current = 0;
                int timeGap = 0;

                // Both sides of each comparison pass through this text form with en-GB, which
                // drops fractions of a second, so two times in the same second compare equal.
                string dateTimeFormat = "dd/MM/yyyy HH:mm:ss";

                int ahead = 0;
                int filterTimeGap = 0;

                // leave becomes the row's cutoff time: the picker date, moved to departure minus
                // PreAlert and then shifted by whole days from "Ahead".
                DateTime leave = this.DtpDateTime.Value;
                System.Globalization.CultureInfo ci = new System.Globalization.CultureInfo("en-GB");

                if (dt.Rows.Count > 0)
                {
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        if (AppShared.UserRightsGA.ApplyRouteBFMin)
                        {
                            filterTimeGap = AppShared.ConvertToInt32(dt.Rows[i]["PreAlert"]);
                        }

                        ahead = AppShared.ConvertToInt32(dt.Rows[i]["Ahead"]);
                        if (AppShared.UserRightsGA.ShowAllRoute)
                        {
                            timeGap = int.MaxValue;
                        }
                        else
                        {
                            timeGap = SyteVel.MinutesForRoute;
                        }

                        if (type == "single")
                        {
                            leave = DtpDateTime.Value;
                            // current is positive when the picker is later than
                            // cf26e84107df2f4860f1ee513f27cd9f8, negative when earlier and 0 in
                            // the same second.
                            current = DateTime.Compare(Convert.ToDateTime(DtpDateTime.Value.ToString(dateTimeFormat, ci), ci), Convert.ToDateTime(cf26e84107df2f4860f1ee513f27cd9f8.ToString(dateTimeFormat, ci), ci));
                        }
                        else if (type == "multi")
                        {
                            leave = dtpDate_Multi.Value;
                            current = DateTime.Compare(Convert.ToDateTime(dtpDate_Multi.Value.ToString(dateTimeFormat, ci), ci), Convert.ToDateTime(cf26e84107df2f4860f1ee513f27cd9f8.ToString(dateTimeFormat, ci), ci));
                        }

                        string onTime = AppShared.SafeString(dt.Rows[i]["Time"]);

                        if (string.IsNullOrEmpty(onTime))
                        {
                            AppShared.SetErrorLog(string.Format("UpdateTripStatus : [{0}] The time should not be empty", i));
                            continue;
                        }

                        string[] timeCheck = onTime.Split(':');

                        if (timeCheck.Length < 2)
                        {
                            AppShared.SetErrorLog(string.Format("UpdateTripStatus : [{0}] The time is not in the correct format : [{1}]", i, onTime));
                            continue;
                        }

                        // Contains is case-sensitive, so a lowercase "am" or "pm" counts as no
                        // marker and the hour is used as written.
                        string am_pm = onTime.Contains("AM") ? "AM" : (onTime.Contains("PM") ? "PM" : "");
                        dt.Rows[i]["SEC_TYPE"] = am_pm;
                        int hour, minute;
                        try
                        {
                            hour = AppShared.ConvertToInt32(timeCheck[0]);
                            string minuteStr = AppShared.SafeString(timeCheck[1]).Replace("AM", "").Replace("PM", "");
                            minute = AppShared.ConvertToInt32(minuteStr);
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog(string.Format("UpdateTripStatus : [{0}] - Error parsing departure time : [{1}] {2}", i, onTime, ex.Message));
                            continue;
                        }

                        // A row marked AM keeps 12 as 0 and other hours as given; a row marked PM
                        // maps the hour by hour % 12 + 12, and a row with no marker keeps its hour.
                        // For example, a bare "09:15" stays 9 and a "12:40 PM" stays 12.
                        hour = am_pm == "AM" ? (hour == 12 ? 0 : hour) : (am_pm == "PM" ? hour % 12 + 12 : hour);

                        try
                        {
                            // The seconds are fixed at 30. An hour above 23 or a minute above 59
                            // makes the constructor throw, and the catch skips the row; an
                            // unmarked "25:00" is one such case.
                            var departureDateTime = new DateTime(cf26e84107df2f4860f1ee513f27cd9f8.Year, cf26e84107df2f4860f1ee513f27cd9f8.Month, cf26e84107df2f4860f1ee513f27cd9f8.Day, hour, minute, 30);
                            // This "yyyy-MM-dd HH:mm:ss" form puts text order and time order in
                            // step, which the filter and sort at the end depend on.
                            dt.Rows[i]["DepartureTime"] = departureDateTime.ToString("yyyy-MM-dd HH:mm:ss", ci);
                        }
                        catch (Exception ex)
                        {
                            string errorMessage = string.Format("UpdateTripStatus : [{0}] invalid departure time: {1}:{2} - {3}", i, hour, minute, ex.Message);
                            AppShared.SetErrorLog(errorMessage);
                            continue; // Skip this iteration and move to the next one
                        }

                        if (filterTimeGap != 0)
                        {
                            // For example, a departure of 08:10 with a PreAlert of 15 gives a
                            // leave of 07:55:30 on the picker date.
                            leave = new DateTime(leave.Year, leave.Month, leave.Day, hour, minute, 30).AddMinutes(-AppShared.ConvertToInt32(filterTimeGap));
                        }
                        if (am_pm == "AM")
                        {
                            // DepartureTime starts with the date, so only the part after the
                            // space is split on ':' to get the bare hour.
                            string[] actualTime = dt.Rows[i]["DepartureTime"].ToString().Split(' ').Last().Split(':');
                            int hr = AppShared.ConvertToInt32(actualTime[0]);
                            int min = AppShared.ConvertToInt32(actualTime[1]);

                            // For AM rows, TimeCheck is 1 only when the 24-hour value is 0 and
                            // Ahead is 24, as with "12:05 AM"; every other branch here writes 0.
                            if (hr > 1 && hr <= 4 && ahead == 0)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                            else if (hr > 23 && hr <= 23 && ahead == 0)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                            else if (hr == 0 && ahead == 24)
                            {
                                dt.Rows[i]["TimeCheck"] = 1;
                            }
                            else if (hr == 0 && ahead == 0)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                            else
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                        }
                        else if (am_pm == "PM")
                        {
                            string[] actualTime = dt.Rows[i]["DepartureTime"].ToString().Split(' ').Last().Split(':');
                            int hr = AppShared.ConvertToInt32(actualTime[0]);
                            int min = AppShared.ConvertToInt32(actualTime[1]);

                            // PM rows at hours 13 to 23 get 0, while a "12:xx PM" row (hour 12)
                            // keeps the TimeCheck it already had.
                            if (hr >= 13)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                            if (hr == 0)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                        }
                        else
                        {
                            // Rows with no marker get 1 unless Ahead is 24, which gives 0.
                            if (ahead == 0)
                            {
                                dt.Rows[i]["TimeCheck"] = 1;
                            }
                            else if (ahead == 24)
                            {
                                dt.Rows[i]["TimeCheck"] = 0;
                            }
                            else
                            {
                                dt.Rows[i]["TimeCheck"] = 1;
                            }
                        }

                        string depTime = AppShared.SafeString(dt.Rows[i]["DepartureTime"]);
                        string[] depTimeCheck1 = depTime.Split(' ').Last().Split(':');
                        string departTime = AppShared.SafeString(dt.Rows[i]["SEC_TYPE"]);
                        if (depTimeCheck1.Length >= 2)
                        {
                            int h = AppShared.ConvertToInt32(depTimeCheck1[0]);
                            int m = AppShared.ConvertToInt32(depTimeCheck1[1]);
                            int s = 30;
                            if (type == "multi")
                            {
                                // EndTiming starts at 2 and becomes 1 when the departure clock
                                // time, placed on leave's date and moved one day later when Ahead
                                // is 24, is at or after c7ff103aad7833e6de90205c1a1a5da4c.
                                dt.Rows[i]["EndTiming"] = 2;
                                DateTime date = new DateTime(leave.Year, leave.Month, leave.Day, h, m, 30);
                                if (ahead == 24)
                                {
                                    date = date.AddDays(1);
                                }
                                if (DateTime.Compare(date, c7ff103aad7833e6de90205c1a1a5da4c) >= 0)
                                {
                                    dt.Rows[i]["EndTiming"] = 1;
                                }
                            }
                            if (type == "multi")
                            {
                                routeEndTime = new DateTime(dtpDate_Multi.Value.Year, dtpDate_Multi.Value.Month, dtpDate_Multi.Value.Day, h, m, s);
                            }
                            else
                            {
                                routeEndTime = new DateTime(DtpDateTime.Value.Year, DtpDateTime.Value.Month, DtpDateTime.Value.Day, h, m, s);
                            }

                            // h comes from a valid 24-hour DateTime, so midnight (0) and noon (12)
                            // departures take this branch.
                            if ((h == 0 || h == 12) || (h == 24 || h == 36) || h == 48)
                            {
                                if (ahead == 24)
                                {
                                    if (departTime == "AM")
                                    {
                                        routeEndTime = routeEndTime.AddDays(1);
                                    }
                                }

                                if (ahead == 24 || ahead == 0)
                                {
                                    leave = leave.AddDays(1);
                                }
                                else if (ahead == 12 || ahead == 036)
                                {
                                    leave = leave.AddDays(ahead - 12);
                                }
                            }
                            else
                            {
                                // For hours other than 0 and 12, only AM rows shift routeEndTime
                                // or leave; PM and unmarked rows keep the picker date.
                                if (departTime == "AM")
                                {
                                    if (ahead == 24)
                                    {
                                        routeEndTime = routeEndTime.AddDays(1);
                                    }

                                    if (ahead == 24 || ahead == 0)
                                    {
                                        leave = leave.AddDays(1);
                                    }
                                    else if (ahead == 12 || ahead == 036)
                                    {
                                        leave = leave.AddDays(ahead - 12);
                                    }
                                }
                            }
                            // For example, a 09:15 departure with MinutesForRoute of 30 gives a
                            // routeEndTime of 09:45:30 on the picker date.
                            routeEndTime = routeEndTime.AddMinutes(timeGap);
                        }

                        bool checkLeftTime = true;
                        if (filterTimeGap != 0)
                        {
                            // With a pre-alert set, the row passes only while
                            // c7ff103aad7833e6de90205c1a1a5da4c is strictly before the cutoff in
                            // leave.
                            checkLeftTime = DateTime.Compare(c7ff103aad7833e6de90205c1a1a5da4c, leave) < 0;
                        }

                        // Status 1 goes to rows whose cutoff hasn't passed when the route window
                        // is 0 or the picker is later than cf26e84107df2f4860f1ee513f27cd9f8;
                        // continue then skips the rest of the row.
                        if (timeGap == 0 || current > 0)
                        {
                            if (checkLeftTime)
                            {
                                dt.Rows[i]["RouteStatus"] = 1;
                                continue;
                            }
                        }
                        // Status 0 goes to rows whose picker date is earlier or whose cutoff has
                        // passed.
                        if (current < 0 || !checkLeftTime)
                        {
                            dt.Rows[i]["RouteStatus"] = 0;
                        }
                        else
                        {
                            // This branch runs only when the picker is in the same second as
                            // cf26e84107df2f4860f1ee513f27cd9f8, the window isn't 0 and the cutoff
                            // hasn't passed. The status is then 2 while routeEndTime hasn't
                            // passed, 3 if it has and Ahead is 24, and 4 otherwise.
                            current = DateTime.Compare(routeEndTime, c7ff103aad7833e6de90205c1a1a5da4c);

                            if (current >= 0 && checkLeftTime != false)
                            {
                                dt.Rows[i]["RouteStatus"] = 2;
                            }
                            else if (ahead == 24 && checkLeftTime != false)
                            {
                                dt.Rows[i]["RouteStatus"] = 3;
                            }
                            else
                            {
                                dt.Rows[i]["RouteStatus"] = 4;
                            }
                        }
                    }
                }
                if (type == "single" || type == "multi")
                {
                    if (dt.Rows.Count > 0)
                    {
                        // The filter is applied only for single and multi; any other type skips it
                        // and still gets sorted below. It keeps trips departing after
                        // c7ff103aad7833e6de90205c1a1a5da4c (both "yyyy-MM-dd HH:mm:ss" text) and
                        // trips whose status above is current (1, 2) or next-day (3).
                        dt.DefaultView.RowFilter = "DepartureTime > '" + c7ff103aad7833e6de90205c1a1a5da4c.ToString("yyyy-MM-dd HH:mm:ss", ci) + "' OR RouteStatus IN (1, 2, 3)";
                        // ToTable returns a new table holding only the rows that pass. The
                        // passed-in table keeps its DefaultView filter and the values already
                        // written to its rows.
                        dt = dt.DefaultView.ToTable();
                    }
                }

                if (type == "multi")
                {
                    if (dt.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            // Serial numbers follow the filtered order, which is the incoming
                            // order, not the DepartureTime order applied next.
                            dt.Rows[i]["SlNO"] = i + 1;
                        }
                    }
                }

                if (dt.Rows.Count > 0)
                {
                    // Rows skipped inside the loop keep whatever DepartureTime they came in with,
                    // and they sort by that value.
                    dt.DefaultView.Sort = "DepartureTime ASC";
                    dt = dt.DefaultView.ToTable();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(string.Format("UpdateTripStatus method having " + type + " exception while updating the remarks : "
                    + ex.ToString(), new object[0]));
            }
            // The result is either the passed-in table or the new table built by ToTable,
            // depending on which steps ran.
            return dt;
        }
    }
}
