/*
 * Builds a chart form that lists the passengers booked on the current route and trip, with
 * controls for pick-up, bus type, search filters and message text. The constructor takes the
 * caller's booking variables, a pick-up table and a from-city ID and stores them in fields. It
 * themes every control from the active theme, seeds the pick-up, date, hour and bus state from the
 * pick-up table's second row, and binds the grid to passenger rows fetched for the booking. Steps
 * inside the try block stop at the first exception and show its message, while the combo defaults,
 * seat-details column and PNR visibility after it run either way.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;



using TelsaRio.Class;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;
using System.Web;

namespace TelsaRio
{
    public partial class ITSChartSMS : Form
    {
        /// <summary>
        /// Holds the fetched passenger rows plus the added BOOKED_BY column, and is the grid's data
        /// source.
        /// </summary>
        DataTable dtBooking = new DataTable();
        DataTable dtBusLayOut = new DataTable();
        /// <summary>
        /// Gets a boolean SELECT column in the constructor and no rows there.
        /// </summary>
        DataTable dtSeatDetails = new DataTable();
        /// <summary>
        /// Replaced by the constructor's pick-up table argument.
        /// </summary>
        DataTable dtRoutePickUp = new DataTable();
        DataTable dtAvlBus = new DataTable();
        DataTable dtChartPassanger = new DataTable();
        int fromCityID;
        /// <summary>
        /// 0 != 0 evaluates to false, and the constructor sets it to false again at its end.
        /// </summary>
        bool AllowAppAPI = 0 != 0;
        PROP_CurBookingVars oCurBookingVars = new PROP_CurBookingVars();
        string subRoutecode = "";
        /// <summary>
        /// Static, so one value is shared by every instance of this form and by any other code that
        /// reads it.
        /// </summary>
        public static string SelectedPickups;

        private IContainer components;
        private Panel pnl_Main;
        private Label lbl_RouteName;
        private Label lbl_PickupPoint;
        private ComboBox cbo_Time;
        private ComboBox cbo_Oprt;
        private Button btn_Search;
        private Button btn_Add;
        private Button btn_Clear;
        private RadioButton rbtnPartialPay;
        private RadioButton rbtnBookedTickets;
        private Label lbl_Time;
        private RadioButton rbtnUnconfirmed;
        private RadioButton rbtnAll;
        private Label lbl_Route;
        private Label lbl_Date;
        private ComboBox cbo_DropUpto;
        private ComboBox cbo_PickUp;
        protected Panel pnlPickUp;
        private Label lbl_Status;
        private ComboBox cbo_Date;
        private ComboBox cbo_Hour;
        private ComboBox cbo_BusState;
        private RadioButton rbtn_Boarding;
        private RadioButton rbtn_DropingUpto;
        private RadioButton rbtn_All;
        private RadioButton rbtn_Seat;
        private Panel pnl_PickUp_Mask;
        private ComboBox cboBusType;
        private Label lbl_BusType;
        private ComboBox cboSearchCrit;
        private Label lbl_SearchCrit;
        private Label lbl_PNRNo;
        private TextBox txt_PNRNo;
        private CheckBox chk_ChkCancelTkt;
        private RadioButton rbtnConfimed;
        private Panel pnl_PickUp_M;
        private ComboBox cbo_Agent;
        private Label lbl_Agent;
        private RadioButton rbtn_Branch;
        private RadioButton rbtn_Agent;
        private DataGridView grid_InFo;
        private RadioButton rbtn_PhoneNo;
        private TextBox txt_Search;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewCheckBoxColumn dataGridViewCheckBoxColumn1;
        private CheckBox chk_SelectAll;
        private RadioButton rbtn_Route;
        protected Panel pnlOprator;
        private ComboBox cbo_Operator;
        private ComboBox cbo_Branch;
        private Label lbl_Operator;
        private Label lbl_Branch;
        private TextBox txt_Message;
        private RadioButton rbtn_Custom;
        private Panel pnl_SMS;
        private ComboBox cbo_Template;
        private Label lbl_Template;
        private CheckBox chk_Unicode;
        private static System.Net.Security.RemoteCertificateValidationCallback certificateValidationCallback;

        public ITSChartSMS(PROP_CurBookingVars paraCurVars, DataTable dtRoutePickUp, int FromCityID)
        {
            InitializeComponent();
            CodeControlLayout.Place(this);

            this.Text = "Booking";
            // Resets shared static state each time a chart form is built, before any step that can
            // fail.
            AppShared.OnChartSMSData = "";
            try
            {
                oCurBookingVars = paraCurVars;
                fromCityID = FromCityID;
                subRoutecode = oCurBookingVars.SubRoute;
                // The caption is "Booking" until here, so an exception thrown while reading the
                // booking variables is shown under that caption, and a later one under "Chart".
                this.Text = "Chart";

                lbl_RouteName.Text = oCurBookingVars.RouteNameDisplay;
                // Runs the time handler directly, before theming and before the pick-up table is
                // stored. At this point the dtRoutePickUp field still holds the empty table it was
                // declared with.
                cbo_Time_SelectionChangeCommitted(cbo_Time, new EventArgs());

                this.BackColor = AppShared.SearchBackColor;


                // All four panels take lbl_Time's width and share the point (10, 25), so they
                // overlap. Only their heights differ: 250, 26 and 61.
                this.pnlPickUp.Size = new Size(lbl_Time.Size.Width, 250);
                this.pnlPickUp.Location = new Point(10, 25);

                this.pnl_PickUp_Mask.Size = pnlPickUp.Size;
                this.pnl_PickUp_Mask.Location = pnlPickUp.Location;

                this.pnl_PickUp_M.Size = new Size(lbl_Time.Size.Width, 26);
                this.pnl_PickUp_M.Location = pnlPickUp.Location;

                this.pnlOprator.Size = new Size(lbl_Time.Size.Width, 61);
                this.pnlOprator.Location = pnlPickUp.Location;

                // Meldenix Blue keeps the clear button's designer fore colour for labels; every
                // other theme uses white. The labels and buttons below copy this colour, so change
                // it here to re-theme them all.
                if (SyteVel.ThemeID == SyteVel.THEEM_Meldenix_Blue)
                {
                    lbl_PickupPoint.ForeColor = btn_Clear.ForeColor;

                }
                else
                {
                    lbl_PickupPoint.ForeColor = Color.White;
                }

                // Sets the header colours in three ways: header back colour for the two named
                // themes, white-smoke text on the search colour otherwise.
                if (SyteVel.ThemeID == SyteVel.THEEM_Meldenix_Blue)
                {
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.BackColor = AppShared.PanelToBackColor;
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == SyteVel.THEEM_Lorvavan_Person_Dark_Blue)
                {
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.BackColor = AppShared.PanelToBackColor;
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
                }
                else
                {
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                    this.grid_InFo.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                }

                this.grid_InFo.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
                this.grid_InFo.RowsDefaultCellStyle.BackColor = AppShared.PanelToBackColor;

                // Row text colour is set only for these three themes. Any other theme keeps the
                // designer's row fore colour.
                if (SyteVel.ThemeID == SyteVel.THEEM_Meldenix_Blue)
                {
                    this.grid_InFo.RowsDefaultCellStyle.ForeColor = Color.Black;
                }
                else if (SyteVel.ThemeID == SyteVel.THEEM_Lorvavan_Person_Dark_Blue)
                {
                    this.grid_InFo.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                }
                else if (SyteVel.ThemeID == SyteVel.THEEM_Dorrivo_City_Black)
                {
                    this.grid_InFo.RowsDefaultCellStyle.ForeColor = Color.Black;
                }
                this.grid_InFo.BackgroundColor = AppShared.PanelToBackColor;
                // Every theme uses the same selection colours, red on white, whatever the row
                // colours are.
                this.grid_InFo.DefaultCellStyle.SelectionBackColor = Color.White;
                this.grid_InFo.DefaultCellStyle.SelectionForeColor = Color.Red;


                btn_Clear.BackColor = AppShared.SearchBackColor;
                btn_Clear.ForeColor = Color.White;
                btn_Clear.BackColor = btn_Clear.BackColor;

                btn_Add.BackColor = btn_Add.BackColor;
                btn_Add.ForeColor = lbl_PickupPoint.ForeColor;


                // Overwrites the white set just above. Outside Meldenix Blue this is still white,
                // and under Meldenix Blue it is the clear button's designer colour captured
                // earlier.
                btn_Clear.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Date.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Route.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_RouteName.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Time.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Status.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_SearchCrit.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_BusType.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_PNRNo.ForeColor = lbl_PickupPoint.ForeColor;
                chk_ChkCancelTkt.ForeColor = lbl_PickupPoint.ForeColor;
                chk_SelectAll.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Operator.ForeColor = lbl_PickupPoint.ForeColor;
                lbl_Branch.ForeColor = lbl_PickupPoint.ForeColor;

                // lbl_Status was just given the pick-up label's colour, so these controls end up
                // the same colour as the labels above.
                rbtn_Boarding.ForeColor = lbl_Status.ForeColor;
                rbtn_Custom.ForeColor = lbl_Status.ForeColor;
                rbtn_DropingUpto.ForeColor = lbl_Status.ForeColor;
                rbtn_All.ForeColor = lbl_Status.ForeColor;
                rbtn_Branch.ForeColor = lbl_Status.ForeColor;
                rbtn_Agent.ForeColor = lbl_Status.ForeColor;
                lbl_Agent.ForeColor = lbl_Status.ForeColor;
                rbtn_PhoneNo.ForeColor = lbl_Status.ForeColor;
                rbtnConfimed.ForeColor = lbl_Status.ForeColor;
                chk_Unicode.ForeColor = lbl_Status.ForeColor;

                // These fixed colours must come after the copies above. rbtnConfimed was given the
                // label colour there and is turned turquoise here.
                rbtnBookedTickets.ForeColor = System.Drawing.Color.Yellow;
                rbtnPartialPay.ForeColor = System.Drawing.Color.GreenYellow;
                rbtnUnconfirmed.ForeColor = System.Drawing.Color.Turquoise;
                rbtnConfimed.ForeColor = System.Drawing.Color.Turquoise;

               

                // Stores the argument in the field that hides it, so later members see the
                // caller's table and not the empty one.
                this.dtRoutePickUp = dtRoutePickUp;
                cbo_PickUp.DataSource = dtRoutePickUp;
                cbo_PickUp.DisplayMember = "PICK_UP_NAME";
                cbo_PickUp.ValueMember = "PICK_UP_ID";
                // Row index 1 is read, not row 0, so the pick-up table needs at least two rows.
                // With fewer, an exception jumps to the catch and every later step in the
                // try block is skipped, including the grid binding.
                cbo_PickUp.SelectedValue = dtRoutePickUp.Rows[1]["PICK_UP_ID"].ToString();

                // REMARKS must hold at least four '|' parts, or indexing temp[3] throws. The first
                // part goes to the date box and the second becomes the hour. For example,
                // "A|9|B|1" has a fourth part of 1, which is not above 1, so the hour stays 9. A
                // fourth part above 1 takes 30 off the hour.
                string[] temp = dtRoutePickUp.Rows[1]["REMARKS"].ToString().Split(new Char[] { '|' });
                temp[1] = (AppShared.ConvertToInt32(temp[3]) > 1 ? (AppShared.ConvertToInt32(temp[1]) - 30) : AppShared.ConvertToInt32(temp[1])).ToString();
                // A one-character hour gets a leading zero, so 9 is shown as "09".
                cbo_Hour.Text = temp[1].Length == 1 ? "0" + temp[1] : temp[1];
                cbo_Date.Text = temp[0];

                cbo_BusState.Text = dtRoutePickUp.Rows[1]["BUS_TYPE_NAME"].ToString();


                // Binds a copy, so this combo's binding works on its own table and not on the
                // shared master.
                this.cboBusType.DataSource = AppShared.dtBusTypeMaster.Copy();
                this.cboBusType.DisplayMember = "BUS_TYPE_NAME";
                this.cboBusType.ValueMember = "BUS_TYPE_ID";
                // Starts the search criterion on its first item, which needs at least one item in
                // the combo.
                cboSearchCrit.SelectedIndex = 0;


                // With column generation off, only the designer's grid columns appear, matched to
                // dtBooking by their data property names.
                grid_InFo.AutoGenerateColumns = false;
                dtBooking = ITSDatabase.FetchOnChartPassangerDetails(paraCurVars);
                // Adding the column with a default of 0 gives each fetched row BOOKED_BY = 0
                // before the grid is bound.
                DataColumn colc = new DataColumn();
                colc.DefaultValue = 0;
                colc.DataType = typeof(System.Int32);
                colc.ColumnName = "BOOKED_BY";
                dtBooking.Columns.Add(colc);


                grid_InFo.DataSource = dtBooking;

            }
            catch (Exception ex)
            {
                // Shows the exception message only. The form stays open with whatever steps
                // completed before the failure.
                ZalviRen.Show(ex.Message, this.Text, ZalviRen.MessageIcon.Error);
            }


            // The clear button and the PNR box and label further down are enabled or shown only
            // when AppShared.IsPCvsMobile is true.
            btn_Clear.Enabled = AppShared.IsPCvsMobile;

            // These sit outside the try block, so an empty combo here throws out of the
            // constructor instead of being shown in a message.
            cbo_Oprt.SelectedIndex = 0;
            cbo_Time.SelectedIndex = 0;
            cbo_BusState.SelectedIndex = 0;


            // The column name must be unique in the table, and this constructor adds it to a fresh
            // table.
            DataColumn dcNew = dtSeatDetails.Columns.Add("SELECT", typeof(System.Boolean));

            AllowAppAPI = false;

            txt_PNRNo.Visible = (AppShared.IsPCvsMobile);
            lbl_PNRNo.Visible = (AppShared.IsPCvsMobile);
        }
    }
}
