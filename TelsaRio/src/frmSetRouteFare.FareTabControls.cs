// frmSetRouteFare: the controls and fields that the fare-tab code (frmSetRouteFare.FareTabs.cs) and the
// day-wise and date-wise fare saves (frmSetRouteFare.DateAndDayWiseFares.cs, frmSetRouteFare.BulkInsertRouteMatrix.cs) and the route copy grids
// (frmSetRouteFare.RouteCopyGrids.cs) use.
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare
    {
        // The booking passed to the constructor (frmSetRouteFare.Constructor.cs), read under this name by the
        // fare tabs.
        private Class.Properties.PROP_CurBookingVars selectedRoute => objBookingVars;
        /// <summary>
        /// Like the other controls below, this grid is created with only its Name set (some others
        /// also get a Text or Tag); this file gives it no columns, size or parent.
        /// </summary>
        private DataGridView dgvRouteFare = new DataGridView { Name = "dgvRouteFare" };
        private DataGridView dgvRouteFareDate = new DataGridView { Name = "dgvRouteFareDate" };
        private DataGridView dgvFareTime = new DataGridView { Name = "dgvFareTime" };
        private CheckBox chkaction = new CheckBox { Name = "chkaction" };
        private CheckBox chkRouteSelect = new CheckBox { Name = "chkRouteSelect" };
        private DateTimePicker dtFrom = new DateTimePicker { Name = "dtFrom" };
        // The day-wise and date-wise fare pages; Tag "0" marks a page whose fares are not loaded yet
        // (LoadTabData, frmSetRouteFare.FareTabs.cs), and the saves reload them through it.
        private TabPage tabDayWiseFare = new TabPage { Name = "tabDayWiseFare", Text = "Day Wise", Tag = "0" };
        private TabPage tabDateWiseFare = new TabPage { Name = "tabDateWiseFare", Text = "Date Wise", Tag = "0" };
        /// <summary>
        /// These are second names for the same two pages, not copies: a Tag written through
        /// tpDayWise is the Tag that LoadTabData reads on tabDayWiseFare.
        /// </summary>
        private TabPage tpDayWise => tabDayWiseFare;
        private TabPage tpDateWise => tabDateWiseFare;
        /// <summary>
        /// The remaining six pages also start with Tag "0", so each begins in the same not-loaded
        /// state as the two fare pages.
        /// </summary>
        private TabPage tabStopBooking = new TabPage { Name = "tabStopBooking", Text = "Stop Booking", Tag = "0" };
        private TabPage tabFutureRate = new TabPage { Name = "tabFutureRate", Text = "Future Rate", Tag = "0" };
        private TabPage tabGeneral = new TabPage { Name = "tabGeneral", Text = "General", Tag = "0" };
        private TabPage tabRouteTime = new TabPage { Name = "tabRouteTime", Text = "Route Time", Tag = "0" };
        private TabPage tabRouteList = new TabPage { Name = "tabRouteList", Text = "Route List", Tag = "0" };
        private TabPage tabWebPage = new TabPage { Name = "tabWebPage", Text = "Web Page", Tag = "0" };
        /// <summary>
        /// It starts with no pages; nothing in this file adds the eight TabPage fields to it.
        /// </summary>
        private TabControl tabFare = new TabControl { Name = "tabFare" };
        /// <summary>
        /// This stays null until wbWebPage is first read; reading the property creates the browser,
        /// while testing this field does not.
        /// </summary>
        private WebBrowser webPage;
        // Made on first use: the web page tab is the only user.
        private WebBrowser wbWebPage => webPage ?? (webPage = new WebBrowser { Name = "wbWebPage" });
        private ComboBox cboRoute = new ComboBox { Name = "cboRoute" };
        private ComboBox cboRouteTime = new ComboBox { Name = "cboRouteTime" };
        private ComboBox cboStop = new ComboBox { Name = "cboStop" };
        private ComboBox cboFareType = new ComboBox { Name = "cboFareType" };
        /// <summary>
        /// The hour, minute and AM/PM lists start with no items.
        /// </summary>
        private ComboBox cboHour = new ComboBox { Name = "cboHour" };
        private ComboBox cboMinute = new ComboBox { Name = "cboMinute" };
        private ComboBox cboAmPm = new ComboBox { Name = "cboAmPm" };
        private ComboBox cboDay = new ComboBox { Name = "cboDay" };
        private CheckBox chkNextDay = new CheckBox { Name = "chkNextDay", Text = "Next Day" };
        private ListBox lstStops = new ListBox { Name = "lstStops" };
        /// <summary>
        /// AutoSize lets the label widen to fit whatever count text is written to it.
        /// </summary>
        private Label lblStopCount = new Label { Name = "lblStopCount", AutoSize = true };
        private TextBox txtRouteTimeName = new TextBox { Name = "txtRouteTimeName" };
        private Button btnClear = new Button { Name = "btnClear", Text = "Clear" };
        /// <summary>
        /// It is hidden from the start, so it shows only after some code sets Visible to true.
        /// </summary>
        private PictureBox picLoading = new PictureBox { Name = "picLoading", Visible = false };
        private Panel pnlRoute = new Panel { Name = "pnlRoute" };
        private Panel pnlRouteTime = new Panel { Name = "pnlRouteTime" };
        private Panel pnlTimeEntry = new Panel { Name = "pnlTimeEntry" };
        private Panel pnlDetails = new Panel { Name = "pnlDetails" };
        private Panel pnlActions = new Panel { Name = "pnlActions" };
        private Panel pnlFareType1 = new Panel { Name = "pnlFareType1" };
        private Panel pnlFareType2 = new Panel { Name = "pnlFareType2" };
        private Panel pnlFareType3 = new Panel { Name = "pnlFareType3" };
        private DataGridView dgvRouteTimes = new DataGridView { Name = "dgvRouteTimes" };
        /// <summary>
        /// These five columns are made here but not added to dgvRouteTimes in this file, so
        /// whatever code adds them decides their order.
        /// </summary>
        private DataGridViewTextBoxColumn colRouteID = new DataGridViewTextBoxColumn { Name = "colRouteID" };
        private DataGridViewTextBoxColumn colRouteTimeID = new DataGridViewTextBoxColumn { Name = "colRouteTimeID" };
        private DataGridViewButtonColumn colEdit = new DataGridViewButtonColumn { Name = "colEdit", Text = "Edit" };
        private DataGridViewButtonColumn colCopy = new DataGridViewButtonColumn { Name = "colCopy", Text = "Copy" };
        private DataGridViewButtonColumn colRouteDetails = new DataGridViewButtonColumn { Name = "colRouteDetails", Text = "Details" };
        /// <summary>
        /// Unlike bgwFareTabs and bgwDayWiseFare, these two workers are built with the form and get
        /// no handlers here, so calling RunWorkerAsync on them does no work until DoWork is
        /// subscribed.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwRouteDetails = new System.ComponentModel.BackgroundWorker();
        private System.ComponentModel.BackgroundWorker bgwRouteTimeDetails = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// This is the backing field for bgwFareTabs and stays null until that property is first
        /// read.
        /// </summary>
        private System.ComponentModel.BackgroundWorker fareTabsWorker;

        // The fare-tab loader that LoadTabData starts, made with its handler on first use.
        private System.ComponentModel.BackgroundWorker bgwFareTabs
        {
            get
            {
                // The null test makes the DoWork subscription happen only once; attaching on every
                // read would make a single RunWorkerAsync call run bgwFareTabs_DoWork once for
                // each earlier read.
                if (fareTabsWorker == null)
                {
                    fareTabsWorker = new System.ComponentModel.BackgroundWorker();
                    fareTabsWorker.DoWork += bgwFareTabs_DoWork;
                }
                // Every read after the first returns this same worker, so a second RunWorkerAsync
                // call while IsBusy is true throws InvalidOperationException.
                return fareTabsWorker;
            }
        }
        // Date-wise fare range (frmSetRouteFare.DateAndDayWiseFares.cs btnSaveDatewiseFare_Click).
        private DateTimePicker dtpDatewiseFrom = new DateTimePicker { Name = "dtpDatewiseFrom" };
        /// <summary>
        /// This is the end of the date-wise range; both pickers start at the date and time the form
        /// is created, since a new DateTimePicker's Value is the current time.
        /// </summary>
        private DateTimePicker dtpDatewiseTo = new DateTimePicker { Name = "dtpDatewiseTo" };
        // Columns of the seat-addition fare grid that the date-wise save reads: the "Y" flag, the
        // city pair and the six fares.
        private DataGridViewTextBoxColumn colRFSD_Select = new DataGridViewTextBoxColumn { Name = "colSelect" };
        /// <summary>
        /// Unlike the select column above, whose Name is "colSelect", these columns take their Name
        /// from the RFSD_ part of the field name, so a lookup by name uses "RFSD_FromCityID" and
        /// the like rather than the field name.
        /// </summary>
        private DataGridViewTextBoxColumn colRFSD_FromCityID = new DataGridViewTextBoxColumn { Name = "RFSD_FromCityID" };
        private DataGridViewTextBoxColumn colRFSD_ToCityID = new DataGridViewTextBoxColumn { Name = "RFSD_ToCityID" };
        private DataGridViewTextBoxColumn colRFSD_AcSeat = new DataGridViewTextBoxColumn { Name = "RFSD_AcSeat" };
        private DataGridViewTextBoxColumn colRFSD_AcSleep = new DataGridViewTextBoxColumn { Name = "RFSD_AcSleep" };
        private DataGridViewTextBoxColumn colRFSD_AcSlumb = new DataGridViewTextBoxColumn { Name = "RFSD_AcSlumb" };
        private DataGridViewTextBoxColumn colRFSD_NonAcSeat = new DataGridViewTextBoxColumn { Name = "RFSD_NonAcSeat" };
        private DataGridViewTextBoxColumn colRFSD_NonAcSleep = new DataGridViewTextBoxColumn { Name = "RFSD_NonAcSleep" };
        private DataGridViewTextBoxColumn colRFSD_NonAcSlumb = new DataGridViewTextBoxColumn { Name = "RFSD_NonAcSlumb" };
        // The check box cleared after the date-wise save.
        private CheckBox chkFareSetting = new CheckBox { Name = "chkFareSetting" };
        // Weekday boxes of btnApplyDays_Click; each carries its day in Tag.
        private CheckBox chkSun = new CheckBox { Name = "chkSun", Tag = "1" };
        /// <summary>
        /// Tags run from Sunday "1" to Saturday "7" as strings, one above .NET's DayOfWeek (where
        /// Sunday is 0): Monday is DayOfWeek 1 but Tag "2", and Wednesday is 3 but Tag "4".
        /// </summary>
        private CheckBox chkMon = new CheckBox { Name = "chkMon", Tag = "2" };
        private CheckBox chkTue = new CheckBox { Name = "chkTue", Tag = "3" };
        private CheckBox chkWed = new CheckBox { Name = "chkWed", Tag = "4" };
        private CheckBox chkThu = new CheckBox { Name = "chkThu", Tag = "5" };
        private CheckBox chkFri = new CheckBox { Name = "chkFri", Tag = "6" };
        private CheckBox chkSat = new CheckBox { Name = "chkSat", Tag = "7" };
        // The route copy and fare grids of frmSetRouteFare.RouteCopyGrids.cs.
        private DataGridView dataGridView_Insert = new DataGridView { Name = "dataGridView_Insert" };
        /// <summary>
        /// Like dataGridView_Insert, these three grids get no columns in this file.
        /// </summary>
        private DataGridView dataGridView_FareC = new DataGridView { Name = "dataGridView_FareC" };
        private DataGridView dataGridView_FareN1 = new DataGridView { Name = "dataGridView_FareN1" };
        private DataGridView dataGridView_FareN2 = new DataGridView { Name = "dataGridView_FareN2" };
        /// <summary>
        /// The columns come in groups: Ins, C1, C2 and N1 each have Adult, Child, Senior and Fee
        /// columns, and each group then has two text columns named after two other groups, plus one
        /// Enabled check-box column.
        /// </summary>
        private DataGridViewTextBoxColumn col_Ins_Adult = new DataGridViewTextBoxColumn { Name = "col_Ins_Adult" };
        private DataGridViewTextBoxColumn col_Ins_Child = new DataGridViewTextBoxColumn { Name = "col_Ins_Child" };
        private DataGridViewTextBoxColumn col_Ins_Senior = new DataGridViewTextBoxColumn { Name = "col_Ins_Senior" };
        private DataGridViewTextBoxColumn col_Ins_Fee = new DataGridViewTextBoxColumn { Name = "col_Ins_Fee" };
        private DataGridViewTextBoxColumn col_C1_Adult = new DataGridViewTextBoxColumn { Name = "col_C1_Adult" };
        private DataGridViewTextBoxColumn col_C1_Child = new DataGridViewTextBoxColumn { Name = "col_C1_Child" };
        private DataGridViewTextBoxColumn col_C1_Senior = new DataGridViewTextBoxColumn { Name = "col_C1_Senior" };
        private DataGridViewTextBoxColumn col_C1_Fee = new DataGridViewTextBoxColumn { Name = "col_C1_Fee" };
        private DataGridViewTextBoxColumn col_C2_Adult = new DataGridViewTextBoxColumn { Name = "col_C2_Adult" };
        private DataGridViewTextBoxColumn col_C2_Child = new DataGridViewTextBoxColumn { Name = "col_C2_Child" };
        private DataGridViewTextBoxColumn col_C2_Senior = new DataGridViewTextBoxColumn { Name = "col_C2_Senior" };
        private DataGridViewTextBoxColumn col_C2_Fee = new DataGridViewTextBoxColumn { Name = "col_C2_Fee" };
        private DataGridViewTextBoxColumn col_N1_Adult = new DataGridViewTextBoxColumn { Name = "col_N1_Adult" };
        private DataGridViewTextBoxColumn col_N1_Child = new DataGridViewTextBoxColumn { Name = "col_N1_Child" };
        private DataGridViewTextBoxColumn col_N1_Senior = new DataGridViewTextBoxColumn { Name = "col_N1_Senior" };
        private DataGridViewTextBoxColumn col_N1_Fee = new DataGridViewTextBoxColumn { Name = "col_N1_Fee" };
        /// <summary>
        /// The cross columns pair up as Ins with C1 and C2, C1 with C2 and Ins, C2 with Ins and C1,
        /// and N1 with Ins and C1; none of them names N1.
        /// </summary>
        private DataGridViewTextBoxColumn col_Ins_Fare_C1 = new DataGridViewTextBoxColumn { Name = "col_Ins_Fare_C1" };
        private DataGridViewTextBoxColumn col_Ins_Fare_C2 = new DataGridViewTextBoxColumn { Name = "col_Ins_Fare_C2" };
        /// <summary>
        /// No TrueValue or FalseValue is set, so this and the other Enabled columns hold plain true
        /// or false, not the -1 and 0 of the seat-wise window's check columns.
        /// </summary>
        private DataGridViewCheckBoxColumn col_Ins_Enabled = new DataGridViewCheckBoxColumn { Name = "col_Ins_Enabled" };
        private DataGridViewTextBoxColumn col_C1_Fare_C2 = new DataGridViewTextBoxColumn { Name = "col_C1_Fare_C2" };
        private DataGridViewTextBoxColumn col_C1_Ins = new DataGridViewTextBoxColumn { Name = "col_C1_Ins" };
        private DataGridViewCheckBoxColumn col_C1_Enabled = new DataGridViewCheckBoxColumn { Name = "col_C1_Enabled" };
        private DataGridViewTextBoxColumn col_C2_Ins = new DataGridViewTextBoxColumn { Name = "col_C2_Ins" };
        private DataGridViewTextBoxColumn col_C2_Fare_C1 = new DataGridViewTextBoxColumn { Name = "col_C2_Fare_C1" };
        private DataGridViewCheckBoxColumn col_C2_Enabled = new DataGridViewCheckBoxColumn { Name = "col_C2_Enabled" };
        private DataGridViewTextBoxColumn col_N1_Ins = new DataGridViewTextBoxColumn { Name = "col_N1_Ins" };
        private DataGridViewTextBoxColumn col_N1_Fare_C1 = new DataGridViewTextBoxColumn { Name = "col_N1_Fare_C1" };
        private DataGridViewCheckBoxColumn col_N1_Enabled = new DataGridViewCheckBoxColumn { Name = "col_N1_Enabled" };
        private ComboBox cb_AgentGroup = new ComboBox { Name = "cb_AgentGroup" };
        private ComboBox cb_Operator = new ComboBox { Name = "cb_Operator" };
        private ComboBox cb_AdultTax = new ComboBox { Name = "cb_AdultTax" };
        private ComboBox cb_ChildTax = new ComboBox { Name = "cb_ChildTax" };
        private ComboBox cb_SeniorTax = new ComboBox { Name = "cb_SeniorTax" };
        private ComboBox cb_Time = new ComboBox { Name = "cb_Time" };
        /// <summary>
        /// This is a CheckBox even though it shares the cb_ prefix of the combo boxes around it, so
        /// read Checked, not SelectedValue.
        /// </summary>
        private CheckBox cb_Except_SameCity = new CheckBox { Name = "cb_Except_SameCity" };
        private CheckBox chk_Enabled = new CheckBox { Name = "chk_Enabled" };
        private ListBox lb_DestList = new ListBox { Name = "lb_DestList" };
        private ListBox lst_Duplicates = new ListBox { Name = "lst_Duplicates" };
        private PictureBox pic_DoIt = new PictureBox { Name = "pic_DoIt" };
        private PictureBox pic_Cancel = new PictureBox { Name = "pic_Cancel" };
        /// <summary>
        /// These free-text boxes have no MaxLength or key filter set here, so any numeric use of
        /// their Text must parse it first.
        /// </summary>
        private TextBox txt_RouteID = new TextBox { Name = "txt_RouteID" };
        private TextBox txt_Desc = new TextBox { Name = "txt_Desc" };
        private TextBox txt_Sort = new TextBox { Name = "txt_Sort" };
        /// <summary>
        /// This worker is built with the form and given no handlers here, like bgwRouteDetails.
        /// </summary>
        private System.ComponentModel.BackgroundWorker worker_Load_DataTable = new System.ComponentModel.BackgroundWorker();
        /// <summary>
        /// This is the backing field for bgwDayWiseFare and stays null until that property is first
        /// read.
        /// </summary>
        private System.ComponentModel.BackgroundWorker dayWiseWorker;

        // The day-wise save worker that btnApplyDays_Click starts: BulkInsertRouteMatrix
        // (frmSetRouteFare.BulkInsertRouteMatrix.cs) takes its weekday list, made with its handlers on first use.
        private System.ComponentModel.BackgroundWorker bgwDayWiseFare
        {
            get
            {
                // As with bgwFareTabs, the null test keeps each of the two handlers subscribed
                // only once.
                if (dayWiseWorker == null)
                {
                    dayWiseWorker = new System.ComponentModel.BackgroundWorker();
                    // BulkInsertRouteMatrix runs on a thread-pool thread, away from the UI thread
                    // that owns the form's controls.
                    dayWiseWorker.DoWork += BulkInsertRouteMatrix;
                    // The completion handler is raised through the synchronization context that
                    // RunWorkerAsync captures, so when btnApplyDays_Click starts the worker on the
                    // UI thread the handler may update controls; an exception thrown in
                    // BulkInsertRouteMatrix arrives there as e.Error.
                    dayWiseWorker.RunWorkerCompleted += BulkInsertRouteMatrix_RunWorkerCompleted;
                }
                return dayWiseWorker;
            }
        }
    }
}
