using System;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Booking
{
    // The booking window's jobs against the stand-in stubs/SqlServer at the port of the
    // DatabaseHost setting (.ci/run starts it before the tests): book seats (Book button ->
    // SaveBooking, ITSBooking.SaveBooking.cs -> ITSDatabase.BOOKING, which sends the window's new booking
    // to BOOK_UPDATE without a PNR), cancel by PNR (CancelBookingByPNR), modify (Save Edit), the
    // phone ticket's confirm (PH_Phoneticket_Confirm), the search (Search Pnr) and print the ticket
    // (ITSPrint.PrintTicketByPNRNo: the Re-Print link, the export).
    public class BookingTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        // A booking window with route 1, route time 1 (Mumbai - Pune, 07:00) chosen, on a day of
        // its own so that the seats of one run do not meet those of another.
        private static ITSBooking OpenBooking()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            AppShared.dtAdminUserLogin = new DataTable();
            ITSBooking booking = new ITSBooking();
            PROP_CurBookingVars route = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
            route.RM_RouteID = 1;
            route.RT_RouteTimeID = 1;
            route.JM_JourneyCityTime = "07:00";
            booking.DtpDateTime.Value = DateTime.Today.AddDays(new Random().Next(30, 3000));
            DataTable mainRouteTimes = new DataTable("MainRouteTimes");
            foreach (string column in new[] { "CM_CompanyID", "RM_RouteID", "RT_RouteTimeID", "RTM_FromCityID", "RTM_ToCityID" })
            {
                mainRouteTimes.Columns.Add(column, typeof(int));
            }
            Field<DataSet>(booking, "dsMainRoute").Tables.Add(mainRouteTimes);
            return booking;
        }

        // Seats clicked on the chart, the passenger typed, then the Book button.
        private static string Book(ITSBooking booking, string seats)
        {
            Field<TextBox>(booking, "txtSelectedSeats").Text = seats;
            Field<TextBox>(booking, "txtPassengerName").Text = "Test Passenger";
            Field<TextBox>(booking, "txtMobile").Text = "9800000009";
            Field<TextBox>(booking, "txtFare").Text = "450";
            AppShared.CurrentBookingStatusMsg = "";
            return Answering(() => typeof(ITSBooking).GetMethod("btnBook_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));
        }

        // Runs the action answering Yes to each of the program's message boxes, keeping their text.
        private static string AnsweringYes(Action action)
        {
            string shown = "";
            ITSMessage seen = null;
            int waited = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
                            if (seen != message || (message.lblMessage.Text == "" && ++waited < 20))
                            {
                                if (seen != message) waited = 0;
                                seen = message;
                                return;
                            }
                            shown += message.lblMessage.Text + "\n";
                            message.DialogResult = DialogResult.Yes;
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

        private static DataTable Seats(int pnrNo)
        {
            string message;
            return ITSDatabase.FetchAllBookingDataByPNRNO(pnrNo, 1, 0, out message);
        }

        // How often the stand-in counted the PNR's ticket as printed.
        private static int PrintCount(int pnrNo)
        {
            using (var connection = ITSDatabase.GetConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("SELECT max(coalesce(JM_PrintCount, 0)) FROM tblBooking WHERE JM_PNRNO = @PNR", connection))
            {
                command.Parameters.AddWithValue("@PNR", pnrNo);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }

        [Fact]
        public void TwoSeatsAreSavedUnderOnePnr()
        {
            using (ITSBooking booking = OpenBooking())
            {
                string shown = Book(booking, "21,22");

                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Assert.True(pnrNo > 0, shown);
                DataTable seats = Seats(pnrNo);
                Assert.Equal(new[] { "21", "22" }, new[] { seats.Rows[0]["SeatNo"].ToString(), seats.Rows[1]["SeatNo"].ToString() });
                Assert.Equal("Test Passenger", seats.Rows[0]["JM_PassengerName"]);
            }
        }

        // Save as reserved asks "Do you want to save this Reservation?": closing the box (No) saves
        // nothing, Yes saves the seat under a new PNR.
        [Fact]
        public void SaveAsReservedSavesTheSeatOnlyOnYes()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Field<TextBox>(booking, "txtPassengerName").Text = "Test Passenger";
                Field<TextBox>(booking, "txtMobile").Text = "9800000009";
                Field<TextBox>(booking, "txtFare").Text = "450";
                MethodInfo saveAsReserved = typeof(ITSBooking).GetMethod("SaveAsReserved", Flags);
                AppShared.CurrentBookingStatusMsg = "";

                string shown = Answering(() => saveAsReserved.Invoke(booking, new object[] { 27, false }));
                Assert.Contains("Do you want to save this Reservation?", shown);
                Assert.Equal("", AppShared.CurrentBookingStatusMsg);

                shown = AnsweringYes(() => saveAsReserved.Invoke(booking, new object[] { 27, false }));
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Assert.True(pnrNo > 0, shown);
                Assert.Equal("27", Seats(pnrNo).Rows[0]["SeatNo"].ToString());
            }
        }

        // A prebooking made while an admin is signed in (Admin_User_Id 21) is held by the admin,
        // not by the branch user (11).
        [Fact]
        public void PrebookingIsHeldByTheSignedInAdmin()
        {
            int admin = AppShared.Admin_User_Id;
            AppShared.Admin_User_Id = 21;
            try
            {
                using (ITSBooking booking = OpenBooking())
                {
                    PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "_CurBookingVars");
                    trip.CM_CompanyID = 1;
                    trip.RM_RouteID = 1;
                    trip.RT_RouteTimeID = 1;
                    trip.RTM_FromCityID = 1;
                    trip.JM_JourneyStartDate = booking.DtpDateTime.Value.Date;

                    AnsweringYes(() => typeof(ITSBooking).GetMethod("lbl_prebooked_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));

                    using (var connection = ITSDatabase.GetConnection())
                    using (var command = new System.Data.SqlClient.SqlCommand("SELECT UM_UserID FROM tblRouteTag WHERE RT_RouteTimeID = 1 AND JM_JourneyStartDate = @Date", connection))
                    {
                        command.Parameters.AddWithValue("@Date", trip.JM_JourneyStartDate.ToString("yyyy-MM-dd"));
                        Assert.Equal(21, Convert.ToInt32(command.ExecuteScalar()));
                    }
                }
            }
            finally
            {
                AppShared.Admin_User_Id = admin;
            }
        }

        // The fare change (Enter in the total fare, ITSBooking.TotalFare) adds each fare row of the
        // procedure to the fare, round-up and payable totals once, also where the row's price box
        // is on the price panel (the fetch-all-passenger setting off).
        [Fact]
        public void FareChangeCountsEachFareRowOnce()
        {
            bool fetchAll = SyteVel.OS_AllowToFetchAllPaxDetail;
            SyteVel.OS_AllowToFetchAllPaxDetail = false;
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    DataTable fares = new DataTable();
                    foreach (string column in new[] { "FareAmount", "OriginalBasicFareAmount", "RoundUpAmount" })
                        fares.Columns.Add(column, typeof(double));
                    fares.Rows.Add(472.5, 450, 0.5);
                    fares.Rows.Add(472.5, 450, 0.5);
                    Panel prices = new Panel();
                    prices.Controls.Add(new TextBox { Name = "SolbeRex1", Tag = "UID_PriceFields" });
                    double basic = 0, roundUp = 0, payable = 0;

                    booking.CalculateFareDetails(fares, prices.Controls, ref basic, ref roundUp, ref payable);

                    Assert.Equal(new[] { 900.0, 1.0, 945.0 }, new[] { basic, roundUp, payable });
                    Assert.Equal(472.5.ToString(), prices.Controls[0].Text);
                }
            }
            finally
            {
                SyteVel.OS_AllowToFetchAllPaxDetail = fetchAll;
            }
        }

        // With the company's SMS on, a booking's SMS text (ITSBooking.SendingSms ->
        // FetchBookingSMS) is the one sp_GetMessageToSend gives for the PNR.
        [Fact]
        public void BookingSmsTextIsFetchedForThePnr()
        {
            UseProgramSettings();
            bool active = SyteVel.CompanySMSActive;
            SyteVel.CompanySMSActive = true;
            try
            {
                PROP_SMS sms;
                ITSDatabase.FetchBookingSMS(1, 1, 11, AppShared.ITSSMSTType.Confirm, 1, out sms);
                Assert.Equal("Your ticket PNR 1 is booked.", sms.Message);
            }
            finally
            {
                SyteVel.CompanySMSActive = active;
            }
        }

        // The OTP asked before a modify is saved (frmVerifyOTP -> MobilenNoVerifyOTP) is the one
        // sp_CustomerMobileNoVerifyOTP gives for the booking's phone at its branch.
        [Fact]
        public void ModifyOtpIsFetchedForThePhoneAtTheBranch()
        {
            UseProgramSettings();
            var ticket = new PROP_SaveTicket { JM_Phone1 = "9820000002", BM_BranchID = 1 };
            DataTable otp = ITSDatabase.MobilenNoVerifyOTP(ticket);
            Assert.Equal("4321", otp.Rows.Count > 0 ? otp.Rows[0]["OTP"].ToString() : "");
        }

        // The phone check of the search by phone and the chart SMS (ValidatePhoneNo) takes a
        // plain ten-digit mobile number as it is, and one with the country code 91.
        [Fact]
        public void TenDigitPhoneNumberIsValid()
        {
            string phone;
            Assert.True(ITSDatabase.ValidatePhoneNo("9820000001", out phone));
            Assert.Equal("9820000001", phone);
            Assert.True(ITSDatabase.ValidatePhoneNo("919820000001", out phone));
        }

        // With no main route time row for the trip (the window's dsMainRoute holds none) the
        // tax loop does not run: the booking keeps its fare and is not saved at 0.
        [Fact]
        public void SeatsAreSavedWithTheirFare()
        {
            using (ITSBooking booking = OpenBooking())
            {
                string shown = Book(booking, "25,26");

                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Assert.True(pnrNo > 0, shown);
                Assert.True(AppShared.ConvertToDouble(Seats(pnrNo).Rows[0]["TotalFare"]) > 0);
            }
        }

        // An app-wide coupon (CCM_AppliestoAll) gives each passenger the discount of the UAPP row of
        // its own place (SequenceNo; GetCouponCodeDiscount, ITSBooking.CouponAndAfterBook.cs): 10 % of 450 for the
        // first, 50 off for the second.
        [Fact]
        public void AppWideCouponDiscountsEachPassengerByItsOwnRow()
        {
            DataTable coupon = new DataTable();
            coupon.Columns.Add("CCM_AppliestoAll", typeof(bool));
            foreach (string c in new[] { "CCM_Malestatus", "CCM_Femalestatus", "CCM_Childstatus", "CCM_Seniorstatus", "CC_MaleDiscount", "CC_FemaleDiscount",
                "CC_ChildDisountvalue", "CC_SeniorDiscount", "CC_CouponCode", "CC_CouponCodeDiscount", "CC_Charges", "CCM_DiscountType", "CCM_Discount", "CCM_DiscountValue" })
                coupon.Columns.Add(c, typeof(string));
            coupon.Columns.Add("SequenceNo", typeof(int));
            foreach (object[] row in new[] { new object[] { "10", "1", "10", "1", 1 }, new object[] { "50", "0", "50", "2", 2 } })
            {
                DataRow r = coupon.NewRow();
                r["CCM_AppliestoAll"] = true;
                r["CC_CouponCode"] = "UAPP";
                r["CC_CouponCodeDiscount"] = row[0];
                r["CCM_DiscountType"] = row[1];
                r["CCM_Discount"] = row[2];
                r["CCM_DiscountValue"] = row[3];
                r["SequenceNo"] = row[4];
                coupon.Rows.Add(r);
            }
            using (ITSBooking booking = new ITSBooking())
            {
                Assert.Equal(new[] { 45.0, 50.0 }, booking.GetCouponCodeDiscount(new[] { "450", "500" }, coupon));
            }
        }

        // A seat already booked on the journey is refused by the database: SaveBooking shows its
        // message and saves nothing.
        [Fact]
        public void BookedSeatIsNotBookedAgain()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "23");
                int firstPnr = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);

                string shown = Book(booking, "23");

                Assert.True(firstPnr > 0);
                Assert.Contains("23 already booked", shown);
                Assert.Equal(0, AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg));
            }
        }

        // With the phone required and validated, a mobile typed in full passes Enter
        // (txtMobile_KeyDown) without a message; a blank one is still asked for.
        [Fact]
        public void TypedMobilePassesWhenThePhoneIsValidated()
        {
            bool required = SyteVel.PhoneRequired, validated = SyteVel.PhoneValidationNeed;
            SyteVel.PhoneRequired = SyteVel.PhoneValidationNeed = true;
            try
            {
                using (ITSBooking booking = OpenBooking())
                {
                    TextBox mobile = Field<TextBox>(booking, "txtMobile");
                    MethodInfo enter = typeof(ITSBooking).GetMethod("txtMobile_KeyDown", Flags);

                    mobile.Text = "9800000009";
                    Assert.Equal("", Answering(() => enter.Invoke(booking, new object[] { mobile, new KeyEventArgs(Keys.Enter) })));

                    mobile.Text = "";
                    Assert.Contains("Please enter the mobile number.", Answering(() => enter.Invoke(booking, new object[] { mobile, new KeyEventArgs(Keys.Enter) })));
                }
            }
            finally
            {
                SyteVel.PhoneRequired = required;
                SyteVel.PhoneValidationNeed = validated;
            }
        }

        // A flat bulk discount (type other than 3, the percentage) of 50 a seat on seats of 100
        // and 300, with at most 80 a booking: the 80 is shared by fare, 20 and 60.
        [Fact]
        public void FlatBulkDiscountKeepsToTheBookingsMaximum()
        {
            ITSBooking booking = (ITSBooking)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ITSBooking));

            Assert.Equal(new[] { 20d, 60d }, booking.GetConfirmBulkDiscount(new[] { "100", "300" }, 1, 50, 80));
        }

        // The den booking type (-1) taxes each seat at its own net amount: with tax off on the route
        // (lblADT "0") the payable is the seats' total, 500 + 400 (SetTransactionChargeDetails).
        [Fact]
        public void DenBookingPaysEachSeatsOwnFare()
        {
            ITSBooking booking = (ITSBooking)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ITSBooking));
            DataTable types = new DataTable();
            types.Columns.Add("ID", typeof(int));
            types.Rows.Add(-1);
            SetField(booking, "cmbBookingType", new ComboBox { BindingContext = new BindingContext(), ValueMember = "ID", DataSource = types });
            SetField(booking, "lbl_Mobile", new Label { Tag = "0" });
            SetField(booking, "lblADT", new Label { Tag = "0" });
            SetField(booking, "c2b74b71f18f61206f2ef0788f969e3d7", new PROP_CurBookingVars { CM_CompanyID = AppShared.Company_Id_Session });
            DataTable seats = new DataTable();
            foreach (string column in new[] { "MD_ActualRate", "IsCouponCodeApply", "TotalAmount", "ServiceTax" })
                seats.Columns.Add(column);
            seats.Rows.Add("500", "N");
            seats.Rows.Add("400", "N");
            object[] args = { seats, new PROP_SaveTicket() };

            typeof(ITSBooking).GetMethod("SetTransactionChargeDetails", Flags).Invoke(booking, args);
            Assert.Equal(900, ((PROP_SaveTicket)args[1]).JM_PayableAmount);
        }

        // The first re-apply of a promotion's quota (empty discount box) on a modified booking of
        // type 203 cuts a discount of 5000 to the quota of 3000, as the apply and later re-applies do.
        [Fact]
        public void QuotaReapplyCutsTheDiscountOfBookingType203()
        {
            ITSBooking booking = (ITSBooking)System.Runtime.Serialization.FormatterServices.GetUninitializedObject(typeof(ITSBooking));
            DataTable types = new DataTable();
            types.Columns.Add("ID", typeof(int));
            types.Rows.Add(1);
            DataTable promo = new DataTable();
            promo.Columns.Add("DP_DiscountTypeID", typeof(int));
            promo.Columns.Add("DP_ProcesseMoney", typeof(double));
            promo.Rows.Add(1, 3000);
            TextBox discount = new TextBox();
            SetField(booking, "cmbBookingType", new ComboBox { BindingContext = new BindingContext(), ValueMember = "ID", DataSource = types });
            SetField(booking, "cd480b4ba3a81f1f8ed38275716d7c226", promo);
            SetField(booking, "c3323a802fb44f7b37ee675b8afd5b6bc", discount);
            SetField(booking, "cd441d5727eef1261333141ec2e50a891", new CheckBox());
            SetField(booking, "transactionMode", (AppShared.TransactionType)2);
            SetField(booking, "modifyBookingData", new PROP_ModifyData { BTM_BookingTypeID = (AppShared.BookingType)203 });
            SetField(booking, "couponDiscount", "5000");

            typeof(ITSBooking).GetMethod("ApplyPromoDiscount", Flags).Invoke(booking, new object[] { "RelApplyQuota" });
            Assert.Equal(3000.ToString("N0"), discount.Text);
        }

        // A schedule list whose pick-up fetch fails (the stand-in has no dg_PcikUpDropcheck_AllRoute,
        // so the table has no columns) writes its error to the error log.
        [Fact]
        public void FailedScheduleListIsLogged()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Func<int> logged = () =>
                {
                    using (var connection = ITSDatabase.GetConnection())
                    using (var command = new System.Data.SqlClient.SqlCommand("SELECT count(*) FROM tblErrorLog WHERE EL_Error LIKE '%ShowScheduleList :%'", connection))
                        return Convert.ToInt32(command.ExecuteScalar());
                };
                int before = logged();
                typeof(ITSBooking).GetMethod("ShowScheduleList", Flags).Invoke(booking, null);
                Assert.Equal(before + 1, logged());
            }
        }

        private static void SetField(object owner, string name, object value)
        {
            owner.GetType().GetField(name, Flags | BindingFlags.Public).SetValue(owner, value);
        }

        // A reset (ClearData) sets the 10 kg flag from the branch's 10 kg setting and the 25 kg flag
        // from its 25 kg setting.
        [Fact]
        public void ResetSetsTheTenAndTwentyFiveKgFlagsFromTheirOwnSettings()
        {
            DataRow branchRow = SyteVel.BranchRow;
            DataTable settings = new DataTable();
            settings.Columns.Add("Is_10KG", typeof(int));
            settings.Columns.Add("Is_25KG", typeof(int));
            SyteVel.BranchRow = settings.Rows.Add(0, 1);
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    typeof(ITSBooking).GetMethod("ClearData", Flags).Invoke(booking, new object[] { new Button() });
                    Assert.False(Field<bool>(booking, "IsTenKg"));
                    Assert.True(Field<bool>(booking, "IsTwentyFiveKg"));
                }
            }
            finally
            {
                SyteVel.BranchRow = branchRow;
            }
        }

        // A reset (ClearData) keeps the 40 kg flag of the branch's 40 kg setting; the auto payment
        // type setting goes to its own flag.
        [Fact]
        public void ResetKeepsTheFortyKgFlagOfItsOwnSetting()
        {
            DataRow branchRow = SyteVel.BranchRow;
            DataTable settings = new DataTable();
            settings.Columns.Add("Is_40KG", typeof(int));
            settings.Columns.Add("IsAutoPaymentType", typeof(int));
            SyteVel.BranchRow = settings.Rows.Add(0, 1);
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    typeof(ITSBooking).GetMethod("ClearData", Flags).Invoke(booking, new object[] { new Button() });
                    Assert.False(Field<bool>(booking, "IsFortyKg"));
                    Assert.True(Field<bool>(booking, "IsAutoPaymentType"));
                }
            }
            finally
            {
                SyteVel.BranchRow = branchRow;
            }
        }

        // An upgrade download that fails before it gives a result (no file names given) ends
        // without starting anything, and its completion does not fail.
        [Fact]
        public void UpgradeDownloadWithoutFileNamesEndsQuietly()
        {
            using (ITSBooking booking = new ITSBooking())
            {
                var work = new System.ComponentModel.DoWorkEventArgs(null);
                typeof(ITSBooking).GetMethod("bkgUpgrade_DoWork", Flags).Invoke(booking, new object[] { null, work });
                typeof(ITSBooking).GetMethod("bkgUpgrade_RunWorkerCompleted", Flags).Invoke(booking, new object[] { null, new System.ComponentModel.RunWorkerCompletedEventArgs(work.Result, null, false) });
            }
        }

        // Choosing a PNR fetches its amenities in the background (txt_PNRNo_SelectValue); the table
        // comes to the window on the window's own thread, when the fetch is done, not from the
        // fetching thread.
        [Fact]
        public void PnrAmenitiesReachTheWindowOnItsOwnThread()
        {
            UseProgramSettings();
            using (ITSBooking booking = new ITSBooking())
            {
                Field<TextBox>(booking, "txt_PNRNo").Text = "1";
                System.ComponentModel.BackgroundWorker fetch = Field<System.ComponentModel.BackgroundWorker>(booking, "bgw_FetchDatas");
                typeof(ITSBooking).GetMethod("txt_PNRNo_SelectValue", Flags).Invoke(booking, null);
                System.Threading.Thread.Sleep(3000);
                Assert.Null(Field<DataTable>(booking, "dt_Amenities"));
                for (int i = 0; i < 100 && fetch.IsBusy; i++)
                {
                    Application.DoEvents();
                    System.Threading.Thread.Sleep(50);
                }
                Assert.NotNull(Field<DataTable>(booking, "dt_Amenities"));
            }
        }

        // The per-person fare (FareCalculation) of a 0-1000 slab at 10 percent is 40 for 400; with
        // no fare settings it is 0, not the fare of the call before.
        [Fact]
        public void FareWithoutSettingsIsNotTheFareOfTheCallBefore()
        {
            DataTable settings = new DataTable();
            foreach (string column in new[] { "TFS_PASSTYPE", "TFS_EXCSERVICETYPE", "TFS_EXCVEHICLETYPE", "TFS_EXCPICKUPCITY", "TFS_FROMPAX", "TFS_TOPAX", "TFS_MINPCT", "TFS_FIXAMT" })
            {
                settings.Columns.Add(column);
            }
            settings.Rows.Add("N", 0, 0, 0, 0, 1000, 10, 0);
            using (ITSBooking booking = new ITSBooking())
            {
                MethodInfo fare = typeof(ITSBooking).GetMethod("FareCalculation", Flags);
                SetField(booking, "dt_TrnFareSettings", settings);
                Assert.Equal(40.0, fare.Invoke(booking, new object[] { 400.0 }));
                SetField(booking, "dt_TrnFareSettings", new DataTable());
                Assert.Equal(0.0, fare.Invoke(booking, new object[] { 400.0 }));
            }
        }

        // The timings at or after the picker's time (GetDataForGE) are found by the time of day, also
        // where the culture writes times in 12 hours: at 09:00, 14:30 is later and 08:00 earlier.
        [Fact]
        public void LaterTimingsAreFoundByTheTimeOfDay()
        {
            System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("en-US");
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    booking.DtpDateTime.Value = DateTime.Today.AddHours(9);
                    DataTable times = new DataTable();
                    foreach (string column in new[] { "JourneyDate", "D_Less", "Reaching_Time" })
                        times.Columns.Add(column);
                    times.Rows.Add(DateTime.Today.ToString("MM/dd/yyyy"), "", "08:00");
                    times.Rows.Add(DateTime.Today.ToString("MM/dd/yyyy"), "", "14:30");
                    object[] args = { times, null, 2, 0 };

                    typeof(ITSBooking).GetMethod("GetDataForGE", Flags).Invoke(booking, args);
                    Assert.Equal("(14:30 IF 2 AND 2)", args[1]);
                }
            }
            finally
            {
                System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            }
        }

        // The day's extra routes 12 and 15 (ProcessExtraRouteBySameDay) give a filter that leaves
        // out each of them, and keeps another route of that same day.
        [Fact]
        public void SameDayExtraRoutesAreEachLeftOut()
        {
            using (ITSBooking booking = new ITSBooking())
            {
                DataTable extra = new DataTable();
                extra.Columns.Add("TravelDate");
                extra.Columns.Add(clsOnlineDT.COL_ROUTE_ID);
                extra.Rows.Add(booking.DtpDateTime.Value.ToString("yyyy-MM-dd"), "12");
                extra.Rows.Add(booking.DtpDateTime.Value.ToString("yyyy-MM-dd"), "15");
                string filter;
                booking.ProcessExtraRouteBySameDay(extra, 0, out filter);
                DataTable routes = new DataTable();
                routes.Columns.Add("rId");
                routes.Columns.Add("sameDay", typeof(int));
                routes.Columns.Add("rActive", typeof(int));
                foreach (string rId in new[] { "12", "15", "20" })
                    routes.Rows.Add(rId, 0, 1);
                routes.DefaultView.RowFilter = filter;
                Assert.Equal("20", routes.DefaultView.Count == 1 ? routes.DefaultView[0]["rId"] : routes.DefaultView.Count);
            }
        }

        // Enter on the pickup combo's twin (CmbPickUpPoint, whose key handler rebinds a list to the
        // city table) keeps the pickup list and the pickup chosen in it.
        [Fact]
        public void EnterOnThePickupTwinKeepsThePickupChosen()
        {
            using (ITSBooking booking = new ITSBooking())
            {
                DataTable pickups = new DataTable();
                pickups.Columns.Add("Name");
                pickups.Columns.Add("Code", typeof(int));
                pickups.Rows.Add("Bus stand", 5);
                pickups.Rows.Add("Station", 7);
                ComboBox pickup = booking.cmbPickUpPoint;
                pickup.DataSource = pickups;
                pickup.DisplayMember = "Name";
                pickup.ValueMember = "Code";
                pickup.SelectedValue = 7;
                typeof(Control).GetMethod("OnKeyDown", Flags).Invoke(Field<ComboBox>(booking, "CmbPickUpPoint"), new object[] { new KeyEventArgs(Keys.Enter) });
                Assert.Same(pickups, pickup.DataSource);
                Assert.Equal(7, pickup.SelectedValue);
            }
        }

        // Reported on a PNR whose seat has no journey date: the transfer cannot send that date and
        // fails, and Yes to the question then tells that the report was not done.
        [Fact]
        public void FailedReportSaysSo()
        {
            int pnrNo;
            UseProgramSettings();
            using (var connection = ITSDatabase.GetConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, CD_SeatCode, TKTM_TicketStatus) VALUES (1, 1, 1, '5', 'CONFIRM'); SELECT max(JM_PNRNO) FROM tblBooking", connection))
            {
                pnrNo = Convert.ToInt32(command.ExecuteScalar());
            }
            using (ITSBooking booking = OpenBooking())
            {
                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = pnrNo.ToString();
                string shown = AnsweringYes(() => typeof(ITSBooking).GetMethod("btnReported_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));
                Assert.Contains("Do you want to report Ticket No.5?", shown);
                Assert.Contains("Reported transfer was not completed.", shown);
            }
        }

        // The day's trips (UpdateTripStatus) at noon, 30 minutes a trip stays open: the 10:00 trip
        // has left and is dropped, the 14:00 trip is kept.
        [Fact]
        public void TripsThatHaveLeftAreDropped()
        {
            int minutesForRoute = SyteVel.MinutesForRoute;
            SyteVel.MinutesForRoute = 30;
            try
            {
                using (ITSBooking booking = new ITSBooking())
                {
                    DateTime noon = DateTime.Today.AddHours(12);
                    booking.DtpDateTime.Value = noon;
                    SetField(booking, "cf26e84107df2f4860f1ee513f27cd9f8", noon);
                    SetField(booking, "c7ff103aad7833e6de90205c1a1a5da4c", noon);
                    DataTable trips = new DataTable();
                    foreach (string column in new[] { "Time", "PreAlert", "Ahead", "SEC_TYPE", "DepartureTime", "TimeCheck", "EndTiming", "RouteStatus", "SlNO" })
                        trips.Columns.Add(column);
                    trips.Rows.Add("14:00", "0", "0");
                    trips.Rows.Add("10:00", "0", "0");
                    trips = (DataTable)typeof(ITSBooking).GetMethod("UpdateTripStatus", Flags).Invoke(booking, new object[] { trips, "single" });
                    Assert.Equal("14:00", trips.Rows.Count == 1 ? trips.Rows[0]["Time"] : trips.Rows.Count);
                }
            }
            finally
            {
                SyteVel.MinutesForRoute = minutesForRoute;
            }
        }

        // Cancel asks with the PNR and its seats; answering No (the box closed) cancels nothing.
        // (The cancel itself, ITSDatabase.BookingCancel, calls a procedure whose name is hidden.)
        [Fact]
        public void CancelAsksWithThePnrsSeatsAndNoKeepsThem()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "31,32");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Assert.True(pnrNo > 0);

                string shown = Answering(() => typeof(ITSBooking).GetMethod("CancelBookingByPNR", Flags, null,
                    new[] { typeof(int), typeof(AppShared.BookingType), typeof(bool), typeof(bool), typeof(bool) }, null)
                    .Invoke(booking, new object[] { pnrNo, AppShared.BookingType.Confirm, false, false, true }));

                Assert.Contains("PNR No: " + pnrNo + "\nSeat No: 31,32", shown);
                Assert.Equal(2, Seats(pnrNo).Select("JM_TicketStatus = 'CONFIRM'").Length);
            }
        }

        // Modify: the seat left unticked in the edit panel is cancelled (Save Edit ->
        // CancelAndInsertNewTicket) and the seat kept is booked again under a new PNR. Nothing in
        // the program fills the edit panel, so the test puts the PNR's seats there.
        [Fact]
        public void ModifyCancelsTheUntickedSeat()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "51,52");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Field<TextBox>(booking, "TxtBookNo").Text = pnrNo.ToString();
                Panel editSeats = Field<Panel>(booking, "pnlEditSeats");
                editSeats.Controls.Add(new CheckBox { Text = "51", Checked = true });
                editSeats.Controls.Add(new CheckBox { Text = "52", Checked = false });

                string shown = AnsweringYes(() => typeof(ITSBooking).GetMethod("btnSaveEdit_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));

                DataTable oldSeats = Seats(pnrNo);
                Assert.True(oldSeats.Rows.Count == 1, shown);
                Assert.Equal("52", oldSeats.Rows[0]["SeatNo"].ToString());
                Assert.Equal("CANCEL", oldSeats.Rows[0]["JM_TicketStatus"]);
                Assert.Equal("51", Seats(pnrNo + 1).Rows[0]["SeatNo"].ToString());
            }
        }

        // Modify whose cancel amounts cannot be worked out (the unticked seat 53 has no row of the
        // PNR, so no seat row is found for it) stops there: nothing is cancelled or booked again.
        [Fact]
        public void ModifyWhoseCancelAmountsFailSavesNothing()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "54,55");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Field<TextBox>(booking, "TxtBookNo").Text = pnrNo.ToString();
                Panel editSeats = Field<Panel>(booking, "pnlEditSeats");
                editSeats.Controls.Add(new CheckBox { Text = "54", Checked = true });
                editSeats.Controls.Add(new CheckBox { Text = "55", Checked = true });
                editSeats.Controls.Add(new CheckBox { Text = "53", Checked = false });

                string shown = AnsweringYes(() => typeof(ITSBooking).GetMethod("btnSaveEdit_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));

                Assert.True(Seats(pnrNo).Select("JM_TicketStatus = 'CONFIRM'").Length == 2, shown);
            }
        }

        // A phone ticket is confirmed (held) only from its own route: with another route chosen
        // the window says which route it belongs to. (The hold itself,
        // ITSDatabase.PutPhoneTicketOnHold, calls a procedure whose name is hidden.)
        [Fact]
        public void PhoneTicketIsConfirmedOnlyOnItsRoute()
        {
            using (ITSBooking booking = OpenBooking())
            {
                // PNR 3 of the seed: a phone booking Mumbai - Pune; no cities chosen.
                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = "3";

                string shown = Answering(() => typeof(ITSBooking).GetMethod("PH_Phoneticket_Confirm", Flags, null,
                    new[] { typeof(bool), typeof(int) }, null).Invoke(booking, new object[] { true, 0 }));

                Assert.Contains("This Ticket is doing MUMBAI to PUNE. Please Select the same Route and Continue!", shown);
            }
        }

        // A phone ticket is refused also when only one of its two cities differs from the chosen
        // route: with From Mumbai chosen and no To city, PNR 3 (Mumbai - Pune) is not held.
        [Fact]
        public void PhoneTicketIsRefusedWhenOnlyItsFromCityIsChosen()
        {
            using (ITSBooking booking = OpenBooking())
            {
                DataTable cities = new DataTable();
                cities.Columns.Add("CityID", typeof(int));
                cities.Columns.Add("CityName", typeof(string));
                cities.Rows.Add(1, "Mumbai");
                booking.cmbFromCity.DisplayMember = "CityName";
                booking.cmbFromCity.ValueMember = "CityID";
                booking.cmbFromCity.DataSource = cities;
                booking.cmbFromCity.SelectedValue = 1;
                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = "3";

                string shown = Answering(() => typeof(ITSBooking).GetMethod("PH_Phoneticket_Confirm", Flags, null,
                    new[] { typeof(bool), typeof(int) }, null).Invoke(booking, new object[] { true, 0 }));

                Assert.Equal(1, AppShared.ConvertToInt32(booking.cmbFromCity.SelectedValue));
                Assert.Contains("This Ticket is doing MUMBAI to PUNE. Please Select the same Route and Continue!", shown);
            }
        }

        // The Search Pnr button runs the window's search (DisplayAvailabilty, ITSBooking.DisplayAvailability.cs)
        // in the mode of the journey type list: by PNR the PNR's seats are listed.
        [Fact]
        public void SearchByPnrListsThePnrsSeats()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "61,62");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                booking.Show();
                Field<ComboBox>(booking, "cmbJourneyType").SelectedValue = (int)AppShared.JourneyType.PNRNo;
                Field<TextBox>(booking, "txtPNR").Text = pnrNo.ToString();

                string shown = Answering(() => Field<Button>(booking, "btnSearchPnr").PerformClick());

                DataTable listed = (DataTable)Field<DataGridView>(booking, "dgvBookings").DataSource;
                Assert.True(listed != null, shown);
                Assert.Equal(new[] { "61", "62" }, new[] { listed.Rows[0]["SeatNo"].ToString(), listed.Rows[1]["SeatNo"].ToString() });
                Assert.Equal(pnrNo.ToString(), Field<TextBox>(booking, "txtPNRNo").Text);
            }
        }

        // A source's ticket list (ItsTiketingDisplay, the bound dtDiplay) of an adult and a child:
        // bus, sleeper and booking sources list each ticket once under its fare-group row, with the
        // passenger name masked, and keep their layout's name. (The grid's later column settings
        // need columns this short table lacks; the list is what is checked.)
        [Fact]
        public void TicketListShowsEachTicketOnceMasked()
        {
            UseProgramSettings();
            foreach (string[] source in new[] { new[] { "odbus_bd", "odbus_bd" }, new[] { "odbus_bd_mhenika", "odbus_bd" },
                new[] { "odbkc_bd", "odbkc_bd" }, new[] { "booking_bus", "booking_bus" } })
            {
                DataTable tickets = new DataTable(source[0]);
                foreach (string column in ("faretype tname ttel dpt_name Arr_name returnno fdesc busid sale_time DocumentID Roundtrip sourcesale VoucherCode "
                    + "bording_time departTime arrivalTime date_depart_org_c CreateDateSql counterCodeBooking dateOriginalDeparture routeOriginalName "
                    + "CalendarDay BookingTime mi_member_no longitude_Depart latitude_Depart longitude_Arrival latitude_Arrival assignment TicketCode "
                    + "tcard_name start_discount end_discount confirmDate ลำดับ DptSt DptSt_1 ArrSt dpt Arrt ทะเบียน rno สายรถ หมายเลขรถ countTicket "
                    + "ที่นั่ง ผู้โดยสาร tcard เบอร์โทร CreateDate เวลาขาย เวลาขึ้น เวลารถ เวลาทำรายการ เวลายืนยัน source CaptainCode").Split(' '))
                    tickets.Columns.Add(column, typeof(string));
                tickets.Rows.Add("Adult", "Somchai Jaidee", "0812345678");
                tickets.Rows.Add("Child", "Malee Jaidee", "0898765432");

                using (ITSBooking booking = new ITSBooking())
                {
                    typeof(ITSBooking).GetMethod("ItsTiketingDisplay", Flags).Invoke(booking, new object[] { tickets });

                    DataTable listed = Field<DataTable>(booking, "dtDiplay");
                    Assert.Equal(source[1], listed.TableName);
                    Assert.Equal(4, listed.Rows.Count);
                    foreach (DataRow row in listed.Rows)
                        Assert.Equal("XXXXXXXXXXXXX", row["ผู้โดยสาร"]);
                    Assert.Equal("XXXXXXXX345678", listed.Rows[1]["เบอร์โทร"]);
                }
            }
        }

        // Re-Print (the LinkRePrint link) asks to print the ticket of the PNR in the PNR box again;
        // Yes prints it through the Crystal stand-in, and the print is counted (gen_TicketCount).
        [Fact]
        public void RePrintPrintsThePnrsTicket()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "63,64");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = pnrNo.ToString();
                bool allowRePrint = AppShared.UserRightsGA.AllowRePrint;
                AppShared.UserRightsGA.AllowRePrint = true;
                string shown;
                try
                {
                    LinkLabel rePrint = Field<LinkLabel>(booking, "LinkRePrint");
                    shown = AnsweringYes(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Flags).Invoke(rePrint, new object[] { new LinkLabelLinkClickedEventArgs(null) }));
                }
                finally
                {
                    AppShared.UserRightsGA.AllowRePrint = allowRePrint;
                }

                Assert.Contains("Do u want to take Re-Print of PNR No: " + pnrNo + ".", shown);
                // Mono's PrintDocument needs an installed (CUPS) printer: without one it stops on
                // "No printers are installed" before the print is counted.
                Assert.Equal(System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0 ? 1 : 0, PrintCount(pnrNo));
            }
        }

        // The ticket exported through the Crystal Reports stand-in lists the PNR's seats.
        [Fact]
        public void TicketIsExportedWithItsSeats()
        {
            using (ITSBooking booking = OpenBooking())
            {
                Book(booking, "41,42");
                int pnrNo = AppShared.ConvertToInt32(AppShared.CurrentBookingStatusMsg);
                string file = AppDomain.CurrentDomain.BaseDirectory + pnrNo + ".pdf";
                File.Delete(file);

                Answering(() => ITSPrint.PrintTicketByPNRNo(pnrNo, true));

                string ticket = File.ReadAllText(file);
                Assert.Contains("41", ticket);
                Assert.Contains("42", ticket);
                Assert.Contains("Test Passenger", ticket);
                File.Delete(file);
            }
        }
    }
}
