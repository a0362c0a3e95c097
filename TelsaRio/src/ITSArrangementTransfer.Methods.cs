using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        /// <summary>
        /// The next index of a loop whose step is a hidden value. The hidden tables read 0, and a
        /// step of 0 never advances: then the loop ends (the count is returned) instead of hanging.
        /// </summary>
        private static int NextIndex(int index, int step, int count)
        {
            return step != 0 ? index + step : count;
        }

        /// <summary>Gives a typed departure time as "HH:mm"; text that is no time is kept as typed.</summary>
        private string FormatTime(string timeText)
        {
            DateTime time;
            return DateTime.TryParse(timeText, out time) ? time.ToString("HH:mm") : timeText.Trim();
        }

        /// <summary>
        /// Takes the service the seat was moved on and reads the seat allocation of the route
        /// again, so the grid and the allocated count follow the move.
        /// </summary>
        private void UpdateSeatAllocation(int fromStopId, int toStopId, int routeId, int paraServiceId)
        {
            serviceId = paraServiceId;
            LoadSeatAllocation();
        }

        /// <summary>Reads the seat allocation again after a temporary arrangement is written.</summary>
        private void RefreshSeats()
        {
            LoadSeatAllocation();
        }

        /// <summary>Shows the state of the last transfer step in the status link.</summary>
        private void ShowStatus(string status)
        {
            lnkLbStatus.Text = status;
        }

        /// <summary>The pick-up/drop rows of one route.</summary>
        private DataTable RoutePoints(int paraRouteID)
        {
            if (ITSDatabase.ds_RTPickUpDrop == null || ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0) return new DataTable();
            DataTable dtPoints = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
            dtPoints.DefaultView.RowFilter = "RM_RouteID = " + paraRouteID;
            return dtPoints.DefaultView.ToTable();
        }

        /// <summary>Fills the from-city or the to-city list (paraList) with the cities of the route.</summary>
        private void Load_Combo_Combo(int paraFromCityID, int paraToCityID, int paraRouteID, string paraList)
        {
            ReloadCombo = true;
            DataTable dtCities = RoutePoints(paraRouteID).DefaultView.ToTable(true, "CityID", "CityName");
            ComboBox cmbCity = paraList == AppScreenList.ScreenList_FromCity ? cmb_from_city : cmb_to_city;
            if (paraList == AppScreenList.ScreenList_FromCity) dtb_from_city = dtCities; else dtb_to_city = dtCities;
            cmbCity.DataSource = dtCities;
            cmbCity.DisplayMember = "CityName";
            cmbCity.ValueMember = "CityID";
            cmbCity.SelectedValue = paraList == AppScreenList.ScreenList_FromCity ? paraFromCityID : paraToCityID;
            ReloadCombo = false;
        }

        /// <summary>
        /// Fills the trip times of the route, takes the chosen trip's start time, and reads the
        /// arrangement the trip runs with on the journey date (INT_MainArrangementID).
        /// </summary>
        private void Load_Combo_Details(int paraFromCityID, int paraToCityID, int paraRouteID, int paraJourneyTimeID)
        {
            ReloadCombo = true;
            dtb_journey_time = RoutePoints(paraRouteID).DefaultView.ToTable(true, "RT_RouteTimeID", "RT_Time");
            cmb_journey_city_and_time.DataSource = dtb_journey_time;
            cmb_journey_city_and_time.DisplayMember = "RT_Time";
            cmb_journey_city_and_time.ValueMember = "RT_RouteTimeID";
            cmb_journey_time.DataSource = dtb_journey_time.Copy();
            cmb_journey_time.DisplayMember = "RT_Time";
            cmb_journey_time.ValueMember = "RT_RouteTimeID";
            if (paraJourneyTimeID > 0)
            {
                cmb_journey_city_and_time.SelectedValue = paraJourneyTimeID;
                cmb_journey_time.SelectedValue = paraJourneyTimeID;
            }
            ReloadCombo = false;
            INT_JourneyTimeID = AppShared.ConvertToInt32(cmb_journey_city_and_time.SelectedValue);
            INT_ForCompanyID = Get_Journey_City_Time(cmb_journey_city_and_time.Text);

            TelsaRio.Class.Properties.dbParameters objParaDB = new TelsaRio.Class.Properties.dbParameters();
            objParaDB.CM_CompanyID = AppShared.Company_Id_Session;
            objParaDB.JM_JourneyFrom = paraFromCityID;
            objParaDB.RM_RouteID = paraRouteID;
            objParaDB.RT_RouteTimeID = INT_JourneyTimeID;
            objParaDB.JM_JourneyStartTime = INT_ForCompanyID;
            objParaDB.JM_JourneyStartDate = dtp_journey_start_date.Value.ToString("yyyy-MM-dd");
            DataTable dtArrangement = ITSDatabase.FetchNewArrangementData(objParaDB);
            INT_MainArrangementID = dtArrangement.Rows.Count > 0 ? AppShared.ConvertToInt32(dtArrangement.Rows[0]["NewArrangementID"]) : 0;
            if (ITSDatabase.ds_BusArrangement != null && ITSDatabase.ds_BusArrangement.Tables.Count > 0)
            {
                dtb_arrangement = ITSDatabase.ds_BusArrangement.Tables[0].DefaultView.ToTable(true, "BAM_ArrangementID", "BAM_ArrangementName");
            }
        }

        /// <summary>Offers every arrangement other than the trip's current one as the target.</summary>
        private void Load_Arrangement_Combo(DataTable dtArrangements)
        {
            DataTable dtTargets = dtArrangements.Copy();
            if (dtTargets.Columns.Contains("BAM_ArrangementID"))
            {
                dtTargets.DefaultView.RowFilter = "BAM_ArrangementID <> " + INT_MainArrangementID;
                dtTargets = dtTargets.DefaultView.ToTable();
            }
            cmb_cur_arrangement_id.DataSource = dtTargets;
            cmb_cur_arrangement_id.DisplayMember = "BAM_ArrangementName";
            cmb_cur_arrangement_id.ValueMember = "BAM_ArrangementID";
        }

        /// <summary>Names the trip's current arrangement and fills the target list.</summary>
        private void Load_Arrangement_Details(int paraMainArrangementID, int paraJourneyTimeID, string paraList)
        {
            str_cur_arrangement = "";
            foreach (DataRow dr in dtb_arrangement.Select("BAM_ArrangementID = " + paraMainArrangementID))
            {
                str_cur_arrangement = AppShared.SafeString(dr["BAM_ArrangementName"]);
            }
            Load_Arrangement_Combo(dtb_arrangement);
        }

        /// <summary>The start time part of a trip text such as "Pune 21:30" (the text after the last space).</summary>
        private string Get_Journey_City_Time(string paraCityTime)
        {
            string cityTime = paraCityTime.Trim();
            return cityTime.Substring(cityTime.LastIndexOf(' ') + 1);
        }

        /// <summary>Shows the passengers booked on the trip in CurBookingVars.</summary>
        private void CON_cmb_for_date_SelectionChangeCommitted(object sender, EventArgs e)
        {
            grdArrangementTransfer.DataSource = ITSDatabase.FetchBookingDataForArrangement(CurBookingVars.CM_CompanyID, CurBookingVars.RTM_FromCityID,
                CurBookingVars.RTM_ToCityID, CurBookingVars.JM_JourneyStartDate.ToString("yyyy-MM-dd"), INT_ForCompanyID, CurBookingVars.JM_JourneyCityTime,
                CurBookingVars.RM_RouteID, CurBookingVars.RT_RouteTimeID, CurBookingVars.MainArragementID, CurBookingVars.PSI_IsSameDay);
        }

        /// <summary>Lets the transfer be saved once a target arrangement can be chosen.</summary>
        private void Set_Context()
        {
            btn_save.Enabled = cmb_cur_arrangement_id.Items.Count > 0;
            btn_refresh.Enabled = true;
        }

        /// <summary>True while a temporary arrangement transfer of the trip is pending.</summary>
        private bool CheckArrngScrTrans()
        {
            DataTable dtPending = ITSDatabase.CheckArrangementXfer(AppShared.Company_Id_Session, dtp_journey_start_date.Value.ToString("yyyy/MM/dd"),
                INT_ForCompanyID, AppShared.ConvertToInt32(cmb_route_name.SelectedValue), INT_JourneyTimeID);
            IsArrngChk = dtPending.Rows.Count > 0;
            return IsArrngChk;
        }
    }
}
