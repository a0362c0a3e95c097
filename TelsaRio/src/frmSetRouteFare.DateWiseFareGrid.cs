/*
 * Binds search results to the grids of a route fare form and handles clicks in the date-wise fare
 * list. When the background search finishes, the completion handler casts the result to a
 * DataTable and binds it to the grid of whichever tab is selected, reshaping it for that tab
 * first. The cell-click handler reads the clicked row's date and does one of two things: it loads
 * that date's fare detail into a second grid in view or edit mode, or, once the user confirms,
 * removes that date's fare and reloads the week-wise tab. ObjVarsRouteFare supplies the route,
 * route time and company ids that both handlers use.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.Classes.Back_End;


namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// The selected tab is matched by name. If no branch matches, nothing is bound, but the tab
        /// is still tagged and the loading panel is still hidden.
        /// </summary>
        private void bwSearcher_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (TC_SetRouteFare.SelectedTab.Name == TP_WeekWise.Name)
            {
                SetDataGridViewSource(DGRFare, (DataTable)e.Result, EnableDailySchedule_WeekWiseFare == 1);
                FareType(LabelResources.NormalFare);
            }
            else if (TC_SetRouteFare.SelectedTab.Name == TP_DateWise.Name)
            {
                dtDateWiseFare = (DataTable)e.Result;

                DataView view = dtDateWiseFare.DefaultView;
                // Passing true makes the copy distinct over route, route time and date, so three
                // result rows that share one route, time and date become one grid row. The full
                // rows stay in dtDateWiseFare.
                DataTable table2 = view.ToTable("Guid", true, "RM_RouteID", "RT_RouteTimeID", "RECORD_DATE");
                SetDataGridViewSource(DGRDateWiseFare, table2, NormalFare_DateWise == 1);

                FareType(LabelResources.DateFare);
            }
            else if (TC_SetRouteFare.SelectedTab.Name == TP_Stoppage.Name)
            {
                dtStopageFare = (DataTable)e.Result;

                // The column has no DataType, so it holds strings. Adding it to a table that
                // already has rows fills each row with the default 0.
                DataColumn colDefault = new DataColumn("STOP_DEFAULT_FARE_AMOUNT");
                colDefault.DefaultValue = 0;
                dtStopageFare.Columns.Add(colDefault);

                SetDataGridViewSource(DGR_StopageFare, dtStopageFare, false);
                FareType(LabelResources.Stopage);
            }
            else if (TC_SetRouteFare.SelectedTab.Name == TB_RouteStopageTime.Name)
            {
                // Copying the bound table first keeps the filter and the extra columns off the
                // grid's current source. The filter then keeps only the current route's rows.
                DataTable dataSource = (DataTable)DGR_RouteStopageTime.DataSource;
                dataSource = dataSource.Copy();
                dataSource.DefaultView.RowFilter = "RM_ROUTE_ID=" + ObjVarsRouteFare.RM_RouteID;
                dataSource = dataSource.DefaultView.ToTable();

                DataColumn colRouteSeatCategoryStopageFare = dataSource.Columns.Add("RST_SEAT_CAT_STOPAGE_FARE");
                dataSource.Columns.Add("STOP_DEFAULT_FARE_AMOUNT");
                dataSource.Columns.Add("STOP_FARE_AMOUNT_1");
                dataSource.Columns.Add("STOP_FARE_AMOUNT_2");

                // For each route row, the search result is filtered by that row's seat type and
                // only the first match is used. Rows with no match keep the new fare columns null.
                foreach (DataRow nRow in dataSource.Rows)
                {
                    DataTable dtSeatCategory = ((DataTable)e.Result).Copy();
                    dtSeatCategory.DefaultView.RowFilter = "ST_SEAT_TYPE_ID=" + AppShared.SafeString(nRow["ST_SEAT_TYPE_ID"]);
                    dtSeatCategory = dtSeatCategory.DefaultView.ToTable();
                    if (dtSeatCategory.Rows.Count > 0)
                    {
                        nRow["RST_SEAT_CAT_STOPAGE_FARE"] = dtSeatCategory.Rows[0]["STOP_AMOUNT"];
                        nRow["STOP_FARE_AMOUNT_1"] = dtSeatCategory.Rows[0]["STOP_FARE_AMOUNT_1"];
                        nRow["STOP_FARE_AMOUNT_2"] = dtSeatCategory.Rows[0]["STOP_FARE_AMOUNT_2"];
                        nRow["STOP_DEFAULT_FARE_AMOUNT"] = 0;
                    }
                }

                SetDataGridViewSource(DGRFareStopage, dataSource, true);
            }
            TC_SetRouteFare.SelectedTab.Tag = "LOADING";
            ITSPanelLoadingHandler.Visible = false;
        }

        private void DGRDateWiseFare_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            ITSPanelLoadingHandler.Visible = true;
            // The date is read from DGRDateWiseFare at the clicked row index.
            DateTime _Date = AppShared.ConvertToDateTime(DGRDateWiseFare.Rows[e.RowIndex].Cells[COL_DateWiseDate.Index].Value);
            LBL_DateWiseFareLabel.Text = LabelResources.Date + _Date.ToString(DATE_FORMAT);
            // Read-only is the default, so a click on any other column leaves the detail grid
            // locked.
            DGR_DateWiseFare.ReadOnly = true;
            if (e.ColumnIndex == COL_DateWiseFare.Index || e.ColumnIndex == COL_DateWiseDate.Index)
            {
                // A click on the fare column opens the detail in view mode, and a click on the
                // date column opens it in edit mode. Only edit mode enables the from and to date
                // pickers.
                if (e.ColumnIndex == COL_DateWiseFare.Index)
                {
                    DGR_DateWiseFare.ReadOnly = true;
                }
                else
                {
                    DGR_DateWiseFare.ReadOnly = false;
                }
                DTP_DateWiseFromDate.Enabled = !DGR_DateWiseFare.ReadOnly;
                DTP_DateWiseToDate.Enabled = !DGR_DateWiseFare.ReadOnly;
                DTP_DateWiseFromDate.Value = _Date;
                DTP_DateWiseToDate.Value = _Date;
                LBL_DateWiseFareLabel.Text = (DGR_DateWiseFare.ReadOnly ? "View" : "Edit") + " " + LabelResources.DateFare + " " + LBL_DateWiseFareLabel.Text;
                // The query uses the fixed dd-MMM-yyyy format, while the labels use DATE_FORMAT.
                dtDateWiseFareDetail = ITSDatabase.GetDateWiseFareDetail(ObjVarsRouteFare.RM_RouteID, ObjVarsRouteFare.RT_RouteTimeID, _Date.ToString("dd-MMM-yyyy"), ObjVarsRouteFare.CM_CompanyID);
                // Binding a copy means edits in the grid leave dtDateWiseFareDetail holding the
                // values as loaded.
                SetDataGridViewSource(DGR_DateWiseFare, dtDateWiseFareDetail.Copy(), true);
            }
            else if (e.ColumnIndex == DATEWISE_FARE_DELETE.Index)
            {
                ZalviRen.DialogResult _Result = ZalviRen.Show("Are you sure you want to delete " + _Date.ToString(DATE_FORMAT) + "  fare?", LabelResources.Close, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);
                if (_Result == ZalviRen.DialogResult.Yes)
                {
                    // The id comes from the first admin login row when one exists; otherwise the
                    // branch user id is used.
                    int _UserID = 0;
                    if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                    {
                        _UserID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UR_USER_ID"]);
                    }
                    else
                    {
                        _UserID = AppShared.Branch_User_Id;
                    }
                    DataTable _dtResult = ITSDatabase.RemoveDateWiseFare(ObjVarsRouteFare.RM_RouteID, ObjVarsRouteFare.RT_RouteTimeID, _Date.ToString("dd-MMM-yyyy"), _UserID, ObjVarsRouteFare.CM_CompanyID);
                    // The week-wise tab is tagged LOADING before SetRouteFareNormalFare reloads it
                    // after the removal.
                    TP_WeekWise.Tag = "LOADING";
                    SetRouteFareNormalFare(TP_WeekWise);
                }
            }
            ITSPanelLoadingHandler.Visible = false;
        }
    }
}
