using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using TelsaRio.Tests.Start;
using Xunit;

namespace TelsaRio.Tests.Booking
{
    // The seat chart's text colours come from the stored colour row (AppShared.dtForeColor),
    // read by ITSBooking.getBookingTextColor (DorveLin.cs) into AppShared.BookingChartTextColor.
    public class BookingChartColourTests
    {
        private static void ReadColours()
        {
            // getBookingTextColor touches no control, so the window need not be built for it.
            object booking = FormatterServices.GetUninitializedObject(typeof(ITSBooking));
            typeof(ITSBooking).GetMethod("getBookingTextColor", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, null);
        }

        [Fact]
        public void StoredColoursGoToTheirSeatStates()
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
        public void NoColourRowGivesEmptyColours()
        {
            AppShared.dtForeColor = null;

            ReadColours();

            Assert.Equal(47, AppShared.BookingChartTextColor.Length);
            Assert.All(AppShared.BookingChartTextColor, c => Assert.Equal("", c));
        }

        // From the program's start: the booking window the login opens (booking rights given as in
        // SeatChartTests) books two free seats of its chosen trip with the Book button; SaveBooking
        // then colours the chart (ApplyColorCode: the trip's booked seats from ssp_SER_FetchData): the
        // booked seats leave the free colour (AppShared.ChartSeatBackColor), the other seats take it.
        [Fact]
        public void BookedSeatsLeaveTheFreeColourOfTheChart()
        {
            LoginTests.UseProgramSettings();
            bool phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT, branchRight = AppShared.UserRightsBoooking.BookingBranchTKT;
            AppShared.UserRightsBoooking.BookingPhoneTKT = AppShared.UserRightsBoooking.BookingBranchTKT = true;
            ITSLogin login = LoginTests.OpenLogin();
            ITSBooking booking = null;
            Button[] seats = new Button[0];
            string[] booked = new string[0];
            string shown = "";
            int ticks = 0;
            try
            {
                string loginShown = LoginTests.Login(login, "counter", "counter123", form =>
                {
                    if (!(form is ITSBooking))
                        return false;
                    // Once only: the booking's own message boxes pump this timer again.
                    if (booking != null && seats.Length > 0 && booked.Length > 0)
                        return true;
                    booking = (ITSBooking)form;
                    seats = new[] { "Panel40", "Panel2" }.SelectMany(p => LoginTests.Field<Panel>(booking, p).Controls.OfType<Button>()).ToArray();
                    // Its route data loads after it is shown, under an 86-pixel spinner (Loading): wait for the chart.
                    if ((seats.Length == 0 || booking.Controls.OfType<PictureBox>().Any(b => b.Visible && b.Width == 86)) && ++ticks < 60)
                        return true;
                    // Two seats the trip's bookings leave free (the chart's own fetch, ssp_SER_FetchData).
                    TelsaRio.Class.Properties.PROP_CurBookingVars trip = LoginTests.Field<TelsaRio.Class.Properties.PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                    DataTable taken = ITSDatabase.FetchBookingData(new TelsaRio.Class.Properties.dbParameters
                    {
                        CM_CompanyID = trip.CM_CompanyID, JM_JourneyFrom = trip.RTM_FromCityID, JM_JourneyTo = trip.RTM_ToCityID, RM_RouteID = trip.RM_RouteID,
                        RT_RouteTimeID = trip.RT_RouteTimeID, BAM_ArrangementID = trip.MainArragementID, JM_JourneyStartDate = trip.JM_JourneyStartDate.ToString("dd-MMM-yyyy")
                    });
                    booked = seats.Select(b => b.Text).Where(t => !taken.Select("CD_SeatCode = '" + t + "'").Any()).Take(2).ToArray();
                    LoginTests.Field<TextBox>(booking, "txtSelectedSeats").Text = string.Join(",", booked);
                    LoginTests.Field<TextBox>(booking, "txtPassengerName").Text = "Chart Colour";
                    LoginTests.Field<TextBox>(booking, "txtMobile").Text = "9800000010";
                    LoginTests.Field<TextBox>(booking, "txtFare").Text = "450";
                    shown = LoginTests.Answering(() => typeof(ITSBooking).GetMethod("btnBook_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, EventArgs.Empty }));
                    form.Hide();
                    return true;
                });
                Assert.True(booked.Length == 2, loginShown);
                Assert.True(AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg) > 0, shown);
                Button[] bookedSeats = seats.Where(b => booked.Contains(b.Text)).ToArray();
                Button freeSeat = seats.First(b => !LoginTests.Field<DataTable>(booking, "dtSeatBookingData").Select("CD_SeatCode = '" + b.Text + "'").Any());
                Assert.Equal(AppShared.ChartSeatBackColor, freeSeat.BackColor);
                Assert.All(bookedSeats, b => Assert.NotEqual(AppShared.ChartSeatBackColor, b.BackColor));
            }
            finally
            {
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
                if (booking != null)
                    LoginTests.CloseQuietly(booking, login);
                LoginTests.CloseQuietly(login, login);
            }
        }
    }
}
