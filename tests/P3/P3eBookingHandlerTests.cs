using System.Data;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.P2.LoginTests;

namespace TelsaRio.Tests.P3
{
    // Handlers of the booking window that its designer attaches (issue 16).
    public class P3eBookingHandlerTests
    {
        // The Admin Feed Back link (btnAdminFeedBack_Click, ITSBooking_AdminQuestions.cs) shows the
        // admin feedback panel, which the window starts with hidden.
        [Fact]
        public void P3eAdminFeedBackShowsTheFeedbackPanel()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            AppShared.dtAdminUserLogin = new DataTable();
            using (ITSBooking booking = new ITSBooking())
            {
                booking.Show();
                Panel panel = Field<Panel>(booking, "pnlAdminQuestions");
                Assert.False(panel.Visible);

                LinkLabel link = Field<LinkLabel>(booking, "btnAdminFeedBack");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                    .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });

                Assert.True(panel.Visible);
            }
        }
    }
}
