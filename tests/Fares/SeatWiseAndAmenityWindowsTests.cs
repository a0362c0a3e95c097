using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Fares
{
    // The windows that nothing opened, opened by the booking window's buttons Empty Seat List,
    // Seat Wise Rate, Modify Charge, Amenities and Amenities By Seat, against the stand-in stubs/SqlServer.
    [Collection("Fare windows")]
    public class SeatWiseAndAmenityWindowsTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, Flags).GetValue(owner);
        }

        // A booking window whose trip is the night bus of route 2 (route time 3: Mumbai, Pune, Mapusa,
        // Panaji) on a day of its own, with the seats typed in its seat box.
        private static ITSBooking OpenBooking(DateTime date, string seats)
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            var booking = new ITSBooking();
            PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
            trip.CM_CompanyID = 1;
            trip.RM_RouteID = 2;
            trip.RT_RouteTimeID = 3;
            trip.JM_JourneyStartDate = date;
            Field<TextBox>(booking, "txtSelectedSeats").Text = seats;
            return booking;
        }

        // Clicks the booking window's button; once the window T it opens is shown, runs step on it and
        // closes it. Each program message box shown meanwhile is answered Yes and its text kept.
        private static string Open<T>(ITSBooking booking, string button, Action<T> step) where T : Form
        {
            string shown = "";
            bool stepped = false;
            int waits = 0;
            using (var timer = new Timer { Interval = 200 })
            {
                timer.Tick += (s, e) =>
                {
                    ITSMessage message = Application.OpenForms.OfType<ITSMessage>().FirstOrDefault(m => m.Visible);
                    if (message != null)
                    {
                        if (message.lblMessage.Text == "" && ++waits < 10) return;
                        shown += message.lblMessage.Text + "\n";
                        message.DialogResult = DialogResult.Yes;
                        return;
                    }
                    T form = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (!stepped && form != null)
                    {
                        stepped = true;
                        form.BeginInvoke((Action)(() => { try { step(form); } finally { if (!form.IsDisposed) form.Close(); } }));
                    }
                };
                timer.Start();
                typeof(Control).GetMethod("OnClick", Flags).Invoke(Field<Button>(booking, button), new object[] { EventArgs.Empty });
                timer.Stop();
            }
            Assert.True(stepped, typeof(T).Name + " was not shown");
            return shown;
        }

        // Seat 5 booked from Mumbai to Pune: the list has a column a middle city (Mumbai 1, Pune 2, Mapusa 4)
        // with the seats empty on leaving it, a row a count of empty seats.
        [Fact]
        public void Empty_seat_list_gives_the_trips_empty_seats_by_middle_city()
        {
            DateTime date = DateTime.Today.AddDays(new Random().Next(30, 3000));
            using (ITSBooking booking = OpenBooking(date, ""))
            {
                using (var command = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, TKTM_TicketStatus) VALUES (1, 2, 3, @Date, 1, 2, '5', 'CONFIRM')", ITSDatabase.GetConnection()))
                {
                    command.Parameters.AddWithValue("@Date", date.ToString("yyyy-MM-dd"));
                    command.ExecuteNonQuery();
                }
                DataTable list = null;
                Open<ITSEmptySeatList>(booking, "btnEmptySeatList", form => list = (DataTable)form.Controls.OfType<DataGridView>().Single().DataSource);

                Assert.Equal(new[] { "ID", "1", "2", "4" }, list.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
                string[] mumbai = list.Select("ID = 29")[0]["1"].ToString().Split(',');
                Assert.Equal(29, mumbai.Length);
                Assert.DoesNotContain("5", mumbai);
                Assert.Contains("5", list.Select("ID = 30")[0]["2"].ToString().Split(','));
            }
        }

        // The list's colours are given by name: in a theme other than black or white its column
        // headers are sandy brown (the name read as a hex code gave black).
        [Fact]
        public void Empty_seat_list_headers_take_the_colour_they_name()
        {
            int theme = SyteVel.ThemeID;
            SyteVel.ThemeID = (int)AppShared.Theme.LightBlue;
            try
            {
                using (ITSBooking booking = OpenBooking(DateTime.Today.AddDays(new Random().Next(30, 3000)), ""))
                {
                    System.Drawing.Color header = System.Drawing.Color.Empty;
                    Open<ITSEmptySeatList>(booking, "btnEmptySeatList", form => header = form.Controls.OfType<DataGridView>().Single().ColumnHeadersDefaultCellStyle.BackColor);
                    Assert.Equal(System.Drawing.Color.SandyBrown, header);
                }
            }
            finally
            {
                SyteVel.ThemeID = theme;
            }
        }

        // Search lists the trip's stations; OK with no seat is refused, OK with a seat and a fare puts them
        // in each row of the fare grid.
        [Fact]
        public void Seat_wise_rate_window_lists_the_stations_and_takes_a_seat_and_fare()
        {
            using (ITSBooking booking = OpenBooking(DateTime.Today.AddDays(2), ""))
            {
                string[] stations = null;
                DataGridView grid = null;
                string shown = Open<frmSetSeatWiseFare>(booking, "btnSetSeatWiseFare", form =>
                {
                    Field<Button>(form, "btnSearch").PerformClick();
                    ListBox from = Field<ListBox>(form, "lvFromSource");
                    stations = from.Items.Cast<object>().Select(from.GetItemText).Distinct().ToArray();
                    Field<Button>(form, "btnOk").PerformClick();
                    Field<TextBox>(form, "txtSeatNo").Text = "5";
                    Field<TextBox>(form, "txtFare").Text = "900";
                    Field<Button>(form, "btnOk").PerformClick();
                    grid = Field<DataGridView>(form, "dgFarewithSeat");
                    Assert.Equal(new[] { "5", "900" }, new[] { grid.Rows[0].Cells["dgSeatNo"].Value, grid.Rows[0].Cells["dgFare"].Value });
                });

                Assert.Equal(new[] { "Mumbai" }, stations);
                Assert.Contains("Please select seat", shown);
                Assert.Equal(3, grid.Rows.Count);
            }
        }

        // The charge typed is what the window hands back (its Tag).
        [Fact]
        public void Modify_charge_hands_back_the_charge_typed()
        {
            using (ITSBooking booking = OpenBooking(DateTime.Today, ""))
            {
                object charge = null;
                Open<frmModifyCharge>(booking, "btnModifyCharge", form =>
                {
                    Field<TextBox>(form, "textBox_newEdt").Text = "75";
                    Field<Button>(form, "button_update").PerformClick();
                    charge = form.Tag;
                });
                Assert.Equal("75", charge);
            }
        }

        // The company's amenities (the login's load) for the two seats typed: each amenity two times, the
        // choice and its amount kept for the booking.
        [Fact]
        public void Amenities_chosen_for_the_seats_are_kept_with_their_amount()
        {
            using (ITSBooking booking = OpenBooking(DateTime.Today, "5,6"))
            {
                ITSDatabase.ITS_GetRouteTimeForALLXML();
                AppShared.localAmenities = "";
                Open<ITSAmenities>(booking, "btnAmenities", form => Field<Button>(form, "buttonF1").PerformClick());
                Assert.Equal("Water Bottle^1^2|Blanket^1^2", AppShared.localAmenities);
                Assert.Equal(140.0, AppShared.AmenitiesAmount);
            }
        }

        // A quantity edited and then cancelled: the amount the booking had stays, as the extras do.
        [Fact]
        public void Amenities_cancelled_after_an_edit_keep_the_amount_the_booking_had()
        {
            using (ITSBooking booking = OpenBooking(DateTime.Today, "5,6"))
            {
                ITSDatabase.ITS_GetRouteTimeForALLXML();
                AppShared.localAmenities = "";
                AppShared.AmenitiesAmount = 0;
                Open<ITSAmenities>(booking, "btnAmenities", form =>
                {
                    ((DataTable)Field<DataGridView>(form, "dgvAmenity").DataSource).Rows[0]["Qty"] = 1;
                    form.GetType().GetMethod("displayAmenityAmount", Flags).Invoke(form, null);
                    Field<Button>(form, "buttonEsc").PerformClick();
                });
                Assert.Equal("", AppShared.localAmenities);
                Assert.Equal(0.0, AppShared.AmenitiesAmount);
            }
        }

        // A grid a seat: one water bottle for seat 5, saved after the window's question with its amount.
        [Fact]
        public void Amenities_by_seat_are_kept_after_the_amount_is_confirmed()
        {
            using (ITSBooking booking = OpenBooking(DateTime.Today, "5,6"))
            {
                ITSDatabase.ITS_GetRouteTimeForALLXML();
                AppShared.localAmenities = "";
                string shown = Open<ITSAmenities_Multiple>(booking, "btnAmenitiesMultiple", form =>
                {
                    DataGridView[] grids = form.Controls.Find("dataGridView0", true).Concat(form.Controls.Find("dataGridView1", true)).Cast<DataGridView>().ToArray();
                    Assert.Equal(2, grids.Length);
                    ((DataTable)grids[0].DataSource).Rows[0]["Qty"] = 1;
                    Field<Button>(form, "btnOk").PerformClick();
                });
                Assert.Contains("Do you want to save 20.00 for the amenities?", shown);
                Assert.StartsWith("Water Bottle - 1 - 1", AppShared.localAmenities);
            }
        }
    }
}
