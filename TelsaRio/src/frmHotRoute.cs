/*
 * Lets the user pick a pick-up point and a drop point from two searchable lists, save the pair as
 * a hot route, and edit or delete saved routes from a grid. Pick-up choices are the distinct
 * Name/ID pairs of a pick-up/drop table copied at load. The drop list is rebuilt from rows whose
 * PickUpDrop_ID matches the chosen pick-up each time the pick-up combo loses focus. Typing in
 * either combo fills a hidden prefix buffer that narrows that combo's list, and leaving the combo
 * restores the full list while keeping the selection. Save and Delete both call
 * ITSDatabase.InsertUpdate_HotRoute; the table it returns replaces AppShared.dtHotRoute and is
 * copied into the grid.
 */
using System;
using System.Net.Mail;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Security.Cryptography;

namespace TelsaRio
{
    public class frmHotRoute : Form
    {
        /// <summary>
        /// Current pick-up and drop IDs, kept so a selection survives each rebinding of the combos.
        /// Both start at 0 until a search, a Leave handler or an Edit click sets them.
        /// </summary>
        private int _iPickUpID, _iDropID;
        
        private IContainer components;
        private Button btnSave;
        private CheckBox chkSplRoute;
        private ComboBox cmbDrop;
        private ComboBox cmbPickUp;
        private Label lblDrop;
        private Label lblPickUp;
        private Label Label1;
        private LinkLabel lnkExit;
        private DataGridView dgrHotRoute;
        private TextBox txtSearch;
        private DataGridViewTextBoxColumn RouteName;
        private DataGridViewTextBoxColumn HotRouteID;
        private DataGridViewTextBoxColumn PUID;
        private DataGridViewTextBoxColumn DropID;
        private DataGridViewTextBoxColumn SplRoute;
        private DataGridViewTextBoxColumn Delete;
        private DataGridViewTextBoxColumn PUName;

        /// <summary>
        /// Full pick-up/drop table; every drop filter starts from a fresh copy of it, so the
        /// filters never change this table.
        /// </summary>
        DataTable dtPickDrop = new DataTable();
        /// <summary>
        /// Distinct, Name-sorted Name/ID list bound to cmbPickUp. Searches filter copies of it, so
        /// this full list can be rebound on Escape or Leave.
        /// </summary>
        DataTable dtDrop = new DataTable();
        /// <summary>
        /// Drop list for the chosen pick-up, rebuilt by FillUpDropLocationDropdown and rebound to
        /// cmbDrop on Escape or Leave.
        /// </summary>
        DataTable dtDropTmp = new DataTable();

        public frmHotRoute()
        {
            this.InitializeComponent();
            // These settings run after InitializeComponent, so they override the header alignment
            // and colours the designer set instead of being overwritten by them.
            this.BackColor = AppShared.SearchBackColor;
            btnSave.ForeColor = Color.White;
            dgrHotRoute.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
            dgrHotRoute.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgrHotRoute.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            dgrHotRoute.ColumnHeadersDefaultCellStyle.ForeColor = Color.Yellow;
            dgrHotRoute.RowHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
            dgrHotRoute.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dgrHotRoute.BackgroundColor = AppShared.PanelFromBackColor;

        }

        
        private void frmState_Load(object sender, EventArgs e)
        {
            // Copies keep the form's tables and grid separate from the shared dataset and from
            // AppShared.dtHotRoute.
            dtPickDrop = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
            
            getPickUpDropNameandID(dtPickDrop.Copy());            

            // With auto-generation off, only the designer columns appear, each filled through its
            // DataPropertyName. Edit and Delete have none, so they show their NullValue text.
            this.dgrHotRoute.AutoGenerateColumns = false;
            this.dgrHotRoute.DataSource = AppShared.dtHotRoute.Copy();
            
            bool ffocus = this.cmbPickUp.Focus();
        }

        #region "Other Methods"

        /// <summary>
        /// Binds the pick-up combo and seeds the drop list. The field dtDrop is cleared first, so
        /// an empty input leaves an empty pick-up list and no drop list is built.
        /// </summary>
        private void getPickUpDropNameandID(DataTable dtItems)
        {
            dtDrop.Rows.Clear();
            if (dtItems.Rows.Count == 0)
            {
                return;
            }

            try
            {
                string[] columns = 
                { 
                    Convert.ToString("Name"), 
                    Convert.ToString("ID")
                };

                dtDrop = new DataTable();
                DataTable dataTable = dtItems.Copy();
                // ToTable(true, ...) keeps one row per distinct Name/ID pair. For example, three
                // rows under pick-up "A" with ID 4 collapse into one "A" entry. The second ToTable
                // turns the Name sort into row order.
                dtDrop = dataTable.DefaultView.ToTable(true, columns);
                dtDrop.DefaultView.Sort = Convert.ToString("Name");
                dtDrop = dtDrop.DefaultView.ToTable();

                this.cmbPickUp.DataSource = dtDrop;
                this.cmbPickUp.DisplayMember = Convert.ToString("Name");
                this.cmbPickUp.ValueMember = Convert.ToString("ID");

                if (dtDrop.Rows.Count > 0)
                {
                    int iSDropID = AppShared.ConvertToInt32(dtDrop.Rows[0][Convert.ToString("ID")]);
                    dtDropTmp = dtPickDrop.Copy();
                    if (dtDropTmp.Rows.Count > 0)
                    {
                        // At load _iPickUpID is still 0, so this filter usually finds nothing and
                        // the fallback filters on the first listed pick-up instead. For example, a
                        // first item with ID 4 yields the rows with PickUpDrop_ID=4.
                        dtDropTmp.DefaultView.RowFilter = Convert.ToString("PickUpDrop_ID=") + this._iPickUpID + "";
                    }
                    dtDropTmp = dtDropTmp.DefaultView.ToTable();

                    if (dtDropTmp.Rows.Count == 0)
                    {
                        dtDropTmp = dtPickDrop.Copy();
                        if (dtDropTmp.Rows.Count > 0)
                        {
                            dtDropTmp.DefaultView.RowFilter = Convert.ToString("PickUpDrop_ID=") + iSDropID + "";
                        }
                        dtDropTmp = dtDropTmp.DefaultView.ToTable();
                    }
                    FillUpDropLocationDropdown(dtDropTmp);                    
                }

            }
            catch (Exception localException)
            {
                AppShared.SetErrorLog("getPickUpDropNameandID => " + localException.ToString());
            }
        }

        /// <summary>
        /// Binds cmbDrop to the distinct Name-sorted Name/ID pairs of the given rows. It then
        /// reselects _iDropID when that ID is present. Errors are logged, not shown.
        /// </summary>
        private void FillUpDropLocationDropdown(DataTable dtItems)
        {
            try
            {
                DataTable dtDrop = dtItems.Copy();

                string[] columns = 
                { 
                    Convert.ToString("Name"), 
                    Convert.ToString("ID")
                };

                dtDropTmp = new DataTable();
                dtDropTmp = dtItems.DefaultView.ToTable(true, columns);
                dtDropTmp.DefaultView.Sort = Convert.ToString("Name");
                dtDropTmp = dtDropTmp.DefaultView.ToTable();
                this.cmbDrop.DataSource = dtDropTmp;
                this.cmbDrop.DisplayMember = Convert.ToString("Name");
                this.cmbDrop.ValueMember = Convert.ToString("ID");

                // Reselection happens only when the remembered drop is in the new list. For
                // example, if _iDropID is 7 and the new pick-up has no drop 7, the combo keeps
                // whichever item binding selected.
                if (_iDropID != 0)
                {
                    DataTable dt = dtDropTmp.Copy();
                    if (dt.Rows.Count > 0)
                    {
                        dt.DefaultView.RowFilter = Convert.ToString("ID=") + _iDropID;
                    }
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        this.cmbDrop.SelectedValue = _iDropID;
                    }
                }
            }
            catch (Exception localException)
            {
                AppShared.SetErrorLog("FillUpDropLocationDropdown => " + localException.ToString());
            }
        }

        #endregion

        #region "Event Methods"

        private void lnkExit_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Closes the form and releases its resources.
            this.Close();
            base.Dispose();            
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            Int32 iPickUpID = 0; ;
            Int32 iDropID = 0;
            Int32 iSplRoute = 0;

            // SelectedValue may be an int or a string, so it is turned into a string and then into
            // an int.
            iPickUpID = AppShared.ConvertToInt32(Convert.ToString(this.cmbPickUp.SelectedValue));
            iDropID = AppShared.ConvertToInt32(Convert.ToString(this.cmbDrop.SelectedValue));
            iSplRoute = chkSplRoute.Checked == true ? 1 : 0;

            string strErr = "";

            // Delete uses the same call with flag 0. The returned table becomes the shared
            // AppShared.dtHotRoute before any error is shown.
            AppShared.dtHotRoute = ITSDatabase.InsertUpdate_HotRoute(iPickUpID, iDropID, Convert.ToInt32(iSplRoute), out strErr);

            if (strErr!= "")
            {
                ZalviRen.Show(strErr, AppShared.MessageTitle, ZalviRen.MessageIcon.Warning);
            }

            ChangeGridContent();

            // With the box cleared, the next Save sends 0 unless the grid's Edit cell is clicked.
            // That is the only place in this form that checks it again, because the designer hides
            // the box.
            chkSplRoute.Checked = false;
            bool ffocus = this.cmbPickUp.Focus();

        }

        private void ChangeGridContent()
        {
            // The grid binds a copy, so later changes to the shared table don't alter the rows it
            // shows.
            this.dgrHotRoute.DataSource = AppShared.dtHotRoute.Copy();
        }

        /// <summary>
        /// Handler shared by both combos; the combo's Tag, "P" or "D", selects which list is
        /// searched.
        /// </summary>
        private void HandleUpDropComboboxKeyPressEvent(object sender, KeyPressEventArgs e)
        {
            int iChar = Convert.ToInt32(e.KeyChar);
            try
            {
                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == Convert.ToString("P").ToUpper())
                {
                    
                    // Accepts letters, space and the characters '#' through ')' (codes 35–41).
                    // Each accepted character is appended to the hidden txtSearch, so the filter
                    // uses everything typed since the last reset. For example, typing "b" then "a"
                    // filters Name LIKE 'ba%'.
                    if((iChar >= 65 && iChar <= 90) || (iChar >= 97 && iChar <=122) || (iChar >=35 && iChar <=41) || iChar==32)
                    {
                        this.txtSearch.Text = txtSearch.Text + e.KeyChar;
                        Application.DoEvents();
                        
                        if (this.txtSearch.Text.Trim() != "")
                        {
                            DataTable dt = dtDrop.Copy();
                            if (dt.Rows.Count > 0)
                            {
                                // Quotes are doubled so a typed apostrophe (code 39) stays inside
                                // the RowFilter string literal.
                                dt.DefaultView.RowFilter = Convert.ToString("Name LIKE '") + this.txtSearch.Text.Replace("'", "''") + "%'";
                            }
                            dt = dt.DefaultView.ToTable();
                            // When nothing matches, a placeholder row "Not Available" with ID 0 is
                            // shown and selected, so _iPickUpID becomes 0.
                            if (dt.Rows.Count == 0)
                            {
                                DataRow dr = dt.NewRow();
                                dr[Convert.ToString("Name")] = Convert.ToString("Not Available");
                                dr[Convert.ToString("ID")] = Convert.ToString(0);
                                dt.Rows.Add(dr);
                            }
                            this.cmbPickUp.DataSource = dt;
                            this.cmbPickUp.DisplayMember = Convert.ToString("Name");
                            this.cmbPickUp.ValueMember = Convert.ToString("ID");
                            if (dt.Rows.Count > 0)
                            {
                                // The first match is selected and remembered, so the Leave handler
                                // restores it after rebinding the full list.
                                this._iPickUpID = AppShared.ConvertToInt32(dt.Rows[0][Convert.ToString("ID")]);
                                this.cmbPickUp.SelectedValue = this._iPickUpID;
                            }
                        }
                    }
                    else if (iChar == 27) ////For Escape
                    {
                        // Escape empties the buffer and rebinds the full list, so the next key
                        // starts a new prefix.
                        this.txtSearch.Text = "";
                        this.cmbPickUp.DataSource = dtDrop;
                        this.cmbPickUp.DisplayMember = Convert.ToString("Name");
                        this.cmbPickUp.ValueMember = Convert.ToString("ID");
                        this.cmbPickUp.MaxDropDownItems = 15;
                    }
                    Application.DoEvents();

                }

                if (AppShared.SafeString((sender as ComboBox).Tag).ToUpper() == Convert.ToString("D").ToUpper())
                {
                    if ((iChar >= 65 && iChar <= 90) || (iChar >= 97 && iChar <= 122) || (iChar >= 35 && iChar <= 41) || iChar == 32)
                    {
                        this.txtSearch.Text = txtSearch.Text + e.KeyChar;
                        Application.DoEvents();

                        if (this.txtSearch.Text.Trim() != "")
                        {
                            // Searching a copy keeps dtDropTmp whole, so the full drop list for
                            // the pick-up can be rebound on Escape or Leave.
                            DataTable dt = dtDropTmp.Copy();
                            if (dt.Rows.Count > 0)
                            {
                                dt.DefaultView.RowFilter = Convert.ToString("Name LIKE '") + this.txtSearch.Text.Replace("'", "''") + "%'";
                            }
                            dt = dt.DefaultView.ToTable();
                            if (dt.Rows.Count == 0)
                            {
                                DataRow dr = dt.NewRow();
                                dr[Convert.ToString("Name")] = Convert.ToString("Not Available");
                                dr[Convert.ToString("ID")] = Convert.ToString(0);
                                dt.Rows.Add(dr);
                            }
                            this.cmbDrop.DataSource = dt;
                            this.cmbDrop.DisplayMember = Convert.ToString("Name");
                            this.cmbDrop.ValueMember = Convert.ToString("ID");
                            if (dt.Rows.Count > 0)
                            {
                                this._iDropID = AppShared.ConvertToInt32(dt.Rows[0][Convert.ToString("ID")]);
                                this.cmbDrop.SelectedValue = this._iDropID;
                            }
                        }
                    }
                    else if (iChar == 27) ////For Escape
                    {
                        this.txtSearch.Text = "";
                        this.cmbDrop.DataSource = dtDropTmp;
                        this.cmbDrop.DisplayMember = Convert.ToString("Name");
                        this.cmbDrop.ValueMember = Convert.ToString("ID");
                    }
                    Application.DoEvents();
                }
            }
            catch(Exception ex)
            {
                AppShared.SetErrorLog("HandleUpDropComboboxKeyPressEvent => " + ex.ToString());
            }

        }
        
        /// <summary>
        /// The selection is read before the full list is rebound, because rebinding changes
        /// SelectedValue. It is then restored, and the drop list is rebuilt for that pick-up; for
        /// example, pick-up 4 keeps only the rows with PickUpDrop_ID=4.
        /// </summary>
        private void cmbPickUp_Leave(object sender, EventArgs e)
        {
            this.txtSearch.Text = "";
            
            this._iPickUpID = AppShared.ConvertToInt32(this.cmbPickUp.SelectedValue);
            this.cmbPickUp.DataSource = dtDrop;
            this.cmbPickUp.DisplayMember = Convert.ToString("Name");
            this.cmbPickUp.ValueMember = Convert.ToString("ID");
            this.cmbPickUp.SelectedValue = _iPickUpID;
            
            dtDropTmp = dtPickDrop.Copy();
            if(dtDropTmp.Rows.Count>0)
            {
                dtDropTmp.DefaultView.RowFilter=Convert.ToString("PickUpDrop_ID=") + this._iPickUpID + "";
            }
            dtDropTmp = dtDropTmp.DefaultView.ToTable();
            FillUpDropLocationDropdown(dtDropTmp);                    

        }

        /// <summary>
        /// Same restore as the pick-up Leave handler, but no other list depends on the drop, so
        /// nothing is rebuilt.
        /// </summary>
        private void cmbDrop_Leave(object sender, EventArgs e)
        {
            this.txtSearch.Text = "";

            this._iDropID = AppShared.ConvertToInt32(this.cmbDrop.SelectedValue);
            this.cmbDrop.DataSource = dtDropTmp;
            this.cmbDrop.DisplayMember = Convert.ToString("Name");
            this.cmbDrop.ValueMember = Convert.ToString("ID");
            this.cmbDrop.SelectedValue = _iDropID;

        }

        private void dgrHotRoute_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            int iPickUpId = 0, iDropId = 0;
            // Row index -1 is the header row.
            if(e.RowIndex == -1) return;
            // Edit loads the route's hidden PUID and DropID into the combos and into _iDropID.
            // When focus then leaves cmbPickUp and the drop list is rebuilt, the route's drop is
            // selected again.
            if(dgrHotRoute.Columns[e.ColumnIndex].Name.ToString().ToUpper() == Convert.ToString("PUName").ToUpper())
            {
                iPickUpId = AppShared.ConvertToInt32(dgrHotRoute.Rows[e.RowIndex].Cells["PUID"].Value.ToString());
                iDropId = AppShared.ConvertToInt32(dgrHotRoute.Rows[e.RowIndex].Cells["DropID"].Value.ToString());
                cmbPickUp.SelectedValue = iPickUpId;
                cmbDrop.SelectedValue = iDropId;
                this._iDropID = iDropId;
                chkSplRoute.Checked = true;
                bool cbfocus = this.cmbPickUp.Focus();
            }

            // Delete sends the same insert/update call with flag 0, without asking for
            // confirmation, and refreshes the grid from the returned table.
            if (dgrHotRoute.Columns[e.ColumnIndex].Name.ToString().ToUpper() == Convert.ToString("Delete").ToUpper())
            {
                iPickUpId = AppShared.ConvertToInt32(dgrHotRoute.Rows[e.RowIndex].Cells["PUID"].Value.ToString());
                iDropId = AppShared.ConvertToInt32(dgrHotRoute.Rows[e.RowIndex].Cells["DropID"].Value.ToString());
                int iSplRoute = 0;

                string strErr = "";

                AppShared.dtHotRoute = ITSDatabase.InsertUpdate_HotRoute(iPickUpId, iDropId, iSplRoute, out strErr);

                if(strErr!="")
                {
                    ZalviRen.Show(strErr, AppShared.MessageTitle, ZalviRen.MessageIcon.Warning);
                }
                ChangeGridContent();
            }
        }

        /// <summary>
        /// The sender is identified by control Name. Enter moves focus forward: pick-up, then drop,
        /// then the special-route box if visible, then Save. Escape moves it back, and Escape on
        /// the pick-up combo closes the form.
        /// </summary>
        private void HandleSaveEscapeKeyPress(object sender, KeyEventArgs e)
        {
            string strBtnName = ((Control)sender).Name.ToString();
            if(e.KeyCode == Keys.Enter)
            {
                if (strBtnName == cmbPickUp.Name.ToString())
                {
                    bool btfocus = this.cmbDrop.Focus();
                }
                else if (strBtnName == cmbDrop.Name.ToString() && chkSplRoute.Visible == true)
                {
                    bool chkfocus = chkSplRoute.Focus();
                }
                else if (strBtnName == cmbDrop.Name.ToString())
                {
                    // This branch is reached because the designer hides chkSplRoute, so Enter on
                    // the drop combo goes straight to Save.
                    bool btnsavefocus = btnSave.Focus();
                }
                else if (strBtnName == chkSplRoute.Name.ToString())
                {
                    bool btnsavefocus = btnSave.Focus();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                if (strBtnName == cmbPickUp.Name.ToString())
                {
                    Close();
                }
                else if (strBtnName == cmbDrop.Name.ToString())
                {
                    bool btfocus = this.cmbPickUp.Focus();
                }
                else if (strBtnName == chkSplRoute.Name.ToString())
                {
                    bool chkfocus = this.cmbDrop.Focus();
                }
                else if (strBtnName == btnSave.Name.ToString())
                {
                    bool btnsavefocus = chkSplRoute.Focus();
                }
            }
        }
        #endregion

        /// <summary>
        /// Disposes the designer component container, if any, then lets the base form dispose its
        /// controls.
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
        /// Creates and lays out the controls and wires their events. Both combos send KeyPress to
        /// the shared search handler, told apart by Tag "P" or "D". The combos, checkbox and Save
        /// share the KeyDown navigation handler. Grid values come from DataPropertyName, with PUID
        /// and DropID as hidden holders of the route's IDs. Equal minimum and maximum sizes fix the
        /// window size.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle headerStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle deleteStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle editStyle = new DataGridViewCellStyle();
            this.btnSave = new Button();
            this.chkSplRoute = new CheckBox();
            this.cmbDrop = new ComboBox();
            this.cmbPickUp = new ComboBox();
            this.lblDrop = new Label();
            this.lblPickUp = new Label();
            this.Label1 = new Label();
            this.lnkExit = new LinkLabel();
            this.dgrHotRoute = new DataGridView();
            this.RouteName = new DataGridViewTextBoxColumn();
            this.HotRouteID = new DataGridViewTextBoxColumn();
            this.PUID = new DataGridViewTextBoxColumn();
            this.DropID = new DataGridViewTextBoxColumn();
            this.SplRoute = new DataGridViewTextBoxColumn();
            this.Delete = new DataGridViewTextBoxColumn();
            this.PUName = new DataGridViewTextBoxColumn();
            this.txtSearch = new TextBox();
            ((ISupportInitialize)(this.dgrHotRoute)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSave
            // 
            this.btnSave.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.btnSave.Location = new Point(560, 58);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new Size(75, 25);
            this.btnSave.TabIndex = 3;
            this.btnSave.Text = "Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new EventHandler(this.btnSave_Click);
            this.btnSave.KeyDown += new KeyEventHandler(this.HandleSaveEscapeKeyPress);
            // 
            // chkSplRoute
            // 
            this.chkSplRoute.AutoSize = true;
            // Save sends this flag as the hot route's IsActive (Delete sends 0), so it starts checked.
            this.chkSplRoute.Checked = true;
            this.chkSplRoute.CheckState = CheckState.Checked;
            this.chkSplRoute.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.chkSplRoute.ForeColor = Color.Yellow;
            this.chkSplRoute.Location = new Point(440, 62);
            this.chkSplRoute.Name = "chkSplRoute";
            this.chkSplRoute.Size = new Size(110, 18);
            this.chkSplRoute.TabIndex = 2;
            this.chkSplRoute.Text = "Special Route";
            this.chkSplRoute.UseVisualStyleBackColor = true;
            this.chkSplRoute.Visible = false;
            this.chkSplRoute.KeyDown += new KeyEventHandler(this.HandleSaveEscapeKeyPress);
            // 
            // cmbDrop
            // 
            this.cmbDrop.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbDrop.FlatStyle = FlatStyle.Flat;
            this.cmbDrop.Font = new Font("Verdana", 9F, FontStyle.Regular);
            this.cmbDrop.FormattingEnabled = true;
            this.cmbDrop.Location = new Point(250, 60);
            this.cmbDrop.Name = "cmbDrop";
            this.cmbDrop.Size = new Size(180, 22);
            this.cmbDrop.TabIndex = 1;
            this.cmbDrop.Tag = "D";
            this.cmbDrop.Leave += new EventHandler(this.cmbDrop_Leave);
            this.cmbDrop.KeyPress += new KeyPressEventHandler(this.HandleUpDropComboboxKeyPressEvent);
            this.cmbDrop.KeyDown += new KeyEventHandler(this.HandleSaveEscapeKeyPress);
            // 
            // cmbPickUp
            // 
            this.cmbPickUp.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbPickUp.FlatStyle = FlatStyle.Flat;
            this.cmbPickUp.Font = new Font("Verdana", 9F, FontStyle.Regular);
            this.cmbPickUp.FormattingEnabled = true;
            this.cmbPickUp.Location = new Point(20, 60);
            this.cmbPickUp.Name = "cmbPickUp";
            this.cmbPickUp.Size = new Size(180, 22);
            this.cmbPickUp.TabIndex = 0;
            this.cmbPickUp.Tag = "P";
            this.cmbPickUp.Leave += new EventHandler(this.cmbPickUp_Leave);
            this.cmbPickUp.KeyPress += new KeyPressEventHandler(this.HandleUpDropComboboxKeyPressEvent);
            this.cmbPickUp.KeyDown += new KeyEventHandler(this.HandleSaveEscapeKeyPress);
            // 
            // lblDrop
            // 
            this.lblDrop.AutoSize = true;
            this.lblDrop.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.lblDrop.ForeColor = Color.Yellow;
            this.lblDrop.Location = new Point(250, 42);
            this.lblDrop.Name = "lblDrop";
            this.lblDrop.Size = new Size(38, 14);
            this.lblDrop.TabIndex = 5;
            this.lblDrop.Text = "Drop";
            // 
            // lblPickUp
            // 
            this.lblPickUp.AutoSize = true;
            this.lblPickUp.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.lblPickUp.ForeColor = Color.Yellow;
            this.lblPickUp.Location = new Point(20, 42);
            this.lblPickUp.Name = "lblPickUp";
            this.lblPickUp.Size = new Size(56, 14);
            this.lblPickUp.TabIndex = 6;
            this.lblPickUp.Text = "Pick Up";
            // 
            // Label1
            // 
            this.Label1.BorderStyle = BorderStyle.FixedSingle;
            this.Label1.Dock = DockStyle.Top;
            this.Label1.Font = new Font("Verdana", 12F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this.Label1.ForeColor = Color.Yellow;
            this.Label1.Location = new Point(0, 0);
            this.Label1.Name = "Label1";
            this.Label1.Size = new Size(660, 30);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "Hot Route";
            this.Label1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // lnkExit
            // 
            this.lnkExit.AutoSize = true;
            this.lnkExit.Font = new Font("Verdana", 9F, FontStyle.Bold);
            this.lnkExit.ForeColor = Color.Red;
            this.lnkExit.LinkColor = Color.Red;
            this.lnkExit.Location = new Point(610, 8);
            this.lnkExit.Name = "lnkExit";
            this.lnkExit.Size = new Size(32, 14);
            this.lnkExit.TabIndex = 8;
            this.lnkExit.TabStop = true;
            this.lnkExit.Text = "Exit";
            this.lnkExit.LinkClicked += new LinkLabelLinkClickedEventHandler(this.lnkExit_LinkClicked);
            // 
            // dgrHotRoute
            // 
            this.dgrHotRoute.AllowUserToAddRows = false;
            this.dgrHotRoute.AllowUserToDeleteRows = false;
            this.dgrHotRoute.AllowUserToResizeColumns = false;
            this.dgrHotRoute.AllowUserToResizeRows = false;
            headerStyle.Alignment = DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = SystemColors.Control;
            headerStyle.Font = new Font("Verdana", 9F, FontStyle.Bold);
            headerStyle.ForeColor = SystemColors.WindowText;
            headerStyle.SelectionBackColor = SystemColors.Highlight;
            headerStyle.SelectionForeColor = SystemColors.HighlightText;
            headerStyle.WrapMode = DataGridViewTriState.True;
            this.dgrHotRoute.ColumnHeadersDefaultCellStyle = headerStyle;
            this.dgrHotRoute.ColumnHeadersHeight = 25;
            this.dgrHotRoute.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgrHotRoute.Columns.AddRange(new DataGridViewColumn[] {
            this.RouteName,
            this.HotRouteID,
            this.PUID,
            this.DropID,
            this.SplRoute,
            this.Delete,
            this.PUName});
            this.dgrHotRoute.Dock = DockStyle.Bottom;
            this.dgrHotRoute.Location = new Point(0, 100);
            this.dgrHotRoute.Name = "dgrHotRoute";
            this.dgrHotRoute.ReadOnly = true;
            this.dgrHotRoute.RowHeadersVisible = false;
            this.dgrHotRoute.Size = new Size(660, 300);
            this.dgrHotRoute.TabIndex = 4;
            this.dgrHotRoute.CellContentClick += new DataGridViewCellEventHandler(this.dgrHotRoute_CellContentClick);
            // 
            // RouteName
            // 
            this.RouteName.DataPropertyName = "RouteName";
            this.RouteName.HeaderText = "Route";
            this.RouteName.Name = "RouteName";
            this.RouteName.ReadOnly = true;
            this.RouteName.Width = 380;
            // 
            // HotRouteID
            // 
            this.HotRouteID.DataPropertyName = "HotRouteID";
            this.HotRouteID.HeaderText = "HotRouteID";
            this.HotRouteID.Name = "HotRouteID";
            this.HotRouteID.ReadOnly = true;
            this.HotRouteID.Visible = false;
            // 
            // PUID
            // 
            this.PUID.DataPropertyName = "PickUp_ID";
            this.PUID.HeaderText = "Pick Up";
            this.PUID.Name = "PUID";
            this.PUID.ReadOnly = true;
            this.PUID.Visible = false;
            // 
            // DropID
            // 
            this.DropID.DataPropertyName = "Drop_ID";
            this.DropID.HeaderText = "Drop";
            this.DropID.Name = "DropID";
            this.DropID.ReadOnly = true;
            this.DropID.Visible = false;
            // 
            // SplRoute
            // 
            this.SplRoute.DataPropertyName = "SplRoute";
            this.SplRoute.HeaderText = "Special Route";
            this.SplRoute.Name = "SplRoute";
            this.SplRoute.ReadOnly = true;
            this.SplRoute.Width = 120;
            // 
            // Delete
            // 
            deleteStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            deleteStyle.NullValue = "Delete";
            this.Delete.DefaultCellStyle = deleteStyle;
            this.Delete.HeaderText = "Delete";
            this.Delete.Name = "Delete";
            this.Delete.ReadOnly = true;
            this.Delete.Width = 70;
            // 
            // PUName
            // 
            editStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            editStyle.NullValue = "Edit";
            this.PUName.DefaultCellStyle = editStyle;
            this.PUName.HeaderText = "Edit";
            this.PUName.Name = "PUName";
            this.PUName.ReadOnly = true;
            this.PUName.Width = 70;
            // 
            // txtSearch
            // 
            this.txtSearch.Location = new Point(20, 85);
            this.txtSearch.Name = "txtSearch";
            this.txtSearch.Size = new Size(100, 20);
            this.txtSearch.TabIndex = 9;
            this.txtSearch.Tag = "";
            this.txtSearch.Visible = false;
            // 
            // frmHotRoute
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(660, 400);
            this.Controls.Add(this.txtSearch);
            this.Controls.Add(this.dgrHotRoute);
            this.Controls.Add(this.btnSave);
            this.Controls.Add(this.lnkExit);
            this.Controls.Add(this.chkSplRoute);
            this.Controls.Add(this.Label1);
            this.Controls.Add(this.cmbDrop);
            this.Controls.Add(this.cmbPickUp);
            this.Controls.Add(this.lblDrop);
            this.Controls.Add(this.lblPickUp);
            this.MaximumSize = new Size(676, 438);
            this.MinimumSize = new Size(676, 438);
            this.Name = "frmHotRoute";
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Hot Route";
            this.Load += new EventHandler(this.frmState_Load);
            ((ISupportInitialize)(this.dgrHotRoute)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
