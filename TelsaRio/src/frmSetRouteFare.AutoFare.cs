/*
 * Recomputes, filters and displays fares on the route-fare form. fncApplyAutoFare and
 * fncApplyNormalAutoFare each start from a fresh copy of a stored fare table and let
 * fncUpdateBusFare or fncUpdateNorBusFare fill it. They then add the per-vehicle adjustments typed
 * into text boxes and push the result back into their grid through fncPopulateControlColors.
 * Key-press handlers restrict what can be typed into fare text boxes and grid cells, and
 * fncFareTwoDecimalPoint attaches the digit filter and the end-of-edit marking only while a fare
 * column is being edited. The route time grid is loaded from the database and draws its disable
 * column as an image.
 */
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Builds the automatic fare table for dataGridView1 and redraws that grid from it.
        /// </summary>
        private void fncApplyAutoFare(DataTable dtbl)
        {
            // dtblAuto.Copy() gives a separate table, so the adjustments below never alter
            // dtblAuto and each call starts again from the same stored values.
            dtbl = fncUpdateBusFare(dataGridView1, dtblAuto.Copy(), ctlAutoFare, txtBus, AppConstants.BUS_IDEL, AppConstants.BUS_FREEZ);
            foreach (DataRow titi in dtbl.Rows)
            {
                // Only fares above zero get the matching text box's adjustment, so a zero fare
                // stays zero. Example: BUS_FARE 120 with textDGVBus1 holding 15 becomes 135.
                if (AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) > 0)
                    titi[AppConstants.BUS_FARE] = AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) + AppShared.ConvertToInt32(textDGVBus1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) > 0)
                    titi[AppConstants.MINI_FARE] = AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) + AppShared.ConvertToInt32(textDGVMini1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) > 0)
                    titi[AppConstants.PONI_FARE] = AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) + AppShared.ConvertToInt32(textDGVPonItsMitsu1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) > 0)
                    titi[AppConstants.S80_FARE] = AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) + AppShared.ConvertToInt32(textDGVS801.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) > 0)
                    titi[AppConstants.GA_FARE] = AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) + AppShared.ConvertToInt32(textDGVGA1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) > 0)
                    titi[AppConstants.BS_FARE] = AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) + AppShared.ConvertToInt32(textDGVBS1.Text);
                // These checks run after all six adjustments, so any fare still below zero,
                // whether it came that way from fncUpdateBusFare or fell below zero after its
                // adjustment, is replaced by GE_NULL_VAL.
                if (AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) < 0)
                    titi[AppConstants.BUS_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) < 0)
                    titi[AppConstants.MINI_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) < 0)
                    titi[AppConstants.PONI_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) < 0)
                    titi[AppConstants.S80_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) < 0)
                    titi[AppConstants.GA_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) < 0)
                    titi[AppConstants.BS_FARE] = AppConstants.GE_NULL_VAL;

                // Commits the row's edits so the table reaches fncPopulateControlColors with no
                // pending changes.
                dtbl.AcceptChanges();
            }

            // The third argument is true only when AppConstants.DISABLE converts to a nonzero
            // integer.
            fncPopulateControlColors(dataGridView1, dtbl, AppShared.ConvertToInt32(AppConstants.DISABLE) != 0);
        }

        /// <summary>
        /// Same steps as fncApplyAutoFare, for dataGridView3, using dtblNauto, ctlNorAutoFare,
        /// txtNorBus, the NBUS constants and the textNDGV adjustment boxes.
        /// </summary>
        private void fncApplyNormalAutoFare(DataTable dtbl)
        {
            // Copying dtblNauto keeps the stored normal table unchanged between calls.
            dtbl = fncUpdateNorBusFare(dataGridView3, dtblNauto.Copy(), ctlNorAutoFare, txtNorBus, AppConstants.NBUS_IDEL, AppConstants.NBUS_FREEZ);
            foreach (DataRow titi in dtbl.Rows)
            {
                // As in the automatic version, only positive fares are adjusted, and negatives are
                // replaced by GE_NULL_VAL afterwards.
                if (AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) > 0)
                    titi[AppConstants.BUS_FARE] = AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) + AppShared.ConvertToInt32(textNDGVBus1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) > 0)
                    titi[AppConstants.MINI_FARE] = AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) + AppShared.ConvertToInt32(textNDGVMini1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) > 0)
                    titi[AppConstants.PONI_FARE] = AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) + AppShared.ConvertToInt32(textNDGVPonItsMitsu1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) > 0)
                    titi[AppConstants.S80_FARE] = AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) + AppShared.ConvertToInt32(textNDGVS801.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) > 0)
                    titi[AppConstants.GA_FARE] = AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) + AppShared.ConvertToInt32(textNDGVGA1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) > 0)
                    titi[AppConstants.BS_FARE] = AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) + AppShared.ConvertToInt32(textNDGVBS1.Text);
                if (AppShared.ConvertToInt32(titi[AppConstants.BUS_FARE]) < 0)
                    titi[AppConstants.BUS_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.MINI_FARE]) < 0)
                    titi[AppConstants.MINI_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.PONI_FARE]) < 0)
                    titi[AppConstants.PONI_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.S80_FARE]) < 0)
                    titi[AppConstants.S80_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.GA_FARE]) < 0)
                    titi[AppConstants.GA_FARE] = AppConstants.GE_NULL_VAL;
                if (AppShared.ConvertToInt32(titi[AppConstants.BS_FARE]) < 0)
                    titi[AppConstants.BS_FARE] = AppConstants.GE_NULL_VAL;

                dtbl.AcceptChanges();
            }

            fncPopulateControlColors(dataGridView3, dtbl, AppShared.ConvertToInt32(AppConstants.DISABLE) != 0);


        }
        /// <summary>
        /// KeyPress filter for fare text boxes; control keys such as Backspace always pass through.
        /// </summary>
        private void fncFareDecimalOnly(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) == false)
            {
                // Builds the text as it would read with the key inserted at the caret, appends
                // DISABLE_FLAG, and tests that against regexFare. Example: typing 5 at position 1
                // of "12" tests "152" followed by DISABLE_FLAG. On no match, e.Handled is set from
                // whether DISABLE converts to a nonzero integer.
                if (false == regexFare.IsMatch(string.Concat((sender as TextBox).Text.Insert((sender as TextBox).SelectionStart, e.KeyChar.ToString()), AppConstants.DISABLE_FLAG)))
                    e.Handled = AppShared.ConvertToInt32(AppConstants.DISABLE) != 0;

                // Tests the text before this key is added, so the new MaxLength governs the
                // following keystrokes, not this one.
                if ((sender as TextBox).Text.Contains(AppConstants.NO_DECIMAL_POINT_1) || (sender as TextBox).Text.Contains(AppConstants.NO_DECIMAL_POINT_2))
                    (sender as TextBox).MaxLength = AppShared.ConvertToInt32(AppConstants.FARE_MAX_NO_DECIMAL_POINT_FIVE);
                else
                    (sender as TextBox).MaxLength = AppShared.ConvertToInt32(AppConstants.FARE_MAX_LEN);
            }
        }

        /// <summary>
        /// Handles EditingControlShowing for dgvNormal, dataGridView1, dataGridView3 and
        /// dgv_Backset, where the same editing control can be shown again for other cells.
        /// </summary>
        private void fncFareTwoDecimalPoint(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            // Removed first so the digit filter and the end-of-edit marking do not stack up on the
            // reused control and do not stay on columns outside the fare lists below.
            e.Control.KeyPress -= new KeyPressEventHandler(fncNumbersOnly);
            e.Control.Leave -= new EventHandler(fncOnEndEditing);

            // A grid is matched by comparing its Name with the sender's, and its current cell must
            // be in one of that grid's six listed columns; any other grid or column leaves the
            // control without the two handlers.
            if ((dgvNormal.Name == (sender as Control).Name && (dgvNormal.CurrentCell.ColumnIndex == NCOL_BUS_Normal1.Index || dgvNormal.CurrentCell.ColumnIndex == NCOL_MINI_Normal2.Index || dgvNormal.CurrentCell.ColumnIndex == NCOL_PONITSMITSU_Normal3.Index || dgvNormal.CurrentCell.ColumnIndex == NCOL_S80_Normal4.Index || dgvNormal.CurrentCell.ColumnIndex == NCOL_GAGS_Normal5.Index || dgvNormal.CurrentCell.ColumnIndex == NCOL_LASTCHANGE_NORMAL_FARE.Index)) ||
                (dataGridView1.Name == (sender as Control).Name && (dataGridView1.CurrentCell.ColumnIndex == COL_BUS_Deluxe.Index || dataGridView1.CurrentCell.ColumnIndex == COL_MINI_Deluxe.Index || dataGridView1.CurrentCell.ColumnIndex == COL_PONITSMITSU_Deluxe.Index || dataGridView1.CurrentCell.ColumnIndex == COL_S80_Deluxe.Index || dataGridView1.CurrentCell.ColumnIndex == COL_GAGS_Deluxe.Index || dataGridView1.CurrentCell.ColumnIndex == COL_BACKSET_Deluxe.Index)) ||
                (dataGridView3.Name == (sender as Control).Name && (dataGridView3.CurrentCell.ColumnIndex == NCOL_BUS_NORMAL2.Index || dataGridView3.CurrentCell.ColumnIndex == NCOL_MINI_NORMAL2.Index || dataGridView3.CurrentCell.ColumnIndex == NCOL_PONITSMITSU_NORMAL2.Index || dataGridView3.CurrentCell.ColumnIndex == NCOL_S80_NORMAL2.Index || dataGridView3.CurrentCell.ColumnIndex == NCOL_GAGS_NORMAL2.Index || dataGridView3.CurrentCell.ColumnIndex == NCOL_BS_NORMAL2.Index)) ||
                (dgv_Backset.Name == (sender as Control).Name && (dgv_Backset.CurrentCell.ColumnIndex == COL_BUS.Index ||
                                                                                          dgv_Backset.CurrentCell.ColumnIndex == COL_MINI.Index ||
                                                                                          dgv_Backset.CurrentCell.ColumnIndex == COL_PONITSMITSU.Index ||
                                                                                          dgv_Backset.CurrentCell.ColumnIndex == COL_S80.Index ||
                                                                                          dgv_Backset.CurrentCell.ColumnIndex == COL_GAGS.Index ||
                                                                                          dgv_Backset.CurrentCell.ColumnIndex == COL_BS.Index)))
            {

                // The cast gives null when the editing control is not a TextBox, and then no
                // handler is attached.
                TextBox tb = e.Control as TextBox;
                if (tb != null)
                {
                    // fncNumbersOnly accepts only digits and control keys, so a decimal point
                    // cannot be typed into these cells.
                    tb.KeyPress += new KeyPressEventHandler(fncNumbersOnly);
                    // On Leave, fncOnEndEditing marks the current row as changed automatically.
                    tb.Leave += new EventHandler(fncOnEndEditing);
                }
            }
        }

        /// <summary>
        /// Marks the current row's last-change cell as AUTOMATIC. Which grid gets the mark depends
        /// on the selected tab: the automatic grid (dataGridView1) or the normal automatic grid
        /// (dataGridView3), the grid edited there.
        /// </summary>
        private void fncOnEndEditing(object sender, EventArgs e)
        {
            // Any exception, such as one raised when the selected tab or grid has no current row,
            // is shown as a message box instead of leaving the Leave handler.
            try
            {
                if (tabFareSetting.SelectedTab.Name == tabAutomatic.Name)
                    dataGridView1.CurrentRow.Cells[COL_LASTCHANGE_UD.Index].Value = AppShared.AUTOMATIC;
                else if (tabFareSetting.SelectedTab.Name == tabNorAuto.Name)
                    dataGridView3.CurrentRow.Cells[COL_LASTCHANGE_UD.Index].Value = AppShared.AUTOMATIC;

            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.Message);
            }
        }
        /// <summary>
        /// KeyPress filter that passes control keys and digits. Every other key gets e.Handled from
        /// whether DISABLE converts to a nonzero integer.
        /// </summary>
        private void fncNumbersOnly(object sender, KeyPressEventArgs e)
        {
            if (char.IsControl(e.KeyChar) == false)
            {
                if (char.IsDigit(e.KeyChar) == false)
                    e.Handled = AppShared.ConvertToInt32(AppConstants.DISABLE) != 0;
            }
        }


        /// <summary>
        /// Fills dataGridView2 with the time details of the given route.
        /// </summary>
        private void fncLoadRouteTimeDetail(int routeID)
        {
            DataTable dtbl = ITSDatabase.FetchRouteTimeDetail(routeID);
            // Passes true when AppConstants.ENABLE converts to a nonzero integer.
            fncPopulateControlColors(dataGridView2, dtbl, AppShared.ConvertToInt32(AppConstants.ENABLE) != 0);
        }

        private void dataGridView2_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Rows below GE_ZERO (the header row) are left unformatted; the first data row, index
            // zero, is formatted too.
            if (e.RowIndex >= AppConstants.GE_ZERO)
            {
                // Only the disable column is changed; every other cell keeps its normal
                // formatting.
                if (e.ColumnIndex == COL_DISABLE.Index)
                {
                    // Reads the cell's stored value from the grid instead of e.Value, turning it
                    // into a string through SafeString before comparing.
                    String strDisableFlag = AppShared.SafeString(dataGridView2[COL_DISABLE.Index, e.RowIndex].Value);

                    // Only the displayed value becomes the image: green_acti when the flag equals
                    // DISABLE_FLAG, red_acti for any other value. The cell's stored value is
                    // unchanged.
                    if (strDisableFlag == AppConstants.DISABLE_FLAG)
                        e.Value = Properties.Resources.green_acti;
                    else
                        e.Value = Properties.Resources.red_acti;

                }
            }
        }
    }
}
