using System.Data;
using System.Reflection;
using System.Runtime.Serialization;
using Xunit;

namespace TelsaRio.Tests.P3
{
    // The seat chart's text colours come from the stored colour row (AppShared.dtForeColor),
    // read by ITSBooking.getBookingTextColor (DorveLin.cs) into AppShared.BookingChartTextColor.
    public class P3cBookingChartColourTests
    {
        private static void ReadColours()
        {
            // getBookingTextColor touches no control, so the window need not be built for it.
            object booking = FormatterServices.GetUninitializedObject(typeof(ITSBooking));
            typeof(ITSBooking).GetMethod("getBookingTextColor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, null);
        }

        [Fact]
        public void P3cStoredColoursGoToTheirSeatStates()
        {
            DataTable colours = new DataTable();
            colours.Columns.Add("TKT_RESOURCE");
            colours.Columns.Add("BOOKED_RESOURCE");
            colours.Rows.Add("Red", "");
            AppShared.dtForeColor = colours;

            ReadColours();

            Assert.Equal("Red", AppShared.BookingChartTextColor[0]);
            // An empty stored colour and a column the row lacks both give an empty colour.
            Assert.Equal("", AppShared.BookingChartTextColor[1]);
            Assert.Equal("", AppShared.BookingChartTextColor[2]);
        }

        [Fact]
        public void P3cNoColourRowGivesEmptyColours()
        {
            AppShared.dtForeColor = null;

            ReadColours();

            Assert.Equal(47, AppShared.BookingChartTextColor.Length);
            Assert.All(AppShared.BookingChartTextColor, c => Assert.Equal("", c));
        }
    }
}
