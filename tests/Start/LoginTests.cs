using System;
using System.Configuration;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace TelsaRio.Tests.Start
{
    // The login window as Program.Main opens it, against the stand-in stubs/SqlServer on
    // 127.0.0.1 at the port of the DatabaseHost setting (1433; .ci/run starts it before the tests; its seed registers this PC's name).
    public class LoginTests
    {
        internal static void UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSLogin).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            using (var probe = new TcpClient())
            {
                // Without the database the program's own answer to a failed connection ends the
                // process, the test host with it.
                string port = settings["DatabaseHost"].Value.Split(',')[1];
                Assert.True(probe.ConnectAsync("127.0.0.1", int.Parse(port)).Wait(5000), "stubs/SqlServer is not running on 127.0.0.1:" + port);
            }
        }

        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(owner);
        }

        // Runs the action with a timer that answers the program's dialogs: each message box's
        // text is kept and the box closed; other dialogs go to the handler given.
        internal static string Answering(Action action, Func<Form, bool> dialog = null)
        {
            string shown = "";
            ITSMessage seen = null;
            int waited = 0;
            using (var timer = new Timer { Interval = 300 })
            {
                timer.Tick += (s, e) =>
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form is ITSMessage message && message.Visible)
                        {
                            // Its Load pumps messages before it sets the text: read it once set
                            // (or after some ticks, for a message that has none).
                            if (seen != message || (message.lblMessage.Text == "" && ++waited < 20))
                            {
                                if (seen != message) waited = 0;
                                seen = message;
                                return;
                            }
                            shown += message.lblMessage.Text + "\n";
                            message.Close();
                            return;
                        }
                    }
                    foreach (Form form in Application.OpenForms)
                    {
                        if (form.Visible && dialog != null && dialog(form))
                            return;
                    }
                };
                timer.Start();
                action();
                Application.DoEvents();
                timer.Stop();
            }
            return shown;
        }

        // Closing the login window or the booking window it opened ends the process
        // (ITSLogin_FormClosed): the window is let go of without that handler.
        internal static void CloseQuietly(Form form, ITSLogin login)
        {
            MethodInfo exit = typeof(ITSLogin).GetMethod("ITSLogin_FormClosed", BindingFlags.Instance | BindingFlags.NonPublic);
            form.FormClosed -= (FormClosedEventHandler)Delegate.CreateDelegate(typeof(FormClosedEventHandler), login, exit);
            form.Hide();
            form.Dispose();
        }

        internal static ITSLogin OpenLogin()
        {
            ITSLogin login = null;
            Answering(() => { login = new ITSLogin(); login.Show(); });
            return login;
        }

        internal static string Login(ITSLogin login, string user, string password, Func<Form, bool> dialog = null)
        {
            Field<TextBox>(login, "txtUserName").Text = user;
            Field<TextBox>(login, "txtPassword").Text = password;
            Field<CheckBox>(login, "chkConsent").Checked = true;
            return Answering(() => Field<Button>(login, "btnLogin").PerformClick(), dialog);
        }

        // On the registered PC the window's load code picks the branch of the registration; a
        // wrong password is told in the program's message box and the window stays.
        [Fact]
        public void Login_window_shows_the_registered_branch_and_refuses_a_wrong_password()
        {
            UseProgramSettings();
            ITSLogin login = OpenLogin();
            Assert.Equal("Mumbai Central", Field<ComboBox>(login, "cmbRegisteredBranch").Text);

            string shown = Login(login, "counter", "wrong");
            Assert.Contains("Your username and password do not match.", shown);
            Assert.True(login.Visible);
            CloseQuietly(login, login);
        }

        // Remember me: the file beside the exe (AppShared.FNAME, encrypted with
        // KeyFileDecryptionKEY) fills user name and password at the next start.
        [Fact]
        public void Remember_me_file_fills_the_login()
        {
            UseProgramSettings();
            string file = AppDomain.CurrentDomain.BaseDirectory + AppShared.FNAME;
            File.WriteAllText(file, AppShared.EncryptString("counter" + "-ITS-" + "counter123", AppShared.KeyFileDecryptionKEY) + Environment.NewLine);
            try
            {
                ITSLogin login = OpenLogin();
                Assert.Equal("counter", Field<TextBox>(login, "txtUserName").Text);
                Assert.Equal("counter123", Field<TextBox>(login, "txtPassword").Text);
                Assert.True(Field<CheckBox>(login, "chkRememberMeWindowsServer").Checked);
                CloseQuietly(login, login);
            }
            finally
            {
                File.Delete(file);
            }
        }

        // A user whose login asks for the e-mailed OTP gets the OTP window; a wrong OTP is told
        // and, the window cancelled, the login stays open for another try.
        [Fact]
        public void Login_OTP_refuses_a_wrong_code()
        {
            UseProgramSettings();
            ITSLogin login = OpenLogin();
            bool otpShown = false, wrongTried = false;
            string shown = Login(login, "otpuser", "otp123", form =>
            {
                if (!(form is frmVerifyLoginOTP otp))
                    return false;
                otpShown = true;
                // Clicked after this tick returns: the click opens a modal message of its own.
                if (!wrongTried)
                {
                    wrongTried = true;
                    Field<TextBox>(otp, "txtVerifyOTP").Text = "not-it";
                    otp.BeginInvoke((Action)(() => Field<Button>(otp, "btnVerifyOTP").PerformClick()));
                }
                else
                {
                    otp.BeginInvoke((Action)(() => Field<Button>(otp, "btnCancel").PerformClick()));
                }
                return true;
            });
            Assert.True(otpShown);
            Assert.Contains("Invalid OTP", shown);
            Assert.True(Field<Button>(login, "btnLogin").Enabled);
            CloseQuietly(login, login);
        }

        // The booking's OTP window (frmVerifyOTP) whose code could not be sent (no OTP row for the
        // phone) refuses an empty code and lets the user ask for a code again.
        [Fact]
        public void Booking_OTP_refuses_an_empty_code_when_none_was_sent()
        {
            UseProgramSettings();
            var ticket = new TelsaRio.Class.Properties.PROP_SaveTicket { JM_Phone1 = "9800000001" };
            DialogResult result = DialogResult.None;
            bool resendEnabled = false;
            string shown = Answering(() =>
            {
                using (var otp = new frmVerifyOTP(ticket))
                {
                    otp.Show();
                    var send = Field<System.ComponentModel.BackgroundWorker>(otp, "bgwResendOTP");
                    DateTime end = DateTime.Now.AddSeconds(20);
                    while (send.IsBusy && DateTime.Now < end)
                    {
                        Application.DoEvents();
                        System.Threading.Thread.Sleep(50);
                    }
                    resendEnabled = Field<Button>(otp, "btnResendOTP").Enabled;
                    typeof(Control).GetMethod("OnClick", BindingFlags.Instance | BindingFlags.NonPublic)
                        .Invoke(Field<Button>(otp, "btnVerifyOTP"), new object[] { EventArgs.Empty });
                    result = otp.DialogResult;
                }
            });
            Assert.NotEqual(DialogResult.OK, result);
            Assert.Contains("Invalid OTP", shown);
            Assert.True(resendEnabled);
        }

        // The web sign-in link on URLName carries the user's name and password encrypted with
        // TimeSta, whole, also when their text has a Z in it (as it has with this TimeSta).
        [Fact]
        public void Sign_in_link_carries_the_name_and_password_whole()
        {
            UseProgramSettings();
            const string timeSta = "sign-in key 22";
            Assert.Contains("Z", AppShared.EncryptString("counter", timeSta));
            var port = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            port.Start();
            string url = "http://127.0.0.1:" + ((System.Net.IPEndPoint)port.LocalEndpoint).Port + "/";
            port.Stop();
            string signIn = null;
            var listener = new System.Net.HttpListener();
            listener.Prefixes.Add(url);
            listener.Start();
            listener.BeginGetContext(ar =>
            {
                var context = listener.EndGetContext(ar);
                signIn = Uri.UnescapeDataString(context.Request.RawUrl);
                context.Response.Close();
            }, null);
            string[] saved = null;
            Form booking = null;
            try
            {
                saved = AppVersion("SELECT AV_URLName, AV_TimeSta FROM tblAppVersion WHERE CM_CompanyID = 1", null, null);
                AppVersion("UPDATE tblAppVersion SET AV_URLName = @url, AV_TimeSta = @key WHERE CM_CompanyID = 1", url, timeSta);
                ITSLogin login = OpenLogin();
                Login(login, "counter", "counter123", form =>
                {
                    if (!(form is ITSBooking)) return false;
                    booking = form;
                    form.Hide();
                    return true;
                });
                if (booking != null)
                    CloseQuietly(booking, login);
                CloseQuietly(login, login);
            }
            finally
            {
                if (saved != null)
                    AppVersion("UPDATE tblAppVersion SET AV_URLName = @url, AV_TimeSta = @key WHERE CM_CompanyID = 1", saved[0], saved[1]);
                listener.Close();
            }
            Assert.NotNull(signIn);
            string[] pieces = signIn.TrimStart('/').Split(new[] { "A\u3181\u5927byt" }, StringSplitOptions.None);
            Assert.Equal(6, pieces.Length);
            Assert.Equal(AppShared.EncryptString("counter", timeSta), pieces[0]);
            Assert.Equal(AppShared.EncryptString("counter123", timeSta), pieces[1]);
        }

        private static string[] AppVersion(string sql, string url, string key)
        {
            using (var command = new System.Data.SqlClient.SqlCommand(sql))
            {
                command.Connection = ITSDatabase.GetConnection();
                if (url != null)
                {
                    command.Parameters.AddWithValue("@url", url);
                    command.Parameters.AddWithValue("@key", key);
                }
                System.Data.DataTable table = ITSDatabase.GetDataTable(command);
                return table.Rows.Count > 0 ? new[] { Convert.ToString(table.Rows[0][0]), Convert.ToString(table.Rows[0][1]) } : null;
            }
        }

        // A BRANCH ADMIN user's login asks for the admin sign-in (admin_Signin); once it is given,
        // the login goes on and is written to the login history (sp_InsertLoginHistory and
        // PROC_InsertUserLoginHistory). The booking window it then opens is let go of quietly.
        [Fact]
        public void Branch_admin_signs_in_as_admin_and_the_login_is_written_to_history()
        {
            UseProgramSettings();
            ITSLogin login = OpenLogin();
            bool adminShown = false;
            Form booking = null;
            Login(login, "badmin", "badmin123", form =>
            {
                if (form is frmAdminLogin admin && !adminShown)
                {
                    adminShown = true;
                    Field<TextBox>(admin, "txtLoginUserID").Text = "admin";
                    Field<TextBox>(admin, "txtLoginPassword").Text = "admin123";
                    admin.BeginInvoke((Action)(() => Field<Button>(admin, "btnSubmitLogin").PerformClick()));
                    return true;
                }
                if (form is ITSBooking)
                {
                    booking = form;
                    form.Hide();
                    return true;
                }
                return false;
            });
            if (booking != null)
                CloseQuietly(booking, login);
            CloseQuietly(login, login);
            Assert.True(adminShown);
            Assert.Equal(1, AppShared.dtAdminUserLogin.Rows.Count);
            using (var history = new System.Data.SqlClient.SqlCommand("SELECT LH_LoginType FROM tblLoginHistory WHERE UM_UserID = @UserID"))
            {
                history.Connection = ITSDatabase.GetConnection();
                history.Parameters.AddWithValue("@UserID", AppShared.Branch_User_Id);
                Assert.Equal(1, Convert.ToInt32(ITSDatabase.GetDataTable(history).Rows[0][0]));
            }
            using (var history = new System.Data.SqlClient.SqlCommand("SELECT LoginType FROM tblUserLoginHistory WHERE BranchUserID = @UserID"))
            {
                history.Connection = ITSDatabase.GetConnection();
                history.Parameters.AddWithValue("@UserID", AppShared.Branch_User_Id);
                Assert.NotEmpty(ITSDatabase.GetDataTable(history).Rows);
            }
        }

        // The login's load of route timings (GenerateRouteTimePickupDrop) caches the bus types of
        // the company's trips: Mumbai - Pune at 07:00 runs the seater (2), the others the sleeper (1).
        [Fact]
        public void Route_timings_cache_the_bus_types_of_the_trips()
        {
            UseProgramSettings();
            ITSDatabase.GenerateRouteTimePickupDrop(1, 1);
            Assert.NotEmpty(AppShared.dtBusTypeMaster.Select("BT_BusTypeId = 1"));
            Assert.NotEmpty(AppShared.dtBusTypeMaster.Select("BT_BusTypeId = 2"));
        }

        // An admin with a positive id who is signed in is recorded as the creator of both login
        // history rows (sp_InsertLoginHistory and PROC_InsertUserLoginHistory), not the branch user.
        [Fact]
        public void Login_history_names_the_signed_in_admin_as_its_creator()
        {
            UseProgramSettings();
            int admin = AppShared.Admin_User_Id, branchUser = AppShared.Branch_User_Id;
            try
            {
                AppShared.Admin_User_Id = 1;
                AppShared.Branch_User_Id = 9901;
                ITSDatabase.InsertLoginHistory(AppShared.RegistrationID, 1, 1, 9901, 1, "test");
                ITSDatabase.SetUserLogInHistory(1, "test");
            }
            finally
            {
                AppShared.Admin_User_Id = admin;
                AppShared.Branch_User_Id = branchUser;
            }
            using (var history = new System.Data.SqlClient.SqlCommand("SELECT LH_CreatedBy FROM tblLoginHistory WHERE UM_UserID = 9901 ORDER BY LH_LoginHistoryID DESC"))
            {
                history.Connection = ITSDatabase.GetConnection();
                Assert.Equal(1, Convert.ToInt32(ITSDatabase.GetDataTable(history).Rows[0][0]));
            }
            using (var history = new System.Data.SqlClient.SqlCommand("SELECT USER_ID FROM tblUserLoginHistory WHERE BranchUserID = 9901 ORDER BY ULH_ID DESC"))
            {
                history.Connection = ITSDatabase.GetConnection();
                Assert.Equal(1, Convert.ToInt32(ITSDatabase.GetDataTable(history).Rows[0][0]));
            }
        }
    }
}
