using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Booking
{
    // Handlers of the booking window that its designer attaches.
    public class AdminFeedbackPanelTests
    {
        // From the program's start: in the booking window the login opens, the Admin Feed Back link
        // (btnAdminFeedBack_Click, ITSBooking_AdminQuestions.cs) shows the admin feedback panel,
        // which the window starts with hidden.
        [Fact]
        public void AdminFeedBackShowsTheFeedbackPanel()
        {
            UseProgramSettings();
            ITSLogin login = OpenLogin();
            ITSBooking booking = null;
            bool before = true, after = false;
            try
            {
                string shown = Login(login, "counter", "counter123", form =>
                {
                    if (!(form is ITSBooking) || booking != null)
                        return false;
                    booking = (ITSBooking)form;
                    Panel panel = Field<Panel>(booking, "pnlAdminQuestions");
                    LinkLabel link = Field<LinkLabel>(booking, "btnAdminFeedBack");
                    before = panel.Visible;
                    typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    after = panel.Visible;
                    form.Hide();
                    return true;
                });
                Assert.Equal("", shown);
                Assert.False(before);
                Assert.True(after);
            }
            finally
            {
                if (booking != null)
                    CloseQuietly(booking, login);
                CloseQuietly(login, login);
            }
        }
    }
}
