namespace TelsaRio
{
    partial class frmSetSeatBlock
    {
        private System.ComponentModel.IContainer components = null;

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

        private void InitializeComponent()
        {
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.pnlBlockType = new System.Windows.Forms.Panel();
            this.rBtnTypeSatToSun = new System.Windows.Forms.RadioButton();
            this.rBtnTypeSatTomon = new System.Windows.Forms.RadioButton();
            this.rBtnTypeWithout = new System.Windows.Forms.RadioButton();
            this.pnlSeatNos = new System.Windows.Forms.Panel();
            this.txtblksNames = new System.Windows.Forms.TextBox();
            this.chckShowPaxNo = new System.Windows.Forms.CheckBox();
            this.lblSeatNos = new System.Windows.Forms.Label();
            this.pnlDateSel = new System.Windows.Forms.Panel();
            this.dtpickFromDate = new System.Windows.Forms.DateTimePicker();
            this.dtpickToDate = new System.Windows.Forms.DateTimePicker();
            this.lblToDate = new System.Windows.Forms.Label();
            this.lblFromDate = new System.Windows.Forms.Label();
            this.pnlDaySel = new System.Windows.Forms.Panel();
            this.chkSunday = new System.Windows.Forms.CheckBox();
            this.chkSaturday = new System.Windows.Forms.CheckBox();
            this.chkFriday = new System.Windows.Forms.CheckBox();
            this.chkThursday = new System.Windows.Forms.CheckBox();
            this.chkWednesday = new System.Windows.Forms.CheckBox();
            this.chkTuesday = new System.Windows.Forms.CheckBox();
            this.chkMonday = new System.Windows.Forms.CheckBox();
            this.pnlRemark = new System.Windows.Forms.Panel();
            this.txtRemark = new System.Windows.Forms.TextBox();
            this.lblRemark = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnBlock = new System.Windows.Forms.Button();
            this.btnRelease = new System.Windows.Forms.Button();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.bgrdBlockDb = new System.ComponentModel.BackgroundWorker();
            this.pnlProgress = new System.Windows.Forms.Panel();
            this.lblProgress = new System.Windows.Forms.Label();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.flowLayoutPanel1.SuspendLayout();
            this.pnlBlockType.SuspendLayout();
            this.pnlSeatNos.SuspendLayout();
            this.pnlDateSel.SuspendLayout();
            this.pnlDaySel.SuspendLayout();
            this.pnlRemark.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            this.pnlProgress.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel2;
            this.splitContainer1.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.IsSplitterFixed = true;
            this.splitContainer1.Location = new System.Drawing.Point(0, 0);
            this.splitContainer1.Margin = new System.Windows.Forms.Padding(2);
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.flowLayoutPanel1);
            this.splitContainer1.Panel2.Font = new System.Drawing.Font("Verdana", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.splitContainer1.Size = new System.Drawing.Size(984, 561);
            this.splitContainer1.SplitterDistance = 700;
            this.splitContainer1.SplitterWidth = 3;
            this.splitContainer1.TabIndex = 0;
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.Controls.Add(this.pnlBlockType);
            this.flowLayoutPanel1.Controls.Add(this.pnlSeatNos);
            this.flowLayoutPanel1.Controls.Add(this.pnlDateSel);
            this.flowLayoutPanel1.Controls.Add(this.pnlDaySel);
            this.flowLayoutPanel1.Controls.Add(this.pnlRemark);
            this.flowLayoutPanel1.Controls.Add(this.pnlButtons);
            this.flowLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(281, 561);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // pnlBlockType
            // 
            this.pnlBlockType.Controls.Add(this.rBtnTypeSatToSun);
            this.pnlBlockType.Controls.Add(this.rBtnTypeSatTomon);
            this.pnlBlockType.Controls.Add(this.rBtnTypeWithout);
            this.pnlBlockType.Location = new System.Drawing.Point(2, 2);
            this.pnlBlockType.Margin = new System.Windows.Forms.Padding(2);
            this.pnlBlockType.Name = "pnlBlockType";
            this.pnlBlockType.Size = new System.Drawing.Size(272, 80);
            this.pnlBlockType.TabIndex = 0;
            // 
            // rBtnTypeSatToSun
            // 
            this.rBtnTypeSatToSun.AutoSize = true;
            this.rBtnTypeSatToSun.Location = new System.Drawing.Point(8, 54);
            this.rBtnTypeSatToSun.Margin = new System.Windows.Forms.Padding(2);
            this.rBtnTypeSatToSun.Name = "rBtnTypeSatToSun";
            this.rBtnTypeSatToSun.Size = new System.Drawing.Size(100, 17);
            this.rBtnTypeSatToSun.TabIndex = 2;
            this.rBtnTypeSatToSun.Tag = "0";
            this.rBtnTypeSatToSun.Text = "Date Range";
            this.rBtnTypeSatToSun.UseVisualStyleBackColor = true;
            this.rBtnTypeSatToSun.CheckedChanged += new System.EventHandler(this.rBtnTypeSingleClick_CheckedChanged);
            // 
            // rBtnTypeSatTomon
            // 
            this.rBtnTypeSatTomon.AutoSize = true;
            this.rBtnTypeSatTomon.Location = new System.Drawing.Point(8, 30);
            this.rBtnTypeSatTomon.Margin = new System.Windows.Forms.Padding(2);
            this.rBtnTypeSatTomon.Name = "rBtnTypeSatTomon";
            this.rBtnTypeSatTomon.Size = new System.Drawing.Size(100, 17);
            this.rBtnTypeSatTomon.TabIndex = 1;
            this.rBtnTypeSatTomon.Tag = "1";
            this.rBtnTypeSatTomon.Text = "Journey Date";
            this.rBtnTypeSatTomon.UseVisualStyleBackColor = true;
            this.rBtnTypeSatTomon.CheckedChanged += new System.EventHandler(this.rBtnTypeSingleClick_CheckedChanged);
            // 
            // rBtnTypeWithout
            // 
            this.rBtnTypeWithout.AutoSize = true;
            this.rBtnTypeWithout.Checked = true;
            this.rBtnTypeWithout.Location = new System.Drawing.Point(8, 6);
            this.rBtnTypeWithout.Margin = new System.Windows.Forms.Padding(2);
            this.rBtnTypeWithout.Name = "rBtnTypeWithout";
            this.rBtnTypeWithout.Size = new System.Drawing.Size(100, 17);
            this.rBtnTypeWithout.TabIndex = 0;
            this.rBtnTypeWithout.TabStop = true;
            this.rBtnTypeWithout.Tag = "2";
            this.rBtnTypeWithout.Text = "Week Days";
            this.rBtnTypeWithout.UseVisualStyleBackColor = true;
            this.rBtnTypeWithout.CheckedChanged += new System.EventHandler(this.rBtnTypeSingleClick_CheckedChanged);
            // 
            // pnlSeatNos
            // 
            this.pnlSeatNos.Controls.Add(this.txtblksNames);
            this.pnlSeatNos.Controls.Add(this.chckShowPaxNo);
            this.pnlSeatNos.Controls.Add(this.lblSeatNos);
            this.pnlSeatNos.Location = new System.Drawing.Point(2, 86);
            this.pnlSeatNos.Margin = new System.Windows.Forms.Padding(2);
            this.pnlSeatNos.Name = "pnlSeatNos";
            this.pnlSeatNos.Size = new System.Drawing.Size(272, 110);
            this.pnlSeatNos.TabIndex = 1;
            // 
            // txtblksNames
            // 
            this.txtblksNames.Location = new System.Drawing.Point(8, 26);
            this.txtblksNames.Margin = new System.Windows.Forms.Padding(2);
            this.txtblksNames.Multiline = true;
            this.txtblksNames.Name = "txtblksNames";
            this.txtblksNames.ReadOnly = true;
            this.txtblksNames.Size = new System.Drawing.Size(256, 76);
            this.txtblksNames.TabIndex = 2;
            // 
            // chckShowPaxNo
            // 
            this.chckShowPaxNo.AutoSize = true;
            this.chckShowPaxNo.Location = new System.Drawing.Point(150, 4);
            this.chckShowPaxNo.Margin = new System.Windows.Forms.Padding(2);
            this.chckShowPaxNo.Name = "chckShowPaxNo";
            this.chckShowPaxNo.Size = new System.Drawing.Size(80, 17);
            this.chckShowPaxNo.TabIndex = 1;
            this.chckShowPaxNo.Tag = "1";
            this.chckShowPaxNo.Text = "Select All";
            this.chckShowPaxNo.UseVisualStyleBackColor = true;
            this.chckShowPaxNo.CheckedChanged += new System.EventHandler(this.chckShowPaxNo_CheckedChanged);
            // 
            // lblSeatNos
            // 
            this.lblSeatNos.AutoSize = true;
            this.lblSeatNos.Location = new System.Drawing.Point(5, 6);
            this.lblSeatNos.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSeatNos.Name = "lblSeatNos";
            this.lblSeatNos.Size = new System.Drawing.Size(60, 13);
            this.lblSeatNos.TabIndex = 0;
            this.lblSeatNos.Text = "Seat Nos";
            // 
            // pnlDateSel
            // 
            this.pnlDateSel.Controls.Add(this.dtpickFromDate);
            this.pnlDateSel.Controls.Add(this.dtpickToDate);
            this.pnlDateSel.Controls.Add(this.lblToDate);
            this.pnlDateSel.Controls.Add(this.lblFromDate);
            this.pnlDateSel.Location = new System.Drawing.Point(2, 200);
            this.pnlDateSel.Margin = new System.Windows.Forms.Padding(2);
            this.pnlDateSel.Name = "pnlDateSel";
            this.pnlDateSel.Size = new System.Drawing.Size(272, 62);
            this.pnlDateSel.TabIndex = 2;
            // 
            // dtpickFromDate
            // 
            this.dtpickFromDate.CustomFormat = "dd/MM/yyyy";
            this.dtpickFromDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpickFromDate.Location = new System.Drawing.Point(85, 5);
            this.dtpickFromDate.Margin = new System.Windows.Forms.Padding(2);
            this.dtpickFromDate.Name = "dtpickFromDate";
            this.dtpickFromDate.Size = new System.Drawing.Size(120, 21);
            this.dtpickFromDate.TabIndex = 1;
            this.dtpickFromDate.ValueChanged += new System.EventHandler(this.dtpickFromDate_ValueChanged);
            // 
            // dtpickToDate
            // 
            this.dtpickToDate.CustomFormat = "dd/MM/yyyy";
            this.dtpickToDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpickToDate.Location = new System.Drawing.Point(85, 33);
            this.dtpickToDate.Margin = new System.Windows.Forms.Padding(2);
            this.dtpickToDate.Name = "dtpickToDate";
            this.dtpickToDate.Size = new System.Drawing.Size(120, 21);
            this.dtpickToDate.TabIndex = 3;
            this.dtpickToDate.ValueChanged += new System.EventHandler(this.dtpickFromDate_ValueChanged);
            // 
            // lblToDate
            // 
            this.lblToDate.AutoSize = true;
            this.lblToDate.Location = new System.Drawing.Point(5, 37);
            this.lblToDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblToDate.Name = "lblToDate";
            this.lblToDate.Size = new System.Drawing.Size(50, 13);
            this.lblToDate.TabIndex = 2;
            this.lblToDate.Text = "To Date";
            // 
            // lblFromDate
            // 
            this.lblFromDate.AutoSize = true;
            this.lblFromDate.Location = new System.Drawing.Point(5, 9);
            this.lblFromDate.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblFromDate.Name = "lblFromDate";
            this.lblFromDate.Size = new System.Drawing.Size(65, 13);
            this.lblFromDate.TabIndex = 0;
            this.lblFromDate.Text = "From Date";
            // 
            // pnlDaySel
            // 
            this.pnlDaySel.Controls.Add(this.chkSunday);
            this.pnlDaySel.Controls.Add(this.chkSaturday);
            this.pnlDaySel.Controls.Add(this.chkFriday);
            this.pnlDaySel.Controls.Add(this.chkThursday);
            this.pnlDaySel.Controls.Add(this.chkWednesday);
            this.pnlDaySel.Controls.Add(this.chkTuesday);
            this.pnlDaySel.Controls.Add(this.chkMonday);
            this.pnlDaySel.Location = new System.Drawing.Point(2, 266);
            this.pnlDaySel.Margin = new System.Windows.Forms.Padding(2);
            this.pnlDaySel.Name = "pnlDaySel";
            this.pnlDaySel.Size = new System.Drawing.Size(272, 70);
            this.pnlDaySel.TabIndex = 3;
            // 
            // chkSunday
            // 
            this.chkSunday.AutoSize = true;
            this.chkSunday.Location = new System.Drawing.Point(8, 42);
            this.chkSunday.Margin = new System.Windows.Forms.Padding(2);
            this.chkSunday.Name = "chkSunday";
            this.chkSunday.Size = new System.Drawing.Size(46, 17);
            this.chkSunday.TabIndex = 6;
            this.chkSunday.Tag = "0";
            this.chkSunday.Text = "Sun";
            this.chkSunday.UseVisualStyleBackColor = true;
            // 
            // chkSaturday
            // 
            this.chkSaturday.AutoSize = true;
            this.chkSaturday.Location = new System.Drawing.Point(206, 8);
            this.chkSaturday.Margin = new System.Windows.Forms.Padding(2);
            this.chkSaturday.Name = "chkSaturday";
            this.chkSaturday.Size = new System.Drawing.Size(46, 17);
            this.chkSaturday.TabIndex = 5;
            this.chkSaturday.Tag = "6";
            this.chkSaturday.Text = "Sat";
            this.chkSaturday.UseVisualStyleBackColor = true;
            // 
            // chkFriday
            // 
            this.chkFriday.AutoSize = true;
            this.chkFriday.Location = new System.Drawing.Point(140, 25);
            this.chkFriday.Margin = new System.Windows.Forms.Padding(2);
            this.chkFriday.Name = "chkFriday";
            this.chkFriday.Size = new System.Drawing.Size(46, 17);
            this.chkFriday.TabIndex = 4;
            this.chkFriday.Tag = "5";
            this.chkFriday.Text = "Fri";
            this.chkFriday.UseVisualStyleBackColor = true;
            // 
            // chkThursday
            // 
            this.chkThursday.AutoSize = true;
            this.chkThursday.Location = new System.Drawing.Point(74, 25);
            this.chkThursday.Margin = new System.Windows.Forms.Padding(2);
            this.chkThursday.Name = "chkThursday";
            this.chkThursday.Size = new System.Drawing.Size(46, 17);
            this.chkThursday.TabIndex = 3;
            this.chkThursday.Tag = "4";
            this.chkThursday.Text = "Thu";
            this.chkThursday.UseVisualStyleBackColor = true;
            // 
            // chkWednesday
            // 
            this.chkWednesday.AutoSize = true;
            this.chkWednesday.Location = new System.Drawing.Point(8, 25);
            this.chkWednesday.Margin = new System.Windows.Forms.Padding(2);
            this.chkWednesday.Name = "chkWednesday";
            this.chkWednesday.Size = new System.Drawing.Size(46, 17);
            this.chkWednesday.TabIndex = 2;
            this.chkWednesday.Tag = "3";
            this.chkWednesday.Text = "Wed";
            this.chkWednesday.UseVisualStyleBackColor = true;
            // 
            // chkTuesday
            // 
            this.chkTuesday.AutoSize = true;
            this.chkTuesday.Location = new System.Drawing.Point(74, 8);
            this.chkTuesday.Margin = new System.Windows.Forms.Padding(2);
            this.chkTuesday.Name = "chkTuesday";
            this.chkTuesday.Size = new System.Drawing.Size(46, 17);
            this.chkTuesday.TabIndex = 1;
            this.chkTuesday.Tag = "2";
            this.chkTuesday.Text = "Tue";
            this.chkTuesday.UseVisualStyleBackColor = true;
            // 
            // chkMonday
            // 
            this.chkMonday.AutoSize = true;
            this.chkMonday.Location = new System.Drawing.Point(8, 8);
            this.chkMonday.Margin = new System.Windows.Forms.Padding(2);
            this.chkMonday.Name = "chkMonday";
            this.chkMonday.Size = new System.Drawing.Size(46, 17);
            this.chkMonday.TabIndex = 0;
            this.chkMonday.Tag = "1";
            this.chkMonday.Text = "Mon";
            this.chkMonday.UseVisualStyleBackColor = true;
            // 
            // pnlRemark
            // 
            this.pnlRemark.Controls.Add(this.txtRemark);
            this.pnlRemark.Controls.Add(this.lblRemark);
            this.pnlRemark.Location = new System.Drawing.Point(2, 340);
            this.pnlRemark.Margin = new System.Windows.Forms.Padding(2);
            this.pnlRemark.Name = "pnlRemark";
            this.pnlRemark.Size = new System.Drawing.Size(272, 80);
            this.pnlRemark.TabIndex = 4;
            // 
            // txtRemark
            // 
            this.txtRemark.BackColor = System.Drawing.Color.White;
            this.txtRemark.Location = new System.Drawing.Point(8, 24);
            this.txtRemark.Margin = new System.Windows.Forms.Padding(2);
            this.txtRemark.Multiline = true;
            this.txtRemark.Name = "txtRemark";
            this.txtRemark.Size = new System.Drawing.Size(256, 50);
            this.txtRemark.TabIndex = 1;
            // 
            // lblRemark
            // 
            this.lblRemark.AutoSize = true;
            this.lblRemark.Location = new System.Drawing.Point(5, 6);
            this.lblRemark.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblRemark.Name = "lblRemark";
            this.lblRemark.Size = new System.Drawing.Size(50, 13);
            this.lblRemark.TabIndex = 0;
            this.lblRemark.Text = "Remark";
            // 
            // pnlButtons
            // 
            this.pnlButtons.Controls.Add(this.btnBlock);
            this.pnlButtons.Controls.Add(this.btnRelease);
            this.pnlButtons.Controls.Add(this.btnReset);
            this.pnlButtons.Controls.Add(this.btnCancel);
            this.pnlButtons.Location = new System.Drawing.Point(2, 424);
            this.pnlButtons.Margin = new System.Windows.Forms.Padding(2);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(272, 40);
            this.pnlButtons.TabIndex = 5;
            // 
            // btnBlock
            // 
            this.btnBlock.Location = new System.Drawing.Point(5, 6);
            this.btnBlock.Margin = new System.Windows.Forms.Padding(2);
            this.btnBlock.Name = "btnBlock";
            this.btnBlock.Size = new System.Drawing.Size(62, 28);
            this.btnBlock.TabIndex = 0;
            this.btnBlock.Tag = "1";
            this.btnBlock.Text = "Block";
            this.btnBlock.UseVisualStyleBackColor = true;
            this.btnBlock.Click += new System.EventHandler(this.ctrl_Click);
            // 
            // btnRelease
            // 
            this.btnRelease.Location = new System.Drawing.Point(71, 6);
            this.btnRelease.Margin = new System.Windows.Forms.Padding(2);
            this.btnRelease.Name = "btnRelease";
            this.btnRelease.Size = new System.Drawing.Size(62, 28);
            this.btnRelease.TabIndex = 1;
            this.btnRelease.Tag = "0";
            this.btnRelease.Text = "Release";
            this.btnRelease.UseVisualStyleBackColor = true;
            this.btnRelease.Click += new System.EventHandler(this.ctrl_Click);
            // 
            // btnReset
            // 
            this.btnReset.Location = new System.Drawing.Point(137, 6);
            this.btnReset.Margin = new System.Windows.Forms.Padding(2);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(62, 28);
            this.btnReset.TabIndex = 2;
            this.btnReset.Text = "Reset";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btn_Reset_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.Location = new System.Drawing.Point(203, 6);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(62, 28);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Close";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btn_Close_Click);
            // 
            // bgrdBlockDb
            // 
            this.bgrdBlockDb.DoWork += new System.ComponentModel.DoWorkEventHandler(this.bgrdBlockDb_DoWork);
            this.bgrdBlockDb.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.bgrdBlockDb_RunWorkerCompleted);
            // 
            // pnlProgress
            // 
            this.pnlProgress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlProgress.Controls.Add(this.lblProgress);
            this.pnlProgress.Location = new System.Drawing.Point(330, 250);
            this.pnlProgress.Name = "pnlProgress";
            this.pnlProgress.Size = new System.Drawing.Size(260, 50);
            this.pnlProgress.TabIndex = 1;
            this.pnlProgress.Visible = false;
            this.pnlProgress.VisibleChanged += new System.EventHandler(this.pnlProgress_VisibleChanged);
            // 
            // lblProgress
            // 
            this.lblProgress.AutoSize = true;
            this.lblProgress.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblProgress.Location = new System.Drawing.Point(20, 15);
            this.lblProgress.Name = "lblProgress";
            this.lblProgress.Size = new System.Drawing.Size(110, 16);
            this.lblProgress.TabIndex = 0;
            this.lblProgress.Text = "Please wait...";
            // 
            // frmSetSeatBlock
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(984, 561);
            this.Controls.Add(this.pnlProgress);
            this.Controls.Add(this.splitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "frmSetSeatBlock";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Seat Block";
            this.Load += new System.EventHandler(this.frmSetSeatBlock_Load);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.flowLayoutPanel1.ResumeLayout(false);
            this.pnlBlockType.ResumeLayout(false);
            this.pnlBlockType.PerformLayout();
            this.pnlSeatNos.ResumeLayout(false);
            this.pnlSeatNos.PerformLayout();
            this.pnlDateSel.ResumeLayout(false);
            this.pnlDateSel.PerformLayout();
            this.pnlDaySel.ResumeLayout(false);
            this.pnlDaySel.PerformLayout();
            this.pnlRemark.ResumeLayout(false);
            this.pnlRemark.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            this.pnlProgress.ResumeLayout(false);
            this.pnlProgress.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.SplitContainer splitContainer1;
        private System.Windows.Forms.RadioButton rBtnTypeWithout;
        private System.Windows.Forms.RadioButton rBtnTypeSatTomon;
        private System.Windows.Forms.RadioButton rBtnTypeSatToSun;
        private System.Windows.Forms.Label lblFromDate;
        private System.Windows.Forms.DateTimePicker dtpickFromDate;
        private System.Windows.Forms.Label lblToDate;
        private System.Windows.Forms.DateTimePicker dtpickToDate;
        private System.Windows.Forms.Panel pnlDateSel;
        private System.Windows.Forms.Panel pnlDaySel;
        private System.Windows.Forms.CheckBox chkSunday;
        private System.Windows.Forms.CheckBox chkSaturday;
        private System.Windows.Forms.CheckBox chkFriday;
        private System.Windows.Forms.CheckBox chkThursday;
        private System.Windows.Forms.CheckBox chkWednesday;
        private System.Windows.Forms.CheckBox chkTuesday;
        private System.Windows.Forms.CheckBox chkMonday;
        private System.Windows.Forms.Button btnBlock;
        private System.Windows.Forms.TextBox txtblksNames;
        private System.Windows.Forms.Label lblSeatNos;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnCancel;
        private System.ComponentModel.BackgroundWorker bgrdBlockDb;
        private System.Windows.Forms.Panel pnlProgress;
        private System.Windows.Forms.Label lblProgress;
        private System.Windows.Forms.Button btnRelease;
        private System.Windows.Forms.CheckBox chckShowPaxNo;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Panel pnlBlockType;
        private System.Windows.Forms.Panel pnlSeatNos;
        private System.Windows.Forms.Panel pnlRemark;
        private System.Windows.Forms.TextBox txtRemark;
        private System.Windows.Forms.Label lblRemark;
        private System.Windows.Forms.Panel pnlButtons;
    }
}
