using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.Tests.Start;
using Xunit;

namespace TelsaRio.Tests.Booking
{
    // The booking window as ITSLogin.OpenBooking makes it (new ITSBooking()), and its seat chart:
    // ITSBooking.BusArrangement draws one button per active seat of the arrangement into the
    // chart panel.
    public class SeatChartTests
    {
        private static DataTable Arrangement(int arrangementId, params string[] seats)
        {
            DataTable dt = new DataTable();
            foreach (string c in new[] { "BAM_ArrangementID", "orientation1", "BIT_ACTIVE", "BIT_DELETE", "BIT_BERTH", "BIT_FRAME_BOOKING", "Width",
                "ROW_NO", "COL_NO", "ROW_SPAN", "COL_SPAN", "PHONE_NO" })
                dt.Columns.Add(c, typeof(int));
            foreach (string c in new[] { "cod_reservationcode", "seat_text", "TXT_INDICATOR", "SEAT_VALUE", "TXT_BUS_TYPE_NAME_SC", "BAN_SEAT_ID" })
                dt.Columns.Add(c, typeof(string));
            for (int i = 0; i < seats.Length; i += 1)
            {
                DataRow r = dt.NewRow();
                foreach (DataColumn c in dt.Columns) r[c] = c.DataType == typeof(int) ? (object)0 : "";
                r["BAM_ArrangementID"] = arrangementId;
                r["BIT_ACTIVE"] = 1;
                r["ROW_NO"] = 1 + i / 4;
                r["COL_NO"] = 1 + i % 4;
                r["ROW_SPAN"] = 1;
                r["COL_SPAN"] = 1;
                r["seat_text"] = seats[i];
                r["TXT_BUS_TYPE_NAME_SC"] = "2x2 Seater";
                dt.Rows.Add(r);
            }
            return dt;
        }

        [Fact]
        public void BookingWindowDrawsTheSeatsOfItsArrangement()
        {
            DataSet loaded = ITSDatabase.ds_BusArrangement;
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    // Another arrangement's seat must stay out of the chart.
                    DataTable seats = Arrangement(7, "1", "2", "3", "4", "5");
                    seats.Merge(Arrangement(8, "99"));
                    AppShared.XmlSourceMemory = true;
                    ITSDatabase.ds_BusArrangement = new DataSet();
                    ITSDatabase.ds_BusArrangement.Tables.Add(seats);
                    DataTable types = new DataTable();
                    types.Columns.Add("Id", typeof(int));
                    types.Columns.Add("Name", typeof(string));
                    types.Rows.Add(1, "Confirm");
                    booking.cmbBookingType.DataSource = types;
                    booking.cmbBookingType.DisplayMember = "Name";
                    booking.cmbBookingType.ValueMember = "Id";

                    Panel first = new Panel(), second = new Panel();
                    DataTable drawn = booking.BusArrangement(first, second, 7, AppShared.ChartType._1Floor);

                    Button[] chart = first.Controls.OfType<Button>().Concat(second.Controls.OfType<Button>()).ToArray();
                    Assert.Equal(5, drawn.Rows.Count);
                    Assert.Equal(new[] { "1", "2", "3", "4", "5" }, chart.Select(b => b.Text).OrderBy(t => t).ToArray());
                }
            }
            finally
            {
                // The login's arrangements are shared by the other windows' tests.
                ITSDatabase.ds_BusArrangement = loaded;
            }
        }

        // The chart load (Load_Seats) loads the chosen trip's fares (ITSBooking.TripFareLoad): the trip's
        // sleeper and slumber fares (route time 2 with non-AC fares saved for its city pair) are
        // kept as the rates of their own kinds and shown in their own boxes, the boxes where the
        // booking's rates are shown (ITSBooking.ShownAndRights.cs) and read back (ITSBooking.BookOrCancelTicket.cs).
        [Fact]
        public void ChartLoadKeepsEachSleeperAndSlumberFareAsItsKindsRate()
        {
            LoginTests.UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            DataSet points = ITSDatabase.ds_RTPickUpDrop;
            bool inMemory = AppShared.XmlSourceMemory;
            int saved;
            using (var con = ITSDatabase.GetConnection())
            using (var cmd = new SqlCommand("INSERT INTO tblRouteTimeMatrix (CM_CompanyID, RM_RouteID, RT_RouteTimeID, RTM_FromCityID, RTM_ToCityID, RTM_NonAcSLP, RTM_NonAcSlmb, RTM_IsActive) VALUES (1, 1, 2, 1, 2, '610', '590', 1); SELECT max(RTM_RouteTimeMatrixID) FROM tblRouteTimeMatrix", con))
                saved = Convert.ToInt32(cmd.ExecuteScalar());
            AppShared.XmlSourceMemory = true;
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    booking.DtpDateTime.Value = DateTime.Today.AddDays(2);
                    typeof(ITSBooking).GetMethod("FillCmbRouteTimeCount", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, new object[] { 1, 2 });
                    booking.cmb_RouteTimeCount.SelectedValue = 2;
                    typeof(ITSBooking).GetMethod("Load_Seats", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(booking, null);

                    PROP_CurBookingVars trip = LoginTests.Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
                    Assert.Equal(new[] { 800.0, 750.0, 610.0, 590.0 }, new[] { trip.RM_ACSleeperRate, trip.RM_ACSlumberRate, trip.RM_NonACSleeperRate, trip.RM_NonAcSlumberRate });
                    Assert.Equal(new[] { "800", "750", "610", "590" }, new[] { "c684c50b5796039b57cda93f9c2dbad77", "c97305c24bc034428b12ec2e3ec055fe9",
                        "ce87f1e114c80737769d9dc3fd3d219e0", "c633dc173cfe8716ef6406bb2fb7ed290" }.Select(box => LoginTests.Field<TextBox>(booking, box).Text).ToArray());
                }
            }
            finally
            {
                ITSDatabase.ds_RTPickUpDrop = points;
                AppShared.XmlSourceMemory = inMemory;
                using (var con = ITSDatabase.GetConnection())
                using (var cmd = new SqlCommand("DELETE FROM tblRouteTimeMatrix WHERE RTM_RouteTimeMatrixID = @ID", con))
                {
                    cmd.Parameters.AddWithValue("@ID", saved);
                    cmd.ExecuteNonQuery();
                }
            }
        }

        // The user rights the login loads (ITS_GetRouteTimeForALLXML keeps its rights set in
        // ITSDatabase.ds_UserRights) are what AppShared.SetUserRights applies when it is told to, as
        // ITSDatabase.DecryptFileToDataTable calls it: the stand-in's clerk gets the Confirm, Phone
        // and Branch types and not the Agent type. In a fresh application domain, so that the rights
        // set here stay out of the other tests.
        [Fact]
        public void RightsLoadedAtLoginGrantTheBookingTypesOfTheClerk()
        {
            AppDomain fresh = AppDomain.CreateDomain("UserRights", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                fresh.DoCallBack(LoadRights);
                Assert.Equal("True True True False", fresh.GetData("Rights"));
            }
            finally
            {
                AppDomain.Unload(fresh);
            }
        }

        private static void LoadRights()
        {
            LoginTests.UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            AppShared.SetUserRights(true);
            AppDomain.CurrentDomain.SetData("Rights", string.Join(" ", AppShared.UserRightsBoooking.BookingConfirmTKT,
                AppShared.UserRightsBoooking.BookingPhoneTKT, AppShared.UserRightsBoooking.BookingBranchTKT, AppShared.UserRightsBoooking.BookingAgentTKT));
        }

        // GenerateBookingType (ITSBooking.GenerateBookingType) lists the booking types the user is granted: with the
        // phone type alone granted and the company's default type (Confirm) not among them, the phone
        // type is selected; a 'Chart Seat Color' row left empty keeps the chart's default free colour.
        [Fact]
        public void TheOneGrantedBookingTypeIsSelected()
        {
            DataSet loaded = ITSDatabase.ds_BookingType;
            bool memory = AppShared.XmlSourceMemory;
            int defaultType = SyteVel.DefaultBookingType;
            System.Drawing.Color free = AppShared.ChartSeatBackColor;
            bool confirmRight = AppShared.UserRightsBoooking.BookingConfirmTKT, phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT,
                branchRight = AppShared.UserRightsBoooking.BookingBranchTKT;
            try
            {
                DataTable types = new DataTable();
                foreach (string c in new[] { "name", "value", "bookBy", "validField" })
                    types.Columns.Add(c, typeof(string));
                types.Rows.Add("Confirm", "1", "Branch", "Name,Mobile");
                types.Rows.Add("Phone", "2", "Branch", "Name,Mobile");
                types.Rows.Add("Chart Seat Color", "", "", "");
                AppShared.XmlSourceMemory = true;
                ITSDatabase.ds_BookingType = new DataSet();
                ITSDatabase.ds_BookingType.Tables.Add(types);
                AppShared.UserRightsBoooking.BookingConfirmTKT = AppShared.UserRightsBoooking.BookingBranchTKT = false;
                AppShared.UserRightsBoooking.BookingPhoneTKT = true;
                SyteVel.DefaultBookingType = (int)AppShared.BookingType.Confirm;
                using (ITSBooking booking = new ITSBooking())
                {
                    booking.GenerateBookingType();

                    Assert.Equal("2", Convert.ToString(booking.cmbBookingType.SelectedValue));
                    Assert.Equal(System.Drawing.Color.DarkGray, AppShared.ChartSeatBackColor);
                }
            }
            finally
            {
                ITSDatabase.ds_BookingType = loaded;
                AppShared.XmlSourceMemory = memory;
                SyteVel.DefaultBookingType = defaultType;
                AppShared.ChartSeatBackColor = free;
                AppShared.UserRightsBoooking.BookingConfirmTKT = confirmRight;
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
            }
        }

        // From the program's start: a login through ITSLogin opens the booking window
        // (OpenBooking), which loads the stand-in's routes without a message and draws the seats of
        // the first route time listed (Mumbai - Panaji, the 2x1 sleeper of 30 seats). A booking
        // type is needed for the chart: the phone and branch booking rights are given here, since no
        // call on the login's path applies the rights it loads (ITS_GetRouteTimeForALLXML passes
        // false, ITSLogin's rights worker a hidden value). With one type granted, GenerateBookingType
        // selects that type.
        [Fact]
        public void BookingWindowOpenedByTheLoginShowsTheSeatsOfTheRoute()
        {
            LoginTests.UseProgramSettings();
            bool phoneRight = AppShared.UserRightsBoooking.BookingPhoneTKT, branchRight = AppShared.UserRightsBoooking.BookingBranchTKT;
            AppShared.UserRightsBoooking.BookingPhoneTKT = AppShared.UserRightsBoooking.BookingBranchTKT = true;
            ITSLogin login = LoginTests.OpenLogin();
            ITSBooking booking = null;
            string[] seats = new string[0];
            int ticks = 0;
            try
            {
                string shown = LoginTests.Login(login, "counter", "counter123", form =>
                {
                    if (!(form is ITSBooking))
                        return false;
                    booking = (ITSBooking)form;
                    seats = new[] { "Panel40", "Panel2" }.SelectMany(p => LoginTests.Field<Panel>(booking, p).Controls.OfType<Button>())
                        .Select(b => b.Text).ToArray();
                    // Its route data loads after it is shown: wait for the chart (at most 18 s).
                    if (seats.Length == 0 && ++ticks < 60)
                        return true;
                    form.Hide();
                    return true;
                });
                Assert.Equal("", shown);
                Assert.Equal("Mumbai", booking.cmbFromCity.Text);
                Assert.Equal(Enumerable.Range(1, 30).Select(n => n.ToString()).ToArray(), seats.OrderBy(t => t.Length).ThenBy(t => t).ToArray());
            }
            finally
            {
                AppShared.UserRightsBoooking.BookingPhoneTKT = phoneRight;
                AppShared.UserRightsBoooking.BookingBranchTKT = branchRight;
                if (booking != null)
                    LoginTests.CloseQuietly(booking, login);
                LoginTests.CloseQuietly(login, login);
            }
        }
    }
}
