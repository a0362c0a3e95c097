using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;

namespace TelsaRio
{
    /// <summary>
    /// The fuel report's constructor, control fields (made by its designer, under the names its code uses) and
    /// the two list helpers its code calls, which no file of this window holds.
    /// </summary>
    public partial class frmFuelReport : Form
    {
        private System.ComponentModel.IContainer components = null;
        private Panel panelFilters;
        private GroupBox grpReportType;
        private RadioButton rbOption1, rbOption2, rbOption3;
        private Button btnFind;
        private TextBox txtHidden;
        private Label lblFilter1, lblFilter2, lblFilter3, lblFilter4, lblFilter5, lblFrom, lblTo, lblWait, lblNodata;
        private ComboBox cbFilter1, cbFilter2, cbFilter3, cbFilter4, cbFilter5;
        private Button btnDone;
        private Button btnRepairVal;
        private DateTimePicker dtpFrom, dtpTo;
        private CrystalDecisions.Windows.Forms.CrystalReportViewer crystalReportViewer;
        private Panel panelWait;
        private PictureBox picWait;
        private CheckBox ckFuel;
        private ReportDocument crptReportCustom;
        private DataTable dt;

        public frmFuelReport()
        {
            InitializeComponent();
            string[] captions = { "Bus No", "Pump City", "Petrol Pump", "Route", "Route Time", "From", "To" };
            Label[] labels = { lblFilter1, lblFilter2, lblFilter3, lblFilter4, lblFilter5, lblFrom, lblTo };
            for (int i = 0; i < labels.Length; i++) labels[i].Text = captions[i];
            rbOption1.Text = "Summary";
            rbOption2.Text = "Detail";
            rbOption3.Text = "Form";
            ckFuel.Text = "Hidden only";
            btnFind.Text = "Show";
            btnDone.Text = "Close";
            btnRepairVal.Text = "Reset";
            this.Text = "Fuel Report";
            dtpFrom.CustomFormat = dtpTo.CustomFormat = "dd-MM-yyyy";
            lblNodata = new Label { Name = "lblNodata", Text = "No data", AutoSize = true, Location = new Point(85, 55), Visible = false };
            panelWait.Controls.Add(lblNodata);
            dt = ITSDatabase.FechPetrolReportRouteTime();
            ResetControls();
        }

        /// <summary>
        /// Binds a list from distinct rows of the table with an "ALL" row (value 0) first, which the
        /// report reads as no filter. A table without the columns (filled elsewhere under other
        /// names) gives the "ALL" row only.
        /// </summary>
        private void FillCombo(ComboBox cmbCombo, DataTable dt, string DisplayMember, string ValueMember, string Filter)
        {
            foreach (string column in new[] { DisplayMember, ValueMember })
            {
                if (column != "" && !dt.Columns.Contains(column)) dt = new DataTable();
            }
            if (!dt.Columns.Contains(DisplayMember)) dt.Columns.Add(DisplayMember);
            if (ValueMember != "" && !dt.Columns.Contains(ValueMember)) dt.Columns.Add(ValueMember);
            if (Filter != "")
            {
                dt.DefaultView.RowFilter = Filter;
            }
            dt.DefaultView.Sort = DisplayMember;
            dt = ValueMember != "" ? dt.DefaultView.ToTable(true, ValueMember, DisplayMember) : dt.DefaultView.ToTable(true, DisplayMember);
            DataRow dr = dt.NewRow();
            dr[DisplayMember] = "ALL";
            if (ValueMember != "") dr[ValueMember] = 0;
            dt.Rows.InsertAt(dr, 0);
            cmbCombo.DataSource = dt;
            cmbCombo.DisplayMember = DisplayMember;
            if (ValueMember != "")
            {
                cmbCombo.ValueMember = ValueMember;
            }
        }

        /// <summary>Type-ahead in a list: the key selects the first item that starts with it.</summary>
        private void DynamicControlKeyPress(ComboBox cmbCombo, KeyPressEventArgs e)
        {
            int index = cmbCombo.FindString(e.KeyChar.ToString());
            if (index >= 0) cmbCombo.SelectedIndex = index;
            e.Handled = true;
        }
    }
}
