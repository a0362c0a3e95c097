/*
 * Handles the petrol pump entry form's grid and editors. Clicking a row's edit cell copies that
 * row into the input controls and switches the save button to update mode. Delete and attachment
 * cells pass the row's code or bill image name to background workers. Text-change handlers derive
 * the fare ratio and invoice amount from the entered numbers, and key handlers move focus on
 * Enter, Down and Up. State is shared through AppShared tables and flags and through the Tag
 * values of the save button and bus combo, which DatagridFill sets.
 */
#pragma warning disable 1591

using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        /// <summary>
        /// Original position of txtIniKm, captured only the first time the route name is found
        /// blank, so the text box can be put back after it is moved onto txtFinalKm's spot.
        /// </summary>
        private System.Drawing.Point? savedIniKmLocation;

        /// <summary>
        /// Loads one grid row into the editors. The combos are refilled from copies of the shared
        /// tables first, because SelectedValue can only match items that are already loaded.
        /// Quantity, rate and invoice amount are rounded to two decimals, so 12.3456 shows as
        /// 12.35. Any failure, such as a null cell, is logged and leaves the remaining editors
        /// unchanged.
        /// </summary>
        private void DatagridFill(int rowIndex)
        {
            try
            {
                FillCombo(cmbBusNumber, AppShared.dttxtBusNumber.Copy(), "BusCode", "BusNumber", "");
                FillCombo(cmbPetrolPumpCity, AppShared.dtDistinctPumpCity.Copy(), "PumpCityName", "PumpCityName", "");
                FillCombo(cmbPetrolPumpName, AppShared.dtPetrolPump.Copy(), "PetrolPumpCode", "PetrolPumpName", "");
                FillCombo(cmbPetrolPumpRouteName, AppShared.dtPetrolPumpRoute.Copy(), "PetrolPumpRouteCode", "PetrolPumpRouteName", "");

                cmbBusNumber.SelectedValue = dgvPetrolPump.Rows[rowIndex].Cells["BusCode"].Value.ToString();
                dtpDate.Text = dgvPetrolPump.Rows[rowIndex].Cells["PetrolPumpDate"].Value.ToString();
                cmbPetrolPumpCity.SelectedValue = dgvPetrolPump.Rows[rowIndex].Cells["PetrolPumpCityCode"].Value.ToString();
                cmbPetrolPumpName.SelectedValue = dgvPetrolPump.Rows[rowIndex].Cells["PetrolPumpCode"].Value.ToString();
                cmbPetrolPumpRouteName.SelectedValue = dgvPetrolPump.Rows[rowIndex].Cells["PetrolPumpRouteCode"].Value.ToString();
                txtIniKm.Text = dgvPetrolPump.Rows[rowIndex].Cells["MeterIniKM"].Value.ToString();
                txtFinalKm.Text = dgvPetrolPump.Rows[rowIndex].Cells["MeterFinalKM"].Value.ToString();
                txtIniHM.Text = dgvPetrolPump.Rows[rowIndex].Cells["MeterIniHM"].Value.ToString();
                txtFinalHM.Text = dgvPetrolPump.Rows[rowIndex].Cells["MeterFinalHM"].Value.ToString();
                txtAmount.Text = dgvPetrolPump.Rows[rowIndex].Cells["AmountPaid"].Value.ToString();
                txtPerliterFare.Text = dgvPetrolPump.Rows[rowIndex].Cells["PerLiterFare"].Value.ToString();
                txtRemark.Text = dgvPetrolPump.Rows[rowIndex].Cells["Remark"].Value.ToString();
                txtQty.Text = Math.Round(AppShared.ConvertToDouble(dgvPetrolPump.Rows[rowIndex].Cells["Quantity"].Value.ToString()), 2).ToString();
                txtPetrolPumpRate.Text = Math.Round(AppShared.ConvertToDouble(dgvPetrolPump.Rows[rowIndex].Cells["Rate"].Value.ToString()), 2).ToString();
                txtinvoiceamt.Text = Math.Round(AppShared.ConvertToDouble(dgvPetrolPump.Rows[rowIndex].Cells["InvoiceAmount"].Value.ToString()), 2).ToString();
                lblEditInfo.Text = "Edit:" + txtinvoiceamt.Text.ToString();

                txtDateOfBill.Value = AppShared.ConvertToDateTime(dgvPetrolPump.Rows[rowIndex].Cells["BillDate"].Value.ToString());
                txtBillNo.Text = dgvPetrolPump.Rows[rowIndex].Cells["BillNo"].Value.ToString();

                // "Update" with Tag "1" marks edit mode, and the bus combo's Tag keeps the row's
                // Code as the key of the record being edited.
                btnSave.Text = "Update";
                btnSave.Tag = "1";
                cmbBusNumber.Tag = dgvPetrolPump.Rows[rowIndex].Cells["Code"].Value.ToString();
                // Focus lands on the final hour-meter box once the editors are filled.
                txtFinalHM.Focus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error in FillDatagrid" + ex.ToString());
            }
        }

        private void ITSPetrolPump_Paint(object sender, PaintEventArgs e)
        {
            // Keeps the grid 64 pixels shorter than the form on every repaint, and pins the header
            // panel at 186 pixels wide.
            dgvPetrolPump.Height = this.Height - 64;
            pnlHeader.Width = 186;
            this.BringToFront();
        }

        private void dgvPetrolPump_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Controls are re-enabled before each click, so a row left locked by an earlier edit
            // does not stay locked.
            EnableControls(true);

            if (e.ColumnIndex == dgcEdit.Index && e.RowIndex >= 0)
            {
                // Rows whose delete cell reads "Yes" are loaded without the edit label and keep
                // all controls enabled. The return skips the register-flag check below.
                if (dgvPetrolPump.Rows[e.RowIndex].Cells[dgcDelete.Index].Value.ToString() == "Yes")
                {
                    DatagridFill(e.RowIndex);
                    lblEditInfo.Visible = false;
                    // Recomputes the fare ratio from the values just loaded.
                    txtPerliterFare_TextChanged(sender, e);
                    return;
                }
            }

            if (e.ColumnIndex == dgcEdit.Index && e.RowIndex >= 0)
            {
                DatagridFill(e.RowIndex);
                bool registerfalg = false;
                // A register flag of "Y" leaves the controls enabled. Any other value disables
                // them through EnableControls(false).
                if (dgvPetrolPump.Rows[e.RowIndex].Cells[dgcRegisterFlag.Index].Value.ToString() == "Y")
                {
                    registerfalg = true;
                }
                lblEditInfo.Visible = true;
                txtPerliterFare_TextChanged(sender, e);
                EnableControls(registerfalg);
            }
            else if (e.ColumnIndex == dgcDelete.Index)
            {
                if (ZalviRen.Show("Do you want to Delete?", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == DialogResult.Yes)
                {
                    // The delete runs on a background worker and receives the row's Code as its
                    // argument.
                    bgwPetrolPumpDelete.RunWorkerAsync(dgvPetrolPump.Rows[e.RowIndex].Cells["Code"].Value.ToString());
                }
            }
            else if (e.ColumnIndex == dgcAttachment.Index)
            {
                // An empty attachment cell means there is nothing to show, so no prompt appears.
                if (dgvPetrolPump.Rows[e.RowIndex].Cells[dgcAttachment.Index].Value.ToString() != "")
                {
                    if (ZalviRen.Show("Do you want to View Attachment?", "ITS", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == DialogResult.Yes)
                    {
                        // The image worker handles one request at a time, so a second view request
                        // is turned away while it is busy.
                        if (bgwPetrolPumpImage.IsBusy)
                        {
                            ZalviRen.Show("Please wait some time, System is processing other View Attachment..!!", "ITS", ZalviRen.MessageIcon.Warning);
                            return;
                        }
                        bgwPetrolPumpImage.RunWorkerAsync(dgvPetrolPump.Rows[e.RowIndex].Cells[dgcBillImageName.Index].Value.ToString());
                    }
                }
            }
        }

        private void txtPetrolPumpBillNo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter and Down act like Tab. The key is marked handled, the control's background
            // goes back to white unless its name starts with "lbl" or "txtLocked", and a Tab
            // keystroke moves focus to the next control.
            if (e.KeyCode.Equals(Keys.Enter) || e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = true;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "lbl")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 9) != "txtLocked")
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                }
                SendKeys.Send("{TAB}");
            }

            // Up jumps to the final hour-meter box instead of the previous control in tab order.
            if (e.KeyCode.Equals(Keys.Up))
            {
                txtFinalHM.Focus();
            }
        }

        private void cmbPetrolPumpName_KeyDown(object sender, KeyEventArgs e)
        {
            // Same Enter/Down-to-Tab handling as the bill number box, but Up goes to the initial
            // hour-meter box.
            if (e.KeyCode.Equals(Keys.Enter) || e.KeyCode.Equals(Keys.Down))
            {
                e.Handled = true;
                if (((Control)sender).Name.ToString().Substring(0, 3) != "lbl")
                {
                    if (((Control)sender).Name.ToString().Substring(0, 9) != "txtLocked")
                        ((Control)sender).BackColor = System.Drawing.Color.White;
                }
                SendKeys.Send("{TAB}");
            }

            if (e.KeyCode.Equals(Keys.Up))
            {
                txtIniHM.Focus();
            }
        }

        /// <summary>
        /// Fare ratio is per-liter fare divided by quantity, rounded to two decimals. For example,
        /// 100 and 3 give 33.33. If either value fails to parse, the ratio is cleared.
        /// </summary>
        private void txtPerliterFare_TextChanged(object sender, EventArgs e)
        {
            txtPerliterFare.Text = txtPerliterFare.Text.ToString().Trim() == "" ? "" : txtPerliterFare.Text.ToString().Trim();
            txtQty.Text = txtQty.Text.ToString().Trim() == "" ? "" : txtQty.Text.ToString().Trim();
            double perLiterFare, quantity;
            if (!double.TryParse(txtPerliterFare.Text.ToString(), out perLiterFare) || !double.TryParse(txtQty.Text.ToString(), out quantity))
            {
                txtFareRatio.Text = "";
                return;
            }
            txtFareRatio.Text = (perLiterFare / quantity).ToString();
            // A zero quantity makes the division return infinity or NaN, and either result is
            // shown as blank rather than as that text.
            if (txtFareRatio.Text.ToString() == "∞" || txtFareRatio.Text.ToString() == "NaN")
            {
                txtFareRatio.Text = "";
                return;
            }
            txtFareRatio.Text = Math.Round(double.Parse(txtFareRatio.Text.ToString()), 2).ToString();
        }

        private void txtPetrolPumpCode_TextChanged(object sender, EventArgs e)
        {
            // Re-enables the editors, reloads the data through BindPetrolPumpData, and binds a
            // copy of dtPetrolPump so the grid does not share the table object itself.
            EnableControls(true);
            BindPetrolPumpData();
            DataTable dtPetrolPumpCopy = dtPetrolPump.Copy();
            dgvPetrolPump.DataSource = dtPetrolPumpCopy;
        }

        private void cmbPetrolPumpCity_CurrentChanged(object sender, EventArgs e)
        {
            // Switches the layout on whether a route name is chosen. With none, both kilometer
            // boxes are hidden, txtIniKm is moved onto txtFinalKm's spot, and the label reads
            // "Route Name :". Otherwise the saved position and both boxes come back.
            if (cmbPetrolPumpRouteName.Text.ToString() == "")
            {
                txtIniKm.Visible = false;
                if (savedIniKmLocation == null)
                    savedIniKmLocation = txtIniKm.Location;
                txtIniKm.Location = txtFinalKm.Location;
                txtFinalKm.Visible = false;
                lbl1.Text = "Route Name :";
                lbl1.Location = new System.Drawing.Point(65, 47);
            }
            else
            {
                if (savedIniKmLocation != null)
                    txtIniKm.Location = savedIniKmLocation.Value;
                txtIniKm.Visible = true;
                txtFinalKm.Visible = true;
                lbl1.Text = "Petrol Pump :";
                lbl1.Location = new System.Drawing.Point(71, 47);
            }
        }

        private void lblheader_Click(object sender, EventArgs e)
        {
            // Clicking the header label clears its text.
            lblheader.Text = "";
        }

        /// <summary>
        /// Handling DataError with an empty body stops the grid from showing its default error
        /// dialog when a cell value cannot be displayed or committed.
        /// </summary>
        private void dgvPetrolPump_DataError(object sender, DataGridViewDataErrorEventArgs e)
        { }

        private void chkisValidateAmt_CheckedChanged(object sender, EventArgs e)
        {
            // Copies the checkbox state into a shared static flag that code outside this form can
            // read.
            AppShared.isChecPetrolPumpValidation = chkisValidateAmt.Checked;
        }

        /// <summary>
        /// Invoice amount is rate times quantity, rounded to two decimals. For example, rate 102.5
        /// and quantity 20 give 2050. A blank rate clears itself and skips the calculation. A parse
        /// failure in the empty catch leaves the invoice amount as it was.
        /// </summary>
        private void txtAmount_TextChanged(object sender, EventArgs e)
        {
            try
            {
                if (txtPetrolPumpRate.Text.ToString().Trim() == "")
                {
                    txtPetrolPumpRate.Text = "";
                    return;
                }
                txtQty.Text = txtQty.Text.ToString().Trim() == "" ? "" : txtQty.Text.ToString().Trim();
                txtinvoiceamt.Text = Math.Round(float.Parse(txtPetrolPumpRate.Text.ToString()) * float.Parse(txtQty.Text.ToString()), 2).ToString();
            }
            catch
            {
            }
        }
    }
}
