/*
 * Fills the route-fare form from a route row once a background load finishes. Stored date strings,
 * flags and ids become control values, and extra timing details are loaded from the database for
 * route types 1 and 2. A key-press filter limits numeric boxes to digits, and a fill helper binds
 * travels-company lists to two combos, narrowed to the session company when one is set. A selected
 * value only matches an item once its combo is bound, so the company lists need filling before a
 * route loads.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using TelsaRio.Controllers;
using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private void bgwLoadRoute_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The worker's result must be a DataTable. Only its first row is read, and an empty
            // table leaves every field as it was.
            DataTable dt = (DataTable)e.Result;
            if (dt.Rows.Count > 0)
            {
                tstRoute.Tag = AppShared.SafeString(dt.Rows[0]["Route_Id"]);
                txtRouteCode.Text = AppShared.SafeString(dt.Rows[0]["Route_Code"]);
                txtRouteName.Text = AppShared.SafeString(dt.Rows[0]["Route_Name"]);
                cmbAssign.SelectedValue = AppShared.SafeString(dt.Rows[0]["Assign_Type"]);
                txtDistance.Text = AppShared.SafeString(dt.Rows[0]["Distance"]);
                // Splitting on both '/' and space means a value with a time part yields four
                // pieces, and the time piece is dropped. Swapping pieces 0 and 1 reorders the
                // first two date fields before conversion. A value with fewer than three pieces
                // throws.
                char[] separators = { '/', ' ' };
                string[] parts = AppShared.SafeString(dt.Rows[0]["SDate"]).Split(separators);
                dtpFromDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                parts = AppShared.SafeString(dt.Rows[0]["TDate"]).Split(separators);
                dtpToDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                parts = AppShared.SafeString(dt.Rows[0]["TestSDate"]).Split(separators);
                dtpTestSDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                parts = AppShared.SafeString(dt.Rows[0]["TestTDate"]).Split(separators);
                dtpTestTDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                parts = AppShared.SafeString(dt.Rows[0]["ExtraSdate"]).Split(separators);
                dtpExtraSDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                parts = AppShared.SafeString(dt.Rows[0]["ExtraTdate"]).Split(separators);
                dtpExtraTDate.Value = AppShared.ConvertToDateTime(parts[1] + "/" + parts[0] + "/" + parts[2]);
                cmbRouteBao.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["TravelsCompanyId"]);
                cmbRouteCategory.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["CategoryId"]);
                chkMonday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Monday"].ToString());
                chkTuesday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Tuesday"].ToString());
                chkWednesday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Wednesday"].ToString());
                chkThursday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Thursday"].ToString());
                chkFriday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Friday"].ToString());
                chkSaturday.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Saturday"].ToString());
                txtKM.Text = AppShared.SafeString(dt.Rows[0]["ExpectedKM"].ToString());
                txtHours.Text = dt.Rows[0]["Hours"].ToString();
                // RouteType is used as a list index, so the stored number must match the item
                // order in cmbSingleDouble.
                cmbSingleDouble.SelectedIndex = AppShared.ConvertToInt32(dt.Rows[0]["RouteType"].ToString());
                cmbRepeat.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["RepeatTypeId"].ToString());
                lstSelectedDates.Items.Clear();
                // Type 1 fills the list with timings per date, and type 2 sets the weekday timing
                // boxes. Any other type leaves dtRouteTime and those controls as they were.
                if (AppShared.ConvertToInt32(dt.Rows[0]["RouteType"].ToString()) == 1)
                {
                    dtRouteTime = ITSDatabase.GetRouteTimeExtraDates(AppShared.ConvertToInt32(dt.Rows[0]["Route_Id"]));
                    dtRouteTime.TableName = "tblRouteTime";
                    foreach (DataRow row in dtRouteTime.Rows)
                    {
                        // Timings are stored with '.' and shown with ':', so 9.30 appears as 9:30.
                        int index = lstSelectedDates.Items.Add(AppShared.SafeString(row["Timing"]).Replace('.', ':'));
                    }
                }
                else if (AppShared.ConvertToInt32(dt.Rows[0]["RouteType"].ToString()) == 2)
                {
                    dtRouteTime = ITSDatabase.GetRouteTimeDaysDetail(AppShared.ConvertToInt32(dt.Rows[0]["Route_Id"]));
                    dtRouteTime.TableName = "tblRouteDaysTime";
                    if (dtRouteTime.Rows.Count > 0)
                    {
                        // Only the first weekday-detail row is applied.
                        chkMondayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Monday"]);
                        chkTuesdayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Tuesday"]);
                        chkWednesdayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Wednesday"]);
                        chkThursdayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Thursday"]);
                        chkFridayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Friday"]);
                        chkSaturdayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Saturday"]);
                        chkSundayTime.Checked = AppShared.ConvertToBoolean(dtRouteTime.Rows[0]["Sunday"]);
                    }
                }
                // Called directly so its refresh runs even when setting SelectedValue left the
                // index unchanged and raised no change event.
                cmbRouteBao_SelectedIndexChanged(cmbRouteBao, new EventArgs());
                chkSameTimeForAllDates.Checked = AppShared.ConvertToBoolean(dt.Rows[0]["Time_Interval"]);
                // An empty save tag shows "AUTO". Otherwise the route label shows "(NOT
                // AVAILABLE)", and three date pickers are reset to now, overriding the loaded
                // values. The to-date and extra dates keep what was loaded.
                if (AppShared.SafeString(btnSave.Tag) == "")
                {
                    tstRoute.Text = "AUTO";
                }
                else
                {
                    tstRoute.Text = "(NOT AVAILABLE)";
                    dtpFromDate.Value = DateTime.Now;
                    dtpTestSDate.Value = DateTime.Now;
                    dtpTestTDate.Value = DateTime.Now;
                }
                bool focused = dtpFromDate.Focus();
            }
            // Hidden whether or not a row was found.
            chbRouteActual.Visible = false;
        }
        private void txtNumeric_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace pass through. Any other key that is not a digit is
            // swallowed by marking it handled.
            if (!char.IsControl(e.KeyChar))
            {
                if (!char.IsDigit(e.KeyChar))
                {
                    e.Handled = true;
                }
            }
        }
        private void FillTravelsCompany()
        {
            DataTable dt = ITSDatabase.GetBusCategory("");
            if (dt.Rows.Count > 0)
            {
                // A session company of 0 means no filtering. Otherwise only rows for that company
                // are kept, and ToTable turns the filtered view into a new table.
                if (AppShared.Company_Id_Session != 0)
                {
                    dt.DefaultView.RowFilter = "Company_Id=" + AppShared.Company_Id_Session;
                    dt = dt.DefaultView.ToTable();
                }
                // Checked again because the company filter can remove every row, and in that case
                // both combos stay unbound.
                if (dt.Rows.Count > 0)
                {
                    // Each combo is bound to its own copy, so the two keep separate selection
                    // positions instead of moving together.
                    cmbAssign.DataSource = dt.Copy();
                    cmbAssign.DisplayMember = dt.Columns["TravelsName"].ToString();
                    cmbAssign.ValueMember = dt.Columns["TravelsCompanyId"].ToString();
                    cmb_Travels_Name.DataSource = dt.Copy();
                    cmb_Travels_Name.DisplayMember = dt.Columns["TravelsName"].ToString();
                    cmb_Travels_Name.ValueMember = dt.Columns["TravelsCompanyId"].ToString();
                }
            }
        }
    }
}
