using System;
using System.Data;
using System.Data.SqlClient;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Core
{
    // ITSDatabase's jobs of the booking window (report, sub-routes) through the program's own
    // calls, against the stand-in stubs/SqlServer.
    public class DatabaseJobsTests
    {
        // Runs a statement on the stand-in and gives the first column of its first row.
        private static object Scalar(string sql, int pnrNo = 0)
        {
            using (SqlConnection connection = ITSDatabase.GetConnection())
            using (var command = new SqlCommand(sql, connection))
            {
                command.Parameters.AddWithValue("@PNR", pnrNo);
                return command.ExecuteScalar();
            }
        }

        // With the admin signed in (frmAdminLogin keeps admin_Signin's row), Reported's transfer of
        // a PNR's seat reaches its procedure: the seat is reported by the counter user under that
        // admin (id 1), and the transfer says so. The journey date goes as Reported sends it,
        // "yyyy-MM-dd" text.
        [Fact]
        public void Transfer_to_reported_with_an_admin_signed_in_reports_the_seat_under_that_admin()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            AppShared.dtAdminUserLogin = ITSDatabase.AdminLogin_Verify("admin", "admin123");
            try
            {
                Assert.Equal(1, AppShared.dtAdminUserLogin.Rows.Count);
                int pnrNo = Convert.ToInt32(Scalar("INSERT INTO tblBooking (CM_CompanyID, RM_RouteID, RT_RouteTimeID, CD_SeatCode, TKTM_TicketStatus) "
                    + "VALUES (1, 1, 1, '21', 'CONFIRM'); SELECT max(JM_PNRNO) FROM tblBooking"));
                bool reported = false;
                string newSeatList = "";
                string shown = Answering(() => reported = ITSDatabase.TransferToReported(1, pnrNo, DateTime.Today.AddDays(20).ToString("yyyy-MM-dd"), 1, 1, "21", -1, ref newSeatList));
                Assert.Equal("", shown);
                Assert.True(reported);
                Assert.Equal("21 by 11 under 1", Scalar("SELECT CD_SeatCode || ' by ' || BUM_BranchUserID || ' under ' || AM_AgentID FROM tblReportedSeat WHERE JM_PNRNO = @PNR", pnrNo));
            }
            finally
            {
                AppShared.dtAdminUserLogin = new DataTable();
            }
        }

        // The extra sub-route cities the login loads (ITSLoading, ITSLogin's worker) are those set
        // for the branch user on the company's routes from or to the branch's city: Mapusa, set for
        // the counter user (11) on Mumbai - Panaji, for a Mumbai branch; none for another user.
        [Fact]
        public void Extra_sub_routes_are_the_branch_users_cities_on_routes_of_the_branchs_city()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_CityId = 1;
            Scalar("DELETE FROM tblMenuExtraSubroutes WHERE CityID = 4 AND BUM_BranchUserId = 11; INSERT INTO tblMenuExtraSubroutes VALUES (1, 2, 4, 11)");
            try
            {
                AppShared.Branch_User_Id = 11;
                DataTable cities = ITSDatabase.GET_ExtraSubRoute();
                Assert.Equal("Mapusa", cities.Rows.Count == 1 ? cities.Rows[0]["CityName"] : cities.Rows.Count);
                AppShared.Branch_User_Id = 12;
                Assert.Equal(0, ITSDatabase.GET_ExtraSubRoute().Rows.Count);
            }
            finally
            {
                // The counter user's later logins load the seed's sub-routes, not this one.
                Scalar("DELETE FROM tblMenuExtraSubroutes WHERE CityID = 4 AND BUM_BranchUserId = 11");
            }
        }
    }
}
