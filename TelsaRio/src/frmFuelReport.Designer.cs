using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmFuelReport : Form
    {
        /// <summary>
        /// Add order makes panelFilters dock first, so the viewer fills what remains.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmFuelReport));
            this.panelFilters = new System.Windows.Forms.Panel();
            this.grpReportType = new System.Windows.Forms.GroupBox();
            this.rbOption1 = new System.Windows.Forms.RadioButton();
            this.rbOption2 = new System.Windows.Forms.RadioButton();
            this.rbOption3 = new System.Windows.Forms.RadioButton();
            this.btnFind = new System.Windows.Forms.Button();
            this.txtHidden = new System.Windows.Forms.TextBox();
            this.lblFilter1 = new System.Windows.Forms.Label();
            this.lblFilter2 = new System.Windows.Forms.Label();
            this.lblFilter3 = new System.Windows.Forms.Label();
            this.lblFilter4 = new System.Windows.Forms.Label();
            this.lblFilter5 = new System.Windows.Forms.Label();
            this.cbFilter1 = new System.Windows.Forms.ComboBox();
            this.cbFilter2 = new System.Windows.Forms.ComboBox();
            this.cbFilter3 = new System.Windows.Forms.ComboBox();
            this.cbFilter4 = new System.Windows.Forms.ComboBox();
            this.cbFilter5 = new System.Windows.Forms.ComboBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnRepairVal = new System.Windows.Forms.Button();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFrom = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpTo = new System.Windows.Forms.DateTimePicker();
            this.crystalReportViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.panelWait = new System.Windows.Forms.Panel();
            this.picWait = new System.Windows.Forms.PictureBox();
            this.lblWait = new System.Windows.Forms.Label();
            this.ckFuel = new System.Windows.Forms.CheckBox();
            this.panelFilters.SuspendLayout();
            this.grpReportType.SuspendLayout();
            this.panelWait.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFilters
            // 
            this.panelFilters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFilters.Controls.Add(this.ckFuel);
            this.panelFilters.Controls.Add(this.grpReportType);
            this.panelFilters.Controls.Add(this.btnFind);
            this.panelFilters.Controls.Add(this.txtHidden);
            this.panelFilters.Controls.Add(this.lblFilter1);
            this.panelFilters.Controls.Add(this.lblFilter2);
            this.panelFilters.Controls.Add(this.lblFilter3);
            this.panelFilters.Controls.Add(this.lblFilter4);
            this.panelFilters.Controls.Add(this.lblFilter5);
            this.panelFilters.Controls.Add(this.cbFilter1);
            this.panelFilters.Controls.Add(this.cbFilter2);
            this.panelFilters.Controls.Add(this.cbFilter3);
            this.panelFilters.Controls.Add(this.cbFilter4);
            this.panelFilters.Controls.Add(this.cbFilter5);
            this.panelFilters.Controls.Add(this.btnDone);
            this.panelFilters.Controls.Add(this.btnRepairVal);
            this.panelFilters.Controls.Add(this.lblFrom);
            this.panelFilters.Controls.Add(this.dtpFrom);
            this.panelFilters.Controls.Add(this.lblTo);
            this.panelFilters.Controls.Add(this.dtpTo);
            this.panelFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilters.Location = new System.Drawing.Point(0, 0);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Size = new System.Drawing.Size(1184, 112);
            this.panelFilters.TabIndex = 0;
            // 
            // grpReportType
            // 
            this.grpReportType.Controls.Add(this.rbOption1);
            this.grpReportType.Controls.Add(this.rbOption2);
            this.grpReportType.Controls.Add(this.rbOption3);
            this.grpReportType.Location = new System.Drawing.Point(280, 58);
            this.grpReportType.Name = "grpReportType";
            this.grpReportType.Size = new System.Drawing.Size(300, 45);
            this.grpReportType.TabIndex = 14;
            this.grpReportType.TabStop = false;
            // 
            // rbOption1
            // 
            this.rbOption1.AutoSize = true;
            this.rbOption1.Location = new System.Drawing.Point(10, 18);
            this.rbOption1.Name = "rbOption1";
            this.rbOption1.Size = new System.Drawing.Size(85, 17);
            this.rbOption1.TabIndex = 0;
            this.rbOption1.UseVisualStyleBackColor = true;
            // 
            // rbOption2
            // 
            this.rbOption2.AutoSize = true;
            this.rbOption2.Checked = true;
            this.rbOption2.Location = new System.Drawing.Point(105, 18);
            this.rbOption2.Name = "rbOption2";
            this.rbOption2.Size = new System.Drawing.Size(85, 17);
            this.rbOption2.TabIndex = 1;
            this.rbOption2.TabStop = true;
            this.rbOption2.UseVisualStyleBackColor = true;
            // 
            // rbOption3
            // 
            this.rbOption3.AutoSize = true;
            this.rbOption3.Location = new System.Drawing.Point(200, 18);
            this.rbOption3.Name = "rbOption3";
            this.rbOption3.Size = new System.Drawing.Size(85, 17);
            this.rbOption3.TabIndex = 2;
            this.rbOption3.UseVisualStyleBackColor = true;
            // 
            // btnFind
            // 
            this.btnFind.ForeColor = System.Drawing.Color.Yellow;
            this.btnFind.Location = new System.Drawing.Point(860, 20);
            this.btnFind.Name = "btnFind";
            this.btnFind.Size = new System.Drawing.Size(100, 35);
            this.btnFind.TabIndex = 12;
            this.btnFind.UseVisualStyleBackColor = true;
            this.btnFind.Click += new System.EventHandler(this.btnFind_Click);
            this.btnFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // txtHidden
            // 
            this.txtHidden.Enabled = false;
            this.txtHidden.Location = new System.Drawing.Point(600, 56);
            this.txtHidden.Name = "txtHidden";
            this.txtHidden.Size = new System.Drawing.Size(100, 20);
            this.txtHidden.TabIndex = 16;
            this.txtHidden.Visible = false;
            // 
            // lblFilter1
            // 
            this.lblFilter1.AutoSize = true;
            this.lblFilter1.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilter1.Location = new System.Drawing.Point(12, 12);
            this.lblFilter1.Name = "lblFilter1";
            this.lblFilter1.Size = new System.Drawing.Size(60, 13);
            this.lblFilter1.TabIndex = 17;
            // 
            // lblFilter2
            // 
            this.lblFilter2.AutoSize = true;
            this.lblFilter2.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilter2.Location = new System.Drawing.Point(175, 12);
            this.lblFilter2.Name = "lblFilter2";
            this.lblFilter2.Size = new System.Drawing.Size(60, 13);
            this.lblFilter2.TabIndex = 18;
            // 
            // lblFilter3
            // 
            this.lblFilter3.AutoSize = true;
            this.lblFilter3.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilter3.Location = new System.Drawing.Point(338, 12);
            this.lblFilter3.Name = "lblFilter3";
            this.lblFilter3.Size = new System.Drawing.Size(60, 13);
            this.lblFilter3.TabIndex = 19;
            // 
            // lblFilter4
            // 
            this.lblFilter4.AutoSize = true;
            this.lblFilter4.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilter4.Location = new System.Drawing.Point(501, 12);
            this.lblFilter4.Name = "lblFilter4";
            this.lblFilter4.Size = new System.Drawing.Size(60, 13);
            this.lblFilter4.TabIndex = 20;
            // 
            // lblFilter5
            // 
            this.lblFilter5.AutoSize = true;
            this.lblFilter5.ForeColor = System.Drawing.Color.Yellow;
            this.lblFilter5.Location = new System.Drawing.Point(664, 12);
            this.lblFilter5.Name = "lblFilter5";
            this.lblFilter5.Size = new System.Drawing.Size(60, 13);
            this.lblFilter5.TabIndex = 21;
            // 
            // cbFilter1
            // 
            this.cbFilter1.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbFilter1.FormattingEnabled = true;
            this.cbFilter1.Location = new System.Drawing.Point(12, 30);
            this.cbFilter1.Name = "cbFilter1";
            this.cbFilter1.Size = new System.Drawing.Size(150, 21);
            this.cbFilter1.TabIndex = 1;
            this.cbFilter1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.cbFilter1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cbFilter2
            // 
            this.cbFilter2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbFilter2.FormattingEnabled = true;
            this.cbFilter2.Location = new System.Drawing.Point(175, 30);
            this.cbFilter2.Name = "cbFilter2";
            this.cbFilter2.Size = new System.Drawing.Size(150, 21);
            this.cbFilter2.TabIndex = 2;
            this.cbFilter2.SelectedIndexChanged += new System.EventHandler(this.cbFilter2_SelectedIndexChanged);
            this.cbFilter2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.cbFilter2.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cbFilter3
            // 
            this.cbFilter3.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbFilter3.FormattingEnabled = true;
            this.cbFilter3.Location = new System.Drawing.Point(338, 30);
            this.cbFilter3.Name = "cbFilter3";
            this.cbFilter3.Size = new System.Drawing.Size(150, 21);
            this.cbFilter3.TabIndex = 3;
            this.cbFilter3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.cbFilter3.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cbFilter4
            // 
            this.cbFilter4.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbFilter4.FormattingEnabled = true;
            this.cbFilter4.Location = new System.Drawing.Point(501, 30);
            this.cbFilter4.Name = "cbFilter4";
            this.cbFilter4.Size = new System.Drawing.Size(150, 21);
            this.cbFilter4.TabIndex = 4;
            this.cbFilter4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.cbFilter4.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // cbFilter5
            // 
            this.cbFilter5.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFilter5.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cbFilter5.FormattingEnabled = true;
            this.cbFilter5.Location = new System.Drawing.Point(664, 30);
            this.cbFilter5.Name = "cbFilter5";
            this.cbFilter5.Size = new System.Drawing.Size(150, 21);
            this.cbFilter5.TabIndex = 5;
            this.cbFilter5.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.cbFilter5.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // btnDone
            // 
            this.btnDone.ForeColor = System.Drawing.Color.Yellow;
            this.btnDone.Location = new System.Drawing.Point(970, 20);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(100, 35);
            this.btnDone.TabIndex = 13;
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.cbDone_Click);
            this.btnDone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // btnRepairVal
            // 
            this.btnRepairVal.Location = new System.Drawing.Point(860, 62);
            this.btnRepairVal.Name = "btnRepairVal";
            this.btnRepairVal.Size = new System.Drawing.Size(210, 35);
            this.btnRepairVal.TabIndex = 15;
            this.btnRepairVal.UseVisualStyleBackColor = true;
            this.btnRepairVal.Click += new System.EventHandler(this.btnRepairVal_Click);
            this.btnRepairVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.button_KeyDown);
            // 
            // lblFrom
            // 
            this.lblFrom.AutoSize = true;
            this.lblFrom.ForeColor = System.Drawing.Color.Yellow;
            this.lblFrom.Location = new System.Drawing.Point(12, 62);
            this.lblFrom.Name = "lblFrom";
            this.lblFrom.Size = new System.Drawing.Size(40, 13);
            this.lblFrom.TabIndex = 22;
            // 
            // dtpFrom
            // 
            this.dtpFrom.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFrom.Location = new System.Drawing.Point(12, 78);
            this.dtpFrom.Name = "dtpFrom";
            this.dtpFrom.Size = new System.Drawing.Size(120, 20);
            this.dtpFrom.TabIndex = 6;
            this.dtpFrom.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // lblTo
            // 
            this.lblTo.AutoSize = true;
            this.lblTo.ForeColor = System.Drawing.Color.Yellow;
            this.lblTo.Location = new System.Drawing.Point(145, 62);
            this.lblTo.Name = "lblTo";
            this.lblTo.Size = new System.Drawing.Size(30, 13);
            this.lblTo.TabIndex = 23;
            // 
            // dtpTo
            // 
            this.dtpTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTo.Location = new System.Drawing.Point(145, 78);
            this.dtpTo.Name = "dtpTo";
            this.dtpTo.Size = new System.Drawing.Size(120, 20);
            this.dtpTo.TabIndex = 7;
            this.dtpTo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.combo_KeyPress);
            this.dtpTo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.control_KeyDown);
            // 
            // crystalReportViewer
            // 
            this.crystalReportViewer.ActiveViewIndex = -1;
            this.crystalReportViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crystalReportViewer.DisplayBackgroundEdge = false;
            this.crystalReportViewer.DisplayStatusBar = false;
            this.crystalReportViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crystalReportViewer.Location = new System.Drawing.Point(0, 112);
            this.crystalReportViewer.Name = "crystalReportViewer";
            this.crystalReportViewer.SelectionFormula = "";
            this.crystalReportViewer.Size = new System.Drawing.Size(1184, 649);
            this.crystalReportViewer.TabIndex = 1;
            this.crystalReportViewer.ViewTimeSelectionFormula = "";
            // 
            // panelWait
            // 
            this.panelWait.Controls.Add(this.picWait);
            this.panelWait.Controls.Add(this.lblWait);
            this.panelWait.Location = new System.Drawing.Point(450, 300);
            this.panelWait.Name = "panelWait";
            this.panelWait.Size = new System.Drawing.Size(260, 84);
            this.panelWait.TabIndex = 2;
            this.panelWait.Visible = false;
            // 
            // picWait
            // 
            this.picWait.Image = global::TelsaRio.Properties.Resources.bigrotation2;
            this.picWait.Location = new System.Drawing.Point(10, 10);
            this.picWait.MaximumSize = new System.Drawing.Size(64, 64);
            this.picWait.MinimumSize = new System.Drawing.Size(64, 64);
            this.picWait.Name = "picWait";
            this.picWait.Size = new System.Drawing.Size(64, 64);
            this.picWait.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picWait.TabIndex = 0;
            this.picWait.TabStop = false;
            // 
            // lblWait
            // 
            this.lblWait.AutoSize = true;
            this.lblWait.Location = new System.Drawing.Point(85, 35);
            this.lblWait.Name = "lblWait";
            this.lblWait.Size = new System.Drawing.Size(120, 13);
            this.lblWait.TabIndex = 1;
            // 
            // ckFuel
            // 
            this.ckFuel.AutoSize = true;
            this.ckFuel.Location = new System.Drawing.Point(600, 80);
            this.ckFuel.Name = "ckFuel";
            this.ckFuel.Size = new System.Drawing.Size(80, 17);
            this.ckFuel.TabIndex = 24;
            this.ckFuel.UseVisualStyleBackColor = true;
            // 
            // frmFuelReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.crystalReportViewer);
            this.Controls.Add(this.panelWait);
            this.Controls.Add(this.panelFilters);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFuelReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmFuelReport_Load);
            this.panelFilters.ResumeLayout(false);
            this.panelFilters.PerformLayout();
            this.grpReportType.ResumeLayout(false);
            this.grpReportType.PerformLayout();
            this.panelWait.ResumeLayout(false);
            this.panelWait.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
