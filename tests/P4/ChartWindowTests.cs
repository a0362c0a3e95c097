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
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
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

        // PNR details: a PNR the database does not hold gives the window's "does not exist"
        // message and leaves the related-ticket panel hidden.
        [Fact]
        public void Pnr_details_of_an_unknown_pnr_says_it_does_not_exist()
        {
            ITSPNRDetails details = null;
            string shown = ReadMessages(() => details = new ITSPNRDetails(987654321));
            Assert.Contains("This PNR does not Exist !", shown);
            Assert.False(Field<Panel>(details, "grpRelated").Visible);
            details.Dispose();
        }
    }
}
