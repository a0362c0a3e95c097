// The window ITSBooking opens to show one report's rows (ITSBooking.BulkTicketing.cs: the bulk
// ticketing summary). Only what its caller uses: the report name, its data and ShowDialog.
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public class ITS_SingleReport : Form
    {
        public ITS_SingleReport(string reportName, DataTable data, string filter)
        {
            Text = reportName;
            Width = 800;
            Height = 500;
            DataGridView grid = new DataGridView { Dock = DockStyle.Fill, ReadOnly = true, AllowUserToAddRows = false };
            if (data != null)
            {
                DataView view = new DataView(data);
                view.RowFilter = filter;
                grid.DataSource = view;
            }
            Controls.Add(grid);
            StartPosition = FormStartPosition.CenterParent;
        }
    }
}
