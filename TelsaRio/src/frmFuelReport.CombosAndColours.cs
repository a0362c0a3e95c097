/*
 * Fills and live-filters the report's filter combo boxes from shared DataTables, and applies the
 * selected colour theme to the form's controls. FillCombo binds a distinct, sorted list with an
 * added STR_ALL row (and, for most value-less combos, a trailing total row). ComboKeyPress builds
 * the search text in txtSearch from typed keys and hands each combo's data to RecentDataFilter, or
 * reloads the full list through FillCombo on Backspace. AppColor picks base colours per theme and
 * copies them to the related buttons, combos and labels. It uses GetAll to reach nested labels and
 * ColorFromHex to parse colour strings.
 */
#region Using...
using TelsaRio.Properties;
using CALROTIA;
using CALROTIA.CodeHelpers;
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
#endregion
namespace TelsaRio
{
    public partial class frmFuelReport : Form
    {
        #region Fill Combo
        /// <summary>
        /// This procedure is fill combo box based on distinct column value of data table
        /// </summary>
        /// <param name="cmbCombo">Combo Box Name to be load</param>
        /// <param name="dt">Data Table from where to load</param>
        /// <param name="ValueMember">Value Member of Combo</param>
        /// <param name="DisplayMember">Display Member of Combo</param>
        /// <param name="Filter">Filter To Apply On Data Table Before Bind</param>
        private void FillCombo(ComboBox cmbCombo, DataTable dt, string DisplayMember, string ValueMember, string Filter)
        {
            // A non-empty filter is applied to the passed table's DefaultView before anything
            // else. The keypress callers here pass a Copy(), so the shared source table's view is
            // left as it was.
            if (Filter != "")
            {
                dt.DefaultView.RowFilter = Filter;
                dt = dt.DefaultView.ToTable();
            }
            if (ValueMember != "")
            {
                // ToTable(true, ...) keeps only distinct value/display pairs. For example, rows A,
                // A and B become A and B before the STR_ALL row with an empty value is added.
                dt = dt.DefaultView.ToTable(true, ValueMember, DisplayMember);
                DataRow dr = dt.NewRow();
                dr[ValueMember] = "";
                dr[DisplayMember] = STR_ALL;
                dt.Rows.Add(dr);
                // The STR_ALL row is sorted together with the real rows by display text, so its
                // position depends on that sort.
                dt.DefaultView.Sort = DisplayMember;
                dt = dt.DefaultView.ToTable();
            }
            else
            {
                dt = dt.DefaultView.ToTable(true, DisplayMember);
                // The bus-employee combo gets no STR_ALL or total rows. It is bound to the plain
                // distinct list.
                if (cmbCombo.Name.ToString() != CMB_BUS_EMPLOYEE)
                {
                    DataRow dr = dt.NewRow();
                    dr[DisplayMember] = STR_ALL;
                    dt.Rows.Add(dr);
                    // The total row is added only after this sort and the ToTable that follows, so
                    // it stays as the last item.
                    dt.DefaultView.Sort = EvraTia.ROUTE;
                    dt = dt.DefaultView.ToTable();
                    DataRow dr1 = dt.NewRow();
                    dr1[DisplayMember] = AppShared.STR_TOTAL;
                    dt.Rows.Add(dr1);
                }
            }

            // DataSource is set before DisplayMember and ValueMember. The member names must match
            // columns of the table that was just built.
            cmbCombo.DataSource = dt;
            cmbCombo.DisplayMember = DisplayMember;
            if (ValueMember != "")
            {
                cmbCombo.ValueMember = ValueMember;
            }
        }
        #endregion
        #region Combo Keypress
        /// <summary>
        /// This procedure used to fill combo box data in realtime
        /// </summary>
        /// <param name="cmbCombo">Combo Box Name to be load</param>
        /// <param name="e">Key press Event Value</param>
        private void ComboKeyPress(ComboBox cmbCombo, KeyPressEventArgs e)
        {
            // The drop-down height is reset on every key press, before any filtering.
            cmbCombo.MaxDropDownItems = EvraTia.ADDINT;
            //Convert the entered key to an integer
            int KeyEntry = System.Convert.ToInt32(e.KeyChar);
            try
            {
                string sComboName = cmbCombo.Name.ToString().ToUpper();
                // Letters, digits and number pad keys go into the search text.
                // Backspace is handled by the branch further down.
                if (((KeyEntry >= Convert.ToInt32(Keys.A)) && (KeyEntry <= Convert.ToInt32(Keys.Z))) ||
                    ((KeyEntry >= Convert.ToInt32('a')) && (KeyEntry <= Convert.ToInt32('z'))) ||
                    ((KeyEntry >= Convert.ToInt32(Keys.D0)) && (KeyEntry <= Convert.ToInt32(Keys.D9))) ||
                    ((KeyEntry >= Convert.ToInt32(Keys.NumPad0)) && (KeyEntry <= Convert.ToInt32(Keys.NumPad9))))
                {
                    // Each accepted key is appended as a character, so the search
                    // text grows on every accepted key.
                    txtSearch.Text = txtSearch.Text + e.KeyChar;
                    // Which combo fired is found by comparing its upper-cased Name with each CMB_
                    // constant. A combo matching none of them leaves the list unchanged, though
                    // the key is still added to txtSearch.
                    if (txtSearch.Text.Trim() != "")
                    {
                        if (sComboName == CMB_BUS_NO.ToUpper())
                        {
                            // Each branch passes a Copy() of its shared table, so RowFilter
                            // changes inside RecentDataFilter stay off the shared table's view.
                            RecentDataFilter(AppShared.dttxtBusNumber.Copy(), cmbBusNo, AppShared.BUS_NO, STR_BUS_NO, STR_BUSNO);
                        }
                        else if (sComboName == CMB_PETROL_PUMP.ToUpper())
                        {
                            RecentDataFilter(AppShared.dtPetrolPump.Copy(), cmbFuelShop, STR_PUMP_NAME, STR_PUMP_ID, STR_PUMPFILTER);
                        }
                        else if (sComboName == CMB_DISTINCT_CITY.ToUpper())
                        {
                            RecentDataFilter(AppShared.dtDistinctPumpCity.Copy(), cmbCity, CITY_NAME, STR_CITYNAME, STR_DISTINCTCITY);
                        }
                        else if (sComboName == CMB_ROUTE.ToUpper())
                        {
                            RecentDataFilter(AppShared.dtPetrolPumpRoute.Copy(), cmbRoute, EvraTia.ROUTE, "", STR_ROUTEFILTER);
                        }
                        else if (sComboName == CMB_BUS_EMPLOYEE.ToUpper())
                        {
                            RecentDataFilter(dtOutPutReport.Copy(), cmbBusEmployee, STR_USERID, "", BUS_EMPLOYEE_FILTER);
                        }
                    }
                }
                else if (KeyEntry == Convert.ToInt32(Keys.Back))
                {
                    // Backspace clears the whole search text, not just one character, and reloads
                    // the unfiltered list with the STR_ALL (and total) rows.
                    txtSearch.Text = "";
                    if (sComboName == CMB_BUS_NO.ToUpper())
                    {
                        FillCombo(cmbBusNo, AppShared.dttxtBusNumber.Copy(), AppShared.BUS_NO, STR_BUS_NO, "");
                    }
                    else if (sComboName == CMB_PETROL_PUMP.ToUpper())
                    {
                        FillCombo(cmbFuelShop, AppShared.dtPetrolPump.Copy(), STR_PUMP_NAME, STR_PUMP_ID, "");
                    }
                    else if (sComboName == CMB_DISTINCT_CITY.ToUpper())
                    {
                        FillCombo(cmbCity, AppShared.dtDistinctPumpCity.Copy(), CITY_NAME, STR_CITYNAME, "");
                    }
                    else if (sComboName == CMB_ROUTE.ToUpper())
                    {
                        FillCombo(cmbRoute, AppShared.dtPetrolPumpRoute.Copy(), EvraTia.ROUTE, "", "");
                    }
                    else if (sComboName == CMB_BUS_EMPLOYEE.ToUpper())
                    {
                        FillCombo(cmbBusEmployee, dtOutPutReport.Copy(), STR_USERID, "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with the STR_COMBOKEYPRESS prefix and not rethrown, so the key
                // press carries on normally.
                AppShared.SetErrorLog(STR_COMBOKEYPRESS + ex.ToString());
            }
        }
        #endregion
        #region Combo KeyPress Filters
        private void RecentDataFilter(DataTable dt, ComboBox cb, string ValueMember, string DisplayMember, string DefaultText)
        {
            // The row filter is applied only when the table has more than AppShared.ADDINT rows.
            // Smaller tables are shown whole, whatever has been typed.
            if (dt.Rows.Count > AppShared.ADDINT)
            {
                if (cb.Name.ToUpper() == CMB_ROUTE.ToUpper())
                {
                    // The route combo builds its filter expression from different affixes around
                    // txtSearch.Text than the other combos do.
                    dt.DefaultView.RowFilter = ValueMember + STR_NCHAR + txtSearch.Text + STR_RERCHAR;
                }
                else
                {
                    dt.DefaultView.RowFilter = ValueMember + STR_NCHAR1 + txtSearch.Text + STR_COMACHR;
                }
            }
            // ToTable materialises the filtered view, so the combo is bound to the matching rows
            // only.
            dt = dt.DefaultView.ToTable();
            if (dt.Rows.Count == AppShared.ZERO)
            {
                DataRow dr = dt.NewRow();
                dr[ValueMember] = DefaultText;
                if (cb.Name.ToString().ToUpper() != CMB_BUS_EMPLOYEE.ToUpper())
                {
                    if (cb.Name.ToString().ToUpper() != CMB_ROUTE.ToUpper())
                    {
                        // The value column of the placeholder gets AppShared.STR_STARTWITH0. Route
                        // and bus-employee tables are skipped because no value column is bound for
                        // them.
                        dr[DisplayMember] = AppShared.STR_STARTWITH0;
                    }
                }
                dt.Rows.Add(dr);
            }
            cb.DataSource = dt;
            cb.DisplayMember = ValueMember;
            if (cb.Name.ToString().ToUpper() != CMB_BUS_EMPLOYEE.ToUpper())
            {
                if (cb.Name.ToString().ToUpper() != CMB_ROUTE.ToUpper())
                {
                    cb.ValueMember = DisplayMember;
                }
            }
            if (cb.Name.ToString().ToUpper() != CMB_BUS_EMPLOYEE.ToUpper()
                && cb.Name.ToString().ToUpper() != CMB_ROUTE.ToUpper())
            {
                // The first row is selected by setting SelectedValue to its bound value. Combos
                // without a value column are positioned with SelectedIndex instead.
                cb.SelectedValue = dt.Rows[AppShared.ZERO][DisplayMember];
            }
            else
            {
                cb.SelectedIndex = AppShared.ZERO;
            }
            // The drop-down list is closed after each rebinding.
            cb.DroppedDown = AppShared.FALSE;
        }
        #endregion
        #region CheckBox_Focus
        /// <summary>
        /// This procedure create function to control color based on enum color combination
        /// </summary>
        private void AppColor()
        {
            // A ThemeID that matches no case changes nothing in this switch. The copying after it
            // still runs with the controls' current colours.
            switch (SyteVel.ThemeID)
            {
                case (int)EnumTheme.Purple:
                    {
                        this.BackColor = ColorFromHex(STR_PURPLE_BACKCOLOR);
                        lblHeading.ForeColor = Color.Yellow;

                        BtnShowReport.BackColor = AppShared.SearchBackColor;
                        BtnShowReport.ForeColor = Color.White;
                        cmbBusNo.BackColor = Color.White;
                        break;
                    }
                case (int)EnumTheme.Light:
                    {
                        this.BackColor = ColorFromHex(STR_LIGHT_BACKCOLOR);
                        lblHeading.ForeColor = Color.GreenYellow;

                        BtnShowReport.BackColor = Color.Black;
                        BtnShowReport.ForeColor = Color.White;
                        cmbBusNo.BackColor = ColorFromHex(STR_ACTIVE_BACKCOLOR);
                        break;
                    }
                case (int)EnumTheme.Dark:
                    {
                        this.BackColor = ColorFromHex(STR_DARK_BACKCOLOR);
                        lblHeading.ForeColor = Color.Yellow;

                        BtnShowReport.BackColor = AppShared.SearchBackColor;
                        BtnShowReport.ForeColor = Color.White;
                        cmbBusNo.BackColor = ColorFromHex(STR_ACTIVE_BACKCOLOR);
                        break;
                    }
                case (int)EnumTheme.GreenBlack:
                    {
                        this.BackColor = AppShared.SearchBackColor;
                        lblHeading.ForeColor = ColorFromHex(STR_HEADING_FORECOLOR);
                        BtnShowReport.BackColor = AppShared.SearchBackColor;
                        BtnShowReport.ForeColor = Color.Black;
                        cmbBusNo.BackColor = ColorFromHex(STR_ALERT_BACKCOLOR);
                        break;
                    }
                case (int)EnumTheme.Blue:
                case (int)EnumTheme.Green:
                case (int)EnumTheme.Orange:
                case (int)EnumTheme.Red:
                case (int)EnumTheme.Gray:
                case (int)EnumTheme.Brown:
                    {
                        this.BackColor = AppShared.SearchBackColor;
                        lblHeading.ForeColor = ColorFromHex(STR_HEADING_FORECOLOR);
                        BtnShowReport.BackColor = AppShared.SearchBackColor;
                        BtnShowReport.ForeColor = Color.White;
                        cmbBusNo.BackColor = ColorFromHex(STR_ALERT_BACKCOLOR);
                        break;
                    }
            }

            // These copies must run after the switch, because they read the colours the theme case
            // just set on BtnShowReport, cmbBusNo and lblHeading.
            BtnClose.BackColor = BtnShowReport.BackColor;
            BtnClose.ForeColor = BtnShowReport.ForeColor;
            BtnClearSearch.BackColor = BtnShowReport.BackColor;
            BtnClearSearch.ForeColor = BtnShowReport.ForeColor;

            cmbBusNo.BackColor = cmbBusNo.BackColor;

            // The other filter combos take cmbBusNo's back colour, so one theme setting colours
            // all five combos.
            cmbCity.BackColor = cmbBusNo.BackColor;
            cmbFuelShop.BackColor = cmbBusNo.BackColor;
            cmbRoute.BackColor = cmbBusNo.BackColor;
            cmbBusEmployee.BackColor = cmbBusNo.BackColor;

            rbFuel.ForeColor = lblHeading.ForeColor;
            rbBusWise.ForeColor = lblHeading.ForeColor;
            rbBusWisev2.ForeColor = lblHeading.ForeColor;
            chkIsWithDiscount.ForeColor = lblHeading.ForeColor;
            // GetAll searches the whole control tree, so labels inside panels or group boxes are
            // reached too, including lblHeading itself.
            foreach (Label lbl in GetAll(this, typeof(Label)))
            {
                lbl.ForeColor = lblHeading.ForeColor;
            }
        }

        /// <summary>
        /// function to get all control from form
        /// </summary>
        /// <param name="control">from name</param>
        /// <param name="type">control type</param>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            // Only the direct children are taken here. Deeper levels are reached by the recursive
            // SelectMany.
            var controls = control.Controls.Cast<Control>();

            // The result holds the children's descendants first, then the direct children. Only
            // controls whose exact type equals the given type are kept, so subclasses are left
            // out, and the root control itself is never returned.
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }

        #endregion
        #region Color
        /// <summary>
        /// function to convert hex value to color
        /// </summary>
        /// <param name="colorHex">color hex value to be convert</param>
        private Color ColorFromHex(string colorHex)
        {
            var colorConverter = new ColorConverter();
            // Black is the fallback, returned for a blank input or when conversion fails.
            Color color_code_1 = new Color();
            color_code_1 = Color.Black;
            try
            {
                if (AppShared.SafeString(colorHex) != "")
                {
                    // Any STR_ADD_SIGN is stripped and one is put back in front, so input with or
                    // without that prefix gives the same string to ColorConverter.
                    colorHex = colorHex.Replace(EvraTia.STR_ADD_SIGN, "");
                    color_code_1 = (Color)colorConverter.ConvertFromString(EvraTia.STR_ADD_SIGN + colorHex);
                }
            }
            catch (Exception ex)
            {
                // A conversion failure is logged with the STR_COLORFROMHEX prefix and Black is
                // returned.
                AppShared.SetErrorLog(STR_COLORFROMHEX + ex.ToString());
            }
            return color_code_1;
        }
        #endregion
    }
}
