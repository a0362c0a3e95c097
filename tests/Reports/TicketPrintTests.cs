using System;
using System.Configuration;
using System.Data.SqlClient;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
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

        // The ticket exported to PDF with the company's QR setting on: each seat's row gets the
        // image downloaded from its own QR data (here seat 1 has none, seat 2 an image on the web
        // stand-in), whatever the rows before it hold.
        [Fact]
        public void Each_exported_ticket_row_gets_the_QR_image_of_its_own_QR_data()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WebServer")))
                dir = Path.GetDirectoryName(dir);
            string qrFolder = Path.Combine(dir, "stubs", "WebServer", "www", "ticketqr");
            Directory.CreateDirectory(qrFolder);
            File.WriteAllBytes(Path.Combine(qrFolder, "2.png"), new byte[] { 1, 2, 3 });
            string qrData = ConfigurationManager.OpenExeConfiguration(typeof(ITSPrint).Assembly.Location).AppSettings.Settings["DomainName"].Value + "/ticketqr/2.png";
            int pnrNo;
            SqlConnection con = ITSDatabase.GetConnection();
            using (var cmd = new SqlCommand("INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, TKTM_TicketStatus, JM_Fare, JM_QRData) " +
                "SELECT max(JM_PNRNO) + 1, 1, 1, 1, date('now', 'localtime', '+40 day'), 1, 2, '1', 'QR Passenger One', 'CONFIRM', 450, '' FROM tblBooking; " +
                "INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, TKTM_TicketStatus, JM_Fare, JM_QRData) " +
                "SELECT max(JM_PNRNO), 1, 1, 1, date('now', 'localtime', '+40 day'), 1, 2, '2', 'QR Passenger Two', 'CONFIRM', 450, @qr FROM tblBooking; SELECT max(JM_PNRNO) FROM tblBooking", con))
            {
                cmd.Parameters.AddWithValue("@qr", qrData);
                pnrNo = Convert.ToInt32(cmd.ExecuteScalar());
            }
            ITSDatabase.CloseAndDisposeConnection(con);
            string file = AppDomain.CurrentDomain.BaseDirectory + pnrNo + ".pdf";
            bool printQr = ITSCompanySetting.OS_PRINTQRCodeInTicket;
            ITSCompanySetting.OS_PRINTQRCodeInTicket = true;
            try
            {
                Answering(() => ITSPrint.PrintTicketByPNRNo(pnrNo, true));

                string[] ticket = File.ReadAllLines(file);
                Assert.EndsWith("| System.Byte[]", ticket.Single(line => line.Contains("QR Passenger Two")));
                Assert.DoesNotContain("System.Byte[]", ticket.Single(line => line.Contains("QR Passenger One")));
            }
            finally
            {
                ITSCompanySetting.OS_PRINTQRCodeInTicket = printQr;
                File.Delete(file);
                Directory.Delete(qrFolder, true);
            }
        }
    }
}
