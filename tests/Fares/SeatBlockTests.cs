using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.Tests.Start;
using Xunit;

namespace TelsaRio.Tests.Fares
{
    // The seat-block window as the booking window's Single Seat Block button opens it (modally) for the
    // window's trip, against the stand-in's seat arrangements and SP_SYS_BookingPH.
    [Collection("Fare windows")]
    public class SeatBlockTests
    {
        // Clicks the booking window's Single Seat Block button; once the seat-block window is shown, hands
        // it to use (which may leave it closed) and returns the program's messages raised meanwhile.
        private static string FromSeatBlockButton(ITSBooking booking, Action<frmSetSeatBlock> use)
        {
            var timer = new System.Windows.Forms.Timer { Interval = 300 };
            timer.Tick += (s, e) =>
            {
                var window = Application.OpenForms.OfType<frmSetSeatBlock>().FirstOrDefault(f => f.Visible);
                if (window == null)
                    return;
                timer.Stop();
                use(window);
                if (!window.IsDisposed)
                    window.Close();
            };
            timer.Start();
            string shown = LoginTests.Answering(() => typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(LoginTests.Field<Button>(booking, "btnSingleSeatBlock"), new object[] { EventArgs.Empty }));
            timer.Dispose();
            return shown;
        }

        private static Button[] Seats(frmSetSeatBlock window)
        {
            return LoginTests.Field<SplitContainer>(window, "splitContainer1").Panel1.Controls.OfType<Button>().ToArray();
        }

        // Picks the seats shown as given on the chart, then clicks Block or Release for the dates
        // given and waits for the worker.
        private static void BlockOrRelease(frmSetSeatBlock window, string button, DateTime from, DateTime to, params string[] seats)
        {
            foreach (string seat in seats)
                Seats(window).Single(b => b.Text == seat).PerformClick();
            LoginTests.Field<RadioButton>(window, "rBtnTypeSatToSun").Checked = true;
            LoginTests.Field<DateTimePicker>(window, "dtpickFromDate").Value = from;
            LoginTests.Field<DateTimePicker>(window, "dtpickToDate").Value = to;
            LoginTests.Field<Button>(window, button).PerformClick();
            Panel progress = LoginTests.Field<Panel>(window, "pnlProgress");
            for (int i = 0; i < 200 && !window.IsDisposed && progress.Visible; i += 1)
            {
                Application.DoEvents();
                Thread.Sleep(50);
            }
        }

        // A block whose worker fails (here a lost database connection) tells the user the error.
        [Fact]
        public void Block_worker_error_is_shown()
        {
            using (var window = new frmSetSeatBlock(new PROP_CurBookingVars { JM_JourneyStartDate = DateTime.Today }))
            {
                var completed = new System.ComponentModel.RunWorkerCompletedEventArgs(null, new InvalidOperationException("Connection to the database was lost."), false);
                string shown = LoginTests.Answering(() => typeof(frmSetSeatBlock).GetMethod("bgrdBlockDb_RunWorkerCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(window, new object[] { null, completed }));
                Assert.Contains("Connection to the database was lost.", shown);
            }
        }

        // The window draws the trip's 30 seats; Block with no seat picked is refused and the window
        // stays; seats 3 and 4 blocked over three days are shown blocked (the block colour, "-" mark)
        // on each of those days; seat 4 picked again and released is free again, seat 3 stays blocked.
        [Fact]
        public void Seats_blocked_for_a_date_range_are_shown_blocked_and_one_is_released()
        {
            LoginTests.UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            AppShared.XmlSourceMemory = true;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            DateTime day = new DateTime(2029, 1, 1).AddDays(DateTime.Now.Millisecond);
            string[] chart = null, blocked = null, lastDay = null, afterRelease = null;
            bool openAfterRefusal = false;
            using (var booking = new ITSBooking())
            {
                // The chart's block colour, as the booking window loads it from the chart settings.
                booking.GenerateBookingType();
                var trip = LoginTests.Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                trip.CM_CompanyID = 1;
                trip.RM_RouteID = 1;
                trip.RT_RouteTimeID = 2;
                trip.RTM_FromCityID = 1;
                trip.RTM_ToCityID = 2;
                trip.MainArragementID = 1;
                trip.JM_JourneyStartDate = day;
                string refused = FromSeatBlockButton(booking, window =>
                {
                    chart = Seats(window).Select(b => b.Text).ToArray();
                    BlockOrRelease(window, "btnBlock", day, day);
                    openAfterRefusal = !window.IsDisposed && window.Visible;
                });
                string block = FromSeatBlockButton(booking, window => BlockOrRelease(window, "btnBlock", day, day.AddDays(2), "3", "4"));
                string release = FromSeatBlockButton(booking, window =>
                {
                    blocked = Seats(window).Where(b => b.BackColor == AppShared.BlockSeatColor).Select(b => b.Text).ToArray();
                    BlockOrRelease(window, "btnRelease", day, day.AddDays(2), "4-");
                });
                FromSeatBlockButton(booking, window => afterRelease = Seats(window).Where(b => b.BackColor == AppShared.BlockSeatColor).Select(b => b.Text).ToArray());
                trip.JM_JourneyStartDate = day.AddDays(2);
                FromSeatBlockButton(booking, window => lastDay = Seats(window).Where(b => b.BackColor == AppShared.BlockSeatColor).Select(b => b.Text).ToArray());

                Assert.Equal(Enumerable.Range(1, 30).Select(n => n.ToString()), chart.OrderBy(t => int.Parse(t)));
                Assert.Contains("Select the seats to block or release.", refused);
                Assert.True(openAfterRefusal);
                Assert.Contains("Seats 3, 4 blocked.", block);
                Assert.Equal(new[] { "3-", "4-" }, blocked.OrderBy(t => t));
                Assert.Contains("Seats 4 released.", release);
                Assert.Equal(new[] { "3-" }, afterRelease);
                Assert.Equal(new[] { "3-" }, lastDay);
            }
        }
    }
}
