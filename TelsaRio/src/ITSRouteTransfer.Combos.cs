using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Fills the route list, and the city lists of the first route, from the route
        /// pick-up/drop table.
        /// </summary>
        private void LoadCombos()
        {
            try
            {
                if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return;
                routesTable = ITSDatabase.ds_RTPickUpDrop.Tables[0].DefaultView.ToTable(true, "RM_RouteID", "RM_RouteName");
                cboRoute.DataSource = routesTable;
                cboRoute.DisplayMember = "RM_RouteName";
                cboRoute.ValueMember = "RM_RouteID";
                cboRoute_SelectionChangeCommitted(cboRoute, new EventArgs());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSRouteTransfer,LoadCombos:" + ex.ToString());
            }
        }

        /// <summary>Fills the from and to cities of the selected route.</summary>
        private void cboRoute_SelectionChangeCommitted(object sender, EventArgs e)
        {
            if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return;
            routeId = AppShared.ConvertToInt32(cboRoute.SelectedValue);
            DataTable dtRoutePoints = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
            dtRoutePoints.DefaultView.RowFilter = "RM_RouteID = " + routeId;
            fromCitiesTable = dtRoutePoints.DefaultView.ToTable(true, "CityID", "CityName");
            toCitiesTable = fromCitiesTable.Copy();
            cboFromCity.DataSource = fromCitiesTable;
            cboFromCity.DisplayMember = "CityName";
            cboFromCity.ValueMember = "CityID";
            cboToCity.DataSource = toCitiesTable;
            cboToCity.DisplayMember = "CityName";
            cboToCity.ValueMember = "CityID";
        }

        /// <summary>Fills the trip times of the route for the chosen cities.</summary>
        private void LoadRouteTimingsCombo(int paraFromCityID, int paraToCityID, int paraRouteID, string paraList)
        {
            if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return;
            fromCityId = paraFromCityID;
            toCityId = paraToCityID;
            DataTable dtRoutePoints = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
            dtRoutePoints.DefaultView.RowFilter = "RM_RouteID = " + paraRouteID;
            routeTimingsTable = dtRoutePoints.DefaultView.ToTable(true, "RT_RouteTimeID", "RT_Time");
            cboRouteTimings.DataSource = routeTimingsTable;
            cboRouteTimings.DisplayMember = "RT_Time";
            cboRouteTimings.ValueMember = "RT_RouteTimeID";
        }

        /// <summary>Takes the trip time and boarding point picked for the transfer.</summary>
        private void cboBP_SelectionChangeCommitted(object sender, EventArgs e)
        {
            routeTimeId = AppShared.ConvertToInt32(cboRouteTimings.SelectedValue);
            boardingPointId = AppShared.ConvertToInt32(cboBP.SelectedValue);
        }

        /// <summary>
        /// Reads the arrangement a trip runs with: with ROUTE_TRANSFER the source trip on the
        /// source date, kept in sourceArrangementId; with ROUTE_TRANSFER_TO the
        /// target trip on the target date, kept in targetArrangementId.
        /// </summary>
        private void LoadTripArrangement(int paraFromCityID, int paraToCityID, int paraRouteID, int paraRouteTimeID, object paraMode)
        {
            bool isTarget = Equals(paraMode, AppConstants.ROUTE_TRANSFER_TO);
            TelsaRio.Class.Properties.dbParameters objParaDB = new TelsaRio.Class.Properties.dbParameters();
            objParaDB.CM_CompanyID = AppShared.Company_Id_Session;
            objParaDB.JM_JourneyFrom = paraFromCityID;
            objParaDB.JM_JourneyTo = paraToCityID;
            objParaDB.RM_RouteID = paraRouteID;
            objParaDB.RT_RouteTimeID = paraRouteTimeID;
            objParaDB.JM_JourneyStartDate = (isTarget ? dtpTargetDate : dtpSourceDate).Value.ToString("yyyy-MM-dd");
            DataTable dtArrangement = ITSDatabase.FetchNewArrangementData(objParaDB);
            int arrangementID = dtArrangement.Rows.Count > 0 ? AppShared.ConvertToInt32(dtArrangement.Rows[0]["NewArrangementID"]) : 0;
            if (isTarget) targetArrangementId = arrangementID; else sourceArrangementId = arrangementID;
        }

        /// <summary>Reads the trip times of the chosen route and cities again.</summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            LoadRouteTimingsCombo(AppShared.ConvertToInt32(cboFromCity.SelectedValue), AppShared.ConvertToInt32(cboToCity.SelectedValue),
                AppShared.ConvertToInt32(cboRoute.SelectedValue), "");
        }

        /// <summary>Reads the cities of the chosen route again.</summary>
        private void cmbBusType_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboRoute_SelectionChangeCommitted(cboRoute, e);
        }
    }
}
