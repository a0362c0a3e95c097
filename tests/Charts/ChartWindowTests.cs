using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Charts
{
    public class ChartWindowTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Runs an action while a timer reads and closes every program message box it raises;
        // returns the texts shown.
        private static string ReadMessages(System.Action action)
        {
            return Start.LoginTests.Answering(action);
        }

        // Phone booking hold time: with auto-cancel on and a route minimum of 1 h 30 min, a hold
        // of 1 h 0 min is refused with the route's message and the window stays open.
        [Fact]
        public void Phone_hold_shorter_than_the_route_minimum_is_refused()
        {
            SyteVel.HasPhoneAutoCancel = true;
            SyteVel.RM_AutoDeletePHHour = 1;
            SyteVel.RM_AutoDeletePHMins = 30;
            AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime = false;
            var phoneTime = new ITSPhoneTime(System.DateTime.Today.AddDays(1).ToString("dd/MM/yyyy"), "Pickup 10:30");
            phoneTime.Show();
            Assert.Equal("1", Field<TextBox>(phoneTime, "aHour").Text);
            Field<TextBox>(phoneTime, "aHour").Text = "1";
            Field<TextBox>(phoneTime, "aMin").Text = "0";
            string shown = ReadMessages(() => Field<Button>(phoneTime, "bOK").PerformClick());
            Assert.Contains("YouMustCancelReservationin1hour30minutes", shown);
            Assert.True(phoneTime.Visible);
            phoneTime.Dispose();
        }

        // Phone booking hold time preview, with auto-cancel on and a route minimum of 1 h 30 min:
        // the hold is counted in minutes from the pickup time, and a pickup in the midnight hour
        // or a drop time counts from the next day.
        [Fact]
        public void Phone_hold_preview_counts_the_hold_from_the_pickup_or_drop_time()
        {
            SyteVel.HasPhoneAutoCancel = true;
            SyteVel.RM_AutoDeletePHHour = 1;
            SyteVel.RM_AutoDeletePHMins = 30;
            AppShared.UserRightsGA.GA_AllowToSetLessPhoneCancelTime = false;
            System.DateTime day = System.DateTime.Today.AddDays(1);
            System.Func<string, string> preview = pickUp =>
            {
                using (var phoneTime = new ITSPhoneTime(day.ToString("dd/MM/yyyy"), pickUp))
                {
                    typeof(ITSPhoneTime).GetMethod("starttimer_Tick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(phoneTime, new object[] { null, System.EventArgs.Empty });
                    return Field<Label>(phoneTime, "lblencash").Text;
                }
            };
            Assert.Equal(day.AddDays(1).AddHours(12).ToString("g") + "To12:00", preview("Pickup 10:30"));
            Assert.Equal(day.AddDays(2).AddHours(1).AddMinutes(45).ToString("g") + "To01:45", preview("Pickup 00:15"));
            Assert.Equal(day.AddDays(1).AddHours(9).AddMinutes(30).ToString("g") + "To09:30", preview("Drop 08:00"));
        }

        // Arrangement transfer: saving with no route, cities or trip time chosen is refused with
        // the window's "Enter all Field" message, and nothing is moved.
        [Fact]
        public void Arrangement_transfer_save_without_a_trip_is_refused()
        {
            var transfer = new ITSArrangementTransfer(new TelsaRio.Class.Properties.PROP_CurBookingVars());
            transfer.Show();
            Application.DoEvents();
            string shown = ReadMessages(() => Field<Button>(transfer, "btn_save").PerformClick());
            Assert.Contains("Enter all Field", shown);
            Assert.True(Field<Button>(transfer, "btn_save").Enabled);
            transfer.Dispose();
        }

        // PNR details, as the booking window's Temp Booking button opens it with the number typed:
        // a booked PNR shows its bus booking on the Bus button; a PNR that does not exist is refused.
        [Fact]
        public void Pnr_details_show_the_bus_booking_of_the_pnr()
        {
            TransferAndChartSmsTests.UseProgramSettings();
            int pnr = TransferAndChartSmsTests.Book(System.DateTime.Today.AddDays(63).ToString("yyyy-MM-dd"), 1, 1, "8");
            ITSPNRDetails details = null;
            Assert.Equal("", ReadMessages(() => details = new ITSPNRDetails(pnr)));
            Assert.Equal("Bus (" + pnr, Field<Button>(details, "btnBus").Text);
            details.Dispose();
            Assert.Contains("This PNR does not Exist !", ReadMessages(() => new ITSPNRDetails(int.MaxValue).Dispose()));
        }

        // PNR details' Cancel Booking answered No saves no change of the booking's journey
        // information (sp_updatejourneyinformationNew_V1) and says nothing more.
        [Fact]
        public void Pnr_details_cancel_booking_answered_no_saves_nothing()
        {
            TransferAndChartSmsTests.UseProgramSettings();
            int pnr = TransferAndChartSmsTests.Book(System.DateTime.Today.AddDays(64).ToString("yyyy-MM-dd"), 1, 1, "9");
            ITSPNRDetails details = null;
            ReadMessages(() => details = new ITSPNRDetails(pnr));
            Field<Label>(details, "lblTicketNo").Text = pnr.ToString();
            // The message box closed without Yes answers No.
            string shown = ReadMessages(() => typeof(ITSPNRDetails).GetMethod("btnCancelBooking_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(details, new object[] { null, System.EventArgs.Empty }));
            details.Dispose();
            Assert.Equal("Are you sure to Cancel this booking?\n", shown);
            var con = ITSDatabase.GetConnection();
            using (var cmd = new System.Data.SqlClient.SqlCommand("SELECT count(*) FROM tblJourneyInformation WHERE JL_PNRNo = " + pnr, con))
                Assert.Equal(0, System.Convert.ToInt32(cmd.ExecuteScalar()));
            ITSDatabase.CloseAndDisposeConnection(con);
        }

        // The booking window's Route Slider button opens the chart slider; the chart slider's
        // search button asks for the route slider, which opens next.
        [Fact]
        public void Route_slider_button_opens_the_chart_slider_then_the_route_slider()
        {
            TransferAndChartSmsTests.UseProgramSettings();
            bool transferSlider = AppShared.IsTransferRouteSlider;
            int routeTime = AppShared.Cur_RT_RouteTimeID;
            var opened = new System.Collections.Generic.List<string>();
            try
            {
                using (ITSBooking booking = new ITSBooking())
                using (var timer = new Timer { Interval = 300 })
                {
                    timer.Tick += (s, e) =>
                    {
                        foreach (Form form in System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<Form>(Application.OpenForms)))
                        {
                            if (!form.Visible) continue;
                            if (form is ITSChartSlider && !opened.Contains("chart")) { opened.Add("chart"); Field<Button>(form, "button1").PerformClick(); return; }
                            if (form is ITSRouteSlider || form is ITSMessage) { opened.Add(form is ITSRouteSlider ? "route" : ""); form.Close(); return; }
                        }
                    };
                    timer.Start();
                    typeof(ITSBooking).GetMethod("btnRouteSlider_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, System.EventArgs.Empty });
                    timer.Stop();
                }
            }
            finally
            {
                AppShared.IsTransferRouteSlider = transferSlider;
                AppShared.Cur_RT_RouteTimeID = routeTime;
            }
            Assert.Equal(new[] { "chart", "route" }, opened.ToArray());
        }
    }
}
