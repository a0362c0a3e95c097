/*
 * Shows a modal booking picker that lists rows in a DataGridView and returns one PNR through
 * AppShared.mPHONE_WAIT_COUNT_PNRNO together with a DialogResult. A constructor records the search
 * mode, plus either the ticket context or a prepared table. The Load handler then fetches rows
 * through ITSDatabase for that mode. One of two builders copies the rows into a display table,
 * binds it, and hides, sizes, labels and colours the columns. Key and cell-click handlers read the
 * chosen row's PNR into the shared field, set a DialogResult that encodes the action, and close
 * the form. Both constructors and Escape reset the shared PNR to zero.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// Modal picker with no control box, so Escape, Enter or a link-style cell click is the way
    /// out. Each of those exit paths sets DialogResult before calling Close.
    /// </summary>
    public class ITSPhoneGrid : Form
    {
        /// <summary>DialogResult names the callers compare ShowDialog().ToString() with: a row picked (Enter/Print), an edit.</summary>
        public static readonly string Selected = DialogResult.Yes.ToString();
        /// <summary>
        /// Set by a click on an Edit cell. A CONFIRMED cell returns Abort for a confirmed booking
        /// and Retry for a waitlisted one, and Escape or Enter on an empty grid returns No. None of
        /// those results has a named field here.
        /// </summary>
        public static readonly string FillByOption = DialogResult.OK.ToString();
        /// <summary>
        /// Fixed at construction and never changed. It selects the fetch in Load, which source
        /// columns LoadPhoneWaitingGrid copies, which columns are hidden, and whether the Dalnora
        /// hover rule applies.
        /// </summary>
        private AppShared.SearchBy m_SearchBy;
        private System.ComponentModel.IContainer components;
        private DataGridView dgBook;
        private Label lblDesc;
        private Button btnExit;
        /// <summary>
        /// Booking context that supplies the company, route, date, phone and seat-count filters.
        /// The first constructor replaces this default instance; the Dalnora constructor keeps it.
        /// </summary>
        PROP_SaveTicket objPROP_SaveTicket = new PROP_SaveTicket();        
        /// <summary>
        /// Holds the table last fetched in Load. LoadPhoneWaitingGrid receives it as a parameter of
        /// the same name and reassigns only that local reference, so this field keeps the raw
        /// database rows, not the displayed ones.
        /// </summary>
        private DataTable dt = new DataTable();
        /// <summary>
        /// Rows supplied by the caller for the Dalnora list. They are bound in the constructor and
        /// bound again in Load.
        /// </summary>
        DataTable dtSummary = new DataTable();

        /// <summary>
        /// Suits the modes whose Load branch reads filters from paraObjSAVE (Phone, Waiting,
        /// NoOfseat, All). Nothing is fetched here; rows arrive only when Load runs.
        /// </summary>
        public ITSPhoneGrid(PROP_SaveTicket paraObjSAVE, AppShared.SearchBy paraSearch)
        {
            InitializeComponent();
            // A manual start position overrides the designer's CenterScreen, so the Location
            // computed next is used. Width and Height still hold the designer size at this point
            // because Size changes below. The form is therefore centred for that size, not for the
            // final 800 by 300.
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);                       
            this.BackColor = AppShared.SearchBackColor;
            btnExit.BackColor = AppShared.FormBackColor;
            lblDesc.ForeColor = System.Drawing.Color.White;
            this.Size = new System.Drawing.Size(800, 300);
            // Clears any PNR left by an earlier picker, so a dialog closed without a choice
            // reports zero.
            AppShared.mPHONE_WAIT_COUNT_PNRNO = 0;
            objPROP_SaveTicket = paraObjSAVE;
            m_SearchBy = paraSearch;
        }

        // Dalnora List Grid
        public ITSPhoneGrid(DataTable dt, AppShared.SearchBy paraSearch)
        {
            // Same window setup as the other constructor, except the size and the bound rows. No
            // ticket context is taken, so objPROP_SaveTicket keeps its default instance.
            InitializeComponent();
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Location = new System.Drawing.Point((System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - this.Width) / 2, (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - this.Height) / 2);
            this.BackColor = AppShared.SearchBackColor;
            btnExit.BackColor = AppShared.FormBackColor;
            lblDesc.ForeColor = System.Drawing.Color.White;
            this.Size = new System.Drawing.Size(600, 400);
            AppShared.mPHONE_WAIT_COUNT_PNRNO = 0;
            m_SearchBy = paraSearch;
            // Stored so that Load can rebind the same rows for SearchBy.DalnoraList.
            this.dtSummary = dt;
            // This binding happens before the form is shown, and Load binds dtSummary again in
            // DalnoraList mode. With any other paraSearch, Load runs that mode's branch instead,
            // using the default objPROP_SaveTicket.
            LoadPhoneWaitingGridForDalnora(dt);
        }

        /// <summary>
        /// Dispatches on m_SearchBy. Each branch fetches or reuses a table, sets the caption, binds
        /// through one of the builders and returns, so no later branch runs. A mode with no branch
        /// here, such as Mobile, binds nothing and leaves lblDesc at its designer text.
        /// </summary>
        private void ITSPhoneGrid_Load(object sender, EventArgs e)
        {
            dbParameters objParams;
            if (m_SearchBy == AppShared.SearchBy.Phone)
            {
                dt = ITSDatabase.FetchPastAllBookingDataByMobileGrid(objPROP_SaveTicket.CM_CompanyID_BookBy, objPROP_SaveTicket.JM_Phone1);
                lblDesc.Text = "Booking found on Mobile No";
                // The phone number and the first row's PNR are appended only when more than one
                // booking is found; with exactly one row the caption stays generic. Example: two
                // rows whose first has phone P and PNR N produce the caption, a double quote, P,
                // Journey_Delemiter and N.
                if (dt.Rows.Count > 1)
                {
                    lblDesc.Text = lblDesc.Text.ToString() + "\"" + AppShared.SafeString(dt.Rows[0][("JM_Phone1")].ToString()) + AppShared.Journey_Delemiter + AppShared.SafeString(dt.Rows[0][("JM_PNRNo")].ToString());
                }
                LoadPhoneWaitingGrid(dt);
                return;
            }

            if (m_SearchBy == AppShared.SearchBy.Waiting)
            {
                lblDesc.Text = "Waiting List on Journey";
                objParams = new dbParameters();
                objParams.CM_CompanyID = objPROP_SaveTicket.CM_CompanyID;
                objParams.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                objParams.JM_JourneyFrom = objPROP_SaveTicket.RTM_FromCityID;
                objParams.JM_JourneyTo = objPROP_SaveTicket.RTM_ToCityID;
                objParams.RM_RouteID = objPROP_SaveTicket.RM_RouteID;
                objParams.RT_RouteTimeID = objPROP_SaveTicket.RT_RouteTimeID;
                objParams.JM_JourneyStartTime = objPROP_SaveTicket.JM_JourneyStartTime;
                objParams.JM_JourneyCityTime = objPROP_SaveTicket.JM_JourneyCityTime;
                // The journey date is passed to the query as MM/dd/yyyy text.
                objParams.JM_JourneyStartDate = objPROP_SaveTicket.JM_JourneyStartDate.ToString("MM/dd/yyyy");
                objParams.BAM_ArrangementID = objPROP_SaveTicket.MainArragementID;
                objParams.PSI_IsSameDay = objPROP_SaveTicket.PSI_IsSameDay;

                dt = ITSDatabase.FetchWaitingBookingForGrid(objParams);
                LoadPhoneWaitingGrid(dt);
                return;
            }

            // Filters on company, booking company and journey date, with the passenger count
            // passed as NoOfPhoneSeat. No caption is set in this mode, so lblDesc keeps its
            // designer text.
            if (m_SearchBy == AppShared.SearchBy.NoOfseat)
            {
                dbParameters objParams1 = new dbParameters();
                objParams1.CM_CompanyID = objPROP_SaveTicket.CM_CompanyID;
                objParams1.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                objParams1.JM_JourneyStartDate = objPROP_SaveTicket.JM_JourneyStartDate.ToString("MM/dd/yyyy");
                objParams1.NoOfPhoneSeat = objPROP_SaveTicket.JM_TotalPassengers;
                dt = ITSDatabase.FetchAllPHONEBookingDataBy_NoOfSeats(objParams1);
                LoadPhoneWaitingGrid(dt);
                return;
            }

            // Rebinds the table stored by the Dalnora constructor; nothing is fetched.
            if(m_SearchBy == AppShared.SearchBy.DalnoraList)
            {
                lblDesc.Text = "Dalnora List";
                LoadPhoneWaitingGridForDalnora(dtSummary);
                return;
            }

            if (m_SearchBy == AppShared.SearchBy.All)
            {
                // Takes the same company and phone filters as Phone mode but uses a different
                // fetch. Its rows fill the extra address, face value, creator and counter columns.
                dt = ITSDatabase.FetchAllBookingDataByMobileGrid(objPROP_SaveTicket.CM_CompanyID_BookBy, objPROP_SaveTicket.JM_Phone1);
                lblDesc.Text = "Bookings found on Mobile No";
                LoadPhoneWaitingGrid(dt);
            }
        }

        #region BindGrid

        /// <summary>
        /// InitializeComponent attaches this handler to the form's KeyDown, and KeyPreview is on,
        /// so Escape is seen even while the grid has focus. It clears the shared PNR and returns
        /// No.
        /// </summary>
        private void dgBook_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                AppShared.mPHONE_WAIT_COUNT_PNRNO = 0;
                DialogResult = DialogResult.No;
                this.Close();
            }
        }

        /// <summary>
        /// InitializeComponent attaches this handler to the grid's KeyDown event, not KeyUp, so
        /// Enter is handled as the key goes down. With rows present it reads JM_PNRNo from the
        /// current row and returns Yes. An empty grid returns No and leaves the shared PNR
        /// unchanged.
        /// </summary>
        private void dgBook_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (dgBook.Rows.Count > AppShared.iINTEGER_ZERO)
                {
                    AppShared.mPHONE_WAIT_COUNT_PNRNO = AppShared.ConvertToInt32(dgBook.Rows[dgBook.CurrentRow.Index].Cells["JM_PNRNo"].Value);
                    DialogResult = DialogResult.Yes;
                    this.Close();
                }
                else
                {
                    DialogResult = DialogResult.No;
                    this.Close();
                }
            }
        }

        /// <summary>
        /// Maps a click on a link-style column to a DialogResult and stores the row's PNR: Print
        /// gives Yes, Edit gives OK, and CONFIRMED gives Abort or Retry. Header clicks (RowIndex
        /// -1) are rejected by the first check, and clicks on any other column do nothing.
        /// </summary>
        private void dgBook_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex < AppShared.iINTEGER_ZERO)
            {
                return;
            }
            if (dgBook.Columns[e.ColumnIndex].Name == ("Print"))
            {
                AppShared.mPHONE_WAIT_COUNT_PNRNO = AppShared.ConvertToInt32(dgBook.Rows[e.RowIndex].Cells["JM_PNRNo"].Value);
                DialogResult = DialogResult.Yes;
                this.Close();
            }
            else if (dgBook.Columns[e.ColumnIndex].Name == ("Edit"))
            {
                AppShared.mPHONE_WAIT_COUNT_PNRNO = AppShared.ConvertToInt32(dgBook.Rows[e.RowIndex].Cells["JM_PNRNo"].Value);
                DialogResult = DialogResult.OK;
                this.Close();
            }
            else if (dgBook.Columns[e.ColumnIndex].Name == ("CONFIRMED"))
            {
                // Only modes that fill CONFIRMED make it clickable. Elsewhere the cell holds
                // DBNull, whose ToString is empty, so the click is ignored. Example: a row showing
                // WAITLIST stores its PNR and closes with Retry.
                if (dgBook.Rows[e.RowIndex].Cells["CONFIRMED"].Value.ToString() != "")
                {
                    AppShared.mPHONE_WAIT_COUNT_PNRNO = AppShared.ConvertToInt32(dgBook.Rows[e.RowIndex].Cells["JM_PNRNo"].Value);
                    if (dgBook.Rows[e.RowIndex].Cells["CONFIRMED"].Value.ToString().ToUpper() == "CONFIRMED")
                    {
                        DialogResult = DialogResult.Abort;
                    }
                    if (dgBook.Rows[e.RowIndex].Cells["CONFIRMED"].Value.ToString().ToUpper() == "WAITLIST")
                    {
                        DialogResult = DialogResult.Retry;
                    }
                    // If the text matches neither word, Close runs with whatever DialogResult was
                    // already set.
                    Close();
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over non-empty Print, Edit and CONFIRMED cells, so empty CONFIRMED
        /// cells look inert, matching the click handler. The cursor belongs to the form and stays
        /// until CellMouseLeave resets it.
        /// </summary>
        private void dgBook_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex >= AppShared.iINTEGER_ZERO)
            {
                if ( dgBook.Columns[e.ColumnIndex].Name == ("Print") ||
                    dgBook.Columns[e.ColumnIndex].Name == ("Edit") ||
                    dgBook.Columns[e.ColumnIndex].Name == ("CONFIRMED"))
                {
                    // DBNull converts to an empty string here, so cells a mode never filled fail
                    // this test.
                    if (dgBook.Rows[e.RowIndex].Cells[e.ColumnIndex].Value.ToString() != "")
                    {
                        this.Cursor = Cursors.Hand;
                        return;
                    }
                }
            }
            // In the Dalnora list the PNR cell gets a hand cursor only when the row's seat value
            // equals AppShared.iTICEK_GENERATED.
            if (e.RowIndex >= AppShared.iINTEGER_ZERO)
            {
                if ((dgBook.Columns[e.ColumnIndex].Name == "JM_PNRNo" && m_SearchBy == AppShared.SearchBy.DalnoraList))
                {
                    if (AppShared.ConvertToInt32(dgBook.Rows[e.RowIndex].Cells["JM_SeatNo"].Value) == AppShared.iTICEK_GENERATED)
                    {
                        this.Cursor = Cursors.Hand;
                    }
                }
            }
        }

        /// <summary>
        /// Each leave restores the default cursor. Moving into another cell then runs the hover
        /// test again.
        /// </summary>
        private void dgBook_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        #endregion
        
        /// <summary>
        /// Rebuilds the rows in a fixed 21-column display table and binds it. The parameter shadows
        /// the field dt, so the reassignment below changes only the local reference. Every column
        /// exists in every mode, so the Columns lookups below find a column whatever the mode.
        /// Cells a mode does not copy stay DBNull.
        /// </summary>
        private void LoadPhoneWaitingGrid(DataTable dt)
        {
            #region Fill DataTable
            dgBook.Visible = true;
            DataTable table = dt.Copy();
            dt = new DataTable();
            dt.Columns.Add("SrNo", typeof(Int32));
            dt.Columns.Add("Print", typeof(string));
            dt.Columns.Add("Edit", typeof(string));
            dt.Columns.Add("CONFIRMED", typeof(string));
            dt.Columns.Add("Get PNR", typeof(string));
            dt.Columns.Add("JM_PNRNo", typeof(Int32));
            dt.Columns.Add("JM_Phone1", typeof(string));
            dt.Columns.Add("JM_PhoneBookingRefNo", typeof(string));
            dt.Columns.Add("BAM_Name", typeof(string));
            dt.Columns.Add("JM_JourenyStartStation", typeof(string));
            dt.Columns.Add("EndBoardingName", typeof(string));
            dt.Columns.Add("JM_TotalPassengers", typeof(Int32));
            dt.Columns.Add("JM_JourneyStartTime", typeof(string));
            dt.Columns.Add("JM_JourneyStartDate", typeof(string));
            dt.Columns.Add("JM_Phone1Name", typeof(string));
            dt.Columns.Add("JM_SeatNo", typeof(Int32));
            dt.Columns.Add("JM_PhoneTicketPrinted", typeof(string));
            dt.Columns.Add("JM_Address", typeof(string));
            dt.Columns.Add("dgJM_TotalActualFaceValue", typeof(double));
            dt.Columns.Add("JM_CreatedBy", typeof(string));
            dt.Columns.Add("CM_Name", typeof(string));
            // Lets pending window messages run before the row loop starts.
            Application.DoEvents();
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow row = dt.NewRow();
                // SrNo is 1-based: the third source row gets 3.
                row["SrNo"] = i + 1;
                row["Print"] = ("Print");
                row["Get PNR"] = ("Get PNR");
                row["JM_PNRNo"] = AppShared.ConvertToInt32(table.Rows[i]["JM_PNRNo"]);
                row["JM_Phone1"] = AppShared.SafeString(table.Rows[i]["JM_Phone1"]);
                // Example: company ID C and ref ID R yield C, Journey_Delemiter and R joined in
                // one cell.
                row["JM_PhoneBookingRefNo"] = AppShared.SafeString(table.Rows[i]["JM_PhoneBookingCompanyID"]) + AppShared.Journey_Delemiter + AppShared.SafeString(table.Rows[i]["JM_PhoneBookingRefID"]);
                row["BAM_Name"] = AppShared.SafeString(table.Rows[i]["BAM_Name"]);
                // Each mode copies only the source columns its own fetch provides. A mode that
                // reads a column missing from its table throws from the DataRow indexer.
                if (m_SearchBy == AppShared.SearchBy.Waiting)
                {
                    row["JM_JourenyStartStation"] = AppShared.SafeString(table.Rows[i]["JM_JourenyStartStation"]);
                }
                if (m_SearchBy == AppShared.SearchBy.NoOfseat)
                {
                    row["JM_TotalPassengers"] = AppShared.ConvertToInt32(table.Rows[i]["JM_TotalPassengers"]);
                    row["EndBoardingName"] = AppShared.SafeString(table.Rows[i]["EndBoardingName"]);
                }
                if (m_SearchBy == AppShared.SearchBy.Phone)
                {
                    row["EndBoardingName"] = AppShared.SafeString(table.Rows[i]["EndBoardingName"]);
                    row["JM_JourenyStartStation"] = AppShared.SafeString(table.Rows[i]["JM_JourenyStartStation"]);
                }
                if (m_SearchBy == AppShared.SearchBy.All)
                {
                    row["JM_Address"] = AppShared.SafeString(table.Rows[i]["JM_PassengerAddress"]);
                    row["JM_JourenyStartStation"] = AppShared.SafeString(table.Rows[i]["JM_JourenyStartStation"]);
                    row["JM_TotalPassengers"] = AppShared.ConvertToInt32(table.Rows[i]["JM_TotalPassengers"]);
                    row["EndBoardingName"] = AppShared.SafeString(table.Rows[i]["EndBoardingName"]);
                    row["dgJM_TotalActualFaceValue"] = AppShared.ConvertToDouble(table.Rows[i]["JM_TotalActualFaceValue"]);
                    row["JM_CreatedBy"] = AppShared.SafeString(table.Rows[i]["JM_CreatedBy"]);
                    row["CM_Name"] = AppShared.SafeString(table.Rows[i]["CM_Name"]);
                }
                row["JM_JourneyStartTime"] = AppShared.SafeString(table.Rows[i]["JM_JourneyStartTime"]);
                // The date text is parsed with the current culture and reformatted as dd-MM-yyyy.
                // An empty or unparseable value throws FormatException and stops the bind.
                row["JM_JourneyStartDate"] = AppShared.SafeString(DateTime.Parse(table.Rows[i]["JM_JourneyStartDate"].ToString()).ToString("dd-MM-yyyy"));
                row["JM_Phone1Name"] = AppShared.SafeString(table.Rows[i]["JM_Phone1Name"]);
                row["Edit"] = "Edit";
                // The status is set only in Mobile and All modes, and only while the ticket is
                // unprinted (equal to SyteVel.NO). A printed ticket leaves the cell empty,
                // which disables the CONFIRMED click.
                if ((m_SearchBy == AppShared.SearchBy.Mobile) || (m_SearchBy == AppShared.SearchBy.All))
                {
                    // The comparison is case-sensitive, so a value whose text is True rather than
                    // TRUE takes the WAITLIST branch.
                    if (table.Rows[i]["JM_IsPhoneConfirmed"].ToString() == ("TRUE"))
                    {
                        row["CONFIRMED"] = AppShared.SafeString(table.Rows[i]["JM_IsPhoneTicketPrinted"].ToString() == SyteVel.NO ? "CONFIRMED" : "");
                    }
                    else
                    {
                        row["CONFIRMED"] = AppShared.SafeString(table.Rows[i]["JM_IsPhoneTicketPrinted"].ToString() == SyteVel.NO ? "WAITLIST" : "");
                    }
                }
                dt.Rows.Add(row);
            }
            #endregion

            #region BindGridHeader
            // Columns are configured only after DataSource is set, because the grid creates them
            // from the table when it binds.
            dgBook.DataSource = dt;
            dgBook.Refresh();
            // These three columns are hidden in every mode. JM_SeatNo and JM_PhoneTicketPrinted
            // are never filled here, and Get PNR carries only its own label.
            dgBook.Columns["JM_PhoneTicketPrinted"].Visible = false;
            dgBook.Columns["JM_SeatNo"].Visible = false;
            dgBook.Columns["Get PNR"].Visible = false;
            // Per-mode hiding removes columns that the mode left empty. For example, Waiting fills
            // the From station but not seats or To, so those two are hidden.
            if (m_SearchBy == AppShared.SearchBy.Waiting)
            {
                dgBook.Columns["JM_TotalPassengers"].Visible = false;
                dgBook.Columns["EndBoardingName"].Visible = false;
                dgBook.Columns["JM_PhoneTicketPrinted"].Visible = false;
                dgBook.Columns["JM_SeatNo"].Visible = false;
                dgBook.Columns["JM_Address"].Visible = false;
            }
            if (m_SearchBy == AppShared.SearchBy.NoOfseat)
            {
                dgBook.Columns["JM_JourenyStartStation"].Visible = false;
                dgBook.Columns["Get PNR"].Visible = false;
                dgBook.Columns["CONFIRMED"].Visible = false;
                dgBook.Columns["JM_Address"].Visible = false;
            }
            if (m_SearchBy == AppShared.SearchBy.Phone)
            {
                dgBook.Columns["JM_TotalPassengers"].Visible = false;
                dgBook.Columns["Get PNR"].Visible = false;
                dgBook.Columns["JM_Address"].Visible = false;
            }
            // Mobile mode hides Print, Edit and CONFIRMED, so in this mode only Enter can pick a
            // row.
            if (m_SearchBy == AppShared.SearchBy.Mobile)
            {
                dgBook.Columns["JM_JourenyStartStation"].Visible = false;
                dgBook.Columns["JM_TotalPassengers"].Visible = false;
                dgBook.Columns["EndBoardingName"].Visible = false;
                dgBook.Columns["CONFIRMED"].Visible = false;
                dgBook.Columns["Print"].Visible = false;
                dgBook.Columns["Edit"].Visible = false;
                dgBook.Columns["JM_JourneyStartTime"].Visible = false;
                dgBook.Columns["JM_Address"].Width = 150;
            }
            dgBook.Columns["SrNo"].Width = 30;
            dgBook.Columns["Print"].Width = 50;
            dgBook.Columns["Get PNR"].Width = 80;
            dgBook.Columns["JM_Phone1"].Width = 85;
            dgBook.Columns["JM_PNRNo"].Width = 120;
            // The Type column is 60 wide in NoOfseat mode and 50 otherwise.
            dgBook.Columns["BAM_Name"].Width = m_SearchBy == AppShared.SearchBy.NoOfseat ? 60 : 50;
            dgBook.Columns["JM_JourenyStartStation"].Width = 100;
            dgBook.Columns["EndBoardingName"].Width = 100;
            dgBook.Columns["Edit"].Width = 50;
            dgBook.Columns["CONFIRMED"].Width = 80;
            if (m_SearchBy == AppShared.SearchBy.NoOfseat)
            {
                dgBook.Columns["JM_TotalPassengers"].Width = 40;
            }
            dgBook.Columns["JM_Phone1Name"].Width = 85;
            dgBook.Columns["JM_JourneyStartTime"].Width = 80;
            dgBook.Columns["JM_JourneyStartDate"].Width = 80;
            
            dgBook.Columns["SrNo"].HeaderText = ("Sr.No");
            dgBook.Columns["Print"].HeaderText = ("Print");
            dgBook.Columns["JM_Phone1"].HeaderText = ("Mobile.No");
            dgBook.Columns["JM_PNRNo"].HeaderText = ("PNR No");
            dgBook.Columns["BAM_Name"].HeaderText = ("Type");
            dgBook.Columns["JM_JourenyStartStation"].HeaderText = ("From");
            dgBook.Columns["EndBoardingName"].HeaderText = ("To");
            dgBook.Columns["JM_TotalPassengers"].HeaderText = ("Seats");
            dgBook.Columns["JM_Phone1Name"].HeaderText = ("Name");
            dgBook.Columns["JM_JourneyStartTime"].HeaderText = ("Time");
            dgBook.Columns["JM_JourneyStartDate"].HeaderText = ("Date");
            dgBook.Columns["Edit"].HeaderText = ("Edit");
            dgBook.Columns["CONFIRMED"].HeaderText = ("CONFIRMED");
            dgBook.Columns["JM_Address"].HeaderText = ("Address");
            dgBook.Columns["dgJM_TotalActualFaceValue"].HeaderText = ("Face Value");
            dgBook.Columns["JM_CreatedBy"].HeaderText = ("Book By");
            dgBook.Columns["CM_Name"].HeaderText = ("Counter");

            // Underlined fonts make Print, Edit and CONFIRMED look like links, matching the click
            // and hover handlers.
            dgBook.Columns["Print"].DefaultCellStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Underline);
            dgBook.Columns["JM_PNRNo"].DefaultCellStyle.ForeColor = Color.YellowGreen;
            dgBook.Columns["JM_PNRNo"].DefaultCellStyle.Font = new Font("Snap ITC", 20, FontStyle.Regular);
            dgBook.Columns["Edit"].DefaultCellStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Underline);
            dgBook.Columns["CONFIRMED"].DefaultCellStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Underline);
            dgBook.Columns["JM_JourenyStartStation"].DefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgBook.Columns["JM_JourenyStartStation"].DefaultCellStyle.Font = new Font("Snap ITC", 10, FontStyle.Underline);
            dgBook.Columns["Get PNR"].DefaultCellStyle.ForeColor = Color.Red;
            dgBook.Columns["Get PNR"].DefaultCellStyle.Font = new Font("Trebuchet MS", 10, FontStyle.Underline);

            dgBook.RowTemplate.Height = 35;
            dgBook.Refresh();
            // ReadOnly stops in-cell editing; clicks still raise CellContentClick.
            dgBook.ReadOnly = true;
            dgBook.RowHeadersVisible = false;
            #endregion

            #region BookingGridColor
            dgBook.BackgroundColor = AppShared.SearchBackColor;
            dgBook.DefaultCellStyle.BackColor = AppShared.SearchBackColor;

            // ThemeID 1 gives white cell text, 2 and 3 white-smoke, and 4 to 8 black. Headers are
            // yellow except in theme 3, where they are red. Any other ThemeID leaves the cell text
            // colour unchanged.
            if (SyteVel.ThemeID == AppShared.iINTEGER_ONE)
            {
                dgBook.DefaultCellStyle.ForeColor = Color.White;
                dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
            }
            else if (SyteVel.ThemeID == AppShared.iINTEGER_TWO)
            {
                dgBook.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
            }
            else if (SyteVel.ThemeID == AppShared.iINTEGER_THREE)
            {
                dgBook.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                dgBook.DefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Red;
            }
            else if (SyteVel.ThemeID == AppShared.iINTEGER_FOUR || SyteVel.ThemeID == AppShared.iINTEGER_FIVE || SyteVel.ThemeID == AppShared.iINTEGER_SIX || SyteVel.ThemeID == AppShared.iINTEGER_SEVEN || SyteVel.ThemeID == AppShared.iINTEGER_EIGHT)
            {
                dgBook.DefaultCellStyle.ForeColor = Color.Black;
                dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
            }
            // Selection colours and fonts apply in every theme because they come after the theme
            // branch.
            dgBook.DefaultCellStyle.SelectionBackColor = AppShared.FormBackColor;
            dgBook.DefaultCellStyle.SelectionForeColor = Color.Red;
            dgBook.DefaultCellStyle.Font = new System.Drawing.Font("Snap ITC", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dgBook.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Snap ITC", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            #endregion
        }

        /// <summary>
        /// Copies the caller's rows field by field into an 11-column table and binds it with its
        /// own headers and widths. The colouring repeats the theme rules of LoadPhoneWaitingGrid.
        /// BUS_NO and TARIFF are typed Int32 and double, so a source value that cannot convert
        /// throws.
        /// </summary>
        private void LoadPhoneWaitingGridForDalnora(DataTable dt)
        {            
            try
            {
                #region Fill DataTable
                dgBook.Visible = true;
                DataTable table = new DataTable();
                table.Columns.Add("ROPE_NO", typeof(string));
                table.Columns.Add("JM_JourenyStartStation", typeof(string));
                table.Columns.Add("BUS_NO", typeof(Int32));
                table.Columns.Add("PASSENGER_NAME", typeof(string));
                table.Columns.Add("MOBILE_NO", typeof(string));
                table.Columns.Add("MODEL_NO", typeof(string));
                table.Columns.Add("TARIFF", typeof(double));
                table.Columns.Add("ASSISTANT_NO", typeof(string));
                table.Columns.Add("DESTINATION", typeof(string));
                table.Columns.Add("JM_Address", typeof(string));
                table.Columns.Add("Counter", typeof(string));
                // A missing source column or an unconvertible value throws inside this loop. The
                // empty catch at the end swallows it, so the grid keeps whatever it was bound to
                // before and no message appears.
                foreach (DataRow source in dt.Rows)
                {
                    DataRow row = table.NewRow();
                    row["ROPE_NO"] = source["ROPE_NO"];
                    row["JM_JourenyStartStation"] = source["JM_JourenyStartStation"];
                    row["BUS_NO"] = source["BUS_NO"];
                    row["PASSENGER_NAME"] = source["PASSENGER_NAME"];
                    row["MOBILE_NO"] = source["MOBILE_NO"];
                    row["MODEL_NO"] = source["MODEL_NO"];
                    row["TARIFF"] = source["TARIFF"];
                    row["ASSISTANT_NO"] = source["ASSISTANT_NO"];
                    row["DESTINATION"] = source["DESTINATION"];
                    row["JM_Address"] = source["JM_Address"];
                    row["Counter"] = source["Counter"];
                    table.Rows.Add(row);
                }
                #endregion

                #region BindGridHeader
                // No column named JM_PNRNo, Print, Edit or CONFIRMED exists in this table; ROPE_NO
                // carries the PNR caption.
                dgBook.DataSource = table;

                dgBook.Columns["ROPE_NO"].HeaderText = ("PNR No");
                dgBook.Columns["JM_JourenyStartStation"].HeaderText = ("From");
                dgBook.Columns["BUS_NO"].HeaderText = ("BUS NO");
                dgBook.Columns["PASSENGER_NAME"].HeaderText = ("PASSENGER NAME");
                dgBook.Columns["MOBILE_NO"].HeaderText = ("MOBILE");
                dgBook.Columns["MODEL_NO"].HeaderText = ("MODEL NO");
                dgBook.Columns["TARIFF"].HeaderText = ("Tariff");
                dgBook.Columns["ASSISTANT_NO"].HeaderText = ("ASSISTANT NO");
                dgBook.Columns["DESTINATION"].HeaderText = ("Destination");
                dgBook.Columns["JM_Address"].HeaderText = ("ADDRESS");
                dgBook.Columns["Counter"].HeaderText = ("Counter");

                dgBook.Columns["ROPE_NO"].Width = 50;
                dgBook.Columns["JM_JourenyStartStation"].Width = 50;
                dgBook.Columns["BUS_NO"].Width = 50;
                dgBook.Columns["PASSENGER_NAME"].Width = 60;
                dgBook.Columns["MOBILE_NO"].Width = 70;
                dgBook.Columns["MODEL_NO"].Width = 70;
                dgBook.Columns["TARIFF"].Width = 70;
                dgBook.Columns["ASSISTANT_NO"].Width = 70;
                dgBook.Columns["DESTINATION"].Width = 70;
                dgBook.Columns["JM_Address"].Width = 70;
                dgBook.Columns["Counter"].Width = 70;
               
                dgBook.Refresh();               
                dgBook.RowHeadersVisible = false;
                #endregion

                #region BookingGridColor
                dgBook.BackgroundColor = AppShared.SearchBackColor;
                dgBook.DefaultCellStyle.BackColor = AppShared.SearchBackColor;

                if (SyteVel.ThemeID == AppShared.iINTEGER_ONE)
                {
                    dgBook.DefaultCellStyle.ForeColor = Color.White;
                    dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == AppShared.iINTEGER_TWO)
                {
                    dgBook.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                    dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                }
                else if (SyteVel.ThemeID == AppShared.iINTEGER_THREE)
                {
                    dgBook.DefaultCellStyle.ForeColor = Color.WhiteSmoke;
                    dgBook.DefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Red;
                }
                else if (SyteVel.ThemeID == AppShared.iINTEGER_FOUR || SyteVel.ThemeID == AppShared.iINTEGER_FIVE || SyteVel.ThemeID == AppShared.iINTEGER_SIX || SyteVel.ThemeID == AppShared.iINTEGER_SEVEN || SyteVel.ThemeID == AppShared.iINTEGER_EIGHT)
                {
                    dgBook.DefaultCellStyle.ForeColor = Color.Black;
                    dgBook.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    dgBook.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                }
                dgBook.DefaultCellStyle.SelectionBackColor = AppShared.FormBackColor;
                dgBook.DefaultCellStyle.SelectionForeColor = Color.Red;
                dgBook.DefaultCellStyle.Font = new System.Drawing.Font("Snap ITC", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dgBook.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Snap ITC", 10, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                #endregion
            }
            catch (Exception)
            {
            }  
        }        

        /// <summary>
        /// Designer dispose: releases components when disposing, then calls the base form's
        /// Dispose.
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
        /// Creates the grid, the caption label and a disabled exit button, and wires the events.
        /// The grid forbids adding, deleting and resizing and selects one full row at a time. The
        /// form has no control box, a fixed border and KeyPreview on, so the form-level KeyDown
        /// (dgBook_KeyDown) sees Escape first. The grid's KeyDown goes to dgBook_KeyUp, and no
        /// KeyUp event is wired.
        /// </summary>
        private void InitializeComponent()
        {
            this.dgBook = new System.Windows.Forms.DataGridView();
            this.lblDesc = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.dgBook)).BeginInit();
            this.SuspendLayout();
            // 
            // dgBook
            // 
            this.dgBook.AllowUserToAddRows = false;
            this.dgBook.AllowUserToDeleteRows = false;
            this.dgBook.AllowUserToResizeColumns = false;
            this.dgBook.AllowUserToResizeRows = false;
            this.dgBook.ColumnHeadersHeight = 29;
            this.dgBook.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgBook.Location = new System.Drawing.Point(5, 32);
            this.dgBook.MultiSelect = false;
            this.dgBook.Name = "dgBook";
            this.dgBook.RowHeadersWidth = 20;
            this.dgBook.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dgBook.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgBook.Size = new System.Drawing.Size(799, 347);
            this.dgBook.TabIndex = 0;
            this.dgBook.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBook_CellContentClick);
            this.dgBook.CellMouseLeave += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgBook_CellMouseLeave);
            this.dgBook.CellMouseMove += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgBook_CellMouseMove);
            this.dgBook.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgBook_KeyUp);
            // 
            // lblDesc
            // 
            this.lblDesc.AutoSize = true;
            this.lblDesc.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDesc.Location = new System.Drawing.Point(5, 10);
            this.lblDesc.Name = "lblDesc";
            this.lblDesc.Size = new System.Drawing.Size(44, 16);
            this.lblDesc.TabIndex = 1;
            this.lblDesc.Text = "label1";
            // 
            // btnExit
            // 
            this.btnExit.Enabled = false;
            this.btnExit.Location = new System.Drawing.Point(747, -1);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(47, 29);
            this.btnExit.TabIndex = 17;
            this.btnExit.UseVisualStyleBackColor = false;
            // 
            // ITSPhoneGrid
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(793, 385);
            this.ControlBox = false;
            this.Controls.Add(this.dgBook);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblDesc);
            this.Font = new System.Drawing.Font("Trebuchet MS", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.KeyPreview = true;
            this.Name = "ITSPhoneGrid";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Load += new System.EventHandler(this.ITSPhoneGrid_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.dgBook_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.dgBook)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
