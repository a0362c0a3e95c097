using System;
using System.Drawing;
using System.Reflection;
using System.Runtime.Serialization;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Start
{
    // The settings window (ITSChangeSetting) as the booking window would open it, with the
    // booking-type colours of its chart, for the logged-in company 1 of the stand-in's seed.
    public class SettingsTests
    {
        // Update saves the exe settings (sp_InsertExeSetting) and the chart's text colours
        // (sp_InsertChartForeColor), which the next login's load (ITS_GetRouteTimeForALLXML) and
        // the booking window's load (getBookingTextColor) read back, and the QR port (in the
        // registry, as Mono keeps it), which the window shows when it is opened again.
        [Fact]
        public void A_saved_setting_is_read_back_at_the_next_login()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            // The program's NoOfTheme and "Theme" settings (the test host reads its own config).
            AppShared.NoOfTheme = 1;
            SyteVel.ThemeID = 1;
            SyteVel.RoutePopUpNeed = false;
            SyteVel.ES_IsHTTPS = false;
            ITSChangeSetting settings = null;
            Answering(() => { settings = new ITSChangeSetting(new Color[15]); settings.Show(); });
            Field<CheckBox>(settings, "chkRoutePopUp").Checked = true;
            Field<TextBox>(settings, "txtQrPort").Text = "COM9";
            Field<Label>(settings, "ccdb51cb93a4ac20915e68829197df83d").ForeColor = Color.FromArgb(255, 0, 128);
            Field<Label>(settings, "c25a51237af69664a292e1c9a2dcf97e5").ForeColor = Color.FromArgb(1, 2, 3);

            string shown = Answering(() => Field<Button>(settings, "UpdateButton").PerformClick());
            Assert.Contains("Setting details updated successfully.", shown);

            SyteVel.RoutePopUpNeed = false;
            AppShared.BookingChartTextColor = null;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            Assert.True(SyteVel.RoutePopUpNeed);
            // The booking window's load reads them (it touches only shared state: no window is built).
            typeof(ITSBooking).GetMethod("getBookingTextColor", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(FormatterServices.GetUninitializedObject(typeof(ITSBooking)), null);
            Assert.Equal("255000128", AppShared.BookingChartTextColor[0]);
            Assert.Equal("001002003", AppShared.BookingChartTextColor[7]);
            Answering(() => { settings = new ITSChangeSetting(new Color[15]); settings.Show(); });
            Assert.Equal("COM9", Field<TextBox>(settings, "txtQrPort").Text);
            // The stand-in's row goes back to no route pop-up, as seeded, for the logins of other tests.
            Field<CheckBox>(settings, "chkRoutePopUp").Checked = false;
            Answering(() => Field<Button>(settings, "UpdateButton").PerformClick());
        }

        // The booking window's Settings button opens the settings window with the chart legend,
        // and its Branch User button the branch-user window, whose lists (read from the stored
        // branch files, none on this PC) hold the "None" rows its code puts in their place; the
        // branch list then selects the login's branch, which is not in it (no selection).
        [Fact]
        public void Booking_window_buttons_open_settings_and_branch_users()
        {
            UseProgramSettings();
            AppShared.NoOfTheme = 1;
            SyteVel.ThemeID = 1;
            AppShared.XmlSourceMemory = false;
            AppShared.BookingChartTextColor = new string[16];
            string seen = "";
            MethodInfo click = typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic);
            using (ITSBooking booking = new ITSBooking())
            {
                Func<Form, bool> close = form =>
                {
                    if (form is ITSChangeSetting)
                        seen += "settings;";
                    else if (form is frmbranchuser)
                        seen += ((frmbranchuser)form).cmbBranchName.Text + "/" + ((frmbranchuser)form).cmbBranchUser.Text + ";";
                    else
                        return false;
                    form.Close();
                    return true;
                };
                Answering(() => click.Invoke(Field<Button>(booking, "btnSettings"), new object[] { EventArgs.Empty }), close);
                Answering(() => click.Invoke(Field<Button>(booking, "btnBranchUser"), new object[] { EventArgs.Empty }), close);
            }
            Assert.Equal("settings;/None;", seen);
            Assert.Equal(-1, AppShared.PBI_UM_UserID);
        }
    }
}
