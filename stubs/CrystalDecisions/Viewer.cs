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

        public CrystalReportViewer()
        {
            Controls.Add(lines);
        }

        public object ReportSource
        {
            get { return reportSource; }
            set { reportSource = value; ShowReport(); }
        }

        public int ActiveViewIndex { get; set; }

        public bool DisplayStatusBar { get; set; }

        public bool DisplayBackgroundEdge { get; set; }

        public string SelectionFormula { get; set; }

        public string ViewTimeSelectionFormula { get; set; }

        public override void Refresh()
        {
            ShowReport();
            base.Refresh();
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

    public class ViewerEventArgs : EventArgs
    {
    }
}
