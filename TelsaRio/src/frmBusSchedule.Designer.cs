#pragma warning disable 1591

namespace TelsaRio
{
    /// <summary>
    /// Bus schedule window
    /// </summary>
    partial class frmBusSchedule
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel pnlHeading;
        private System.Windows.Forms.Label lblTrip_Express;
        private System.Windows.Forms.PictureBox pbxHeadClose;
        private System.Windows.Forms.Label lblBusId;
        private System.Windows.Forms.Label lblScheduleDate;
        private System.Windows.Forms.Label lblCount;
        private System.Windows.Forms.Label lblConductorMobile;
        private System.Windows.Forms.TextBox txtConductorMobile;
        private System.Windows.Forms.Label lblConductor;
        private System.Windows.Forms.TextBox txtConductorName;
        private System.Windows.Forms.Label lblDriverMob;
        private System.Windows.Forms.TextBox txtDriverMob;
        private System.Windows.Forms.Label lblDriver2;
        private System.Windows.Forms.TextBox txtDriver2;
        private System.Windows.Forms.Label lblDriver1;
        private System.Windows.Forms.TextBox txtDriver1;
        private System.Windows.Forms.Panel pnlPicker;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblRouteTime;
        private System.Windows.Forms.Label lblHeader;
        private System.Windows.Forms.Panel pnlButtons;
        private System.Windows.Forms.Button btnSave;
        private System.Windows.Forms.TextBox txtbusid;
        private System.Windows.Forms.Label lblNotFound;
        private System.Windows.Forms.Label lblPickupMan;
        private System.Windows.Forms.Label lblMobile;
        private System.Windows.Forms.PictureBox pbxNew;
        private System.Windows.Forms.Panel pnlHeader;
        private System.Windows.Forms.PictureBox pbxBusLoader;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBusSchedule));
            this.pnlHeading = new System.Windows.Forms.Panel();
            this.pbxHeadClose = new System.Windows.Forms.PictureBox();
            this.lblTrip_Express = new System.Windows.Forms.Label();
            this.lblBusId = new System.Windows.Forms.Label();
            this.lblScheduleDate = new System.Windows.Forms.Label();
            this.lblCount = new System.Windows.Forms.Label();
            this.lblConductorMobile = new System.Windows.Forms.Label();
            this.txtConductorMobile = new System.Windows.Forms.TextBox();
            this.lblConductor = new System.Windows.Forms.Label();
            this.txtConductorName = new System.Windows.Forms.TextBox();
            this.lblDriverMob = new System.Windows.Forms.Label();
            this.txtDriverMob = new System.Windows.Forms.TextBox();
            this.lblDriver2 = new System.Windows.Forms.Label();
            this.txtDriver2 = new System.Windows.Forms.TextBox();
            this.lblDriver1 = new System.Windows.Forms.Label();
            this.txtDriver1 = new System.Windows.Forms.TextBox();
            this.pnlPicker = new System.Windows.Forms.Panel();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblRouteTime = new System.Windows.Forms.Label();
            this.lblHeader = new System.Windows.Forms.Label();
            this.pnlButtons = new System.Windows.Forms.Panel();
            this.btnSave = new System.Windows.Forms.Button();
            this.txtbusid = new System.Windows.Forms.TextBox();
            this.lblNotFound = new System.Windows.Forms.Label();
            this.lblPickupMan = new System.Windows.Forms.Label();
            this.lblMobile = new System.Windows.Forms.Label();
            this.pbxNew = new System.Windows.Forms.PictureBox();
            this.pnlHeader = new System.Windows.Forms.Panel();
            this.pbxBusLoader = new System.Windows.Forms.PictureBox();
            this.pnlHeading.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeadClose)).BeginInit();
            this.pnlPicker.SuspendLayout();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxNew)).BeginInit();
            this.pnlHeader.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBusLoader)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlHeading
            // 
            this.pnlHeading.BackColor = System.Drawing.SystemColors.ControlDark;
            this.pnlHeading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeading.Controls.Add(this.pbxHeadClose);
            this.pnlHeading.Controls.Add(this.lblTrip_Express);
            this.pnlHeading.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeading.Location = new System.Drawing.Point(0, 0);
            this.pnlHeading.Name = "pnlHeading";
            this.pnlHeading.Size = new System.Drawing.Size(911, 54);
            this.pnlHeading.TabIndex = 19;
            // 
            // pbxHeadClose
            // 
            this.pbxHeadClose.Image = global::TelsaRio.Properties.Resources.Button_Close_icon;
            this.pbxHeadClose.Location = new System.Drawing.Point(864, 22);
            this.pbxHeadClose.Name = "pbxHeadClose";
            this.pbxHeadClose.Size = new System.Drawing.Size(23, 25);
            this.pbxHeadClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxHeadClose.TabIndex = 6;
            this.pbxHeadClose.TabStop = false;
            this.pbxHeadClose.Click += new System.EventHandler(this.btnClose_Click);
            // 
            // lblTrip_Express
            // 
            this.lblTrip_Express.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)));
            this.lblTrip_Express.AutoSize = true;
            this.lblTrip_Express.BackColor = System.Drawing.Color.Gray;
            this.lblTrip_Express.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblTrip_Express.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblTrip_Express.Location = new System.Drawing.Point(13, 21);
            this.lblTrip_Express.Margin = new System.Windows.Forms.Padding(3);
            this.lblTrip_Express.Name = "lblTrip_Express";
            this.lblTrip_Express.Size = new System.Drawing.Size(116, 16);
            this.lblTrip_Express.TabIndex = 0;
            this.lblTrip_Express.Text = "BUS LOADER";
            // 
            // lblBusId
            // 
            this.lblBusId.AutoSize = true;
            this.lblBusId.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblBusId.ForeColor = System.Drawing.Color.Red;
            this.lblBusId.Location = new System.Drawing.Point(13, 33);
            this.lblBusId.Name = "lblBusId";
            this.lblBusId.Size = new System.Drawing.Size(36, 16);
            this.lblBusId.TabIndex = 16;
            this.lblBusId.Text = "BUS:";
            // 
            // lblScheduleDate
            // 
            this.lblScheduleDate.AutoSize = true;
            this.lblScheduleDate.BackColor = System.Drawing.Color.Gray;
            this.lblScheduleDate.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblScheduleDate.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblScheduleDate.Location = new System.Drawing.Point(13, 6);
            this.lblScheduleDate.Margin = new System.Windows.Forms.Padding(3);
            this.lblScheduleDate.Name = "lblScheduleDate";
            this.lblScheduleDate.Size = new System.Drawing.Size(43, 16);
            this.lblScheduleDate.TabIndex = 0;
            this.lblScheduleDate.Text = "DATE";
            // 
            // lblCount
            // 
            this.lblCount.AutoSize = true;
            this.lblCount.BackColor = System.Drawing.Color.Gray;
            this.lblCount.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCount.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.lblCount.Location = new System.Drawing.Point(300, 6);
            this.lblCount.Margin = new System.Windows.Forms.Padding(3);
            this.lblCount.Name = "lblCount";
            this.lblCount.Size = new System.Drawing.Size(116, 16);
            this.lblCount.TabIndex = 1;
            this.lblCount.Text = "SCHEDULE COUNT";
            // 
            // lblConductorMobile
            // 
            this.lblConductorMobile.AutoSize = true;
            this.lblConductorMobile.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConductorMobile.ForeColor = System.Drawing.Color.Red;
            this.lblConductorMobile.Location = new System.Drawing.Point(561, 61);
            this.lblConductorMobile.Name = "lblConductorMobile";
            this.lblConductorMobile.Size = new System.Drawing.Size(115, 16);
            this.lblConductorMobile.TabIndex = 14;
            this.lblConductorMobile.Text = "CONDUCTOR MOB";
            // 
            // txtConductorMobile
            // 
            this.txtConductorMobile.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConductorMobile.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtConductorMobile.Location = new System.Drawing.Point(690, 58);
            this.txtConductorMobile.Name = "txtConductorMobile";
            this.txtConductorMobile.Size = new System.Drawing.Size(139, 23);
            this.txtConductorMobile.TabIndex = 5;
            this.txtConductorMobile.Tag = "0";
            this.txtConductorMobile.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            // 
            // lblConductor
            // 
            this.lblConductor.AutoSize = true;
            this.lblConductor.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblConductor.ForeColor = System.Drawing.Color.Red;
            this.lblConductor.Location = new System.Drawing.Point(283, 61);
            this.lblConductor.Name = "lblConductor";
            this.lblConductor.Size = new System.Drawing.Size(98, 16);
            this.lblConductor.TabIndex = 13;
            this.lblConductor.Text = "CONDUCTOR";
            // 
            // txtConductorName
            // 
            this.txtConductorName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtConductorName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtConductorName.Location = new System.Drawing.Point(385, 58);
            this.txtConductorName.Name = "txtConductorName";
            this.txtConductorName.Size = new System.Drawing.Size(170, 23);
            this.txtConductorName.TabIndex = 4;
            this.txtConductorName.Tag = "";
            this.txtConductorName.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.txtConductorName.Leave += new System.EventHandler(this.txtConductor_Leave);
            // 
            // lblDriverMob
            // 
            this.lblDriverMob.AutoSize = true;
            this.lblDriverMob.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriverMob.ForeColor = System.Drawing.Color.Red;
            this.lblDriverMob.Location = new System.Drawing.Point(13, 61);
            this.lblDriverMob.Name = "lblDriverMob";
            this.lblDriverMob.Size = new System.Drawing.Size(96, 16);
            this.lblDriverMob.TabIndex = 12;
            this.lblDriverMob.Text = "DRIVER I MOB";
            // 
            // txtDriverMob
            // 
            this.txtDriverMob.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDriverMob.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtDriverMob.Location = new System.Drawing.Point(120, 58);
            this.txtDriverMob.Name = "txtDriverMob";
            this.txtDriverMob.Size = new System.Drawing.Size(117, 23);
            this.txtDriverMob.TabIndex = 3;
            this.txtDriverMob.Tag = "";
            this.txtDriverMob.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            // 
            // lblDriver2
            // 
            this.lblDriver2.AutoSize = true;
            this.lblDriver2.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriver2.ForeColor = System.Drawing.Color.Red;
            this.lblDriver2.Location = new System.Drawing.Point(561, 33);
            this.lblDriver2.Name = "lblDriver2";
            this.lblDriver2.Size = new System.Drawing.Size(83, 16);
            this.lblDriver2.TabIndex = 11;
            this.lblDriver2.Text = "DRIVER ID 2";
            // 
            // txtDriver2
            // 
            this.txtDriver2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDriver2.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtDriver2.Location = new System.Drawing.Point(690, 30);
            this.txtDriver2.Name = "txtDriver2";
            this.txtDriver2.Size = new System.Drawing.Size(139, 23);
            this.txtDriver2.TabIndex = 2;
            this.txtDriver2.Tag = "";
            this.txtDriver2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.txtDriver2.Leave += new System.EventHandler(this.txtDriver2_Leave);
            // 
            // lblDriver1
            // 
            this.lblDriver1.AutoSize = true;
            this.lblDriver1.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDriver1.ForeColor = System.Drawing.Color.Red;
            this.lblDriver1.Location = new System.Drawing.Point(283, 33);
            this.lblDriver1.Name = "lblDriver1";
            this.lblDriver1.Size = new System.Drawing.Size(83, 16);
            this.lblDriver1.TabIndex = 10;
            this.lblDriver1.Text = "DRIVER ID 1";
            // 
            // txtDriver1
            // 
            this.txtDriver1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtDriver1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtDriver1.Location = new System.Drawing.Point(385, 30);
            this.txtDriver1.Name = "txtDriver1";
            this.txtDriver1.Size = new System.Drawing.Size(170, 23);
            this.txtDriver1.TabIndex = 1;
            this.txtDriver1.Tag = "";
            this.txtDriver1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.txtDriver1.Leave += new System.EventHandler(this.txtDriver1_Leave);
            // 
            // pnlPicker
            // 
            this.pnlPicker.AutoScroll = true;
            this.pnlPicker.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlPicker.Controls.Add(this.pbxBusLoader);
            this.pnlPicker.Controls.Add(this.lblDate);
            this.pnlPicker.Controls.Add(this.lblRouteTime);
            this.pnlPicker.Controls.Add(this.lblHeader);
            this.pnlPicker.Controls.Add(this.pnlButtons);
            this.pnlPicker.Controls.Add(this.txtbusid);
            this.pnlPicker.Controls.Add(this.lblNotFound);
            this.pnlPicker.Controls.Add(this.lblPickupMan);
            this.pnlPicker.Controls.Add(this.lblBusId);
            this.pnlPicker.Controls.Add(this.lblMobile);
            this.pnlPicker.Controls.Add(this.txtDriverMob);
            this.pnlPicker.Controls.Add(this.lblConductorMobile);
            this.pnlPicker.Controls.Add(this.txtDriver1);
            this.pnlPicker.Controls.Add(this.txtConductorMobile);
            this.pnlPicker.Controls.Add(this.lblDriver1);
            this.pnlPicker.Controls.Add(this.lblConductor);
            this.pnlPicker.Controls.Add(this.txtDriver2);
            this.pnlPicker.Controls.Add(this.txtConductorName);
            this.pnlPicker.Controls.Add(this.lblDriver2);
            this.pnlPicker.Controls.Add(this.lblDriverMob);
            this.pnlPicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlPicker.Location = new System.Drawing.Point(0, 84);
            this.pnlPicker.Name = "pnlPicker";
            this.pnlPicker.Size = new System.Drawing.Size(911, 508);
            this.pnlPicker.TabIndex = 22;
            // 
            // lblDate
            // 
            this.lblDate.AutoSize = true;
            this.lblDate.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDate.ForeColor = System.Drawing.Color.Red;
            this.lblDate.Location = new System.Drawing.Point(600, 6);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(83, 16);
            this.lblDate.TabIndex = 18;
            this.lblDate.Text = "BUS LOADER";
            // 
            // lblRouteTime
            // 
            this.lblRouteTime.AutoSize = true;
            this.lblRouteTime.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblRouteTime.ForeColor = System.Drawing.Color.Red;
            this.lblRouteTime.Location = new System.Drawing.Point(300, 6);
            this.lblRouteTime.Name = "lblRouteTime";
            this.lblRouteTime.Size = new System.Drawing.Size(85, 16);
            this.lblRouteTime.TabIndex = 17;
            this.lblRouteTime.Text = "ROUTE TIME";
            // 
            // lblHeader
            // 
            this.lblHeader.AutoSize = true;
            this.lblHeader.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblHeader.ForeColor = System.Drawing.Color.Red;
            this.lblHeader.Location = new System.Drawing.Point(13, 6);
            this.lblHeader.Name = "lblHeader";
            this.lblHeader.Size = new System.Drawing.Size(49, 16);
            this.lblHeader.TabIndex = 15;
            this.lblHeader.Text = "ROUTE";
            // 
            // pnlButtons
            // 
            this.pnlButtons.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlButtons.Controls.Add(this.btnSave);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.pnlButtons.Location = new System.Drawing.Point(0, 471);
            this.pnlButtons.Name = "pnlButtons";
            this.pnlButtons.Size = new System.Drawing.Size(909, 35);
            this.pnlButtons.TabIndex = 23;
            // 
            // btnSave
            // 
            this.btnSave.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(14)))), ((int)(((byte)(14)))), ((int)(((byte)(14)))));
            this.btnSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnSave.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
            this.btnSave.ForeColor = System.Drawing.Color.White;
            this.btnSave.Location = new System.Drawing.Point(389, 4);
            this.btnSave.Name = "btnSave";
            this.btnSave.Size = new System.Drawing.Size(136, 26);
            this.btnSave.TabIndex = 10;
            this.btnSave.Text = "SAVE";
            this.btnSave.UseVisualStyleBackColor = false;
            this.btnSave.Click += new System.EventHandler(this.btnSaveScheduleClick);
            // 
            // txtbusid
            // 
            this.txtbusid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txtbusid.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular);
            this.txtbusid.Location = new System.Drawing.Point(120, 30);
            this.txtbusid.Name = "txtbusid";
            this.txtbusid.Size = new System.Drawing.Size(117, 23);
            this.txtbusid.TabIndex = 0;
            this.txtbusid.Tag = "";
            this.txtbusid.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.txtbusid.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtbus_KeyPress);
            this.txtbusid.Leave += new System.EventHandler(this.txtbusid_Leave);
            // 
            // lblNotFound
            // 
            this.lblNotFound.AutoSize = true;
            this.lblNotFound.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblNotFound.ForeColor = System.Drawing.Color.Red;
            this.lblNotFound.Location = new System.Drawing.Point(340, 140);
            this.lblNotFound.Name = "lblNotFound";
            this.lblNotFound.Size = new System.Drawing.Size(150, 16);
            this.lblNotFound.TabIndex = 21;
            this.lblNotFound.Text = "NO SCHEDULE FOUND";
            // 
            // lblPickupMan
            // 
            this.lblPickupMan.AutoSize = true;
            this.lblPickupMan.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPickupMan.ForeColor = System.Drawing.Color.Red;
            this.lblPickupMan.Location = new System.Drawing.Point(182, 86);
            this.lblPickupMan.Name = "lblPickupMan";
            this.lblPickupMan.Size = new System.Drawing.Size(90, 16);
            this.lblPickupMan.TabIndex = 19;
            this.lblPickupMan.Text = "PICKUP MAN";
            // 
            // lblMobile
            // 
            this.lblMobile.AutoSize = true;
            this.lblMobile.Font = new System.Drawing.Font(AppShared.FontName, 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMobile.ForeColor = System.Drawing.Color.Red;
            this.lblMobile.Location = new System.Drawing.Point(652, 86);
            this.lblMobile.Name = "lblMobile";
            this.lblMobile.Size = new System.Drawing.Size(83, 16);
            this.lblMobile.TabIndex = 20;
            this.lblMobile.Text = "MOBILE NO";
            // 
            // pbxNew
            // 
            this.pbxNew.Location = new System.Drawing.Point(584, 4);
            this.pbxNew.Name = "pbxNew";
            this.pbxNew.Size = new System.Drawing.Size(30, 20);
            this.pbxNew.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxNew.TabIndex = 23;
            this.pbxNew.TabStop = false;
            // 
            // pnlHeader
            // 
            this.pnlHeader.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlHeader.Controls.Add(this.lblCount);
            this.pnlHeader.Controls.Add(this.lblScheduleDate);
            this.pnlHeader.Controls.Add(this.pbxNew);
            this.pnlHeader.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlHeader.Location = new System.Drawing.Point(0, 54);
            this.pnlHeader.Name = "pnlHeader";
            this.pnlHeader.Size = new System.Drawing.Size(911, 30);
            this.pnlHeader.TabIndex = 20;
            // 
            // pbxBusLoader
            // 
            this.pbxBusLoader.Image = global::TelsaRio.Properties.Resources.bus_loader;
            this.pbxBusLoader.Location = new System.Drawing.Point(405, 200);
            this.pbxBusLoader.Name = "pbxBusLoader";
            this.pbxBusLoader.Size = new System.Drawing.Size(100, 100);
            this.pbxBusLoader.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pbxBusLoader.TabIndex = 24;
            this.pbxBusLoader.TabStop = false;
            // 
            // frmBusSchedule
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(911, 592);
            this.Controls.Add(this.pnlPicker);
            this.Controls.Add(this.pnlHeader);
            this.Controls.Add(this.pnlHeading);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmBusSchedule";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmBusSchedule";
            this.Load += new System.EventHandler(this.frmNewBusSchedule_Load);
            this.pnlHeading.ResumeLayout(false);
            this.pnlHeading.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxHeadClose)).EndInit();
            this.pnlPicker.ResumeLayout(false);
            this.pnlPicker.PerformLayout();
            this.pnlButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pbxNew)).EndInit();
            this.pnlHeader.ResumeLayout(false);
            this.pnlHeader.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxBusLoader)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}

#pragma warning restore 1591
