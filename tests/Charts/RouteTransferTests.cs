using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Charts
{
    // Route transfer against the stand-in stubs/SqlServer, the way ITSRouteTransfer joins it: a seat
    // move is staged (btnChangeRouteSeating01_Click: InsertTempRouteTransfer), then saved
    // (btnSaveRouteTransfer_Click: UpdateRouteTransfer), and the target trip's chart reads it
    // (FillButtonInfo: FetchTempRouteTransferData).
    public class RouteTransferTests
    {
        private static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
        }

        private static int Book(string day, int routeID, int routeTimeID, string seat)
        {
            SqlConnection con = ITSDatabase.GetConnection();
            using (var cmd = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, BTM_BookingTypeID, TKTM_TicketStatus, JM_Fare) VALUES (1, @route, @rt, @date, 1, 2, @seat, 'Transfer Passenger', 1, 'CONFIRM', 450); SELECT max(JM_PNRNO) FROM tblBooking", con))
            {
                cmd.Parameters.AddWithValue("@route", routeID);
                cmd.Parameters.AddWithValue("@rt", routeTimeID);
                cmd.Parameters.AddWithValue("@date", day);
                cmd.Parameters.AddWithValue("@seat", seat);
                int pnr = Convert.ToInt32(cmd.ExecuteScalar());
                ITSDatabase.CloseAndDisposeConnection(con);
                return pnr;
            }
        }

        private static DataTable Chart(string day, int routeID, int routeTimeID)
        {
            var trip = new TelsaRio.Class.Properties.dbParameters { CM_CompanyID = 1, JM_JourneyFrom = 1, JM_JourneyTo = 3, JM_JourneyStartDate = day, RM_RouteID = routeID, RT_RouteTimeID = routeTimeID };
            return ITSDatabase.FetchTempRouteTransferData(trip);
        }

        // Runs the bus transfer's Run (FRun_Click) of a window with the source rows given,
        // answering Yes to each message box; gives the messages shown.
        private static string Run(ITSRouteTransfer transfer, bool ready, DataTable source)
        {
            typeof(ITSRouteTransfer).GetField("IsReadyToTransfer", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(transfer, ready);
            typeof(ITSRouteTransfer).GetField("MainFormDVM", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(transfer, source);
            string shown = "";
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // A box fills in its text when it loads (its Load pumps messages first): answer it once set.
                    foreach (Form form in Application.OpenForms)
                        if (form is ITSMessage message && message.Visible && message.lblMessage.Text != "")
                        {
                            shown += message.lblMessage.Text + "\n";
                            message.DialogResult = DialogResult.Yes;
                            return;
                        }
                };
                timer.Start();
                typeof(ITSRouteTransfer).GetMethod("FRun_Click", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(transfer, new object[] { null, EventArgs.Empty });
            }
            return shown;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // A passenger on route 1's 07:00 trip moves to seat 5 of route 2's 20:30 trip and shows
        // there afterwards; a move onto a seat booked there is refused.
        [Fact]
        public void Passenger_moved_to_another_route_shows_there()
        {
            UseProgramSettings();
            string day = DateTime.Today.AddDays(50).ToString("yyyy-MM-dd");
            int pnr = Book(day, 1, 1, "21");
            int other = Book(day, 2, 3, "6");
            string seatStatus, msg;
            Assert.True(ITSDatabase.InsertTempRouteTransfer(1, 11, pnr, day, day, "21", "5", 1, 2, 1, 3, "07:00", "20:30", "07:00", "20:30", 2, 1, out seatStatus, out msg));
            Assert.False(ITSDatabase.InsertTempRouteTransfer(1, 11, other, day, day, "21", "6", 1, 2, 1, 3, "07:00", "20:30", "07:00", "20:30", 2, 1, out seatStatus, out msg));
            int moved;
            string seats;
            Assert.True(ITSDatabase.UpdateRouteTransfer(1, 11, 1, 3, day, day, 1, 2, 1, 3, 2, 1, out moved, out seats));
            Assert.Equal(1, moved);
            Assert.Equal("5", seats);
            Assert.Contains(Chart(day, 2, 3).Select(), r => r["AT_SeatNo"].ToString() == "5" && Convert.ToInt32(r["AM_SeatMasterID"]) == pnr);
            Assert.DoesNotContain(Chart(day, 1, 1).Select(), r => r["AT_SeatNo"].ToString() == "21");
        }

        // Run with nothing ready to transfer warns, and gives the window back: Run and Clear All
        // are enabled again.
        [Fact]
        public void Transfer_run_not_ready_gives_the_window_back()
        {
            UseProgramSettings();
            using (var transfer = new ITSRouteTransfer(new TelsaRio.Class.Properties.PROP_CurBookingVars()))
            {
                Assert.Contains("No Retrieved Data in the Source Schedule to Copy!", Run(transfer, false, new DataTable()));
                Assert.True(Field<Button>(transfer, "FRun").Enabled);
                Assert.True(Field<Button>(transfer, "btnClearAll").Enabled);
            }
        }

        // A run that fails on a source row (here one without its passenger count) tells the user
        // and gives the window back.
        [Fact]
        public void Transfer_run_that_fails_says_so_and_gives_the_window_back()
        {
            UseProgramSettings();
            var source = new DataTable();
            source.Columns.Add("SeatName");
            source.Rows.Add("1");
            using (var transfer = new ITSRouteTransfer(new TelsaRio.Class.Properties.PROP_CurBookingVars()))
            {
                Assert.Contains("An error has occurred while running the transfer.", Run(transfer, true, source));
                Assert.True(Field<Button>(transfer, "btnClearAll").Enabled);
            }
        }
    }
}
