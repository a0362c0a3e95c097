/*
 * Fills the target-route dropdown for the chosen target date and reports seat allocation for the
 * source or target side. FillAssetsInBeefStyle filters a copy of the cached route-transfer table
 * by bus type, route, approval, date window and company, narrows and extends it with extra
 * sub-routes valid on that date, and adds only RouteTimeTableIds not yet in dtTargetRoutes. The
 * list is sorted by Timings and bound to cmbTargetRoute, then handed to
 * FetchRouteTransferSeatAllocation_Source. cmbCityToPlace_SelectedIndexChanged fetches seat counts
 * and writes a summary to a label. Both methods log exceptions instead of rethrowing.
 */
using System;
using System.Data;
using System.Resources;
using System.Windows.Forms;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// The create argument is used as the BusTypeId and count as the RouteId in every filter
        /// below.
        /// </summary>
        private void FillAssetsInBeefStyle(int create, int count)
        {
            try
            {
                DataTable dtRT = ITSDatabase.ds_RTPickUpDrop.Tables["RouteTransfer"].Copy();
                Is_Binding = true;

                // The table is emptied first, so the duplicate check further down only compares
                // against rows added during this call.
                dtTargetRoutes.Rows.Clear();

                DataTable dtResult = new DataTable();
                // Year is an int but the month and day are zero-padded strings, so the + operator
                // concatenates them into yyyyMMdd text. The integer that results sorts the same
                // way as calendar dates.
                int DateInt = AppShared.ConvertToInt32(dtpTargetDate.Value.Year + dtpTargetDate.Value.Month.ToString("00") + dtpTargetDate.Value.Day.ToString("00"));
                // For well-formed ranges, the five date clauses together keep rows where
                // StartDateID <= DateInt <= EndDateID, both ends inclusive. Values are
                // concatenated straight into the DataView expression.
                string outputfilter = "IsEnabled=1 AND ApproveStatus=1 AND IsTransferRoute =0"
                                      + " AND BusTypeId=" + create
                                      + " AND RouteId=" + count
                                      + " AND ((StartDateID=" + DateInt + " AND EndDateID>" + DateInt + ")"
                                      + " OR (StartDateID<" + DateInt + " AND EndDateID=" + DateInt + ")"
                                      + " OR (StartDateID<" + DateInt + " AND EndDateID>" + DateInt
                                      + ") OR StartDateID = " + DateInt
                                      + " OR EndDateID = " + DateInt + ") AND CompanyId=" + AppShared.Company_Id_Session;

                dtResult = dtRT.DefaultView.ToTable();
                // The filter is set only when the copy has rows. An empty table skips straight
                // past the next check.
                if (dtResult.Rows.Count > 0)
                {
                    dtResult.DefaultView.RowFilter = outputfilter;
                    dtResult = dtResult.DefaultView.ToTable();
                }

                if (dtResult.Rows.Count > 0)
                {
                    // Sub-route dates come from the same date used for the main filter above,
                    // and are compared as yyyyMMdd strings.
                    string dtFrom = dtpTargetDate.Value.ToString("yyyyMMdd");
                    DataTable dtRoute = dtResult.Copy();
                    DataTable dtsubRoute = ITSDatabase.dtExtraSubRoute.Copy();
                    DataTable dtsubRoute1 = new DataTable();
                    DataTable dtsubRoute2 = new DataTable();
                    if (dtsubRoute.Rows.Count > 0)
                    {
                        // An empty sub-route table is copied as is rather than date-filtered.
                        dtsubRoute1 = AppShared.FilterDataTableByDateRange(dtsubRoute, "StartDateID", dtFrom);
                    }
                    else
                    {
                        dtsubRoute1 = dtsubRoute.Copy();
                    }
                    // This snapshot is taken before the pick-up/drop-off passes, so the sub-rows
                    // appended later use it and not those passes.
                    dtsubRoute2 = dtsubRoute1.Copy();
                    if (dtsubRoute1.Rows.Count > 0)
                    {
                        // The loop runs only for j = 0 and j = 2, so there are two filter passes.
                        for (int j = 0; j < 3; j += 2)
                        {
                            // Each non-empty condition narrows dtRoute further, so the second pass
                            // applies on top of the first.
                            string condition = GeneratePickUpDropOffFilter(j, dtsubRoute1.Copy(), create, count, dtFrom);
                            if (condition != "")
                            {
                                if (dtsubRoute1.Rows.Count > 0)
                                {
                                    dtRoute.DefaultView.RowFilter = condition;
                                    dtRoute = dtRoute.DefaultView.ToTable();
                                }
                            }
                        }
                        if (dtsubRoute2.Rows.Count > 0)
                        {
                            // The yyyyMMdd strings compare correctly as text, and BETWEEN includes
                            // both ends. A BusTypeID of '-1' lets a sub-route match any bus type.
                            dtsubRoute2.DefaultView.RowFilter = "IsDeleted = 0" + " AND '" + dtFrom + "' BETWEEN CAST(StartDateID AS varchar(8)) AND CAST(EndDateID AS varchar(8))" + " AND ( BusTypeId = " + create + " OR BusTypeID ='-1' ) AND RouteId =" + count;
                            dtsubRoute2 = dtsubRoute2.DefaultView.ToTable();
                        }
                        DataTable dtResultSub = dtsubRoute2.Copy();
                        for (int i = 0; i < dtResultSub.Rows.Count; i++)
                        {
                            // Each surviving sub-route row is appended to the filtered main
                            // routes.
                            GenerateNewRow(dtRoute, dtResultSub, i);
                        }
                        // dtResult is replaced only when date-valid sub-routes existed. Otherwise
                        // the main-filter result is used unchanged.
                        dtResult = dtRoute.Copy();
                    }
                    // Rows are deduplicated by RouteTimeTableId with a nested linear scan, and the
                    // first occurrence wins.
                    for (int i = 0; i < dtResult.Rows.Count; i++)
                    {
                        bool flag = false;
                        int j = 0;
                        while (j < dtTargetRoutes.Rows.Count)
                        {
                            int FromRouteId = AppShared.ConvertToInt32(dtTargetRoutes.Rows[j]["RouteTimeTableId"]);
                            int ToRouteId = AppShared.ConvertToInt32(dtResult.Rows[i]["RouteTimeTableId"]);
                            if (FromRouteId == ToRouteId)
                            {
                                flag = true;
                                break;
                            }
                            j += 1;
                        }
                        if (!flag)
                        {
                            GenerateNewRow(dtTargetRoutes, dtResult, i);
                        }
                    }
                    Is_Binding = false;
                    dtTargetRoutes.DefaultView.Sort = "Timings";
                    // ToTable returns a new sorted table, so the field now points at that copy and
                    // the combobox is bound to it.
                    dtTargetRoutes = dtTargetRoutes.DefaultView.ToTable();

                    Is_Binding = false;
                    cmbTargetRoute.DataSource = dtTargetRoutes;
                    cmbTargetRoute.DisplayMember = "Timings";
                    cmbTargetRoute.ValueMember = "RouteTimeTableId";
                    Is_Binding = false;
                }


                // This step runs even when no routes matched. RouteId1 stays 0 when dtTargetTimes
                // has no rows.
                int SelectedValue = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                int RouteId1 = 0;
                if (dtTargetTimes.Rows.Count > 0)
                {
                    RouteId1 = AppShared.ConvertToInt32(dtTargetTimes.Rows[0]["RouteId"]);
                }
                FetchRouteTransferSeatAllocation_Source(create, count, SelectedValue, RouteId1, "From");


            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"ITS.Bus.ITSRouteTransfer.FillRouteTransferPickUpDropOffInBeefStyle Error:" + ex.ToString());
            }
        }

        /// <summary>
        /// The argument "From" selects the source controls and fields; any other value selects the
        /// target side.
        /// </summary>
        private void cmbCityToPlace_SelectedIndexChanged(string From)
        {
            try
            {
                int BusTypeId = AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue);
                // RouteId stays -1 when no time-table row matches the selected RouteTimeTableId.
                int RouteId = -1;
                int SelectedValue;
                int RouteTimeTableId;
                string TravelDate;
                DataTable dtOut = new DataTable();
                string JsonObject;
                if (From == "From")
                {
                    SelectedValue = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);
                    RouteTimeTableId = AppShared.ConvertToInt32(cmbSourceTime.SelectedValue);
                    // This method formats the travel date as yyyy/MM/dd, unlike the yyyyMMdd form
                    // used for filtering above.
                    TravelDate = dtpSourceDate.Value.ToString("yyyy/MM/dd");

                    if (dtSourceTimes.Rows.Count > 0)
                    {
                        DataTable dtCount = new DataTable();
                        dtCount = dtSourceTimes.Copy();
                        // The RouteId is taken from the first row whose RouteTimeTableId matches
                        // the selected time.
                        dtCount.DefaultView.RowFilter = "RouteTimeTableId=" + RouteTimeTableId;
                        dtCount = dtCount.DefaultView.ToTable();
                        if (dtCount.Rows.Count > 0)
                        {
                            RouteId = AppShared.ConvertToInt32(dtCount.Rows[0]["RouteId"]);
                        }
                    }
                }
                else
                {
                    SelectedValue = AppShared.ConvertToInt32(cmbTargetRoute.SelectedValue);
                    RouteTimeTableId = AppShared.ConvertToInt32(cmbTargetTime.SelectedValue);
                    TravelDate = dtpTargetDate.Value.ToString("yyyy/MM/dd");

                    if (dtTargetTimes.Rows.Count > 0)
                    {
                        DataTable dtCount = new DataTable();
                        dtCount = dtTargetTimes.Copy();
                        dtCount.DefaultView.RowFilter = "RouteTimeTableId=" + RouteTimeTableId;
                        dtCount = dtCount.DefaultView.ToTable();
                        if (dtCount.Rows.Count > 0)
                        {
                            RouteId = AppShared.ConvertToInt32(dtCount.Rows[0]["RouteId"]);
                        }
                    }
                }
                // The start time and arrangement id are taken from the same side as the selected
                // route and time.
                dtOut = ITSDatabase.FetchRouteTransferSeatAllocation(AppShared.Company_Id_Session, BusTypeId, SelectedValue, RouteTimeTableId, TravelDate,
                    From == "From" ? sourceStartTime : targetStartTime,
                    From == "From" ? sourceArrangementId : targetArrangementId,
                    RouteId);

                // The JSON message is used only when nothing comes back. Otherwise each row adds a
                // "SeatType : SeatCount" line ending in CRLF, so the text ends with a newline.
                JsonObject = dtOut.Rows.Count > 0 ? "" : @"[{""Message"":""No Seats Available"",""QuaroraRequestInfo"":{""TransactionId"":""""}}]";
                for (int i = 0; i < dtOut.Rows.Count; i++)
                {
                    JsonObject = JsonObject + dtOut.Rows[i]["SeatType"].ToString() + " : " + dtOut.Rows[i]["SeatCount"].ToString() + "\r\n";
                }

                if (From == "From")
                {
                    lblSourceSeatAllocation.Text = JsonObject;
                }
                else
                {
                    lblTargetSeatAllocation.Text = JsonObject;
                }
            }
            catch (Exception ex)
            {
                // Failures are logged and the label keeps its previous text.
                AppShared.SetErrorLog("ITS.Bus.ITSRouteTransfer.cmbCityToPlace_SelectedIndexChanged Error:" + ex.ToString());
            }
        }
    }
}
