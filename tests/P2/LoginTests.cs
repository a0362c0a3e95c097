using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.P2
{
    public class LoginTests
    {
        // Opens the login window as Program.Main does; every message box it raises is read and
        // closed. Returns the texts shown.
        private static string OpenLogin(out ITSLogin login)
        {
            string shown = "";
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
                            shown += message.lblMessage.Text + "\n";
                            message.Close();
                            return;
                        }
                    }
                };
                timer.Start();
                login = new ITSLogin();
                login.Show();
                Application.DoEvents();
                timer.Stop();
            }
            return shown;
        }

        private static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // With no database reachable the window's own load code shows its connection message in
        // the program's message box, and the window stays open with empty lists.
        [Fact]
        public void Login_without_database_shows_its_connection_message()
        {
            ITSLogin login;
            string shown = OpenLogin(out login);
            Assert.Contains("CONNECTION TO DOMAIN SERVER", shown);
            Assert.True(login.Visible);
            login.Hide();
        }

        // Remember me: the end of a login (Cargo_login) saves the user, and the next login window
        // fills user name and password from that file.
        [Fact]
        public void Remember_me_fills_the_next_login()
        {
            string file = AppDomain.CurrentDomain.BaseDirectory + AppShared.FNAME;
            ITSLogin first;
            OpenLogin(out first);
            first.Hide();
            AppShared.CurrentUserName = "counter1";
            AppShared.CurrentUserPassword = "pa55";
            Field<CheckBox>(first, "chkRememberMeWindowsServer").Checked = true;
            try
            {
                typeof(ITSLogin).GetMethod("Cargo_login", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(first, null);
            }
            catch (TargetInvocationException)
            {
                // The steps after the file (rights, login history) need the database.
            }
            // Disposing stops the timers CompleteLogin started on the way to the booking window.
            first.Dispose();
            Assert.True(File.Exists(file));

            ITSLogin second;
            OpenLogin(out second);
            second.Hide();
            File.Delete(file);
            Assert.Equal("counter1", Field<TextBox>(second, "txtUserName").Text);
            Assert.Equal("pa55", Field<TextBox>(second, "txtPassword").Text);
        }
    }
}
