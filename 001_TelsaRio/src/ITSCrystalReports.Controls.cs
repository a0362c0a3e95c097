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
        private IContainer c07526ae4f4ed817167a84f1216e2b29c;
        private ToolTip cbc6f1f657ddc94b35b572b809a2d8191;
        private Panel cf72bb680d6122c4cc185d75e97b2f6cc;
        private PictureBox c197e9382a460aad9cdadb70b889fcaff;
        private PictureBox c682b617e809337788e35977ed4df0ea9;
        private ComboBox c626bf81b3b743ad8dcfd0366f418b531;
        private TextBox c9376e83971ad7cd281a6fe1a660d506f;
        private TextBox c67fc0ab0fa7b1ab36ff31474f1a7a972;
        private Button c4196af0a26db6acaafdf56b37fee6c68;
        private CheckBox c7ec3fcb78b54367d38522a6ac25604a4;
        private Timer cede144a63a7b2c963cf6966c55916c83;
        private Timer cf4cbfc14fe89b1c929d18091b017ae9d;
        // The bookings the ticket combo lists (JNo, MobileNo, ContactPerson, Status, User_Id).
        private DataTable c5b66b469eb3b3cee957553aa5899907c = new DataTable();
        // Set while the ticket combo is being filled.
        private bool cb2da8946bbabe70c74799c61f5f75d0f;

        /// <summary>The same rows with repeats left out.</summary>
        private DataTable RemoveDuplicateRow(DataTable table)
        {
            return table.DefaultView.ToTable(true, table.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
        }

        private void InitializeComponent()
        {
            this.c07526ae4f4ed817167a84f1216e2b29c = new Container();
            this.components = this.c07526ae4f4ed817167a84f1216e2b29c;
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
            this.cbc6f1f657ddc94b35b572b809a2d8191 = new ToolTip(this.components);
            this.cf72bb680d6122c4cc185d75e97b2f6cc = new Panel();
            this.c197e9382a460aad9cdadb70b889fcaff = new PictureBox();
            this.c682b617e809337788e35977ed4df0ea9 = new PictureBox();
            this.c626bf81b3b743ad8dcfd0366f418b531 = new ComboBox();
            this.c9376e83971ad7cd281a6fe1a660d506f = new TextBox();
            this.c67fc0ab0fa7b1ab36ff31474f1a7a972 = new TextBox();
            this.c4196af0a26db6acaafdf56b37fee6c68 = new Button();
            this.c7ec3fcb78b54367d38522a6ac25604a4 = new CheckBox();
            this.cede144a63a7b2c963cf6966c55916c83 = new Timer(this.components);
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
            // cf72bb680d6122c4cc185d75e97b2f6cc: the ticket hold/release panel, slid open from its header
            //
            this.cf72bb680d6122c4cc185d75e97b2f6cc.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cf72bb680d6122c4cc185d75e97b2f6cc.BorderStyle = BorderStyle.FixedSingle;
            this.cf72bb680d6122c4cc185d75e97b2f6cc.Location = new Point(810, 36);
            this.cf72bb680d6122c4cc185d75e97b2f6cc.Size = new Size(270, 23);
            this.c197e9382a460aad9cdadb70b889fcaff.Location = new Point(2, 2);
            this.c197e9382a460aad9cdadb70b889fcaff.Size = new Size(18, 18);
            this.c197e9382a460aad9cdadb70b889fcaff.BackColor = SystemColors.ControlDark;
            this.c197e9382a460aad9cdadb70b889fcaff.MouseEnter += this.FirstPicture_MouseEnter;
            this.c197e9382a460aad9cdadb70b889fcaff.MouseLeave += this.FirstPicture_MouseLeave;
            this.c197e9382a460aad9cdadb70b889fcaff.MouseDown += this.FirstPicture_MouseDown;
            this.c197e9382a460aad9cdadb70b889fcaff.MouseUp += this.FirstPicture_MouseUp;
            this.c197e9382a460aad9cdadb70b889fcaff.Click += this.RestartSlideTimer;
            this.c682b617e809337788e35977ed4df0ea9.Location = new Point(248, 2);
            this.c682b617e809337788e35977ed4df0ea9.Size = new Size(18, 18);
            this.c682b617e809337788e35977ed4df0ea9.BackColor = SystemColors.ControlDark;
            this.c682b617e809337788e35977ed4df0ea9.MouseEnter += this.SecondPicture_MouseEnter;
            this.c682b617e809337788e35977ed4df0ea9.MouseLeave += this.SecondPicture_MouseLeave;
            this.c682b617e809337788e35977ed4df0ea9.MouseDown += this.SlideIcon_MouseDown;
            this.c682b617e809337788e35977ed4df0ea9.MouseUp += this.SlideIcon_MouseUp;
            this.c682b617e809337788e35977ed4df0ea9.Click += this.SlidePanel_Click;
            this.c626bf81b3b743ad8dcfd0366f418b531.Location = new Point(6, 30);
            this.c626bf81b3b743ad8dcfd0366f418b531.Size = new Size(120, 21);
            this.c626bf81b3b743ad8dcfd0366f418b531.SelectedIndexChanged += this.TicketCombo_SelectedIndexChanged;
            this.c626bf81b3b743ad8dcfd0366f418b531.KeyDown += this.TicketCombo_KeyDown;
            this.c9376e83971ad7cd281a6fe1a660d506f.Location = new Point(6, 58);
            this.c9376e83971ad7cd281a6fe1a660d506f.Size = new Size(120, 20);
            this.c67fc0ab0fa7b1ab36ff31474f1a7a972.Location = new Point(132, 58);
            this.c67fc0ab0fa7b1ab36ff31474f1a7a972.Size = new Size(130, 20);
            this.c4196af0a26db6acaafdf56b37fee6c68.Location = new Point(132, 28);
            this.c4196af0a26db6acaafdf56b37fee6c68.Size = new Size(70, 24);
            this.c4196af0a26db6acaafdf56b37fee6c68.Text = "Hold";
            this.c4196af0a26db6acaafdf56b37fee6c68.Enabled = false;
            this.c4196af0a26db6acaafdf56b37fee6c68.Click += this.HoldReleaseButton_Click;
            this.c7ec3fcb78b54367d38522a6ac25604a4.Location = new Point(208, 30);
            this.c7ec3fcb78b54367d38522a6ac25604a4.Size = new Size(56, 20);
            this.c7ec3fcb78b54367d38522a6ac25604a4.Text = "Refresh";
            this.cf72bb680d6122c4cc185d75e97b2f6cc.Controls.AddRange(new Control[] { this.c197e9382a460aad9cdadb70b889fcaff, this.c682b617e809337788e35977ed4df0ea9, this.c626bf81b3b743ad8dcfd0366f418b531, this.c9376e83971ad7cd281a6fe1a660d506f, this.c67fc0ab0fa7b1ab36ff31474f1a7a972, this.c4196af0a26db6acaafdf56b37fee6c68, this.c7ec3fcb78b54367d38522a6ac25604a4 });
            this.cede144a63a7b2c963cf6966c55916c83.Interval = 10;
            this.cede144a63a7b2c963cf6966c55916c83.Tick += this.SlideTimer_Tick;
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
            this.Controls.Add(this.cf72bb680d6122c4cc185d75e97b2f6cc);
            this.Controls.Add(this.CrystalViewer);
            this.Controls.Add(this.pnlTop);
            this.cf72bb680d6122c4cc185d75e97b2f6cc.BringToFront();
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
