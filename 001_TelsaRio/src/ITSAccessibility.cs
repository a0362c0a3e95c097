using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSAccessibility : Form
    {
        // Control state on load
        private void ITSAccessibility_Load(object sender, EventArgs e)
        {
            // Booking booleans
            c14aaabd83c3a1b065b0d018b90d83506.Checked = AppShared.UserRightsBoooking.BookingConfirmTKT;
            // Each box mirrors one flag as it stands when the form loads; nothing here writes a
            // box back to the flags, so ticking one only changes the display.
            c6853e313c3b2259dba937507c0963229.Checked = AppShared.UserRightsBoooking.ModifyConfirmTKT;
            c446031161eaa3f06000aebf75248fba3.Checked = AppShared.UserRightsBoooking.CancelConfirmTKT;
            c5835a2599252a99e636bbf93b11de6ec.Checked = AppShared.UserRightsBoooking.BookingPhoneTKT;
            c35d7c23e93345115eeb0cea74d153052.Checked = AppShared.UserRightsBoooking.ModifyPhoneTKT;
            c1253f164c7b066a45d02e4c49d776d2c.Checked = AppShared.UserRightsBoooking.CancelPhoneTKT;
            c3cd733ebc2afd37543a2340b6f7e446f.Checked = AppShared.UserRightsBoooking.BookingAgentTKT;
            cc0d2aefb8348ea68fd61c6281bdcc304.Checked = AppShared.UserRightsBoooking.ModifyAgentTKT;
            c18a7784fff03894a5c3b598b0be95282.Checked = AppShared.UserRightsBoooking.CancelAgentTKT;
            c44c5d8e4a414295effa1cfee25ac3f8a.Checked = AppShared.UserRightsBoooking.BookingBranchTKT;
            c7ecc2b187fa93a8ef68c213fdbf33327.Checked = AppShared.UserRightsBoooking.ModifyBranchTKT;
            c76972d933d73f47af6ea8c93f164365e.Checked = AppShared.UserRightsBoooking.CancelBranchTKT;
            ca131f9127840494940693e798a83150b.Checked = AppShared.UserRightsBoooking.BookingGuestTKT;
            cccf7f6d790c07d3a3d4ae9aee348a2f5.Checked = AppShared.UserRightsBoooking.ModifyGuestTKT;
            cdf120eee09cd00fb027aa83a8c82dfcd.Checked = AppShared.UserRightsBoooking.CancelGuestTKT;
            c1cdae6b809c81bbc22f40ad921e59fac.Checked = AppShared.UserRightsBoooking.BookingBankCardTKT;
            cf801393e9131f725d19fc9a87c62fddc.Checked = AppShared.UserRightsBoooking.ModifyBankCardTKT;
            ca8fb2c9e9676843493bab57367812c40.Checked = AppShared.UserRightsBoooking.CancelBankCardTKT;
            cf0b1a385cbe3296c7aa4bfb4632dfb0b.Checked = AppShared.UserRightsBoooking.BookingCompanyCardTKT;
            cd4d4d5890db21882e65203cf032649f6.Checked = AppShared.UserRightsBoooking.ModifyCompanyCardTKT;
            c4577f5d3eb11cf22d505710fea6aeee1.Checked = AppShared.UserRightsBoooking.CancelCompanyCardTKT;
            cc6274ad319aa33c27fca05979a78cc4c.Checked = AppShared.UserRightsBoooking.BookingAgentQuotaTKT;
            cef5c497ad6ee5fa84edac5166b749c01.Checked = AppShared.UserRightsBoooking.ModifyAgentQuotaTKT;
            c2dac000eeb66790953a92a740e5c2d74.Checked = AppShared.UserRightsBoooking.CancelAgentQuotaTKT;
            c5c0af23032c947d97b07e77c2735df9f.Checked = AppShared.UserRightsBoooking.BookingOpenTKT;
            cb38c8ab3be80c488ce97fe9c8a57c5e3.Checked = AppShared.UserRightsBoooking.ModifyOpenTKT;
            cfa3670ab18b421042ce9c3ad05527e50.Checked = AppShared.UserRightsBoooking.CancelOpenTKT;
            cb77392f7bd134c5d92bbd5a03ed28266.Checked = AppShared.UserRightsBoooking.BookingWaitingTKT;
            cfa910804ca8accaba2801f6b06d87bb3.Checked = AppShared.UserRightsBoooking.ModifyWaitingTKT;
            ceebe404492ef282ea6d53b583064add7.Checked = AppShared.UserRightsBoooking.CancelWaitingTKT;

            // Pumps queued window messages so the form can repaint between batches. Queued input,
            // including KeyUp, is handled here too, so the form may close before the rest of Load
            // has run.
            Application.DoEvents();

            // Other branch booleans
            c7cb32be48a5a61d3516c3585c87b9785.Checked = AppShared.UserRightsOtherBranch.ModifyConfirmTKT;
            c5721244a2dbbf15d30a48695ba4be235.Checked = AppShared.UserRightsOtherBranch.CancelConfirmTKT;
            c0733c6681200e90aa5c0a387b83540f5.Checked = AppShared.UserRightsOtherBranch.ModifyPhoneTKT;
            cfba97dc540ba8cf43bb9a72aa50180fd.Checked = AppShared.UserRightsOtherBranch.CancelPhoneTKT;
            c8e680bd77532d2f64a522cb8721e9c0a.Checked = AppShared.UserRightsOtherBranch.ModifyAgentTKT;
            ccc09ca8975f33e2a7254e247d39ab30e.Checked = AppShared.UserRightsOtherBranch.CancelAgentTKT;
            c0c504ebea5194fa3c3013f9d759b3d8b.Checked = AppShared.UserRightsOtherBranch.ModifyBranchTKT;
            c1abf8e9f9fc174847f7a25b7df3179a8.Checked = AppShared.UserRightsOtherBranch.CancelBranchTKT;
            cb32dfc9482deb99fd7f88d59fb56c0ff.Checked = AppShared.UserRightsOtherBranch.ModifyGuestTKT;
            cca2d5743c83839ca8a3105a08bae2667.Checked = AppShared.UserRightsOtherBranch.CancelGuestTKT;
            cf5f53eaf68161cdd9d5cc034b518def6.Checked = AppShared.UserRightsOtherBranch.ModifyBankCardTKT;
            c4fe7a455a727b498bf7e248119796b12.Checked = AppShared.UserRightsOtherBranch.CancelBankCardTKT;
            c6c6b5450246061c89e5f5812517bdf6b.Checked = AppShared.UserRightsOtherBranch.ModifyCompanyCardTKT;
            ce7d55ef897d502d2af45474f9eb8fd42.Checked = AppShared.UserRightsOtherBranch.CancelCompanyCardTKT;
            ce11b93cb304ab74f6941c2ee37b5edaa.Checked = AppShared.UserRightsOtherBranch.ModifyAgentQuotaTKT;
            ca04345dbf0222993b63f84e983e42dba.Checked = AppShared.UserRightsOtherBranch.CancelAgentQuotaTKT;
            c50ccf953e5f47a003e60675abe3f47ff.Checked = AppShared.UserRightsOtherBranch.ModifyOpenTKT;
            c7729bf239750eb15874721b545250b32.Checked = AppShared.UserRightsOtherBranch.CancelOpenTKT;
            c26a6b42703d6ee60a98edeb6557b3421.Checked = AppShared.UserRightsOtherBranch.ModifyWaitingTKT;
            cfc325d8b5ba7a7c1ec51348bf7fcc142.Checked = AppShared.UserRightsOtherBranch.CancelWaitingTKT;

            // Same message pump as above, between the other-branch and the API batches.
            Application.DoEvents();

            // API / phone / online agent booleans
            c91e02b80856106bbe90db1c6abfc6b31.Checked = AppShared.UserRightsBoooking.BookingAPITKT;
            cb928d1e7f750fa38b9dcd49a775be249.Checked = AppShared.UserRightsBoooking.ModifyAPITKT;
            c86dd3f7738dddb7872542fe1307d0b11.Checked = AppShared.UserRightsBoooking.CancelAPITKT;
            ccd1c704ad3c4bde115f6a2f64dc08845.Checked = AppShared.UserRightsBoooking.BookingB2CTKT;
            cc81c07684017eb44ad62c2ac8f98bc58.Checked = AppShared.UserRightsBoooking.ModifyB2CTKT;
            c763f81d4d815f7c6eb6206bff9ff7085.Checked = AppShared.UserRightsBoooking.CancelB2CTKT;
            ceadfc8bb94f78e5aadd3958a2b263641.Checked = AppShared.UserRightsBoooking.BookingOnlineAgentTKT;
            c97854676dcb1efe13e38dc1ea6a93d0b.Checked = AppShared.UserRightsBoooking.ModifyOnlineAgentTKT;
            ca6f7bd97ca1b2f17f412897d60f1eb6f.Checked = AppShared.UserRightsBoooking.CancelOnlineAgentTKT;
            cfd5fa4097fda7fafa377107a4ea0147b.Checked = AppShared.UserRightsBoooking.BookingAPIPhoneTKT;
            c6a02d57422f661a0c976f73db3b40b47.Checked = AppShared.UserRightsBoooking.ModifyAPIPhoneTKT;
            c4e35a1e9b119524105558d92836fb21a.Checked = AppShared.UserRightsBoooking.CancelAPIPhoneTKT;
            c1e709ebca05a3bb84f13ea8101fdc5da.Checked = AppShared.UserRightsBoooking.ModifyOnlineAgentPhoneTKT;
            c3293151ff644a9b436ab8cc6722b6ffd.Checked = AppShared.UserRightsBoooking.CancelOnlineAgentPhoneTKT;
            c9693a3233bf13693b73afaacb736c75e.Checked = AppShared.UserRightsBoooking.ModifyAgentCompanyCard;
            c52e7fefaeed1ce3c661fd20ab3a71fbe.Checked = AppShared.UserRightsBoooking.CancelAgentCompanyCard;

            // GA booleans
            c65aad9bca2912b11323b3cf911f6e2b6.Checked = AppShared.UserRightsGA.AllowArrangementXFer;
            cc8c8d342c8f91e58bf0bb3be6049ec98.Checked = AppShared.UserRightsGA.AllowRouteXFer;
            c120483c8cdfbdb5aca8c4932ce7a4ad3.Checked = AppShared.UserRightsGA.AllowChartSMS;
            // This box and the next two take values from SyteVel rather than
            // AppShared.UserRightsGA, so they show a setting rather than a right of this user.
            c2698825d10ffc455cf6405d61c327a55.Checked = SyteVel.CompanySMSActive;
            ca7ef48d7f08bfb18e4dfb864be3742c0.Checked = SyteVel.AllowChartSMS;
            c8ba985277c65b609014d6669095062c6.Checked = SyteVel.HasPhoneAutoCancel;
            c1b6d1b5ddeb5dbe3a69ea92fa3b69f2f.Checked = AppShared.UserRightsGA.AllowFareChange;
            c7d0b45be17056debd2d03b4656216283.Checked = AppShared.UserRightsGA.AllowRePrint;
            c85a7035cb213b314379011f81f3cc86e.Checked = AppShared.UserRightsGA.AllowStopBooking;
            cc5600366d64081dd635979cd8ea24099.Checked = AppShared.UserRightsGA.ShowAllRoute;
            c54805f3dc366a433f13e23cc97557708.Checked = AppShared.UserRightsGA.AllowModifyBFMin;
            c7c333f0d0e384c8940dc97ba1c23cf71.Checked = AppShared.UserRightsGA.AllowCancelBFmin;
            c17fffd875a8f59230ab92e97486cb1fd.Checked = AppShared.UserRightsGA.AllowBookingAFMin;
            c2dac000eeb66790953a92a740e5c2d74.Checked = AppShared.UserRightsGA.AllowCancelAgentQuota;
            c35c62a179392c125f06462d6a49e382a.Checked = AppShared.UserRightsGA.AllowBackDateCancel;
            c3b319b346539cc2d7c289243db8ddc50.Checked = AppShared.UserRightsGA.ShowUserCollection;
            cf8ba91b158e53a3a3b8869e136217573.Checked = SyteVel.ShowStopBookingRoute;
            // These two values go through AppShared.ConvertToBoolean before assignment, unlike the
            // flags above, which are assigned directly.
            c57c58515b033b08cadfab6d7a994878e.Checked = AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowKMEntry);
            cdd0b80d030f281d7e514a1444bcd783f.Checked = AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPetrolPumpModule);

            // Reports view booleans
            c45892ced214aa72d3b45da279c4a2c85.Checked = AppShared.UserRightsForReportsView.AllowCityPickUpWiseChart;
            c1d1e8a12aa837a3356c49d4bce34de89.Checked = AppShared.UserRightsForReportsView.AllowSubRouteWise;
            cb85b4765903663403f106c27639996be.Checked = AppShared.UserRightsForReportsView.AllowSubRouteWiseTicketCount;
            c4b6cdb34502f24d43c56d103db400fa3.Checked = AppShared.UserRightsForReportsView.AllowBranchUserWiseCollection;
            cf68bf583d1fed7f039ff87d8d33a1cd2.Checked = AppShared.UserRightsForReportsView.AllowSeatNumberWiseChart;
            c20de89b60b7a93bb8329fb2f8e173f86.Checked = AppShared.UserRightsForReportsView.AllowCityDropUpWiseChart;
            c725367349f76a6b227979886268da46f.Checked = AppShared.UserRightsForReportsView.AllowMainRouteWiseChart;
            ca573b06c8f78a733fff54b7b1d4c15e8.Checked = AppShared.UserRightsForReportsView.AllowSeatAllocationChart;
            c55c76e7128cdf2e5b703fa8632d4c5fc.Checked = AppShared.UserRightsForReportsView.AllowTimeBranchWiseMemo;
            c087b6a3c83a8c5138c1f784ea951bda7.Checked = AppShared.UserRightsForReportsView.AllowTimeAllBranchWiseMemo;
            c12e5966d4ef6b40ff0e0c9ce2d1c79e6.Checked = AppShared.UserRightsForReportsView.AllowAllDayMemo;
            c07302aae9b7e6b1ffa26aab1b73ece7d.Checked = AppShared.UserRightsForReportsView.AllowAllDayMemoBranchWise;
            c5a8ec8e53648c9816b0fd9f7b62f98e3.Checked = AppShared.UserRightsForReportsView.AllowBooking_Cancel_ReportByRouteTime;
            c01d5d8c101dbeea5e4843a506f98372a.Checked = AppShared.UserRightsForReportsView.AllowSeatArrangementReport;

            // Same message pump, before the dates are worked out.
            Application.DoEvents();

            // Dates
            DateTime fromDate = AppShared.GetServerDateTime;
            // DateTime is a value type, so routeTime and toDate are independent copies, and
            // shifting fromDate below leaves them unchanged.
            DateTime routeTime = fromDate;
            DateTime toDate = fromDate;
            // The setting is negated to go back in time. For a server time of 10 Mar 10:00 with
            // BackDateDayShow 2, fromDate is 8 Mar 10:00. A negative setting would move it forward
            // instead.
            fromDate = fromDate.AddDays(-SyteVel.BackDateDayShow);
            // With AdvancedDateDayShow 30 and the same server time, toDate is 9 Apr 10:00. Both
            // pickers keep the time of day along with the date.
            toDate = toDate.AddDays(SyteVel.AdvancedDateDayShow);
            // The values are set before Format and CustomFormat, so the pickers hold the range
            // whichever format is applied next.
            ca4e1073b1900d19fb06bdd99d5d042aa.Value = fromDate;
            c99bfe261c57c8a040f0c32570d6fb4a4.Value = toDate;
            // The Format value comes from a lookup through A and is cast to DateTimePickerFormat.
            // Both pickers share the same CustomFormat string.
            ca4e1073b1900d19fb06bdd99d5d042aa.Format = (DateTimePickerFormat)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68306);
            ca4e1073b1900d19fb06bdd99d5d042aa.CustomFormat = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28338);
            c99bfe261c57c8a040f0c32570d6fb4a4.Format = (DateTimePickerFormat)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68310);
            c99bfe261c57c8a040f0c32570d6fb4a4.CustomFormat = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(28338);
            // The cutoff is the server time minus MinutesForRoute. For example, 10:00 with 45
            // minutes gives 09:15.
            routeTime = routeTime.AddMinutes(-SyteVel.MinutesForRoute);
            // The label is a fixed prefix followed by the cutoff, formatted with a pattern string
            // fetched through A.
            cf762cd476779b5c866ae9b89b7e953e3.Text = A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(138200)
                + routeTime.ToString(A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(138245));

            // A final pump lets the date pickers and label repaint before Load returns.
            Application.DoEvents();
        }

        private void ITSAccessibility_KeyUp(object sender, KeyEventArgs e)
        {
            // Only the key whose code is fetched through A and cast to Keys closes the window. Any
            // other key released here is ignored.
            if (e.KeyCode == (Keys)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(68314))
            {
                this.Close();
            }
        }

        /// <summary>
        /// The disposing branch releases the field shown only when called from Dispose, not from a
        /// finalizer. It is null-checked because it may never have been created.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (c07526ae4f4ed817167a84f1216e2b29c != null)
                {
                    c07526ae4f4ed817167a84f1216e2b29c.Dispose();
                }
            }
            // The base call always runs, on both paths, so the form's own controls and handle are
            // still released.
            base.Dispose(disposing);
        }
    }
}
