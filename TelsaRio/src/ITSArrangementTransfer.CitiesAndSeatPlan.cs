using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>City and schedule lists and seat plan members of the arrangement transfer window.</summary>
    public partial class ITSArrangementTransfer : Form
    {
        #region Cities and schedules

        /// <summary>Copies row paraIndex of paraSource into paraTarget, column by column.</summary>
        private void AddRow(DataTable paraTarget, DataTable paraSource, int paraIndex)
        {
            DataRow dr = paraTarget.NewRow();
            foreach (DataColumn col in paraTarget.Columns)
                if (paraSource.Columns.Contains(col.ColumnName)) dr[col.ColumnName] = paraSource.Rows[paraIndex][col.ColumnName];
            paraTarget.Rows.Add(dr);
        }

        private void CopyRouteRow(DataTable paraTarget, DataTable paraSource, int paraIndex)
        {
            AddRow(paraTarget, paraSource, paraIndex);
        }

        /// <summary>Takes the booking's route rows from the route master into DT_ROUTE.</summary>
        private void PrepareDataTableForBC(DataSet paraDs)
        {
            if (!paraDs.Tables.Contains(Table.RT_Route_Master)) return;
            DT_ROUTE = paraDs.Tables[Table.RT_Route_Master].Copy();
            DT_ROUTE.DefaultView.RowFilter = Field.RTM_Route_Id + _CurBookingVars.RM_RouteID;
            DT_ROUTE = DT_ROUTE.DefaultView.ToTable();
        }

        /// <summary>Selects the booking's from city ("From") or fills the to cities of it ("To").</summary>
        private void FillCityInComboBox(int paraFromCityID, int paraToCityID, int paraRouteID, string paraList)
        {
            if (paraList == AppScreenList.ScreenList_FromCity)
            {
                if (paraFromCityID != 0) cmb_From.SelectedValue = paraFromCityID;
            }
            else if (DT_TO_CITY.Rows.Count > 0)
            {
                FillCityComboBox(paraToCityID);
            }
        }

        /// <summary>Takes the schedules of the booking's route from the schedule master into DT_Schedule.</summary>
        private void GetSchedules()
        {
            if (!DsSc.Tables.Contains(Table.RT_Schedule_Master)) return;
            DataTable dtSchedules = DsSc.Tables[Table.RT_Schedule_Master].Copy();
            dtSchedules.DefaultView.RowFilter = Field.RTM_Route_Id + _CurBookingVars.RM_RouteID;
            dtSchedules = dtSchedules.DefaultView.ToTable();
            for (int i = 0; i < dtSchedules.Rows.Count; i++) AddRow(DT_Schedule, dtSchedules, i);
        }

        /// <summary>
        /// The filter that drops the routes an extra sub-route of the date replaces: one filter a
        /// journey type, on the from stop (even types) or the to stop (odd types).
        /// </summary>
        private string BuildJourneyFilter(int paraJourneyType, DataTable paraExtra, int paraFromID, int paraToID, string paraDate)
        {
            string column = paraJourneyType % 2 == 0 ? "FromAreaID" : "ToAreaID";
            if (!paraExtra.Columns.Contains(column) || !paraExtra.Columns.Contains("RouteTimeTableId") || paraExtra.Rows.Count == 0) return "";
            var ids = paraExtra.AsEnumerable().Where(r => AppShared.ConvertToInt32(r[column]) == (paraJourneyType % 2 == 0 ? paraFromID : paraToID))
                .Select(r => AppShared.ConvertToInt32(r["RouteTimeTableId"]).ToString()).Distinct().ToArray();
            return ids.Length == 0 ? "" : "RouteTimeTableId NOT IN (" + string.Join(",", ids) + ")";
        }

        #endregion

        #region Seat plan

        private void CheckSeat(object sender, MouseEventArgs e)
        {
            SeatButton_MouseMove(sender, e);
        }

        private void Button_MouseHover(object sender, EventArgs e)
        {
            Button seat = (Button)sender;
            seatToolTip.SetToolTip(seat, seat.Text + " " + AppShared.SafeString(seat.Tag));
        }

        private void MouseOver(object sender, EventArgs e)
        {
            SeatButton_MouseEnter(sender, e);
        }

        private void RightButton_MouseDown(object sender, MouseEventArgs e)
        {
            SeatButton_MouseDown(sender, e);
        }

        /// <summary>Shows the clicked target seat in the status link.</summary>
        private void Propertie_Click(object sender, EventArgs e)
        {
            ShowStatus(((Button)sender).Text);
        }

        /// <summary>Reads the seat allocation of the drawn side again.</summary>
        private void UpdateSeats(string paraSide)
        {
            LoadSeatAllocation();
        }

        private void Search(object sender, EventArgs e)
        {
            CON_refresh_button_Click(sender, e);
        }

        /// <summary>
        /// True when this PC is not a registered branch: the transfer is then refused with the
        /// activation message.
        /// </summary>
        private bool ActivationStatus()
        {
            return !AppShared.IsRegisteredBranchLogin;
        }

        /// <summary>Draws the seat plan of an arrangement; no side named means the source bus ("A").</summary>
        private void FillSeatLayout(int paraArrangementID, int paraOperatorID, string paraSide)
        {
            DrawArrangement(paraArrangementID, paraOperatorID, paraSide == "" ? "A" : paraSide);
        }

        /// <summary>Reads the source arrangement's layout rows into ds_source.</summary>
        private void FillValues()
        {
            ds_source = new DataSet();
            DataTable dtLayout = GetArrangementDataForID(Arrangement_Id);
            if (dtLayout.Rows.Count > 0) ds_source.Tables.Add(dtLayout);
        }

        /// <summary>Takes the source arrangement and its booked seats for the seat-plan check.</summary>
        private void FillfillSeatPlanCheckDetails()
        {
            iArrangementIdFrom = Arrangement_Id;
            dtBookedSeatInfoFrom = FilteredBookedSeatsOnly(iArrangementIdFrom);
        }

        /// <summary>The service code of a service text such as "VOLVO - Pune 21:30" (the part before " - ").</summary>
        private string GetServiceCode(string paraService)
        {
            string service = AppShared.SafeString(paraService);
            int idx = service.IndexOf(" - ");
            return (idx > 0 ? service.Substring(0, idx) : service).Trim();
        }

        /// <summary>Checks the passengers against the seat plans again.</summary>
        private void btnValidate_Click()
        {
            PassengerTransfer();
        }

        /// <summary>Loads the routes of the chosen cities for one side.</summary>
        private void FillSideList(int paraFromID, int paraToID, int paraFilterID, string paraSide)
        {
            LoadRoutes(paraFromID, paraToID, paraFilterID, paraSide);
        }

        /// <summary>Drops the temporary arrangement rows of a transfer that was not saved.</summary>
        private void DiscardTempArrangement()
        {
            DeleteTempArrangement();
        }

        #endregion
    }
}
