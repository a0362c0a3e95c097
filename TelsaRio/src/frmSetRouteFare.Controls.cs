// frmSetRouteFare (route fare window opened from the booking window and the chart slider; its
// constructor is in frmSetRouteFare.Constructor.cs): the window's designer code and controls, and methods
// the constructor calls.
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare
    {
        /// <summary>
        /// InitializeComponent replaces components with a new Container at its start, and
        /// componentContainer below returns this same field.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DataTable dtBusArragement = new DataTable();
        /// <summary>
        /// InitializeComponent creates each caption label with its Name equal to the field name and
        /// AutoSize on, then places it in the top flow panel in declaration order.
        /// </summary>
        private Label lblCaption1;
        private Label lblCaption2;
        private Label lblPairCaption1;
        private Label lblPairCaption2;
        private Label lblSeatCaption1;
        private Label lblSeatCaption2;
        private Label lblCaptionAV1;
        private Label lblPairCaptionAV1;
        /// <summary>
        /// The 24 DGC_ columns form four sets of six and are created at the top of
        /// InitializeComponent. InitializeFareGrids later adds set n to dgvFareGrid n, so the
        /// columns must exist before InitializeRouteFareTabs runs. A column can belong to only one
        /// grid, so the sets are kept apart.
        /// </summary>
        private DataGridViewTextBoxColumn DGC_Caption1;
        private DataGridViewTextBoxColumn DGC_PairCaption1;
        private DataGridViewTextBoxColumn DGC_SeatCaption1;
        private DataGridViewTextBoxColumn DGC_CaptionAV1;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV1;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV1;
        private DataGridViewTextBoxColumn DGC_Caption2;
        private DataGridViewTextBoxColumn DGC_PairCaption2;
        private DataGridViewTextBoxColumn DGC_SeatCaption2;
        private DataGridViewTextBoxColumn DGC_CaptionAV2;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV2;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV2;
        private DataGridViewTextBoxColumn DGC_Caption3;
        private DataGridViewTextBoxColumn DGC_PairCaption3;
        private DataGridViewTextBoxColumn DGC_SeatCaption3;
        private DataGridViewTextBoxColumn DGC_CaptionAV3;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV3;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV3;
        private DataGridViewTextBoxColumn DGC_Caption4;
        private DataGridViewTextBoxColumn DGC_PairCaption4;
        private DataGridViewTextBoxColumn DGC_SeatCaption4;
        private DataGridViewTextBoxColumn DGC_CaptionAV4;
        private DataGridViewTextBoxColumn DGC_PairCaptionAV4;
        private DataGridViewTextBoxColumn DGC_SeatCaptionAV4;
        /// <summary>
        /// The eighteen lblCategory labels and the eighteen txtCategory boxes are all added to the
        /// top flow panel: all the labels first, then all the boxes, not as label and box pairs.
        /// </summary>
        private Label lblCategory1;
        private Label lblCategory2;
        private Label lblCategory3;
        private Label lblCategory4;
        private Label lblCategory5;
        private Label lblCategory6;
        private Label lblCategory7;
        private Label lblCategory8;
        private Label lblCategory9;
        private Label lblCategory10;
        private Label lblCategory11;
        private Label lblCategory12;
        private Label lblCategory13;
        private Label lblCategory14;
        private Label lblCategory15;
        private Label lblCategory16;
        private Label lblCategory17;
        private Label lblCategory18;
        private Control DGC_Category1;
        private Control DGC_Category2;
        private Control DGC_Category3;
        private Control DGC_Category5;
        private Control DGC_Category6;
        private Control DGC_Category7;
        private TextBox txtCategory1;
        private TextBox txtCategory2;
        private TextBox txtCategory3;
        private TextBox txtCategory4;
        private TextBox txtCategory5;
        private TextBox txtCategory6;
        private TextBox txtCategory7;
        private TextBox txtCategory8;
        private TextBox txtCategory9;
        private TextBox txtCategory10;
        private TextBox txtCategory11;
        private TextBox txtCategory12;
        private TextBox txtCategory13;
        private TextBox txtCategory14;
        private TextBox txtCategory15;
        private TextBox txtCategory16;
        private TextBox txtCategory17;
        private TextBox txtCategory18;
        /// <summary>
        /// These pickers sit in the top flow panel. SetRouteDetails and
        /// GetSkycellAssignmentFromRouteCode move dtpAllFromDate, dtpAllToDate and
        /// dtpFromSkycellDate to values their pickers accept.
        /// </summary>
        private DateTimePicker dtpCloseTime;
        private DateTimePicker dtpOpenTime;
        private DateTimePicker dtpFromJournyDate;
        private DateTimePicker dtpArrivalTime;
        private DateTimePicker dtpFromSkycellDate;
        private DateTimePicker dtpAllFromDate;
        private DateTimePicker dtpAllToDate;
        private ComboBox cmbKnownFrom;
        private ComboBox cmbShowcaseFrom;
        private ComboBox cmbRBTalvarelFrom;
        private ComboBox cmbRBClassicFrom;
        private ComboBox cmbSuperFrom;
        /// <summary>
        /// lblHead is first added to the flow panel and later to the form. A control has only one
        /// parent, so the second Add moves it and it ends up as a docked header of the form.
        /// </summary>
        private Label lblHead;
        private DataGridView dgvraFare;
        // Route fares by city pair (frmSetRouteFare.SaveWorkers.cs, frmSetRouteFare.CityPairFares.cs, frmSetRouteFare.Designer.cs): the pair table of the
        // route time, its from and to city lists, the fare grid and the stop-time grid, and their workers.
        private DataTable dtRouteTimeMatrix = new DataTable();
        private DataTable dtMiddleCityFare = new DataTable();
        /// <summary>
        /// FilterCityPairs replaces dtFilteredFare with the rows it last showed in the fare grid.
        /// </summary>
        private DataTable dtFilteredFare = new DataTable();
        private DataTable dtDayTypes = new DataTable();
        private DataTable dtMinutes = new DataTable();
        private DataTable dtHours = new DataTable();
        private DateTime journeyStartTime;
        /// <summary>
        /// tabRouteFare ends up with seven pages in this order: MiddleCity, RouteTime,
        /// SeatAdditions, FareGrids, Pickup, FareCaption and Commission. SelectTabByName finds the
        /// pages by these Names.
        /// </summary>
        private TabControl tabRouteFare;
        /// <summary>
        /// lblWait stays hidden until ApplyRouteFare shows it for a save.
        /// </summary>
        private Label lblWait;
        /// <summary>
        /// Both city lists allow multiple selection with Shift and Ctrl, and IsListed treats an
        /// empty selection as every city on that side.
        /// </summary>
        private ListBox lstFromCity;
        private ListBox lstToCity;
        /// <summary>
        /// FilterCityPairs fills grdFare, and ApplyRouteFare does nothing while grdFare has no
        /// DataSource.
        /// </summary>
        private DataGridView grdFare;
        private DataGridView grdRouteTime;
        private DataGridViewComboBoxColumn colDayType;
        private DataGridViewComboBoxColumn colMinute;
        private DataGridViewComboBoxColumn colHaltMinute;
        private DataGridViewComboBoxColumn colHour;
        private DataGridViewComboBoxColumn colHaltHour;
        /// <summary>
        /// Both workers report completion to the same backgroundWorker_RunWorkerCompleted handler,
        /// so that handler serves a route time save and a route fare save alike.
        /// </summary>
        private System.ComponentModel.BackgroundWorker backgroundWorkerRouteTime;
        private System.ComponentModel.BackgroundWorker backgroundWorkerRouteFare;
        /// <summary>
        /// These buttons sit in one flow panel at the top of the MiddleCity page, after the Middle
        /// City Fare link.
        /// </summary>
        private Button btnSelectAllFromCity;
        private Button btnSelectAllToCity;
        private Button btnShow;
        private Button btnRefresh;
        private Button btnApply;
        private Button btnSave;
        private LinkLabel lnkMiddleCityFare;
        // Seat additions by kind (frmSetRouteFare.SeatAdditions.cs, frmSetRouteFare.RouteFareCopyItem.cs): the all-journeys check, the six boxes of
        // the fare grid and the six of the second grid with its from and to lists; capacity protection and clear.
        private CheckBox chkAllJourney;
        /// <summary>
        /// The first set of six seat-addition boxes. InitializeRouteFareTabs names each box "txt"
        /// plus its kind plus 1, so the third becomes txtTSeat1, and places a label with the kind
        /// before each box.
        /// </summary>
        private TextBox c1ad30293958368503a52d0c44aaf7c1d, ce44029ed3dc2573587bef0eb79fc543a, cf2bb0e86fcb77d4971e47ebf68a5cd66,
            c520602f8517a906311a9827938e4c1e3, c888654d85e1823ae33cd563e92bdb18d, cd430550c7e9d32bd2758c2ee21b1a2e6;
        /// <summary>
        /// The second set of six boxes, named the same way with 2, so the last becomes txtDSeat2.
        /// </summary>
        private TextBox c76844d6cd729cebbe86292edf381b5d0, c7cc692fd4ee8c46155f5653b20ddacd6, c8e8b7cdc224ba0bd48e6639830ae88ba,
            c1a327d5f7b8566f0b13d32856613723b, c670ff574dc418960b03886cf17306f99, cf607f97e44f25544a1c376dac1eec762;
        private DataGridView grdSeatAddition;
        private ListBox lstCountry;
        private ListBox lstDestination;
        /// <summary>
        /// Capacity Protection and Clear share the seat additions panel with the All journeys
        /// check. After the boxes, the same panel also holds the key-in button and the All From and
        /// All To checks.
        /// </summary>
        private Button btnCapacityProtection;
        private Button btn_Clear;
        private System.ComponentModel.BackgroundWorker bgVe;
        // Consolidated route fares and sub-agent commission (frmSetRouteFare.ConsolidatedFares.cs): the second grid's table, the
        // commission grid with its from and to lists and six boxes, the key-in buttons and the select-all checks.
        private DataTable dtConsolidatedFare = new DataTable();
        /// <summary>
        /// The Commission page holds grdCommission filling the page, the two package lists on its
        /// left, and the six boxes with their labels on a panel along the top.
        /// </summary>
        private DataGridView grdCommission;
        private ListBox lstPkgCountry;
        private ListBox lstPkgDestination;
        private TextBox txtPkgAdultCounterId, txtPkgChildrenCounterId, txtPkgAdultSeatTypeID,
            txtPkgChildrenSeatTypeID, txtPkgStaffNetFare, txtPkgResidentAdultFare;
        /// <summary>
        /// btnUpdateRFareKeyIn goes on the seat additions panel and btnUpdatePCommKeyIn on the
        /// commission panel, and each has its own Click handler.
        /// </summary>
        private Button btnUpdateRFareKeyIn, btnUpdatePCommKeyIn;
        /// <summary>
        /// chkAllDepCities and chkAllDestCities join the seat additions panel, and the two Pkg
        /// checks join the commission panel. Each of the four checks has its own CheckedChanged
        /// handler.
        /// </summary>
        private CheckBox chkAllDepCities, chkAllDestCities, chkPkgAllDepCities, chkPkgAllDestCities;
        /// <summary>
        /// componentContainer reads components each time it is used, so it sees the Container set
        /// in InitializeComponent.
        /// </summary>
        private System.ComponentModel.IContainer componentContainer => components;
        // Fare captions and the grids' extra columns (frmSetRouteFare.GridEditAndCaptions.cs): the eight caption boxes
        // and their Save, the route time id (the heading's Tag), the stop grid's day and halt columns, the fare
        // grid's walk-in and booking columns, and the panels the window's resize sizes.
        private TextBox txtCaptionACFare, txtCaptionNonACFare, txtCaptionACSeat,
            txtCaptionACSLP, txtCaptionACSlmb, txtCaptionNonACSeat,
            txtCaptionNonACSLP, txtCaptionNonACSlmb;
        /// <summary>
        /// SaveBtn is the last control on the FareCaption page, after the eight caption labels and
        /// boxes, and its Click goes to SaveBtn_Click.
        /// </summary>
        private Button SaveBtn;
        /// <summary>
        /// These five columns are built with their Names when the form object is created, before
        /// any constructor body runs, so they already exist when InitializeComponent starts.
        /// </summary>
        private DataGridViewColumn colDayText = new DataGridViewTextBoxColumn { Name = "colDayText" };
        private DataGridViewColumn colHaltHours = new DataGridViewTextBoxColumn { Name = "colHaltHours" };
        private DataGridViewColumn colHaltMinutes = new DataGridViewTextBoxColumn { Name = "colHaltMinutes" };
        private DataGridViewColumn colAllowWalking = new DataGridViewCheckBoxColumn { Name = "colAllowWalking" };
        private DataGridViewColumn colAllowBooking = new DataGridViewCheckBoxColumn { Name = "colAllowBooking" };
        private Panel c6e0d17ba0850d5f33c2f0a8710061660 = new Panel(), c05099df094d433e74a7e67eb8afc6fbb = new Panel(), c15d75a7ac1950135f5f03ea3b727c26b = new Panel();
        private System.ComponentModel.BackgroundWorker ceb548830bad8f507713c885a1d866042 = new System.ComponentModel.BackgroundWorker();
        // The four fare grids with their six fare boxes each and select-all checks, and the pickup settings
        // grid with its save worker (frmSetRouteFare.PickupAndFareGrids.cs); the grids' columns are the DGC_ captions.
        private DataGridView dgvFareGrid1, dgvFareGrid2, dgvFareGrid3, dgvFareGrid4, dgvPickup;
        /// <summary>
        /// The 24 fare boxes are named fareGrid, then the grid number, then Field, then the box
        /// number. Each box is 60 wide, and every one sends its Leave event to the shared
        /// txtFare_Leave handler.
        /// </summary>
        private TextBox fareGrid1Field1, fareGrid1Field2, fareGrid1Field3, fareGrid1Field4, fareGrid1Field5, fareGrid1Field6,
            fareGrid2Field1, fareGrid2Field2, fareGrid2Field3, fareGrid2Field4, fareGrid2Field5, fareGrid2Field6,
            fareGrid3Field1, fareGrid3Field2, fareGrid3Field3, fareGrid3Field4, fareGrid3Field5, fareGrid3Field6,
            fareGrid4Field1, fareGrid4Field2, fareGrid4Field3, fareGrid4Field4, fareGrid4Field5, fareGrid4Field6;
        /// <summary>
        /// Only grids 1 and 2 get a select-all check and a Select check-box column, and that column
        /// is their first column.
        /// </summary>
        private CheckBox chkFareGrid1SelectAll, chkFareGrid2SelectAll;
        private DataGridViewCheckBoxColumn colFareGrid1Select, colFareGrid2Select;
        /// <summary>
        /// Of the twelve pickup columns, only colPickupSettingID and colPickupID are hidden. All
        /// twelve are text columns, including colIsActive, colIsPickUp and the other Is columns.
        /// </summary>
        private DataGridViewTextBoxColumn colPickupSettingID, colPickupID, colDepartSign, colDepartDuration, colDepartTime, colReportDuration,
            colReportTime, colIsActive, colIsPickUp, colIsDrop, colIsSameDay, colIsPickupVan;
        /// <summary>
        /// txtPickupCity is docked at the top of the Pickup page, and pnlPickupProgress, hidden at
        /// first, is docked at its bottom.
        /// </summary>
        private TextBox txtPickupCity;
        private Panel pnlPickupProgress;
        private DateTimePicker dtpFromDate, dtpToDate;
        /// <summary>
        /// InitializeFareGrids wires both DoWork and RunWorkerCompleted handlers to bgwSavePickup.
        /// </summary>
        private System.ComponentModel.BackgroundWorker bgwSavePickup;
        /// <summary>
        /// objRouteTime is a property, not a stored copy, so each read returns whatever
        /// objBookingVars refers to at that moment.
        /// </summary>
        private Class.Properties.PROP_CurBookingVars objRouteTime => objBookingVars;

        /// <summary>
        /// Creates every designer control and puts the caption, category, picker and combo controls
        /// into one scrolling flow panel. It then calls InitializeRouteFareTabs to build the tab
        /// control before laying out the form. Docked controls are laid out from the last added
        /// back to the first. So lblHead takes the top edge, the 330-high flow panel sits under it,
        /// tabRouteFare takes the bottom 340, and dgvraFare fills what is left. SuspendLayout and
        /// ResumeLayout(false) hold back layout while the form is assembled.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            FlowLayoutPanel flow = new FlowLayoutPanel();
            lblCaption1 = new Label();
            lblCaption2 = new Label();
            lblPairCaption1 = new Label();
            lblPairCaption2 = new Label();
            lblSeatCaption1 = new Label();
            lblSeatCaption2 = new Label();
            lblCaptionAV1 = new Label();
            lblPairCaptionAV1 = new Label();
            DGC_Caption1 = new DataGridViewTextBoxColumn();
            DGC_PairCaption1 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption1 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV1 = new DataGridViewTextBoxColumn();
            DGC_Caption2 = new DataGridViewTextBoxColumn();
            DGC_PairCaption2 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption2 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV2 = new DataGridViewTextBoxColumn();
            DGC_Caption3 = new DataGridViewTextBoxColumn();
            DGC_PairCaption3 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption3 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV3 = new DataGridViewTextBoxColumn();
            DGC_Caption4 = new DataGridViewTextBoxColumn();
            DGC_PairCaption4 = new DataGridViewTextBoxColumn();
            DGC_SeatCaption4 = new DataGridViewTextBoxColumn();
            DGC_CaptionAV4 = new DataGridViewTextBoxColumn();
            DGC_PairCaptionAV4 = new DataGridViewTextBoxColumn();
            DGC_SeatCaptionAV4 = new DataGridViewTextBoxColumn();
            lblCategory1 = new Label();
            lblCategory2 = new Label();
            lblCategory3 = new Label();
            lblCategory4 = new Label();
            lblCategory5 = new Label();
            lblCategory6 = new Label();
            lblCategory7 = new Label();
            lblCategory8 = new Label();
            lblCategory9 = new Label();
            lblCategory10 = new Label();
            lblCategory11 = new Label();
            lblCategory12 = new Label();
            lblCategory13 = new Label();
            lblCategory14 = new Label();
            lblCategory15 = new Label();
            lblCategory16 = new Label();
            lblCategory17 = new Label();
            lblCategory18 = new Label();
            DGC_Category1 = new Control();
            DGC_Category2 = new Control();
            DGC_Category3 = new Control();
            DGC_Category5 = new Control();
            DGC_Category6 = new Control();
            DGC_Category7 = new Control();
            txtCategory1 = new TextBox();
            txtCategory2 = new TextBox();
            txtCategory3 = new TextBox();
            txtCategory4 = new TextBox();
            txtCategory5 = new TextBox();
            txtCategory6 = new TextBox();
            txtCategory7 = new TextBox();
            txtCategory8 = new TextBox();
            txtCategory9 = new TextBox();
            txtCategory10 = new TextBox();
            txtCategory11 = new TextBox();
            txtCategory12 = new TextBox();
            txtCategory13 = new TextBox();
            txtCategory14 = new TextBox();
            txtCategory15 = new TextBox();
            txtCategory16 = new TextBox();
            txtCategory17 = new TextBox();
            txtCategory18 = new TextBox();
            dtpCloseTime = new DateTimePicker();
            dtpOpenTime = new DateTimePicker();
            dtpFromJournyDate = new DateTimePicker();
            dtpArrivalTime = new DateTimePicker();
            dtpFromSkycellDate = new DateTimePicker();
            dtpAllFromDate = new DateTimePicker();
            dtpAllToDate = new DateTimePicker();
            cmbKnownFrom = new ComboBox();
            cmbShowcaseFrom = new ComboBox();
            cmbRBTalvarelFrom = new ComboBox();
            cmbRBClassicFrom = new ComboBox();
            cmbSuperFrom = new ComboBox();
            lblHead = new Label();
            dgvraFare = new DataGridView();
            lblCaption1.Name = "lblCaption1";
            lblCaption1.AutoSize = true;
            flow.Controls.Add(lblCaption1);
            lblCaption2.Name = "lblCaption2";
            lblCaption2.AutoSize = true;
            flow.Controls.Add(lblCaption2);
            lblPairCaption1.Name = "lblPairCaption1";
            lblPairCaption1.AutoSize = true;
            flow.Controls.Add(lblPairCaption1);
            lblPairCaption2.Name = "lblPairCaption2";
            lblPairCaption2.AutoSize = true;
            flow.Controls.Add(lblPairCaption2);
            lblSeatCaption1.Name = "lblSeatCaption1";
            lblSeatCaption1.AutoSize = true;
            flow.Controls.Add(lblSeatCaption1);
            lblSeatCaption2.Name = "lblSeatCaption2";
            lblSeatCaption2.AutoSize = true;
            flow.Controls.Add(lblSeatCaption2);
            lblCaptionAV1.Name = "lblCaptionAV1";
            lblCaptionAV1.AutoSize = true;
            flow.Controls.Add(lblCaptionAV1);
            lblPairCaptionAV1.Name = "lblPairCaptionAV1";
            lblPairCaptionAV1.AutoSize = true;
            flow.Controls.Add(lblPairCaptionAV1);
            lblCategory1.Name = "lblCategory1";
            lblCategory1.AutoSize = true;
            flow.Controls.Add(lblCategory1);
            lblCategory2.Name = "lblCategory2";
            lblCategory2.AutoSize = true;
            flow.Controls.Add(lblCategory2);
            lblCategory3.Name = "lblCategory3";
            lblCategory3.AutoSize = true;
            flow.Controls.Add(lblCategory3);
            lblCategory4.Name = "lblCategory4";
            lblCategory4.AutoSize = true;
            flow.Controls.Add(lblCategory4);
            lblCategory5.Name = "lblCategory5";
            lblCategory5.AutoSize = true;
            flow.Controls.Add(lblCategory5);
            lblCategory6.Name = "lblCategory6";
            lblCategory6.AutoSize = true;
            flow.Controls.Add(lblCategory6);
            lblCategory7.Name = "lblCategory7";
            lblCategory7.AutoSize = true;
            flow.Controls.Add(lblCategory7);
            lblCategory8.Name = "lblCategory8";
            lblCategory8.AutoSize = true;
            flow.Controls.Add(lblCategory8);
            lblCategory9.Name = "lblCategory9";
            lblCategory9.AutoSize = true;
            flow.Controls.Add(lblCategory9);
            lblCategory10.Name = "lblCategory10";
            lblCategory10.AutoSize = true;
            flow.Controls.Add(lblCategory10);
            lblCategory11.Name = "lblCategory11";
            lblCategory11.AutoSize = true;
            flow.Controls.Add(lblCategory11);
            lblCategory12.Name = "lblCategory12";
            lblCategory12.AutoSize = true;
            flow.Controls.Add(lblCategory12);
            lblCategory13.Name = "lblCategory13";
            lblCategory13.AutoSize = true;
            flow.Controls.Add(lblCategory13);
            lblCategory14.Name = "lblCategory14";
            lblCategory14.AutoSize = true;
            flow.Controls.Add(lblCategory14);
            lblCategory15.Name = "lblCategory15";
            lblCategory15.AutoSize = true;
            flow.Controls.Add(lblCategory15);
            lblCategory16.Name = "lblCategory16";
            lblCategory16.AutoSize = true;
            flow.Controls.Add(lblCategory16);
            lblCategory17.Name = "lblCategory17";
            lblCategory17.AutoSize = true;
            flow.Controls.Add(lblCategory17);
            lblCategory18.Name = "lblCategory18";
            lblCategory18.AutoSize = true;
            flow.Controls.Add(lblCategory18);
            txtCategory1.Name = "txtCategory1";
            flow.Controls.Add(txtCategory1);
            txtCategory2.Name = "txtCategory2";
            flow.Controls.Add(txtCategory2);
            txtCategory3.Name = "txtCategory3";
            flow.Controls.Add(txtCategory3);
            txtCategory4.Name = "txtCategory4";
            flow.Controls.Add(txtCategory4);
            txtCategory5.Name = "txtCategory5";
            flow.Controls.Add(txtCategory5);
            txtCategory6.Name = "txtCategory6";
            flow.Controls.Add(txtCategory6);
            txtCategory7.Name = "txtCategory7";
            flow.Controls.Add(txtCategory7);
            txtCategory8.Name = "txtCategory8";
            flow.Controls.Add(txtCategory8);
            txtCategory9.Name = "txtCategory9";
            flow.Controls.Add(txtCategory9);
            txtCategory10.Name = "txtCategory10";
            flow.Controls.Add(txtCategory10);
            txtCategory11.Name = "txtCategory11";
            flow.Controls.Add(txtCategory11);
            txtCategory12.Name = "txtCategory12";
            flow.Controls.Add(txtCategory12);
            txtCategory13.Name = "txtCategory13";
            flow.Controls.Add(txtCategory13);
            txtCategory14.Name = "txtCategory14";
            flow.Controls.Add(txtCategory14);
            txtCategory15.Name = "txtCategory15";
            flow.Controls.Add(txtCategory15);
            txtCategory16.Name = "txtCategory16";
            flow.Controls.Add(txtCategory16);
            txtCategory17.Name = "txtCategory17";
            flow.Controls.Add(txtCategory17);
            txtCategory18.Name = "txtCategory18";
            flow.Controls.Add(txtCategory18);
            dtpCloseTime.Name = "dtpCloseTime";
            flow.Controls.Add(dtpCloseTime);
            dtpOpenTime.Name = "dtpOpenTime";
            flow.Controls.Add(dtpOpenTime);
            dtpFromJournyDate.Name = "dtpFromJournyDate";
            flow.Controls.Add(dtpFromJournyDate);
            dtpArrivalTime.Name = "dtpArrivalTime";
            flow.Controls.Add(dtpArrivalTime);
            dtpFromSkycellDate.Name = "dtpFromSkycellDate";
            flow.Controls.Add(dtpFromSkycellDate);
            dtpAllFromDate.Name = "dtpAllFromDate";
            flow.Controls.Add(dtpAllFromDate);
            dtpAllToDate.Name = "dtpAllToDate";
            flow.Controls.Add(dtpAllToDate);
            cmbKnownFrom.Name = "cmbKnownFrom";
            flow.Controls.Add(cmbKnownFrom);
            cmbShowcaseFrom.Name = "cmbShowcaseFrom";
            flow.Controls.Add(cmbShowcaseFrom);
            cmbRBTalvarelFrom.Name = "cmbRBTalvarelFrom";
            flow.Controls.Add(cmbRBTalvarelFrom);
            cmbRBClassicFrom.Name = "cmbRBClassicFrom";
            flow.Controls.Add(cmbRBClassicFrom);
            cmbSuperFrom.Name = "cmbSuperFrom";
            flow.Controls.Add(cmbSuperFrom);
            lblHead.Name = "lblHead";
            lblHead.AutoSize = true;
            flow.Controls.Add(lblHead);
            InitializeRouteFareTabs();
            SuspendLayout();
            flow.Dock = DockStyle.Top;
            flow.Height = 330;
            flow.AutoScroll = true;
            lblHead.Dock = DockStyle.Top;
            dgvraFare.Dock = DockStyle.Fill;
            dgvraFare.Name = "dgvraFare";
            Controls.Add(dgvraFare);
            Controls.Add(tabRouteFare);
            Controls.Add(lblWait);
            Controls.Add(flow);
            Controls.Add(lblHead);
            Name = "frmSetRouteFare";
            Text = "Set Route Fare";
            ClientSize = new System.Drawing.Size(1000, 700);
            ResumeLayout(false);
        }

        /// <summary>
        /// The fare tabs: city-pair fares (from and to lists, the fare grid, Show, Refresh, Apply) and the
        /// stop times of the route (grid and Save), with the wait label the workers show.
        /// </summary>
        private void InitializeRouteFareTabs()
        {
            // The tab control must exist before InitializeComponent adds it to the form, so
            // InitializeComponent calls InitializeRouteFareTabs before that step.
            tabRouteFare = new TabControl { Name = "tabRouteFare", Dock = DockStyle.Bottom, Height = 340 };
            lblWait = new Label { Name = "lblWait", Text = "Please wait...", AutoSize = true, Visible = false };
            lstFromCity = new ListBox { Name = "lstFromCity", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left, Width = 160 };
            lstToCity = new ListBox { Name = "lstToCity", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left, Width = 160 };
            // AllowUserToAddRows is off on the fare and stop grids, so no blank new row appears
            // under the data.
            grdFare = new DataGridView { Name = "grdFare", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            grdRouteTime = new DataGridView { Name = "grdRouteTime", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            colDayType = new DataGridViewComboBoxColumn { Name = "colDayType" };
            colMinute = new DataGridViewComboBoxColumn { Name = "colMinute" };
            colHaltMinute = new DataGridViewComboBoxColumn { Name = "colHaltMinute" };
            colHour = new DataGridViewComboBoxColumn { Name = "colHour" };
            colHaltHour = new DataGridViewComboBoxColumn { Name = "colHaltHour" };
            // The workers are created here, and their handlers are attached at the end of this
            // method.
            backgroundWorkerRouteTime = new System.ComponentModel.BackgroundWorker();
            backgroundWorkerRouteFare = new System.ComponentModel.BackgroundWorker();
            btnSelectAllFromCity = new Button { Name = "btnSelectAllFromCity", Text = "All From" };
            btnSelectAllToCity = new Button { Name = "btnSelectAllToCity", Text = "All To" };
            btnShow = new Button { Name = "btnShow", Text = "Show" };
            btnRefresh = new Button { Name = "btnRefresh", Text = "Refresh" };
            btnApply = new Button { Name = "btnApply", Text = "Apply" };
            btnSave = new Button { Name = "btnSave", Text = "Save" };
            lnkMiddleCityFare = new LinkLabel { Name = "lnkMiddleCityFare", Text = "Middle City Fare", AutoSize = true };
            FlowLayoutPanel fareButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            fareButtons.Controls.AddRange(new Control[] { lnkMiddleCityFare, btnSelectAllFromCity, btnSelectAllToCity, btnShow, btnRefresh, btnApply });
            // The MiddleCity Name is the key SelectTabByName uses. Controls are added fill-first,
            // and docking runs from the last added backwards. So the buttons take the top,
            // lstFromCity the left edge, lstToCity the space beside it, and grdFare the rest.
            TabPage pageFare = new TabPage("Middle City Fare") { Name = "MiddleCity" };
            pageFare.Controls.Add(grdFare);
            pageFare.Controls.Add(lstToCity);
            pageFare.Controls.Add(lstFromCity);
            pageFare.Controls.Add(fareButtons);
            FlowLayoutPanel timeButtons = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 34 };
            timeButtons.Controls.Add(btnSave);
            TabPage pageTime = new TabPage("Route Time") { Name = "RouteTime" };
            pageTime.Controls.Add(grdRouteTime);
            pageTime.Controls.Add(timeButtons);
            tabRouteFare.TabPages.Add(pageFare);
            tabRouteFare.TabPages.Add(pageTime);
            // The seat additions page starts here, with chkAllJourney, the capacity and clear
            // buttons, and bgVe.
            chkAllJourney = new CheckBox { Name = "chkAllJourney", Text = "All journeys", AutoSize = true };
            btnCapacityProtection = new Button { Name = "btnCapacityProtection", Text = "Capacity Protection", AutoSize = true };
            btn_Clear = new Button { Name = "btn_Clear", Text = "Clear" };
            bgVe = new System.ComponentModel.BackgroundWorker();
            grdSeatAddition = new DataGridView { Name = "grdSeatAddition", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            lstCountry = new ListBox { Name = "lstAddFrom", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left };
            lstDestination = new ListBox { Name = "lstAddTo", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left };
            FlowLayoutPanel seatAdditions = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            seatAdditions.Controls.AddRange(new Control[] { chkAllJourney, btnCapacityProtection, btn_Clear });
            // kinds supplies both the label text and the middle part of each box's Name, in box
            // order, so boxes[set][i] and kinds[i] must stay in step.
            string[] kinds = { "Seat", "HSeat", "TSeat", "CSeat", "SSeat", "DSeat" };
            TextBox[][] boxes = {
                new[] { c1ad30293958368503a52d0c44aaf7c1d = new TextBox(), ce44029ed3dc2573587bef0eb79fc543a = new TextBox(), cf2bb0e86fcb77d4971e47ebf68a5cd66 = new TextBox(),
                    c520602f8517a906311a9827938e4c1e3 = new TextBox(), c888654d85e1823ae33cd563e92bdb18d = new TextBox(), cd430550c7e9d32bd2758c2ee21b1a2e6 = new TextBox() },
                new[] { c76844d6cd729cebbe86292edf381b5d0 = new TextBox(), c7cc692fd4ee8c46155f5653b20ddacd6 = new TextBox(), c8e8b7cdc224ba0bd48e6639830ae88ba = new TextBox(),
                    c1a327d5f7b8566f0b13d32856613723b = new TextBox(), c670ff574dc418960b03886cf17306f99 = new TextBox(), cf607f97e44f25544a1c376dac1eec762 = new TextBox() } };
            // Two sets of six give twelve label-and-box pairs in one flow panel. For example, set
            // 0 with i 1 gives a box named txtHSeat1 that is 50 wide.
            for (int set = 0; set < boxes.Length; set++)
            {
                for (int i = 0; i < kinds.Length; i++)
                {
                    boxes[set][i].Name = "txt" + kinds[i] + (set + 1);
                    boxes[set][i].Width = 50;
                    seatAdditions.Controls.Add(new Label { Text = kinds[i], AutoSize = true });
                    seatAdditions.Controls.Add(boxes[set][i]);
                }
            }
            // Added fill-first like the fare page: the panel of boxes takes the top, lstCountry
            // the left edge, lstDestination the space beside it, and grdSeatAddition the rest.
            TabPage pageSeats = new TabPage("Seat Additions") { Name = "SeatAdditions" };
            pageSeats.Controls.Add(grdSeatAddition);
            pageSeats.Controls.Add(lstDestination);
            pageSeats.Controls.Add(lstCountry);
            pageSeats.Controls.Add(seatAdditions);
            tabRouteFare.TabPages.Add(pageSeats);
            // InitializeFareGrids runs after the first three pages are added, so its FareGrids and
            // Pickup pages come fourth and fifth, before FareCaption and Commission.
            InitializeFareGrids();
            SaveBtn = new Button { Name = "SaveBtn", Text = "Save Captions", AutoSize = true };
            FlowLayoutPanel captions = new FlowLayoutPanel { Dock = DockStyle.Fill };
            // captionNames and captionBoxes pair by index. The boxes are named txtCaption1 to
            // txtCaption8 in that order, so txtCaptionACSLP becomes txtCaption4.
            string[] captionNames = { "AC Fare", "Non AC Fare", "AC Seat", "AC Sleeper", "AC Slumber", "Non AC Seat", "Non AC Sleeper", "Non AC Slumber" };
            TextBox[] captionBoxes = { txtCaptionACFare = new TextBox(), txtCaptionNonACFare = new TextBox(),
                txtCaptionACSeat = new TextBox(), txtCaptionACSLP = new TextBox(), txtCaptionACSlmb = new TextBox(),
                txtCaptionNonACSeat = new TextBox(), txtCaptionNonACSLP = new TextBox(), txtCaptionNonACSlmb = new TextBox() };
            for (int i = 0; i < captionBoxes.Length; i++)
            {
                captionBoxes[i].Name = "txtCaption" + (i + 1);
                captions.Controls.Add(new Label { Text = captionNames[i], AutoSize = true });
                captions.Controls.Add(captionBoxes[i]);
            }
            captions.Controls.Add(SaveBtn);
            TabPage pageCaption = new TabPage("Fare Caption") { Name = "FareCaption" };
            pageCaption.Controls.Add(captions);
            tabRouteFare.TabPages.Add(pageCaption);
            SaveBtn.Click += SaveBtn_Click;
            // The form's Resize handler and the fare grid's edit handlers are attached only here,
            // once, while the tabs are built.
            Resize += frmSetRouteFare_Resize;
            grdFare.CellEndEdit += grdFare_CellEndEdit;
            grdFare.CellValidated += grdFare_CellValidated;
            grdFare.CellValueChanged += grdFare_CellValueChanged;
            // These three controls are added to the seat additions panel after its twelve boxes,
            // so they come last in its flow.
            btnUpdateRFareKeyIn = new Button { Name = "btnUpdateRFareKeyIn", Text = "Update Fare", AutoSize = true };
            chkAllDepCities = new CheckBox { Name = "chkAllDepCities", Text = "All From", AutoSize = true };
            chkAllDestCities = new CheckBox { Name = "chkAllDestCities", Text = "All To", AutoSize = true };
            seatAdditions.Controls.AddRange(new Control[] { btnUpdateRFareKeyIn, chkAllDepCities, chkAllDestCities });
            // Renames the list built at the seat additions step from lstAddFrom to lstCountry;
            // lstDestination keeps the Name lstAddTo.
            lstCountry.Name = "lstCountry";
            grdCommission = new DataGridView { Name = "grdCommission", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            lstPkgCountry = new ListBox { Name = "lstPkgCountry", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left };
            lstPkgDestination = new ListBox { Name = "lstPkgDestination", SelectionMode = SelectionMode.MultiExtended, Dock = DockStyle.Left };
            btnUpdatePCommKeyIn = new Button { Name = "btnUpdatePCommKeyIn", Text = "Update Commission", AutoSize = true };
            chkPkgAllDepCities = new CheckBox { Name = "chkPkgAllDepCities", Text = "All From", AutoSize = true };
            chkPkgAllDestCities = new CheckBox { Name = "chkPkgAllDestCities", Text = "All To", AutoSize = true };
            FlowLayoutPanel commission = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 64 };
            // commissionNames and commissionBoxes pair by index, so the third label, Adult Seat
            // Type, stands before txtPkgAdultSeatTypeID.
            string[] commissionNames = { "Adult Counter", "Child Counter", "Adult Seat Type", "Child Seat Type", "Staff Fare", "Resident Fare" };
            TextBox[] commissionBoxes = { txtPkgAdultCounterId = new TextBox(), txtPkgChildrenCounterId = new TextBox(),
                txtPkgAdultSeatTypeID = new TextBox(), txtPkgChildrenSeatTypeID = new TextBox(), txtPkgStaffNetFare = new TextBox(),
                txtPkgResidentAdultFare = new TextBox() };
            for (int i = 0; i < commissionBoxes.Length; i++)
            {
                commissionBoxes[i].Width = 50;
                commission.Controls.Add(new Label { Text = commissionNames[i], AutoSize = true });
                commission.Controls.Add(commissionBoxes[i]);
            }
            // The update button and the two Pkg checks follow the six label-and-box pairs on the
            // commission panel.
            commission.Controls.AddRange(new Control[] { btnUpdatePCommKeyIn, chkPkgAllDepCities, chkPkgAllDestCities });
            TabPage pageCommission = new TabPage("Commission") { Name = "Commission" };
            pageCommission.Controls.Add(grdCommission);
            pageCommission.Controls.Add(lstPkgDestination);
            pageCommission.Controls.Add(lstPkgCountry);
            pageCommission.Controls.Add(commission);
            tabRouteFare.TabPages.Add(pageCommission);
            // These handlers are attached only after every control they belong to has been
            // created, because attaching to a field that is still null would throw
            // NullReferenceException.
            lstCountry.SelectedIndexChanged += lstCountry_SelectedIndexChanged;
            lstPkgCountry.SelectedIndexChanged += lstPkgCountry_SelectedIndexChanged;
            btnUpdateRFareKeyIn.Click += btnUpdateRFareKeyIn_Click;
            btnUpdatePCommKeyIn.Click += btnUpdatePCommKeyIn_Click;
            chkAllDepCities.CheckedChanged += chkAllDepCities_CheckedChanged;
            chkAllDestCities.CheckedChanged += chkAllDestCities_CheckedChanged;
            chkPkgAllDepCities.CheckedChanged += chkPkgAllDepCities_CheckedChanged;
            chkPkgAllDestCities.CheckedChanged += chkPkgAllDestCities_CheckedChanged;
            btnCapacityProtection.Click += btnCapacityProtection_Click;
            btn_Clear.Click += btn_Clear_Click;
            bgVe.RunWorkerCompleted += bgVe_RunWorkerCompleted;
            btnSelectAllFromCity.Click += btnSelectAllFromCity_Click;
            btnSelectAllToCity.Click += btnSelectAllToCity_Click;
            btnShow.Click += btnShow_Click;
            btnRefresh.Click += btnRefresh_Click;
            btnApply.Click += btnApply_Click;
            btnSave.Click += btnSave_Click;
            lnkMiddleCityFare.LinkClicked += lnkMiddleCityFare_LinkClicked;
            grdFare.DataError += grdFare_DataError;
            // grdFare has its own DataError handler, while grdRouteTime uses the shared
            // Grid_DataError.
            grdRouteTime.DataError += Grid_DataError;
            backgroundWorkerRouteTime.DoWork += backgroundWorkerRouteTime_DoWork;
            backgroundWorkerRouteTime.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
            backgroundWorkerRouteFare.DoWork += backgroundWorkerRouteFare_DoWork;
            backgroundWorkerRouteFare.RunWorkerCompleted += backgroundWorker_RunWorkerCompleted;
        }

        /// <summary>
        /// The Fare Grids tab: four grids (captions as their column headers), six fare boxes above each, the
        /// select-all checks of grids 1 and 2 and the date range; the Pickup tab: the pickup settings grid.
        /// </summary>
        private void InitializeFareGrids()
        {
            colFareGrid1Select = new DataGridViewCheckBoxColumn { Name = "colFareGrid1Select", HeaderText = "Select" };
            colFareGrid2Select = new DataGridViewCheckBoxColumn { Name = "colFareGrid2Select", HeaderText = "Select" };
            // gridColumns[g] lists the columns of grid g in order. Grids 1 and 2 get seven
            // columns, Select followed by the six DGC_ captions of their set, and grids 3 and 4
            // get six.
            DataGridViewColumn[][] gridColumns = {
                new DataGridViewColumn[] { colFareGrid1Select, DGC_Caption1, DGC_PairCaption1, DGC_SeatCaption1, DGC_CaptionAV1, DGC_PairCaptionAV1, DGC_SeatCaptionAV1 },
                new DataGridViewColumn[] { colFareGrid2Select, DGC_Caption2, DGC_PairCaption2, DGC_SeatCaption2, DGC_CaptionAV2, DGC_PairCaptionAV2, DGC_SeatCaptionAV2 },
                new DataGridViewColumn[] { DGC_Caption3, DGC_PairCaption3, DGC_SeatCaption3, DGC_CaptionAV3, DGC_PairCaptionAV3, DGC_SeatCaptionAV3 },
                new DataGridViewColumn[] { DGC_Caption4, DGC_PairCaption4, DGC_SeatCaption4, DGC_CaptionAV4, DGC_PairCaptionAV4, DGC_SeatCaptionAV4 } };
            DataGridView[] grids = { dgvFareGrid1 = new DataGridView(), dgvFareGrid2 = new DataGridView(), dgvFareGrid3 = new DataGridView(), dgvFareGrid4 = new DataGridView() };
            TextBox[][] fields = {
                new[] { fareGrid1Field1 = new TextBox(), fareGrid1Field2 = new TextBox(), fareGrid1Field3 = new TextBox(), fareGrid1Field4 = new TextBox(), fareGrid1Field5 = new TextBox(), fareGrid1Field6 = new TextBox() },
                new[] { fareGrid2Field1 = new TextBox(), fareGrid2Field2 = new TextBox(), fareGrid2Field3 = new TextBox(), fareGrid2Field4 = new TextBox(), fareGrid2Field5 = new TextBox(), fareGrid2Field6 = new TextBox() },
                new[] { fareGrid3Field1 = new TextBox(), fareGrid3Field2 = new TextBox(), fareGrid3Field3 = new TextBox(), fareGrid3Field4 = new TextBox(), fareGrid3Field5 = new TextBox(), fareGrid3Field6 = new TextBox() },
                new[] { fareGrid4Field1 = new TextBox(), fareGrid4Field2 = new TextBox(), fareGrid4Field3 = new TextBox(), fareGrid4Field4 = new TextBox(), fareGrid4Field5 = new TextBox(), fareGrid4Field6 = new TextBox() } };
            chkFareGrid1SelectAll = new CheckBox { Name = "chkFareGrid1SelectAll", Text = "All", AutoSize = true };
            chkFareGrid2SelectAll = new CheckBox { Name = "chkFareGrid2SelectAll", Text = "All", AutoSize = true };
            // The Short format shows the date in the system's short date pattern.
            dtpFromDate = new DateTimePicker { Name = "dtpFromDate", Width = 110, Format = DateTimePickerFormat.Short };
            dtpToDate = new DateTimePicker { Name = "dtpToDate", Width = 110, Format = DateTimePickerFormat.Short };
            // Nine rows: the date row, then a row of boxes and a row for the grid for each of the
            // four grids (1 + 4 × 2).
            TableLayoutPanel fareGrids = new TableLayoutPanel { Dock = DockStyle.Fill, ColumnCount = 1, RowCount = 9, AutoScroll = true };
            fareGrids.Controls.Add(new FlowLayoutPanel { Height = 30, Dock = DockStyle.Fill, Controls = { new Label { Text = "From", AutoSize = true }, dtpFromDate, new Label { Text = "To", AutoSize = true }, dtpToDate } });
            // For grid g the loop adds its box row and then the grid, so each grid sits under its
            // six boxes. g is zero-based, so the names use g + 1.
            for (int g = 0; g < grids.Length; g++)
            {
                grids[g].Name = "dgvFareGrid" + (g + 1);
                grids[g].Height = 90;
                grids[g].Dock = DockStyle.Fill;
                grids[g].AllowUserToAddRows = false;
                // AddRange hands each DGC_ column to this grid. A column can belong to only one
                // grid, so the four arrays must not share a column.
                grids[g].Columns.AddRange(gridColumns[g]);
                FlowLayoutPanel boxes = new FlowLayoutPanel { Height = 30, Dock = DockStyle.Fill };
                for (int f = 0; f < fields[g].Length; f++)
                {
                    fields[g][f].Name = "fareGrid" + (g + 1) + "Field" + (f + 1);
                    fields[g][f].Width = 60;
                    fields[g][f].Leave += txtFare_Leave;
                    boxes.Controls.Add(fields[g][f]);
                }
                // g < 2 selects the first two grids, the ones that have a Select column.
                if (g < 2)
                {
                    boxes.Controls.Add(g == 0 ? chkFareGrid1SelectAll : chkFareGrid2SelectAll);
                }
                fareGrids.Controls.Add(boxes);
                fareGrids.Controls.Add(grids[g]);
            }
            TabPage pageGrids = new TabPage("Fare Grids") { Name = "FareGrids" };
            pageGrids.Controls.Add(fareGrids);
            tabRouteFare.TabPages.Add(pageGrids);

            // The two id columns are hidden, and the other ten are visible with short headers.
            colPickupSettingID = new DataGridViewTextBoxColumn { Name = "colPickupSettingID", HeaderText = "Setting", Visible = false };
            colPickupID = new DataGridViewTextBoxColumn { Name = "colPickupID", HeaderText = "Pickup", Visible = false };
            colDepartSign = new DataGridViewTextBoxColumn { Name = "colDepartSign", HeaderText = "Depart +/-" };
            colDepartDuration = new DataGridViewTextBoxColumn { Name = "colDepartDuration", HeaderText = "Depart Min" };
            colDepartTime = new DataGridViewTextBoxColumn { Name = "colDepartTime", HeaderText = "Depart Time" };
            colReportDuration = new DataGridViewTextBoxColumn { Name = "colReportDuration", HeaderText = "Report Min" };
            colReportTime = new DataGridViewTextBoxColumn { Name = "colReportTime", HeaderText = "Report Time" };
            colIsActive = new DataGridViewTextBoxColumn { Name = "colIsActive", HeaderText = "Active" };
            colIsPickUp = new DataGridViewTextBoxColumn { Name = "colIsPickUp", HeaderText = "Pickup" };
            colIsDrop = new DataGridViewTextBoxColumn { Name = "colIsDrop", HeaderText = "Drop" };
            colIsSameDay = new DataGridViewTextBoxColumn { Name = "colIsSameDay", HeaderText = "Same Day" };
            colIsPickupVan = new DataGridViewTextBoxColumn { Name = "colIsPickupVan", HeaderText = "Van" };
            dgvPickup = new DataGridView { Name = "dgvPickup", Dock = DockStyle.Fill, AllowUserToAddRows = false };
            dgvPickup.Columns.AddRange(new DataGridViewColumn[] { colPickupSettingID, colPickupID, colDepartSign, colDepartDuration, colDepartTime,
                colReportDuration, colReportTime, colIsActive, colIsPickUp, colIsDrop, colIsSameDay, colIsPickupVan });
            txtPickupCity = new TextBox { Name = "txtPickupCity", Dock = DockStyle.Top };
            pnlPickupProgress = new Panel { Name = "pnlPickupProgress", Dock = DockStyle.Bottom, Height = 20, Visible = false };
            bgwSavePickup = new System.ComponentModel.BackgroundWorker();
            // dgvPickup is added first and fills the page. The progress panel then takes the
            // bottom and the city box the top.
            TabPage pagePickup = new TabPage("Pickup") { Name = "Pickup" };
            pagePickup.Controls.Add(dgvPickup);
            pagePickup.Controls.Add(pnlPickupProgress);
            pagePickup.Controls.Add(txtPickupCity);
            tabRouteFare.TabPages.Add(pagePickup);
            chkFareGrid1SelectAll.CheckedChanged += chkFareGrid1SelectAll_CheckedChanged;
            chkFareGrid2SelectAll.CheckedChanged += chkFareGrid2SelectAll_CheckedChanged;
            dtpFromDate.ValueChanged += dtpFromDate_ValueChanged;
            bgwSavePickup.DoWork += bgwSavePickup_DoWork;
            bgwSavePickup.RunWorkerCompleted += bgwSavePickup_RunWorkerCompleted;
        }

        /// <summary>A fare box's amount is written in the given number format (as typed when it is not a number).</summary>
        private static void ApplyFormat(object control, string format)
        {
            // The as cast gives null for any control that is not a TextBox, and such a control is
            // left alone. Parsing and formatting use the current culture: with format "0.00", a
            // box holding 1250 becomes 1250.00, while abc stays as typed.
            TextBox box = control as TextBox;
            decimal amount;
            if (box != null && decimal.TryParse(box.Text, out amount))
            {
                box.Text = amount.ToString(format);
            }
        }

        /// <summary>The tab page shown is brought forward.</summary>
        private void SetSelectedTabPage(TabPage page)
        {
            // A null page leaves the current tab selected.
            if (page != null)
            {
                tabRouteFare.SelectedTab = page;
            }
        }

        /// <summary>Fills a city list with the distinct value and name pairs of the table, ordered by the filter column.</summary>
        private void BindCityList(ListBox list, DataTable table, string sortColumn, string valueColumn, string displayColumn)
        {
            // The distinct list needs a value column name, and the table must contain both
            // columns. Otherwise the whole table is bound with no members set, and each item shows
            // the DataRowView type name.
            if (valueColumn != "" && table.Columns.Contains(valueColumn) && table.Columns.Contains(displayColumn))
            {
                // The sort is set on the caller's table's DefaultView and stays there after the
                // call. A missing sort column gives an empty sort, which leaves the rows in table
                // order.
                table.DefaultView.Sort = table.Columns.Contains(sortColumn) ? sortColumn : "";
                // ToTable(true, ...) keeps one row per distinct value and name pair. For example,
                // rows (1, A), (1, A), (2, B) give two list items.
                table = table.DefaultView.ToTable(true, valueColumn, displayColumn);
                list.DataSource = table;
                list.DisplayMember = displayColumn;
                list.ValueMember = valueColumn;
                return;
            }
            list.DataSource = table;
        }

        /// <summary>The stop times of the route time go to the stop-time grid.</summary>
        private void BindRouteTimeGrid(DataTable table)
        {
            // Unlike the fare grid's filtered pairs, the stop-time columns stay sortable.
            ShowTableInGrid(grdRouteTime, table, true);
        }

        /// <summary>Shows the table in the grid, one column a table column; without sorting when asked.</summary>
        private void ShowTableInGrid(DataGridView grid, DataTable table, bool allowSort)
        {
            // Columns are generated from the table. The sort mode loop runs after binding so that
            // it reaches the generated columns.
            grid.AutoGenerateColumns = true;
            grid.DataSource = table;
            foreach (DataGridViewColumn column in grid.Columns)
            {
                column.SortMode = allowSort ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable;
            }
        }

        /// <summary>The fare tab is brought forward (MiddleCity: the city-pair fares).</summary>
        private void SelectTabByName(string tabName)
        {
            // ContainsKey matches the page Name, not its text, and an unknown name leaves the
            // selection as it is.
            if (tabRouteFare.TabPages.ContainsKey(tabName))
            {
                tabRouteFare.SelectedTab = tabRouteFare.TabPages[tabName];
            }
        }

        /// <summary>
        /// Shows in the fare grid the city pairs whose from city and to city are selected in the lists
        /// (no selection on a side: every city of that side), and keeps them as the shown table.
        /// </summary>
        private DataTable FilterCityPairs(DataGridView grid, DataTable table, ListBox fromList, ListBox toList, string fromColumn, string toColumn)
        {
            // Clone copies only the columns, and ImportRow copies each kept row with its values.
            // So edits in the shown table do not change the source table.
            DataTable shown = table.Clone();
            foreach (DataRow row in table.Rows)
            {
                // A row is kept only when both sides pass. For example, with A selected in the
                // from list and nothing in the to list, every row from A is kept whatever its to
                // city.
                if (IsListed(fromList, row[fromColumn]) && IsListed(toList, row[toColumn]))
                {
                    shown.ImportRow(row);
                }
            }
            // Sorting is turned off here, so the grid keeps the shown table's row order.
            ShowTableInGrid(grid, shown, false);
            // The shown table, not the source, becomes dtFilteredFare, so later work on that field
            // sees only the filtered pairs.
            dtFilteredFare = shown;
            return shown;
        }

        private static bool IsListed(ListBox list, object name)
        {
            if (list.SelectedItems.Count == 0)
            {
                return true;
            }
            foreach (object item in list.SelectedItems)
            {
                // The item's shown text is compared with the row value as a string, exactly and
                // case-sensitively. A DBNull value becomes an empty string, so it matches only an
                // item that shows as empty.
                if (list.GetItemText(item) == Convert.ToString(name))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>Apply: the fares as edited in the fare grid are saved by the route fare worker.</summary>
        private void ApplyRouteFare(DataTable routeTable)
        {
            // RunWorkerAsync throws InvalidOperationException while the worker is busy, so a
            // second Apply during a save returns here. With nothing shown in the fare grid there
            // is nothing to save.
            if (backgroundWorkerRouteFare.IsBusy || grdFare.DataSource == null)
            {
                return;
            }
            // The wait label is shown and the whole tab control is disabled while the worker runs.
            // backgroundWorker_RunWorkerCompleted is the handler wired to run when the worker
            // ends.
            lblWait.Visible = true;
            tabRouteFare.Enabled = false;
            backgroundWorkerRouteFare.RunWorkerAsync();
        }

        /// <summary>Journey-date pickers show the date, the open and close pickers the date and time.</summary>
        private void DatePickerSetting()
        {
            // The Custom format must be set for CustomFormat to take effect. dd-MMM-yyyy shows a
            // two-digit day, a short month name and the year.
            foreach (DateTimePicker dtp in new[] { dtpFromJournyDate, dtpArrivalTime, dtpFromSkycellDate, dtpAllFromDate, dtpAllToDate })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                dtp.CustomFormat = "dd-MMM-yyyy";
            }
            foreach (DateTimePicker dtp in new[] { dtpOpenTime, dtpCloseTime })
            {
                dtp.Format = DateTimePickerFormat.Custom;
                // hh with tt gives a 12-hour clock with an AM or PM mark.
                dtp.CustomFormat = "dd-MMM-yyyy hh:mm tt";
            }
        }

        /// <summary>Reads the route's cities for this timing: the from-cities the copy-time lists offer.</summary>
        private void LoadInit(int RM_RouteID)
        {
            // BindFromCombo and BindSideCombo read dtMainFromCity, so LoadInit must run before
            // them for this route's cities to appear.
            dtMainFromCity = ITSDatabase.GetRouteMiddlecity(RM_RouteID, objBookingVars.RT_RouteTimeID, objBookingVars.JM_JourneyStartTime);
            // The city pairs of the route time with their fares, which the fare tab lists.
            dtRouteTimeMatrix = ITSDatabase.GetRouteTimeMatrix(objBookingVars);
        }

        /// <summary>The copy-time from-lists take the route's cities.</summary>
        private void BindFromCombo()
        {
            // BindCityCombo gives each of the five combos its own copy of the table.
            foreach (ComboBox cmb in new[] { cmbKnownFrom, cmbShowcaseFrom, cmbRBTalvarelFrom, cmbRBClassicFrom, cmbSuperFrom })
            {
                BindCityCombo(cmb, dtMainFromCity);
            }
        }

        /// <summary>The to-city table follows the main from-city of the booking window.</summary>
        private void BindToCombo()
        {
            // dtToCity is reloaded from the database each time this runs, using the current
            // booking variables.
            dtToCity = ITSDatabase.GetToCityByMainFromCity(objBookingVars);
        }

        /// <summary>The side (from) table is the route's city list.</summary>
        private void BindSideCombo()
        {
            // Copy gives dtFromCity its own rows, so a change to one table leaves the other
            // unchanged.
            dtFromCity = dtMainFromCity.Copy();
        }

        private static void BindCityCombo(ComboBox cmb, DataTable dt)
        {
            // With fewer than two columns the combo is left as it was. Otherwise the first column
            // is the value and the second the shown text, for example an id column followed by a
            // name column.
            if (dt.Columns.Count < 2)
            {
                return;
            }
            // Each combo gets its own copy because list controls bound to one table share a
            // currency manager and would move their selections together.
            cmb.DataSource = dt.Copy();
            cmb.ValueMember = dt.Columns[0].ColumnName;
            cmb.DisplayMember = dt.Columns[1].ColumnName;
        }

        /// <summary>Shows the trip the fares are set for and the date range they start from.</summary>
        private void SetRouteDetails(Class.Properties.PROP_CurBookingVars obj)
        {
            // Setting a DateTimePicker below its MinDate throws ArgumentOutOfRangeException, so an
            // earlier journey date is raised to MinDate first.
            dtpAllFromDate.Value = obj.JM_JourneyStartDate < dtpAllFromDate.MinDate ? dtpAllFromDate.MinDate : obj.JM_JourneyStartDate;
            // The range starts as a single day, with the To picker set equal to the From picker.
            dtpAllToDate.Value = dtpAllFromDate.Value;
        }

        /// <summary>Skycell dates start from the shifted journey date, no earlier than their minimum.</summary>
        private void GetSkycellAssignmentFromRouteCode()
        {
            // The value is raised to MinDate when it is below it, and a value already in range is
            // kept.
            if (dtpFromSkycellDate.Value < dtpFromSkycellDate.MinDate)
            {
                dtpFromSkycellDate.Value = dtpFromSkycellDate.MinDate;
            }
        }
    }

    /// <summary>Words of the user's language by number: the hidden texts of AppShared.m_Locale.</summary>
    internal static class UP
    {
        /// <summary>
        /// The number is passed unchanged to the locale object's method, and that method's string
        /// is returned as it is.
        /// </summary>
        internal static string GetLanguageWord(int number) => AppShared.m_Locale.c7047b0bb41c4073519622d543cb0cb23(number);
    }
}
