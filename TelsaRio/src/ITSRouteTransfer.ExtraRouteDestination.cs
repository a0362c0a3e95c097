/*
 * Fills a route destination combo box and works out a pickup or drop start time and seat count for
 * a chosen route, using in-memory DataTable copies of shared ITSDatabase data.
 * AddExtraRouteDestination rebuilds the form-level dtRoute table from the rows it is given and
 * binds it to cboRouteDestination. GetExtraSubRoutePickUpDropTime narrows the pickup/drop table by
 * area, vehicle type, schedule and extra sub-route rows. It then takes the first row whose
 * RouteTimeID matches, asks FetchNewArrangementData for availability, and writes the start time
 * and seat count to pickup or drop fields. Both methods log any exception through
 * AppShared.SetErrorLog and do not rethrow it.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Rebuilds dtRoute from _dt and rebinds cboRouteDestination to it, or logs
        /// "VehicleTypeNotFound" when the table lacks either key column.
        /// </summary>
        private void AddExtraRouteDestination(DataTable _dt)
        {
            try
            {
                // Clearing first means the duplicate check below only compares against rows added
                // in this call.
                dtRoute.Rows.Clear();

                DataTable dtExtraSubRouteFiltered = new DataTable();

                // A null or empty _dt leaves a table with no columns, so the filter and loop below
                // do nothing.
                if (_dt != null)
                {
                    if (_dt.Rows.Count > 0)

                    {

                        dtExtraSubRouteFiltered = _dt.Copy();
                    }
                }
                //To filter Vehicle

                string VehicleType = "VehicleTypeID";

                if (dtExtraSubRouteFiltered.Columns.Contains(VehicleType))
                {
                    // The booking's RM_RouteID is compared with the VehicleTypeID column, so only
                    // rows for the current booking's value survive.
                    int intVehicleType = AppShared.ConvertToInt32(_CurBookingVars.RM_RouteID);

                    dtExtraSubRouteFiltered.DefaultView.RowFilter = VehicleType + "=" + intVehicleType.ToString();

                    dtExtraSubRouteFiltered = dtExtraSubRouteFiltered.DefaultView.ToTable();

                }

                //filter END
                for (int j = 0; j < dtExtraSubRouteFiltered.Rows.Count; j++)
                {
                    DataRow drFiltered = dtExtraSubRouteFiltered.Rows[j];

                    int intDestinationID = AppShared.ConvertToInt32(drFiltered[VehicleType]);

                    bool dtExtraRouteColourCode = false;

                    // After the filter every row shares one VehicleTypeID, so only the first row
                    // is added and later ones count as duplicates.
                    for (int i = 0; i < dtRoute.Rows.Count; i++)
                    {
                        int intItemId = AppShared.ConvertToInt32(dtRoute.Rows[i][VehicleType]);
                        if (intItemId == intDestinationID)
                        {
                            dtExtraRouteColourCode = true;
                            break;
                        }
                    }

                    if (!dtExtraRouteColourCode)
                    {
                        AddRowDataTable(dtRoute, dtExtraSubRouteFiltered, j);
                    }
                }

                //Sort
                string VehicleTypes = "VehicleTypes";
                if (dtRoute.Columns.Contains(VehicleTypes))
                {
                    // ToTable returns a new sorted table, so dtRoute is replaced by it rather than
                    // sorted in place.
                    dtRoute.DefaultView.Sort = VehicleTypes;
                    dtRoute = dtRoute.DefaultView.ToTable();
                }

                //Sort End

                if (dtRoute.Columns.Contains(VehicleType) && dtRoute.Columns.Contains(VehicleTypes))
                {

                    // The flag is set around the rebinding, since assigning DataSource can change
                    // the combo box selection and raise its selection events.
                    blnDestinationSelectedIndexChanged = true;
                    cboRouteDestination.DataSource = dtRoute;
                    cboRouteDestination.DisplayMember = VehicleTypes;
                    cboRouteDestination.ValueMember = VehicleType;
                    blnDestinationSelectedIndexChanged = true;
                }
                else
                {
                    AppShared.SetErrorLog("VehicleTypeNotFound");
                }

            }
            catch (Exception ex)
            {

                AppShared.SetErrorLog("AddExtraRouteDestination : " + ex.ToString());
            }

        }

        /// <summary>
        /// Sets intProceedWithAdditionCount, or intSelectedRouteTime with strSelectedPUTimeFrom,
        /// from the matching route time's free seats and start time. StrPUPointID chooses both the
        /// date control and which fields are written.
        /// </summary>
        private void GetExtraSubRoutePickUpDropTime(int FromAreaID, int ToAreaID, int VehicleTypeID, int intPUDropID, string StrPUPointID)
        {
            try
            {

                // Reset first, so a call that finds no matching route time leaves the drop count
                // at 0.
                intProceedWithAdditionCount = 0;
                DataTable dt = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy(); ;
                DataTable Newdt = new DataTable();
                DataTable Olddt = new DataTable();

                // With no pickup/drop rows, Newdt and Olddt stay new tables with no columns.
                if (dt.Rows.Count > 0)
                {
                    Newdt = dt.Copy();
                    Olddt = Newdt.Clone();
                }

                // For example, From 3, To 7, vehicle 2 and intPUDropID 5 give "FromAreaID=3 and
                // ToAreaID=7 and VehicleTypeID=2 and PickUpDropID=5".
                string FilterCommend = "FromAreaID=" + FromAreaID + " and ToAreaID=" + ToAreaID + " and VehicleTypeID=" + VehicleTypeID + " and PickUpDropID=" + intPUDropID;

                Newdt.DefaultView.RowFilter = FilterCommend;

                Newdt = Newdt.DefaultView.ToTable();

                for (int j = 0; j < Newdt.Rows.Count; j++)
                {
                    bool dtColourCoding = false;

                    // Every row of Newdt already matches the same From, To and vehicle values, so
                    // this keeps at most its first row. Olddt is replaced further down anyway.
                    for (int i = 0; i < Olddt.Rows.Count; i++)
                    {

                        int intFromAreaID = Convert.ToInt32(Olddt.Rows[i]["FromAreaID"].ToString());
                        int intToAreaID = Convert.ToInt32(Olddt.Rows[i]["ToAreaID"].ToString());
                        int vehicleTypeID = Convert.ToInt32(Olddt.Rows[i]["VehicleTypeID"].ToString());
                        if (FromAreaID == intFromAreaID && intToAreaID == ToAreaID && vehicleTypeID == VehicleTypeID)
                        {
                            dtColourCoding = true;
                            break;
                        }
                    }

                    if (!dtColourCoding)
                    {

                        AddRowDataTable(Olddt, Newdt, j);
                    }


                }

                string dUsedStartDate = "";
                // Only "Drop" reads ddlDate. Any other value, including "PickUp", reads
                // ddlPickUpDate.
                if (StrPUPointID == "Drop")
                {
                    System.DateTime dtDate = ddlDate.Value;
                    // The dd/MM/yyyy text has to match how TravelDate is stored, because it is
                    // compared as a string further down and is sent as the start date.
                    dUsedStartDate = dtDate.ToString("dd/MM/yyyy");
                }
                else
                {
                    System.DateTime dtPickUpDate = ddlPickUpDate.Value;
                    dUsedStartDate = dtPickUpDate.ToString("dd/MM/yyyy");
                }

                DataTable dtExtraSubRouteFiltered = ITSDatabase.dtExtraSubRoute.Copy();
                DataTable dtExtraSubRouteFiltered1 = new DataTable();
                DataTable dtExtraSubRouteFiltered2 = new DataTable();

                if (dtExtraSubRouteFiltered.Rows.Count > 0)
                {
                    // The extra sub-route rows are cut down to the chosen date before the schedule
                    // checks.
                    dtExtraSubRouteFiltered1 = AppShared.FilterDataTableByDateRange(dtExtraSubRouteFiltered, "TravelDate", dUsedStartDate);
                }
                else
                {
                    dtExtraSubRouteFiltered1 = dtExtraSubRouteFiltered.Copy();
                }
                // This copy is taken before the schedule loop, so the HaveTimeFlag filter below
                // starts from the date-filtered rows.
                dtExtraSubRouteFiltered2 = dtExtraSubRouteFiltered1.Copy();

                if (dtExtraSubRouteFiltered1.Rows.Count > 0)
                {
                    // i takes the values 0, 2 and 4, so CheckSchedule runs three times. Each
                    // non-empty result is applied to the already filtered Newdt, so the conditions
                    // add up.
                    for (int i = 0; i < 6; i = i + 2)
                    {
                        string strTimeString = CheckSchedule(i, dtExtraSubRouteFiltered1.Copy(), FromAreaID, ToAreaID, dUsedStartDate);

                        if (strTimeString != "")
                        {
                            if (dtExtraSubRouteFiltered1.Rows.Count > 0)
                            {
                                Newdt.DefaultView.RowFilter = strTimeString;
                                Newdt = Newdt.DefaultView.ToTable();
                            }

                        }
                    }
                }

                if (dtExtraSubRouteFiltered2.Rows.Count > 0)
                {
                    // This filter does not check VehicleTypeID and always uses PickUpDropID 2,
                    // whatever intPUDropID is.
                    dtExtraSubRouteFiltered2.DefaultView.RowFilter = "HaveTimeFlag<>0 and TravelDate='" + dUsedStartDate + "' and FromAreaID=" + FromAreaID + " and ToAreaID=" + ToAreaID + " and PickUpDropID=" + "2";
                    dtExtraSubRouteFiltered2 = dtExtraSubRouteFiltered2.DefaultView.ToTable();
                }



                // Olddt is rebuilt from the schedule-filtered Newdt, and the extra sub-route rows
                // for the date are appended to it.
                Olddt = Newdt.Copy();

                DataTable dtExtraSubRouteFiltered3 = dtExtraSubRouteFiltered2.Copy();

                for (int j = 0; j < dtExtraSubRouteFiltered3.Rows.Count; j++)
                {

                    AddRowDataTable(Olddt, dtExtraSubRouteFiltered3, j);

                }

                if (Olddt.Rows.Count > 0)
                {

                    // The intPUDropID used as PickUpDropID in the first filter is matched here
                    // against RouteTimeID. Only the first matching row is used.
                    DataRow resultSet = Olddt.AsEnumerable().FirstOrDefault(r => r.Field<int>("RouteTimeID") == intPUDropID);

                    if (resultSet != null)
                    {
                        string JourneyStartTime = resultSet["JourneyStartTime"].ToString();
                        int intRouteTimeID = AppShared.ConvertToInt32(resultSet["RouteTimeID"]);
                        int intIsSameDay = AppShared.ConvertToInt32(resultSet["IsSameDay"]);

                        // VehicleTypeID is passed as RM_RouteID, the same field the destination
                        // filter treats as the vehicle type.
                        dbParameters dbp = new dbParameters()
                        {
                            CM_CompanyID = AppShared.Company_Id_Session,
                            JM_JourneyFrom = FromAreaID,
                            RM_RouteID = VehicleTypeID,
                            RT_RouteTimeID = intRouteTimeID,
                            JM_JourneyStartTime = JourneyStartTime,
                            JM_JourneyStartDate = dUsedStartDate,
                            PSI_IsSameDay = intIsSameDay


                        };
                        DataTable dt12 = ITSDatabase.FetchNewArrangementData(dbp);

                        if (StrPUPointID == "PickUp")
                        {
                            // When FetchNewArrangementData returns rows, the first row's
                            // SeatsAvailable wins. Otherwise the route's TotalSeats is used, so an
                            // empty result with TotalSeats 40 gives 40.
                            intSelectedRouteTime = dt12.Rows.Count > 0 ? Convert.ToInt32(dt12.Rows[0]["SeatsAvailable"]) : Convert.ToInt32(resultSet["TotalSeats"]);
                            txtPUTimeFrom.Text = "PUTimeFrom : " + JourneyStartTime;
                            strSelectedPUTimeFrom = JourneyStartTime;
                        }
                        else
                        {
                            // Every value other than "PickUp" lands here, so "Drop" fills the
                            // addition count, lblPUTimeFrom and strSelectedPUTimeFromCount.
                            intProceedWithAdditionCount = dt12.Rows.Count > 0 ? Convert.ToInt32(dt12.Rows[0]["SeatsAvailable"]) : Convert.ToInt32(resultSet["TotalSeats"]);
                            lblPUTimeFrom.Text = "PUTimeFrom : " + JourneyStartTime;
                            strSelectedPUTimeFromCount = JourneyStartTime;

                        }

                    }
                }



            }
            catch (Exception ex)
            {
                // The log prefix reads "RouteAddition" rather than this method's name, so search
                // for that text when tracing its errors.
                AppShared.SetErrorLog("RouteAddition : " + ex.ToString());
            }

        }
    }
}
