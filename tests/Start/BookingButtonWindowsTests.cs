/*
 * Tests that open the booking window without showing it and drive the windows its buttons open.
 * OpenBookingWindow fills the session statics and the login's route data, then builds ITSBooking.
 * FromButton clicks a button while a UI-thread timer waits for the modal window, runs the test's
 * checks on it and closes it, so the click can return. The tests share static state (AppShared,
 * ITSDatabase, SyteVel). Those that change it save the old values first and put them back in
 * finally blocks, so later tests see the usual login state.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Start
{
    // The windows that the booking window's buttons open (In Formation, Accessibility, History,
    // Loading), against the stand-in stubs/SqlServer, with the login's data loaded.
    public class BookingButtonWindowsTests
    {
        private static ITSBooking OpenBookingWindow()
        {
            // Company 1, branch 1 and user 11 are the same ids the route data below is generated
            // for, so the window's lists match the session.
            LoginTests.UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            ITSBooking booking = new ITSBooking();
            // Reading Handle creates the booking window's native handle and its controls without
            // showing the window.
            IntPtr handle = booking.Handle;
            return booking;
        }

        // Clicks the booking window's button; the modal window it opens is handed to use, once
        // shown, and closed after. Returns whether it was shown.
        private static bool FromButton<T>(ITSBooking booking, string button, Action<T> use) where T : Form
        {
            // This stays false when no visible window of type T appears before the click returns.
            bool shown = false;
            // A Windows Forms timer ticks on the UI thread, so its ticks still run inside the
            // modal loop the click starts, every 300 ms.
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    // A hidden or not-yet-shown instance is skipped, and the next tick tries
                    // again.
                    T window = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (window == null) return;
                    // The timer is stopped before use runs, so a slow check is not entered again
                    // by later ticks.
                    timer.Stop();
                    shown = true;
                    // The window is closed in finally, so a failed assertion still ends its modal
                    // loop and lets the click return.
                    try { use(window); }
                    finally { if (!window.IsDisposed) window.Close(); }
                };
                timer.Start();
                // OnClick is protected and raises the Click handlers directly; PerformClick does
                // nothing for a button that cannot be selected, as in a window that was never
                // shown.
                typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(LoginTests.Field<Button>(booking, button), new object[] { EventArgs.Empty });
                // This stops the timer when the click returned without any window being found.
                timer.Stop();
            }
            return shown;
        }

        // In Formation (GetInformation_Click): the Version history link lists the release notes of
        // the login's XMLKey row, one line a row.
        [Fact]
        public void Information_lists_the_release_notes_of_the_login()
        {
            using (ITSBooking booking = OpenBookingWindow())
            {
                string[] notes = null;
                Assert.True(FromButton<ITSInformation>(booking, "btnInFormation", info =>
                {
                    // OnLinkClicked is protected; it is called with event args that carry no link,
                    // which is enough to run the handler.
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(
                        LoginTests.Field<LinkLabel>(info, "lkVersionHistory"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                    Panel history = LoginTests.Field<Panel>(info, "c7e3800bbb784a536a3a7780a8f1e4275");
                    Assert.True(history.Visible);
                    // Column 0 of each row is read as a string, giving one note per row in the
                    // grid's order.
                    notes = ((DataTable)history.Controls.OfType<DataGridView>().Single().DataSource).Rows.Cast<DataRow>().Select(r => (string)r[0]).ToArray();
                }));
                // The expected order puts the newer version first.
                Assert.Equal(new[] { "Version 1.0.1: seat-wise fares", "Version 1.0.0: first release" }, notes);
            }
        }

        // Accessibility ticks the signed-in user's rights, and only those.
        [Fact]
        public void Accessibility_ticks_the_rights_of_the_user()
        {
            // The rights are static and shared by other tests, so they are saved here and restored
            // in finally.
            bool phone = AppShared.UserRightsBoooking.BookingPhoneTKT, agent = AppShared.UserRightsBoooking.BookingAgentTKT;
            AppShared.UserRightsBoooking.BookingPhoneTKT = true;
            AppShared.UserRightsBoooking.BookingAgentTKT = false;
            try
            {
                using (ITSBooking booking = OpenBookingWindow())
                {
                    string[] ticked = null;
                    // Only the texts of the checked boxes are collected, so a right left unticked
                    // is simply absent.
                    Assert.True(FromButton<ITSAccessibility>(booking, "btnAccessibility", rights =>
                        ticked = LoginTests.Field<FlowLayoutPanel>(rights, "pnlRights").Controls.OfType<CheckBox>().Where(c => c.Checked).Select(c => c.Text).ToArray()));
                    Assert.Contains("BookingPhoneTKT", ticked);
                    Assert.DoesNotContain("BookingAgentTKT", ticked);
                }
            }
            finally
            {
                AppShared.UserRightsBoooking.BookingPhoneTKT = phone;
                AppShared.UserRightsBoooking.BookingAgentTKT = agent;
            }
        }

        // The short message box (ZalviRen.Show with text, title and icon) has the OK/Cancel
        // layout, which has no Abort button.
        [Fact]
        public void Short_message_box_shows_no_abort_button()
        {
            // This stays null if no box is found, so a box that never appears does not count as a
            // hidden Abort button.
            bool? abort = null;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    ITSMessage message = Application.OpenForms.OfType<ITSMessage>().FirstOrDefault(m => m.Visible);
                    if (message == null) return;
                    timer.Stop();
                    abort = LoginTests.Field<Button>(message, "btnAbort").Visible;
                    message.Close();
                };
                timer.Start();
                // Show blocks until the box is closed, which the tick above does after reading the
                // button.
                ZalviRen.Show("Saved.", "Test", ZalviRen.MessageIcon.Information);
                timer.Stop();
            }
            Assert.False(abort);
        }

        // In the message's branch and user lists (the cancel's "other user"), typing in the user
        // list narrows it to the users whose name has the typed text.
        [Fact]
        public void Message_user_list_narrows_to_the_typed_name()
        {
            LoginTests.UseProgramSettings();
            bool memory = AppShared.XmlSourceMemory;
            DataSet users = ITSDatabase.ds_BranchUsers;
            try
            {
                // The flag and the user table are swapped for this test only and restored in
                // finally.
                AppShared.XmlSourceMemory = true;
                DataTable table = new DataTable();
                table.Columns.Add("USER_BRANCH_ID", typeof(int));
                table.Columns.Add("USER_NAME", typeof(string));
                table.Columns.Add("USER_ID", typeof(int));
                // Two users of branch 1: only "Ravi" holds "Ra", while "Asha" has no "R", so
                // typing "Ra" should leave one row.
                table.Rows.Add(1, "Ravi", 11);
                table.Rows.Add(1, "Asha", 12);
                ITSDatabase.ds_BranchUsers = new DataSet();
                ITSDatabase.ds_BranchUsers.Tables.Add(table);
                using (var message = new ITSMessage("Cancel?", "Test", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question, 200, true))
                {
                    // The private overload taking an int is selected by its parameter types and
                    // called with 1, which matches the rows' USER_BRANCH_ID.
                    typeof(ITSMessage).GetMethod("SetDecisionConnectHistory", BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { typeof(int) }, null)
                        .Invoke(message, new object[] { 1 });
                    ComboBox list = LoginTests.Field<ComboBox>(message, "cmbUser");
                    MethodInfo key = typeof(ITSMessage).GetMethod("SearchCombo_KeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
                    // Each key goes through the handler on its own with the user list as sender,
                    // so the narrowing after "R" and then "Ra" is exercised.
                    foreach (char c in "Ra")
                        key.Invoke(message, new object[] { list, new KeyPressEventArgs(c) });
                    Assert.Equal(new[] { "Ravi" }, ((DataTable)list.DataSource).Rows.Cast<DataRow>().Select(r => (string)r["USER_NAME"]).ToArray());
                    // 11 is Ravi's USER_ID, so the one row left is also the selected one.
                    Assert.Equal(11, list.SelectedValue);
                }
            }
            finally
            {
                AppShared.XmlSourceMemory = memory;
                ITSDatabase.ds_BranchUsers = users;
            }
        }

        // History lists the session's arrangement transfers; Clear Data empties the session's list.
        [Fact]
        public void History_lists_the_transfers_and_clears_them()
        {
            using (ITSBooking booking = OpenBookingWindow())
            {
                // One arrangement transfer with id 2 is listed, and the route transfer table gets
                // the same column but no rows.
                AppShared.DtArrangementXfer = new DataTable();
                AppShared.DtArrangementXfer.Columns.Add("ArrangementId", typeof(int));
                AppShared.DtArrangementXfer.Rows.Add(2);
                AppShared.DtRouteXFer = AppShared.DtArrangementXfer.Clone();
                int listed = -1;
                Assert.True(FromButton<ITSHistory>(booking, "btnHistory", history =>
                {
                    var click = typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic);
                    // This link fills dgDetails, and its row count is expected to be the single
                    // transfer added above.
                    click.Invoke(LoginTests.Field<LinkLabel>(history, "llAllArrRoData"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                    listed = ((DataTable)LoginTests.Field<DataGridView>(history, "dgDetails").DataSource).Rows.Count;
                    // This link clears the session's transfer list, which is checked through
                    // DtArrangementXfer once the window closes.
                    click.Invoke(LoginTests.Field<LinkLabel>(history, "llAllOutPf"), new object[] { new LinkLabelLinkClickedEventArgs(null) });
                }));
                Assert.Equal(1, listed);
                Assert.Empty(AppShared.DtArrangementXfer.Rows);
            }
        }

        // A load that fails (its worker throws) is told and logged, not passed over as if its
        // data were loaded.
        [Fact]
        public void Loading_tells_a_load_that_failed()
        {
            LoginTests.UseProgramSettings();
            bool multiple = AppShared.UserRightsGA.GA_AllowMultipleLogin;
            // Allowing multiple logins keeps the window away from the single-login check.
            AppShared.UserRightsGA.GA_AllowMultipleLogin = true;
            try
            {
                bool done = false;
                string shown = LoginTests.Answering(() =>
                {
                    // The window is built inside Answering, so the message box that reports the
                    // failure is answered and its text returned.
                    ITSLoading loading = new ITSLoading();
                    BackgroundWorker worker = LoginTests.Field<BackgroundWorker>(loading, "extraSubRouteWorker");
                    // The added handler throws, so the worker completes with an error instead of
                    // data.
                    worker.DoWork += (s, e) => throw new InvalidOperationException("Sub-routes not read");
                    worker.RunWorkerCompleted += (s, e) => done = true;
                    // ShowDialog returns only when the loading window closes itself.
                    loading.ShowDialog();
                    // This waits up to 20 seconds for the failed worker to complete, pumping
                    // messages so completion events run on the UI thread.
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (!done && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                });
                Assert.Contains("Sub-routes not read", shown);
            }
            finally
            {
                AppShared.UserRightsGA.GA_AllowMultipleLogin = multiple;
            }
        }

        // Loading reloads the login's data (route times and pick-ups, the XMLKey row) and closes.
        [Fact]
        public void Loading_reloads_the_login_data()
        {
            using (ITSBooking booking = OpenBookingWindow())
            {
                // Both values are cleared so the wait below can tell that the reload set them
                // again.
                ITSDatabase.ds_RTPickUpDrop = null;
                SyteVel.VersionRemarks = "";
                // With a single login allowed the window first checks the session's login row,
                // and ends the program when it is gone (not run here: it would end the tests).
                bool multiple = AppShared.UserRightsGA.GA_AllowMultipleLogin;
                AppShared.UserRightsGA.GA_AllowMultipleLogin = true;
                try
                {
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(LoginTests.Field<Button>(booking, "btnLoading"), new object[] { EventArgs.Empty });
                    DateTime end = DateTime.Now.AddSeconds(20);
                    // The loop ends as soon as both the route data and the version remarks are
                    // back, or after 20 seconds.
                    while (DateTime.Now < end && (ITSDatabase.ds_RTPickUpDrop == null || SyteVel.VersionRemarks == ""))
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                }
                finally
                {
                    AppShared.UserRightsGA.GA_AllowMultipleLogin = multiple;
                }
                Assert.Empty(Application.OpenForms.OfType<ITSLoading>());
                Assert.NotEmpty(ITSDatabase.ds_RTPickUpDrop.Tables[0].Rows);
                // The remarks start with the newer note, the same first row the information test
                // expects.
                Assert.StartsWith("Version 1.0.1", SyteVel.VersionRemarks);
            }
        }
    }
}
