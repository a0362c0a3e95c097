/*
 * A form that opens with the booking passed to its constructor and styles its controls from the
 * values in AppShared. On Load it fills the combos, then selects the route, cities, timing and
 * boarding point held in that booking, and it runs the route and boarding-point handlers itself.
 * AddTableColumns copies the schema of curBookingDetails into several working tables, two of which
 * get two extra columns. The control fields stay null until InitializeComponent runs, so every
 * other member depends on the constructor having run first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Web;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// These six tables stay null until AddTableColumns runs with a curBookingDetails that has
        /// at least one row. Each of them then gets that table's schema and no rows.
        /// </summary>
        private DataTable ACSteaterTable;

        private DataTable BACSteaterTable;

        private DataTable ACSSeaterTable;

        private DataTable SLPSteaterTable;

        private DataTable TransferBSteaterTable;

        private DataTable BsteaterTaxTable;

        /// <summary>
        /// This table and the lookup tables further down start out empty instead of null, so they
        /// can be read before any data is loaded.
        /// </summary>
        private DataTable childRouteTimingsTable = new DataTable();

        private PROP_CurBookingVars transferBookingVars = new PROP_CurBookingVars();

        private Panel pnlFormButtons;

        private Panel pnlTop;

        private DataTable curBookingDetails;

        private Button seatButton;

        private Button transferSeatButton;

        private DataTable destinationCities = new DataTable();

        private bool frmFooterConfirmTicket;

        private bool frmFooterMultiSeat;

        /// <summary>
        /// Field initializers run before the constructor body, so this flag is read from AppShared
        /// when the form is created. A value that converts to 0 gives false, and any other integer
        /// gives true.
        /// </summary>
        private bool frmFooterPrintTicket = Convert.ToInt32(AppShared.frmFooterPrintTicket) != 0;

        private bool frmFooterQuickBooktype = Convert.ToInt32(AppShared.frmFooterQuickBooktype) != 0;

        private bool frmFooterQuickViewTicket;

        private int selectedPrintOprId, RI_RouteID;

        private string appKey = "";

        private string userType = "";

        private string myIP = "";

        private string myOS = "";

        private string userInfo = "";

        private string allSeltSettings = "";

        private bool frmFooterrRqstCardCloseTiming;

        private bool frmFooterTransferTicket;

        private bool frmProcessYesButton;

        private bool directCancel;

        private bool directPrint;

        private int fromCityId;

        private int toCityId;

        private int routeId;

        private int routeTimeId;

        private int boardingPointId;

        private int pageNo;

        private int totalPages;

        private DataTable routesTable = new DataTable();

        private DataTable fromCitiesTable = new DataTable();

        private DataTable toCitiesTable = new DataTable();

        private DataTable routeTimingsTable = new DataTable();

        private DataTable boardingPointsTable = new DataTable();

        /// <summary>
        /// The constructor replaces this default instance with its argument, so Load and the combo
        /// selections read the caller's booking.
        /// </summary>
        private PROP_CurBookingVars CurBooking = new PROP_CurBookingVars();

        private IContainer components;

        private Label lblLabel18_SearchResults;

        private GroupBox lblLabel3_Page;

        private TextBox lblLabel3_PageNo;

        private TextBox lblLabel4_Passenger;

        private Label lblLabel4_SlpSltrNA;

        private Label lblLabel5_Mobile;

        private Label lblLabel6_PrefNo;

        private ComboBox cboQBTRoute;

        private Label label8_Remarks;

        private DateTimePicker dtpQBTDate;

        private Label lblLabel9_IssueDate;

        private Button cmdQBTSearch;

        private ComboBox cboBP;

        private GroupBox groupBox2;

        private Label lblLabel10_BPName;

        private Button cmdSearch;

        private Label lblLabel15_Time;

        private ComboBox cboRouteTimings;

        private Label lblLabel14_Date;

        private DateTimePicker dtpIssueDate;

        private Label lblLabel11_RouteName;

        private ComboBox cboRoute;

        private Label lblLabel12_From;

        private Label lblLabel13_To;

        private ComboBox cboFromCity;

        private ComboBox cboToCity;

        private Button cmdTransfer;

        private Panel pnlPnlTransferTicket;

        private Panel pnlPnlProgress;

        private Label lblProgressTitle;

        private ProgressBar rqstProgressBar;

        private Panel pnlProgressBar;

        private ProgressBar transferProgressBar;

        private Label labelLblProgress;

        private Label labelLblProgressTime;

        private GroupBox groupBox1;

        private Label lblLblMessageBlink;

        private GroupBox groupBox3;

        private Label lblLblPrintTicketNo;

        private Panel panelPnlTransferTicket;

        private Button cmdClose;

        private Button cmdOK;

        private Panel panelPnlProgress;

        private Label lblLabel1_Title;

        private System.Windows.Forms.Timer tmrBlink;

        private Label lblLabel2_ACSeaters;

        private Label lblLabel2_sleepers;

        private Label lblLabel17_Dr;

        private Label lblLabel16_Coach;

        private PictureBox picBoxLogo;

        private LinkLabel lnkLnkCompActivity;

        private Panel pnlPnlPrintTicket;

        private CrystalDecisions.Windows.Forms.CrystalReportViewer CrystalReportViewer1;

        private TextBox txtTxtVariables;

        private Panel pnlButton;

        private LinkLabel lnkCmdClose;
        private BackgroundWorker BgWorkerViewCards;
        private BackgroundWorker BWorkerSearch;
        private ToolTip ToolTip1;
        private CheckBox chkChkIsTatkalTicket;

        public ITSRouteTransfer(PROP_CurBookingVars paraDetails)
        {
            // This must come first: every control field used below is null until
            // InitializeComponent creates it.
            InitializeComponent();
            CodeControlLayout.Place(this);
            appKey = AppShared.SecretKey;

            CurBooking = paraDetails;
            // The footer flag set here does not last, because the final line of the constructor
            // assigns it again from a different setting.
            frmFooterTransferTicket = Convert.ToInt32(AppShared.frmDisplay) != 0;
            lnkLnkCompActivity.Text = AppShared.GetApplicationVersion();
            cmdOK.Enabled = Convert.ToInt32(AppShared.frmDisableOK) != 0;
            pnlPnlPrintTicket.Visible = Convert.ToInt32(AppShared.frmPrintTicketPanel) != 0;
            // The working panels take the exact position and size of the two placeholder panels,
            // so each one covers its placeholder.
            pnlPnlProgress.Location = panelPnlProgress.Location;
            pnlPnlTransferTicket.Location = panelPnlTransferTicket.Location;
            pnlPnlProgress.Size = panelPnlProgress.Size;
            pnlPnlTransferTicket.Size = panelPnlTransferTicket.Size;
            // CustomFormat only applies when Format is Custom. The pattern shows the date with a
            // 12-hour time and an AM/PM marker.
            dtpIssueDate.Format = DateTimePickerFormat.Custom;
            dtpIssueDate.CustomFormat = @"dd-MM-yyyy hh:mm:ss tt";
            dtpQBTDate.Format = DateTimePickerFormat.Custom;
            dtpQBTDate.CustomFormat = @"dd-MM-yyyy hh:mm:ss tt";
            // Both pickers start at the server's time rather than the local clock, so the two
            // dates match until Load may replace them with the booking's journey date.
            dtpIssueDate.Value = AppShared.GetServerDateTime;
            dtpQBTDate.Value = dtpIssueDate.Value;
            dtpIssueDate.CalendarForeColor = Color.Maroon;
            dtpIssueDate.CalendarTitleBackColor = AppShared.SearchBackColor;
            dtpIssueDate.CalendarTrailingForeColor = Color.DarkGray;
            dtpIssueDate.Cursor = Cursors.Hand;
            dtpQBTDate.CalendarForeColor = Color.Maroon;
            dtpQBTDate.CalendarTitleBackColor = AppShared.SearchBackColor;
            dtpQBTDate.CalendarTrailingForeColor = Color.DarkGray;
            dtpQBTDate.Cursor = Cursors.Hand;
            groupBox2.BackColor = AppShared.GroupBoxFromBackColor;
            lblLabel3_Page.BackColor = AppShared.GroupBoxFromBackColor;
            panelPnlProgress.BackColor = AppShared.PanelFromBackColor;
            panelPnlTransferTicket.BackColor = AppShared.PanelToBackColor;
            pnlPnlProgress.BackColor = AppShared.PanelFromBackColor;
            pnlPnlTransferTicket.BackColor = AppShared.PanelToBackColor;
            BackColor = AppShared.FormBackColor;
            cmdOK.BackColor = AppShared.SearchBackColor;
            cmdClose.BackColor = AppShared.SearchBackColor;
            cmdOK.ForeColor = Color.White;
            cmdClose.ForeColor = Color.White;
            lblLblPrintTicketNo.BackColor = AppShared.GroupBoxFromBackColor;
            lblLblMessageBlink.BackColor = AppShared.GroupBoxFromBackColor;
            lblLabel2_ACSeaters.BackColor = AppShared.GroupBoxFromBackColor;
            lblLabel2_sleepers.BackColor = AppShared.GroupBoxFromBackColor;
            lblLabel18_SearchResults.BackColor = AppShared.SearchBackColor;
            lblLabel18_SearchResults.ForeColor = Color.Red;
            lblLblPrintTicketNo.ForeColor = Color.Red;
            lblLblMessageBlink.ForeColor = Color.Red;
            lblLabel2_ACSeaters.ForeColor = Color.Red;
            lblLabel2_sleepers.ForeColor = Color.Red;
            lblLabel17_Dr.BackColor = AppShared.FormBackColor;
            lblLabel16_Coach.BackColor = AppShared.FormBackColor;
            lblLabel17_Dr.ForeColor = Color.Black;
            lblLabel16_Coach.ForeColor = Color.Black;
            lblLabel16_Coach.ForeColor = Color.Black;
            lblLabel17_Dr.ForeColor = Color.Black;
            //Set Control Fore Color
            foreach (Label eCntrl in GetAll(this, typeof(Label))) eCntrl.ForeColor = AppShared.LabelForColor;
            // This value is the one the footer flag keeps after construction.
            frmFooterTransferTicket = Convert.ToInt32(AppShared.frmFooterTransferTicket) != 0;
        }

        /// <summary>
        /// Walks the control tree depth first: it collects matches from each child's descendants,
        /// adds the direct children, then keeps only controls whose runtime type equals type,
        /// leaving out subclasses. The starting control itself is never included. For example, a
        /// label inside groupBox2 is found through the recursive call on groupBox2. The query is
        /// deferred, so the tree is read when it is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return
                controls.SelectMany(ctrl => GetAll(ctrl, type))
                    .Concat(controls)
                    .Where(c => c.GetType() == type);
        }

        private void ITSRouteTransfer_Load(object sender, EventArgs e)
        {
            // The combos must be filled before the selections below, because those selections look
            // up values in their items.
            LoadCombos();

            // When Admin_User_Id is 0 the Tatkal checkbox follows one setting, and for any other
            // user it follows a different one.
            if (AppShared.Admin_User_Id == 0)
                chkChkIsTatkalTicket.Visible = Convert.ToInt32(AppShared.frmShowIsTatkal) != 0;
            else
                chkChkIsTatkalTicket.Visible = Convert.ToInt32(AppShared.frmTatkalOptionShow) != 0;
            // DateTime.MinValue marks a booking with no journey date, and then the picker keeps
            // the server time.
            if (CurBooking.JM_JourneyStartDate != DateTime.MinValue)
                dtpQBTDate.Value = CurBooking.JM_JourneyStartDate;
            try
            {
                BgWorkerViewCards.WorkerSupportsCancellation = Convert.ToInt32(AppShared.WorkerSupportsCancellation) != 0;
                BWorkerSearch.WorkerSupportsCancellation = Convert.ToInt32(AppShared.BWorkerSuppCancel) != 0;
                // A route is chosen only when the combo has more than one item. If the booking's
                // route is not in the list, the first item is used instead.
                if (cboRoute.Items.Count > 1)
                {
                    cboRoute.SelectedValue = CurBooking.RM_RouteID;
                    if (cboRoute.SelectedValue == null || cboRoute.SelectedIndex == -1)
                        cboRoute.SelectedIndex = 0;
                    // Setting SelectedValue in code does not raise SelectionChangeCommitted, so
                    // the handler is called directly to update whatever depends on the route.
                    cboRoute_SelectionChangeCommitted(cboRoute, new EventArgs());
                }

                if (cboFromCity.Items.Count > 0) cboFromCity.SelectedValue = CurBooking.RTM_FromCityID;
                if (cboToCity.Items.Count > 0) cboToCity.SelectedValue = CurBooking.RTM_ToCityID;
                if (CurBooking.JM_JourneyStartDate != DateTime.MinValue)
                    dtpIssueDate.Value = CurBooking.JM_JourneyStartDate;
                // Timings are loaded twice with the same city and route ids but different constant
                // arguments. AppShared.ConvertToInt32 turns the combos' selected values into those
                // ids.
                LoadRouteTimingsCombo(AppShared.ConvertToInt32(cboFromCity.SelectedValue),
                    AppShared.ConvertToInt32(cboToCity.SelectedValue), AppShared.ConvertToInt32(cboRoute.SelectedValue),
                    AppConstant.CompareStr2String);
                LoadRouteTimingsCombo(AppShared.ConvertToInt32(cboFromCity.SelectedValue),
                    AppShared.ConvertToInt32(cboToCity.SelectedValue), AppShared.ConvertToInt32(cboRoute.SelectedValue),
                    AppConstant.CompareStr3String);

                // As with the route, the booking's timing is selected when it is present, and
                // otherwise the first timing is used.
                if (cboRouteTimings.Items.Count > 1)
                {
                    cboRouteTimings.SelectedValue = CurBooking.RT_RouteTimeID;
                    if (cboRouteTimings.SelectedValue == null || cboRouteTimings.SelectedIndex == -1)
                        cboRouteTimings.SelectedIndex = 0;
                }

                // The boarding-point handler is also run by hand, but only when more than one
                // point is listed.
                if (cboBP.Items.Count > 1)
                    cboBP_SelectionChangeCommitted(cboBP, new EventArgs());
            }
            catch (Exception ex)
            {
                // Any failure during the selection steps is logged and swallowed. The form then
                // stays open with whatever selections were made before the error.
                AppShared.SetErrorLog(@"Error In op" + ex);
            }
        }

        /// <summary>
        /// Builds the working tables from curBookingDetails, which must be set before this is
        /// called. A null table throws, and the exception is caught and logged. With zero rows no
        /// table is touched, so each keeps its earlier value, which may be null.
        /// </summary>
        private void AddTableColumns()
        {
            try
            {
                if (curBookingDetails.Rows.Count > 0)
                {
                    // Clone copies columns and constraints but no rows. The new DataTable() on the
                    // line before is replaced straight away.
                    ACSteaterTable = new DataTable();
                    ACSteaterTable = curBookingDetails.Clone();
                    BACSteaterTable = new DataTable();
                    BACSteaterTable = curBookingDetails.Clone();
                    TransferBSteaterTable = new DataTable();
                    TransferBSteaterTable = curBookingDetails.Clone();
                    // Two columns are added to the clone, both of the type that Type.GetType
                    // resolves from the constant name. If the source table already has a column of
                    // either name, Add throws, the exception is logged, and the tables after this
                    // point are not assigned.
                    var acTaxColumn =
                        TransferBSteaterTable.Columns.Add(AppConstant.CompareStr42String,
                            Type.GetType(AppConstant.CompareStr24String));
                    var slpTaxColumn =
                        TransferBSteaterTable.Columns.Add(AppConstant.CompareStr43String,
                            Type.GetType(AppConstant.CompareStr24String));
                    // This table gets the same two extra columns as TransferBSteaterTable.
                    BsteaterTaxTable = new DataTable();
                    BsteaterTaxTable = curBookingDetails.Clone();
                    var bSeaterAmt = BsteaterTaxTable.Columns.Add(AppConstant.CompareStr42String,
                        Type.GetType(AppConstant.CompareStr24String));
                    var bSeaterTax = BsteaterTaxTable.Columns.Add(AppConstant.CompareStr43String,
                        Type.GetType(AppConstant.CompareStr24String));
                    // These last two tables are plain clones with no extra columns.
                    ACSSeaterTable = new DataTable();
                    ACSSeaterTable = curBookingDetails.Clone();
                    SLPSteaterTable = new DataTable();
                    SLPSteaterTable = curBookingDetails.Clone();
                }
            }
            catch (Exception ex)
            {
                // The error is logged and not rethrown, so callers cannot tell whether every table
                // was built.
                AppShared.SetErrorLog(AppConstant.CompareStr47String + ex);
            }
        }
    }
}
