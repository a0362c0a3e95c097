using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;

namespace TelsaRio.Tests.Web
{
    // The program's calls to the operator's web endpoints, against the stand-in stubs/WebServer at
    // the DomainName setting (127.0.0.1:8085; .ci/run starts it with the root stubs/WebServer/www and
    // the program's SMS_Key setting; it records messages in stubs/WebServer/messages.log, payments in payments.log).
    public class WebEndpointTests
    {
        private static readonly string Site = ConfigurationManager.OpenExeConfiguration(typeof(PRIRITOR).Assembly.Location).AppSettings.Settings["DomainName"].Value + "/";

        private static string Record(string name)
        {
            using (var probe = new TcpClient())
            {
                Assert.True(probe.ConnectAsync("127.0.0.1", new Uri(Site).Port).Wait(5000), "stubs/WebServer is not running at " + Site);
            }
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs", "WebServer")))
                dir = Path.GetDirectoryName(dir);
            return Path.Combine(dir, "stubs", "WebServer", name);
        }

        private static string[] Lines(string file) => File.Exists(file) ? File.ReadAllLines(file) : new string[0];

        // A booking SMS through PRIRITOR.SendMessage: the gateway gets the text the code builds
        // (the SMS provider's query with the numbers and the message), encrypted with SMS_Key.
        [Fact]
        public void SendMessage_reaches_the_SMS_gateway_with_the_text_built()
        {
            string log = Record("messages.log");
            int before = Lines(log).Length;
            AppShared.DomainName_SMS = Site;
            var sms = new PROP_SMS
            {
                URL = "http://sms.provider/", UserName = "u1", UserName_QS = "user", Password = "p1", Password_QS = "pwd",
                MobileNo = "09876543210", MobileNo_QS = "to", Message = "PNR 12 booked", Message_QS = "text", GSM = "ITS", GSM_QS = "sender",
            };

            Assert.True(PRIRITOR.SendMessage(sms));

            string line = Lines(log).Skip(before).Single();
            Assert.Contains("bin/smsapi.aspx\thttp://sms.provider/sendsms.aspx?user=u1&pwd=p1&to=9876543210&text=PNR 12 booked&sender=ITS", line);
        }

        // A gateway that answers every post "still waiting": SendMessage posts again a few times,
        // then gives up and returns false, instead of posting for ever on the clerk's thread.
        [Fact]
        public void SendMessage_gives_up_on_a_gateway_that_keeps_answering_still_waiting()
        {
            // Each failed post is logged to the database.
            Start.LoginTests.UseProgramSettings();
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int posts = 0;
            var gateway = new System.Threading.Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            NetworkStream stream = client.GetStream();
                            var reader = new StreamReader(stream);
                            while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                            System.Threading.Interlocked.Increment(ref posts);
                            byte[] answer = System.Text.Encoding.ASCII.GetBytes("HTTP/1.1 503 Still waiting processing your request\r\nContent-Length: 0\r\nConnection: close\r\n\r\n");
                            stream.Write(answer, 0, answer.Length);
                        }
                    }
                }
                catch (Exception) { }
            }) { IsBackground = true };
            gateway.Start();
            string site = AppShared.DomainName_SMS;
            AppShared.DomainName_SMS = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
            var sms = new PROP_SMS
            {
                URL = "http://sms.provider/", UserName = "u1", UserName_QS = "user", Password = "p1", Password_QS = "pwd",
                MobileNo = "09876543210", MobileNo_QS = "to", Message = "PNR 12 booked", Message_QS = "text", GSM = "ITS", GSM_QS = "sender",
            };
            bool sent = true;
            var send = new System.Threading.Thread(() => sent = PRIRITOR.SendMessage(sms)) { IsBackground = true };
            send.Start();
            bool returned = send.Join(30000);
            listener.Stop();
            send.Join(30000);
            AppShared.DomainName_SMS = site;

            Assert.True(returned, "SendMessage still posting after " + posts + " posts");
            Assert.False(sent);
            Assert.True(posts > 1, "the gateway was posted to " + posts + " times");
        }

        // The IP lookup at the program's start: the login window's worker runs
        // AppShared.IsIConnectionAvail, which probes DomainName + KeyFileLocation and asks
        // DomainName's ipaddress.aspx for the caller's address.
        [Fact]
        public void Login_window_looks_up_the_address_on_the_site()
        {
            Record("messages.log");
            Start.LoginTests.UseProgramSettings();
            AppShared.DomainName = Site;
            AppShared.LiveIP = "";
            ITSLogin login = Start.LoginTests.OpenLogin();
            for (int i = 0; i < 100 && AppShared.LiveIP == ""; i++)
            {
                System.Threading.Thread.Sleep(100);
                Application.DoEvents();
            }
            Start.LoginTests.CloseQuietly(login, login);

            Assert.Equal("127.0.0.1", AppShared.LiveIP);
        }

        // A QR payment through PRIRITOR.SENDQR: the order reaches QRPayURL, which keeps it and
        // answers the QR links the payment window opens (closed here as the clerk would).
        [Fact]
        public void SENDQR_sends_the_order_to_the_QR_gateway()
        {
            string log = Record("payments.log");
            int before = Lines(log).Length;
            // The order is logged in the database (stubs/SqlServer) before the window opens.
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(PRIRITOR).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            AppShared.QRPayURL = Site + "qr";
            var ticket = new PROP_SaveTicket { PM_PickUpTime = "1:10:00 PM:Main Stand", JM_PayableAmount = 550, JM_Phone1 = "9876543210" };
            // On a thread of its own: the QR window's load fails on its timer interval (a hidden value, 0 here),
            // and Mono then leaves that window as the thread's modal context, which later windows on the
            // thread would take as their owner.
            var run = new System.Threading.Thread(() =>
            {
                using (var timer = new Timer { Interval = 500 })
                {
                    timer.Tick += (s, e) => { foreach (Form form in Application.OpenForms.Cast<Form>().ToArray()) if (form.Modal) form.Close(); };
                    timer.Start();
                    PRIRITOR.SENDQR(ticket, "QRPGCreation");
                    timer.Stop();
                }
            });
            run.SetApartmentState(System.Threading.ApartmentState.STA);
            run.Start();
            run.Join();

            string line = Lines(log).Skip(before).First();
            Assert.Contains("\tqr order ", line);
            Assert.Contains("\"PNRAmount\":550.0", line);
        }

        // With the gateway down (the stand-in stopped: nothing listens at DomainName_SMS) the
        // booking SMS is not sent: SendMessage logs the failed call and gives false.
        [Fact]
        public void SendMessage_gives_false_when_the_SMS_gateway_is_down()
        {
            var free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            int port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            AppShared.DomainName_SMS = "http://127.0.0.1:" + port + "/";
            // The failed call is logged in the database (stubs/SqlServer).
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(PRIRITOR).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            var sms = new PROP_SMS
            {
                URL = "http://sms.provider/", UserName = "u1", UserName_QS = "user", Password = "p1", Password_QS = "pwd",
                MobileNo = "09876543210", MobileNo_QS = "to", Message = "PNR 12 booked", Message_QS = "text", GSM = "ITS", GSM_QS = "sender",
            };

            Assert.False(PRIRITOR.SendMessage(sms));
        }

        // A login as the program makes it: the booking window it opens loads the company's data
        // (ITS_GetRouteTimeForALLXML), whose XMLKey row gives the SMS and e-mail domains.
        [Fact]
        public void Login_takes_the_SMS_and_email_domains_of_the_XMLKey_row()
        {
            Start.LoginTests.UseProgramSettings();
            AppShared.DomainName_SMS = AppShared.DomainName_Email = "";
            AppShared.tbl_XMLKey = new DataTable();
            ITSLogin login = Start.LoginTests.OpenLogin();
            Form booking = null;
            int ticks = 0;
            Start.LoginTests.Login(login, "counter", "counter123", form =>
            {
                if (!(form is ITSBooking))
                    return false;
                booking = form;
                if (AppShared.tbl_XMLKey.Rows.Count > 0 || ++ticks > 100)
                    form.Hide();
                return true;
            });
            if (booking != null)
                Start.LoginTests.CloseQuietly(booking, login);
            Start.LoginTests.CloseQuietly(login, login);

            using (var xmlKey = new SqlCommand("SELECT DOMINE_NAME_SMS, DOMINE_NAME_EMAIL FROM tblXMLKey WHERE CM_CompanyID = @CompanyID"))
            {
                xmlKey.Connection = ITSDatabase.GetConnection();
                xmlKey.Parameters.AddWithValue("@CompanyID", 1);
                DataRow row = ITSDatabase.GetDataTable(xmlKey).Rows[0];
                Assert.Equal(row[0].ToString(), AppShared.DomainName_SMS);
                Assert.Equal(row[1].ToString(), AppShared.DomainName_Email);
            }
        }
    }
}
