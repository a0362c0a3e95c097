/*
 * Event handlers for the fuel-entry form. They filter and enable the pump and route combos, start
 * the background loads, widen and restyle drop-downs, and number, select and hide rows in the
 * fuel-details grid. Most handlers return early while isInstallerMode is set, and that flag is
 * only set at the end of the Load handler. Fuel rows come from ITSDatabase.HideFuelDetail, either
 * on a background worker or directly from the delete button. The result is kept in dtFuelDetails
 * and then bound to dgvFuelDetails.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        private void PetrolPumpFilter_Changed(object sender, EventArgs e)
        {
            // In installer mode the pump combo is left as it is.
            if (isInstallerMode) return;

            // A route value of "0", or no selected value at all, falls through to the unfiltered
            // binding below.
            if (cboPetrolPumpRoute.SelectedValue != null)
            {
                if (cboPetrolPumpRoute.SelectedValue.ToString() != "0")
                {
                    // Binds a copy of the shared pump table, filtered on RouteID using the integer
                    // value of cboPetrolPumpCity. Whether the combo is enabled then depends on
                    // HideSettings: a value of 1 disables it.
                    globalfunctionComboBind(cboPetrolPump, AppShared.dtPetrolPump.Copy(), "Value", "ID", "RouteID=" + AppShared.ConvertToInt32(cboPetrolPumpCity.SelectedValue));
                    cboPetrolPump.Enabled = AppShared.ConvertToInt32(Global.HideSettings) != 1;
                    return;
                }
            }
            // Any other case binds every pump, with an empty filter.
            globalfunctionComboBind(cboPetrolPump, AppShared.dtPetrolPump.Copy(), "Value", "ID", "");
            cboPetrolPump.Enabled = AppShared.ConvertToInt32(Global.HideSettings) != 1;
        }

        void TextBox_VisibleChanged(object sender, EventArgs e)
        {
            // Keeps the remarks label's visibility the same as its text box.
            lblRouteRemarks.Visible = txtRouteRemarks.Visible;
        }

        private void ITSPetrolPump_Load(object sender, EventArgs e)
        {
            // Casts the HideSettings number straight to DockStyle. For example, 0 gives None, 1
            // gives Top and 5 gives Fill.
            pnlEntry.Dock = (DockStyle)AppShared.ConvertToInt32(Global.HideSettings);
            ITSDatabase.GetlastFuelRate();
            ErrorBinder();
            // Set last, so handlers that run during the steps above still see the earlier flag
            // value.
            isInstallerMode = (AppShared.ConvertToInt32(Global.IsInstallerMode) == 1);
        }

        private void btnReport_Click(object sender, EventArgs e)
        {
            frmFuelReport fe = new frmFuelReport();
            // Shows the report modally, so the form waits until the report closes.
            fe.ShowDialog();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            // Only when both workers are busy is the user told to wait.
            if (backgroundWorkerLoad.IsBusy)
            {
                if (backgroundWorkerReload.IsBusy)
                {
                    ZalviRen.Show(ITSGlobalization.GetMessageString(Resource_it.DataStillLoading), ITSGlobalization.GetString(Resource_it.Message), ZalviRen.MessageIcon.Information);
                    return;
                }
            }

            // If the first loader is busy, the reload worker is used instead. Otherwise the first
            // loader starts.
            if (backgroundWorkerLoad.IsBusy)
            {
                backgroundWorkerReload.RunWorkerAsync();
            }
            else
            {
                backgroundWorkerLoad.RunWorkerAsync();
            }
        }

        private void ComboBox_DropDown(object sender, EventArgs e)
        {
            ComboBox combo = (ComboBox)sender;
            // Starts from the current drop-down width, so the width can only grow and never
            // shrinks.
            int width = combo.DropDownWidth;
            Graphics g = combo.CreateGraphics();
            Font font = combo.Font;
            // Room for a scrollbar is added only when there are more items than fit in the list.
            // For example, 20 items with MaxDropDownItems of 8 adds
            // SystemInformation.VerticalScrollBarWidth to each measured text.
            int vertScrollBarWidth = (combo.Items.Count > combo.MaxDropDownItems) ? SystemInformation.VerticalScrollBarWidth : 0;

            var items = combo.Items.Cast<object>().Select(item => item.ToString());

            foreach (string s in items)
            {
                // The widest measured item wins. For example, text 140 px wide plus a 17 px
                // scrollbar gives 157, which replaces a current width of 121.
                int newWidth = (int)g.MeasureString(s, font).Width + vertScrollBarWidth;
                if (width < newWidth)
                {
                    width = newWidth;
                }
            }

            combo.DropDownWidth = width;
        }

        void Disablecontrols(bool Flag)
        {
            // Switches every entry field on or off together, using one flag.
            dtpBillDate.Enabled = Flag;
            cboBusNumber.Enabled = Flag;
            c358511ed7d67375bfbba6fe180ce101c.Enabled = Flag;
            cboPetrolPumpRoute.Enabled = Flag;
            cboCity.Enabled = Flag;
            txtRouteRemarks.Enabled = Flag;
            txtDriverName.Enabled = Flag;
            txtTrip.Enabled = Flag;
            cboPetrolPumpCity.Enabled = Flag;
            cboPetrolPump.Enabled = Flag;
            txtFuelBillNo.Enabled = Flag;
            c09f37c6e62ada3f1fdf73cbbdbb3308c.Enabled = Flag;
            txtFuelAmount.Enabled = Flag;
        }

        private void DataGridViewForStatus_RowEvent(object sender, EventArgs e)
        {
        }

        private void DataGridViewForStatus_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            // Writes a 1-based serial number into colSNo each time binding completes. Rows 0, 1
            // and 2 get 1, 2 and 3.
            int i = 0;
            while (i < dgvFuelDetails.RowCount)
            {
                dgvFuelDetails.Rows[i].Cells[colSNo.Index].Value = (i + 1);
                i = i + 1;
            }
        }

        private void WorkerDrivers_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread. It passes the worker's argument text as the id list and
            // stores the result in dtFuelDetails for the completed handler.
            dtFuelDetails = ITSDatabase.HideFuelDetail(0, dtpBillDate.Value, AppShared.SafeString(e.Argument.ToString()));
        }

        private void WorkerDrivers_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Runs after the worker finishes, and binds the table it loaded to the grid.
            dgvFuelDetails.DataSource = dtFuelDetails;
        }

        private void NumericTextBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Filters keystrokes through the shared numeric-only helper.
            AppShared.OnlyNumeric(sender, e);
        }

        private void bDelete_Click(object sender, EventArgs e)
        {
            try
            {
                string Vehicle_ID = "";

                // Gathers the colFuelId of each row whose colHide value is 1 into a comma list.
                // Ticked ids 5 and 9 build "5,9,", and the check below trims it to "5,9".
                for (int r = 0; r < dgvFuelDetails.Rows.Count; r++)
                {
                    if (AppShared.ConvertToInt32(dgvFuelDetails.Rows[r].Cells[colHide.Index].Value) == 1)
                    {
                        int TIF_ID = AppShared.ConvertToInt32(dgvFuelDetails.Rows[r].Cells[colFuelId.Index].Value);
                        Vehicle_ID += TIF_ID + ",";
                    }
                }
                if (Vehicle_ID.EndsWith(","))
                {
                    Vehicle_ID = Vehicle_ID.Remove(Vehicle_ID.Length - 1);
                }

                // With nothing ticked, an empty id list is passed. The grid is rebound with
                // whatever table comes back.
                dtFuelDetails = ITSDatabase.HideFuelDetail(0, dtpBillDate.Value, Vehicle_ID);
                dgvFuelDetails.DataSource = dtFuelDetails;

            }
            catch (Exception ex)
            {
                // Any failure is shown to the user as its message only.
                MessageBox.Show(ex.Message);
            }
        }

        private void cbxSelectAllStatus_CheckedChanged(object sender, EventArgs e)
        {
            int j = 0;
            while (j < dgvFuelDetails.Rows.Count)
            {
                // Sets every row's colHide cell to 1 when the select-all box is ticked and to 0
                // when it is not.
                dgvFuelDetails.Rows[j].Cells[colHide.Index].Value = (chkSelectAll.Checked ? 1 : 0);
                j = j + 1;
            }
        }

        private void Control_MouseEnter(object sender, EventArgs e)
        {
            // Changes the form's cursor, not the control's, to a hand while the pointer is over
            // the control.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
        }

        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void CmbRoute_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                if (isInstallerMode)
                {
                    return;
                }

                // Convert.ToInt32 turns a null SelectedValue into 0.
                int RouteID = Convert.ToInt32(cboBusNumber.SelectedValue);

                // When dtBusSchedule has no rows, no filter is applied and dtRouteSchedule keeps
                // the table it held before.
                if (dtBusSchedule.Rows.Count > 0)
                {
                    dtBusSchedule.DefaultView.RowFilter = "RouteID=" + RouteID;
                    dtRouteSchedule = dtBusSchedule.DefaultView.ToTable();
                }

                if (dtRouteSchedule.Rows.Count > 0)
                {
                    string name = AppShared.SafeString(dtRouteSchedule.Rows[0]["Name"]);
                    // The data source is cleared first because WinForms does not allow Items.Add
                    // on a combo that is bound to a data source.
                    cboPetrolPumpRoute.DataSource = null;
                    int AddedIndex = cboPetrolPumpRoute.Items.Add(name);
                    cboPetrolPumpRoute.Text = name;
                    // Builds the text as "RouteNo,RouteName" from the first matching schedule row.
                    // The route, driver and schedule ids below are taken from that same row.
                    txtDriverName.Text = AppShared.SafeString(dtRouteSchedule.Rows[0]["RouteNo"]);
                    txtDriverName.Text += "," + AppShared.SafeString(dtRouteSchedule.Rows[0]["RouteName"]);
                    Driver1ID = AppShared.ConvertToInt32(dtRouteSchedule.Rows[0]["Driver1_ID"]);
                    Driver2ID = AppShared.ConvertToInt32(dtRouteSchedule.Rows[0]["Driver2_ID"]);
                    RM_RouteID = AppShared.ConvertToInt32(dtRouteSchedule.Rows[0]["RM_RouteID"]);
                    RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteSchedule.Rows[0]["RT_RouteTimeID"]);
                    BS_ScheduleID = AppShared.ConvertToInt32(dtRouteSchedule.Rows[0]["ScheduleNo"]);
                    ScheduleDate = AppShared.ConvertToDateTime(dtRouteSchedule.Rows[0]["ScheduleDate"]);
                }
                else
                {
                    // With no matching schedule, the ids are reset to 0, the route combo is
                    // rebound to the full shared list, and the schedule date falls back to the
                    // bill date.
                    txtDriverName.Text = "";
                    Driver1ID = 0;
                    Driver2ID = 0;
                    RM_RouteID = 0;
                    RT_RouteTimeID = 0;
                    BS_ScheduleID = 0;
                    globalfunctionComboBind(cboPetrolPumpRoute, AppShared.dtPetrolPumpRoute.Copy(), "Name", "", "");
                    ScheduleDate = dtpBillDate.Value.Date;
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with this method's name and are not shown to the user.
                AppShared.SetErrorLog("ManualEntry/CmbRoute_SelectedIndexChanged" + ex.ToString());
            }
        }

        private void ParentComboBox_DropDown(object sender, EventArgs e)
        {
            try
            {
                ComboBox MyCombo = (ComboBox)sender;
                int width = 486;
                Graphics parent_graphics = MyCombo.CreateGraphics();
                Font font = MyCombo.Font;
                // Restyles the combo each time it drops down: italic 12 pt font, WhiteSmoke
                // background, black text.
                MyCombo.Font = new Font("Seguoe UI", 12, FontStyle.Italic);
                MyCombo.BackColor = Color.WhiteSmoke;
                MyCombo.ForeColor = Color.Black;
                // Only combos whose Tag reads "route", in any letter case, get a 550 px drop-down
                // and 18 visible items.
                if (AppShared.SafeString(MyCombo.Tag).ToUpper() == "ROUTE")
                {
                    width = 550;
                    MyCombo.MaxDropDownItems = 18;
                    MyCombo.DropDownWidth = width;
                }
            }
            catch
            { }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Disposes the component container only during an explicit dispose. The base form
                // is then disposed either way.
                if (componentContainer != null)
                {
                    componentContainer.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
