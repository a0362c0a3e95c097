/*
 * Provides a maximized form for setting seat-wise fares on one route time. The constructor copies
 * the booking context into the date picker and route label. Load fetches the route time matrix,
 * reduces it to nine columns, adds fare columns, and passes copies of it to the boarding and
 * dropping lists and the times grid. Radio buttons switch between a dates panel and a
 * boarding-point panel that share one screen position. Closing the fare panel checks the entered
 * fare against the company's minimum and maximum before FillDataTable runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class FrmSeatWiseFare : Form
    {
        /// <summary>
        /// Booking context for this form. It is replaced by the constructor argument, so the
        /// instance created here is only a placeholder until then.
        /// </summary>
        private Class.Properties.PROP_CurBookingVars curBookingObj = new Class.Properties.PROP_CurBookingVars();
        /// <summary>
        /// Route time matrix that Load builds. It keeps the nine projected columns plus Fare,
        /// Concession and IsUpper, and the lists and grid receive copies of it.
        /// </summary>
        private DataTable dtRouteTimeMatrix = new DataTable();
        private DataTable dtTempExistingFare = new DataTable();
        private string existingFare = "";
        private string existingFareConcession = "";
        private bool isExistingFareEnabled = false;

        private IContainer components = null;
        private SplitContainer splitContainer1;
        private SplitContainer splitContainer2;
        private Panel pnlSeatExsitingCategory;
        private PictureBox pcbxClose;
        private CheckBox chkConcessionExistingFare;
        private CheckBox chkAddExistingFare;
        private TextBox txtFare;
        private Label label7;
        private Panel panel5;
        private RadioButton rdAC;
        private RadioButton rdSeater;
        private RadioButton rdSleeper;
        private Label label23;
        private Label label3;
        private Label label1;
        private DateTimePicker dtpJourneyDate;
        private Panel panel1;
        private RadioButton rdAll;
        private RadioButton rdWomenOnly;
        private RadioButton rdMenOnly;
        private GroupBox grpBoardingPoints;
        private CheckBox chkAllBoardingPoint;
        private CheckBox chkBPointRKN;
        private CheckBox chkBPoint_IITM;
        private CheckBox chkBPoint_Rathinalayam;
        private CheckBox chkBPointDTP;
        private CheckBox chkBPointOAT;
        private CheckBox chkBPointBP;
        private Button btnApply;
        private Label lblFares;
        private ListBox lstBoardingPoint;
        private GroupBox grpDatesList;
        private Label label5;
        private ListBox lstSelectedDates;
        private Label lblDates;
        private DateTimePicker dtpAddDates;
        private Button btnDeleteDatesList;
        private Label lblSelectBoardingPoint;
        private Button btnAdd;
        private Button btnSave;
        private DateTimePicker dtpToDate;
        private ListBox lstFares;
        private Label label8;
        private TextBox txtFilter;
        private Button btnAddDates;
        private Button btnFilter;
        private Button btnClear;
        private Panel panelFilter;
        private Label lblRoutetimeid;
        private DataGridView dgvTimes;
        private Panel panel2;
        private Label label2;
        private PictureBox pcbRefreshRouteTimeMatrix;
        private BackgroundWorker bwLoadFares;
        private DataGridViewTextBoxColumn Column2;
        private DataGridViewTextBoxColumn Column6;
        private DataGridViewTextBoxColumn Column1;
        private DataGridViewTextBoxColumn Column3;
        private DataGridViewTextBoxColumn Column4;
        private DataGridViewTextBoxColumn Column5;
        private DataGridViewTextBoxColumn Column7;
        private DataGridViewTextBoxColumn Column8;
        private DataGridViewCheckBoxColumn Column9;
        private DataGridViewCheckBoxColumn Column10;
        private Button btnRateCardID;

        public FrmSeatWiseFare(Class.Properties.PROP_CurBookingVars Paraobj)
        {
            // FormFormating must run after InitializeComponent, because it walks the control tree
            // that InitializeComponent creates.
            InitializeComponent();
            FormFormating();
            curBookingObj = Paraobj;
            dtpJourneyDate.Value = Paraobj.JM_JourneyStartDate;
            lblRoutetimeid.Text = "RTID: " + curBookingObj.RT_RouteTimeID + " " + curBookingObj.RouteNameDisplay;
            // The Tag holds the bare route time id as a string, while the Text adds the "RTID:"
            // prefix and the route name for display.
            lblRoutetimeid.Tag = AppShared.SafeString(curBookingObj.RT_RouteTimeID);
        }

        private void dtpFromDate_ValueChanged(object sender, EventArgs e)
        {
            // The journey date is the lower bound for the end date, and the added dates must fall
            // between the journey date and the end date.
            dtpToDate.MinDate = dtpJourneyDate.Value;
            dtpAddDates.MaxDate = dtpToDate.Value;
            dtpAddDates.MinDate = dtpJourneyDate.Value;
        }

        private void btnAddDates_Click(object sender, EventArgs e)
        {
            try
            {
                // Duplicates are detected by the picker's formatted text, so the same date is
                // never listed twice.
                if (!lstSelectedDates.Items.Contains(dtpAddDates.Text))
                {
                    // The check is "<= 30", so a date is still added when 30 are listed. With 30
                    // items a 31st is added, and with 31 the add is skipped, which caps the list
                    // at 31 dates.
                    if (lstSelectedDates.Items.Count <= 30)
                    {
                        lstSelectedDates.Items.Add(dtpAddDates.Text);
                    }
                }
                lblDates.Text = lstSelectedDates.Items.Count + " Dates Selected";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("btnAddDates_Click Exception as follow" + ex.ToString());
            }
        }

        private void btnDeleteDatesList_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, SelectedIndex is -1 and RemoveAt throws. The empty catch
                // ignores this, and the count label below is still refreshed.
                lstSelectedDates.Items.RemoveAt(lstSelectedDates.SelectedIndex);
            }
            catch (Exception)
            {
            }
            lblDates.Text = lstSelectedDates.Items.Count + " Dates Selected";
        }

        private void FrmSeatWizeVariableFare_Load(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Maximized;
            dtRouteTimeMatrix = ITSDatabase.GetRouteTimeMatrix(curBookingObj);

            var valueColNames = new string[]{
                "Origin", "Destination", "Board", "Drop", "Stage", "Stage2", "Field7", "Via", "Via2"
            };
            // ToTable with distinct=false keeps every row but only these nine columns, in this
            // order.
            dtRouteTimeMatrix = dtRouteTimeMatrix.DefaultView.ToTable(false, valueColNames);
            // Fare and IsUpper are added without a type, so they hold strings. Concession is typed
            // Int32.
            dtRouteTimeMatrix.Columns.Add("Fare");
            DataColumn ConcessionColumn = dtRouteTimeMatrix.Columns.Add("Concession", typeof(Int32));
            DataColumn IsUpperColumn = dtRouteTimeMatrix.Columns.Add("IsUpper");

            // Moving the dates group onto the boarding-points group means the two share one spot.
            // rdoCategory_CheckedChanged then shows at most one of them.
            grpDatesList.Location = grpBoardingPoints.Location;
            LoadFares();

            // Each target gets its own Copy, so changes made through one list or the grid do not
            // reach dtRouteTimeMatrix or the other targets.
            DefaultBoardingPointFilterForDataGridView(lstFares, dtRouteTimeMatrix.Copy(), "Via", "Stage", "Board");
            DefaultBoardingPointFilterForDataGridView(lstBoardingPoint, dtRouteTimeMatrix.Copy(), "Via2", "Stage2", "Drop");
            // Selecting index 0 assumes each list was filled with at least one item by the calls
            // above.
            lstFares.SelectedIndex = 0;
            lstBoardingPoint.SelectedIndex = 0;
            clsgrid(dgvTimes, dtRouteTimeMatrix.Copy(), false);
            grpBoardingPoints.Visible = false;
            grpDatesList.Visible = false;
            txtFare.Focus();
            panel2.Size = new System.Drawing.Size(400, 300);
            rdAC.Checked = true;
            rdSeater.Enabled = false;

            ToolTip tool = new ToolTip();
            tool.AutoPopDelay = 5000;
            tool.InitialDelay = 1000;
            tool.ReshowDelay = 500;
            tool.ShowAlways = true;

            tool.SetToolTip(pcbxClose, "Close");
        }

        private void rdoCategory_CheckedChanged(object sender, EventArgs e)
        {
            grpBoardingPoints.Visible = false;
            grpDatesList.Visible = false;

            // Women-only shows the dates list and returns. Men-only shows the boarding points, and
            // any other choice leaves both groups hidden.
            if (rdWomenOnly.Checked)
            {
                grpDatesList.Visible = true;
                return;
            }
            if (rdMenOnly.Checked)
            {
                grpBoardingPoints.Visible = true;
            }
        }

        private void pcbxClose_Click(object sender, EventArgs e)
        {
            // The panel is hidden before validation, so it stays hidden even when a limit message
            // below stops the save.
            panel2.Visible = false;
            panel2.BringToFront();
            try
            {
                // A blank fare skips the limit checks and goes straight to FillDataTable.
                if (txtFare.Text.Trim() != "")
                {
                    int fare = AppShared.ConvertToInt32(txtFare.Text);
                    // A limit of zero or less means that bound is not enforced. For example, with
                    // min 100 and max 0, a fare of 80 shows the minimum message and returns, while
                    // a fare of 5000 passes.
                    if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                    {
                        if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                        {
                            ZalviRen.Show("Fare Should Be Greater than Minimum Fare Amount : " + ITSCompanySetting.OS_MinFare, "Information", ZalviRen.MessageIcon.Information);
                            return;
                        }
                        if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                        {
                            ZalviRen.Show("Fare Should Be Less Than Maximum Fare Amount : " + ITSCompanySetting.OS_MaxFare, "Information", ZalviRen.MessageIcon.Information);
                            return;
                        }
                    }
                }
                // FillDataTable is reached only when the fare is blank or within the enforced
                // limits.
                FillDataTable();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FrmSeatWizevarfare_Fill_pcbxClose_Click_FillDataTable_Exception" + ex.ToString());
            }
        }

        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            IEnumerable<Control> controls = control.Controls.Cast<Control>();
            // Recursion collects all descendants, then direct children, and keeps exact type
            // matches only. Subclasses, such as the Panel-derived halves of a SplitContainer, are
            // not returned for typeof(Panel).
            return controls.SelectMany(ctrl => GetAll(ctrl, type)).Concat(controls).Where(c => c.GetType() == type);
        }

        public void FormFormating()
        {
            this.BackColor = AppShared.SearchBackColor;
            // Each pass uses an exact-type search, so a control gets only the colors for its own
            // class. Labels, buttons, radio buttons and check boxes get yellow text, while group
            // boxes and panels get black.
            foreach (Control item in GetAll(this, typeof(Label)))
            {
                item.BackColor = AppShared.SearchBackColor;
                item.ForeColor = Color.Yellow;
            }
            foreach (Control buttonControl in GetAll(this, typeof(Button)))
            {
                buttonControl.BackColor = AppShared.SearchBackColor;
                buttonControl.ForeColor = Color.Yellow;
            }
            foreach (Control groupBoxControl in GetAll(this, typeof(GroupBox)))
            {
                groupBoxControl.BackColor = AppShared.SearchBackColor;
                groupBoxControl.ForeColor = Color.Black;
            }
            foreach (Control panelControl in GetAll(this, typeof(Panel)))
            {
                panelControl.BackColor = AppShared.SearchBackColor;
                panelControl.ForeColor = Color.Black;
            }
            foreach (Control radioButtonControl in GetAll(this, typeof(RadioButton)))
            {
                radioButtonControl.BackColor = AppShared.SearchBackColor;
                radioButtonControl.ForeColor = Color.Yellow;
            }
            foreach (Control checkBoxControl in GetAll(this, typeof(CheckBox)))
            {
                checkBoxControl.BackColor = AppShared.SearchBackColor;
                checkBoxControl.ForeColor = Color.Yellow;
            }
            foreach (Control gridControl in GetAll(this, typeof(DataGridView)))
            {
                DataGridView dataGridView = (DataGridView)gridControl;
                dataGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.TopRight;
                dataGridView.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dataGridView.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
                // Resizing is disabled so that the fixed 10-pixel header height takes effect.
                dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
                dataGridView.ColumnHeadersHeight = 10;
                dataGridView.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                dataGridView.BackgroundColor = AppShared.PanelFromBackColor;
            }
        }
    }
}
