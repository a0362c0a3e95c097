using System;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Fares
{
    // The route fare window (frmSetRouteFare) as the booking window and the chart slider open it, against
    // the stand-in stubs/SqlServer (.ci/run starts it).
    [Collection("Fare windows")]
    public class RouteFareTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = Environment.GetEnvironmentVariable("TELSARIO_DB_HOST") ?? settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
        }

        // Runs an action, then pumps messages until done() holds, closing (and keeping the text of) every
        // program message box shown meanwhile.
        private static string ReadMessages(Action action, Func<bool> done)
        {
            string shown = "";
            int ticks = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (ITSMessage message in Application.OpenForms.OfType<ITSMessage>().Where(m => m.Visible).ToList())
                    {
                        // The box fills in its text when it loads: wait for it (a few ticks at most).
                        if (message.lblMessage.Text == "" && ++ticks < 10)
                        {
                            continue;
                        }
                        shown += message.lblMessage.Text + "\n";
                        message.Close();
                    }
                };
                timer.Start();
                action();
                DateTime end = DateTime.Now.AddSeconds(20);
                while (!done() && DateTime.Now < end)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(20);
                }
                timer.Stop();
            }
            return shown;
        }

        // The night bus of route 2 (route time 3): Mumbai to Pune, Mapusa and Panaji.
        private static frmSetRouteFare OpenRouteFare()
        {
            var trip = new PROP_CurBookingVars
            {
                CM_CompanyID = AppShared.Company_Id_Session, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1, RTM_ToCityID = 3,
                JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "08:30 PM", PSI_IsSameDay = 1,
            };
            var form = new frmSetRouteFare(trip, 0);
            form.Show();
            Application.DoEvents();
            Field<Button>(form, "btnShow").PerformClick();
            return form;
        }

        private static DataRow Pair(frmSetRouteFare form, int toCityId)
        {
            var table = (DataTable)Field<DataGridView>(form, "grdFare").DataSource;
            return table.Rows.Cast<DataRow>().Single(r => Convert.ToInt32(r["RTM_ToCityID"]) == toCityId);
        }

        // Fares typed in the fare grid for two city pairs and applied are what the window shows for
        // those pairs when it opens again.
        [Fact]
        public void Route_fares_applied_for_two_city_pairs_are_read_back()
        {
            UseProgramSettings();
            ITSCompanySetting.OS_MinFare = 0;
            ITSCompanySetting.OS_MaxFare = 0;
            string puneFare = (600 + DateTime.Now.Millisecond % 100).ToString();
            var form = OpenRouteFare();
            try
            {
                Pair(form, 2)["RTM_AcSeat"] = puneFare;
                Pair(form, 4)["RTM_NonAcSeat"] = "1100";
                var worker = Field<BackgroundWorker>(form, "backgroundWorkerRouteFare");
                string shown = ReadMessages(() => Field<Button>(form, "btnApply").PerformClick(),
                    () => !worker.IsBusy && Field<Label>(form, "lblWait").Visible == false);
                Assert.Contains("Route Fare updated successfully.", shown);
            }
            finally
            {
                form.Close();
            }

            form = OpenRouteFare();
            try
            {
                Assert.Equal(puneFare, Pair(form, 2)["RTM_AcSeat"]);
                Assert.Equal("1100", Pair(form, 4)["RTM_NonAcSeat"]);
                Assert.Equal("", Pair(form, 3)["RTM_AcSeat"]);
            }
            finally
            {
                form.Close();
            }
        }

        // A fare under the company's minimum is not saved by Apply: the window says the fares could not be
        // saved, not that they were updated.
        [Fact]
        public void Route_fare_apply_refused_by_the_minimum_is_not_reported_as_saved()
        {
            UseProgramSettings();
            ITSCompanySetting.OS_MinFare = 100;
            ITSCompanySetting.OS_MaxFare = 5000;
            var form = OpenRouteFare();
            try
            {
                Pair(form, 2)["RTM_AcSeat"] = "50";
                var worker = Field<BackgroundWorker>(form, "backgroundWorkerRouteFare");
                string shown = ReadMessages(() => Field<Button>(form, "btnApply").PerformClick(),
                    () => !worker.IsBusy && Field<Label>(form, "lblWait").Visible == false);
                Assert.Contains("Route Fare could not be saved.", shown);
                Assert.DoesNotContain("Route Fare updated successfully.", shown);
            }
            finally
            {
                form.Close();
                ITSCompanySetting.OS_MinFare = 0;
                ITSCompanySetting.OS_MaxFare = 0;
            }
        }

        // On a trip with one drop (Mumbai to Pune, route time 1) the Middle City Fare link and Refresh
        // pick the to-city list's only city and hide the wait label again.
        [Fact]
        public void Middle_city_fare_and_refresh_on_a_trip_with_one_drop_pick_its_city()
        {
            UseProgramSettings();
            var trip = new PROP_CurBookingVars
            {
                CM_CompanyID = AppShared.Company_Id_Session, RM_RouteID = 1, RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2,
                JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "07:00 AM", PSI_IsSameDay = 1,
            };
            var form = new frmSetRouteFare(trip, 0);
            form.Show();
            Application.DoEvents();
            string others = "";
            // Closes any other window (an error box) that the handlers open.
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form other in Application.OpenForms.Cast<Form>().Where(f => f != form && f.Visible && f.Modal).ToList())
                    {
                        others += other.GetType().Name + "\n";
                        other.Close();
                    }
                };
                timer.Start();
                try
                {
                    Field<Button>(form, "btnShow").PerformClick();
                    var toCities = Field<ListBox>(form, "lstToCity");
                    var wait = Field<Label>(form, "lblWait");
                    typeof(frmSetRouteFare).GetMethod("lnkMiddleCityFare_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(form, new object[] { null, null });
                    Assert.Equal(new object[] { 0, false }, new object[] { toCities.SelectedIndex, wait.Visible });
                    Field<Button>(form, "btnRefresh").PerformClick();
                    Assert.Equal(new object[] { 0, false }, new object[] { toCities.SelectedIndex, wait.Visible });
                    Assert.Equal("", others);
                }
                finally
                {
                    timer.Stop();
                    form.Close();
                }
            }
        }

        // Fares applied for two city pairs in the route fare window, and a fare saved for a seat in the
        // seat-wise fare window, are what the booking window shows when that trip is chosen on each pair:
        // its chart load (Load_Seats) runs the trip's fare load (ITSBooking.TripFareLoad.cs), which fills the class
        // fare boxes and the seat-wise fare table.
        [Fact]
        public void Route_and_seat_wise_fares_saved_are_what_the_booking_window_charges()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            ITSCompanySetting.OS_MinFare = 0;
            ITSCompanySetting.OS_MaxFare = 0;
            ITSCompanySetting.OS_ApplyEnRouteQuota = false;
            int fare = 600 + DateTime.Now.Millisecond % 100, seat = 200 + DateTime.Now.Millisecond % 100;
            var form = OpenRouteFare();
            try
            {
                Pair(form, 2)["RTM_AcSeat"] = fare.ToString();
                Pair(form, 4)["RTM_NonAcSeat"] = (fare + 500).ToString();
                var worker = Field<BackgroundWorker>(form, "backgroundWorkerRouteFare");
                ReadMessages(() => Field<Button>(form, "btnApply").PerformClick(),
                    () => !worker.IsBusy && Field<Label>(form, "lblWait").Visible == false);
            }
            finally
            {
                form.Close();
            }
            var seatForm = OpenSeatWiseFare();
            try
            {
                Field<DataGridView>(seatForm, "dgvSeatFare").Rows.Add("", "", seat, seat, "", 0, fare + 50, "1");
                ReadMessages(() => Field<Button>(seatForm, "btnSave").PerformClick(), () => true);
            }
            finally
            {
                seatForm.Close();
            }

            // The booking window's time list for each pair (a later date lists every time), the night bus
            // chosen, then the window's chart load (Load_Seats), which loads the chosen trip's fares.
            DataSet points = ITSDatabase.ds_RTPickUpDrop;
            bool inMemory = AppShared.XmlSourceMemory;
            AppShared.XmlSourceMemory = true;
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            try
            {
                using (var booking = new ITSBooking())
                {
                    booking.DtpDateTime.Value = DateTime.Today.AddDays(2);
                    foreach (int toCity in new[] { 2, 4 })
                    {
                        typeof(ITSBooking).GetMethod("FillCmbRouteTimeCount", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { 1, toCity });
                        ((ComboBox)booking.Controls.Find("cmb_RouteTimeCount", true)[0]).SelectedValue = 3;
                        typeof(ITSBooking).GetMethod("Load_Seats", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, null);
                        Assert.Equal(toCity == 2 ? fare.ToString() : (fare + 500).ToString(),
                            Field<TextBox>(booking, toCity == 2 ? "c886f00ed8bd72b0044fad0ba8cef849b" : "cfd37a142f914ce5e13e843f9293e6275").Text);
                        Assert.Equal(fare + 50m, Convert.ToDecimal(ITSDatabase.dtSeatWiseFare.Select("PSS_SeatCode = '" + seat + "'")[0]["PSS_Fare"]));
                    }
                }
            }
            finally
            {
                ITSDatabase.ds_RTPickUpDrop = points;
                AppShared.XmlSourceMemory = inMemory;
            }
        }

        // A fare typed in the Seat Addition boxes and updated stays in the loaded fare table: the next
        // city choice, which shows that table again, shows the fare.
        [Fact]
        public void Consolidated_fare_updated_stays_after_the_city_choice()
        {
            UseProgramSettings();
            var form = new frmSetRouteFare(new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "08:30 PM" }, 0);
            try
            {
                var fares = new DataTable();
                foreach (string column in new[] { "DepartCityId", "DestinationCityId", "AdultCounterId", "ChildrenCounterId", "AdultSeatTypeID", "ChildrenSeatTypeID", "StaffNetFare", "ResidentAdultFare" })
                    fares.Columns.Add(column);
                fares.Rows.Add("1", "2", "0", "0", "0", "0", "0", "0");
                typeof(frmSetRouteFare).GetField("dtConsolidatedFare", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, fares);
                Field<TextBox>(form, "c76844d6cd729cebbe86292edf381b5d0").Text = "650";
                foreach (string handler in new[] { "btnUpdateRFareKeyIn_Click", "lstCountry_SelectedIndexChanged" })
                    typeof(frmSetRouteFare).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal("650", ((DataTable)Field<DataGridView>(form, "grdSeatAddition").DataSource).Rows[0]["AdultCounterId"]);
            }
            finally
            {
                form.Dispose();
            }
        }

        // A commission typed in the Commission boxes and updated stays in the stored commission table:
        // the next city choice, which shows that table again, shows the commission.
        [Fact]
        public void Commission_updated_stays_after_the_city_choice()
        {
            UseProgramSettings();
            var form = new frmSetRouteFare(new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "08:30 PM" }, 0);
            try
            {
                var commissions = new DataTable();
                foreach (string column in new[] { "DepartCityId", "DestinationCityId", "AdultCounterId", "ChildrenCounterId", "AdultSeatTypeID", "ChildrenSeatTypeID", "StaffNetFare", "ResidentAdultFare" })
                    commissions.Columns.Add(column);
                commissions.Rows.Add("1", "2", "0", "0", "0", "0", "0", "0");
                typeof(frmSetRouteFare).GetField("dtMiddleCityFare", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, commissions);
                Field<TextBox>(form, "txtPkgAdultCounterId").Text = "40";
                foreach (string handler in new[] { "lstPkgCountry_SelectedIndexChanged", "btnUpdatePCommKeyIn_Click", "lstPkgCountry_SelectedIndexChanged" })
                    typeof(frmSetRouteFare).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal("40", ((DataTable)Field<DataGridView>(form, "grdCommission").DataSource).Rows[0]["AdultCounterId"]);
            }
            finally
            {
                form.Dispose();
            }
        }

        // The seat-wise rate window's fare rows filtered by a boarding and a dropping point chosen by
        // name (plain names, one with a quote) are the rows between those points.
        [Fact]
        public void Seat_wise_rate_rows_filtered_by_named_points_are_those_points_rows()
        {
            using (var form = new frmSetSeatWiseFare(new PROP_CurBookingVars { JM_JourneyStartDate = DateTime.Today }))
            {
                var lists = new ListBox[2];
                for (int i = 0; i < 2; i++)
                {
                    var points = new DataTable();
                    points.Columns.Add("ItsMaster_Name");
                    foreach (string name in new[] { "Mumbai", "Pune Station", "D'Souza Chowk" })
                        points.Rows.Add(name);
                    lists[i] = new ListBox { BindingContext = new BindingContext(), SelectionMode = SelectionMode.MultiSimple, DataSource = points, DisplayMember = "ItsMaster_Name" };
                    lists[i].ClearSelected();
                    lists[i].SetSelected(i + 1, true);
                }
                var fares = new DataTable();
                fares.Columns.Add("FromPoint");
                fares.Columns.Add("ToPoint");
                fares.Rows.Add("Mumbai", "Pune Station");
                fares.Rows.Add("Pune Station", "D'Souza Chowk");
                fares.Rows.Add("Pune Station", "Mumbai");
                DataTable shown = null;
                string messages = ReadMessages(() => shown = (DataTable)typeof(frmSetSeatWiseFare).GetMethod("FilterDataGridView", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { new DataGridView(), fares, lists[0], lists[1], "FromPoint", "ToPoint" }), () => true);
                Assert.Equal("", messages);
                Assert.Equal(new[] { "Pune Station|D'Souza Chowk" }, shown.Rows.Cast<DataRow>().Select(r => r[0] + "|" + r[1]).ToArray());
            }
        }

        // A start time in short 24-hour form (8:30) gives the stop-time grid each drop's time (HHmm).
        [Fact]
        public void Short_24_hour_start_time_fills_the_stop_times()
        {
            UseProgramSettings();
            bool allowed = AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe;
            AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe = true;
            try
            {
                using (var form = new frmSetRouteFare(new PROP_CurBookingVars { CM_CompanyID = 1, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1,
                    RTM_ToCityID = 3, JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "8:30", PSI_IsSameDay = 1 }, 0))
                {
                    var stops = (DataTable)Field<DataGridView>(form, "dgvraFare").DataSource;
                    Assert.Equal(new[] { 1230, 1830, 1900 }, stops.Rows.Cast<DataRow>().Select(r => (int)r["TotalMinutes"]).ToArray());
                }
            }
            finally
            {
                AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe = allowed;
            }
        }

        // The fare rule window's To Station label names the booking's destination.
        [Fact]
        public void Fare_change_window_shows_the_to_station()
        {
            UseProgramSettings();
            using (var form = new frmFareChangeModify(0))
            {
                var booking = new DataTable();
                foreach (string column in new[] { "TicketNo", "InvoiceNo", "PNRNO", "FromPlaceName", "ToPlaceName", "TotalBusFare", "TotalBusFareWithoutTax", "BasicFareWithoutTax", "ServiceTax", "ServiceNo", "ScheduleDate", "TotalKM", "AgentCode" })
                    booking.Columns.Add(column);
                booking.Rows.Add("T1", "I1", "101", "Mumbai", "Panaji", "1200", "1100", "1000", "50", "S1", "2025-01-10");
                typeof(frmFareChangeModify).GetField("Dt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, booking);
                typeof(frmFareChangeModify).GetMethod("LoadBusDetails", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Equal("To Station : Panaji", Field<Label>(form, "lblToStation").Text);
            }
        }

        // The fare rule window's Service Tax label shows the booking's tax amount, for a booking of
        // two seats as of one.
        [Fact]
        public void Fare_change_window_shows_the_service_tax()
        {
            UseProgramSettings();
            using (var form = new frmFareChangeModify(0))
            {
                var booking = new DataTable();
                foreach (string column in new[] { "TicketNo", "InvoiceNo", "PNRNO", "FromPlaceName", "ToPlaceName", "TotalBusFare", "TotalBusFareWithoutTax", "BasicFareWithoutTax", "ServiceTax", "ServiceNo", "ScheduleDate", "SeatNo", "TotalKM", "AgentCode" })
                    booking.Columns.Add(column);
                booking.Rows.Add("T1", "I1", "101", "Mumbai", "Panaji", "1200", "1100", "1000", "55.5", "S1", "2025-01-10", "1");
                booking.Rows.Add("T1", "I1", "101", "Mumbai", "Panaji", "1200", "1100", "1000", "55.5", "S1", "2025-01-10", "2");
                typeof(frmFareChangeModify).GetField("Dt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, booking);
                typeof(frmFareChangeModify).GetMethod("LoadBusDetails", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Equal("Service Tax : 55.5", Field<Label>(form, "lblServiceTax").Text);
            }
        }

        // The fare rule window over a booking of the given seats at 500 each (ticket 7, invoice 1, 580 km,
        // agent AG7), before its Load.
        private static frmFareChangeModify FareChangeWindow(params string[] seats)
        {
            var form = new frmFareChangeModify(0);
            var booking = new DataTable();
            foreach (string column in new[] { "TicketNo", "InvoiceNo", "PNRNO", "FromPlaceName", "ToPlaceName", "TotalBusFare", "TotalBusFareWithoutTax", "BasicFareWithoutTax", "ServiceTax", "TotalKM", "AgentCode", "ServiceNo", "ScheduleDate", "SeatNo" })
                booking.Columns.Add(column);
            foreach (string seat in seats)
                booking.Rows.Add("7", "1", "101", "Mumbai", "Panaji", "500", "450", "400", "50", "580", "AG7", "S1", "2025-01-10", seat);
            typeof(frmFareChangeModify).GetField("Dt", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, booking);
            return form;
        }

        // OK on the fare rule window whose fares the database does not save says so and keeps the window open.
        [Fact]
        public void Fare_change_not_saved_is_told_and_the_window_stays_open()
        {
            UseProgramSettings();
            using (var form = FareChangeWindow("1"))
            {
                form.Show();
                Application.DoEvents();
                string shown = ReadMessages(() => Field<Button>(form, "cmdOK").PerformClick(), () => true);
                Assert.Contains("Fare(s) could not be saved.", shown);
                Assert.True(form.Visible);
            }
        }

        // OK on the fare rule window of a booking with no seats says the fares could not be saved.
        [Fact]
        public void Fare_change_of_no_seats_is_told_not_saved()
        {
            UseProgramSettings();
            using (var form = FareChangeWindow())
            {
                form.Show();
                Application.DoEvents();
                string shown = ReadMessages(() => Field<Button>(form, "cmdOK").PerformClick(), () => true);
                Assert.Contains("Fare(s) could not be saved.", shown);
            }
        }

        // The fare rule window's Total KM and Agent Code labels show the booking's distance and agent code.
        [Fact]
        public void Fare_change_window_shows_the_total_km_and_the_agent_code()
        {
            UseProgramSettings();
            using (var form = FareChangeWindow("1"))
            {
                typeof(frmFareChangeModify).GetMethod("LoadBusDetails", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Assert.Equal("Total KM : 580", Field<Label>(form, "lblTotalKM").Text);
                Assert.Equal("Agent Code : AG7", Field<Label>(form, "lblAgentCode").Text);
            }
        }

        // A seatwise amount of 25 leaving the value box twice gives each seat its fare plus 25, once.
        [Fact]
        public void Fare_change_seatwise_amount_is_added_once()
        {
            UseProgramSettings();
            using (var form = FareChangeWindow("1", "2"))
            {
                typeof(frmFareChangeModify).GetMethod("LoadControls", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                Field<RadioButton>(form, "rdbIndividual").Checked = true;
                Field<TextBox>(form, "grpFarevalue").Text = "25";
                var leave = typeof(frmFareChangeModify).GetMethod("grpFarevalue_Leave", BindingFlags.Instance | BindingFlags.NonPublic);
                leave.Invoke(form, new object[] { null, EventArgs.Empty });
                leave.Invoke(form, new object[] { null, EventArgs.Empty });
                Assert.Equal(new[] { "525", "525" }, new[] { form.Controls["txtFare0"].Text, form.Controls["txtFare1"].Text });
            }
        }

        // Fare captions saved on the Fare Caption tab are the captions the window shows when it opens
        // again for a user allowed to set route fares.
        [Fact]
        public void Fare_captions_saved_are_the_window_captions()
        {
            UseProgramSettings();
            bool allowed = AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe;
            AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe = true;
            string first = "AC " + DateTime.Now.Millisecond;
            try
            {
                var form = OpenRouteFare();
                try
                {
                    var tabs = Field<TabControl>(form, "tabRouteFare");
                    tabs.SelectedTab = tabs.TabPages["FareCaption"];
                    Application.DoEvents();
                    for (int i = 1; i <= 8; i++)
                    {
                        form.Controls.Find("txtCaption" + i, true)[0].Text = i == 1 ? first : "Caption " + i;
                    }
                    ReadMessages(() => Field<Button>(form, "SaveBtn").PerformClick(), () => true);
                }
                finally
                {
                    form.Close();
                }

                form = OpenRouteFare();
                try
                {
                    Assert.Equal(first, Field<Label>(form, "lblCaption1").Text);
                    Assert.Equal("Caption 8", Field<Label>(form, "lblPairCaptionAV1").Text);
                }
                finally
                {
                    form.Close();
                }
            }
            finally
            {
                AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe = allowed;
            }
        }

        // A fare under the company's minimum is refused with the minimum named; a zero fare counts as
        // not entered, and fares within the limits pass.
        [Fact]
        public void Route_fare_under_the_minimum_is_refused()
        {
            ITSCompanySetting.OS_MinFare = 100;
            ITSCompanySetting.OS_MaxFare = 5000;
            try
            {
                bool valid = true;
                string shown = ReadMessages(() => valid = frmSetRouteFare.ValidateFareValue(50, 0, 0, 0, 0, 0), () => true);
                Assert.False(valid);
                Assert.Contains("Fare Should Be Minimum 100 Rs", shown);
                Assert.True(frmSetRouteFare.ValidateFareValue(650, 0, 0, 1100, 0, 0));
            }
            finally
            {
                ITSCompanySetting.OS_MinFare = 0;
                ITSCompanySetting.OS_MaxFare = 0;
            }
        }
            // The seat-wise fare window as the booking window's ShowSeatWiseFareForm opens it.
        private static FrmSeatWiseFare OpenSeatWiseFare()
        {
            var trip = new PROP_CurBookingVars
            {
                CM_CompanyID = AppShared.Company_Id_Session, RM_RouteID = 2, RT_RouteTimeID = 3, RTM_FromCityID = 1, RTM_ToCityID = 3,
                JM_JourneyStartDate = DateTime.Today.AddDays(2), JM_JourneyStartTime = "08:30 PM", PSI_IsSameDay = 1,
            };
            var form = new FrmSeatWiseFare(trip);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // A fare saved for a range of seats is what the window reads back for each of those seats; a
        // row naming a seat that has a fare already is refused with the seat named, and nothing is saved.
        [Fact]
        public void Seat_wise_fare_saved_for_seats_is_read_back_and_a_seat_with_a_fare_is_refused()
        {
            UseProgramSettings();
            int seat = 10 + DateTime.Now.Millisecond % 80;
            var form = OpenSeatWiseFare();
            try
            {
                var grid = Field<DataGridView>(form, "dgvSeatFare");
                grid.Rows.Add("", "", seat, seat + 1, "", 0, 950, "1");
                string shown = ReadMessages(() => Field<Button>(form, "btnSave").PerformClick(), () => true);
                Assert.Equal("", shown);
            }
            finally
            {
                form.Close();
            }

            form = OpenSeatWiseFare();
            try
            {
                var fares = Field<DataTable>(form, "dtTempExistingFare").Rows.Cast<DataRow>()
                    .Where(r => Convert.ToString(r["PSS_SeatCode"]) == seat.ToString() || Convert.ToString(r["PSS_SeatCode"]) == (seat + 1).ToString());
                Assert.Equal(new[] { 950m, 950m }, fares.Select(r => Convert.ToDecimal(r["PSS_Fare"])).ToArray());

                Field<DataGridView>(form, "dgvSeatFare").Rows.Add("", "", 0, 0, seat.ToString(), 0, 700, "1");
                string shown = ReadMessages(() => Field<Button>(form, "btnSave").PerformClick(), () => true);
                Assert.Contains("FareSeatNo " + seat + " Already present", shown);
            }
            finally
            {
                form.Close();
            }
            Assert.Equal(950m, Convert.ToDecimal(ITSDatabase.GetSeatWiseFare(2, 3, 0, 1, DateTime.Today, AppShared.Company_Id_Session)
                .Select("PSS_SeatCode = '" + seat + "'")[0]["PSS_Fare"]));
        }
    }
}
