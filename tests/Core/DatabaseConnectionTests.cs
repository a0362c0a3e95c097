using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Net.Sockets;
using System.Reflection;
using Xunit;

namespace TelsaRio.Tests.Core
{
    // The program's connection to its database, against the stand-in stubs/SqlServer on
    // 127.0.0.1:1433 (.ci/run starts it before the tests).
    public class DatabaseConnectionTests
    {
        // The test host reads its own config, not TelsaRio.exe.config: the host and catalog are
        // taken from the program's settings file here, as AppShared does at the program's start.
        // Returns the connection string ITSDatabase builds from them, once SqlClient has taken it
        // (else GetConnection would stop on its Retry/Cancel message).
        private static string UseProgramSettings()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            using (var probe = new TcpClient())
            {
                Assert.True(probe.ConnectAsync("127.0.0.1", 1433).Wait(5000), "stubs/SqlServer is not running on 127.0.0.1:1433");
            }
            string connectionString = (string)typeof(ITSDatabase).GetProperty("ConnectionString", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null);
            new SqlConnection(connectionString).Dispose();
            return connectionString;
        }

        // The connection string that ITSDatabase builds from the settings is one Mono's SqlClient
        // takes (no Asynchronous Processing, a number for Connection Timeout), and GetConnection
        // opens it on the stand-in.
        [Fact]
        public void Connection_built_from_the_settings_opens_on_the_stand_in()
        {
            var builder = new SqlConnectionStringBuilder(UseProgramSettings());
            Assert.Equal("127.0.0.1,1433", builder.DataSource);
            Assert.Equal(15, builder.ConnectTimeout);

            SqlConnection con = ITSDatabase.GetConnection();
            Assert.Equal(ConnectionState.Open, con.State);
            ITSDatabase.CloseAndDisposeConnection(con);
            Assert.Equal(ConnectionState.Closed, con.State);
        }

        // The login's procedure through the program's own helpers: the seeded user is found with
        // the right password and not with a wrong one.
        [Fact]
        public void VerifyLogin_finds_the_user_only_with_the_right_password()
        {
            UseProgramSettings();
            DataTable user = ITSDatabase.VerifyLogin(1, 1, "counter", "counter123");
            Assert.Equal(1, user.Rows.Count);
            Assert.Equal("Counter Clerk", user.Rows[0]["FullName"]);

            Assert.Equal(0, ITSDatabase.VerifyLogin(1, 1, "counter", "wrong").Rows.Count);
        }

        // The branch list that GenerateBranchMaster returns (both overloads) still shows every
        // branch in its default view once the current branch's auto-delete timing is read from it.
        [Fact]
        public void Branch_master_view_lists_every_branch()
        {
            var settings = ConfigurationManager.OpenExeConfiguration(typeof(ITSDatabase).Assembly.Location).AppSettings.Settings;
            AppShared.CurrentDatabase.HostName = settings["DatabaseHost"].Value;
            AppShared.CurrentDatabase.Name = settings["DatabaseName"].Value;
            AppShared.Branch_Id = 1;
            foreach (DataSet branches in new[] { ITSDatabase.GenerateBranchMaster(1), ITSDatabase.GenerateBranchMaster(1, 1, 1) })
            {
                Assert.Equal(2, branches.Tables["Table1"].Rows.Count);
                Assert.Equal(2, branches.Tables["Table1"].DefaultView.Count);
            }
        }
    }
}
