namespace TelsaRio
{
    public partial class FrmSeatWiseFare : System.Windows.Forms.Form
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FrmSeatWiseFare));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            SplitContainer1 = new System.Windows.Forms.SplitContainer();
            SplitContainer2 = new System.Windows.Forms.SplitContainer();
            Panel1 = new System.Windows.Forms.Panel();
            Label15 = new System.Windows.Forms.Label();
            Panel10 = new System.Windows.Forms.Panel();
            Panel12 = new System.Windows.Forms.Panel();
            RdActive = new System.Windows.Forms.RadioButton();
            RdInActive = new System.Windows.Forms.RadioButton();
            RdAllRecs = new System.Windows.Forms.RadioButton();
            Panel11 = new System.Windows.Forms.Panel();
            RdIhBus = new System.Windows.Forms.RadioButton();
            RdIhSch = new System.Windows.Forms.RadioButton();
            RdCenter = new System.Windows.Forms.RadioButton();
            ExportButton = new System.Windows.Forms.Button();
            fraDisplayField = new System.Windows.Forms.GroupBox();
            ChkWise = new System.Windows.Forms.CheckBox();
            ChkSeatCapacity = new System.Windows.Forms.CheckBox();
            ChkStopName = new System.Windows.Forms.CheckBox();
            ChkTripWise = new System.Windows.Forms.CheckBox();
            ChkLevel = new System.Windows.Forms.CheckBox();
            ChkServiceName = new System.Windows.Forms.CheckBox();
            ChkBusName = new System.Windows.Forms.CheckBox();
            pictureBox1 = new System.Windows.Forms.PictureBox();
            dataGridView1 = new System.Windows.Forms.DataGridView();
            dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn8 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            dataGridViewCheckBoxColumn1 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            dataGridViewCheckBoxColumn2 = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            Panel6 = new System.Windows.Forms.Panel();
            Label2 = new System.Windows.Forms.Label();
            pnlbar = new System.Windows.Forms.PictureBox();
            ChkNextDayExtra = new System.Windows.Forms.CheckBox();
            ChkNextDayHalt = new System.Windows.Forms.CheckBox();
            TxtConcession = new System.Windows.Forms.TextBox();
            Label6 = new System.Windows.Forms.Label();
            Label5 = new System.Windows.Forms.Label();
            Label3 = new System.Windows.Forms.Label();
            Label4 = new System.Windows.Forms.Label();
            DateTo = new System.Windows.Forms.DateTimePicker();
            BtnAdd = new System.Windows.Forms.Button();
            Label10 = new System.Windows.Forms.Label();
            lstFrom = new System.Windows.Forms.ListBox();
            GroupBox4 = new System.Windows.Forms.GroupBox();
            Label7 = new System.Windows.Forms.Label();
            lstTo = new System.Windows.Forms.ListBox();
            Label9 = new System.Windows.Forms.Label();
            TimeTo = new System.Windows.Forms.DateTimePicker();
            BtnAdd0 = new System.Windows.Forms.Button();
            Label8 = new System.Windows.Forms.Label();
            BtnRemove = new System.Windows.Forms.Button();
            BtnRemoveAll1 = new System.Windows.Forms.Button();
            DateFrom = new System.Windows.Forms.DateTimePicker();
            lstDayType = new System.Windows.Forms.ListBox();
            Label1 = new System.Windows.Forms.Label();
            LblFindItem = new System.Windows.Forms.TextBox();
            CmdExit = new System.Windows.Forms.Button();
            CmdSearch = new System.Windows.Forms.Button();
            BtnGenerate = new System.Windows.Forms.Button();
            BackgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            SplitContainer1.Panel2.SuspendLayout();
            SplitContainer1.SuspendLayout();
            SplitContainer2.Panel1.SuspendLayout();
            SplitContainer2.SuspendLayout();
            Panel1.SuspendLayout();
            Panel10.SuspendLayout();
            Panel12.SuspendLayout();
            Panel11.SuspendLayout();
            fraDisplayField.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).BeginInit();
            Panel6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)pnlbar).BeginInit();
            GroupBox4.SuspendLayout();
            SuspendLayout();
            // 
            // SplitContainer1
            // 
            SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            SplitContainer1.Location = new System.Drawing.Point(0, 0);
            SplitContainer1.Name = "SplitContainer1";
            // 
            // SplitContainer1.Panel2
            // 
            SplitContainer1.Panel2.Controls.Add(SplitContainer2);
            SplitContainer1.Size = new System.Drawing.Size(994, 616);
            SplitContainer1.SplitterDistance = 241;
            SplitContainer1.TabIndex = 95;
            // 
            // SplitContainer2
            // 
            SplitContainer2.Location = new System.Drawing.Point(0, 0);
            SplitContainer2.Name = "SplitContainer2";
            // 
            // SplitContainer2.Panel1
            // 
            SplitContainer2.Panel1.Controls.Add(Panel10);
            SplitContainer2.Size = new System.Drawing.Size(752, 616);
            SplitContainer2.SplitterDistance = 184;
            SplitContainer2.TabIndex = 0;
            // 
            // Panel1
            // 
            Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Panel1.Controls.Add(Label15);
            Panel1.Dock = System.Windows.Forms.DockStyle.Top;
            Panel1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Panel1.Location = new System.Drawing.Point(0, 0);
            Panel1.Name = "Panel1";
            Panel1.Size = new System.Drawing.Size(752, 28);
            Panel1.TabIndex = 33;
            // 
            // Label15
            // 
            Label15.AutoSize = true;
            Label15.Location = new System.Drawing.Point(8, 6);
            Label15.Name = "Label15";
            Label15.Size = new System.Drawing.Size(0, 16);
            Label15.TabIndex = 30;
            Label15.Text = "";
            // 
            // Panel10
            // 
            Panel10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Panel10.Controls.Add(Panel6);
            Panel10.Controls.Add(Panel1);
            Panel10.Controls.Add(Panel12);
            Panel10.Controls.Add(Panel11);
            Panel10.Controls.Add(ExportButton);
            Panel10.Controls.Add(fraDisplayField);
            Panel10.Controls.Add(pictureBox1);
            Panel10.Controls.Add(dataGridView1);
            Panel10.Controls.Add(ChkNextDayExtra);
            Panel10.Controls.Add(ChkNextDayHalt);
            Panel10.Controls.Add(TxtConcession);
            Panel10.Controls.Add(Label6);
            Panel10.Controls.Add(Label5);
            Panel10.Controls.Add(Label3);
            Panel10.Controls.Add(Label4);
            Panel10.Controls.Add(DateTo);
            Panel10.Controls.Add(BtnAdd);
            Panel10.Controls.Add(Label10);
            Panel10.Controls.Add(lstFrom);
            Panel10.Controls.Add(GroupBox4);
            Panel10.Controls.Add(BtnRemoveAll1);
            Panel10.Controls.Add(DateFrom);
            Panel10.Controls.Add(lstDayType);
            Panel10.Controls.Add(Label1);
            Panel10.Controls.Add(LblFindItem);
            Panel10.Controls.Add(CmdExit);
            Panel10.Controls.Add(CmdSearch);
            Panel10.Controls.Add(BtnGenerate);
            Panel10.Dock = System.Windows.Forms.DockStyle.Fill;
            Panel10.Location = new System.Drawing.Point(8, 72);
            Panel10.Name = "Panel10";
            Panel10.Size = new System.Drawing.Size(288, 84);
            Panel10.TabIndex = 4;
            // 
            // Panel12
            // 
            Panel12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Panel12.Controls.Add(RdActive);
            Panel12.Controls.Add(RdInActive);
            Panel12.Controls.Add(RdAllRecs);
            Panel12.Location = new System.Drawing.Point(1, 42);
            Panel12.Name = "Panel12";
            Panel12.Size = new System.Drawing.Size(281, 33);
            Panel12.TabIndex = 15;
            // 
            // RdActive
            // 
            RdActive.AutoSize = true;
            RdActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdActive.Location = new System.Drawing.Point(7, 11);
            RdActive.Name = "RdActive";
            RdActive.Size = new System.Drawing.Size(75, 20);
            RdActive.TabIndex = 0;
            RdActive.Text = "Active";
            RdActive.UseVisualStyleBackColor = true;
            // 
            // RdInActive
            // 
            RdInActive.AutoSize = true;
            RdInActive.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdInActive.Location = new System.Drawing.Point(86, 11);
            RdInActive.Name = "RdInActive";
            RdInActive.Size = new System.Drawing.Size(83, 20);
            RdInActive.TabIndex = 1;
            RdInActive.Text = "In Active";
            RdInActive.UseVisualStyleBackColor = true;
            // 
            // RdAllRecs
            // 
            RdAllRecs.AutoSize = true;
            RdAllRecs.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdAllRecs.Location = new System.Drawing.Point(187, 11);
            RdAllRecs.Name = "RdAllRecs";
            RdAllRecs.Size = new System.Drawing.Size(83, 20);
            RdAllRecs.TabIndex = 2;
            RdAllRecs.Text = "All Recs";
            RdAllRecs.UseVisualStyleBackColor = true;
            // 
            // Panel11
            // 
            Panel11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            Panel11.Controls.Add(RdIhBus);
            Panel11.Controls.Add(RdIhSch);
            Panel11.Controls.Add(RdCenter);
            Panel11.Location = new System.Drawing.Point(1, 6);
            Panel11.Name = "Panel11";
            Panel11.Size = new System.Drawing.Size(281, 33);
            Panel11.TabIndex = 14;
            // 
            // RdIhBus
            // 
            RdIhBus.AutoSize = true;
            RdIhBus.Checked = true;
            RdIhBus.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdIhBus.Location = new System.Drawing.Point(7, 11);
            RdIhBus.Margin = new System.Windows.Forms.Padding(4);
            RdIhBus.Name = "RdIhBus";
            RdIhBus.Size = new System.Drawing.Size(74, 20);
            RdIhBus.TabIndex = 0;
            RdIhBus.TabStop = true;
            RdIhBus.Text = "By Bus";
            RdIhBus.UseVisualStyleBackColor = true;
            RdIhBus.CheckedChanged += RdFilterRecords_CheckedChanged;
            // 
            // RdIhSch
            // 
            RdIhSch.AutoSize = true;
            RdIhSch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdIhSch.Location = new System.Drawing.Point(87, 11);
            RdIhSch.Margin = new System.Windows.Forms.Padding(4);
            RdIhSch.Name = "RdIhSch";
            RdIhSch.Size = new System.Drawing.Size(105, 20);
            RdIhSch.TabIndex = 1;
            RdIhSch.Text = "By Schedule";
            RdIhSch.UseVisualStyleBackColor = true;
            RdIhSch.CheckedChanged += RdFilterRecords_CheckedChanged;
            // 
            // RdCenter
            // 
            RdCenter.AutoSize = true;
            RdCenter.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            RdCenter.Location = new System.Drawing.Point(197, 11);
            RdCenter.Margin = new System.Windows.Forms.Padding(4);
            RdCenter.Name = "RdCenter";
            RdCenter.Size = new System.Drawing.Size(73, 20);
            RdCenter.TabIndex = 2;
            RdCenter.Text = "By Log";
            RdCenter.UseVisualStyleBackColor = true;
            RdCenter.CheckedChanged += RdFilterRecords_CheckedChanged;
            // 
            // ExportButton
            // 
            ExportButton.BackColor = System.Drawing.SystemColors.Highlight;
            ExportButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            ExportButton.ForeColor = System.Drawing.SystemColors.ButtonFace;
            ExportButton.Location = new System.Drawing.Point(9, 166);
            ExportButton.Margin = new System.Windows.Forms.Padding(4);
            ExportButton.Name = "ExportButton";
            ExportButton.Size = new System.Drawing.Size(115, 28);
            ExportButton.TabIndex = 5;
            ExportButton.Text = "Export Report";
            ExportButton.UseVisualStyleBackColor = false;
            ExportButton.Click += ExportButton_Click;
            // 
            // fraDisplayField
            // 
            fraDisplayField.Controls.Add(ChkWise);
            fraDisplayField.Controls.Add(ChkSeatCapacity);
            fraDisplayField.Controls.Add(ChkStopName);
            fraDisplayField.Controls.Add(ChkTripWise);
            fraDisplayField.Controls.Add(ChkLevel);
            fraDisplayField.Controls.Add(ChkServiceName);
            fraDisplayField.Controls.Add(ChkBusName);
            fraDisplayField.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            fraDisplayField.Location = new System.Drawing.Point(8, 236);
            fraDisplayField.Name = "fraDisplayField";
            fraDisplayField.Size = new System.Drawing.Size(289, 128);
            fraDisplayField.TabIndex = 6;
            fraDisplayField.TabStop = false;
            fraDisplayField.Text = "Display Fields";
            // 
            // ChkWise
            // 
            ChkWise.AutoSize = true;
            ChkWise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkWise.Location = new System.Drawing.Point(8, 104);
            ChkWise.Margin = new System.Windows.Forms.Padding(4);
            ChkWise.Name = "ChkWise";
            ChkWise.Size = new System.Drawing.Size(61, 20);
            ChkWise.TabIndex = 90;
            ChkWise.Tag = "N";
            ChkWise.Text = "Wise";
            ChkWise.UseVisualStyleBackColor = true;
            // 
            // ChkSeatCapacity
            // 
            ChkSeatCapacity.AutoSize = true;
            ChkSeatCapacity.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkSeatCapacity.Location = new System.Drawing.Point(151, 75);
            ChkSeatCapacity.Margin = new System.Windows.Forms.Padding(4);
            ChkSeatCapacity.Name = "ChkSeatCapacity";
            ChkSeatCapacity.Size = new System.Drawing.Size(114, 20);
            ChkSeatCapacity.TabIndex = 89;
            ChkSeatCapacity.Tag = "12";
            ChkSeatCapacity.Text = "Seat Capacity";
            ChkSeatCapacity.UseVisualStyleBackColor = true;
            // 
            // ChkStopName
            // 
            ChkStopName.AutoSize = true;
            ChkStopName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkStopName.Location = new System.Drawing.Point(8, 75);
            ChkStopName.Margin = new System.Windows.Forms.Padding(4);
            ChkStopName.Name = "ChkStopName";
            ChkStopName.Size = new System.Drawing.Size(97, 20);
            ChkStopName.TabIndex = 88;
            ChkStopName.Tag = "11";
            ChkStopName.Text = "Stop Name";
            ChkStopName.UseVisualStyleBackColor = true;
            // 
            // ChkTripWise
            // 
            ChkTripWise.AutoSize = true;
            ChkTripWise.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkTripWise.Location = new System.Drawing.Point(151, 16);
            ChkTripWise.Margin = new System.Windows.Forms.Padding(4);
            ChkTripWise.Name = "ChkTripWise";
            ChkTripWise.Size = new System.Drawing.Size(91, 20);
            ChkTripWise.TabIndex = 87;
            ChkTripWise.Tag = "Y";
            ChkTripWise.Text = "Trip Wise";
            ChkTripWise.UseVisualStyleBackColor = true;
            // 
            // ChkLevel
            // 
            ChkLevel.AutoSize = true;
            ChkLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkLevel.Location = new System.Drawing.Point(151, 104);
            ChkLevel.Margin = new System.Windows.Forms.Padding(4);
            ChkLevel.Name = "ChkLevel";
            ChkLevel.Size = new System.Drawing.Size(70, 20);
            ChkLevel.TabIndex = 86;
            ChkLevel.Tag = "5";
            ChkLevel.Text = "Level";
            ChkLevel.UseVisualStyleBackColor = true;
            // 
            // ChkServiceName
            // 
            ChkServiceName.AutoSize = true;
            ChkServiceName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkServiceName.Location = new System.Drawing.Point(151, 45);
            ChkServiceName.Margin = new System.Windows.Forms.Padding(4);
            ChkServiceName.Name = "ChkServiceName";
            ChkServiceName.Size = new System.Drawing.Size(71, 20);
            ChkServiceName.TabIndex = 85;
            ChkServiceName.Tag = "p";
            ChkServiceName.Text = "Route";
            ChkServiceName.UseVisualStyleBackColor = true;
            // 
            // ChkBusName
            // 
            ChkBusName.AutoSize = true;
            ChkBusName.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkBusName.Location = new System.Drawing.Point(8, 45);
            ChkBusName.Margin = new System.Windows.Forms.Padding(4);
            ChkBusName.Name = "ChkBusName";
            ChkBusName.Size = new System.Drawing.Size(93, 20);
            ChkBusName.TabIndex = 84;
            ChkBusName.Tag = "2";
            ChkBusName.Text = "Bus Name";
            ChkBusName.UseVisualStyleBackColor = true;
            // 
            // pictureBox1
            // 
            pictureBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            pictureBox1.Image = (System.Drawing.Image)resources.GetObject("pictureBox1.Image");
            pictureBox1.Location = new System.Drawing.Point(301, 271);
            pictureBox1.Name = "pictureBox1";
            pictureBox1.Size = new System.Drawing.Size(147, 23);
            pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pictureBox1.TabIndex = 48;
            pictureBox1.TabStop = false;
            pictureBox1.Click += pictureBox1_Click;
            pictureBox1.MouseLeave += pictureBox1_MouseLeave;
            pictureBox1.MouseHover += pictureBox1_MouseHover;
            // 
            // dataGridView1
            // 
            dataGridView1.AllowUserToAddRows = false;
            dataGridView1.AllowUserToDeleteRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            dataGridView1.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView1.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] { dataGridViewTextBoxColumn1, dataGridViewTextBoxColumn2, dataGridViewTextBoxColumn3, dataGridViewTextBoxColumn4, dataGridViewTextBoxColumn5, dataGridViewTextBoxColumn6, dataGridViewTextBoxColumn7, dataGridViewTextBoxColumn8, dataGridViewCheckBoxColumn1, dataGridViewCheckBoxColumn2 });
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular);
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            dataGridView1.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView1.Location = new System.Drawing.Point(447, 7);
            dataGridView1.Name = "dataGridView1";
            dataGridView1.RowHeadersVisible = false;
            dataGridView1.Size = new System.Drawing.Size(370, 61);
            dataGridView1.TabIndex = 107;
            dataGridView1.DataError += dataGridView1_DataError;
            dataGridView1.EditingControlShowing += dataGridView1_EditingControlShowing;
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.DataPropertyName = "SeatID";
            dataGridViewTextBoxColumn1.HeaderText = "SeatID";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            dataGridViewTextBoxColumn1.ReadOnly = true;
            dataGridViewTextBoxColumn1.Visible = false;
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.DataPropertyName = "SeatCode";
            dataGridViewTextBoxColumn2.HeaderText = "SeatCode";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            dataGridViewTextBoxColumn2.Visible = false;
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.DataPropertyName = "CollType";
            dataGridViewTextBoxColumn3.HeaderText = "CollType";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            dataGridViewTextBoxColumn3.ReadOnly = true;
            dataGridViewTextBoxColumn3.Visible = false;
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.DataPropertyName = "CollItemID";
            dataGridViewTextBoxColumn4.HeaderText = "CollItemID";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            dataGridViewTextBoxColumn4.ReadOnly = true;
            dataGridViewTextBoxColumn4.Visible = false;
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.DataPropertyName = "SeatQty";
            dataGridViewTextBoxColumn5.HeaderText = "Capacity";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            dataGridViewTextBoxColumn5.ReadOnly = true;
            dataGridViewTextBoxColumn5.Width = 90;
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.DataPropertyName = "SeatDescp";
            dataGridViewTextBoxColumn6.HeaderText = "Description";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            dataGridViewTextBoxColumn6.ReadOnly = true;
            dataGridViewTextBoxColumn6.Width = 110;
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.DataPropertyName = "FareAmt";
            dataGridViewTextBoxColumn7.HeaderText = "Fare";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            dataGridViewTextBoxColumn7.Width = 90;
            // 
            // dataGridViewTextBoxColumn8
            // 
            dataGridViewTextBoxColumn8.DataPropertyName = "ConcAmt";
            dataGridViewTextBoxColumn8.HeaderText = "Concession";
            dataGridViewTextBoxColumn8.Name = "dataGridViewTextBoxColumn8";
            dataGridViewTextBoxColumn8.Width = 90;
            // 
            // dataGridViewCheckBoxColumn1
            // 
            dataGridViewCheckBoxColumn1.DataPropertyName = "Status";
            dataGridViewCheckBoxColumn1.FalseValue = "N";
            dataGridViewCheckBoxColumn1.HeaderText = "Status";
            dataGridViewCheckBoxColumn1.Name = "dataGridViewCheckBoxColumn1";
            dataGridViewCheckBoxColumn1.TrueValue = "Y";
            dataGridViewCheckBoxColumn1.Width = 110;
            // 
            // dataGridViewCheckBoxColumn2
            // 
            dataGridViewCheckBoxColumn2.HeaderText = "Active";
            dataGridViewCheckBoxColumn2.Name = "dataGridViewCheckBoxColumn2";
            dataGridViewCheckBoxColumn2.Width = 110;
            // 
            // Panel6
            // 
            Panel6.Controls.Add(Label2);
            Panel6.Controls.Add(pnlbar);
            Panel6.Location = new System.Drawing.Point(301, 300);
            Panel6.Name = "Panel6";
            Panel6.Size = new System.Drawing.Size(147, 28);
            Panel6.TabIndex = 47;
            Panel6.Visible = false;
            // 
            // Label2
            // 
            Label2.AutoSize = true;
            Label2.Location = new System.Drawing.Point(13, 7);
            Label2.Name = "Label2";
            Label2.Size = new System.Drawing.Size(96, 16);
            Label2.TabIndex = 28;
            Label2.Text = "Please wait....";
            // 
            // pnlbar
            // 
            pnlbar.Image = Properties.Resources.progress_bar;
            pnlbar.Location = new System.Drawing.Point(3, 3);
            pnlbar.Name = "pnlbar";
            pnlbar.Size = new System.Drawing.Size(101, 20);
            pnlbar.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            pnlbar.TabIndex = 22;
            pnlbar.TabStop = false;
            // 
            // ChkNextDayExtra
            // 
            ChkNextDayExtra.AutoSize = true;
            ChkNextDayExtra.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkNextDayExtra.Location = new System.Drawing.Point(8, 33);
            ChkNextDayExtra.Name = "ChkNextDayExtra";
            ChkNextDayExtra.Size = new System.Drawing.Size(138, 20);
            ChkNextDayExtra.TabIndex = 37;
            ChkNextDayExtra.Text = "Next Day Extra";
            ChkNextDayExtra.UseVisualStyleBackColor = true;
            ChkNextDayExtra.CheckedChanged += ChkNextDayExtra_CheckedChanged;
            // 
            // ChkNextDayHalt
            // 
            ChkNextDayHalt.AutoSize = true;
            ChkNextDayHalt.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            ChkNextDayHalt.Location = new System.Drawing.Point(8, 15);
            ChkNextDayHalt.Name = "ChkNextDayHalt";
            ChkNextDayHalt.Size = new System.Drawing.Size(125, 20);
            ChkNextDayHalt.TabIndex = 36;
            ChkNextDayHalt.Text = "Next Day Halt";
            ChkNextDayHalt.UseVisualStyleBackColor = true;
            ChkNextDayHalt.CheckedChanged += ChkNextDayHalt_CheckedChanged;
            // 
            // TxtConcession
            // 
            TxtConcession.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            TxtConcession.Location = new System.Drawing.Point(8, 385);
            TxtConcession.Margin = new System.Windows.Forms.Padding(4);
            TxtConcession.MaxLength = 6;
            TxtConcession.Name = "TxtConcession";
            TxtConcession.Size = new System.Drawing.Size(97, 23);
            TxtConcession.TabIndex = 17;
            TxtConcession.TextChanged += txtComms_TextChanged;
            TxtConcession.KeyPress += TxtConcession_KeyPress;
            // 
            // Label6
            // 
            Label6.AutoSize = true;
            Label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label6.Location = new System.Drawing.Point(8, 364);
            Label6.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label6.Name = "Label6";
            Label6.Size = new System.Drawing.Size(103, 16);
            Label6.TabIndex = 0;
            Label6.Text = "Concession (%)";
            // 
            // Label5
            // 
            Label5.AutoSize = true;
            Label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label5.Location = new System.Drawing.Point(8, 161);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(71, 16);
            Label5.TabIndex = 0;
            Label5.Text = "Date From";
            // 
            // Label3
            // 
            Label3.AutoSize = true;
            Label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label3.Location = new System.Drawing.Point(655, 384);
            Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label3.Name = "Label3";
            Label3.Size = new System.Drawing.Size(80, 16);
            Label3.TabIndex = 38;
            Label3.Text = "Temps From";
            // 
            // Label4
            // 
            Label4.AutoSize = true;
            Label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label4.Location = new System.Drawing.Point(655, 419);
            Label4.Name = "Label4";
            Label4.Size = new System.Drawing.Size(62, 16);
            Label4.TabIndex = 39;
            Label4.Text = "Temps To";
            // 
            // DateTo
            // 
            DateTo.CustomFormat = "dd-MM-yyyy ddd";
            DateTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            DateTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            DateTo.Location = new System.Drawing.Point(8, 201);
            DateTo.Margin = new System.Windows.Forms.Padding(4);
            DateTo.Name = "DateTo";
            DateTo.Size = new System.Drawing.Size(176, 23);
            DateTo.TabIndex = 32;
            DateTo.ValueChanged += Date_ValueChanged;
            // 
            // BtnAdd
            // 
            BtnAdd.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BtnAdd.Location = new System.Drawing.Point(189, 416);
            BtnAdd.Margin = new System.Windows.Forms.Padding(4);
            BtnAdd.Name = "BtnAdd";
            BtnAdd.Size = new System.Drawing.Size(108, 47);
            BtnAdd.TabIndex = 19;
            BtnAdd.Text = ">> Add >>";
            BtnAdd.UseVisualStyleBackColor = true;
            BtnAdd.Click += BtnAdd_Click;
            // 
            // Label10
            // 
            Label10.AutoSize = true;
            Label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label10.Location = new System.Drawing.Point(8, 52);
            Label10.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label10.Name = "Label10";
            Label10.Size = new System.Drawing.Size(71, 16);
            Label10.TabIndex = 0;
            Label10.Text = "Service List";
            // 
            // lstFrom
            // 
            lstFrom.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lstFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lstFrom.FormattingEnabled = true;
            lstFrom.ItemHeight = 13;
            lstFrom.Location = new System.Drawing.Point(8, 71);
            lstFrom.Name = "lstFrom";
            lstFrom.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lstFrom.Size = new System.Drawing.Size(177, 80);
            lstFrom.TabIndex = 6;
            lstFrom.SelectedIndexChanged += lstDayType_SelectedIndexChanged;
            // 
            // GroupBox4
            // 
            GroupBox4.Controls.Add(Label7);
            GroupBox4.Controls.Add(lstTo);
            GroupBox4.Controls.Add(Label9);
            GroupBox4.Controls.Add(TimeTo);
            GroupBox4.Controls.Add(BtnAdd0);
            GroupBox4.Controls.Add(Label8);
            GroupBox4.Controls.Add(BtnRemove);
            GroupBox4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            GroupBox4.Location = new System.Drawing.Point(303, 7);
            GroupBox4.Name = "GroupBox4";
            GroupBox4.Size = new System.Drawing.Size(144, 261);
            GroupBox4.TabIndex = 108;
            GroupBox4.TabStop = false;
            GroupBox4.Text = "GroupBox1";
            // 
            // Label7
            // 
            Label7.AutoSize = true;
            Label7.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            Label7.ForeColor = System.Drawing.Color.Red;
            Label7.Location = new System.Drawing.Point(9, 52);
            Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label7.Name = "Label7";
            Label7.Size = new System.Drawing.Size(97, 16);
            Label7.TabIndex = 0;
            Label7.Text = "Seat Capacity";
            // 
            // lstTo
            // 
            lstTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            lstTo.FormattingEnabled = true;
            lstTo.ItemHeight = 13;
            lstTo.Location = new System.Drawing.Point(8, 71);
            lstTo.Margin = new System.Windows.Forms.Padding(4);
            lstTo.Name = "lstTo";
            lstTo.Size = new System.Drawing.Size(124, 80);
            lstTo.TabIndex = 9;
            // 
            // Label9
            // 
            Label9.AutoSize = true;
            Label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            Label9.Location = new System.Drawing.Point(8, 201);
            Label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label9.Name = "Label9";
            Label9.Size = new System.Drawing.Size(71, 16);
            Label9.TabIndex = 22;
            Label9.Text = "Time From";
            // 
            // TimeTo
            // 
            TimeTo.CustomFormat = "dd-MM-yyyy ddd";
            TimeTo.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            TimeTo.Format = System.Windows.Forms.DateTimePickerFormat.Time;
            TimeTo.Location = new System.Drawing.Point(9, 219);
            TimeTo.Margin = new System.Windows.Forms.Padding(4);
            TimeTo.Name = "TimeTo";
            TimeTo.Size = new System.Drawing.Size(121, 23);
            TimeTo.TabIndex = 9;
            // 
            // BtnAdd0
            // 
            BtnAdd0.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnAdd0.Location = new System.Drawing.Point(8, 7);
            BtnAdd0.Margin = new System.Windows.Forms.Padding(4);
            BtnAdd0.Name = "BtnAdd0";
            BtnAdd0.Size = new System.Drawing.Size(62, 25);
            BtnAdd0.TabIndex = 7;
            BtnAdd0.Text = ">>";
            BtnAdd0.UseVisualStyleBackColor = true;
            BtnAdd0.Click += BtnAdd0_Click;
            // 
            // Label8
            // 
            Label8.AutoSize = true;
            Label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            Label8.Location = new System.Drawing.Point(10, 161);
            Label8.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label8.Name = "Label8";
            Label8.Size = new System.Drawing.Size(85, 16);
            Label8.TabIndex = 0;
            Label8.Text = "Seat Wise List";
            // 
            // BtnRemove
            // 
            BtnRemove.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            BtnRemove.Location = new System.Drawing.Point(73, 7);
            BtnRemove.Margin = new System.Windows.Forms.Padding(4);
            BtnRemove.Name = "BtnRemove";
            BtnRemove.Size = new System.Drawing.Size(59, 25);
            BtnRemove.TabIndex = 8;
            BtnRemove.Text = "<<";
            BtnRemove.UseVisualStyleBackColor = true;
            BtnRemove.Click += BtnRemove_Click;
            // 
            // BtnRemoveAll1
            // 
            BtnRemoveAll1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BtnRemoveAll1.Location = new System.Drawing.Point(8, 34);
            BtnRemoveAll1.Margin = new System.Windows.Forms.Padding(4);
            BtnRemoveAll1.Name = "BtnRemoveAll1";
            BtnRemoveAll1.Size = new System.Drawing.Size(125, 25);
            BtnRemoveAll1.TabIndex = 18;
            BtnRemoveAll1.Text = "R<< Remove All <<R";
            BtnRemoveAll1.UseVisualStyleBackColor = true;
            BtnRemoveAll1.Click += BtnRemoveAll1_Click;
            // 
            // DateFrom
            // 
            DateFrom.CustomFormat = "dd-MM-yyyy ddd";
            DateFrom.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            DateFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            DateFrom.Location = new System.Drawing.Point(8, 180);
            DateFrom.Margin = new System.Windows.Forms.Padding(4);
            DateFrom.Name = "DateFrom";
            DateFrom.Size = new System.Drawing.Size(176, 23);
            DateFrom.TabIndex = 31;
            DateFrom.ValueChanged += Date_ValueChanged;
            // 
            // lstDayType
            // 
            lstDayType.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            lstDayType.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            lstDayType.FormattingEnabled = true;
            lstDayType.ItemHeight = 13;
            lstDayType.Location = new System.Drawing.Point(155, 12);
            lstDayType.Name = "lstDayType";
            lstDayType.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
            lstDayType.Size = new System.Drawing.Size(143, 52);
            lstDayType.TabIndex = 8;
            lstDayType.SelectedIndexChanged += lstDayType_SelectedIndexChanged;
            // 
            // Label1
            // 
            Label1.AutoSize = true;
            Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            Label1.Location = new System.Drawing.Point(17, 16);
            Label1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            Label1.Name = "Label1";
            Label1.Size = new System.Drawing.Size(168, 16);
            Label1.TabIndex = 20;
            Label1.Text = "Check if applicable for schedule";
            // 
            // LblFindItem
            // 
            LblFindItem.BackColor = System.Drawing.Color.White;
            LblFindItem.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            LblFindItem.Location = new System.Drawing.Point(8, 427);
            LblFindItem.Margin = new System.Windows.Forms.Padding(4);
            LblFindItem.Multiline = true;
            LblFindItem.Name = "LblFindItem";
            LblFindItem.Size = new System.Drawing.Size(177, 23);
            LblFindItem.TabIndex = 11;
            LblFindItem.Tag = "B";
            LblFindItem.TextChanged += LblFindItem_TextChanged;
            LblFindItem.KeyPress += LblFindItem_KeyPress;
            // 
            // CmdExit
            // 
            CmdExit.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            CmdExit.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            CmdExit.Location = new System.Drawing.Point(131, 166);
            CmdExit.Name = "CmdExit";
            CmdExit.Size = new System.Drawing.Size(165, 28);
            CmdExit.TabIndex = 7;
            CmdExit.Text = "Exit";
            CmdExit.UseVisualStyleBackColor = true;
            CmdExit.Click += CmdExit_Click;
            // 
            // CmdSearch
            // 
            CmdSearch.Cursor = System.Windows.Forms.Cursors.Default;
            CmdSearch.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            CmdSearch.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            CmdSearch.Location = new System.Drawing.Point(55, 199);
            CmdSearch.Name = "CmdSearch";
            CmdSearch.Size = new System.Drawing.Size(98, 28);
            CmdSearch.TabIndex = 33;
            CmdSearch.Text = "Generate";
            CmdSearch.UseVisualStyleBackColor = true;
            CmdSearch.Click += CmdSearch_Click;
            // 
            // BtnGenerate
            // 
            BtnGenerate.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, 0);
            BtnGenerate.Location = new System.Drawing.Point(301, 236);
            BtnGenerate.Margin = new System.Windows.Forms.Padding(4);
            BtnGenerate.Name = "BtnGenerate";
            BtnGenerate.Size = new System.Drawing.Size(403, 28);
            BtnGenerate.TabIndex = 16;
            BtnGenerate.Text = "Save";
            BtnGenerate.UseVisualStyleBackColor = true;
            BtnGenerate.Click += BtnGenerate_Click;
            // 
            // BackgroundWorker1
            // 
            BackgroundWorker1.DoWork += BackgroundWorker1_DoWork;
            BackgroundWorker1.RunWorkerCompleted += BackgroundWorker1_RunWorkerCompleted;
            // 
            // FrmSeatWiseFare
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(8F, 16F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(994, 616);
            Controls.Add(SplitContainer1);
            Icon = (System.Drawing.Icon)resources.GetObject("$this.Icon");
            Name = "FrmSeatWiseFare";
            Text = "FrmSeatWiseFare";
            Load += FrmSeatWiseFare_Load;
            SplitContainer1.Panel2.ResumeLayout(false);
            SplitContainer1.ResumeLayout(false);
            SplitContainer2.Panel1.ResumeLayout(false);
            SplitContainer2.ResumeLayout(false);
            Panel1.ResumeLayout(false);
            Panel1.PerformLayout();
            Panel10.ResumeLayout(false);
            Panel10.PerformLayout();
            Panel12.ResumeLayout(false);
            Panel12.PerformLayout();
            Panel11.ResumeLayout(false);
            Panel11.PerformLayout();
            fraDisplayField.ResumeLayout(false);
            fraDisplayField.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pictureBox1).EndInit();
            ((System.ComponentModel.ISupportInitialize)dataGridView1).EndInit();
            Panel6.ResumeLayout(false);
            Panel6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)pnlbar).EndInit();
            GroupBox4.ResumeLayout(false);
            GroupBox4.PerformLayout();
            ResumeLayout(false);
        }

        #endregion

        private System.Windows.Forms.SplitContainer SplitContainer1;
        internal System.Windows.Forms.SplitContainer SplitContainer2;
        internal System.Windows.Forms.Panel Panel1;
        private System.Windows.Forms.Label Label15;
        private System.Windows.Forms.Button BtnGenerate;
        internal System.Windows.Forms.Panel Panel10;
        internal System.Windows.Forms.Panel Panel12;
        internal System.Windows.Forms.RadioButton RdActive;
        internal System.Windows.Forms.RadioButton RdInActive;
        internal System.Windows.Forms.RadioButton RdAllRecs;
        internal System.Windows.Forms.Panel Panel11;
        internal System.Windows.Forms.RadioButton RdIhBus;
        internal System.Windows.Forms.RadioButton RdIhSch;
        internal System.Windows.Forms.RadioButton RdCenter;
        internal System.Windows.Forms.Button ExportButton;
        internal System.Windows.Forms.GroupBox fraDisplayField;
        internal System.Windows.Forms.CheckBox ChkWise;
        internal System.Windows.Forms.CheckBox ChkSeatCapacity;
        internal System.Windows.Forms.CheckBox ChkStopName;
        internal System.Windows.Forms.CheckBox ChkTripWise;
        internal System.Windows.Forms.CheckBox ChkLevel;
        internal System.Windows.Forms.CheckBox ChkServiceName;
        internal System.Windows.Forms.CheckBox ChkBusName;
        internal System.Windows.Forms.PictureBox pictureBox1;
        internal System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn8;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private System.Windows.Forms.DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn2;
        internal System.Windows.Forms.Panel Panel6;
        internal System.Windows.Forms.Label Label2;
        private System.Windows.Forms.PictureBox pnlbar;
        internal System.Windows.Forms.CheckBox ChkNextDayExtra;
        internal System.Windows.Forms.CheckBox ChkNextDayHalt;
        internal System.Windows.Forms.TextBox TxtConcession;
        internal System.Windows.Forms.Label Label6;
        private System.Windows.Forms.Label Label5;
        private System.Windows.Forms.Label Label3;
        internal System.Windows.Forms.Label Label4;
        internal System.Windows.Forms.DateTimePicker DateTo;
        internal System.Windows.Forms.Button BtnAdd;
        internal System.Windows.Forms.Label Label10;
        internal System.Windows.Forms.ListBox lstFrom;
        private System.Windows.Forms.GroupBox GroupBox4;
        private System.Windows.Forms.Label Label7;
        internal System.Windows.Forms.ListBox lstTo;
        internal System.Windows.Forms.Label Label9;
        internal System.Windows.Forms.DateTimePicker TimeTo;
        internal System.Windows.Forms.Button BtnAdd0;
        private System.Windows.Forms.Label Label8;
        internal System.Windows.Forms.Button BtnRemove;
        internal System.Windows.Forms.Button BtnRemoveAll1;
        internal System.Windows.Forms.DateTimePicker DateFrom;
        internal System.Windows.Forms.ListBox lstDayType;
        private System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TextBox LblFindItem;
        internal System.Windows.Forms.Button CmdExit;
        internal System.Windows.Forms.Button CmdSearch;
        private System.ComponentModel.BackgroundWorker BackgroundWorker1;
    }
}
