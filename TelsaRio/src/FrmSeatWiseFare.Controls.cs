// FrmSeatWiseFare (seat-wise variable fare window, FrmSeatWiseFare.cs): the window's designer
// code (FrmSeatWiseFare.Designer.cs is another window's), the fields that FrmSeatWiseFare.SeatFareGrid.cs
// uses, and methods the window calls.
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare
    {
        private DataGridView dgvSeatFare = new DataGridView();
        private DataTable dtSeatFareDetail = new DataTable();
        private ListBox lstSeatFareFrom = new ListBox();
        private ListBox lstSeatFareTo = new ListBox();
        private RadioButton rdoQuota = new RadioButton();
        private RadioButton rdoSeperate = new RadioButton();
        /// <summary>
        /// InitializeSeatFareEntry places these six columns after the service and time columns. The
        /// grid's order is service, time, from, to, seat numbers, concession, fare, flag.
        /// </summary>
        private DataGridViewColumn colFromSeatNo = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colToSeatNo = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colFareSeatNo = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colConcession = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colFareAmount = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colRowFlag = new DataGridViewTextBoxColumn();
        // The seat fare entry of FrmSeatWiseFare.InsertSeatFare.cs (Btn_Insert_Click): the grid's service and time columns,
        // which dates the fares are for (all days of the range, chosen week days, or the dates listed), the
        // wait label and the clear button.
        private DataGridViewColumn colServiceNo = new DataGridViewTextBoxColumn();
        private DataGridViewColumn colServiceTime = new DataGridViewTextBoxColumn();
        /// <summary>
        /// rdoAllDays starts checked. The three day options share the dateOptions panel, so
        /// checking one clears the others; the week day boxes placed among them are independent
        /// check boxes.
        /// </summary>
        private RadioButton rdoAllDays = new RadioButton { Text = "All days", Checked = true, AutoSize = true };
        private RadioButton rdoWeekDays = new RadioButton { Text = "Week days", AutoSize = true };
        private RadioButton rdoListedDates = new RadioButton { Text = "Listed dates", AutoSize = true };
        /// <summary>
        /// Each Tag equals the int value of DayOfWeek for that day, Sunday 0 to Saturday 6, so a
        /// box's Tag can be compared with a date's DayOfWeek cast to int.
        /// </summary>
        private CheckBox chkWeekSun = new CheckBox { Text = "Sun", Tag = 0, AutoSize = true };
        private CheckBox chkWeekMon = new CheckBox { Text = "Mon", Tag = 1, AutoSize = true };
        private CheckBox chkWeekTue = new CheckBox { Text = "Tue", Tag = 2, AutoSize = true };
        private CheckBox chkWeekWed = new CheckBox { Text = "Wed", Tag = 3, AutoSize = true };
        private CheckBox chkWeekThu = new CheckBox { Text = "Thu", Tag = 4, AutoSize = true };
        private CheckBox chkWeekFri = new CheckBox { Text = "Fri", Tag = 5, AutoSize = true };
        private CheckBox chkWeekSat = new CheckBox { Text = "Sat", Tag = 6, AutoSize = true };
        private Label lblWait = new Label { Text = "Please wait...", AutoSize = true, Visible = false };
        private Button Btn_Clear = new Button { Name = "Btn_Clear", Text = "Clear" };
        /// <summary>
        /// Reads components at each call, so once InitializeComponent has run it returns the
        /// Container assigned there.
        /// </summary>
        private IContainer componentContainer => components;
        // The seat-location matrix of FrmSeatWiseFare.LocationMatrix.cs: the location code box (a double click opens the
        // seat layout, frmGridPopUp), the seat numbers box, the matrix panel and its close icon. Its numbers and
        // texts come from the hidden tables (Id, Str).
        private Class.Properties.PROP_CurBookingVars _curBookingVars => curBookingObj;
        /// <summary>
        /// These controls are built outside the designer code, so each gets its Name set here to
        /// match its field.
        /// </summary>
        private SplitContainer con_LocationMatrix = new SplitContainer { Name = "con_LocationMatrix", Dock = DockStyle.Fill };
        private SplitContainer con_MainSplit = new SplitContainer { Name = "con_MainSplit", Dock = DockStyle.Fill };
        private TextBox txt_LocationCode = new TextBox { Name = "txt_LocationCode", Width = 120 };
        private TextBox txt_SeatNoMatrix = new TextBox { Name = "txt_SeatNoMatrix", Width = 160 };
        private Label lbl_HideFixedLocations = new Label { Name = "lbl_HideFixedLocations", Text = "Locations", AutoSize = true };
        private DataGridView Dg_LocMatrix = new DataGridView { Name = "Dg_LocMatrix" };
        private PictureBox Pic_ExitLocMatrix = new PictureBox { Name = "Pic_ExitLocMatrix", Size = new System.Drawing.Size(16, 16) };
        private Button btn_StayList = new Button { Name = "btn_StayList", Text = "Stay List" };

        private static int Id(int offset) => A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(offset);
        private static string Str(int offset) => A.c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(offset);

        /// <summary>
        /// Nearly every control goes into one scrolling panel along the top, while dgvTimes is
        /// added to the form first. Docking runs from the last-added control back to the first, so
        /// flow takes the top 420 pixels, the seat fare panel the bottom, and dgvTimes fills the
        /// rest. The binding loop covers nine names for ten columns, so Column10, headed Select,
        /// stays unbound and holds the tick FillDataTable reads. FrmSeatWiseFare_Load is subscribed
        /// before FrmSeatWizeVariableFare_Load, so it runs first on Load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            FlowLayoutPanel flow = new FlowLayoutPanel();
            splitContainer1 = new SplitContainer();
            splitContainer2 = new SplitContainer();
            pnlSeatExsitingCategory = new Panel();
            pcbxClose = new PictureBox();
            chkConcessionExistingFare = new CheckBox();
            chkAddExistingFare = new CheckBox();
            txtFare = new TextBox();
            label7 = new Label();
            panel5 = new Panel();
            rdAC = new RadioButton();
            rdSeater = new RadioButton();
            rdSleeper = new RadioButton();
            label23 = new Label();
            label3 = new Label();
            label1 = new Label();
            dtpJourneyDate = new DateTimePicker();
            panel1 = new Panel();
            rdAll = new RadioButton();
            rdWomenOnly = new RadioButton();
            rdMenOnly = new RadioButton();
            grpBoardingPoints = new GroupBox();
            chkAllBoardingPoint = new CheckBox();
            chkBPointRKN = new CheckBox();
            chkBPoint_IITM = new CheckBox();
            chkBPoint_Rathinalayam = new CheckBox();
            chkBPointDTP = new CheckBox();
            chkBPointOAT = new CheckBox();
            chkBPointBP = new CheckBox();
            btnApply = new Button();
            lblFares = new Label();
            lstBoardingPoint = new ListBox();
            grpDatesList = new GroupBox();
            label5 = new Label();
            lstSelectedDates = new ListBox();
            lblDates = new Label();
            dtpAddDates = new DateTimePicker();
            btnDeleteDatesList = new Button();
            lblSelectBoardingPoint = new Label();
            btnAdd = new Button();
            btnSave = new Button();
            dtpToDate = new DateTimePicker();
            lstFares = new ListBox();
            label8 = new Label();
            txtFilter = new TextBox();
            btnAddDates = new Button();
            btnFilter = new Button();
            btnClear = new Button();
            panelFilter = new Panel();
            lblRoutetimeid = new Label();
            dgvTimes = new DataGridView();
            panel2 = new Panel();
            label2 = new Label();
            pcbRefreshRouteTimeMatrix = new PictureBox();
            bwLoadFares = new BackgroundWorker();
            Column2 = new DataGridViewTextBoxColumn();
            Column6 = new DataGridViewTextBoxColumn();
            Column1 = new DataGridViewTextBoxColumn();
            Column3 = new DataGridViewTextBoxColumn();
            Column4 = new DataGridViewTextBoxColumn();
            Column5 = new DataGridViewTextBoxColumn();
            Column7 = new DataGridViewTextBoxColumn();
            Column8 = new DataGridViewTextBoxColumn();
            Column9 = new DataGridViewCheckBoxColumn();
            Column10 = new DataGridViewCheckBoxColumn();
            btnRateCardID = new Button();
            SuspendLayout();
            flow.Dock = DockStyle.Top;
            flow.Height = 420;
            flow.AutoScroll = true;
            pnlSeatExsitingCategory.Name = "pnlSeatExsitingCategory";
            flow.Controls.Add(pnlSeatExsitingCategory);
            pcbxClose.Name = "pcbxClose";
            flow.Controls.Add(pcbxClose);
            chkConcessionExistingFare.Name = "chkConcessionExistingFare";
            chkConcessionExistingFare.Text = "chkConcessionExistingFare";
            flow.Controls.Add(chkConcessionExistingFare);
            chkAddExistingFare.Name = "chkAddExistingFare";
            chkAddExistingFare.Text = "chkAddExistingFare";
            flow.Controls.Add(chkAddExistingFare);
            txtFare.Name = "txtFare";
            flow.Controls.Add(txtFare);
            label7.Name = "label7";
            label7.Text = "label7";
            flow.Controls.Add(label7);
            panel5.Name = "panel5";
            flow.Controls.Add(panel5);
            rdAC.Name = "rdAC";
            rdAC.Text = "rdAC";
            flow.Controls.Add(rdAC);
            rdSeater.Name = "rdSeater";
            rdSeater.Text = "rdSeater";
            flow.Controls.Add(rdSeater);
            rdSleeper.Name = "rdSleeper";
            rdSleeper.Text = "rdSleeper";
            flow.Controls.Add(rdSleeper);
            label23.Name = "label23";
            label23.Text = "label23";
            flow.Controls.Add(label23);
            label3.Name = "label3";
            label3.Text = "label3";
            flow.Controls.Add(label3);
            label1.Name = "label1";
            label1.Text = "label1";
            flow.Controls.Add(label1);
            dtpJourneyDate.Name = "dtpJourneyDate";
            flow.Controls.Add(dtpJourneyDate);
            panel1.Name = "panel1";
            flow.Controls.Add(panel1);
            rdAll.Name = "rdAll";
            rdAll.Text = "rdAll";
            flow.Controls.Add(rdAll);
            rdWomenOnly.Name = "rdWomenOnly";
            rdWomenOnly.Text = "rdWomenOnly";
            flow.Controls.Add(rdWomenOnly);
            rdMenOnly.Name = "rdMenOnly";
            rdMenOnly.Text = "rdMenOnly";
            flow.Controls.Add(rdMenOnly);
            grpBoardingPoints.Name = "grpBoardingPoints";
            flow.Controls.Add(grpBoardingPoints);
            chkAllBoardingPoint.Name = "chkAllBoardingPoint";
            chkAllBoardingPoint.Text = "chkAllBoardingPoint";
            flow.Controls.Add(chkAllBoardingPoint);
            chkBPointRKN.Name = "chkBPointRKN";
            chkBPointRKN.Text = "chkBPointRKN";
            flow.Controls.Add(chkBPointRKN);
            chkBPoint_IITM.Name = "chkBPoint_IITM";
            chkBPoint_IITM.Text = "chkBPoint_IITM";
            flow.Controls.Add(chkBPoint_IITM);
            chkBPoint_Rathinalayam.Name = "chkBPoint_Rathinalayam";
            chkBPoint_Rathinalayam.Text = "chkBPoint_Rathinalayam";
            flow.Controls.Add(chkBPoint_Rathinalayam);
            chkBPointDTP.Name = "chkBPointDTP";
            chkBPointDTP.Text = "chkBPointDTP";
            flow.Controls.Add(chkBPointDTP);
            chkBPointOAT.Name = "chkBPointOAT";
            chkBPointOAT.Text = "chkBPointOAT";
            flow.Controls.Add(chkBPointOAT);
            chkBPointBP.Name = "chkBPointBP";
            chkBPointBP.Text = "chkBPointBP";
            flow.Controls.Add(chkBPointBP);
            btnApply.Name = "btnApply";
            btnApply.Text = "btnApply";
            flow.Controls.Add(btnApply);
            lblFares.Name = "lblFares";
            lblFares.Text = "lblFares";
            flow.Controls.Add(lblFares);
            lstBoardingPoint.Name = "lstBoardingPoint";
            flow.Controls.Add(lstBoardingPoint);
            grpDatesList.Name = "grpDatesList";
            flow.Controls.Add(grpDatesList);
            label5.Name = "label5";
            label5.Text = "label5";
            flow.Controls.Add(label5);
            lstSelectedDates.Name = "lstSelectedDates";
            flow.Controls.Add(lstSelectedDates);
            lblDates.Name = "lblDates";
            lblDates.Text = "lblDates";
            flow.Controls.Add(lblDates);
            dtpAddDates.Name = "dtpAddDates";
            flow.Controls.Add(dtpAddDates);
            btnDeleteDatesList.Name = "btnDeleteDatesList";
            btnDeleteDatesList.Text = "btnDeleteDatesList";
            flow.Controls.Add(btnDeleteDatesList);
            lblSelectBoardingPoint.Name = "lblSelectBoardingPoint";
            lblSelectBoardingPoint.Text = "lblSelectBoardingPoint";
            flow.Controls.Add(lblSelectBoardingPoint);
            btnAdd.Name = "btnAdd";
            btnAdd.Text = "btnAdd";
            flow.Controls.Add(btnAdd);
            btnSave.Name = "btnSave";
            btnSave.Text = "btnSave";
            flow.Controls.Add(btnSave);
            dtpToDate.Name = "dtpToDate";
            flow.Controls.Add(dtpToDate);
            lstFares.Name = "lstFares";
            flow.Controls.Add(lstFares);
            label8.Name = "label8";
            label8.Text = "label8";
            flow.Controls.Add(label8);
            txtFilter.Name = "txtFilter";
            flow.Controls.Add(txtFilter);
            btnAddDates.Name = "btnAddDates";
            btnAddDates.Text = "btnAddDates";
            flow.Controls.Add(btnAddDates);
            btnFilter.Name = "btnFilter";
            btnFilter.Text = "btnFilter";
            flow.Controls.Add(btnFilter);
            btnClear.Name = "btnClear";
            btnClear.Text = "btnClear";
            flow.Controls.Add(btnClear);
            panelFilter.Name = "panelFilter";
            flow.Controls.Add(panelFilter);
            lblRoutetimeid.Name = "lblRoutetimeid";
            lblRoutetimeid.Text = "lblRoutetimeid";
            flow.Controls.Add(lblRoutetimeid);
            dgvTimes.Name = "dgvTimes";
            panel2.Name = "panel2";
            flow.Controls.Add(panel2);
            label2.Name = "label2";
            label2.Text = "label2";
            flow.Controls.Add(label2);
            pcbRefreshRouteTimeMatrix.Name = "pcbRefreshRouteTimeMatrix";
            flow.Controls.Add(pcbRefreshRouteTimeMatrix);
            Column2.HeaderText = Column2.Name = "Column2";
            Column6.HeaderText = Column6.Name = "Column6";
            Column1.HeaderText = Column1.Name = "Column1";
            Column3.HeaderText = Column3.Name = "Column3";
            Column4.HeaderText = Column4.Name = "Column4";
            Column5.HeaderText = Column5.Name = "Column5";
            Column7.HeaderText = Column7.Name = "Column7";
            Column8.HeaderText = Column8.Name = "Column8";
            Column9.HeaderText = Column9.Name = "Column9";
            Column10.HeaderText = Column10.Name = "Column10";
            btnRateCardID.Name = "btnRateCardID";
            btnRateCardID.Text = "btnRateCardID";
            flow.Controls.Add(btnRateCardID);
            lstFares.Height = lstBoardingPoint.Height = lstSelectedDates.Height = 120;
            string[] boundColumns = { "Origin", "Destination", "Board", "Drop", "Stage", "Via", "Fare", "Concession", "IsUpper" };
            DataGridViewColumn[] columns = { Column2, Column6, Column1, Column3, Column4, Column5, Column7, Column8, Column9, Column10 };
            for (int i = 0; i < boundColumns.Length; i++)
            {
                columns[i].DataPropertyName = boundColumns[i];
                columns[i].HeaderText = boundColumns[i];
            }
            Column10.HeaderText = "Select";
            dgvTimes.Columns.AddRange(columns);
            dgvTimes.Dock = DockStyle.Fill;
            Controls.Add(dgvTimes);
            InitializeSeatFareEntry();
            Controls.Add(flow);
            Name = "FrmSeatWiseFare";
            Text = "Seat Wise Fare";
            ClientSize = new System.Drawing.Size(1000, 700);
            Load += new EventHandler(FrmSeatWizeVariableFare_Load);
            dtpJourneyDate.ValueChanged += new EventHandler(dtpFromDate_ValueChanged);
            dtpToDate.ValueChanged += new EventHandler(dtpFromDate_ValueChanged);
            btnAddDates.Click += new EventHandler(btnAddDates_Click);
            btnDeleteDatesList.Click += new EventHandler(btnDeleteDatesList_Click);
            rdAll.CheckedChanged += new EventHandler(rdoCategory_CheckedChanged);
            rdWomenOnly.CheckedChanged += new EventHandler(rdoCategory_CheckedChanged);
            rdMenOnly.CheckedChanged += new EventHandler(rdoCategory_CheckedChanged);
            pcbxClose.Click += new EventHandler(pcbxClose_Click);
            ResumeLayout(false);
        }

        /// <summary>
        /// The seat fare entry below the matrix: one grid row a seat range (from, to, or the seat numbers
        /// listed) with its concession and fare; Save (btnSave) saves the rows for the chosen dates.
        /// </summary>
        private void InitializeSeatFareEntry()
        {
            // Columns and headers are paired by position, eight each. Each column's Name is set to
            // its header, so code finds a cell by the header text, spaces included, for example
            // "Seat From".
            DataGridViewColumn[] seatColumns = { colServiceNo, colServiceTime, colFromSeatNo,
                colToSeatNo, colFareSeatNo, colConcession, colFareAmount, colRowFlag };
            string[] headers = { "Service No", "Time", "Seat From", "Seat To", "Seat Nos", "Concession", "Fare", "Flag" };
            for (int i = 0; i < seatColumns.Length; i++)
            {
                seatColumns[i].HeaderText = seatColumns[i].Name = headers[i];
            }
            dgvSeatFare.Name = "dgvSeatFare";
            dgvSeatFare.Columns.AddRange(seatColumns);
            dgvSeatFare.Dock = DockStyle.Fill;
            // dgvPAX_EditingControlShowing runs each time a cell of this grid opens for editing.
            dgvSeatFare.EditingControlShowing += dgvPAX_EditingControlShowing;
            // The added-dates picker shows day first, then month and four-digit year.
            dtpAddDates.Format = DateTimePickerFormat.Custom;
            dtpAddDates.CustomFormat = "dd/MM/yyyy";
            FlowLayoutPanel dateOptions = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            dateOptions.Controls.AddRange(new Control[] { rdoAllDays, rdoWeekDays, chkWeekSun,
                chkWeekMon, chkWeekTue, chkWeekWed, chkWeekThu,
                chkWeekFri, chkWeekSat, rdoListedDates, Btn_Clear, lblWait });
            Panel seatFare = new Panel { Dock = DockStyle.Bottom, Height = 220 };
            seatFare.Controls.Add(dgvSeatFare);
            seatFare.Controls.Add(dateOptions);
            Controls.Add(seatFare);
            // Btn_Insert_Click takes no sender or event arguments, so a lambda adapts it to the
            // save button's Click.
            btnSave.Click += (sender, e) => Btn_Insert_Click();
            Btn_Clear.Click += Btn_Clear_Click;
            FlowLayoutPanel locations = new FlowLayoutPanel { Dock = DockStyle.Top, Height = 30 };
            locations.Controls.AddRange(new Control[] { lbl_HideFixedLocations, txt_LocationCode, txt_SeatNoMatrix, btn_StayList, Pic_ExitLocMatrix });
            Panel matrix = new Panel { Dock = DockStyle.Right, Width = 320 };
            // con_LocationMatrix sits in the second pane of con_MainSplit. locations, added after
            // con_MainSplit, docks to the top of the matrix panel first, and the split fills the
            // space below it.
            con_MainSplit.Panel2.Controls.Add(con_LocationMatrix);
            matrix.Controls.Add(con_MainSplit);
            matrix.Controls.Add(locations);
            // Inside the seat fare panel the matrix, added last, docks right at full height first;
            // the date options then take the top of the remaining width, and the grid fills the
            // rest.
            seatFare.Controls.Add(matrix);
            Load += FrmSeatWiseFare_Load;
            Click += FrmSeatWiseFare_Click;
            txt_LocationCode.DoubleClick += txt_LocationCode_DoubleClick;
            txt_LocationCode.MouseLeave += txt_LocationCode_MouseLeave;
            txt_SeatNoMatrix.TextChanged += txt_Seats_TextChanged;
            txt_SeatNoMatrix.KeyPress += txt_Seats_KeyPress;
            lbl_HideFixedLocations.MouseEnter += lbl_HideFixedLocations_MouseEnter;
            Pic_ExitLocMatrix.Click += Pic_ExitLocMatrix_Click;
            Pic_ExitLocMatrix.MouseMove += Pic_ExitLocMatrix_MouseMove;
            btn_StayList.Click += btn_StayList_Click;
        }

        /// <summary>Clears the seat fare rows entered, after a save that was refused.</summary>
        private void Btn_Clear_Click(object sender, EventArgs e)
        {
            // Only the entered rows and the wait label are reset; dtSeatFareDetail and the date
            // choices keep their state.
            dgvSeatFare.Rows.Clear();
            lblWait.Visible = false;
        }

        /// <summary>Reads the trip's fares already set per seat, kept for the existing-fare options.</summary>
        private void LoadFares()
        {
            // Each call replaces dtTempExistingFare with a fresh read. It uses the route, route
            // time, arrangement, same-day flag, journey date and company held in curBookingObj at
            // the time of the call.
            dtTempExistingFare = ITSDatabase.GetSeatWiseFare(curBookingObj.RM_RouteID, curBookingObj.RT_RouteTimeID, curBookingObj.MainArragementID,
                curBookingObj.PSI_IsSameDay, curBookingObj.JM_JourneyStartDate, curBookingObj.CM_CompanyID);
        }

        /// <summary>Fills a list with the distinct value and display pairs of the matrix.</summary>
        private void DefaultBoardingPointFilterForDataGridView(ListBox list, DataTable source, string valueMember, string displayMember, string distinctColumn)
        {
            // Sorting the default view first makes ToTable(true, ...) return distinct value and
            // display pairs in value order: rows (2, B), (1, A), (2, B) give A then B. The sort
            // stays on source.DefaultView afterwards, so other controls bound to that view see it.
            source.DefaultView.Sort = valueMember;
            list.DataSource = source.DefaultView.ToTable(true, valueMember, displayMember);
            list.DisplayMember = displayMember;
            list.ValueMember = valueMember;
        }

        /// <summary>Puts the fare box's amount on the selected city pairs of the matrix and shows it again.</summary>
        private void FillDataTable()
        {
            foreach (DataGridViewRow row in dgvTimes.Rows)
            {
                // Only rows that are ticked in the Select column and bound to a data row change;
                // other rows keep their fare.
                if (AppShared.ConvertToBoolean(row.Cells[Column10.Index].Value) && row.DataBoundItem is DataRowView view)
                {
                    // The fare goes in as trimmed text, and the DataRow converts it to the
                    // column's type; if Fare is numeric, text that does not convert throws here.
                    view.Row["Fare"] = txtFare.Text.Trim();
                    view.Row["Concession"] = chkConcessionExistingFare.Checked ? AppShared.ConvertToInt32(existingFareConcession) : 0;
                }
            }
            // clsgrid receives a copy of dtRouteTimeMatrix, so whatever it does to that table
            // leaves dtRouteTimeMatrix itself unchanged.
            clsgrid(dgvTimes, dtRouteTimeMatrix.Copy(), false);
        }
    }

    /// <summary>Column names of the seat fare rows (FrmSeatWiseFare.InsertSeatFare.cs) as the table type and procedures name them.</summary>
    internal static class Column
    {
        /// <summary>
        /// Each value equals its name, MainArragementID included as spelled, so these match only
        /// table type and procedure columns spelled the same way.
        /// </summary>
        public const string CM_CompanyID = "CM_CompanyID";
        public const string BM_BranchID = "BM_BranchID";
        public const string UM_UserID = "UM_UserID";
        public const string RM_RouteID = "RM_RouteID";
        public const string RT_RouteTimeID = "RT_RouteTimeID";
        public const string MainArragementID = "MainArragementID";
        public const string ConcessionID = "ConcessionID";
        public const string FlagTicketOrVoucher = "FlagTicketOrVoucher";
        public const string voucherNoofPerson = "voucherNoofPerson";
        public const string LiveIP = "LiveIP";
        public const string FareSeatNo = "FareSeatNo";
    }

    /// <summary>Formats the seat fare rows are written in.</summary>
    internal static class Consts
    {
        internal static class Format
        {
            /// <summary>
            /// Written with literal hyphens, so the text stays year-month-day whatever the user's
            /// date settings.
            /// </summary>
            public const string Date = "yyyy-MM-dd";
        }
    }

    /// <summary>Flag values of a seat fare row: 1 marks a row entered (the grid sets it when the concession is left).</summary>
    internal static class ChkFlg
    {
        /// <summary>
        /// The flags are strings, so they compare equal only to text cell values: "1" matches the
        /// text 1, not the number 1.
        /// </summary>
        public const string Normal = "0";
        public const string Accomodating = "1";
        public const string Quota = "2";
    }
}
