/*
 * Holds the chart SMS window's state outside the designer: the controls, data tables and flags its
 * handlers read, a handler that rebinds the info grid when a time is committed, and a certificate
 * check for TLS calls. Beside the form sit CodeSet, whose numbered codes name each kind of SMS and
 * save action, and PROP_SaveSMS, the request that carries the trip, pickups, times, text and
 * flags. Control and table fields are created at declaration, so reading them never meets null.
 * The grid-column fields near the end are only declared and stay null until something assigns
 * them.
 */
using System;
using System.Data;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// Fields and controls of the chart SMS window that its code uses outside the designer.
    /// </summary>
    public partial class ITSChartSMS : Form
    {
        /// <summary>
        /// Every initialized field here is created before the constructor body runs. A control that
        /// no layout code adds to the form still exists and keeps its default property values until
        /// code sets them.
        /// </summary>
        private Button btnDel = new Button();
        private Button btnEmail = new Button();
        private Button btnPrn = new Button();
        private Label lblEmailSubject = new Label();
        private CheckBox chkAllPickupReleased = new CheckBox();
        private CheckBox chkNewChartBeforeRelease = new CheckBox();
        /// <summary>
        /// Declared as the base DataGridViewColumn but created as a text-box column, so code using
        /// this field sees only base column members unless it casts.
        /// </summary>
        private DataGridViewColumn colPnrNo = new DataGridViewTextBoxColumn();
        private TextBox c09f37c6e62ada3f1fdf73cbbdbb3308c = new TextBox();
        /// <summary>
        /// Starts empty, so placing it before a subject adds nothing until code assigns a value.
        /// </summary>
        private string subjectPrefix = "";
        private CheckBox chkAddPassengerSms = new CheckBox();
        private CheckBox c150ec7a85ddb567637bb514ed3770b9a = new CheckBox();
        private Button btnConfirm = new Button();
        private CheckBox chkMinuteSelected = new CheckBox();
        /// <summary>
        /// Created as a text-box column, so its cells hold text rather than check boxes, whatever
        /// the name suggests.
        /// </summary>
        private DataGridViewColumn colSelected = new DataGridViewTextBoxColumn();
        private bool skipPickupRefilter;
        private ComboBox cmbAddress = new ComboBox();
        private CheckBox chkAllOnHand = new CheckBox();
        private Label lblNewPickupHour = new Label();
        private DataGridView c677c187c212b4171ba63d356e880d8ac = new DataGridView();
        private Label lblNewPickupMinute = new Label();
        private ComboBox cmbHours = new ComboBox();
        private ComboBox cmbMinutes = new ComboBox();
        private Panel c8440769565523762fa8417c05b4f4910 = new Panel();
        private CheckBox chkUpdateChartSms = new CheckBox();
        private CheckBox chkOnHandSms = new CheckBox();
        private CheckBox chkOnHandSingle = new CheckBox();
        private CheckBox chkMinuteMsg = new CheckBox();
        private CheckBox chkAllPickup = new CheckBox();
        private Label lblManualText = new Label();
        private ComboBox cmbOldStop = new ComboBox();
        private CheckBox chkSelectedPassengers = new CheckBox();
        /// <summary>
        /// Starts with no columns and no rows, so loops over it do nothing until it is filled.
        /// </summary>
        private DataTable dtActivePickups = new DataTable();
        private ComboBox cmbNewStop = new ComboBox();
        private CheckBox chkSelectedPickup = new CheckBox();
        /// <summary>The trip the chart SMS is sent for: the window's own trip (oCurBookingVars).</summary>
        private PROP_CurBookingVars chartTrip { get { return oCurBookingVars; } }
        private ComboBox cmbPickupCity = new ComboBox();
        private ComboBox cmbBusType = new ComboBox();
        private ComboBox cmbPickupPoint = new ComboBox();
        private CheckBox chkNewChartFirstTime = new CheckBox();
        private ComboBox cbo_Pickup = new ComboBox();
        private ComboBox cbo_School = new ComboBox();
        private ComboBox cboMCGroupNo = new ComboBox();
        private ComboBox cboMDistrict = new ComboBox();
        private ComboBox cboMDV = new ComboBox();
        private ComboBox cboMEqType = new ComboBox();
        private ComboBox cboMFZBlock = new ComboBox();
        private ComboBox cboMLevel = new ComboBox();
        private ComboBox cboMOperator = new ComboBox();
        private ComboBox cboMPort = new ComboBox();
        private ComboBox cboMProvince = new ComboBox();
        private ComboBox cboMSpecial = new ComboBox();
        private ComboBox cboRoute = new ComboBox();
        private ComboBox cboRouteType = new ComboBox();
        private ComboBox cboStates = new ComboBox();
        private ComboBox cmbBusCapacity = new ComboBox();
        private int pickupCityId;
        private CheckBox chkSendEmail = new CheckBox();
        private CheckBox chkStopChangeMsg = new CheckBox();
        /// <summary>
        /// Not assigned in this file, so it stays null until code stores a delegate in it.
        /// </summary>
        private RemoteCertificateValidationCallback certValidationCallback;
        private Panel pnlMinuteMsg = new Panel();
        private Label lblNewPickupSecond = new Label();
        private CheckBox chkAllSelectAll = new CheckBox();
        private CheckBox chkbx_School = new CheckBox();
        private CheckBox chkCheckUpdated = new CheckBox();
        private CheckBox chkCNCB = new CheckBox();
        private CheckBox chkfc = new CheckBox();
        private CheckBox chkfd = new CheckBox();
        private CheckBox chkFDL = new CheckBox();
        private CheckBox chkHomedelivery = new CheckBox();
        private CheckBox chkMyShipment = new CheckBox();
        private CheckBox chkPickAndTicket = new CheckBox();
        private CheckBox chkPickUp = new CheckBox();
        private CheckBox chkPundh = new CheckBox();
        private CheckBox chkSecondClf = new CheckBox();
        private CheckBox chkSelfPickup = new CheckBox();
        private CheckBox chkspecial = new CheckBox();
        private CheckBox chkUnitShow = new CheckBox();
        private ComboBox cmbBranchCode = new ComboBox();
        private ComboBox cmbBranchPickUp = new ComboBox();
        private ComboBox cmbCity = new ComboBox();
        private ComboBox cmbDestinationCity = new ComboBox();
        private ComboBox cmbFCType = new ComboBox();
        private ComboBox cmbRateAmount = new ComboBox();
        /// <summary>
        /// Despite its prefix, cmbtype is a Label, so it has Text but no items or selection.
        /// </summary>
        private Label cmbtype = new Label();
        /// <summary>
        /// Also a text-box column, so its cells show text, not check boxes.
        /// </summary>
        private DataGridViewColumn colCheckBox = new DataGridViewTextBoxColumn();
        private DataGridView dgConnum = new DataGridView();
        private DataTable dtBranch = new DataTable();
        private DataTable dtcity = new DataTable();
        private DataTable dtCodes = new DataTable();
        private DataTable dtHerbal = new DataTable();
        private DataTable dtPickUpAll = new DataTable();
        private DataTable dtSchools = new DataTable();
        private bool flag;
        private DataGridView grdUnit = new DataGridView();
        private Label label2 = new Label();
        private Label label3 = new Label();
        private Label label5 = new Label();
        private Label label6 = new Label();
        private Label lbl_SchoolPickups = new Label();
        private Label lblAdvanced1 = new Label();
        private Label lblAdvanced2 = new Label();
        private Label lblAdvanced3 = new Label();
        private Label lblLast = new Label();
        private Label lblLotteryType = new Label();
        private Label lblMcGroup = new Label();
        private Label lblProvince = new Label();
        private Label lblRoute = new Label();
        private Label lblRouteType = new Label();
        private Label lblSource = new Label();
        private Panel pnl_Schools = new Panel();
        private Panel pnlAAA = new Panel();
        private int pnlBookingData;
        private Panel pnlLast = new Panel();
        private Panel pnlPickAndTicket = new Panel();
        private Panel pnlRoute = new Panel();
        private Panel pnlSecondClf = new Panel();
        private Panel pnlSpcialFood = new Panel();
        private Panel pnlUnit = new Panel();
        private RadioButton rdbAddress = new RadioButton();
        private RadioButton rdbLast = new RadioButton();
        private RadioButton rdbMC = new RadioButton();
        private RadioButton rdbPickUp0 = new RadioButton();
        private RadioButton rdbPickUp1 = new RadioButton();
        private RadioButton rdbPickUp2 = new RadioButton();
        private RadioButton rdbPickUp3 = new RadioButton();
        private RadioButton rdbPickUpAll = new RadioButton();
        private RadioButton rdbPickUpHandle = new RadioButton();
        private RadioButton rdbPickUpMPDB = new RadioButton();
        private RadioButton rdbPickUpRelease = new RadioButton();
        private RadioButton rdbRoute = new RadioButton();
        private RadioButton rdbUnitAllLast = new RadioButton();
        private RadioButton rdbUnitEmployee = new RadioButton();
        private RadioButton rdoGenius = new RadioButton();
        private RadioButton rdoHarbal = new RadioButton();
        private RadioButton rdoSpcFood = new RadioButton();
        private RadioButton rdoTransitCheck = new RadioButton();
        private TextBox txt_ID = new TextBox();
        private TextBox txtAmountFC = new TextBox();
        /// <summary>
        /// Unlike the controls above, these grid-column fields have no initializer and stay null
        /// until assigned. Code that uses one before then throws NullReferenceException.
        /// </summary>
        private DataGridViewTextBoxColumn txtDRIVERID;
        private TextBox txtFCMobileNo = new TextBox();
        private TextBox txtMC = new TextBox();
        private DataGridViewTextBoxColumn txtMCCODE;
        private DataGridViewTextBoxColumn txtMCMOBILE;
        private DataGridViewTextBoxColumn txtMCTEXT;
        private TextBox txtMobileNo = new TextBox();
        private TextBox txtMPortCode = new TextBox();
        private TextBox txtNarration = new TextBox();
        private TextBox txtPickInstruction = new TextBox();
        private TextBox txtTBookingName = new TextBox();
        private DataGridViewTextBoxColumn txtUDESC;
        private DataGridViewTextBoxColumn txtUDESC2;
        private TextBox txtUnitDesc = new TextBox();
        private DataGridViewTextBoxColumn txtUNITID;
        /// <summary>
        /// The only check-box column among them, and likewise null until assigned.
        /// </summary>
        private DataGridViewCheckBoxColumn xMCCHK;


        /// <summary>Shows the chart rows fetched for the route again after the time is picked.</summary>
        private void cbo_Time_SelectionChangeCommitted(object sender, EventArgs e)
        {
            // With no columns, the grid keeps whatever it showed. Once dtBooking has any column it
            // is bound even with zero rows, which gives headers but no lines.
            if (dtBooking.Columns.Count > 0)
            {
                grid_InFo.DataSource = dtBooking;
            }
        }

        /// <summary>
        /// Matches the RemoteCertificateValidationCallback signature, so it can serve as the
        /// callback for an SslStream or a web request. It is static because it reads only its
        /// arguments.
        /// </summary>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // Accepts only a certificate that raised no policy error. A name mismatch, a chain
            // error or a missing certificate each set a flag in sslPolicyErrors and make the
            // result false, which fails the handshake. The sender, certificate and chain arguments
            // are not inspected.
            return sslPolicyErrors == SslPolicyErrors.None;
        }
    }

    /// <summary>SMS kinds and receive codes the chart SMS window sends.</summary>
    public static class CodeSet
    {
        /// <summary>
        /// Values count up from 1 in declaration order: CM_NEW_CHART_SMS is 1, CM_UPDTAE_CHART_SMS
        /// 2, CM_ALL_PICKUP 13, and TYPE_TRUE, the last of the 22 members, is 22. Wherever these
        /// travel or are stored as numbers, inserting or moving a member changes every later
        /// number, so new members belong at the end.
        /// </summary>
        public enum CodeEnum
        {
            CM_NEW_CHART_SMS = 1,
            CM_UPDTAE_CHART_SMS,
            CM_ADD_PASS_SMS,
            CM_NAME_CHANGE_SMS,
            CM_BOOKING_ON_HAND_SMS,
            CM_BOOKING_ON_HAND_SINGLE_SMS,
            CM_MINUTES_BEFORE_RELEASE,
            CM_FIRST_TIME,
            CM_MINUTE_MSG,
            CM_MINUTE_SELECTED_MSG,
            CM_CHANGEDNAME_MSG,
            CM_ALL_ON_HAND,
            CM_ALL_PICKUP,
            CM_ALL_PICKUP_RELEASED,
            CM_BOOKING_HAND_ALL,
            CM_BOOKING_HAND_SINGLE,
            CM_SELECTED_PASSANGER,
            CM_SELECTED_PICKUP,
            CM_SYSTEM_USERS_CREATED,
            /// <summary>
            /// TS_SAVE, TYPE_FALSE and TYPE_TRUE share one sequence with the SMS kinds, at 20, 21
            /// and 22.
            /// </summary>
            TS_SAVE,
            TYPE_FALSE,
            TYPE_TRUE
        }
    }

    /// <summary>The chart SMS request that btnOK_Click_1 posts to the SMS API as JSON.</summary>
    public class PROP_SaveSMS
    {
        /// <summary>
        /// Integer properties start at 0, so any ID, flag, hour or minute left unset goes out as 0.
        /// </summary>
        public int AdderssID { get; set; }
        public int BM_BranchID { get; set; }
        public int BusTyp { get; set; }
        public int Buscat { get; set; }
        public int CM_CompanyID { get; set; }
        public int ForSelectedCityOnly { get; set; }
        public int Hours { get; set; }
        public int IsSendEmail { get; set; }
        public int JM_JourneyFrom { get; set; }
        public int JM_JourneyTo { get; set; }
        public int MType { get; set; }
        public int Minutes { get; set; }
        public int New_PickupID { get; set; }
        public int Old_PickupID { get; set; }
        public int PSI_IsSameDay { get; set; }
        public int RM_RouteID { get; set; }
        public int RT_Time { get; set; }
        public int SMSType { get; set; }
        public int TranType { get; set; }
        public int UM_UserID { get; set; }
        public int scidold { get; set; }
        public int scidnew { get; set; }
        /// <summary>
        /// These initializers make every string property non-null from construction. Only an
        /// explicit null assignment makes one null, and an unset one goes out as an empty string.
        /// </summary>
        public string EmailSubject { get; set; } = "";
        public string JM_JourneyStartDate { get; set; } = "";
        public string ManulText { get; set; } = "";
        public string New_PickupName { get; set; } = "";
        public string New_PickupTime { get; set; } = "";
        public string Old_PickupName { get; set; } = "";
        public string Old_PickupTime { get; set; } = "";
        public string PNRList { get; set; } = "";
        public string mobileno { get; set; } = "";
        public string Remarks { get; set; } = "";
    }
}
