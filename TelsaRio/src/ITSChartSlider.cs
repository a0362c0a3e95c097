/*
 * Shows a borderless seat chart for the route schedules handed to the constructor, with seat
 * colours, booking tooltips, fare labels and availability counts. The designer-enabled timer runs
 * the full build: it disables itself, loads fares and availability for the first route's cities
 * and date, and makes one empty panel per route with CreateRouteStatus. It then runs
 * BusArrangement, ApplyColorCode and SetFareOnSeat for each route, in that order, keyed by a
 * 1-based panel index. A route link redraws a single route, and a route-time link opens the fare
 * dialog when company rules allow it. The handlers share state through the route, arrangement,
 * fare and availability fields, not through parameters.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSChartSlider : System.Windows.Forms.Form
    {
        private int i_Index = 0;
        private IContainer components;
        private Timer tmr_AutoRefreshRouteStatus;
        private Button btnLeft;
        private ScrollableControl scr_CtrlDailyRouteStatus;
        private Panel pnlRoute;
        private ProgressBar pbPleaseWait;
        private Label lblnormal;
        private Label lblPleaseWait;
        private Button btnExit;
        public ToolTip btn_ToolTip;
        private Button button1;
        private Panel panel1;

        private ucRoutePickupChart ucRoutePickupChart1;

        /// <summary>
        /// One row per route schedule, copied from the constructor argument. A row's position plus
        /// one is the index used in the panel names, and handlers always filter copies of this
        /// table rather than the table itself.
        /// </summary>
        private DataTable dtRoutes = new DataTable();
        /// <summary>
        /// Holds table 0 of the fare-all-routes result by reference. SetFareOnSeat filters a copy
        /// of it by route, time and cities and reads BaseFare1..BaseFare6 from the first matching
        /// row.
        /// </summary>
        private DataTable dtRouteArrangement = new DataTable();
        /// <summary>
        /// Despite its prefix this is a DataSet. Table 0 feeds dtRouteArrangement, and table 1
        /// holds per-seat fares that are filtered by arrangement in SetFareOnSeat.
        /// </summary>
        private DataSet dtFareAllRoutes = new DataSet();
        /// <summary>
        /// Reloaded from FetchAvailabilty with the same parameters each time the fare data is
        /// fetched.
        /// </summary>
        private DataTable dtAvailabiltyList = new DataTable();

        /// <summary>
        /// The two colours style the passenger-detail tooltip. The route table is stored, but
        /// nothing is drawn until the timer ticks.
        /// </summary>
        public ITSChartSlider(DataTable paradtRoutes, Color ToolTipBackColor, Color ToolTipBackForeColor)
        {
            InitializeComponent();

            this.BackColor = AppShared.SearchBackColor;
            lblnormal.ForeColor = Color.Red;
            pbPleaseWait.ForeColor = Color.Red;

            ColorConverter converter = new ColorConverter();
            btn_ToolTip.ForeColor = ToolTipBackForeColor;
            btn_ToolTip.BackColor = ToolTipBackColor;
            // Copied so that later changes to the caller's table do not alter the rows the timer
            // and link handlers read after construction.
            this.dtRoutes = paradtRoutes.Copy();
        }

        /// <summary>
        /// KeyPreview is set in InitializeComponent, so Escape reaches the form even when a seat
        /// button has focus. The timer is stopped before closing so no rebuild starts while the
        /// form goes away.
        /// </summary>
        private void ITSDailyRouteStatus_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                tmr_AutoRefreshRouteStatus.Enabled = false;
                tmr_AutoRefreshRouteStatus.Stop();
                this.Close();
            }
        }

        /// <summary>
        /// Creates one placeholder panel per route row, named ctrlRouteMove1 to ctrlRouteMoveN. For
        /// example, three rows give ctrlRouteMove1, ctrlRouteMove2 and ctrlRouteMove3.
        /// ApplyColorCode and SetFareOnSeat find these panels by name with the same 1-based index,
        /// so the naming must stay in step with them.
        /// </summary>
        private void CreateRouteStatus(DataTable paradtRoute)
        {
            // Clearing removes every child of pnlRoute, including the designer-placed
            // ucRoutePickupChart1 and panel1. After a rebuild, the panel holds only the generated
            // route panels.
            pnlRoute.Controls.Clear();

            for (int index = 0; index < paradtRoute.Rows.Count; index += 1)
            {
                Panel ctrlRouteMove = new Panel();
                ctrlRouteMove.Name = "ctrlRouteMove" + (index + 1).ToString();
                pnlRoute.Controls.Add(ctrlRouteMove);
            }
        }

        /// <summary>
        /// Stores the schedule id from the link's Tag in shared state and then disposes the form,
        /// so the value is already set when the form goes away.
        /// </summary>
        private void btnRoute_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AppShared.Cur_RT_RouteTimeID = AppShared.ConvertToInt32((sender as LinkLabel).Tag);
            base.Dispose();
        }

        /// <summary>
        /// Builds booking variables for one schedule and opens the fare dialog. It opens directly
        /// when the schedule belongs to the session company. For another company, it opens only
        /// when that company's sharing settings allow fare changes and the user has the fare-change
        /// right.
        /// </summary>
        private void btnRouteTime_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            TelsaRio.Class.Properties.PROP_CurBookingVars objCurBookingVars = new Class.Properties.PROP_CurBookingVars();
            LinkLabel lnkCtrl = (LinkLabel)sender;

            string onlyDate = lnkCtrl.Text;
            int currIndex = AppShared.ConvertToInt32(lnkCtrl.Name.Replace("lnkTime", ""));
            // The Tag must have exactly two '$'-separated parts, route id and route-time id; any
            // other shape does nothing. For example, "12$40" filters on RM_RouteID = 12 and
            // RT_RouteTimeID = 40.
            string[] strArray = AppShared.SafeString(lnkCtrl.Tag).Split('$');
            if (strArray.Length == 2)
            {
                DataTable dtSubRoutesTime = dtRoutes.Copy();
                // Only the first matching row is used to fill the booking variables. If no row
                // matches, no dialog or message appears.
                dtSubRoutesTime.DefaultView.RowFilter = "RM_RouteID = " + AppShared.ConvertToInt32(strArray[0]) + " and RT_RouteTimeID = " + AppShared.ConvertToInt32(strArray[1]);
                dtSubRoutesTime = dtSubRoutesTime.DefaultView.ToTable();
                if (dtSubRoutesTime.Rows.Count > 0)
                {
                    objCurBookingVars.JM_JourneyStartDate = AppShared.ConvertToDateTime(dtSubRoutesTime.Rows[0]["JourneyDate"]);
                    objCurBookingVars.RTM_FromCityID = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["FromCityID"]);
                    objCurBookingVars.RTM_ToCityID = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["ToCityID"]);
                    objCurBookingVars.RM_RouteID = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["RM_RouteID"]);
                    objCurBookingVars.RT_RouteTimeID = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["RT_RouteTimeID"]);
                    objCurBookingVars.CM_CompanyID = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["CM_CompanyID"]);
                    objCurBookingVars.PSI_IsSameDay = AppShared.ConvertToInt32(dtSubRoutesTime.Rows[0]["PSI_IsSameDay"]);
                    objCurBookingVars.JM_JourneyStartTime = AppShared.SafeString(dtSubRoutesTime.Rows[0]["JM_JourneyStartTime"]);
                    objCurBookingVars.RouteNameDisplay = AppShared.SafeString(dtSubRoutesTime.Rows[0]["RouteName"]);

                    // A schedule owned by the logged-in company always gets the fare dialog, with
                    // no further rights check.
                    if (AppShared.Company_Id_Session == objCurBookingVars.CM_CompanyID)
                    {
                        frmSetRouteFare fFRouteFare = new frmSetRouteFare(objCurBookingVars, 0);
                        var ress = fFRouteFare.ShowDialog();
                    }
                    else if (objCurBookingVars.CM_CompanyID != AppShared.Company_Id_Session)
                    {
                        // Booking-type rules for other companies come from the shared
                        // ds_BookingType_Other table. A copy is filtered so the shared table's
                        // view is left alone.
                        DataTable _dtbookingTypeFromSharingCompany = (ITSDatabase.ds_BookingType_Other.Tables.Count > 0) ? ITSDatabase.ds_BookingType_Other.Tables[0].Copy() : (new DataTable());
                        _dtbookingTypeFromSharingCompany.DefaultView.RowFilter = "CM_CompanyID=" + objCurBookingVars.CM_CompanyID + "AND CM_BaseCompanyID =" + AppShared.Company_Id_Session;
                        _dtbookingTypeFromSharingCompany = _dtbookingTypeFromSharingCompany.DefaultView.ToTable();
                        // With no sharing row for this company pair, the method ends silently,
                        // without a dialog or a message.
                        if (_dtbookingTypeFromSharingCompany.Rows.Count > 0)
                        {
                            // Both sharing flags and the user's AllowFareChange right must be true
                            // to open the dialog. The early return skips the refusal message and
                            // DoEvents.
                            if (AppShared.ConvertToBoolean(_dtbookingTypeFromSharingCompany.Rows[0]["bIsSetDisplayOnly"]))
                            {
                                if (AppShared.ConvertToBoolean(_dtbookingTypeFromSharingCompany.Rows[0]["bCanChangeFareForOtherSite"]) && AppShared.UserRightsGA.AllowFareChange)
                                {
                                    frmSetRouteFare fFRouteFare = new frmSetRouteFare(objCurBookingVars, 0);
                                    var ress = fFRouteFare.ShowDialog();
                                    return;
                                }
                            }
                            // Reached whenever a sharing row exists but bIsSetDisplayOnly,
                            // bCanChangeFareForOtherSite or AllowFareChange is false.
                            ZalviRen.Show("You are not authorised to change fare.", "ITS", ZalviRen.MessageIcon.Information);
                        }
                    }
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Recolours the seat buttons in route panel paraIndex from current booking data. It first
        /// resets every button to the default or stop-booking colour and strips the markers "#",
        /// "(T)" and "-". Each booked seat then gets its booking-type colour, a marker and a
        /// tooltip. Finally the panel's AvailCount label is rewritten. Any exception is logged and
        /// ends the pass part-way.
        /// </summary>
        protected void ApplyColorCode(int paraIndex, DataRow paraDR, int paraBAM_ArrangementID)
        {
            // this function apply color for seat based on occupied by any one 
            string journeyDate = "", seatNo = "";
            Control lblCtrl = new Control();

            try
            {
                // A missing panel for this index makes the whole method do nothing.
                lblCtrl = pnlRoute.Controls["ctrlRouteMove" + paraIndex];
                if (lblCtrl != null)
                {
                    journeyDate = AppShared.SafeString(paraDR["JourneyDate"]);
                    int fromCityID = AppShared.ConvertToInt32(paraDR["FromCityID"]);
                    int toCityID = AppShared.ConvertToInt32(paraDR["ToCityID"]);
                    int routeID = AppShared.ConvertToInt32(paraDR["RM_RouteID"]);
                    int scheduleID = AppShared.ConvertToInt32(paraDR["RT_RouteTimeID"]);
                    string journeyTime = AppShared.SafeString(paraDR["JM_JourneyStartTime"]);
                    int sameDay = AppShared.ConvertToInt32(paraDR["PSI_IsSameDay"]);

                    // When StopBooking is 1, every visible, enabled button gets the stop-booking
                    // colour. The reset loop below applies the same rule again.
                    if (AppShared.ConvertToInt32(paraDR["StopBooking"]) == 1)
                    {
                        foreach (Control ser_Ctrl in lblCtrl.Controls)
                        {
                            // loop through each button(seat) and assigning back color
                            if (ser_Ctrl is Button)
                            {
                                if (ser_Ctrl.Enabled && ser_Ctrl.Visible)
                                {
                                    ser_Ctrl.BackColor = SyteVel.ChartStopBookingColor;
                                    ser_Ctrl.ForeColor = Color.Black;
                                }
                            }
                        }
                    }

                    TelsaRio.Class.Properties.dbParameters objParaDB = new Class.Properties.dbParameters();
                    objParaDB.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    objParaDB.CM_CompanyID = AppShared.ConvertToInt32(paraDR["CM_CompanyID"]);
                    objParaDB.JM_JourneyFrom = fromCityID;
                    objParaDB.JM_JourneyTo = toCityID;
                    objParaDB.JM_JourneyStartDate = journeyDate;
                    objParaDB.JM_JourneyStartTime = journeyTime;
                    objParaDB.RM_RouteID = routeID;
                    objParaDB.RT_RouteTimeID = scheduleID;
                    objParaDB.BAM_ArrangementID = paraBAM_ArrangementID;
                    objParaDB.PSI_IsSameDay = sameDay;

                    // Bookings are fetched for this company, cities, date, time, route, schedule
                    // and arrangement. Only rows with PSI_Status '0' are kept, and booking type 18
                    // is left out. The row count of this filtered table is the booked figure shown
                    // in the AvailCount label.
                    DataTable dtBooking = ITSDatabase.FetchBookingData(objParaDB);
                    dtBooking.DefaultView.RowFilter = "PSI_Status = '0' and BT_BookingTypeID <> 18";
                    dtBooking = dtBooking.DefaultView.ToTable();


                    // loop for reset seat color "default color" and seat name "button name"
                    foreach (Control obj_Ctrl in lblCtrl.Controls)
                    {
                        // The reset makes each pass start from bare seat names and base colours.
                        // Without it, markers such as "(T)" would pile up across refreshes, and
                        // seat names would no longer match booking names.
                        if (obj_Ctrl is Button)
                        {
                            if (((Button)obj_Ctrl).AccessibleName == "Seat")
                            {
                                ((Button)obj_Ctrl).Visible = true;
                                ((Button)obj_Ctrl).BackColor = AppShared.ChartSeatBackColor;
                            }

                            if (AppShared.ConvertToInt32(paraDR["StopBooking"]) == 0)
                            {
                                if (((Button)obj_Ctrl).Enabled)
                                {
                                    if (((Button)obj_Ctrl).Visible)
                                    {
                                        ((Button)obj_Ctrl).BackColor = AppShared.ChartSeatBackColor;
                                    }
                                }
                            }
                            else
                            {
                                if (((Button)obj_Ctrl).Enabled && ((Button)obj_Ctrl).Visible)
                                {
                                    ((Button)obj_Ctrl).BackColor = SyteVel.ChartStopBookingColor;
                                }
                            }
                            ((Button)obj_Ctrl).Text = ((Button)obj_Ctrl).Text.ToString().Replace("#", "");
                            ((Button)obj_Ctrl).Text = ((Button)obj_Ctrl).Text.ToString().Replace("(T)", "");
                            ((Button)obj_Ctrl).Text = ((Button)obj_Ctrl).Text.ToString().Replace("-", "");
                        }
                    }
                    // Counts matches on buttons whose AccessibleName is "Seat". The availability
                    // formula below uses this count to tell bookings on real seats from bookings
                    // on other buttons.
                    int visibleSeat = 0;
                    foreach (Control obj_Ctrl in lblCtrl.Controls)
                    {
                        if (obj_Ctrl is Button)
                        {
                            // The seat name is normalised the same way as BAM_Name below, so
                            // "A1(T)" on a button still matches a booking for "A1-".
                            seatNo = ((Button)obj_Ctrl).Text.ToString().Replace("(T)", "");
                            seatNo = seatNo.Replace("#", "");
                            seatNo = seatNo.Replace("-", "");

                            ((Button)obj_Ctrl).Tag = "";
                            // Each button is compared with every booking row. Several bookings for
                            // one seat each add to its Tag and each rebuild its tooltip.
                            string bookedSeatNo = null;
                            if (dtBooking.Rows.Count > 0)
                            {
                                for (int rowCount = 0; rowCount < dtBooking.Rows.Count; rowCount += 1)
                                {
                                    bookedSeatNo = AppShared.SafeString(dtBooking.Rows[rowCount]["BAM_Name"]);
                                    bookedSeatNo = bookedSeatNo.Replace("(T)", "");
                                    bookedSeatNo = bookedSeatNo.Replace("#", "");
                                    bookedSeatNo = bookedSeatNo.Replace("-", "");
                                    int iSeat = AppShared.ConvertToInt32(dtBooking.Rows[rowCount]["ISM_SeatIndexMasterID"]);
                                    // A match makes the button visible even when it was hidden
                                    // before.
                                    if (bookedSeatNo.ToString() == seatNo)
                                    {
                                        if (((Button)obj_Ctrl).AccessibleName == "Seat")
                                        {
                                            visibleSeat += 1;
                                        }
                                        ((Button)obj_Ctrl).Visible = true;

                                        string passengerColorCode = AppShared.SafeString(dtBooking.Rows[rowCount]["BT_BookColor"]);
                                        string isISSM = AppShared.SafeString(dtBooking.Rows[rowCount]["IsISSM_CommonColor"]);

                                        // A non-empty code recolours the seat as an HTML-style hex
                                        // value; for example, "FF8000" becomes "#FF8000". With an
                                        // empty code, the seat keeps its reset colour and gets no
                                        // ticket or marker suffix, though its tooltip is still
                                        // attached below.
                                        if (passengerColorCode != string.Empty || passengerColorCode == null)
                                        {
                                            ColorConverter converter = new ColorConverter();
                                            Color color = (Color)converter.ConvertFromString("#" + passengerColorCode);
                                            ((Button)obj_Ctrl).BackColor = color;
                                            string ticketNo = AppShared.SafeString(dtBooking.Rows[rowCount]["IT_TicketNo"]);
                                            if (AppShared.SafeString(((Button)obj_Ctrl).Tag) != "")
                                            {
                                                ticketNo = ";" + ticketNo;
                                            }
                                            ((Button)obj_Ctrl).Tag = AppShared.SafeString(((Button)obj_Ctrl).Tag) + ticketNo;

                                            // Text markers record how the booking relates to the
                                            // seat matrix. With IsISSM_CommonColor "0", "A1"
                                            // becomes "A1(T)". When the seat index and
                                            // IsInSeatMatrix are both 0, "A1" becomes "A1-" for
                                            // "0" and "A1#" otherwise, replacing "(T)".
                                            if (isISSM == "0") ((Button)obj_Ctrl).Text = seatNo + "(T)";

                                            int IsInSeatMatrix = AppShared.ConvertToInt32(dtBooking.Rows[rowCount]["IsInSeatMatrix"]);

                                            if (iSeat == 0 && IsInSeatMatrix == 0)
                                            {
                                                if (isISSM == "0")
                                                {
                                                    ((Button)obj_Ctrl).Text = seatNo + "-";
                                                }
                                                else
                                                {
                                                    ((Button)obj_Ctrl).Text = seatNo + "#";
                                                }
                                            }
                                        }
                                        // A copy is passed because AddToolTip sets a row filter
                                        // and replaces its table. AddToolTip also overwrites the
                                        // button's Tag with tooltip text, so after this call Tag
                                        // holds the description, not the ticket list built above.
                                        AddToolTip(seatNo, obj_Ctrl, dtBooking.Copy());
                                    }
                                }
                            }
                        }
                    }

                    DataSet dsBus = new DataSet();
                    // The bus layout comes from the decrypted BusArrangement XML, or from the
                    // in-memory copy when XmlSourceMemory is set. Either way, a DataSet with no
                    // tables leaves dtBusSelect empty.
                    if (!AppShared.XmlSourceMemory)
                    {
                        dsBus = AppShared.Decrypt_ReadXml("BusArrangement");
                    }
                    else
                    {
                        dsBus = ITSDatabase.ds_BusArrangement.Copy();
                    }
                    DataTable dtBusSelect = new DataTable();
                    if (dsBus.Tables.Count > 0)
                    {
                        if (dsBus.Tables[0].Rows.Count > 0)
                        {
                            dsBus.Tables[0].DefaultView.RowFilter = "BAM_ArrangementID = " + paraBAM_ArrangementID + "";
                        }
                        dtBusSelect = dsBus.Tables[0].DefaultView.ToTable();
                    }

                    Label lbl = new Label();
                    //get label control for set booked seat count
                    lbl = (Label)lblCtrl.Controls["AvailCount" + paraIndex];
                    // The label must be named AvailCount plus the index and must contain '('. A
                    // missing label, or text without '(', throws, and the handler logs it, so the
                    // hide step below is skipped. The text is cut at the first '(' and rebuilt as
                    // booked/available. For example, "Seats (10/30)" with 4 bookings, 3 of them on
                    // seats, and 40 non-deck layout rows becomes "Seats (4/39", because 40 − (4 −
                    // 3) = 39.
                    if (lbl.Name.Contains("AvailCount"))
                    {
                        DataTable dtBusType = dtBusSelect.Copy();
                        dtBusType.DefaultView.RowFilter = "BAT_IsWithDeck = False";
                        dtBusType = dtBusType.DefaultView.ToTable();
                        /// get from label text and replace from lable value
                        string strTxt = lbl.Text.ToString();
                        int point = strTxt.IndexOf('(');
                        lbl.Text = strTxt.Remove(point, strTxt.Length - point) + "(" + dtBooking.Rows.Count + "/" + (dtBusType.Rows.Count - (dtBooking.Rows.Count - visibleSeat));
                    }

                    // This runs only when there are no bookings. A button is hidden when its text
                    // equals a layout row's BAM_Name and that row's BAT_AccessibleName is "Seat".
                    if (dtBooking.Rows.Count == 0)
                    {
                        for (int index = 0; index < dtBusSelect.Rows.Count; index += 1)
                        {
                            foreach (Control ser_Ctrl in lblCtrl.Controls)
                            {
                                // loop through each button(seat) and hide
                                if (ser_Ctrl is Button)
                                {
                                    string aName = AppShared.SafeString(dtBusSelect.Rows[index]["BAT_AccessibleName"]);
                                    string bName = AppShared.SafeString(dtBusSelect.Rows[index]["BAM_Name"]);

                                    if (((Button)ser_Ctrl).Text == bName)
                                    {
                                        if (aName == "Seat")
                                        {
                                            ((Button)ser_Ctrl).Visible = false;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSChartSlider,ApplyColorCode:" + ex.ToString());
            }
        }

        /// <summary>
        /// Copies a fixed set of columns from one source row into a new row of dtTarget. ToCityID
        /// fills both DestinationCityID and RTM_ToCityID. If the source or target lacks any listed
        /// column, or rowIndex is out of range, the exception is logged and no row is added.
        /// </summary>
        private void AddRouteRow(DataTable dtTarget, DataTable dtSource, int rowIndex)
        {
            try
            {
                DataRow drNew = dtTarget.NewRow();
                drNew["RouteCode"] = dtSource.Rows[rowIndex]["RouteCode"];
                drNew["RouteTimeCode"] = dtSource.Rows[rowIndex]["RouteTimeCode"];
                drNew["DestinationCityID"] = dtSource.Rows[rowIndex]["ToCityID"];
                drNew["RouteName"] = dtSource.Rows[rowIndex]["RouteName"];
                drNew["BAM_ArrangementID"] = dtSource.Rows[rowIndex]["BAM_ArrangementID"];
                drNew["BusTypeName"] = dtSource.Rows[rowIndex]["BusTypeName"];
                drNew["ArrangementName"] = dtSource.Rows[rowIndex]["ArrangementName"];
                drNew["FromCityID"] = dtSource.Rows[rowIndex]["FromCityID"];
                drNew["FromCityName"] = dtSource.Rows[rowIndex]["FromCityName"];
                drNew["RTM_ToCityID"] = dtSource.Rows[rowIndex]["ToCityID"];
                drNew["ToCityName"] = dtSource.Rows[rowIndex]["ToCityName"];
                drNew["ArrivalTime"] = dtSource.Rows[rowIndex]["ArrivalTime"];
                drNew["DepartureTime"] = dtSource.Rows[rowIndex]["DepartureTime"];
                drNew["RT_RouteTimeID"] = dtSource.Rows[rowIndex]["RT_RouteTimeID"];
                drNew["RouteTime"] = dtSource.Rows[rowIndex]["RouteTime"];
                drNew["JM_JourneyStartTime"] = dtSource.Rows[rowIndex]["JM_JourneyStartTime"];
                drNew["TotalSeats"] = dtSource.Rows[rowIndex]["TotalSeats"];
                drNew["PSI_IsSameDay"] = dtSource.Rows[rowIndex]["PSI_IsSameDay"];
                dtTarget.Rows.Add(drNew);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSChartSlider,AddRouteRow:" + ex.ToString());
            }
        }

        /// <summary>
        /// Returns the row's BAM_ArrangementID unless FetchNewArrangementData returns rows, in
        /// which case NewArrangementID of the first row wins. For example, a row id of 7 with a
        /// lookup result of 9 returns 9, and with no lookup rows it returns 7.
        /// </summary>
        private int GetArrangementID(DataRow dr)
        {
            int arrangementID = 0;
            try
            {
                DateTime journeyDate = AppShared.ConvertToDateTime(dr["JourneyDate"]);
                string onlyDate = journeyDate.ToString("yyyy-MM-dd");
                int routeID = AppShared.ConvertToInt32(dr["RM_RouteID"]);
                int fromCityID = AppShared.ConvertToInt32(dr["FromCityID"]);
                int scheduleID = AppShared.ConvertToInt32(dr["RT_RouteTimeID"]);
                string journeyTime = AppShared.SafeString(dr["JM_JourneyStartTime"]);
                // This value is set before the lookup, so if the lookup throws, the row's own id
                // is still returned. If reading the row fails earlier, 0 is returned.
                arrangementID = AppShared.ConvertToInt32(dr["BAM_ArrangementID"]);

                TelsaRio.Class.Properties.dbParameters objParaDB = new Class.Properties.dbParameters();
                objParaDB.CM_CompanyID = AppShared.ConvertToInt32(dr["CM_CompanyID"]);
                objParaDB.JM_JourneyFrom = fromCityID;
                objParaDB.RM_RouteID = routeID;
                objParaDB.RT_RouteTimeID = scheduleID;
                objParaDB.JM_JourneyStartTime = journeyTime;
                objParaDB.JM_JourneyStartDate = onlyDate;
                // The date is sent as yyyy-MM-dd; the destination city is not part of this lookup.
                DataTable dtArrangement = ITSDatabase.FetchNewArrangementData(objParaDB);
                if (dtArrangement.Rows.Count > 0)
                {
                    arrangementID = AppShared.ConvertToInt32(dtArrangement.Rows[0]["NewArrangementID"]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSChartSlider,GetArrangementID:" + ex.ToString());
            }
            return arrangementID;
        }

        /// <summary>
        /// draw tooltip when mouse hover on seat
        /// </summary>
        private void AddToolTip(string passengerSeatNo, Control objConCtrl, DataTable ToolTipTable)
        {
            string ToolTipDesc = "";
            // Only bookings whose PassengerSeatNo equals the bare seat name feed this tooltip. The
            // caller passes a copy, so this filter leaves its table untouched.
            ToolTipTable.DefaultView.RowFilter = "PassengerSeatNo='" + passengerSeatNo + "'";
            ToolTipTable = ToolTipTable.DefaultView.ToTable();

            btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
            btn_ToolTip.ToolTipTitle = "Passenger Details";
            for (int rowCount = 0; rowCount < ToolTipTable.Rows.Count; rowCount++)
            {
                // Entries after the first are preceded by a dashed separator line, giving one
                // block per booking on a shared seat.
                ToolTipDesc = ToolTipDesc + (ToolTipDesc == "" ? "" : "-----------------------------" + Environment.NewLine);
                if (AppShared.SafeString(ToolTipTable.Rows[rowCount]["IT_TicketNo"]) == "")
                {
                    ToolTipDesc = ToolTipDesc + "Ticket Not Issued" + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Journey From :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["JM_JourneyFrom"]) + " Journey To :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["JM_JourneyTo"]) + Environment.NewLine;
                }
                else
                {
                    ToolTipDesc = ToolTipDesc + "Passanger Name:" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["PM_PassengerName"]) + " P1 :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["PM_Phone1"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "From," + AppShared.SafeString(ToolTipTable.Rows[rowCount]["JM_JourneyFrom"]) + " To," + AppShared.SafeString(ToolTipTable.Rows[rowCount]["JM_JourneyTo"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "BookFrom/Date/By :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["CompanyName"]) + "/" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["bookdate"]) + "/" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["BookBy"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Pickup :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["PickupName"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Booking Type:" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["BT_BookingType"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Amount :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["TotalAmount"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Remarks :" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["Remarks"]) + Environment.NewLine;
                    ToolTipDesc = ToolTipDesc + "Ticket No:" + AppShared.SafeString(ToolTipTable.Rows[rowCount]["IT_TicketNo"]) + " / " + AppShared.SafeString(ToolTipTable.Rows[rowCount]["PSI_PNRNo"]) + Environment.NewLine;
                }
            }

            // The text is kept in Tag because btn_MouseHover reads it back from there. Each call
            // adds another pair of hover and leave handlers to the control.
            objConCtrl.Tag = ToolTipDesc;
            objConCtrl.MouseHover += new EventHandler(btn_MouseHover);
            objConCtrl.MouseLeave += new EventHandler(btn_mouseLeave);
        }

        /// <summary>
        /// RemoveAll clears every tip held by btn_ToolTip, which hides the tip shown by
        /// btn_MouseHover.
        /// </summary>
        void btn_mouseLeave(object sender, EventArgs e)
        {
            btn_ToolTip.RemoveAll();
        }

        void btn_MouseHover(object sender, EventArgs e)
        {
            // The cast holds because ApplyColorCode attaches these handlers only to Button
            // controls.
            Button btnCtrl = (Button)sender;
            // The tooltip is placed 20 px right and 30 px below the cursor, relative to the form's
            // location, and stays until the mouse leaves the button.
            btn_ToolTip.Show(btnCtrl.Tag.ToString(), this, Cursor.Position.X - this.Location.X + 20, Cursor.Position.Y - this.Location.Y + 30);
        }

        /// <summary>
        /// Picks a fare for a seat button. The button's Name chooses a priority order over
        /// BaseFare1..BaseFare6, and the first non-zero fare wins. An unknown name, or all zeros,
        /// gives 0. A matching per-seat row in dtSeatFareList then replaces that value.
        /// </summary>
        private double GetSearchInFare(Button seatButton, DataRow dr, DataTable dtSeatFareList)
        {
            double searchInFare = 0.00;

            string searchType = seatButton.Name.ToString();

            double fareType1 = AppShared.ConvertToDouble(dr["BaseFare1"].ToString());
            double fareType2 = AppShared.ConvertToDouble(dr["BaseFare2"].ToString());
            double fareType3 = AppShared.ConvertToDouble(dr["BaseFare3"].ToString());
            double fareType4 = AppShared.ConvertToDouble(dr["BaseFare4"].ToString());
            double fareType5 = AppShared.ConvertToDouble(dr["BaseFare5"].ToString());
            double fareType6 = AppShared.ConvertToDouble(dr["BaseFare6"].ToString());

            // For example, with Name "Med", BaseFare3 = 0 and BaseFare4 = 450, the result is 450
            // unless a per-seat fare overrides it. The "-Off" orders favour the even-numbered
            // fares.
            if (searchType == "Max")
            {
                if (fareType1 != 0) searchInFare = fareType1;
                else if (fareType2 != 0) searchInFare = fareType2;

                else if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType4 != 0) searchInFare = fareType4;
                else if (fareType5 != 0) searchInFare = fareType5;
                else if (fareType6 != 0) searchInFare = fareType6;
            }
            if (searchType == "Min")
            {
                if (fareType5 != 0) searchInFare = fareType5;
                else if (fareType6 != 0) searchInFare = fareType6;

                else if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType4 != 0) searchInFare = fareType4;

                else if (fareType1 != 0) searchInFare = fareType1;
                else if (fareType2 != 0) searchInFare = fareType2;
            }
            if (searchType == "Med")
            {
                if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType4 != 0) searchInFare = fareType4;
                else if (fareType5 != 0) searchInFare = fareType5;
                else if (fareType6 != 0) searchInFare = fareType6;

                else if (fareType1 != 0) searchInFare = fareType1;
                else if (fareType2 != 0) searchInFare = fareType2;
            }
            if (searchType == "Max-Off")
            {
                if (fareType2 != 0) searchInFare = fareType2;
                else if (fareType1 != 0) searchInFare = fareType1;
                else if (fareType4 != 0) searchInFare = fareType4;
                else if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType6 != 0) searchInFare = fareType6;
                else if (fareType5 != 0) searchInFare = fareType5;
            }
            if (searchType == "Min-Off")
            {
                if (fareType6 != 0) searchInFare = fareType6;
                else if (fareType5 != 0) searchInFare = fareType5;
                else if (fareType4 != 0) searchInFare = fareType4;
                else if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType2 != 0) searchInFare = fareType2;
                else if (fareType1 != 0) searchInFare = fareType1;
            }
            if (searchType == "Med-Off")
            {
                if (fareType4 != 0) searchInFare = fareType4;
                else if (fareType3 != 0) searchInFare = fareType3;
                else if (fareType6 != 0) searchInFare = fareType6;
                else if (fareType5 != 0) searchInFare = fareType5;
                else if (fareType2 != 0) searchInFare = fareType2;
                else if (fareType1 != 0) searchInFare = fareType1;
            }

            // The per-seat override matches BAM_Name against the button's current text. A seat
            // whose text still carries a marker suffix therefore finds no row.
            if (dtSeatFareList != null)
            {
                if (dtSeatFareList.Rows.Count > 0)
                {
                    DataTable dtSeatFare = dtSeatFareList.Copy();
                    dtSeatFare.DefaultView.RowFilter = "BAM_Name = '" + seatButton.Text + "'";
                    dtSeatFare = dtSeatFare.DefaultView.ToTable();
                    if (dtSeatFare.Rows.Count > 0)
                    {
                        // The per-seat BaseFare replaces the chosen fare even when it converts to
                        // 0.
                        searchInFare = AppShared.ConvertToDouble(dtSeatFare.Rows[0]["BaseFare"]);
                    }
                }
            }

            return searchInFare;
        }

        /// <summary>
        /// Writes fares into the lblFare labels of route panel paraIndex. Only seats that are
        /// visible, enabled, non-empty and still in the default seat colour are labelled, so booked
        /// and stop-booking seats coloured by ApplyColorCode are skipped.
        /// </summary>
        protected void SetFareOnSeat(int paraIndex, DataRow paraDR, int paraBAM_ArrangementID)
        {
            Panel panel = new Panel();

            try
            {
                // The control found under this name is cast to Panel, and a missing panel makes
                // the method do nothing.
                panel = (Panel)pnlRoute.Controls["ctrlRouteMove" + paraIndex];
                if (panel != null)
                {
                    int fromCityID = AppShared.ConvertToInt32(paraDR["FromCityID"]);
                    int toCityID = AppShared.ConvertToInt32(paraDR["ToCityID"]);
                    int routeID = AppShared.ConvertToInt32(paraDR["RM_RouteID"]);
                    int scheduleID = AppShared.ConvertToInt32(paraDR["RT_RouteTimeID"]);

                    Control.ControlCollection controls = panel.Controls;
                    // The first row of this filtered copy supplies the base fares. With no
                    // matching row, the Rows[0] access throws, and the empty handler ends the pass
                    // silently.
                    DataTable dtSubRouteSchedule = dtRouteArrangement.Copy();
                    dtSubRouteSchedule.DefaultView.RowFilter = "RM_RouteID = " + routeID + " And RT_RouteTimeID = " + scheduleID + " And FromCityID = " + fromCityID + " And ToCityID = " + toCityID;
                    dtSubRouteSchedule = dtSubRouteSchedule.DefaultView.ToTable();

                    DataTable dtRouteTimingArrangement = new DataTable();
                    if (dtFareAllRoutes.Tables.Count > 1)
                    {
                        dtRouteTimingArrangement = dtFareAllRoutes.Tables[1].Copy();
                    }
                    dtRouteTimingArrangement.DefaultView.RowFilter = "RM_RouteID = " + routeID + " And RT_RouteTimeID = " + scheduleID + " And FromCityID = " + fromCityID + " And ToCityID = " + toCityID + " And BAM_ArrangementID = " + paraBAM_ArrangementID;
                    dtRouteTimingArrangement = dtRouteTimingArrangement.DefaultView.ToTable();

                    foreach (Control ctrl in controls)
                    {
                        if (ctrl is Button)
                        {
                            Control[] concontroltemp;

                            if (ctrl is Button)
                            {
                                // This colour test is what ties fare display to the colouring
                                // pass: a seat is labelled only while it keeps ChartSeatBackColor.
                                if (ctrl.BackColor == AppShared.ChartSeatBackColor)
                                {
                                    if (ctrl.Visible && ctrl.Enabled)
                                    {
                                        if (ctrl.Text != "" && ITSCompanySetting.OS_ShowRateOnSeat)
                                        {
                                            // The search covers the parent and all its children.
                                            // Exactly one label must match the seat text; zero or
                                            // several leave the label untouched.
                                            concontroltemp = ctrl.Parent.Controls.Find("lblFare" + ctrl.Text.ToString(), true);
                                            if (concontroltemp.Length == 1)
                                            {
                                                Label btn = (Label)concontroltemp[0];
                                                btn.Text = AppShared.SafeString(GetSearchInFare((Button)ctrl, dtSubRouteSchedule.Rows[0], dtRouteTimingArrangement));
                                                // Labels whose fare is 0 are hidden, so seats
                                                // without a price show no figure.
                                                btn.Visible = AppShared.ConvertToDouble(btn.Text) > 0 ?  true : false ;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch
            {
                // Any exception ends the pass silently, and labels already set keep their new
                // values.
                ;
            }
        }

        /// <summary>
        /// The shared flag is set before closing, so it is already true while the form closes.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            AppShared.IsTransferRouteSlider = true;
            this.Close();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components holds the timer and the tooltip, so disposing it also stops the
            // auto-refresh timer.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ITSChartSlider));
            this.tmr_AutoRefreshRouteStatus = new System.Windows.Forms.Timer(this.components);
            this.btnLeft = new System.Windows.Forms.Button();
            this.scr_CtrlDailyRouteStatus = new System.Windows.Forms.ScrollableControl();
            this.pnlRoute = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pbPleaseWait = new System.Windows.Forms.ProgressBar();
            this.lblnormal = new System.Windows.Forms.Label();
            this.lblPleaseWait = new System.Windows.Forms.Label();
            this.btnExit = new System.Windows.Forms.Button();
            this.btn_ToolTip = new System.Windows.Forms.ToolTip(this.components);
            this.button1 = new System.Windows.Forms.Button();
            this.ucRoutePickupChart1 = new TelsaRio.ucRoutePickupChart();
            this.scr_CtrlDailyRouteStatus.SuspendLayout();
            this.pnlRoute.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ucRoutePickupChart1)).BeginInit();
            this.SuspendLayout();
            // 
            // tmr_AutoRefreshRouteStatus
            // 
            this.tmr_AutoRefreshRouteStatus.Enabled = true;
            this.tmr_AutoRefreshRouteStatus.Interval = 30000;
            this.tmr_AutoRefreshRouteStatus.Tick += new System.EventHandler(this.tmr_AutoRefreshRouteStatus_Tick);
            // 
            // btnLeft
            // 
            this.btnLeft.Enabled = false;
            this.btnLeft.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnLeft.Location = new System.Drawing.Point(3, 3);
            this.btnLeft.Name = "btnLeft";
            this.btnLeft.Size = new System.Drawing.Size(59, 25);
            this.btnLeft.TabIndex = 21;
            this.btnLeft.Text = "Normal";
            this.btnLeft.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.btnLeft.UseVisualStyleBackColor = true;
            // 
            // scr_CtrlDailyRouteStatus
            // 
            this.scr_CtrlDailyRouteStatus.AutoScroll = true;
            this.scr_CtrlDailyRouteStatus.Controls.Add(this.pnlRoute);
            this.scr_CtrlDailyRouteStatus.Location = new System.Drawing.Point(67, 2);
            this.scr_CtrlDailyRouteStatus.Name = "scr_CtrlDailyRouteStatus";
            this.scr_CtrlDailyRouteStatus.Size = new System.Drawing.Size(434, 655);
            this.scr_CtrlDailyRouteStatus.TabIndex = 24;
            this.scr_CtrlDailyRouteStatus.Text = "scr_CtrlDailyRouteStatus";
            // 
            // pnlRoute
            // 
            this.pnlRoute.Controls.Add(this.ucRoutePickupChart1);
            this.pnlRoute.Controls.Add(this.panel1);
            this.pnlRoute.Location = new System.Drawing.Point(3, 20);
            this.pnlRoute.Name = "pnlRoute";
            this.pnlRoute.Size = new System.Drawing.Size(977, 2287);
            this.pnlRoute.TabIndex = 22;
            // 
            // panel1
            // 
            this.panel1.Location = new System.Drawing.Point(0, 1668);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(977, 619);
            this.panel1.TabIndex = 23;
            // 
            // pbPleaseWait
            // 
            this.pbPleaseWait.Location = new System.Drawing.Point(66, 168);
            this.pbPleaseWait.Name = "pbPleaseWait";
            this.pbPleaseWait.Size = new System.Drawing.Size(432, 14);
            this.pbPleaseWait.TabIndex = 25;
            // 
            // lblnormal
            // 
            this.lblnormal.AutoSize = true;
            this.lblnormal.Font = new System.Drawing.Font("Verdana", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblnormal.ForeColor = System.Drawing.Color.Red;
            this.lblnormal.Location = new System.Drawing.Point(211, 137);
            this.lblnormal.Name = "lblnormal";
            this.lblnormal.Size = new System.Drawing.Size(122, 28);
            this.lblnormal.TabIndex = 26;
            this.lblnormal.Text = "Normal";
            // 
            // lblPleaseWait
            // 
            this.lblPleaseWait.AutoSize = true;
            this.lblPleaseWait.Font = new System.Drawing.Font("Tahoma", 9.75F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Bold | System.Drawing.FontStyle.Italic))), System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.lblPleaseWait.Location = new System.Drawing.Point(256, 186);
            this.lblPleaseWait.Name = "lblPleaseWait";
            this.lblPleaseWait.Size = new System.Drawing.Size(68, 15);
            this.lblPleaseWait.TabIndex = 27;
            this.lblPleaseWait.Text = "Loading...";
            this.lblPleaseWait.Visible = false;
            // 
            // btnExit
            // 
            this.btnExit.Anchor = System.Windows.Forms.AnchorStyles.Top;
            this.btnExit.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.btnExit.ForeColor = System.Drawing.Color.Red;
            this.btnExit.Location = new System.Drawing.Point(402, 119);
            this.btnExit.Name = "btnExit";
            this.btnExit.Size = new System.Drawing.Size(96, 22);
            this.btnExit.TabIndex = 28;
            this.btnExit.Text = "X";
            this.btnExit.UseVisualStyleBackColor = true;
            this.btnExit.Click += new System.EventHandler(this.btnExit_Click);
            // 
            // btn_ToolTip
            // 
            this.btn_ToolTip.ShowAlways = true;
            // 
            // button1
            // 
            this.button1.Font = new System.Drawing.Font("Verdana", 14F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.button1.ForeColor = System.Drawing.Color.Red;
            this.button1.Location = new System.Drawing.Point(6, 202);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(49, 23);
            this.button1.TabIndex = 30;
            this.button1.Text = "12";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.btnSearch_Click);
            // 
            // ucRoutePickupChart1
            // 
            this.ucRoutePickupChart1.BackColor = System.Drawing.Color.Transparent;
            this.ucRoutePickupChart1.Image = ((System.Drawing.Image)(resources.GetObject("ucRoutePickupChart1.Image")));
            this.ucRoutePickupChart1.Location = new System.Drawing.Point(0, 0);
            this.ucRoutePickupChart1.MinimumSize = new System.Drawing.Size(458, 616);
            this.ucRoutePickupChart1.Name = "ucRoutePickupChart1";
            this.ucRoutePickupChart1.Size = new System.Drawing.Size(458, 616);
            this.ucRoutePickupChart1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.ucRoutePickupChart1.TabIndex = 0;
            this.ucRoutePickupChart1.TabStop = false;
            this.ucRoutePickupChart1.Tag = "Chart";
            // 
            // ITSChartSlider
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 659);
            this.ControlBox = false;
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnExit);
            this.Controls.Add(this.lblPleaseWait);
            this.Controls.Add(this.lblnormal);
            this.Controls.Add(this.pbPleaseWait);
            this.Controls.Add(this.scr_CtrlDailyRouteStatus);
            this.Controls.Add(this.btnLeft);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "ITSChartSlider";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.ITSDailyRouteStatus_KeyDown);
            this.scr_CtrlDailyRouteStatus.ResumeLayout(false);
            this.pnlRoute.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.ucRoutePickupChart1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Builds the whole chart. It fetches fare and availability data, rebuilds the route
        /// panels, then arranges, colours and prices each route, with a progress bar while it runs.
        /// The first tick comes one interval (30000 ms) after InitializeComponent enables the
        /// timer.
        /// </summary>
        private void tmr_AutoRefreshRouteStatus_Tick(object sender, EventArgs e)
        {
            try
            {
                // The timer is disabled first because DoEvents below pumps messages during the
                // long rebuild. A tick arriving then could otherwise re-enter this handler.
                tmr_AutoRefreshRouteStatus.Enabled = false;
                tmr_AutoRefreshRouteStatus.Stop();

                string onlyDate = "";
                int fromCityID = 0, toCityID = 0;

                // All routes share the first row's cities and date for the fare and availability
                // queries. An empty route table sends zeros and an empty date.
                if (dtRoutes.Rows.Count > 0)
                {
                    fromCityID = AppShared.ConvertToInt32(dtRoutes.Rows[0]["FromCityID"]);
                    toCityID = AppShared.ConvertToInt32(dtRoutes.Rows[0]["ToCityID"]);
                    onlyDate = AppShared.SafeString(dtRoutes.Rows[0]["JourneyDate"]);
                }

                TelsaRio.Class.Properties.dbParameters objParaDB = new Class.Properties.dbParameters();
                objParaDB.CM_CompanyID = AppShared.Company_Id_Session;
                objParaDB.JM_JourneyFrom = fromCityID;
                objParaDB.JM_JourneyTo = toCityID;
                objParaDB.JM_JourneyStartDate = onlyDate;
                // Table 0 is kept by reference as the route-level fares. Table 1 stays inside
                // dtFareAllRoutes for the per-seat fares used in SetFareOnSeat.
                dtFareAllRoutes = ITSDatabase.FetchFareAllRouteChart(objParaDB);
                if (dtFareAllRoutes.Tables.Count > 0)
                {
                    this.dtRouteArrangement = dtFareAllRoutes.Tables[0];
                }

                this.dtAvailabiltyList = ITSDatabase.FetchAvailabilty(objParaDB);

                CreateRouteStatus(dtRoutes);
                pbPleaseWait.Minimum = 0;
                // PerformStep stops at Maximum. For example, with 3 routes, Maximum is 8; the
                // first step reaches 5 and the next is clamped to 8, so the bar is full after the
                // first route.
                pbPleaseWait.Maximum = dtRoutes.Rows.Count + 5;
                pbPleaseWait.Step = 5;
                pbPleaseWait.PerformStep();
                pbPleaseWait.Update();
                Application.DoEvents();

                // pnlRoute stays hidden while panels are filled and is shown again once every
                // route is done, so partly built routes are never drawn.
                pnlRoute.Visible = false;
                lblPleaseWait.Visible = false;


                for (int index = 0; index < dtRoutes.Rows.Count; index += 1)
                {
                    int paraBAM_ArrangementID = 0;

                    // BusArrangement fills panel index + 1 and returns the arrangement id that the
                    // next two calls use. ApplyColorCode must run before SetFareOnSeat, because
                    // fares go only on seats left in the default colour.
                    BusArrangement(index + 1, dtRoutes.Rows[index], out paraBAM_ArrangementID);

                    ApplyColorCode(index + 1, dtRoutes.Rows[index], paraBAM_ArrangementID);

                    SetFareOnSeat(index + 1, dtRoutes.Rows[index], paraBAM_ArrangementID);

                    pbPleaseWait.PerformStep();
                    pbPleaseWait.Update();
                    Application.DoEvents();

                }


                // Adds 10 px to the panel's current width each time this handler completes.
                pnlRoute.Width = pnlRoute.Width + 10;
                pbPleaseWait.Visible = false;
                lblPleaseWait.Visible = false;

                pnlRoute.Visible = true;

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("---AutoRefreshRouteStatus----" + ex.ToString());
            }
        }

        /// <summary>
        /// Allow to numbers input only
        /// </summary>
        private void ITSDailyRouteStatus_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Accepts the character codes 48–57 ('0' to '9') and 8 (backspace). Marking any other
            // key as handled drops it.
            int keyCode = e.KeyChar;

            if (keyCode >= 48 && keyCode <= 57)
            {
                e.Handled = false; // numeric key
            }
            else if (keyCode == 8)
            {
                e.Handled = false; // back space
            }
            else
            {
                e.Handled = true;
            }
        }

        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Redraws one route. Its number comes from the link name "lnkRouteN", and its Tag must
        /// hold three '$'-separated parts, starting with route id and route-time id. Fare and
        /// availability data are reloaded for this route's own cities and date, not the first
        /// row's.
        /// </summary>
        private void lnkRoute_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string onlyDate = "";
                int fromCityID = 0, toCityID = 0;
                int iRouteIndex;

                LinkLabel lnkCtrl = (LinkLabel)sender;
                string orgLinkText = lnkCtrl.Text;
                // The number after "lnkRoute" must match the ctrlRouteMove index of the same
                // route, since BusArrangement, SetFareOnSeat and ApplyColorCode find the panel by
                // it.
                iRouteIndex = AppShared.ConvertToInt32(lnkCtrl.Name.Replace("lnkRoute", ""));

                string[] strArray = AppShared.SafeString(lnkCtrl.Tag).Split('$');
                if (strArray.Length == 3)
                {
                    DataTable dtSubRoutes = new DataTable();
                    if (dtRoutes.Rows.Count > 0)
                    {
                        dtSubRoutes = dtRoutes.Copy();
                        dtSubRoutes.DefaultView.RowFilter = "RM_RouteID = " + AppShared.ConvertToInt32(strArray[0]) + " and RT_RouteTimeID = " + AppShared.ConvertToInt32(strArray[1]);
                        dtSubRoutes = dtSubRoutes.DefaultView.ToTable();

                        if (dtSubRoutes.Rows.Count > 0)
                        {
                            fromCityID = AppShared.ConvertToInt32(dtSubRoutes.Rows[0]["FromCityID"]);
                            toCityID = AppShared.ConvertToInt32(dtSubRoutes.Rows[0]["ToCityID"]);
                            onlyDate = AppShared.SafeString(dtSubRoutes.Rows[0]["JourneyDate"]);
                        }
                    }

                    TelsaRio.Class.Properties.dbParameters objParaDB = new Class.Properties.dbParameters();
                    objParaDB.CM_CompanyID = AppShared.Company_Id_Session;
                    objParaDB.JM_JourneyFrom = fromCityID;
                    objParaDB.JM_JourneyTo = toCityID;
                    objParaDB.JM_JourneyStartDate = onlyDate;
                    // The reload runs even when no row matched, with zero city ids and an empty
                    // date. In that case the chart below is left as it was.
                    dtFareAllRoutes = ITSDatabase.FetchFareAllRouteChart(objParaDB);

                    if (dtFareAllRoutes.Tables.Count > 0)
                    {
                        this.dtRouteArrangement = dtFareAllRoutes.Tables[0];
                    }

                    this.dtAvailabiltyList = ITSDatabase.FetchAvailabilty(objParaDB);
                    int paraBAM_ArrangementID = AppShared.ConvertToInt32(strArray[2]);
                    Application.DoEvents();

                    // Here fares are written before colours are refreshed, so SetFareOnSeat tests
                    // the seat colours left by the previous colouring pass.
                    if (dtSubRoutes.Rows.Count > 0)
                    {
                        lnkCtrl.Text = "Please Wait...";
                        Application.DoEvents();

                        this.BusArrangement(iRouteIndex, dtSubRoutes.Rows[0], out paraBAM_ArrangementID);

                        this.SetFareOnSeat(iRouteIndex, dtSubRoutes.Rows[0], paraBAM_ArrangementID);

                        this.ApplyColorCode(iRouteIndex, dtSubRoutes.Rows[0], paraBAM_ArrangementID);

                        // The original link text comes back only on success. If a step above
                        // throws, the empty handler leaves the link reading "Please Wait...".
                        lnkCtrl.Text = orgLinkText;
                        Application.DoEvents();
                    }
                }
            }
            catch
            {
                ;
            }
        }
    }
}
