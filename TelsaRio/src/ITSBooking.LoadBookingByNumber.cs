/*
 * Reloads a booking from the number typed into a text box, fetches its details, refreshes chart
 * colours and empties both seat panels.
 */
using System;
using System.Windows.Forms;
namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        private void LoadBookingByNumber()
        {
            // If any step throws, the later steps are skipped and nothing is reported.
            try
            {
                // Stored before the fetch, so it keeps the new number even if the fetch fails.
                currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text.Trim());
                bool result = TryFetchBookingDetails(currentPnrNo, (AppShared.BookingType)A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(132824), A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(132828) != 0, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(132832) != 0, A.c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(132836) != 0);
                RefreshChartColours();
                pnlSeats.Controls.Clear();
                pnlSeatsMulti.Controls.Clear();
            }
            catch
            {
            }
        }
    }
}
