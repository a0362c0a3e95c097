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
            this.grpPanel = new System.Windows.Forms.GroupBox();
            this.rbFuelSummaryConsumtionReport = new System.Windows.Forms.RadioButton();
            this.rbFuelConsumtionDetailReport = new System.Windows.Forms.RadioButton();
            this.rbOption3 = new System.Windows.Forms.RadioButton();
            this.btnFind = new System.Windows.Forms.Button();
            this.txtHidden = new System.Windows.Forms.TextBox();
            this.lblFilter1 = new System.Windows.Forms.Label();
            this.lblFilter2 = new System.Windows.Forms.Label();
            this.lblFilter3 = new System.Windows.Forms.Label();
            this.lblFilter4 = new System.Windows.Forms.Label();
            this.lblFilter5 = new System.Windows.Forms.Label();
            this.cmbBus = new System.Windows.Forms.ComboBox();
            this.cmbCity = new System.Windows.Forms.ComboBox();
            this.cmbPump = new System.Windows.Forms.ComboBox();
            this.cmbRouteNo = new System.Windows.Forms.ComboBox();
            this.cmbRouteTime = new System.Windows.Forms.ComboBox();
            this.btnDone = new System.Windows.Forms.Button();
            this.btnRepairVal = new System.Windows.Forms.Button();
            this.lblFrom = new System.Windows.Forms.Label();
            this.dtpFromBillingDate = new System.Windows.Forms.DateTimePicker();
            this.lblTo = new System.Windows.Forms.Label();
            this.dtpToBillingDate = new System.Windows.Forms.DateTimePicker();
            this.crptViewer = new CrystalDecisions.Windows.Forms.CrystalReportViewer();
            this.pnlPanel = new System.Windows.Forms.Panel();
            this.picWait = new System.Windows.Forms.PictureBox();
            this.lblMsg = new System.Windows.Forms.Label();
            this.cbHideNoMilegeRows = new System.Windows.Forms.CheckBox();
            this.panelFilters.SuspendLayout();
            this.grpPanel.SuspendLayout();
            this.pnlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).BeginInit();
            this.SuspendLayout();
            // 
            // panelFilters
            // 
            this.panelFilters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelFilters.Controls.Add(this.cbHideNoMilegeRows);
            this.panelFilters.Controls.Add(this.grpPanel);
            this.panelFilters.Controls.Add(this.btnFind);
            this.panelFilters.Controls.Add(this.txtHidden);
            this.panelFilters.Controls.Add(this.lblFilter1);
            this.panelFilters.Controls.Add(this.lblFilter2);
            this.panelFilters.Controls.Add(this.lblFilter3);
            this.panelFilters.Controls.Add(this.lblFilter4);
            this.panelFilters.Controls.Add(this.lblFilter5);
            this.panelFilters.Controls.Add(this.cmbBus);
            this.panelFilters.Controls.Add(this.cmbCity);
            this.panelFilters.Controls.Add(this.cmbPump);
            this.panelFilters.Controls.Add(this.cmbRouteNo);
            this.panelFilters.Controls.Add(this.cmbRouteTime);
            this.panelFilters.Controls.Add(this.btnDone);
            this.panelFilters.Controls.Add(this.btnRepairVal);
            this.panelFilters.Controls.Add(this.lblFrom);
            this.panelFilters.Controls.Add(this.dtpFromBillingDate);
            this.panelFilters.Controls.Add(this.lblTo);
            this.panelFilters.Controls.Add(this.dtpToBillingDate);
            this.panelFilters.Dock = System.Windows.Forms.DockStyle.Top;
            this.panelFilters.Location = new System.Drawing.Point(0, 0);
            this.panelFilters.Name = "panelFilters";
            this.panelFilters.Size = new System.Drawing.Size(1184, 112);
            this.panelFilters.TabIndex = 0;
            // 
            // grpPanel
            // 
            this.grpPanel.Controls.Add(this.rbFuelSummaryConsumtionReport);
            this.grpPanel.Controls.Add(this.rbFuelConsumtionDetailReport);
            this.grpPanel.Controls.Add(this.rbOption3);
            this.grpPanel.Location = new System.Drawing.Point(280, 58);
            this.grpPanel.Name = "grpPanel";
            this.grpPanel.Size = new System.Drawing.Size(300, 45);
            this.grpPanel.TabIndex = 14;
            this.grpPanel.TabStop = false;
            // 
            // rbFuelSummaryConsumtionReport
            // 
            this.rbFuelSummaryConsumtionReport.AutoSize = true;
            this.rbFuelSummaryConsumtionReport.Location = new System.Drawing.Point(10, 18);
            this.rbFuelSummaryConsumtionReport.Name = "rbFuelSummaryConsumtionReport";
            this.rbFuelSummaryConsumtionReport.Size = new System.Drawing.Size(85, 17);
            this.rbFuelSummaryConsumtionReport.TabIndex = 0;
            this.rbFuelSummaryConsumtionReport.UseVisualStyleBackColor = true;
            // 
            // rbFuelConsumtionDetailReport
            // 
            this.rbFuelConsumtionDetailReport.AutoSize = true;
            this.rbFuelConsumtionDetailReport.Checked = true;
            this.rbFuelConsumtionDetailReport.Location = new System.Drawing.Point(105, 18);
            this.rbFuelConsumtionDetailReport.Name = "rbFuelConsumtionDetailReport";
            this.rbFuelConsumtionDetailReport.Size = new System.Drawing.Size(85, 17);
            this.rbFuelConsumtionDetailReport.TabIndex = 1;
            this.rbFuelConsumtionDetailReport.TabStop = true;
            this.rbFuelConsumtionDetailReport.UseVisualStyleBackColor = true;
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
            this.btnFind.Click += new System.EventHandler(this.frmPaymentAdvice_Load);
            this.btnFind.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlArrowkey);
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
            // cmbBus
            // 
            this.cmbBus.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbBus.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbBus.FormattingEnabled = true;
            this.cmbBus.Location = new System.Drawing.Point(12, 30);
            this.cmbBus.Name = "cmbBus";
            this.cmbBus.Size = new System.Drawing.Size(150, 21);
            this.cmbBus.TabIndex = 1;
            this.cmbBus.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.cmbBus.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // cmbCity
            // 
            this.cmbCity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbCity.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbCity.FormattingEnabled = true;
            this.cmbCity.Location = new System.Drawing.Point(175, 30);
            this.cmbCity.Name = "cmbCity";
            this.cmbCity.Size = new System.Drawing.Size(150, 21);
            this.cmbCity.TabIndex = 2;
            this.cmbCity.SelectedIndexChanged += new System.EventHandler(this.cmbCity_SelectedIndexChanged);
            this.cmbCity.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.cmbCity.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // cmbPump
            // 
            this.cmbPump.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbPump.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbPump.FormattingEnabled = true;
            this.cmbPump.Location = new System.Drawing.Point(338, 30);
            this.cmbPump.Name = "cmbPump";
            this.cmbPump.Size = new System.Drawing.Size(150, 21);
            this.cmbPump.TabIndex = 3;
            this.cmbPump.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.cmbPump.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // cmbRouteNo
            // 
            this.cmbRouteNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRouteNo.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbRouteNo.FormattingEnabled = true;
            this.cmbRouteNo.Location = new System.Drawing.Point(501, 30);
            this.cmbRouteNo.Name = "cmbRouteNo";
            this.cmbRouteNo.Size = new System.Drawing.Size(150, 21);
            this.cmbRouteNo.TabIndex = 4;
            this.cmbRouteNo.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.cmbRouteNo.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // cmbRouteTime
            // 
            this.cmbRouteTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbRouteTime.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.cmbRouteTime.FormattingEnabled = true;
            this.cmbRouteTime.Location = new System.Drawing.Point(664, 30);
            this.cmbRouteTime.Name = "cmbRouteTime";
            this.cmbRouteTime.Size = new System.Drawing.Size(150, 21);
            this.cmbRouteTime.TabIndex = 5;
            this.cmbRouteTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.cmbRouteTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // btnDone
            // 
            this.btnDone.ForeColor = System.Drawing.Color.Yellow;
            this.btnDone.Location = new System.Drawing.Point(970, 20);
            this.btnDone.Name = "btnDone";
            this.btnDone.Size = new System.Drawing.Size(100, 35);
            this.btnDone.TabIndex = 13;
            this.btnDone.UseVisualStyleBackColor = true;
            this.btnDone.Click += new System.EventHandler(this.btnClose_Click);
            this.btnDone.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlArrowkey);
            // 
            // btnRepairVal
            // 
            this.btnRepairVal.Location = new System.Drawing.Point(860, 62);
            this.btnRepairVal.Name = "btnRepairVal";
            this.btnRepairVal.Size = new System.Drawing.Size(210, 35);
            this.btnRepairVal.TabIndex = 15;
            this.btnRepairVal.UseVisualStyleBackColor = true;
            this.btnRepairVal.Click += new System.EventHandler(this.btnOk_Click);
            this.btnRepairVal.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CtrlArrowkey);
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
            // dtpFromBillingDate
            // 
            this.dtpFromBillingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpFromBillingDate.Location = new System.Drawing.Point(12, 78);
            this.dtpFromBillingDate.Name = "dtpFromBillingDate";
            this.dtpFromBillingDate.Size = new System.Drawing.Size(120, 20);
            this.dtpFromBillingDate.TabIndex = 6;
            this.dtpFromBillingDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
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
            // dtpToBillingDate
            // 
            this.dtpToBillingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpToBillingDate.Location = new System.Drawing.Point(145, 78);
            this.dtpToBillingDate.Name = "dtpToBillingDate";
            this.dtpToBillingDate.Size = new System.Drawing.Size(120, 20);
            this.dtpToBillingDate.TabIndex = 7;
            this.dtpToBillingDate.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.CtrlKeyPress);
            this.dtpToBillingDate.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXT_KeyDown);
            // 
            // crptViewer
            // 
            this.crptViewer.ActiveViewIndex = -1;
            this.crptViewer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.crptViewer.DisplayBackgroundEdge = false;
            this.crptViewer.DisplayStatusBar = false;
            this.crptViewer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.crptViewer.Location = new System.Drawing.Point(0, 112);
            this.crptViewer.Name = "crptViewer";
            this.crptViewer.SelectionFormula = "";
            this.crptViewer.Size = new System.Drawing.Size(1184, 649);
            this.crptViewer.TabIndex = 1;
            this.crptViewer.ViewTimeSelectionFormula = "";
            // 
            // pnlPanel
            // 
            this.pnlPanel.Controls.Add(this.picWait);
            this.pnlPanel.Controls.Add(this.lblMsg);
            this.pnlPanel.Location = new System.Drawing.Point(450, 300);
            this.pnlPanel.Name = "pnlPanel";
            this.pnlPanel.Size = new System.Drawing.Size(260, 84);
            this.pnlPanel.TabIndex = 2;
            this.pnlPanel.Visible = false;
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
            // lblMsg
            // 
            this.lblMsg.AutoSize = true;
            this.lblMsg.Location = new System.Drawing.Point(85, 35);
            this.lblMsg.Name = "lblMsg";
            this.lblMsg.Size = new System.Drawing.Size(120, 13);
            this.lblMsg.TabIndex = 1;
            // 
            // cbHideNoMilegeRows
            // 
            this.cbHideNoMilegeRows.AutoSize = true;
            this.cbHideNoMilegeRows.Location = new System.Drawing.Point(600, 80);
            this.cbHideNoMilegeRows.Name = "cbHideNoMilegeRows";
            this.cbHideNoMilegeRows.Size = new System.Drawing.Size(80, 17);
            this.cbHideNoMilegeRows.TabIndex = 24;
            this.cbHideNoMilegeRows.UseVisualStyleBackColor = true;
            // 
            // frmFuelReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1184, 761);
            this.Controls.Add(this.crptViewer);
            this.Controls.Add(this.pnlPanel);
            this.Controls.Add(this.panelFilters);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmFuelReport";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.frmFuelReport_Load);
            this.panelFilters.ResumeLayout(false);
            this.panelFilters.PerformLayout();
            this.grpPanel.ResumeLayout(false);
            this.grpPanel.PerformLayout();
            this.pnlPanel.ResumeLayout(false);
            this.pnlPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picWait)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
