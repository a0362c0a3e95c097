using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Xunit;
using static TelsaRio.Tests.Start.LoginTests;

namespace TelsaRio.Tests.Reports
{
    // The GST detail and ID proof windows the booking window opens for a booking (frmFetchGSTDetail,
    // frmFetchIdProof), over the state and ID proof lists the login loads from the stand-in stubs/SqlServer.
    [Collection("Report windows")]
    public class GstAndIdProofTests
    {
        private static void LoginLists()
        {
            UseProgramSettings();
            AppShared.Company_Id_Session = 1;
            AppShared.Branch_Id = 1;
            AppShared.Branch_User_Id = 11;
            ITSDatabase.ITS_GetRouteTimeForALLXML();
        }

        private static string AddGst(PROP_GST gst, string state, string name, string number)
        {
            var form = new frmFetchGSTDetail(ref gst);
            try
            {
                form.Show();
                Application.DoEvents();
                ComboBox states = Field<ComboBox>(form, "cmbStateGST");
                states.SelectedIndex = states.FindStringExact(state);
                Field<TextBox>(form, "txtGSTRegName").Text = name;
                Field<TextBox>(form, "txtGSTRegNo").Text = number;
                return Answering(() => Field<Button>(form, "cmdAdd").PerformClick());
            }
            finally
            {
                form.Dispose();
            }
        }

        // The GST details are handed back with the state's id; a short number is refused.
        [Fact]
        public void Gst_detail_is_taken_for_a_state_and_a_full_number()
        {
            LoginLists();
            var gst = new PROP_GST();
            Assert.Contains("Invalid GST Registration No.", AddGst(gst, "Goa", "Telsa Travels", "30AAACT1234"));
            Assert.Equal(0, gst.GST_StateID);

            Assert.Equal("", AddGst(gst, "Goa", "Telsa Travels", "30AAACT1234A1Z5"));
            Assert.Equal(2, gst.GST_StateID);
            Assert.Equal("30AAACT1234A1Z5", gst.GST_RegNo);
        }

        // Opens the window for the booking's seats (as ITSBooking.ModifyClick lists them), gives each row a
        // passport number and presses OK: the proofs handed back (seat||proof id||number, "]"
        // between seats).
        private static string ProofsOfSeats(string seats, int rows, prop_DIProof proof)
        {
            AppShared.IDProofString = "";
            AppShared.journeySeats1 = seats;
            var form = new frmFetchIdProof(ref proof);
            try
            {
                form.Show();
                Application.DoEvents();
                for (int i = 0; i < rows; i++)
                {
                    var kind = (ComboBox)form.Controls["cb1i" + i];
                    kind.SelectedIndex = kind.FindStringExact("Passport");
                    ((TextBox)form.Controls["tb1i" + i]).Text = "P" + (i + 1);
                }
                Field<Button>(form, "btnOk").PerformClick();
                return AppShared.IDProofString;
            }
            finally
            {
                form.Dispose();
            }
        }

        // Every seat of the booking gets a row and its proof, both for a new booking and for one
        // whose proof was taken before.
        [Fact]
        public void Id_proof_of_each_seat_is_taken()
        {
            LoginLists();
            ITSCompanySetting.OS_IsAskIDProof = true;
            Assert.Equal("11||3||P1]12||3||P2",
                ProofsOfSeats("11, 12, ", 2, new prop_DIProof { IDPRoofID = "", SeatNo = "", CardNumber = "" }));
            Assert.Equal("11||3||P1]12||3||P2]13||3||P3",
                ProofsOfSeats("11, 12, 13, ", 3, new prop_DIProof { IDPRoofID = "3", SeatNo = "11", CardNumber = "P1" }));
        }

        // The proof of the booking's seat is kept as seat||proof id||number; a missing number is refused.
        [Fact]
        public void Id_proof_of_a_seat_is_taken_with_its_number()
        {
            LoginLists();
            ITSCompanySetting.OS_IsAskIDProof = true;
            AppShared.IDProofString = "";
            AppShared.journeySeats1 = "11, ";
            var proof = new prop_DIProof { IDPRoofID = "", SeatNo = "", CardNumber = "" };
            var form = new frmFetchIdProof(ref proof);
            try
            {
                form.Show();
                Application.DoEvents();
                var kind = (ComboBox)form.Controls["cb1i0"];
                kind.SelectedIndex = kind.FindStringExact("Passport");
                Assert.Contains("Please Enter ID Proof No !", Answering(() => Field<Button>(form, "btnOk").PerformClick()));
                Assert.Equal("", AppShared.IDProofString);

                ((TextBox)form.Controls["tb1i0"]).Text = "P1234567";
                Field<Button>(form, "btnOk").PerformClick();
                Assert.Equal("11||3||P1234567", AppShared.IDProofString);
            }
            finally
            {
                form.Dispose();
            }
        }
    }
}
