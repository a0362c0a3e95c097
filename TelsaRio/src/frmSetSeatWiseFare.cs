/*
 * Sets fares seat by seat for the single route time carried in the booking object passed to the
 * constructor. The constructor builds the controls, recolours them through FormFormating (which
 * finds them with the recursive GetAll), and takes the start date and route label from that
 * object. Search loads the route time matrix, trims it to the station columns, adds three stoppage
 * columns and binds copies of it to the two station lists and the grid. The date pickers bound one
 * another, the radio buttons pick which fare group shows, and submit hands the save to the
 * background worker bW behind the cover panel.
 */
using TelsaRio;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TelsaRio
{
    public partial class frmSetSeatWiseFare : Form
    {
        private System.ComponentModel.IContainer components;
        private RadioButton radFixDeptDay;
        private RadioButton radFixDay;
        private RadioButton radRecurDay;
        private Label label3;
        private DateTimePicker dtpFD;
        private Label label4;
        private DateTimePicker dtpTD;
        private Label lblTo;
        private Label lblFD;
        private Button btnUp;
        private Button btnClear;
        private ListBox lsbFDD;
        private Label lblFDD;
        private DateTimePicker dtpFDD;
        private CheckBox chkMonday;
        private CheckBox chkTuesday;
        private CheckBox chkWednesday;
        private CheckBox chkThursday;
        private CheckBox chkFriday;
        private CheckBox chkSaturday;
        private CheckBox chkSun;
        private Button btnSubmit;
        private TextBox txtAmount;
        private Label Label11;
        private TextBox lblUser;
        private Label Label12;
        private Panel pnl_LoadOverlay;
        private Button button1;
        private DataGridView dataSetSeatWiseFare;
        private Button btnPrint;
        private System.ComponentModel.BackgroundWorker bW;
        private CheckBox rbwithstoppage;
        private CheckBox chkapplynon;
        private Panel panel1;
        private Panel grpSearchBox;
        private Button btnSetDefault;
        private Button btnSearch;
        private ListBox lvFromSource;
        private ListBox lvFromDest;
        private Label lbFrom;
        private Label lbTo;
        private Panel grpSpecificRoute;
        private Label lblBusrinfo;
        private GroupBox grpFare;
        private GroupBox grpStoppageFare;
        private Panel pnlCover;
        private Label Label1;
        private PictureBox pictureBox1;
        private RadioButton radAllRoutes;
        private RadioButton radSpecificRoute;
        private RadioButton radStationWise;
        private Panel redMain;
        private DataGridViewTextBoxColumn ColumnFromDest;
        private DataGridViewTextBoxColumn ColumnToDest;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn ColumnMon;
        private DataGridViewTextBoxColumn ColumnTues;
        private DataGridViewTextBoxColumn ColumnWed;
        private DataGridViewTextBoxColumn ColumnThurs;
        private DataGridViewTextBoxColumn ColumnFri;
        private DataGridViewCheckBoxColumn ColumnSat;
        private DataGridViewCheckBoxColumn ColumnSun;
        private Panel accForms;
        private Panel accContainer;

        /// <summary>
        /// Replaced by the constructor's argument; search passes it to ITSDatabase to load the
        /// matrix.
        /// </summary>
        TelsaRio.Class.Properties.PROP_CurBookingVars _curBookVar = new TelsaRio.Class.Properties.PROP_CurBookingVars();
        /// <summary>
        /// Rebuilt on each search: the projected station columns plus the added StoppageName,
        /// StoppageOrder and StoppageID columns.
        /// </summary>
        DataTable dtrouteTimeMatrix = new DataTable();
        DataTable dtJourneyDates = new DataTable();
        private string strSelectedValue = "";

        /// <summary>
        /// This is the constructor for this form
        /// </summary>
        /// <param name="Paraobj"> This is the Current Booking variable object</param>
        public frmSetSeatWiseFare(TelsaRio.Class.Properties.PROP_CurBookingVars Paraobj)
        {
            // InitializeComponent must come before FormFormating, because GetAll only finds
            // controls that are already in the Controls collections.
            InitializeComponent();
            FormFormating();
            _curBookVar = Paraobj;
            dtpFD.Value = Paraobj.JM_JourneyStartDate;
            lblBusrinfo.Text = "RTID: " + _curBookVar.RT_RouteTimeID + " / Route: " + _curBookVar.RouteNameDisplay;
            // The Tag keeps the bare RTID, passed through AppShared.SafeString, apart from the
            // longer display text.
            lblBusrinfo.Tag = AppShared.SafeString(_curBookVar.RT_RouteTimeID);
        }

        private void dtpFD_ValueChanged(object sender, EventArgs e)
        {
            // The to-date can't be earlier than the from-date, and dtpFDD is kept between the two.
            // MaxDate is set before MinDate.
            dtpTD.MinDate = dtpFD.Value;
            dtpFDD.MaxDate = dtpTD.Value;
            dtpFDD.MinDate = dtpFD.Value;
        }

        private void dtpTD_ValueChanged(object sender, EventArgs e)
        {
            // A date is added from dtpFDD when the to-date changes. A duplicate is found by
            // comparing display text, so a date already in the list is skipped.
            if (!lsbFDD.Items.Contains(dtpFDD.Text))
            {
                // The check is "at most 25" before adding, so the list stops at 26 entries. With
                // 25 items the test passes and a 26th is added; with 26 it fails.
                if (lsbFDD.Items.Count <= 25)
                {
                    int i = lsbFDD.Items.Add(dtpFDD.Text);
                }
            }

            // The count is refreshed even when nothing was added.
            lblFD.Text = lsbFDD.Items.Count.ToString() + " Date(s) Selected";

        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            try
            {
                // With no selection SelectedIndex is -1. RemoveAt then throws, the full exception
                // text is shown in a message box, and the count below still refreshes.
                lsbFDD.Items.RemoveAt(lsbFDD.SelectedIndex);
            }
            catch (Exception ex)
            {
                DialogResult dr = MessageBox.Show(ex.ToString());
            }
            lblFD.Text = lsbFDD.Items.Count.ToString() + " Date(s) Selected";
        }

        private void btnSearch_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            // Each search reloads the matrix for the current route time in _curBookVar.
            dtrouteTimeMatrix = ITSDatabase.GetRouteTimeMatrix(_curBookVar);
            string[] strOrders = { "RT_RouteStationOrder", "RT_StationOrder", "RS_StationID", "RS_StationOrder", "RS_State", "RS_StateOrder", "GST_Station_Name", "RT_HalfTicketAllowed", "RT_FullTicketAllowed" };
            // ToTable(false, ...) keeps every row but only the listed columns, in this order; the
            // two ticket-allowed columns are passed below as arguments to the list filler.
            dtrouteTimeMatrix = dtrouteTimeMatrix.DefaultView.ToTable(false, strOrders);

            // The new columns start empty; StoppageOrder is typed int, while the other two default
            // to string.
            DataColumn dcFromDestStoppageName = dtrouteTimeMatrix.Columns.Add("StoppageName");
            DataColumn dcFromDestStoppageOrder = dtrouteTimeMatrix.Columns.Add("StoppageOrder", typeof(int));
            dtrouteTimeMatrix.Columns.Add("StoppageID");

            // The stoppage group takes the fare group's place, so only one of them shows there at
            // a time (see radDateType_CheckedChanged).
            grpStoppageFare.Location = grpFare.Location;
            SetupSearchList();

            // Each list and the grid get their own Copy, so a change to one table doesn't reach
            // the others or dtrouteTimeMatrix.
            GlobarFuncationByDataTable(lvFromSource, dtrouteTimeMatrix.Copy(), "RT_HalfTicketAllowed", "RS_State", "RS_StationID");
            GlobarFuncationByDataTable(lvFromDest, dtrouteTimeMatrix.Copy(), "RT_FullTicketAllowed", "RS_StateOrder", "RS_StationOrder");
            // The source starts at the first item and the destination at the second, so each list
            // needs at least two items or these setters throw.
            lvFromSource.SelectedIndex = 0;
            lvFromDest.SelectedIndex = 1;
            BindGrid(dataSetSeatWiseFare, dtrouteTimeMatrix.Copy(), false);
            grpFare.Visible = false;
            grpStoppageFare.Visible = false;
            lblUser.Focus();
            pnlCover.Size = new Size(184, 45);
            // Specific-route mode is the default after a search, and station-wise mode can't be
            // chosen.
            radSpecificRoute.Checked = true;
            radStationWise.Enabled = false;
            // The panel is docked to fill the form before CloseAccForms is called.
            accForms.Location = new System.Drawing.Point(0, 0);
            accForms.Dock = DockStyle.Fill;
            CloseAccForms();
        }

        private void radDateType_CheckedChanged(object sender, EventArgs e)
        {
            // Shared handler: both groups are hidden first. Fixed day shows only the stoppage fare
            // group and returns; fixed departure day shows grpFare; recurring day leaves both
            // hidden.
            grpFare.Visible = false;
            grpStoppageFare.Visible = false;
            if (radFixDay.Checked)
            {
                grpStoppageFare.Visible = true;
                return;
            }
            if (radFixDeptDay.Checked)
            {
                grpFare.Visible = true;
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {

            // The cover panel is shown before the background save starts. A submit made while the
            // worker is still busy from an earlier submit is ignored.
            if (bW.IsBusy)
            {
                return;
            }
            pnlCover.Visible = true;            
            bW.RunWorkerAsync();
        }

        /// <summary>
        /// utility function to search for child controls of a specific type
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            // Works depth-first: matches among the descendants come before the direct children.
            // The filter compares exact types, so a subclass such as a FlowLayoutPanel isn't found
            // by a Panel query.
            var controls = control.Controls.Cast<Control>();

            return controls
                .SelectMany(ctrl => GetAll(ctrl, type))
                .Concat(controls)
              .Where(c => c.GetType() == type);
        }

        /// <summary>
        /// utility function to assign celestial color scheme to all controls on the form
        /// </summary>
        public void FormFormating()
        {
            // GetAll is run again for each control type, and a control gets only the colours of
            // its exact type.
            this.BackColor = AppShared.SearchBackColor;

            foreach (Control ctrl in GetAll(this, typeof(Label)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                // Labels, buttons, radio buttons and check boxes get yellow text; group boxes and
                // panels get black text.
                ctrl.ForeColor = Color.Yellow;
            }

            foreach (Control ctrl in GetAll(this, typeof(Button)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                ctrl.ForeColor = Color.Yellow;
            }

            foreach (Control ctrl in GetAll(this, typeof(GroupBox)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                ctrl.ForeColor = Color.Black;
            }
            foreach (Control ctrl in GetAll(this, typeof(Panel)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                ctrl.ForeColor = Color.Black;
            }
            foreach (Control ctrl in GetAll(this, typeof(RadioButton)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                ctrl.ForeColor = Color.Yellow;
            }
            foreach (Control ctrl in GetAll(this, typeof(CheckBox)))
            {
                ctrl.BackColor = AppShared.SearchBackColor;
                ctrl.ForeColor = Color.Yellow;
            }

            //DATAGRIDVIEW ALIGNMENT
            foreach (DataGridView ctrl in GetAll(this, typeof(DataGridView)))
            {
                // Header height is fixed at 24 with resizing turned off, so the set height stays.
                // The grid background uses PanelFromBackColor, not the search colour.
                ctrl.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                ctrl.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
                ctrl.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                ctrl.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                ctrl.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                ctrl.ColumnHeadersHeight = 24;
                ctrl.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                ctrl.BackgroundColor = AppShared.PanelFromBackColor;
            }

        }
   }
}
