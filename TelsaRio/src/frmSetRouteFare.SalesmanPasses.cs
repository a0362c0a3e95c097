/*
 * Manages the fare setup grids on the route fare form for the monthly pass, e-pass and salesman
 * trip views. Each link handler shows the loading panel, switches the view through
 * Ape_SetMonthlyPass, fills a from combo and a to combo from copies of one fare table, selects
 * index 1 in both and loads that table into the view's grid. FilterLoadGridView narrows a copy of
 * a table by the from and to selections in two separate passes and reloads the grid; the salesman
 * combo handler depends on it. The focus handler resets the colors of the sender and of a paired
 * station control, and all coloring goes through Ape_TxtBxGetFocus.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        #region Events
        #region TextBox
        /// <summary>
        /// Despite its name this handler only ever passes "OFF", so it resets colors rather than
        /// highlighting. The sender is cast to TextBox, and its name with the last five characters
        /// removed is compared with three group prefixes. Any sender that matches none of them
        /// falls through to the final branch.
        /// </summary>
        private void TxtBxGotFocus_BackColor(object sender, EventArgs e)
        {
            if ((sender as TextBox).Name.Remove((sender as TextBox).Name.Length - 5, 5) == "cboMPassSt")
            {
                // The paired station control is reset only when this group's grid has rows; the
                // sender itself is still reset at the end.
                if (gvwFareSetupMonthly.RowCount > 0)
                {
                    if ((sender as TextBox).Name == "cboMPassStFromzone1")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation1, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassStFromzone2")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation2, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassStFromzone3")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation3, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassStFromzone4")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation4, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassStFromzone5")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation5, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassStFromzone6")
                    { Ape_TxtBxGetFocus(cboMPassStFromStation6, "OFF"); }
                }
            }
            else if ((sender as TextBox).Name.Remove((sender as TextBox).Name.Length - 5, 5) == "cboMPassDr")
            {
                if (gvwFareSetupEPPass.RowCount > 0)
                {
                    if ((sender as TextBox).Name == "cboMPassDrFromzone1")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation1, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassDrFromzone2")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation2, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassDrFromzone3")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation3, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassDrFromzone4")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation4, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassDrFromzone5")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation5, "OFF"); }
                    else if ((sender as TextBox).Name == "cboMPassDrFromzone6")
                    { Ape_TxtBxGetFocus(cboMPassDrFromStation6, "OFF"); }
                }
            }
            else if ((sender as TextBox).Name.Remove((sender as TextBox).Name.Length - 5, 5) == "cboEPassSt")
            {
                // In both EPass groups the pairing runs in reverse: zone1 goes with Station9 and
                // zone6 with Station4.
                if (gvwFareSetupMonthlySalesman.RowCount > 0)
                {
                    if ((sender as TextBox).Name == "cboEPassStFromzone1")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation9, "OFF"); }
                    else if ((sender as TextBox).Name == "cboEPassStFromzone2")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation8, "OFF"); }
                    else if ((sender as TextBox).Name == "cboEPassStFromzone3")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation7, "OFF"); }
                    else if ((sender as TextBox).Name == "cboEPassStFromzone4")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation6, "OFF"); }
                    else if ((sender as TextBox).Name == "cboEPassStFromzone5")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation5, "OFF"); }
                    else if ((sender as TextBox).Name == "cboEPassStFromzone6")
                    { Ape_TxtBxGetFocus(cboEPassStFromStation4, "OFF"); }
                }
            }
            else if (gvwFareSetup.RowCount > 0)
            {
                if ((sender as TextBox).Name == "cboEPassDrFromzone1")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation9, "OFF"); }
                else if ((sender as TextBox).Name == "cboEPassDrFromzone2")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation8, "OFF"); }
                else if ((sender as TextBox).Name == "cboEPassDrFromzone3")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation7, "OFF"); }
                else if ((sender as TextBox).Name == "cboEPassDrFromzone4")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation6, "OFF"); }
                else if ((sender as TextBox).Name == "cboEPassDrFromzone5")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation5, "OFF"); }
                else if ((sender as TextBox).Name == "cboEPassDrFromzone6")
                { Ape_TxtBxGetFocus(cboEPassDrFromStation4, "OFF"); }
            }
            // This step runs for every sender, whichever branch was taken and whether or not a
            // grid had rows.
            Ape_TxtBxGetFocus(sender, "OFF");
        }
        /// <summary>
        /// "ON" gives Wheat on Black, or WhiteSmoke on Black for a ComboBox. "OFF" gives WhiteSmoke
        /// on Black and also restores the default cursor. Any other string leaves both colors at
        /// the default Color value.
        /// </summary>
        private void Ape_TxtBxGetFocus(object _txtBx, string _getFocus)
        {
            try
            {
                Control _control = _txtBx as Control;
                Color _backColor = new Color(), _foreColor = new Color();

                if (_getFocus == "ON")
                {
                    _backColor = Color.Wheat;
                    _foreColor = Color.Black;
                    if (_control is ComboBox)
                    {
                        _backColor = Color.WhiteSmoke;
                        _foreColor = Color.Black;
                    }
                }
                else if (_getFocus == "OFF") // OFF..
                {
                    this.Cursor = Cursors.Default;
                    _backColor = Color.WhiteSmoke;
                    _foreColor = Color.Black;
                }

                // A grid column is not a Control, so the cast above yields null for it, and its
                // colors are set through DefaultCellStyle instead.
                if (_txtBx is DataGridViewTextBoxColumn)
                {
                    DataGridViewTextBoxColumn DgvCol = (_txtBx as DataGridViewTextBoxColumn);
                    DgvCol.DefaultCellStyle.BackColor = _backColor;
                    DgvCol.DefaultCellStyle.ForeColor = _foreColor;
                }
                else
                {
                    // With a null or non-control argument this line throws, and the empty catch
                    // below turns the whole call into a no-op.
                    _control.BackColor = _backColor;
                    _control.ForeColor = _foreColor;
                }
            }
            catch
            { }
        }
        #endregion

        /// <summary>
        /// Works on a copy so the caller's table and its DefaultView are untouched. A selected
        /// value of "0" or "" skips that filter. For example, a from value of 3 with a to value of
        /// 0 keeps only the rows where the from column equals '3'. The result is loaded into the
        /// grid and returned.
        /// </summary>
        DataTable FilterLoadGridView(DataGridView _dgv, DataTable dtDataSource
            , ComboBox _cboF, ComboBox _cboT, string _cBoxZtoS, string _cBoxStoZ)
        {
            DataTable _dt = dtDataSource.Copy();
            try
            {
                if (_dt.Rows.Count > 0)
                {
                    #region cbo #1 from zone..
                    // A null SelectedValue throws here; the catch then returns the unfiltered copy
                    // without reloading the grid.
                    if ((_cboF as ComboBox).SelectedValue.ToString() != "0")
                    {
                        if ((_cboF as ComboBox).SelectedValue.ToString() != "")
                        {
                            List<char> _chars = (_cboF as ComboBox).SelectedValue.ToString().ToList();
                            // The value is quoted, so the match is a string comparison on the
                            // named column.
                            _dt.DefaultView.RowFilter = _cBoxZtoS + " = '" + (_cboF as ComboBox).SelectedValue + "'";
                        }
                    }
                    #endregion
                }

                // ToTable materializes the first filter into a new table, so the second RowFilter
                // narrows these rows instead of replacing the first condition.
                _dt = _dt.DefaultView.ToTable();
                if (_dt.Rows.Count > 0)
                {
                    #region cbo #2 to zone..
                    if ((_cboT as ComboBox).SelectedValue.ToString() != "0")
                    {
                        if ((_cboT as ComboBox).SelectedValue.ToString() != "")
                        {
                            _dt.DefaultView.RowFilter = _cBoxStoZ + " = '" + (_cboT as ComboBox).SelectedValue + "'";
                        }
                    }
                    #endregion
                }

                // This line runs even when the to filter was skipped, so the returned table is
                // always a fresh table rather than the copy made at the start.
                _dt = _dt.DefaultView.ToTable();

                InputLoadGridView(_dgv, _dt, true);
            }
            catch
            { }
            // Whatever table has been built so far is returned, even after an exception.
            return _dt;
        }
        #region ComboBox
        /// <summary>
        /// The returned table is discarded; only the grid reload matters. Both salesman combos are
        /// read, so the grid reflects the from and to zones together.
        /// </summary>
        private void cboSalesMan_SelectedIndexChanged(object sender, EventArgs e)
        {
            DataTable _dt = FilterLoadGridView(gvwFareSetupMonthlySalesman, dtRouteFare.Copy()
                , cboSalesMan, cboAkoSalesMan, "FROMZONE", "TOZONE");
        }
        /// <summary>
        /// Reloads from a copy so the stored dtFareSetup is not changed by the load.
        /// </summary>
        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadFareSetup(dtFareSetup.Copy());
        }
        #endregion

        #region Monthly Pass..
        #region Events
        /// <summary>
        /// If either combo has fewer than two items, setting index 1 throws. The message is then
        /// shown and the loading panel stays visible, because the hide step is skipped.
        /// </summary>
        private void lnkSetMonthlyPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                pnlLoading.Visible = true;
                Ape_SetMonthlyPass("Monthly");
                // Each combo gets its own copy of the fare table, so the two bindings do not share
                // one table.
                Ape_CboBox(cboMPass, dtMonthlyPassFare.Copy(), "From Station", "FROM_ID", "FROM_NAME");
                Ape_CboBox(cboAkoPass, dtMonthlyPassFare.Copy(), "To Station", "TO_ID", "TO_NAME");

                cboMPass.SelectedIndex = 1;
                cboAkoPass.SelectedIndex = 1;

                // The grid gets the whole fare table, not a result filtered by the selections just
                // made.
                InputLoadGridView(gvwFareSetupMonthly, dtMonthlyPassFare.Copy(), true);
                pnlLoading.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #endregion

        #region e-Pass..
        #region Events
        /// <summary>
        /// Follows the same steps as the monthly pass link, using the e-pass combos, table and
        /// grid.
        /// </summary>
        private void lnkSetEPPass_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                pnlLoading.Visible = true;
                Ape_SetMonthlyPass("EPPass");
                Ape_CboBox(cboEPPass, dtEPPassFare.Copy(), "From Station", "FROM_ID", "FROM_NAME");
                Ape_CboBox(cboAkoEPPass, dtEPPassFare.Copy(), "To Station", "TO_ID", "TO_NAME");

                // This throws when either combo has fewer than two items, and the panel then stays
                // visible.
                cboEPPass.SelectedIndex = 1;
                cboAkoEPPass.SelectedIndex = 1;

                InputLoadGridView(gvwFareSetupEPPass, dtEPPassFare.Copy(), true);
                pnlLoading.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #endregion

        #region Sales Man Trip..
        #region Events
        /// <summary>
        /// Fills the combos with Ape_CboBoxZone from zone columns instead of the station columns
        /// used by the other two views.
        /// </summary>
        private void lnkSalesmanTrips_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                pnlLoading.Visible = true;
                Ape_SetMonthlyPass("SalesmanTrips");
                Ape_CboBoxZone(cboSalesMan, dtRouteFare.Copy(), "FROM_ID", "FROMZONE", "");
                Ape_CboBoxZone(cboAkoSalesMan, dtRouteFare.Copy(), "TO_ID", "TOZONE", "");

                // These lines set the salesman combos that were loaded just above.
                cboSalesMan.SelectedIndex = 1;
                cboAkoSalesMan.SelectedIndex = 1;

                // This passes dtRouteFare itself rather than a copy, and it comes after the
                // selections, so the grid ends up showing every row whatever the combos triggered.
                InputLoadGridView(gvwFareSetupMonthlySalesman, dtRouteFare, true);
                pnlLoading.Visible = false;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
        }
        #endregion
        #endregion
        #endregion
    }
}
