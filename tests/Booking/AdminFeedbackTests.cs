using System.Data.SqlClient;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Booking
{
    // The booking window's admin feedback, against the questions and executives of
    // stubs/SqlServer/34_admin_feedback.sql.
    public class AdminFeedbackTests
    {
        static int SavedAnswers()
        {
            using (var command = new SqlCommand("SELECT count(*) FROM tblUserAdminFeedBack WHERE EM_ID = 102 AND AFM_ID = 3 AND AFM_Answer = 'Dirty'", ITSDatabase.GetConnection()))
                return System.Convert.ToInt32(command.ExecuteScalar());
        }

        // From the program's start: Admin Feed Back loads and builds the questions; with conductor
        // Sunil Naik looked up (Submit), a comment that is not his name is refused, his name saves
        // one row an answer (the Cancel button, btnCloseAdminvFeedBack_Click).
        [Fact]
        public void AdminFeedBackSavesTheAnswersForTheConductorNamed()
        {
            UseProgramSettings();
            int before = SavedAnswers();
            ITSLogin login = OpenLogin();
            ITSBooking booking = null;
            string wrongName = null, rightName = null;
            int ticks = 0;
            try
            {
                Login(login, "counter", "counter123", form =>
                {
                    if (!(form is ITSBooking))
                        return false;
                    // Once only: the feedback's own message boxes pump this timer again.
                    if (rightName != null)
                        return true;
                    if (booking == null)
                    {
                        booking = (ITSBooking)form;
                        LinkLabel link = Field<LinkLabel>(booking, "btnAdminFeedBack");
                        typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic)
                            .Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                    }
                    // The questions are built once GetAdminFbQuestions has loaded them.
                    Control Find(string name) => booking.Controls.Find(name, true).FirstOrDefault();
                    if (Find("F_Cancel") == null && ++ticks < 60)
                        return true;
                    Field<ComboBox>(booking, "cmbConductor").SelectedValue = 102;
                    ((RadioButton)Find("Opt3_rdo2")).Checked = true;
                    ((Button)Find("F_Submit")).PerformClick();
                    Find("T_Comment").Text = "Sunil";
                    wrongName = Answering(() => ((Button)Find("F_Cancel")).PerformClick());
                    Find("T_Comment").Text = "Sunil Naik";
                    rightName = Answering(() => ((Button)Find("F_Cancel")).PerformClick());
                    form.Hide();
                    return true;
                });
                Assert.Equal("Please Enter Conductor id Properly!\n", wrongName);
                Assert.Equal("Responces saved scussesfully!\n", rightName);
                Assert.Equal(before + 1, SavedAnswers());
                Assert.False(Field<Panel>(booking, "pnlAdminQuestions").Visible);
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
