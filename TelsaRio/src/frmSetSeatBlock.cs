/*
 * Shows a bus seat layout for one journey and sends a block or release request for the seats the
 * user picks. The constructor styles the controls and takes the booking context. Load reads route
 * data, then FillSeatChart draws one button per active master seat in the left panel and
 * FillSeatChartSeatColor recolours them from current booking rows. A seat's BackColor marks
 * whether it is selected, and txtblksNames holds the selected seat numbers; the toggle and list
 * methods keep the two in step. Block and Release show the progress panel, which disables the
 * chart, and run a BackgroundWorker that sends the chosen seats, dates, weekdays and remark to
 * ITSDatabase.SetPermanentSeatHold.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using System.Linq;

namespace TelsaRio
{
    public partial class frmSetSeatBlock : Form
    {

        Color _fill = AppShared.HoldSeatColor;
        Color _border = AppShared.HoldSeatColor;

        /// <summary>
        /// Set from the clicked Block or Release button's Tag just before the worker starts (the
        /// designer tags them 1 and 0), then read by bgrdBlockDb_DoWork as TransStatus.
        /// </summary>
        int _TransStatus = 0;

        /// <summary>
        /// Written on the worker thread from SetPermanentSeatHold's result and read in
        /// RunWorkerCompleted to decide whether the dialog closes.
        /// </summary>
        bool _flagSetSeatBlock = false;

        /// <summary>
        /// Booking context for the journey. The constructor replaces this default instance with the
        /// caller's object, and all database parameters are copied from it.
        /// </summary>
        TelsaRio.Class.Properties.PROP_CurBookingVars varCurBookingParaObj = new TelsaRio.Class.Properties.PROP_CurBookingVars();
        DataTable RouteTimeTab = new DataTable();
        /// <summary>
        /// Rebuilt on every FillSeatChartSeatColor pass and holds only booking rows whose status is
        /// not released.
        /// </summary>
        DataTable BookingDataTab = new DataTable();
        /// <summary>
        /// Filled through the ref parameter of SetPermanentSeatHold. A non-empty value is the only
        /// thing that makes RunWorkerCompleted show a message.
        /// </summary>
        string _blockErrorMsg = "";

        /// <summary>
        /// FormFormating runs here, before Load builds the seat buttons, so it styles only the
        /// controls created by InitializeComponent.
        /// </summary>
        public frmSetSeatBlock(TelsaRio.Class.Properties.PROP_CurBookingVars Paraobj)
        {
            InitializeComponent();
            FormFormating();
            varCurBookingParaObj = Paraobj;
            // Assigning the value raises ValueChanged, which sets the To Date picker's MinDate to
            // this journey start date.
            dtpickFromDate.Value = Paraobj.JM_JourneyStartDate;
        }


        /// <summary>
        /// Both pickers use this handler. The To Date picker's MinDate always follows the From Date
        /// value, so the range cannot end before it starts.
        /// </summary>
        private void dtpickFromDate_ValueChanged(object sender, EventArgs e)
        {
            dtpickToDate.MinDate = dtpickFromDate.Value;
        }

        private void frmSetSeatBlock_Load(object sender, EventArgs e)
        {

            // The route matrix is narrowed to distinct rows of the six seat columns. The passing
            // `true` drops duplicate seat rows before the three empty booking columns are added.
            RouteTimeTab = ITSDatabase.GetRouteTimeMatrix(varCurBookingParaObj);
            string[] selectedColumns = new[]
              {
                    AppShared.RawSeatFrontRow , AppShared.RawSeatBackRow, AppShared.RawSeatFrontColumn , AppShared.RawSeatBackColumn,
                    AppShared.RawSeatMaster,AppShared.RawSeatGender
              };

            RouteTimeTab = RouteTimeTab.DefaultView.ToTable(true, selectedColumns);

            DataColumn dcSelDiscCode = RouteTimeTab.Columns.Add(AppShared.BuDiscountCode);
            DataColumn dcSelTotalFare = RouteTimeTab.Columns.Add(AppShared.BuBaseFare, typeof(int));
            DataColumn dcSelTotalFareSelected = RouteTimeTab.Columns.Add(AppShared.BuTotalFare);

            // The order matters: FillSeatChart clears the panel and creates fresh buttons, and
            // FillSeatChartSeatColor can only recolour buttons that already exist.
            FillSeatChart();
            FillSeatChartSeatColor();
            // Both option panels start hidden. They appear only after a radio button's
            // CheckedChanged event fires.
            pnlDateSel.Visible = false;

            pnlDaySel.Visible = (false);
            
        }
        /// <summary>
        /// All three radio buttons share this handler. It runs once for the button being unchecked
        /// and once for the one being checked, and each run reads the current state. Date Range
        /// (rBtnTypeSatToSun) shows the date pickers, Week Days (rBtnTypeWithout) shows the day
        /// boxes, and Journey Date shows neither.
        /// </summary>
        private void rBtnTypeSingleClick_CheckedChanged(object sender, EventArgs e)
        {
            pnlDaySel.Visible = (false);
            pnlDateSel.Visible = (rBtnTypeSatToSun.Checked == true);
            pnlDaySel.Visible = (rBtnTypeWithout.Checked == true);
        }
        private void ctrl_Click(object sender, EventArgs e)
        {
            // Showing the panel raises VisibleChanged, which disables splitContainer1. The seat
            // chart and the Block and Release buttons inside it cannot be clicked again while the
            // worker runs.
            pnlProgress.Visible = (true);
            _TransStatus = AppShared.ConvertToInt32(((Button)sender).Tag);
            bgrdBlockDb.RunWorkerAsync();
        }

        #region Seat Chart ..
        #region Read Child

        /// <summary>
        /// Walks the tree depth first and returns descendants before the direct children. Matching
        /// uses the exact runtime type, so derived controls are left out. A FlowLayoutPanel or a
        /// SplitContainer's SplitterPanel, for example, does not match typeof(Panel).
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                          .Concat(controls)
                          .Where(c => c.GetType() == type);
        }

        #endregion


        public void FormFormating()
        {
            this.BackColor = AppShared.SearchBackColor;

            // Each pass below matches one exact control type, so a control type that is not listed
            // keeps its designer colours.
            foreach (Control c in GetAll(this, typeof(Label)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Yellow;
            }
            foreach (Control c in GetAll(this, typeof(Button)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Yellow;
            }
            foreach (Control c in GetAll(this, typeof(Panel)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Black;
            }
            foreach (Control c in GetAll(this, typeof(SplitContainer)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Black;
            }
            foreach (Control c in GetAll(this, typeof(RadioButton)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Yellow;
            }
            foreach (Control c in GetAll(this, typeof(CheckBox)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = Color.Yellow;
            }
            foreach (DataGridView c in GetAll(this, typeof(DataGridView)))
            {
                c.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                c.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                c.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                c.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                c.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                c.ColumnHeadersHeight = 25;
                c.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                c.BackgroundColor = AppShared.PanelFromBackColor;
            }
        }

        /// <summary>
        /// Rebuilds the seat chart from the bus arrangement for MainArragementID. The rows are
        /// narrowed to active master seats, and the deal type and column-zero seats set the
        /// margins. Each seat becomes a Button placed on a grid from its row, column and spans,
        /// with deck labels and arrows above the first row. Unavailable seats are disabled.
        /// Available seats are left unselected, or are all selected when Select All is checked.
        /// </summary>
        private void FillSeatChart()
        {
            Panel pnl = splitContainer1.Panel1;
            pnl.Controls.Clear();

            // chtType is always View here, so every `(int)chtType == 0` test below resolves the
            // same way on every call.
            AppShared.ChartType chtType = AppShared.ChartType.View;

            string strRow = String.Empty;
            string strColumn = String.Empty;
            string strRowSpan = String.Empty;
            string strColumnSpan = String.Empty;
            string strSeatNo = String.Empty;
            string strBerth = String.Empty;
            string strDefaultGender = String.Empty;
            string strSeatStatus = String.Empty;
            string strDeck = String.Empty;

            DataSet tmpDSArrangement = new DataSet();
            // The arrangement comes either from the encrypted XML file or from a copy of the
            // in-memory DataSet, chosen by AppShared.XmlSourceMemory.
            if (AppShared.XmlSourceMemory == false)
            {
                tmpDSArrangement = AppShared.Decrypt_ReadXml(AppShared.SysArrangementXmlFile);
            }
            else
            {
                tmpDSArrangement = ITSDatabase.ds_BusArrangement.Copy();
            }
            DataTable tabArrangement = new DataTable();
            if (tmpDSArrangement.Tables.Count > 0)
            {
                if (tmpDSArrangement.Tables[0].Rows.Count > 0)
                {
                    // The filter is applied only when the table has rows. Clearing it after
                    // ToTable leaves the source view unfiltered. When the DataSet has no tables,
                    // tabArrangement stays an empty table with no columns.
                    tmpDSArrangement.Tables[0].DefaultView.RowFilter =
                        AppShared.RawArrmBAMId + " = " + varCurBookingParaObj.MainArragementID + "";
                }
                tabArrangement = tmpDSArrangement.Tables[0].DefaultView.ToTable();
                tmpDSArrangement.Tables[0].DefaultView.RowFilter = "";
            }

            DataColumn dcPaxCount = tabArrangement.Columns.Add(AppShared.BodPaxCount, typeof(int));
            DataColumn dcPaxEmbark = tabArrangement.Columns.Add(AppShared.BodSeatStatus, typeof(int));
            tabArrangement.Columns.Add(AppShared.BodSeatBackColor, typeof(string));
            DataColumn dcTag = tabArrangement.Columns.Add(AppShared.TotalTag, typeof(int));
            // Every row gets default values in the four added working columns. Seats whose raw
            // status equals SeatDealReverse get ZeroSeatTag as their seat status instead.
            for (int i = 0; i < tabArrangement.Rows.Count; ++i)
            {
                tabArrangement.Rows[i][AppShared.TotalTag] = AppShared.ButtonSingleTag;
                tabArrangement.Rows[i][AppShared.BodPaxCount] = AppShared.BookingAvailable;
                tabArrangement.Rows[i][AppShared.BodSeatBackColor] = AppShared.AvailableSeatColorCode;
                tabArrangement.Rows[i][AppShared.BodSeatStatus] = AppShared.SeatLayoutTypeSeat;
                if (AppShared.ConvertToInt32(tabArrangement.Rows[i][AppShared.RawSeatStatus]) == AppShared.SeatDealReverse)
                {
                    tabArrangement.Rows[i][AppShared.BodSeatStatus] = AppShared.ZeroSeatTag;
                }
            }
            int leftMargin = 0;
            // Default top margin. The column-zero count below can replace it.
            int topMargin = (int)chtType == 0 ? AppShared.ButtonSingleMargin : AppShared.BtnRepMargintTop;
            // --------------
            if (tabArrangement.Rows.Count > 0)
            {
                // The two filters in turn keep only rows that are active (CommonYes) and linked as
                // master (FormLinkStatusMaster). An empty table passes through unfiltered.
                tabArrangement.DefaultView.RowFilter =
                    AppShared.RawSeatActive + "=" + AppShared.CommonYes;
            }
            tabArrangement = tabArrangement.DefaultView.ToTable();

            if (tabArrangement.Rows.Count > 0)
            {
                tabArrangement.DefaultView.RowFilter =
                    AppShared.RawSeatLinkStatus + "=" + AppShared.FormLinkStatusMaster;
            }
            tabArrangement = tabArrangement.DefaultView.ToTable();

            if (tabArrangement.Rows.Count > 0)
            {
                // The first row's default gender is used only for the margin choices below. The
                // seat loop overwrites it for each row.
                strDefaultGender = AppShared.SafeString(tabArrangement.Rows[0][AppShared.RawSeatDefaultGender]);
            }

            bool IsBack_Zero = false;
            bool IsFront_Zero = false;

            // Works on copies so the filters cannot affect tabArrangement. IsBack_Zero is true
            // when any seat sits in column zero or below, and IsFront_Zero is true when any row
            // passes the second filter.
            DataTable tempTab = tabArrangement.Copy();
            if (tempTab.Rows.Count > 0)
            {
                tempTab.DefaultView.RowFilter = AppShared.RawSeatColumn + " <= 0";
            }
            tempTab = tempTab.DefaultView.ToTable();
            IsBack_Zero = (tempTab.Rows.Count > 0);
            //------
            tempTab = tabArrangement.Copy();
            if (tempTab.Rows.Count > 0)
            {
                tempTab.DefaultView.RowFilter = AppShared.RawSeatColumn + " >= " + AppShared.RawSeatFrontColumn;
            }
            tempTab = tempTab.DefaultView.ToTable();
            IsFront_Zero = tempTab.Rows.Count > 0;
            //-------------------------------------------
            int dealType = tabArrangement.Rows.Count > 0 ?
                AppShared.ConvertToInt32(tabArrangement.Rows[0][AppShared.RawSeatDealType]) : 0;
            // The deal type comes from the first row only, or is 0 when there are no rows. Each
            // matching if sets leftMargin. When no case matches, leftMargin stays 0.
            if (dealType == AppShared.SeatDealUpDeck)
            {
                leftMargin = ((int)chtType == 0) ? AppShared.ButtonSingleMargin : AppShared.BtnRepMargintTop;
            }
            if (dealType == AppShared.SeatDealLowDeck)
            {
                leftMargin = ((int)chtType == 0) ? AppShared.ButtonSingleMarginF : AppShared.BtnRepMargintTop;
            }
            if (dealType == AppShared.SeatDealBoth)
            {
                leftMargin = ((int)chtType == 0) ? AppShared.ButtonSingleMargin : AppShared.BtnRepMargintTop;
            }
            if (dealType == AppShared.SeatDealLeftBounded)
            {
                leftMargin = ((int)chtType == 0) ?
                    ((strDefaultGender == AppShared.GenderMale) ? AppShared.ButtonSingleMarginR : AppShared.ButtonSingleMarginF)
                    : AppShared.BtnRepMargintF;
            }
            if (dealType == AppShared.SeatDealRightBounded)
            {
                leftMargin = ((int)chtType == 0) ?
                    ((strDefaultGender == AppShared.GenderMale) ? AppShared.ButtonSingleMarginF : AppShared.ButtonSingleMarginR)
                    : AppShared.BtnRepMargintF;
            }
            if (dealType == AppShared.SeatDealSingle)
            {
                leftMargin = ((int)chtType == 0) ? AppShared.ButtonSingleMarginBoR : AppShared.BtnRepMargintF;
            }

            // maxRightColumn is the largest row number among seats in column 0, or 0 when there
            // are none. For example, column-0 seats in rows 1, 2 and 3 give 3, which selects
            // BtnRepMargintF in either branch below.
            DataTable tempColumnTab = tabArrangement.Copy();
            if (tempColumnTab.Rows.Count > 0)
            {
                tempColumnTab.DefaultView.RowFilter = AppShared.RawSeatColumn + "= 0";
            }
            tempColumnTab = tempColumnTab.DefaultView.ToTable();
            int maxRightColumn = 0;
            for (int xc = 0; xc < tempColumnTab.Rows.Count; ++xc)
            {
                if (AppShared.ConvertToInt32(tempColumnTab.Rows[xc][AppShared.RawSeatRow]) > maxRightColumn)
                {
                    maxRightColumn = AppShared.ConvertToInt32(tempColumnTab.Rows[xc][AppShared.RawSeatRow]);
                }
            }
            // Left-bounded layouts map values 0 to 4 and all other layouts map 1 to 6. Any other
            // value keeps the default top margin.
            if (dealType == AppShared.SeatDealLeftBounded)
            {
                if (maxRightColumn == 0)
                {
                    topMargin = (int)chtType == 0 ? AppShared.ButtonSingleMarginF : AppShared.BtnRepMarginthi;
                }
                if (maxRightColumn == 1)
                {
                    topMargin = AppShared.BtnRepMargintBoLo;
                }
                if (maxRightColumn == 2)
                {
                    topMargin = AppShared.BtnRepMarginhi;
                }
                if (maxRightColumn == 3)
                {
                    topMargin = AppShared.BtnRepMargintF;
                }
                if (maxRightColumn == 4)
                {
                    topMargin = AppShared.ButtonSingleMarginBoF;
                }
            }
            else
            {
                if (maxRightColumn == 1)
                {
                    topMargin = (int)chtType == 0 ? AppShared.ButtonSingleMarginF : AppShared.BtnRepMargintF;
                }
                if (maxRightColumn == 2)
                {
                    topMargin = (int)chtType == 0 ? AppShared.ButtonSingleMarginR : AppShared.BtnRepMargintBo;
                }
                if (maxRightColumn == 3)
                {
                    topMargin = AppShared.BtnRepMargintF;
                }
                if (maxRightColumn == 4)
                {
                    topMargin = strDefaultGender == AppShared.GenderFemale ? AppShared.ButtonSingleMarginBoR : AppShared.ButtonSingleMarginBoF;
                }
                if (maxRightColumn == 5)
                {
                    topMargin = strDefaultGender == AppShared.GenderFemale ? AppShared.ButtonSingleMarginBoF : AppShared.ButtonSingleMarginBoR;
                }
                if (maxRightColumn == 6)
                {
                    topMargin = AppShared.BtnRepMargintBoHi;
                }
            }
            // Each row produces one button in Panel1. Rows whose seat row equals
            // DefaultSeatSizeOne also produce a deck label and an arrow picture above the button.
            for (int r = 0; r < tabArrangement.Rows.Count; ++r)
            {
                strRow = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatRow]);
                strColumn = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatColumn]);
                strRowSpan = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatRowSpan]);
                strColumnSpan = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatColumnSpan]);
                strSeatNo = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatNo]);
                strBerth = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatBerth]);
                strDefaultGender = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatDefaultGender]);
                strSeatStatus = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatStatus]);
                strDeck = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatDeck]);
                string strRW = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatRow]);

                Control bnt = new Control();
                {
                    bnt = new Button();
                    (bnt as Button).TextAlign = ContentAlignment.MiddleCenter;
                    bnt.AccessibleName = strDefaultGender + strBerth;
                    // The button Name is the seat number when seat-wise fares are on and gender
                    // plus berth otherwise. AccessibleName is always gender plus berth.
                    if (AppShared.ConvertToBoolean(SyteVel.OS_IsSeatWiseFare))
                    {
                        bnt.Name = AppShared.SafeString(tabArrangement.Rows[r][AppShared.RawSeatSeatNo]);
                    }
                    else
                    {
                        bnt.Name = strDefaultGender + strBerth;
                    }
                    //---------- 
                    FlatStyle flatstyle = FlatStyle.Standard;
                    // Cells whose gender equals ComOptionPanel are drawn flat with a zero-width
                    // border.
                    if (strDefaultGender == AppShared.ComOptionPanel)
                    {
                        (bnt as Button).FlatAppearance.BorderColor = Color.Red;
                        flatstyle = FlatStyle.Flat;
                        (bnt as Button).FlatStyle = flatstyle;
                        (bnt as Button).FlatAppearance.BorderSize = 0;
                    }
                    //-----------------
                    if (AppShared.ConvertToInt32(strColumnSpan) == 0) strColumnSpan = AppShared.DefaultSeatSizeOne;
                    // A span of 0 becomes DefaultSeatSizeOne, so a seat always covers at least one
                    // cell in each direction.
                    if (AppShared.ConvertToInt32(strRowSpan) == 0) strRowSpan = AppShared.DefaultSeatSizeOne;
                    int Seatwidth = AppShared.DefaultSeatSizeWidth;
                    int SeatHt = AppShared.DefaultSeatSizeHt;
                    int left = AppShared.DefaultSeatSizeWidth;
                    int top = AppShared.DefaultSeatSizeHt;
                    // This test is true when exactly one of IsBack_Zero and IsFront_Zero holds. In
                    // every branch of this block, the width, height and steps keep the defaults
                    // set above. Only the second block with the same test swaps the left and top
                    // steps between the height and width defaults, depending on deck type and
                    // gender.
                    if ((!IsBack_Zero && IsFront_Zero) || (IsBack_Zero && !IsFront_Zero))
                    {
                        if (dealType == AppShared.SeatDealUpDeck)
                        {
                            Seatwidth = AppShared.DefaultSeatSizeWidth;
                            SeatHt = AppShared.DefaultSeatSizeHt;
                        }
                        else if (dealType == AppShared.SeatDealLowDeck)
                        {
                            Seatwidth = AppShared.DefaultSeatSizeWidth;
                            SeatHt = AppShared.DefaultSeatSizeHt;
                        }
                        else
                        {
                            Seatwidth = AppShared.DefaultSeatSizeWidth;
                            SeatHt = AppShared.DefaultSeatSizeHt;
                        }
                    }
                    else if (IsBack_Zero)
                    {
                        if (IsFront_Zero)
                        {
                            if (dealType == AppShared.SeatDealUpDeck)
                            {
                                Seatwidth = AppShared.DefaultSeatSizeWidth;
                                SeatHt = AppShared.DefaultSeatSizeHt;
                                left = AppShared.DefaultSeatSizeWidth;
                                top = AppShared.DefaultSeatSizeHt;
                            }
                            else
                            {
                                Seatwidth = AppShared.DefaultSeatSizeWidth;
                                SeatHt = AppShared.DefaultSeatSizeHt;
                                left = AppShared.DefaultSeatSizeWidth;
                                top = AppShared.DefaultSeatSizeHt;
                            }
                        }
                    }
                    //----------------------------------

                    if ((!IsBack_Zero && IsFront_Zero) || (IsBack_Zero && !IsFront_Zero))
                    {
                        if (dealType == AppShared.SeatDealUpDeck)
                        {
                            left = AppShared.DefaultSeatSizeHt;
                            top = strDefaultGender == AppShared.GenderFemale ? AppShared.DefaultSeatSizeHt : AppShared.DefaultSeatSizeWidth;
                        }
                        else if (dealType == AppShared.SeatDealLowDeck)
                        {
                            left = strDefaultGender == AppShared.GenderFemale ? AppShared.DefaultSeatSizeHt : AppShared.DefaultSeatSizeWidth;
                            top = strDefaultGender == AppShared.GenderFemale ? AppShared.DefaultSeatSizeHt : AppShared.DefaultSeatSizeWidth;
                        }
                        else
                        {
                            left = strDefaultGender == AppShared.GenderFemale ? AppShared.DefaultSeatSizeWidth : AppShared.DefaultSeatSizeHt;
                            top = strDefaultGender == AppShared.GenderFemale ? AppShared.DefaultSeatSizeWidth : AppShared.DefaultSeatSizeHt;
                        }
                    }

                    // The size is the step times the span plus one gap. With a width step W and a
                    // column span of 2, the button is 2W plus DefaultSeatSizeGap wide.
                    bnt.Size = (new Size(
                        (Seatwidth * AppShared.ConvertToInt32(strColumnSpan)) + AppShared.DefaultSeatSizeGap,
                         (SeatHt * AppShared.ConvertToInt32(strRowSpan)) + AppShared.DefaultSeatSizeGap));
                    //------------------
                    if (strBerth == AppShared.DefaultSeatSizeOne)
                    {
                        // A berth equal to DefaultSeatSizeOne grows taller by half the width step,
                        // unless its column span is DefaultSeatSizeMax.
                        if (strColumnSpan != AppShared.DefaultSeatSizeMax)
                        {
                            bnt.Size = (new Size(bnt.Width, bnt.Height + AppShared.DefaultSeatSizeWidth / 2));
                        }
                    }
                    // Grid cells count from ZeroSeatTag. A seat in column c and row r lands at
                    // leftMargin + left*(c - ZeroSeatTag), topMargin + top*(r - ZeroSeatTag).
                    bnt.Location = new Point(
                     leftMargin + (left * (AppShared.ConvertToInt32(strColumn) - AppShared.ZeroSeatTag))
                     , topMargin + (top * (AppShared.ConvertToInt32(strRow) - AppShared.ZeroSeatTag)));
                    //---------
                    if (strRowSpan == AppShared.DefaultSeatSizeOne)
                    {
                        // A one-row seat spanning DefaultSeatSizeMax columns moves up by half the
                        // width step. It also gains one height step in width and loses one in
                        // height.
                        if (strColumnSpan == AppShared.DefaultSeatSizeMax)
                        {
                            bnt.Location = new Point(bnt.Location.X, bnt.Location.Y - AppShared.DefaultSeatSizeWidth / 2);
                            bnt.Size = new Size(bnt.Width + AppShared.DefaultSeatSizeHt, bnt.Height - AppShared.DefaultSeatSizeHt);
                        }
                    }
                    if (dealType == AppShared.SeatDealUpDeck)
                    {
                        if (strDefaultGender == AppShared.ComOptionPanel)
                        {
                            bnt.Size = new Size(bnt.Width, bnt.Height - AppShared.DefaultSeatSizeGap);
                        }
                    }
                    bnt.Text = strSeatNo;
                    bnt.Font = new Font("BOO_TAMIL-01", 9F, FontStyle.Regular);

                    // Seats in this row get a deck caption 10 px above the button and an arrow
                    // image 25 px to its right. Both are chosen by whether the deck equals
                    // DefaultSeatSizeOne. The caption colour follows SyteVel.ThemeID.
                    if (strRW == AppShared.DefaultSeatSizeOne)
                    {
                        Label lblH = new Label();
                        lblH.Name = AppShared.cnShowdeck + (r + AppShared.ZeroSeatTag);
                        lblH.Location = new Point(bnt.Location.X, bnt.Location.Y - 10);
                        lblH.Text = (strDeck == AppShared.DefaultSeatSizeOne) ? AppShared.UpDeck : AppShared.LowDeck;
                        lblH.Height = 10;
                        lblH.AutoSize = false;
                        lblH.TextAlign = ContentAlignment.MiddleCenter;
                        lblH.Font = new Font("BOO_TAMIL-01", 07F, FontStyle.Bold);
                        lblH.BringToFront();
                        switch (SyteVel.ThemeID)
                        {
                            case AppShared.CommonColorThemeA:
                                lblH.ForeColor = Color.White;
                                break;
                            case AppShared.CommonColorThemeB:
                                lblH.ForeColor = Color.Red;
                                break;
                            default:
                                lblH.ForeColor = Color.Black;
                                break;
                        }
                        pnl.Controls.Add(lblH);

                        PictureBox ptrBox = new PictureBox();
                        ptrBox.Size = new Size(25, (strDeck == AppShared.DefaultSeatSizeOne) ? 25 : 20);
                        ptrBox.Image = (strDeck == AppShared.DefaultSeatSizeOne) ? Properties.Resources.down : Properties.Resources.up;
                        ptrBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
                        ptrBox.Location = new Point(bnt.Location.X + 25, bnt.Location.Y - 10);
                        pnl.Controls.Add(ptrBox);
                    }
                    //------------------------
                    if (chtType == 0)
                    {
                        // The comparison with the literal 0 uses C#'s implicit conversion of 0 to
                        // any enum type. The (object, EventArgs) overload of Seat_Block_Change
                        // becomes the click handler.
                        bnt.Click += new EventHandler(Seat_Block_Change);
                    }
                    // Booked, held and blocked seats are shown disabled, white and blank. Only
                    // held seats get FlagPermnentStatus as their Tag, which FillSeatChartSeatColor
                    // later clears to empty.
                    if (strSeatStatus == AppShared.ConIndctrBookedYes ||
                        (strSeatStatus == AppShared.ConIndctrHoldYes || strSeatStatus == AppShared.ConIndctrBlockYes))
                    {
                        bnt.Enabled = false;
                        bnt.Visible = (true);

                        bnt.Tag = (strSeatStatus == AppShared.ConIndctrHoldYes) ?
                            AppShared.FlagPermnentStatus.ToString() : string.Empty;

                        bnt.BackColor = Color.White;
                        bnt.Text = "";
                        // ----------
                    }
                    if (strSeatStatus == AppShared.ConIndctrAvailable)
                    {
                        if (chckShowPaxNo.Checked)
                        {
                            // A new button never has the block or hold colour yet, so this call
                            // selects the seat and appends its number to the list. The next call
                            // then finds the number present and the colour not ChartSeatBackColor,
                            // so it leaves the list unchanged.
                            Seat_Block_Change(bnt as Button);
                            chckShowPaxNo_SetSeatNo(bnt as Button);
                        }
                        else
                        {
                            bnt.BackColor = AppShared.ChartSeatBackColor;
                            bnt.ForeColor = Color.Black;
                        }
                    }
                    //------
                    pnl.Controls.Add(bnt);
                }
            }
        }

        #endregion

        /// <summary>
        /// Blocks every printable key except digits and AppShared.UnderScore. Backspace passes the
        /// first test as a control character, but it is suppressed once the box holds more than two
        /// characters.
        /// </summary>
        private void txt_SetNo_OnlyNumAndUnderScore(object sender, KeyPressEventArgs e)
        {
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar)) { if (e.KeyChar.ToString() != AppShared.UnderScore) e.Handled = (true); }
            }
            if (e.KeyChar == (char)AppShared.BackSpace)
            {
                if ((sender as TextBox).Text.Length > 2)
                {
                    e.Handled = (true);
                }
            }
        }

        #region Search personality ..

        /// <summary>
        /// Click handler for seat buttons. Only seats whose colour is the available, block or hold
        /// colour toggle. Buttons recoloured from booking data with any other colour ignore clicks.
        /// </summary>
        private void Seat_Block_Change(object sender, EventArgs e)
        {
            Button currCtrlColor = (Button)sender;
            if (currCtrlColor.BackColor == AppShared.ChartSeatBackColor ||
                currCtrlColor.BackColor == AppShared.BlockSeatColor ||
                currCtrlColor.BackColor == AppShared.HoldSeatColor)
            {
                Seat_Block_Change(currCtrlColor);
            }
            return;
        }
        /// <summary>
        /// txtblksNames holds seat numbers joined by AppShared.SingleQuote. The text is wrapped in
        /// the separator at both ends so Contains matches whole numbers only, and seat 1 does not
        /// match inside 11. With separator s, "3s5" becomes "s3s5s". Adding 7 gives "s3s5s7s",
        /// trimmed to "3s5s7". Removing 5 replaces "s5s" with "s", leaving "3s7". Empty text
        /// becomes "ss", and adding 4 gives "4".
        /// </summary>
        private void chckShowPaxNo_SetSeatNo(Button currCtrlColor)
        {
            string seatno = txtblksNames.Text;
            seatno = AppShared.SingleQuote + seatno + AppShared.SingleQuote;
            if (!seatno.Contains(AppShared.SingleQuote + currCtrlColor.Text + AppShared.SingleQuote))
            {
                seatno = seatno + currCtrlColor.Text + AppShared.SingleQuote;
            }
            else if (currCtrlColor.BackColor == AppShared.ChartSeatBackColor) // AVAILABLE
            {
                // The number is removed only when the button has just been returned to the
                // available colour. So Seat_Block_Change must set the colour before it calls this
                // method.
                seatno = seatno.Replace(AppShared.SingleQuote + currCtrlColor.Text + AppShared.SingleQuote, AppShared.SingleQuote);
            }
            else
            {
                if (!seatno.Contains(AppShared.SingleQuote + currCtrlColor.Text + AppShared.SingleQuote))
                {
                    seatno = seatno + currCtrlColor.Text + AppShared.SingleQuote;
                }
            }
            // Trim removes every separator character at both ends, including the wrapping pair
            // added above.
            seatno = seatno.Trim(AppShared.SingleQuoteChar);
            txtblksNames.Text = seatno;
        }
        /// <summary>
        /// Held or blocked seats return to the available colour with black text, and any other
        /// colour becomes the block colour with white text. The seat list is then updated from the
        /// new colour.
        /// </summary>
        private void Seat_Block_Change(Button currCtrlColor)
        {
            if (currCtrlColor.BackColor == AppShared.BlockSeatColor || currCtrlColor.BackColor == AppShared.HoldSeatColor)
            {
                currCtrlColor.BackColor = AppShared.ChartSeatBackColor;
                currCtrlColor.ForeColor = Color.Black;
            }
            else
            {
                currCtrlColor.BackColor = AppShared.BlockSeatColor;
                currCtrlColor.ForeColor = Color.White;
            }

            chckShowPaxNo_SetSeatNo(currCtrlColor);
        }
        #endregion

        /// <summary>
        /// Shows the generic DBCallFailed message and leaves the event's other settings alone.
        /// </summary>
        private void dg_Personality_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {
            ZalviRen.Show(AppShared.DBCallFailed, AppShared.TitleRes,
                ZalviRen.MessageIcon.Error);
        }

        private void btn_Reset_Click(object sender, EventArgs e)
        {
            // Unchecking Select All raises chckShowPaxNo_CheckedChanged, which already clears the
            // list and redraws. Returning here keeps the chart from being built twice.
            if (chckShowPaxNo.Checked)
            {
                chckShowPaxNo.Checked = (false);
                return;
            }

            // The list is cleared before redrawing because the rebuilt buttons all start
            // unselected, and the text must match them.
            txtblksNames.Text = "";
            FillSeatChart();
            FillSeatChartSeatColor();
        }

        private void btn_Close_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Runs on the worker thread. It reads the form's controls, builds the request and stores
        /// the outcome in _flagSetSeatBlock and _blockErrorMsg for RunWorkerCompleted.
        /// </summary>
        private void bgrdBlockDb_DoWork(object sender, DoWorkEventArgs e)
        {
            string DayName = "";
            // The day boxes come back in pnlDaySel's Controls order (Sun, Sat, Fri, Thu, Wed, Tue,
            // Mon), and their Tags are 0 to 6. Checked tags are joined with AppShared.SingleQuote.
            // With Sun and Fri checked, the result is "0", then the separator, then "5". With no
            // box checked, DayName is empty.
            foreach (Control ctrl in GetAll(pnlDaySel, typeof(CheckBox)))
            {
                CheckBox chk = (CheckBox)ctrl;
                if (DayName == "")
                {
                    DayName = chk.Checked ? chk.Tag.ToString() : "";
                }
                else
                {
                    DayName += chk.Checked ? AppShared.SingleQuote + chk.Tag.ToString() : "";
                }
            }
            // ---------------
            TelsaRio.Class.Properties.dbParameters ParameterObj = new TelsaRio.Class.Properties.dbParameters();
            ParameterObj.CM_CompanyID = varCurBookingParaObj.CM_CompanyID;
            // The start date is formatted with DBDateFormat here, while FillSeatChartSeatColor
            // formats it with DateFormatSql.
            ParameterObj.JM_JourneyStartDate = varCurBookingParaObj.JM_JourneyStartDate.ToString(AppShared.DBDateFormat);
            ParameterObj.RM_RouteID = varCurBookingParaObj.RM_RouteID;
            ParameterObj.RT_RouteTimeID = varCurBookingParaObj.RT_RouteTimeID;
            ParameterObj.JM_JourneyFrom = varCurBookingParaObj.RTM_FromCityID;
            ParameterObj.JM_JourneyTo = varCurBookingParaObj.RTM_ToCityID;
            ParameterObj.JM_JourneyStartTime = varCurBookingParaObj.JM_JourneyStartTime;
            ParameterObj.JM_JourneyCityTime = varCurBookingParaObj.JM_JourneyCityTime;
            ParameterObj.BM_BranchID = AppShared.Branch_Id;
            ParameterObj.UM_UserID = AppShared.Branch_User_Id;
            // Date Range sends FlagBlockWeekEnd, Journey Date sends FlagBlockSatMon and Week Days
            // sends FlagBlockAloneDate. FlagBlockSingleDate is sent only when no option is
            // checked.
            ParameterObj.SeatBlockType = rBtnTypeSatToSun.Checked ? AppShared.FlagBlockWeekEnd :
                (rBtnTypeSatTomon.Checked ? AppShared.FlagBlockSatMon :
                (rBtnTypeWithout.Checked ? AppShared.FlagBlockAloneDate : AppShared.FlagBlockSingleDate));
            ParameterObj.FromDate = dtpickFromDate.Value;
            ParameterObj.ToDate = dtpickToDate.Value;
            ParameterObj.DayName = DayName;
            ParameterObj.BAD_SeatNo = txtblksNames.Text;
            ParameterObj.TransStatus = _TransStatus;
            ParameterObj.JM_Remarks = txtRemark.Text;
            // The seat list goes exactly as txtblksNames shows it, separators included.
            _flagSetSeatBlock = ITSDatabase.SetPermanentSeatHold(ParameterObj, ref _blockErrorMsg);
        }

        private void bgrdBlockDb_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Hiding the panel first re-enables splitContainer1 through VisibleChanged before any
            // message appears.
            pnlProgress.Visible = (false);
            // A worker that threw shows its error and leaves the dialog open.
            if (e.Error != null)
            {
                ZalviRen.Show(e.Error.Message, AppShared.TitleRes, ZalviRen.MessageIcon.Error);
                return;
            }
            // Otherwise a message appears only when SetPermanentSeatHold filled _blockErrorMsg. The
            // dialog closes only when that call also returned true.
            if (_blockErrorMsg != "")
            {
                ZalviRen.Show(_blockErrorMsg, AppShared.TitleRes,
                    ZalviRen.MessageIcon.Error);
                if (_flagSetSeatBlock)
                {
                    // Closing goes through the Close button's handler.
                    btn_Close_Click(btnCancel, new EventArgs());
                }
            }
        }

        private void pnlProgress_VisibleChanged(object sender, EventArgs e)
        {
            // pnlProgress is a sibling of splitContainer1 and was added to the form first, so it
            // is drawn above the chart while it is visible.
            splitContainer1.Enabled = (pnlProgress.Visible == false);
        }

        private void chckShowPaxNo_CheckedChanged(object sender, EventArgs e)
        {
            // The list is cleared first because FillSeatChart appends every available seat to it
            // when Select All is checked.
            txtblksNames.Text = "";
            FillSeatChart();
            FillSeatChartSeatColor();
        }

        /// <summary>
        /// Matches each seat button to current booking rows by bare seat number. The first matching
        /// row with a colour sets the button's colour and Tag and may add a marker to its text. Any
        /// exception, such as an unparseable colour or status, is logged, and the remaining buttons
        /// keep their current look.
        /// </summary>
        private void FillSeatChartSeatColor()
        {
            try
            {
                TelsaRio.Class.Properties.dbParameters ParameterObj = new TelsaRio.Class.Properties.dbParameters();
                ParameterObj.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                ParameterObj.CM_CompanyID = varCurBookingParaObj.CM_CompanyID;
                ParameterObj.JM_JourneyFrom = varCurBookingParaObj.RTM_FromCityID;
                ParameterObj.JM_JourneyTo = varCurBookingParaObj.RTM_ToCityID;
                ParameterObj.JM_JourneyStartDate = varCurBookingParaObj.JM_JourneyStartDate.ToString(AppShared.DateFormatSql);
                ParameterObj.JM_JourneyStartTime = varCurBookingParaObj.JM_JourneyStartTime;
                ParameterObj.RM_RouteID = varCurBookingParaObj.RM_RouteID;
                ParameterObj.RT_RouteTimeID = varCurBookingParaObj.RT_RouteTimeID;
                ParameterObj.BAM_ArrangementID = varCurBookingParaObj.MainArragementID;
                ParameterObj.PSI_IsSameDay = varCurBookingParaObj.PSI_IsSameDay;
                BookingDataTab = ITSDatabase.FetchBookingData(ParameterObj);
                // Rows whose BO_BookingStatus equals StateReleased are dropped, so released
                // bookings do not colour any seat.
                BookingDataTab.DefaultView.RowFilter = AppShared.BO_BookingStatus + "<>" + AppShared.StateReleased;
                BookingDataTab = BookingDataTab.DefaultView.ToTable();

                Control.ControlCollection childeFrms = splitContainer1.Panel1.Controls;
                string strSearch = "";
                foreach (Control frm in childeFrms)
                {
                    // Deck labels and arrow pictures share the panel and are skipped here.
                    if (frm is Button)
                    {

                        // Removing SeatBlockMark and ColorPrefix recovers the bare seat number. A
                        // button that an earlier pass marked still matches its booking row.
                        strSearch = (frm as Button).Text.ToString().Replace(AppShared.SeatBlockMark, "");
                        strSearch = strSearch.Replace(AppShared.ColorPrefix, "");
                        // Every button's Tag is reset, including the hold flag FillSeatChart set.
                        // Only a matching coloured row sets it again.
                        frm.Tag = "";
                        string Str = "";
                        if (BookingDataTab.Rows.Count > 0)
                        {
                            for (int i = 0; i < BookingDataTab.Rows.Count; i++)
                            {
                                Str = Convert.ToString(BookingDataTab.Rows[i][AppShared.BodBookingSeatLowNo].ToString());
                                Str = Str.Replace(AppShared.SeatBlockMark, "");
                                Str = Str.Replace(AppShared.ColorPrefix, "");
                                string strSts;
                                if (BookingDataTab.Rows[i][AppShared.BodSeatBookStatus].ToString() != "")
                                {
                                    strSts = BookingDataTab.Rows[i][AppShared.BodSeatBookStatus].ToString();
                                }
                                else
                                {
                                    strSts = AppShared.ConIndctrAvailable;
                                }
                                // The status is parsed for every row, matching or not. A
                                // non-numeric status therefore ends the whole pass in the catch
                                // below.
                                int sts = Convert.ToInt32(strSts);
                                if (Str.ToString() == strSearch)
                                {
                                    string strColor = BookingDataTab.Rows[i][AppShared.BodBookingSeatBackColor].ToString();
                                    string type = BookingDataTab.Rows[i][AppShared.RawSeatType].ToString();
                                    if (strColor != string.Empty)
                                    {
                                        ColorConverter objColorConverter = new ColorConverter();
                                        // The stored colour is prefixed with ColorPrefix and
                                        // parsed by ColorConverter. A string it cannot parse
                                        // throws, and the catch below handles it.
                                        Color e1 = (Color)objColorConverter.ConvertFromString(AppShared.ColorPrefix + strColor);
                                        (frm as Button).BackColor = e1;

                                        (frm as Button).Tag = Convert.ToString(BookingDataTab.Rows[i][AppShared.BoFlagPermanentSeat].ToString());
                                        if (type == AppShared.RawSeatTypeBlock)
                                        {
                                            (frm as Button).Text = Str + AppShared.SeatBlockMark;
                                        }
                                        // An available seat whose booking seat status equals
                                        // BookingSeatStatusYes gets a Star suffix if it is a block
                                        // type and a ColorPrefix suffix otherwise. Either replaces
                                        // the block mark just added.
                                        if (sts == AppShared.BookingAvailable &&
                                            AppShared.ConvertToInt32(BookingDataTab.Rows[i][AppShared.BodBookingSeatStatus]) == AppShared.BookingSeatStatusYes)
                                        {
                                            if (type == AppShared.RawSeatTypeBlock)
                                            {
                                                (frm as Button).Text = Str + AppShared.Star;
                                            }
                                            else
                                            {
                                                (frm as Button).Text = Str + AppShared.ColorPrefix;
                                            }
                                        }
                                        if (Str.Contains(AppShared.SeatVisibleMark))
                                        {
                                            (frm as Button).Visible = (true);
                                        }
                                        // Stops at the first matching row that has a colour.
                                        // Matching rows with an empty colour do not stop the scan.
                                        break;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only written to the log, and the user sees nothing.
                AppShared.SetErrorLog(AppShared.ErrSeatColor + e.ToString());
            }
        }
    }
}
