/*
 * Tests the bank-card confirmation window by creating it directly for a PNR, typing a card number,
 * optionally choosing a bank and pressing Save. SaveCard drives each run and collects the text of
 * the program's message boxes. Each test first points the program at the configured database and
 * replaces ITSDatabase.Dt_BankCardType with its own two-row bank table. One test checks the row
 * stored in tblBankCardConfirm; the other checks the messages for a booked and an unknown PNR.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Reports
{
    // Confirm to bank card (frmConfirmTobankCard), as the booking window's search opens it for a PNR,
    // against the stand-in stubs/SqlServer.
    [Collection("Report windows")]
    public class BankCardTests
    {
        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        /// <summary>
        /// Picks the bank by its exact text; if no item matches, FindStringExact gives -1 and the
        /// selection is cleared. Save is clicked while a 300 ms timer reads and closes each visible
        /// message box that has text, and the collected text is returned.
        /// </summary>
        private static string SaveCard(int pnr, string cardNumber, string bank = null)
        {
            var form = new frmConfirmTobankCard(pnr);
            form.Show();
            Application.DoEvents();
            Field<TextBox>(form, "TextBoxBankCardNumber").Text = cardNumber;
            if (bank != null)
            {
                ComboBox banks = Field<ComboBox>(form, "cmbBankType");
                banks.SelectedIndex = banks.FindStringExact(bank);
            }
            string shown = "";
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // Only one message box is closed on each tick, so several boxes take several
                    // ticks.
                    foreach (Form open in Application.OpenForms)
                    {
                        if (open is ITSMessage message && message.Visible && message.lblMessage.Text != "")
                        {
                            shown += message.lblMessage.Text + "\n";
                            message.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                Field<Button>(form, "btn_Save").PerformClick();
                timer.Stop();
            }
            // The window must have closed itself after Save, whether the PNR was found or not.
            Assert.True(form.IsDisposed);
            return shown;
        }

        // The bank chosen is recorded by its id in the bank list, not by its place in the list.
        [Fact]
        public void Card_is_recorded_with_the_chosen_banks_id()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            var banks = new DataTable();
            banks.Columns.Add("id", typeof(int));
            banks.Columns.Add("BusIndonesia");
            banks.Rows.Add(7, "HDFC");
            banks.Rows.Add(9, "SBI");
            ITSDatabase.Dt_BankCardType = banks;
            // The mask keeps the tick count non-negative, so each run produces its own card number
            // and the query below finds only this run's row.
            string card = "5500" + (System.Environment.TickCount & 0xfffffff);

            Assert.Contains("confirmed to bank card " + card, SaveCard(1, card, "SBI"));
            SqlConnection con = ITSDatabase.GetConnection();
            using (var cmd = new SqlCommand("SELECT PH_TransStatus FROM tblBankCardConfirm WHERE JM_PNRNO = 1 AND PH_CardHolderName = @card", con))
            {
                cmd.Parameters.AddWithValue("@card", card);
                // SBI has id 9 but sits at index 1 in the list, so the value 9 shows the id was
                // stored rather than the position.
                Assert.Equal(9, System.Convert.ToInt32(cmd.ExecuteScalar()));
            }
            ITSDatabase.CloseAndDisposeConnection(con);
        }

        // The card is recorded against a booked PNR, and an unknown PNR is reported as not found.
        [Fact]
        public void Card_is_recorded_for_a_booked_PNR_only()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            // The bank list the login loads (ssp_SER_FetchData).
            var banks = new DataTable();
            banks.Columns.Add("id", typeof(int));
            banks.Columns.Add("BusIndonesia");
            banks.Rows.Add(1, "HDFC");
            banks.Rows.Add(2, "SBI");
            ITSDatabase.Dt_BankCardType = banks;

            Assert.Contains("PNR 1 confirmed to bank card 4111222233334444.", SaveCard(1, "4111222233334444"));
            // The same card number is reused; only the unknown PNR makes this save fail.
            Assert.Contains("PNR 999999 not found.", SaveCard(999999, "4111222233334444"));
        }
    }
}
