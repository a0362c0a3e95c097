/*
 * Handles fuel entry on the petrol pump form. Once the pump table has loaded, it fills the pump
 * and city grid columns and combo boxes, then handles F1/F2 field navigation, kilometre checks and
 * saving. The trip difference is the current KM reading minus the last one, and the code warns
 * when it is above 214. Saving first runs FuelEntryValidation. Only when that returns an empty
 * message is a Prop_FuelDetail filled from the controls and the form's journey fields, passed to
 * SaveFuelDetail, and the form reset with Disablecontrols and AddNewRow.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        /// <summary>
        /// Completion handler of a BackgroundWorker, so it reads AppShared.dtPetrolPump only after
        /// the worker has run. Exceptions are logged under the ITSPetrolPump--LoadDestination
        /// prefix and are not rethrown.
        /// </summary>
        void LoadDestinationCompleted(object sender, RunWorkerCompletedEventArgs e)
        {            
            try
            {
                string[] cols = new string[] { "CityName", "City_Id" };
                // ToTable(true, cols) keeps only distinct CityName/City_Id pairs, so each city
                // appears once however many pumps dtPetrolPump has in it.
                AppShared.dtDistinctPumpCity = AppShared.dtPetrolPump.DefaultView.ToTable(true, cols);

                // Each grid column and combo is bound to its own Copy of the source table, so no
                // two bindings share one DataTable instance.
                globalfunctionDataTableBind(colPump, AppShared.dtPetrolPump.Copy(), "P_PumpID", "P_PumpName", "");
                globalfunctionDataTableBind(colCity, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", "");

                globalfunctionComboBind(cboPetrolPump, AppShared.dtPetrolPump.Copy(), "P_PumpID", "P_PumpName", "");
                globalfunctionComboBind(cboPetrolPumpCity, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", "");
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ITSPetrolPump--LoadDestination--" + ex.ToString());
            }

        }

      
        /// <summary>
        /// The sender is cast to ComboBox, so this handler must only be attached to combo boxes or
        /// the cast throws.
        /// </summary>
        private void ComboBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            AutoSearchDim((ComboBox)sender, e);
        }
        private void cboBusNumber_SelectionChangeCommitted(object sender, EventArgs e)
        {

            ca316e3f1684328f2c9919e0a52dba92a.Text = "";
            DataTable dt = new DataTable();

            // A selected value of "0" means no bus is chosen. The combo is rebound from
            // dttxtBusNumber and the grid shows every row of dtFuelDetails.
            if (cboBusNumber.SelectedValue.ToString() == "0")
            {
                globalfunctionComboBind(cboBusNumber, AppShared.dttxtBusNumber.Copy(), "BM_BusID", "BM_BusNo", "");
                dt = dtFuelDetails.Copy();
            }
            else if (btnSaveEntry.Tag.ToString() == "E")
            {
                // In edit mode (button Tag "E"), the calendar picture is shown and
                // PicCalenderClick gets the selected id before the grid is filtered.
                picRotation.Visible = true;
                PicCalenderClick(AppShared.ConvertToInt32(cboBusNumber.SelectedValue.ToString()));
                // The filter is set on dtFuelDetails' own DefaultView, so it stays on that view
                // after ToTable takes the filtered snapshot.
                dtFuelDetails.DefaultView.RowFilter = "P_CityID=" + cboBusNumber.SelectedValue.ToString();
                dt = dtFuelDetails.DefaultView.ToTable();
            }
            // If neither branch ran, dt is still the empty table created above, so the grid is
            // cleared.
            dgvFuelDetails.DataSource = dt;

        }
        private void CurrentKM_Leave(object sender, EventArgs e)
        {
            // Blank current-KM text becomes "0", so CalculateTripDiff's double.Parse has a number
            // to read.
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim();
            CalculateTripDiff();
            // Runs only after CalculateTripDiff has refreshed the difference
            // field.
            CalculateAverage(sender, e);
        }
        private void CurrentKM_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppShared.Numeric_KeyPress(sender, e);
        }
        /// <summary>
        /// F1 sends Shift+Tab to move back and F2 sends Tab to move forward. Before moving, the
        /// field's background is reset to white unless its name starts with "dtp" or "dgv". Every
        /// control using this handler needs a name of at least three characters for the Substring
        /// calls.
        /// </summary>
        private void Field_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode.Equals(Keys.F1))
            {
                e.Handled = false;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "dgv")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                System.Windows.Forms.Application.DoEvents();

                // When chkCheckKM is checked and the key came from the current-KM box,
                // CheckTripDiff runs before the Shift+Tab is queued and CalculateTripDiff runs
                // after it.
                if (chkCheckKM.Checked)
                {
                    if (((Control)sender).Name.ToString() == "c358511ed7d67375bfbba6fe180ce101c")
                        CheckTripDiff();
                }
                SendKeys.Send("+{TAB}");
                if (chkCheckKM.Checked)
                {
                    if (((Control)sender).Name.ToString() == "c358511ed7d67375bfbba6fe180ce101c")
                        CalculateTripDiff();
                }
            }
            if (e.KeyCode.Equals(Keys.F2))
            {
                // From the field that feeds BFM_LastKM, F2 jumps straight to the bill date instead
                // of tabbing.
                if (((Control)sender).Name.ToString() == "cff042861e68966b22a31f035e512c37b")
                {
                    dtpBillDate.Focus();
                    return;
                }
                e.Handled = false;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "dtp")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 3) != "dgv")
                    {
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                    }
                }
                System.Windows.Forms.SendKeys.Send("{TAB}");
            }
            System.Windows.Forms.Application.DoEvents();
        }
        /// <summary>
        /// Computes and warns only when the current reading is at least the last one. For example,
        /// 1500 against 1250 gives 250, which triggers the warning. 1200 against 1250 leaves
        /// txtTripDiff unchanged.
        /// </summary>
        private void CheckTripDiff()
        {
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text;
            if (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString()) >= double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString()))
            {
                txtTripDiff.Text = (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) - double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString())).ToString();

                // The warning is shown only when that difference is over 214.
                if (double.Parse(txtTripDiff.Text.ToString()) > 214)
                {
                    ZalviRen.Show("Check Trip Diff Should be less than 214.", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                }
            }
        }
        /// <summary>
        /// Always overwrites the difference, even with a negative value: 1200 against 1250 writes
        /// -50 with no warning. Above 214 it warns and moves focus to txtTripDiff.
        /// </summary>
        private void CalculateTripDiff()
        {
            c358511ed7d67375bfbba6fe180ce101c.Text = c358511ed7d67375bfbba6fe180ce101c.Text.ToString() == "" ? "0" : c358511ed7d67375bfbba6fe180ce101c.Text;
            txtTripDiff.Text = (double.Parse(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) - double.Parse(cff042861e68966b22a31f035e512c37b.Text.ToString())).ToString();

            if (double.Parse(txtTripDiff.Text.ToString()) > 214)
            {
                ZalviRen.Show("Please check trip difference.", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                txtTripDiff.Focus();
            }
        }

        private void btnSaveEntry_Click(object sender, EventArgs e)
        {

            string validationMessage = FuelEntryValidation();
            System.Windows.Forms.Application.DoEvents();
            if (validationMessage == "")
            {
                Prop_FuelDetail Property = new Prop_FuelDetail();

                // The transaction type is the button's Tag, the same value that marks edit mode as
                // "E" in the bus selection handler.
                Property.TransactionType = btnSaveEntry.Tag.ToString();
                // The record id for the entry is kept on the bus combo's Tag, apart from the bus
                // id in SelectedValue.
                Property.BFM_ID = AppShared.ConvertToInt32(cboBusNumber.Tag.ToString());
                Property.BM_BusID = AppShared.ConvertToInt32(cboBusNumber.SelectedValue.ToString());
                Property.BFM_DriverName = txtDriverName.Text.Trim().ToString();
                #region Pump

                Property.PM_PumpID = AppShared.ConvertToInt32(cboPetrolPump.SelectedValue.ToString());
                #endregion

                #region Destination
                Property.CM_CityID = AppShared.ConvertToInt32(cboPetrolPumpCity.SelectedValue.ToString());
                Property.BFM_RouteName = cboPetrolPumpRoute.Text.ToString();
                // Validation has already confirmed the rate parses, so Convert.ToSingle does not
                // throw here.
                Property.BFM_Rate = Convert.ToSingle(txtRate.Text.ToString());
                Property.BFM_RouteTime = "";
                Property.BFM_RouteRemarks = "";
                // Route remarks are kept only for "Other Route". For every other route, both
                // remarks and route time stay empty strings.
                if (Property.BFM_RouteName == "Other Route")
                {
                    Property.BFM_RouteRemarks = txtRouteRemarks.Text.ToString();
                }
                else
                {
                    Property.BFM_RouteTime = "";
                }
                #endregion


                Property.BFM_Average = Convert.ToSingle(txtAverage.Text.ToString());
                Property.BFM_Trip = txtTrip.Text.ToString();
                Property.BFM_CurrentKM = Convert.ToSingle(c358511ed7d67375bfbba6fe180ce101c.Text.ToString());
                Property.BFM_LastKM = Convert.ToSingle(cff042861e68966b22a31f035e512c37b.Text.ToString());
                Property.BFM_Diff = Convert.ToSingle(txtTripDiff.Text.ToString());
                Property.BFM_BillNo = txtFuelBillNo.Text.ToString();
                Property.BFM_FuelLtr = Convert.ToSingle(txtFuelLiters.Text.ToString());
                // Only the amount gets a "0" fallback for blank text before conversion.
                Property.BFM_Amount = Convert.ToSingle(txtFuelAmount.Text.ToString().Trim() == "" ? "0" : txtFuelAmount.Text.ToString().Trim());
                Property.BFM_BillDate = dtpBillDate.Value;
                Property.BFM_Remarks = c09f37c6e62ada3f1fdf73cbbdbb3308c.Text.ToString();

                #region Journey Details
                // The journey fields come from form-level fields rather than from input controls.
                Property.BFM_Driver1ID = Driver1ID;
                Property.BFM_Driver2ID = Driver2ID;
                Property.RM_RouteID = RM_RouteID;
                Property.RT_RouteTimeID = RT_RouteTimeID;
                Property.ScheduleID = BS_ScheduleID;
                Property.BFM_BS_ScheduleDate = ScheduleDate;
                #endregion
                SaveFuelDetail(Property);

                // The shared diesel rate follows the entered rate only on "Add New". For example,
                // a shared rate of 90.5 and an entered 92 sets Diesel_Rate to 92. In edit mode it
                // is left alone.
                if (btnSaveEntry.Text == "Add New" && AppShared.Diesel_Rate != Property.BFM_Rate)
                {
                    AppShared.Diesel_Rate = Property.BFM_Rate;
                }

                Disablecontrols(true);
                AddNewRow();
            }
            else
            {
                // The message lists every missing field at once, then focus moves to the route
                // combo.
                ZalviRen.Show("Following Details are Mandatory, Please Fill Up.\n" + validationMessage + " .", AppShared.AppCaption, ZalviRen.MessageIcon.Warning);
                cboPetrolPumpRoute.Focus();
            }
        }

        /// <summary>
        /// Each failed check appends its label after a space, with a comma before it when the
        /// message is not yet empty. For example, missing bus and bill number give " Bus Number,
        /// Bill No". An empty return means every check passed.
        /// </summary>
        private string FuelEntryValidation()
        {
            string sMsg = "";
            if (cboBusNumber.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Bus Number";
            }
            if (cboPetrolPump.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Pump Name";
            }
            if (cboPetrolPumpCity.SelectedValue.ToString() == "0")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Pump City Name";
            }
            if (txtTrip.Text.ToString().Trim() == "")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Trip Type";
            }

            // A blank current KM always fails. A value of zero fails only while chkCheckKM is
            // checked.
            if ((c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim() == "") || ((AppShared.ConvertToInt32(c358511ed7d67375bfbba6fe180ce101c.Text.ToString().Trim()) == 0) && chkCheckKM.Checked))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Current KMS";
            }
            if (txtFuelBillNo.Text.ToString().Trim() == "")
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Bill No";
            }
            // Liters and amount must both be non-blank and non-zero. Blank text is turned into "0"
            // before ConvertToDouble.
            if ((txtFuelLiters.Text.ToString().Trim() == "") || (AppShared.ConvertToDouble(txtFuelLiters.Text.ToString().Trim() == "" ? "0" : txtFuelLiters.Text.ToString().Trim()) == 0))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Petrol Ltr";
            }
            if ((txtFuelAmount.Text.ToString().Trim() == "") || (AppShared.ConvertToDouble(txtFuelAmount.Text.ToString().Trim() == "" ? "0" : txtFuelAmount.Text.ToString().Trim()) == 0))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Amount";
            }
            float rate;
            // A rate that float.TryParse rejects fails here, which is what lets the save path use
            // Convert.ToSingle on it.
            if (!float.TryParse(txtRate.Text.ToString(), out rate))
            {
                sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Rate";
            }
            // Remarks are required only while txtRouteRemarks is visible.
            if (txtRouteRemarks.Visible)
            {
                if (txtRouteRemarks.Text.Trim().ToString() == "")
                {
                    sMsg = sMsg + (sMsg == "" ? "" : ",") + " " + "Remarks, in case of Other route";
                }

            }
            return sMsg;
        }
    }
}
