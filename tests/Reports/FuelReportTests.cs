using System;
using System.ComponentModel;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using CrystalDecisions.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // The petrol pump window (ITSPetrolPump) saves fuel bills; its Report button opens the fuel
    // report (frmFuelReport). Against the stand-in stubs/SqlServer, logged in as company 1's counter.
    [Collection("Report windows")]
    public class FuelReportTests
    {
        private const string Bus = "cboBusNumber", Pump = "cboPetrolPump",
            City = "cboPetrolPumpCity", BillDate = "dtpBillDate",
            CurrentKM = "c358511ed7d67375bfbba6fe180ce101c", LastKM = "cff042861e68966b22a31f035e512c37b",
            Diff = "txtTripDiff", BillNo = "txtFuelBillNo",
            Liters = "txtFuelLiters", Amount = "txtFuelAmount",
            SaveButton = "btnSaveEntry", ReportButton = "btnReport", RefreshButton = "btnRefresh",
            Grid = "dgvFuelDetails";

        // Lets the window's workers (lists, save) finish.
        private static void Wait(Form form)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end && form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Select(f => f.GetValue(form)).OfType<BackgroundWorker>().Any(w => w.IsBusy))
                Application.DoEvents();
            Application.DoEvents();
        }

        private static void Pick(ITSPetrolPump form, string combo, string text)
        {
            ComboBox box = Field<ComboBox>(form, combo);
            box.SelectedIndex = box.FindStringExact(text);
        }

        // A bill typed in as a user would and saved: the program's messages come back.
        private static string Save(ITSPetrolPump form, string bus, DateTime day, string billNo, string liters)
        {
            Pick(form, Bus, bus);
            Pick(form, City, "Pune");
            Pick(form, Pump, "Bharat Petroleum Khopoli");
            Field<DateTimePicker>(form, BillDate).Value = day;
            Field<TextBox>(form, LastKM).Text = "45100";
            Field<TextBox>(form, CurrentKM).Text = "45320";
            Field<TextBox>(form, Diff).Text = "220";
            Field<TextBox>(form, BillNo).Text = billNo;
            Field<TextBox>(form, Liters).Text = liters;
            Field<TextBox>(form, Amount).Text = "3600";
            string shown = Answering(() => Field<Button>(form, SaveButton).PerformClick());
            Wait(form);
            return shown;
        }

        [Fact]
        public void Fuel_bills_saved_for_two_buses_show_in_the_fuel_report()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            // A day past the 12th, which a date sent as dd-MM-yyyy text would not be read as.
            int n = Environment.TickCount & 0x7fffffff;
            DateTime day = new DateTime(2000, 1, 13).AddMonths(n % 1200).AddDays(n / 1200 % 16);
            string bill = "FB" + Environment.TickCount;
            ITSPetrolPump form = null;
            Answering(() => { form = new ITSPetrolPump(); form.Show(); });
            Wait(form);

            // The litres left out: the code names the missing field and saves nothing.
            Assert.Contains("Petrol Ltr", Save(form, "MH-01-AB-1234", day, bill + "-1", ""));
            Assert.Equal("", Save(form, "MH-01-AB-1234", day, bill + "-1", "40"));
            Assert.Equal("", Save(form, "MH-12-CD-5678", day, bill + "-2", "30"));
            Assert.Equal(2, Field<DataGridView>(form, Grid).Rows.Count);
            // Reloaded for the bill date (SelectFuelDetail), the day's list holds the two bills.
            Field<Button>(form, RefreshButton).PerformClick();
            Wait(form);
            Assert.Equal(2, Field<DataGridView>(form, Grid).Rows.Count);

            string[] lines = null;
            Answering(() => Field<Button>(form, ReportButton).PerformClick(), dialog: shown =>
            {
                if (!(shown is frmFuelReport report)) return false;
                Field<DateTimePicker>(report, "dtpFrom").Value = day;
                Field<DateTimePicker>(report, "dtpTo").Value = day;
                Field<Button>(report, "btnFind").PerformClick();
                lines = Field<CrystalReportViewer>(report, "crystalReportViewer").Controls.OfType<ListBox>().Single()
                    .Items.Cast<object>().Select(item => item.ToString()).ToArray();
                report.Close();
                return true;
            });
            form.Close();
            Assert.Single(lines, line => line.Contains(bill + "-1") && line.Contains("MH-01-AB-1234"));
            Assert.Single(lines, line => line.Contains(bill + "-2") && line.Contains("MH-12-CD-5678"));
        }
    }
}
