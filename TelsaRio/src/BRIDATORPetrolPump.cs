/*
 * Supports the fuel-entry form. AddNewRow clears the entry fields for a new record and fills the
 * bus, city, pump and route pickers from shared AppShared tables. It does this through two bind
 * helpers, which add a "--Select--" placeholder row before binding. objectcolor picks colours for
 * the active theme and then spreads them to the other buttons, the combos, the grid and every
 * Label found by the recursive GetAll search. Hex colour strings go through a parser that falls
 * back to black.
 */
using System;
using System.Web;
using System.Data;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;

using System.Collections.Generic;
using System.Drawing.Drawing2D;
using Brushes = System.Drawing.Brushes;
using Size = System.Drawing.Size;
using Point = System.Drawing.Point;
using ListBox = System.Windows.Forms.ListBox;
using MessageBox = System.Windows.Forms.MessageBox;
using TextBox = System.Windows.Forms.TextBox;
using CheckBox = System.Windows.Forms.CheckBox;
using ComboBox = System.Windows.Forms.ComboBox;
using DateTimePicker = System.Windows.Forms.DateTimePicker;
using GroupBox = System.Windows.Forms.GroupBox;
using Label = System.Windows.Forms.Label;
using TabControl = System.Windows.Forms.TabControl;
using TabPage = System.Windows.Forms.TabPage;
using Button = System.Windows.Forms.Button;
using Timer = System.Windows.Forms.Timer;

using System.Net.Mail;
using System.Collections;

namespace TelsaRio
{
    public partial class ITSPetrolPump : Form
    {
        /// <summary>
        /// Resets the form to new-record mode and rebinds the pickers from the shared tables; the
        /// fields are reset even when no pump rows exist.
        /// </summary>
        private void AddNewRow()
        {           
            if (AppShared.dtPetrolPump.Rows.Count > 0)
            {
                // The pump and pump-city pickers are rebound only when pump rows exist and
                // installer mode is off; otherwise they keep whatever source they already had.
                if (!isInstallerMode)
                {
                    globalfunctionComboBind(cboPetrolPump, AppShared.dtPetrolPump.Copy(), "Loc_Nm", "Loc_ID", "");
                    globalfunctionDataTableBind(colPump, AppShared.dtPetrolPump.Copy(), "Loc_Nm", "Loc_ID", "");
                    // The distinct city list is built once and cached in AppShared, and later
                    // calls reuse it while it has rows. For example, three pumps spread over two
                    // cities give a two-row table.
                    if (AppShared.dtDistinctPumpCity.Rows.Count == 0)
                    {
                        string[] groupingColumns = { "CityName", "City_Id" };
                        AppShared.dtDistinctPumpCity = AppShared.dtPetrolPump.DefaultView.ToTable(true, groupingColumns);
                    }
                    globalfunctionDataTableBind(colCity, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", ""); 
                    globalfunctionComboBind(cboPetrolPumpCity, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", "");
                }
            }
            globalfunctionComboBind(cboBusNumber, AppShared.dttxtBusNumber.Copy(), "Bus_NO", "Bus_Id", "");
            // No value column is given, so this takes the helper's single-column path, and the
            // placeholder row is appended after the cities instead of being sorted in.
            globalfunctionComboBind(cboCity, dtCity, "CityName", "", "");
            if (AppShared.dtPetrolPumpRoute.Rows.Count != 0)
            {
                // With no route rows this combo keeps its earlier data source.
                globalfunctionComboBind(cboPetrolPumpRoute, AppShared.dtPetrolPumpRoute.Copy(), "Loc_Nm", "", "");
            }
            lblPort.Visible = AppShared.Petrol_Port_Enable == 1 ? true : false;
            // Because that placeholder goes last, index 0 picks the first city from dtCity rather
            // than "--Select--".
            cboCity.SelectedIndex = 0;
            picRotation.Visible = AppShared.User_Mode == 1 ? true : false;
            picRotation.Image = Properties.Resources.bigrotation2;
            txtRate.Text = AppShared.Diesel_Rate.ToString();
            cboPetrolPump.Enabled = true;
            c09f37c6e62ada3f1fdf73cbbdbb3308c.Text = "";
            txtTrip.Text = "1";
            c358511ed7d67375bfbba6fe180ce101c.Text = "";
            cff042861e68966b22a31f035e512c37b.Text = "";
            txtTripDiff.Text = "";
            txtFuelBillNo.Text = "";
            txtFuelLiters.Text = "";
            txtFuelAmount.Text = "";
            txtAverage.Text = "0";
            btnSaveEntry.Text = "Save";
            txtDriverName.Text = "";
            txtRouteRemarks.Text = "";
            // The save button's Tag marks the form as being in new-record mode, alongside its
            // "Save" caption.
            btnSaveEntry.Tag = "New";
            cboBusNumber.Tag = "0";
            cboBusNumber.Focus();
            // Only the date part of the bill date is kept, so any time of day is dropped.
            ScheduleDate = dtpBillDate.Value.Date;
        }

        #region "User defined functions."

        /// <summary>
        /// Despite the names, valueMem is the column shown to the user and disMem is the value
        /// column; filterCol, when not empty, is a DataView RowFilter expression.
        /// </summary>
        private void globalfunctionComboBind(ComboBox cmbbox, DataTable dt, string valueMem, string disMem, string filterCol)
        {
            try
            {
                if (filterCol != "")
                {
                    // The filter is set on the caller's own DefaultView, so it stays on the passed
                    // table after this returns.
                    dt.DefaultView.RowFilter = filterCol;
                    dt = dt.DefaultView.ToTable();
                }
                if (disMem != "")
                {
                    // Distinct on the (value, display) pair, so rows repeating the same pair
                    // collapse to one entry.
                    dt = dt.DefaultView.ToTable(true, new string[] { disMem, valueMem });

                    DataRow dr = dt.NewRow();
                    // The placeholder carries 0 as its value and "--Select--" as its text.
                    dr["" + disMem + ""] = 0;
                    dr["" + valueMem + ""] = "--Select--";
                    dt.Rows.Add(dr);
                    // Sorting on the display column places the placeholder among the names by the
                    // view's string ordering, not necessarily first.
                    dt.DefaultView.Sort = valueMem;
                    dt = dt.DefaultView.ToTable();
                }
                else
                {
                    // Single display column without distinct, so duplicate names stay as separate
                    // items.
                    dt = dt.DefaultView.ToTable(false, valueMem);

                    // Compares the control's Name property; a combo named "cmbbusno" gets no
                    // placeholder row.
                    if (cmbbox.Name.ToString() != "cmbbusno")
                    {
                        DataRow dr = dt.NewRow();
                        dr["" + valueMem + ""] = "--Select--";
                        dt.Rows.Add(dr);
                    }
                }

                cmbbox.DataSource = dt;
                cmbbox.DisplayMember = valueMem;
                if (disMem != "")
                {
                    cmbbox.ValueMember = disMem;
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed, so the combo may keep its earlier binding.
                AppShared.SetErrorLog("Petrol Pump :-" + ex.ToString());
            }
        }

        /// <summary>
        /// Grid-column version of the combo binder: rows are not made distinct, the placeholder is
        /// always added, disMem must name an existing column, and exceptions are not caught.
        /// </summary>
        private void globalfunctionDataTableBind(DataGridViewComboBoxColumn cmbbox, DataTable dt, string valueMem, string disMem, string filterCol)
        {
            if (filterCol != "")
            {
                dt.DefaultView.RowFilter = filterCol;
                dt = dt.DefaultView.ToTable();
            }

            dt = dt.DefaultView.ToTable(false, new string[] { disMem, valueMem });

            DataRow dr = dt.NewRow();
            dr["" + disMem + ""] = 0;
            dr["" + valueMem + ""] = "--Select--";
            dt.Rows.Add(dr);
            dt.DefaultView.Sort = valueMem;
            // Sorted by display text as in the combo helper, then materialised so the grid column
            // gets a plain table.
            dt = dt.DefaultView.ToTable();


            cmbbox.DataSource = dt;
            cmbbox.DisplayMember = valueMem;
            cmbbox.ValueMember = disMem;
        }

        /// <summary>
        /// Applies the active theme's colours; a theme not listed below changes nothing here and
        /// only the shared block at the end runs.
        /// </summary>
        private void objectcolor()
        {
            if (SyteVel.ThemeID == (int)FormLayout.Black)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#000000");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Yellow;
                btnSaveEntry.BackColor = AppShared.SearchBackColor;
                btnSaveEntry.ForeColor = Color.White;

                dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                dgvFuelDetails.RowsDefaultCellStyle.ForeColor = Color.Black;
                dgvFuelDetails.BackgroundColor = BRIDATORPetrolPumpColor("#878787");
                cboBusNumber.BackColor = Color.White;
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlackGreen)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#433e4a");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.GreenYellow;
                btnSaveEntry.BackColor = Color.Black;
                btnSaveEntry.ForeColor = Color.White;
                cboBusNumber.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                dgvFuelDetails.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                dgvFuelDetails.BackgroundColor = Color.Black;
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlueYellow)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#adc7e5");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Yellow;
                btnSaveEntry.BackColor = AppShared.SearchBackColor;
                btnSaveEntry.ForeColor = Color.White;
                cboBusNumber.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                dgvFuelDetails.RowsDefaultCellStyle.ForeColor = Color.Black;
                dgvFuelDetails.BackgroundColor = BRIDATORPetrolPumpColor("#85aeb2");
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlue || SyteVel.ThemeID == (int)FormLayout.LightBlue_Grid || SyteVel.ThemeID == (int)FormLayout.LightGreen ||
                     SyteVel.ThemeID == (int)FormLayout.LightGreen_Grid || SyteVel.ThemeID == (int)FormLayout.LightOrange || SyteVel.ThemeID == (int)FormLayout.LightOrange_Grid)
            {
                this.BackColor = AppShared.SearchBackColor;
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.White;
                btnSaveEntry.BackColor = AppShared.SearchBackColor;
                btnSaveEntry.ForeColor = Color.White;

                // These btnHide and chkSelectAll settings are overwritten by the shared block
                // below, which copies from the save button.
                btnHide.ForeColor = btnSaveEntry.ForeColor;
                chkSelectAll.ForeColor = btnSaveEntry.ForeColor;
                cboBusNumber.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                dgvFuelDetails.RowsDefaultCellStyle.ForeColor = Color.Black;
                dgvFuelDetails.BackgroundColor = BRIDATORPetrolPumpColor("#eee4e1");

            }

            else if (SyteVel.ThemeID == (int)FormLayout.Gray)
            {
                this.BackColor = AppShared.SearchBackColor;
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Black;
                btnSaveEntry.BackColor = AppShared.SearchBackColor;
                btnHide.BackColor = AppShared.SearchBackColor;
                chkSelectAll.BackColor = btnHide.BackColor;
                btnSaveEntry.ForeColor = Color.Black;
                cboBusNumber.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                dgvFuelDetails.RowsDefaultCellStyle.ForeColor = Color.Black;
                dgvFuelDetails.BackgroundColor = BRIDATORPetrolPumpColor("#eee4e1");
            }

            // The shared block derives the other buttons from the save button and the combos from
            // the bus-number combo, so each theme branch only needs to set those two.
            btnReport.BackColor = btnSaveEntry.BackColor;
            btnReport.ForeColor = btnSaveEntry.ForeColor;
            btnRefresh.BackColor = btnSaveEntry.BackColor;
            btnRefresh.ForeColor = btnSaveEntry.ForeColor;
            btnHide.BackColor = btnSaveEntry.BackColor;
            btnHide.ForeColor = btnSaveEntry.ForeColor;
            chkSelectAll.BackColor = btnSaveEntry.BackColor;
            chkSelectAll.ForeColor = btnSaveEntry.ForeColor;
            cboBusNumber.BackColor = cboBusNumber.BackColor;
            cboPetrolPumpCity.BackColor = cboBusNumber.BackColor;
            cboPetrolPump.BackColor = cboBusNumber.BackColor;
            cboPetrolPumpRoute.BackColor = cboBusNumber.BackColor;
            cboCity.BackColor = cboBusNumber.BackColor;

            dgvFuelDetails.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
            // This replaces the header fore colour set in each theme branch with the label colour
            // of that theme.
            dgvFuelDetails.ColumnHeadersDefaultCellStyle.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;
            dgvFuelDetails.RowsDefaultCellStyle.BackColor = dgvFuelDetails.BackgroundColor;
            // The selection background equals the grid background, so a selected row stands out
            // only by its red text.
            dgvFuelDetails.RowsDefaultCellStyle.SelectionBackColor = dgvFuelDetails.BackgroundColor;
            dgvFuelDetails.RowsDefaultCellStyle.SelectionForeColor = Color.Red;

            chkCheckKM.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;

            // Every Label at any nesting depth gets the theme's label colour.
            foreach (Control item in GetAll(this, typeof(Label)))
            {
                item.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;
            }
        }

        /// <summary>
        /// Recursively collects descendants before direct children and filters them lazily, so the
        /// tree is walked each time the result is enumerated.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }


        /// <summary>
        /// Parses a hex colour such as "#433e4a" or "433e4a" through ColorConverter.
        /// </summary>
        private Color BRIDATORPetrolPumpColor(string colorhex)
        {
            ColorConverter cc = new ColorConverter();
            Color col = new Color();
            col = Color.Black;
            try
            {
                if (AppShared.SafeString(colorhex) != "")
                {
                    // All '#' characters are removed and one is put back, so input with or without
                    // the prefix parses the same way.
                    colorhex = colorhex.Replace("#", "");
                    col = (Color)cc.ConvertFromString("#" + colorhex);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Pet_Pump-" + ex.ToString());
            }
            // Black is returned when the string is empty per SafeString or when parsing throws,
            // after the error is logged.
            return col;
        }

        #endregion "User defined functions."
    }
}
