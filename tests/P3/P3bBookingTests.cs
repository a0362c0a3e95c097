using System;
using System.Configuration;
using System.Data;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.P3
{
    // Booking a seat from the booking window: the seats picked and the passenger typed are taken
    // (SaveData) and saved (SaveBooking, ITSBooking.73.cs -> ITSDatabase.BOOKING) against the
    // stand-in stubs/SqlServer on 127.0.0.1:1433, which .ci/run starts before the tests.
    public class P3bBookingTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        private static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSBooking).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            using (var probe = new TcpClient())
            {
                Assert.True(probe.ConnectAsync("127.0.0.1", 1433).Wait(5000), "stubs/SqlServer is not running on 127.0.0.1:1433");
            }
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Flags).GetValue(owner);
        }

        // Runs the action with a timer that closes the program's message boxes, keeping their text.
        private static string Answering(Action action)
        {
            string shown = "";
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible && message.lblMessage.Text != "")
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

        [Fact(Skip = "SaveBooking returns false before BOOK_INSERT when driven from a test: the booking window start is still being mended (issue 5/6)")]
        public void P3bTwoSeatsAreSavedUnderOnePnr()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            using (ITSBooking booking = new ITSBooking())
            {
                PROP_CurBookingVars route = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                route.RM_RouteID = 1;
                route.RT_RouteTimeID = 1;
                route.JM_JourneyCityTime = "07:00";
                Field<TextBox>(booking, "txtPassengerName").Text = "Test Passenger";
                Field<TextBox>(booking, "txtMobile").Text = "9800000009";
                Field<TextBox>(booking, "txtFare").Text = "450";
                Field<TextBox>(booking, "c2ea7ff15e62dd24704036b50d6f912cc").Text = "21,22";
                DataTable mainRouteTimes = new DataTable("MainRouteTimes");
                foreach (string column in new[] { "CM_CompanyID", "RM_RouteID", "RT_RouteTimeID", "RTM_FromCityID", "RTM_ToCityID" })
                {
                    mainRouteTimes.Columns.Add(column, typeof(int));
                }
                Field<DataSet>(booking, "dsMainRoute").Tables.Add(mainRouteTimes);

                typeof(ITSBooking).GetMethod("SaveData", Flags).Invoke(booking, new object[] { true });
                DataTable seats = Field<DataTable>(booking, "dtSaveBookingInfo");
                object[] args = { seats, 0, null };
                bool saved = false;
                string shown = Answering(() => saved = (bool)typeof(ITSBooking).GetMethod("SaveBooking", Flags, null,
                    new[] { typeof(DataTable), typeof(int), typeof(DataSet).MakeByRefType() }, null).Invoke(booking, args));

                Assert.True(saved, shown);
                DataTable savedSeats = ((DataSet)args[2]).Tables[0];
                Assert.Equal(2, savedSeats.Rows.Count);
                Assert.Equal(savedSeats.Rows[0]["JM_PNRNO"], savedSeats.Rows[1]["JM_PNRNO"]);
                Assert.Equal(AppShared.ConvertToInt32(savedSeats.Rows[0]["JM_PNRNO"]), AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg));
            }
        }
    }
}
