/*
 * Declares the Crystal report window's report list, its state flags and controls, a duplicate-row
 * helper, and InitializeComponent. InitializeComponent builds the top bar, the ticket hold/release
 * panel, the printer panel and the report viewer, and wires their events. It must run before any
 * control field is used, because it creates them. The load timer it enables fires tmr_load_Tick
 * about 100 ms after the message loop starts.
 */
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using TelsaRio.UserCode;

namespace TelsaRio
{
    public partial class ITSCrystalReports
    {
        /// <summary>
        /// The reports this window builds, numbered as the booking window's report list sends
        /// them (ReportValue), in the order the report branches test them.
        /// </summary>
        private enum SelectedReportEnum
        {
            /// <summary>
            /// Members count from 1: CityPickUp is 1, UpDown 3, and BranchWiseOpenSeat, the last of
            /// 43, is 43. ReportValue numbers are matched against these, so inserting a member
            /// renumbers every later report.
            /// </summary>
            CityPickUp = 1,
            SubRoute,
            UpDown,
            Ticket,
            PassengerListReport,
            PickUpDropTimeMemo,
            RouteSeatAllocation,
            TimeWiseMemo,
            AllBranchTimeWiseMemo,
            AllDayMemo,
            AllBranchDayWiseMemo,
            BookingCancelReport,
            PickUpDropDetails,
            BangalorePassengerlist,
            BookingListReport,
            TimeWiseAgentBookingMemo,
            AppearanceCityWiseBookingMemo,
            ScheduleDepartureReport,
            RouteWiseInquiryReport,
            PassengerList,
            TripMemo,
            BusIncomeReport,
            CityWiseSeatChart,
            RouteCheckListReport,
            RouteTimeAmenities,
            ReportDailyRouteTimeWiseMemo,
            GetFutureBookingGraph,
            CityPickUpDropWiseChartDetail,
            PickUpDropWiseChart,
            BookingDetailsReport,
            ReservationDetailsReport,
            ScheduleWiseMemo,
            SeatWiseDropDetails,
            RouteTimeSeatChart,
            SeatWiseInquiryReport,
            BranchWiseInquiryReport,
            FullCollectionReport,
            MonthWiseBookingDetails,
            RouteAmenities,
            SubRouteDropUp,
            NormalDetails,
            CityPickUpDropBooking,
            BranchWiseOpenSeat
        }

        // Which kind of report the last branch built.
        private bool isAvaliableSeatCondition;
        private bool isDetailReportAvaliable;
        private bool isDetailReportDisplay;
        private bool isOnwardReturnCondition;
        private bool OnWardReturn;
        private bool isGroupNameSelectedNow;
        private bool isBookedWithSameGN;
        private bool cnd_BranchwiseSeat;
        private bool cnd_RouteScheduleCode;
        // Group-name lists the report branches build and bind to the combos.
        private DataTable cmbGroupName;
        private DataTable cmbGroupNameBTBy;

        private Timer tmr_load;
        private ProgressPanel progressPanel1;
        private Panel pnlTop;
        private ProgressBar pbrPleaseWait;
        private Label lbl_processing;
        private Label lbl_processing_output;
        private Button btnPrintReport;
        private ComboBox cmbGroupNameBy;
        private ComboBox cmbGroupWithBookedBy;

        // The ticket hold/release slide panel.
        private IContainer componentContainer;
        private ToolTip toolTipSlide;
        private Panel pnlHoldRelease;
        private PictureBox picSlideOpen;
        private PictureBox picSlideClose;
        private ComboBox cmbTicketNo;
        private TextBox txtMobileNo;
        private TextBox txtContactPerson;
        private Button btnHoldRelease;
        private CheckBox chkRefresh;
        private Timer tmrSlide;
        private Timer cf4cbfc14fe89b1c929d18091b017ae9d;
        // The bookings the ticket combo lists (JNo, MobileNo, ContactPerson, Status, User_Id).
        private DataTable dtTicketBookings = new DataTable();
        // Set while the ticket combo is being filled.
        private bool Is_Binding;

        /// <summary>The same rows with repeats left out.</summary>
        private DataTable RemoveDuplicateRow(DataTable table)
        {
            // Takes the distinct rows of the table's default view across every column, so any
            // RowFilter or Sort set on that view applies too. Three rows where two match in all
            // columns come back as two.
            return table.DefaultView.ToTable(true, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
        }

        /// <summary>
        /// Docking follows reverse add order: pnlTop, added last, takes the top first and the
        /// fill-docked viewer gets the rest, so swapping those two adds would put the viewer under
        /// the bar. The hold panel starts 23 pixels high, which shows only its slide pictures. Both
        /// cf4cbfc14fe89b1c929d18091b017ae9d and tmrRefresh call Refresh_Tick every second once
        /// enabled.
        /// </summary>
        private void InitializeComponent()
        {
            this.componentContainer = new Container();
            this.components = this.componentContainer;
            this.CrystalViewer = new CrystalReportViewer();
            this.lblTitle = new Label();
            this.picLoading = new PictureBox();
            this.tmrRefresh = new Timer(this.components);
            this.tmrPrint = new Timer(this.components);
            this.PrintLogo = new PictureBox();
            this.tmrClose = new Timer(this.components);
            this.tmrRest = new Timer(this.components);
            this.pnlselectPrinter = new Panel();
            this.picPrinter = new PictureBox();
            this.chkDefaultPrinter = new CheckBox();
            this.lblPrinter = new Label();
            this.lblCopies = new Label();
            this.cmbPrinters = new ComboBox();
            this.btnPrint = new Button();
            this.lblSelectPrinter = new Label();
            this.toolTip = new ToolTip(this.components);
            this.tmr_load = new Timer(this.components);
            this.progressPanel1 = new ProgressPanel();
            this.pnlTop = new Panel();
            this.pbrPleaseWait = new ProgressBar();
            this.lbl_processing = new Label();
            this.lbl_processing_output = new Label();
            this.btnPrintReport = new Button();
            this.cmbGroupNameBy = new ComboBox();
            this.cmbGroupWithBookedBy = new ComboBox();
            this.toolTipSlide = new ToolTip(this.components);
            this.pnlHoldRelease = new Panel();
            this.picSlideOpen = new PictureBox();
            this.picSlideClose = new PictureBox();
            this.cmbTicketNo = new ComboBox();
            this.txtMobileNo = new TextBox();
            this.txtContactPerson = new TextBox();
            this.btnHoldRelease = new Button();
            this.chkRefresh = new CheckBox();
            this.tmrSlide = new Timer(this.components);
            this.cf4cbfc14fe89b1c929d18091b017ae9d = new Timer(this.components);
            this.SuspendLayout();
            //
            // pnlTop: title, progress, messages, the print button and the group combos
            //
            this.pnlTop.Dock = DockStyle.Top;
            this.pnlTop.Height = 36;
            this.lblTitle.AutoSize = true;
            this.lblTitle.Location = new Point(6, 10);
            this.picLoading.Location = new Point(0, 0);
            this.picLoading.Size = new Size(0, 0);
            this.progressPanel1.Location = new Point(6, 28);
            this.progressPanel1.Size = new Size(120, 6);
            this.progressPanel1.Visible = false;
            this.pbrPleaseWait.Location = new Point(140, 8);
            this.pbrPleaseWait.Size = new Size(160, 20);
            this.pbrPleaseWait.Style = ProgressBarStyle.Marquee;
            this.lbl_processing.AutoSize = true;
            this.lbl_processing.Location = new Point(310, 10);
            this.lbl_processing.Visible = false;
            this.lbl_processing_output.AutoSize = true;
            this.lbl_processing_output.Location = new Point(310, 10);
            this.lbl_processing_output.Text = "No record found.";
            this.lbl_processing_output.Visible = false;
            this.cmbGroupNameBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroupNameBy.Location = new Point(640, 6);
            this.cmbGroupNameBy.Size = new Size(150, 21);
            this.cmbGroupWithBookedBy.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbGroupWithBookedBy.Location = new Point(796, 6);
            this.cmbGroupWithBookedBy.Size = new Size(150, 21);
            this.btnPrintReport.Location = new Point(952, 4);
            this.btnPrintReport.Size = new Size(90, 26);
            this.btnPrintReport.Text = "Print";
            this.btnPrintReport.Visible = false;
            this.PrintLogo.Location = new Point(1046, 4);
            this.PrintLogo.Size = new Size(26, 26);
            this.PrintLogo.BorderStyle = BorderStyle.FixedSingle;
            this.pnlTop.Controls.AddRange(new Control[] { this.lblTitle, this.picLoading, this.progressPanel1, this.pbrPleaseWait, this.lbl_processing, this.lbl_processing_output, this.cmbGroupNameBy, this.cmbGroupWithBookedBy, this.btnPrintReport, this.PrintLogo });
            //
            // pnlHoldRelease: the ticket hold/release panel, slid open from its header
            //
            this.pnlHoldRelease.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlHoldRelease.BorderStyle = BorderStyle.FixedSingle;
            this.pnlHoldRelease.Location = new Point(810, 36);
            this.pnlHoldRelease.Size = new Size(270, 23);
            this.picSlideOpen.Location = new Point(2, 2);
            this.picSlideOpen.Size = new Size(18, 18);
            this.picSlideOpen.BackColor = SystemColors.ControlDark;
            this.picSlideOpen.MouseEnter += this.FirstPicture_MouseEnter;
            this.picSlideOpen.MouseLeave += this.FirstPicture_MouseLeave;
            this.picSlideOpen.MouseDown += this.FirstPicture_MouseDown;
            this.picSlideOpen.MouseUp += this.FirstPicture_MouseUp;
            this.picSlideOpen.Click += this.RestartSlideTimer;
            this.picSlideClose.Location = new Point(248, 2);
            this.picSlideClose.Size = new Size(18, 18);
            this.picSlideClose.BackColor = SystemColors.ControlDark;
            this.picSlideClose.MouseEnter += this.SecondPicture_MouseEnter;
            this.picSlideClose.MouseLeave += this.SecondPicture_MouseLeave;
            this.picSlideClose.MouseDown += this.SlideIcon_MouseDown;
            this.picSlideClose.MouseUp += this.SlideIcon_MouseUp;
            this.picSlideClose.Click += this.SlidePanel_Click;
            this.cmbTicketNo.Location = new Point(6, 30);
            this.cmbTicketNo.Size = new Size(120, 21);
            this.cmbTicketNo.SelectedIndexChanged += this.TicketCombo_SelectedIndexChanged;
            this.cmbTicketNo.KeyDown += this.TicketCombo_KeyDown;
            this.txtMobileNo.Location = new Point(6, 58);
            this.txtMobileNo.Size = new Size(120, 20);
            this.txtContactPerson.Location = new Point(132, 58);
            this.txtContactPerson.Size = new Size(130, 20);
            this.btnHoldRelease.Location = new Point(132, 28);
            this.btnHoldRelease.Size = new Size(70, 24);
            this.btnHoldRelease.Text = "Hold";
            this.btnHoldRelease.Enabled = false;
            this.btnHoldRelease.Click += this.HoldReleaseButton_Click;
            this.chkRefresh.Location = new Point(208, 30);
            this.chkRefresh.Size = new Size(56, 20);
            this.chkRefresh.Text = "Refresh";
            this.pnlHoldRelease.Controls.AddRange(new Control[] { this.picSlideOpen, this.picSlideClose, this.cmbTicketNo, this.txtMobileNo, this.txtContactPerson, this.btnHoldRelease, this.chkRefresh });
            this.tmrSlide.Interval = 10;
            this.tmrSlide.Tick += this.SlideTimer_Tick;
            this.cf4cbfc14fe89b1c929d18091b017ae9d.Interval = 1000;
            this.cf4cbfc14fe89b1c929d18091b017ae9d.Tick += this.Refresh_Tick;
            //
            // pnlselectPrinter: the printer choice, hidden until asked for
            //
            this.pnlselectPrinter.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.pnlselectPrinter.BorderStyle = BorderStyle.FixedSingle;
            this.pnlselectPrinter.Location = new Point(780, 64);
            this.pnlselectPrinter.Size = new Size(300, 200);
            this.pnlselectPrinter.Visible = false;
            this.lblSelectPrinter.Location = new Point(8, 8);
            this.lblSelectPrinter.AutoSize = true;
            this.lblSelectPrinter.Text = "Select Printer";
            this.picPrinter.Location = new Point(260, 6);
            this.picPrinter.Size = new Size(32, 32);
            this.lblPrinter.Location = new Point(8, 44);
            this.lblPrinter.AutoSize = true;
            this.lblPrinter.Text = "Printer";
            this.cmbPrinters.Location = new Point(70, 40);
            this.cmbPrinters.Size = new Size(220, 21);
            this.lblCopies.Location = new Point(8, 74);
            this.lblCopies.AutoSize = true;
            this.chkDefaultPrinter.Location = new Point(8, 100);
            this.chkDefaultPrinter.Size = new Size(200, 20);
            this.chkDefaultPrinter.Text = "Default printer";
            this.btnPrint.Location = new Point(200, 160);
            this.btnPrint.Size = new Size(90, 28);
            this.btnPrint.Text = "Print";
            this.pnlselectPrinter.Controls.AddRange(new Control[] { this.lblSelectPrinter, this.picPrinter, this.lblPrinter, this.cmbPrinters, this.lblCopies, this.chkDefaultPrinter, this.btnPrint });
            //
            // CrystalViewer
            //
            this.CrystalViewer.Dock = DockStyle.Fill;
            this.CrystalViewer.ReportRefresh += this.viewerPrint_Refreshtimer;
            this.tmrRefresh.Interval = 1000;
            this.tmrRefresh.Tick += this.Refresh_Tick;
            this.tmr_load.Interval = 100;
            this.tmr_load.Enabled = true;
            this.tmr_load.Tick += this.tmr_load_Tick;
            //
            // ITSCrystalReports
            //
            this.ClientSize = new Size(1084, 680);
            this.Controls.Add(this.pnlselectPrinter);
            this.Controls.Add(this.pnlHoldRelease);
            this.Controls.Add(this.CrystalViewer);
            this.Controls.Add(this.pnlTop);
            this.pnlHoldRelease.BringToFront();
            this.pnlselectPrinter.BringToFront();
            this.KeyPreview = true;
            this.Name = "ITSCrystalReports";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "ITSCrystalReports";
            this.Load += this.ITSCrystalReports_Load;
            this.KeyDown += this.ITSPrintReports_KeyDown;
            this.KeyDown += this.Form_KeyDown;
            this.FormClosing += this.ITSPrintReports_FormClosing;
            this.ResumeLayout(false);
        }
    }
}
