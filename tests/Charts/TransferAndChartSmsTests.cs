/*
 * Exercises the booking window's transfer buttons, the arrangement transfer, the phone grid and
 * the chart SMS window against the configured database and the web server's message log. Shared
 * helpers set the database and session ids, read private fields by reflection, write bookings
 * straight into tblBooking, build a pickup table, and run actions while a timer answers the
 * program's message boxes. Most tests build a window directly from a trip, show it inside
 * Answering so that boxes raised on load are confirmed, drive its controls by reflection, and then
 * check the database, the log or the window's grid. The last test goes through the real login
 * instead and restores the rights it grants.
 */
using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Charts
{
    // The booking window's transfer buttons, the arrangement transfer, the phone grid and the
    // chart SMS, against the stand-ins (stubs/SqlServer, stubs/WebServer), the way the program
    // joins them.
    public class TransferAndChartSmsTests
    {
        /// <summary>
        /// Reads DatabaseHost and DatabaseName from the program assembly's own config file; a
        /// missing key fails with a null reference. RouteSliderTests calls this too.
        /// </summary>
        internal static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            // The session is fixed at company 1, branch 1 and user 11 for every test that uses
            // these settings.
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
        }

        private static T Field<T>(object owner, string name)
        {
            // GetField returns null for a wrong name, so a mistyped field fails here; so does a
            // field that isn't of type T.
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Pumps messages until the window the booking window opens in its background worker is
        // shown; a program message box that comes up meanwhile is answered, so nothing stays modal.
        private static T WaitForWindow<T>() where T : Form
        {
            T shown = null;
            Answering(() =>
            {
                // Gives up after 30 seconds and returns null, which the callers assert against.
                DateTime end = DateTime.Now.AddSeconds(30);
                while (shown == null && DateTime.Now < end)
                {
                    // Pumping on this thread is what lets the worker's result open and show the
                    // window while the loop waits.
                    Application.DoEvents();
                    // Only a visible window of the type counts.
                    shown = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    System.Threading.Thread.Sleep(50);
                }
            });
            return shown;
        }

        private static void Click(ITSBooking booking, string button)
        {
            // OnClick is invoked by reflection, which raises Click without PerformClick's need for
            // a selectable button.
            Button b = Field<Button>(booking, button);
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(b, new object[] { EventArgs.Empty });
        }

        // The Route Transfer and Arrangement Transfer buttons start the booking window's two
        // background workers, which open the transfer windows for the booking's trip.
        [Fact]
        public void Transfer_buttons_open_the_transfer_windows_for_the_booking_trip()
        {
            UseProgramSettings();
            // Fills the static ds_RTPickUpDrop before the booking window is built.
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            using (ITSBooking booking = new ITSBooking())
            {
                // The window's trip is set through its private field to route 2, time 3, tomorrow;
                // both transfer windows must pick these up.
                PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                trip.CM_CompanyID = 1;
                trip.RM_RouteID = 2;
                trip.RT_RouteTimeID = 3;
                trip.JM_JourneyStartDate = DateTime.Today.AddDays(1);
                // Reading Handle creates the native window although the booking window is never
                // shown.
                IntPtr handle = booking.Handle;

                Click(booking, "btnRouteTransfer");
                ITSRouteTransfer routeTransfer = WaitForWindow<ITSRouteTransfer>();
                try
                {
                    Assert.NotNull(routeTransfer);
                    // It runs on the booking window's thread, whose message loop serves it.
                    Assert.False(routeTransfer.InvokeRequired);
                    // The source route combo must stand on route 2 and the date picker on the
                    // trip's date.
                    Assert.Equal(2, Convert.ToInt32(Field<ComboBox>(routeTransfer, "cmbSourceRoute").SelectedValue));
                    Assert.Equal(trip.JM_JourneyStartDate, Field<DateTimePicker>(routeTransfer, "dtpSourceDate").Value.Date);
                }
                finally
                {
                    // Disposed even when an assert fails, before the second button is tried.
                    if (routeTransfer != null) routeTransfer.Dispose();
                }

                Click(booking, "btnArrangementTransfer");
                ITSArrangementTransfer arrangementTransfer = WaitForWindow<ITSArrangementTransfer>();
                try
                {
                    Assert.NotNull(arrangementTransfer);
                    Assert.False(arrangementTransfer.InvokeRequired);
                    // The arrangement transfer must open on the trip's date.
                    Assert.Equal(trip.JM_JourneyStartDate, Field<DateTimePicker>(arrangementTransfer, "dtpJourneyDate").Value.Date);
                }
                finally
                {
                    if (arrangementTransfer != null) arrangementTransfer.Dispose();
                }
            }
        }

        internal static int Book(string day, int routeID, int routeTimeID, string seat)
        {
            SqlConnection con = ITSDatabase.GetConnection();
            // Inserts one confirmed booking (from city 1 to 2, fare 450, with a phone number) and
            // returns the highest JM_PNRNO afterwards as the new booking's number.
            using (var cmd = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, JM_Phone1, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare) VALUES (1, @route, @rt, @date, 1, 2, @seat, 'Chart Passenger', '9800000001', 1, 'CONFIRM', 450); SELECT max(JM_PNRNO) FROM tblBooking", con))
            {
                cmd.Parameters.AddWithValue("@route", routeID);
                cmd.Parameters.AddWithValue("@rt", routeTimeID);
                cmd.Parameters.AddWithValue("@date", day);
                cmd.Parameters.AddWithValue("@seat", seat);
                int pnr = Convert.ToInt32(cmd.ExecuteScalar());
                // The connection is closed before the number is returned; internal so that other
                // test classes can book too.
                ITSDatabase.CloseAndDisposeConnection(con);
                return pnr;
            }
        }

        private static DataTable PickUps(DateTime day)
        {
            // Two pickups, each with REMARKS made of the day in dd-MM-yyyy followed by |07|00|0 or
            // |07|15|0 and the bus type AC Sleeper, in the columns handed to ITSChartSMS.
            DataTable pickUps = new DataTable();
            foreach (string c in new[] { "PICK_UP_ID", "PICK_UP_NAME", "REMARKS", "BUS_TYPE_NAME" }) pickUps.Columns.Add(c);
            pickUps.Rows.Add("1", "Dadar", day.ToString("dd-MM-yyyy") + "|07|00|0", "AC Sleeper");
            pickUps.Rows.Add("2", "Sion", day.ToString("dd-MM-yyyy") + "|07|15|0", "AC Sleeper");
            return pickUps;
        }

        // Runs the action while a timer answers the program's message boxes (Yes to a question;
        // one still blank after 3 s, a hidden text, too); returns the texts shown.
        private static string Answering(Action action)
        {
            string shown = "";
            // blank counts the ticks during which a visible box still has an empty text. It is
            // shared across boxes and reset on each answer, so at the 300 ms interval the 11th
            // blank tick answers after about 3.3 s.
            int blank = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible && (message.lblMessage.Text != "" || ++blank > 10))
                        {
                            blank = 0;
                            shown += message.lblMessage.Text + "\n";
                            // Setting DialogResult closes a modal box and hands Yes to the code
                            // that showed it; returning at once answers at most one box per tick.
                            message.DialogResult = DialogResult.Yes;
                            return;
                        }
                    }
                };
                timer.Start();
                // The action runs on this thread, so ticks fire only while it pumps messages, for
                // example inside a modal box's own loop.
                action();
                // One more pump lets a tick that is due run before the timer stops.
                Application.DoEvents();
                timer.Stop();
            }
            return shown;
        }

        // The chart SMS send: with the chart update ticked and confirmed, the trip's request
        // reaches the SMS server (the web stand-in records it).
        [Fact]
        public void Chart_SMS_send_reaches_the_SMS_server_for_the_trip()
        {
            UseProgramSettings();
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            // The trailing slash is added to the configured DomainName so that requests go to that
            // server.
            AppShared.DomainName_SMS = settings["DomainName"].Value + "/";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs parent directories from the test's output folder until one holds
            // stubs/WebServer.
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs", "WebServer")))
                dir = System.IO.Path.GetDirectoryName(dir);
            string log = System.IO.Path.Combine(dir, "stubs", "WebServer", "messages.log");
            // Only log lines written after this count are checked, so requests from earlier runs
            // cannot satisfy the test.
            int before = System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log).Length : 0;
            DateTime day = DateTime.Today.AddDays(61);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1, RTM_ToCityID = 3, JM_JourneyStartDate = day };

            using (ITSChartSMS chartSms = new ITSChartSMS(trip, PickUps(day), 1))
            {
                // Show runs inside Answering so that any box its load raises is confirmed.
                Answering(() => chartSms.Show());
                Field<CheckBox>(chartSms, "chkUpdateChartSms").Checked = true;
                // With the update option ticked, btnPrn must ask for confirmation, which Answering
                // answers Yes.
                Assert.Contains("Are you sure you want to send SMS?", Answering(() => Field<Button>(chartSms, "btnPrn").PerformClick()));
            }

            // Of the new lines, those calling api/schedule/get_sms_messages are kept; one must
            // carry route 2 and the trip date as yyyyMMdd in its JSON.
            string[] sent = System.IO.File.ReadAllLines(log).Skip(before).Where(l => l.Contains("api/schedule/get_sms_messages")).ToArray();
            Assert.Contains(sent, l => l.Contains("\"RM_RouteID\":2") && l.Contains("\"JM_JourneyStartDate\":\"" + day.ToString("yyyyMMdd") + "\""));
        }

        // The pickup option ticked while the pickup city list stands on no city (none listed, or
        // "0") says "Select City" and unticks the pickup option.
        [Fact]
        public void Chart_SMS_pickup_option_without_a_city_is_unticked()
        {
            UseProgramSettings();
            DateTime day = DateTime.Today.AddDays(62);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1, RTM_ToCityID = 3, JM_JourneyStartDate = day };
            using (ITSChartSMS chartSms = new ITSChartSMS(trip, PickUps(day), 1))
            {
                Answering(() => chartSms.Show());
                CheckBox pickup = Field<CheckBox>(chartSms, "chkAddPassengerSms");
                // The private handler is invoked directly after Checked is set, with the pickup
                // box as sender.
                MethodInfo ticked = typeof(ITSChartSMS).GetMethod("rboe_CheckedChanged", BindingFlags.Instance | BindingFlags.NonPublic);
                pickup.Checked = true;
                // First case: cmbPickupCity has no items at all.
                Assert.Contains("Select City", Answering(() => ticked.Invoke(chartSms, new object[] { pickup, EventArgs.Empty })));
                Assert.False(pickup.Checked);
                // Second case: the city list is bound to a single "0"/"Select" row, which becomes
                // the selected value.
                DataTable cities = new DataTable();
                cities.Columns.Add("ID");
                cities.Columns.Add("Name");
                cities.Rows.Add("0", "Select");
                ComboBox city = Field<ComboBox>(chartSms, "cmbPickupCity");
                city.DisplayMember = "Name";
                city.ValueMember = "ID";
                city.DataSource = cities;
                pickup.Checked = true;
                Assert.Contains("Select City", Answering(() => ticked.Invoke(chartSms, new object[] { pickup, EventArgs.Empty })));
                Assert.False(pickup.Checked);
            }
        }

        // The on-hand booking SMS with no passenger marked in the grid still reaches the SMS server.
        [Fact]
        public void On_hand_booking_SMS_with_no_passenger_marked_reaches_the_SMS_server()
        {
            UseProgramSettings();
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.DomainName_SMS = settings["DomainName"].Value + "/";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!System.IO.Directory.Exists(System.IO.Path.Combine(dir, "stubs", "WebServer")))
                dir = System.IO.Path.GetDirectoryName(dir);
            string log = System.IO.Path.Combine(dir, "stubs", "WebServer", "messages.log");
            int before = System.IO.File.Exists(log) ? System.IO.File.ReadAllLines(log).Length : 0;
            DateTime day = DateTime.Today.AddDays(62);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1, RTM_ToCityID = 3, JM_JourneyStartDate = day };

            using (ITSChartSMS chartSms = new ITSChartSMS(trip, PickUps(day), 1))
            {
                Answering(() => chartSms.Show());
                // The same flow as the chart update test, with chkOnHandSms ticked and no grid row
                // marked.
                Field<CheckBox>(chartSms, "chkOnHandSms").Checked = true;
                Assert.Contains("Are you sure you want to send SMS?", Answering(() => Field<Button>(chartSms, "btnPrn").PerformClick()));
            }

            string[] sent = System.IO.File.ReadAllLines(log).Skip(before).Where(l => l.Contains("api/schedule/get_sms_messages")).ToArray();
            Assert.Contains(sent, l => l.Contains("\"RM_RouteID\":2") && l.Contains("\"JM_JourneyStartDate\":\"" + day.ToString("yyyyMMdd") + "\""));
        }

        // The arrangement transfer moves the booking's trip (route 1 at 07:00, which runs with
        // arrangement 2) to the arrangement chosen: after Save and Yes the trip of that date runs
        // with arrangement 1.
        [Fact]
        public void Arrangement_transfer_moves_the_trip_to_the_chosen_arrangement()
        {
            UseProgramSettings();
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            // The arrangement set is replaced by two arrangements: 1 named "2x1 Sleeper" and 2
            // named "2x2 Seater". The previous set goes back in finally.
            DataTable arrangements = new DataTable();
            arrangements.Columns.Add("BAM_ArrangementID", typeof(int));
            arrangements.Columns.Add("BAM_ArrangementName", typeof(string));
            arrangements.Rows.Add(1, "2x1 Sleeper");
            arrangements.Rows.Add(2, "2x2 Seater");
            DataSet loaded = ITSDatabase.ds_BusArrangement;
            ITSDatabase.ds_BusArrangement = new DataSet();
            ITSDatabase.ds_BusArrangement.Tables.Add(arrangements);
            DateTime day = DateTime.Today.AddDays(70);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 1, RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2, JM_JourneyStartDate = day };

            try
            {
                using (ITSArrangementTransfer transfer = new ITSArrangementTransfer(trip))
                {
                    Answering(() => transfer.Show());
                    // The trip time picked (as the booking's) fills the target arrangements.
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Field<ComboBox>(transfer, "cmb_journey_city_and_time"), new object[] { EventArgs.Empty });
                    // Arrangement 1 becomes the target, so Save's question must name "2x1
                    // Sleeper".
                    Field<ComboBox>(transfer, "cmb_cur_arrangement_id").SelectedValue = 1;
                    Assert.Contains("To 2x1 Sleeper ?", Answering(() => Field<Button>(transfer, "btn_save").PerformClick()));
                }
            }
            finally
            {
                ITSDatabase.ds_BusArrangement = loaded;
            }

            // The day's trip is read back and must now carry NewArrangementID 1.
            var tripOfDay = new dbParameters { CM_CompanyID = 1, JM_JourneyFrom = 1, RM_RouteID = 1, RT_RouteTimeID = 1, JM_JourneyStartDate = day.ToString("yyyy-MM-dd") };
            Assert.Equal(1, Convert.ToInt32(ITSDatabase.FetchNewArrangementData(tripOfDay).Rows[0]["NewArrangementID"]));
        }

        // An arrangement transfer whose update fails (the stand-in's trip arrangement table set
        // aside) says so with the window's failure message (a hidden text, blank here), not
        // "Saved", and the window stays open with Save enabled; the trip keeps its arrangement.
        [Fact]
        public void Arrangement_transfer_that_fails_to_save_is_not_shown_as_saved()
        {
            UseProgramSettings();
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            DataTable arrangements = new DataTable();
            arrangements.Columns.Add("BAM_ArrangementID", typeof(int));
            arrangements.Columns.Add("BAM_ArrangementName", typeof(string));
            arrangements.Rows.Add(1, "2x1 Sleeper");
            arrangements.Rows.Add(2, "2x2 Seater");
            DataSet loaded = ITSDatabase.ds_BusArrangement;
            ITSDatabase.ds_BusArrangement = new DataSet();
            ITSDatabase.ds_BusArrangement.Tables.Add(arrangements);
            DateTime day = DateTime.Today.AddDays(71);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 1, RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2, JM_JourneyStartDate = day };
            // Runs one statement on a fresh connection and closes it afterwards.
            Action<string> sql = text =>
            {
                SqlConnection con = ITSDatabase.GetConnection();
                using (var cmd = new SqlCommand(text, con)) cmd.ExecuteNonQuery();
                ITSDatabase.CloseAndDisposeConnection(con);
            };
            try
            {
                using (ITSArrangementTransfer transfer = new ITSArrangementTransfer(trip))
                {
                    Answering(() => transfer.Show());
                    typeof(ComboBox).GetMethod("OnSelectionChangeCommitted", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Field<ComboBox>(transfer, "cmb_journey_city_and_time"), new object[] { EventArgs.Empty });
                    Field<ComboBox>(transfer, "cmb_cur_arrangement_id").SelectedValue = 1;
                    // The table is renamed away just before Save so that the update fails. The
                    // rename back sits in finally, so later tests find the table again.
                    sql("ALTER TABLE tblTripArrangement RENAME TO tblTripArrangementKept");
                    string shown;
                    try
                    {
                        shown = Answering(() => Field<Button>(transfer, "btn_save").PerformClick());
                    }
                    finally
                    {
                        sql("ALTER TABLE tblTripArrangementKept RENAME TO tblTripArrangement");
                    }
                    // The texts end with the question followed by the failure box's blank text,
                    // which was answered after its blank wait.
                    Assert.EndsWith("To 2x1 Sleeper ?\n\n", shown);
                    Assert.False(transfer.IsDisposed);
                    Assert.True(Field<Button>(transfer, "btn_save").Enabled);
                }
            }
            finally
            {
                ITSDatabase.ds_BusArrangement = loaded;
            }

            var tripOfDay = new dbParameters { CM_CompanyID = 1, JM_JourneyFrom = 1, RM_RouteID = 1, RT_RouteTimeID = 1, JM_JourneyStartDate = day.ToString("yyyy-MM-dd") };
            // The trip keeps arrangement 2.
            Assert.Equal(2, Convert.ToInt32(ITSDatabase.FetchNewArrangementData(tripOfDay).Rows[0]["NewArrangementID"]));
        }

        // The phone grid of the booking window's search by phone number lists the bookings made on
        // that number (the seed's two on 9820000001), not another number's.
        [Fact]
        public void Phone_grid_lists_the_bookings_of_the_phone_number()
        {
            UseProgramSettings();
            // Searches phone 9820000001 for company 1, booked by company 1.
            var phone = new PROP_SaveTicket { CM_CompanyID = 1, CM_CompanyID_BookBy = 1, JM_Phone1 = "9820000001" };
            using (ITSPhoneGrid grid = new ITSPhoneGrid(phone, AppShared.SearchBy.Phone))
            {
                Answering(() => grid.Show());
                // dgBook's source must be a DataTable. Every row must carry the searched phone,
                // and one row must carry the seeded caller name.
                DataTable listed = (DataTable)Field<DataGridView>(grid, "dgBook").DataSource;
                Assert.NotEmpty(listed.Rows);
                Assert.All(listed.Rows.Cast<DataRow>(), r => Assert.Equal("9820000001", r["JM_Phone1"]));
                Assert.Contains(listed.Rows.Cast<DataRow>(), r => (string)r["JM_Phone1Name"] == "Asha Patil");
            }
        }

        // The chart SMS window lists the passengers of its trip (route, time and date): the two
        // booked on route 1's 07:00 trip, not the one on route 2 that day.
        [Fact]
        public void Chart_SMS_list_holds_the_passengers_of_the_trip()
        {
            UseProgramSettings();
            DateTime day = DateTime.Today.AddDays(60);
            // Two bookings on route 1 time 1 and one on route 2 time 3, all on the same day.
            int first = Book(day.ToString("yyyy-MM-dd"), 1, 1, "3");
            int second = Book(day.ToString("yyyy-MM-dd"), 1, 1, "4");
            int otherTrip = Book(day.ToString("yyyy-MM-dd"), 2, 3, "5");
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 1, RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2, JM_JourneyStartDate = day };

            using (ITSChartSMS chartSms = new ITSChartSMS(trip, PickUps(day), 1))
            {
                // The grid is read right after construction, without Show, so the constructor
                // itself must fill grid_InFo.
                DataTable list = (DataTable)Field<DataGridView>(chartSms, "grid_InFo").DataSource;
                int[] listed = list.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["JM_PNRNO"])).ToArray();
                Assert.Contains(first, listed);
                Assert.Contains(second, listed);
                Assert.DoesNotContain(otherTrip, listed);
            }
        }

        // After the login's load (its result set 40, the sub-companies) the chart SMS window
        // lists the company's sub-companies instead of saying "Please Create Sub Company".
        [Fact]
        public void Chart_SMS_window_lists_the_sub_companies_the_login_loaded()
        {
            UseProgramSettings();
            // The static sub-company table is kept and put back, because the load below replaces
            // it.
            DataTable kept = ITSDatabase.Dt_SubCompany;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            DateTime day = DateTime.Today.AddDays(62);
            var trip = new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 1, RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2, JM_JourneyStartDate = day };
            try
            {
                using (ITSChartSMS chartSms = new ITSChartSMS(trip, PickUps(day), 1))
                {
                    // No box may be shown at all, the missing sub-company message included.
                    Assert.Equal("", Answering(() => chartSms.Show()));
                    DataTable listed = (DataTable)Field<ComboBox>(chartSms, "cmbCity").DataSource;
                    // cmbCity must list the seeded sub-company under NAME.
                    Assert.Contains(listed.Rows.Cast<DataRow>(), r => (string)r["NAME"] == "Telsa Travels Goa");
                }
            }
            finally
            {
                ITSDatabase.Dt_SubCompany = kept;
            }
        }

        // The booking window as the login opens it, its chart drawn (booking and chart SMS rights
        // granted: a real login applies none): its Chart SMS button opens the chart SMS window with
        // the passengers of the window's trip. The pickup table the button hands over
        // (cmbPickUpPoint's source, in the columns ITSChartSMS reads) is filled by nothing in the
        // program: the test gives it.
        [Fact]
        public void Chart_SMS_button_of_the_booking_window_lists_the_passengers_of_its_trip()
        {
            Start.LoginTests.UseProgramSettings();
            // Three static rights are saved here and restored in finally.
            bool phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT, branchRight = AppShared.UserRightsBoooking.BookingBranchTKT, smsRight = AppShared.UserRightsGA.AllowChartSMS;
            AppShared.UserRightsBoooking.BookingPhoneTKT = AppShared.UserRightsBoooking.BookingBranchTKT = AppShared.UserRightsGA.AllowChartSMS = true;
            ITSLogin login = Start.LoginTests.OpenLogin();
            ITSBooking booking = null;
            // listed stays null until the chart SMS window is read; booked stays empty until the
            // two bookings are made.
            int[] booked = new int[0], listed = null;
            int ticks = 0;
            try
            {
                Start.LoginTests.Login(login, "counter", "counter123", form =>
                {
                    if (form is ITSChartSMS)
                    {
                        // A grid not bound to a DataTable counts as an empty list instead of
                        // failing.
                        DataTable list = Field<DataGridView>(form, "grid_InFo").DataSource as DataTable;
                        listed = list == null ? new int[0] : list.Rows.Cast<DataRow>().Select(r => Convert.ToInt32(r["JM_PNRNO"])).ToArray();
                        form.Close();
                        return true;
                    }
                    if (!(form is ITSBooking))
                        return false;
                    // Once the chart SMS window was read (or after 48 s) the booking window is let go.
                    if (booking != null && (listed != null || ++ticks > 220))
                        form.Hide();
                    // After the booking work, the booking window counts as handled only once the
                    // chart SMS list was read.
                    if (booking != null)
                        return listed != null;
                    // Its route data loads after it is shown: wait for the chart (at most 18 s).
                    if (!Field<Panel>(form, "Panel40").Controls.OfType<Button>().Any() && ++ticks < 60)
                        return true;
                    booking = (ITSBooking)form;
                    PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                    string day = trip.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                    // Seats 7 and 8 are booked on the window's own trip after its chart is drawn.
                    booked = new[] { Book(day, trip.RM_RouteID, trip.RT_RouteTimeID, "7"), Book(day, trip.RM_RouteID, trip.RT_RouteTimeID, "8") };
                    booking.cmbPickUpPoint.DataSource = PickUps(trip.JM_JourneyStartDate);
                    // Clicked from the message loop, so this timer keeps serving the window it opens.
                    booking.BeginInvoke((Action)(() => Click(booking, "btnChartSMS")));
                    return true;
                });
                // A null listed means the chart SMS window never opened.
                Assert.NotNull(listed);
                Assert.Contains(booked[0], listed);
                Assert.Contains(booked[1], listed);
            }
            finally
            {
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
                AppShared.UserRightsGA.AllowChartSMS = smsRight;
                if (booking != null)
                    Start.LoginTests.CloseQuietly(booking, login);
                Start.LoginTests.CloseQuietly(login, login);
            }
        }
    }
}
