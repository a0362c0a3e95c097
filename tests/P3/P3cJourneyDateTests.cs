using System;
using System.Data;
using System.Reflection;
using Xunit;

namespace TelsaRio.Tests.P3
{
    // The journey dates the counter may book: ITSBooking_Load fills cmbJourneyDate through
    // FillJourneyDateBooking (DorveLin.cs) from today and the branch's date settings.
    public class P3cJourneyDateTests
    {
        private static DataTable FillDates(DateTime today)
        {
            using (ITSBooking booking = new ITSBooking())
            {
                Type t = typeof(ITSBooking);
                BindingFlags flags = BindingFlags.Instance | BindingFlags.NonPublic;
                t.GetField("dtCurrentDate", flags).SetValue(booking, today);
                t.GetMethod("AddJourneyDateSelectionColumns", flags).Invoke(booking, null);
                t.GetMethod("FillJourneyDateBooking", flags).Invoke(booking, null);
                return ((DataTable)t.GetField("dtJourneyDateSelection", flags).GetValue(booking)).Copy();
            }
        }

        private static void Settings(bool showBackDate)
        {
            SyteVel.MinDateShowOnBoking = 0;
            SyteVel.AdvancedDateDayShow = 2;
            SyteVel.BackDateDayShow = 1;
            SyteVel.IncreamentDays = 1;
            SyteVel.HalfDay = 1;
            SyteVel.HalfDayBooking = 0;
            SyteVel.IncreamentDays_recordInDB = 0;
            AppShared.UserRightsGA.ShowBackDate = showBackDate;
        }

        [Fact]
        public void P3cDatesRunFromTodayToTheAdvanceLimit()
        {
            Settings(false);

            DataTable dates = FillDates(new DateTime(2024, 3, 5));

            Assert.Equal(3, dates.Rows.Count);
            Assert.Equal("05032024", dates.Rows[0]["RDayMonthYear"]);
            Assert.Equal("07032024", dates.Rows[2]["RDayMonthYear"]);
            // Each date has its own combo value.
            Assert.Equal(2, Convert.ToInt32(dates.Rows[2]["Index_DateTime"]));
        }

        [Fact]
        public void P3cBackDateRightAddsThePastDays()
        {
            Settings(true);

            DataTable dates = FillDates(new DateTime(2024, 3, 5));

            Assert.Equal(4, dates.Rows.Count);
            Assert.Equal("04032024", dates.Rows[0]["RDayMonthYear"]);
        }
    }
}
