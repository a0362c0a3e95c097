/*
 * Builds a fixed-size form that lays out one bus seat arrangement as labels, fills the booked
 * seats with passenger details, and prints itself. The constructor stores the booking variables
 * that supply every header text and query parameter. On load, Bus_Arrangement reads the
 * arrangement rows for PROP.MainArragementID and adds one positioned label per seat. It then calls
 * Apply_ColorCodeForMultiView, which fetches the booking rows and rewrites the labels whose text
 * matches a booked seat. Only after both steps does the load handler call the print handler, which
 * hands the whole form to PrintForm; the seat labels must already be on the form before the
 * booking pass, because it finds seats by scanning this.Controls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio;
using System.Runtime.InteropServices;
using System.Drawing.Printing;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// A print-only window: the hidden Print button and the missing control box mean it is driven
    /// entirely by its Load event.
    /// </summary>
    public class ITSArrangementReport : Form
    {
        /// <summary>
        /// Counts seats whose status is zero; Bus_Arrangement resets it to zero at its start.
        /// </summary>
        int availableSeatCount = 0;
        /// <summary>
        /// Counts matched bookings whose cancel status is not zero, two or three;
        /// Apply_ColorCodeForMultiView resets it before scanning.
        /// </summary>
        int bookedSeatCount = 0;
        /// <summary>
        /// blockSize, col and row are per-seat values that are overwritten for each arrangement row
        /// in the Bus_Arrangement loop, so they only hold meaning for the row being drawn.
        /// </summary>
        int blockSize = 0;
        int col = 0;
        int row = 0;
        /// <summary>
        /// More per-seat scratch values read from the arrangement row: fontStyle takes the
        /// BAN_IsSleeper column and is used as a width multiplier, fontSize takes BAN_Isfemale and
        /// picks the name-prefix group, varFormBorderSize takes BAN_SeatType, and Offsety/Offsetx
        /// take the row and column offsets.
        /// </summary>
        int seatStatus = 0, Offsetx = 0, Offsety = 0, fontSize = 0, fontStyle = 0, varFormBorderSize = 0;
        string seatname;
        /// <summary>
        /// Largest MaxRow and the first row's MaxCol of the current arrangement, set by
        /// Bus_Arrangement and zero when it has no rows.
        /// </summary>
        public int m_MaxRow;
        public int m_MaxCol;
        private System.ComponentModel.IContainer components = null;
        private Button btn_Print;
        private PrintDocument printDocument1;
        private PrintPreviewDialog printPreviewDialog1;

        /// <summary>
        /// Imports the GDI BitBlt function, which copies a rectangle of pixels from one device
        /// context to another.
        /// </summary>
        [DllImport("gdi32.dll", EntryPoint = "BitBlt")]
        public static extern long BitBlt(IntPtr hdcDest, int nXDest, int nYDest, int nWidth, int nHeight, IntPtr hdcSrc, int nXSrc, int nYSrc, int dwRop);

        /// <summary>
        /// Booking rows for the chart, replaced on each call to Apply_ColorCodeForMultiView.
        /// </summary>
        DataTable dt_PrintArengment = new DataTable();
        /// <summary>
        /// Placeholder instance; the constructor replaces it with the caller's booking variables.
        /// </summary>
        PROP_CurBookingVars PROP = new PROP_CurBookingVars();

        /// <summary>
        /// InitializeComponent runs first so btn_Print and the dialogs exist before the Load
        /// handler uses them.
        /// </summary>
        public ITSArrangementReport(PROP_CurBookingVars paraPROP)
        {
            InitializeComponent();
            PROP = paraPROP;
        }
        /// <summary>
        /// Prints the form by passing it to PrintForm; it is also called directly from the Load
        /// handler because the Print button is created invisible.
        /// </summary>
        private void btn_BillGenerate_Click(object sender, EventArgs e)
        {
            try
            {
                // The wait cursor is set and DoEvents is called so the cursor change is painted
                // before the printing work starts.
                Cursor = Cursors.WaitCursor;
                Application.DoEvents();

                PrintForm frmPrint = new PrintForm(this);
                frmPrint.Print();

                Application.DoEvents();
            }
            catch (Exception)
            {
            }
            finally
            {
                // Runs whether printing finished or threw, since the empty catch discards any
                // exception, so the cursor always returns to the default.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>
        /// Order matters: the seat labels are built and filled first, then printed. The DoEvents
        /// calls in between let pending window messages, such as painting the newly added labels,
        /// be handled before the next step.
        /// </summary>
        private void ITSArrangementReport_Load(object sender, EventArgs e)
        {
            Application.DoEvents();
            Bus_Arrangement(PROP.MainArragementID);
            Application.DoEvents();
            // btn_Print is passed as the sender only so the handler gets the same arguments a
            // click would give it.
            btn_BillGenerate_Click(btn_Print, e);
            Application.DoEvents();
        }

        /// <summary>
        /// Loads the arrangement rows for the given ID, adds the header labels and one label per
        /// seat, then runs the booking pass. Header labels are added even when no rows are found.
        /// </summary>
        protected void Bus_Arrangement(int bam_ArrangementID)
        {
            DataSet ds = new DataSet();
            // The arrangement data comes either from the encrypted XML file or from the in-memory
            // dataset, depending on AppShared.XmlSourceMemory.
            if (!AppShared.XmlSourceMemory)
            {
                ds = AppShared.Decrypt_ReadXml(SystemConstants.Xml.ITSXml + SystemConstants.Xml.BusArrangementXml);
            }
            else
            {
                // Copying the in-memory dataset means the RowFilter set below changes only the
                // copy's view, not the shared ITSDatabase data.
                ds = ITSDatabase.ds_BusArrangement.Copy();
            }
            DataTable tmpDt = new DataTable();
            // With no tables, tmpDt stays an empty table, so arrCount is zero and no seat labels
            // are drawn.
            if (ds.Tables.Count > SystemConstants.LogicalValues.Zero)
            {
                if (ds.Tables[0].Rows.Count > SystemConstants.LogicalValues.Zero)
                {
                    // The filter is the WhereClauseArrangementID constant followed by the ID and a
                    // space; for ID 12 it is that clause, then "12", then a space.
                    ds.Tables[0].DefaultView.RowFilter = SystemConstants.Sql.WhereClauseArrangementID + bam_ArrangementID + SystemConstants.Symbols.Space;
                }
                // ToTable takes the filtered rows out as a separate table, so clearing the filter
                // next leaves the source view unfiltered without affecting tmpDt.
                tmpDt = ds.Tables[0].DefaultView.ToTable();
                ds.Tables[0].DefaultView.RowFilter = "";
            }
            // Origin of the seat grid in pixels, below the header labels, which start at y 5 to
            // 48.
            int locX = 10;
            int locY = 27;
            // The loop below runs once per filtered arrangement row.
            int arrCount = tmpDt.Rows.Count;
            availableSeatCount = 0;

            // Header labels use fixed pixel positions that fit the 1000 by 700 client area set in
            // InitializeComponent.
            Label lblCompanyName = new Label();
            lblCompanyName.Name = SystemConstants.DataTableColumnName.CompanyName;
            lblCompanyName.Text = AppShared.CompanyName;
            lblCompanyName.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 12F, FontStyle.Bold);
            lblCompanyName.Location = new System.Drawing.Point(450, 5);
            lblCompanyName.Size = new System.Drawing.Size(250, 20);
            lblCompanyName.TextAlign = ContentAlignment.MiddleCenter;
            lblCompanyName.ForeColor = Color.Black;
            lblCompanyName.BackColor = Color.Wheat;
            this.Controls.Add(lblCompanyName);

            Label lblCoachNumber = new Label();
            lblCoachNumber.TextAlign = ContentAlignment.MiddleRight;
            lblCoachNumber.Name = SystemConstants.DataTableColumnName.CoachNo;
            lblCoachNumber.Text = PROP.CoachNo;
            lblCoachNumber.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 9F, FontStyle.Bold);
            lblCoachNumber.Location = new System.Drawing.Point(905, 10);
            lblCoachNumber.Size = new System.Drawing.Size(80, 20);
            lblCoachNumber.ForeColor = Color.Black;
            lblCoachNumber.BackColor = Color.Wheat;
            this.Controls.Add(lblCoachNumber);

            Label lbllastupdatedDate = new Label();
            lbllastupdatedDate.TextAlign = ContentAlignment.MiddleRight;
            lbllastupdatedDate.Name = SystemConstants.DataTableColumnName.CurrentDateDsp;
            // Shows the sub-route, then the LeftParagraph symbol, then the journey date in the
            // DDMMMYYYY format.
            lbllastupdatedDate.Text = PROP.SubRoute + SystemConstants.Symbols.LeftParagraph + PROP.JM_JourneyStartDate.ToString(SystemConstants.DateFormatString.DDMMMYYYY);
            lbllastupdatedDate.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 9F, FontStyle.Bold);
            lbllastupdatedDate.Location = new System.Drawing.Point(450, 30);
            lbllastupdatedDate.Size = new System.Drawing.Size(250, 15);
            lbllastupdatedDate.ForeColor = Color.Black;
            lbllastupdatedDate.BackColor = Color.Wheat;
            this.Controls.Add(lbllastupdatedDate);

            Label lblBusTypeName = new Label();
            lblBusTypeName.TextAlign = ContentAlignment.MiddleRight;
            lblBusTypeName.Name = SystemConstants.DataTableColumnName.BusTypeName;
            lblBusTypeName.Text = PROP.BusTypeName + SystemConstants.Symbols.Space + PROP.JM_JourneyStartTime;
            lblBusTypeName.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 9F, FontStyle.Regular);
            lblBusTypeName.Location = new System.Drawing.Point(775, 32);
            lblBusTypeName.Size = new System.Drawing.Size(210, 20);
            lblBusTypeName.ForeColor = Color.Black;
            lblBusTypeName.BackColor = Color.Wheat;
            this.Controls.Add(lblBusTypeName);

            Label lblpickupname = new Label();
            lblpickupname.TextAlign = ContentAlignment.MiddleRight;
            lblpickupname.Name = SystemConstants.DataTableColumnName.PickupPoint;
            lblpickupname.Text = "FromCity  " + PROP.PickUpName;
            lblpickupname.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 9F, FontStyle.Regular);
            lblpickupname.Location = new System.Drawing.Point(665, 13);
            lblpickupname.Size = new System.Drawing.Size(220, 20);
            lblpickupname.ForeColor = Color.Black;
            lblpickupname.BackColor = Color.Wheat;
            this.Controls.Add(lblpickupname);

            // The column maximum is taken from the first row only; the row maximum below is
            // scanned over all rows.
            int maximumColValue = 0;
            if (tmpDt.Rows.Count > SystemConstants.LogicalValues.Zero)
            {
                maximumColValue = AppShared.ConvertToInt32(tmpDt.Rows[0][SystemConstants.DataTableColumnName.MaxCol]);
            }
            m_MaxCol = maximumColValue;

            // The OrderbyClause constant is applied as a row filter on a copy, so tmpDt and its
            // row order stay untouched for the drawing loop.
            DataTable tmpDT = tmpDt.Copy();
            if (tmpDT.Rows.Count > SystemConstants.LogicalValues.Zero)
            {
                tmpDT.DefaultView.RowFilter = SystemConstants.Sql.OrderbyClause;
            }
            tmpDT = tmpDT.DefaultView.ToTable();
            int maximumRowValue = SystemConstants.LogicalValues.Zero;
            // Keeps the largest MaxRow value; rows with 3, 5 and 4 give 5, and an empty table
            // leaves it at zero.
            for (int i = SystemConstants.LogicalValues.Zero; i < tmpDT.Rows.Count; i = i + SystemConstants.LogicalValues.One)
            {
                if (AppShared.ConvertToInt32(tmpDT.Rows[i][SystemConstants.DataTableColumnName.MaxRow]) > maximumRowValue)
                {
                    maximumRowValue = AppShared.ConvertToInt32(tmpDT.Rows[i][SystemConstants.DataTableColumnName.MaxRow]);
                }
            }
            m_MaxRow = maximumRowValue;
            // Draws one label per arrangement row; every per-seat field is reloaded at the top of
            // each pass.
            for (int i = SystemConstants.LogicalValues.Zero; i < arrCount; i = i + SystemConstants.LogicalValues.One)
            {
                string seatTypeQuotaValues = "";
                if (tmpDt.Rows.Count > SystemConstants.LogicalValues.Zero)
                {
                    row = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.Row_No]);
                    col = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.Col_No]);
                    blockSize = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.BAN_BlockSize]);
                    fontStyle = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.BAN_IsSleeper]);
                    seatname = AppShared.SafeString(tmpDt.Rows[i][SystemConstants.DataTableColumnName.SeatName]);
                    varFormBorderSize = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.BAN_SeatType]);
                    fontSize = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.BAN_Isfemale]);
                    seatStatus = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.BAN_SeatStatus]);
                    Offsety = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.RowOffset]);
                    Offsetx = AppShared.ConvertToInt32(tmpDt.Rows[i][SystemConstants.DataTableColumnName.ColOffset]);
                    seatTypeQuotaValues = AppShared.SafeString(tmpDt.Rows[i][SystemConstants.DataTableColumnName.Row_No]);
                }

                // The control name is a prefix chosen by the fontSize and varFormBorderSize pair
                // plus the seat name; for any other pair the Name stays empty.
                Label labelDisplayText = new Label();
                if (fontSize == SystemConstants.LogicalValues.Zero)//Seat Number
                {
                    if (varFormBorderSize == 0)
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.Seat + seatname;
                    }
                    else if (varFormBorderSize == SystemConstants.LogicalValues.One)//Leg Rest
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.LegRest + seatname;
                    }
                    else if (varFormBorderSize == SystemConstants.LogicalValues.Two)//LS Space
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.LsSpace + seatname;
                    }
                }
                else if (fontSize == SystemConstants.LogicalValues.One) //sleeper
                {
                    if (varFormBorderSize == 0) //lowerberth
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.LowerBerth + seatname;
                    }
                    else if (varFormBorderSize == SystemConstants.LogicalValues.One)// Upper Berth
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.UpperBerth + seatname;
                    }
                    else if (varFormBorderSize == SystemConstants.LogicalValues.Two)
                    {
                        labelDisplayText.Name = SystemConstants.DataTableColumnName.LowerBerthAisle + seatname;
                    }
                }
                // Zero width or height multipliers are raised to one so every seat label gets a
                // nonzero size.
                if (Convert.ToInt32(fontStyle) == 0)
                {
                    fontStyle = SystemConstants.LogicalValues.One;
                }
                if (Convert.ToInt32(blockSize) == 0)
                {
                    blockSize = SystemConstants.LogicalValues.One;
                }
                // Default metrics: tagSize is the base width, seatSize the base height per block,
                // weighSize the horizontal step per column, and vSpace the vertical step per row.
                int seatSize = SystemConstants.LogicalValues.Zero, tagSize = SystemConstants.LogicalValues.Zero, weighSize = SystemConstants.LogicalValues.Zero, vSpace = SystemConstants.LogicalValues.Zero;
                tagSize = SystemConstants.LogicalValues.Eighteen;
                seatSize = SystemConstants.LogicalValues.Eighteen;
                weighSize = SystemConstants.LogicalValues.One;
                vSpace = SystemConstants.LogicalValues.Eighteen;
                // Arrangements at most Five columns wide and more than Four rows deep get taller
                // seats and a larger row step.
                if (maximumColValue <= SystemConstants.LogicalValues.Five && maximumRowValue > SystemConstants.LogicalValues.Four)
                {
                    seatSize = SystemConstants.LogicalValues.Fourty;
                    vSpace = SystemConstants.LogicalValues.Twentyfive;
                }

                // Width is tagSize times fontStyle and height is seatSize times blockSize, so a
                // sleeper value of 2 doubles the width and a block size of 2 doubles the height;
                // the multiplications by One leave the values unchanged.
                labelDisplayText.Size = new System.Drawing.Size(tagSize * fontStyle * SystemConstants.LogicalValues.One, seatSize * blockSize * SystemConstants.LogicalValues.One);
                // Position grows linearly from the grid origin; row 3, col 4 gives x = 10 +
                // weighSize × 3 and y = 27 + vSpace × 2, and row 1, col 1 sits exactly at (10,
                // 27).
                labelDisplayText.Location = new System.Drawing.Point(locX + weighSize * (col - SystemConstants.LogicalValues.One) * SystemConstants.LogicalValues.One, locY + vSpace * (row - SystemConstants.LogicalValues.One) * SystemConstants.LogicalValues.One);
                labelDisplayText.Text = seatname;
                labelDisplayText.Font = new System.Drawing.Font(SystemConstants.FontName.Calibri, 9F, FontStyle.Bold);

                // Builds a small marker 10 pixels high, as wide as the seat label, placed Eight
                // pixels above the seat's row position; its letter is the lower-berth one when
                // Offsety is zero and the upper-berth one otherwise.
                if (seatTypeQuotaValues == SystemConstants.Arrangments.Female)
                {
                    Label lblFemaleRep = new Label();
                    lblFemaleRep.Name = SystemConstants.DataTableColumnName.LblFemale + (i + SystemConstants.LogicalValues.One);
                    lblFemaleRep.Location = new System.Drawing.Point(locX + weighSize * (col - SystemConstants.LogicalValues.One) * SystemConstants.LogicalValues.One, locY - SystemConstants.LogicalValues.Eight + weighSize * (row - SystemConstants.LogicalValues.One) * SystemConstants.LogicalValues.One);
                    lblFemaleRep.Text = Offsety == SystemConstants.LogicalValues.Zero ? SystemConstants.Arrangments.LowerBerthLetter : SystemConstants.Arrangments.UpperBerthLetter;
                    lblFemaleRep.Height = SystemConstants.LogicalValues.Ten;
                    lblFemaleRep.Width = labelDisplayText.Width;
                    lblFemaleRep.ForeColor = Color.Black;
                    lblFemaleRep.BackColor = Color.Wheat;
                    lblFemaleRep.TextAlign = ContentAlignment.MiddleCenter;
                    lblFemaleRep.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 7F, FontStyle.Bold);
                    lblFemaleRep.BringToFront();
                }

                // Status branches: four clears the seat text, and three, two and zero each set the
                // grey background; only status zero is counted as available.
                if (seatStatus == SystemConstants.LogicalValues.Four)//Seat is disabled in Arrangement maintenance
                {
                    labelDisplayText.Enabled = SystemConstants.LogicalValues.One == SystemConstants.LogicalValues.Zero ? false : true;
                    labelDisplayText.BackColor = Color.Gainsboro;
                    labelDisplayText.Text = "";
                }
                if (seatStatus == SystemConstants.LogicalValues.Three)
                {
                    labelDisplayText.Enabled = SystemConstants.LogicalValues.One == SystemConstants.LogicalValues.Zero ? false : true;
                    labelDisplayText.BackColor = Color.Gainsboro;
                }
                if (seatStatus == SystemConstants.LogicalValues.Two)//Seat is not in Arrangement
                {
                    labelDisplayText.Visible = SystemConstants.LogicalValues.One == SystemConstants.LogicalValues.Zero ? false : true;
                    labelDisplayText.BackColor = Color.Gainsboro;
                }
                // Only status zero adds to availableSeatCount, so a layout of 40 seat rows where
                // 36 have status zero gives 36.
                if (seatStatus == SystemConstants.LogicalValues.Zero)
                {
                    labelDisplayText.BackColor = Color.Gainsboro;
                    availableSeatCount = availableSeatCount + SystemConstants.LogicalValues.One;
                }
                // Every seat label is added whatever its status, which lets the booking pass find
                // it by its text.
                this.Controls.Add(labelDisplayText);
            }

            // This must run after the loop, because it matches bookings against the labels just
            // added to this.Controls.
            Apply_ColorCodeForMultiView(PROP.CM_CompanyID, PROP.RTM_FromCityID, PROP.RTM_ToCityID,
                PROP.RM_RouteID, PROP.JM_JourneyStartTime, PROP.RT_RouteTimeID, PROP.MainArragementID, PROP.PSI_IsSameDay);
            // Puts the hidden Print button back at its designer position after all the dynamic
            // labels are added.
            btn_Print.Location = new Point(790, 48);

        }

        /// <summary>
        /// Fetches the booking rows for the journey and, for each seat label whose original text
        /// equals a row's BookingDetailsID value, rewrites the label into a compact passenger
        /// summary and counts the booked seats.
        /// </summary>
        protected internal void Apply_ColorCodeForMultiView(int Company_Id,
            int fromId, int toId, int routeId, string mainRouteTime,
            int rt_Time, int arrangementID, int PSI_IsSameDay)
        {
            // The journey date is sent as a string in the literal day-month-year format, not as
            // the DateTime itself.
            string journeyDate = PROP.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
            TelsaRio.Class.Properties.dbParameters parameters = new TelsaRio.Class.Properties.dbParameters();
            parameters.CM_CompanyID = Company_Id;
            // The booking company comes from the current session, while CM_CompanyID is the
            // operator passed in.
            parameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
            parameters.JM_JourneyFrom = fromId;
            parameters.JM_JourneyTo = toId;
            parameters.JM_JourneyStartDate = journeyDate;
            parameters.JM_JourneyStartTime = mainRouteTime;
            parameters.RM_RouteID = routeId;
            parameters.RT_RouteTimeID = rt_Time;
            parameters.BAM_ArrangementID = arrangementID;
            parameters.PSI_IsSameDay = PSI_IsSameDay;
            dt_PrintArengment = ITSDatabase.FetchBookingDataForPRINTChart(parameters);
            Control.ControlCollection myControls = this.Controls;
            // for every control on the form
            string Tag = "";
            bookedSeatCount = SystemConstants.LogicalValues.Zero;
            // The scan covers every control on the form, including header labels and the button;
            // only labels are considered.
            foreach (Control ctrl in myControls)
            {
                if (ctrl is Label)
                {
                    // Labels showing only the UpperBerthLetter or Space symbol are skipped and
                    // never matched.
                    if (ctrl.Text != SystemConstants.Arrangments.UpperBerthLetter && ctrl.Text != SystemConstants.Symbols.Space)
                    {
                        // The original text is kept because ctrl.Text is extended inside the loop;
                        // matching always uses this captured value.
                        string var_ctrlChildText = ctrl.Text;
                        // Every booking row is checked, so two rows with the same seat text would
                        // both append to the same label.
                        for (int i = SystemConstants.LogicalValues.Zero; i < dt_PrintArengment.Rows.Count; i++)
                        {
                            // Rows with an empty BookingDetailsID are skipped before comparing.
                            if (dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.BookingDetailsID].ToString() != "")
                            {
                                string detailSeatName = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.BookingDetailsID].ToString();
                                if (detailSeatName == var_ctrlChildText)
                                {
                                    ctrl.Visible = SystemConstants.LogicalValues.One == SystemConstants.LogicalValues.One ? true : false;
                                    Tag = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.BookingIdDisplay].ToString();
                                    if (Tag != string.Empty || Tag == null)
                                    {
                                        // A smaller font and AutoSize let the label grow to fit
                                        // the appended details instead of clipping them to the
                                        // seat size.
                                        ctrl.Font = new System.Drawing.Font(SystemConstants.FontName.Arial, 7F, FontStyle.Regular);
                                        ctrl.BackColor = Color.Gainsboro;
                                        (ctrl as Label).AutoSize = SystemConstants.LogicalValues.One == SystemConstants.LogicalValues.One ? true : false;

                                        string mixCaption = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.MixCaption].ToString();
                                        // The passenger part is the title, a space, the name, then
                                        // the RightParagraph symbol.
                                        string passengerName = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.Custtitle].ToString()
                                            + SystemConstants.Symbols.Space + AppShared.SafeString(dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.tkp_PassengerName].ToString())
                                            + SystemConstants.Symbols.RightParagraph;   //Ticket Name
                                        string companyTitle = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.CTM_ComapnyTitle].ToString();    // Ticket Created Company Name
                                        string contactNo = AppShared.SafeString(dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.TIM_ContactNo1]);// Ticket Phone Number
                                        string ladiesSeat = AppShared.ConvertToInt32(dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.BDT_LadiesSeat]).ToString();  // Ticket Ladies Seat
                                        string bookedUserName = AppShared.SafeString(dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.CM_UserName]).ToString(); //Ticket booked user
                                        string ctrlElementTooltipText = "";

                                        // Captions longer than the Twelve constant are cut to that
                                        // many characters; company title, non-numeric ladies-seat
                                        // text and user name are cut the same way below.
                                        if (mixCaption.Length > SystemConstants.LogicalValues.Twelve)
                                        {
                                            mixCaption = mixCaption.Substring(SystemConstants.LogicalValues.Zero, SystemConstants.LogicalValues.Twelve);
                                        }
                                        // The tooltip text gathers the same parts as the label,
                                        // each followed by LineBreak.
                                        ctrlElementTooltipText = ctrlElementTooltipText + mixCaption + SystemConstants.Symbols.LineBreak;
                                        // Final label text: original seat text, Equal symbol,
                                        // lower-cased caption, then company, passenger, contact,
                                        // ladies-seat and user parts, each included only when
                                        // non-empty.
                                        ctrl.Text = ctrl.Text + SystemConstants.Symbols.Equal;
                                        ctrl.Text = ctrl.Text + mixCaption.ToLower() + SystemConstants.Symbols.Space;
                                        if (companyTitle.Length > SystemConstants.LogicalValues.Twelve)
                                        {
                                            companyTitle = companyTitle.Substring(SystemConstants.LogicalValues.Zero, SystemConstants.LogicalValues.Twelve);
                                        }
                                        if (companyTitle != "")
                                        {
                                            ctrl.Text = ctrl.Text + companyTitle.ToLower() + SystemConstants.Symbols.Space;
                                            ctrlElementTooltipText = ctrlElementTooltipText + companyTitle.ToLower() + SystemConstants.Symbols.LineBreak;
                                        }
                                        if (passengerName != "")
                                        {
                                            ctrl.Text = ctrl.Text + passengerName + SystemConstants.Symbols.Space;
                                            ctrlElementTooltipText = ctrlElementTooltipText + passengerName.ToLower() + SystemConstants.Symbols.LineBreak;
                                        }
                                        if (contactNo != "")
                                        {
                                            ctrl.Text = ctrl.Text + contactNo;
                                            ctrlElementTooltipText = ctrlElementTooltipText + contactNo.ToLower() + SystemConstants.Symbols.LineBreak;
                                        }
                                        // A nonzero numeric ladies-seat value is appended after
                                        // the OpenCurveBracket symbol; a zero value adds only a
                                        // space.
                                        int result = SystemConstants.LogicalValues.Zero;
                                        bool isNumber = int.TryParse(ladiesSeat, out result);
                                        if (ladiesSeat != "" && isNumber && result != SystemConstants.LogicalValues.Zero)
                                        {
                                            ctrl.Text = ctrl.Text + SystemConstants.Symbols.OpenCurveBracket + ladiesSeat + SystemConstants.Symbols.Space;
                                            ctrlElementTooltipText = ctrlElementTooltipText + result + SystemConstants.Symbols.LineBreak;
                                        }
                                        else if (ladiesSeat != "" && !isNumber)
                                        {
                                            if (ladiesSeat.Length > SystemConstants.LogicalValues.Twelve)
                                            {
                                                ladiesSeat = ladiesSeat.Substring(SystemConstants.LogicalValues.Zero, SystemConstants.LogicalValues.Twelve);
                                            }
                                            ctrl.Text = ctrl.Text + SystemConstants.Symbols.OpenCurveBracket + ladiesSeat + SystemConstants.Symbols.Space;
                                            ctrlElementTooltipText = ctrlElementTooltipText + result + SystemConstants.Symbols.LineBreak;
                                        }
                                        else
                                        {
                                            ctrl.Text += SystemConstants.Symbols.Space;
                                        }
                                        if (bookedUserName.Length > SystemConstants.LogicalValues.Twelve)
                                        {
                                            bookedUserName = bookedUserName.Substring(SystemConstants.LogicalValues.Zero, SystemConstants.LogicalValues.Twelve);
                                        }
                                        if (bookedUserName != "")
                                        {
                                            ctrl.Text = ctrl.Text + bookedUserName.ToLower();
                                            ctrlElementTooltipText = ctrlElementTooltipText + bookedUserName.ToLower() + SystemConstants.Symbols.LineBreak;
                                        }
                                        // A trailing LineBreak is dropped by removing the final
                                        // two characters of the tooltip text.
                                        if (ctrlElementTooltipText.EndsWith(SystemConstants.Symbols.LineBreak))
                                        {
                                            ctrlElementTooltipText = ctrlElementTooltipText.Remove(ctrlElementTooltipText.Length - SystemConstants.LogicalValues.Two);
                                        }
                                        // The label's Tag keeps the ticket cancel status as text.
                                        ctrl.Tag = dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.TicketCancelStatus].ToString();
                                        int c = Convert.ToInt32(dt_PrintArengment.Rows[i][SystemConstants.DataTableColumnName.TicketCancelStatus]);
                                        // Only cancel statuses other than zero, two and three
                                        // count as booked; with matched statuses 1, 2, 5 and 0 the
                                        // count is 2.
                                        if (c != SystemConstants.LogicalValues.Two && c != SystemConstants.LogicalValues.Three && c != SystemConstants.LogicalValues.Zero)
                                        {
                                            bookedSeatCount += SystemConstants.LogicalValues.One;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        // The Escape key on the preview dialog closes the form.
        private void printPreviewDialog1_PreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Releases the designer component container when disposing, then lets the base form
        /// dispose its controls.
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
        /// Creates the hidden Print button wired to the print handler, a preview dialog bound to
        /// printDocument1 with the Escape-key handler, and a fixed, scrollable 1000 by 700 white
        /// form with no control box whose Load event builds and prints the chart.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSArrangementReport));
            this.btn_Print = new System.Windows.Forms.Button();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.SuspendLayout();
            // 
            // btn_Print
            // 
            this.btn_Print.FlatAppearance.BorderColor = System.Drawing.Color.White;
            this.btn_Print.FlatAppearance.BorderSize = 0;
            this.btn_Print.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btn_Print.Location = new System.Drawing.Point(790, 48);
            this.btn_Print.Name = "btn_Print";
            this.btn_Print.Size = new System.Drawing.Size(75, 23);
            this.btn_Print.TabIndex = 0;
            this.btn_Print.Text = "Print";
            this.btn_Print.UseVisualStyleBackColor = true;
            this.btn_Print.Visible = false;
            this.btn_Print.Click += new System.EventHandler(this.btn_BillGenerate_Click);
            // 
            // printPreviewDialog1
            // 
            this.printPreviewDialog1.AutoScrollMargin = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.AutoScrollMinSize = new System.Drawing.Size(0, 0);
            this.printPreviewDialog1.ClientSize = new System.Drawing.Size(400, 300);
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Enabled = true;
            this.printPreviewDialog1.Icon = ((System.Drawing.Icon)(resources.GetObject("printPreviewDialog1.Icon")));
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            this.printPreviewDialog1.ShowIcon = false;
            this.printPreviewDialog1.Visible = false;
            this.printPreviewDialog1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.printPreviewDialog1_PreviewKeyDown);
            // 
            // ITSArrangementReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.Color.White;
            this.ClientSize = new System.Drawing.Size(1000, 700);
            this.ControlBox = false;
            this.Controls.Add(this.btn_Print);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.Name = "ITSArrangementReport";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ITSArrangementReport_Load);
            this.ResumeLayout(false);
        }
    }
}
