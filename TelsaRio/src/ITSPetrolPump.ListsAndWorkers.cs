/*
 * Gives the form type-to-search filtering for five combo boxes and a set of BackgroundWorker
 * DoWork/Completed handler pairs. Keystrokes build up a search string in txtSearch, and
 * AutoSearchDim hands a copy of the matching shared table to SetComboBox. SetComboBox filters that
 * copy with a LIKE expression and rebinds the combo. Each DoWork handler calls ITSDatabase and
 * stores the result in a form field (dtFuelDetails, dtBusSchedule) or an AppShared table. The
 * matching Completed handler then binds that stored table on the UI thread, so DoWork must finish
 * before its Completed handler reads the field. SidePanelClick and PicCalenderClick start their
 * workers only when those workers are idle.
 */
using TelsaRio;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {

        #region User defined functions

        #region AutoSearchDim

        /// <summary>
        /// Letters a-z (97-122) and A-Z (65-90), the characters { | } ~ (123-126) and space (32)
        /// are added to txtSearch, and then the combo is refiltered. For example, typing 'p' then
        /// 'e' gives the buffer "pe". Escape (27) clears the buffer and rebinds the full table.
        /// Every other key, including digits and backspace, changes nothing here.
        /// </summary>
        private void AutoSearchDim(ComboBox cbo, KeyPressEventArgs e)
        {
            // This is set again on every keystroke, so the dropdown shows at most 10 items however
            // the combo was set up.
            cbo.MaxDropDownItems = 10;
            int charVal = Convert.ToInt32(e.KeyChar);
            try
            {
                // The combo is identified by comparing upper-cased control names, so a combo that
                // isn't in the chain below is ignored.
                string cboName = cbo.Name.ToString().ToUpper();
                if (charVal >= 97 && charVal <= 122
                    || charVal >= 65 && charVal <= 90
                    || charVal >= 123 && charVal <= 126
                    || charVal == 32)
                {
                    txtSearch.Text += e.KeyChar;

                    // A buffer made only of spaces fails this check, so no filter is applied for
                    // it.
                    if (txtSearch.Text.Trim() != "")
                    {
                        if (cboName == cboBusNumber.Name.ToString().ToUpper())
                        {
                            // Each branch passes a Copy, so the RowFilter and ToTable work in
                            // SetComboBox never touches the shared AppShared table.
                            SetComboBox(AppShared.dttxtBusNumber.Copy(), cboBusNumber, "Bus_Number", "Bus_Number", "-- Select --");
                        }
                        else if (cboName == cboPetrolPump.Name.ToString().ToUpper())
                        {
                            SetComboBox(AppShared.dtPetrolPump.Copy(), cboPetrolPump, "Petrol_Pump", "Petrol_Pump_ID", "-- Select --");
                        }
                        else if (cboName == cboPetrolPumpCity.Name.ToString().ToUpper())
                        {
                            SetComboBox(AppShared.dtDistinctPumpCity.Copy(), cboPetrolPumpCity, "PetrolPumpCity", "PetrolPumpCity", "-- Select --");
                        }
                        else if (cboName == cboPetrolPumpRoute.Name.ToString().ToUpper())
                        {
                            // The route and user-name combos pass an empty value column;
                            // SetComboBox checks these two names to skip ValueMember and the
                            // value-column write.
                            SetComboBox(AppShared.dtPetrolPumpRoute.Copy(), cboPetrolPumpRoute, "Route_Name", "", "-- Select --");
                        }
                        else if (cboName == cboPetrolPumpUserName.Name.ToString().ToUpper())
                        {
                            SetComboBox(dtAllBusNumber.Copy(), cboPetrolPumpUserName, "User_Name", "", "-- Select --");
                        }
                    }
                }
                else if (charVal == 27)
                {
                    // Clearing the buffer first means the next letter starts a new search instead
                    // of extending the old one.
                    txtSearch.Text = "";
                    if (cboName == cboBusNumber.Name.ToString().ToUpper())
                    {
                        globalfunctionComboBind(cboBusNumber, AppShared.dttxtBusNumber.Copy(), "Bus_Number", "Bus_Number", "");
                    }
                    else if (cboName == cboPetrolPump.Name.ToString().ToUpper())
                    {
                        globalfunctionComboBind(cboPetrolPump, AppShared.dtPetrolPump.Copy(), "Petrol_Pump", "Petrol_Pump_ID", "");
                    }
                    else if (cboName == cboPetrolPumpCity.Name.ToString().ToUpper())
                    {
                        globalfunctionComboBind(cboPetrolPumpCity, AppShared.dtDistinctPumpCity.Copy(), "PetrolPumpCity", "PetrolPumpCity", "");
                    }
                    else if (cboName == cboPetrolPumpRoute.Name.ToString().ToUpper())
                    {
                        globalfunctionComboBind(cboPetrolPumpRoute, AppShared.dtPetrolPumpRoute.Copy(), "Route_Name", "", "");
                    }
                    else if (cboName == cboPetrolPumpUserName.Name.ToString().ToUpper())
                    {
                        globalfunctionComboBind(cboPetrolPumpUserName, dtAllBusNumber.Copy(), "User_Name", "", "");
                    }

                }
            }
            catch (Exception exp)
            {
                // Exceptions are logged and not rethrown, so a failed filter leaves the combo as
                // it was.
                AppShared.SetErrorLog("AutoSearchDim() : " + exp.ToString());
            }
        }

        #endregion AutoSearchDim

        #region SetComboBox

        /// <summary>
        /// The route combo matches anywhere in the text and the others match by prefix. With buffer
        /// "ab", the route filter is "Route_Name LIKE '%ab%' " and the pump filter is "Petrol_Pump
        /// LIKE 'ab%' ".
        /// </summary>
        private void SetComboBox(DataTable dt, ComboBox cbo, String ColumnName1, String ColumnName2, string selectText)
        {
            try
            {
                // For an empty table no filter is set, and it falls through to get the placeholder
                // row below.
                if (dt.Rows.Count > 0)
                {
                    // Single quotes are doubled so they stay inside the filter literal; for
                    // example, O'K becomes 'O''K'.
                    string searchText = txtSearch.Text.Replace("'", "''");
                    if (cbo.Name.ToUpper() == cboPetrolPumpRoute.Name.ToUpper())
                    {
                        dt.DefaultView.RowFilter = ColumnName1 + " LIKE '%" + searchText + "%' ";
                    }
                    else
                    {
                        dt.DefaultView.RowFilter = ColumnName1 + " LIKE '" + searchText + "%' ";
                    }
                }
                // ToTable copies only the rows that pass the filter into a new table, and that new
                // table becomes the data source.
                dt = dt.DefaultView.ToTable();
                // When nothing matches, one row is added with selectText in the display column and
                // 0 in the value column. The route and user-name combos have no value column, so
                // only selectText is set for them. This keeps Rows[0] valid for the selection
                // below.
                if (dt.Rows.Count == 0)
                {
                    DataRow dr = dt.NewRow();
                    dr[ColumnName1] = selectText;
                    if (cbo.Name.ToString().ToUpper() != cboPetrolPumpUserName.Name.ToString().ToUpper())
                    {
                        if (cbo.Name.ToString().ToUpper() != cboPetrolPumpRoute.Name.ToString().ToUpper())
                        {
                            dr[ColumnName2] = 0;
                        }
                    }
                    dt.Rows.Add(dr);
                }
                cbo.DataSource = dt;
                cbo.DisplayMember = ColumnName1;
                if (cbo.Name.ToString().ToUpper() != cboPetrolPumpUserName.Name.ToString().ToUpper())
                {
                    if (cbo.Name.ToString().ToUpper() != cboPetrolPumpRoute.Name.ToString().ToUpper())
                    {
                        cbo.ValueMember = ColumnName2;
                    }
                }
                // The first row is selected, by value when the combo has a value column and by
                // index when it doesn't.
                if (cbo.Name.ToString().ToUpper() != cboPetrolPumpUserName.Name.ToString().ToUpper())
                {
                    if (cbo.Name.ToString().ToUpper() != cboPetrolPumpRoute.Name.ToString().ToUpper())
                    {
                        cbo.SelectedValue = dt.Rows[0][ColumnName2];
                    }
                    else
                    {
                        cbo.SelectedIndex = 0;
                    }
                }
                else
                {
                    cbo.SelectedIndex = 0;
                }
                cbo.DroppedDown = false;
            }
            catch (Exception exp)
            {
                AppShared.SetErrorLog("SetComboBox() : " + exp.ToString());
            }
        }

        #endregion SetComboBox

        #region SearchDataInDataTable

        #region SelectPetrolPump
        private void SelectPetrolPump(object sender, DoWorkEventArgs e)
        {
            // Runs on a background thread: dtpBillDate is read off the UI thread here, and both tables
            // must be loaded before the completed handler binds them.
            dtFuelDetails = ITSDatabase.SelectFuelDetail(dtpBillDate.Value);
            dtBusSchedule = ITSDatabase.SelectIfuelBusScheduleDetail(dtpBillDate.Value);
        }
        private void SelectPetrolPumpCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread after the worker, so the grid is bound only once
            // dtFuelDetails holds the loaded rows.
            dgvFuelDetails.DataSource = dtFuelDetails;

            // AutoSizeMode is turned off only when rows were loaded. The names must match the
            // columns returned by SelectFuelDetail exactly as spelled.
            if (dtFuelDetails.Rows.Count > 0)
            {
                dgvFuelDetails.Columns["sno"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["bus_NumberID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Tank_CapacityID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Tank_Capacity"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["route_ID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["TripsID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Trip_Name"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Petrol_PumpID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["CompanyID"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["CommpanyName"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Physical_Irregular"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Create_Date"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                dgvFuelDetails.Columns["Modify_Date"].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
            }

            object sumObject;
            // An empty filter string means the count and sum cover every row. The count is rounded
            // to 0 places and the quantity to 2 places, so 40.333 + 35.5 shows as 75.83.
            sumObject = dtFuelDetails.Compute("count(sno)", "");
            lblBusCount.Text = "Bus Count : " + Math.Round(AppShared.ConvertToDouble(sumObject.ToString()), 0);

            sumObject = dtFuelDetails.Compute("sum(Quantity)", "");
            lblLitersFilled.Text = "Liters Filled : " + Math.Round(AppShared.ConvertToDouble(sumObject.ToString()), 2);
        }
        #endregion SelectPetrolPump

        #region SelectRouteMaster

        /// <summary>
        /// The route table is stored in AppShared so that AutoSearchDim can take filtered copies of
        /// it later.
        /// </summary>
        private void SelectRouteMaster(object sender, DoWorkEventArgs e)
        {
            AppShared.dtPetrolPumpRoute = ITSDatabase.SelectmainRouteDetail();
        }

        private void SelectRouteMasterCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The full list is bound with an empty filter so the combo starts unfiltered.
            globalfunctionComboBind(cboPetrolPumpRoute, AppShared.dtPetrolPumpRoute.Copy(), "Route_Name", "", "");
        }

        #endregion SelectRouteMaster

        #region SidePanelClick

        /// <summary>
        /// The click's sender is passed as the worker argument. A click that comes while the worker
        /// is busy shows a message and is dropped, not queued, because RunWorkerAsync throws if the
        /// worker is already running.
        /// </summary>
        private void SidePanelClick(Object pSender)
        {
            try
            {
                if (backgroundWorkerSelect.IsBusy)
                {
                    ZalviRen.Show(AppMessage.ThreadErrorMessage, AppMessage.MsgBoxTitle, ZalviRen.MessageIcon.Information);
                }
                else
                {
                    backgroundWorkerSelect.RunWorkerAsync(pSender);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SidePanelClick() : " + ex.ToString());
            }
        }

        #endregion SidePanelClick

        #region SetCurrentDate

        private void SetCurrentDate(object sender, DoWorkEventArgs e)
        {
            // The argument is turned into an integer before the database call. When the call
            // returns an empty string, AppShared.CurDate is used instead, and the value reaches
            // the Completed handler through e.Result.
            string cur_Date = ITSDatabase.Insert_CurrentReadingForDiesel(AppShared.ConvertToInt32(e.Argument.ToString()));
            cur_Date = (cur_Date == "") ? AppShared.CurDate : cur_Date;
            e.Result = cur_Date;
        }

        private void SetCurrentDateCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // picRotation is visible only while chkDate is checked.
            picRotation.Visible = (chkDate.Checked == true) ? true : false;
            txtCurDate.Text = e.Result.ToString();
        }

        #endregion SetCurrentDate

        #region CalenderClick

        /// <summary>
        /// This uses the same busy check as SidePanelClick, on backgroundWorkerDate, so date
        /// requests don't overlap.
        /// </summary>
        private void PicCalenderClick(Object pSender)
        {
            try
            {
                if (backgroundWorkerDate.IsBusy)
                {
                    ZalviRen.Show(AppMessage.ThreadErrorMessage, AppMessage.MsgBoxTitle, ZalviRen.MessageIcon.Information);
                }
                else
                {
                    backgroundWorkerDate.RunWorkerAsync(pSender);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("PicCalenderClick() : " + ex.ToString());
            }
        }

        #endregion CalenderClick

        #region InsertFuelDetails

        private void InsertFuelDetails(object sender, DoWorkEventArgs e)
        {
            TelsaRio.Class.Properties.Prop_FuelDetail cls_PetrolPump = new TelsaRio.Class.Properties.Prop_FuelDetail();
            // The argument must be a Prop_FuelDetail; any other object makes this cast throw on
            // the worker thread.
            cls_PetrolPump = (TelsaRio.Class.Properties.Prop_FuelDetail)e.Argument;
            // The table returned by the insert replaces dtFuelDetails, and
            // InsertFuelDetailsCompleted then rebinds the grid to it.
            dtFuelDetails = ITSDatabase.InsertFuelDetail(cls_PetrolPump);
        }
        private void InsertFuelDetailsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Only the grid is rebound here; lblBusCount and lblLitersFilled are recalculated only
            // in SelectPetrolPumpCompleted.
            dgvFuelDetails.DataSource = dtFuelDetails;
        }

        #endregion InsertFuelDetails

        #region DeleteFuelDetails

        private void DeleteFuelDetails(object sender, DoWorkEventArgs e)
        {
            // The argument is turned into an integer. dtpBillDate.Value is read on the worker
            // thread, and the returned table replaces dtFuelDetails for DeleteFuelDetailsCompleted
            // to bind.
            dtFuelDetails = ITSDatabase.DeleteFuelDetail(AppShared.ConvertToInt32(e.Argument.ToString()), dtpBillDate.Value);
        }

        private void DeleteFuelDetailsCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            dgvFuelDetails.DataSource = dtFuelDetails;
        }

        #endregion DeleteFuelDetails

        #region FetchPetrolPumpDetails

        private void FetchPetrolPumpDetails(object sender, DoWorkEventArgs e)
        {
            // This table is only stored here; AutoSearchDim and SetComboBox read copies of it when
            // filtering and binding cboPetrolPump.
            AppShared.dtPetrolPump = ITSDatabase.FetchPetrolPumps_CompanyWises();
        }

        #endregion FetchPetrolPumpDetails

        #endregion SearchDataInDataTable

        #endregion User defined functions
    }
}
