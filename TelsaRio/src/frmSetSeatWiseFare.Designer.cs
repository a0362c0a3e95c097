using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.Shared;
using System.Data.SqlClient;

namespace TelsaRio
{
	partial class frmSetSeatWiseFare : System.Windows.Forms.Form
	{
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSetSeatWiseFare));
            this.panel2 = new System.Windows.Forms.Panel();
            this.rdbCounterW = new System.Windows.Forms.RadioButton();
            this.rdbAOW = new System.Windows.Forms.RadioButton();
            this.rdbOnlineW = new System.Windows.Forms.RadioButton();
            this.chkBack = new System.Windows.Forms.CheckBox();
            this.chkPerSeat = new System.Windows.Forms.CheckBox();
            this.btnContinue = new System.Windows.Forms.Button();
            this.btnExit = new System.Windows.Forms.Button();
            this.Panel1 = new System.Windows.Forms.Panel();
            this.dgvAddNewVehicle = new System.Windows.Forms.DataGridView();
            this.VehicleModel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VehicleType = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.BusCode = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VehicleName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VehicleRegNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EngineNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.ChessisNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.OPSIncentive = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.NightCoach = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.txtFare = new System.Windows.Forms.TextBox();
            this.txtServices = new System.Windows.Forms.TextBox();
            this.btnCounter = new System.Windows.Forms.Button();
            this.chkSRWaitList = new System.Windows.Forms.CheckBox();
            this.chkPrintSeatNumber = new System.Windows.Forms.CheckBox();
            this.chkPayOnline = new System.Windows.Forms.CheckBox();
            this.chkCancelTicket = new System.Windows.Forms.CheckBox();
            this.chkOnlineCancelByCustomer = new System.Windows.Forms.CheckBox();
            this.chkPCCash = new System.Windows.Forms.CheckBox();
            this.chkCancelByCounter = new System.Windows.Forms.CheckBox();
            this.lbl2 = new System.Windows.Forms.Label();
            this.lbl1 = new System.Windows.Forms.Label();
            this.Label7 = new System.Windows.Forms.Label();
            this.dtpLimit = new System.Windows.Forms.DateTimePicker();
            this.Label9 = new System.Windows.Forms.Label();
            this.dtpWeek = new System.Windows.Forms.DateTimePicker();
            this.Label3 = new System.Windows.Forms.Label();
            this.Label4 = new System.Windows.Forms.Label();
            this.btnSave = new System.Windows.Forms.Button();
            this.btnClose = new System.Windows.Forms.Button();
            this.lblMod = new System.Windows.Forms.ListBox();
            this.lblSServices = new System.Windows.Forms.Label();
            this.dtpRoute = new System.Windows.Forms.DateTimePicker();
            this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
            this.Panel4 = new System.Windows.Forms.Panel();
            this.btnDownFromT = new System.Windows.Forms.Button();
            this.btnUpFromT = new System.Windows.Forms.Button();
            this.FromTime = new System.Windows.Forms.ListBox();
            this.ToTime = new System.Windows.Forms.ListBox();
            this.lblFromT = new System.Windows.Forms.Label();
            this.lblToT = new System.Windows.Forms.Label();
            this.Panel3 = new System.Windows.Forms.Panel();
            this.Label13 = new System.Windows.Forms.Label();
            this.GroupBox1 = new System.Windows.Forms.GroupBox();
            this.GroupBox2 = new System.Windows.Forms.GroupBox();
            this.Panel2 = new System.Windows.Forms.Panel();
            this.lblVal = new System.Windows.Forms.Label();
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.rdbDefault = new System.Windows.Forms.RadioButton();
            this.rdbLuxury = new System.Windows.Forms.RadioButton();
            this.rdbExecutive = new System.Windows.Forms.RadioButton();
            this.Panel6 = new System.Windows.Forms.Panel();
            this.Panel7 = new System.Windows.Forms.Panel();
            this.Panel5 = new System.Windows.Forms.Panel();
            this.panel2.SuspendLayout();
            this.Panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddNewVehicle)).BeginInit();
            this.Panel4.SuspendLayout();
            this.Panel3.SuspendLayout();
            this.GroupBox1.SuspendLayout();
            this.GroupBox2.SuspendLayout();
            this.Panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.Panel5.SuspendLayout();
            this.Panel6.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add(this.rdbCounterW);
            this.panel2.Controls.Add(this.rdbAOW);
            this.panel2.Controls.Add(this.rdbOnlineW);
            this.panel2.Location = new System.Drawing.Point(14, 13);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(309, 30);
            this.panel2.TabIndex = 884;
            // 
            // rdbCounterW
            // 
            this.rdbCounterW.AutoSize = true;
            this.rdbCounterW.Checked = true;
            this.rdbCounterW.Location = new System.Drawing.Point(192, 5);
            this.rdbCounterW.Margin = new System.Windows.Forms.Padding(4);
            this.rdbCounterW.Name = "rdbCounterW";
            this.rdbCounterW.Size = new System.Drawing.Size(99, 19);
            this.rdbCounterW.TabIndex = 2;
            this.rdbCounterW.TabStop = true;
            this.rdbCounterW.Text = "Counter Seat";
            this.rdbCounterW.UseVisualStyleBackColor = true;
            this.rdbCounterW.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbAOW
            // 
            this.rdbAOW.AutoSize = true;
            this.rdbAOW.Location = new System.Drawing.Point(8, 5);
            this.rdbAOW.Margin = new System.Windows.Forms.Padding(4);
            this.rdbAOW.Name = "rdbAOW";
            this.rdbAOW.Size = new System.Drawing.Size(51, 19);
            this.rdbAOW.TabIndex = 0;
            this.rdbAOW.Text = "AOW";
            this.rdbAOW.UseVisualStyleBackColor = true;
            this.rdbAOW.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // rdbOnlineW
            // 
            this.rdbOnlineW.AutoSize = true;
            this.rdbOnlineW.Location = new System.Drawing.Point(65, 5);
            this.rdbOnlineW.Margin = new System.Windows.Forms.Padding(4);
            this.rdbOnlineW.Name = "rdbOnlineW";
            this.rdbOnlineW.Size = new System.Drawing.Size(119, 19);
            this.rdbOnlineW.TabIndex = 1;
            this.rdbOnlineW.Text = "Online Agent Seat";
            this.rdbOnlineW.UseVisualStyleBackColor = true;
            this.rdbOnlineW.CheckedChanged += new System.EventHandler(this.rdb_CheckedChanged);
            // 
            // chkBack
            // 
            this.chkBack.AutoSize = true;
            this.chkBack.Location = new System.Drawing.Point(14, 185);
            this.chkBack.Name = "chkBack";
            this.chkBack.Size = new System.Drawing.Size(113, 19);
            this.chkBack.TabIndex = 20;
            this.chkBack.Text = "Back Seat Only";
            this.chkBack.UseVisualStyleBackColor = true;
            this.chkBack.CheckedChanged += new System.EventHandler(this.chkBack_CheckedChanged);
            // 
            // chkPerSeat
            // 
            this.chkPerSeat.AutoSize = true;
            this.chkPerSeat.Location = new System.Drawing.Point(14, 162);
            this.chkPerSeat.Name = "chkPerSeat";
            this.chkPerSeat.Size = new System.Drawing.Size(135, 19);
            this.chkPerSeat.TabIndex = 19;
            this.chkPerSeat.Text = "Left And  Right Seat";
            this.chkPerSeat.UseVisualStyleBackColor = true;
            this.chkPerSeat.CheckedChanged += new System.EventHandler(this.chkPerSeat_CheckedChanged);
            // 
            // btnContinue
            // 
            this.btnContinue.Location = new System.Drawing.Point(1321, 435);
            this.btnContinue.Margin = new System.Windows.Forms.Padding(4);
            this.btnContinue.Name = "btnContinue";
            this.btnContinue.Size = new System.Drawing.Size(100, 28);
            this.btnContinue.TabIndex = 878;
            this.btnContinue.Text = "&Save";
            this.btnContinue.UseVisualStyleBackColor = true;
            this.btnContinue.Click += new System.EventHandler(this.btnContinue_Click);
            // 
            // btnExit
            // 
            this.btnExit.Location = new System.Drawing.Point(1321, 521);
            this.btnExit.Margin = new System.Windows.Forms.Padding(4);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(100, 28);
            this.btnExit.TabIndex = 879;
            this.btnExit.Text = "&Clear";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // Panel1
            // 
            this.Panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel1.Controls.Add(this.dgvAddNewVehicle);
            this.Panel1.ForeColor = System.Drawing.SystemColors.Control;
            this.Panel1.Location = new System.Drawing.Point(327, 13);
            this.Panel1.Name = "Panel1";
            this.Panel1.Size = new System.Drawing.Size(965, 527);
            this.Panel1.TabIndex = 885;
            // 
            // dgvAddNewVehicle
            // 
            this.dgvAddNewVehicle.AllowUserToAddRows = false;
            this.dgvAddNewVehicle.AllowUserToDeleteRows = false;
            this.dgvAddNewVehicle.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvAddNewVehicle.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.VehicleModel,
            this.VehicleType,
            this.BusCode,
            this.VehicleName,
            this.VehicleRegNo,
            this.EngineNo,
            this.ChessisNo,
            this.Column3,
            this.OPSIncentive,
            this.NightCoach});
            this.dgvAddNewVehicle.Location = new System.Drawing.Point(4, 5);
            this.dgvAddNewVehicle.Name = "dgvAddNewVehicle";
            this.dgvAddNewVehicle.RowHeadersVisible = false;
            this.dgvAddNewVehicle.Size = new System.Drawing.Size(955, 514);
            this.dgvAddNewVehicle.TabIndex = 889;
            this.dgvAddNewVehicle.DataError += new System.Windows.Forms.DataGridViewDataErrorEventHandler(this.dgvAddNewVehicle_DataError);
            this.dgvAddNewVehicle.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgvaddnewvehicle_EditingControlShowing);
            // 
            // VehicleModel
            // 
            this.VehicleModel.DataPropertyName = "Model";
            this.VehicleModel.HeaderText = "Model";
            this.VehicleModel.Name = "VehicleModel";
            this.VehicleModel.ReadOnly = true;
            this.VehicleModel.Visible = false;
            // 
            // VehicleType
            // 
            this.VehicleType.DataPropertyName = "Name";
            this.VehicleType.HeaderText = "Name";
            this.VehicleType.Name = "VehicleType";
            this.VehicleType.Visible = false;
            // 
            // BusCode
            // 
            this.BusCode.DataPropertyName = "VehicleType";
            this.BusCode.HeaderText = "VehicleType";
            this.BusCode.Name = "BusCode";
            this.BusCode.ReadOnly = true;
            this.BusCode.Visible = false;
            // 
            // VehicleName
            // 
            this.VehicleName.DataPropertyName = "Incentive";
            this.VehicleName.HeaderText = "Incentive";
            this.VehicleName.Name = "VehicleName";
            this.VehicleName.ReadOnly = true;
            this.VehicleName.Visible = false;
            // 
            // VehicleRegNo
            // 
            this.VehicleRegNo.DataPropertyName = "IsIncentive";
            this.VehicleRegNo.HeaderText = "0";
            this.VehicleRegNo.Name = "VehicleRegNo";
            this.VehicleRegNo.ReadOnly = true;
            this.VehicleRegNo.Width = 40;
            // 
            // EngineNo
            // 
            this.EngineNo.DataPropertyName = "ID";
            this.EngineNo.HeaderText = "1";
            this.EngineNo.Name = "EngineNo";
            this.EngineNo.ReadOnly = true;
            this.EngineNo.Width = 40;
            // 
            // ChessisNo
            // 
            this.ChessisNo.DataPropertyName = "Fare";
            this.ChessisNo.HeaderText = "2";
            this.ChessisNo.Name = "ChessisNo";
            this.ChessisNo.Width = 45;
            // 
            // Column3
            // 
            this.Column3.DataPropertyName = "Service";
            this.Column3.HeaderText = "0";
            this.Column3.Name = "Column3";
            this.Column3.Width = 290;
            // 
            // OPSIncentive
            // 
            this.OPSIncentive.DataPropertyName = "RANo";
            this.OPSIncentive.FalseValue = "0";
            this.OPSIncentive.HeaderText = "RANo";
            this.OPSIncentive.Name = "OPSIncentive";
            this.OPSIncentive.TrueValue = "1";
            this.OPSIncentive.Width = 55;
            // 
            // NightCoach
            // 
            this.NightCoach.HeaderText = "NightCoach";
            this.NightCoach.Name = "NightCoach";
            this.NightCoach.Width = 75;
            // 
            // txtFare
            // 
            this.txtFare.Location = new System.Drawing.Point(169, 495);
            this.txtFare.Margin = new System.Windows.Forms.Padding(4);
            this.txtFare.MaxLength = 10;
            this.txtFare.Name = "txtFare";
            this.txtFare.Size = new System.Drawing.Size(143, 22);
            this.txtFare.TabIndex = 898;
            this.txtFare.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtFare_KeyPress);
            // 
            // txtServices
            // 
            this.txtServices.BackColor = System.Drawing.Color.White;
            this.txtServices.Location = new System.Drawing.Point(1321, 366);
            this.txtServices.Margin = new System.Windows.Forms.Padding(4);
            this.txtServices.Multiline = true;
            this.txtServices.Name = "txtServices";
            this.txtServices.ReadOnly = true;
            this.txtServices.Size = new System.Drawing.Size(308, 62);
            this.txtServices.TabIndex = 883;
            // 
            // btnCounter
            // 
            this.btnCounter.Location = new System.Drawing.Point(1321, 479);
            this.btnCounter.Margin = new System.Windows.Forms.Padding(4);
            this.btnCounter.Name = "btnCounter";
            this.btnCounter.Size = new System.Drawing.Size(100, 28);
            this.btnCounter.TabIndex = 879;
            this.btnCounter.Text = "&Add Service Details";
            this.btnCounter.UseVisualStyleBackColor = true;
            this.btnCounter.Click += new System.EventHandler(this.btnCounter_Click);
            // 
            // chkSRWaitList
            // 
            this.chkSRWaitList.AutoSize = true;
            this.chkSRWaitList.Location = new System.Drawing.Point(6, 69);
            this.chkSRWaitList.Margin = new System.Windows.Forms.Padding(4);
            this.chkSRWaitList.Name = "chkSRWaitList";
            this.chkSRWaitList.Size = new System.Drawing.Size(143, 19);
            this.chkSRWaitList.TabIndex = 16;
            this.chkSRWaitList.Tag = "0";
            this.chkSRWaitList.Text = "Enable Hand Carries";
            this.chkSRWaitList.UseVisualStyleBackColor = true;
            // 
            // chkPrintSeatNumber
            // 
            this.chkPrintSeatNumber.AutoSize = true;
            this.chkPrintSeatNumber.Location = new System.Drawing.Point(6, 46);
            this.chkPrintSeatNumber.Margin = new System.Windows.Forms.Padding(4);
            this.chkPrintSeatNumber.Name = "chkPrintSeatNumber";
            this.chkPrintSeatNumber.Size = new System.Drawing.Size(139, 19);
            this.chkPrintSeatNumber.TabIndex = 15;
            this.chkPrintSeatNumber.Tag = "1";
            this.chkPrintSeatNumber.Text = "Print with Seat No";
            this.chkPrintSeatNumber.UseVisualStyleBackColor = true;
            // 
            // chkPayOnline
            // 
            this.chkPayOnline.AutoSize = true;
            this.chkPayOnline.Location = new System.Drawing.Point(6, 93);
            this.chkPayOnline.Margin = new System.Windows.Forms.Padding(4);
            this.chkPayOnline.Name = "chkPayOnline";
            this.chkPayOnline.Size = new System.Drawing.Size(125, 19);
            this.chkPayOnline.TabIndex = 17;
            this.chkPayOnline.Tag = "8";
            this.chkPayOnline.Text = "Pay Online Only";
            this.chkPayOnline.UseVisualStyleBackColor = true;
            // 
            // chkCancelTicket
            // 
            this.chkCancelTicket.AutoSize = true;
            this.chkCancelTicket.Location = new System.Drawing.Point(6, 143);
            this.chkCancelTicket.Margin = new System.Windows.Forms.Padding(4);
            this.chkCancelTicket.Name = "chkCancelTicket";
            this.chkCancelTicket.Size = new System.Drawing.Size(135, 19);
            this.chkCancelTicket.TabIndex = 20;
            this.chkCancelTicket.Tag = "11";
            this.chkCancelTicket.Text = "Enable Cancellation";
            this.chkCancelTicket.UseVisualStyleBackColor = true;
            // 
            // chkOnlineCancelByCustomer
            // 
            this.chkOnlineCancelByCustomer.AutoSize = true;
            this.chkOnlineCancelByCustomer.Location = new System.Drawing.Point(6, 116);
            this.chkOnlineCancelByCustomer.Margin = new System.Windows.Forms.Padding(4);
            this.chkOnlineCancelByCustomer.Name = "chkOnlineCancelByCustomer";
            this.chkOnlineCancelByCustomer.Size = new System.Drawing.Size(172, 19);
            this.chkOnlineCancelByCustomer.TabIndex = 18;
            this.chkOnlineCancelByCustomer.Tag = "11";
            this.chkOnlineCancelByCustomer.Text = "Online Cancel By Customer";
            this.chkOnlineCancelByCustomer.UseVisualStyleBackColor = true;
            // 
            // chkPCCash
            // 
            this.chkPCCash.AutoSize = true;
            this.chkPCCash.Location = new System.Drawing.Point(8, 115);
            this.chkPCCash.Margin = new System.Windows.Forms.Padding(4);
            this.chkPCCash.Name = "chkPCCash";
            this.chkPCCash.Size = new System.Drawing.Size(125, 19);
            this.chkPCCash.TabIndex = 17;
            this.chkPCCash.Text = "PC Payment Cash";
            this.chkPCCash.UseVisualStyleBackColor = true;
            // 
            // chkCancelByCounter
            // 
            this.chkCancelByCounter.AutoSize = true;
            this.chkCancelByCounter.Location = new System.Drawing.Point(8, 92);
            this.chkCancelByCounter.Margin = new System.Windows.Forms.Padding(4);
            this.chkCancelByCounter.Name = "chkCancelByCounter";
            this.chkCancelByCounter.Size = new System.Drawing.Size(159, 19);
            this.chkCancelByCounter.TabIndex = 16;
            this.chkCancelByCounter.Tag = "11";
            this.chkCancelByCounter.Text = "Cancel only by counter";
            this.chkCancelByCounter.UseVisualStyleBackColor = true;
            // 
            // lbl2
            // 
            this.lbl2.AutoSize = true;
            this.lbl2.Location = new System.Drawing.Point(86, 155);
            this.lbl2.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl2.Name = "lbl2";
            this.lbl2.Size = new System.Drawing.Size(30, 15);
            this.lbl2.TabIndex = 7;
            this.lbl2.Text = "(%)";
            // 
            // lbl1
            // 
            this.lbl1.AutoSize = true;
            this.lbl1.Location = new System.Drawing.Point(130, 128);
            this.lbl1.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lbl1.Name = "lbl1";
            this.lbl1.Size = new System.Drawing.Size(30, 15);
            this.lbl1.TabIndex = 7;
            this.lbl1.Text = "(%)";
            // 
            // Label7
            // 
            this.Label7.AutoSize = true;
            this.Label7.Location = new System.Drawing.Point(15, 30);
            this.Label7.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label7.Name = "Label7";
            this.Label7.Size = new System.Drawing.Size(58, 15);
            this.Label7.TabIndex = 4;
            this.Label7.Text = "From Date";
            // 
            // dtpLimit
            // 
            this.dtpLimit.CustomFormat = "yyyy-MM-dd   dddd";
            this.dtpLimit.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpLimit.Location = new System.Drawing.Point(105, 24);
            this.dtpLimit.Margin = new System.Windows.Forms.Padding(4);
            this.dtpLimit.Name = "dtpLimit";
            this.dtpLimit.Size = new System.Drawing.Size(195, 22);
            this.dtpLimit.TabIndex = 5;
            this.dtpLimit.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // Label9
            // 
            this.Label9.AutoSize = true;
            this.Label9.Location = new System.Drawing.Point(15, 73);
            this.Label9.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label9.Name = "Label9";
            this.Label9.Size = new System.Drawing.Size(24, 15);
            this.Label9.TabIndex = 6;
            this.Label9.Text = "Day";
            // 
            // dtpWeek
            // 
            this.dtpWeek.CustomFormat = "yyyy-MM-dd   dddd";
            this.dtpWeek.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpWeek.Location = new System.Drawing.Point(105, 68);
            this.dtpWeek.Margin = new System.Windows.Forms.Padding(4);
            this.dtpWeek.Name = "dtpWeek";
            this.dtpWeek.Size = new System.Drawing.Size(195, 22);
            this.dtpWeek.TabIndex = 7;
            this.dtpWeek.ValueChanged += new System.EventHandler(this.dtp_ValueChanged);
            // 
            // Label3
            // 
            this.Label3.AutoSize = true;
            this.Label3.ForeColor = System.Drawing.Color.Red;
            this.Label3.Location = new System.Drawing.Point(14, 4);
            this.Label3.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label3.Name = "Label3";
            this.Label3.Size = new System.Drawing.Size(121, 15);
            this.Label3.TabIndex = 0;
            this.Label3.Text = "Select Service Type";
            // 
            // Label4
            // 
            this.Label4.AutoSize = true;
            this.Label4.Location = new System.Drawing.Point(15, 51);
            this.Label4.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.Label4.Name = "Label4";
            this.Label4.Size = new System.Drawing.Size(53, 15);
            this.Label4.TabIndex = 5;
            this.Label4.Text = "To Date";
            // 
            // btnSave
            // 
            this.btnSave.Location = new System.Drawing.Point(123, 358);
            this.btnSave.Margin = new System.Windows.Forms.Padding(4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(85, 28);
            this.btnSave.TabIndex = 25;
            this.btnSave.Text = "Fare &Save";
            this.btnSave.UseVisualStyleBackColor = true;
            this.btnSave.Click += new System.EventHandler(this.btnSave_Click);
            // 
            // btnClose
            // 
            this.btnClose.Location = new System.Drawing.Point(-1, -1);
            this.btnClose.Margin = new System.Windows.Forms.Padding(4);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(85, 28);
            this.btnClose.TabIndex = 27;
            this.btnClose.Text = "Close";
            this.btnClose.UseVisualStyleBackColor = true;
            this.btnClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblMod
            // 
            this.lblMod.FormattingEnabled = true;
            this.lblMod.ItemHeight = 15;
            this.lblMod.Location = new System.Drawing.Point(26, 43);
            this.lblMod.Margin = new System.Windows.Forms.Padding(4);
            this.lblMod.Name = "lblMod";
            this.lblMod.Size = new System.Drawing.Size(285, 152);
            this.lblMod.TabIndex = 2;
            // 
            // lblSServices
            // 
            this.lblSServices.AutoSize = true;
            this.lblSServices.Location = new System.Drawing.Point(634, 50);
            this.lblSServices.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.lblSServices.Name = "lblSServices";
            this.lblSServices.Size = new System.Drawing.Size(254, 422);
            this.lblSServices.TabIndex = 9;
            this.lblSServices.Text = "Services";
            // 
            // dtpRoute
            // 
            this.dtpRoute.CustomFormat = "yyyy-MM-dd   dddd";
            this.dtpRoute.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpRoute.Location = new System.Drawing.Point(83, 2);
            this.dtpRoute.Margin = new System.Windows.Forms.Padding(4);
            this.dtpRoute.Name = "dtpRoute";
            this.dtpRoute.Size = new System.Drawing.Size(195, 22);
            this.dtpRoute.TabIndex = 1;
            // 
            // backgroundWorker1
            // 
            this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
            this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
            // 
            // Panel4
            // 
            this.Panel4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel4.Controls.Add(this.GroupBox2);
            this.Panel4.Dock = System.Windows.Forms.DockStyle.Right;
            this.Panel4.Location = new System.Drawing.Point(902, 0);
            this.Panel4.Name = "Panel4";
            this.Panel4.Size = new System.Drawing.Size(338, 710);
            this.Panel4.TabIndex = 897;
            // 
            // btnDownFromT
            // 
            this.btnDownFromT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnDownFromT.Location = new System.Drawing.Point(193, 453);
            this.btnDownFromT.Name = "btnDownFromT";
            this.btnDownFromT.Size = new System.Drawing.Size(116, 28);
            this.btnDownFromT.TabIndex = 6;
            this.btnDownFromT.Text = "&Down";
            this.btnDownFromT.UseVisualStyleBackColor = true;
            this.btnDownFromT.Click += new System.EventHandler(this.btnDownFromT_Click);
            // 
            // btnUpFromT
            // 
            this.btnUpFromT.Cursor = System.Windows.Forms.Cursors.Default;
            this.btnUpFromT.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnUpFromT.Location = new System.Drawing.Point(19, 453);
            this.btnUpFromT.Name = "btnUpFromT";
            this.btnUpFromT.Size = new System.Drawing.Size(116, 28);
            this.btnUpFromT.TabIndex = 5;
            this.btnUpFromT.Text = "&Up";
            this.btnUpFromT.UseVisualStyleBackColor = true;
            this.btnUpFromT.Click += new System.EventHandler(this.btnUpFromT_Click);
            // 
            // FromTime
            // 
            this.FromTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.FromTime.FormattingEnabled = true;
            this.FromTime.ItemHeight = 15;
            this.FromTime.Location = new System.Drawing.Point(19, 24);
            this.FromTime.Name = "FromTime";
            this.FromTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.FromTime.Size = new System.Drawing.Size(285, 422);
            this.FromTime.TabIndex = 3;
            this.FromTime.SelectedIndexChanged += new System.EventHandler(this.lblValues_SelectedIndexChanged);
            // 
            // ToTime
            // 
            this.ToTime.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.ToTime.FormattingEnabled = true;
            this.ToTime.ItemHeight = 15;
            this.ToTime.Location = new System.Drawing.Point(19, 24);
            this.ToTime.Name = "ToTime";
            this.ToTime.SelectionMode = System.Windows.Forms.SelectionMode.MultiSimple;
            this.ToTime.Size = new System.Drawing.Size(285, 422);
            this.ToTime.TabIndex = 4;
            this.ToTime.SelectedIndexChanged += new System.EventHandler(this.lblValues_SelectedIndexChanged);
            // 
            // lblFromT
            // 
            this.lblFromT.AutoSize = true;
            this.lblFromT.Location = new System.Drawing.Point(639, 31);
            this.lblFromT.Name = "lblFromT";
            this.lblFromT.Size = new System.Drawing.Size(67, 15);
            this.lblFromT.TabIndex = 9;
            this.lblFromT.Text = "Service List";
            // 
            // lblToT
            // 
            this.lblToT.AutoSize = true;
            this.lblToT.Location = new System.Drawing.Point(26, 31);
            this.lblToT.Name = "lblToT";
            this.lblToT.Size = new System.Drawing.Size(70, 15);
            this.lblToT.TabIndex = 8;
            this.lblToT.Text = "Seat Layout";
            // 
            // Panel3
            // 
            this.Panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel3.Controls.Add(this.Label13);
            this.Panel3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Panel3.Location = new System.Drawing.Point(342, 552);
            this.Panel3.Name = "Panel3";
            this.Panel3.Size = new System.Drawing.Size(349, 40);
            this.Panel3.TabIndex = 906;
            // 
            // Label13
            // 
            this.Label13.AutoSize = true;
            this.Label13.Location = new System.Drawing.Point(17, 13);
            this.Label13.Name = "Label13";
            this.Label13.Size = new System.Drawing.Size(84, 15);
            this.Label13.TabIndex = 5;
            this.Label13.Text = "Service Name";
            // 
            // GroupBox1
            // 
            this.GroupBox1.Controls.Add(this.Label3);
            this.GroupBox1.Controls.Add(this.lblMod);
            this.GroupBox1.Controls.Add(this.Label4);
            this.GroupBox1.Controls.Add(this.dtpRoute);
            this.GroupBox1.Controls.Add(this.btnSave);
            this.GroupBox1.Controls.Add(this.lblSServices);
            this.GroupBox1.Controls.Add(this.btnClose);
            this.GroupBox1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GroupBox1.Location = new System.Drawing.Point(1321, 55);
            this.GroupBox1.Name = "GroupBox1";
            this.GroupBox1.Size = new System.Drawing.Size(312, 102);
            this.GroupBox1.TabIndex = 0;
            this.GroupBox1.TabStop = false;
            this.GroupBox1.Text = "Date Fare Set";
            // 
            // GroupBox2
            // 
            this.GroupBox2.Controls.Add(this.chkSRWaitList);
            this.GroupBox2.Controls.Add(this.chkOnlineCancelByCustomer);
            this.GroupBox2.Controls.Add(this.chkPrintSeatNumber);
            this.GroupBox2.Controls.Add(this.chkCancelByCounter);
            this.GroupBox2.Controls.Add(this.chkPayOnline);
            this.GroupBox2.Controls.Add(this.chkPCCash);
            this.GroupBox2.Controls.Add(this.chkCancelTicket);
            this.GroupBox2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.GroupBox2.Location = new System.Drawing.Point(1321, 161);
            this.GroupBox2.Name = "GroupBox2";
            this.GroupBox2.Size = new System.Drawing.Size(312, 171);
            this.GroupBox2.TabIndex = 0;
            this.GroupBox2.TabStop = false;
            this.GroupBox2.Text = "Set Mode";
            // 
            // Panel2
            // 
            this.Panel2.Controls.Add(this.lblVal);
            this.Panel2.Controls.Add(this.PictureBox1);
            this.Panel2.Location = new System.Drawing.Point(558, 177);
            this.Panel2.Name = "Panel2";
            this.Panel2.Size = new System.Drawing.Size(225, 190);
            this.Panel2.TabIndex = 901;
            this.Panel2.Visible = false;
            // 
            // lblVal
            // 
            this.lblVal.AutoSize = true;
            this.lblVal.Location = new System.Drawing.Point(12, 171);
            this.lblVal.Name = "lblVal";
            this.lblVal.Size = new System.Drawing.Size(62, 15);
            this.lblVal.TabIndex = 1;
            this.lblVal.Text = "Fare Set...";
            // 
            // PictureBox1
            // 
            this.PictureBox1.Image = global::TelsaRio.Properties.Resources.progress_bar;
            this.PictureBox1.Location = new System.Drawing.Point(31, 2);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(159, 164);
            this.PictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.PictureBox1.TabIndex = 0;
            this.PictureBox1.TabStop = false;
            // 
            // rdbDefault
            // 
            this.rdbDefault.AutoSize = true;
            this.rdbDefault.Location = new System.Drawing.Point(47, 21);
            this.rdbDefault.Name = "rdbDefault";
            this.rdbDefault.Size = new System.Drawing.Size(62, 19);
            this.rdbDefault.TabIndex = 0;
            this.rdbDefault.Text = "Default";
            this.rdbDefault.UseVisualStyleBackColor = true;
            // 
            // rdbLuxury
            // 
            this.rdbLuxury.AutoSize = true;
            this.rdbLuxury.Location = new System.Drawing.Point(70, 65);
            this.rdbLuxury.Name = "rdbLuxury";
            this.rdbLuxury.Size = new System.Drawing.Size(66, 19);
            this.rdbLuxury.TabIndex = 2;
            this.rdbLuxury.Text = "Luxury";
            this.rdbLuxury.UseVisualStyleBackColor = true;
            // 
            // rdbExecutive
            // 
            this.rdbExecutive.AutoSize = true;
            this.rdbExecutive.Location = new System.Drawing.Point(70, 43);
            this.rdbExecutive.Name = "rdbExecutive";
            this.rdbExecutive.Size = new System.Drawing.Size(82, 19);
            this.rdbExecutive.TabIndex = 1;
            this.rdbExecutive.Text = "Executive";
            this.rdbExecutive.UseVisualStyleBackColor = true;
            // 
            // Panel6
            // 
            this.Panel6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel6.Controls.Add(this.rdbLuxury);
            this.Panel6.Controls.Add(this.rdbExecutive);
            this.Panel6.Controls.Add(this.rdbDefault);
            this.Panel6.Location = new System.Drawing.Point(1321, 12);
            this.Panel6.Name = "Panel6";
            this.Panel6.Size = new System.Drawing.Size(312, 100);
            this.Panel6.TabIndex = 887;
            // 
            // Panel7
            // 
            this.Panel7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel7.Dock = System.Windows.Forms.DockStyle.Left;
            this.Panel7.Location = new System.Drawing.Point(0, 0);
            this.Panel7.Name = "Panel7";
            this.Panel7.Size = new System.Drawing.Size(10, 710);
            this.Panel7.TabIndex = 908;
            // 
            // Panel5
            // 
            this.Panel5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Panel5.Controls.Add(this.chkPerSeat);
            this.Panel5.Controls.Add(this.chkBack);
            this.Panel5.Controls.Add(this.txtFare);
            this.Panel5.Controls.Add(this.lbl2);
            this.Panel5.Controls.Add(this.Panel6);
            this.Panel5.Controls.Add(this.lblToT);
            this.Panel5.Controls.Add(this.Label7);
            this.Panel5.Controls.Add(this.lblFromT);
            this.Panel5.Controls.Add(this.dtpLimit);
            this.Panel5.Controls.Add(this.panel2);
            this.Panel5.Controls.Add(this.btnContinue);
            this.Panel5.Controls.Add(this.Label9);
            this.Panel5.Controls.Add(this.ToTime);
            this.Panel5.Controls.Add(this.GroupBox1);
            this.Panel5.Controls.Add(this.btnExit);
            this.Panel5.Controls.Add(this.dtpWeek);
            this.Panel5.Controls.Add(this.FromTime);
            this.Panel5.Controls.Add(this.lbl1);
            this.Panel5.Controls.Add(this.txtServices);
            this.Panel5.Controls.Add(this.btnDownFromT);
            this.Panel5.Controls.Add(this.btnUpFromT);
            this.Panel5.Controls.Add(this.btnCounter);
            this.Panel5.Location = new System.Drawing.Point(1321, 584);
            this.Panel5.Name = "Panel5";
            this.Panel5.Size = new System.Drawing.Size(312, 483);
            this.Panel5.TabIndex = 882;
            // 
            // frmSetSeatWiseFare
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1640, 710);
            this.Controls.Add(this.Panel7);
            this.Controls.Add(this.Panel5);
            this.Controls.Add(this.Panel2);
            this.Controls.Add(this.Panel3);
            this.Controls.Add(this.Panel4);
            this.Controls.Add(this.Panel1);
            this.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(5);
            this.MaximizeBox = false;
            this.Name = "frmSetSeatWiseFare";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Set Fare(C)";
            this.Load += new System.EventHandler(this.frmSetSeatWiseFare_Load);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvAddNewVehicle)).EndInit();
            this.Panel4.ResumeLayout(false);
            this.Panel3.ResumeLayout(false);
            this.Panel3.PerformLayout();
            this.GroupBox1.ResumeLayout(false);
            this.GroupBox1.PerformLayout();
            this.GroupBox2.ResumeLayout(false);
            this.GroupBox2.PerformLayout();
            this.Panel2.ResumeLayout(false);
            this.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.Panel5.ResumeLayout(false);
            this.Panel5.PerformLayout();
            this.Panel6.ResumeLayout(false);
            this.Panel6.PerformLayout();
            this.ResumeLayout(false);

                    }
	}
}
