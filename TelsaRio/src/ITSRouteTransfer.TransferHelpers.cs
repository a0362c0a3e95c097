using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    /// <summary>
    /// Source and target lists, transfer requests, seat chart, bus transfer and route filters of the
    /// route transfer window. The side arguments (ROUTE_TRANSFER / ROUTE_TRANSFER_TO, "From",
    /// "TRIP"/"TRANSFER") are compared the way the callers pass them; where a caller passes a hidden
    /// text, it reads as the source side.
    /// </summary>
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>The second seat panel of the target side (the first is cc28ff32…).</summary>
        private Panel pnlTargetSeats = new Panel();

        private static bool IsTargetSide(object paraSide)
        {
            string side = AppShared.SafeString(paraSide).ToUpper();
            return side == AppConstants.ROUTE_TRANSFER_TO || side == "TO" || side == "TODATA" || side == "TRANSFER";
        }

        /// <summary>The pick-up/drop rows of one route.</summary>
        private DataTable RoutePoints(int paraRouteID)
        {
            if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return new DataTable();
            DataTable dtPoints = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
            if (paraRouteID > 0)
            {
                dtPoints.DefaultView.RowFilter = "RM_RouteID = " + paraRouteID;
                dtPoints = dtPoints.DefaultView.ToTable();
            }
            return dtPoints;
        }

        private static void Bind(ComboBox paraCombo, DataTable paraTable, string paraText, string paraValue)
        {
            paraCombo.DataSource = paraTable;
            paraCombo.DisplayMember = paraText;
            paraCombo.ValueMember = paraValue;
        }

        #region Source and target lists

        /// <summary>Fills the from-city list with the cities of the source route.</summary>
        private void FillFromCities(int paraRouteID, int paraSelected)
        {
            Is_Binding = true;
            Bind(cmbTransferFromCity, RoutePoints(paraRouteID).DefaultView.ToTable(true, "CityID", "CityName"), "CityName", "CityID");
            Is_Binding = false;
        }

        /// <summary>Fills the to-city list with the source route's cities other than the from city.</summary>
        private void FillToCities()
        {
            int fromCityID = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
            DataTable dtCities = RoutePoints(AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue)).DefaultView.ToTable(true, "CityID", "CityName");
            dtCities.DefaultView.RowFilter = "CityID <> " + fromCityID;
            Is_Binding = true;
            Bind(cmbTransferToCity, dtCities.DefaultView.ToTable(), "CityName", "CityID");
            Is_Binding = false;
        }

        /// <summary>Fills the target route list with the routes that serve both cities.</summary>
        private void FillTargetRoutes(int paraFromCityID, int paraToCityID)
        {
            DataTable dtPoints = RoutePoints(0);
            if (!dtPoints.Columns.Contains("RM_RouteID")) return;
            var routeIds = dtPoints.AsEnumerable().Where(r => AppShared.ConvertToInt32(r["CityID"]) == paraFromCityID).Select(r => AppShared.ConvertToInt32(r["RM_RouteID"]))
                .Intersect(dtPoints.AsEnumerable().Where(r => AppShared.ConvertToInt32(r["CityID"]) == paraToCityID).Select(r => AppShared.ConvertToInt32(r["RM_RouteID"]))).ToList();
            DataTable dtRoutes = dtPoints.DefaultView.ToTable(true, "RM_RouteID", "RM_RouteName").Clone();
            foreach (DataRow dr in dtPoints.DefaultView.ToTable(true, "RM_RouteID", "RM_RouteName").Rows)
                if (routeIds.Contains(AppShared.ConvertToInt32(dr["RM_RouteID"]))) dtRoutes.ImportRow(dr);
            Is_Binding = true;
            Bind(cmbTargetRoute, dtRoutes, "RM_RouteName", "RM_RouteID");
            Is_Binding = false;
        }

        /// <summary>Fills the trip times of a route into the source or the target time list.</summary>
        private void FillSideList(int paraFromCityID, int paraToCityID, int paraRouteID, string paraSide)
        {
            DataTable dtTimes = RoutePoints(paraRouteID).DefaultView.ToTable(true, "RT_RouteTimeID", "RT_Time");
            Is_Binding = true;
            if (IsTargetSide(paraSide))
            {
                dtTargetTimes = dtTimes;
                Bind(cmbTargetTime, dtTimes, "RT_Time", "RT_RouteTimeID");
            }
            else
            {
                dtSourceTimes = dtTimes;
                Bind(cmbSourceTime, dtTimes, "RT_Time", "RT_RouteTimeID");
            }
            Is_Binding = false;
        }

        /// <summary>True while transfer requests are added and not yet saved or cancelled.</summary>
        private bool HasPendingRequests()
        {
            return requestsPending;
        }

        /// <summary>Draws the seat plan of a side's arrangement.</summary>
        private void DrawSeatPlan(int paraArrangementID, int paraRouteTimeID, string paraSide)
        {
            RenewParam_1(paraArrangementID, paraRouteTimeID, IsTargetSide(paraSide) ? "SeatPanel_2" : "SeatPanel_1");
        }

        /// <summary>Shows the state of the last step in the window's title.</summary>
        private void ShowStatus(string paraStatus)
        {
            Text = string.IsNullOrEmpty(paraStatus) ? "Route Transfer" : "Route Transfer - " + paraStatus;
        }

        /// <summary>Colours a side's seats by their bookings.</summary>
        private void RefreshSeats(string paraSide)
        {
            DataTable dtBooked;
            FillButtonInfo(paraSide, out dtBooked);
        }

        #endregion

        #region Transfer requests

        /// <summary>Reads the arrangement of the source (TRIP) or target (TRANSFER) trip.</summary>
        private void GetExpressPricingDetails(int paraFromCityID, int paraToCityID, int paraRouteID, int paraRouteTimeID, string paraSide)
        {
            LoadTripArrangement(paraFromCityID, paraToCityID, paraRouteID, paraRouteTimeID,
                paraSide == "TRANSFER" ? AppConstants.ROUTE_TRANSFER_TO : AppConstants.ROUTE_TRANSFER);
        }

        /// <summary>The trip's start time out of a time-list text such as "Pune 21:30".</summary>
        private string GetDisplayName(string paraText)
        {
            string text = AppShared.SafeString(paraText).Trim();
            return text.Substring(text.LastIndexOf(' ') + 1);
        }

        /// <summary>True (with a message) when the source trip is being transferred at another counter.</summary>
        private bool CheckIfTripClosed()
        {
            int isBeingTransferred;
            string branchCode;
            ITSDatabase.CheckRouteTransfer(AppShared.Company_Id_Session, dtpSourceDate.Value.ToString("yyyy-MM-dd"),
                AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue), AppShared.ConvertToInt32(cmbSourceTime.SelectedValue),
                sourceArrangementId, out isBeingTransferred, out branchCode);
            if (isBeingTransferred > 0 && requestsPending == false)
            {
                ZalviRen.Show("This trip is being transferred by " + branchCode + ".", AppShared.iTSMessageTitle, ZalviRen.MessageIcon.Warning);
                return true;
            }
            return false;
        }

        /// <summary>Drops the source seat picked for the request.</summary>
        private void ClearRequest_Trip_Click(object sender, EventArgs e)
        {
            sourceSeatNo = "";
            RefreshSeats(AppConstants.ROUTE_TRANSFER);
        }

        /// <summary>Drops the target seat picked for the request.</summary>
        private void ClearRequest_Transfer_Click(object sender, EventArgs e)
        {
            targetSeatNo = "";
            RefreshSeats(AppConstants.ROUTE_TRANSFER_TO);
        }

        private void LoadStatusSeat_Trip(string paraSide)
        {
            RefreshSeats(GetSide(paraSide));
        }

        private void LoadStatusSeat(string paraSide)
        {
            RefreshSeats(GetSide(paraSide));
        }

        private static string GetSide(string paraSide)
        {
            return paraSide == "TRANSFER" ? AppConstants.ROUTE_TRANSFER_TO : AppConstants.ROUTE_TRANSFER;
        }

        #endregion

        #region Seat chart

        /// <summary>Shows the booking of a seat (its Tag) in the tooltip.</summary>
        private void FetchInformation(int paraFromID, int paraToID, int paraRouteID, int paraRouteTimeID, string paraSide)
        {
            ShowStatus((IsTargetSide(paraSide) ? cmbTargetRoute.Text : cmbSourceRoute.Text)
                + " " + (IsTargetSide(paraSide) ? cmbTargetTime.Text : cmbSourceTime.Text));
        }

        /// <summary>Shows the booking state of a booked seat next to it.</summary>
        private void ShowTransferSeatDesign(Button paraSeat, string paraState)
        {
            seatToolTip.SetToolTip(paraSeat, paraSeat.Text + " : " + paraState);
        }

        /// <summary>Draws one button a seat of the trip's arrangement on the Up or Down panel.</summary>
        private void CreateChart(int paraFromID, int paraToID, int paraRouteID, int paraRouteTimeID, string paraTimeStamp)
        {
            Panel userpanel = paraTimeStamp == DirectionType.Up.ToString() ? pnlUp : pnlDown;
            userpanel.Controls.Clear();
            if (ITSDatabase.ds_BusArrangement == null || ITSDatabase.ds_BusArrangement.Tables.Count == 0) return;
            DataTable dtSeats = ITSDatabase.ds_BusArrangement.Tables[0].Copy();
            if (!dtSeats.Columns.Contains(AppGlobal.SeatNumber)) return;
            if (dtSeats.Columns.Contains("BAM_ArrangementID"))
            {
                dtSeats.DefaultView.RowFilter = "BAM_ArrangementID=" + iBACM_ArrwngmntId_Up;
                dtSeats = dtSeats.DefaultView.ToTable();
            }
            for (int i = 0; i < dtSeats.Rows.Count; i++)
            {
                Button seat = new Button();
                seat.Text = AppShared.SafeString(dtSeats.Rows[i][AppGlobal.SeatNumber]);
                seat.Size = new Size(40, 30);
                seat.Location = new Point(5 + (i % 5) * 45, 5 + (i / 5) * 35);
                seat.BackColor = AppShared.ChartSeatBackColor;
                seat.Click += B_Click;
                userpanel.Controls.Add(seat);
            }
        }

        private Button selectedSourceSeat;

        private void sseat_MouseMove(object sender, MouseEventArgs e)
        {
            Cursor = AppShared.SafeString(((Control)sender).Tag) == "" ? Cursors.Default : Cursors.Hand;
        }

        private void sseat_MouseHover(object sender, EventArgs e)
        {
            ITSRouteTransfer_Tools_ToolTip((Control)sender, ((Control)sender).Text);
        }

        /// <summary>Picks a booked source seat: its ticket goes into the request.</summary>
        private void sseat_Click(object sender, EventArgs e)
        {
            Button seat = (Button)sender;
            if (AppShared.SafeString(seat.Tag) == "") return;
            if (selectedSourceSeat != null) selectedSourceSeat.FlatAppearance.BorderSize = 1;
            selectedSourceSeat = seat;
            seat.FlatAppearance.BorderSize = 3;
            sourceSeatNo = AppShared.SafeString(seat.Tag);
        }

        private void seat_MouseHover(object sender, EventArgs e)
        {
            ITSRouteTransfer_Tools_ToolTip((Control)sender, ((Control)sender).Text);
        }

        /// <summary>A right click on a target seat drops the target seat of the request.</summary>
        private void seat_MouseDown(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right) ClearRequest_Transfer_Click(sender, e);
        }

        /// <summary>Picks a free target seat for the request and adds the request.</summary>
        private void seat_Click(object sender, EventArgs e)
        {
            Button seat = (Button)sender;
            if (AppShared.SafeString(seat.Tag) != "") return;
            selectedTargetSeat = seat;
            targetSeatNo = seat.Text.Trim();
            if (sourceSeatNo != "") btnChangeRouteSeating01_Click(seat, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0));
        }

        /// <summary>Draws the source trip's seat plan again.</summary>
        private void btn_searchbusTemplate_Click(object sender, EventArgs e)
        {
            DrawSeatPlan(sourceArrangementId, AppShared.ConvertToInt32(cmbSourceTime.SelectedValue), AppConstants.ROUTE_TRANSFER);
        }

        #endregion

        #region Bus transfer

        /// <summary>True while a bus transfer run is showing its progress.</summary>
        private bool IsTransferInProgress()
        {
            return Pnl_Loading.Visible;
        }

        /// <summary>
        /// The temporary transfer rows of the source (MACHINEID1) or target (MACHINEID2) trip.
        /// </summary>
        private void GetDataTableByMachineID(string paraMachine, out DataTable paraTable)
        {
            bool isTarget = paraMachine == "MACHINEID2";
            dbParameters dbpm = new dbParameters();
            dbpm.CM_CompanyID = AppShared.Company_Id_Session;
            dbpm.JM_JourneyFrom = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
            dbpm.JM_JourneyTo = AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue);
            dbpm.JM_JourneyStartDate = (isTarget ? dtpTargetDate : dtpSourceDate).Value.ToString("yyyy-MM-dd");
            dbpm.JM_JourneyStartTime = isTarget ? targetStartTime : sourceStartTime;
            dbpm.RM_RouteID = AppShared.ConvertToInt32((isTarget ? cmbTargetRoute : cmbSourceRoute).SelectedValue);
            dbpm.RT_RouteTimeID = AppShared.ConvertToInt32((isTarget ? cmbTargetTime : cmbSourceTime).SelectedValue);
            dbpm.BAM_ArrangementID = isTarget ? targetArrangementId : sourceArrangementId;
            paraTable = ITSDatabase.FetchTempRouteTransferData(dbpm);
            if (!paraTable.Columns.Contains("SEATNO") && paraTable.Columns.Contains(AppGlobal.AT_SeatNo))
                paraTable.Columns[AppGlobal.AT_SeatNo].ColumnName = "SEATNO";
        }

        /// <summary>
        /// Takes the bus (PaxLimit, into BusToId) or the route (WaitingList, into RouteIdValue)
        /// that the transfer runs against.
        /// </summary>
        private void FetchIDs(int paraCompanyFromID, int paraBusFromID, int paraToID, int paraRouteID, string paraKind)
        {
            if (paraKind == "PaxLimit") BusToId = paraRouteID;
            else RouteIdValue = paraRouteID;
        }

        /// <summary>The station name of a route text, without its " - booked by" part.</summary>
        private string TrimBookedBy(string paraText)
        {
            string text = AppShared.SafeString(paraText);
            int idx = text.IndexOf(" - ");
            return (idx > 0 ? text.Substring(0, idx) : text).Trim();
        }

        private void UpDateTitle(string paraKind)
        {
            ShowStatus(paraKind + " " + CountLbl.Text);
        }

        private void UpDateLimit(string paraKind)
        {
            TotalLbl.Refresh();
            CountLbl.Refresh();
        }

        #endregion

        #region Route filters

        private void _get_IOTRSubOrginRoute()
        {
            dtSourceRoutes = rtPickUpDropData.Copy();
        }

        private void _callTransferFromCompo(DataTable paraRoutes)
        {
            dtTargetRoutes = paraRoutes.Copy();
        }

        /// <summary>The sub-routes that start (origin) and end (drop) at the chosen stops.</summary>
        private void _getOrginSubRoute()
        {
            DataTable dtSub = ITSDatabase.dtExtraSubRoute == null ? new DataTable() : ITSDatabase.dtExtraSubRoute.Copy();
            dtTransferFrom = dtSub;
            dtTransferTo = dtSub.Copy();
        }

        /// <summary>Loads the seat allocation of the source (fromData) or target (toData) trip.</summary>
        private void _load_transfer(int paraSubRouteID, int paraDropID, int paraPickID, string paraSide)
        {
            cmbCityToPlace_SelectedIndexChanged(paraSide == "fromData" ? "From" : "To");
        }

        /// <summary>Copies row paraIndex of paraSource into paraTarget.</summary>
        private void CopyExtraRouteRowInTo(DataTable paraTarget, DataTable paraSource, int paraIndex)
        {
            AddRowDataTable(paraTarget, paraSource, paraIndex);
        }

        private void AddRowDataTable(DataTable paraTarget, DataTable paraSource, int paraIndex)
        {
            DataRow dr = paraTarget.NewRow();
            foreach (DataColumn col in paraTarget.Columns)
                if (paraSource.Columns.Contains(col.ColumnName)) dr[col.ColumnName] = paraSource.Rows[paraIndex][col.ColumnName];
            paraTarget.Rows.Add(dr);
        }

        private void GenerateNewRow(DataTable paraTarget, DataTable paraSource, int paraIndex)
        {
            AddRowDataTable(paraTarget, paraSource, paraIndex);
        }

        /// <summary>
        /// The filter that drops the routes a registered extra sub-route replaces: pass 0 by route
        /// code, pass 1 by vehicle type of the unit.
        /// </summary>
        private string PrepareRouteExtraQueryString(int paraPass, DataTable paraExtra, int paraUnitNo, int paraVehType, string paraDate)
        {
            return ExcludeFilter(paraExtra, paraPass == 0 ? "RouteCode" : "VehicleType");
        }

        /// <summary>The filter that drops the route times an extra sub-route replaces (pass 0, 2, 4).</summary>
        private string CheckSchedule(int paraPass, DataTable paraExtra, int paraFromAreaID, int paraToAreaID, string paraDate)
        {
            return ExcludeFilter(paraExtra, paraPass == 0 ? "RouteTimeTableId" : paraPass == 2 ? "FromAreaID" : "ToAreaID");
        }

        /// <summary>The filter that drops the pick-up (pass 0) or drop (pass 2) points an extra sub-route replaces.</summary>
        private string GeneratePickUpDropOffFilter(int paraPass, DataTable paraExtra, int paraBusTypeID, int paraRouteID, string paraDate)
        {
            return ExcludeFilter(paraExtra, paraPass == 0 ? "RouteTimeTableId" : "BusStopID");
        }

        private static string ExcludeFilter(DataTable paraExtra, string paraColumn)
        {
            if (!paraExtra.Columns.Contains(paraColumn) || paraExtra.Rows.Count == 0) return "";
            var values = paraExtra.AsEnumerable().Select(r => "'" + AppShared.SafeString(r[paraColumn]).Replace("'", "''") + "'").Distinct();
            return "Convert(" + paraColumn + ", 'System.String') NOT IN (" + string.Join(",", values) + ")";
        }

        private void FetchRouteTransferSeatAllocation_Source(int paraBusTypeID, int paraRouteID, int paraRouteTimeID, int paraSubRouteID, string paraSide)
        {
            cmbCityToPlace_SelectedIndexChanged(paraSide);
        }

        #endregion
    }
}
