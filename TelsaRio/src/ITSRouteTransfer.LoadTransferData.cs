/*
 * Loads pick-up/drop route data for the transfer form, narrows it to the session company and the
 * active city or route filter, and fills the transfer combo boxes with sub-route names.
 * _callReports is the entry point: it builds rtPickUpDropData, passes it to helpers, then reads
 * the first rows of dtSourceRoutes, dtTransferFrom, dtTransferTo and dtTargetRoutes to pick
 * default IDs for two _load_transfer calls. _select and _selectBandS each merge table 2 of
 * ITSDatabase.ds_RTPickUpDrop with ITSDatabase.dtExtraSubRoute, filter by an ID and bind the
 * result. When nothing matches, they add a "NO SUB ROUTES" row with ID 0. Both raise Is_Binding
 * while rebinding.
 */
using System;
using System.Data;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : System.Windows.Forms.Form
    {
        private void _callReports()
        {
            rtPickUpDropData = new DataTable();
            try
            {
                DataSet ds = new DataSet();
                // When XmlSourceMemory is false, rows come from the encrypted TrRoute.XML file;
                // otherwise they come from a copy of the cached data set. If neither source is
                // available, ds stays an empty DataSet and the table-count check below skips it.
                if (!AppShared.XmlSourceMemory)
                    ds = AppShared.Decrypt_ReadXml("TrRoute.XML");
                else if (ITSDatabase.ds_RTPickUpDrop != null)
                    ds = ITSDatabase.ds_RTPickUpDrop.Copy();

                // The pick-up/drop rows sit in the third table (index 2), so at least three tables
                // are required.
                if (ds != null && ds.Tables.Count > 2)
                {
                    DataTable dt = ds.Tables[2].Copy();
                    if (dt.Rows.Count > 0)
                    {
                        // The filter is built by concatenation; for example, company 7 gives
                        // "CompanyId = 7". ToTable copies only the rows visible through the view.
                        string filter = "CompanyId = " + AppShared.Company_Id_Session;
                        dt.DefaultView.RowFilter = filter;
                        rtPickUpDropData = dt.DefaultView.ToTable();
                        dt.Dispose();
                        GC.Collect();
                    }
                }

                // If the company filter left no rows, the city and route filters are skipped and
                // rtPickUpDropData stays empty.
                if (rtPickUpDropData != null && rtPickUpDropData.Rows.Count > 0)
                {
                    string sFilter = "";
                    // The city filter keeps rows where either departure-city column matches; for
                    // example, city 12 gives "CXFromDepartCityID = 12 OR CXToDepartCityID = 12".
                    // Any other filter type leaves sFilter empty and the data unfiltered.
                    if ((int)AppShared.FilterData.FilterType == (int)AppShared.EnmFilterType.filterCity)
                    {
                        int cityID = AppShared.FilterData.DepartFromCityID;
                        sFilter = "CXFromDepartCityID = " + cityID + " OR CXToDepartCityID = " + cityID;
                    }
                    else if ((int)AppShared.FilterData.FilterType == (int)AppShared.EnmFilterType.filterRoute)
                    {
                        int fromCity = AppShared.FilterData.FromCityID;
                        int toCity = AppShared.FilterData.ToCityID;

                        // The route filter needs both ends to match, using a different column pair
                        // for the Route and SubRoute view types.
                        if ((int)AppShared.FilterData.RouteType == (int)AppShared.EnmRouteViewType.Route)
                        {
                            sFilter = "CXFromDepartCityID = " + fromCity + " AND RouteToDepartCityID = " + toCity;
                        }
                        else if ((int)AppShared.FilterData.RouteType == (int)AppShared.EnmRouteViewType.SubRoute)
                        {
                            sFilter = "RouteURFromDepartCityID = " + fromCity + " AND RouteURToDepartCityID = " + toCity;
                        }
                    }

                    if (!string.IsNullOrEmpty(sFilter))
                    {
                        rtPickUpDropData.DefaultView.RowFilter = sFilter;
                        rtPickUpDropData = rtPickUpDropData.DefaultView.ToTable();
                    }
                }

                c4567f4ef9287fb8bf3a0f3f09670eb22 = true;
                _get_IOTRSubOrginRoute();
                _callTransferFromCompo(rtPickUpDropData);

                // Each ID defaults to 0 when its source table is null or empty, so the calls below
                // receive 0 instead of failing.
                int subRouteIdRT = 0, dropNameIdRT = 0, pickNameIdRT = 0;
                if (dtSourceRoutes != null && dtSourceRoutes.Rows.Count > 0)
                    pickNameIdRT = AppShared.ConvertToInt32(dtSourceRoutes.Rows[0]["BusStopID"]);

                // This must run before subRouteIdRT is read, because _select rebuilds
                // dtTransferFrom, whose first row supplies it; pickNameIdRT is used there as the
                // RouteID filter.
                _select(pickNameIdRT, 0);
                _getOrginSubRoute();

                if (dtTransferFrom != null && dtTransferFrom.Rows.Count > 0)
                    subRouteIdRT = AppShared.ConvertToInt32(dtTransferFrom.Rows[0]["RouteURID"]);

                if (dtTransferTo != null && dtTransferTo.Rows.Count > 0)
                    dropNameIdRT = AppShared.ConvertToInt32(dtTransferTo.Rows[0]["RouteURID"]);

                // Both loads receive the same sub-route and drop IDs; only the pick ID changes,
                // replaced by the first target route's BusStopID when one exists.
                _load_transfer(subRouteIdRT, dropNameIdRT, pickNameIdRT, "fromData");
                if (dtTargetRoutes != null && dtTargetRoutes.Rows.Count > 0)
                    pickNameIdRT = AppShared.ConvertToInt32(dtTargetRoutes.Rows[0]["BusStopID"]);

                _load_transfer(subRouteIdRT, dropNameIdRT, pickNameIdRT, "toData");
            }
            catch (Exception Ex)
            {
                // Any exception ends the remaining steps and is only logged, so later combos may
                // stay unloaded.
                AppShared.SetErrorLog(
                    "## ITSRuteTransfer[_callReports]##" + Ex.ToString());
            }
        }

        private void _select(int rtPickUpDrpID, int bsPickUpDrpId)
        {
            try
            {
                DataTable dtOrgSub = new DataTable();
                // An empty cached data set or a missing extra sub-route table leaves the combo as
                // it was.
                if (ITSDatabase.ds_RTPickUpDrop.Tables.Count == 0 || ITSDatabase.dtExtraSubRoute == null)
                    return;

                DataTable ds_PickupDrop = ITSDatabase.ds_RTPickUpDrop.Tables[2].Copy();
                DataTable dtExtraSubRoute  = ITSDatabase.dtExtraSubRoute.Copy();

                Is_Binding = true;
                // Rows are cleared first so that, when neither source has rows, the emptied table
                // receives the placeholder below.
                dtTransferFrom.Rows.Clear();
                if (ds_PickupDrop.Rows.Count > 0 || dtExtraSubRoute.Rows.Count > 0)
                {
                    // Merge appends the extra sub-route rows to the copied table. Each following
                    // step is materialised with ToTable, so the bound table itself holds only the
                    // three columns, the rows of the chosen RouteID and the name order.
                    ds_PickupDrop.Merge(dtExtraSubRoute);
                    dtTransferFrom = ds_PickupDrop.DefaultView.ToTable(false, "RouteURID", "RouteURNameSpell", "RouteID");
                    dtTransferFrom.DefaultView.RowFilter = "RouteID = " + rtPickUpDrpID;
                    dtTransferFrom = dtTransferFrom.DefaultView.ToTable();
                    dtTransferFrom.DefaultView.Sort = "RouteURNameSpell";
                    dtTransferFrom = dtTransferFrom.DefaultView.ToTable();
                }

                // The placeholder keeps the combo non-empty and gives it the value 0.
                if (dtTransferFrom.Rows.Count == 0)
                {
                    DataRow dr = dtTransferFrom.NewRow();
                    dr["RouteURNameSpell"] = "NO SUB ROUTES";
                    dr["RouteURID"] = 0;
                    dtTransferFrom.Rows.Add(dr);
                }

                cmbTransferFromCity.DataSource = dtTransferFrom;
                cmbTransferFromCity.DisplayMember = "RouteURNameSpell";
                cmbTransferFromCity.ValueMember = "RouteURID";

                // A nonzero ID preselects that sub-route; _callReports passes 0, which keeps the
                // combo's default selection.
                if (bsPickUpDrpId != 0)
                    cmbTransferFromCity.SelectedValue = bsPickUpDrpId;
                else if (dtTransferFrom.Rows.Count > 0)
                    bsPickUpDrpId = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);

                // The label shows the first row, which is the alphabetically first name or the
                // placeholder, not necessarily the selected item.
                if (dtTransferFrom.Rows.Count > 0)
                    lblFromCityName.Text = dtTransferFrom.Rows[0]["RouteURNameSpell"].ToString();

                Is_Binding = false;
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(
                    "##ITSRuteTransfer[_select]##" + Ex.ToString());
            }
        }

        private void _selectBandS()
        {
            try
            {
                DataTable tblPickup = new DataTable();
                DataTable tblSource = ITSDatabase.ds_RTPickUpDrop.Tables[2].Copy();
                DataTable tblSubRoutes = ITSDatabase.dtExtraSubRoute.Copy();

                Is_Binding = true;
                dtTransferTo.Rows.Clear();

                // Table 2 and the extra sub-routes are merged into an empty table, then filtered
                // by the route selected in cmbSourceRoute.
                if (tblSource.Rows.Count > 0 || tblSubRoutes.Rows.Count > 0)
                {
                    dtTransferTo = tblSource.Copy();
                    tblPickup.Merge(dtTransferTo);
                    tblPickup.Merge(tblSubRoutes);

                    dtTransferTo = tblPickup.DefaultView.ToTable();
                    dtTransferTo.DefaultView.RowFilter = "RouteID = " + AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                    dtTransferTo = dtTransferTo.DefaultView.ToTable();

                    // RouteID is dropped only after the filter has used it.
                    dtTransferTo = dtTransferTo.DefaultView.ToTable(false, "RouteURID", "RouteURNameSpell");
                }

                if (dtTransferTo.Rows.Count > 0)
                {
                    dtTransferTo.DefaultView.Sort = "RouteURNameSpell";
                    dtTransferTo = dtTransferTo.DefaultView.ToTable();

                    // This reads cmbTransferFromCity, so the result depends on what _select last
                    // bound there and usually leaves one row or none; a selected placeholder value
                    // of 0 normally matches nothing and yields the placeholder below.
                    dtTransferTo.DefaultView.RowFilter =
                        "RouteURID = " + AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);

                    dtTransferTo = dtTransferTo.DefaultView.ToTable();
                }

                if (dtTransferTo.Rows.Count == 0)
                {
                    DataRow dr = dtTransferTo.NewRow();
                    dr["RouteURNameSpell"] = "NO SUB ROUTES";
                    dr["RouteURID"] = 0;
                    dtTransferTo.Rows.Add(dr);
                }

                // Binding uses the same display and value columns as the from combo, so both
                // combos expose RouteURID values.
                cmbTransferToCity.DataSource = dtTransferTo;
                cmbTransferToCity.DisplayMember = "RouteURNameSpell";
                cmbTransferToCity.ValueMember = "RouteURID";

                if (dtTransferTo.Rows.Count > 0)
                    lblToCityName.Text = dtTransferTo.Rows[0]["RouteURNameSpell"].ToString();

                Is_Binding = false;
            }
            catch (Exception Ex)
            {
                AppShared.SetErrorLog(
                    "##ITSRuteTransfer[_selectBandS]##" + Ex.ToString());
            }
        }
    }
}
