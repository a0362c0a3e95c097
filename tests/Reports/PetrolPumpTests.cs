using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // The petrol pump window as the booking window's Petrol Pump button opens it, against
    // the stand-in stubs/SqlServer, logged in as company 1's counter.
    [Collection("Report windows")]
    public class PetrolPumpTests
    {
        private const string Bus = "cboBusNumber", BillDate = "dtpBillDate",
            CurrentKM = "c358511ed7d67375bfbba6fe180ce101c", LastKM = "cff042861e68966b22a31f035e512c37b",
            BillNo = "txtFuelBillNo", Liters = "txtFuelLiters",
            Amount = "txtFuelAmount", Grid = "dgvFuelDetails";

        // Lets the window's workers (lists, save) finish.
        private static void Wait(Form form)
        {
            DateTime end = DateTime.Now.AddSeconds(20);
            while (DateTime.Now < end && form.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic)
                .Select(f => f.GetValue(form)).OfType<BackgroundWorker>().Any(w => w.IsBusy))
                Application.DoEvents();
            Application.DoEvents();
        }

        private static void Click(Form form, string button)
        {
            typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Field<Button>(form, button), new object[] { EventArgs.Empty });
        }

        // A bill typed in as a user would (the window's own pump and city) and saved: the messages shown come back.
        private static string Save(ITSPetrolPump form, string bus, string billNo, string liters)
        {
            ComboBox buses = Field<ComboBox>(form, Bus);
            buses.SelectedIndex = buses.FindStringExact(bus);
            Field<TextBox>(form, LastKM).Text = "45100";
            Field<TextBox>(form, CurrentKM).Text = "45300";
            Field<TextBox>(form, "txtTripDiff").Text = "200";
            Field<TextBox>(form, BillNo).Text = billNo;
            Field<TextBox>(form, Liters).Text = liters;
            Field<TextBox>(form, Amount).Text = "3600";
            string shown = Answering(() => Click(form, "btnSaveEntry"));
            Wait(form);
            return shown;
        }

        private static string[] Bills(ITSPetrolPump form)
        {
            return ((DataTable)Field<DataGridView>(form, Grid).DataSource).Rows.Cast<DataRow>().Select(r => r["BFM_BillNo"].ToString()).ToArray();
        }

        // A bill with the rate box emptied: the window names the rate with the missing details and
        // saves nothing (the save stopped on converting the empty rate).
        [Fact]
        public void Fuel_bill_without_a_rate_names_the_rate_and_is_not_saved()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            int n = Environment.TickCount & 0x7fffffff;
            using (var form = new ITSPetrolPump())
            {
                form.Show();
                Wait(form);
                Field<DateTimePicker>(form, BillDate).Value = new DateTime(2200, 1, 13).AddDays(n % 30000);
                Field<TextBox>(form, "txtRate").Text = "";
                string shown = Save(form, "MH-01-AB-1234", "PR" + n, "40");
                Assert.Contains("Rate", shown);
                Assert.DoesNotContain("PR" + n, Bills(form));
                form.Close();
            }
        }

        // From the booking window: two bills saved and listed (once with the litres left out, which
        // the window names and does not save), the first ticked and hidden, and the Report button
        // opens the fuel report.
        [Fact]
        public void Petrol_pump_button_saves_lists_and_hides_fuel_bills_and_opens_the_report()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            int n = Environment.TickCount & 0x7fffffff;
            string bill = "PP" + n;
            string missing = null;
            string[] saved = null, left = null;
            bool report = false;
            using (ITSBooking booking = new ITSBooking())
            {
                Answering(() => Click(booking, "btnPetrolPump"), dialog: shown =>
                {
                    if (!(shown is ITSPetrolPump form) || saved != null) return false;
                    saved = new string[0];
                    Wait(form);
                    Field<DateTimePicker>(form, BillDate).Value = new DateTime(2200, 1, 13).AddDays(n % 30000);
                    missing = Save(form, "MH-01-AB-1234", bill + "-1", "");
                    Save(form, "MH-01-AB-1234", bill + "-1", "40");
                    Save(form, "MH-12-CD-5678", bill + "-2", "30");
                    saved = Bills(form);
                    DataGridView grid = Field<DataGridView>(form, Grid);
                    grid.Rows.Cast<DataGridViewRow>().First(r => ((DataRowView)r.DataBoundItem)["BFM_BillNo"].ToString() == bill + "-1").Cells[1].Value = true;
                    Click(form, "btnHide");
                    left = Bills(form);
                    Answering(() => Click(form, "btnReport"), dialog: opened =>
                    {
                        if (!(opened is frmFuelReport)) return false;
                        report = true;
                        opened.Close();
                        return true;
                    });
                    form.Close();
                    return true;
                });
            }
            Assert.Contains("Petrol Ltr", missing);
            Assert.Equal(new[] { bill + "-1", bill + "-2" }, saved);
            Assert.Equal(new[] { bill + "-2" }, left);
            Assert.True(report);
        }
    }
}
