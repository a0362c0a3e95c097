/*
 * Shows the seats of one booking in a grid, each with a drop-down of the journey's pickup points,
 * and saves the choices. Load reads the pickup list for the route, route time and date of the
 * first booking row, then binds the booking table. Save sends the seat numbers and chosen pickup
 * IDs as two comma lists along with the PNR. A successful save closes the window; a refused one
 * keeps it open with the edits intact.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Changes the pickup point of each seat of one booking (the search box's change pickup
    /// mode): the seats of the booking with a pickup list per seat, saved through
    /// ITSDatabase.UpdatePickupDetails.
    /// </summary>
    public class FrmChangePickup : Form
    {
        private DataTable dtBooking;
        private DataGridView dgvSeats = new DataGridView();
        private Button btnSave = new Button();

        public FrmChangePickup(DataTable dtPickupBooking)
        {
            dtBooking = dtPickupBooking;
            Text = "Change Pickup";
            Size = new Size(640, 360);
            dgvSeats.Dock = DockStyle.Fill;
            dgvSeats.AllowUserToAddRows = false;
            dgvSeats.RowHeadersVisible = false;
            dgvSeats.AutoGenerateColumns = false;
            btnSave.Text = "Save";
            btnSave.Dock = DockStyle.Bottom;
            btnSave.Click += new EventHandler(btnSave_Click);
            Controls.Add(dgvSeats);
            Controls.Add(btnSave);
            Load += new EventHandler(FrmChangePickup_Load);
        }

        private void FrmChangePickup_Load(object sender, EventArgs e)
        {
            // Route, route time and date come from the first row only, so every row is treated as
            // the same journey; an empty booking table throws here.
            DataRow row = dtBooking.Rows[0];
            DataTable dtPickup = ITSDatabase.FetchAllPickup(AppShared.Company_Id_Session, Convert.ToDateTime(row["JM_JourneyStartDate"]), AppShared.ConvertToInt32(row["RM_RouteID"]), AppShared.ConvertToInt32(row["RT_RouteTimeID"]), 0);
            dgvSeats.Columns.Add(new DataGridViewTextBoxColumn { Name = "JM_SeatNo", DataPropertyName = "JM_SeatNo", HeaderText = "Seat", ReadOnly = true });
            // The combo's ValueMember matches the booking's PickupID column, so choosing a name
            // writes that pickup's ID back into the booking row.
            dgvSeats.Columns.Add(new DataGridViewComboBoxColumn { Name = "PickupID", DataPropertyName = "PickupID", HeaderText = "Pickup", DataSource = dtPickup, DisplayMember = "PickupName", ValueMember = "PickupID", Width = 300 });
            dgvSeats.DataSource = dtBooking;
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            string seatNoCsv = "";
            string pickupIdCsv = "";
            foreach (DataRow row in dtBooking.Rows)
            {
                // Both lists are built in the same row order, so positions pair up: seats 4 and 5
                // with pickups 7 and 9 give "4,5" and "7,9".
                seatNoCsv += (seatNoCsv == "" ? "" : ",") + AppShared.SafeString(row["JM_SeatNo"]);
                pickupIdCsv += (pickupIdCsv == "" ? "" : ",") + AppShared.ConvertToInt32(row["PickupID"]);
            }
            if (ITSDatabase.UpdatePickupDetails(AppShared.ConvertToInt32(dtBooking.Rows[0]["JM_PNRNO"]), seatNoCsv, pickupIdCsv))
            {
                ZalviRen.Show("Pickup changed.", "Change Pickup", ZalviRen.MessageIcon.Information);
                Close();
            }
            else
            {
                ZalviRen.Show("Pickup could not be changed.", "Change Pickup", ZalviRen.MessageIcon.Error);
            }
        }
    }
}
