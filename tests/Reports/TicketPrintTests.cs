using System.Drawing.Printing;
using TelsaRio.DataBase;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // A ticket printed as the booking window prints it (ITSPrint.PrintTicketByPNRNo without export):
    // the stand-in's print data (gen_Ticket5Fetch) through the Crystal Reports stand-in to the
    // machine's default printer (CUPS; .ci/run sets up a file printer).
    [Collection("Report windows")]
    public class TicketPrintTests
    {
        [Fact]
        public void A_booked_ticket_prints_to_the_default_printer()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            bool ask = SyteVel.BM_IsAskReprintReason;
            SyteVel.BM_IsAskReprintReason = false;
            try
            {
                Assert.True(new PrinterSettings().IsValid, "no default printer");
                // PNR 1 is a seed booking (stubs/SqlServer/20_booking.sql); PNR 0 has no print data.
                Assert.True(ITSPrint.PrintTicketByPNRNo(1, false));
                Assert.False(ITSPrint.PrintTicketByPNRNo(0, false));
            }
            finally
            {
                SyteVel.BM_IsAskReprintReason = ask;
            }
        }
    }
}
