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
    }
}
