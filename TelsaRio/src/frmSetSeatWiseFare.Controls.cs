// frmSetSeatWiseFare (seat-wise fare window, opened by the booking window's Seat Wise Rate button): the controls
// and fields its files use, the designer code (frmSetSeatWiseFare.Designer.cs lays out another window and stays
// out), and methods its files call.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetSeatWiseFare
    {
        /// <summary>
        /// These fields are declared without a value; InitializeComponent creates each one, so
        /// reading any of them before it runs gives null.
        /// </summary>
        private Panel pnlSpreadSheet;
        private Button btnClose;
        private Label lblHeading;
        private TextBox txtSetNo;
        private DataGridView dgvInfo;
        private Panel plBus;
        private Label lblCount;
        /// <summary>
        /// InitializeComponent gives this grid ten columns: first the select, city and active
        /// columns, then seat number, fare, ticket and online.
        /// </summary>
        private DataGridView dgFarewithSeat;
        private DataGridViewTextBoxColumn dgSeatNo;
        private DataGridViewTextBoxColumn dgFare;
        private DataGridViewTextBoxColumn dgColumnTicket;
        private DataGridViewTextBoxColumn dgOnlineBook;
        private DataGridView dgvFareManagement;
        private DataGridViewTextBoxColumn colServiceId;
        private DataGridViewTextBoxColumn Lower;
        private DataGridViewTextBoxColumn Upper;
        private DataGridViewTextBoxColumn colAmount;
        private DataGridViewCheckBoxColumn chkLower;
        private DataGridViewCheckBoxColumn chkUpper;
        private ListBox lstAvailableSeatNo;
        private ListBox lstbordingPoint;
        private ListBox lstDrop;
        private RadioButton rdoButton;
        private RadioButton rdoTicket;
        private RadioButton rdoOnline;
        private RadioButton radForward;
        private RadioButton radBackWard;
        private CheckBox chkTicketIssue;
        private CheckBox chkOnlineBook;
        private CheckBox chkBlockSetOff;
        private TextBox txtFare;
        private TextBox txtSeatNo;
        private Button btnOk;
        private Button btnSelect;
        // The seat-wise rate save (frmSetSeatWiseFare.DateSelection.cs) reads the window's own controls and trip under these names.
        private DataGridView dgvSeatWise { get { return dgFarewithSeat; } }
        private DataGridViewTextBoxColumn dgcSeatNo { get { return dgSeatNo; } }
        private DataGridViewTextBoxColumn dgcSeatRate { get { return dgFare; } }
        private DateTimePicker dtpFromDate { get { return dtpFD; } }
        private DateTimePicker dtpToDate { get { return dtpTD; } }
        /// <summary>
        /// The alias names do not match the button texts: rdoDaily is "Fix Day", rdoWeekly is
        /// "Recurring Day" and rdoCalanderList is "Fix Departure Day", and all three are handled by
        /// radDateType_CheckedChanged.
        /// </summary>
        private RadioButton rdoDaily { get { return radFixDay; } }
        private RadioButton rdoWeekly { get { return radRecurDay; } }
        private RadioButton rdoCalanderList { get { return radFixDeptDay; } }
        /// <summary>
        /// This is a plain ListBox (lsbFDD), not a checked list.
        /// </summary>
        private ListBox clbCalander { get { return lsbFDD; } }
        /// <summary>
        /// This form's chkSun holds the int 0 in its Tag, unlike the string "1" on
        /// frmSetRouteFare's box of the same name.
        /// </summary>
        private CheckBox chkSu { get { return chkSun; } }
        private CheckBox chkMo { get { return chkMonday; } }
        private CheckBox chkTu { get { return chkTuesday; } }
        private CheckBox chkWe { get { return chkWednesday; } }
        private CheckBox chkTh { get { return chkThursday; } }
        private CheckBox chkFr { get { return chkFriday; } }
        private CheckBox chkSa { get { return chkSaturday; } }
        /// <summary>
        /// pnlCover is hidden at the end of InitializeComponent.
        /// </summary>
        private Panel pnMessage { get { return pnlCover; } }
        private TelsaRio.Class.Properties.PROP_CurBookingVars objPSVar { get { return _curBookVar; } }
        private DataGridViewCheckBoxColumn dgCSelect;
        private DataGridViewTextBoxColumn dgCFromcity;
        private DataGridViewTextBoxColumn dgCToCity;
        private DataGridViewTextBoxColumn dgCFromcityID;
        private DataGridViewTextBoxColumn dgCToCityID;
        private DataGridViewCheckBoxColumn dgCSeatIsactive;
        private RadioButton rdoAllDate;
        private RadioButton rdoBackDefSeatFare;
        private RadioButton rdoBackCurrentRate;
        private CheckBox chkSelectAll;
        private CheckBox tglBsSelect;
        private ListBox lstMonth;
        private ListBox lstYear;
        private Panel pnHideGridButton;
        private DataTable dtSeatwise = new DataTable();
        private string validate = "";
        // The seats of the trip's arrangement (the login's load), against which the save checks the seats typed.
        private DataTable dtRoute
        {
            get
            {
                // Each read copies the whole shared table, so the filter set below never changes
                // the view that other code sees; a loop should read dtRoute once and keep the
                // result.
                DataTable seats = ITSDatabase.ds_BusArrangement.Tables[0].Copy();
                // The ID is joined into the filter unquoted: arrangement 12 gives the filter
                // "BAM_ArrangementID = 12".
                seats.DefaultView.RowFilter = "BAM_ArrangementID = " + _curBookVar.MainArragementID;
                // Passing false keeps duplicate rows, and only the seat_text column is kept.
                seats = seats.DefaultView.ToTable(false, "seat_text");
                // Callers find the seats under AM_SeatNo, not seat_text.
                seats.Columns[0].ColumnName = "AM_SeatNo";
                return seats;
            }
        }
        private DataTable dt = new DataTable();
        // The trip's boarding and dropping points (its route time's city pairs), which Load lists and the fare grid holds.
        private DataTable dtData { get { return ITSDatabase.GetRouteTimeMatrix(_curBookVar); } }
        private AppShared.ChartType seatWiseFareType = AppShared.ChartType.Chart;
        // The booking passed to the constructor, read under these names by the seat chart and the
        // middle-station list.
        private TelsaRio.Class.Properties.PROP_CurBookingVars CurBookingVars { get { return _curBookVar; } }
        private TelsaRio.Class.Properties.PROP_CurBookingVars CurrentBusInfo { get { return _curBookVar; } }

        /// <summary>
        /// Builds every control and adds each one to a single FlowLayoutPanel docked to fill the
        /// form, so a control's position follows the order of the Add calls, not coordinates. All
        /// radio buttons except the two back-rate ones share that panel, so checking one clears the
        /// others; grpRateBack gives those two their own group. Handlers are wired after the
        /// properties are set, and pnlCover and pnlSpreadSheet end up hidden.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            FlowLayoutPanel flow = new FlowLayoutPanel();
            radFixDeptDay = new RadioButton();
            radFixDay = new RadioButton();
            radRecurDay = new RadioButton();
            label3 = new Label();
            dtpFD = new DateTimePicker();
            label4 = new Label();
            dtpTD = new DateTimePicker();
            lblTo = new Label();
            lblFD = new Label();
            btnUp = new Button();
            btnClear = new Button();
            lsbFDD = new ListBox();
            lblFDD = new Label();
            dtpFDD = new DateTimePicker();
            chkMonday = new CheckBox();
            chkTuesday = new CheckBox();
            chkWednesday = new CheckBox();
            chkThursday = new CheckBox();
            chkFriday = new CheckBox();
            chkSaturday = new CheckBox();
            chkSun = new CheckBox();
            btnSubmit = new Button();
            txtAmount = new TextBox();
            Label11 = new Label();
            lblUser = new TextBox();
            Label12 = new Label();
            pnl_LoadOverlay = new Panel();
            button1 = new Button();
            dataSetSeatWiseFare = new DataGridView();
            btnPrint = new Button();
            bW = new System.ComponentModel.BackgroundWorker();
            rbwithstoppage = new CheckBox();
            chkapplynon = new CheckBox();
            panel1 = new Panel();
            grpSearchBox = new Panel();
            btnSetDefault = new Button();
            btnSearch = new Button();
            lvFromSource = new ListBox();
            lvFromDest = new ListBox();
            lbFrom = new Label();
            lbTo = new Label();
            grpSpecificRoute = new Panel();
            lblBusrinfo = new Label();
            grpFare = new GroupBox();
            grpStoppageFare = new GroupBox();
            pnlCover = new Panel();
            Label1 = new Label();
            pictureBox1 = new PictureBox();
            radAllRoutes = new RadioButton();
            radSpecificRoute = new RadioButton();
            radStationWise = new RadioButton();
            redMain = new Panel();
            ColumnFromDest = new DataGridViewTextBoxColumn();
            ColumnToDest = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            ColumnMon = new DataGridViewTextBoxColumn();
            ColumnTues = new DataGridViewTextBoxColumn();
            ColumnWed = new DataGridViewTextBoxColumn();
            ColumnThurs = new DataGridViewTextBoxColumn();
            ColumnFri = new DataGridViewTextBoxColumn();
            ColumnSat = new DataGridViewCheckBoxColumn();
            ColumnSun = new DataGridViewCheckBoxColumn();
            accForms = new Panel();
            accContainer = new Panel();
            pnlSpreadSheet = new Panel();
            btnClose = new Button();
            lblHeading = new Label();
            txtSetNo = new TextBox();
            dgvInfo = new DataGridView();
            plBus = new Panel();
            lblCount = new Label();
            dgFarewithSeat = new DataGridView();
            dgSeatNo = new DataGridViewTextBoxColumn();
            dgFare = new DataGridViewTextBoxColumn();
            dgColumnTicket = new DataGridViewTextBoxColumn();
            dgOnlineBook = new DataGridViewTextBoxColumn();
            dgvFareManagement = new DataGridView();
            colServiceId = new DataGridViewTextBoxColumn();
            Lower = new DataGridViewTextBoxColumn();
            Upper = new DataGridViewTextBoxColumn();
            colAmount = new DataGridViewTextBoxColumn();
            chkLower = new DataGridViewCheckBoxColumn();
            chkUpper = new DataGridViewCheckBoxColumn();
            lstAvailableSeatNo = new ListBox();
            lstbordingPoint = new ListBox();
            lstDrop = new ListBox();
            rdoButton = new RadioButton();
            rdoTicket = new RadioButton();
            rdoOnline = new RadioButton();
            radForward = new RadioButton();
            radBackWard = new RadioButton();
            chkTicketIssue = new CheckBox();
            chkOnlineBook = new CheckBox();
            chkBlockSetOff = new CheckBox();
            txtFare = new TextBox();
            txtSeatNo = new TextBox();
            btnOk = new Button();
            btnSelect = new Button();
            FlowLayoutPanel grpRateBack = new FlowLayoutPanel();
            dgCSelect = new DataGridViewCheckBoxColumn();
            dgCFromcity = new DataGridViewTextBoxColumn();
            dgCToCity = new DataGridViewTextBoxColumn();
            dgCFromcityID = new DataGridViewTextBoxColumn();
            dgCToCityID = new DataGridViewTextBoxColumn();
            dgCSeatIsactive = new DataGridViewCheckBoxColumn();
            rdoAllDate = new RadioButton();
            rdoBackDefSeatFare = new RadioButton();
            rdoBackCurrentRate = new RadioButton();
            chkSelectAll = new CheckBox();
            tglBsSelect = new CheckBox();
            lstMonth = new ListBox();
            lstYear = new ListBox();
            pnHideGridButton = new Panel();
            SuspendLayout();
            flow.Dock = DockStyle.Fill;
            flow.AutoScroll = true;
            radFixDeptDay.Name = "radFixDeptDay";
            radFixDeptDay.Text = "Fix Departure Day";
            radFixDeptDay.AutoSize = true;
            flow.Controls.Add(radFixDeptDay);
            radFixDay.Name = "radFixDay";
            radFixDay.Text = "Fix Day";
            radFixDay.AutoSize = true;
            flow.Controls.Add(radFixDay);
            radRecurDay.Name = "radRecurDay";
            radRecurDay.Text = "Recurring Day";
            radRecurDay.AutoSize = true;
            flow.Controls.Add(radRecurDay);
            label3.Name = "label3";
            label3.Text = "From";
            label3.AutoSize = true;
            flow.Controls.Add(label3);
            dtpFD.Name = "dtpFD";
            flow.Controls.Add(dtpFD);
            label4.Name = "label4";
            label4.Text = "To";
            label4.AutoSize = true;
            flow.Controls.Add(label4);
            dtpTD.Name = "dtpTD";
            flow.Controls.Add(dtpTD);
            lblTo.Name = "lblTo";
            lblTo.Text = "To";
            lblTo.AutoSize = true;
            flow.Controls.Add(lblTo);
            lblFD.Name = "lblFD";
            lblFD.Text = "0 Date(s) Selected";
            lblFD.AutoSize = true;
            flow.Controls.Add(lblFD);
            btnUp.Name = "btnUp";
            btnUp.Text = "Up";
            flow.Controls.Add(btnUp);
            btnClear.Name = "btnClear";
            btnClear.Text = "Clear";
            flow.Controls.Add(btnClear);
            lsbFDD.Name = "lsbFDD";
            flow.Controls.Add(lsbFDD);
            lblFDD.Name = "lblFDD";
            lblFDD.Text = "Departure Date";
            lblFDD.AutoSize = true;
            flow.Controls.Add(lblFDD);
            dtpFDD.Name = "dtpFDD";
            // The departure dates listed go in as the picker's text, which the save reads as month/day/year.
            dtpFDD.Format = DateTimePickerFormat.Short;
            flow.Controls.Add(dtpFDD);
            chkMonday.Name = "chkMonday";
            chkMonday.Text = "Monday";
            chkMonday.AutoSize = true;
            flow.Controls.Add(chkMonday);
            chkTuesday.Name = "chkTuesday";
            chkTuesday.Text = "Tuesday";
            chkTuesday.AutoSize = true;
            flow.Controls.Add(chkTuesday);
            chkWednesday.Name = "chkWednesday";
            chkWednesday.Text = "Wednesday";
            chkWednesday.AutoSize = true;
            flow.Controls.Add(chkWednesday);
            chkThursday.Name = "chkThursday";
            chkThursday.Text = "Thursday";
            chkThursday.AutoSize = true;
            flow.Controls.Add(chkThursday);
            chkFriday.Name = "chkFriday";
            chkFriday.Text = "Friday";
            chkFriday.AutoSize = true;
            flow.Controls.Add(chkFriday);
            chkSaturday.Name = "chkSaturday";
            chkSaturday.Text = "Saturday";
            chkSaturday.AutoSize = true;
            flow.Controls.Add(chkSaturday);
            chkSun.Name = "chkSun";
            chkSun.Text = "Sunday";
            chkSun.AutoSize = true;
            flow.Controls.Add(chkSun);
            btnSubmit.Name = "btnSubmit";
            btnSubmit.Text = "Submit";
            flow.Controls.Add(btnSubmit);
            txtAmount.Name = "txtAmount";
            flow.Controls.Add(txtAmount);
            Label11.Name = "Label11";
            Label11.Text = "Amount";
            Label11.AutoSize = true;
            flow.Controls.Add(Label11);
            lblUser.Name = "lblUser";
            flow.Controls.Add(lblUser);
            Label12.Name = "Label12";
            Label12.Text = "User";
            Label12.AutoSize = true;
            flow.Controls.Add(Label12);
            pnl_LoadOverlay.Name = "pnl_LoadOverlay";
            pnl_LoadOverlay.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(pnl_LoadOverlay);
            button1.Name = "button1";
            button1.Text = "Close";
            flow.Controls.Add(button1);
            dataSetSeatWiseFare.Name = "dataSetSeatWiseFare";
            dataSetSeatWiseFare.Size = new System.Drawing.Size(400, 150);
            dataSetSeatWiseFare.Columns.AddRange(new DataGridViewColumn[] { ColumnFromDest, ColumnToDest, Column1, ColumnMon, ColumnTues, ColumnWed, ColumnThurs, ColumnFri, ColumnSat, ColumnSun });
            flow.Controls.Add(dataSetSeatWiseFare);
            btnPrint.Name = "btnPrint";
            btnPrint.Text = "Print";
            flow.Controls.Add(btnPrint);
            rbwithstoppage.Name = "rbwithstoppage";
            rbwithstoppage.Text = "With Stoppage";
            rbwithstoppage.AutoSize = true;
            flow.Controls.Add(rbwithstoppage);
            chkapplynon.Name = "chkapplynon";
            chkapplynon.Text = "Apply Non";
            chkapplynon.AutoSize = true;
            flow.Controls.Add(chkapplynon);
            panel1.Name = "panel1";
            panel1.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(panel1);
            grpSearchBox.Name = "grpSearchBox";
            grpSearchBox.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(grpSearchBox);
            btnSetDefault.Name = "btnSetDefault";
            btnSetDefault.Text = "Set Default";
            flow.Controls.Add(btnSetDefault);
            btnSearch.Name = "btnSearch";
            btnSearch.Text = "Search";
            flow.Controls.Add(btnSearch);
            lvFromSource.Name = "lvFromSource";
            flow.Controls.Add(lvFromSource);
            lvFromDest.Name = "lvFromDest";
            flow.Controls.Add(lvFromDest);
            lbFrom.Name = "lbFrom";
            lbFrom.Text = "From";
            lbFrom.AutoSize = true;
            flow.Controls.Add(lbFrom);
            lbTo.Name = "lbTo";
            lbTo.Text = "To";
            lbTo.AutoSize = true;
            flow.Controls.Add(lbTo);
            grpSpecificRoute.Name = "grpSpecificRoute";
            grpSpecificRoute.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(grpSpecificRoute);
            lblBusrinfo.Name = "lblBusrinfo";
            lblBusrinfo.AutoSize = true;
            flow.Controls.Add(lblBusrinfo);
            grpFare.Name = "grpFare";
            grpFare.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(grpFare);
            grpStoppageFare.Name = "grpStoppageFare";
            grpStoppageFare.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(grpStoppageFare);
            pnlCover.Name = "pnlCover";
            pnlCover.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(pnlCover);
            Label1.Name = "Label1";
            Label1.Text = "Please wait";
            Label1.AutoSize = true;
            flow.Controls.Add(Label1);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(pictureBox1);
            radAllRoutes.Name = "radAllRoutes";
            radAllRoutes.Text = "All Routes";
            radAllRoutes.AutoSize = true;
            flow.Controls.Add(radAllRoutes);
            radSpecificRoute.Name = "radSpecificRoute";
            radSpecificRoute.Text = "Specific Route";
            radSpecificRoute.AutoSize = true;
            flow.Controls.Add(radSpecificRoute);
            radStationWise.Name = "radStationWise";
            radStationWise.Text = "Station Wise";
            radStationWise.AutoSize = true;
            flow.Controls.Add(radStationWise);
            redMain.Name = "redMain";
            redMain.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(redMain);
            accForms.Name = "accForms";
            accForms.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(accForms);
            accContainer.Name = "accContainer";
            accContainer.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(accContainer);
            pnlSpreadSheet.Name = "pnlSpreadSheet";
            pnlSpreadSheet.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(pnlSpreadSheet);
            btnClose.Name = "btnClose";
            btnClose.Text = "Close";
            flow.Controls.Add(btnClose);
            lblHeading.Name = "lblHeading";
            lblHeading.Text = "Seat Wise Fare";
            lblHeading.AutoSize = true;
            flow.Controls.Add(lblHeading);
            txtSetNo.Name = "txtSetNo";
            flow.Controls.Add(txtSetNo);
            dgvInfo.Name = "dgvInfo";
            dgvInfo.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(dgvInfo);
            plBus.Name = "plBus";
            plBus.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(plBus);
            lblCount.Name = "lblCount";
            lblCount.Text = "0";
            lblCount.AutoSize = true;
            flow.Controls.Add(lblCount);
            dgFarewithSeat.Name = "dgFarewithSeat";
            dgFarewithSeat.Size = new System.Drawing.Size(400, 150);
            dgFarewithSeat.Columns.AddRange(new DataGridViewColumn[] { dgCSelect, dgCFromcity, dgCToCity, dgCFromcityID, dgCToCityID, dgCSeatIsactive, dgSeatNo, dgFare, dgColumnTicket, dgOnlineBook });
            flow.Controls.Add(dgFarewithSeat);
            dgvFareManagement.Name = "dgvFareManagement";
            dgvFareManagement.Size = new System.Drawing.Size(400, 150);
            dgvFareManagement.Columns.AddRange(new DataGridViewColumn[] { colServiceId, Lower, Upper, colAmount, chkLower, chkUpper });
            flow.Controls.Add(dgvFareManagement);
            lstAvailableSeatNo.Name = "lstAvailableSeatNo";
            flow.Controls.Add(lstAvailableSeatNo);
            lstbordingPoint.Name = "lstbordingPoint";
            flow.Controls.Add(lstbordingPoint);
            lstDrop.Name = "lstDrop";
            flow.Controls.Add(lstDrop);
            rdoButton.Name = "rdoButton";
            rdoButton.Text = "Seat";
            rdoButton.AutoSize = true;
            flow.Controls.Add(rdoButton);
            rdoTicket.Name = "rdoTicket";
            rdoTicket.Text = "Ticket";
            rdoTicket.AutoSize = true;
            flow.Controls.Add(rdoTicket);
            rdoOnline.Name = "rdoOnline";
            rdoOnline.Text = "Online";
            rdoOnline.AutoSize = true;
            flow.Controls.Add(rdoOnline);
            radForward.Name = "radForward";
            radForward.Text = "Forward";
            radForward.AutoSize = true;
            flow.Controls.Add(radForward);
            radBackWard.Name = "radBackWard";
            radBackWard.Text = "Backward";
            radBackWard.AutoSize = true;
            flow.Controls.Add(radBackWard);
            chkTicketIssue.Name = "chkTicketIssue";
            chkTicketIssue.Text = "Ticket Issue";
            chkTicketIssue.AutoSize = true;
            flow.Controls.Add(chkTicketIssue);
            chkOnlineBook.Name = "chkOnlineBook";
            chkOnlineBook.Text = "Online Book";
            chkOnlineBook.AutoSize = true;
            flow.Controls.Add(chkOnlineBook);
            chkBlockSetOff.Name = "chkBlockSetOff";
            chkBlockSetOff.Text = "Block Seat";
            chkBlockSetOff.AutoSize = true;
            flow.Controls.Add(chkBlockSetOff);
            txtFare.Name = "txtFare";
            flow.Controls.Add(txtFare);
            txtSeatNo.Name = "txtSeatNo";
            flow.Controls.Add(txtSeatNo);
            btnOk.Name = "btnOk";
            btnOk.Text = "OK";
            flow.Controls.Add(btnOk);
            btnSelect.Name = "btnSelect";
            btnSelect.Text = "Select";
            flow.Controls.Add(btnSelect);
            rdoAllDate.Name = "rdoAllDate";
            rdoAllDate.Text = "All Date";
            rdoAllDate.AutoSize = true;
            flow.Controls.Add(rdoAllDate);
            grpRateBack.Name = "grpRateBack";
            grpRateBack.AutoSize = true;
            rdoBackDefSeatFare.Name = "rdoBackDefSeatFare";
            rdoBackDefSeatFare.Text = "Back Default Seat Fare";
            rdoBackDefSeatFare.AutoSize = true;
            grpRateBack.Controls.Add(rdoBackDefSeatFare);
            rdoBackCurrentRate.Name = "rdoBackCurrentRate";
            rdoBackCurrentRate.Text = "Back Current Rate";
            rdoBackCurrentRate.AutoSize = true;
            grpRateBack.Controls.Add(rdoBackCurrentRate);
            flow.Controls.Add(grpRateBack);
            chkSelectAll.Name = "chkSelectAll";
            chkSelectAll.Text = "Select All";
            chkSelectAll.AutoSize = true;
            flow.Controls.Add(chkSelectAll);
            tglBsSelect.Name = "tglBsSelect";
            tglBsSelect.Text = "Select";
            tglBsSelect.AutoSize = true;
            flow.Controls.Add(tglBsSelect);
            lstMonth.Name = "lstMonth";
            flow.Controls.Add(lstMonth);
            lstYear.Name = "lstYear";
            flow.Controls.Add(lstYear);
            pnHideGridButton.Name = "pnHideGridButton";
            pnHideGridButton.Size = new System.Drawing.Size(400, 150);
            flow.Controls.Add(pnHideGridButton);
            // The save takes a date's week day (DayOfWeek, Sunday 0) from the Tag of its box.
            chkSun.Tag = 0;
            chkMonday.Tag = 1;
            chkTuesday.Tag = 2;
            chkWednesday.Tag = 3;
            chkThursday.Tag = 4;
            chkFriday.Tag = 5;
            chkSaturday.Tag = 6;
            // A ticked box of the fare grid reads -1, as the save takes a selected or active row (a click sets it,
            // dgFarewithSeat_CellContentClick).
            dgCSelect.Name = "dgCSelect";
            dgCSelect.HeaderText = "Select";
            dgCSelect.TrueValue = -1;
            dgCSelect.FalseValue = 0;
            dgCSelect.ReadOnly = true;
            dgCFromcity.Name = "dgCFromcity";
            dgCFromcity.HeaderText = "From";
            dgCFromcity.DataPropertyName = "BTM_FromCityName";
            dgCToCity.Name = "dgCToCity";
            dgCToCity.HeaderText = "To";
            dgCToCity.DataPropertyName = "BTM_ToCityName";
            dgCFromcityID.Name = "dgCFromcityID";
            dgCFromcityID.HeaderText = "dgCFromcityID";
            dgCFromcityID.DataPropertyName = "RTM_FromCityID";
            dgCFromcityID.Visible = false;
            dgCToCityID.Name = "dgCToCityID";
            dgCToCityID.HeaderText = "dgCToCityID";
            dgCToCityID.DataPropertyName = "RTM_ToCityID";
            dgCToCityID.Visible = false;
            dgCSeatIsactive.Name = "dgCSeatIsactive";
            dgCSeatIsactive.HeaderText = "Active";
            dgCSeatIsactive.TrueValue = -1;
            dgCSeatIsactive.FalseValue = 0;
            dgCSeatIsactive.ReadOnly = true;
            ColumnFromDest.Name = "ColumnFromDest";
            ColumnFromDest.HeaderText = "ColumnFromDest";
            ColumnToDest.Name = "ColumnToDest";
            ColumnToDest.HeaderText = "ColumnToDest";
            Column1.Name = "Column1";
            Column1.HeaderText = "Column1";
            ColumnMon.Name = "ColumnMon";
            ColumnMon.HeaderText = "ColumnMon";
            ColumnTues.Name = "ColumnTues";
            ColumnTues.HeaderText = "ColumnTues";
            ColumnWed.Name = "ColumnWed";
            ColumnWed.HeaderText = "ColumnWed";
            ColumnThurs.Name = "ColumnThurs";
            ColumnThurs.HeaderText = "ColumnThurs";
            ColumnFri.Name = "ColumnFri";
            ColumnFri.HeaderText = "ColumnFri";
            ColumnSat.Name = "ColumnSat";
            ColumnSat.HeaderText = "ColumnSat";
            ColumnSun.Name = "ColumnSun";
            ColumnSun.HeaderText = "ColumnSun";
            dgSeatNo.Name = "dgSeatNo";
            dgSeatNo.HeaderText = "dgSeatNo";
            dgFare.Name = "dgFare";
            dgFare.HeaderText = "dgFare";
            dgColumnTicket.Name = "dgColumnTicket";
            dgColumnTicket.HeaderText = "dgColumnTicket";
            dgOnlineBook.Name = "dgOnlineBook";
            dgOnlineBook.HeaderText = "dgOnlineBook";
            colServiceId.Name = "colServiceId";
            colServiceId.HeaderText = "colServiceId";
            Lower.Name = "Lower";
            Lower.HeaderText = "Lower";
            Upper.Name = "Upper";
            Upper.HeaderText = "Upper";
            colAmount.Name = "colAmount";
            colAmount.HeaderText = "colAmount";
            chkLower.Name = "chkLower";
            chkLower.HeaderText = "chkLower";
            chkUpper.Name = "chkUpper";
            chkUpper.HeaderText = "chkUpper";
            dtpFD.ValueChanged += new EventHandler(dtpFD_ValueChanged);
            dtpTD.ValueChanged += new EventHandler(dtpTD_ValueChanged);
            btnClear.Click += new EventHandler(btnClear_Click);
            btnSearch.Click += new EventHandler(btnSearch_Click);
            btnSubmit.Click += new EventHandler(btnSubmit_Click);
            bW.DoWork += new DoWorkEventHandler(bgwProcess_DoWork);
            bW.RunWorkerCompleted += new RunWorkerCompletedEventHandler(bgwProcess_RunWorkerCompleted);
            btnClose.Click += new EventHandler(btnClose_Click);
            radFixDeptDay.CheckedChanged += new EventHandler(radDateType_CheckedChanged);
            radFixDay.CheckedChanged += new EventHandler(radDateType_CheckedChanged);
            radRecurDay.CheckedChanged += new EventHandler(radDateType_CheckedChanged);
            btnOk.Click += new EventHandler(btnOk_Click);
            btnSelect.Click += new EventHandler(btnSelect_Click);
            txtFare.KeyPress += new KeyPressEventHandler(ForceNumeric);
            dgFarewithSeat.DataError += new DataGridViewDataErrorEventHandler(dgFare_DataError);
            dgFarewithSeat.CellContentClick += new DataGridViewCellEventHandler(dgFarewithSeat_CellContentClick);
            dgFarewithSeat.CellPainting += new DataGridViewCellPaintingEventHandler(dgFarewithSeat_CellPainting);
            dgvFareManagement.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(dgvFareManagement_EditingControlShowing);
            this.Load += new EventHandler(frmSetSeatWiseFare_Load);
            pnlCover.Visible = false;
            pnlSpreadSheet.Visible = false;
            Controls.Add(flow);
            Name = "frmSetSeatWiseFare";
            Text = "Set Seat Wise Fare";
            ClientSize = new System.Drawing.Size(1000, 700);
            ResumeLayout(false);
        }

        // Clears the two station lists before btnSearch_Click fills them again.
        private void SetupSearchList()
        {
            // Setting DataSource to null empties each bound list.
            lvFromSource.DataSource = null;
            lvFromDest.DataSource = null;
            grpSearchBox.Visible = true;
        }

        // A click ticks (-1) or unticks (0) a Select or Active box of the fare grid: Mono's check box cell keeps
        // true or false whatever its TrueValue, so the two columns are read-only and set here.
        private void dgFarewithSeat_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex -1 is the header row and is skipped; a cell holding -1 becomes 0, and any
            // other value, such as 0, becomes -1.
            if (e.RowIndex >= 0 && (e.ColumnIndex == dgCSelect.Index || e.ColumnIndex == dgCSeatIsactive.Index))
                dgFarewithSeat[e.ColumnIndex, e.RowIndex].Value = AppShared.ConvertToInt32(dgFarewithSeat[e.ColumnIndex, e.RowIndex].Value) == -1 ? 0 : -1;
        }

        // Mono paints a check box cell that holds -1 as unticked: the two boxes are drawn from their value.
        private void dgFarewithSeat_CellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            // Header cells and cells in the other columns keep the grid's own painting.
            if (e.RowIndex < 0 || (e.ColumnIndex != dgCSelect.Index && e.ColumnIndex != dgCSeatIsactive.Index)) return;
            // This draws the background, border and selection but leaves out the content
            // foreground, where the stock check glyph would go.
            e.Paint(e.ClipBounds, DataGridViewPaintParts.All & ~DataGridViewPaintParts.ContentForeground);
            // This centres a 13-pixel box: a cell at X 100, Y 40 that is 60 wide and 22 high gives
            // (100 + 23, 40 + 4) = (123, 44), with integer division dropping the half pixel.
            CheckBoxRenderer.DrawCheckBox(e.Graphics, new System.Drawing.Point(e.CellBounds.X + (e.CellBounds.Width - 13) / 2, e.CellBounds.Y + (e.CellBounds.Height - 13) / 2),
                AppShared.ConvertToInt32(e.Value) == -1 ? System.Windows.Forms.VisualStyles.CheckBoxState.CheckedNormal : System.Windows.Forms.VisualStyles.CheckBoxState.UncheckedNormal);
            // Setting Handled stops the grid from painting the cell again over the drawn box.
            e.Handled = true;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        // Filters the saved rates by the months and years chosen, as FilterDataGridView filters by two lists.
        private DataTable dtbindshow(DataGridView dataGridView, DataTable dtCurrent, ListBox lstFirst, ListBox lstSecond, string columnFirst, string columnSecond)
        {
            // This is a pass-through that forwards the same six arguments in the same order.
            return FilterDataGridView(dataGridView, dtCurrent, lstFirst, lstSecond, columnFirst, columnSecond);
        }

        private void CloseAccForms()
        {
            accForms.Visible = false;
        }

        // Binds a list to a copy of the route or point table: table name, value column, text column.
        private void GlobarFuncationByDataTable(ListBox list, DataTable table, string tableName, string valueMember, string displayMember)
        {
            // The name is set on the table passed in, not on a copy, so the caller's table keeps
            // it.
            table.TableName = tableName;
            // Unbinding first lets the members below be set without rebinding against the old
            // source; setting DataSource last binds once with both members in place.
            list.DataSource = null;
            list.DisplayMember = displayMember;
            list.ValueMember = valueMember;
            list.DataSource = table;
        }
    }

    // The decimal separator that ForceNumeric lets through.
    public static class CommonCls
    {
        /// <summary>
        /// The value is read once, when the class is first initialized, for example "." under en-US
        /// or "," under de-DE; a later change of CurrentCulture is not seen.
        /// </summary>
        public static readonly string DECIMALVAL = System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
    }
}
