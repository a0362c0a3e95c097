using System;
using System.Data;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // The pending amount of a booking: recorded by the booking's save, shown and collected in the
    // window the booking window's search opens (ITSPendingAmount), against the stand-in stubs/SqlServer.
    [Collection("Report windows")]
    public class PendingAmountTests
    {
        [Fact]
        public void Pending_amount_of_a_booking_is_shown_and_collected()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            int pnr = 770000 + Environment.TickCount % 10000;
            // As the booking's save (ITSBooking.SaveBookingResult) records it: gross 1050, 300 of it pending.
            Assert.True(ITSDatabase.InsertPendingAmount(1, 1, 11, pnr, 1, DateTime.Today.ToString("dd-MMM-yyyy"), 1, 1, 1050, 300, 750, 1));

            DataTable pending = ITSDatabase.GetPendingAmount(AppShared.Company_Id_Session, pnr);
            var form = new ITSPendingAmount(pending);
            string shown;
            try
            {
                form.Show();
                Application.DoEvents();
                Assert.Equal("300.00", Field<Label>(form, "lblHeaderPendingAmt").Text);
                shown = Answering(() => Field<Button>(form, "btnSave").PerformClick());
            }
            finally
            {
                form.Dispose();
            }
            Assert.Contains("Saved successfully", shown);
            // Collected: the search finds nothing pending for the PNR any more.
            Assert.Equal(0, ITSDatabase.GetPendingAmount(AppShared.Company_Id_Session, pnr).Rows.Count);
        }
    }
}
