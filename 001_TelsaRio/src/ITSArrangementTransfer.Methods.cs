using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>Gives a typed departure time as "HH:mm"; text that is no time is kept as typed.</summary>
        private string FormatTime(string timeText)
        {
            DateTime time;
            return DateTime.TryParse(timeText, out time) ? time.ToString("HH:mm") : timeText.Trim();
        }

        /// <summary>
        /// Takes the service the seat was moved on and reads the seat allocation of the route
        /// again, so the grid and the allocated count follow the move.
        /// </summary>
        private void UpdateSeatAllocation(int fromStopId, int toStopId, int routeId, int paraServiceId)
        {
            serviceId = paraServiceId;
            LoadSeatAllocation();
        }

        /// <summary>Reads the seat allocation again after a temporary arrangement is written.</summary>
        private void cb618a1900e99ee16904edc6fe26d61ea()
        {
            LoadSeatAllocation();
        }

        /// <summary>Shows the state of the last transfer step in the status link.</summary>
        private void c3e89d1e13c6089d10fa6cadabb3d89bb(string status)
        {
            lnkLbStatus.Text = status;
        }
    }
}
