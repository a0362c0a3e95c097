using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Shows the schedule of a bus for a day (the search box's schedule by bus number mode), in
    /// the booking window's header and route colours.
    /// </summary>
    public class TelsaRioSchedule : Form
    {
        public TelsaRioSchedule(DataTable dtBusSchedule, Color headerColor, Color routeColor)
        {
            Text = "Bus Schedule";
            Size = new Size(900, 420);
            DataGridView dgvSchedule = new DataGridView
            {
                Dock = DockStyle.Fill,
                ReadOnly = true,
                AllowUserToAddRows = false,
                RowHeadersVisible = false,
                EnableHeadersVisualStyles = false,
                BackgroundColor = routeColor,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells,
                DataSource = dtBusSchedule
            };
            dgvSchedule.ColumnHeadersDefaultCellStyle.BackColor = headerColor;
            Controls.Add(dgvSchedule);
        }
    }
}
