namespace TelsaRio
{
	partial class frmHoldLog
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows Form Designer generated code

		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmHoldLog));
			this.cmbFromCity = new System.Windows.Forms.ComboBox();
			this.cmbToCity = new System.Windows.Forms.ComboBox();
			this.dtpfromdate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.label8 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.label7 = new System.Windows.Forms.Label();
			this.dtptodate = new System.Windows.Forms.DateTimePicker();
			this.label6 = new System.Windows.Forms.Label();
			this.rbUnCheckedPrint = new System.Windows.Forms.RadioButton();
			this.rbPrinted = new System.Windows.Forms.RadioButton();
			this.panel1 = new System.Windows.Forms.Panel();
			this.cmdSearch = new System.Windows.Forms.Button();
			this.cmbRoute = new System.Windows.Forms.ComboBox();
			this.cmb_rttime = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.txtRTID = new System.Windows.Forms.TextBox();
			this.label1 = new System.Windows.Forms.Label();
			this.txtSearch = new System.Windows.Forms.TextBox();
			this.dgIssue = new System.Windows.Forms.DataGridView();
			this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn9 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewTextBoxColumn10 = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
			this.btnClose = new System.Windows.Forms.Button();
			this.panel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgIssue)).BeginInit();
			this.SuspendLayout();
			// 
			// cmbFromCity
			// 
			this.cmbFromCity.BackColor = System.Drawing.Color.White;
			this.cmbFromCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbFromCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbFromCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbFromCity.FormattingEnabled = true;
			this.cmbFromCity.Items.AddRange(new object[] {
			"--Select--"});
			this.cmbFromCity.Location = new System.Drawing.Point(90, 88);
			this.cmbFromCity.Name = "cmbFromCity";
			this.cmbFromCity.Size = new System.Drawing.Size(200, 24);
			this.cmbFromCity.TabIndex = 6;
			this.cmbFromCity.Tag = Variable.FromLocation;
			this.cmbFromCity.SelectedIndexChanged += new System.EventHandler(this.cmbFromCity_SelectedIndexChanged);
			this.cmbFromCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.cmbFromCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbFromlocation_KeyPress);
			// 
			// cmbToCity
			// 
			this.cmbToCity.BackColor = System.Drawing.Color.White;
			this.cmbToCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbToCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbToCity.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmbToCity.FormattingEnabled = true;
			this.cmbToCity.Items.AddRange(new object[] {
			"--Select--"});
			this.cmbToCity.Location = new System.Drawing.Point(380, 88);
			this.cmbToCity.Name = "cmbToCity";
			this.cmbToCity.Size = new System.Drawing.Size(200, 24);
			this.cmbToCity.TabIndex = 7;
			this.cmbToCity.Tag = Variable.ToLocation;
			this.cmbToCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.cmbToCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbFromlocation_KeyPress);
			// 
			// dtpfromdate
			// 
			this.dtpfromdate.CustomFormat = "dd-MMM-yyyy";
			this.dtpfromdate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.dtpfromdate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpfromdate.Location = new System.Drawing.Point(90, 14);
			this.dtpfromdate.Name = "dtpfromdate";
			this.dtpfromdate.Size = new System.Drawing.Size(120, 22);
			this.dtpfromdate.TabIndex = 0;
			this.dtpfromdate.Value = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
			this.dtpfromdate.ValueChanged += new System.EventHandler(this.dtpfromdate_ValueChanged);
			this.dtpfromdate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label3.ForeColor = System.Drawing.Color.Red;
			this.label3.Location = new System.Drawing.Point(12, 18);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(70, 16);
			this.label3.TabIndex = 20;
			this.label3.Text = "";
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label4.ForeColor = System.Drawing.Color.Red;
			this.label4.Location = new System.Drawing.Point(225, 18);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(60, 16);
			this.label4.TabIndex = 21;
			this.label4.Text = "";
			// 
			// label8
			// 
			this.label8.AutoSize = true;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label8.ForeColor = System.Drawing.Color.Red;
			this.label8.Location = new System.Drawing.Point(465, 55);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(50, 16);
			this.label8.TabIndex = 22;
			this.label8.Text = "";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label2.ForeColor = System.Drawing.Color.Red;
			this.label2.Location = new System.Drawing.Point(12, 92);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(70, 16);
			this.label2.TabIndex = 23;
			this.label2.Text = "";
			// 
			// label7
			// 
			this.label7.AutoSize = true;
			this.label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label7.ForeColor = System.Drawing.Color.Red;
			this.label7.Location = new System.Drawing.Point(305, 92);
			this.label7.Name = "label7";
			this.label7.Size = new System.Drawing.Size(60, 16);
			this.label7.TabIndex = 24;
			this.label7.Text = "";
			// 
			// dtptodate
			// 
			this.dtptodate.CustomFormat = "dd-MMM-yyyy";
			this.dtptodate.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.dtptodate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtptodate.Location = new System.Drawing.Point(300, 14);
			this.dtptodate.Name = "dtptodate";
			this.dtptodate.Size = new System.Drawing.Size(120, 22);
			this.dtptodate.TabIndex = 1;
			this.dtptodate.Value = new System.DateTime(2023, 1, 1, 0, 0, 0, 0);
			this.dtptodate.ValueChanged += new System.EventHandler(this.dtptodate_ValueChanged);
			this.dtptodate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// label6
			// 
			this.label6.AutoSize = true;
			this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label6.ForeColor = System.Drawing.Color.Red;
			this.label6.Location = new System.Drawing.Point(440, 18);
			this.label6.Name = "label6";
			this.label6.Size = new System.Drawing.Size(50, 16);
			this.label6.TabIndex = 25;
			this.label6.Text = "";
			// 
			// rbUnCheckedPrint
			// 
			this.rbUnCheckedPrint.AutoSize = true;
			this.rbUnCheckedPrint.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.rbUnCheckedPrint.ForeColor = System.Drawing.Color.Red;
			this.rbUnCheckedPrint.Location = new System.Drawing.Point(5, 5);
			this.rbUnCheckedPrint.Name = "rbUnCheckedPrint";
			this.rbUnCheckedPrint.Size = new System.Drawing.Size(100, 20);
			this.rbUnCheckedPrint.TabIndex = 0;
			this.rbUnCheckedPrint.TabStop = true;
			this.rbUnCheckedPrint.Text = "";
			this.rbUnCheckedPrint.UseVisualStyleBackColor = true;
			// 
			// rbPrinted
			// 
			this.rbPrinted.AutoSize = true;
			this.rbPrinted.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.rbPrinted.ForeColor = System.Drawing.Color.Red;
			this.rbPrinted.Location = new System.Drawing.Point(115, 5);
			this.rbPrinted.Name = "rbPrinted";
			this.rbPrinted.Size = new System.Drawing.Size(100, 20);
			this.rbPrinted.TabIndex = 1;
			this.rbPrinted.TabStop = true;
			this.rbPrinted.Text = "";
			this.rbPrinted.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.rbPrinted);
			this.panel1.Controls.Add(this.rbUnCheckedPrint);
			this.panel1.Location = new System.Drawing.Point(500, 10);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(230, 30);
			this.panel1.TabIndex = 2;
			// 
			// cmdSearch
			// 
			this.cmdSearch.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(122)))), ((int)(((byte)(204)))));
			this.cmdSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmdSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.cmdSearch.ForeColor = System.Drawing.Color.White;
			this.cmdSearch.Location = new System.Drawing.Point(600, 86);
			this.cmdSearch.Name = "cmdSearch";
			this.cmdSearch.Size = new System.Drawing.Size(100, 28);
			this.cmdSearch.TabIndex = 8;
			this.cmdSearch.Text = "";
			this.cmdSearch.UseVisualStyleBackColor = false;
			this.cmdSearch.Click += new System.EventHandler(this.cmdSel_Click);
			// 
			// cmbRoute
			// 
			this.cmbRoute.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbRoute.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmbRoute.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
			this.cmbRoute.FormattingEnabled = true;
			this.cmbRoute.Items.AddRange(new object[] {
			"--Select--"});
			this.cmbRoute.Location = new System.Drawing.Point(250, 51);
			this.cmbRoute.Name = "cmbRoute";
			this.cmbRoute.Size = new System.Drawing.Size(200, 24);
			this.cmbRoute.TabIndex = 4;
			this.cmbRoute.Tag = Variable.RouteTime;
			this.cmbRoute.SelectedIndexChanged += new System.EventHandler(this.cmbRoute_SelectedIndexChanged);
			this.cmbRoute.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			this.cmbRoute.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.cmbFromlocation_KeyPress);
			// 
			// cmb_rttime
			// 
			this.cmb_rttime.BackColor = System.Drawing.Color.White;
			this.cmb_rttime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmb_rttime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.cmb_rttime.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.cmb_rttime.FormattingEnabled = true;
			this.cmb_rttime.Items.AddRange(new object[] {
			"--Select--"});
			this.cmb_rttime.Location = new System.Drawing.Point(520, 51);
			this.cmb_rttime.Name = "cmb_rttime";
			this.cmb_rttime.Size = new System.Drawing.Size(150, 24);
			this.cmb_rttime.TabIndex = 5;
			this.cmb_rttime.Tag = Variable.FromLocation;
			this.cmb_rttime.SelectedIndexChanged += new System.EventHandler(this.cmb_rttime_SelectedIndexChanged);
			this.cmb_rttime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.Control_KeyDown);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label5.ForeColor = System.Drawing.Color.Red;
			this.label5.Location = new System.Drawing.Point(185, 55);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(50, 16);
			this.label5.TabIndex = 26;
			this.label5.Text = "";
			// 
			// txtRTID
			// 
			this.txtRTID.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.txtRTID.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
			this.txtRTID.Location = new System.Drawing.Point(90, 51);
			this.txtRTID.Name = "txtRTID";
			this.txtRTID.Size = new System.Drawing.Size(80, 22);
			this.txtRTID.TabIndex = 3;
			this.txtRTID.TextChanged += new System.EventHandler(this.txtRTID_TextChanged);
			this.txtRTID.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.label1.ForeColor = System.Drawing.Color.Red;
			this.label1.Location = new System.Drawing.Point(12, 55);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(50, 16);
			this.label1.TabIndex = 27;
			this.label1.Text = "";
			// 
			// txtSearch
			// 
			this.txtSearch.Location = new System.Drawing.Point(820, 88);
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.Size = new System.Drawing.Size(100, 20);
			this.txtSearch.TabIndex = 28;
			this.txtSearch.Visible = false;
			// 
			// dgIssue
			// 
			this.dgIssue.AllowUserToAddRows = false;
			this.dgIssue.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgIssue.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
			this.dataGridViewTextBoxColumn1,
			this.dataGridViewTextBoxColumn2,
			this.dataGridViewTextBoxColumn3,
			this.dataGridViewTextBoxColumn4,
			this.dataGridViewTextBoxColumn5,
			this.dataGridViewTextBoxColumn6,
			this.dataGridViewTextBoxColumn7,
			this.dataGridViewTextBoxColumn8,
			this.dataGridViewTextBoxColumn9,
			this.dataGridViewTextBoxColumn10,
			this.dataGridViewCheckBoxColumn1});
			this.dgIssue.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.dgIssue.Location = new System.Drawing.Point(0, 130);
			this.dgIssue.Name = "dgIssue";
			this.dgIssue.RowHeadersVisible = false;
			this.dgIssue.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgIssue.Size = new System.Drawing.Size(1000, 470);
			this.dgIssue.TabIndex = 10;
			// 
			// dataGridViewTextBoxColumn1
			// 
			this.dataGridViewTextBoxColumn1.DataPropertyName = "";
			this.dataGridViewTextBoxColumn1.HeaderText = "";
			this.dataGridViewTextBoxColumn1.Name = "";
			this.dataGridViewTextBoxColumn1.Visible = false;
			// 
			// dataGridViewTextBoxColumn2
			// 
			this.dataGridViewTextBoxColumn2.DataPropertyName = "";
			this.dataGridViewTextBoxColumn2.HeaderText = "";
			this.dataGridViewTextBoxColumn2.Name = "";
			this.dataGridViewTextBoxColumn2.Resizable = System.Windows.Forms.DataGridViewTriState.False;
			this.dataGridViewTextBoxColumn2.Width = 60;
			// 
			// dataGridViewTextBoxColumn3
			// 
			this.dataGridViewTextBoxColumn3.DataPropertyName = "";
			this.dataGridViewTextBoxColumn3.HeaderText = "";
			this.dataGridViewTextBoxColumn3.Name = "";
			this.dataGridViewTextBoxColumn3.Width = 100;
			// 
			// dataGridViewTextBoxColumn4
			// 
			this.dataGridViewTextBoxColumn4.DataPropertyName = Variable.FromLocation;
			this.dataGridViewTextBoxColumn4.HeaderText = "";
			this.dataGridViewTextBoxColumn4.Name = Variable.FromLocation;
			this.dataGridViewTextBoxColumn4.Width = 120;
			// 
			// dataGridViewTextBoxColumn5
			// 
			this.dataGridViewTextBoxColumn5.DataPropertyName = Variable.ToLocation;
			this.dataGridViewTextBoxColumn5.HeaderText = "";
			this.dataGridViewTextBoxColumn5.Name = Variable.ToLocation;
			this.dataGridViewTextBoxColumn5.Width = 120;
			// 
			// dataGridViewTextBoxColumn6
			// 
			this.dataGridViewTextBoxColumn6.DataPropertyName = "";
			this.dataGridViewTextBoxColumn6.HeaderText = "";
			this.dataGridViewTextBoxColumn6.Name = "";
			this.dataGridViewTextBoxColumn6.Width = 100;
			// 
			// dataGridViewTextBoxColumn7
			// 
			this.dataGridViewTextBoxColumn7.DataPropertyName = "";
			this.dataGridViewTextBoxColumn7.HeaderText = "";
			this.dataGridViewTextBoxColumn7.Name = "";
			this.dataGridViewTextBoxColumn7.Width = 100;
			// 
			// dataGridViewTextBoxColumn8
			// 
			this.dataGridViewTextBoxColumn8.DataPropertyName = "";
			this.dataGridViewTextBoxColumn8.HeaderText = "";
			this.dataGridViewTextBoxColumn8.Name = "";
			this.dataGridViewTextBoxColumn8.Width = 100;
			// 
			// dataGridViewTextBoxColumn9
			// 
			this.dataGridViewTextBoxColumn9.DataPropertyName = "";
			this.dataGridViewTextBoxColumn9.HeaderText = "";
			this.dataGridViewTextBoxColumn9.Name = "";
			// 
			// dataGridViewTextBoxColumn10
			// 
			this.dataGridViewTextBoxColumn10.DataPropertyName = "";
			this.dataGridViewTextBoxColumn10.HeaderText = "";
			this.dataGridViewTextBoxColumn10.Name = "";
			this.dataGridViewTextBoxColumn10.Width = 150;
			// 
			// dataGridViewCheckBoxColumn1
			// 
			this.dataGridViewCheckBoxColumn1.DataPropertyName = "";
			this.dataGridViewCheckBoxColumn1.HeaderText = "";
			this.dataGridViewCheckBoxColumn1.Name = "";
			this.dataGridViewCheckBoxColumn1.Width = 60;
			// 
			// btnClose
			// 
			this.btnClose.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.btnClose.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.btnClose.Location = new System.Drawing.Point(710, 86);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(100, 28);
			this.btnClose.TabIndex = 9;
			this.btnClose.Text = "";
			this.btnClose.UseVisualStyleBackColor = true;
			this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
			// 
			// frmHoldLog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(1000, 600);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.dgIssue);
			this.Controls.Add(this.txtSearch);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.txtRTID);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.cmb_rttime);
			this.Controls.Add(this.cmbRoute);
			this.Controls.Add(this.cmdSearch);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.label6);
			this.Controls.Add(this.dtptodate);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label8);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpfromdate);
			this.Controls.Add(this.cmbFromCity);
			this.Controls.Add(this.cmbToCity);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "frmHoldLog";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "";
			this.Load += new System.EventHandler(this.frmHoldLog_Load);
			this.panel1.ResumeLayout(false);
			this.panel1.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.dgIssue)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		public System.Windows.Forms.ComboBox cmbFromCity;
		public System.Windows.Forms.ComboBox cmbToCity;
		private System.Windows.Forms.DateTimePicker dtpfromdate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.DateTimePicker dtptodate;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.RadioButton rbPrinted;
		private System.Windows.Forms.RadioButton rbUnCheckedPrint;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button cmdSearch;
		private System.Windows.Forms.ComboBox cmbRoute;
		public System.Windows.Forms.ComboBox cmb_rttime;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.TextBox txtRTID;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.TextBox txtSearch;
		private System.Windows.Forms.DataGridView dgIssue;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn9;
		private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn10;
		private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
	}
}
