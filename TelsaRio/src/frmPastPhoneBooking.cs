/*
 * Lists the past phone bookings for the ticket's first phone number. The constructor keeps the
 * ticket and builds the grid. On Load the rows are fetched by phone, booking company and the Phone
 * booking type, and then bound to the read-only grid.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// Lists the phone bookings made on a phone number (ITSDatabase.FetchPassengertodayPhoneBookingList)
    /// for the search box's past phone booking mode.
    /// </summary>
    public class frmPastPhoneBooking : Form
    {
        private PROP_SaveTicket objTicket;
        private DataGridView dgvPhoneBooking = new DataGridView();

        public frmPastPhoneBooking(PROP_SaveTicket ticket)
        {
            objTicket = ticket;
            Text = "Past Phone Booking : " + ticket.JM_Phone1;
            Size = new Size(900, 420);
            dgvPhoneBooking.Dock = DockStyle.Fill;
            dgvPhoneBooking.ReadOnly = true;
            dgvPhoneBooking.AllowUserToAddRows = false;
            dgvPhoneBooking.RowHeadersVisible = false;
            dgvPhoneBooking.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.AllCells;
            Controls.Add(dgvPhoneBooking);
            Load += new EventHandler(frmPastPhoneBooking_Load);
        }

        private void frmPastPhoneBooking_Load(object sender, EventArgs e)
        {
            // The booking type enum is cast to int to match the numeric argument of the fetch
            // method.
            DataTable dtPhone = ITSDatabase.FetchPassengertodayPhoneBookingList(objTicket.JM_Phone1, objTicket.CM_CompanyID_BookBy, (int)AppShared.BookingType.Phone);
            if (dtPhone.Rows.Count == 0)
            {
                // An empty result shows a notice and still binds the empty table, so the grid
                // shows only its headers.
                ZalviRen.Show("No phone booking found for " + objTicket.JM_Phone1 + ".", "Past Phone Booking", ZalviRen.MessageIcon.Information);
            }
            dgvPhoneBooking.DataSource = dtPhone;
        }
    }
}
