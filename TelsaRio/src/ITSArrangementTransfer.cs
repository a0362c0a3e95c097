/*
 * Sets up and opens the dialog for transferring a booking arrangement, starting from the booking
 * variables passed in by the caller. The constructor applies the active theme's colours from
 * AppShared and SyteVel, fixes the date format, places the processing panels over the arrangement
 * panels and configures the arrangement grid. Any error there is logged and leaves bClosePickup
 * true rather than throwing. Show_FormLoad then sets both date pickers and calls Get_Routes. It
 * selects route, cities and route time from the stored booking variables and passes dsRouteTime to
 * Get_ArrangementHeader, which must come after those selections.
 */
using CrystalDecisions.Windows.Forms;
using TelsaRio.Class.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
namespace TelsaRio {
	public partial class ITSArrangementTransfer : Form {
		private DataTable dt_Routes;
		private DataTable dt_FromCity;
		private DataTable dt_ToCity;
		private DataTable dt_RouteTime;
		private DataTable dt_Counters;
		private DataSet dsResult;
		private DataTable dt_BlockAllDates;
		private Panel pnlAdvSearch;
		private Panel pnlWorking;
		private PROP_CurBookingVars cvar_ArrangementXfer;
		private DataTable dt_tickets;
		private int newID;
		/// <summary>
		/// Passed to Get_ArrangementHeader in Show_FormLoad after the route, city, date and time
		/// selections are made.
		/// </summary>
		private DataSet dsRouteTime;
		private Button btnSave;
		private Button btnClose;
		private DataTable dt_CounterAll;
		private bool bShowMessages;
		private bool bResetFirstLoadFareBack;
		private bool bResetFirstPrintTicket;
		private bool bFirstLoadFareBack;
		private bool bPickupActive;
		/// <summary>
		/// Copied from AppShared.SecretKey in the constructor; it stays an empty string if the
		/// constructor fails before that step.
		/// </summary>
		private string strSecKey;
		private int FilterIndex;
		private string msJourneyStartDate;
		private string msJourneyEndDate;
		private string msReportPath;
		private string msJourneyDateMarkup;
		private string msTourID;
		private bool bRebooking;
		private int lastValue;
		private int lastValue1;
		private string sLoad;
		private int lastValue2;
		/// <summary>
		/// Set false at the end of a successful constructor and true when it fails. In
		/// Show_FormLoad it is false while the date pickers are set from cvar, then true.
		/// </summary>
		private bool bClosePickup;
		private bool bRoutePolicyActiveExport;
		private bool bShowAll_TextInExport;
		private int giChildGroup;
		private int giFC_BlockAutoKey;
		private int giRowID;
		private int giTCR_BlockAutoKey;
		private DataTable dt_RouteTimeFirstTime;
		private DataTable dtNewCounters;
		private DataTable dtNewFromCities;
		private DataTable dtNewToCities;
		private DataSet dsCounters;
		/// <summary>
		/// Source of the route, city, route time and journey date that Show_FormLoad selects. The
		/// constructor replaces the instance created for it with the caller's object.
		/// </summary>
		private PROP_CurBookingVars cvar;
		private IContainer components = null;
		private Button btnDownArrangement;
		private Button btnUpArrangement;
		private GroupBox grpInformation;
		private Label lbl_ArrngementXFerFromCity;
		private ComboBox cmbArrngementXFerFromCity;
		private Label lbl_ArrngementXFerTripDate;
		private DateTimePicker dtpArrngementXFerTripDate;
		private Label lbl_ArrngementXFerDate;
		private Button btnSearchPanel;
		private ComboBox cmbArrngementXFerMultiColumn;
		private Panel pnlUpArrangement;
		private GroupBox gbxGroupInformation;
		private Button btnGroupInformation;
		private Label grpDetails;
		private ComboBox cmbRouteTime;
		private Label lblRouteTime;
		private DateTimePicker dtpJourneyDate;
		private Label lblJourneyDate;
		private ComboBox cmbRoute;
		private Label lblRoute;
		private Label lblFromCity;
		private ComboBox cmbFromCity;
		private ComboBox cmbToCity;
		private Panel pnlGI_BeforeTrans;
		private Button btnTransfer;
		private Label lbl_Counter_CBR;
		private Label lblCounter;
		private GroupBox grbBookingDetails;
		private GroupBox grbPassengerDetails;
		private TextBox txt_GI_Phone;
		private TextBox txt_GI_Name;
		private Label lbl_GI_Phone;
		private Label lbl_GI_Name;
		private Label lblSearchResult;
		private Panel pnlResult;
		private Label lbl_GI_SeatNo;
		private Label lbl_GI_BusinessClass;
		private ProgressBar prgBarCounter;
		private Timer tmrUPArrangement;
		private ProgressBar prgBarArrangement;
		private Label cLabel3;
		private Panel pnlProcessResult;
		private Panel pnlProcessingUpload;
		private DataGridView dgvExportData;
		private LinkLabel lnkSaveExcel;
		private Label lbl_ExportData;
		private Label cLabel1;
		private LinkLabel lnkPrint;
		private Panel pnlExportData;
		private CrystalReportViewer CrystalRptViewer_ExportData;
		private TextBox txt_GI_MedicalStatus;
		private ToolTip ttpToolTip1;
		private BackgroundWorker bgwkRouteTime;
		private BackgroundWorker bgwkUpArrangement;
		private Panel pnlBannerArrn;
		private Panel pnlMainSearch;
		private Panel pnl_DateArange;
		private DataGridView dgv_Arrangement;
		private TextBox txtJourneyDateMarkup;
		private CheckBox chkShowAllRoutes;
		private DataGridViewTextBoxColumn grdColArr_Seat;
		private DataGridViewTextBoxColumn grdColArr_BusClass;
		private DataGridViewTextBoxColumn grdColArr_AdultChild;

		/// <summary>
		/// Fields are initialised before InitializeComponent. All styling runs inside one try, so a
		/// failure at any step leaves the steps after it undone. The exception is logged with an
		/// "ITSArrangementTransfer &gt;&gt; " prefix, and the form is still constructed.
		/// </summary>
		public ITSArrangementTransfer(PROP_CurBookingVars paraDetails) {
			cvar_ArrangementXfer = new PROP_CurBookingVars();
			dt_tickets = new DataTable();
			dt_CounterAll = new DataTable();
			bFirstLoadFareBack = true;
			bPickupActive = false;
			strSecKey = "";
			msJourneyStartDate = "";
			msJourneyEndDate = "";
			msReportPath = "";
			msJourneyDateMarkup = "";
			msTourID = "";
			sLoad = "";
			dt_RouteTimeFirstTime = new DataTable();
			dtNewCounters = new DataTable();
			dtNewFromCities = new DataTable();
			dtNewToCities = new DataTable();
			dsCounters = new DataSet();
			cvar = new PROP_CurBookingVars();
			InitializeComponent();
			try {
				cvar = paraDetails;
				// Set as the first step after cvar, before any styling, so the shared open flag is
				// raised even if a later line throws.
				SyteVel.IsArrngementXFerOPEN = true;
				btnTransfer.Visible = true;
				strSecKey = AppShared.SecretKey;
				pnlExportData.Visible = false;
				grpInformation.BackColor = AppShared.GroupBoxFromBackColor;
				gbxGroupInformation.BackColor = AppShared.GroupBoxFromBackColor;
				pnlUpArrangement.BackColor = AppShared.PanelFromBackColor;
				pnlGI_BeforeTrans.BackColor = AppShared.PanelToBackColor;
				pnlProcessResult.BackColor = AppShared.PanelFromBackColor;
				pnlProcessingUpload.BackColor = AppShared.PanelToBackColor;
				BackColor = AppShared.FormBackColor;
				btnDownArrangement.BackColor = AppShared.SearchBackColor;
				btnUpArrangement.BackColor = AppShared.SearchBackColor;
				btnDownArrangement.ForeColor = AppShared.SearchForeColor;
				btnUpArrangement.ForeColor = AppShared.SearchForeColor;
				lbl_GI_Phone.BackColor = AppShared.GroupBoxFromBackColor;
				lbl_GI_Name.BackColor = AppShared.GroupBoxFromBackColor;
				pnlBannerArrn.BackColor = AppShared.GroupBoxFromBackColor;
				pnlMainSearch.BackColor = AppShared.GroupBoxFromBackColor;
				pnl_DateArange.BackColor = AppShared.GroupBoxFromBackColor;
				lblFromCity.ForeColor = AppShared.LabelForColor;
				lblRoute.ForeColor = AppShared.LabelForColor;
				lblRouteTime.ForeColor = AppShared.LabelForColor;
				lblJourneyDate.ForeColor = AppShared.LabelForColor;
				// The Gainsboro gray theme gives the search-result label WhiteSmoke text; every
				// other theme uses the shared label colour.
				if (SyteVel.ThemeID == ItsThemeSetting.ThemeGainsboroGray) {
					lblSearchResult.ForeColor = Color.WhiteSmoke;
				} else {
					lblSearchResult.ForeColor = AppShared.LabelForColor;
				}
				lblCounter.ForeColor = AppShared.LabelForColor;
				lbl_Counter_CBR.ForeColor = AppShared.LabelForColor;
				lbl_ArrngementXFerDate.ForeColor = AppShared.LabelForColor;
				lbl_ArrngementXFerTripDate.ForeColor = AppShared.LabelForColor;
				lbl_ArrngementXFerFromCity.ForeColor = AppShared.LabelForColor;
				grpDetails.ForeColor = AppShared.LabelForColor;
				lbl_ExportData.BackColor = AppShared.SearchBackColor;
				lbl_ExportData.ForeColor = Color.White;
				cLabel1.ForeColor = AppShared.LabelForColor;
				lbl_GI_Phone.ForeColor = AppShared.LabelForColor;
				lbl_GI_Name.ForeColor = AppShared.LabelForColor;
				btnGroupInformation.BackColor = AppShared.SearchBackColor;
				btnSearchPanel.BackColor = AppShared.SearchBackColor;
				btnGroupInformation.ForeColor = Color.White;
				btnSearchPanel.ForeColor = Color.White;
				btnDownArrangement.ForeColor = Color.White;
				btnUpArrangement.ForeColor = Color.White;
				// The other five combos copy cmbRoute's colours, so these two lines set the
				// colours for all six.
				this.cmbRoute.BackColor = Color.WhiteSmoke;
				this.cmbFromCity.BackColor = this.cmbRoute.BackColor;
				this.cmbToCity.BackColor = this.cmbRoute.BackColor;
				this.cmbRouteTime.BackColor = this.cmbRoute.BackColor;
				this.cmbArrngementXFerMultiColumn.BackColor = this.cmbRoute.BackColor;
				this.cmbArrngementXFerFromCity.BackColor = this.cmbRoute.BackColor;
				this.cmbRoute.ForeColor = Color.Black;
				this.cmbFromCity.ForeColor = this.cmbRoute.ForeColor;
				this.cmbToCity.ForeColor = this.cmbRoute.ForeColor;
				this.cmbRouteTime.ForeColor = this.cmbRoute.ForeColor;
				this.cmbArrngementXFerMultiColumn.ForeColor = this.cmbRoute.ForeColor;
				this.cmbArrngementXFerFromCity.ForeColor = this.cmbRoute.ForeColor;
				dtpJourneyDate.CalendarForeColor = Color.Maroon;
				dtpJourneyDate.CalendarTitleBackColor = AppShared.SearchBackColor;
				dtpJourneyDate.CalendarTrailingForeColor = Color.DarkGray;
				dtpJourneyDate.Cursor = Cursors.Hand;
				dtpArrngementXFerTripDate.CalendarForeColor = Color.Maroon;
				dtpArrngementXFerTripDate.CalendarTitleBackColor = AppShared.SearchBackColor;
				bClosePickup = false;
				// Both pickers show day, then month, then four-digit year, e.g. the fifth of March
				// displays as 05/03 followed by the year.
				dtpJourneyDate.Format = DateTimePickerFormat.Custom;
				dtpJourneyDate.CustomFormat = "dd/MM/yyyy";
				dtpArrngementXFerTripDate.Format = DateTimePickerFormat.Custom;
				dtpArrngementXFerTripDate.CustomFormat = "dd/MM/yyyy";
				pnlResult.BackColor = Color.White;
				// Each processing panel takes the exact location and size of an arrangement panel,
				// so whichever one is visible fills the same area.
				pnlProcessResult.Location = pnlUpArrangement.Location;
				pnlProcessingUpload.Location = pnlGI_BeforeTrans.Location;
				pnlProcessResult.Size = pnlUpArrangement.Size;
				pnlProcessingUpload.Size = pnlGI_BeforeTrans.Size;
				// Appends one blank row to the shared table only when it already has rows, e.g. 3
				// rows become 4. An empty table is left empty.
				if (AppShared.DtArrangementXfer.Rows.Count > 0) {
					DataRow r = AppShared.DtArrangementXfer.NewRow();
					AppShared.DtArrangementXfer.Rows.Add(r);
				}
				dgv_Arrangement.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
				dgv_Arrangement.RowHeadersVisible = false;
				dgv_Arrangement.AllowUserToAddRows = false;
				// All three branches use lbl_ExportData's back colour, set to SearchBackColor
				// earlier in this constructor, so that assignment must come first. Only the header
				// text colour differs: white for the New Year and China Blue themes, WhiteSmoke
				// otherwise.
				if (SyteVel.ThemeID == ItsThemeSetting.ThemeZhenNewYear) {
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.BackColor = lbl_ExportData.BackColor;
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
				} else if (SyteVel.ThemeID == ItsThemeSetting.ThemeChinaBlue) {
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.BackColor = lbl_ExportData.BackColor;
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
				} else {
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.BackColor = lbl_ExportData.BackColor;
					dgv_Arrangement.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
				}
				dgv_Arrangement.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Sunken;
				dgv_Arrangement.RowsDefaultCellStyle.BackColor = AppShared.GroupBoxFromBackColor;
				// Row text colour is set only for these three themes; any other theme keeps the
				// grid's existing row fore colour.
				if (SyteVel.ThemeID == ItsThemeSetting.ThemeZhenNewYear) {
					dgv_Arrangement.RowsDefaultCellStyle.ForeColor = Color.Black;
				} else if (SyteVel.ThemeID == ItsThemeSetting.ThemeLucidBlue) {
					dgv_Arrangement.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
				} else if (SyteVel.ThemeID == ItsThemeSetting.ThemeChinaBlue) {
					dgv_Arrangement.RowsDefaultCellStyle.ForeColor = Color.Black;
				}
				// Relies on lbl_GI_Phone having been given GroupBoxFromBackColor above, so the
				// grid background matches the group boxes.
				dgv_Arrangement.BackgroundColor = lbl_GI_Phone.BackColor;
				// Selected rows show red text on white, independent of the theme.
				dgv_Arrangement.DefaultCellStyle.SelectionBackColor = Color.White;
				dgv_Arrangement.DefaultCellStyle.SelectionForeColor = Color.Red;
				dgv_Arrangement.AllowUserToResizeRows = false;
				dgv_Arrangement.AllowUserToResizeColumns = false;
				dgv_Arrangement.ReadOnly = true;
				bClosePickup = false;
			} catch (Exception eX) {
				// Marks the failed setup; the exception text goes to the error log instead of
				// reaching the caller.
				bClosePickup = true;
				AppShared.SetErrorLog("ITSArrangementTransfer" + " >> " + eX.ToString());
			}
		}

		/// <summary>
		/// Performs the first data load: dates, route list, the selections taken from cvar, and the
		/// arrangement header.
		/// </summary>
		private void Show_FormLoad(object sender, EventArgs e) {
			bClosePickup = false;
			// Both pickers start on the booking's journey start date while bClosePickup is false;
			// the flag is set true only after both are assigned.
			dtpJourneyDate.Value = cvar.JM_JourneyStartDate;
			dtpArrngementXFerTripDate.Value = cvar.JM_JourneyStartDate;
			bClosePickup = true;
			// The show-all-routes checkbox is visible only when Admin_User_Id is 0; any other id
			// hides it.
			if (AppShared.Admin_User_Id == 0) {
				chkShowAllRoutes.Visible = true;
			} else {
				chkShowAllRoutes.Visible = false;
			}
			// Called before the selections below, which match cvar's ids against the items the
			// combos hold at that point.
			Get_Routes();
			bgwkRouteTime.WorkerSupportsCancellation = true;
			bgwkUpArrangement.WorkerSupportsCancellation = true;
			// The empty catch swallows any failure in selecting values or building the header, so
			// Show and the focus call still run.
			try {
				// Route is selected first, then from city, to city, journey date and route time,
				// and only then is the header built.
				cmbRoute.SelectedValue = cvar.RM_RouteID;
				cmbFromCity.SelectedValue = cvar.RTM_FromCityID;
				this.cmbToCity.SelectedValue = cvar.RTM_ToCityID;
				this.dtpJourneyDate.Value = cvar.JM_JourneyStartDate;
				cmbRouteTime.SelectedValue = cvar.RT_RouteTimeID;
				Get_ArrangementHeader(dsRouteTime);
				// Runs after Get_ArrangementHeader. If no route matched, the first route is
				// chosen; on an empty combo this setter throws ArgumentOutOfRangeException, which
				// the catch below discards.
				if (cmbRoute.SelectedValue == null) {
					cmbRoute.SelectedIndex = 0;
				}
			} catch {
			}
			// Focus returns whether the route combo took focus; the result is discarded.
			Show();
			bool _ = cmbRoute.Focus();
		}
	}
}
