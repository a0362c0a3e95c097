/*
 * Sets up the fuel entry window and the small shared pieces it reads. The constructor builds every
 * control, lays the entry fields out in a grid under their captions and connects each control's
 * events to the form's handlers. Five background workers do the slow work off the UI thread. Three
 * of them (load, reload and select) share one DoWork and one completed handler, so each reads and
 * binds the day's list the same way. Global reads two config values once, ITSGlobalization answers
 * every key with an empty string, and FormLayout numbers the themes by AppShared.Theme.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// The fuel entry window's constructor, controls and fields, which no file of the project holds
    /// (its designer file is another program's window): named and typed as its code uses them.
    /// </summary>
    public partial class ITSPetrolPump : Form
    {
        private IContainer componentContainer = null;
        private Panel pnlEntry;
        private Label caba6d854a914f962709ff0113d21b89d;
        private ComboBox cboBusNumber;
        private ComboBox cboPetrolPumpCity;
        private ComboBox cboPetrolPump;
        private ComboBox cboPetrolPumpRoute;
        private ComboBox cboCity;
        private TextBox txtDriverName;
        private TextBox txtTrip;
        private TextBox c358511ed7d67375bfbba6fe180ce101c;
        private TextBox cff042861e68966b22a31f035e512c37b;
        private TextBox txtTripDiff;
        private TextBox txtFuelBillNo;
        private DateTimePicker dtpBillDate;
        private TextBox txtFuelLiters;
        private TextBox txtRate;
        private TextBox txtFuelAmount;
        private TextBox txtAverage;
        private TextBox c09f37c6e62ada3f1fdf73cbbdbb3308c;
        private Label lblRouteRemarks;
        private TextBox txtRouteRemarks;
        private CheckBox chkCheckKM;
        private Button btnSaveEntry;
        private Button btnRefresh;
        private Button btnReport;
        private Button btnHide;
        private CheckBox chkSelectAll;
        private Label lblPort;
        private PictureBox picRotation;
        private TextBox ca316e3f1684328f2c9919e0a52dba92a;
        private DataGridView dgvFuelDetails;
        private DataGridViewTextBoxColumn colSNo;
        private DataGridViewCheckBoxColumn colHide;
        private DataGridViewTextBoxColumn colFuelId;
        private DataGridViewComboBoxColumn colPump;
        private DataGridViewComboBoxColumn colCity;
        private BackgroundWorker backgroundWorkerLoad;
        private BackgroundWorker backgroundWorkerReload;
        private BackgroundWorker backgroundWorkerSelect;
        private BackgroundWorker backgroundWorkerDate;
        private BackgroundWorker backgroundWorkerInsert;
        private TextBox txtSearch;
        private ComboBox cboPetrolPumpUserName;
        private Label lblBusCount;
        private Label lblLitersFilled;
        private CheckBox chkDate;
        private TextBox txtCurDate;

        /// <summary>
        /// These tables are created with the form, so handlers can fill or filter them without
        /// checking for null first.
        /// </summary>
        private DataTable dtFuelDetails = new DataTable();
        private DataTable dtBusSchedule = new DataTable();
        private DataTable dtRouteSchedule = new DataTable();
        private DataTable dtCity = new DataTable();
        private DataTable dtAllBusNumber = new DataTable();
        private bool isInstallerMode;
        private int Driver1ID, Driver2ID, RM_RouteID, RT_RouteTimeID, BS_ScheduleID;
        private DateTime ScheduleDate;

        public ITSPetrolPump()
        {
            InitializeComponent();
            // This runs after InitializeComponent, so dtCity starts with its single CityName
            // column before any handler can touch it.
            dtCity.Columns.Add("CityName");
        }

        /// <summary>Saves the entry through the insert worker, which rebinds the grid with the day's entries.</summary>
        private void SaveFuelDetail(Prop_FuelDetail Property)
        {
            // RunWorkerAsync throws InvalidOperationException if the insert worker is still busy
            // with the previous save.
            backgroundWorkerInsert.RunWorkerAsync(Property);
        }

        /// <summary>The average of the entry: kilometres run (the trip difference) per litre filled.</summary>
        private void CalculateAverage(object sender, EventArgs e)
        {
            // Example: 40 litres over a trip difference of 520 gives 520 / 40 = 13.00.
            double liters = AppShared.ConvertToDouble(txtFuelLiters.Text.Trim());
            double diff = AppShared.ConvertToDouble(txtTripDiff.Text.Trim());
            // A litre value of 0 or less shows "0" rather than dividing by it.
            txtAverage.Text = liters > 0 ? Math.Round(diff / liters, 2).ToString() : "0";
        }

        /// <summary>Loads the pump and route lists, sets the form for a new entry and loads the day's list (called from Load).</summary>
        private void ErrorBinder()
        {
            // Both lists are filled on the UI thread before the worker starts, so they are ready
            // when the day's list is bound.
            FetchPetrolPumpDetails(this, null);
            SelectRouteMaster(this, null);
            AddNewRow();
            backgroundWorkerLoad.RunWorkerAsync();
        }

        /// <summary>
        /// The grid is held in BeginInit and layout is suspended until the end, so the changes
        /// apply together. Field i goes in column i % 6 and row i / 6. For example, index 13
        /// (txtRate) sits at x = 178, with its caption at y = 128 and the box at y = 144. Each
        /// field first gets a name made from its type's first three letters plus its index, such as
        /// "tex6". The eight controls the code compares by name are then renamed explicitly.
        /// txtRouteRemarks reuses lblRouteRemarks as its caption, so the two can be hidden
        /// together.
        /// </summary>
        private void InitializeComponent()
        {
            this.componentContainer = new Container();
            this.pnlEntry = new Panel();
            this.caba6d854a914f962709ff0113d21b89d = new Label();
            this.cboBusNumber = new ComboBox();
            this.cboPetrolPumpCity = new ComboBox();
            this.cboPetrolPump = new ComboBox();
            this.cboPetrolPumpRoute = new ComboBox();
            this.cboCity = new ComboBox();
            this.txtDriverName = new TextBox();
            this.txtTrip = new TextBox();
            this.c358511ed7d67375bfbba6fe180ce101c = new TextBox();
            this.cff042861e68966b22a31f035e512c37b = new TextBox();
            this.txtTripDiff = new TextBox();
            this.txtFuelBillNo = new TextBox();
            this.dtpBillDate = new DateTimePicker();
            this.txtFuelLiters = new TextBox();
            this.txtRate = new TextBox();
            this.txtFuelAmount = new TextBox();
            this.txtAverage = new TextBox();
            this.c09f37c6e62ada3f1fdf73cbbdbb3308c = new TextBox();
            this.lblRouteRemarks = new Label();
            this.txtRouteRemarks = new TextBox();
            this.chkCheckKM = new CheckBox();
            this.btnSaveEntry = new Button();
            this.btnRefresh = new Button();
            this.btnReport = new Button();
            this.btnHide = new Button();
            this.chkSelectAll = new CheckBox();
            this.lblPort = new Label();
            this.picRotation = new PictureBox();
            this.ca316e3f1684328f2c9919e0a52dba92a = new TextBox();
            this.dgvFuelDetails = new DataGridView();
            this.colSNo = new DataGridViewTextBoxColumn();
            this.colHide = new DataGridViewCheckBoxColumn();
            this.colFuelId = new DataGridViewTextBoxColumn();
            this.colPump = new DataGridViewComboBoxColumn();
            this.colCity = new DataGridViewComboBoxColumn();
            this.backgroundWorkerLoad = new BackgroundWorker();
            this.backgroundWorkerReload = new BackgroundWorker();
            this.backgroundWorkerSelect = new BackgroundWorker();
            this.backgroundWorkerDate = new BackgroundWorker();
            this.backgroundWorkerInsert = new BackgroundWorker();
            this.txtSearch = new TextBox();
            this.cboPetrolPumpUserName = new ComboBox();
            this.lblBusCount = new Label();
            this.lblLitersFilled = new Label();
            this.chkDate = new CheckBox();
            this.txtCurDate = new TextBox();
            ((ISupportInitialize)(this.dgvFuelDetails)).BeginInit();
            this.pnlEntry.SuspendLayout();
            this.SuspendLayout();
            // header and entry panel: a label over each field, in rows of six
            this.caba6d854a914f962709ff0113d21b89d.Text = "Petrol Pump";
            this.caba6d854a914f962709ff0113d21b89d.Font = new Font("Tahoma", 12F, FontStyle.Bold);
            this.caba6d854a914f962709ff0113d21b89d.Location = new Point(8, 4);
            this.caba6d854a914f962709ff0113d21b89d.AutoSize = true;
            this.pnlEntry.Controls.Add(this.caba6d854a914f962709ff0113d21b89d);
            this.cboPetrolPumpRoute.Tag = "ROUTE";
            this.txtTrip.Text = "1";
            this.txtRouteRemarks.Visible = false;
            this.lblRouteRemarks.Visible = false;
            this.dtpBillDate.Format = DateTimePickerFormat.Custom;
            this.dtpBillDate.CustomFormat = "dd-MM-yyyy";
            Control[] fields = {
                this.cboBusNumber, this.cboPetrolPumpCity, this.cboPetrolPump,
                this.cboPetrolPumpRoute, this.cboCity, this.txtDriverName,
                this.txtTrip, this.cff042861e68966b22a31f035e512c37b, this.c358511ed7d67375bfbba6fe180ce101c,
                this.txtTripDiff, this.txtFuelBillNo, this.dtpBillDate,
                this.txtFuelLiters, this.txtRate, this.txtFuelAmount,
                this.txtAverage, this.c09f37c6e62ada3f1fdf73cbbdbb3308c, this.txtRouteRemarks };
            string[] captions = { "Bus No", "Pump City", "Petrol Pump", "Route", "City", "Driver / Route",
                "Trip", "Last KM", "Current KM", "Trip Diff", "Bill No", "Bill Date",
                "Fuel Ltr", "Rate", "Amount", "Average", "Remarks", "Other Route Remarks" };
            for (int i = 0; i < fields.Length; i++)
            {
                Label caption = (fields[i] == this.txtRouteRemarks) ? this.lblRouteRemarks : new Label();
                caption.Text = captions[i];
                caption.AutoSize = true;
                caption.Location = new Point(8 + (i % 6) * 170, 32 + (i / 6) * 48);
                fields[i].Location = new Point(8 + (i % 6) * 170, 48 + (i / 6) * 48);
                fields[i].Size = new Size(160, 21);
                fields[i].Name = fields[i].GetType().Name.Substring(0, 3).ToLower() + i;
                this.pnlEntry.Controls.Add(caption);
                this.pnlEntry.Controls.Add(fields[i]);
                fields[i].KeyDown += new KeyEventHandler(this.Field_KeyDown);
                if (fields[i] is ComboBox)
                {
                    ((ComboBox)fields[i]).DropDownStyle = ComboBoxStyle.DropDownList;
                    ((ComboBox)fields[i]).DropDown += new EventHandler(this.ComboBox_DropDown);
                }
            }
            // the code compares some controls by their names (Field_KeyDown)
            this.c358511ed7d67375bfbba6fe180ce101c.Name = "c358511ed7d67375bfbba6fe180ce101c";
            this.cff042861e68966b22a31f035e512c37b.Name = "cff042861e68966b22a31f035e512c37b";
            this.dtpBillDate.Name = "dtpBillDate";
            this.cboBusNumber.Name = "cboBusNumber";
            this.cboPetrolPump.Name = "cboPetrolPump";
            this.cboPetrolPumpCity.Name = "cboPetrolPumpCity";
            this.cboPetrolPumpRoute.Name = "cboPetrolPumpRoute";
            this.cboPetrolPumpUserName.Name = "cboPetrolPumpUserName";
            this.cboBusNumber.SelectedIndexChanged += new EventHandler(this.CmbRoute_SelectedIndexChanged);
            this.cboBusNumber.SelectionChangeCommitted += new EventHandler(this.cboBusNumber_SelectionChangeCommitted);
            this.cboBusNumber.KeyPress += new KeyPressEventHandler(this.ComboBox_KeyPress);
            this.cboPetrolPump.KeyPress += new KeyPressEventHandler(this.ComboBox_KeyPress);
            this.cboPetrolPumpCity.KeyPress += new KeyPressEventHandler(this.ComboBox_KeyPress);
            this.cboPetrolPumpCity.SelectionChangeCommitted += new EventHandler(this.PetrolPumpFilter_Changed);
            this.cboPetrolPumpRoute.DropDown += new EventHandler(this.ParentComboBox_DropDown);
            this.c358511ed7d67375bfbba6fe180ce101c.Leave += new EventHandler(this.CurrentKM_Leave);
            this.c358511ed7d67375bfbba6fe180ce101c.KeyPress += new KeyPressEventHandler(this.CurrentKM_KeyPress);
            this.txtFuelLiters.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
            this.txtFuelAmount.KeyPress += new KeyPressEventHandler(this.NumericTextBox_KeyPress);
            this.txtRouteRemarks.VisibleChanged += new EventHandler(this.TextBox_VisibleChanged);
            this.chkCheckKM.Text = "Check KM";
            this.chkCheckKM.Location = new Point(8, 176);
            this.chkCheckKM.AutoSize = true;
            this.btnSaveEntry.Text = "Save";
            this.btnSaveEntry.Location = new Point(178, 172);
            this.btnSaveEntry.Click += new EventHandler(this.btnSaveEntry_Click);
            this.btnHide.Text = "Hide";
            this.btnHide.Location = new Point(263, 172);
            this.btnHide.Click += new EventHandler(this.bDelete_Click);
            this.btnRefresh.Text = "Refresh";
            this.btnRefresh.Location = new Point(348, 172);
            this.btnRefresh.Click += new EventHandler(this.btnRefresh_Click);
            this.btnReport.Text = "Report";
            this.btnReport.Location = new Point(433, 172);
            this.btnReport.Click += new EventHandler(this.btnReport_Click);
            this.chkSelectAll.Text = "Select All";
            this.chkSelectAll.Location = new Point(518, 176);
            this.chkSelectAll.AutoSize = true;
            this.chkSelectAll.CheckedChanged += new EventHandler(this.cbxSelectAllStatus_CheckedChanged);
            this.lblPort.Text = "Port";
            this.lblPort.Location = new Point(618, 178);
            this.lblPort.AutoSize = true;
            this.picRotation.Location = new Point(668, 170);
            this.picRotation.Size = new Size(24, 24);
            this.picRotation.SizeMode = PictureBoxSizeMode.StretchImage;
            this.picRotation.Visible = false;
            this.ca316e3f1684328f2c9919e0a52dba92a.Location = new Point(700, 172);
            this.lblBusCount.Location = new Point(720, 178);
            this.lblBusCount.AutoSize = true;
            this.lblLitersFilled.Location = new Point(840, 178);
            this.lblLitersFilled.AutoSize = true;
            this.ca316e3f1684328f2c9919e0a52dba92a.Visible = false;
            this.pnlEntry.Controls.AddRange(new Control[] {
                this.chkCheckKM, this.btnSaveEntry, this.btnHide,
                this.btnRefresh, this.btnReport, this.chkSelectAll,
                this.lblPort, this.picRotation, this.ca316e3f1684328f2c9919e0a52dba92a,
                this.lblBusCount, this.lblLitersFilled });
            this.pnlEntry.Location = new Point(0, 0);
            this.pnlEntry.Size = new Size(1030, 204);
            // grid of the day's entries
            this.colSNo.HeaderText = "SNo";
            this.colSNo.Width = 40;
            this.colHide.HeaderText = "Hide";
            this.colHide.Width = 40;
            this.colFuelId.DataPropertyName = "BFM_ID";
            this.colFuelId.HeaderText = "ID";
            this.colFuelId.Width = 50;
            this.colPump.DataPropertyName = "PM_PumpID";
            this.colPump.HeaderText = "Pump";
            this.colCity.DataPropertyName = "CM_CityID";
            this.colCity.HeaderText = "City";
            this.dgvFuelDetails.Columns.AddRange(new DataGridViewColumn[] {
                this.colSNo, this.colHide, this.colFuelId,
                this.colPump, this.colCity });
            this.dgvFuelDetails.AllowUserToAddRows = false;
            this.dgvFuelDetails.RowHeadersVisible = false;
            this.dgvFuelDetails.Location = new Point(0, 206);
            this.dgvFuelDetails.Size = new Size(1030, 360);
            this.dgvFuelDetails.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.dgvFuelDetails.DataBindingComplete += new DataGridViewBindingCompleteEventHandler(this.DataGridViewForStatus_DataBindingComplete);
            this.dgvFuelDetails.DataError += new DataGridViewDataErrorEventHandler(this.DataGridViewForStatus_RowEvent);
            this.dgvFuelDetails.MouseEnter += new EventHandler(this.Control_MouseEnter);
            this.dgvFuelDetails.MouseLeave += new EventHandler(this.Control_MouseLeave);
            // workers: the day's list (two share the refresh), bus current reading, save
            this.backgroundWorkerLoad.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.backgroundWorkerLoad.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.backgroundWorkerReload.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.backgroundWorkerReload.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.backgroundWorkerDate.DoWork += new DoWorkEventHandler(this.SetCurrentDate);
            this.backgroundWorkerDate.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SetCurrentDateCompleted);
            this.backgroundWorkerSelect.DoWork += new DoWorkEventHandler(this.SelectPetrolPump);
            this.backgroundWorkerSelect.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.SelectPetrolPumpCompleted);
            this.backgroundWorkerInsert.DoWork += new DoWorkEventHandler(this.InsertFuelDetails);
            this.backgroundWorkerInsert.RunWorkerCompleted += new RunWorkerCompletedEventHandler(this.InsertFuelDetailsCompleted);
            // ITSPetrolPump
            this.ClientSize = new Size(1030, 566);
            this.Controls.Add(this.dgvFuelDetails);
            this.Controls.Add(this.pnlEntry);
            this.Text = "Petrol Pump";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += new EventHandler(this.ITSPetrolPump_Load);
            ((ISupportInitialize)(this.dgvFuelDetails)).EndInit();
            this.pnlEntry.ResumeLayout(false);
            this.pnlEntry.PerformLayout();
            this.ResumeLayout(false);
        }
    }

    /// <summary>Window settings the fuel entry window reads (config keys HideSettings, IsInstallerMode; unset: 0).</summary>
    internal static class Global
    {
        /// <summary>
        /// Static initializers run on first use of Global, and both values stay strings; callers
        /// have to convert them.
        /// </summary>
        public static string HideSettings = AppConfig.GetStringConfigKeyValue("HideSettings");
        public static string IsInstallerMode = AppConfig.GetStringConfigKeyValue("IsInstallerMode");
    }

    /// <summary>
    /// The language texts of the program, looked up by key. The language resources are not in this
    /// build, so the texts stay unavailable (empty).
    /// </summary>
    internal static class ITSGlobalization
    {
        /// <summary>
        /// The key is ignored, so every caller gets an empty text whatever it asks for.
        /// </summary>
        public static string GetMessageString(string key) => "";
        public static string GetString(string key) => "";
    }

    /// <summary>Keys of the language texts (ITSGlobalization).</summary>
    internal static class Resource_it
    {
        /// <summary>
        /// Each key is the same as its own name.
        /// </summary>
        public const string DataStillLoading = "DataStillLoading";
        public const string Message = "Message";
    }

    /// <summary>The colour themes of the fuel entry window, numbered as AppShared.Theme (SyteVel.ThemeID).</summary>
    internal enum FormLayout
    {
        /// <summary>
        /// Each member takes its number from AppShared.Theme, so a cast between the two types keeps
        /// the value. Some names differ, for example LightBlue_Grid is Theme.Blue.
        /// </summary>
        LightBlue = AppShared.Theme.LightBlue, Black = AppShared.Theme.Black, LightBlackGreen = AppShared.Theme.Light_sea_green,
        LightBlue_Grid = AppShared.Theme.Blue, LightGreen = AppShared.Theme.Green, LightGreen_Grid = AppShared.Theme.Tea,
        LightOrange = AppShared.Theme.Orange, LightOrange_Grid = AppShared.Theme.Blaze_Orange, Gray = AppShared.Theme.Grey,
        LightBlueYellow = AppShared.Theme.Yellow
    }
}
