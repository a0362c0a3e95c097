using System;
using System.Configuration;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Booking
{
    // The booking window's links, which its designer joins to their handlers: each acts on the PNR in
    // the window's PNR box, against the stand-ins (stubs/SqlServer, stubs/WebServer).
    public class BookingHandlerTests
    {
        private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;

        // The booking window on the trip of route 1 at 07:00, with the PNR in its PNR box.
        private static ITSBooking OpenBooking(int pnrNo)
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            AppShared.dtAdminUserLogin = new DataTable();
            ITSBooking booking = new ITSBooking();
            PROP_CurBookingVars trip = Field<PROP_CurBookingVars>(booking, "c2b74b71f18f61206f2ef0788f969e3d7");
            trip.CM_CompanyID = 1;
            trip.RM_RouteID = 1;
            trip.RT_RouteTimeID = 1;
            trip.JM_JourneyCityTime = "07:00";
            trip.JM_JourneyStartDate = DateTime.Today;
            booking.Show();
            Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = pnrNo.ToString();
            return booking;
        }

        // A click on the link, answering the program's message boxes.
        private static string ClickLink(ITSBooking booking, string link)
        {
            LinkLabel linkLabel = Field<LinkLabel>(booking, link);
            return Answering(() => typeof(LinkLabel).GetMethod("OnLinkClicked", Flags).Invoke(linkLabel, new object[] { new LinkLabelLinkClickedEventArgs(null) }));
        }

        // The lines the web stand-in records from now on.
        private static Func<string[]> MessagesSent()
        {
            AppShared.DomainName_SMS = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings["DomainName"].Value + "/";
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WebServer")))
                dir = Path.GetDirectoryName(dir);
            string log = Path.Combine(dir, "stubs", "WebServer", "messages.log");
            int before = File.Exists(log) ? File.ReadAllLines(log).Length : 0;
            return () => File.ReadAllLines(log).Skip(before).ToArray();
        }

        private static T OpenWindow<T>() where T : Form
        {
            return Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
        }

        // Bus Start Confirmation Key sends the bus-start (tracking) SMS of the PNR to the booking's
        // phone (seed PNR 1: 9820000001); without a PNR in the box it only waits for a ticket link.
        [Fact]
        public void BusStartConfirmationSendsTheTrackingSmsToTheBookingsPhone()
        {
            Func<string[]> sent = MessagesSent();
            using (ITSBooking booking = OpenBooking(1))
            {
                ClickLink(booking, "_BusStartConfirmation_Key");
                Assert.Contains(sent(), l => l.Contains("trackcustomer.aspx") && l.Contains("1,1,1,1,11,9820000001"));

                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = "";
                ClickLink(booking, "_BusStartConfirmation_Key");
                Assert.Equal("NNS", Field<string>(booking, "keyActionCode"));
            }
        }

        // Link Send For Email shows the e-mail panel with the booking's address (seed PNR 1, a
        // counter's confirm booking, needs the confirm e-mail right, which a real login does not
        // apply: granted here); its OK refuses a bad address and sends the booking's e-mail to a good one.
        [Fact]
        public void LinkSendForEmailSendsTheBookingsEmailToTheAddressTyped()
        {
            bool allowConfirmEmail = AppShared.EmailRights.AllowConfirmEmail;
            AppShared.EmailRights.AllowConfirmEmail = true;
            Func<string[]> sent = MessagesSent();
            AppShared.DomainName_Email = AppShared.DomainName_SMS;
            try
            {
                using (ITSBooking booking = OpenBooking(1))
                {
                    ClickLink(booking, "LinkSendForEmail");
                    TextBox address = Field<TextBox>(booking, "ccce7770b5956bf24c9a7cc60bad4c3aa");
                    Assert.True(address.Parent.Visible);
                    Assert.Contains("@example.com", address.Text);

                    address.Text = "asha@mail";
                    Assert.Contains("Please provide valid Email ID", Answering(() => Field<Button>(booking, "BtnOK").PerformClick()));

                    address.Text = "counter.test@example.com";
                    string shown = "";
                    using (var yes = new Timer { Interval = 300 })
                    {
                        yes.Tick += (s, e) =>
                        {
                            foreach (ITSMessage message in Application.OpenForms.OfType<ITSMessage>().Where(m => m.Visible && m.lblMessage.Text != "").ToList())
                            {
                                shown += message.lblMessage.Text + "\n";
                                message.DialogResult = DialogResult.Yes;
                            }
                        };
                        yes.Start();
                        Field<Button>(booking, "BtnOK").PerformClick();
                    }
                    Assert.Contains("Email has been sent successfully", shown);
                    Assert.False(address.Parent.Visible);
                }
                Assert.Contains(sent(), l => l.Contains("emailstation.aspx") && l.Contains("V1~W1~") && l.Contains("~Zcounter.test@example.com~"));
                Assert.Equal("counter.test@example.com", ITSDatabase.FetchAllBookingDataByPNRNO(1, 1, 1, out string message).Rows[0]["EmailId"]);
            }
            finally
            {
                AppShared.EmailRights.AllowConfirmEmail = allowConfirmEmail;
            }
        }

        // Show Balance Sheet opens the pending amount window of the PNR; a PNR with nothing
        // pending gets "No pending amount.".
        [Fact]
        public void ShowBalanceSheetOpensThePnrsPendingAmount()
        {
            int pnrNo = 880000 + Environment.TickCount % 10000;
            Assert.True(ITSDatabase.InsertPendingAmount(1, 1, 11, pnrNo, 1, DateTime.Today.ToString("dd-MMM-yyyy"), 1, 1, 900, 250, 650, 1));
            using (ITSBooking booking = OpenBooking(pnrNo + 1))
            {
                Assert.Contains("No pending amount.", ClickLink(booking, "btnShowBalanceSheet"));

                Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = pnrNo.ToString();
                string pendingShown = "";
                Answering(() => ClickLink(booking, "btnShowBalanceSheet"), form =>
                {
                    if (!(form is ITSPendingAmount pending)) return false;
                    pendingShown = Field<Label>(pending, "lblHeaderPendingAmt").Text;
                    pending.Close();
                    return true;
                });
                Assert.Equal("250.00", pendingShown);
            }
        }

        // re Booking Transfer Key opens the arrangement transfer window for the PNR.
        [Fact]
        public void ReBookingTransferOpensTheArrangementTransfer()
        {
            using (ITSBooking booking = OpenBooking(1))
            {
                ClickLink(booking, "_reBookingTransfer_Key");
                ITSArrangementTransfer transfer = OpenWindow<ITSArrangementTransfer>();
                Assert.NotNull(transfer);
                transfer.Close();
            }
        }

        // Booking Window Key loads the PNR into the booking panel and, with the print right (which
        // a real login does not apply: granted here), prints its ticket; an unknown PNR is refused.
        [Fact]
        public void BookingWindowKeyLoadsAndPrintsThePnr()
        {
            int allowPrint = AppShared.UserRightsGA.AllowPrint;
            AppShared.UserRightsGA.AllowPrint = 1;
            try
            {
                using (ITSBooking booking = OpenBooking(999999))
                {
                    Assert.Contains("PNR No. 999999 not found.", ClickLink(booking, "_BookingWindow_Key"));

                    Field<Label>(booking, "c10b3a9e37107045aea62ec189d11b82e").Text = "4";
                    int printed = PrintCount(4);
                    ClickLink(booking, "_BookingWindow_Key");
                    Assert.Equal("4", Field<TextBox>(booking, "txtPNRNo").Text);
                    Assert.Equal(printed + (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0 ? 1 : 0), PrintCount(4));
                }
            }
            finally
            {
                AppShared.UserRightsGA.AllowPrint = allowPrint;
            }
        }

        // Reported asks before it reports the PNR's seats (seed PNR 2, one seat); after a refusal
        // no report is tried (a report sent without its booking's values fails, and its error is logged).
        [Fact]
        public void ReportedTriesNoReportWhenTheQuestionIsRefused()
        {
            Func<int> reportErrors = () =>
            {
                using (var connection = ITSDatabase.GetConnection())
                using (var command = new System.Data.SqlClient.SqlCommand("SELECT count(*) FROM tblErrorLog WHERE EL_Error LIKE '%SP_SYS_BookingTransferFromPH%'", connection))
                    return Convert.ToInt32(command.ExecuteScalar());
            };
            int before = reportErrors();
            using (ITSBooking booking = OpenBooking(2))
            {
                string shown = Answering(() => typeof(ITSBooking).GetMethod("btnReported_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));
                Assert.Contains("Do you want to report Ticket No.2?", shown);
            }
            Assert.Equal(before, reportErrors());
        }

        // Reported asks for every ticked ticket of a PNR of two seats: ticket 1 ticked after
        // ticket 11 is not taken for part of "11".
        [Fact]
        public void ReportedAsksForEachTickedTicket()
        {
            int pnrNo;
            UseProgramSettings();
            using (var connection = ITSDatabase.GetConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, CD_SeatCode, TKTM_TicketStatus) VALUES (1, 1, 1, '11', 'CONFIRM'); "
                + "INSERT INTO tblBooking (JM_PNRNO, CM_CompanyID, RM_RouteID, RT_RouteTimeID, CD_SeatCode, TKTM_TicketStatus) SELECT max(JM_PNRNO), 1, 1, 1, '1', 'CONFIRM' FROM tblBooking; SELECT max(JM_PNRNO) FROM tblBooking", connection))
            {
                pnrNo = Convert.ToInt32(command.ExecuteScalar());
            }
            using (ITSBooking booking = OpenBooking(pnrNo))
            {
                Panel tickets = Field<Panel>(booking, "c3b3520a42047a08888e5c49bc878ff19");
                tickets.Controls.Add(new CheckBox { Text = "11", Checked = true });
                tickets.Controls.Add(new CheckBox { Text = "1", Checked = true });
                string shown = Answering(() => typeof(ITSBooking).GetMethod("btnReported_Click", Flags).Invoke(booking, new object[] { null, EventArgs.Empty }));
                Assert.Contains("Do you want to report Ticket No.11,1?", shown);
            }
        }

        private static int PrintCount(int pnrNo)
        {
            using (var connection = ITSDatabase.GetConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("SELECT coalesce(max(JM_PrintCount), 0) FROM tblBooking WHERE JM_PNRNO = @PNR", connection))
            {
                command.Parameters.AddWithValue("@PNR", pnrNo);
                return Convert.ToInt32(command.ExecuteScalar());
            }
        }
    }
}
