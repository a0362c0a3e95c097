/*
 * Runs a fuel report screen. Five filter combos (bus, city, pump, route, route time), a date range
 * and a checkbox fill a Prop_FuelDetail object, and the checked radio button picks one of three
 * report layouts and its query. A non-empty result table is bound to a Crystal Reports file in the
 * viewer; the file is downloaded first when it is missing locally. Keyboard handlers move focus by
 * sending Tab keystrokes. The form field dt is shared: btnFind_Click reloads it with route times,
 * and ResetControls binds it to cbFilter5.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Web;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using TelsaRio.Class.Properties;


namespace TelsaRio
{
    public partial class frmFuelReport : Form
    {
        #region Control Down and Up Arrow key function
        /// <summary>
        /// if we hold control key and we press up and down arrow key then focus has to move to another control(UP or DOWN).
        /// it helps to reduce keyboard strokes.
        /// </summary>
        /// <param name="sender">ConTrol sender event</param>
        /// <param name="e">Keyboard key event</param>
        private void button_KeyDown(object sender, KeyEventArgs e)
        {
            // Only the arrow key itself is tested. e.Handled stays false, so the key still reaches
            // the control before focus moves.
            if (e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = false;
                // Controls named with the "lstv_" or "txt_CTRL" prefix keep their background
                // colour; every other sender is reset to white before it loses focus.
                if (!((Control)sender).Name.ToString().StartsWith("lstv_", StringComparison.Ordinal))
                {
                    if (!((Control)sender).Name.ToString().StartsWith("txt_CTRL", StringComparison.Ordinal))
                    {
                        ((Control)sender).BackColor = Color.White;
                    }
                }
                SendKeys.Send("{TAB}");
            }
            if (e.KeyCode.Equals(Keys.Up))
            {
                e.Handled = false;
                if (!((Control)sender).Name.ToString().StartsWith("lstv_", StringComparison.Ordinal))
                {
                    if (!((Control)sender).Name.ToString().StartsWith("txt_CTRL", StringComparison.Ordinal))
                    {
                        ((Control)sender).BackColor = Color.White;
                    }
                }
                // "+{TAB}" is Shift+Tab, so focus moves to the previous control in tab order.
                SendKeys.Send("+{TAB}");
            } 
        }
        #endregion
       
        #region Reset All Controls
        /// <summary>
        /// Each combo except cbFilter5 is filled from a Copy of a shared AppShared table, so row
        /// filtering on one combo's data never alters the shared table. cbFilter5 takes dt as
        /// btnFind_Click last loaded it.
        /// </summary>
        private void ResetControls()
        {
            FillCombo(cbFilter1, AppShared.dttxtBusNumber.Copy(), "Registration_No", "BM_BusID", "");
            FillCombo(cbFilter5, dt, "Route_Time", "", "");
            FillCombo(cbFilter3, AppShared.dtPetrolPump.Copy(), "PM_Pump_Name", "PM_Pump_ID", "");
            FillCombo(cbFilter2, AppShared.dtDistinctPumpCity.Copy(), "CM_City", "CM_City_ID", "");
            FillCombo(cbFilter4, AppShared.dtPetrolPumpRoute.Copy(), "Route_Name", "", "");
            // SelectedIndex = 0 throws ArgumentOutOfRangeException on an empty list, so each table
            // must supply at least one row. If cbFilter2 changes index, its handler refills
            // cbFilter3 before cbFilter3 is set.
            cbFilter1.SelectedIndex = 0;
            cbFilter5.SelectedIndex = 0;
            cbFilter4.SelectedIndex = 0;
            cbFilter2.SelectedIndex = 0;
            cbFilter3.SelectedIndex = 0;
            cbFilter1.Focus();
        }
        #endregion
       
        #region Control Key Press event
        private void combo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Only senders of the same runtime type as cbFilter1 are forwarded, and they are cast
            // to ComboBox.
            if (sender.GetType() == cbFilter1.GetType())
            {
                DynamicControlKeyPress((ComboBox)sender, e);
            }
        }
        #endregion

        #region  Close button click event
        private void cbDone_Click(object sender, EventArgs e)
        {
            this.Close(); 
        }
        #endregion

        #region  Ok button click event
        private void btnRepairVal_Click(object sender, EventArgs e)
        {
            // This button resets every filter to its first entry; it does not run a report.
            ResetControls();
        }
        #endregion

        #region Show Report
        private void btnFind_Click(object sender, EventArgs e)
        {
            // The route-time table is refreshed on every search, but cbFilter5 only shows it after
            // the next ResetControls.
            dt = ITSDatabase.FechPetrolReportRouteTime();
            grpReportType.Enabled = true;
            // Centres the wait panel: a form width of 800 and a panel width of 200 give x = 400 -
            // 100 = 300.
            panelWait.Location = new System.Drawing.Point((this.Width / 2) - (panelWait.Width / 2), (this.Height / 2) - (panelWait.Height / 2));
            lblNodata.Visible = false;
            lblWait.Visible = false;
            lblWait.Text = AppShared.mstrMessageWithoutData;
            panelWait.Visible = true;
            Prop_FuelDetail objFuel= new Prop_FuelDetail();
            objFuel.BM_BusID = AppShared.ConvertToInt32(cbFilter1.SelectedValue.ToString());
            objFuel.PM_PumpID = AppShared.ConvertToInt32(cbFilter3.SelectedValue.ToString());
            objFuel.CM_CityID = AppShared.ConvertToInt32(cbFilter2.SelectedValue.ToString());
            objFuel.BFM_RouteName = cbFilter4.Text.ToString();
            objFuel.BFM_RouteTime = cbFilter5.Text.ToString();
            objFuel.BFM_BillDate = dtpFrom.Value;
            objFuel.BFM_TOBillDate = dtpTo.Value;
            // The checkbox state is passed as an integer flag, 1 when checked and 0 otherwise.
            objFuel.IsOnlyHideData = (ckFuel.Checked == false) ? 0 : 1;
            DataTable dtbl = new DataTable();
            string reportName=""; 
            // rbOption2 and the fallback case run the same query but use different layouts
            // (FuelSummaryRpt versus FuelSummaryRptForm). rbOption1 runs
            // Get_FuelSummaryReportDetail with FuelConsumtionDetailsRpt.
            if (rbOption2.Checked)
            {
                reportName = "FuelSummaryRpt.rpt";
                dtbl = ITSDatabase.Fetch_FuelReportDetailrpt(objFuel);
            }
            else if (rbOption1.Checked)
            {
                dtbl = ITSDatabase.Get_FuelSummaryReportDetail(objFuel);
                reportName = "FuelConsumtionDetailsRpt.rpt";
            }
            else
            {
                dtbl = ITSDatabase.Fetch_FuelReportDetailrpt(objFuel);
                reportName = "FuelSummaryRptForm.rpt";
            }
            var filename = AppShared.ReportFilePath + reportName;
            if (dtbl.Rows.Count >= 1)
            {
                // The download runs only when the file is absent, so later searches reuse the
                // cached copy. The same report name is appended to both the URL and the local
                // path.
                if (!System.IO.File.Exists(filename))
                {
                    AppShared.DownloadFile(AppShared.DownloadReportUrl + reportName, filename);

                }
                PrintReport(dtbl, reportName);             
            }
            else
            {
                // With no rows the viewer is hidden and the no-data label is shown. The wait panel
                // stays visible, showing the no-records text.
                crystalReportViewer.Visible = false;
                lblNodata.Visible = true;
                lblWait.Text = AppShared.mstrNOReordsAvaliable;
                dtpFrom.Focus();
                grpReportType.Enabled = true;
            }
          
        }
        #endregion
       
        /// <summary>
        /// Builds a new ReportDocument on each call and replaces the one held in crptReportCustom.
        /// The table is bound as the source of the report's first database table, so the .rpt must
        /// define at least one.
        /// </summary>
        public void PrintReport(DataTable dtDsTable,string fileName)
        {
          
            crptReportCustom = new ReportDocument();
            crptReportCustom.Load(AppShared.ReportFilePath + fileName);
            crptReportCustom.Database.Tables[0].SetDataSource(dtDsTable);
            crystalReportViewer.ReportSource = crptReportCustom;
            crystalReportViewer.Visible = true;
            panelWait.Visible = false;
            grpReportType.Enabled = true;

            
        }

        #region TextBox Key Down Event
        private void control_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter acts like Tab; Handled is true, so the control itself does not process the
            // key.
            if (e.KeyCode.Equals(Keys.Enter))
            {
                e.Handled = true;
                SendKeys.Send("{TAB}");
            }
        }
        #endregion

        private void frmFuelReport_Load(object sender, EventArgs e)
        {

        }

        private void cbFilter2_SelectedIndexChanged(object sender, EventArgs e)
        {

            // A copy is filtered so the shared pump table keeps all its rows. Value 0 lists every
            // pump; city 5, for example, gives the filter "CM_City_ID = 5".
            DataTable dt = AppShared.dtPetrolPump.Copy();
            if (AppShared.ConvertToInt32(cbFilter2.SelectedValue) != 0)
            {
                dt.DefaultView.RowFilter = "CM_City_ID = " + AppShared.ConvertToInt32(cbFilter2.SelectedValue);
                dt = dt.DefaultView.ToTable();
            }
            FillCombo(cbFilter3, dt, "PM_Pump_Name", "PM_Pump_ID", "");
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components holds designer-created components; it is disposed only on an explicit
            // Dispose, not from a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
