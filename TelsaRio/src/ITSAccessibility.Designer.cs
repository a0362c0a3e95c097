using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    // Designer part of the rights window: one box a right, named after the right it shows
    // (ITSAccessibility_Load), the two dates of the booking range and the route time.
    public partial class ITSAccessibility
    {
        private IContainer componentContainer;
        private FlowLayoutPanel pnlRights;
        private DateTimePicker dtpBookingFrom, dtpBookingTo;
        private Label lblRouteTime;
        private CheckBox chkGA_AllowKMEntry, chkGA_AllowPetrolPumpModule;
        private CheckBox chkBookingConfirmTKT, chkModifyConfirmTKT, chkCancelConfirmTKT, chkBookingPhoneTKT;
        private CheckBox chkModifyPhoneTKT, chkCancelPhoneTKT, chkBookingAgentTKT, chkModifyAgentTKT;
        private CheckBox chkCancelAgentTKT, chkBookingBranchTKT, chkModifyBranchTKT, chkCancelBranchTKT;
        private CheckBox chkBookingGuestTKT, chkModifyGuestTKT, chkCancelGuestTKT, chkBookingBankCardTKT;
        private CheckBox chkModifyBankCardTKT, chkCancelBankCardTKT, chkBookingCompanyCardTKT, chkModifyCompanyCardTKT;
        private CheckBox chkCancelCompanyCardTKT, chkBookingAgentQuotaTKT, chkModifyAgentQuotaTKT, chkCancelAgentQuotaTKT;
        private CheckBox chkBookingOpenTKT, chkModifyOpenTKT, chkCancelOpenTKT, chkBookingWaitingTKT;
        private CheckBox chkModifyWaitingTKT, chkCancelWaitingTKT, chkOtherBranchModifyConfirmTKT, chkOtherBranchCancelConfirmTKT;
        private CheckBox chkOtherBranchModifyPhoneTKT, chkOtherBranchCancelPhoneTKT, chkOtherBranchModifyAgentTKT, chkOtherBranchCancelAgentTKT;
        private CheckBox chkOtherBranchModifyBranchTKT, chkOtherBranchCancelBranchTKT, chkOtherBranchModifyGuestTKT, chkOtherBranchCancelGuestTKT;
        private CheckBox chkOtherBranchModifyBankCardTKT, chkOtherBranchCancelBankCardTKT, chkOtherBranchModifyCompanyCardTKT, chkOtherBranchCancelCompanyCardTKT;
        private CheckBox chkOtherBranchModifyAgentQuotaTKT, chkOtherBranchCancelAgentQuotaTKT, chkOtherBranchModifyOpenTKT, chkOtherBranchCancelOpenTKT;
        private CheckBox chkOtherBranchModifyWaitingTKT, chkOtherBranchCancelWaitingTKT, chkBookingAPITKT, chkModifyAPITKT;
        private CheckBox chkCancelAPITKT, chkBookingB2CTKT, chkModifyB2CTKT, chkCancelB2CTKT;
        private CheckBox chkBookingOnlineAgentTKT, chkModifyOnlineAgentTKT, chkCancelOnlineAgentTKT, chkBookingAPIPhoneTKT;
        private CheckBox chkModifyAPIPhoneTKT, chkCancelAPIPhoneTKT, chkModifyOnlineAgentPhoneTKT, chkCancelOnlineAgentPhoneTKT;
        private CheckBox chkModifyAgentCompanyCard, chkCancelAgentCompanyCard, chkAllowArrangementXFer, chkAllowRouteXFer;
        private CheckBox chkAllowChartSMS, chkCompanySMSActive, chkCompanyAllowChartSMS, chkHasPhoneAutoCancel;
        private CheckBox chkAllowFareChange, chkAllowRePrint, chkAllowStopBooking, chkShowAllRoute;
        private CheckBox chkAllowModifyBFMin, chkAllowCancelBFmin, chkAllowBookingAFMin, chkAllowBackDateCancel;
        private CheckBox chkShowUserCollection, chkShowStopBookingRoute, chkAllowCityPickUpWiseChart, chkAllowSubRouteWise;
        private CheckBox chkAllowSubRouteWiseTicketCount, chkAllowBranchUserWiseCollection, chkAllowSeatNumberWiseChart, chkAllowCityDropUpWiseChart;
        private CheckBox chkAllowMainRouteWiseChart, chkAllowSeatAllocationChart, chkAllowTimeBranchWiseMemo, chkAllowTimeAllBranchWiseMemo;
        private CheckBox chkAllowAllDayMemo, chkAllowAllDayMemoBranchWise, chkAllowBooking_Cancel_ReportByRouteTime, chkAllowSeatArrangementReport;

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
            this.componentContainer = new Container();
            this.dtpBookingFrom = new DateTimePicker();
            this.dtpBookingFrom.Location = new Point(12, 12);
            this.dtpBookingTo = new DateTimePicker();
            this.dtpBookingTo.Location = new Point(230, 12);
            this.lblRouteTime = new Label();
            this.lblRouteTime.AutoSize = true;
            this.lblRouteTime.Location = new Point(450, 16);
            this.pnlRights = new FlowLayoutPanel();
            this.pnlRights.AutoScroll = true;
            this.pnlRights.Location = new Point(12, 44);
            this.pnlRights.Size = new Size(960, 560);
            this.chkBookingConfirmTKT = NewRight("BookingConfirmTKT");
            this.chkModifyConfirmTKT = NewRight("ModifyConfirmTKT");
            this.chkCancelConfirmTKT = NewRight("CancelConfirmTKT");
            this.chkBookingPhoneTKT = NewRight("BookingPhoneTKT");
            this.chkModifyPhoneTKT = NewRight("ModifyPhoneTKT");
            this.chkCancelPhoneTKT = NewRight("CancelPhoneTKT");
            this.chkBookingAgentTKT = NewRight("BookingAgentTKT");
            this.chkModifyAgentTKT = NewRight("ModifyAgentTKT");
            this.chkCancelAgentTKT = NewRight("CancelAgentTKT");
            this.chkBookingBranchTKT = NewRight("BookingBranchTKT");
            this.chkModifyBranchTKT = NewRight("ModifyBranchTKT");
            this.chkCancelBranchTKT = NewRight("CancelBranchTKT");
            this.chkBookingGuestTKT = NewRight("BookingGuestTKT");
            this.chkModifyGuestTKT = NewRight("ModifyGuestTKT");
            this.chkCancelGuestTKT = NewRight("CancelGuestTKT");
            this.chkBookingBankCardTKT = NewRight("BookingBankCardTKT");
            this.chkModifyBankCardTKT = NewRight("ModifyBankCardTKT");
            this.chkCancelBankCardTKT = NewRight("CancelBankCardTKT");
            this.chkBookingCompanyCardTKT = NewRight("BookingCompanyCardTKT");
            this.chkModifyCompanyCardTKT = NewRight("ModifyCompanyCardTKT");
            this.chkCancelCompanyCardTKT = NewRight("CancelCompanyCardTKT");
            this.chkBookingAgentQuotaTKT = NewRight("BookingAgentQuotaTKT");
            this.chkModifyAgentQuotaTKT = NewRight("ModifyAgentQuotaTKT");
            this.chkCancelAgentQuotaTKT = NewRight("CancelAgentQuotaTKT");
            this.chkBookingOpenTKT = NewRight("BookingOpenTKT");
            this.chkModifyOpenTKT = NewRight("ModifyOpenTKT");
            this.chkCancelOpenTKT = NewRight("CancelOpenTKT");
            this.chkBookingWaitingTKT = NewRight("BookingWaitingTKT");
            this.chkModifyWaitingTKT = NewRight("ModifyWaitingTKT");
            this.chkCancelWaitingTKT = NewRight("CancelWaitingTKT");
            this.chkOtherBranchModifyConfirmTKT = NewRight("ModifyConfirmTKT");
            this.chkOtherBranchCancelConfirmTKT = NewRight("CancelConfirmTKT");
            this.chkOtherBranchModifyPhoneTKT = NewRight("ModifyPhoneTKT");
            this.chkOtherBranchCancelPhoneTKT = NewRight("CancelPhoneTKT");
            this.chkOtherBranchModifyAgentTKT = NewRight("ModifyAgentTKT");
            this.chkOtherBranchCancelAgentTKT = NewRight("CancelAgentTKT");
            this.chkOtherBranchModifyBranchTKT = NewRight("ModifyBranchTKT");
            this.chkOtherBranchCancelBranchTKT = NewRight("CancelBranchTKT");
            this.chkOtherBranchModifyGuestTKT = NewRight("ModifyGuestTKT");
            this.chkOtherBranchCancelGuestTKT = NewRight("CancelGuestTKT");
            this.chkOtherBranchModifyBankCardTKT = NewRight("ModifyBankCardTKT");
            this.chkOtherBranchCancelBankCardTKT = NewRight("CancelBankCardTKT");
            this.chkOtherBranchModifyCompanyCardTKT = NewRight("ModifyCompanyCardTKT");
            this.chkOtherBranchCancelCompanyCardTKT = NewRight("CancelCompanyCardTKT");
            this.chkOtherBranchModifyAgentQuotaTKT = NewRight("ModifyAgentQuotaTKT");
            this.chkOtherBranchCancelAgentQuotaTKT = NewRight("CancelAgentQuotaTKT");
            this.chkOtherBranchModifyOpenTKT = NewRight("ModifyOpenTKT");
            this.chkOtherBranchCancelOpenTKT = NewRight("CancelOpenTKT");
            this.chkOtherBranchModifyWaitingTKT = NewRight("ModifyWaitingTKT");
            this.chkOtherBranchCancelWaitingTKT = NewRight("CancelWaitingTKT");
            this.chkBookingAPITKT = NewRight("BookingAPITKT");
            this.chkModifyAPITKT = NewRight("ModifyAPITKT");
            this.chkCancelAPITKT = NewRight("CancelAPITKT");
            this.chkBookingB2CTKT = NewRight("BookingB2CTKT");
            this.chkModifyB2CTKT = NewRight("ModifyB2CTKT");
            this.chkCancelB2CTKT = NewRight("CancelB2CTKT");
            this.chkBookingOnlineAgentTKT = NewRight("BookingOnlineAgentTKT");
            this.chkModifyOnlineAgentTKT = NewRight("ModifyOnlineAgentTKT");
            this.chkCancelOnlineAgentTKT = NewRight("CancelOnlineAgentTKT");
            this.chkBookingAPIPhoneTKT = NewRight("BookingAPIPhoneTKT");
            this.chkModifyAPIPhoneTKT = NewRight("ModifyAPIPhoneTKT");
            this.chkCancelAPIPhoneTKT = NewRight("CancelAPIPhoneTKT");
            this.chkModifyOnlineAgentPhoneTKT = NewRight("ModifyOnlineAgentPhoneTKT");
            this.chkCancelOnlineAgentPhoneTKT = NewRight("CancelOnlineAgentPhoneTKT");
            this.chkModifyAgentCompanyCard = NewRight("ModifyAgentCompanyCard");
            this.chkCancelAgentCompanyCard = NewRight("CancelAgentCompanyCard");
            this.chkAllowArrangementXFer = NewRight("AllowArrangementXFer");
            this.chkAllowRouteXFer = NewRight("AllowRouteXFer");
            this.chkAllowChartSMS = NewRight("AllowChartSMS");
            this.chkCompanySMSActive = NewRight("CompanySMSActive");
            this.chkCompanyAllowChartSMS = NewRight("AllowChartSMS");
            this.chkHasPhoneAutoCancel = NewRight("HasPhoneAutoCancel");
            this.chkAllowFareChange = NewRight("AllowFareChange");
            this.chkAllowRePrint = NewRight("AllowRePrint");
            this.chkAllowStopBooking = NewRight("AllowStopBooking");
            this.chkShowAllRoute = NewRight("ShowAllRoute");
            this.chkAllowModifyBFMin = NewRight("AllowModifyBFMin");
            this.chkAllowCancelBFmin = NewRight("AllowCancelBFmin");
            this.chkAllowBookingAFMin = NewRight("AllowBookingAFMin");
            this.chkAllowBackDateCancel = NewRight("AllowBackDateCancel");
            this.chkShowUserCollection = NewRight("ShowUserCollection");
            this.chkShowStopBookingRoute = NewRight("ShowStopBookingRoute");
            this.chkAllowCityPickUpWiseChart = NewRight("AllowCityPickUpWiseChart");
            this.chkAllowSubRouteWise = NewRight("AllowSubRouteWise");
            this.chkAllowSubRouteWiseTicketCount = NewRight("AllowSubRouteWiseTicketCount");
            this.chkAllowBranchUserWiseCollection = NewRight("AllowBranchUserWiseCollection");
            this.chkAllowSeatNumberWiseChart = NewRight("AllowSeatNumberWiseChart");
            this.chkAllowCityDropUpWiseChart = NewRight("AllowCityDropUpWiseChart");
            this.chkAllowMainRouteWiseChart = NewRight("AllowMainRouteWiseChart");
            this.chkAllowSeatAllocationChart = NewRight("AllowSeatAllocationChart");
            this.chkAllowTimeBranchWiseMemo = NewRight("AllowTimeBranchWiseMemo");
            this.chkAllowTimeAllBranchWiseMemo = NewRight("AllowTimeAllBranchWiseMemo");
            this.chkAllowAllDayMemo = NewRight("AllowAllDayMemo");
            this.chkAllowAllDayMemoBranchWise = NewRight("AllowAllDayMemoBranchWise");
            this.chkAllowBooking_Cancel_ReportByRouteTime = NewRight("AllowBooking_Cancel_ReportByRouteTime");
            this.chkAllowSeatArrangementReport = NewRight("AllowSeatArrangementReport");
            this.chkGA_AllowKMEntry = NewRight("GA_AllowKMEntry");
            this.chkGA_AllowPetrolPumpModule = NewRight("GA_AllowPetrolPumpModule");
            this.ClientSize = new Size(984, 616);
            this.Controls.Add(this.dtpBookingFrom);
            this.Controls.Add(this.dtpBookingTo);
            this.Controls.Add(this.lblRouteTime);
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
