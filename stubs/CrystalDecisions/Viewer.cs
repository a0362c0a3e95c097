// Stand-in for the Crystal Reports viewer (CrystalDecisions.Windows.Forms): shows the report it is given as
// its data, one line a row, since the .rpt layouts are not in the project.
namespace CrystalDecisions.Windows.Forms
{
    using System;
    using System.Windows.Forms;
    using CrystalDecisions.CrystalReports.Engine;

    public class CrystalReportViewer : UserControl
    {
        private readonly ListBox lines = new ListBox { Dock = DockStyle.Fill, Font = new System.Drawing.Font(System.Drawing.FontFamily.GenericMonospace, 9f), HorizontalScrollbar = true };
        private object reportSource;

        private readonly ToolStrip tools = new ToolStrip { Dock = DockStyle.Top };
        private readonly ToolStripButton printButton = new ToolStripButton("Print");
        private readonly ToolStripButton exportButton = new ToolStripButton("Export");

        public CrystalReportViewer()
        {
            Controls.Add(lines);
            tools.Items.Add(printButton);
            tools.Items.Add(exportButton);
            Controls.Add(tools);
            // The Print button prints one copy straight to the printer with no dialog, unlike the
            // Crystal viewer, which opens a print dialog first.
            printButton.Click += (s, e) => (reportSource as ReportDocument)?.PrintToPrinter(1, false, 0, 0);
            exportButton.Click += (s, e) => ExportReport();
        }

        public event ViewerEventHandler ReportRefresh;

        public bool ShowPrintButton
        {
            get { return printButton.Visible; }
            set { printButton.Visible = value; }
        }

        public bool ShowExportButton
        {
            get { return exportButton.Visible; }
            set { exportButton.Visible = value; }
        }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; ShowReport(); }
        }

        public int ActiveViewIndex { get; set; }

        public bool DisplayStatusBar { get; set; }

        public bool DisplayBackgroundEdge { get; set; }

        /// <summary>
        /// The formula is only stored and never filters the shown rows, unlike the Crystal viewer,
        /// which applies it.
        /// </summary>
        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        public override void Refresh()
        {
            ShowReport();
            ReportRefresh?.Invoke(this, new ViewerEventArgs());
            base.Refresh();
        }

        private void ExportReport()
        {
            if (!(reportSource is ReportDocument report)) return;
            // Only a text file is offered, unlike the Crystal viewer's choice of export formats.
            using (var dialog = new SaveFileDialog { Filter = "Text (*.txt)|*.txt" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    report.ExportToDisk(CrystalDecisions.Shared.ExportFormatType.PortableDocFormat, dialog.FileName);
                }
            }
        }

        private void ShowReport()
        {
            lines.Items.Clear();
            if (reportSource is ReportDocument report)
            {
                foreach (string line in report.RenderLines())
                {
                    lines.Items.Add(line);
                }
            }
        }
    }

    public delegate void ViewerEventHandler(object source, ViewerEventArgs e);

    public class ViewerEventArgs : EventArgs
    {
    }
}
