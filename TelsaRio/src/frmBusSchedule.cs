/*
 * Shows and saves the bus schedule for one route, route time and journey date taken from the
 * booking variables passed to the constructor. The constructor loads driver, conductor and
 * pickup-man lists and the schedule rows, then fills paraObj, whose route, time and date the
 * heading labels display. The Load handler adds one sub-city label and two text boxes per schedule
 * row, named by row index, and fills the bus and crew fields from the first row. Leave, KeyPress
 * and TextChanged handlers resolve typed names to IDs kept in control Tag values. Save reads those
 * controls back by name and sends one insert call per row.
 */
using TelsaRio.Class;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmBusSchedule : Form
    {
        /// <summary>
        /// Filled by GetBusSchduleData and read again at save time for ScheduleDate, VerifyCall and
        /// PSI_IsSameDay, so fetch and save use the same parameters.
        /// </summary>
        TelsaRio.Class.Properties.dbParameters paraObj = new TelsaRio.Class.Properties.dbParameters();
        TelsaRio.Class.Properties.PROP_CurBookingVars objCurBook = new TelsaRio.Class.Properties.PROP_CurBookingVars();
       
        DataTable dtData = new DataTable();
        DataSet dsData = new DataSet();
        
        /// <summary>
        /// A single insert object is reused for every row in the save loop; each iteration
        /// overwrites only the per-row fields (sub-city, pickup man, phone), and the shared fields
        /// set before the loop carry through.
        /// </summary>
        TelsaRio.Class.Properties.InsertBusSchedule objInsert = new TelsaRio.Class.Properties.InsertBusSchedule();

        /// <summary>
        /// The result set's table 0 is copied into dtDriverID and table 2 into dtPickupman; these
        /// copies feed all autocomplete lists and the name-to-phone lookups.
        /// </summary>
        DataSet dsDriverConductorPickupman = new DataSet();
        DataTable dtDriverID = new DataTable();
        DataTable dtPickupman = new DataTable();
        DataTable dtMessage = new DataTable();
        DataTable dtSaveResult = new DataTable();

        /// <summary>
        /// Order matters here: styling runs before Load adds the per-row controls, so those
        /// controls are not restyled by FormFormating, and the three heading labels are set only
        /// after GetBusSchduleData has copied the route, time and date into paraObj.
        /// </summary>
        public frmBusSchedule(TelsaRio.Class.Properties.PROP_CurBookingVars Paraobj)
        {
            InitializeComponent();
            // Sets the outer size after InitializeComponent, overriding the designer's client
            // size.
            this.Size = new Size(913, 652);
            
            objCurBook = Paraobj;
            
            FormFormating();

            GetDriverConductorPickupman();

            GetBusSchduleData();

            // Reads paraObj, not Paraobj, so this must stay after GetBusSchduleData; the date
            // shown is the yyyy-MM-dd string built there.
            lblHeader.Text = "ROUTE ID :" + paraObj.RM_RouteID;
            lblRouteTime.Text = "ROUTE TIME :" + paraObj.RT_RouteTimeID;
            lblDate.Text = "DATE :" + paraObj.BS_ScheduleDate;
            
            lblTrip_Express.Font = new Font(AppShared.FontName, 9, FontStyle.Bold, GraphicsUnit.Point, 0);

        }
        #region get Driver,conductor,pickupman
        public void GetDriverConductorPickupman()
        {
            try
            {                
                dsDriverConductorPickupman = ITSDatabase.GetDriverConductorPickupman();
                // Only checks that some table exists, then indexes tables 0 and 2; any exception
                // is logged, and the lists keep their previous content (empty DataTables on first
                // call), so autocomplete and lookups return nothing.
                if (dsDriverConductorPickupman.Tables.Count > 0)
                {
                    // Copy detaches the tables from the returned DataSet, so later DefaultView
                    // filtering here does not affect that set.
                    dtDriverID = dsDriverConductorPickupman.Tables[0].Copy(); //01-dtDriverID
                    dtPickupman = dsDriverConductorPickupman.Tables[2].Copy(); //03-dtPickupman
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetDriverConductorPickupman:" + ex.Message);
            }
        }
        #endregion
        #region getBusSchedule
        public void GetBusSchduleData()
        {
            try
            {
                // Every fetch parameter comes from the booking variables; the date is formatted as
                // yyyy-MM-dd, so a journey start of 5 March 2024 is sent as "2024-03-05".
                paraObj.CM_CompanyID = objCurBook.CM_CompanyID;
                paraObj.JM_JourneyFrom = objCurBook.RTM_FromCityID;
                paraObj.JM_JourneyTo = objCurBook.RTM_ToCityID;
                paraObj.RM_RouteID = objCurBook.RM_RouteID;
                paraObj.RT_RouteTimeID = objCurBook.RT_RouteTimeID;
                paraObj.BS_ScheduleDate = objCurBook.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                // This VerifyCall value stays in paraObj and is later passed to every insert call.
                paraObj.VerifyCall = "Fetch";
                paraObj.PSI_IsSameDay = objCurBook.PSI_IsSameDay;
                // If this throws, the error is logged and dtData stays as it was, normally empty,
                // which makes Load show the not-found label.
                dtData = ITSDatabase.GetBusSchedule(paraObj); 
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("GetBusSchduleData:" + ex.Message);
            }
        }
        #endregion

        #region Form Color Function
        /// <summary>
        /// Recursively collects controls whose runtime type equals type exactly, so derived types
        /// do not match; each child's descendants come first in the sequence, followed by the
        /// direct children.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }
        /// <summary>
        /// Because GetAll matches exact types, each cast in these loops succeeds; a Panel pass, for
        /// example, reaches pnlHeading, pnlHeader, pnlPicker and the nested pnlButtons.
        /// </summary>
        public void FormFormating()
        {

            this.BackColor = AppShared.SearchBackColor;
            // Labels, buttons, group boxes, radio buttons and check boxes get PanelFromBackColor
            // as text colour, while panels get SearchForeColor; all share SearchBackColor and a
            // 9-point font in AppShared.FontName.
            foreach (Label c in GetAll(this, typeof(Label)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.PanelFromBackColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Regular);
            }

            foreach (Button c in GetAll(this, typeof(Button)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.PanelFromBackColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Bold);
            }

            foreach (GroupBox c in GetAll(this, typeof(GroupBox)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.PanelFromBackColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Bold);
            }

            foreach (Panel c in GetAll(this, typeof(Panel)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.SearchForeColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Regular);
            }

            foreach (RadioButton c in GetAll(this, typeof(RadioButton)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.PanelFromBackColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Regular);
            }
            foreach (CheckBox c in GetAll(this, typeof(CheckBox)))
            {
                c.BackColor = AppShared.SearchBackColor;
                c.ForeColor = AppShared.PanelFromBackColor;
                c.Font = new Font(AppShared.FontName, 9, FontStyle.Regular);
            }
        }

        #endregion

        #region Button Click
        void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        #endregion

        #region SetFocusForInterlockedControl
        /// <summary>
        /// Attached only to the per-row text boxes created in Load; Enter or Up moves focus forward
        /// with wrapping and nested containers included, and F1 sends a Tab key.
        /// </summary>
        private void form_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Up)
            {
                // Arguments are forward, not tab-stop-only, nested, wrap; the returned flag is not
                // used.
                bool res = this.SelectNextControl((Control)sender, true, false, true, true);
            }
            if (e.KeyCode.Equals(Keys.F1))
            {
                SendKeys.Send("{TAB}");
            }
        }

        /// <summary>
        /// Attached to the designer text boxes; Enter resets the sender's background to white,
        /// marks the key handled and sends Tab to advance focus.
        /// </summary>
        public void SetFocusNextControl(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                ((Control)sender).BackColor = Color.White;
                SendKeys.Send("{TAB}");
            }

            if (e.KeyCode.Equals(Keys.F1))
            {
                e.Handled = true;
                // F1 recolors the sender only when it is not a Button, then advances focus the
                // same way as Enter.
                if (sender.GetType() != btnSave.GetType())
                {
                    ((Control)sender).BackColor = Color.White;
                }

                SendKeys.Send("{TAB}");
            }
        }
            
        #endregion

        #region Form Events
        private void frmNewBusSchedule_Load(object sender, EventArgs e)
        {
            try
            {
                // The loader image is shown on entry; this handler does not hide it again.
                pbxBusLoader.Visible = true;
                // An empty result only reveals the not-found label; the bus and crew fields then
                // keep the designer's empty text and get no autocomplete lists.
                if (dtData.Rows.Count == 0)
                    lblNotFound.Visible = true;

                if (dtData.Rows.Count > 0)
                {
                    // Each schedule row gets a sub-city label and two text boxes spaced 44 pixels
                    // apart; for i = 2 the label sits at y = 104 + 88 = 192 and the boxes at y =
                    // 193. The names "lbl", "txtPicker" and "txtPMMobileNo" plus the row index are
                    // how the save handler finds them again.
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        Label lbl = new Label();
                        TextBox txtPicker = new TextBox();
                        TextBox txtMobile = new TextBox();

                        lbl.Name = "lbl" + System.Convert.ToString(i);
                        lbl.Location = new Point(60, 104 + i * 44);
                        lbl.Size = new Size(120, 44);
                        lbl.Text = AppShared.SafeString(dtData.Rows[i]["SCM_SubCityName"]);
                        // The sub-city ID in the label Tag becomes SubCityID in the insert call
                        // for this row.
                        lbl.Tag = AppShared.SafeString(dtData.Rows[i]["SCM_SubCityID"]);

                        lbl.ForeColor = AppShared.PanelFromBackColor;
                        pnlPicker.Controls.Add(lbl);                       

                        txtPicker.Name = "txtPicker" + System.Convert.ToString(i);
                        txtPicker.Size = new Size(350, 45);
                        txtPicker.Location = new Point(182, 105 + i * 44);
                        // TextChanged is wired before Text is assigned below, so setting the saved
                        // pickup-man name already runs the lookup and puts the matching ID (or 0)
                        // into the Tag before the user types.
                        txtPicker.TextChanged += new EventHandler(txtPicker_TextChanged);
                        txtPicker.KeyDown += new KeyEventHandler(form_KeyDown);
                        txtPicker.Leave += new EventHandler(txtPicker_Leave);
                        txtPicker.Text = AppShared.SafeString(dtData.Rows[i]["PM_PickManName"]);
                        txtPicker.CharacterCasing = CharacterCasing.Upper;
                        txtPicker.TextAlign = HorizontalAlignment.Center;
                        txtPicker.BorderStyle = BorderStyle.FixedSingle;
                        // Each row gets its own freshly built collection of pickup-man names from
                        // dtPickupman.
                        txtPicker.AutoCompleteCustomSource = AutoCompletList();
                        txtPicker.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                        txtPicker.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        pnlPicker.Controls.Add(txtPicker);

                        txtMobile.Name = "txtPMMobileNo" + System.Convert.ToString(i);
                        txtMobile.Size = new Size(130, 45);
                        txtMobile.Location = new Point(652, 105 + i * 44);
                        txtMobile.KeyDown += new KeyEventHandler(form_KeyDown);
                        txtMobile.Text = AppShared.SafeString(dtData.Rows[i]["PMM_MobilePhone"]); 
                        txtMobile.CharacterCasing = CharacterCasing.Upper;
                        txtMobile.TextAlign = HorizontalAlignment.Center;
                        txtMobile.BorderStyle = BorderStyle.FixedSingle;
                        // Suggests the PM_PhoneNo column of the pickup-man list for this box.
                        txtMobile.AutoCompleteCustomSource = Load_PickupManMobile();
                        txtMobile.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                        txtMobile.AutoCompleteSource = AutoCompleteSource.CustomSource;
                        pnlPicker.Controls.Add(txtMobile);
                    }

                    // Header fields, bus and crew values are taken from the first schedule row
                    // only.
                    lblScheduleDate.Text = AppShared.SafeString(dtData.Rows[0]["BS_ScheduleDate"]);
                    lblCount.Text = AppShared.SafeString(dtData.Rows[0]["Count"]);

                    // When the schedule carries no bus name, the first entry of
                    // AppShared.dttxtBusNumber is used as the bus and its ID goes into the Tag
                    // read by save.
                    if (AppShared.SafeString(dtData.Rows[0]["PersonalName"]) == "")
                    {
                      DataTable   dtBus = new DataTable();
                      DataView dv = AppShared.dttxtBusNumber.Copy().DefaultView;
                      dtBus = dv.ToTable(false, "PersonalName", "PersonalID");
                      txtbusid.Text = AppShared.SafeString(dtBus.Rows[0]["PersonalName"]);
                      txtbusid.Tag = AppShared.SafeString(dtBus.Rows[0]["PersonalID"]);                        
                    }
                    else
                    {
                        txtbusid.Text = AppShared.SafeString(dtData.Rows[0]["PersonalName"]);
                        txtbusid.Tag = AppShared.SafeString(dtData.Rows[0]["PersonalID"]);
                    }
                   
                    txtDriver1.Text = AppShared.SafeString(dtData.Rows[0]["DriverName1"]);
                    txtDriver2.Text = AppShared.SafeString(dtData.Rows[0]["DriverName2"]);
                    txtDriverMob.Text = AppShared.SafeString(dtData.Rows[0]["PickManMobilePhone"]);
                    txtConductorName.Text = AppShared.SafeString(dtData.Rows[0]["Conductor"]);
                    txtConductorMobile.Text = AppShared.SafeString(dtData.Rows[0]["ConductorMobile"]);
                    txtbusid.AutoCompleteCustomSource = LoadAutoComplete();
                    txtbusid.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtbusid.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtDriver1.AutoCompleteCustomSource = Load_Driver1();
                    txtDriver1.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtDriver1.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtDriver2.AutoCompleteCustomSource = Load_Driver2();
                    txtDriver2.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtDriver2.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtConductorName.AutoCompleteCustomSource = Load_ConductorName();
                    txtConductorName.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtConductorName.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // Both mobile boxes get the driver phone list (DM_PhoneNo), built separately
                    // for each box.
                    txtDriverMob.AutoCompleteCustomSource = Load_MobileNo();
                    txtDriverMob.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtDriverMob.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    txtConductorMobile.AutoCompleteCustomSource = Load_MobileNo();
                    txtConductorMobile.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
                    txtConductorMobile.AutoCompleteSource = AutoCompleteSource.CustomSource;

                    // Focus starts on the bus box, the lowest tab index in the picker panel.
                    txtbusid.Focus();



                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("frmNewBusSchedule_Load:" + ex.Message);
            }
        }
        /// <summary>
        /// Builds the bus-name suggestion list from a copy of AppShared.dttxtBusNumber; being
        /// static, it relies only on that shared table.
        /// </summary>
        public static AutoCompleteStringCollection LoadAutoComplete()
        {
            DataTable dtAutoComplt = new DataTable();
            DataView dv = AppShared.dttxtBusNumber.Copy().DefaultView;
            dtAutoComplt = dv.ToTable(false, "PersonalName");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                int index = acsc.Add(Convert.ToString(row["PersonalName"]));
            }
            return acsc;
        }

        /// <summary>
        /// Lists every PM_PickManName in the pickup-man table, one entry per row.
        /// </summary>
        private AutoCompleteStringCollection AutoCompletList()
        {
            DataTable dtAutoComplt = new DataTable();

            DataView dv = dtPickupman.DefaultView;
            dtAutoComplt = dv.ToTable(false, "PM_PickManName");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                int index = acsc.Add(Convert.ToString(row["PM_PickManName"]));
            }
            return acsc;
        }
        /// <summary>
        /// Projects phone and mobile columns but adds only PM_PhoneNo to the suggestions.
        /// </summary>
        private AutoCompleteStringCollection Load_PickupManMobile()
        {
            DataTable dtAutoComplt = new DataTable();

            DataView dv = dtPickupman.DefaultView;
            dtAutoComplt = dv.ToTable(false, "PM_PhoneNo", "PM_MobileNo");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                acsc.Add(Convert.ToString(row["PM_PhoneNo"]));
            }
            return acsc;
        }
        /// <summary>
        /// Driver-name suggestions from dtDriverID; Load_Driver2 below builds the same list for the
        /// second driver box.
        /// </summary>
        private AutoCompleteStringCollection Load_Driver1()
        {
            DataTable dtAutoComplt = new DataTable();

            DataView dv = dtDriverID.DefaultView;
            dtAutoComplt = dv.ToTable(false, "DriverName");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                int index = acsc.Add(Convert.ToString(row["DriverName"]));
            }
            return acsc;
        }
        private AutoCompleteStringCollection Load_Driver2()
        {
            DataTable dtAutoComplt = new DataTable();

            DataView dv = dtDriverID.DefaultView;
            dtAutoComplt = dv.ToTable(false, "DriverName");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                int index = acsc.Add(Convert.ToString(row["DriverName"]));
            }
            return acsc;
        }
        /// <summary>
        /// Conductor suggestions come from the ConductorName column of the same driver table.
        /// </summary>
        private AutoCompleteStringCollection Load_ConductorName()
        {
            DataTable dtAutoComplt = new DataTable();
            DataView dv = dtDriverID.DefaultView;
            dtAutoComplt = dv.ToTable(false, "ConductorName");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                int index = acsc.Add(Convert.ToString(row["ConductorName"]));
            }
            return acsc;
        }
        /// <summary>
        /// Collects DM_PhoneNo values; the DriverID column is projected but not read.
        /// </summary>
        private AutoCompleteStringCollection Load_MobileNo()
        {
            DataTable dtAutoComplt = new DataTable();
            DataView dv = dtDriverID.DefaultView;
            dtAutoComplt = dv.ToTable(false, "DM_PhoneNo", "DriverID");
            AutoCompleteStringCollection acsc = new AutoCompleteStringCollection();
            foreach (DataRow row in dtAutoComplt.Rows)
            {
                acsc.Add(Convert.ToString(row["DM_PhoneNo"]));
            }
            return acsc;
        }



        /// <summary>
        /// Resolves the typed bus name by exact match and stores its integer ID in Tag, which save
        /// reads as BusID; on no match Tag keeps whatever was there before.
        /// </summary>
        void txtbusid_Leave(object sender, EventArgs e)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                DataView dv = AppShared.dttxtBusNumber.Copy().DefaultView;
                dtTemp = dv.ToTable(false, "PersonalName", "PersonalID");
                // Single quotes are doubled so a name like O'Neil stays inside the RowFilter
                // string literal.
                dtTemp.DefaultView.RowFilter = "PersonalName = '" + txtbusid.Text.Replace("'", "''") + "'";
                dtTemp = dtTemp.DefaultView.ToTable();
                if (dtTemp.Rows.Count > 0)
                {
                    txtbusid.Tag = AppShared.ConvertToInt32(dtTemp.Rows[0]["PersonalID"]);
                    txtbusid.Text = AppShared.SafeString(dtTemp.Rows[0]["PersonalName"]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("txtbusid_Leave:" + ex.Message);
            }
        }

        /// <summary>
        /// After the first driver name is left, fills the driver mobile box with the DM_PhoneNo of
        /// the first driver whose name matches the trimmed text exactly.
        /// </summary>
        void txtDriver1_Leave(object sender, EventArgs e)
        {
            DataTable dtTemp = new DataTable();
            DataView dv = dtDriverID.DefaultView;
            dtTemp = dv.ToTable(false, "DriverName", "DM_PhoneNo", "DriverID");
            dtTemp.DefaultView.RowFilter = "DriverName = '" + txtDriver1.Text.Trim().Replace("'", "''") + "'";
            dtTemp = dtTemp.DefaultView.ToTable();
            if (dtTemp.Rows.Count > 0)
            {
                txtDriverMob.Text = AppShared.SafeString(dtTemp.Rows[0]["DM_PhoneNo"]);
            }
        }

        void txtDriver2_Leave(object sender, EventArgs e)
        {
            DataTable dtTemp = new DataTable();
            DataView dv = dtDriverID.DefaultView;
            dtTemp = dv.ToTable(false, "DriverName", "DM_PhoneNo", "DriverID");
            dtTemp.DefaultView.RowFilter = "DriverName = '" + txtDriver2.Text.Trim().Replace("'", "''") + "'";
            dtTemp = dtTemp.DefaultView.ToTable();
            int count = dtTemp.Rows.Count;


        }
        /// <summary>
        /// Looks up the conductor in the schedule rows (dtData), not in the driver table, and
        /// copies that row's ConductorMobile into the conductor mobile box.
        /// </summary>
        void txtConductor_Leave(object sender, EventArgs e)
        {
            DataTable dtTemp = new DataTable();
            DataView dvConductorName = dtData.DefaultView;
            dtTemp = dvConductorName.ToTable(false, "Conductor", "ConductorMobile");
            dtTemp.DefaultView.RowFilter = "Conductor = '" + txtConductorName.Text.Replace("'", "''") + "'";
            dtTemp = dtTemp.DefaultView.ToTable();
            if (dtTemp.Rows.Count > 0)
            {                    
                txtConductorMobile.Text = AppShared.SafeString(dtTemp.Rows[0]["ConductorMobile"]);
            }
        }

        /// <summary>
        /// Sends one insert call per schedule row, reading the per-row controls back by name; the
        /// bus ID comes from txtbusid.Tag, so a bus name never resolved by the lookups gives 0 and
        /// the warning branch.
        /// </summary>
        void btnSaveScheduleClick(object sender, EventArgs e)
        {
            pbxBusLoader.Visible = true;
            try
            {
                objInsert.BranchID = AppShared.Branch_Id;
                objInsert.CompanyID = objCurBook.CM_CompanyID;
                objInsert.FromCityID = objCurBook.RTM_FromCityID;
                objInsert.ToCityID = objCurBook.RTM_ToCityID;
                objInsert.TimeID = objCurBook.RT_RouteTimeID;
                objInsert.RouteID = objCurBook.RM_RouteID;
                objInsert.BusID = AppShared.ConvertToInt32(txtbusid.Tag);
                objInsert.DriverName1 = txtDriver1.Text;
                objInsert.DriverName2 = txtDriver2.Text;
                objInsert.DM_PhoneNo = txtDriverMob.Text;
                objInsert.Conductor = txtConductorName.Text;



                // Picks the user ID: with Admin_User_Id 0 the branch user is sent; with
                // Admin_User_Id 7 the admin ID 7 is sent; a negative admin ID falls back to the
                // branch user.
                if (AppShared.Admin_User_Id == 0)
                {
                    objInsert.BranchUserID = AppShared.Branch_User_Id;
                }
                else
                {
                    objInsert.BranchUserID = AppShared.Admin_User_Id > 0 ? AppShared.Admin_User_Id : AppShared.Branch_User_Id;
                }

                objInsert.ScheduleDate = paraObj.BS_ScheduleDate;

                if (objInsert.BusID > 0)
                {
                    string MSGERROR = "";
                    string MSG = "";
                    // Message and status are overwritten by each call whose result has at least
                    // three tables, so only the last such row's values decide what is shown after
                    // the loop.
                    for (int i = 0; i < dtData.Rows.Count; i++)
                    {
                        Label lbl = (Label)pnlPicker.Controls["lbl" + i];
                        if (lbl != null)
                        { objInsert.SubCityID = AppShared.ConvertToInt32(lbl.Tag); }
                        else
                        {
                            objInsert.SubCityID = 0;
                        }
                        TextBox txt = (TextBox)pnlPicker.Controls["txtPicker" + i];
                        if (txt != null)
                        { objInsert.PickupManID = AppShared.ConvertToInt32(txt.Tag); }
                        else
                        {
                            objInsert.PickupManID = 0;
                        }
                        TextBox txtMob = (TextBox)pnlPicker.Controls["txtPMMobileNo" + i];
                        if (txtMob != null)
                        {
                            objInsert.PM_PhoneNo = txtMob.Text.Trim();
                        }
                        else
                        {
                            objInsert.PM_PhoneNo = "";
                        }
                        objInsert.VerifyCall = paraObj.VerifyCall;
                        objInsert.PSI_IsSameDay = AppShared.SafeString(paraObj.PSI_IsSameDay);
                        dsData = ITSDatabase.InsertBusScduleData(objInsert);

                        if (dsData.Tables.Count > 2)
                        {
                            // Table 1 is kept as the save result and table 2 supplies the Message
                            // and Status columns shown to the user.
                            dtSaveResult = dsData.Tables[1].Copy();
                            dtMessage = dsData.Tables[2].Copy();
                            if (dtMessage.Rows.Count > 0)
                            {
                                MSGERROR = AppShared.SafeString(dtMessage.Rows[0]["Message"]);
                                MSG = AppShared.SafeString(dtMessage.Rows[0]["Status"]);
                            }
                        }
                    }
                    // With no message nothing is shown; a message plus a non-empty status is shown
                    // as information and closes the form, a message alone is shown as a warning
                    // and the form stays open.
                    if (!string.IsNullOrEmpty(MSGERROR))
                    {
                        if (!string.IsNullOrEmpty(MSG))
                        {
                            ZalviRen.Show(MSGERROR, "Bus SCHEDULE", ZalviRen.MessageIcon.Information);
                            this.Close();
                        }
                        else
                        {
                            ZalviRen.Show(MSGERROR, "Bus SCHEDULE", ZalviRen.MessageIcon.Warning);
                        }
                    }
                }
                else
                {
                    ZalviRen.Show("Bus not found for current schedule!.", "Bus SCHEDULE", ZalviRen.MessageIcon.Warning);
                    return;
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("InsertBusSchdeuleData:" + ex.Message);
            }
            pbxBusLoader.Visible = false;


        }

        #endregion

        #region Key Press
        /// <summary>
        /// Suggests bus names as the user types: the key is inserted at the caret to form the
        /// candidate text, and once it has two or more characters the first bus whose name ends
        /// with that text replaces the box content.
        /// </summary>
        private void txtbus_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar))
            {
                return;
            }

            // For text "1" with the caret at the end and key "2", str becomes "12".
            string str = txtbusid.Text.Substring(0, txtbusid.SelectionStart) + e.KeyChar + txtbusid.Text.Substring(txtbusid.SelectionStart);

            if (str.Length >= 2)
            {
                DataTable dtTemp = new DataTable();
                DataView dv = AppShared.dttxtBusNumber.Copy().DefaultView;
                dtTemp = dv.ToTable(false, "PersonalName", "PersonalID");
                // The pattern has a leading wildcard only, so "12" matches names ending in "12",
                // such as "AB12", not names merely containing it.
                dtTemp.DefaultView.RowFilter = "PersonalName like '%" + str.Replace("'", "''") + "'";
                dtTemp = dtTemp.DefaultView.ToTable();
                if (dtTemp.Rows.Count > 0)
                {
                    txtbusid.Tag = AppShared.ConvertToInt32(dtTemp.Rows[0]["PersonalID"]);
                    txtbusid.Text = AppShared.SafeString(dtTemp.Rows[0]["PersonalName"]);
                    // Moving the caret to the end lets the next keystroke extend the replaced
                    // text.
                    txtbusid.SelectionStart = txtbusid.Text.Length;
                }

                // From two characters on, the key is marked handled, so the box text changes only
                // through the replacement above.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Keeps each pickup-man box's Tag in step with its text: an exact trimmed name match
        /// stores the PM_PickManID as a string, anything else stores the integer 0.
        /// </summary>
        void txtPicker_TextChanged(object sender, EventArgs e)
        {
            try
            {
                DataTable dtTemp = new DataTable();
                DataView dvPickupman = dtPickupman.DefaultView;
                dtTemp = dvPickupman.ToTable(false, "PM_PickManID", "PM_PickManName");
                dtTemp.DefaultView.RowFilter = "PM_PickManName = '" + ((Control)sender).Text.Trim().Replace("'", "''") + "'";
                dtTemp = dtTemp.DefaultView.ToTable();
                if (dtTemp.Rows.Count > 0)
                {
                    ((Control)sender).Tag = AppShared.SafeString(dtTemp.Rows[0]["PM_PickManID"]);
                }
                else
                {
                    ((Control)sender).Tag = 0;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("txtPicker_TextChanged:" + ex.Message);
            }
        }
        void txtPicker_Leave(object sender, EventArgs e)
        {
            DataTable dtTemp = new DataTable();
            DataView dvPickupman = dtPickupman.DefaultView;
            dtTemp = dvPickupman.ToTable(false, "PM_PickManName", "PM_PhoneNo", "PM_MobileNo");
            dtTemp.DefaultView.RowFilter = "PM_PickManName = '" + ((Control)sender).Text.Trim().Replace("'", "''") + "'";
            dtTemp = dtTemp.DefaultView.ToTable();
            int count = dtTemp.Rows.Count;
        }

        #endregion

       
    }
}
