/*
 * Builds the working-table schemas from rtPickUpDropData and binds the from-city, to-city and
 * bus-type combo boxes of the booking form. FillCustomcontrols clones table structures and adds
 * columns to them. The DataSet overload of FillCityData builds a distinct, name-sorted from-city
 * list, picks a destination list and passes it to FillToAbleCity, which rebinds cmbToCity and
 * tries to restore LastToId and LastFromId. FillCmbBusType joins bus-type names from the given
 * dataset with those in ITSDatabase.dtExtraSubRoute. Every combo binding runs with Is_Binding set
 * to false and then back to true, and exceptions in the fill methods are written to
 * AppShared.SetErrorLog rather than rethrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Clone copies only the column schema, so every working table here starts empty. With no
        /// tables in rtPickUpDropData the method returns early and the fields keep their previous
        /// tables. There is no try/catch, so a failed lookup or column add propagates to the
        /// caller.
        /// </summary>
        private void FillCustomcontrols()
        {
            if (rtPickUpDropData.Tables.Count == 0) { return; }
            dtFromCity = new DataTable();
            dtFromCity = rtPickUpDropData.Tables[AppDefine.TableFromCity].Clone();
            dtToCity = new DataTable();
            dtToCity = rtPickUpDropData.Tables[AppDefine.TableToCity].Clone();
            dtRouteTimeCount = new DataTable();
            dtRouteTimeCount = rtPickUpDropData.Tables[AppDefine.TableRouteTimeCount].Clone();
            // These columns extend the cloned route-time schema so rows copied in later can carry
            // them; adding a name that already exists in the cloned schema throws a
            // DuplicateNameException.
            dtRouteTimeCount.Columns.Add(AppDefine.COL_TICKET_ISSUE_DATE, typeof(string));
            DataColumn colScheduleTimeText = dtRouteTimeCount.Columns.Add(AppDefine.COL_SCHEDULE_TIME, typeof(string));
            DataColumn colBusTypeCode = dtRouteTimeCount.Columns.Add(AppDefine.COL_BUS_TYPE_CODE, typeof(string));
            DataColumn colRegNo = dtRouteTimeCount.Columns.Add(AppDefine.COL_REGISTRATION_NO, typeof(string));
            DataColumn colServiceType = dtRouteTimeCount.Columns.Add(AppDefine.COL_SERVICE_TYPE, typeof(string));
            dtRouteTimeCount.Columns.Add(AppDefine.COL_ROUTE_ID, typeof(int));
            DataColumn colScheduleId = dtRouteTimeCount.Columns.Add(AppDefine.COL_SCHEDULE_ID, typeof(int));
            DataColumn colUserCatName = dtRouteTimeCount.Columns.Add(AppDefine.COL_USER_CAT_NAME, typeof(string));
            DataColumn colLastSeatLock = dtRouteTimeCount.Columns.Add(AppDefine.COL_LAST_SEAT_LOCK, typeof(string));
            dtRouteTimeCount.Columns.Add(AppDefine.COL_PROVIDER_CODE, typeof(string));
            dtRouteTimeCount.Columns.Add(AppDefine.COL_EXTRA_BUS, typeof(int));
            DataColumn colSeatVacant = dtRouteTimeCount.Columns.Add(AppDefine.COL_SEAT_VACANT, typeof(int));
            DataColumn colServiceDate = dtRouteTimeCount.Columns.Add(AppDefine.COL_SERVICE_DATE, typeof(DateTime));
            // The pick-up/drop table gets the same kind of extension, plus a search-direction
            // column.
            dtPickUpDrop = new DataTable();
            dtPickUpDrop = rtPickUpDropData.Tables[AppDefine.TableAcSeaterRouteListNew].Clone();
            DataColumn colSearchDirection = dtPickUpDrop.Columns.Add(AppDefine.COL_SEARCH_DIRECTION, typeof(string));
            DataColumn colTicketIssueDate = dtPickUpDrop.Columns.Add(AppDefine.COL_TICKET_ISSUE_DATE, typeof(string));
            dtPickUpDrop.Columns.Add(AppDefine.COL_REGISTRATION_NO, typeof(string));
            DataColumn colServiceTypeAc = dtPickUpDrop.Columns.Add(AppDefine.COL_SERVICE_TYPE, typeof(string));
            DataColumn colRouteId = dtPickUpDrop.Columns.Add(AppDefine.COL_ROUTE_ID, typeof(int));
            DataColumn colScheduleIdAc = dtPickUpDrop.Columns.Add(AppDefine.COL_SCHEDULE_ID, typeof(int));
            // The drop-points table receives the cloned schema only, with no added columns.
            dtDropPoints = new DataTable();
            dtDropPoints = rtPickUpDropData.Tables[AppDefine.TableNonAcSeaterRouteListNew].Clone();
        }
        /// <summary>
        /// Fill City from route
        /// </summary>
        private void FillCityData(DataSet dsCity)
        {
            // Rows are cleared before the table-count check, so an empty dataset still empties the
            // current from-city table.
            dtFromCity.Rows.Clear();
            if (dsCity.Tables.Count == 0) { return; }
            try
            {
                string[] strColumns = new string[] { "city_name", "city_id" };
                dtFromCity = new DataTable();
                DataTable dtFromRoute = dsCity.Tables[0].Copy();
                // ToTable with distinct true keeps only the two columns and drops repeated pairs;
                // for example rows (Pune,5), (Pune,5), (Goa,7) become two rows.
                dtFromCity = dtFromRoute.DefaultView.ToTable(true, strColumns);
                DataTable dtFromTakeAwayRoute = ITSDatabase.dtExtraSubRoute.Copy();
                DataTable dtFromRouteTakeAway = new DataTable();
                dtFromRouteTakeAway = dtFromTakeAwayRoute.DefaultView.ToTable(true, strColumns);
                // Merge appends the route cities to the extra-sub-route cities, and the next
                // distinct pass removes pairs that appear in both sources.
                dtFromRouteTakeAway.Merge(dtFromCity);
                dtFromCity = dtFromRouteTakeAway.DefaultView.ToTable(true, strColumns);
                dtFromCity.DefaultView.Sort = "city_name";
                // Sort only orders the view; ToTable materializes the rows in ascending city_name
                // order so the bound table itself is sorted.
                dtFromCity = dtFromCity.DefaultView.ToTable();
                // Is_Binding stays false while the members and data source are assigned, and is
                // set back to true once the binding is complete.
                Is_Binding = false;
                cmbFromCity.DisplayMember = "city_name";
                cmbFromCity.ValueMember = "city_id";
                cmbFromCity.DataSource = dtFromCity;
                Is_Binding = true;
                if (dtFromCity.Rows.Count > 0)
                {
                    // After sorting, this is the id of the alphabetically first from-city.
                    int convertId = AppShared.ConvertToInt32(dtFromCity.Rows[0]["city_id"]);
                    // Copy keeps the RowFilter below from touching the dataset's own table.
                    dtToCity = rtPickUpDropData.Tables[AppDefine.TableToCity].Copy();
                    if (dtToCity.Rows.Count > 0)
                    {
                        dtToCity.DefaultView.RowFilter = "city_id = " + LastFromId;
                    }
                    dtToCity = dtToCity.DefaultView.ToTable();
                    // When no destinations match LastFromId, the take-away destination table is
                    // used, filtered by the first city's id instead.
                    if (dtToCity.Rows.Count == 0)
                    {
                        dtToCity = rtPickUpDropData.Tables[AppDefine.TableToCityTakeAway].Copy();
                        if (dtToCity.Rows.Count > 0)
                        {
                            dtToCity.DefaultView.RowFilter = "city_id = " + convertId;
                        }
                        dtToCity = dtToCity.DefaultView.ToTable();
                    }
                    FillToAbleCity(dtToCity);
                }
            }
            catch (Exception ex)
            {
                // On failure the combo keeps whatever binding was completed before the exception.
                AppShared.SetErrorLog("ITSBooking - FillCityData" + ex.ToString());
            }
        }
        /// <summary>
        /// Fill City From dt
        /// </summary>
        private void FillCityData(DataTable dt)
        {
            // Both lists come from one table that holds city_name/city_id and
            // to_city_name/to_city_id columns. An empty table returns at once and leaves the
            // existing bindings in place.
            if (dt.Rows.Count == 0) { return; }
            try
            {
                string[] strColumns = new string[] { "city_name", "city_id" };
                dtFromCity = new DataTable();
                dtFromCity = dt.DefaultView.ToTable(true, strColumns);
                dtFromCity.DefaultView.Sort = "city_name";
                dtFromCity = dtFromCity.DefaultView.ToTable();
                Is_Binding = false;
                cmbFromCity.DisplayMember = "city_name";
                cmbFromCity.ValueMember = "city_id";
                cmbFromCity.DataSource = dtFromCity;
                Is_Binding = true;
                // Destination pairs get the same distinct-then-sort treatment as the origins.
                string[] strColumnsTo = new string[] { "to_city_name", "to_city_id" };
                dtToCity = new DataTable();
                dtToCity = dt.DefaultView.ToTable(true, strColumnsTo);
                dtToCity.DefaultView.Sort = "to_city_name";
                dtToCity = dtToCity.DefaultView.ToTable();
                Is_Binding = false;
                cmbToCity.DisplayMember = "to_city_name";
                cmbToCity.ValueMember = "to_city_id";
                cmbToCity.DataSource = dtToCity;
                Is_Binding = true;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSBooking - FillCityData(DT) : " + ex.ToString());
            }
        }
        /// <summary>
        /// The combo is bound to the dtToCity field after sorting. The dtTo argument is only copied
        /// to test whether LastToId is among its rows.
        /// </summary>
        private void FillToAbleCity(DataTable dtTo)
        {
            try
            {
                DataTable dtToWithAll = dtTo.Copy();
                dtToCity.DefaultView.Sort = "to_city_name";
                dtToCity = dtToCity.DefaultView.ToTable();
                Is_Binding = false;
                cmbToCity.DisplayMember = "to_city_name";
                cmbToCity.ValueMember = "to_city_id";
                cmbToCity.DataSource = dtToCity;
                Is_Binding = true;
                // A LastToId of 0 skips every restore step, so the combo shows its default first
                // item.
                if (LastToId != 0)
                {
                    dtToWithAll.DefaultView.RowFilter = "to_city_id = " + LastToId;
                    dtToWithAll = dtToWithAll.DefaultView.ToTable();
                    if (dtToWithAll.Rows.Count > 0)
                    {
                        // The previous destination is still offered, so it is simply reselected.
                        cmbToCity.SelectedValue = LastToId;
                    }
                    else
                    {
                        // Otherwise the numeric text of two controls drives a lookup in the full
                        // city table, but only when at least one value is positive.
                        int dependonCity = AppShared.ConvertToInt32(c2627e1cfb6767f7df6f5569c1eb5d255.Text.Trim());
                        int outScopeCity = AppShared.ConvertToInt32(cfde05f2375f9b92b9006cb03fb59dad4.Text.Trim());
                        if (dependonCity > 0 || outScopeCity > 0)
                        {
                            DataTable dtCity = rtPickUpDropData.Tables[AppDefine.TableCity].Copy();
                            // When both values are positive, dependonCity wins, because the else
                            // branch only runs when the first condition fails.
                            if (dtCity.Rows.Count > 0 && dependonCity > 0)
                            {
                                dtCity.DefaultView.RowFilter = "city_name = " + dependonCity;
                                dtCity = dtCity.DefaultView.ToTable();
                            }
                            else if (dtCity.Rows.Count > 0 && outScopeCity > 0)
                            {
                                dtCity.DefaultView.RowFilter = "city_name = " + outScopeCity;
                                dtCity = dtCity.DefaultView.ToTable();
                            }
                            if (dtCity.Rows.Count > 0)
                            {
                                // Within the narrowed rows, only those for the current origin
                                // LastFromId are considered.
                                dtCity.DefaultView.RowFilter = "city_id = " + LastFromId;
                                DataTable dtResult = dtCity.DefaultView.ToTable();
                                if (dtResult.Rows.Count > 0)
                                {
                                    // The last matching row supplies the new LastToId. The (int)
                                    // and (string) casts throw if the columns hold other types,
                                    // which the outer catch logs.
                                    DataRow dataRow = dtResult.Rows[dtResult.Rows.Count - 1];
                                    int cityId = (int)dataRow["to_city_id"];
                                    LastToId = cityId;
                                    string cityName = (string)dataRow["to_city_name"];
                                    cmbFromCity.SelectedValue = LastFromId;
                                    Is_Binding = true;
                                    cmbToCity.SelectedValue = LastToId;
                                    Is_Binding = true;
                                }
                                else
                                {
                                    // Setting RowFilter replaces the LastFromId filter, so this
                                    // search runs over all narrowed rows. The first match then
                                    // sets both LastFromId and LastToId.
                                    dtCity.DefaultView.RowFilter = "city_name = " + LastToId;
                                    DataTable dtResult2 = dtCity.DefaultView.ToTable();
                                    if (dtResult2.Rows.Count > 0)
                                    {
                                        DataRow dataRow = dtResult2.Rows[0];
                                        int fromcityId = (int)dataRow["city_id"];
                                        int tocityid = (int)dataRow["to_city_id"];
                                        LastFromId = fromcityId;
                                        LastToId = tocityid;
                                        cmbFromCity.SelectedValue = LastFromId;
                                        Is_Binding = true;
                                        cmbToCity.SelectedValue = LastToId;
                                        Is_Binding = true;

                                    }

                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure leaves LastFromId and LastToId as they were at the point of the
                // exception.
                AppShared.SetErrorLog("ITSBooking - FillToAbleCity" + ex.ToString());
            }
        }
        /// <summary>
        /// Collects distinct bus-type names from the given dataset and from the extra sub-routes,
        /// sorts them and fills cmbBusType with the name as both display and value.
        /// </summary>
        private void FillCmbBusType(DataSet ds)
        {
            try
            {
                DataTable dtBusTypeName = ds.Tables[AppDefine.TableBusTypeName].Copy();
                string[] strColumnsTemp = new string[] { AppDefine.COL_BUS_TYPE_NAME };
                dtBusTypeName = dtBusTypeName.DefaultView.ToTable(true, strColumnsTemp);
                DataTable dtBusTypeExtraSubRoute = ITSDatabase.dtExtraSubRoute.Copy();
                DataTable dtBusType = new DataTable();
                dtBusType = dtBusTypeExtraSubRoute.DefaultView.ToTable(true, strColumnsTemp);
                // MissingSchemaAction.Add would add columns the target lacks. Both tables hold
                // only the name column here, so the rows are simply appended, and the following
                // distinct pass removes names found in both.
                dtBusType.Merge(dtBusTypeName, true, MissingSchemaAction.Add);
                dtBusTypeName = dtBusType.DefaultView.ToTable(true, strColumnsTemp);
                dtBusTypeName.DefaultView.Sort = AppDefine.COL_BUS_TYPE_NAME;
                dtBusTypeName = dtBusTypeName.DefaultView.ToTable();
                Is_Binding = false;
                // The empty string and the choice of which entries to add are handled inside
                // AppShared.FillCmbWithAll.
                AppShared.FillCmbWithAll(cmbBusType, dtBusTypeName, AppDefine.COL_BUS_TYPE_NAME, AppDefine.COL_BUS_TYPE_NAME, "");
                Is_Binding = true;
            }
            catch (Exception ex)
            {
                // The bus-type combo keeps its earlier contents when this fill fails.
                AppShared.SetErrorLog("ITSBooking - FillCmbBusType" + ex.ToString());
            }
        }
    }
}
