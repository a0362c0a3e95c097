/*
 * Drives the report windows through reflection on their private fields and handlers, with bookings
 * inserted straight into tblBooking so each test controls which passengers exist. Run opens
 * ITSCrystalReports for a trip set up as the passenger-list button would, then pumps messages
 * until the window's load timer stops, so the viewer's report source is ready before anything is
 * asserted. The download test points AppShared's company, report folder and download URL elsewhere
 * and restores them in finally. The chart test draws the window through PrintForm into a bitmap
 * and samples one pixel.
 */
using System;
using System.Configuration;
using System.Data.SqlClient;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Reports
{
    // The arrangement report window (ITSCrystalReports) as the booking window opens it for a trip,
    // against the stand-in stubs/SqlServer and the Crystal Reports stand-in.
    [Collection("Report windows")]
    public class ArrangementReportTests
    {
        /// <summary>
        /// A misspelt name makes GetField return null, so GetValue throws instead of yielding a
        /// default value.
        /// </summary>
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void UseProgramSettings()
        {
            // Opens the config file of the assembly that holds ITSDatabase, not the test runner's,
            // so the host and database name come from the program's settings.
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
        }

        private static ITSCrystalReports Run(DateTime journeyDate)
        {
            UseProgramSettings();
            // The passenger list of route 1's first trip (Mumbai to Pune), as cmdArragementReportGujrait_Click sends it.
            var trip = new PROP_CurBookingVars
            {
                ReportName = "5. Passenger List",
                ReportValue = 5,
                CM_CompanyID = 1,
                RM_RouteID = 1,
                RT_RouteTimeID = 1,
                RTM_FromCityID = 1,
                RTM_ToCityID = 2,
                JM_JourneyStartDate = journeyDate,
            };
            var report = new ITSCrystalReports(trip);
            // Showing the window starts its load; the loop below pumps messages with DoEvents so
            // the Windows Forms timer can tick on this thread.
            report.Show();
            // The report is built on the window's load timer.
            DateTime until = DateTime.Now.AddSeconds(20);
            // Ends when tmr_load is disabled or after 20 seconds, whichever comes first, so a
            // report that never finishes lets the assertions fail instead of hanging the run.
            while (DateTime.Now < until && Field<Timer>(report, "tmr_load").Enabled)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            // One more pass handles messages posted by the timer's last tick before the window is
            // handed back.
            Application.DoEvents();
            return report;
        }

        // Two passengers on the trip, one on another trip time and one on the next day.
        private static void Book(DateTime journeyDate, int routeTime, string seat, string name)
        {
            SqlConnection con = ITSDatabase.GetConnection();
            using (var cmd = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, TKTM_TicketStatus, JM_Fare) VALUES (1, 1, @rt, @date, 1, 2, @seat, @name, 'CONFIRM', 450)", con))
            {
                cmd.Parameters.AddWithValue("@rt", routeTime);
                // The date goes in as yyyy-MM-dd text, so the time of day never reaches the row.
                cmd.Parameters.AddWithValue("@date", journeyDate.ToString("yyyy-MM-dd"));
                cmd.Parameters.AddWithValue("@seat", seat);
                cmd.Parameters.AddWithValue("@name", name);
                cmd.ExecuteNonQuery();
            }
            // The using disposes only the command; the connection is closed and disposed here.
            ITSDatabase.CloseAndDisposeConnection(con);
        }

        // The report lists the passengers booked on the trip and no others.
        [Fact]
        public void Passenger_list_shows_the_trips_passengers()
        {
            // Forty days ahead keeps this trip apart from the 30-day trip that must stay empty and
            // the 42-day one of the download test.
            DateTime day = DateTime.Today.AddDays(40);
            UseProgramSettings();
            Book(day, 1, "11", "Report Passenger One");
            Book(day, 1, "12", "Report Passenger Two");
            // Each extra booking differs from the trip in one field only, route time or day, so a
            // missing filter shows up as that name in the text.
            Book(day, 2, "13", "Other Time Passenger");
            Book(day.AddDays(1), 1, "11", "Next Day Passenger");
            ITSCrystalReports report = Run(day);
            var source = (ReportDocument)Field<CrystalReportViewer>(report, "CrystalViewer").ReportSource;
            string text = string.Join("\n", source.RenderLines());
            Assert.Contains("Report Passenger One", text);
            Assert.Contains("Report Passenger Two", text);
            Assert.DoesNotContain("Other Time Passenger", text);
            Assert.DoesNotContain("Next Day Passenger", text);
            report.Dispose();
        }

        // The arrangement transfer's passenger report of a company with its own layout (464) whose
        // file is not on this PC is downloaded from the company's own file on the server.
        [Fact]
        public void Company_report_missing_here_is_downloaded_under_its_own_name()
        {
            UseProgramSettings();
            DateTime day = DateTime.Today.AddDays(42);
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Walks up from the output folder to the one holding stubs/WebServer; if none exists,
            // GetDirectoryName reaches null and Path.Combine throws.
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WebServer")))
                dir = Path.GetDirectoryName(dir);
            string served = Path.Combine(dir, "stubs", "WebServer", "www", "reports");
            Directory.CreateDirectory(served);
            // Both the plain and the prefixed file are served with different text, so the
            // assertion can tell which one was fetched.
            File.WriteAllText(Path.Combine(served, "RptPassengerBooking.rpt"), "default layout");
            File.WriteAllText(Path.Combine(served, "BL_RptPassengerBooking.rpt"), "company layout");
            // A fresh random folder has no report file yet; it ends in a separator because file
            // names are appended to it directly.
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()) + Path.DirectorySeparatorChar;
            Directory.CreateDirectory(folder);
            SqlConnection con = ITSDatabase.GetConnection();
            using (var cmd = new SqlCommand("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, JM_JourneyStartDate, JM_JourneyFrom, JM_JourneyTo, CD_SeatCode, JM_PassengerName, TKTM_TicketStatus, JM_Fare) VALUES (464, 0, 0, @date, 1, 2, '1', 'Company Passenger', 'CONFIRM', 450)", con))
            {
                cmd.Parameters.AddWithValue("@date", day.ToString("yyyy-MM-dd"));
                cmd.ExecuteNonQuery();
            }
            ITSDatabase.CloseAndDisposeConnection(con);
            // The shared values are saved so finally restores them for later tests even when the
            // assertion fails.
            int company = AppShared.Company_Id_Session;
            string reports = AppShared.ReportFilePath, download = AppShared.DownloadReportUrl;
            try
            {
                using (var transfer = new ITSArrangementTransfer(new PROP_CurBookingVars()))
                {
                    // Set after the transfer window is built, so its constructor still runs with
                    // the earlier company.
                    AppShared.Company_Id_Session = 464;
                    AppShared.ReportFilePath = folder;
                    AppShared.DownloadReportUrl = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings["DomainName"].Value + "/reports/";
                    Field<DateTimePicker>(transfer, "dtpTourDate").Value = day;
                    // Calls the link's click handler directly with a null sender and null event
                    // arguments.
                    transfer.GetType().GetMethod("lnkLoadReport_LinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(transfer, new object[] { null, null });
                    Assert.Equal("company layout", File.ReadAllText(folder + "BL_RptPassengerBooking.rpt"));
                }
            }
            finally
            {
                AppShared.Company_Id_Session = company;
                AppShared.ReportFilePath = reports;
                AppShared.DownloadReportUrl = download;
            }
        }

        // The printed seat chart's caption bar (its text cleared by PrintForm) keeps the height of
        // a line of the window's font.
        [Fact]
        public void Printed_chart_has_a_caption_bar_a_line_high()
        {
            using (var chart = new ITSArrangementReport(new PROP_CurBookingVars()))
            using (var page = new System.Drawing.Bitmap(chart.Width + 10, chart.Height + 40))
            using (var graphics = System.Drawing.Graphics.FromImage(page))
            {
                var print = new PrintForm(chart);
                typeof(PrintForm).GetMethod("DrawForm", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(print, new object[] { graphics, new System.Drawing.Point(0, 0) });
                // Samples the middle column two pixels above one font line; with a font height of
                // 13 that is row 11, which must still have the caption colour.
                Assert.Equal(System.Drawing.SystemColors.ActiveCaption.ToArgb(), page.GetPixel(chart.Width / 2, chart.Font.Height - 2).ToArgb());
            }
        }

        // A trip with no bookings gives the window's own message and no report.
        [Fact]
        public void Trip_without_bookings_says_so()
        {
            ITSCrystalReports report = Run(DateTime.Today.AddDays(30));
            // An unset report source together with the processing label's text shows that the
            // window stopped before building a report.
            Assert.Null(Field<CrystalReportViewer>(report, "CrystalViewer").ReportSource);
            Assert.Equal("No Booking Available for Selected Schedule...", Field<Label>(report, "lbl_processing").Text);
            report.Dispose();
        }
    }
}
