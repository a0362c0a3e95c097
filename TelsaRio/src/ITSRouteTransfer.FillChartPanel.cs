/*
 * Paints the seat chart on the route-transfer form for one travel direction. The chosen panel (up
 * or down) is shown, and the selected from/to points, route and time are read into IDs;
 * CreateChart then builds the chart. Bookings are fetched for the chosen direction, and each seat
 * button is matched by its normalised text to give it a color, a tag and status markers. When no
 * bookings are left, the bus arrangement data decides which seats are hidden. Form fields are
 * shared with the rest of the class: combo boxes, data tables, dtChart, iSelectedSeat and the
 * per-direction start time and arrangement ID.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Drawing;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        #region Private Methods
        
        /// <summary>
        /// The parameter holds a direction name, not a time: a value equal to DirectionType.Up
        /// selects the Up controls, and any other value selects the Down controls.
        /// </summary>
        private void FillChartPanel(string timeStamp)
        {
            
            Panel userpanel = timeStamp == DirectionType.Up.ToString() ? pnlUp : pnlDown;
            userpanel.Visible = true;

            // This starts as the shared default and is replaced by a BAM_ArrangementID when a time
            // row matches. It is later sent as PSI_IsSameDay.
            int iVisible = AppShared.ShowPassengerChart;
            // This is the date-only string in DBDateFormat, sent as JM_JourneyStartDate.
            string timestamp;
            if (timeStamp == DirectionType.Up.ToString())
            {
                DateTime dt = AppShared.ConvertToDateTime(dtpJourneyDate.Value);
                timestamp = dt.ToString(AppGlobal.DBDateFormat);
            }
            else
            {
                DateTime dt = AppShared.ConvertToDateTime(dtpJourneyDate1.Value);
                timestamp = dt.ToString(AppGlobal.DBDateFormat);
            }
            int ij_JourneyFrom = 0;
            int ij_JourneyTo = 0;
            int irm_RouteId = 0;
            int irt_RouteTimeID = 0;
            // An ID is read only when its table has more than one row; otherwise it stays 0 and
            // that 0 reaches the filters and query parameters. Both directions read cmb_From and
            // cmb_To.
            if (dtPointFrom.Rows.Count > 1)
            {
                ij_JourneyFrom = AppShared.ConvertToInt32(cmb_From.SelectedValue);
            }
            if (dtPointTo.Rows.Count > 1)
            {
                ij_JourneyTo = AppShared.ConvertToInt32(cmb_To.SelectedValue);
            }
            if (timeStamp == DirectionType.Up.ToString())
            {
                if (dtRoute.Rows.Count > 1)
                {
                    irm_RouteId = AppShared.ConvertToInt32(cmb_route.SelectedValue);
                }
                if (dtTime.Rows.Count > 1)
                {
                    irt_RouteTimeID = AppShared.ConvertToInt32(cmb_Time.SelectedValue);
                    // The filter is applied to a copy, so dtTime's own DefaultView.RowFilter is
                    // left unchanged.
                    DataTable dtTimeFilter = dtTime.Copy();
                    dtTimeFilter.DefaultView.RowFilter = "RT_RouteTimeID=" + irt_RouteTimeID;
                    dtTimeFilter = dtTimeFilter.DefaultView.ToTable();
                    if (dtTimeFilter.Rows.Count > 0)
                    {
                        DataTable dtTimeFilterChild = dtTimeFilter.Copy();
                        DateTime dt = AppShared.ConvertToDateTime(dtpJourneyDate.Value);
                        string jstartDate = dt.ToString(AppGlobal.DBDateTimeFormat);
                        // For route 5 from point 3 to point 7, this keeps rows whose
                        // BAM_EffectiveToDate is on or after the journey date and whose
                        // RM_RouteID=5, RSAD_FromID=3 and RSAD_ToID=7. The # signs delimit a date
                        // literal in DataView filter syntax.
                        dtTimeFilterChild.DefaultView.RowFilter = "BAM_EffectiveToDate >= #" + jstartDate + "# and RM_RouteID=" + irm_RouteId + " and RSAD_FromID=" + ij_JourneyFrom + " and RSAD_ToID =" + ij_JourneyTo;
                        dtTimeFilterChild = dtTimeFilterChild.DefaultView.ToTable();
                        if (dtTimeFilterChild.Rows.Count > 0)
                        {
                            iVisible = AppShared.ConvertToInt32(dtTimeFilterChild.Rows[0]["BAM_ArrangementID"]);
                        }
                        else
                        {
                            // With no row matching route and points, the first row for the
                            // selected time supplies the arrangement ID.
                            iVisible = AppShared.ConvertToInt32(dtTimeFilter.Rows[0]["BAM_ArrangementID"]);
                        }
                    }
                }
            }
            else
            {
                // This mirrors the Up branch using the Down controls: cmb_Rout, dtRoute1,
                // cmb_Time1, dtTime1 and dtpJourneyDate1.
                if (dtRoute1.Rows.Count > 1)
                {
                    irm_RouteId = AppShared.ConvertToInt32(cmb_Rout.SelectedValue);
                }
                if (dtTime1.Rows.Count > 1)
                {
                    irt_RouteTimeID = AppShared.ConvertToInt32(cmb_Time1.SelectedValue);
                    DataTable dtTimeFilter = dtTime1.Copy();
                    dtTimeFilter.DefaultView.RowFilter = "RT_RouteTimeID=" + irt_RouteTimeID;
                    dtTimeFilter = dtTimeFilter.DefaultView.ToTable();
                    if (dtTimeFilter.Rows.Count > 0)
                    {
                        DataTable dtTimeFilterChild = dtTimeFilter.Copy();
                        DateTime dt = AppShared.ConvertToDateTime(dtpJourneyDate1.Value);
                        string jstartDate = dt.ToString(AppGlobal.DBDateTimeFormat);
                        dtTimeFilterChild.DefaultView.RowFilter = "BAM_EffectiveToDate >= #" + jstartDate + "# and RM_RouteID=" + irm_RouteId + " and RSAD_FromID=" + ij_JourneyFrom + " and RSAD_ToID =" + ij_JourneyTo;
                        dtTimeFilterChild = dtTimeFilterChild.DefaultView.ToTable();
                        if (dtTimeFilterChild.Rows.Count > 0)
                        {
                            iVisible = AppShared.ConvertToInt32(dtTimeFilterChild.Rows[0]["BAM_ArrangementID"]);
                        }
                        else
                        {
                            iVisible = AppShared.ConvertToInt32(dtTimeFilter.Rows[0]["BAM_ArrangementID"]);
                        }
                    }
                }
            }
           
            // The chart is built before the seat loop below, which walks the buttons currently
            // inside userpanel.
            CreateChart(ij_JourneyFrom, ij_JourneyTo , irm_RouteId ,
                irt_RouteTimeID,timeStamp);
            DataTable dt_ReservedData = new DataTable();
            dbParameters dbparement = new dbParameters();
            dbparement.CM_CompanyID = AppShared.Company_Id_Session;
            // The booking company is set to the session company.
            dbparement.CM_CompanyID_BookBy = dbparement.CM_CompanyID;
            dbparement.JM_JourneyFrom = ij_JourneyFrom;
            dbparement.JM_JourneyTo = ij_JourneyTo;
            dbparement.JM_JourneyStartDate = timestamp;
            dbparement.RM_RouteID = irm_RouteId;
            dbparement.RT_RouteTimeID = irt_RouteTimeID;
            dbparement.PSI_IsSameDay = iVisible;
            if (timeStamp == DirectionType.Up.ToString())
            {
                dbparement.JM_JourneyStartTime = sJourneyStartDateTimeUp;
                dbparement.BAM_ArrangementID = iBACM_ArrwngmntId_Up;

                dt_ReservedData = ITSDatabase.FetchBookingData(dbparement);
                // dtChart keeps the full result, while dt_ReservedData is narrowed below to the
                // exact from/to pair.
                dtChart = dt_ReservedData.Copy();

                DataTable dt_ReservedSeatData = dt_ReservedData.Copy();
                // The filter is set only when rows exist; an empty table passes through ToTable
                // still empty.
                if (dt_ReservedSeatData.Rows.Count > 0)
                {
                    dt_ReservedSeatData.DefaultView.RowFilter = "(JM_OriginTo = " + AppShared.ConvertToInt32(cmb_From.SelectedValue) +
                        ") and (JD_DestinationTo = " + AppShared.ConvertToInt32(cmb_To.SelectedValue) + ")";
                }

                dt_ReservedSeatData = dt_ReservedSeatData.DefaultView.ToTable();
                
                // iSelectedSeat counts the bookings whose origin and destination equal the
                // selected points.
                iSelectedSeat = AppShared.ConvertToInt32(dt_ReservedSeatData.Rows.Count);
                dt_ReservedData = dt_ReservedSeatData.Copy();

                // Both label pairs receive the same text, for example "A-B" and "Total Tickets -
                // 4".
                labelSelectedName.Text = cmb_From.Text.ToUpper() + "-" + cmb_To.Text.ToUpper();
                labelCntSelection.Text = "Total Tickets - " + dt_ReservedData.Rows.Count;
                lblDownloaded.Text = cmb_From.Text.ToUpper() + "-" + cmb_To.Text.ToUpper();
                lblDownCnt.Text = "Total Tickets - " + dt_ReservedData.Rows.Count;
            }
            else
            {
                dbparement.JM_JourneyStartTime = sJourneyStartDateTimeDown;
                dbparement.BAM_ArrangementID = iBACM_ArrwngmntId_Down;

                // The Down result is used as returned, with no from/to filtering.
                dt_ReservedData = ITSDatabase.FetchTempRouteTransferData(dbparement);
            }

            foreach (Control uControl in userpanel.Controls)
            {
                if (uControl is System.Windows.Forms.Button)
                {
                    // The "&" and spaces are stripped so a caption such as "12 &" compares equal
                    // to the seat number "12", which is stripped the same way.
                    string seatNo = string.Empty;
                    seatNo = (uControl as System.Windows.Forms.Button).Text.ToString();
                    seatNo = seatNo.Replace("&", "");
                    seatNo = seatNo.Replace(" ", "");
                    // The tag is cleared first, so a button with no applied booking ends with an
                    // empty Tag.
                    uControl.Tag = "";
                    string str_seatno = null;
                    if (dt_ReservedData.Rows.Count > 0)
                    {
                        for (int i = 0; i < dt_ReservedData.Rows.Count; i++)
                        {
                            str_seatno = Convert.ToString(dt_ReservedData.Rows[i][AppGlobal.AT_SeatNo].ToString());
                            str_seatno = str_seatno.Replace("&", "");
                            str_seatno = str_seatno.Replace(" ", "");
                            
                            // This is evaluated for every row before the seat comparison. An empty
                            // value becomes 0, and a non-numeric value makes Convert.ToInt32
                            // throw.
                            int ijj_isNotShow = Convert.ToInt32(dt_ReservedData.Rows[i][AppGlobal.JJ_IsNotShow].ToString() == string.Empty ? "0" : dt_ReservedData.Rows[i][AppGlobal.JJ_IsNotShow].ToString());
                            if (str_seatno.ToString() == seatNo)
                            {
                                string strseatbgColor = dt_ReservedData.Rows[i][AppGlobal.SeatBgColor].ToString();
                                string sbookingstatus = dt_ReservedData.Rows[i][AppGlobal.BookingStatus].ToString();
                                // A matching row is applied only when it has a color. A match with
                                // an empty color is skipped and the scan goes on, so a later row
                                // for the same seat can still apply.
                                if (!string.IsNullOrEmpty(strseatbgColor))
                                {
                                    ColorConverter converter = new ColorConverter();
                                    // The stored hex text gets a "#" prefix before ColorConverter
                                    // parses it, so a value such as 00FF00 is read as #00FF00.
                                    Color color = (Color)converter.ConvertFromString("#" + (strseatbgColor));
                                    (uControl as System.Windows.Forms.Button).BackColor = color;
                                    (uControl as System.Windows.Forms.Button).Tag = System.Convert.ToString(dt_ReservedData.Rows[i][AppGlobal.AM_SeatMasterID].ToString());

                                    // Bookings with status "R" get " &" appended to the seat
                                    // caption.
                                    if (sbookingstatus == "R")
                                    {
                                        (uControl as System.Windows.Forms.Button).Text = str_seatno + " &";
                                    }
                                    int idt_IsNotShow = AppShared.ConvertToInt32(dt_ReservedData.Rows[i][AppGlobal.DT_IsNotShow]);
                                    // When JJ_IsNotShow is 2 and DT_IsNotShow is 1, a "%" marker
                                    // is added. For seat 12 this gives "12 &%" if the status is
                                    // "R" and "12%" otherwise.
                                    if (ijj_isNotShow == 2 && idt_IsNotShow == 1)
                                    {
                                        if (sbookingstatus == "R")
                                        {
                                            (uControl as System.Windows.Forms.Button).Text = str_seatno + " &%";
                                        }
                                        else
                                        {
                                            (uControl as System.Windows.Forms.Button).Text = str_seatno + "%";
                                        }
                                    }
                                    // A seat number containing the UnAvailable text hides its
                                    // button.
                                    if (str_seatno.Contains(AppGlobal.UnAvailable))
                                    {
                                        (uControl as System.Windows.Forms.Button).Visible = false;
                                    }
                                    // The first row with a color stops the scan, so later rows for
                                    // that seat are ignored.
                                    break;
                                }
                            }
                        }
                    }
                }
            }

            DataSet dsArr = new DataSet();

            // The arrangement data comes from the encrypted XML file unless XmlSourceMemory is
            // set, in which case the in-memory dataset is copied.
            if (!AppShared.XmlSourceMemory)
            {
                dsArr = AppShared.Decrypt_ReadXml(AppPath.BusArrangementXMLPath);
            }
            else
            {
                dsArr = ITSDatabase.ds_BusArrangement.Copy();
            }
            DataTable dt_Arrangement = new DataTable();
            // Without any table, dt_Arrangement stays an empty table and the visibility loop below
            // does nothing.
            if (dsArr.Tables.Count > 0)
            {
                dt_Arrangement = dsArr.Tables[0].Copy();
                if (dt_Arrangement.Rows.Count > 0)
                {
                    // Only rows for iBACM_ArrwngmntId_Up are kept, whichever panel is being
                    // filled.
                    dt_Arrangement.DefaultView.RowFilter = "BAM_ArrangementID=" + iBACM_ArrwngmntId_Up;
                    dt_Arrangement = dt_Arrangement.DefaultView.ToTable();
                }
            }

            // This pass runs only when no bookings remain; for Up, that is checked after the
            // from/to filtering.
            if (dt_ReservedData.Rows.Count == 0)
            {
                for (int i = 0; i < dt_Arrangement.Rows.Count; i++)
                {
                    foreach (Control uControl in userpanel.Controls)
                    {
                        // Button captions are rewritten in place with " &" and spaces removed. The
                        // rewrite repeats for every arrangement row and gives the same result each
                        // time.
                        if (uControl as System.Windows.Forms.Button != null)
                        {
                            (uControl as System.Windows.Forms.Button).Text = (uControl as System.Windows.Forms.Button).Text.ToString().Replace(" &", "");
                            (uControl as System.Windows.Forms.Button).Text = (uControl as System.Windows.Forms.Button).Text.ToString().Replace(" ", "");


                            string str_sivisible = dt_Arrangement.Rows[i][AppGlobal.SeatIsVisible].ToString();
                            string str_seatnumber = dt_Arrangement.Rows[i][AppGlobal.SeatNumber].ToString();

                            if ((uControl as System.Windows.Forms.Button).Text == str_seatnumber)
                            {
                                // A SeatIsVisible of "0" hides the seat on the Up panel and shows
                                // it on the other panel. Any other value leaves Visible unchanged.
                                if (str_sivisible == "0")
                                {
                                    (uControl as System.Windows.Forms.Button).Visible = timeStamp != DirectionType.Up.ToString();
                                }
                            }
                        }
                    }
                }
            }
        }

        #endregion Private Methods        
    }
}
