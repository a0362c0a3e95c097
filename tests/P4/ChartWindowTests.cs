using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.P4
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
    }
}
