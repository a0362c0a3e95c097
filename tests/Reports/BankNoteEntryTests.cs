using System.Configuration;
using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Reports
{
    // The bank-note window (FrmBankNoteEntry) against the stand-in stubs/SqlServer (.ci/run starts it).
    [Collection("Report windows")]
    public class BankNoteEntryTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        private static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
        }

        // Runs an action while a timer reads and closes every program message box it raises.
        private static string ReadMessages(System.Action action)
        {
            return Start.LoginTests.Answering(action);
        }

        // The booking row the booking window's search hands to the window.
        private static FrmBankNoteEntry Open(int pnr)
        {
            var booking = new DataTable();
            foreach (string column in new[] { "Booking_Id", "user_Name", "Adjustment_Date", "Adjustment_User", "Adjustment_Balance", "Adjustment_Amount", "Amount" })
                booking.Columns.Add(column);
            booking.Rows.Add(pnr.ToString(), "counter", "", "", "0", "0", "1000");
            var form = new FrmBankNoteEntry(booking);
            form.Show();
            Application.DoEvents();
            return form;
        }

        // Notes saved for a PNR are read back when the window opens again for it; a second save
        // rewrites them (the same row: its id, not the amount deposited, goes back to the save).
        [Fact]
        public void Bank_notes_saved_for_a_PNR_are_read_back()
        {
            UseProgramSettings();
            int pnr = 880000 + System.DateTime.Now.Millisecond;
            var form = Open(pnr);
            Assert.Equal("", Field<TextBox>(form, "txtNote50").Text);
            Field<TextBox>(form, "txtNote50").Text = "2";
            Field<TextBox>(form, "txtNote100").Text = "100";
            Field<TextBox>(form, "txtNote200").Text = "3";
            Field<TextBox>(form, "txtCoins1").Text = "600";
            Field<Button>(form, "btnSave").PerformClick();
            Assert.True(form.IsDisposed);

            form = Open(pnr);
            Assert.Equal("2", Field<TextBox>(form, "txtNote50").Text);
            Assert.Equal("100", Field<TextBox>(form, "txtNote100").Text);
            Assert.Equal("600", Field<TextBox>(form, "txtCoins1").Text);
            Assert.NotEqual("", Field<Label>(form, "lblidShow").Text);
            Field<TextBox>(form, "txtCoins1").Text = "300";
            Field<Button>(form, "btnSave").PerformClick();

            form = Open(pnr);
            Assert.Equal("300", Field<TextBox>(form, "txtCoins1").Text);
            form.Dispose();
            using (var connection = ITSDatabase.GetConnection())
            using (var command = new System.Data.SqlClient.SqlCommand("SELECT count(*) FROM tblBankNote WHERE BN_JM_PNRNO = @PNR", connection))
            {
                command.Parameters.AddWithValue("@PNR", pnr);
                Assert.Equal(1, System.Convert.ToInt32(command.ExecuteScalar()));
            }
        }

        // A total above the payable amount is refused and nothing is saved.
        [Fact]
        public void Notes_above_the_payable_amount_are_refused()
        {
            UseProgramSettings();
            int pnr = 890000 + System.DateTime.Now.Millisecond;
            var form = Open(pnr);
            Field<TextBox>(form, "txtNote50").Text = "30";
            Field<TextBox>(form, "txtNote100").Text = "1500";
            string shown = ReadMessages(() => Field<Button>(form, "btnSave").PerformClick());
            Assert.Contains("exceeds payable amount", shown);
            form.Dispose();

            form = Open(pnr);
            Assert.Equal("", Field<TextBox>(form, "txtNote50").Text);
            form.Dispose();
        }
    }
}
