/*
 * Repaints the booking chart's seat buttons from a table of booking rows and recomputes the seat
 * counters shown under the chart. The method first picks the active arrangement and remote flag,
 * then loads the layout table for that arrangement and calls the floor and pre-book coloring
 * helpers. Next it fills the shared seat arrays from option rows and narrows the input to plain
 * bookings. It then walks every button on the chart panel: it resets the button, applies the
 * layout rule for that seat, and overlays color, text, tag and female-seat painting from the
 * seat's booking rows. The counters it updates (Reserved, blank, Allocated, Blocked and the cancel
 * counts) are form fields that ShowBookingSummary and BlinkMFsheat run after it, so the order of
 * these calls matters.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.DataBase;
using TelsaRio.Properties;
using System.Drawing;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Takes the seat booking rows for the selected route and date; the parameter is reassigned
        /// to a filtered copy partway through, so ShowBookingSummary and BlinkMFsheat receive only
        /// the rows that pass that filter. Any exception in the body is logged and stops the
        /// repaint, but BlinkMFsheat at the end still runs.
        /// </summary>
        protected void ApplyColorCode(DataTable paraDtApplyColor)
        {
            try
            {
                // With an empty table nothing on the chart is reset or recolored; only
                // BlinkMFsheat runs.
                if (paraDtApplyColor.Rows.Count > 0)
                {
                    // A positive VehicleMasterID in the first row switches to that arrangement;
                    // otherwise ITSGeneral.MainArragementID keeps whatever value it already had.
                    isCheckMFSheet = AppShared.ConvertToInt32(paraDtApplyColor.Rows[0]["VehicleMasterID"]) > 0;
                    if (isCheckMFSheet)
                        ITSGeneral.MainArragementID = AppShared.ConvertToInt32(paraDtApplyColor.Rows[0]["VehicleMasterID"]);
                    // Runs after MainArragementID is set, so it is called with the arrangement
                    // chosen just above.
                    DataTable dtTempBusArrange = BusArrangement(SyteVel.RouteIDLink, SyteVel.JDate, ITSGeneral.MainArragementID, (AppShared.ChartType)ITSGeneral.ChartView);

                    // Works on a copy so that the row filter does not touch the shared
                    // dtRouteTimeCount table.
                    DataTable dtPeriod = dtRouteTimeCount.Copy();
                    if (dtPeriod.Rows.Count > 0) { dtPeriod.DefaultView.RowFilter = "RouteTimeID=" + AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue); dtPeriod = dtPeriod.DefaultView.ToTable(); }

                    // Remote route times use the stop-booking color instead of the normal seat
                    // colors; if no route time matches the combo selection, the flag stays false.
                    bool IsRomote = false;
                    if (dtPeriod.Rows.Count > 0)
                        IsRomote = AppShared.ConvertToBoolean(dtPeriod.Rows[0]["IsRemote"]);

                    // Stays an empty table when the dataset has no tables, and then every later
                    // layout lookup finds no row.
                    DataTable dtBusArrangeTableNo = new DataTable();

                    DataSet dsBusArrange = new DataSet();
                    // The layout comes either from the encrypted XML file on disk or from the
                    // in-memory dataset; the in-memory one is copied so that the filter below
                    // cannot change it.
                    if (!AppShared.XmlSourceMemory)
                        dsBusArrange = AppShared.Decrypt_ReadXml(AppShared.PATH_OSP_BUS_ARRANGEMENT);
                    else
                        dsBusArrange = ITSDatabase.ds_BusArrangement.Copy();
                    if (dsBusArrange.Tables.Count > 0)
                    {
                        dtBusArrangeTableNo = dsBusArrange.Tables[0].Copy();
                        if (dtBusArrangeTableNo.Rows.Count > 0)
                        {
                            dtBusArrangeTableNo.DefaultView.RowFilter = Columns_0012Tables.ARRANGEMENTID + "=" + AppShared.SafeString(ITSGeneral.MainArragementID) + " AND " + Columns_0012Tables.ISACTIVE + "=true ";
                        }

                        dtBusArrangeTableNo = dtBusArrangeTableNo.DefaultView.ToTable();
                    }

                    // Lets pending window messages run before the long repaint loop.
                    Application.DoEvents();
                    // These two helpers run before the per-seat loop, and the loop's reset of each
                    // button's colors takes effect after them.
                    ApplyASNoAndFloorNoColor(IsRomote);
                    Control.ControlCollection ocontrol = _pnlChart.Controls;
                    ApplyPreBookSeatColor(paraDtApplyColor);
                    // Reserved and blank are recomputed from scratch below. Allocated, Blocked,
                    // CancelByAdmin and CancelByAgent are only incremented here and are not reset
                    // in this method.
                    Reserved = 0;
                    string TmpID = "";
                    blank = 0;

                    DataTable dtTmpMultiTab = new DataTable();
                    DataTable dtTmpBCT = new DataTable();
                    // arrSelectedObj is not cleared here; it is only reallocated when option rows
                    // exist.
                    arrTotbj = null; arrAvailableObj = null; arrPaxTypeObj = null; arrSeatObj = null;

                    try
                    {
                        // Fills the shared seat arrays from rows with OptionalStatus=1. Failures
                        // in this block are logged and the repaint carries on.
                        if (paraDtApplyColor.Rows.Count > 0)
                        {
                            //Sales Agent
                            DataTable dtTmp = paraDtApplyColor.Copy();
                            if (dtTmp.Rows.Count > 0) { dtTmp.DefaultView.RowFilter = Columns_0016Tables.OPTIONALSTATUS + "=1"; }
                            dtTmp = dtTmp.DefaultView.ToTable();

                            if (dtTmp.Rows.Count > 0)
                            {
                                // The arrays are indexed by row position, so they keep one slot
                                // per option row even when a row is skipped as a duplicate.
                                arrTotbj = new string[dtTmp.Rows.Count];
                                arrAvailableObj = new string[dtTmp.Rows.Count];
                                arrPaxTypeObj = new string[dtTmp.Rows.Count];
                                arrSelectedObj = new string[dtTmp.Rows.Count];
                            }

                            // For each option row, builds "|phone|name|address" and
                            // "/ticket/newticket" strings keyed to the same slot as the seat
                            // number.
                            for (int ij = 0; ij < dtTmp.Rows.Count; ij++)
                            {
                                bool CheckD = false;
                                string strPaxT = "";
                                string strSeatNO = "";
                                strPaxT = strPaxT + "|" + AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.PHONE]);
                                strPaxT = strPaxT + "|" + AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.PNAME]);
                                strPaxT = strPaxT + "|" + AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.PADDRESS]);
                                strSeatNO = strSeatNO + "/" + AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.TICKETNO]) + "";
                                strSeatNO = strSeatNO + "/" + AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.TICKETNO_NEW]) + "";

                                // Checks earlier slots for the same seat. For seat numbers A1, A1
                                // and B2, the slots end up as [A1, null, B2], so only the first
                                // row per seat fills its slot.
                                foreach (string tmpSt in arrTotbj)
                                {
                                    if (AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.SEATNO]) == tmpSt)
                                    {
                                        CheckD = true;
                                        break;
                                    }
                                }
                                if (CheckD == false)
                                {
                                    arrTotbj[ij] = AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.SEATNO]);
                                    arrAvailableObj[ij] = AppShared.SafeString(dtTmp.Rows[ij][Columns_0016Tables.MOBILENO]);
                                    arrPaxTypeObj[ij] = strPaxT;
                                    arrSelectedObj[ij] = strSeatNO;
                                }
                            }

                            if (paraDtApplyColor.Columns.Contains(Columns_0016Tables.IS_MULTIDEVICE))
                            {
                                DataTable dtMultiDevice = paraDtApplyColor.Copy();
                                if (dtMultiDevice.Rows.Count > 0) { dtMultiDevice.DefaultView.RowFilter = "Is_Multidevice=1"; }

                                // ToTable with distinct=true gives one row per seat number, so a
                                // seat booked on several devices appears once.
                                dtMultiDevice = dtMultiDevice.DefaultView.ToTable(true, Columns_0016Tables.SEATNO);
                                if (dtMultiDevice.Rows.Count > 0)
                                    arrSeatObj = new string[dtMultiDevice.Rows.Count];

                                for (int tij = 0; tij < dtMultiDevice.Rows.Count; tij++)
                                    arrSeatObj[tij] = AppShared.SafeString(dtMultiDevice.Rows[tij][Columns_0016Tables.SEATNO]);
                            }

                        }
                    }
                    catch (Exception Ex)
                    {
                        AppShared.SetErrorLog(AppShared.PATH_FILE_NAME_STRING + Ex.ToString());
                    }

                    // From here on paraDtApplyColor holds only non-optional rows with an empty
                    // Reservation. The seat lookups, the summary and BlinkMFsheat all see this
                    // reduced set.
                    if (paraDtApplyColor.Rows.Count > 0)
                    {
                        paraDtApplyColor.DefaultView.RowFilter = "OptionalStatus=0 AND Reservation=''";
                        paraDtApplyColor = paraDtApplyColor.DefaultView.ToTable();
                    }

                    // Two copies are kept because the count to subtract depends on the
                    // occupancy-only setting.
                    DataTable dtTempApp = paraDtApplyColor.Copy();
                    DataTable dtTempApp1 = paraDtApplyColor.Copy();
                    if (dtTempApp.Rows.Count > 0) { dtTempApp.DefaultView.RowFilter = "reservationFor > 0"; dtTempApp = dtTempApp.DefaultView.ToTable(); }
                    if (ITSCompanySetting.OS_IsAllowOccupancyOnlyBookingSeat)
                    {
                        if (dtTempApp1.Rows.Count > 0) { dtTempApp1.DefaultView.RowFilter = "reservationFor > 0 AND IsAllowOccupancyStatus=1"; dtTempApp1 = dtTempApp1.DefaultView.ToTable(); }
                        // Example: 40 rows, 6 with reservationFor > 0, 2 of them with
                        // IsAllowOccupancyStatus=1. Reserved is 38 with the setting on and 34 with
                        // it off.
                        Reserved = paraDtApplyColor.Rows.Count - dtTempApp1.Rows.Count;
                    }
                    else
                    {
                        Reserved = paraDtApplyColor.Rows.Count - dtTempApp.Rows.Count;
                    }
                    dtTempApp.Dispose();
                    dtTempApp1.Dispose();
                    blank = 0;

                    // Only buttons are seats. Each one is fully reset before the booking rows for
                    // its label are applied.
                    foreach (Control objControl in ocontrol)
                    {
                        if (objControl is Button)
                        {
                            #region Apply Color code for Seat
                            EnumerableRowCollection<DataRow> query1 = null;
                            // Enabled, visible seats get the normal (or remote stop-booking)
                            // color. Disabled seats that still carry a Tag get the reserve color;
                            // with remote, both cases use the stop-booking color.
                            if (!IsRomote)
                            {
                                if (objControl.Enabled == true && objControl.Visible == true) { objControl.BackColor = AppShared.ChartSeatBackColor; objControl.ForeColor = Color.Black; }
                                else if (objControl.Enabled == false && AppShared.SafeString(objControl.Tag) != "") { objControl.BackColor = AppShared.ReserveSeatBackColor; objControl.ForeColor = Color.Black; }
                            }
                            else
                            {
                                if (objControl.Enabled == true && objControl.Visible == true) { objControl.BackColor = SyteVel.ChartStopBookingColor; objControl.ForeColor = Color.Black; }
                                else if (objControl.Enabled == false && AppShared.SafeString(objControl.Tag) != "") { objControl.BackColor = SyteVel.ChartStopBookingColor; objControl.ForeColor = Color.Black; }
                            }

                            // Removes decorations added by an earlier pass so that the label can
                            // be matched against seat numbers again.
                            objControl.Text = AppShared.CleanSeat(objControl.Text);

                            objControl.Tag = "";
                            // Keeps only the first piece of the label. With fare display on,
                            // "A1\r\n500" becomes "A1". With it off, spaces split too, so "A1 F"
                            // also becomes "A1".
                            if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
                            {
                                string[] strOriginal = objControl.Text.ToString().Split(new Char[] { '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries);
                                objControl.Text = strOriginal.Length > 0 ? strOriginal[0].ToString() : "";
                            }
                            else
                            {
                                string[] strOriginal = objControl.Text.ToString().Split(new Char[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                                objControl.Text = strOriginal.Length > 0 ? strOriginal[0].ToString() : "";

                            }

                            // Tag is rebuilt below as a "/"-joined list of sort IDs, so it must
                            // start empty.
                            objControl.Tag = "";

                            if (!IsRomote)
                                objControl.BackColor = AppShared.ChartSeatBackColor;
                            else
                                objControl.BackColor = SyteVel.ChartStopBookingColor;

                            // Looks up this seat's layout row by matching ASNO against the cleaned
                            // button label.
                            dtPeriod = dtBusArrangeTableNo.Copy();
                            if (dtPeriod.Rows.Count > 0) { dtPeriod.DefaultView.RowFilter = Columns_0016Tables.ASNO + "='" + ((objControl as Button).Text) + "'"; }
                            dtPeriod = dtPeriod.DefaultView.ToTable();

                            if (dtPeriod.Rows.Count > 0)
                            {
                                // "N" hides the button. The common-aisle code turns it into a
                                // blank, disabled white gap. The reserved code disables it with
                                // the reserve color.
                                if (AppShared.SafeString(dtPeriod.Rows[0][Columns_0016Tables.ISASILE]) == "N")
                                    (objControl as Button).Visible = false;

                                if (AppShared.SafeString(dtPeriod.Rows[0][Columns_0016Tables.ISASILE]) == AppShared.CommonAsile)
                                {
                                    (objControl as Button).Enabled = false;
                                    (objControl as Button).BackColor = Color.White;
                                    (objControl as Button).Text = "";
                                }
                                if (AppShared.SafeString(dtPeriod.Rows[0][Columns_0016Tables.ISASILE]) == Columns_0003Tables.RESERVED)
                                {
                                    (objControl as Button).Enabled = false;
                                    (objControl as Button).BackColor = AppShared.ReserveSeatBackColor;
                                }
                            }
                            // After the aisle rule this can be empty, and then no booking row
                            // matches.
                            TmpID = objControl.Text;

                            string NamePhoneAddress = "";
                            // dtTmpBCT1 holds every booking row for this seat label. dtTmpBCT2 is
                            // a sorted view of it, so rows with lower SortID come first.
                            DataTable dtTmpBCT1 = paraDtApplyColor.Copy();
                            if (dtTmpBCT1.Rows.Count > 0) { dtTmpBCT1.DefaultView.RowFilter = Columns_0016Tables.SEATNO + "=" + "'" + TmpID + "'"; }
                            dtTmpBCT1 = dtTmpBCT1.DefaultView.ToTable();
                            DataTable dtTmpBCT2 = dtTmpBCT1.Copy();
                            dtTmpBCT2 = dtTmpBCT1.Copy();
                            dtTmpBCT2.DefaultView.Sort = "SortID ASC,dotNo DESC,BookingFor ASC,ColorCode ASC,AppColorCode ASC";
                            dtTmpBCT2 = dtTmpBCT2.DefaultView.ToTable();

                            // 99999999 is the starting value when the seat has no booking rows.
                            int ChairSO = 99999999;
                            if (dtTmpBCT2.Rows.Count > 0)
                            {
                                ChairSO = AppShared.ConvertToInt32(dtTmpBCT2.Rows[0][Columns_0012Tables.SORTID]);
                            }


                            // foreach evaluates dtTmpBCT2.Rows once, so reassigning dtTmpBCT2
                            // inside the loop does not change the rows being walked.
                            foreach (DataRow dtRow in dtTmpBCT2.Rows)
                            {
                                string strColorGetter = AppShared.SafeString(dtRow[Columns_0016Tables.COLORCODE]);
                                string strAppColorCode = AppShared.SafeString(dtRow[Columns_0016Tables.APPCOLORCODE]);


                                // Because every row here was filtered to SEATNO equal to this
                                // label, the split normally yields just that label.
                                string[] query2 = AppShared.SafeString(dtRow[Columns_0016Tables.SEATNO]).Split(',');
                                ChairSO = AppShared.ConvertToInt32(dtRow[Columns_0012Tables.SORTID]);

                                if (ChairSO > AppShared.ConvertToInt32(dtRow[Columns_0012Tables.SORTID]))
                                    ChairSO = AppShared.ConvertToInt32(dtRow[Columns_0012Tables.SORTID]);

                                string[] arrMatchSeat = new string[1];
                                arrMatchSeat[0] = "";
                                dtTmpBCT2 = dtTmpBCT1.Copy();
                                // Looks for another row of this seat with the same ColorCode and
                                // AppColorCode but a different SortID. Only the first such row's
                                // seat list is compared.
                                dtTmpBCT2.DefaultView.RowFilter = Columns_0016Tables.COLORCODE + "='" + strColorGetter + "' AND " + Columns_0016Tables.APPCOLORCODE + "='" + strAppColorCode + "' AND " + Columns_0012Tables.SORTID + "<>" + ChairSO;
                                dtTmpBCT2 = dtTmpBCT2.DefaultView.ToTable();
                                if (dtTmpBCT2.Rows.Count > 0)
                                    arrMatchSeat = AppShared.SafeString(dtTmpBCT2.Rows[0][Columns_0016Tables.SEATNO]).Split(',');

                                bool MatchFound = false;

                                // Compares seat numbers without case and ignores empty entries.
                                // Any shared seat counts as a match.
                                foreach (string strColor1 in query2)
                                {
                                    foreach (string strSubCol2 in arrMatchSeat)
                                    {
                                        if (strColor1.ToUpper() == strSubCol2.ToUpper())
                                        {
                                            if (strColor1 != "" && strSubCol2 != "")
                                            {
                                                MatchFound = true;
                                                break;
                                            }
                                        }
                                    }
                                    if (MatchFound)
                                        break;
                                }
                                // On a match, the seat's rows are narrowed to those whose
                                // BUSARRANGEID equals the current row's SortID, and the search
                                // stops. Example: two rows for A1 with the same colors and SortIDs
                                // 1 and 2 match at SortID 1, which keeps only rows with
                                // BUSARRANGEID=1.
                                if (MatchFound)
                                {
                                    dtTmpBCT1 = dtTmpBCT1.DefaultView.ToTable();
                                    if (dtTmpBCT1.Rows.Count > 0)
                                        dtTmpBCT1.DefaultView.RowFilter = Columns_0012Tables.BUSARRANGEID + "=" + ChairSO + " ";
                                    dtTmpBCT1 = dtTmpBCT1.DefaultView.ToTable();
                                    break;
                                }

                            }

                            // Rebuilds the row set in SEATNO order before the per-row display
                            // pass.
                            dtTmpBCT1.DefaultView.Sort = Columns_0016Tables.SEATNO + " DESC";
                            dtTmpBCT1 = dtTmpBCT1.DefaultView.ToTable();

                            // Each remaining booking row for this seat adds to the button's color,
                            // text and Tag. Later rows overwrite the color and text set by earlier
                            // ones.
                            for (int tt = 0; tt < dtTmpBCT1.Rows.Count; tt++)
                            {
                                NamePhoneAddress = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0016Tables.SEATNO]);
                                NamePhoneAddress.Contains("<>");
                                NamePhoneAddress = AppShared.CleanSeat(NamePhoneAddress);
                                // Collects every filtered booking row for the same seat, used only
                                // to resolve an unstated gender.
                                dtTmpMultiTab = paraDtApplyColor.Copy();
                                if (dtTmpMultiTab.Rows.Count > 0) { dtTmpMultiTab.DefaultView.RowFilter = Columns_0016Tables.SEATNO + "=" + "'" + NamePhoneAddress + "'"; dtTmpMultiTab = dtTmpMultiTab.DefaultView.ToTable(); }

                                string strColorGetter = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0016Tables.COLORCODE]);
                                int COCode = AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt][Columns_0012Tables.SORTID]);
                                string strGender = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0017Tables.GENDER]);
                                string OnlineColorCode = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0016Tables.ONLINE_COLORCODE]);
                                AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt][Columns_0016Tables.CHAIRTYPE]);
                                AppShared.AgentType Itype = (AppShared.AgentType)AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt][Columns_0017Tables.AGENTTYPE]);
                                AppShared.BookingType bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt][Columns_0016Tables.RESERVATIONFOR]);

                                int Counter = 0;
                                // If this row's gender is not mentioned, the first row for the
                                // seat that states a gender is used. For genders [not mentioned,
                                // male, female], the result is male.
                                while (Counter < dtTmpMultiTab.Rows.Count && strGender == Columns_0031Tables.NOT_MENTIONED)
                                {
                                    strGender = AppShared.SafeString(dtTmpMultiTab.Rows[Counter][Columns_0017Tables.GENDER]);
                                    if (strGender == Columns_0031Tables.FEMALE)
                                        break;
                                    Counter = Counter + 1;
                                }

                                // Rows without a color code leave the button as reset above: no
                                // text, Tag or female painting is applied.
                                if (strColorGetter != "")
                                {
                                    new ColorConverter();
                                    Color color = strColorGetter.Hexa_ColorCode();
                                    (objControl as Button).BackColor = color;
                                    // The two special chart colors get crimson text, and the
                                    // button's AccessibleDescription stores the row's BusArrangeID
                                    // when it is positive.
                                    if (color == SyteVel.ChartColorCodeColor2)
                                    {
                                        (objControl as Button).ForeColor = Color.Crimson;

                                        if (dtTmpBCT1.Columns.Contains(Columns_0016Tables.COLORCODE))
                                        {
                                            if (AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt]["BusArrangeID"]) > 0)
                                                (objControl as Button).AccessibleDescription = AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt]["BusArrangeID"]).ToString();
                                        }
                                    }
                                    if (color == SyteVel.ChartColorCodeColor3)
                                    {
                                        (objControl as Button).ForeColor = Color.Crimson;

                                        if (dtTmpBCT1.Columns.Contains(Columns_0016Tables.COLORCODE))
                                        {
                                            if (AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt]["BusArrangeID"]) > 0)
                                                (objControl as Button).AccessibleDescription = AppShared.ConvertToInt32(dtTmpBCT1.Rows[tt]["BusArrangeID"]).ToString();
                                        }
                                    }

                                    // Kept for the second line of the label when fares are shown
                                    // on the chart.
                                    string SeatPre = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0031Tables.SEARCHTYPE]).ToString();
                                    (objControl as Button).Font = new Font("Seris", 7.5f, FontStyle.Regular);

                                    // The first branch that matches wins. TicketBooking takes
                                    // entry 4 whenever the color array is non-empty, and
                                    // BookingDetail takes entry 7 when the array has more than
                                    // seven entries.
                                    if (AppShared.BookingChartTextColor != null)
                                    {
                                        if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.TicketBooking) && AppShared.BookingChartTextColor.Length > 0)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[4].Hexa_ColorCode();//Ticket Booking Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BookingDetail) && AppShared.BookingChartTextColor.Length > 7)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[7].Hexa_ColorCode();//Ticket Booking Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.TicketBooking) || (int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BookingDetail))
                                        {
                                            if ((int)Itype == 0 && AppShared.BookingChartTextColor.Length > 0)
                                                (objControl as Button).ForeColor = AppShared.BookingChartTextColor[4].Hexa_ColorCode();//Ticket Booking Text Color
                                            else if ((int)Itype == 2 && AppShared.BookingChartTextColor.Length > 5)
                                            {
                                                (objControl as Button).ForeColor = AppShared.BookingChartTextColor[5].Hexa_ColorCode();
                                                Allocated = Allocated + 1;
                                            }
                                            else if ((int)Itype == 3 && AppShared.BookingChartTextColor.Length > 6)
                                            {
                                                (objControl as Button).ForeColor = AppShared.BookingChartTextColor[6].Hexa_ColorCode();
                                                Blocked = Blocked + 1;
                                            }
                                            else if ((int)Itype == 4 && AppShared.BookingChartTextColor.Length > 4)
                                            {
                                                if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.TicketBooking))
                                                {
                                                    (objControl as Button).ForeColor = AppShared.BookingChartTextColor[8].Hexa_ColorCode(); //Cancel
                                                }
                                                else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BookingDetail))
                                                {
                                                    (objControl as Button).ForeColor = AppShared.BookingChartTextColor[9].Hexa_ColorCode(); //Cancel
                                                }

                                                if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.TicketBooking))
                                                {
                                                    CancelByAdmin = CancelByAdmin + 1;
                                                }
                                                else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BookingDetail))
                                                {
                                                    CancelByAgent = CancelByAgent + 1;
                                                }



                                            }
                                        }
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.DoNotBook) && AppShared.BookingChartTextColor.Length > 8)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[1].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.Booking) && AppShared.BookingChartTextColor.Length > 11)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[2].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BlockReserve) && AppShared.BookingChartTextColor.Length > 10)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[3].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.ReservedSeat) && AppShared.BookingChartTextColor.Length > 9)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[10].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BookedSeat) && AppShared.BookingChartTextColor.Length > 2)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[9].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.BoardingPointSeat) && AppShared.BookingChartTextColor.Length > 3)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[3].Hexa_ColorCode(); //  Boarding Point Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.OnlineBooking) && AppShared.BookingChartTextColor.Length > 2)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[2].Hexa_ColorCode(); //  Available Seat Text Color
                                        else if ((int)bookingType == AppShared.ConvertToInt32(AppShared.BookingType.OccupancyBooking) && AppShared.BookingChartTextColor.Length > 0)
                                            (objControl as Button).ForeColor = AppShared.BookingChartTextColor[0].Hexa_ColorCode(); //  Available Seat Text Color

                                    }

                                    // The label starts from the cleaned seat number. SeatIndx
                                    // comes from the first row, not the current one.
                                    string strName = NamePhoneAddress;
                                    int SeatIndx = AppShared.ConvertToInt32(dtTmpBCT1.Rows[0][Columns_0012Tables.SORTID]);

                                    // A seat whose first row has SortID above 1 gets one "+" when
                                    // the current row has an online color and another when the
                                    // plus-sign setting is on. For example, "A1" becomes "A1++".
                                    if (OnlineColorCode != "" && SeatIndx > 1)
                                        strName = strName + "+";

                                    if (dtTmpBCT1.Rows.Count > 0 && SeatIndx > 1 && ITSCompanySetting.OS_IsDisplayPlusSign)
                                        strName = strName + "+";

                                    if (ITSCompanySetting.OS_IsDisplayRightSign)
                                    {
                                        // Counts rows with a positive SortID and zero in all four
                                        // allocation columns. Two or more add "↓↓" and exactly one
                                        // adds "↓".
                                        query1 = dtTmpBCT1.AsEnumerable().Where(row => row.Field<int>(Columns_0012Tables.ALLOCATED) == 0 && row.Field<int>(Columns_0012Tables.BLOCKED) == 0 && row.Field<int>(Columns_0012Tables.NONALLOCATED) == 0 && row.Field<int>(Columns_0012Tables.RESERVED) == 0 && row.Field<int>(Columns_0012Tables.SORTID) > 0);
                                        if (query1.ToList().Count >= 2)
                                            strName += "↓↓";
                                        else if (query1.ToList().Count == 1)
                                            strName += "↓";
                                    }

                                    // Non-zero SortIDs are appended to Tag, separated by "/". Rows
                                    // with SortIDs 1, 0 and 3 give the Tag "1/3".
                                    string SeatNoBack = AppShared.SafeString(dtTmpBCT1.Rows[tt][Columns_0012Tables.SORTID]);

                                    if (AppShared.SafeString((objControl as Button).Tag) != "")
                                        if (SeatNoBack.ToString() != "0")
                                            SeatNoBack = "/" + SeatNoBack;

                                    (objControl as Button).Tag = (objControl as Button).Tag + (SeatNoBack.ToString() == "0" ? "" : SeatNoBack);

                                    #region for MF Sheets
                                    if (COCode == 1 && (int)bookingType != 8)
                                    {
                                        if (strGender == Columns_0031Tables.FEMALE)
                                        {
                                            // With a half color configured, the button is painted
                                            // in two colors by btnFemaleSeat_Paint, which reads
                                            // the shared FL, Sl and size fields set just before it
                                            // is attached.
                                            if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                            {
                                                FL = ConvertStringToColor("Linen");
                                                Sl = ConvertStringToColor(ITSCompanySetting.FemaleSeatHalfColor);
                                                DaynamicWith = (objControl as Button).Width;
                                                DaynmicHight = (objControl as Button).Height;
                                                int ButtonWidth = (objControl as Button).Width;
                                                // The band height is 20 for buttons taller than 40
                                                // and 15 otherwise, and 25 for buttons wider than
                                                // 60. A 70x45 button stores "25,25,70" in
                                                // AccessibleDescription.
                                                if ((objControl as Button).Height > 40)
                                                {
                                                    FC_Height_Chair = 20;
                                                    SC_Height_Chair = 20;
                                                    (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                                }
                                                else
                                                {
                                                    FC_Height_Chair = 15;
                                                    SC_Height_Chair = 15;
                                                    (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                                }
                                                if ((objControl as Button).Width > 60)
                                                {
                                                    FC_Height_Chair = 25;
                                                    SC_Height_Chair = 25;
                                                    (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                                    (objControl as Button).Padding = new Padding(0, 0, 0, 0);
                                                }
                                                (objControl as Button).FlatAppearance.BorderColor = Color.Red;
                                                (objControl as Button).Paint += new PaintEventHandler(btnFemaleSeat_Paint);
                                                (objControl as Button).Padding = new Padding(0, 0, 0, 0);
                                                (objControl as Button).Font = new Font("Seris", 7.5f, FontStyle.Regular);
                                            }
                                            else
                                                strName = strName + "/F";
                                        }
                                        else
                                            strName = strName + "|";
                                        (objControl as Button).Font = new Font("Seris", 7.5f, FontStyle.Regular);
                                    }
                                    else if (strGender == Columns_0031Tables.FEMALE)
                                    {
                                        // Outside the SortID-1 case, a female row first breaks the
                                        // label onto a new line, then gets the same half-color
                                        // painting or a "/F" suffix.
                                        strName = strName + Environment.NewLine;
                                        if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                        {
                                            FL = ConvertStringToColor("Linen");
                                            Sl = ConvertStringToColor(ITSCompanySetting.FemaleSeatHalfColor);
                                            DaynamicWith = (objControl as Button).Width;
                                            DaynmicHight = (objControl as Button).Height;
                                            int ButtonWidth = (objControl as Button).Width;
                                            if ((objControl as Button).Height > 40)
                                            {
                                                FC_Height_Chair = 20;
                                                SC_Height_Chair = 20;
                                                (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                            }
                                            else
                                            {
                                                FC_Height_Chair = 15;
                                                SC_Height_Chair = 15;
                                                (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                            }
                                            if ((objControl as Button).Width > 60)
                                            {
                                                FC_Height_Chair = 25;
                                                SC_Height_Chair = 25;
                                                (objControl as Button).AccessibleDescription = FC_Height_Chair + "," + SC_Height_Chair + "," + ButtonWidth;
                                                (objControl as Button).Padding = new Padding(0, 0, 0, 0);
                                            }
                                            (objControl as Button).FlatAppearance.BorderColor = Color.Red;
                                            (objControl as Button).Paint += new PaintEventHandler(btnFemaleSeat_Paint);
                                            (objControl as Button).Padding = new Padding(0, 0, 0, 0);
                                        }
                                        else
                                            strName = strName + "/F";
                                    }

                                    // Rows with a non-zero SortID set the label. With fare display
                                    // on, a female seat with half color keeps the fare in
                                    // AccessibleName for painting, while unstated-gender or plain
                                    // female seats show the name and fare on two lines.
                                    if (SeatNoBack.ToString() != "0")
                                    {
                                        if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
                                        {
                                            if (strGender == Columns_0031Tables.FEMALE)
                                            {
                                                if (ITSCompanySetting.FemaleSeatHalfColor != "")
                                                    (objControl as Button).AccessibleName = SeatPre;
                                                else
                                                    (objControl as Button).Text = strName + Environment.NewLine + SeatPre;
                                            }
                                            else if (strGender == Columns_0031Tables.NOT_MENTIONED)
                                                (objControl as Button).Text = strName + Environment.NewLine + SeatPre;
                                            (objControl as Button).Font = new Font("Seris", 7.5f, FontStyle.Regular);
                                        }
                                        else
                                        {
                                            (objControl as Button).Text = strName;
                                            (objControl as Button).Padding = new Padding(0, 0, 0, 0);
                                            (objControl as Button).TextAlign = ContentAlignment.MiddleCenter;
                                        }
                                    }

                                    // Rows with SortID 0 show only the decorated seat name.
                                    if (SeatNoBack.ToString() == "0")
                                    {
                                        if (dtTmpBCT1.Rows.Count > 0)
                                            (objControl as Button).Text = strName;
                                    }

                                    // A layout row for this seat with FPM=1 hides the button.
                                    // Unless booked tables are counted, it is also taken off
                                    // Reserved.
                                    dtTmpBCT = dtBusArrangeTableNo.Copy();

                                    if (dtTmpBCT.Rows.Count > 0) { dtTmpBCT.DefaultView.RowFilter = Columns_0016Tables.ASNO + "=" + "'" + NamePhoneAddress + "'" + " AND " + Columns_0016Tables.FPM + "=1"; }
                                    dtTmpBCT = dtTmpBCT.DefaultView.ToTable();

                                    if (dtTmpBCT.Rows.Count > 0)
                                    {
                                        (objControl as Button).Visible = false;
                                        if (!SyteVel.ISCountTableInBooked)
                                            Reserved = Reserved - 1;
                                    }
                                    #endregion
                                }
                            }

                            // Counts a seat as free only if it still has the base color, is
                            // visible and has a label.
                            if (objControl.BackColor == AppShared.ChartSeatBackColor)
                            {
                                if (objControl.Visible == true)
                                    if (objControl.Text != "")
                                        blank = blank + 1;
                            }

                            // With occupancy-only booking, the free count is TotalSeat minus
                            // Reserved, set again for every button.
                            if (ITSCompanySetting.OS_IsAllowOccupancyOnlyBookingSeat)
                                blank = TotalSeat - Reserved;
                            #endregion
                        }

                    }
                    // With no free seats, IsNoSeatAvailable is set and the booking percentage
                    // shows 100%.
                    IsNoSeatAvailable = (blank == 0) ? true : false;
                    lbl_Available.Text = "Available By Admin:" + TotalSeat.ToString();
                    lbl_Available.Tag = TotalSeat;

                    lblReserved.Text = "Reserved:" + Reserved;
                    lblReserved.Tag = Reserved;

                    // Negative free counts, possible in occupancy mode, are shown as 0.
                    lbl_InFavour.Text = "Balance:" + (blank <= 0 ? 0 : blank);
                    lbl_InFavour.Tag = (blank <= 0 ? 0 : blank);

                    if (blank == 0)
                        lblGrouthPer.Text = "Booking:100%";
                    else
                    {
                        // Integer division truncates, so 13 reserved of 40 total shows "32%".
                        string per = (Reserved == 0) ? "0" : (Reserved * 100 / TotalSeat).ToString("0");
                        lblGrouthPer.Text = "Booking:" + per + "%";
                    }

                    ShowBookingSummary(paraDtApplyColor);
                    Application.DoEvents();
                }
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(AppShared.PATH_FILE_NAME_STRING + Ex.ToString());
            }
            // Sits outside the try, so it runs after an empty input or a logged failure too, with
            // whatever paraDtApplyColor holds at that point.
            BlinkMFsheat(paraDtApplyColor);
        }
    }
}
