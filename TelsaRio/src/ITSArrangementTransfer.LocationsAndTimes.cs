/*
 * Fills three selectors on the form from bus-arrangement data. loadOperator reads the data set,
 * either from an encrypted XML file or from an in-memory copy, keeps the session company's rows
 * and binds one entry per operator ID to comboRoute. loadLocation filters a Location table by the
 * route chosen in comboLocation and binds one entry per location ID to comboRouteTime.
 * loadRouteTime filters ds_busCopy by journey endpoints, route and time, records the first match's
 * route time and start time, and queries the database for the next trip. addLocationRow does the
 * row copying for both location methods, and rb_comboChange is held true only while a combo is
 * being rebound.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        #region Functions
        /// <summary>
        /// The ds argument must contain a "Location" table. Rows are deduplicated by LM_LocationID,
        /// keeping the first row seen for each ID. For example, IDs 5, 3, 5 yield rows for 5 and 3.
        /// </summary>
        private void loadLocation(DataSet ds)
        {
            // Clearing only the rows keeps the table's columns, which addLocationRow writes by
            // name, so those columns must already exist here.
            dt_locationRefresh.Rows.Clear();
            DataTable dt = new DataTable();

            dt = ds.Tables["Location"].DefaultView.ToTable();

            //Remove other route
            if (dt.Columns.Contains("RM_RouteID"))
            {
                // Only rows whose RM_RouteID equals the value selected in comboLocation remain.
                dt.DefaultView.RowFilter = "RM_RouteID=" + AppShared.ConvertToInt32(comboLocation.SelectedValue);
                dt = dt.DefaultView.ToTable();
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool lb_add = false;
                // This is a linear scan of the rows already added, so the work grows with the
                // square of the row count.
                for (int j = 0; j < dt_locationRefresh.Rows.Count; j++)
                {
                    int li_locationID_1 = AppShared.ConvertToInt32(dt_locationRefresh.Rows[j]["LM_LocationID"]);
                    int li_locationID_2 = AppShared.ConvertToInt32(dt.Rows[i]["LM_LocationID"]);
                    if (li_locationID_1 == li_locationID_2)
                    {
                        lb_add = true;
                        break;
                    }
                }
                if (lb_add == false)
                {
                    addLocationRow(dt_locationRefresh, dt, i);
                }
            }
            // The sort is on the text "ID - Name" built by addLocationRow, so it orders by the
            // ID's characters. "12 - X" sorts before "5 - Y".
            dt_locationRefresh.DefaultView.Sort = "LM_LocationName";
            // ToTable returns a new sorted table, and the field now refers to it instead of the
            // cleared one.
            dt_locationRefresh = dt_locationRefresh.DefaultView.ToTable();

            rb_comboChange = true;
            comboRouteTime.DataSource = dt_locationRefresh;
            comboRouteTime.DisplayMember = "LM_LocationName";
            comboRouteTime.ValueMember = "LM_LocationID";
            rb_comboChange = false;
        }

        /// <summary>
        /// If ds_busCopy has no tables, both tables stay empty. The label then shows only "Route
        /// Time  " and ri_nextTripRouteTimeId stays 0.
        /// </summary>
        private void loadRouteTime(int li_journeyFrom, int li_journeyTo, int li_routeID, int li_period)
        {
            DataTable dt = new DataTable();
            DataTable dt_temp = new DataTable();
            string filter;

            if (ds_busCopy.Tables.Count > 0)
            {
                dt = ds_busCopy.Tables[0].Copy();
                // Clone copies the schema without rows, so dt_temp has every column addLocationRow
                // writes.
                dt_temp = dt.Clone();
                var firstRow = new object[]
                {
                    "JM_JourneyFrom=", li_journeyFrom, " AND JM_JourneyTo=", li_journeyTo, " AND RM_RouteID=", li_routeID, " AND RT_RouteTimeID=", li_period
                };
                // Arguments 1, 2, 3, 4 give "JM_JourneyFrom=1 AND JM_JourneyTo=2 AND RM_RouteID=3
                // AND RT_RouteTimeID=4".
                filter = string.Concat(firstRow);
                if (dt.Rows.Count > 0)
                {
                    dt.DefaultView.RowFilter = filter;
                }
                dt = dt.DefaultView.ToTable();
            }

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool lb_add = false;
                for (int j = 0; j < dt_temp.Rows.Count; j++)
                {
                    int li_journeyFrom_1 = AppShared.ConvertToInt32(dt_temp.Rows[j]["JM_JourneyFrom"]);
                    int li_journeyTo_1 = AppShared.ConvertToInt32(dt_temp.Rows[j]["JM_JourneyTo"]);
                    int li_locationID_1 = AppShared.ConvertToInt32(dt_temp.Rows[j]["LM_LocationID"]);
                    // The test compares each stored row's endpoints and LM_LocationID with the
                    // method arguments, including li_routeID, rather than with row i.
                    if (li_journeyFrom == li_journeyFrom_1 && li_journeyTo_1 == li_journeyTo && li_locationID_1 == li_routeID)
                    {
                        lb_add = true;
                        break;
                    }
                }
                if (lb_add == false)
                {
                    addLocationRow(dt_temp, dt, i);
                }
            }
            // Both values are reset before the lookup, so nothing from an earlier call survives
            // when no row matches.
            lblRouteTime.Text = "Route Time  ";
            ri_nextTripRouteTimeId = 0;
            if (dt_temp.Rows.Count > 0)
            {
                // The first kept row supplies the route time ID and start time. These feed both
                // the next-trip query and the label.
                ri_routeTimeID = AppShared.ConvertToInt32(dt_temp.Rows[0]["RT_RouteTimeID"]);
                rs_searchTime = AppShared.SafeString(dt_temp.Rows[0]["JM_JourneyStartTime"]);
                TelsaRio.Class.Properties.dbParameters pm = new TelsaRio.Class.Properties.dbParameters();

                pm.CM_CompanyID = AppShared.Company_Id_Session;
                pm.JM_JourneyFrom = li_journeyFrom;
                pm.RM_RouteID = li_routeID;
                pm.RT_RouteTimeID = ri_routeTimeID;
                pm.JM_JourneyStartTime = rs_searchTime;

                DateTime tempDate = dateSearch.Value;
                // The date is formatted as two-digit day, abbreviated month name in the current
                // culture, and two-digit year.
                string temp = tempDate.ToString("dd-MMM-yy");
                pm.JM_JourneyStartDate = temp;
                int sameday = AppShared.ConvertToInt32(dt_temp.Rows[0]["PSI_IsSameDay"]);
                pm.PSI_IsSameDay = sameday;
                // When the query returns rows, the next trip ID is taken from the first row's
                // JM_RouteID. Otherwise it falls back to MIN_RT_RouteTimeID of the matched row.
                DataTable dt_nextTrip = ITSDatabase.FetchNewArrangementData(pm);
                if (dt_nextTrip.Rows.Count > 0)
                {
                    ri_nextTripRouteTimeId = AppShared.ConvertToInt32(dt_nextTrip.Rows[0]["JM_RouteID"]);
                }
                else
                {
                    ri_nextTripRouteTimeId = AppShared.ConvertToInt32(dt_temp.Rows[0]["MIN_RT_RouteTimeID"]);
                }
                lblRouteTime.Text = "Route Time  " + rs_searchTime;
            }
        }

        /// <summary>
        /// Copies row IN_i of ds_TableCopyFrom into a new row of ds_TableAdd. Both tables need
        /// every column named below, or DataRow indexing throws.
        /// </summary>
        private void addLocationRow(DataTable ds_TableAdd, DataTable ds_TableCopyFrom, int IN_i)
        {
            DataRow drLeftItem = ds_TableAdd.NewRow();

            drLeftItem["LM_LocationAddress"] = ds_TableCopyFrom.Rows[IN_i]["LM_LocationAddress"];
            drLeftItem["LM_LocationID"] = ds_TableCopyFrom.Rows[IN_i]["LM_LocationID"];
            drLeftItem["AM_AreaName"] = ds_TableCopyFrom.Rows[IN_i]["AM_AreaName"];
            drLeftItem["AM_AreaCode"] = ds_TableCopyFrom.Rows[IN_i]["AM_AreaCode"];
            // The display name joins the location ID and name. ID 7 and "Central" give "7 -
            // Central".
            drLeftItem["LM_LocationName"] = ds_TableCopyFrom.Rows[IN_i]["LM_LocationID"].ToString() + " - " + ds_TableCopyFrom.Rows[IN_i]["LM_LocationName"];
            drLeftItem["MIN_RT_RouteTimeID"] = ds_TableCopyFrom.Rows[IN_i]["MIN_RT_RouteTimeID"];
            drLeftItem["RM_Remark"] = ds_TableCopyFrom.Rows[IN_i]["RM_Remark"];
            drLeftItem["AM_AreaID"] = ds_TableCopyFrom.Rows[IN_i]["AM_AreaID"];
            drLeftItem["JM_JourneyFrom"] = ds_TableCopyFrom.Rows[IN_i]["JM_JourneyFrom"];
            drLeftItem["OM_OperatorID"] = ds_TableCopyFrom.Rows[IN_i]["OM_OperatorID"];
            drLeftItem["JM_JourneyTo"] = ds_TableCopyFrom.Rows[IN_i]["JM_JourneyTo"];
            drLeftItem["AM_AreaName2"] = ds_TableCopyFrom.Rows[IN_i]["AM_AreaName2"];
            drLeftItem["SM_SpecialStartDateTime"] = ds_TableCopyFrom.Rows[IN_i]["SM_SpecialStartDateTime"];
            drLeftItem["SM_SpecialEndDateTime"] = ds_TableCopyFrom.Rows[IN_i]["SM_SpecialEndDateTime"];
            drLeftItem["RT_RouteTimeID"] = ds_TableCopyFrom.Rows[IN_i]["RT_RouteTimeID"];
            drLeftItem["SM_SpecialRemark"] = ds_TableCopyFrom.Rows[IN_i]["SM_SpecialRemark"];
            drLeftItem["JM_JourneyStartTime"] = ds_TableCopyFrom.Rows[IN_i]["JM_JourneyStartTime"];
            drLeftItem["OM_Email"] = ds_TableCopyFrom.Rows[IN_i]["OM_Email"];
            drLeftItem["PSI_IsSameDay"] = ds_TableCopyFrom.Rows[IN_i]["PSI_IsSameDay"];
            drLeftItem["RT_RouteTime"] = ds_TableCopyFrom.Rows[IN_i]["RT_RouteTime"];
            drLeftItem["JT_JourneyTypeID"] = ds_TableCopyFrom.Rows[IN_i]["JT_JourneyTypeID"];
            drLeftItem["BT_BusTypeID"] = ds_TableCopyFrom.Rows[IN_i]["BT_BusTypeID"];
            drLeftItem["JT_JourneyType"] = ds_TableCopyFrom.Rows[IN_i]["JT_JourneyType"];
            drLeftItem["BT_BusType"] = ds_TableCopyFrom.Rows[IN_i]["BT_BusType"];
            drLeftItem["TCM_TimeCycleMapID"] = ds_TableCopyFrom.Rows[IN_i]["TCM_TimeCycleMapID"];

            if (rb_checkAllSameDay)
            {
                drLeftItem["AM_AreaOperator"] = (AppShared.SafeString(ds_TableCopyFrom.Rows[IN_i]["OM_Email"]).ToUpper().Contains("@TRIP") ? "@TRIP" : "OPERATOR");
                drLeftItem["AM_AreaRoute"] = ds_TableCopyFrom.Rows[IN_i]["RT_RouteTimeID"] + " - " + ds_TableCopyFrom.Rows[IN_i]["OM_Email"].ToString();
            }
            ds_TableAdd.Rows.Add(drLeftItem);
        }
        #endregion


        #region Subs
        private void loadOperator()
        {
            // The source is chosen by AppShared.XmlSourceMemory: the decrypted Route.xml file, or
            // a copy of ITSDatabase.ds_BusArrangement.
            ds_bus = new DataSet();
            if (!AppShared.XmlSourceMemory)
            {
                ds_bus = AppShared.Decrypt_ReadXml("Route.xml");
            }
            else
            {
                ds_bus = ITSDatabase.ds_BusArrangement.Copy();
            }
            DataTable dt = new DataTable();
            if (ds_bus.Tables.Count > 0)
            {
                dt = ds_bus.Tables["Operator"].Copy();
                // Only operators of the session company are kept, compared as a number in the
                // filter expression.
                dt.DefaultView.RowFilter = "CM_CompanyID=" + AppShared.Company_Id_Session;
                dt = dt.DefaultView.ToTable();
            }

            dt_location.Rows.Clear();
            // Clone swaps in an empty table with the filtered table's columns, so the deduplicated
            // rows are built from nothing.
            dt_location = dt.Clone();

            for (int i = 0; i < dt.Rows.Count; i++)
            {
                bool lb_add = false;
                for (int j = 0; j < dt_location.Rows.Count; j++)
                {
                    // Convert.ToInt32 on the string form throws FormatException when the ID is
                    // empty or not numeric, including a DBNull value.
                    int li_locationID_1 = Convert.ToInt32(dt_location.Rows[j]["OM_OperatorID"].ToString());
                    int li_locationID_2 = Convert.ToInt32(dt.Rows[i]["OM_OperatorID"].ToString());
                    if (li_locationID_1 == li_locationID_2)
                    {
                        lb_add = true;
                        break;
                    }
                }
                if (lb_add == false)
                {
                    DataRow drLeftItem = dt_location.NewRow();
                    drLeftItem["OM_OperatorID"] = dt.Rows[i]["OM_OperatorID"].ToString();
                    drLeftItem["OM_FullName"] = dt.Rows[i]["OM_FullName"].ToString();
                    // The display name becomes "ID - Name", and the sort below orders by this
                    // text.
                    drLeftItem["OM_OperatorName"] = dt.Rows[i]["OM_OperatorID"].ToString() + " - " + dt.Rows[i]["OM_OperatorName"].ToString();
                    dt_location.Rows.Add(drLeftItem);
                }
            }
            dt_location.DefaultView.Sort = "OM_OperatorName";
            dt_location = dt_location.DefaultView.ToTable();
            rb_comboChange = true;
            comboRoute.DataSource = dt_location;
            comboRoute.DisplayMember = "OM_OperatorName";
            comboRoute.ValueMember = "OM_OperatorID";
            rb_comboChange = false;
        }
        #endregion
    }

}
