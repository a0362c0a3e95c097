using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.P5
{
    // The fare, seat-block and bus-schedule windows against the stand-in stubs/SqlServer (.ci/run starts it).
    [Collection("P5 windows")]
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
            string shown = "";
            ITSMessage seen = null;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
                            // Its Load pumps messages before it sets the text: read it a tick later.
                            if (seen != message)
                            {
                                seen = message;
                                return;
                            }
                            shown += message.lblMessage.Text + "\n";
                            message.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                action();
                Application.DoEvents();
                timer.Stop();
            }
            return shown;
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
    }
}
