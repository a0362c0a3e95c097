using System;
using System.Data;
using System.Linq;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Fares
{
    // The fare, seat-block and bus-schedule windows against the stand-in stubs/SqlServer (.ci/run starts it).
    [Collection("Fare windows")]
    public class ScheduleTests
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

        // Runs an action while a timer reads and closes every program message box it raises.
        private static string ReadMessages(Action action)
        {
            return Start.LoginTests.Answering(action);
        }

        // Runs an action while a timer closes every other modal window (a plain message box) it opens;
        // gives the type names of the windows closed.
        private static string ClosingDialogs(Action action)
        {
            string closed = "";
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => f.Visible && f.Modal).ToList())
                    {
                        closed += dialog.GetType().Name + "\n";
                        dialog.Close();
                    }
                };
                timer.Start();
                action();
                timer.Stop();
            }
            return closed;
        }

        // The booking window's buttons open their windows modally: runs the button's handler while a
        // timer hands the window, once shown, to use, and then closes it.
        private static void FromBookingWindow<T>(ITSBooking booking, string handler, Action<T> use) where T : Form
        {
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is T window && window.Visible)
                        {
                            timer.Stop();
                            try
                            {
                                use(window);
                            }
                            finally
                            {
                                if (!window.IsDisposed)
                                    window.Close();
                            }
                            return;
                        }
                    }
                };
                timer.Start();
                typeof(ITSBooking).GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { null, EventArgs.Empty });
                timer.Stop();
            }
        }

        // The auto-schedule window as the booking window's btn_AutoSchedule_Click opens it for a bus.
        private static frmAutoBusSchedule OpenAutoSchedule(int busId)
        {
            var trip = new dbParameters
            {
                CM_CompanyID = AppShared.Company_Id_Session, RM_RouteID = 1, RT_RouteTimeID = 1, BM_BusID = busId,
                BM_BusNo = "MH12 " + busId, JM_JourneyStartDate = "5/3/2027", JM_JourneyStartTime = "10:00 PM",
            };
            var form = new frmAutoBusSchedule(trip);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // A bus's schedule (from which day, how many days ahead) saved in the window is what the
        // window shows when it opens again for that bus.
        [Fact]
        public void Auto_schedule_saved_for_a_bus_is_read_back()
        {
            UseProgramSettings();
            int busId = 700 + DateTime.Now.Millisecond;
            var form = OpenAutoSchedule(busId);
            Assert.Equal(-1, Convert.ToInt32(Field<ComboBox>(form, "cmbDay").SelectedValue));
            Field<ComboBox>(form, "cmbDay").SelectedValue = 3;
            Field<ComboBox>(form, "cmbAdvanceDay").SelectedValue = 2;
            Field<Button>(form, "btnAdd").PerformClick();
            Assert.True(form.IsDisposed);

            form = OpenAutoSchedule(busId);
            Assert.Equal(3, Convert.ToInt32(Field<ComboBox>(form, "cmbDay").SelectedValue));
            Assert.Equal(2, Convert.ToInt32(Field<ComboBox>(form, "cmbAdvanceDay").SelectedValue));
            form.Close();
        }

        // Add with the day and advance day still on "---Select---" saves nothing: the window says so and
        // stays open, and opened again for the bus it has no schedule (id 0).
        [Fact]
        public void Auto_schedule_without_a_day_chosen_is_not_saved()
        {
            UseProgramSettings();
            int busId = 1700 + DateTime.Now.Millisecond;
            var form = OpenAutoSchedule(busId);
            Assert.NotEqual("", ClosingDialogs(() => Field<Button>(form, "btnAdd").PerformClick()));
            Assert.False(form.IsDisposed);
            form.Close();

            form = OpenAutoSchedule(busId);
            Assert.Equal(0, Field<int>(form, "ABS_Id"));
            form.Close();
        }

        // The bus-schedule window as the booking window's btn_BusScheduleCopy_Click opens it for a trip.
        private static frmBusSchedule OpenBusSchedule(PROP_CurBookingVars trip)
        {
            var form = new frmBusSchedule(trip);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // The schedule saved for a trip's date (bus, driver, conductor) is what the window shows for
        // that date; without a bus the window refuses to save.
        [Fact]
        public void Bus_schedule_saved_for_a_date_is_shown_for_that_date()
        {
            UseProgramSettings();
            var trip = new PROP_CurBookingVars
            {
                CM_CompanyID = AppShared.Company_Id_Session, RTM_FromCityID = 1, RTM_ToCityID = 2, RM_RouteID = 1, RT_RouteTimeID = 1,
                JM_JourneyStartDate = new DateTime(2027, 1, 1).AddDays(DateTime.Now.Millisecond),
            };
            var form = OpenBusSchedule(trip);
            Assert.Equal("", Field<TextBox>(form, "txtDriver1").Text);
            // The window offers the company's first bus; with the bus taken away it refuses.
            Field<TextBox>(form, "txtbusid").Tag = "";
            Assert.Contains("Bus not found", ReadMessages(() => Field<Button>(form, "btnSave").PerformClick()));

            Field<TextBox>(form, "txtbusid").Tag = "7";
            Field<TextBox>(form, "txtDriver1").Text = "RAMESH";
            Field<TextBox>(form, "txtConductorName").Text = "SURESH";
            Assert.Contains("Schedule saved", ReadMessages(() => Field<Button>(form, "btnSave").PerformClick()));
            form.Close();

            form = OpenBusSchedule(trip);
            Assert.Equal("RAMESH", Field<TextBox>(form, "txtDriver1").Text);
            Assert.Equal("SURESH", Field<TextBox>(form, "txtConductorName").Text);
            form.Close();
        }

        // The booking window's Bus Schedule Copy button opens the schedule of the window's trip and date:
        // the driver saved there is what the button shows for that date the next time.
        [Fact]
        public void Bus_schedule_copied_from_the_booking_window_is_kept_for_its_date()
        {
            UseProgramSettings();
            DateTime date = new DateTime(2028, 1, 1).AddDays(DateTime.Now.Millisecond);
            string opened = "", driver = "";
            using (var booking = new ITSBooking())
            {
                var trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                trip.CM_CompanyID = 1;
                trip.RM_RouteID = 1;
                trip.RT_RouteTimeID = 1;
                trip.RTM_FromCityID = 1;
                trip.RTM_ToCityID = 2;
                trip.JM_JourneyStartDate = date;
                string shown = ReadMessages(() => FromBookingWindow<frmBusSchedule>(booking, "btn_BusScheduleCopy_Click", form =>
                {
                    opened = Field<Label>(form, "lblHeader").Text + " " + Field<Label>(form, "lblDate").Text;
                    Field<TextBox>(form, "txtbusid").Tag = "2";
                    Field<TextBox>(form, "txtDriver1").Text = "PRAKASH";
                    Field<Button>(form, "btnSave").PerformClick();
                }));
                Assert.Contains("Schedule saved", shown);
                FromBookingWindow<frmBusSchedule>(booking, "btn_BusScheduleCopy_Click", form => driver = Field<TextBox>(form, "txtDriver1").Text);
            }
            Assert.Equal("ROUTE ID :1 DATE :" + date.ToString("yyyy-MM-dd"), opened);
            Assert.Equal("PRAKASH", driver);
        }

        // A pickup and drop saved in the hot-route window that the booking window's Hot Route button
        // opens is in the booking window's hot-route list when the window closes.
        [Fact]
        public void Hot_route_saved_from_the_booking_window_is_in_its_hot_route_list()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            DataSet points = ITSDatabase.ds_RTPickUpDrop;
            DataTable hotRoutes = AppShared.dtHotRoute;
            // The route time points as the window lists them: a city (Name, ID) and the pickup city it
            // is a drop of (PickUpDrop_ID).
            var pickDrop = new DataTable();
            pickDrop.Columns.Add("Name", typeof(string));
            pickDrop.Columns.Add("ID", typeof(int));
            pickDrop.Columns.Add("PickUpDrop_ID", typeof(int));
            pickDrop.Rows.Add("Mumbai", 1, 1);
            pickDrop.Rows.Add("Pune", 2, 1);
            ITSDatabase.ds_RTPickUpDrop = new DataSet();
            ITSDatabase.ds_RTPickUpDrop.Tables.Add(pickDrop);
            try
            {
                using (var booking = new ITSBooking())
                {
                    FromBookingWindow<frmHotRoute>(booking, "btn_HotRoute_Click", form =>
                    {
                        Field<ComboBox>(form, "cmbPickUp").SelectedValue = 1;
                        typeof(frmHotRoute).GetMethod("cmbPickUp_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { null, EventArgs.Empty });
                        Field<ComboBox>(form, "cmbDrop").SelectedValue = 2;
                        Field<Button>(form, "btnSave").PerformClick();
                    });
                    var list = (DataTable)booking.Controls.Find("cmbHotRoute", true).OfType<ComboBox>().Single().DataSource;
                    Assert.Contains("Mumbai - Pune", list.Rows.Cast<DataRow>().Select(r => Convert.ToString(r["HOT_ROUTE_NAME"])));
                }
            }
            finally
            {
                ITSDatabase.ds_RTPickUpDrop = points;
                AppShared.dtHotRoute = hotRoutes;
            }
        }

        // In the hot-route window: Edit on a route whose drop is not among the shown pickup's drops shows
        // that drop once the pickup is left; with no pickup or drop points, Save sends no pickup, which the
        // procedure refuses, instead of failing in the handler.
        [Fact]
        public void Hot_route_edit_keeps_its_drop_and_save_without_a_pickup_is_refused()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            DataSet points = ITSDatabase.ds_RTPickUpDrop;
            DataTable hotRoutes = AppShared.dtHotRoute;
            var pickDrop = new DataTable();
            pickDrop.Columns.Add("Name", typeof(string));
            pickDrop.Columns.Add("ID", typeof(int));
            pickDrop.Columns.Add("PickUpDrop_ID", typeof(int));
            pickDrop.Rows.Add("Agra", 1, 1);
            pickDrop.Rows.Add("Bhopal", 2, 1);
            pickDrop.Rows.Add("Chennai", 3, 2);
            pickDrop.Rows.Add("Delhi", 4, 2);
            ITSDatabase.ds_RTPickUpDrop = new DataSet();
            ITSDatabase.ds_RTPickUpDrop.Tables.Add(pickDrop);
            var saved = new DataTable();
            saved.Columns.Add("HotRouteID", typeof(int));
            saved.Columns.Add("RouteName", typeof(string));
            saved.Columns.Add("PickUp_ID", typeof(int));
            saved.Columns.Add("Drop_ID", typeof(int));
            saved.Columns.Add("SplRoute", typeof(int));
            saved.Rows.Add(1, "Bhopal - Delhi", 2, 4, 1);
            AppShared.dtHotRoute = saved;
            var form = new frmHotRoute();
            try
            {
                form.Show();
                Application.DoEvents();
                var pickUp = Field<ComboBox>(form, "cmbPickUp");
                var grid = Field<DataGridView>(form, "dgrHotRoute");
                typeof(frmHotRoute).GetMethod("dgrHotRoute_CellContentClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(grid.Columns["PUName"].Index, 0) });
                typeof(frmHotRoute).GetMethod("cmbPickUp_Leave", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { pickUp, EventArgs.Empty });
                Assert.Equal(new object[] { 2, 4 }, new object[] { pickUp.SelectedValue, Field<ComboBox>(form, "cmbDrop").SelectedValue });
                form.Close();

                // No pickup or drop points: the lists stay empty.
                ITSDatabase.ds_RTPickUpDrop.Tables[0].Rows.Clear();
                form = new frmHotRoute();
                form.Show();
                Application.DoEvents();
                Assert.Contains("Select the pickup and the drop.", ReadMessages(() => Field<Button>(form, "btnSave").PerformClick()));
            }
            finally
            {
                form.Close();
                ITSDatabase.ds_RTPickUpDrop = points;
                AppShared.dtHotRoute = hotRoutes;
            }
        }
    }
}
