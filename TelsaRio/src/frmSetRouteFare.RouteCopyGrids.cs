/*
 * Handles the route-fare form's grid shortcut, route detail loading and route copying, and filters
 * tables into a grid from two list selections. Ctrl+F in any of four fare grids copies one value
 * across the selected fare cells. A background worker fetches a route's DataSet, and its
 * completion handler fills the list and fields in an order forced by
 * lb_DestList_SelectedIndexChanged, which resets controls whenever the segment changes.
 * pic_DoIt_Click sends the entered fields to Route_Copy, stores the returned id in txt_RouteID.Tag
 * and starts worker_Load_DataTable.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using System.Collections.Generic;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Ctrl+F is the only key handled; each of the four grids passes its own adult, child,
        /// senior, fee, two further fare columns and enabled column, in that parameter order, and
        /// any other sender is ignored.
        /// </summary>
        private void dataGridView_KeyDown(object sender, KeyEventArgs e)
        {
            //'F' + Control
            if ((e.Control) && (e.KeyCode == Keys.F))
            {
                DataGridView dgv = (DataGridView)sender;

                if (dgv == dataGridView_Insert)
                {
                    ApplyFareToCells(dataGridView_Insert, col_Ins_Adult, col_Ins_Child, col_Ins_Senior, col_Ins_Fee, col_Ins_Fare_C1, col_Ins_Fare_C2, col_Ins_Enabled);
                }
                else if (dgv == dataGridView_FareC)
                {
                    ApplyFareToCells(dataGridView_FareC, col_C1_Adult, col_C1_Child, col_C1_Senior, col_C1_Fee, col_C1_Fare_C2, col_C1_Ins, col_C1_Enabled);
                }
                else if (dgv == dataGridView_FareN1)
                {
                    ApplyFareToCells(dataGridView_FareN1, col_C2_Adult, col_C2_Child, col_C2_Senior, col_C2_Fee, col_C2_Ins, col_C2_Fare_C1, col_C2_Enabled);
                }
                else if (dgv == dataGridView_FareN2)
                {
                    ApplyFareToCells(dataGridView_FareN2, col_N1_Adult, col_N1_Child, col_N1_Senior, col_N1_Fee, col_N1_Ins, col_N1_Fare_C1, col_N1_Enabled);
                }
            }
        }

        /// <summary>
        /// The value copied comes from the cell at the smallest row and the smallest column among
        /// the selected cells, taken separately. Selected cells in the six fare columns get that
        /// value, selected cells in colEnabled get true, and all other cells are left as they are;
        /// an empty selection does nothing.
        /// </summary>
        private void ApplyFareToCells(DataGridView dgv,
            DataGridViewTextBoxColumn colAdult, DataGridViewTextBoxColumn colChild, DataGridViewTextBoxColumn colSenior, DataGridViewTextBoxColumn colFee, DataGridViewTextBoxColumn colIns, DataGridViewTextBoxColumn colFare_C, DataGridViewCheckBoxColumn colEnabled)
        {
            if (dgv.SelectedCells.Count > 0)
            {
                // Seeded from the first selected cell so the loop below only lowers the two
                // indices. For example, selected cells at (row 4, column 2) and (row 1, column 5)
                // give RowIndex 1 and ColIndex 2, so the cell at row 1, column 2 is read even
                // though it is not selected.
                int RowIndex = AppShared.ConvertToInt32(dgv.SelectedCells[0].RowIndex), ColIndex = AppShared.ConvertToInt32(dgv.SelectedCells[0].ColumnIndex);

                //First Pass
                for (int i = 0; i < dgv.SelectedCells.Count; i++)
                {
                    if (RowIndex > AppShared.ConvertToInt32(dgv.SelectedCells[i].RowIndex))
                    {
                        RowIndex = AppShared.ConvertToInt32(dgv.SelectedCells[i].RowIndex);
                    }

                    if (ColIndex > AppShared.ConvertToInt32(dgv.SelectedCells[i].ColumnIndex))
                    {
                        ColIndex = AppShared.ConvertToInt32(dgv.SelectedCells[i].ColumnIndex);
                    }
                }

                // The same converted int is written to every matching fare cell, not the source
                // cell's original object.
                int int_Value = AppShared.ConvertToInt32(dgv.Rows[RowIndex].Cells[ColIndex].Value);

                //Second Pass
                for (int i = 0; i < dgv.SelectedCells.Count; i++)
                {
                    if (dgv.SelectedCells[i].ColumnIndex == colAdult.Index || dgv.SelectedCells[i].ColumnIndex == colChild.Index || dgv.SelectedCells[i].ColumnIndex == colSenior.Index || dgv.SelectedCells[i].ColumnIndex == colFee.Index || dgv.SelectedCells[i].ColumnIndex == colIns.Index || dgv.SelectedCells[i].ColumnIndex == colFare_C.Index)
                    {
                        dgv.SelectedCells[i].Value = int_Value;
                    }
                    else if (dgv.SelectedCells[i].ColumnIndex == colEnabled.Index)
                    {
                        // The test is on the column's name, not the cell, so it decides for every
                        // selected enabled cell at once: they are ticked only when that name
                        // differs from AppShared.SAFE_STRING_RightArrow.
                        if (colEnabled.Name != AppShared.SAFE_STRING_RightArrow)
                        {
                            dgv.SelectedCells[i].Value = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs on the worker's thread and only queries the database; e.Argument is the route id,
        /// and the DataSet becomes e.Result for the completion handler, which is where the controls
        /// are touched.
        /// </summary>
        private void ctl_DoWork_LoadDetail(object sender, DoWorkEventArgs e)
        {
            e.Result = ITSDatabase.GetRouteDetail(AppShared.ConvertToInt32(e.Argument));
        }

        private void ctl_RunWorkerCompleted_LoadDetail(object sender, RunWorkerCompletedEventArgs e)
        {
            // Table 0 is read as the route row and table 1 as the segment list, so the query must
            // return them in that order.
            DataSet ds = (DataSet)e.Result;
            DataTable dt_Route = ds.Tables[0], dt_Route_Ex = ds.Tables[1];

            // The list is bound first so the route's SEGMENT can be selected below; binding a copy
            // keeps the list apart from the returned DataSet. With no segment rows the previous
            // binding stays.
            if (dt_Route_Ex.Rows.Count > 0)
            {
                lb_DestList.DataSource = dt_Route_Ex.Copy();
                lb_DestList.DisplayMember = "SEGMENT_DISPLAY";
                lb_DestList.ValueMember = "SEGMENT";
            }

            if (dt_Route.Rows.Count > 0)
            {
                txt_Desc.Text = AppShared.SafeString(dt_Route.Rows[0]["DESCRIPTION"]);
                lb_DestList.SelectedValue = AppShared.ConvertToInt32(dt_Route.Rows[0]["SEGMENT"]);
                // The route id, group and vendor are set after the segment because changing the
                // selected segment resets the id to 0 and these combo boxes to index 0.
                txt_RouteID.Tag = AppShared.ConvertToInt32(dt_Route.Rows[0]["ROUTE_ID"]);
                cb_AgentGroup.SelectedValue = AppShared.ConvertToInt32(dt_Route.Rows[0]["Group_Id"]);
                cb_Operator.SelectedValue = AppShared.ConvertToInt32(dt_Route.Rows[0]["Vendor_Id"]);
                txt_Sort.Text = AppShared.SafeString(dt_Route.Rows[0]["SORT"]);
                // chk_Enabled is likewise set after the segment, because the segment change
                // handler ticks it; the tax and time combos that handler resets to index 0 are not
                // restored here.
                chk_Enabled.Checked = AppShared.ConvertToBoolean(dt_Route.Rows[0]["Enabled"]);
            }
        }

        /// <summary>
        /// Any change of segment treats the form as a new route: the buttons show for every item
        /// but the first, their Tags are cleared, the combos go back to index 0, Enabled is ticked,
        /// the route id becomes 0 and the duplicates list is emptied. Each combo must already hold
        /// an item, since index 0 is assigned directly.
        /// </summary>
        private void lb_DestList_SelectedIndexChanged(object sender, EventArgs e)
        {
            pic_DoIt.Visible = (lb_DestList.SelectedIndex != 0);
            pic_DoIt.Tag = AppShared.SYMBOL_NOTHING;

            pic_Cancel.Tag = AppShared.SYMBOL_NOTHING;
            pic_Cancel.Visible = (lb_DestList.SelectedIndex != 0);

            cb_AgentGroup.SelectedIndex = 0;
            cb_Operator.SelectedIndex = 0;
            cb_AdultTax.SelectedIndex = 0;
            cb_ChildTax.SelectedIndex = 0;
            cb_SeniorTax.SelectedIndex = 0;
            cb_Time.SelectedIndex = 0;
            chk_Enabled.Checked = true;
            txt_RouteID.Tag = 0;

            lst_Duplicates.Items.Clear();
        }

        private void pic_DoIt_Click(object sender, EventArgs e)
        {
            // The route id is 0 after a segment change and the loaded id after a detail load; the
            // group and operator ids go into Route_Copy's from and to positions, and txt_Sort is
            // parsed as the hour.
            int int_RouteID = AppShared.ConvertToInt32(txt_RouteID.Tag);
            int int_From = AppShared.ConvertToInt32(cb_AgentGroup.SelectedValue);
            int int_To = AppShared.ConvertToInt32(cb_Operator.SelectedValue);
            int int_Hour = AppShared.ConvertToInt32(txt_Sort.Text);

            string string_Description = txt_Desc.Text;

            //0 Means Disabled, 1 Means Enabled
            int Enabled_Flag;

            if (!chk_Enabled.Checked)
            {
                Enabled_Flag = 0;
            }
            else
            {
                Enabled_Flag = 1;
            }

            // The selected segment value is passed as the last argument.
            DataTable dt_Return = ITSDatabase.Route_Copy(int_RouteID, int_From, int_To, int_Hour, string_Description, Enabled_Flag, AppShared.ConvertToInt32(lb_DestList.SelectedValue));

            if (dt_Return.Rows.Count > 0)
            {
                // The Tag now holds the id as a string; the checks below convert it back with
                // ConvertToInt32.
                txt_RouteID.Tag = AppShared.SafeString(dt_Return.Rows[0]["ROUTE_ID"]);   //Identity Return

                // With a non-zero id, e.g. 57, the buttons and the group, operator and time combos
                // are hidden; a returned 0 leaves them visible. With no rows returned nothing
                // changes and no reload starts.
                pic_DoIt.Visible = ((AppShared.ConvertToInt32(txt_RouteID.Tag) == 0));
                pic_Cancel.Visible = ((AppShared.ConvertToInt32(txt_RouteID.Tag) == 0));
                cb_AgentGroup.Visible = ((AppShared.ConvertToInt32(txt_RouteID.Tag) == 0));
                cb_Operator.Visible = ((AppShared.ConvertToInt32(txt_RouteID.Tag) == 0));
                cb_Time.Visible = ((AppShared.ConvertToInt32(txt_RouteID.Tag) == 0));

                // pic_DoIt.Tag is the worker argument, and after a segment change it holds
                // AppShared.SYMBOL_NOTHING. RunWorkerAsync throws if this worker is still busy, so
                // a second click must wait for the first load to finish.
                worker_Load_DataTable.RunWorkerAsync(pic_DoIt.Tag);
            }
        }
        
        /// <summary>
        /// When colValue is given, the view is sorted by colFilter and ToTable(true, ...) keeps
        /// only distinct pairs of the value and display columns, in sorted order; e.g. three rows
        /// with the same value and name become one list item. With an empty colValue the whole
        /// table is bound unchanged and no ValueMember is set.
        /// </summary>
        private void LoadList(ListBox lb, DataTable dt, string colFilter, string colDesplay, string colValue)
        {
            if (colValue != "")
            {
                dt.DefaultView.Sort = colFilter; // 排序依据-例如：dt.DefaultView.Sort = LineValue + " asc";
                dt = dt.DefaultView.ToTable(true, colValue, colDesplay);
            }

            lb.DataSource = dt;
            lb.DisplayMember = colDesplay;

            if (colValue != "")
            {
                lb.ValueMember = colValue;
            }
        }

        /// <summary>
        /// Filters a copy of dt in two stages and shows each stage through ShowTableInGrid with
        /// cb_Except_SameCity's state. When lb_City's index is not 0 its selection is applied first
        /// and lb_Transpost's second; otherwise the order is reversed. Only the copy is filtered,
        /// never the caller's dt.
        /// </summary>
        private DataTable GetData(DataGridView dgv, DataTable dt, ListBox lb_City, ListBox lb_Transpost, string filter, string dgv_filter)
        {
            DataTable SourceData = dt.Copy();

            try
            {
                string string_LatestFilter_City = "";
                string string_LatestFilter_Transpost = "";

                if (SourceData.Rows.Count > 0)
                {
                    if (lb_City.SelectedIndex != 0)
                    {
                        foreach (var item in lb_City.SelectedItems)
                        {
                            DataRowView dataRowView = item as DataRowView;
                            // lb_City items are read by the dgv_filter column but matched against
                            // the filter column, and lb_Transpost items the other way round.
                            string_LatestFilter_City += dataRowView[dgv_filter] + ",";
                        }

                        if (string_LatestFilter_City.EndsWith(","))
                        {
                            // Drops the trailing comma: selected values 3 and 8 give "3,8," and
                            // then "3,8", so the expression becomes the filter column name
                            // followed by in(3,8).
                            string_LatestFilter_City = string_LatestFilter_City.Remove(string_LatestFilter_City.Length - 1);
                        }

                        // Values are inserted without quotes, so the IN list parses as numbers; an
                        // empty selection yields in(), which fails to parse and ends in the catch.
                        SourceData.DefaultView.RowFilter = (filter + " in(" + string_LatestFilter_City + ")"); //in 里需要关联当前筛选字段；
                    }
                    else
                    {
                        foreach (var item in lb_Transpost.SelectedItems)
                        {
                            DataRowView dataRowView = item as DataRowView;
                            string_LatestFilter_Transpost += dataRowView[filter] + ",";
                        }

                        if (string_LatestFilter_Transpost.EndsWith(","))
                        {
                            string_LatestFilter_Transpost = string_LatestFilter_Transpost.Remove(string_LatestFilter_Transpost.Length - 1);
                        }

                        SourceData.DefaultView.RowFilter = (dgv_filter + " in(" + string_LatestFilter_Transpost + ")");
                    }
                    // ToTable materialises the filtered rows so the second stage filters only what
                    // passed the first.
                    SourceData = SourceData.DefaultView.ToTable();
                }

                ShowTableInGrid(dgv, SourceData, (cb_Except_SameCity.Checked));

                // Each accumulator is filled exactly once across the two stages, because the
                // second stage builds the string the first stage left empty.
                if (SourceData.Rows.Count > 0)
                {
                    if (lb_City.SelectedIndex != 0)
                    {
                        foreach (var item in lb_Transpost.SelectedItems)
                        {
                            DataRowView dataRowView = item as DataRowView;
                            string_LatestFilter_Transpost += dataRowView[filter] + ",";
                        }

                        if (string_LatestFilter_Transpost.EndsWith(","))
                        {
                            string_LatestFilter_Transpost = string_LatestFilter_Transpost.Remove(string_LatestFilter_Transpost.Length - 1);
                        }

                        SourceData.DefaultView.RowFilter = (dgv_filter + " in(" + string_LatestFilter_Transpost + ")");
                    }
                    else
                    {
                        foreach (var item in lb_City.SelectedItems)
                        {
                            DataRowView dataRowView = item as DataRowView;
                            string_LatestFilter_City += dataRowView[dgv_filter] + ",";
                        }

                        if (string_LatestFilter_City.EndsWith(","))
                        {
                            string_LatestFilter_City = string_LatestFilter_City.Remove(string_LatestFilter_City.Length - 1);
                        }

                        SourceData.DefaultView.RowFilter = (filter + " in(" + string_LatestFilter_City + ")");
                    }
                    SourceData = SourceData.DefaultView.ToTable();
                }

                ShowTableInGrid(dgv, SourceData, (cb_Except_SameCity.Checked));
            }
            catch { }

            // After a swallowed failure this is whatever SourceData last held, either the
            // unfiltered copy or the first-stage result, and the grid may not have been updated
            // with it.
            return SourceData;
        }
    }
}
