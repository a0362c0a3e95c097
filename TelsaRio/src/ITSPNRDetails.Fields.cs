/*
 * Declares the controls and data fields that the PNR details window uses beyond its designer
 * layout, plus small static classes that hold column-name strings. Each control is created by a
 * field initializer, so it exists before any constructor body runs. On Load the window fills its
 * PNR details, and each refresh-timer tick fetches the reservation again for intPNRNo. pnrTable
 * and componentContainer are read-only aliases of dtbReservation and components, so they return
 * whatever those fields hold at the moment they are read.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Fields and controls of the PNR details window that its code uses outside the designer.
    /// </summary>
    public partial class ITSPNRDetails : Form
    {
        /// <summary>
        /// These controls are created with default text, size and location, and this file neither
        /// adds them to a container nor attaches any handler to them.
        /// </summary>
        private Button btnCancelTicket = new Button();
        private Button btnModify = new Button();
        private Button btnPrintTicket = new Button();
        private Button btnReprint = new Button();
        private Button btnSave = new Button();
        private Button btnVoid = new Button();
        private Panel c0139480c7abae9d55665dff1ebab3d3d = new Panel();
        private Panel c074932f32cfdcf470b6afc143dcc6f2c = new Panel();
        private Label c09f37c6e62ada3f1fdf73cbbdbb3308c = new Label();
        private Label lblTicketNo = new Label();
        private Label c242bf16cc01ca7cf843cb6e28d257d82 = new Label();
        private Label lblBusName = new Label();
        private DataGridView dgvRouteStops = new DataGridView();
        private Label lblBusBTime = new Label();
        private Label lblLocationName = new Label();
        private Label lblPhone1 = new Label();
        private Button btnSaveEntry = new Button();
        /// <summary>
        /// Starts as an empty table with no columns or rows, so reading a column by name, such as
        /// ITSSeatTranDb.F_BusBookingID, fails until a schema is loaded into it.
        /// </summary>
        private DataTable dtPnrStatistics = new DataTable();
        private Panel pnlClose = new Panel();
        private Label c70dbf4e701c6c9e12977b2070c779581 = new Label();
        private ComboBox cmbChangePickup = new ComboBox();
        private Label lblEmployeeName = new Label();
        private Panel c921e1bf1675af66aedc0993033291bc6 = new Panel();
        private ComboBox cmbBranchName = new ComboBox();
        private Button btnReprintedBy = new Button();
        private Panel pnlCounterDetails = new Panel();
        private Label ce0c234623a8e355b556f65a71e95e9c1 = new Label();
        private CheckBox chkChangePickup = new CheckBox();
        /// <summary>
        /// busBookingId and companyId start at 0 until something assigns them.
        /// </summary>
        private int busBookingId;
        private Button btnCancelledBy = new Button();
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

        /// <summary>
        /// Expression-bodied, so it reads components again on each access and returns whatever that
        /// field holds at that moment.
        /// </summary>
        private System.ComponentModel.IContainer componentContainer => components;

        private void ITSPNRDetails_Load(object sender, EventArgs e)
        {
            // The details are filled on each Load, which the form raises before it is first shown.
            FillPnrDetails();
        }

        private void timerRefresh_Tick(object sender, EventArgs e)
        {
            // Re-reads the reservation for whatever intPNRNo holds at each tick, so changing
            // intPNRNo switches which booking the next tick loads.
            DisplayReservationDetail(intPNRNo);
        }

        /// <summary>Hides the trip detail panel that ShowDetails_Click shows.</summary>
        private void HideTripDetails()
        {
            // Only the panel's visibility changes; the panel and its contents stay in place, so
            // showing it again needs no rebuild.
            c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
        }
    }

    /// <summary>Column names of the PNR statistics rows.</summary>
    public static class ITSSeatTranDb
    {
        /// <summary>
        /// Each constant in these classes has a value identical to its name, so the column name
        /// passed in a lookup reads the same as the constant.
        /// </summary>
        public const string F_BusBookingID = "F_BusBookingID";
    }

    public static class TelsaRioBookingDb
    {
        /// <summary>
        /// Column names for the cancelling employee, the cancel-print view, the location name and
        /// the bus boarding time.
        /// </summary>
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
