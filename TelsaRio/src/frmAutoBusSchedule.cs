/*
 * Shows a borderless dialog that loads one saved schedule for a bus and journey, lets the user
 * pick a Day and an Advance Day, and saves the choice through ITSDatabase. The constructor fetches
 * a DataSet and restyles controls by type. The Load handler then copies the DataSet's tables into
 * fields and fills the Day list. It replays the Day change so the Advance Day list exists before
 * its saved value is selected. RouteId, RouteTimeId and ABS_Id come from the first data row and
 * are sent unchanged by btnAdd_Click, which saves only when both lists hold a real choice and
 * closes the form on success.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public class frmAutoBusSchedule : Form
    {
        /// <summary>
        /// The instance created here is replaced in the constructor by the caller's object, which
        /// supplies the bus number, bus id, journey start time and start date used in Load and on
        /// save.
        /// </summary>
        dbParameters OBJECTS = new dbParameters();
        /// <summary>
        /// Filled from the first row of dtData in Load and passed back unchanged on save; if no row
        /// came back, this and the two ids below stay 0.
        /// </summary>
        private int ABS_Id;
        private int RouteId;
        private int RouteTimeId;
        /// <summary>
        /// Working copies of the dsData tables, taken in Load: dtData holds the schedule row, while
        /// dtDay and dtAdvanceDay hold the choices for the two lists.
        /// </summary>
        DataTable dtData = new DataTable();
        DataTable dtDay = new DataTable();
        DataTable dtAdvanceDay = new DataTable();
        DataSet dsData = new DataSet();

        private IContainer components = null;
        private Button btnHeader;
        private Label lblHeader;
        private Label lblDay;
        private Label lblAdvanceDay;
        private Label lblBusNo;
        private Label lblJourneyTime;
        private Label lblSelectDay;
        private ComboBox cmbDay;
        private Label lblSelectAdvanceDay;
        private ComboBox cmbAdvanceDay;
        private CheckBox chkIsActive;
        private Button btnAdd;
        private Button btnClose;
        private PictureBox pbxClose;

        public frmAutoBusSchedule(dbParameters OBJECTS)
        {
            this.OBJECTS = OBJECTS;
            InitializeComponent();
            // The data is fetched here, before Load fires, so the DataSet is ready when Load reads
            // it; FormFormating must follow InitializeComponent because it walks the created
            // controls.
            dsData = ITSDatabase.FetchAutoBusSchedule(OBJECTS);
            FormFormating();
        }
        private void frmAddRoutePoints_Load(object sender, EventArgs e)
        {
           
            // Table order matters: table 0 is the schedule row, 1 the day list and 2 the advance
            // day list. With fewer than two tables the empty field tables remain, and the
            // Rows.Count check below then skips all binding.
            if (dsData.Tables.Count > 1)
            {
                dtData = dsData.Tables[0].Copy();
                dtDay = dsData.Tables[1].Copy();
                dtAdvanceDay = dsData.Tables[2].Copy();
            }
            if (dtData.Rows.Count > 0)
            {
                // BindDay must run before SelectedValue is set, or the combo has no items to match
                // the saved day.
                BindDay();
                ABS_Id = AppShared.ConvertToInt32(dtData.Rows[0]["ABS_Id"]);
                cmbDay.SelectedValue = AppShared.ConvertToInt32(dtData.Rows[0]["ABS_Day"]);
                // The handler is called directly so that the Advance Day list is built for the
                // saved day before the next line selects the saved advance day in it.
                cmbDay_SelectedIndexChanged(cmbDay, new EventArgs());
                cmbAdvanceDay.SelectedValue = AppShared.ConvertToInt32(dtData.Rows[0]["ABS_AdvanceDay"]);
                lblDay.Text = "Day :" + AppShared.SafeString(dtData.Rows[0]["RouteId"]);
                lblAdvanceDay.Text = "Advance Day :" + AppShared.SafeString(dtData.Rows[0]["RouteTimeId"]);
                lblBusNo.Text = "Bus No. :" + AppShared.SafeString(OBJECTS.BM_BusNo);
                lblJourneyTime.Text = "Journey Time :" + AppShared.SafeString(OBJECTS.JM_JourneyStartTime);
                chkIsActive.Checked = AppShared.ConvertToBoolean(dtData.Rows[0]["ABS_IsActive"]);
                RouteId = AppShared.ConvertToInt32(dtData.Rows[0]["RouteId"]);
                RouteTimeId = AppShared.ConvertToInt32(dtData.Rows[0]["RouteTimeId"]);
            }

        }

        public void BindDay()
        {
            // A placeholder row with Day -1 is added, and sorting on Day puts it first when real
            // days are not negative; for example, rows 1..7 become -1, 1, 2, …, 7. ToTable builds
            // a new sorted table, so dtDay is replaced and the combo binds to that order.
            DataRow dronedownfirst = dtDay.NewRow();
            dronedownfirst["DayName"] = "---Select---";            
            dronedownfirst["Day"] = -1;
            dtDay.Rows.Add(dronedownfirst);
            dtDay.DefaultView.Sort = "Day";
            dtDay = dtDay.DefaultView.ToTable();
            cmbDay.DataSource = dtDay;
            cmbDay.ValueMember = "Day";
            cmbDay.DisplayMember = "DayName";

          
        }
        private void cmbDay_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This works on a fresh copy each time, so the placeholder row and the filter never
            // accumulate in dtAdvanceDay across repeated day changes.
            DataTable dtAdvance = dtAdvanceDay.Copy();
            DataRow dronedownfirst = dtAdvance.NewRow();
            dronedownfirst["AdvanceDayName"] = "---Select---";
            dronedownfirst["AdvanceDay"] = -1;
            dtAdvance.Rows.Add(dronedownfirst);
            dtAdvance.DefaultView.Sort = "AdvanceDay";
            dtAdvance = dtAdvance.DefaultView.ToTable();
            int advDay = AppShared.ConvertToInt32(cmbDay.SelectedValue);
            // This drops the advance day equal to the chosen day; for example, choosing Day 3
            // leaves -1, 1, 2, 4, … in the list.
            dtAdvance.DefaultView.RowFilter = "AdvanceDay <>" + advDay.ToString();
            dtAdvance = dtAdvance.DefaultView.ToTable();
            cmbAdvanceDay.DataSource = dtAdvance.Copy();
            cmbAdvanceDay.ValueMember = "AdvanceDay";
            cmbAdvanceDay.DisplayMember = "AdvanceDayName";
        }
        /// <summary>
        /// Recurses into each child first, then appends the direct children, and keeps only
        /// controls whose exact runtime type equals type, so derived control types are not matched.
        /// For example, GetAll(this, typeof(Label)) returns every plain Label at any depth.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }
        /// <summary>
        /// Each pass sets back colour, fore colour and a bold Calibri font by control type: labels
        /// get 11 pt, buttons and check boxes 14 pt, and panels 16 pt with SearchForeColor. Because
        /// lblHeader and btnHeader are a Label and a Button, their designer blue is overwritten as
        /// well.
        /// </summary>
        public void FormFormating()
        {
            this.BackColor = AppShared.SearchBackColor;
            foreach (Control lbl in GetAll(this, typeof(Label)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.PanelFromBackColor;
                lbl.Font = new Font("Calibri", 11, FontStyle.Bold);
            }
            foreach (Control lbl in GetAll(this, typeof(Button)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.PanelFromBackColor;
                lbl.Font = new Font("Calibri", 14, FontStyle.Bold);
            }
            foreach (Control lbl in GetAll(this, typeof(GroupBox)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.PanelFromBackColor;
                lbl.Font = new Font("Calibri", 14, FontStyle.Bold);
            }
            foreach (Control lbl in GetAll(this, typeof(Panel)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.SearchForeColor;
                lbl.Font = new Font("Calibri", 16, FontStyle.Bold);
            }
            foreach (Control lbl in GetAll(this, typeof(RadioButton)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.PanelFromBackColor;
                lbl.Font = new Font("Calibri", 14, FontStyle.Bold);
            }
            foreach (Control lbl in GetAll(this, typeof(CheckBox)))
            {
                lbl.BackColor = AppShared.SearchBackColor;
                lbl.ForeColor = AppShared.PanelFromBackColor;
                lbl.Font = new Font("Calibri", 14, FontStyle.Bold);
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            // The route, route time and schedule ids come from the loaded row, the bus id and
            // effective date from the caller's OBJECTS, and the user and company from AppShared.
            PROP_AutoBusSchedule objPar = new PROP_AutoBusSchedule();
            objPar.RM_RouteID = RouteId;
            objPar.RT_RouteTimeID = RouteTimeId;
            objPar.BM_BusID = AppShared.ConvertToInt32(OBJECTS.BM_BusID);
            objPar.EffectiveDate = AppShared.SafeString(OBJECTS.JM_JourneyStartDate);
            objPar.ABS_ID = ABS_Id;
            // An unselected combo gives -1 here, and such a value is not sent.
            objPar.ABS_Day = AppShared.ConvertToInt32(cmbDay.SelectedValue);
            objPar.ABS_AdvanceDay = AppShared.ConvertToInt32(cmbAdvanceDay.SelectedValue);
            if (objPar.ABS_Day == -1 || objPar.ABS_AdvanceDay == -1)
            {
                MessageBox.Show("Please select Day and Advance Day.");
                return;
            }
            objPar.ABS_IsActive = AppShared.ConvertToBoolean(chkIsActive.Checked);
            objPar.UM_UserID = AppShared.Branch_User_Id;
            objPar.CM_CompanyID = AppShared.Company_Id_Session;
            bool Save = ITSDatabase.InsertAutoScheduleBus(objPar);
            // A false result keeps the form open so the user can retry; only a successful save
            // closes it.
            if (!Save)
            {
                MessageBox.Show("Schedule could not be saved.");
                return;
            }
            this.Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void pbxClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
        private void pbxClose_MouseHover(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Wired to KeyUp of both combos: Enter sends Tab to move forward and Up sends Shift+Tab to
        /// move back, each after repainting the sender white.
        /// </summary>
        public void SetFocusNextControl(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                ((Control)sender).BackColor = System.Drawing.Color.White;
                // SendKeys posts the keystroke to the active window, so focus follows the TabIndex
                // order, for example from cmbDay (7) to cmbAdvanceDay (9).
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                e.Handled = true;
                if (sender.GetType() != btnAdd.GetType())
                { ((Control)sender).BackColor = System.Drawing.Color.White; }
                System.Windows.Forms.SendKeys.Send("+{TAB}");
            }
        }

        private void cmbDay_Leave(object sender, EventArgs e)
        {
            
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out a 420 by 300 borderless form, centred on screen, with the header label over the
        /// disabled header button and pbxClose as the top-right close glyph. It wires the combo,
        /// button, picture box and Load handlers.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnHeader = new Button();
            this.lblHeader = new Label();
            this.lblDay = new Label();
            this.lblAdvanceDay = new Label();
            this.lblBusNo = new Label();
            this.lblJourneyTime = new Label();
            this.lblSelectDay = new Label();
            this.cmbDay = new ComboBox();
            this.lblSelectAdvanceDay = new Label();
            this.cmbAdvanceDay = new ComboBox();
            this.chkIsActive = new CheckBox();
            this.btnAdd = new Button();
            this.btnClose = new Button();
            this.pbxClose = new PictureBox();
            ((ISupportInitialize)(this.pbxClose)).BeginInit();
            this.SuspendLayout();
            // 
            // btnHeader
            // 
            this.btnHeader.BackColor = Color.FromArgb(0, 102, 204);
            this.btnHeader.Enabled = false;
            this.btnHeader.ForeColor = Color.White;
            this.btnHeader.Location = new Point(0, 0);
            this.btnHeader.Size = new Size(420, 40);
            this.btnHeader.TabIndex = 0;
            this.btnHeader.TextAlign = ContentAlignment.MiddleLeft;
            this.btnHeader.UseVisualStyleBackColor = false;
            // 
            // lblHeader
            // 
            this.lblHeader.BackColor = Color.FromArgb(0, 102, 204);
            this.lblHeader.ForeColor = Color.White;
            this.lblHeader.Location = new Point(0, 0);
            this.lblHeader.Size = new Size(380, 40);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // lblDay
            // 
            this.lblDay.AutoSize = true;
            this.lblDay.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblDay.Location = new Point(20, 55);
            this.lblDay.Size = new Size(40, 18);
            this.lblDay.TabIndex = 2;
            // 
            // lblAdvanceDay
            // 
            this.lblAdvanceDay.AutoSize = true;
            this.lblAdvanceDay.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblAdvanceDay.Location = new Point(220, 55);
            this.lblAdvanceDay.Size = new Size(95, 18);
            this.lblAdvanceDay.TabIndex = 3;
            // 
            // lblBusNo
            // 
            this.lblBusNo.AutoSize = true;
            this.lblBusNo.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblBusNo.Location = new Point(20, 85);
            this.lblBusNo.Size = new Size(65, 18);
            this.lblBusNo.TabIndex = 4;
            // 
            // lblJourneyTime
            // 
            this.lblJourneyTime.AutoSize = true;
            this.lblJourneyTime.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblJourneyTime.Location = new Point(220, 85);
            this.lblJourneyTime.Size = new Size(100, 18);
            this.lblJourneyTime.TabIndex = 5;
            this.lblJourneyTime.Text = "Journey Time :";
            // 
            // lblSelectDay
            // 
            this.lblSelectDay.AutoSize = true;
            this.lblSelectDay.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblSelectDay.Location = new Point(20, 125);
            this.lblSelectDay.Size = new Size(35, 18);
            this.lblSelectDay.TabIndex = 6;
            // 
            // cmbDay
            // 
            this.cmbDay.BackColor = Color.White;
            this.cmbDay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDay.FlatStyle = FlatStyle.Flat;
            this.cmbDay.ForeColor = Color.Black;
            this.cmbDay.FormattingEnabled = true;
            this.cmbDay.Location = new Point(150, 122);
            this.cmbDay.Size = new Size(230, 26);
            this.cmbDay.TabIndex = 7;
            this.cmbDay.SelectedIndexChanged += new EventHandler(this.cmbDay_SelectedIndexChanged);
            this.cmbDay.KeyUp += new KeyEventHandler(this.SetFocusNextControl);
            this.cmbDay.Leave += new EventHandler(this.cmbDay_Leave);
            // 
            // lblSelectAdvanceDay
            // 
            this.lblSelectAdvanceDay.AutoSize = true;
            this.lblSelectAdvanceDay.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.lblSelectAdvanceDay.Location = new Point(20, 165);
            this.lblSelectAdvanceDay.Size = new Size(90, 18);
            this.lblSelectAdvanceDay.TabIndex = 8;
            // 
            // cmbAdvanceDay
            // 
            this.cmbAdvanceDay.BackColor = Color.White;
            this.cmbAdvanceDay.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbAdvanceDay.FlatStyle = FlatStyle.Flat;
            this.cmbAdvanceDay.ForeColor = Color.Black;
            this.cmbAdvanceDay.FormattingEnabled = true;
            this.cmbAdvanceDay.Location = new Point(150, 162);
            this.cmbAdvanceDay.Size = new Size(230, 26);
            this.cmbAdvanceDay.TabIndex = 9;
            this.cmbAdvanceDay.KeyUp += new KeyEventHandler(this.SetFocusNextControl);
            // 
            // chkIsActive
            // 
            this.chkIsActive.AutoSize = true;
            this.chkIsActive.Font = new Font("Calibri", 11F, FontStyle.Bold);
            this.chkIsActive.Location = new Point(150, 200);
            this.chkIsActive.Size = new Size(80, 22);
            this.chkIsActive.TabIndex = 10;
            this.chkIsActive.UseVisualStyleBackColor = true;
            // 
            // btnAdd
            // 
            this.btnAdd.FlatStyle = FlatStyle.Flat;
            this.btnAdd.Location = new Point(150, 240);
            this.btnAdd.Size = new Size(110, 36);
            this.btnAdd.TabIndex = 11;
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new EventHandler(this.btnAdd_Click);
            // 
            // btnClose
            // 
            this.btnClose.FlatStyle = FlatStyle.Flat;
            this.btnClose.Location = new Point(270, 240);
            this.btnClose.Size = new Size(110, 36);
            this.btnClose.TabIndex = 12;
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new EventHandler(this.btnClose_Click);
            // 
            // pbxClose
            // 
            this.pbxClose.Location = new Point(388, 8);
            this.pbxClose.Size = new Size(24, 24);
            this.pbxClose.SizeMode = PictureBoxSizeMode.StretchImage;
            this.pbxClose.TabIndex = 13;
            this.pbxClose.TabStop = false;
            this.pbxClose.Click += new EventHandler(this.pbxClose_Click);
            this.pbxClose.MouseHover += new EventHandler(this.pbxClose_MouseHover);
            // 
            // frmAutoBusSchedule
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(420, 300);
            this.Controls.Add(this.pbxClose);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.chkIsActive);
            this.Controls.Add(this.cmbAdvanceDay);
            this.Controls.Add(this.lblSelectAdvanceDay);
            this.Controls.Add(this.cmbDay);
            this.Controls.Add(this.lblSelectDay);
            this.Controls.Add(this.lblJourneyTime);
            this.Controls.Add(this.lblBusNo);
            this.Controls.Add(this.lblAdvanceDay);
            this.Controls.Add(this.lblDay);
            this.Controls.Add(this.lblHeader);
            this.Controls.Add(this.btnHeader);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.frmAddRoutePoints_Load);
            ((ISupportInitialize)(this.pbxClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
