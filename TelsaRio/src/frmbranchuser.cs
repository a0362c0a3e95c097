/*
 * Shows a borderless dialog where the operator picks a branch and then one of that branch's users,
 * and writes the choices into shared AppShared fields. On load, FillBranch reads the branch list
 * either from decrypted XML or from an in-memory ITSDatabase copy, preselects AppShared.Branch_Id,
 * and calls FillBranchUser to load the users filtered to that branch. Changing the branch reloads
 * the user list, and changing the user stores its id. Typing in the branch combo runs a prefix
 * search buffered in a hidden text box, and BranchWise restores the full list. Submit, Escape and
 * the header "X" all dismiss the form.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Depends on FillBranch having filled _dsCopyUser before any key search or BranchWise call,
    /// because both of those read the branch table from it without reloading.
    /// </summary>
    public class frmbranchuser : System.Windows.Forms.Form
    {
        #region Data Memebers
        /// <summary>
        /// Set only by FillBranch from the initially selected branch; later selection changes write
        /// AppShared.PBI_BM_BranchID instead.
        /// </summary>
        public static int BranchID;
        public static int BranchUserId;
        private System.ComponentModel.IContainer components;

        public ComboBox cmbBranchUser; System.Windows.Forms.Label label2; System.Windows.Forms.Label label3;
        public ComboBox cmbBranchName;
        private Button btnSubmit;
        private Panel pnlHeader;
        private Label lblExit;
        private Label lblHeader;
        private TextBox txtSearchBarcode;

        /// <summary>
        /// Holds the branch dataset loaded by FillBranch and reused by the key search and
        /// BranchWise, so the list is not read again on each keystroke.
        /// </summary>
        private DataTable _dtCopy = new DataTable();
        private DataSet _dsCopyUser = new DataSet();
        #endregion

        #region Constructor
        public frmbranchuser()
        {
            InitializeComponent();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Parses a colour code into a Color and falls back to Black when the input is empty or
        /// unparsable; failures are logged, not thrown.
        /// </summary>
        private System.Drawing.Color ConvertColor(string colorCode)
        {
            System.Drawing.ColorConverter clsColor = new System.Drawing.ColorConverter();
            System.Drawing.Color colrRetColor;
            colrRetColor = new System.Drawing.Color();
            colrRetColor = System.Drawing.Color.Black;
            try
            {
                if (AppShared.SafeString(colorCode) != "")
                {
                    // Every Pound marker is stripped and exactly one is prepended, so a code given
                    // with or without the marker parses the same way.
                    colorCode = colorCode.Replace(AppShared.AppMethodSet.Pound, "");
                    colrRetColor = (System.Drawing.Color)clsColor.ConvertFromString(AppShared.AppMethodSet.Pound + colorCode);
                    return colrRetColor;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ConvertColor Error : " + ex.ToString());
            }
            return colrRetColor;
        }

        /// <summary>
        /// Theme ids 1, 3, 4, 5 and 6 to 11 each set a palette; any other id keeps the designer
        /// colours, for example red labels. For example, theme 3 gives a background from "#073049",
        /// GreenYellow labels and a black button.
        /// </summary>
        private void SetLookAndFeel()
        {
            if (SyteVel.ThemeID == 1)
            {
                this.BackColor = ConvertColor("#483249");
                label2.ForeColor = Color.Yellow;
                btnSubmit.BackColor = AppShared.SearchBackColor;
                btnSubmit.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 3)
            {
                this.BackColor = ConvertColor("#073049");
                label2.ForeColor = Color.GreenYellow;
                btnSubmit.BackColor = Color.Black;
                btnSubmit.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 4)
            {
                this.BackColor = ConvertColor("#492905");
                label2.ForeColor = Color.Yellow;
                btnSubmit.BackColor = AppShared.SearchBackColor;
                btnSubmit.ForeColor = Color.White;
            }
            else if (SyteVel.ThemeID == 5)
            {
                this.BackColor = AppShared.SearchBackColor;
                label2.ForeColor = ConvertColor("#0484C4");
                btnSubmit.BackColor = AppShared.SearchBackColor;
                btnSubmit.ForeColor = Color.Black;
            }
            else if (SyteVel.ThemeID == 6 || SyteVel.ThemeID == 7 || SyteVel.ThemeID == 8 || SyteVel.ThemeID == 9 || SyteVel.ThemeID == 10 || SyteVel.ThemeID == 11)
            {
                this.BackColor = AppShared.SearchBackColor;
                label2.ForeColor = ConvertColor("#0484C4");
                btnSubmit.BackColor = AppShared.SearchBackColor;
                btnSubmit.ForeColor = Color.White;
            }
            // Runs after the branch chain so that label3 and the header text always follow
            // label2's colour, whichever theme applied.
            label3.ForeColor = label2.ForeColor;
            lblExit.ForeColor = label2.ForeColor;
            lblHeader.ForeColor = Color.White;
        }

        /// <summary>
        /// Theme first, then data; FillBranch must run before any keystroke search because it fills
        /// _dsCopyUser.
        /// </summary>
        private void frmbranchuser_Load(object sender, System.EventArgs e)
        {
            SetLookAndFeel();
            FillBranch();
        }

        private void frmbranchuser_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == System.Windows.Forms.Keys.Escape)
                this.Dispose();
        }

        /// <summary>
        /// The DataSource check skips events raised before the combo is bound, when there is no
        /// branch table to read a value from.
        /// </summary>
        private void cmbBranchName_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (cmbBranchName.DataSource != null)
            {
                AppShared.PBI_BM_BranchID = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);
                FillBranchUser(AppShared.PBI_BM_BranchID);
            }
        }

         
        /// <summary>
        /// Loads branches, binds the branch combo, picks the starting branch and loads its users;
        /// any exception is logged and the combo may stay unbound.
        /// </summary>
        private void FillBranch()
        {
            try
            {
                // add into copy dataset
                if (AppShared.XmlSourceMemory == false)
                    _dsCopyUser = AppShared.Decrypt_ReadXml("Branch");
                else
                    _dsCopyUser = ITSDatabase.ds_AllBranch.Copy();

                DataTable dt = new DataTable();
                // Reading the table only when the dataset holds enough tables avoids an index
                // error; a missing table leaves dt empty and falls through to the placeholder row.
                if (_dsCopyUser.Tables.Count > (int)AppShared.DataSetTableName.Branch)
                {
                    dt = _dsCopyUser.Tables[(int)AppShared.DataSetTableName.Branch].Copy();
                }

                // A single "None" row with id -1 keeps the combo usable when no branches exist.
                if (dt.Rows.Count == 0)
                {
                    dt = new DataTable();
                    DataColumn dc1 = dt.Columns.Add("Name", Type.GetType("System.String"));
                    DataColumn dc2 = dt.Columns.Add("BranchId", Type.GetType("System.Int32"));
                    DataColumn dc3 = dt.Columns.Add("BranchCounter", Type.GetType("System.Int32"));
                    DataRow dr2 = dt.NewRow();
                    dr2["Name"] = "None";
                    dr2["BranchId"] = -1;
                    dr2["BranchCounter"] = -1;
                    dt.Rows.Add(dr2);
                }

                // Assigning DataSource can raise SelectedIndexChanged, so the user list may be
                // loaded by the handler before the explicit call below.
                cmbBranchName.DataSource = dt;
                cmbBranchName.DisplayMember = "Name";
                cmbBranchName.ValueMember = "BranchId";

                DataTable dtfinal = dt.Copy();
                if (dtfinal.Rows.Count > 1)
                {
                    dtfinal.DefaultView.RowFilter = "BranchId=" + AppShared.Branch_Id;
                }

                dtfinal = dtfinal.DefaultView.ToTable();
                if (dtfinal.Rows.Count > 0)
                {
                    cmbBranchName.SelectedValue = AppShared.Branch_Id;
                }
                else if (dt.Rows.Count > 0)
                {
                    cmbBranchName.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["BranchId"]);
                }

                if (dt.Rows.Count > 0)
                {
                     frmbranchuser.BranchID = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);
                    FillBranchUser(frmbranchuser.BranchID);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("FillBranch Error : " + ex.ToString());
            }
        }
        /// <summary>
        /// Binds cmbBranchUser to the users of one branch, sorted by name, or to a "None" row with
        /// id -1 when there are none.
        /// </summary>
        private void FillBranchUser(int _BranchId)
        {
            try
            {
                //add into copy dataset
                DataSet _dsCopyBranchUser = new DataSet();
                if (AppShared.XmlSourceMemory == false)
                {
                    _dsCopyBranchUser = AppShared.Decrypt_ReadXml("BranchUsers");
                }
                else
                {
                    _dsCopyBranchUser = ITSDatabase.ds_BranchUsers.Copy();
                }

                DataTable dt = new DataTable();
                // The branch-user table is read only when the dataset has more than one table;
                // otherwise dt stays empty and gets the placeholder row.
                if (_dsCopyBranchUser.Tables.Count > 1)
                {
                    dt = _dsCopyBranchUser.Tables[(int)AppShared.DataSetTableName.BranchUser].Copy();
                    // The filter runs before the sort, so only matching rows are ordered. For
                    // example, branch 5 with users Zed and Amy yields Amy, Zed.
                    dt.DefaultView.RowFilter = "BranchId=" + _BranchId;
                    dt = dt.DefaultView.ToTable();

                    dt.DefaultView.Sort = "Name";
                    dt = dt.DefaultView.ToTable();
                }

                if (dt.Rows.Count == 0)
                {
                    // The placeholder table has no BranchId column, only the two columns the combo
                    // binds to.
                    dt = new DataTable();
                    DataColumn dc1 = dt.Columns.Add("Name", Type.GetType("System.String"));
                    DataColumn dc2 = dt.Columns.Add("BranchUserId", Type.GetType("System.Int32"));
                    DataRow dr2 = dt.NewRow();
                    dr2["Name"] = "None";
                    dr2["BranchUserId"] = -1;
                    dt.Rows.Add(dr2);

                }
                cmbBranchUser.DataSource = dt;
                cmbBranchUser.DisplayMember = "Name";
                cmbBranchUser.ValueMember = "BranchUserId";

                DataSet dsCopy = ITSDatabase.ds_BranchUsers.Copy();
                DataTable dtcopy = new DataTable();
                if (dsCopy.Tables.Count > 1)
                {
                    dtcopy = _dsCopyBranchUser.Tables[(int)AppShared.DataSetTableName.BranchUser].Copy();
                    dtcopy.DefaultView.RowFilter = "BranchUserId=" + AppShared.Branch_User_Id;
                    dtcopy = dtcopy.DefaultView.ToTable();
                }
            }
            catch (System.Exception excep)
            {
                AppShared.SetErrorLog("FillBranchUser Error : " + excep.ToString());
            }
        }

        /// <summary>
        /// Copies the selected user id into both shared fields; with the placeholder row selected,
        /// both become -1.
        /// </summary>
        private void cmbBranchUser_SelectedIndexChanged(object sender, System.EventArgs e)
        {
                AppShared.PBI_UM_UserID = AppShared.ConvertToInt32(cmbBranchUser.SelectedValue);
                AppShared.PBI_User = AppShared.ConvertToInt32(cmbBranchUser.SelectedValue);
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Shared by both combos and the button: Enter moves focus forward with a Tab, and Down
        /// moves it backward with Shift+Tab.
        /// </summary>
        private void KeyDown_Common(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                ((Control)sender).BackColor = Color.White;
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            if (e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = true;
                // Compares runtime types, so any Button keeps its colour while combos are
                // repainted white.
                if (sender.GetType() != btnSubmit.GetType())
                {
                    ((Control)sender).BackColor = Color.White;
                }
                System.Windows.Forms.SendKeys.Send("+{TAB}");
            }
        }
        #endregion

        private void lblHeader_Click(object sender, System.EventArgs e)
        {
            this.Dispose();
        }

        /// <summary>
        /// Implements type-ahead on the branch combo: each printable key extends a prefix kept in
        /// the hidden txtSearchBarcode and rebinds the combo to branches whose name starts with it.
        /// Backspace returns at once, so the prefix only grows until Enter or a failed match calls
        /// BranchWise to reset it.
        /// </summary>
        private void cmbBranchName_KeyPress(object sender, KeyPressEventArgs e)
        {
            int dcount = 0;
            int ch = Convert.ToInt32(e.KeyChar);
            DataTable dt = new DataTable();
            try
            {
                string cmbname = ((Control)sender).Name.ToString();
                    if (ch == (int)Keys.Back)
                    {
                        return;
                    }

                    if (cmbname == cmbBranchName.Name)
                    {
                        // A fresh copy of the full branch table is taken on each keystroke, so the
                        // filter always runs over every branch rather than over the last result.
                        dt = _dsCopyUser.Tables[(int)AppShared.DataSetTableName.Branch].Copy();
                        if (ch == (int)Keys.Enter)
                        {
                            BranchWise();
                            return;
                        }
                        if (ch != (int)Keys.Escape)
                        {
                            txtSearchBarcode.Text += e.KeyChar.ToString();
                            bool key = true;

                            if (txtSearchBarcode.Text.Trim() != "")
                            {
                                if (txtSearchBarcode.Text.Length > 0)
                                {
                                    if (dt.Rows.Count > 0)
                                    {
                                        // Single quotes are doubled so that a name containing an
                                        // apostrophe stays a valid filter literal. For example,
                                        // after typing M then a, the filter is Name LIKE 'Ma%'.
                                        dt.DefaultView.RowFilter = "Name LIKE " + "'" + txtSearchBarcode.Text.Replace("'", "''") + "%'";
                                        dt = dt.DefaultView.ToTable();
                                    }
                                    key = (dt.Rows.Count > 0);
                                    if (dt.Rows.Count == 0)
                                    {
                                        // When nothing matches, a "None" row with id -1 is bound
                                        // so the combo is not left empty while the message shows.
                                        DataRow dr2 = dt.NewRow();
                                        dr2["Name"] = "None";
                                        dr2["BranchId"] = -1;
                                        dt.Rows.Add(dr2);
                                    }
                                    cmbBranchName.DataSource = dt;
                                    cmbBranchName.DisplayMember = "Name";
                                    cmbBranchName.ValueMember = "BranchId";

                                    dcount = txtSearchBarcode.Text.Length;
                                    // On a miss, the operator is told which prefix failed, and
                                    // BranchWise restores the full list and clears the prefix.
                                    if (dcount > 0 && !key)
                                    {                                      
                                        ZalviRen.Show("No data found.., Key Pressed :" + txtSearchBarcode.Text + " you Pressed...", "BIZNET", ZalviRen.MessageIcon.Information);
                                        System.Windows.Forms.SendKeys.Send("{Backspace}");
                                        BranchWise();
                                    }
                                }
                            }
                            return;
                        }

                        if (ch == (int)Keys.Back)
                        {
                            dcount -= 1;
                            if (dcount > 0 && dcount > -1)
                            {
                                if (txtSearchBarcode.Text.Length > 0)
                                {
                                    txtSearchBarcode.Text = txtSearchBarcode.Text.Substring(0, dcount);
                                    if (txtSearchBarcode.Text.Trim() != "")
                                    {
                                        if (dt.Rows.Count > 0)
                                        {
                                            dt.DefaultView.RowFilter = "Name LIKE " + "'" + txtSearchBarcode.Text.Replace("'", "''") + "%'";
                                            dt = dt.DefaultView.ToTable();
                                        }
                                        if (dt.Rows.Count == 0)
                                        {
                                            DataRow dr2 = dt.NewRow();
                                            dr2["Name"] = "None";
                                            dr2["BranchId"] = -1;
                                            dt.Rows.Add(dr2);
                                        }
                                        cmbBranchName.DataSource = dt;
                                        cmbBranchName.DisplayMember = "Name";
                                        cmbBranchName.ValueMember = "BranchId";

                                        dcount = txtSearchBarcode.Text.Length;
                                    }
                                }
                                else
                                {
                                    BranchWise();
                                }
                            }
                            else
                            {
                                BranchWise();
                            }
                        }
                    }            
            }
            catch (Exception ex)
            {
                // The log entry is labelled with the sender's Tag, which the designer sets to
                // "Branch" for this combo.
                AppShared.SetErrorLog("CmbTokenCode_Keypress Error : " + (sender as ComboBox).Tag.ToString() + ": " + ex.ToString());
            }
        }

        /// <summary>
        /// Clears the search prefix, rebinds the complete branch table and selects its first row; a
        /// change of selection reloads the user list through cmbBranchName_SelectedIndexChanged.
        /// </summary>
        private void BranchWise()
        {

            txtSearchBarcode.Text = "";

            DataTable dt = _dsCopyUser.Tables[(int)AppShared.DataSetTableName.Branch].Copy();

            cmbBranchName.DataSource = dt;
            cmbBranchName.DisplayMember = "Name";
            cmbBranchName.ValueMember = "BranchId";

            if (dt.Rows.Count > 0)
            {
                cmbBranchName.SelectedValue = dt.Rows[0]["BranchId"];
            }
        }

        /// <summary>
        /// Releases the designer container before the base form cleans up the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires events: both combos and the button share KeyDown_Common,
        /// only the branch combo gets the key-press search, and its Tag feeds the error log.
        /// txtSearchBarcode is hidden and serves only as the search buffer. The "X" label closes
        /// the form, and the form itself handles Escape.
        /// </summary>
        private void InitializeComponent()
        {
            this.cmbBranchUser = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.cmbBranchName = new System.Windows.Forms.ComboBox();
            this.btnSubmit = new System.Windows.Forms.Button();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.lblHeader = new System.Windows.Forms.Label();
            this.lblExit = new System.Windows.Forms.Label();
            this.txtSearchBarcode = new System.Windows.Forms.TextBox();
            this.pnlHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmbBranchUser
            // 
            this.cmbBranchUser.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbBranchUser.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranchUser.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBranchUser.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBranchUser.FormattingEnabled = true;
            this.cmbBranchUser.Location = new System.Drawing.Point(120, 87);
            this.cmbBranchUser.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBranchUser.Name = "cmbBranchUser";
            this.cmbBranchUser.Size = new System.Drawing.Size(210, 24);
            this.cmbBranchUser.TabIndex = 1;
            this.cmbBranchUser.SelectedIndexChanged += new System.EventHandler(this.cmbBranchUser_SelectedIndexChanged);
            this.cmbBranchUser.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_Common);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Verdana", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.Color.Red;
            this.label2.Location = new System.Drawing.Point(20, 90);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(90, 16);
            this.label2.TabIndex = 3;
            this.label2.Text = "Branch User";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.Red;
            this.label3.Location = new System.Drawing.Point(20, 50);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(53, 16);
            this.label3.TabIndex = 4;
            this.label3.Text = "Branch";
            // 
            // cmbBranchName
            // 
            this.cmbBranchName.BackColor = System.Drawing.Color.WhiteSmoke;
            this.cmbBranchName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBranchName.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBranchName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cmbBranchName.FormattingEnabled = true;
            this.cmbBranchName.Location = new System.Drawing.Point(120, 47);
            this.cmbBranchName.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cmbBranchName.Name = "cmbBranchName";
            this.cmbBranchName.Size = new System.Drawing.Size(210, 24);
            this.cmbBranchName.TabIndex = 0;
            this.cmbBranchName.Tag = "Branch";
            this.cmbBranchName.SelectedIndexChanged += new System.EventHandler(this.cmbBranchName_SelectedIndexChanged);
            this.cmbBranchName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_Common);
            this.cmbBranchName.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbBranchName_KeyPress);
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(120, 130);
            this.btnSubmit.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(90, 30);
            this.btnSubmit.TabIndex = 2;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = false;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            this.btnSubmit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.KeyDown_Common);
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.txtSearchBarcode);
            this.pnlHeader.Controls.Add(this.lblHeader);
            this.pnlHeader.Controls.Add(this.lblExit);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 0);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(360, 30);
            this.pnlHeader.TabIndex = 5;
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblHeader.Cursor = System.Windows.Forms.Cursors.Hand;
            this.lblHeader.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblHeader.ForeColor = System.Drawing.Color.Red;
            this.lblHeader.Location = new System.Drawing.Point(334, 5);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(19, 18);
            this.lblHeader.TabIndex = 1;
            this.lblHeader.Text = "X";
            this.lblHeader.Click += new System.EventHandler(this.lblHeader_Click);
            // 
            // lblExit
            // 
            this.lblExit.AutoSize = true;
            this.lblExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold);
            this.lblExit.Location = new System.Drawing.Point(5, 6);
            this.lblExit.Name = "lblExit";
            this.lblExit.Size = new System.Drawing.Size(130, 16);
            this.lblExit.TabIndex = 0;
            this.lblExit.Text = "Branch User Login";
            // 
            // txtSearchBarcode
            // 
            this.txtSearchBarcode.BackColor = System.Drawing.Color.WhiteSmoke;
            this.txtSearchBarcode.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSearchBarcode.Location = new System.Drawing.Point(180, 3);
            this.txtSearchBarcode.MaxLength = 50;
            this.txtSearchBarcode.Name = "txtSearchBarcode";
            this.txtSearchBarcode.Size = new System.Drawing.Size(100, 22);
            this.txtSearchBarcode.TabIndex = 2;
            this.txtSearchBarcode.Visible = false;
            // 
            // frmbranchuser
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(360, 180);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.btnSubmit);
            this.Controls.Add(this.cmbBranchUser);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cmbBranchName);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmbranchuser";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmbranchuser";
            this.Load += new System.EventHandler(this.frmbranchuser_Load);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmbranchuser_KeyDown);
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
