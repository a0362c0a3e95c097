using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Lists the bookings made after the coach left a city (ITSBooking.GetBookingAfterCitytime),
    /// so the counter can deal with those passengers.
    /// </summary>
    public class frmBookingAfterCitytime : Form
    {
        private DataGridView dgvBookings = new DataGridView();

        public frmBookingAfterCitytime(DataTable dtBookings)
        {
            Text = "Booking After City Time";
            StartPosition = FormStartPosition.CenterScreen;
            ClientSize = new Size(700, 320);
            dgvBookings.Dock = DockStyle.Fill;
            dgvBookings.ReadOnly = true;
            dgvBookings.AllowUserToAddRows = false;
            dgvBookings.RowHeadersVisible = false;
            dgvBookings.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            dgvBookings.DataSource = dtBookings;
            Controls.Add(dgvBookings);
        }
    }
}
