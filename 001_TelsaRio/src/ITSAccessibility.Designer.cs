using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    // Designer part of the rights window: one box a right, named after the right it shows
    // (ITSAccessibility_Load), the two dates of the booking range and the route time.
    public partial class ITSAccessibility
    {
        private IContainer c07526ae4f4ed817167a84f1216e2b29c;
        private FlowLayoutPanel pnlRights;
        private DateTimePicker ca4e1073b1900d19fb06bdd99d5d042aa, c99bfe261c57c8a040f0c32570d6fb4a4;
        private Label cf762cd476779b5c866ae9b89b7e953e3;
        private CheckBox c57c58515b033b08cadfab6d7a994878e, cdd0b80d030f281d7e514a1444bcd783f;
        private CheckBox c14aaabd83c3a1b065b0d018b90d83506, c6853e313c3b2259dba937507c0963229, c446031161eaa3f06000aebf75248fba3, c5835a2599252a99e636bbf93b11de6ec;
        private CheckBox c35d7c23e93345115eeb0cea74d153052, c1253f164c7b066a45d02e4c49d776d2c, c3cd733ebc2afd37543a2340b6f7e446f, cc0d2aefb8348ea68fd61c6281bdcc304;
        private CheckBox c18a7784fff03894a5c3b598b0be95282, c44c5d8e4a414295effa1cfee25ac3f8a, c7ecc2b187fa93a8ef68c213fdbf33327, c76972d933d73f47af6ea8c93f164365e;
        private CheckBox ca131f9127840494940693e798a83150b, cccf7f6d790c07d3a3d4ae9aee348a2f5, cdf120eee09cd00fb027aa83a8c82dfcd, c1cdae6b809c81bbc22f40ad921e59fac;
        private CheckBox cf801393e9131f725d19fc9a87c62fddc, ca8fb2c9e9676843493bab57367812c40, cf0b1a385cbe3296c7aa4bfb4632dfb0b, cd4d4d5890db21882e65203cf032649f6;
        private CheckBox c4577f5d3eb11cf22d505710fea6aeee1, cc6274ad319aa33c27fca05979a78cc4c, cef5c497ad6ee5fa84edac5166b749c01, c2dac000eeb66790953a92a740e5c2d74;
        private CheckBox c5c0af23032c947d97b07e77c2735df9f, cb38c8ab3be80c488ce97fe9c8a57c5e3, cfa3670ab18b421042ce9c3ad05527e50, cb77392f7bd134c5d92bbd5a03ed28266;
        private CheckBox cfa910804ca8accaba2801f6b06d87bb3, ceebe404492ef282ea6d53b583064add7, c7cb32be48a5a61d3516c3585c87b9785, c5721244a2dbbf15d30a48695ba4be235;
        private CheckBox c0733c6681200e90aa5c0a387b83540f5, cfba97dc540ba8cf43bb9a72aa50180fd, c8e680bd77532d2f64a522cb8721e9c0a, ccc09ca8975f33e2a7254e247d39ab30e;
        private CheckBox c0c504ebea5194fa3c3013f9d759b3d8b, c1abf8e9f9fc174847f7a25b7df3179a8, cb32dfc9482deb99fd7f88d59fb56c0ff, cca2d5743c83839ca8a3105a08bae2667;
        private CheckBox cf5f53eaf68161cdd9d5cc034b518def6, c4fe7a455a727b498bf7e248119796b12, c6c6b5450246061c89e5f5812517bdf6b, ce7d55ef897d502d2af45474f9eb8fd42;
        private CheckBox ce11b93cb304ab74f6941c2ee37b5edaa, ca04345dbf0222993b63f84e983e42dba, c50ccf953e5f47a003e60675abe3f47ff, c7729bf239750eb15874721b545250b32;
        private CheckBox c26a6b42703d6ee60a98edeb6557b3421, cfc325d8b5ba7a7c1ec51348bf7fcc142, c91e02b80856106bbe90db1c6abfc6b31, cb928d1e7f750fa38b9dcd49a775be249;
        private CheckBox c86dd3f7738dddb7872542fe1307d0b11, ccd1c704ad3c4bde115f6a2f64dc08845, cc81c07684017eb44ad62c2ac8f98bc58, c763f81d4d815f7c6eb6206bff9ff7085;
        private CheckBox ceadfc8bb94f78e5aadd3958a2b263641, c97854676dcb1efe13e38dc1ea6a93d0b, ca6f7bd97ca1b2f17f412897d60f1eb6f, cfd5fa4097fda7fafa377107a4ea0147b;
        private CheckBox c6a02d57422f661a0c976f73db3b40b47, c4e35a1e9b119524105558d92836fb21a, c1e709ebca05a3bb84f13ea8101fdc5da, c3293151ff644a9b436ab8cc6722b6ffd;
        private CheckBox c9693a3233bf13693b73afaacb736c75e, c52e7fefaeed1ce3c661fd20ab3a71fbe, c65aad9bca2912b11323b3cf911f6e2b6, cc8c8d342c8f91e58bf0bb3be6049ec98;
        private CheckBox c120483c8cdfbdb5aca8c4932ce7a4ad3, c2698825d10ffc455cf6405d61c327a55, ca7ef48d7f08bfb18e4dfb864be3742c0, c8ba985277c65b609014d6669095062c6;
        private CheckBox c1b6d1b5ddeb5dbe3a69ea92fa3b69f2f, c7d0b45be17056debd2d03b4656216283, c85a7035cb213b314379011f81f3cc86e, cc5600366d64081dd635979cd8ea24099;
        private CheckBox c54805f3dc366a433f13e23cc97557708, c7c333f0d0e384c8940dc97ba1c23cf71, c17fffd875a8f59230ab92e97486cb1fd, c35c62a179392c125f06462d6a49e382a;
        private CheckBox c3b319b346539cc2d7c289243db8ddc50, cf8ba91b158e53a3a3b8869e136217573, c45892ced214aa72d3b45da279c4a2c85, c1d1e8a12aa837a3356c49d4bce34de89;
        private CheckBox cb85b4765903663403f106c27639996be, c4b6cdb34502f24d43c56d103db400fa3, cf68bf583d1fed7f039ff87d8d33a1cd2, c20de89b60b7a93bb8329fb2f8e173f86;
        private CheckBox c725367349f76a6b227979886268da46f, ca573b06c8f78a733fff54b7b1d4c15e8, c55c76e7128cdf2e5b703fa8632d4c5fc, c087b6a3c83a8c5138c1f784ea951bda7;
        private CheckBox c12e5966d4ef6b40ff0e0c9ce2d1c79e6, c07302aae9b7e6b1ffa26aab1b73ece7d, c5a8ec8e53648c9816b0fd9f7b62f98e3, c01d5d8c101dbeea5e4843a506f98372a;

        public ITSAccessibility()
        {
            InitializeComponent();
        }

        private CheckBox NewRight(string text)
        {
            CheckBox box = new CheckBox();
            box.AutoCheck = false;
            box.Size = new Size(230, 20);
            box.Text = text;
            this.pnlRights.Controls.Add(box);
            return box;
        }

        private void InitializeComponent()
        {
            this.c07526ae4f4ed817167a84f1216e2b29c = new Container();
            this.ca4e1073b1900d19fb06bdd99d5d042aa = new DateTimePicker();
            this.ca4e1073b1900d19fb06bdd99d5d042aa.Location = new Point(12, 12);
            this.c99bfe261c57c8a040f0c32570d6fb4a4 = new DateTimePicker();
            this.c99bfe261c57c8a040f0c32570d6fb4a4.Location = new Point(230, 12);
            this.cf762cd476779b5c866ae9b89b7e953e3 = new Label();
            this.cf762cd476779b5c866ae9b89b7e953e3.AutoSize = true;
            this.cf762cd476779b5c866ae9b89b7e953e3.Location = new Point(450, 16);
            this.pnlRights = new FlowLayoutPanel();
            this.pnlRights.AutoScroll = true;
            this.pnlRights.Location = new Point(12, 44);
            this.pnlRights.Size = new Size(960, 560);
            this.c14aaabd83c3a1b065b0d018b90d83506 = NewRight("BookingConfirmTKT");
            this.c6853e313c3b2259dba937507c0963229 = NewRight("ModifyConfirmTKT");
            this.c446031161eaa3f06000aebf75248fba3 = NewRight("CancelConfirmTKT");
            this.c5835a2599252a99e636bbf93b11de6ec = NewRight("BookingPhoneTKT");
            this.c35d7c23e93345115eeb0cea74d153052 = NewRight("ModifyPhoneTKT");
            this.c1253f164c7b066a45d02e4c49d776d2c = NewRight("CancelPhoneTKT");
            this.c3cd733ebc2afd37543a2340b6f7e446f = NewRight("BookingAgentTKT");
            this.cc0d2aefb8348ea68fd61c6281bdcc304 = NewRight("ModifyAgentTKT");
            this.c18a7784fff03894a5c3b598b0be95282 = NewRight("CancelAgentTKT");
            this.c44c5d8e4a414295effa1cfee25ac3f8a = NewRight("BookingBranchTKT");
            this.c7ecc2b187fa93a8ef68c213fdbf33327 = NewRight("ModifyBranchTKT");
            this.c76972d933d73f47af6ea8c93f164365e = NewRight("CancelBranchTKT");
            this.ca131f9127840494940693e798a83150b = NewRight("BookingGuestTKT");
            this.cccf7f6d790c07d3a3d4ae9aee348a2f5 = NewRight("ModifyGuestTKT");
            this.cdf120eee09cd00fb027aa83a8c82dfcd = NewRight("CancelGuestTKT");
            this.c1cdae6b809c81bbc22f40ad921e59fac = NewRight("BookingBankCardTKT");
            this.cf801393e9131f725d19fc9a87c62fddc = NewRight("ModifyBankCardTKT");
            this.ca8fb2c9e9676843493bab57367812c40 = NewRight("CancelBankCardTKT");
            this.cf0b1a385cbe3296c7aa4bfb4632dfb0b = NewRight("BookingCompanyCardTKT");
            this.cd4d4d5890db21882e65203cf032649f6 = NewRight("ModifyCompanyCardTKT");
            this.c4577f5d3eb11cf22d505710fea6aeee1 = NewRight("CancelCompanyCardTKT");
            this.cc6274ad319aa33c27fca05979a78cc4c = NewRight("BookingAgentQuotaTKT");
            this.cef5c497ad6ee5fa84edac5166b749c01 = NewRight("ModifyAgentQuotaTKT");
            this.c2dac000eeb66790953a92a740e5c2d74 = NewRight("CancelAgentQuotaTKT");
            this.c5c0af23032c947d97b07e77c2735df9f = NewRight("BookingOpenTKT");
            this.cb38c8ab3be80c488ce97fe9c8a57c5e3 = NewRight("ModifyOpenTKT");
            this.cfa3670ab18b421042ce9c3ad05527e50 = NewRight("CancelOpenTKT");
            this.cb77392f7bd134c5d92bbd5a03ed28266 = NewRight("BookingWaitingTKT");
            this.cfa910804ca8accaba2801f6b06d87bb3 = NewRight("ModifyWaitingTKT");
            this.ceebe404492ef282ea6d53b583064add7 = NewRight("CancelWaitingTKT");
            this.c7cb32be48a5a61d3516c3585c87b9785 = NewRight("ModifyConfirmTKT");
            this.c5721244a2dbbf15d30a48695ba4be235 = NewRight("CancelConfirmTKT");
            this.c0733c6681200e90aa5c0a387b83540f5 = NewRight("ModifyPhoneTKT");
            this.cfba97dc540ba8cf43bb9a72aa50180fd = NewRight("CancelPhoneTKT");
            this.c8e680bd77532d2f64a522cb8721e9c0a = NewRight("ModifyAgentTKT");
            this.ccc09ca8975f33e2a7254e247d39ab30e = NewRight("CancelAgentTKT");
            this.c0c504ebea5194fa3c3013f9d759b3d8b = NewRight("ModifyBranchTKT");
            this.c1abf8e9f9fc174847f7a25b7df3179a8 = NewRight("CancelBranchTKT");
            this.cb32dfc9482deb99fd7f88d59fb56c0ff = NewRight("ModifyGuestTKT");
            this.cca2d5743c83839ca8a3105a08bae2667 = NewRight("CancelGuestTKT");
            this.cf5f53eaf68161cdd9d5cc034b518def6 = NewRight("ModifyBankCardTKT");
            this.c4fe7a455a727b498bf7e248119796b12 = NewRight("CancelBankCardTKT");
            this.c6c6b5450246061c89e5f5812517bdf6b = NewRight("ModifyCompanyCardTKT");
            this.ce7d55ef897d502d2af45474f9eb8fd42 = NewRight("CancelCompanyCardTKT");
            this.ce11b93cb304ab74f6941c2ee37b5edaa = NewRight("ModifyAgentQuotaTKT");
            this.ca04345dbf0222993b63f84e983e42dba = NewRight("CancelAgentQuotaTKT");
            this.c50ccf953e5f47a003e60675abe3f47ff = NewRight("ModifyOpenTKT");
            this.c7729bf239750eb15874721b545250b32 = NewRight("CancelOpenTKT");
            this.c26a6b42703d6ee60a98edeb6557b3421 = NewRight("ModifyWaitingTKT");
            this.cfc325d8b5ba7a7c1ec51348bf7fcc142 = NewRight("CancelWaitingTKT");
            this.c91e02b80856106bbe90db1c6abfc6b31 = NewRight("BookingAPITKT");
            this.cb928d1e7f750fa38b9dcd49a775be249 = NewRight("ModifyAPITKT");
            this.c86dd3f7738dddb7872542fe1307d0b11 = NewRight("CancelAPITKT");
            this.ccd1c704ad3c4bde115f6a2f64dc08845 = NewRight("BookingB2CTKT");
            this.cc81c07684017eb44ad62c2ac8f98bc58 = NewRight("ModifyB2CTKT");
            this.c763f81d4d815f7c6eb6206bff9ff7085 = NewRight("CancelB2CTKT");
            this.ceadfc8bb94f78e5aadd3958a2b263641 = NewRight("BookingOnlineAgentTKT");
            this.c97854676dcb1efe13e38dc1ea6a93d0b = NewRight("ModifyOnlineAgentTKT");
            this.ca6f7bd97ca1b2f17f412897d60f1eb6f = NewRight("CancelOnlineAgentTKT");
            this.cfd5fa4097fda7fafa377107a4ea0147b = NewRight("BookingAPIPhoneTKT");
            this.c6a02d57422f661a0c976f73db3b40b47 = NewRight("ModifyAPIPhoneTKT");
            this.c4e35a1e9b119524105558d92836fb21a = NewRight("CancelAPIPhoneTKT");
            this.c1e709ebca05a3bb84f13ea8101fdc5da = NewRight("ModifyOnlineAgentPhoneTKT");
            this.c3293151ff644a9b436ab8cc6722b6ffd = NewRight("CancelOnlineAgentPhoneTKT");
            this.c9693a3233bf13693b73afaacb736c75e = NewRight("ModifyAgentCompanyCard");
            this.c52e7fefaeed1ce3c661fd20ab3a71fbe = NewRight("CancelAgentCompanyCard");
            this.c65aad9bca2912b11323b3cf911f6e2b6 = NewRight("AllowArrangementXFer");
            this.cc8c8d342c8f91e58bf0bb3be6049ec98 = NewRight("AllowRouteXFer");
            this.c120483c8cdfbdb5aca8c4932ce7a4ad3 = NewRight("AllowChartSMS");
            this.c2698825d10ffc455cf6405d61c327a55 = NewRight("CompanySMSActive");
            this.ca7ef48d7f08bfb18e4dfb864be3742c0 = NewRight("AllowChartSMS");
            this.c8ba985277c65b609014d6669095062c6 = NewRight("HasPhoneAutoCancel");
            this.c1b6d1b5ddeb5dbe3a69ea92fa3b69f2f = NewRight("AllowFareChange");
            this.c7d0b45be17056debd2d03b4656216283 = NewRight("AllowRePrint");
            this.c85a7035cb213b314379011f81f3cc86e = NewRight("AllowStopBooking");
            this.cc5600366d64081dd635979cd8ea24099 = NewRight("ShowAllRoute");
            this.c54805f3dc366a433f13e23cc97557708 = NewRight("AllowModifyBFMin");
            this.c7c333f0d0e384c8940dc97ba1c23cf71 = NewRight("AllowCancelBFmin");
            this.c17fffd875a8f59230ab92e97486cb1fd = NewRight("AllowBookingAFMin");
            this.c35c62a179392c125f06462d6a49e382a = NewRight("AllowBackDateCancel");
            this.c3b319b346539cc2d7c289243db8ddc50 = NewRight("ShowUserCollection");
            this.cf8ba91b158e53a3a3b8869e136217573 = NewRight("ShowStopBookingRoute");
            this.c45892ced214aa72d3b45da279c4a2c85 = NewRight("AllowCityPickUpWiseChart");
            this.c1d1e8a12aa837a3356c49d4bce34de89 = NewRight("AllowSubRouteWise");
            this.cb85b4765903663403f106c27639996be = NewRight("AllowSubRouteWiseTicketCount");
            this.c4b6cdb34502f24d43c56d103db400fa3 = NewRight("AllowBranchUserWiseCollection");
            this.cf68bf583d1fed7f039ff87d8d33a1cd2 = NewRight("AllowSeatNumberWiseChart");
            this.c20de89b60b7a93bb8329fb2f8e173f86 = NewRight("AllowCityDropUpWiseChart");
            this.c725367349f76a6b227979886268da46f = NewRight("AllowMainRouteWiseChart");
            this.ca573b06c8f78a733fff54b7b1d4c15e8 = NewRight("AllowSeatAllocationChart");
            this.c55c76e7128cdf2e5b703fa8632d4c5fc = NewRight("AllowTimeBranchWiseMemo");
            this.c087b6a3c83a8c5138c1f784ea951bda7 = NewRight("AllowTimeAllBranchWiseMemo");
            this.c12e5966d4ef6b40ff0e0c9ce2d1c79e6 = NewRight("AllowAllDayMemo");
            this.c07302aae9b7e6b1ffa26aab1b73ece7d = NewRight("AllowAllDayMemoBranchWise");
            this.c5a8ec8e53648c9816b0fd9f7b62f98e3 = NewRight("AllowBooking_Cancel_ReportByRouteTime");
            this.c01d5d8c101dbeea5e4843a506f98372a = NewRight("AllowSeatArrangementReport");
            this.c57c58515b033b08cadfab6d7a994878e = NewRight("GA_AllowKMEntry");
            this.cdd0b80d030f281d7e514a1444bcd783f = NewRight("GA_AllowPetrolPumpModule");
            this.ClientSize = new Size(984, 616);
            this.Controls.Add(this.ca4e1073b1900d19fb06bdd99d5d042aa);
            this.Controls.Add(this.c99bfe261c57c8a040f0c32570d6fb4a4);
            this.Controls.Add(this.cf762cd476779b5c866ae9b89b7e953e3);
            this.Controls.Add(this.pnlRights);
            this.KeyPreview = true;
            this.Name = "ITSAccessibility";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Accessibility";
            this.Load += new System.EventHandler(this.ITSAccessibility_Load);
            this.KeyUp += new KeyEventHandler(this.ITSAccessibility_KeyUp);
        }
    }
}
