using System.Drawing;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.P2.LoginTests;

namespace TelsaRio.Tests.P2
{
    // The settings window (ITSChangeSetting) as the booking window would open it, with the
    // booking-type colours of its chart, for the logged-in company 1 of the stand-in's seed.
    public class SettingsTests
    {
        // Update saves the exe settings (sp_InsertExeSetting), which the next login's load
        // (ITS_GetRouteTimeForALLXML) reads back, and the QR port (in the registry, as Mono
        // keeps it), which the window shows when it is opened again.
        [Fact]
        public void A_saved_setting_is_read_back_at_the_next_login()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            // The program's NoOfTheme and "Theme" settings (the test host reads its own config).
            AppShared.NoOfTheme = 1;
            SyteVel.ThemeID = 1;
            SyteVel.RoutePopUpNeed = false;
            ITSChangeSetting settings = null;
            Answering(() => { settings = new ITSChangeSetting(new Color[15]); settings.Show(); });
            Field<CheckBox>(settings, "chkRoutePopUp").Checked = true;
            Field<TextBox>(settings, "c8b7a7d734bc6c1195bbfb0c9cb640b63").Text = "COM9";

            string shown = Answering(() => Field<Button>(settings, "UpdateButton").PerformClick());
            Assert.Contains("Setting details updated successfully.", shown);

            SyteVel.RoutePopUpNeed = false;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
            Assert.True(SyteVel.RoutePopUpNeed);
            Answering(() => { settings = new ITSChangeSetting(new Color[15]); settings.Show(); });
            Assert.Equal("COM9", Field<TextBox>(settings, "c8b7a7d734bc6c1195bbfb0c9cb640b63").Text);
            settings.Close();
        }
    }
}
