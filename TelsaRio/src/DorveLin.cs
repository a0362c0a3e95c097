/*
 * Builds the journey-date list for a booking combo box and loads per-state booking text colours
 * into shared settings. FillJourneyDateBooking works out a date window from the user's back-date
 * right and SyteVel offsets, writes one row per step into dtJourneyDateSelection, and binds that
 * table to cmbJourneyDate. getBookingTextColor reads named colour fields from the first row of
 * AppShared.dtForeColor into AppShared.BookingChartTextColor, falling back to empty strings.
 */
using System;
using System.Data;
using System.Linq;

namespace TelsaRio
{
    partial class ITSBooking
    {
        void FillJourneyDateBooking()
        {
            // The flag stays true while rows are rebuilt and rebound; if an exception escapes, it
            // is not reset.
            IsFillingJourneyDate = true;
            dtJourneyDateSelection.Rows.Clear();

            DateTime dtStart = dtCurrentDate;
            DateTime dtEnd = dtCurrentDate;
            // Users with the back-date right start BackDateDayShow days before today; others start
            // MinDateShowOnBoking days from today.
            if (AppShared.UserRightsGA.ShowBackDate)
            {
                dtStart = dtStart.AddDays(-1 * SyteVel.BackDateDayShow);
            }
            else
            {
                dtStart = dtStart.AddDays(SyteVel.MinDateShowOnBoking);
            }
            dtEnd = dtEnd.AddDays(SyteVel.AdvancedDateDayShow);

            if (DtpDateTime.Visible)
            {
                DtpDateTime.MinDate = dtStart;
                DtpDateTime.MaxDate = dtEnd;
                DtpPrevious.MaxDate = dtEnd;
                DtpDateTime.Leave += DtpDateTime_Leave;
            }
            int day, month, year;
            int halfday = SyteVel.HalfDayBooking;
            int indexValue = SyteVel.IncreamentDays_recordInDB;
            int compare;

            // A do-while adds at least one row even if the start is already past the end. Example:
            // start two days back, end three days ahead, step 1 gives six rows.
            do
            {
                DataRow newRow = dtJourneyDateSelection.NewRow();
                day = dtStart.Day;
                month = dtStart.Month;
                year = dtStart.Year;

                DateTime dt = new DateTime(year, month, day);

                // The stored value is HalfDayBooking plus IncreamentDays_recordInDB, rising by
                // HalfDay for each row.
                newRow["Index_DateTime"] = halfday + indexValue;
                newRow["DisplayDate"] = dt.ToString("ddd, d MMM, yy");
                newRow["RDay"] = day;
                newRow["RMonth"] = month;
                newRow["RYear"] = year;
                // For 5 March 2024 this gives "05032024".
                newRow["RDayMonthYear"] = day.ToString("D2") + month.ToString("D2") + year.ToString();

                dtJourneyDateSelection.Rows.Add(newRow);

                halfday += SyteVel.HalfDay;
                dtStart = dtStart.AddDays(SyteVel.IncreamentDays);

                compare = DateTime.Compare(dtStart, dtEnd);

            }
            while (compare <= 0);

            // Display and value members are set before DataSource so the binding uses these
            // columns.
            cmbJourneyDate.DisplayMember = "DisplayDate";
            cmbJourneyDate.ValueMember = "Index_DateTime";
            cmbJourneyDate.DataSource = dtJourneyDateSelection;

            IsFillingJourneyDate = false;
        }

        void FIllBackDaysInClassGlobal(string ClassNameValue)
        {
        }

        private void getBookingTextColor()
        {
            try
            {
                String[] fieldName = new string[] { "TKT_RESOURCE", "BOOKED_RESOURCE", "TICKETTED_RESOURCE", "CONTRACT_RESOURCE", "OPTION_RESOURCE", "AUTHORIZATION_RESOURCE", "FINAL_PAYMENT_RESOURCE", "CHARTER_RESOURCE", "RESOURCE_STATE_1", "RESOURCE_STATE_2", "RESOURCE_STATE_3", "RESOURCE_STATE_4", "RESOURCE_STATE_5", "RESOURCE_STATE_6", "RESOURCE_STATE_7" };

                // The array has 47 slots, but this branch fills only the first fifteen, one per
                // name in fieldName.
                String[] result = new String[47];

                if (AppShared.dtForeColor != null && AppShared.dtForeColor.Rows.Count > 0)
                {
                    DataRow dr = AppShared.dtForeColor.Rows[0];

                    for (int i = 0; i < fieldName.Length; i++)
                    {
                        if (AppShared.dtForeColor.Columns.Contains(fieldName[i]))
                        {
                            String val = AppShared.SafeString(dr[fieldName[i]]);
                            result[i] = string.IsNullOrEmpty(val) ? "" : val;
                        }
                        else
                        {
                            // A missing column yields an empty string, so the colour keeps its
                            // slot position.
                            result[i] = "";
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < result.Length;)
                    {
                        result[i] = "";

                        i++;
                    }
                }

                AppShared.BookingChartTextColor = result;
            }
            catch (Exception x)
            {
                AppShared.SetErrorLog("Error getBookingTextColor : " + x.Message);
                // On any error, every slot becomes an empty string so later readers still get 47
                // entries.
                AppShared.BookingChartTextColor = Enumerable.Repeat("", 47).ToArray();
            }
        }
    }
}
