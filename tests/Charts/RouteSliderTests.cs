/*
 * Drives the route slider through a real login in two tests and builds one slider directly in the
 * third. In the login tests a callback is handed each window the program opens. It passes the
 * chart slider with button1, books a free seat in the booking window, clicks the booking window's
 * route slider button from the message loop, and reads the slider's tiles once its main panel
 * shows. What the callback captures (trip, seat, tiles) is asserted only after the login call
 * returns, and the booking rights raised at the start are put back in finally. The direct test
 * calls the slider's private CreatePanel and its BusArrangement itself.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.Tests.Start;
using Xunit;

namespace TelsaRio.Tests.Charts
{
    // The route slider (ITSRouteSlider) from the program's start: the booking window's Route Slider
    // button opens the chart slider, whose "12" button opens the route slider on the window's trips.
    public class RouteSliderTests
    {
        // The booking window the login opens books a free seat of its trip (booking rights given as in
        // BookingChartColourTests); the route slider then shows a tile a trip of the chosen route,
        // the booked seat in its booking type's colour and the trip's booking figures
        // (SP_SelectBookingAllData) in the tile's summary grid.
        [Fact]
        public void Route_slider_shows_the_trips_of_the_day_with_their_bookings()
        {
            LoginTests.UseProgramSettings();
            // Both rights are static and shared with other tests, so their values are saved here
            // and restored in finally.
            bool phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT, branchRight = AppShared.UserRightsBoooking.BookingBranchTKT;
            // Raised before the login so that the booking window it opens already sees them.
            AppShared.UserRightsBoooking.BookingPhoneTKT = AppShared.UserRightsBoooking.BookingBranchTKT = true;
            ITSLogin login = LoginTests.OpenLogin();
            ITSBooking booking = null;
            PROP_CurBookingVars trip = null;
            string seat = null, shown = "";
            // ticks counts the callback calls spent waiting. It is reset once the booking window
            // is ready, which gives the route slider its own 59 waits.
            int ticks = 0, trips = 0;
            Panel[] tiles = null;
            try
            {
                string loginShown = LoginTests.Login(login, "counter", "counter123", form =>
                {
                    if (form is ITSChartSlider)
                    {
                        // The chart slider is passed on by clicking button1; like every window the
                        // callback acts on, it reports true.
                        LoginTests.Field<Button>(form, "button1").PerformClick();
                        return true;
                    }
                    if (form is ITSRouteSlider slider)
                    {
                        // Its tiles are built on its timer's first tick, then shown.
                        if (!LoginTests.Field<Panel>(slider, "panelMain").Visible && ++ticks < 60)
                            return true;
                        // Only Panel children of panelMain count as tiles; their number is
                        // compared with the route's trip count below.
                        tiles = LoginTests.Field<Panel>(slider, "panelMain").Controls.OfType<Panel>().ToArray();
                        // Closing the modal slider lets the route slider click, queued from the
                        // booking window, return.
                        slider.Close();
                        return true;
                    }
                    // Any other window, and the booking window on any call after the first one
                    // handled, is left alone: a set booking means the booking work already ran.
                    if (!(form is ITSBooking) || booking != null)
                        return false;
                    // Seat buttons are gathered from both Panel40 and Panel2.
                    Button[] seats = new[] { "Panel40", "Panel2" }.SelectMany(p => LoginTests.Field<Panel>(form, p).Controls.OfType<Button>()).ToArray();
                    // Waits up to 59 calls while there are no seat buttons yet or a visible
                    // picture box 86 pixels wide is still shown; after that it goes on with
                    // whatever is there.
                    if ((seats.Length == 0 || form.Controls.OfType<PictureBox>().Any(b => b.Visible && b.Width == 86)) && ++ticks < 60)
                        return true;
                    booking = (ITSBooking)form;
                    ticks = 0;
                    // The window's trip is read from its private field
                    // c2b74b71f18f61206f2ef0788f969e3d7; its route, time and date key every lookup
                    // below.
                    trip = LoginTests.Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                    // The trip's existing bookings are fetched so that a seat not yet taken can be
                    // chosen.
                    DataTable taken = ITSDatabase.FetchBookingData(new dbParameters
                    {
                        CM_CompanyID = trip.CM_CompanyID, RM_RouteID = trip.RM_RouteID, RT_RouteTimeID = trip.RT_RouteTimeID,
                        JM_JourneyStartDate = trip.JM_JourneyStartDate.ToString("dd-MMM-yyyy")
                    });
                    // Picks the first seat button whose text has no CD_SeatCode row among the
                    // bookings. With seats 1, 2, 3 and bookings on 1 and 2, seat becomes "3"; if
                    // every seat is taken, First throws and the test fails.
                    seat = seats.Select(b => b.Text).First(t => !taken.Select("CD_SeatCode = '" + t + "'").Any());
                    // Seat, name, mobile and fare are typed into the booking window's own fields
                    // before the private btnBook_Click runs.
                    LoginTests.Field<TextBox>(booking, "txtSelectedSeats").Text = seat;
                    LoginTests.Field<TextBox>(booking, "txtPassengerName").Text = "Route Slider";
                    LoginTests.Field<TextBox>(booking, "txtMobile").Text = "9800000011";
                    LoginTests.Field<TextBox>(booking, "txtFare").Text = "450";
                    // The click runs inside Answering, and the texts it returns feed the failure
                    // messages of the asserts below.
                    shown = LoginTests.Answering(() => typeof(ITSBooking).GetMethod("btnBook_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, EventArgs.Empty }));
                    // Counts the rows of the static dtRouteTimeCount for the trip's route; the
                    // slider must show exactly that many tiles.
                    trips = ITSBooking.dtRouteTimeCount.Select("RouteID = " + trip.RM_RouteID).Length;
                    // The button's click, outside this timer's tick: the two sliders are modal.
                    form.BeginInvoke(new Action(() =>
                    {
                        // Runs only after this callback has returned, so the slider windows reach
                        // the callback on later calls.
                        typeof(ITSBooking).GetMethod("btnRouteSlider_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, EventArgs.Empty });
                        form.Hide();
                    }));
                    return true;
                });
                // tiles stays null unless the route slider was reached, so the login's and the
                // booking's messages are attached for diagnosis.
                Assert.True(tiles != null, loginShown + shown);
                // The booking counts as made when CurrentBookingStatusMsg converts to a number
                // above zero.
                Assert.True(AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg) > 0, shown);
                Assert.Equal(trips, tiles.Length);
                // A tile is identified by a link label whose Tag is route|time|arrangement, for
                // example "2|3|1". Single fails if no tile, or more than one, carries it.
                Panel tile = tiles.Single(t => t.Controls.OfType<LinkLabel>().Any(l => l.Tag as string == trip.RM_RouteID + "|" + trip.RT_RouteTimeID + "|" + trip.MainArragementID));
                // A seat button's text may go on after a carriage return, so only its first line
                // is compared; the booked seat must not keep the plain chart colour.
                Assert.NotEqual(AppShared.ChartSeatBackColor, tile.Controls.OfType<Button>().Single(b => b.Text.Split('\r')[0] == seat).BackColor);
                DataGridView summary = tile.Controls.OfType<DataGridView>().Single();
                // At least one real (non-new) summary row must count a booked seat and a fare
                // above zero.
                Assert.Contains(summary.Rows.Cast<DataGridViewRow>(), r => !r.IsNewRow && Convert.ToInt32(r.Cells["BookedSeat"].Value) >= 1 && Convert.ToDecimal(r.Cells["TotalFare"].Value) > 0);
            }
            finally
            {
                // The rights are restored even when an assert above failed.
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
                if (booking != null)
                    LoginTests.CloseQuietly(booking, login);
                LoginTests.CloseQuietly(login, login);
            }
        }

        // A tile of a layout with no arrow row (the stand-in's 40-seat seater, route 1's first trip)
        // gives each seat its own place.
        [Fact]
        public void Route_slider_tile_places_each_seat_apart()
        {
            // The sibling class's settings also fix company 1, branch 1 and user 11.
            TransferAndChartSmsTests.UseProgramSettings();
            // The loaded arrangement set and the memory flag are kept so that finally can put them
            // back for later tests.
            DataSet loaded = ITSDatabase.ds_BusArrangement;
            bool memory = AppShared.XmlSourceMemory;
            // Builds a one-row trip table: company, route, time and origin 1, arrangement 2, a
            // date 80 days ahead at 07:00.
            DataTable routes = new DataTable();
            foreach (string c in new[] { "CM_CompanyID", "RM_RouteID", "RT_RouteTimeID", "JM_JourneyFrom", "BAM_ArrangementID", "JM_JourneyStartDate", "JM_JourneyStartTime", "RM_RouteName" })
                routes.Columns.Add(c);
            routes.Rows.Add("1", "1", "1", "1", "2", DateTime.Today.AddDays(80).ToString("yyyy-MM-dd"), "07:00", "Mumbai - Pune");
            try
            {
                ITSDatabase.ITS_GetRouteTimeForALLXML();
                AppShared.XmlSourceMemory = true;
                using (var slider = new ITSRouteSlider(routes, Color.White, Color.Black))
                {
                    // CreatePanel is private and is invoked directly, without the timer, to build
                    // the tiles from the same table.
                    typeof(ITSRouteSlider).GetMethod("CreatePanel", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(slider, new object[] { routes });
                    // BusArrangement is called with 1 and the only row; the arrangement id it
                    // gives out is not checked.
                    slider.BusArrangement(1, routes.Rows[0], out int arrangement);
                    // The tile is found by its control name B1 in panelMain.
                    Button[] seats = LoginTests.Field<Panel>(slider, "panelMain").Controls["B1"].Controls.OfType<Button>().ToArray();
                    Assert.Equal(40, seats.Length);
                    // Forty distinct locations among 40 buttons means that no two seats share a
                    // place.
                    Assert.Equal(40, seats.Select(b => b.Location).Distinct().Count());
                }
            }
            finally
            {
                ITSDatabase.ds_BusArrangement = loaded;
                AppShared.XmlSourceMemory = memory;
            }
        }

        // A tile's Bus Chart and Close links lie inside the tile, and Bus Chart reads the day's
        // bookings again: a seat booked after the route slider opened takes its booking type's colour.
        [Fact]
        public void Route_slider_bus_chart_link_shows_the_bookings_made_since_it_opened()
        {
            LoginTests.UseProgramSettings();
            bool phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT, branchRight = AppShared.UserRightsBoooking.BookingBranchTKT;
            AppShared.UserRightsBoooking.BookingPhoneTKT = AppShared.UserRightsBoooking.BookingBranchTKT = true;
            ITSLogin login = LoginTests.OpenLogin();
            ITSBooking booking = null;
            PROP_CurBookingVars trip = null;
            // ticks serves both waits; it is reset once the booking window is taken.
            int ticks = 0;
            Button seat = null;
            Rectangle[] links = null;
            Rectangle inside = Rectangle.Empty;
            try
            {
                string loginShown = LoginTests.Login(login, "counter", "counter123", form =>
                {
                    if (form is ITSChartSlider)
                    {
                        LoginTests.Field<Button>(form, "button1").PerformClick();
                        return true;
                    }
                    if (form is ITSRouteSlider slider)
                    {
                        if (!LoginTests.Field<Panel>(slider, "panelMain").Visible && ++ticks < 60)
                            return true;
                        // The booking window's trip is already known here, because the booking
                        // branch runs before the slider opens.
                        Panel tile = LoginTests.Field<Panel>(slider, "panelMain").Controls.OfType<Panel>()
                            .Single(t => t.Controls.OfType<LinkLabel>().Any(l => l.Tag as string == trip.RM_RouteID + "|" + trip.RT_RouteTimeID + "|" + trip.MainArragementID));
                        // The bounds of every link are kept, to check afterwards against the
                        // tile's client rectangle.
                        links = tile.Controls.OfType<LinkLabel>().Select(l => l.Bounds).ToArray();
                        inside = tile.ClientRectangle;
                        // A visible seat with an empty Tag is taken as free; after Bus Chart reads
                        // the bookings again, its Tag must be filled.
                        seat = tile.Controls.OfType<Button>().First(b => b.Visible && AppShared.SafeString(b.Tag) == "");
                        // The booking goes straight into tblBooking after the slider has loaded,
                        // so only a fresh read can show it.
                        using (var command = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare) VALUES (1, @route, @time, @date, 1, 2, @seat, 'Route Slider', 1, 'CONFIRM', 450)", ITSDatabase.GetConnection()))
                        {
                            command.Parameters.AddWithValue("@route", trip.RM_RouteID);
                            command.Parameters.AddWithValue("@time", trip.RT_RouteTimeID);
                            command.Parameters.AddWithValue("@date", trip.JM_JourneyStartDate.ToString("yyyy-MM-dd"));
                            command.Parameters.AddWithValue("@seat", seat.Text);
                            command.ExecuteNonQuery();
                        }
                        // The private handler is invoked with the tile's BusChart_ link as sender
                        // and null event args.
                        typeof(ITSRouteSlider).GetMethod("LinkLabelBusChart_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(slider, new object[] { tile.Controls.OfType<LinkLabel>().First(l => l.Name.StartsWith("BusChart_")), null });
                        slider.Close();
                        return true;
                    }
                    if (!(form is ITSBooking) || booking != null)
                        return false;
                    Button[] seats = new[] { "Panel40", "Panel2" }.SelectMany(p => LoginTests.Field<Panel>(form, p).Controls.OfType<Button>()).ToArray();
                    if ((seats.Length == 0 || form.Controls.OfType<PictureBox>().Any(b => b.Visible && b.Width == 86)) && ++ticks < 60)
                        return true;
                    booking = (ITSBooking)form;
                    ticks = 0;
                    trip = LoginTests.Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                    // Unlike in the first test, nothing is booked through the window; the route
                    // slider is opened at once.
                    form.BeginInvoke(new Action(() =>
                    {
                        typeof(ITSBooking).GetMethod("btnRouteSlider_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, EventArgs.Empty });
                        form.Hide();
                    }));
                    return true;
                });
                // seat is set only in the route slider branch, so a null seat means the slider
                // never showed.
                Assert.True(seat != null, "The route slider was not shown. " + loginShown);
                // Only the vertical extent is checked: each link's top and bottom must lie within
                // the tile.
                Assert.All(links, l => Assert.True(l.Top >= inside.Top && l.Bottom <= inside.Bottom, l + " lies outside the tile " + inside));
                // A filled Tag and a colour other than the plain chart colour both show that the
                // new booking was picked up.
                Assert.NotEqual("", AppShared.SafeString(seat.Tag));
                Assert.NotEqual(AppShared.ChartSeatBackColor, seat.BackColor);
            }
            finally
            {
                // The rights are restored even when an assert failed.
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
                if (booking != null)
                    LoginTests.CloseQuietly(booking, login);
                LoginTests.CloseQuietly(login, login);
            }
        }
    }
}
