using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Fields and controls of the PNR details window that its code uses and no designer declares.
    /// </summary>
    public partial class ITSPNRDetails : Form
    {
        private Button btnCancelTicket = new Button();
        private Button btnModify = new Button();
        private Button btnPrintTicket = new Button();
        private Button btnReprint = new Button();
        private Button btnSave = new Button();
        private Button btnVoid = new Button();
        private Panel c0139480c7abae9d55665dff1ebab3d3d = new Panel();
        private Panel c074932f32cfdcf470b6afc143dcc6f2c = new Panel();
        private Label c09f37c6e62ada3f1fdf73cbbdbb3308c = new Label();
        private Label c20d939cc6d911449d156d76898f1aa79 = new Label();
        private Label c242bf16cc01ca7cf843cb6e28d257d82 = new Label();
        private Label c2d29f7293837b5d6f44f20e8a0749ec4 = new Label();
        private DataGridView c387531bacff86b18fdba21ee515cced7 = new DataGridView();
        private Label c411204ce4f77e77de978f6b694aa454d = new Label();
        private Label c4ae63d37c719112bad23a445203a21ad = new Label();
        private Label c5d1231051b1337e8c327afed07813d3c = new Label();
        private Button c5e88dd4009c1a42974db845c68cc3b20 = new Button();
        private DataTable c66da1c5ad01e080ff6e9f894aaee4c72 = new DataTable();
        private Panel c682d5992e58e3653af9c4734fbd2cfaf = new Panel();
        private Label c70dbf4e701c6c9e12977b2070c779581 = new Label();
        private ComboBox c782fc841f6b824371b0477bb7d26ca45 = new ComboBox();
        private Label c7fb09d793dcf889c363cf4396c4bc1c8 = new Label();
        private Panel c921e1bf1675af66aedc0993033291bc6 = new Panel();
        private ComboBox cb0ea5be89722088bc75356c9c43523c9 = new ComboBox();
        private Button cc1c2537776db6183c531c684af40b489 = new Button();
        private Panel cc5960357e740e6db8f32ff8b3ba4f699 = new Panel();
        private Label ce0c234623a8e355b556f65a71e95e9c1 = new Label();
        private CheckBox ce4c8b4b0defd1da32c221da5620e2b61 = new CheckBox();
        private int cf5b4aedf8d497c39d764d2deee116d47;
        private Button cf6201cee3840db8de34eeae70232275a = new Button();
        private ComboBox cmbPickup = new ComboBox();
        private int companyId;
        private Label lblAgent = new Label();
        private Label lblBookedBy = new Label();
        private Label lblBookingCategory = new Label();
        private Label lblBookingDate = new Label();
        private Label lblBookingType = new Label();
        private Label lblBranch = new Label();
        private Label lblBusType = new Label();
        private Label lblClassCode = new Label();
        private Label lblCompanyName = new Label();
        private Label lblDepartureTime = new Label();
        private Label lblFormSubmitPlace = new Label();
        private Label lblFromCity = new Label();
        private Label lblFromTo = new Label();
        private Label lblJourneyDate = new Label();
        private Label lblOcbrStatus = new Label();
        private Label lblPnrNo = new Label();
        private Label lblRoute = new Label();
        private Label lblRouteTime = new Label();
        private Label lblSeats = new Label();
        private Label lblToCity = new Label();
        private Label lblTotalFare = new Label();
        private Label lblVoidBy = new Label();
        private Label lblVoidDate = new Label();
        private Label lblVoidReason = new Label();
        private Label lblVoidRemarks = new Label();
        private ListView lvwPassengers = new ListView();
        private Panel pnlVoid = new Panel();
        private TextBox txtEmail = new TextBox();
        private TextBox txtPassengerName = new TextBox();
        private TextBox txtPhone = new TextBox();
        private TextBox txtRemarks = new TextBox();
        private TextBox txtStationAddress = new TextBox();
        private TextBox txtStationContact = new TextBox();
        private TextBox txtStationEmergency = new TextBox();
        private TextBox txtStationInCharge = new TextBox();

        /// <summary>The reservation rows that DisplayReservationDetail fetched.</summary>
        private DataTable pnrTable => dtbReservation;

        private System.ComponentModel.IContainer c07526ae4f4ed817167a84f1216e2b29c => components;

        private void ITSPNRDetails_Load(object sender, EventArgs e)
        {
            FillPnrDetails();
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            DisplayReservationDetail(intPNRNo);
        }

        /// <summary>Hides the trip detail panel that ShowDetails_Click shows.</summary>
        private void cab86636aec37514bb036f014444cd6de()
        {
            c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
        }
    }

    /// <summary>Column names of the PNR statistics rows.</summary>
    public static class ITSSeatTranDb
    {
        public const string F_BusBookingID = "F_BusBookingID";
    }

    public static class TelsaRioBookingDb
    {
        public const string F_BranchCancel_EmployeeID = "F_BranchCancel_EmployeeID";
        public const string F_View_PrintCancelID = "F_View_PrintCancelID";
        public const string F_Location_NM = "F_Location_NM";
        public const string F_BusBTime = "F_BusBTime";
    }

    public static class ITSBranchDb
    {
        public const string F_BranchNm = "F_BranchNm";
    }

    public static class ITSEmployeeDb
    {
        public const string F_FirstNm = "F_FirstNm";
    }
}
