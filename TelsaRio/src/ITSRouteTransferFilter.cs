/*
 * A form for choosing how a trip list is filtered: either route mode, with All or RouteTo plus a
 * pickup and a drop-off point, or pickup-point mode, with one pickup point. The constructor copies
 * ITSDatabase.ds_RTPickUpDrop and has update_CityFrom build a distinct, sorted pickup table. That
 * table is bound to two combos, and the first pickup's drop-offs are then passed to update_CityTo.
 * When the user changes the pickup, the drop-off list is filtered again from the copied set.
 * Submit writes a fresh SearchData into AppShared.FilterData and closes the form. Clear closes the
 * form and then resets that shared filter.
 */
using System;
using System.Management;
using System.ComponentModel;
using System.Data;
using System.Data.SqlClient;
using System.Resources;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using ICSharpCode.SharpZipLib.Zip;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using CrystalDecisions.Windows.Forms;
using Newtonsoft.Json;


namespace TelsaRio
{
    public class ITSRouteTransferFilter : System.Windows.Forms.Form
    {
		#region Variables

		//
		// Data variables
		//
		private DataTable dt_FromStation = new DataTable();
        /// <summary>
        /// Working copy of the pickup and drop-off set. Its first table must have the columns
        /// Text_DiemDi, Text_DiemDen, Value_ID and ID_DiemDi, because the filters and distinct
        /// projections below name them.
        /// </summary>
        private DataSet ds_PKDP = new DataSet();
        /// <summary>
        /// Holds the table currently bound to cob_DPStation. Each refresh replaces the whole table
        /// instead of editing it.
        /// </summary>
        private DataTable dt_ToStation = new DataTable();

		//
        // Form Objects
		//
		private IContainer components;
        /// <summary>
        /// Holds the All and RouteTo radio buttons. It is enabled only while route mode is checked.
        /// </summary>
        private System.Windows.Forms.GroupBox grb_RouteType;
        private System.Windows.Forms.RadioButton rd_All;
        private System.Windows.Forms.RadioButton rd_RouteTo;
        private System.Windows.Forms.CheckBox chk_RouteType;
        /// <summary>
        /// Holds the pickup-point combo. Its Enabled state is always the opposite of
        /// grb_RouteType's.
        /// </summary>
        private System.Windows.Forms.GroupBox grb_DepartFromFilter;
        private System.Windows.Forms.CheckBox chk_DepartFromFilter;
        private System.Windows.Forms.ComboBox cob_CityUpDepartFilter;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Holds the pickup and drop-off combos used in route mode. It is enabled and disabled
        /// together with grb_RouteType.
        /// </summary>
        private System.Windows.Forms.GroupBox grb_From;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cob_PKStation;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cob_DPStation;
        private System.Windows.Forms.Button btn_Submit;
        private System.Windows.Forms.Button btn_Cancel;
        private System.Windows.Forms.Button btn_ClearFilter;

		#endregion

		/// <summary>
		/// Setup has to run in this order. InitializeComponent creates the controls and wires their
		/// handlers before anything sets Checked or binds data.
		/// </summary>
		public ITSRouteTransferFilter()
		{
			
			InitializeComponent();

            // Checking this box raises chk_RouteType_CheckedChanged, so the dialog opens in route
            // mode. The pickup-point box is unchecked and its group is disabled.
            this.chk_RouteType.Checked = true;

            // The filtering below works on this copy, so the shared ITSDatabase set is never
            // changed. It is assigned before update_CityFrom because binding the pickup combo can
            // raise cb_CityBox_SelectedIndexChanged, which reads ds_PKDP.
            ds_PKDP = ITSDatabase.ds_RTPickUpDrop.Copy();
            update_CityFrom(ds_PKDP);

            // If a shared color fails, the designer's gray and default colors stay in place.
            try
            {
                this.BackColor = AppShared.FormBackColor;
                this.grb_RouteType.BackColor = AppShared.SearchBackColor;
                this.grb_DepartFromFilter.BackColor = AppShared.SearchBackColor;
            }
            catch { }

        }

        #region Objects Events

        /// <summary>
        /// This handler and chk_DepartFromFilter_CheckedChanged set each other's box to the
        /// opposite value, so exactly one mode is active. The loop stops because setting Checked to
        /// its current value raises no event.
        /// </summary>
        private void chk_RouteType_CheckedChanged(object sender, System.EventArgs e)
		{
            this.chk_DepartFromFilter.Checked = !chk_RouteType.Checked;
            this.grb_DepartFromFilter.Enabled = !chk_RouteType.Checked;
            // Both branches give the two groups the same value as chk_RouteType.Checked. They are
            // enabled in route mode and disabled otherwise.
            if (chk_RouteType.Checked)
            {
                this.grb_RouteType.Enabled = chk_RouteType.Checked;
                this.grb_From.Enabled = chk_RouteType.Checked;
            }
            else
            {
                this.grb_RouteType.Enabled = false;
                this.grb_From.Enabled = false;
            }
        }

        /// <summary>
        /// Mirror of chk_RouteType_CheckedChanged. Checking this box turns route mode off, disables
        /// its two groups and enables the pickup-point group.
        /// </summary>
        private void chk_DepartFromFilter_CheckedChanged(object sender, EventArgs e)
        {
            this.chk_RouteType.Checked = !chk_DepartFromFilter.Checked;
            this.grb_RouteType.Enabled = !chk_DepartFromFilter.Checked;
            this.grb_From.Enabled = !chk_DepartFromFilter.Checked;
            if (chk_DepartFromFilter.Checked)
            {
                this.grb_DepartFromFilter.Enabled = chk_DepartFromFilter.Checked;
                // The early return skips the line below, which disables the group when this box is
                // cleared.
                return;
            }
            this.grb_DepartFromFilter.Enabled = false;
        }

        /// <summary>
        /// Closes without touching AppShared.FilterData, so whatever filter was in place before the
        /// form opened stays in effect.
        /// </summary>
        private void btn_Cancel_Click(object sender, System.EventArgs e)
		{
			Close();
        }

        #endregion

        #region Update From Object

        /// <summary>
        /// Fills both pickup combos with distinct (Text_DiemDi, Value_ID) pairs sorted by name. It
        /// then seeds the drop-off combo from the first pickup. If the set has no tables, the
        /// combos keep their designer items.
        /// </summary>
        private void update_CityFrom(DataSet ds_ColorTrip)
        {

            // Clearing happens before the table-count check. So when the set has no tables, the
            // current pickup table is still emptied even though nothing is rebound.
            this.dt_FromStation.Rows.Clear();
            if (ds_ColorTrip.Tables.Count == 0) { return; }
            try
            {
                string[] columns = { "Text_DiemDi", "Value_ID" };
                this.dt_FromStation = new DataTable();
                // The work is done on a copy, so setting DefaultView properties never changes the
                // working set.
                DataTable dt = ds_ColorTrip.Tables[0].Copy();
                // The distinct flag drops rows that repeat the same pickup name and ID. For
                // example, three routes from one point give one entry.
                this.dt_FromStation = dt.DefaultView.ToTable(true, columns);
                // ToTable with no arguments copies rows in view order. Sorting the view and then
                // materializing it makes the bound table itself ordered by pickup name.
                this.dt_FromStation.DefaultView.Sort = "Text_DiemDi";
                this.dt_FromStation = this.dt_FromStation.DefaultView.ToTable();
                this.cob_PKStation.DataSource = this.dt_FromStation;
                this.cob_PKStation.DisplayMember = "Text_DiemDi";
                this.cob_PKStation.ValueMember = "Value_ID";
                // Both combos are bound to the same table, so they share one CurrencyManager in
                // the form's BindingContext. Choosing a pickup in either combo moves the selection
                // in the other.
                this.cob_CityUpDepartFilter.DataSource = this.dt_FromStation;
                this.cob_CityUpDepartFilter.DisplayMember = "Text_DiemDi";
                this.cob_CityUpDepartFilter.ValueMember = "Value_ID";
                if (this.dt_FromStation.Rows.Count > 0)
                {
                    // The first sorted pickup decides the initial drop-off list. That list is the
                    // rows whose ID_DiemDi equals this value.
                    int cityID_From = AppShared.ConvertToInt32(this.dt_FromStation.Rows[0]["Value_ID"]);
                    this.dt_ToStation = ds_PKDP.Tables[0].Copy();
                    // If the first table has no rows, the unfiltered empty copy goes to
                    // update_CityTo, and the drop-off combo ends up bound to an empty list.
                    if (this.dt_ToStation.Rows.Count > 0)
                    {
                        this.dt_ToStation = ds_PKDP.Tables[0].Copy();
                        // The ID is an int turned into text, so the RowFilter expression needs no
                        // quoting.
                        this.dt_ToStation.DefaultView.RowFilter = "ID_DiemDi=" + cityID_From.ToString();
                        this.dt_ToStation = this.dt_ToStation.DefaultView.ToTable();
                    }
                    update_CityTo(this.dt_ToStation);
                }
            }
            catch (Exception ex)
            {
                // A failure part-way through leaves any combo bindings made before the exception
                // in place.
                AppShared.SetErrorLog("update_CityFrom - " + ex.ToString());
            }
        }

        /// <summary>
        /// Builds the drop-off list from whatever rows the caller has already filtered. It keeps
        /// distinct (Text_DiemDen, Value_ID) pairs sorted by name. Any failure is logged, and the
        /// combo keeps its previous binding.
        /// </summary>
        private void update_CityTo(DataTable dt_ColorTrip)
        {
            try
            {
                DataTable dt = dt_ColorTrip.Copy();
                string[] columns = { "Text_DiemDen", "Value_ID" };
                this.dt_ToStation = new DataTable();
                // Rows are kept distinct on name and ID together. Two rows with the same
                // Text_DiemDen but different Value_ID both appear, and the same name is then
                // listed twice.
                this.dt_ToStation = dt_ColorTrip.DefaultView.ToTable(true, columns);
                // Like the pickup list, the view is sorted and then turned into a table, so the
                // bound rows themselves are in name order.
                this.dt_ToStation.DefaultView.Sort = "Text_DiemDen";
                this.dt_ToStation = this.dt_ToStation.DefaultView.ToTable();
                this.cob_DPStation.DataSource = this.dt_ToStation;
                this.cob_DPStation.DisplayMember = "Text_DiemDen";
                this.cob_DPStation.ValueMember = "Value_ID";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("update_CityTo - " + ex.ToString());
            }
        }

        #endregion

        #region Button Click

        /// <summary>
        /// Wired to cob_PKStation.SelectedIndexChanged. It also runs whenever binding or the shared
        /// pickup selection moves that combo's position.
        /// </summary>
        private void cb_CityBox_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            int cityFrom = AppShared.ConvertToInt32(cob_PKStation.SelectedValue);
            // When the source set is empty, the previous dt_ToStation is rebound unchanged.
            if (ds_PKDP.Tables.Count > 0 && ds_PKDP.Tables[0].Rows.Count > 0)
            {
                // A fresh copy is taken each time. That way the new RowFilter starts from all rows
                // and does not narrow the result of the previous filter.
                this.dt_ToStation = ds_PKDP.Tables[0].Copy();
                // A pickup value that cannot be converted still yields a number from
                // ConvertToInt32. If that number matches no ID_DiemDi, the drop-off list ends up
                // empty.
                this.dt_ToStation.DefaultView.RowFilter = "ID_DiemDi=" + cityFrom.ToString();
                this.dt_ToStation = this.dt_ToStation.DefaultView.ToTable();
            }
            // The drop-off combo is rebound even when nothing was filtered, so its list always
            // matches dt_ToStation.
            update_CityTo(this.dt_ToStation);
        }

        /// <summary>
        /// Replaces the shared filter with a new object instead of editing the old one. FilterType
        /// is set only for the checked mode. RouteType starts at All, so a radio state with neither
        /// button checked still stores All.
        /// </summary>
        private void btn_Submit_Click(object sender, System.EventArgs e)
        {
            // A new instance is assigned instead of editing the current one. Code still holding
            // the old reference keeps the values it had.
            AppShared.FilterData = new TelsaRio.Class.Properties.SearchData();

            AppShared.FilterData.RouteType = AppShared.RouteType.All;
            if (chk_RouteType.Checked)
            {
                // Main marks route mode. The route type and the pickup and drop-off IDs are the
                // values that apply.
                AppShared.FilterData.FilterType = AppShared.Main_SubRoute_DepartFrom.Main;
                if (rd_All.Checked)
                {
                    AppShared.FilterData.RouteType = AppShared.RouteType.All;
                }
                else if (rd_RouteTo.Checked)
                {
                    AppShared.FilterData.RouteType = AppShared.RouteType.RouteTo;
                }
            }
            else if (chk_DepartFromFilter.Checked)
            {
                // DepartFrom marks pickup-point mode. DepartFromCityID is the value that applies.
                AppShared.FilterData.FilterType = AppShared.Main_SubRoute_DepartFrom.DepartFrom;
            }

            // All three city IDs are stored whichever mode is active. Readers of FilterData must
            // use FilterType to decide which IDs apply.
            AppShared.FilterData.FromCityID = AppShared.ConvertToInt32(cob_PKStation.SelectedValue);
            AppShared.FilterData.ToCityID = AppShared.ConvertToInt32(cob_DPStation.SelectedValue);
            // Because the two pickup combos share their selection position, DepartFromCityID
            // normally equals FromCityID.
            AppShared.FilterData.DepartFromCityID = AppShared.ConvertToInt32(cob_CityUpDepartFilter.SelectedValue);
            // Closing goes through the Cancel handler, so both buttons share one close path.
            btn_Cancel_Click(this.btn_Cancel, new EventArgs());
        }

        /// <summary>
        /// The reset runs after Close returns, so anything that runs while the form closes still
        /// sees the previous filter.
        /// </summary>
        private void btn_ClearFilter_Click(object sender, EventArgs e)
        {
            // Closing first and resetting afterwards means Clear and Cancel differ only by the
            // reset of AppShared.FilterData.
            this.Close();
            AppShared.FilterData = new TelsaRio.Class.Properties.SearchData();
        }

        #endregion

        #region KeyPress

        /// <summary>
        /// Arrow keys move focus between the controls in screen order, apart from the tab order.
        /// These handlers are attached in InitializeComponent.
        /// </summary>
        private void rd_All_KeyDown(object sender, KeyEventArgs e)
        {
            // Only Right is handled. Other keys keep their default radio-button behaviour.
            if (e.KeyCode == Keys.Right)
            {
                this.rd_RouteTo.Focus();
            }
        }

        /// <summary>
        /// Down jumps to the pickup-point combo. When that group is disabled, the combo cannot take
        /// focus, so focus does not move.
        /// </summary>
        private void rd_RouteTo_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.cob_CityUpDepartFilter.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                this.rd_All.Focus();
            }
        }

        /// <summary>
        /// Down goes to the route-mode pickup combo and Up goes back to RouteTo. Either move does
        /// nothing when the target sits in a disabled group.
        /// </summary>
        private void cob_CityUpDepartFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.cob_PKStation.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.rd_RouteTo.Focus();
            }
        }

        /// <summary>
        /// KeyDown handler for cob_PKStation. It sits between the pickup-point combo above and the
        /// drop-off combo below.
        /// </summary>
        private void cob_CityUpFilter_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.cob_DPStation.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.cob_CityUpDepartFilter.Focus();
            }
        }

        /// <summary>
        /// KeyDown handler for cob_DPStation. Down leaves the list for the Submit button.
        /// </summary>
        private void cob_CityDown_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.btn_Submit.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.cob_PKStation.Focus();
            }
        }

        /// <summary>
        /// From the route-mode box, Down moves to the pickup-point box. Up is not handled.
        /// </summary>
        private void chk_RouteType_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                this.chk_DepartFromFilter.Focus();
            }
        }

        /// <summary>
        /// Despite its name, this is the KeyDown handler for chk_DepartFromFilter.
        /// </summary>
        private void cb_DepartFormCityName_CheckedChanged(object sender, KeyEventArgs e)
        {
            // Down goes to the pickup-point combo and Up goes back to the route-mode box.
            if (e.KeyCode == Keys.Down)
            {
                this.cob_CityUpDepartFilter.Focus();
            }
            if (e.KeyCode == Keys.Up)
            {
                this.chk_RouteType.Focus();
            }
        }

        #endregion

        #region Dispose/Lib Dispose Components

        /// <summary>
        /// Disposes only the designer component container. The DataTables and DataSet held in
        /// fields are not disposed here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // When disposing is false, only the base class cleanup runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Form variable initialiser

        /// <summary>
        /// Creates the controls, and each combo starts with one placeholder item that data binding
        /// later replaces. It wires the CheckedChanged, SelectedIndexChanged and KeyDown handlers
        /// the rest of the class relies on. It also sets KeyPreview so the form receives key events
        /// before the focused control.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSRouteTransferFilter));
            this.grb_RouteType = new System.Windows.Forms.GroupBox();
            this.rd_RouteTo = new System.Windows.Forms.RadioButton();
            this.rd_All = new System.Windows.Forms.RadioButton();
            this.chk_RouteType = new System.Windows.Forms.CheckBox();
            this.grb_DepartFromFilter = new System.Windows.Forms.GroupBox();
            this.label7 = new System.Windows.Forms.Label();
            this.cob_CityUpDepartFilter = new System.Windows.Forms.ComboBox();
            this.chk_DepartFromFilter = new System.Windows.Forms.CheckBox();
            this.grb_From = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.cob_DPStation = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.cob_PKStation = new System.Windows.Forms.ComboBox();
            this.btn_Submit = new System.Windows.Forms.Button();
            this.btn_Cancel = new System.Windows.Forms.Button();
            this.btn_ClearFilter = new System.Windows.Forms.Button();
            this.grb_RouteType.SuspendLayout();
            this.grb_DepartFromFilter.SuspendLayout();
            this.grb_From.SuspendLayout();
            this.SuspendLayout();
            // 
            // grb_RouteType
            // 
            this.grb_RouteType.BackColor = System.Drawing.Color.Gray;
            this.grb_RouteType.Controls.Add(this.rd_RouteTo);
            this.grb_RouteType.Controls.Add(this.rd_All);
            this.grb_RouteType.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grb_RouteType.ForeColor = System.Drawing.Color.White;
            this.grb_RouteType.Location = new System.Drawing.Point(8, 10);
            this.grb_RouteType.Name = "grb_RouteType";
            this.grb_RouteType.Size = new System.Drawing.Size(304, 50);
            this.grb_RouteType.TabIndex = 0;
            this.grb_RouteType.TabStop = false;
            this.grb_RouteType.Text = "Chọn xe";
            // 
            // rd_RouteTo
            // 
            this.rd_RouteTo.AutoSize = true;
            this.rd_RouteTo.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd_RouteTo.Location = new System.Drawing.Point(155, 13);
            this.rd_RouteTo.Name = "rd_RouteTo";
            this.rd_RouteTo.Size = new System.Drawing.Size(76, 26);
            this.rd_RouteTo.TabIndex = 1;
            this.rd_RouteTo.TabStop = true;
            this.rd_RouteTo.Text = "Xe đến";
            this.rd_RouteTo.UseVisualStyleBackColor = true;
            this.rd_RouteTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rd_RouteTo_KeyDown);
            // 
            // rd_All
            // 
            this.rd_All.AutoSize = true;
            this.rd_All.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.rd_All.Location = new System.Drawing.Point(37, 13);
            this.rd_All.Name = "rd_All";
            this.rd_All.Size = new System.Drawing.Size(49, 26);
            this.rd_All.TabIndex = 0;
            this.rd_All.TabStop = true;
            this.rd_All.Text = "Cả";
            this.rd_All.UseVisualStyleBackColor = true;
            this.rd_All.KeyDown += new System.Windows.Forms.KeyEventHandler(this.rd_All_KeyDown);
            // 
            // chk_RouteType
            // 
            this.chk_RouteType.AutoSize = true;
            this.chk_RouteType.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_RouteType.Location = new System.Drawing.Point(16, 68);
            this.chk_RouteType.Name = "chk_RouteType";
            this.chk_RouteType.Size = new System.Drawing.Size(135, 26);
            this.chk_RouteType.TabIndex = 1;
            this.chk_RouteType.Text = "Chọn xe (đến)";
            this.chk_RouteType.UseVisualStyleBackColor = true;
            this.chk_RouteType.CheckedChanged += new System.EventHandler(this.chk_RouteType_CheckedChanged);
            this.chk_RouteType.KeyDown += new System.Windows.Forms.KeyEventHandler(this.chk_RouteType_KeyDown);
            // 
            // grb_DepartFromFilter
            // 
            this.grb_DepartFromFilter.BackColor = System.Drawing.Color.Gray;
            this.grb_DepartFromFilter.Controls.Add(this.label7);
            this.grb_DepartFromFilter.Controls.Add(this.cob_CityUpDepartFilter);
            this.grb_DepartFromFilter.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grb_DepartFromFilter.ForeColor = System.Drawing.Color.White;
            this.grb_DepartFromFilter.Location = new System.Drawing.Point(8, 100);
            this.grb_DepartFromFilter.Name = "grb_DepartFromFilter";
            this.grb_DepartFromFilter.Size = new System.Drawing.Size(304, 50);
            this.grb_DepartFromFilter.TabIndex = 10;
            this.grb_DepartFromFilter.TabStop = false;
            this.grb_DepartFromFilter.Text = "Chọn xe";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(9, 17);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(51, 18);
            this.label7.TabIndex = 1;
            this.label7.Text = "Điểm đi:";
            // 
            // cob_CityUpDepartFilter
            // 
            this.cob_CityUpDepartFilter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cob_CityUpDepartFilter.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cob_CityUpDepartFilter.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cob_CityUpDepartFilter.FormattingEnabled = true;
            this.cob_CityUpDepartFilter.Items.AddRange(new object[] {
            "****"});
            this.cob_CityUpDepartFilter.Location = new System.Drawing.Point(65, 13);
            this.cob_CityUpDepartFilter.Name = "cob_CityUpDepartFilter";
            this.cob_CityUpDepartFilter.Size = new System.Drawing.Size(231, 26);
            this.cob_CityUpDepartFilter.TabIndex = 0;
            this.cob_CityUpDepartFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cob_CityUpDepartFilter_KeyDown);
            // 
            // chk_DepartFromFilter
            // 
            this.chk_DepartFromFilter.AutoSize = true;
            this.chk_DepartFromFilter.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chk_DepartFromFilter.Location = new System.Drawing.Point(16, 158);
            this.chk_DepartFromFilter.Name = "chk_DepartFromFilter";
            this.chk_DepartFromFilter.Size = new System.Drawing.Size(151, 26);
            this.chk_DepartFromFilter.TabIndex = 11;
            this.chk_DepartFromFilter.Text = "Chọn điểm đón";
            this.chk_DepartFromFilter.UseVisualStyleBackColor = true;
            this.chk_DepartFromFilter.CheckedChanged += new System.EventHandler(this.chk_DepartFromFilter_CheckedChanged);
            this.chk_DepartFromFilter.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cb_DepartFormCityName_CheckedChanged);
            // 
            // grb_From
            // 
            this.grb_From.BackColor = System.Drawing.Color.Gray;
            this.grb_From.Controls.Add(this.label2);
            this.grb_From.Controls.Add(this.cob_DPStation);
            this.grb_From.Controls.Add(this.label1);
            this.grb_From.Controls.Add(this.cob_PKStation);
            this.grb_From.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grb_From.ForeColor = System.Drawing.Color.White;
            this.grb_From.Location = new System.Drawing.Point(8, 190);
            this.grb_From.Name = "grb_From";
            this.grb_From.Size = new System.Drawing.Size(304, 96);
            this.grb_From.TabIndex = 13;
            this.grb_From.TabStop = false;
            this.grb_From.Text = "Lịch trình";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(7, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(87, 18);
            this.label2.TabIndex = 9;
            this.label2.Text = "Điểm đến:";
            // 
            // cob_DPStation
            // 
            this.cob_DPStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cob_DPStation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cob_DPStation.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cob_DPStation.FormattingEnabled = true;
            this.cob_DPStation.Items.AddRange(new object[] {
            "****"});
            this.cob_DPStation.Location = new System.Drawing.Point(100, 48);
            this.cob_DPStation.Name = "cob_DPStation";
            this.cob_DPStation.Size = new System.Drawing.Size(196, 26);
            this.cob_DPStation.TabIndex = 8;
            this.cob_DPStation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cob_CityDown_KeyDown);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(90, 18);
            this.label1.TabIndex = 7;
            this.label1.Text = "Điểm đi:";
            // 
            // cob_PKStation
            // 
            this.cob_PKStation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cob_PKStation.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cob_PKStation.Font = new System.Drawing.Font("Times New Roman", 10.8F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cob_PKStation.FormattingEnabled = true;
            this.cob_PKStation.Items.AddRange(new object[] {
            "****"});
            this.cob_PKStation.Location = new System.Drawing.Point(100, 15);
            this.cob_PKStation.Name = "cob_PKStation";
            this.cob_PKStation.Size = new System.Drawing.Size(196, 26);
            this.cob_PKStation.TabIndex = 6;
            this.cob_PKStation.SelectedIndexChanged += new System.EventHandler(this.cb_CityBox_SelectedIndexChanged);
            this.cob_PKStation.KeyDown += new System.Windows.Forms.KeyEventHandler(this.cob_CityUpFilter_KeyDown);
            // 
            // btn_Submit
            // 
            this.btn_Submit.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Submit.Location = new System.Drawing.Point(12, 300);
            this.btn_Submit.Name = "btn_Submit";
            this.btn_Submit.Size = new System.Drawing.Size(145, 35);
            this.btn_Submit.TabIndex = 2;
            this.btn_Submit.Text = "Tìm kiếm";
            this.btn_Submit.UseVisualStyleBackColor = true;
            this.btn_Submit.Click += new System.EventHandler(this.btn_Submit_Click);
            // 
            // btn_Cancel
            // 
            this.btn_Cancel.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_Cancel.Location = new System.Drawing.Point(163, 337);
            this.btn_Cancel.Name = "btn_Cancel";
            this.btn_Cancel.Size = new System.Drawing.Size(145, 35);
            this.btn_Cancel.TabIndex = 3;
            this.btn_Cancel.Text = "Đóng";
            this.btn_Cancel.UseVisualStyleBackColor = true;
            this.btn_Cancel.Click += new System.EventHandler(this.btn_Cancel_Click);
            // 
            // btn_ClearFilter
            // 
            this.btn_ClearFilter.Font = new System.Drawing.Font("Times New Roman", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btn_ClearFilter.Location = new System.Drawing.Point(12, 337);
            this.btn_ClearFilter.Name = "btn_ClearFilter";
            this.btn_ClearFilter.Size = new System.Drawing.Size(145, 35);
            this.btn_ClearFilter.TabIndex = 4;
            this.btn_ClearFilter.Text = "Bỏ lọc tìm";
            this.btn_ClearFilter.UseVisualStyleBackColor = true;
            this.btn_ClearFilter.Click += new System.EventHandler(this.btn_ClearFilter_Click);
            // 
            // ITSRouteTransferFilter
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(322, 384);
            this.Controls.Add(this.btn_ClearFilter);
            this.Controls.Add(this.btn_Cancel);
            this.Controls.Add(this.btn_Submit);
            this.Controls.Add(this.grb_From);
            this.Controls.Add(this.chk_DepartFromFilter);
            this.Controls.Add(this.grb_DepartFromFilter);
            this.Controls.Add(this.chk_RouteType);
            this.Controls.Add(this.grb_RouteType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ITSRouteTransferFilter";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Thông tin tìm kiếm";
            this.grb_RouteType.ResumeLayout(false);
            this.grb_RouteType.PerformLayout();
            this.grb_DepartFromFilter.ResumeLayout(false);
            this.grb_DepartFromFilter.PerformLayout();
            this.grb_From.ResumeLayout(false);
            this.grb_From.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

    }
}
