/*
 * Fills the arrangement-transfer window's route, city and trip-time lists from the shared route
 * pick-up/drop table, preselects the booking's route, cities and date, and loads the arrangement's
 * booked seats into dsRouteTime. Get_ArrangementHeader later shows the first table of a trip
 * DataSet in the arrangement grid. ItsThemeSetting gives Theme members as int constants.
 */
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// Fills the route, city and trip-time lists (of both the search and the transfer panels) from
        /// the route pick-up/drop table, preselected from the booking, and reads
        /// the booked seats of the booking's arrangement into dsRouteTime for the header grid.
        /// </summary>
        private void Get_Routes()
        {
            try
            {
                // Without a route table nothing is bound and dsRouteTime keeps its previous value.
                if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return;
                DataTable dtRoutePoints = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
                // ToTable(true, ...) keeps distinct pairs, so two stop rows of route 5 "A-B" give
                // one route entry.
                dt_Routes = dtRoutePoints.DefaultView.ToTable(true, "RM_RouteID", "RM_RouteName");
                cmbRoute.DataSource = dt_Routes;
                cmbRoute.DisplayMember = "RM_RouteName";
                cmbRoute.ValueMember = "RM_RouteID";
                dt_FromCity = dtRoutePoints.DefaultView.ToTable(true, "CityID", "CityName");
                cmbFromCity.DataSource = dt_FromCity;
                cmbFromCity.DisplayMember = "CityName";
                cmbFromCity.ValueMember = "CityID";
                // The to-city combo gets its own copy; two combos bound to one table in the same
                // BindingContext would move their selection together.
                dt_ToCity = dt_FromCity.Copy();
                cmbToCity.DataSource = dt_ToCity;
                cmbToCity.DisplayMember = "CityName";
                cmbToCity.ValueMember = "CityID";
                dt_RouteTime = dtRoutePoints.DefaultView.ToTable(true, "RT_RouteTimeID", "RT_Time");
                cmbRouteTime.DataSource = dt_RouteTime;
                cmbRouteTime.DisplayMember = "RT_Time";
                cmbRouteTime.ValueMember = "RT_RouteTimeID";

                // Each list of the transfer panel binds to a copy, so it selects independently of
                // cmbRoute.
                cmb_route_name.DataSource = dt_Routes.Copy();
                cmb_route_name.DisplayMember = "RM_RouteName";
                cmb_route_name.ValueMember = "RM_RouteID";
                // SelectedValue is set after ValueMember, so it matches against RM_RouteID.
                cmb_route_name.SelectedValue = cvar.RM_RouteID;
                dtp_journey_start_date.Value = cvar.JM_JourneyStartDate;
                Load_Combo_Combo(cvar.RTM_FromCityID, cvar.RTM_ToCityID, cvar.RM_RouteID, AppScreenList.ScreenList_FromCity);
                Load_Combo_Combo(cvar.RTM_FromCityID, cvar.RTM_ToCityID, cvar.RM_RouteID, AppScreenList.ScreenList_ToCity);
                Load_Combo_Details(cvar.RTM_FromCityID, cvar.RTM_ToCityID, cvar.RM_RouteID, cvar.RT_RouteTimeID);

                dsRouteTime = new DataSet();
                // Copy() lets the returned table be added even if it already belongs to another
                // DataSet, which Tables.Add refuses.
                dsRouteTime.Tables.Add(ITSDatabase.FetchBookingDataForArrangement(cvar.CM_CompanyID, cvar.RTM_FromCityID, cvar.RTM_ToCityID,
                    cvar.JM_JourneyStartDate.ToString("yyyy-MM-dd"), cvar.JM_JourneyStartTime, cvar.JM_JourneyCityTime, cvar.RM_RouteID,
                    cvar.RT_RouteTimeID, cvar.MainArragementID, cvar.PSI_IsSameDay).Copy());
            }
            catch (System.Exception ex)
            {
                // The error is logged, not rethrown; bindings made before the failure stay in
                // place.
                AppShared.SetErrorLog("ITSArrangementTransfer,Get_Routes:" + ex.ToString());
            }
        }

        /// <summary>Shows the first table of the trip's data in the arrangement grid.</summary>
        private void Get_ArrangementHeader(DataSet dsTrip)
        {
            // A null or table-less DataSet leaves the grid showing what it had.
            if (dsTrip != null && dsTrip.Tables.Count > 0)
            {
                dgv_Arrangement.DataSource = dsTrip.Tables[0];
            }
        }
    }

    /// <summary>The themes the arrangement transfer window colours its grid for.</summary>
    public static class ItsThemeSetting
    {
        /// <summary>
        /// Each constant is an AppShared.Theme member cast to int.
        /// </summary>
        public const int ThemeGainsboroGray = (int)AppShared.Theme.Grey;
        public const int ThemeZhenNewYear = (int)AppShared.Theme.Red;
        public const int ThemeChinaBlue = (int)AppShared.Theme.Blue;
        public const int ThemeLucidBlue = (int)AppShared.Theme.LightBlue;
    }
}
