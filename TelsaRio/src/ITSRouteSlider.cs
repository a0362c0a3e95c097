/*
 * Builds a borderless full-screen reservation chart with one fixed-size tile per route row, laid
 * out six to a row inside panelMain. A one-shot timer fetches the day's booking tables and creates
 * the empty tiles named B1, B2 and so on. For each route it then calls BusArrangement to place
 * seat buttons, arrow markers, a caption, two links and an optional summary grid, and then
 * ApplyColorCode to colour the seats from booking rows. The seat button's Text, a plain seat name,
 * is the key that links layout rows to booking rows, so later passes strip any suffixes before
 * they compare names. The Bus Chart link fetches bookings again and recolours its own tile; the
 * Close link stores the tile's route time ID and disposes the form.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using System.Data;
using System.Data.OleDb;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.Threading;

namespace TelsaRio
{
    /// <summary>
    /// Full-screen chart form; every tile, seat and link on it is created in code after the timer
    /// fires, not in the designer.
    /// </summary>
    public class ITSRouteSlider : Form
    {
        /// <summary>
        /// Private copy of the route rows passed to the constructor; row i (0-based) is drawn in
        /// tile "B" + (i + 1), and the Bus Chart link looks its route up here again.
        /// </summary>
        DataTable dtRoutes = new DataTable();
        /// <summary>
        /// Read only by SetFareOnSeat, which filters it by route, route time, journey and pickup.
        /// </summary>
        DataTable dtTempSeat = new DataTable();
        /// <summary>
        /// Read only by SetFareOnSeat; BusArrangement and ApplyColorCode each declare a local ds
        /// that hides this field.
        /// </summary>
        DataSet ds = new DataSet();
        /// <summary>
        /// All of the day's bookings, filled by tmrAutoClose_Tick and by the Bus Chart link, then
        /// filtered per route by ApplyColorCode when it is called with IsGetFromTemp true.
        /// </summary>
        DataTable dtBookingAllDataOnDate = new DataTable();
        /// <summary>
        /// Per-route summary rows filled by tmrAutoClose_Tick; BusArrangement filters it by route
        /// and route time to fill each tile's summary grid, so it has to be fetched before tiles
        /// are built.
        /// </summary>
        DataTable dtBookingAllData_Routelist = new DataTable();
        int BackCount = 0;

        System.ComponentModel.IContainer components;
        /// <summary>
        /// Fires once a second after InitializeComponent enables it; its handler switches it off
        /// first, so the chart is built only once.
        /// </summary>
        System.Windows.Forms.Timer tmrAutoClose;
        Label lblReservation;
        Label lbl_ExpiredDate;
        Button btnExit;
        /// <summary>
        /// Shared tooltip for every seat; SeatNo_MouseOver shows the text stored in a seat's Tag,
        /// and SeatNo_MouseLeave clears it.
        /// </summary>
        public ToolTip btn_ToolTip;
        Panel panelMain;
        TableLayoutPanel tableLayoutPanel1;
        ProgressBar progressBar1;

        /// <summary>
        /// Styles the form and sizes it to the primary screen's working area; no data is loaded
        /// here, because the timer tick does that after the form starts running.
        /// </summary>
        public ITSRouteSlider(DataTable paradtRoutes, Color ToolTipBackColor, Color ToolTipBackForeColor)
        {
            InitializeComponent();
            this.BackColor = AppShared.SearchBackColor;
            lblReservation.ForeColor = Color.Red;
            progressBar1.ForeColor = Color.Red;
            ColorConverter Col = new ColorConverter();
            btn_ToolTip.ForeColor = ToolTipBackForeColor;
            btn_ToolTip.BackColor = ToolTipBackColor;
            // Copy keeps the RowFilter calls made on dtRoutes in this form from changing the
            // caller's table.
            dtRoutes = paradtRoutes.Copy();
            this.WindowState = FormWindowState.Maximized;
            this.StartPosition = FormStartPosition.Manual;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;

            // With no border and Manual start position, the bounds set here decide where the
            // window sits, covering the working area and so leaving the taskbar visible.
            this.Bounds = Screen.PrimaryScreen.WorkingArea;
            this.AutoScroll = false;
            panelMain.AutoScroll = false;
            tableLayoutPanel1.AutoScroll = false;
            tableLayoutPanel1.Dock = DockStyle.Fill;
            tableLayoutPanel1.AutoSize = false;
            // Each resize caps the height at the working area plus the space the taskbar takes,
            // e.g. a 1080-pixel screen with a 1040-pixel working area gives 40 and a maximum
            // height of 1080.
            this.Resize += (source, e) =>
            {
                var screen = Screen.FromControl(this);
                var workingArea = screen.WorkingArea;
                var borders = screen.Bounds.Height - workingArea.Height;
                this.MaximumSize = new Size(workingArea.Width, workingArea.Height + borders); // Ensuring the window does not extend the working area

            };

            // The label is set up hidden here and is hidden again at the end of the build, so
            // nothing in the shown code ever makes it visible.
            lbl_ExpiredDate.Visible = false;
            lbl_ExpiredDate.Font = new Font("Verdana", 12, FontStyle.Bold);
            lbl_ExpiredDate.BringToFront();
        }

        /// <summary>
        /// Shared by the form, which gets keys first through KeyPreview, and by every seat button,
        /// so Escape closes the chart wherever the focus is.
        /// </summary>
        private void ControlBox_KeyDown(object sender, KeyEventArgs e)
        {
            if ((int)e.KeyCode == (int)Keys.Escape)
            {
                // The timer is stopped before closing so that a tick still pending cannot start
                // building tiles on a form that is closing.
                tmrAutoClose.Enabled = false;
                tmrAutoClose.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// Removes any earlier tiles and adds one empty panel per route, named B1 to Bn;
        /// BusArrangement, ApplyColorCode and SetFareOnSeat find their tile by that 1-based name,
        /// so the numbering must match the row order in dtRoutes.
        /// </summary>
        private void CreatePanel(DataTable dtRoutes)
        {
            panelMain.Controls.Clear();
           for (var i = 0; i < dtRoutes.Rows.Count; i++)
            {
                Panel pn = new Panel();
                pn.Name = "B" + (i + 1);
                panelMain.Controls.Add(pn);
            }
        }

        /// <summary>
        /// Fills tile paraIndex (1-based) with the seat layout of route row paraDR and reports the
        /// arrangement ID that the layout used. Errors are logged and the tile is left as far as it
        /// got, so the caller always gets at least the initial 0 in paraBAM_ArrangementID.
        /// </summary>
        public void BusArrangement(int paraIndex, DataRow paraDR, out int paraBAM_ArrangementID)
        {
            paraBAM_ArrangementID = 0;
            try
            {
                // A missing tile, such as an index above the row count, gives null and the method
                // does nothing.
                Panel pn = (Panel)panelMain.Controls["B" + paraIndex];
                if (pn != null)
                {
                    pn.BackColor = AppShared.FormBackColor;
                    if (paraIndex == 1)
                    {
                        BackCount = 0;
                    }
                    else
                    {
                        BackCount = BackCount + 30;
                    }
                    // Six tiles to a row: j is the row and i the 1-based column, e.g. paraIndex 8
                    // gives j = 1 and i = 2, so the tile goes to (306, 232). Each tile is 304 by
                    // 230 on a 306 by 232 pitch, which leaves a 2-pixel gap.
                    int j = (paraIndex - 1) / 6;
                    int i = (paraIndex - 1) % 6 + 1;
                    // DoEvents lets the progress bar and the rest of the UI repaint while tiles
                    // are built on the UI thread.
                    System.Windows.Forms.Application.DoEvents();
                    pn.Location = new Point((i - 1) * 306, j * 232);
                    pn.Size = new Size(304, 230);
                    pn.Controls.Clear();
                    pn.BorderStyle = BorderStyle.Fixed3D;
                    System.Windows.Forms.Application.DoEvents();
                    #region ... Variable assignment ...

                    string BAM_Y_Axis = string.Empty;
                    string BAM_X_Axis = string.Empty;
                    string BAM_Height = string.Empty;
                    string BAM_Width = string.Empty;
                    string BAM_SeatNo = string.Empty;
                    string BAM_ArrangementDetail = string.Empty;
                    string BAM_SeatType = string.Empty;
                    string RM_Format = string.Empty;
                    string BAM_BookingStatus = String.Empty;
                    string BAM_Direction = string.Empty;

                    // The layout table comes either from the encrypted XML file or from a copy of
                    // the in-memory set, chosen by AppShared.XmlSourceMemory; either way this
                    // method filters its own instance.
                    DataSet ds = new DataSet();
                    if (!AppShared.XmlSourceMemory)
                    {
                        ds = AppShared.Decrypt_ReadXml(XMLFile.New_Arrangement);
                    }
                    else
                    {
                        ds = ITSDatabase.ds_BusArrangement.Copy();
                    }
                    // Done before the layout filter because the ID here can come from the database
                    // rather than the route row (see Get_CM_ArrangementID); this same ID is
                    // written into the Bus Chart link's Tag.
                    paraBAM_ArrangementID = Get_CM_ArrangementID(paraDR);

                    DataTable dtXmlSPD = new DataTable();
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // The ID is compared as a quoted string; on an empty table no filter
                            // is set and ToTable yields no rows anyway.
                            ds.Tables[0].DefaultView.RowFilter = "BAM_ArrangementID='" + paraBAM_ArrangementID + "'";
                        }
                        dtXmlSPD = ds.Tables[0].DefaultView.ToTable();
                        ds.Tables[0].DefaultView.RowFilter = "";    //reset Filter
                    }
                    // When no layout rows exist for this arrangement the tile keeps only its
                    // border and colour: no seats, caption, links or summary grid.
                    if (dtXmlSPD.Rows.Count == 0)
                    {
                        return;
                    }

                    int XAxis = 10, YAxis = 25;

                    // Only rows with JM_RecordStatus 1 and a BAM_BookingStatus other than 9 are
                    // drawn. If this leaves no rows, the Rows[0] read below throws and the outer
                    // catch logs it, so the tile gets no seats or caption.
                    dtXmlSPD.DefaultView.RowFilter = "JM_RecordStatus=1";
                    dtXmlSPD = dtXmlSPD.DefaultView.ToTable();
                    dtXmlSPD.DefaultView.RowFilter = "BAM_BookingStatus<>9";
                    dtXmlSPD = dtXmlSPD.DefaultView.ToTable();
                    int cc = dtXmlSPD.Rows.Count;

                    // RM_Format is taken from the first row here so that it can pick XAxis; inside
                    // the loop it is read again for each seat.
                    if (dtXmlSPD.Rows.Count > 0)
                    {
                        RM_Format = AppShared.SafeString(dtXmlSPD.Rows[0][nameof(TelsaRio.Class.Properties.TableFields.RM_Format)]);
                    }
                    bool isFrontArrow = false;
                    bool isBackArrow = false;

                    // isFrontArrow is true when any kept row has status 6 and isBackArrow when any
                    // has status 7; the two flags choose the grid spacing and the size and
                    // position corrections applied to every seat below.
                    DataTable dtArrow = dtXmlSPD.Copy();
                    dtArrow.DefaultView.RowFilter = "BAM_BookingStatus='6'";
                    dtArrow = dtArrow.DefaultView.ToTable();
                    isFrontArrow = (dtArrow.Rows.Count > 0);

                    dtArrow = dtXmlSPD.Copy();
                    dtArrow.DefaultView.RowFilter = "BAM_BookingStatus='7'";
                    dtArrow = dtArrow.DefaultView.ToTable();
                    isBackArrow = (dtArrow.Rows.Count > 0);

                    // The alignment of the first row is used for the whole tile. XAxis, the left
                    // margin, stays 10 except for Right and Left alignment, where a format other
                    // than CONST_BadgeCape moves it to 185.
                    int BAM_AlignmentID = AppShared.ConvertToInt32(dtXmlSPD.Rows[0]["BAM_AlignmentID"]);
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentBack)
                    {
                        XAxis = 10;
                    }
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentFront)
                    {
                        XAxis = 10;
                    }
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentCenter)
                    {
                        XAxis = 10;
                    }
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentRight)
                    {
                        XAxis = RM_Format == ConstantsBSY.CONST_BadgeCape ? 10 : 185;
                    }
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentLeft)
                    {
                        XAxis = RM_Format == ConstantsBSY.CONST_BadgeCape ? 10 : 185;
                    }
                    if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentTop)
                    {
                        XAxis = 10;
                    }

                    // Rows whose status equals BAM_BookingStatusDriverView form dtDriverLayout,
                    // the only input to the DisplayUBLB test below.
                    DataTable dtDriverLayout = dtXmlSPD.Copy();
                    dtDriverLayout.DefaultView.RowFilter = "BAM_BookingStatus=" + ConstantsBSY.BAM_BookingStatusDriverView + "";
                    dtDriverLayout = dtDriverLayout.DefaultView.ToTable();
                    int MaxYAxis = 0;
                    for (var iDriver = 0; iDriver < dtDriverLayout.Rows.Count; iDriver++)
                    {
                        if (AppShared.ConvertToInt32(dtDriverLayout.Rows[iDriver]["BAM_Top"]) > MaxYAxis)
                        {
                            MaxYAxis = AppShared.ConvertToInt32(dtDriverLayout.Rows[iDriver]["BAM_Top"]);
                        }
                    }

                    // DisplayUBLB turns on the direction markers for top-row seats. It is set when
                    // the company setting OS_NotDisplayUBLBOnChart is false, or when at least one
                    // driver-view row passes the BAM_Height and BCL_BoardingCounterLayoutID
                    // filter.
                    int DisplayUBLB = 0;
                    DataTable dtNonAC_LB_UB = dtDriverLayout.Copy();
                    dtNonAC_LB_UB.DefaultView.RowFilter = "BAM_Height<>2 OR BCL_BoardingCounterLayoutID<>11";
                    dtNonAC_LB_UB = dtNonAC_LB_UB.DefaultView.ToTable();
                    if (ITSCompanySetting.OS_NotDisplayUBLBOnChart == false || dtNonAC_LB_UB.Rows.Count > 0)
                    {
                        DisplayUBLB = 1;
                    }
                    // Seats start at y = 45 rather than the 25 set above, which leaves room for
                    // the caption at y = 5 and for markers drawn 20 to 25 pixels above top-row
                    // seats.
                    YAxis = 45;

                    #endregion

                    string BAM_Top = string.Empty;
                    // One button per kept layout row, in table order; rows later in the table are
                    // added to the tile after earlier ones.
                    for (var left = 0; left < dtXmlSPD.Rows.Count; left++)
                    {
                        BAM_Y_Axis = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.BAM_Top)]);
                        BAM_X_Axis = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.BAM_Left)]);
                        BAM_Height = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.BAM_Height)]);
                        BAM_Width = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.BAM_Width)]);
                        BAM_ArrangementDetail = AppShared.SafeString(dtXmlSPD.Rows[left]["PSI_SeatName"]);
                        BAM_SeatType = AppShared.SafeString(dtXmlSPD.Rows[left]["BAM_SeatType"]);
                        RM_Format = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.RM_Format)]);
                        BAM_BookingStatus = AppShared.SafeString(dtXmlSPD.Rows[left]["BAM_BookingStatus"]);
                        BAM_Direction = AppShared.SafeString(dtXmlSPD.Rows[left]["BAM_Direction"]);
                        BAM_Top = AppShared.SafeString(dtXmlSPD.Rows[left][nameof(TelsaRio.Class.Properties.TableFields.BAM_Top)]);
                        BAM_SeatNo = AppShared.SafeString(dtXmlSPD.Rows[left]["BAM_SeatNo"]);

                        Control btnSeat = new System.Windows.Forms.Control();
                        btnSeat = new System.Windows.Forms.Button();
                        (btnSeat as Button).TextAlign = ContentAlignment.TopCenter;
                        // The name joins tile index, format, seat type and seat number;
                        // GetFare_New compares this Name, not the Text, with its single-character
                        // keys.
                        btnSeat.Name = paraIndex + "_" + RM_Format + BAM_SeatType + BAM_SeatNo;

                        if (RM_Format == ConstantsBSY.CONST_BadgeCape)
                        {
                            (btnSeat as Button).FlatAppearance.BorderColor = Color.Red;
                            (btnSeat as Button).FlatStyle = System.Windows.Forms.FlatStyle.Flat;
                            (btnSeat as Button).FlatAppearance.BorderSize = 5;
                        }

                        // A width or height that converts to 0 counts as one cell, so the size
                        // formulas below never multiply by zero grid cells.
                        if (AppShared.ConvertToInt32(BAM_Width) == 0)
                        {
                            BAM_Width = "1";
                        }
                        if (AppShared.ConvertToInt32(BAM_Height) == 0)
                        {
                            BAM_Height = "1";
                        }
                       
                        // WX and WY are the height and width units per grid cell, and WZ and WA
                        // are the x and y step per grid coordinate. With neither arrow flag, all
                        // four keep 30, 30, 35, 35: the step is a one-cell seat's width (WY + 5),
                        // so each seat gets its own place on the grid.
                        var WX = 30;
                        var WY = 30;
                        var WZ = WY + 5;
                        var WA = WX + 5;

                        // The first and third branches match when exactly one arrow flag is set,
                        // and then WX and WY become 0 whatever the alignment. The nested test
                        // matches when both are set, and then all four become 0. In both cases
                        // every seat size below comes only from its constant terms.
                        if (((!isBackArrow) && isFrontArrow) || (isBackArrow && isFrontArrow == false))
                        {
                            if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentBack)
                            {
                                WX = 0;
                                WY = 0;
                            }
                            else if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentFront)
                            {
                                WX = 0;
                                WY = 0;
                            }
                            else
                            {
                                WX = 0;
                                WY = 0;
                            }
                        }
                        else if (isBackArrow)
                        {
                            if (isFrontArrow)
                            {
                                WX = 0;
                                WY = 0;
                                WZ = 0;
                                WA = 0;
                            }
                        }
                        //For Back or Front Direction Arrow
                        if (((!isBackArrow) && (isFrontArrow)) || ((isBackArrow) && (!isFrontArrow)))
                        {
                            if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentBack)
                            {
                                WZ = 15;
                                WA = 0;
                            }
                            else if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentFront)
                            {
                                WZ = RM_Format == "1" ? 0 : 15;
                                WA = RM_Format == "1" ? 15 : 30;
                            }
                            else
                            {
                                WZ = RM_Format == ConstantsBSY.CONST_BadgeCape ? 15 : 40;
                                WA = RM_Format == ConstantsBSY.CONST_BadgeCape ? 30 : 60;
                            }
                        }

                        // With no arrow flags, a CONST_BadgeCape seat of width 1 and height 1 is
                        // 35 by 35, and any other seat type other than "1" is 35 by 30. Seat type
                        // "1" adds 15 to the height for format CONST_BadgeCape and 50 otherwise.
                        if (BAM_SeatType == ConstantsBSY.CONST_BadgeCape)
                        {
                            btnSeat.Size = new Size((WY * AppShared.ConvertToInt32(BAM_Width)) + 5, (WX * AppShared.ConvertToInt32(BAM_Height)) + 5);
                        }
                        else if (BAM_SeatType == "1")
                        {
                            btnSeat.Size = new Size((WY * AppShared.ConvertToInt32(BAM_Width)) + 5, (WX * AppShared.ConvertToInt32(BAM_Height)) + (RM_Format == ConstantsBSY.CONST_BadgeCape ? 15 : 50));
                        }
                        else
                        {
                            btnSeat.Size = new Size((WY * AppShared.ConvertToInt32(BAM_Width)) + 5, (WX * AppShared.ConvertToInt32(BAM_Height)));
                        }
                        // Example with no arrows: a type "1" seat of width 1 and height 2 in a
                        // non-CONST_BadgeCape format is 35 by (60 + 50) = 110 above, and this step
                        // makes it 140.
                        if (BAM_SeatType == "1")
                        {
                            if (BAM_Width != "4")
                            {
                                btnSeat.Size = new Size(btnSeat.Width, btnSeat.Height + 30);
                            }
                        }

                        // x is one step per BAM_Left starting from column 1, and y is one step per
                        // BAM_Top starting from row 0. With no arrows and XAxis 10, BAM_Left 3 and
                        // BAM_Top 2 give (10 + 35 × 2, 45 + 35 × 2) = (80, 115).
                        btnSeat.Location = new Point(XAxis + (WZ * (AppShared.ConvertToInt32(BAM_X_Axis) - 1)), YAxis + (WA * (AppShared.ConvertToInt32(BAM_Y_Axis) - 0)));

                        // A one-high, four-wide element is moved 45 down and made 45 wider and 45
                        // shorter than the formulas give.
                        if (BAM_Height == "1")
                        {
                            if (BAM_Width == "4")
                            {
                                btnSeat.Location = new Point(btnSeat.Location.X, btnSeat.Location.Y + 45);
                                btnSeat.Size = new Size(btnSeat.Width + 45, btnSeat.Height - 45);
                            }
                        }
                        // Seat buttons can take focus, so they share the form's Escape handler.
                        btnSeat.KeyDown += new System.Windows.Forms.KeyEventHandler(ControlBox_KeyDown);
                        // Later corrections add to the earlier ones: Back alignment with format
                        // CONST_BadgeCape takes another 20 off the height, and both arrow flags
                        // together add 15 to the height and move the seat by (15, 30) for format
                        // "1", or shrink it by 45 each way for CONST_BadgeCape.
                        if (BAM_AlignmentID == ConstantsBSY.BAM_AlignmentBack)
                        {
                            if (RM_Format == ConstantsBSY.CONST_BadgeCape)
                            {
                                btnSeat.Size = new Size(btnSeat.Width, btnSeat.Height - 20);
                            }
                        }
                        if (isBackArrow)
                        {
                            if (isFrontArrow)
                            {
                                if (RM_Format == "1")
                                {
                                    btnSeat.Size = new Size(btnSeat.Width, btnSeat.Height + 15);
                                    btnSeat.Location = new Point(btnSeat.Location.X + 15, btnSeat.Location.Y + 30);
                                }
                                else if (RM_Format == ConstantsBSY.CONST_BadgeCape)
                                {
                                    btnSeat.Size = new Size(btnSeat.Width - 45, btnSeat.Height - 45);
                                }
                            }
                        }
                        // Text is the plain seat name. ApplyColorCode compares it with
                        // PSI_SeatName in the booking rows, and the "Fare_" + Text lookup in
                        // SetFareOnSeat uses it too.
                        btnSeat.Text = BAM_ArrangementDetail;
                        btnSeat.Font = new Font("Verdana", 9.00F, FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                        // Only rows with BAM_Top "1" get markers, and only when DisplayUBLB is on.
                        // Direction "1" pairs the letter "A" with the Down_ image and anything
                        // else pairs "V" with Up_. Both controls are placed relative to the seat
                        // position already worked out.
                        if (BAM_Top == "1" && DisplayUBLB == 1)
                        {
                            Label lbl_Arrow;
                            lbl_Arrow = new System.Windows.Forms.Label();
                            lbl_Arrow.Name = "Arrow" + "_" + paraIndex + "_" + (left + 1);
                            lbl_Arrow.Location = new Point(btnSeat.Location.X, btnSeat.Location.Y - 20);
                            lbl_Arrow.Text = BAM_Direction == "1" ? "A" : "V";
                            lbl_Arrow.Height = 20;
                            lbl_Arrow.AutoSize = true;
                            lbl_Arrow.TextAlign = ContentAlignment.MiddleCenter;
                            lbl_Arrow.Font = new Font("Verdana", 14, FontStyle.Bold);
                            lbl_Arrow.BringToFront();
                            lbl_Arrow.ForeColor = Color.Red;
                            pn.Controls.Add(lbl_Arrow);

                            PictureBox arrow = new PictureBox();

                            // The requested size is 30 by 25 or 30 by 30, but AutoSize mode then
                            // sizes the box to the image.
                            arrow.Size = new Size(30, BAM_Direction == "1" ? 25 : 30);
                            arrow.Image = BAM_Direction == "1" ? Properties.Resources.Down_ : Properties.Resources.Up_;
                            arrow.SizeMode = PictureBoxSizeMode.AutoSize;
                            arrow.Location = new Point(btnSeat.Location.X + 8, btnSeat.Location.Y - 25);
                            pn.Controls.Add(arrow);
                        }

                        // Status "1" leaves a hidden, disabled button with no text. Because it is
                        // disabled and hidden, the colour passes in ApplyColorCode skip it, and
                        // SetFareOnSeat skips it too.
                        if (BAM_BookingStatus == "1")
                        {
                            btnSeat.Enabled = false;
                            btnSeat.Visible = false;
                            btnSeat.BackColor = Color.White;
                            btnSeat.Text = "";
                        }
                        // Status "4" seats stay visible but disabled, so every later pass that
                        // checks Enabled leaves their reserve colour alone.
                        if (BAM_BookingStatus == "4")
                        {
                            btnSeat.Enabled = false;
                            btnSeat.BackColor = AppShared.ReserveSeatBackColor;
                        }
                        // Status "2" seats start hidden, and AccessibleName "SPDDelete" marks
                        // them. ApplyColorCode's reset pass shows every marked seat again, and it
                        // counts the ones that match a booking.
                        if (BAM_BookingStatus == "2")
                        {
                            btnSeat.Visible = false;
                            btnSeat.BackColor = AppShared.ChartSeatBackColor;
                            btnSeat.AccessibleName = "SPDDelete";
                        }

                        // Seats are the tile's only Buttons; labels, links, picture boxes and the
                        // grid fail the "is Button" tests in ApplyColorCode and SetFareOnSeat.
                        pn.Controls.Add(btnSeat);
                    }

                    #region... Route Name...
                    // Link key in the form "routeID|routeTimeID|arrangementID", e.g. "12|34|5";
                    // LinkLabelBusChart_LinkClicked splits on '|' and acts only when there are
                    // exactly three parts.
                    String strText = AppShared.SafeString(paraDR[DT.Cols.RM_RouteID]) + "|" + AppShared.SafeString(paraDR[DT.Cols.RT_Route_TimeID]) + "|" + paraBAM_ArrangementID;
                    Label lblRouteName = new Label();
                    lblRouteName.Name = "lblRouteName" + paraIndex;
                    lblRouteName.Text = AppShared.SafeString(paraDR[DT.Cols.JM_JourneyStartTime]) + " - " + AppShared.SafeString(paraDR[DT.Cols.RM_RouteName]);
                    lblRouteName.BorderStyle = BorderStyle.FixedSingle;
                    lblRouteName.TextAlign = ContentAlignment.BottomCenter;
                    // The caption is 20 pixels high and bottom-aligned in a 9.25pt font.
                    lblRouteName.Size = new Size(pn.Width - 1, 20);
                    lblRouteName.Font = new Font("Verdana", 9.25F, FontStyle.Bold);
                    lblRouteName.Location = new Point(10, 5);
                    if (SyteVel.ThemeID == ExeSetting.ThemeIDForCyan)
                    {
                        lblRouteName.ForeColor = Color.Black;
                    }
                    else if (SyteVel.ThemeID == ExeSetting.ThemeIDForRed)
                    {
                        lblRouteName.ForeColor = Color.WhiteSmoke;
                    }
                    pn.Controls.Add(lblRouteName);

                    #endregion

                    #region ... BusChart ...
                    LinkLabel btnBusChart = new LinkLabel();
                    btnBusChart.Name = "BusChart" + "_" + paraIndex;
                    // The "00" format pads the tile index, e.g. tile 7 reads "07: Bus Chart". The
                    // click handler gets the index back from the Name "BusChart_7", not from this
                    // text.
                    btnBusChart.Text = (paraIndex).ToString("00") + ": Bus Chart";
                    btnBusChart.Tag = strText;
                    btnBusChart.TextAlign = ContentAlignment.BottomLeft;
                    btnBusChart.Size = new Size(100, 20);
                    // Both links are placed along the bottom edge of the tile's client area.
                    btnBusChart.Location = new Point(pn.Width / 2 - 70, pn.ClientSize.Height - 20);
                    btnBusChart.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabelBusChart_LinkClicked);
                    btnBusChart.Font = new Font("Verdana", 8.00F, FontStyle.Bold);
                    btnBusChart.LinkColor = Color.Red;

                    pn.Controls.Add(btnBusChart);

                    LinkLabel btnCloseWindow = new LinkLabel();
                    btnCloseWindow.Name = "CloseWindow" + "_" + paraIndex;
                    btnCloseWindow.Text = (paraIndex).ToString("00") + ": Close";
                    // Only the route time ID is kept; LinkLabelCloseWindow_LinkClicked copies it
                    // into AppShared.Cur_RT_RouteTimeID.
                    btnCloseWindow.Tag = AppShared.SafeString(paraDR[DT.Cols.RT_Route_TimeID]);
                    btnCloseWindow.TextAlign = ContentAlignment.BottomRight;
                    // The link spans the whole tile width, and right alignment puts its text at
                    // the far right, away from the Bus Chart text.
                    btnCloseWindow.Size = new Size(pn.Width - 1, 20);
                    btnCloseWindow.Location = new Point(1, pn.ClientSize.Height - 20);
                    btnCloseWindow.LinkClicked += new LinkLabelLinkClickedEventHandler(LinkLabelCloseWindow_LinkClicked);
                    btnCloseWindow.Font = new Font("Verdana", 8.00F, FontStyle.Bold);
                    btnCloseWindow.LinkColor = Color.Red;
                    pn.Controls.Add(btnCloseWindow);

                    #endregion

                    // dtBookingAllData_Routelist must already hold the day's summary rows, which
                    // tmrAutoClose_Tick fetches before it builds any tile; with no matching rows
                    // no grid is added.
                    Int32 RM_RouteID_Selected = AppShared.ConvertToInt32(paraDR[DT.Cols.RM_RouteID]);
                    Int32 RT_RouteTimeID_Selected = AppShared.ConvertToInt32(paraDR[DT.Cols.RT_Route_TimeID]);
                    DataTable dtFilter = new DataTable();
                    // Filtering a copy leaves the shared summary table's view unfiltered for the
                    // next tile.
                    dtFilter = dtBookingAllData_Routelist.Copy();
                    DataView dvFilter = dtFilter.DefaultView;
                    dvFilter.RowFilter = "RM_RouteID = " + RM_RouteID_Selected
                                        + " and RT_Route_TimeID = " + RT_RouteTimeID_Selected;
                    dtFilter = dtFilter.DefaultView.ToTable();
                    if (dtFilter.Rows.Count > 0)
                    {
                        try
                        {
                            // Columns are defined by hand with auto-generation off, so only these
                            // nine fields appear, in this order, whatever other columns the
                            // summary table has.
                            DataGridView dgvSummary = new DataGridView();
                            string[] SummaryColumns = { "PaymentMode", "TotalSeat", "BookedSeat", "Fare", "TotalFare", "Net", "Collection", DT.Cols.RM_RouteID, DT.Cols.JM_JourneyStartTime };
                            string[] SummaryHeaders = { "Mode", "Total", "Booked", "Fare", "Total Fare", "Net", "Collection", "Route", "Time" };
                            // The seven visible columns add up to 70 + 35 + 35 + 35 + 45 + 35 + 45
                            // = 300, exactly the grid width set below; the last two widths belong
                            // to columns hidden below.
                            int[] SummaryWidths = { 70, 35, 35, 35, 45, 35, 45, 40, 40 };

                            for (var col = 0; col < SummaryColumns.Length; col++)
                            {
                                DataGridViewTextBoxColumn dgvColumn = new DataGridViewTextBoxColumn();
                                dgvColumn.Name = SummaryColumns[col];
                                dgvColumn.HeaderText = SummaryHeaders[col];
                                dgvSummary.Columns.Add(dgvColumn);
                            }
                            for (var col = 0; col < SummaryColumns.Length; col++)
                            {
                                dgvSummary.Columns[SummaryColumns[col]].Width = SummaryWidths[col];
                            }
                            dgvSummary.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                            dgvSummary.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                            dgvSummary.DefaultCellStyle.BackColor = Color.White;
                            dgvSummary.DefaultCellStyle.ForeColor = Color.Black;
                            dgvSummary.DefaultCellStyle.SelectionBackColor = Color.DimGray;
                            dgvSummary.DefaultCellStyle.SelectionForeColor = Color.White;
                            dgvSummary.BackgroundColor = Color.White;
                            dgvSummary.ColumnHeadersHeight = 20;
                            dgvSummary.RowHeadersVisible = false;
                            // This must be false before DataSource is set, or binding would add a
                            // column for every field of dtFilter.
                            dgvSummary.AutoGenerateColumns = false;
                            dgvSummary.Dock = DockStyle.Bottom;
                            dgvSummary.BringToFront();
                            dgvSummary.DefaultCellStyle.Font = new Font("Verdana", 7.00F, FontStyle.Regular);
                            dgvSummary.Height = 100;
                            dgvSummary.Width = 300;
                            // Binding comes before DataPropertyName is set, so the column mapping
                            // below is what links each defined column to its field once the grid
                            // creates its handle.
                            dgvSummary.DataSource = dtFilter;
                            dgvSummary.Refresh();
                            for (var col = 0; col < SummaryColumns.Length; col++)
                            {
                                dgvSummary.Columns[SummaryColumns[col]].DataPropertyName = SummaryColumns[col];
                            }
                            // Only the first seven columns get an alignment: Mode to the left and
                            // the six amounts to the right.
                            for (var col = 0; col < 7; col++)
                            {
                                dgvSummary.Columns[SummaryColumns[col]].DefaultCellStyle.Alignment = col == 0 ? DataGridViewContentAlignment.MiddleLeft : DataGridViewContentAlignment.MiddleRight;
                            }
                            // Route and Time are bound but hidden, and the totals handler below
                            // skips them.
                            dgvSummary.Columns[DT.Cols.RM_RouteID].Visible = false;
                            dgvSummary.Columns[DT.Cols.JM_JourneyStartTime].Visible = false;
                            // After binding, each numeric column's total is written into the last
                            // grid row's cell. Because adding rows is allowed, that last row is
                            // the new-row placeholder, which is skipped when summing. A cell value
                            // that Convert.ToDecimal cannot parse throws inside this handler,
                            // outside the surrounding catch. The totals are written once the
                            // binding's messages are handled: Mono raises the event before it adds
                            // the placeholder, so the last data row would take them.
                            dgvSummary.DataBindingComplete += (s, ev) => dgvSummary.BeginInvoke((MethodInvoker)(() =>
                            {
                                foreach (DataGridViewColumn dgvColumn in dgvSummary.Columns)
                                {
                                    if (dgvColumn.DataPropertyName != DT.Cols.RM_RouteID
                                        && dgvColumn.DataPropertyName != DT.Cols.JM_JourneyStartTime
                                        && dgvColumn.DataPropertyName != SummaryColumns[0])
                                    {
                                        decimal Total = 0;
                                        foreach (DataGridViewRow dgvRow in dgvSummary.Rows)
                                        {
                                            if (!dgvRow.IsNewRow && dgvRow.Cells[dgvColumn.Index].Value != null && dgvRow.Cells[dgvColumn.Index].Value != DBNull.Value)
                                            {
                                                Total += Convert.ToDecimal(dgvRow.Cells[dgvColumn.Index].Value);
                                            }
                                        }
                                        // The total is written only when the grid has a row and
                                        // that row has a cell at this column index, so an empty
                                        // grid is left alone.
                                        if (dgvSummary.Rows.Count > 0 && dgvSummary.Rows[dgvSummary.Rows.Count - 1].Cells.Count > dgvColumn.Index)
                                        {
                                            dgvSummary.Rows[dgvSummary.Rows.Count - 1].Cells[dgvColumn.Index].Value = Total;
                                        }
                                    }
                                }
                            }));
                            // Docked to the bottom of the tile at 100 pixels high, the grid covers
                            // the lower part of the seat area.
                            pn.Controls.Add(dgvSummary);
                        }
                        catch (Exception ERROR)
                        {
                            // A grid error is logged on its own, so the tile keeps its seats,
                            // caption and links without a summary.
                            AppShared.SetErrorLog("BusArrangement Summary Error ::" + ERROR.ToString());
                        }
                    }
                }
            }
            catch (Exception ERROR)
            {
                // Any other error ends the tile where it stopped; the caller still gets the
                // arrangement ID set so far and goes on to the next tile.
                AppShared.SetErrorLog("BusArrangement Error ::" + ERROR.ToString());

            }
        }

        /// <summary>
        /// Refreshes one tile's colours: it fetches all of the day's bookings again and runs
        /// ApplyColorCode on the tile from the cached table. The layout and the summary grid are
        /// not rebuilt.
        /// </summary>
        private void LinkLabelBusChart_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel lblFare = (LinkLabel)sender;
                String Lblstrtext = lblFare.Text;
                // Strips the "BusChart_" prefix from the Name to get the tile index, e.g.
                // "BusChart_7" gives 7.
                Int32 numeric = AppShared.ConvertToInt32(lblFare.Name.Replace("BusChart" + "_", ""));
                String[] BusChartFullInfo = AppShared.SafeString(lblFare.Tag).Split('|');

                // A Tag that does not split into exactly three parts makes the click do nothing.
                if (BusChartFullInfo.Length == 3)
                {
                    DataTable dtProposedData = new DataTable();
                    dtProposedData = dtRoutes.Copy();
                    // The route is looked up again in dtRoutes by route and route time, and the
                    // first match supplies the journey date and the row passed to ApplyColorCode.
                    dtProposedData.DefaultView.RowFilter =
                        "RM_RouteID = " + AppShared.ConvertToInt32(BusChartFullInfo[0])
                        + " and " + DT.Cols.RT_Route_TimeID + " = " + AppShared.ConvertToInt32(BusChartFullInfo[1]);
                    dtProposedData = dtProposedData.DefaultView.ToTable();

                    Int32 paraBAM_ArrangementID = AppShared.ConvertToInt32(BusChartFullInfo[2]);
                    if (dtProposedData.Rows.Count > 0)
                    {
                        // DoEvents paints the "Refreshing..." text before the blocking fetch; any
                        // exception ends in the empty catch, which can leave that text on the
                        // link.
                        lblFare.Text = "Refreshing...";
                        Application.DoEvents();
                        // The day's bookings are read again, so bookings made since the window
                        // opened are shown.
                        TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                        dbParameters.CM_CompanyID = AppShared.Company_Id_Session;
                        dbParameters.JM_JourneyStartDate = AppShared.SafeString(dtProposedData.Rows[0][DT.Cols.JM_JourneyStartDate]);
                        dtBookingAllDataOnDate = ITSDatabase.FetchBookingAllDataOnDate(dbParameters);
                        // IsGetFromTemp true makes ApplyColorCode filter the table fetched just
                        // above, unless it came back empty, in which case it queries this trip
                        // directly.
                        ApplyColorCode(numeric, dtProposedData.Rows[0], paraBAM_ArrangementID, true);
                        lblFare.Text = Lblstrtext;
                        Application.DoEvents();
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Builds the hover text for one seat from the booking rows whose Status column equals
        /// paraStatus, which ApplyColorCode passes as the seat name, and stores it in the seat's
        /// Tag for SeatNo_MouseOver.
        /// </summary>
        private void GetBookingChartDataDetails(string paraStatus, Control paraSeatNo, DataTable paraData)
        {
            string strSearchCriteria = "";
            // paraData is always a copy made by the caller, so filtering it here leaves the
            // booking table used by the seat loop unchanged.
            paraData.DefaultView.RowFilter = "Status = '" + paraStatus + "'";
            paraData = paraData.DefaultView.ToTable();

            btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
            btn_ToolTip.ToolTipTitle = "";
            for (var i = 0; i < paraData.Rows.Count; i++)
            {
                strSearchCriteria = strSearchCriteria + (strSearchCriteria != "" ? "" : "");

                // A row with CM_Available "1" adds a single "Person 1" line with name and email;
                // any other row adds seven lines of ticket, contact, route, booking, remarks,
                // agent and fare details. Rows are joined in table order.
                if (AppShared.SafeString(paraData.Rows[i]["CM_Available"]) == "1")
                {
                    strSearchCriteria = strSearchCriteria + "Person 1 : ";
                    strSearchCriteria = strSearchCriteria + "Name - " + AppShared.SafeString(paraData.Rows[i]["CM_UserName"])
                        + ", Email - " + AppShared.SafeString(paraData.Rows[i]["CM_Email"]) + "\r\n";
                }
                else
                {
                    strSearchCriteria = strSearchCriteria + "Ticket : " + AppShared.SafeString(paraData.Rows[i]["JM_TicketNo"])
                        + " (" + AppShared.SafeString(paraData.Rows[i]["JM_PNRNo"]) + ")\r\n";
                    strSearchCriteria = strSearchCriteria + "Name - " + AppShared.SafeString(paraData.Rows[i]["CM_UserName"])
                        + " - " + AppShared.SafeString(paraData.Rows[i]["CM_Email"]) + "\r\n";
                    strSearchCriteria = strSearchCriteria + "Contact - " + AppShared.SafeString(paraData.Rows[i]["CM_ContactNo"])
                        + ", " + AppShared.SafeString(paraData.Rows[i]["CM_Address"])
                        + ", " + AppShared.SafeString(paraData.Rows[i]["CM_City"]) + "\r\n";
                    strSearchCriteria = strSearchCriteria + "From - " + AppShared.SafeString(paraData.Rows[i]["JM_FromCity"])
                        + " (" + AppShared.SafeString(paraData.Rows[i]["JM_ToCity"]) + ")\r\n";
                    strSearchCriteria = strSearchCriteria + "Booked By - " + AppShared.SafeString(paraData.Rows[i]["BookedBy"]) + "\r\n";
                    strSearchCriteria = strSearchCriteria + "Remarks - " + AppShared.SafeString(paraData.Rows[i]["JM_Remarks"]) + "\r\n";
                    strSearchCriteria = strSearchCriteria + "Agent - " + AppShared.SafeString(paraData.Rows[i]["AgentName"]) + "\r\n";
                    strSearchCriteria = strSearchCriteria + "Fare - " + AppShared.SafeString(paraData.Rows[i]["Fare"])
                        + " / " + AppShared.SafeString(paraData.Rows[i]["PSI_Discount"]) + "\r\n";
                }
            }

            // Replaces the fare text that ApplyColorCode wrote into Tag a moment earlier, so the
            // tooltip shows these details instead.
            paraSeatNo.Tag = strSearchCriteria;
            paraSeatNo.MouseHover += SeatNo_MouseOver;
            paraSeatNo.MouseLeave += SeatNo_MouseLeave;
        }

        /// <summary>
        /// RemoveAll clears every tooltip the shared component holds, not just the one for this
        /// seat.
        /// </summary>
        void SeatNo_MouseLeave(object sender, EventArgs e)
        {
            btn_ToolTip.RemoveAll();
        }

        /// <summary>
        /// Casts sender to Button, so only buttons can have this handler; a null Tag would throw at
        /// ToString.
        /// </summary>
        void SeatNo_MouseOver(object sender, EventArgs e)
        {
            Button pnl = (Button)sender;
            // Cursor minus form location gives coordinates within the borderless form, offset by
            // (15, 20), e.g. a cursor at (500, 300) on a form at (0, 0) puts the tip at (515,
            // 320); it stays up for 80 seconds unless the mouse leaves.
            btn_ToolTip.Show(pnl.Tag.ToString(), this, Cursor.Position.X - Location.X + 15, Cursor.Position.Y - Location.Y + 20, 80000);

        }

        /// <summary>
        /// Colours the seats of tile paraIndex for route row paraDR. It first resets every seat to
        /// its base colour and plain name, then paints each seat that matches a booking row with
        /// that row's colour and adds markers to its text. It must run after BusArrangement, which
        /// creates the buttons; errors are logged and leave the tile as far as it got.
        /// </summary>
        protected void ApplyColorCode(int paraIndex, DataRow paraDR, int paraBAM_ArrangementID, bool IsGetFromTemp)
        {
            string RT_JourneyStartDate = "";
            string SeatNo_FromChart = "";
            // The placeholder panel is replaced by the lookup; a tile that is not found leaves pn
            // null and nothing happens.
            Panel pn = new Panel();
            try
            {
                pn = (Panel)panelMain.Controls["B" + paraIndex];
                if (pn != null)
                {
                    #region ... Variable Declaration ...

                    RT_JourneyStartDate = AppShared.SafeString(paraDR[DT.Cols.JM_JourneyStartDate]);
                    int JM_JourneyFrom = (AppShared.ConvertToInt32(paraDR[DT.Cols.JM_JourneyFrom]));
                    int JM_JourneyTo = (AppShared.ConvertToInt32(paraDR[DT.Cols.JM_JourneyTo]));
                    int RM_RouteID = (AppShared.ConvertToInt32(paraDR[DT.Cols.RM_RouteID]));
                    int RT_RouteTimeID = (AppShared.ConvertToInt32(paraDR[DT.Cols.RT_Route_TimeID]));
                    string RT_JourneyStartTime = AppShared.SafeString(paraDR[DT.Cols.JM_JourneyStartTime]);
                    int PSI_IsSameDay = (AppShared.ConvertToInt32(paraDR[DT.Cols.PSI_IsSameDay]));
                    #endregion

                    // For a route row whose status is RecordStatusDelete, every enabled visible
                    // seat gets the stop-booking colour; the reset pass below then sets the base
                    // colour again from whether the status is 0.
                    if (AppShared.ConvertToInt32(paraDR[DT.Cols.JM_RecordStatus]) == ConstantsBSY.RecordStatusDelete)
                    {
                        foreach (Control ctlSeatPanel in pn.Controls)
                        {
                            if (ctlSeatPanel is Button)
                            {
                                if (ctlSeatPanel.Enabled && ctlSeatPanel.Visible)
                                {
                                    ctlSeatPanel.BackColor = SyteVel.ChartStopBookingColor;
                                    ctlSeatPanel.ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                    #region ... Get Data From Booking Transation ...


                    // Booking rows for this trip come from one of two places: the day-wide cache
                    // filtered by route and route time, or a per-trip query built from the route
                    // row and arrangement ID. The query is used when IsGetFromTemp is false or
                    // when the cache is empty.
                    DataTable dtTempSeatArrangement = new DataTable();

                    if (IsGetFromTemp)
                    {
                        if (dtBookingAllDataOnDate.Rows.Count > 0)
                        {
                            dtTempSeatArrangement = dtBookingAllDataOnDate.Copy();
                            dtTempSeatArrangement.DefaultView.RowFilter =
                                "RM_RouteID = " + RM_RouteID +
                                " and RT_Route_TimeID = " + RT_RouteTimeID;
                            dtTempSeatArrangement = dtTempSeatArrangement.DefaultView.ToTable();
                        }
                        else
                        {
                            TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                            dbParameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                            dbParameters.CM_CompanyID = AppShared.ConvertToInt32(paraDR[DT.Cols.CM_CompanyID]);
                            dbParameters.JM_JourneyFrom = JM_JourneyFrom;
                            dbParameters.JM_JourneyTo = JM_JourneyTo;
                            dbParameters.JM_JourneyStartDate = RT_JourneyStartDate;
                            dbParameters.JM_JourneyStartTime = RT_JourneyStartTime;

                            dbParameters.RM_RouteID = RM_RouteID;
                            dbParameters.RT_RouteTimeID = RT_RouteTimeID;
                            dbParameters.BAM_ArrangementID = paraBAM_ArrangementID;
                            dbParameters.PSI_IsSameDay = PSI_IsSameDay;
                            dtTempSeatArrangement = ITSDatabase.FetchBookingData(dbParameters);
                        }
                    }
                    else
                    {
                        TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                        dbParameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        dbParameters.CM_CompanyID = AppShared.ConvertToInt32(paraDR[DT.Cols.CM_CompanyID]);
                        dbParameters.JM_JourneyFrom = JM_JourneyFrom;
                        dbParameters.JM_JourneyTo = JM_JourneyTo;
                        dbParameters.JM_JourneyStartDate = RT_JourneyStartDate;
                        dbParameters.JM_JourneyStartTime = RT_JourneyStartTime;

                        dbParameters.RM_RouteID = RM_RouteID;
                        dbParameters.RT_RouteTimeID = RT_RouteTimeID;
                        dbParameters.BAM_ArrangementID = paraBAM_ArrangementID;
                        dbParameters.PSI_IsSameDay = PSI_IsSameDay;
                        dtTempSeatArrangement = ITSDatabase.FetchBookingData(dbParameters);
                    }

                    // Only bookings with JM_RecordStatus 1 colour seats.
                    dtTempSeatArrangement.DefaultView.RowFilter = "JM_RecordStatus=1";
                    dtTempSeatArrangement = dtTempSeatArrangement.DefaultView.ToTable();

                    #endregion

                    #region ... Show / Hide Seats ...
                    // The reset pass shows SPDDelete seats, restores base colours and strips the
                    // "\r\nL", "\r\nR", "\r\nLR" and "Reserved" suffixes from earlier runs, so a
                    // refresh starts from plain seat names.
                    foreach (Control ctlSeatPanel in pn.Controls)
                    {
                        // The replacements run in this order so that "\r\nLR" goes before "\r\nL"
                        // and "\r\nR". Otherwise "A1\r\nLR" would lose "\r\nL" first and be left
                        // as "A1R", a name that matches no booking.
                        if (ctlSeatPanel is Button)
                        {
                            // Every seat marked at build time is made visible again here, whether
                            // or not a booking later matches it.
                            if ((ctlSeatPanel as Button).AccessibleName == "SPDDelete")
                            {
                                (ctlSeatPanel as Button).Visible = true;
                                (ctlSeatPanel as Button).BackColor = AppShared.ChartSeatBackColor;
                            }
                            // A route row with status 0 gives enabled visible seats the chart
                            // colour; any other status gives them the stop-booking colour.
                            if (AppShared.ConvertToInt32(paraDR[DT.Cols.JM_RecordStatus]) == 0)
                            {
                                if (ctlSeatPanel.Enabled && ctlSeatPanel.Visible)
                                {
                                    (ctlSeatPanel as Button).BackColor = AppShared.ChartSeatBackColor;
                                }
                            }
                            else
                            {
                                if (ctlSeatPanel.Enabled && ctlSeatPanel.Visible)
                                {
                                    (ctlSeatPanel as Button).BackColor = SyteVel.ChartStopBookingColor;
                                }
                            }
                            (ctlSeatPanel as Button).Text = (ctlSeatPanel as Button).Text.ToString().Replace("\r\nLR", "").Replace("\r\nR", "");
                            (ctlSeatPanel as Button).Text = (ctlSeatPanel as Button).Text.ToString().Replace("\r\nL", "").Replace("\r\n", "");
                            (ctlSeatPanel as Button).Text = (ctlSeatPanel as Button).Text.ToString().Replace("Reserved", "");

                        }
                    }

                    Int32 Key_CustomerCount = 0;
                    //Apply Color Code
                    foreach (Control ctlSeatPanel in pn.Controls)
                    {
                        if (ctlSeatPanel is Button)
                        {
                            // The chart name is worked out once per button, before the inner loop
                            // changes the Text, so every booking row for this seat is compared
                            // with the same plain name.
                            SeatNo_FromChart = (ctlSeatPanel as Button).Text.ToString().Replace("\r\nL", "");
                            SeatNo_FromChart = SeatNo_FromChart.Replace("\r\n", "");
                            SeatNo_FromChart = SeatNo_FromChart.Replace("Reserved", "");

                            (ctlSeatPanel as Button).Tag = "";

                            // Each button is compared with every booking row, so the work grows
                            // with seats times bookings, and a seat booked in several rows is
                            // painted once for each of them, in row order.
                            string SeatNo_FromSeatBooking = null;
                            if (dtTempSeatArrangement.Rows.Count > 0)
                            {
                                for (var iChartSeats = 0; iChartSeats < dtTempSeatArrangement.Rows.Count; iChartSeats++)
                                {
                                    SeatNo_FromSeatBooking = AppShared.SafeString(dtTempSeatArrangement.Rows[iChartSeats]["PSI_SeatName"]);
                                    SeatNo_FromSeatBooking = SeatNo_FromSeatBooking.Replace("\r\nL", "");
                                    SeatNo_FromSeatBooking = SeatNo_FromSeatBooking.Replace("\r\n", "");
                                    SeatNo_FromSeatBooking = SeatNo_FromSeatBooking.Replace("Reserved", "");

                                    // A row's KeyCustomerCount of 0 together with Key_Customer 1
                                    // is what adds the "R" marker below.
                                    int KeyCustomerCount = AppShared.ConvertToInt32(dtTempSeatArrangement.Rows[iChartSeats]["KeyCustomerCount"]);

                                    // Both sides have "\r\nL", "\r\n" and "Reserved" removed, so
                                    // the comparison is between plain seat names.
                                    if (SeatNo_FromSeatBooking.ToString() == SeatNo_FromChart)
                                    {
                                        if ((ctlSeatPanel as Button).AccessibleName == "SPDDelete")
                                        {
                                            Key_CustomerCount += 1;
                                        }
                                        (ctlSeatPanel as Button).Visible = true;

                                        // A non-empty CR_ColorCode is read as hex with "#" in
                                        // front, e.g. "00FF00" becomes "#00FF00". A value
                                        // ColorConverter cannot parse throws, and the outer catch
                                        // then stops colouring the rest of this tile.
                                        string BGColor = AppShared.SafeString(dtTempSeatArrangement.Rows[iChartSeats]["CR_ColorCode"]);
                                        string BookingFlag = AppShared.SafeString(dtTempSeatArrangement.Rows[iChartSeats]["BFM_Indicator"]);
                                        if (BGColor != string.Empty || BGColor == null)
                                        {
                                            ColorConverter col = new ColorConverter();

                                            Color varBGColor = (Color)col.ConvertFromString("#" + BGColor);
                                            (ctlSeatPanel as Button).BackColor = varBGColor;
                                            string Seat_Fare = AppShared.SafeString(dtTempSeatArrangement.Rows[iChartSeats]["Fare"]);
                                            // Fares from several matching rows are joined with
                                            // "|", e.g. "500|450".
                                            if (AppShared.SafeString((ctlSeatPanel as Button).Tag) != "")
                                            {
                                                Seat_Fare = "|" + Seat_Fare;
                                            }
                                            (ctlSeatPanel as Button).Tag = (ctlSeatPanel as Button).Tag + Seat_Fare;
                                            // BFM_Indicator "Yes" adds the "\r\nL" line, and the
                                            // key-customer test can change it to "\r\nLR" or
                                            // "\r\nR"; the reset pass removes these suffixes on
                                            // the next refresh.
                                            if (BookingFlag == "Yes")
                                            {
                                                (ctlSeatPanel as Button).Text = SeatNo_FromSeatBooking + "\r\nL";
                                            }
                                            int KeyCustomer = AppShared.ConvertToInt32(dtTempSeatArrangement.Rows[iChartSeats]["Key_Customer"]);
                                            if (KeyCustomerCount == 0 && KeyCustomer == 1)
                                            {
                                                if (BookingFlag == "Yes")
                                                {
                                                    (ctlSeatPanel as Button).Text = SeatNo_FromSeatBooking + "\r\nLR";
                                                }
                                                else
                                                {
                                                    (ctlSeatPanel as Button).Text = SeatNo_FromSeatBooking + "\r\nR";
                                                }
                                            }
                                        }
                                        // The call re-filters a fresh copy of all of this trip's
                                        // bookings for the seat name, so the tooltip covers every
                                        // booking of the seat, not just the current row.
                                        GetBookingChartDataDetails(SeatNo_FromChart, ctlSeatPanel, dtTempSeatArrangement.Copy());
                                    }
                                }
                            }
                        }
                    }

                    #endregion

                    // The layout is loaded again because this method may run on its own from the
                    // Bus Chart link.
                    DataSet ds = new DataSet();
                    if (!AppShared.XmlSourceMemory)
                    {
                        ds = AppShared.Decrypt_ReadXml(XMLFile.New_Arrangement);
                    }
                    else
                    {
                        ds = ITSDatabase.ds_BusArrangement.Copy();
                    }
                    DataTable dtXmlSPD = new DataTable();
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            ds.Tables[0].DefaultView.RowFilter = "BAM_ArrangementID=" + paraBAM_ArrangementID;
                        }
                        dtXmlSPD = ds.Tables[0].DefaultView.ToTable();
                    }

                    // When the trip has no bookings, each layout row with status "2" makes the
                    // seat with the same Text visible. The loop compares every layout row with
                    // every control in the tile.
                    if (dtTempSeatArrangement.Rows.Count == 0)
                    {
                        for (var left = 0; left < dtXmlSPD.Rows.Count; left++)
                        {
                            foreach (Control ctlSeatPanel in pn.Controls)
                            {
                                if (!(ctlSeatPanel is Button)) continue;
                                string BAM_BookingStatus = AppShared.SafeString(dtXmlSPD.Rows[left]["BAM_BookingStatus"]);
                                string PSI_SeatName = AppShared.SafeString(dtXmlSPD.Rows[left]["PSI_SeatName"]);

                                if ((ctlSeatPanel as Button).Text == PSI_SeatName)
                                {
                                    if (BAM_BookingStatus == "2")
                                    {
                                        (ctlSeatPanel as Button).Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ERROR)
            {
                AppShared.SetErrorLog("ApplyColorCode Error ::" + ERROR.ToString());

            }
        }

        /// <summary>
        /// Starts from the BAM_ArrangementID on the route row and replaces it with the first
        /// CM_ArrangementID that FetchNewArrangementData returns for this company, journey start,
        /// route, route time, time and date. When the query returns no rows the row's own value is
        /// kept.
        /// </summary>
        private Int32 Get_CM_ArrangementID(DataRow paraDR)
        {
            int BAM_ArrangementID = 0;
            try
            {
                string JM_JourneyStartDate;
                // The journey date is passed as text in the ConstantsBSY.DateFormatyyyyMMdd
                // layout.
                DateTime JM_JourneyStartDateTime = AppShared.ConvertToDateTime(paraDR[DT.Cols.JM_JourneyStartDate]);
                JM_JourneyStartDate = JM_JourneyStartDateTime.ToString(ConstantsBSY.DateFormatyyyyMMdd);
                int RM_RouteID = AppShared.ConvertToInt32(paraDR[DT.Cols.RM_RouteID]);
                int JM_JourneyFrom = (AppShared.ConvertToInt32(paraDR[DT.Cols.JM_JourneyFrom]));
                int RT_RouteTimeID = AppShared.ConvertToInt32(paraDR[DT.Cols.RT_Route_TimeID]);
                string JM_JourneyStartTime = AppShared.SafeString(paraDR[DT.Cols.JM_JourneyStartTime]);
                // Read before the query, so an exception in the query still leaves this value as
                // the result.
                BAM_ArrangementID = AppShared.ConvertToInt32(paraDR[DT.Cols.BAM_ArrangementID]);

                    TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                    dbParameters.CM_CompanyID = AppShared.ConvertToInt32(paraDR[DT.Cols.CM_CompanyID]);
                    dbParameters.JM_JourneyFrom = JM_JourneyFrom;
                    dbParameters.RM_RouteID = RM_RouteID;
                    dbParameters.RT_RouteTimeID = RT_RouteTimeID;
                    dbParameters.JM_JourneyStartTime = JM_JourneyStartTime;
                    dbParameters.JM_JourneyStartDate = JM_JourneyStartDate;

                    DataTable dtBusArrangement = ITSDatabase.FetchNewArrangementData(dbParameters);

                    if (dtBusArrangement.Rows.Count > 0)
                    {
                        BAM_ArrangementID = AppShared.ConvertToInt32(dtBusArrangement.Rows[0][DT.Cols.CM_ArrangementID]);
                    }
            }
            catch (Exception ERROR)
            {
                // After an error the method returns whatever was assigned before it, which is 0 if
                // the route row itself could not be read.
                AppShared.SetErrorLog("Get_CM_ArrangementID Error  -: " + ERROR.ToString());
            }
            return BAM_ArrangementID;
        }

        /// <summary>
        /// Builds the whole chart once. It stops the timer, fetches the day's booking and summary
        /// tables, creates the tiles, and then for each route calls BusArrangement and then
        /// ApplyColorCode while advancing the progress bar.
        /// </summary>
        private void tmrAutoClose_Tick(object sender, EventArgs e)
        {
            try
            {
                // Stopped first: the loop below calls DoEvents, and a timer still running would
                // raise Tick again and start a second build in the middle of this one.
                tmrAutoClose.Enabled = false;
                tmrAutoClose.Stop();
                // The first route's journey date is used for every tile. With no route rows
                // Rows[0] throws, the error is logged, and panelMain stays hidden as the designer
                // left it.
                string JM_JourneyStartDate = AppShared.SafeString(dtRoutes.Rows[0][DT.Cols.JM_JourneyStartDate]);
                TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
                dbParameters.CM_CompanyID = AppShared.Company_Id_Session;
                dbParameters.JM_JourneyStartDate = JM_JourneyStartDate;
                dtBookingAllDataOnDate = ITSDatabase.FetchBookingAllDataOnDate(dbParameters);
                dtBookingAllData_Routelist = ITSDatabase.FetchBookingAllData_Routelist(dbParameters);
                // Tiles must exist before the loop, because BusArrangement looks each one up by
                // name.
                CreatePanel(dtRoutes);
                // The maximum is the route count plus one because one step is taken before the
                // loop and one per route, e.g. 5 routes give a maximum of 6 and 1 + 5 = 6 steps.
                progressBar1.Minimum = 0;
                progressBar1.Maximum = dtRoutes.Rows.Count + 1;
                progressBar1.Step = 1;
                progressBar1.PerformStep();
                progressBar1.Update();
                System.Windows.Forms.Application.DoEvents();
                // The panel stays hidden and disabled while tiles are filled, so half-built tiles
                // cannot be seen or clicked.
                panelMain.Visible = false;
                for (var i = 0; i < dtRoutes.Rows.Count; i++)
                {
                    panelMain.Enabled = false;
                    int BAM_ArrangementID = 0;
                    // The arrangement ID that BusArrangement reports is passed straight to
                    // ApplyColorCode for the same route.
                    BusArrangement(i + 1, dtRoutes.Rows[i], out BAM_ArrangementID);
                    // true makes ApplyColorCode use the day-wide booking cache fetched above
                    // rather than one query per route.
                    ApplyColorCode(i + 1, dtRoutes.Rows[i], BAM_ArrangementID, true);
                    progressBar1.PerformStep();
                    progressBar1.Update();
                    System.Windows.Forms.Application.DoEvents();
                }
                lbl_ExpiredDate.Visible = false;
                panelMain.Enabled = true;
                progressBar1.Visible = false;
                lbl_ExpiredDate.Visible = false;
                panelMain.Visible = true;
            }
            catch (Exception ERROR)
            {
                AppShared.SetErrorLog("tmrAutoClose_Tick Error ::" + ERROR.ToString());
            }
        }

        /// <summary>
        /// Closes the form; it does not set AppShared.Cur_RT_RouteTimeID as the Close link does.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Records which trip's tile was chosen, then disposes the form, which also closes its
        /// window.
        /// </summary>
        private void LinkLabelCloseWindow_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Tag holds the route time ID set in BusArrangement.
            AppShared.Cur_RT_RouteTimeID = AppShared.ConvertToInt32(((LinkLabel)sender).Tag);
            this.Dispose();
        }

        /// <summary>
        /// Picks a fare for a seat button. A Name of "+", "#", "$", "^", "&amp;" or "=" chooses an
        /// order over the six fare columns of drBusArrangement, and the first non-zero fare in that
        /// order wins. A row in dtFilter whose PSI_SeatName equals the button Text overrides the
        /// result; with no match either way the result is 0.
        /// </summary>
        private double GetFare_New(Button sndr, DataRow drBusArrangement, DataTable dtFilter)
        {
            double FareVal = Convert.ToDouble(0);
            // The key is the button's Name, which must equal one of the single characters exactly
            // for a fare to be chosen from the columns.
            string seatno = sndr.Name.ToString();

            double Regular = AppShared.ConvertToDouble(drBusArrangement["PSI_Fare"].ToString());
            double Urgent = AppShared.ConvertToDouble(drBusArrangement["PSI_FareUrgent"].ToString());
            double TeenTicket = AppShared.ConvertToDouble(drBusArrangement["PSI_FareTeenTicket"].ToString());
            double OverSize = AppShared.ConvertToDouble(drBusArrangement["PSI_FareOverSizeTicket"].ToString());
            double Stu_MIL_Ticket = AppShared.ConvertToDouble(drBusArrangement["PSI_FareSTU_MIL_Ticket"].ToString());
            double TranspoTicket = AppShared.ConvertToDouble(drBusArrangement["PSI_FareTransboTicket"].ToString());

            // "+" tries Regular, Urgent, Teen, OverSize, Student/Military, then Transpo; "#"
            // starts from Student/Military, e.g. with that fare 0 and Transpo 12 it returns 12.
            if (("+") == seatno)
            {
                if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
                else if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
                else if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
                else if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
            }
            // The six blocks test different keys, so at most one of them runs for a given Name.
            if (("#") == seatno)
            {
                if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
                else if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
                else if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
                else if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
            }
            if (("$") == seatno)
            {
                if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
                else if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
                else if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
                else if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
            }
            if (("^") == seatno)
            {
                if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
                else if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
                else if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
                else if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
            }
            if (("&") == seatno)
            {
                if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
                else if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
                else if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
                else if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
            }
            if (("=") == seatno)
            {
                if (OverSize != Convert.ToDouble(0)) { FareVal = OverSize; }
                else if (TeenTicket != Convert.ToDouble(0)) { FareVal = TeenTicket; }
                else if (TranspoTicket != Convert.ToDouble(0)) { FareVal = TranspoTicket; }
                else if (Stu_MIL_Ticket != Convert.ToDouble(0)) { FareVal = Stu_MIL_Ticket; }
                else if (Urgent != Convert.ToDouble(0)) { FareVal = Urgent; }
                else if (Regular != Convert.ToDouble(0)) { FareVal = Regular; }
            }

            // A null or empty dtFilter keeps the fare chosen from the columns.
            if (dtFilter != null)
            {
                if (dtFilter.Rows.Count > 0)
                {
                    DataTable dt_CustomFare = dtFilter.Copy();
                    // The seat's Text is put inside quotes in the filter, so a booking row counts
                    // only when its name equals the button text exactly.
                    dt_CustomFare.DefaultView.RowFilter = "PSI_SeatName='" + sndr.Text + "'";
                    dt_CustomFare = dt_CustomFare.DefaultView.ToTable();
                    if (dt_CustomFare.Rows.Count > 0)
                    {
                        // The first matching row's PSI_Fare replaces the fare from the columns,
                        // even when that value is 0.
                        FareVal = AppShared.ConvertToDouble(dt_CustomFare.Rows[0]["PSI_Fare"]);
                    }
                }
            }
            return FareVal;
        }

        /// <summary>
        /// Writes fares into "Fare_" labels on free seats of tile paraIndex. It filters dtTempSeat
        /// and the first table of the ds field by the route row's keys, then sets each label from
        /// GetFare_New.
        /// </summary>
        protected void SetFareOnSeat(int paraIndex, DataRow paraDR, int paraBAM_ArrangementID)
        {
            Panel pn = new Panel();
            try
            {
                pn = (Panel)panelMain.Controls["B" + paraIndex];
                if (pn != null)
                {
                    int JM_JourneyID = AppShared.ConvertToInt32(paraDR[DT.Cols.JM_JourneyID]);
                    int PM_PickupID = AppShared.ConvertToInt32(paraDR["PM_PickupID"]);
                    int RM_RouteID = AppShared.ConvertToInt32(paraDR[DT.Cols.RM_RouteID]);
                    int RT_RouteTimeID = AppShared.ConvertToInt32(paraDR[DT.Cols.RT_Route_TimeID]);
                    Control.ControlCollection ctlSeatPanel = pn.Controls;

                    // The first matching dtTempSeat row is the fare source for every seat. When
                    // nothing matches, Rows[0] throws and the empty catch ends the pass without a
                    // message.
                    DataTable dtTempSeatArrangement = dtTempSeat.Copy();
                    dtTempSeatArrangement.DefaultView.RowFilter = "RM_RouteID = " + RM_RouteID +
                                                                  " And RT_Route_TimeID = " + RT_RouteTimeID +
                                                                  " And JM_JourneyID = " + JM_JourneyID +
                                                                  " And PM_PickupID = " + PM_PickupID;
                    dtTempSeatArrangement = dtTempSeatArrangement.DefaultView.ToTable();

                    // With no table in ds, dtTempFare stays an empty table with no columns, and
                    // the RowFilter below throws into the same empty catch.
                    DataTable dtTempFare = new DataTable();
                    if (ds.Tables.Count > 0)
                    {
                        dtTempFare = ds.Tables[0].Copy();
                    }
                    dtTempFare.DefaultView.RowFilter = "RM_RouteID = " + RM_RouteID +
                                                       " And RT_Route_TimeID = " + RT_RouteTimeID +
                                                       " And JM_JourneyID = " + JM_JourneyID +
                                                       " And PM_PickupID = " + PM_PickupID +
                                                       " And BAM_ArrangementID = " + paraBAM_ArrangementID;
                    dtTempFare = dtTempFare.DefaultView.ToTable();

                    foreach (Control item in ctlSeatPanel)
                    {
                        // Only seats still showing the plain chart colour, visible and enabled,
                        // are priced, so booked, reserved and stopped seats are skipped.
                        if (item is Button && item.BackColor == AppShared.ChartSeatBackColor && item.Visible && item.Enabled)
                        {
                            if (item.Text != "" && ITSCompanySetting.OS_ShowRateOnSeat)
                            {
                                // The label must be found exactly once, searching the tile and its
                                // child controls by the name "Fare_" + seat text; zero or several
                                // matches leave the seat unpriced.
                                Control[] FareControl = ((Panel)item.Parent).Controls.Find("Fare_" + item.Text.ToString(), true);
                                if (FareControl.Length == 1)
                                {
                                    Label lblFare = (Label)FareControl[0];
                                    // GetFare_New gets the first dtTempSeat row as the source of
                                    // fare columns and the arrangement-filtered fare table as
                                    // overrides.
                                    lblFare.Text = AppShared.SafeString(GetFare_New((Button)item, dtTempSeatArrangement.Rows[0], dtTempFare));
                                    // A fare of 0 or one that cannot be read hides the label.
                                    lblFare.Visible = (AppShared.ConvertToDouble(lblFare.Text) > Convert.ToDouble(0) ? true : false);
                                }
                            }
                        }
                    }
                }
            }
            catch { }
        }

        /// <summary>
        /// Sets Manual again at load, the same value the constructor sets, so the designer's
        /// CenterScreen does not take effect.
        /// </summary>
        private void ITSRouteSlider_Load(object sender, EventArgs e)
        {
            this.StartPosition = FormStartPosition.Manual;
        }

        /// <summary>
        /// components holds the timer and the tooltip, so disposing the form also stops the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a three-column table with an auto-sized title, a fill-width progress
        /// bar and a 100-pixel Exit button on row 0, and panelMain spanning all columns on the
        /// stretching row 2. The timer starts enabled at 1000 ms, panelMain starts hidden, and
        /// KeyPreview sends keys to the form first.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSRouteSlider));
            this.tmrAutoClose = new System.Windows.Forms.Timer(this.components);
            this.lblReservation = new System.Windows.Forms.Label();
            this.lbl_ExpiredDate = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btn_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.panelMain = new System.Windows.Forms.Panel();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tmrAutoClose
            // 
            this.tmrAutoClose.Enabled = true;
            this.tmrAutoClose.Interval = 1000;
            this.tmrAutoClose.Tick += new System.EventHandler(this.tmrAutoClose_Tick);
            // 
            // lblReservation
            // 
            this.lblReservation.AutoSize = true;
            this.lblReservation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lblReservation.Font = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReservation.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblReservation.Location = new System.Drawing.Point(3, 0);
            this.lblReservation.Name = "lblReservation";
            this.lblReservation.Size = new System.Drawing.Size(150, 30);
            this.lblReservation.TabIndex = 0;
            this.lblReservation.Text = "Reservation Chart";
            // 
            // lbl_ExpiredDate
            // 
            this.lbl_ExpiredDate.AutoSize = true;
            this.lbl_ExpiredDate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_ExpiredDate.Location = new System.Drawing.Point(12, 700);
            this.lbl_ExpiredDate.Name = "lbl_ExpiredDate";
            this.lbl_ExpiredDate.Size = new System.Drawing.Size(120, 20);
            this.lbl_ExpiredDate.TabIndex = 1;
            this.lbl_ExpiredDate.Text = "Expired Date";
            this.lbl_ExpiredDate.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.btnExit.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.Red;
            this.btnExit.Location = new System.Drawing.Point(1263, 3);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(94, 24);
            this.btnExit.TabIndex = 2;
            this.btnExit.Text = "Exit";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btn_ToolTip
            // 
            this.btn_ToolTip.ShowAlways = true;
            // 
            // panelMain
            // 
            this.panelMain.AutoScroll = true;
            this.panelMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.tableLayoutPanel1.SetColumnSpan(this.panelMain, 3);
            this.panelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panelMain.Location = new System.Drawing.Point(3, 33);
            this.panelMain.Name = "panelMain";
            this.panelMain.Size = new System.Drawing.Size(1354, 662);
            this.panelMain.TabIndex = 3;
            this.panelMain.Visible = false;
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tableLayoutPanel1.AutoSize = true;
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panelMain, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.btnExit, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.lblReservation, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.progressBar1, 1, 0);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 4;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(1360, 718);
            this.tableLayoutPanel1.TabIndex = 4;
            // 
            // progressBar1
            // 
            this.progressBar1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBar1.Location = new System.Drawing.Point(159, 3);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(1098, 24);
            this.progressBar1.TabIndex = 5;
            // 
            // ITSRouteSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1360, 728);
            this.ControlBox = false;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Controls.Add(this.lbl_ExpiredDate);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ITSRouteSlider";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ITSRouteSlider_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ControlBox_KeyDown);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
