using System;
using System.Data;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // The hold log (frmHoldLog) as the booking window opens it for its trip, against the stand-in
    // stubs/SqlServer (ITSIS_GetOutsideNetWorkLog over its seed temp holds of today).
    [Collection("Report windows")]
    public class HoldLogTests
    {
        [DllImport("libX11")] private static extern IntPtr XOpenDisplay(IntPtr name);
        [DllImport("libX11")] private static extern IntPtr XDefaultRootWindow(IntPtr display);
        [DllImport("libX11")] private static extern IntPtr XInternAtom(IntPtr display, string name, bool onlyIfExists);
        [DllImport("libX11")] private static extern int XChangeProperty(IntPtr display, IntPtr window, IntPtr property, IntPtr type, int format, int mode, ref IntPtr data, int count);
        [DllImport("libX11")] private static extern int XDeleteProperty(IntPtr display, IntPtr window, IntPtr property);
        [DllImport("libX11")] private static extern int XCloseDisplay(IntPtr display);

        // The log takes its size from the active window (Form.ActiveForm), which Mono reads from the
        // window manager's _NET_ACTIVE_WINDOW; Xvfb runs no window manager, so the test says it.
        private static void SetActiveWindow(Form form)
        {
            IntPtr display = XOpenDisplay(IntPtr.Zero);
            if (display == IntPtr.Zero) return;
            IntPtr root = XDefaultRootWindow(display), atom = XInternAtom(display, "_NET_ACTIVE_WINDOW", false);
            IntPtr window = form == null ? IntPtr.Zero : form.Handle;
            if (form == null) XDeleteProperty(display, root, atom);
            else XChangeProperty(display, root, atom, (IntPtr)33 /* XA_WINDOW */, 32, 0 /* replace */, ref window, 1);
            XCloseDisplay(display);
        }

        // Opens the log over an active window as the booking window does, and searches.
        private static string Search(bool printed, out DataTable listed)
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            DataSet loaded = ITSDatabase.ds_RTPickUpDrop;
            // The route times as the login keeps them (ITSLogin.SearchAndWorkers).
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(AppShared.Company_Id_Session, AppShared.Branch_Id);
            var trip = new PROP_CurBookingVars { RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2 };
            using (var booking = new Form { Size = new System.Drawing.Size(900, 600) })
            {
                booking.Show();
                Application.DoEvents();
                SetActiveWindow(booking);
                frmHoldLog log = null;
                string shown = "";
                try
                {
                    log = new frmHoldLog(trip);
                    log.Show();
                    Application.DoEvents();
                    // The trip's route and time come preselected; the clerk picks its cities.
                    log.cmbFromCity.SelectedIndex = log.cmbFromCity.FindStringExact("Mumbai");
                    log.cmbToCity.SelectedIndex = log.cmbToCity.FindStringExact("Pune");
                    Field<RadioButton>(log, printed ? "rbPrinted" : "rbUnCheckedPrint").Checked = true;
                    shown = Answering(() => Field<Button>(log, "cmdSearch").PerformClick());
                    listed = Field<DataGridView>(log, "dgIssue").DataSource as DataTable;
                }
                finally
                {
                    SetActiveWindow(null);
                    log?.Close();
                    ITSDatabase.ds_RTPickUpDrop = loaded;
                }
                return shown;
            }
        }

        // Typing in the route list narrows it to the names holding the text; Backspace gives every
        // route back.
        [Fact]
        public void Backspace_in_the_route_list_gives_every_route_back()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            DataSet loaded = ITSDatabase.ds_RTPickUpDrop;
            ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(AppShared.Company_Id_Session, AppShared.Branch_Id);
            var trip = new PROP_CurBookingVars { RT_RouteTimeID = 1, RTM_FromCityID = 1, RTM_ToCityID = 2 };
            MethodInfo keyPress = typeof(Control).GetMethod("OnKeyPress", BindingFlags.Instance | BindingFlags.NonPublic);
            using (var booking = new Form { Size = new System.Drawing.Size(900, 600) })
            {
                booking.Show();
                Application.DoEvents();
                SetActiveWindow(booking);
                frmHoldLog log = null;
                try
                {
                    log = new frmHoldLog(trip);
                    log.Show();
                    Application.DoEvents();
                    ComboBox routes = Field<ComboBox>(log, "cmbRoute");
                    string[] all = routes.Items.Cast<DataRowView>().Select(r => r["RT_Name"].ToString()).ToArray();
                    Assert.Contains("MP - Mumbai - Pune", all);
                    foreach (char key in "zq\b")
                        keyPress.Invoke(routes, new object[] { new KeyPressEventArgs(key) });
                    Assert.Equal(all, routes.Items.Cast<DataRowView>().Select(r => r["RT_Name"].ToString()).ToArray());
                }
                finally
                {
                    SetActiveWindow(null);
                    log?.Close();
                    ITSDatabase.ds_RTPickUpDrop = loaded;
                }
            }
        }

        // The trip's holds of today that were not printed are listed; the printed one is of another time.
        [Fact]
        public void Hold_log_lists_the_trips_holds_by_print_status()
        {
            Assert.Equal("", Search(false, out DataTable listed));
            Assert.Equal(1, listed.Rows.Count);
            Assert.Equal("21", listed.Rows[0]["TH_SeatNo"].ToString());
            Assert.Equal("counter", listed.Rows[0]["HoldBy"].ToString());

            Assert.Contains("No record found.", Search(true, out listed));
            Assert.Null(listed);
        }
    }
}
