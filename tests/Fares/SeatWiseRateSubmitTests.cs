/*
 * Drives the seat-wise rate window from start to finish through the booking window. The test
 * points the program at the database named in the config file and sets the booking window's trip
 * fields by reflection. It then clicks the button while a 200 ms timer fills in the window once
 * and answers each program message box with Yes. Afterwards the seat fares are loaded again for
 * three days in a row, and only the first two must carry the submitted rate.
 */
using System;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Fares
{
    // The Seat Wise Rate window's Submit (frmSetSeatWiseFare.DateSelection.cs), opened by the booking window's button,
    // against the stand-in stubs/SqlServer (53_seatwise_rate.sql).
    [Collection("Fare windows")]
    public class SeatWiseRateSubmitTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Flags).GetValue(owner);
        }

        // Seat 5 at 950 from Mumbai to Panaji, each day of two (Fix Day): the window says Done and closes, and
        // the booking window's seat-fare load gives that rate on those days only.
        [Fact]
        public void Seat_rate_submitted_for_two_days_is_the_seat_fare_of_those_days()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            // The offset is 30 to 2999 days ahead, so each run works on a date that earlier runs
            // are unlikely to have given seat rates.
            DateTime date = DateTime.Today.AddDays(new Random().Next(30, 3000));
            string shown = "";
            using (var booking = new ITSBooking())
            {
                PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                trip.CM_CompanyID = 1;
                trip.RM_RouteID = 2;
                trip.RT_RouteTimeID = 3;
                trip.MainArragementID = 1;
                trip.JM_JourneyStartDate = date;
                bool submitted = false;
                int waits = 0;
                // The timer starts before the click so its Tick handler can act on the windows the
                // click shows. It stops once the click call returns.
                using (var timer = new Timer { Interval = 200 })
                {
                    timer.Tick += (s, e) =>
                    {
                        ITSMessage message = Application.OpenForms.OfType<ITSMessage>().FirstOrDefault(m => m.Visible);
                        if (message != null)
                        {
                            // A box whose label is still empty is skipped on up to nine ticks. On
                            // the tenth tick (waits reaches 10) its empty text is recorded anyway.
                            if (message.lblMessage.Text == "" && ++waits < 10) return;
                            shown += message.lblMessage.Text + "\n";
                            message.DialogResult = DialogResult.Yes;
                            return;
                        }
                        frmSetSeatWiseFare form = Application.OpenForms.OfType<frmSetSeatWiseFare>().FirstOrDefault(f => f.Visible);
                        // The flag makes sure the window is filled and submitted only once; later
                        // ticks only answer message boxes.
                        if (submitted || form == null) return;
                        submitted = true;
                        Field<TextBox>(form, "txtSeatNo").Text = "5";
                        Field<TextBox>(form, "txtFare").Text = "950";
                        Field<Button>(form, "btnOk").PerformClick();
                        // Single throws unless exactly one grid row goes to Panaji, so the rate is
                        // submitted for that leg alone.
                        DataGridViewRow row = Field<DataGridView>(form, "dgFarewithSeat").Rows.Cast<DataGridViewRow>()
                            .Single(r => r.Cells["dgCToCity"].Value.ToString() == "Panaji");
                        row.Cells["dgCSelect"].Value = -1;
                        row.Cells["dgCSeatIsactive"].Value = -1;
                        // The end date is the day after the trip date; with Fix Day set, the rate
                        // is expected on both of those days.
                        Field<DateTimePicker>(form, "dtpTD").Value = date.AddDays(1);
                        Field<RadioButton>(form, "radFixDay").Checked = true;
                        Field<Button>(form, "btnSubmit").PerformClick();
                    };
                    timer.Start();
                    typeof(Control).GetMethod("OnClick", Flags).Invoke(Field<Button>(booking, "btnSetSeatWiseFare"), new object[] { EventArgs.Empty });
                    timer.Stop();
                }
            }
            // Exactly one message, Done, must have been shown; a refusal or any extra message
            // fails the test here.
            Assert.Equal("Done\n", shown);

            // Loads the fares for stops 1 to 3 on the trip date plus the given number of days,
            // then reads seat 5's fare. SingleOrDefault gives 0 when the seat has no row and
            // throws if it has more than one.
            Func<int, object> fareOfSeat5 = day =>
            {
                ITSDatabase.FetchCurrentRouteTimeFare(new dbParameters { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, JM_JourneyFrom = 1,
                    JM_JourneyTo = 3, JM_JourneyStartDate = date.AddDays(day).ToString("dd-MMM-yyyy") });
                return ITSDatabase.dtSeatWiseFare.Select("PSS_SeatCode = '5'").Select(r => Convert.ToInt32(r["PSS_Fare"])).SingleOrDefault();
            };
            // For example, day 0 and day 1 must give 950, and day 2, which lies outside the
            // submitted range, must give 0.
            Assert.Equal(new object[] { 950, 950, 0 }, new[] { fareOfSeat5(0), fareOfSeat5(1), fareOfSeat5(2) });
        }
    }
}
