namespace TelsaRio
{
    partial class frmFareChangeModify
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFareChangeModify));
            this.lblTicket = new System.Windows.Forms.Label();
            this.lblInvoiceNo = new System.Windows.Forms.Label();
            this.lblPNRNO = new System.Windows.Forms.Label();
            this.lblFromStation = new System.Windows.Forms.Label();
            this.lblUserName = new System.Windows.Forms.Label();
            this.lblServiceNo = new System.Windows.Forms.Label();
            this.lblBkDate = new System.Windows.Forms.Label();
            this.lblToStation = new System.Windows.Forms.Label();
            this.lblTotalKM = new System.Windows.Forms.Label();
            this.lblBasicFare = new System.Windows.Forms.Label();
            this.lblServiceTax = new System.Windows.Forms.Label();
            this.lblBox1 = new System.Windows.Forms.Label();
            this.lblBox2 = new System.Windows.Forms.Label();
            this.lblBox3 = new System.Windows.Forms.Label();
            this.lblBox4 = new System.Windows.Forms.Label();
            this.lblBox5 = new System.Windows.Forms.Label();
            this.lblBox6 = new System.Windows.Forms.Label();
            this.lblBox7 = new System.Windows.Forms.Label();
            this.lblBox8 = new System.Windows.Forms.Label();
            this.lblBox9 = new System.Windows.Forms.Label();
            this.lblBox10 = new System.Windows.Forms.Label();
            this.lblBox11 = new System.Windows.Forms.Label();
            this.lblBox12 = new System.Windows.Forms.Label();
            this.lblBox13 = new System.Windows.Forms.Label();
            this.grpFareType = new System.Windows.Forms.GroupBox();
            this.grpFarevalue = new System.Windows.Forms.TextBox();
            this.rdbCommon = new System.Windows.Forms.RadioButton();
            this.rdbIndividual = new System.Windows.Forms.RadioButton();
            this.lblBox14 = new System.Windows.Forms.Label();
            this.lblAgentCode = new System.Windows.Forms.Label();
            this.cmdOK = new System.Windows.Forms.Button();
            this.cmdCancel = new System.Windows.Forms.Button();
            this.pnlGrid = new System.Windows.Forms.Panel();
            this.btnClose = new System.Windows.Forms.Button();
            this.lbltitleHeader = new System.Windows.Forms.Label();
            this.picClose = new System.Windows.Forms.PictureBox();
            this.grpFareType.SuspendLayout();
            this.pnlGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).BeginInit();
            this.SuspendLayout();
            // 
            // lblTicket
            // 
            this.lblTicket.AutoSize = true;
            this.lblTicket.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblTicket.Location = new System.Drawing.Point(8, 41);
            this.lblTicket.Name = "lblTicket";
            this.lblTicket.Size = new System.Drawing.Size(0, 16);
            this.lblTicket.TabIndex = 134;
            this.lblTicket.Text = "Ticket";
            // 
            // lblInvoiceNo
            // 
            this.lblInvoiceNo.AutoSize = true;
            this.lblInvoiceNo.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblInvoiceNo.Location = new System.Drawing.Point(8, 63);
            this.lblInvoiceNo.Name = "lblInvoiceNo";
            this.lblInvoiceNo.Size = new System.Drawing.Size(0, 16);
            this.lblInvoiceNo.TabIndex = 135;
            this.lblInvoiceNo.Text = "Invoice";
            // 
            // lblPNRNO
            // 
            this.lblPNRNO.AutoSize = true;
            this.lblPNRNO.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblPNRNO.Location = new System.Drawing.Point(8, 85);
            this.lblPNRNO.Name = "lblPNRNO";
            this.lblPNRNO.Size = new System.Drawing.Size(0, 16);
            this.lblPNRNO.TabIndex = 136;
            this.lblPNRNO.Text = "PNR";
            // 
            // lblFromStation
            // 
            this.lblFromStation.AutoSize = true;
            this.lblFromStation.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblFromStation.Location = new System.Drawing.Point(8, 107);
            this.lblFromStation.Name = "lblFromStation";
            this.lblFromStation.Size = new System.Drawing.Size(0, 16);
            this.lblFromStation.TabIndex = 137;
            this.lblFromStation.Text = "From Station : ";
            // 
            // lblUserName
            // 
            this.lblUserName.AutoSize = true;
            this.lblUserName.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblUserName.Location = new System.Drawing.Point(3, 119);
            this.lblUserName.Name = "lblUserName";
            this.lblUserName.Size = new System.Drawing.Size(95, 16);
            this.lblUserName.TabIndex = 138;
            this.lblUserName.Text = "Modified By :";
            // 
            // lblServiceNo
            // 
            this.lblServiceNo.AutoSize = true;
            this.lblServiceNo.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblServiceNo.Location = new System.Drawing.Point(11, 128);
            this.lblServiceNo.Name = "lblServiceNo";
            this.lblServiceNo.Size = new System.Drawing.Size(0, 16);
            this.lblServiceNo.TabIndex = 139;
            this.lblServiceNo.Text = "Service No : ";
            // 
            // lblBkDate
            // 
            this.lblBkDate.AutoSize = true;
            this.lblBkDate.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblBkDate.Location = new System.Drawing.Point(11, 147);
            this.lblBkDate.Name = "lblBkDate";
            this.lblBkDate.Size = new System.Drawing.Size(0, 16);
            this.lblBkDate.TabIndex = 140;
            this.lblBkDate.Text = "Date";
            // 
            // lblToStation
            // 
            this.lblToStation.AutoSize = true;
            this.lblToStation.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblToStation.Location = new System.Drawing.Point(131, 107);
            this.lblToStation.Name = "lblToStation";
            this.lblToStation.Size = new System.Drawing.Size(0, 16);
            this.lblToStation.TabIndex = 149;
            this.lblToStation.Text = "To Station : ";
            // 
            // lblTotalKM
            // 
            this.lblTotalKM.AutoSize = true;
            this.lblTotalKM.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblTotalKM.Location = new System.Drawing.Point(131, 41);
            this.lblTotalKM.Name = "lblTotalKM";
            this.lblTotalKM.Size = new System.Drawing.Size(0, 16);
            this.lblTotalKM.TabIndex = 146;
            this.lblTotalKM.Text = "Total KM";
            // 
            // lblBasicFare
            // 
            this.lblBasicFare.AutoSize = true;
            this.lblBasicFare.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblBasicFare.Location = new System.Drawing.Point(131, 85);
            this.lblBasicFare.Name = "lblBasicFare";
            this.lblBasicFare.Size = new System.Drawing.Size(0, 16);
            this.lblBasicFare.TabIndex = 148;
            this.lblBasicFare.Text = "Fare";
            // 
            // lblServiceTax
            // 
            this.lblServiceTax.AutoSize = true;
            this.lblServiceTax.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblServiceTax.Location = new System.Drawing.Point(131, 128);
            this.lblServiceTax.Name = "lblServiceTax";
            this.lblServiceTax.Size = new System.Drawing.Size(0, 16);
            this.lblServiceTax.TabIndex = 150;
            this.lblServiceTax.Text = "Seats";
            // 
            // lblBox1
            // 
            this.lblBox1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox1.Location = new System.Drawing.Point(5, 38);
            this.lblBox1.Name = "lblBox1";
            this.lblBox1.Size = new System.Drawing.Size(120, 22);
            this.lblBox1.TabIndex = 157;
            // 
            // lblBox2
            // 
            this.lblBox2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox2.Location = new System.Drawing.Point(5, 60);
            this.lblBox2.Name = "lblBox2";
            this.lblBox2.Size = new System.Drawing.Size(120, 22);
            this.lblBox2.TabIndex = 158;
            // 
            // lblBox3
            // 
            this.lblBox3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox3.Location = new System.Drawing.Point(5, 82);
            this.lblBox3.Name = "lblBox3";
            this.lblBox3.Size = new System.Drawing.Size(120, 22);
            this.lblBox3.TabIndex = 159;
            // 
            // lblBox4
            // 
            this.lblBox4.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox4.Location = new System.Drawing.Point(5, 104);
            this.lblBox4.Name = "lblBox4";
            this.lblBox4.Size = new System.Drawing.Size(120, 22);
            this.lblBox4.TabIndex = 160;
            // 
            // lblBox5
            // 
            this.lblBox5.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox5.Location = new System.Drawing.Point(5, 126);
            this.lblBox5.Name = "lblBox5";
            this.lblBox5.Size = new System.Drawing.Size(120, 22);
            this.lblBox5.TabIndex = 161;
            // 
            // lblBox6
            // 
            this.lblBox6.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox6.Location = new System.Drawing.Point(5, 148);
            this.lblBox6.Name = "lblBox6";
            this.lblBox6.Size = new System.Drawing.Size(120, 22);
            this.lblBox6.TabIndex = 162;
            // 
            // lblBox7
            // 
            this.lblBox7.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox7.Location = new System.Drawing.Point(128, 38);
            this.lblBox7.Name = "lblBox7";
            this.lblBox7.Size = new System.Drawing.Size(120, 22);
            this.lblBox7.TabIndex = 163;
            // 
            // lblBox8
            // 
            this.lblBox8.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox8.Location = new System.Drawing.Point(128, 60);
            this.lblBox8.Name = "lblBox8";
            this.lblBox8.Size = new System.Drawing.Size(120, 22);
            this.lblBox8.TabIndex = 164;
            // 
            // lblBox9
            // 
            this.lblBox9.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox9.Location = new System.Drawing.Point(128, 82);
            this.lblBox9.Name = "lblBox9";
            this.lblBox9.Size = new System.Drawing.Size(120, 22);
            this.lblBox9.TabIndex = 165;
            // 
            // lblBox10
            // 
            this.lblBox10.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox10.Location = new System.Drawing.Point(128, 104);
            this.lblBox10.Name = "lblBox10";
            this.lblBox10.Size = new System.Drawing.Size(120, 22);
            this.lblBox10.TabIndex = 166;
            // 
            // lblBox11
            // 
            this.lblBox11.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox11.Location = new System.Drawing.Point(128, 126);
            this.lblBox11.Name = "lblBox11";
            this.lblBox11.Size = new System.Drawing.Size(120, 22);
            this.lblBox11.TabIndex = 167;
            // 
            // lblBox12
            // 
            this.lblBox12.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox12.Location = new System.Drawing.Point(128, 148);
            this.lblBox12.Name = "lblBox12";
            this.lblBox12.Size = new System.Drawing.Size(120, 22);
            this.lblBox12.TabIndex = 168;
            // 
            // lblBox13
            // 
            this.lblBox13.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox13.Location = new System.Drawing.Point(251, 38);
            this.lblBox13.Name = "lblBox13";
            this.lblBox13.Size = new System.Drawing.Size(150, 132);
            this.lblBox13.TabIndex = 169;
            // 
            // grpFareType
            // 
            this.grpFareType.Controls.Add(this.grpFarevalue);
            this.grpFareType.Controls.Add(this.rdbCommon);
            this.grpFareType.Controls.Add(this.rdbIndividual);
            this.grpFareType.Location = new System.Drawing.Point(11, 196);
            this.grpFareType.Name = "grpFareType";
            this.grpFareType.Size = new System.Drawing.Size(412, 68);
            this.grpFareType.TabIndex = 155;
            this.grpFareType.TabStop = false;
            this.grpFareType.Text = "Fare Type";
            // 
            // grpFarevalue
            // 
            this.grpFarevalue.BackColor = System.Drawing.Color.AliceBlue;
            this.grpFarevalue.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.grpFarevalue.Location = new System.Drawing.Point(342, 13);
            this.grpFarevalue.MaxLength = 8;
            this.grpFarevalue.Name = "grpFarevalue";
            this.grpFarevalue.Size = new System.Drawing.Size(63, 28);
            this.grpFarevalue.TabIndex = 4;
            this.grpFarevalue.TextChanged += new System.EventHandler(this.grpFarevalue_TextChanged);
            this.grpFarevalue.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tb1_keypress);
            this.grpFarevalue.KeyUp += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.grpFarevalue.Leave += new System.EventHandler(this.grpFarevalue_Leave);
            // 
            // rdbCommon
            // 
            this.rdbCommon.AutoSize = true;
            this.rdbCommon.Checked = true;
            this.rdbCommon.Font = new System.Drawing.Font("Calibri", 9.5F);
            this.rdbCommon.Location = new System.Drawing.Point(11, 21);
            this.rdbCommon.Name = "rdbCommon";
            this.rdbCommon.Size = new System.Drawing.Size(92, 20);
            this.rdbCommon.TabIndex = 3;
            this.rdbCommon.TabStop = true;
            this.rdbCommon.Text = "All Seats";
            this.rdbCommon.UseVisualStyleBackColor = true;
            this.rdbCommon.CheckedChanged += new System.EventHandler(this.rdbCommon_CheckedChanged);
            // 
            // rdbIndividual
            // 
            this.rdbIndividual.AutoSize = true;
            this.rdbIndividual.Font = new System.Drawing.Font("Calibri", 9.5F);
            this.rdbIndividual.Location = new System.Drawing.Point(150, 21);
            this.rdbIndividual.Name = "rdbIndividual";
            this.rdbIndividual.Size = new System.Drawing.Size(72, 20);
            this.rdbIndividual.TabIndex = 0;
            this.rdbIndividual.Text = "Seatwise";
            this.rdbIndividual.UseVisualStyleBackColor = true;
            this.rdbIndividual.CheckedChanged += new System.EventHandler(this.rdbIndividual_CheckedChanged);
            // 
            // lblBox14
            // 
            this.lblBox14.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.lblBox14.Location = new System.Drawing.Point(11, 276);
            this.lblBox14.Name = "lblBox14";
            this.lblBox14.Size = new System.Drawing.Size(141, 17);
            this.lblBox14.TabIndex = 156;
            // 
            // lblAgentCode
            // 
            this.lblAgentCode.AutoSize = true;
            this.lblAgentCode.Font = new System.Drawing.Font("Calibri", 9F);
            this.lblAgentCode.Location = new System.Drawing.Point(131, 147);
            this.lblAgentCode.Name = "lblAgentCode";
            this.lblAgentCode.Size = new System.Drawing.Size(0, 16);
            this.lblAgentCode.TabIndex = 151;
            this.lblAgentCode.Text = "Agent";
            // 
            // cmdOK
            // 
            this.cmdOK.Font = new System.Drawing.Font("Calibri", 9.5F, System.Drawing.FontStyle.Bold);
            this.cmdOK.Location = new System.Drawing.Point(225, 21);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(68, 24);
            this.cmdOK.TabIndex = 0;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            this.cmdOK.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            this.cmdOK.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmdOK_KeyUp);
            // 
            // cmdCancel
            // 
            this.cmdCancel.Font = new System.Drawing.Font("Calibri", 9.5F, System.Drawing.FontStyle.Bold);
            this.cmdCancel.Location = new System.Drawing.Point(299, 21);
            this.cmdCancel.Name = "cmdCancel";
            this.cmdCancel.Size = new System.Drawing.Size(68, 24);
            this.cmdCancel.TabIndex = 1;
            this.cmdCancel.Text = "Cancel";
            this.cmdCancel.UseVisualStyleBackColor = true;
            this.cmdCancel.Click += new System.EventHandler(this.cmdCancel_Click);
            this.cmdCancel.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SetFocusNextControl);
            // 
            // pnlGrid
            // 
            this.pnlGrid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlGrid.Controls.Add(this.cmdOK);
            this.pnlGrid.Controls.Add(this.cmdCancel);
            this.pnlGrid.Location = new System.Drawing.Point(11, 410);
            this.pnlGrid.Name = "pnlGrid";
            this.pnlGrid.Size = new System.Drawing.Size(383, 53);
            this.pnlGrid.TabIndex = 27;
            // 
            // btnClose
            // 
            this.btnClose.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(149)))), ((int)(((byte)(157)))));
            this.btnClose.Enabled = false;
            this.btnClose.Font = new System.Drawing.Font("Arial", 8F);
            this.btnClose.ForeColor = System.Drawing.Color.White;
            this.btnClose.Location = new System.Drawing.Point(368, 5);
            this.btnClose.Name = "btnClose";
            this.btnClose.Size = new System.Drawing.Size(33, 26);
            this.btnClose.TabIndex = 5;
            this.btnClose.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnClose.UseVisualStyleBackColor = false;
            // 
            // lbltitleHeader
            // 
            this.lbltitleHeader.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(95)))), ((int)(((byte)(149)))), ((int)(((byte)(157)))));
            this.lbltitleHeader.Font = new System.Drawing.Font("Calibri", 12F, System.Drawing.FontStyle.Bold);
            this.lbltitleHeader.ForeColor = System.Drawing.Color.White;
            this.lbltitleHeader.Location = new System.Drawing.Point(14, 9);
            this.lbltitleHeader.Name = "lbltitleHeader";
            this.lbltitleHeader.Size = new System.Drawing.Size(402, 33);
            this.lbltitleHeader.TabIndex = 6;
            this.lbltitleHeader.Text = "Fare Change Modify";
            this.lbltitleHeader.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // picClose
            // 
            this.picClose.Image = ((System.Drawing.Image)(resources.GetObject("picClose.Image")));
            this.picClose.Location = new System.Drawing.Point(384, 13);
            this.picClose.Name = "picClose";
            this.picClose.Size = new System.Drawing.Size(16, 19);
            this.picClose.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.picClose.TabIndex = 7;
            this.picClose.TabStop = false;
            this.picClose.Click += new System.EventHandler(this.picClose_Click);
            this.picClose.MouseHover += new System.EventHandler(this.picClose_MouseHover);
            // 
            // frmFareChangeModify
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(432, 470);
            this.Controls.Add(this.picClose);
            this.Controls.Add(this.lbltitleHeader);
            this.Controls.Add(this.btnClose);
            this.Controls.Add(this.pnlGrid);
            this.Controls.Add(this.lblAgentCode);
            this.Controls.Add(this.lblBox14);
            this.Controls.Add(this.grpFareType);
            this.Controls.Add(this.lblBox13);
            this.Controls.Add(this.lblBox12);
            this.Controls.Add(this.lblBox11);
            this.Controls.Add(this.lblBox10);
            this.Controls.Add(this.lblBox9);
            this.Controls.Add(this.lblBox8);
            this.Controls.Add(this.lblBox7);
            this.Controls.Add(this.lblBox6);
            this.Controls.Add(this.lblBox5);
            this.Controls.Add(this.lblBox4);
            this.Controls.Add(this.lblBox3);
            this.Controls.Add(this.lblBox2);
            this.Controls.Add(this.lblBox1);
            this.Controls.Add(this.lblServiceTax);
            this.Controls.Add(this.lblBasicFare);
            this.Controls.Add(this.lblTotalKM);
            this.Controls.Add(this.lblToStation);
            this.Controls.Add(this.lblBkDate);
            this.Controls.Add(this.lblServiceNo);
            this.Controls.Add(this.lblUserName);
            this.Controls.Add(this.lblFromStation);
            this.Controls.Add(this.lblPNRNO);
            this.Controls.Add(this.lblInvoiceNo);
            this.Controls.Add(this.lblTicket);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFareChangeModify";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "frmFareChangeModify";
            this.Load += new System.EventHandler(this.frmFareChangeModify_Load);
            this.grpFareType.ResumeLayout(false);
            this.grpFareType.PerformLayout();
            this.pnlGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.picClose)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblTicket;
        private System.Windows.Forms.Label lblInvoiceNo;
        private System.Windows.Forms.Label lblPNRNO;
        private System.Windows.Forms.Label lblFromStation;
        private System.Windows.Forms.Label lblUserName;
        private System.Windows.Forms.Label lblServiceNo;
        private System.Windows.Forms.Label lblBkDate;
        private System.Windows.Forms.Label lblToStation;
        private System.Windows.Forms.Label lblTotalKM;
        private System.Windows.Forms.Label lblBasicFare;
        private System.Windows.Forms.Label lblServiceTax;
        private System.Windows.Forms.Label lblBox1;
        private System.Windows.Forms.Label lblBox2;
        private System.Windows.Forms.Label lblBox3;
        private System.Windows.Forms.Label lblBox4;
        private System.Windows.Forms.Label lblBox5;
        private System.Windows.Forms.Label lblBox6;
        private System.Windows.Forms.Label lblBox7;
        private System.Windows.Forms.Label lblBox8;
        private System.Windows.Forms.Label lblBox9;
        private System.Windows.Forms.Label lblBox10;
        private System.Windows.Forms.Label lblBox11;
        private System.Windows.Forms.Label lblBox12;
        private System.Windows.Forms.Label lblBox13;
        private System.Windows.Forms.GroupBox grpFareType;
        private System.Windows.Forms.RadioButton rdbCommon;
        private System.Windows.Forms.RadioButton rdbIndividual;
        private System.Windows.Forms.Label lblBox14;
        private System.Windows.Forms.TextBox grpFarevalue;
        private System.Windows.Forms.Label lblAgentCode;
        private System.Windows.Forms.Button cmdOK;
        private System.Windows.Forms.Button cmdCancel;
        private System.Windows.Forms.Panel pnlGrid;
        private System.Windows.Forms.Button btnClose;
        private System.Windows.Forms.Label lbltitleHeader;
        private System.Windows.Forms.PictureBox picClose;
    }
}
