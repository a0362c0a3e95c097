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
        private void AddNewRow()
        {           
            // The location and city lists are rebound only when the pump table has rows and the
            // flag is false; otherwise they keep whatever they were last bound to.
            if (AppShared.dtPetrolPump.Rows.Count > 0)
            {
                if (!c85d160697eb0f0b87f820a1b8eb3037a)
                {
                    // Each binding gets a copy, so the RowFilter, Sort and the added "--Select--"
                    // row never touch the shared AppShared tables.
                    globalfunctionComboBind(cf1197c2cc7f8e80bacf19fde99aea91d, AppShared.dtPetrolPump.Copy(), "Loc_Nm", "Loc_ID", "");
                    globalfunctionDataTableBind(ce40653b81e9e7285b93b789b807d8891, AppShared.dtPetrolPump.Copy(), "Loc_Nm", "Loc_ID", "");
                    // The distinct city list is built from the pump table only while it is empty,
                    // so later changes to dtPetrolPump are not picked up here.
                    if (AppShared.dtDistinctPumpCity.Rows.Count == 0)
                    {
                        string[] groupingColumns = { "CityName", "City_Id" };
                        // Passing true to ToTable drops duplicate CityName/City_Id pairs, so each
                        // city appears once.
                        AppShared.dtDistinctPumpCity = AppShared.dtPetrolPump.DefaultView.ToTable(true, groupingColumns);
                    }
                    globalfunctionDataTableBind(c3cfc65247b2571b31662dcd593212118, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", ""); 
                    globalfunctionComboBind(ce86cd07bab4cd690dca668fb2a9abb97, AppShared.dtDistinctPumpCity.Copy(), "CityName", "City_Id", "");
                }
            }
            globalfunctionComboBind(cf9e5687aac37a587abed879216a3a974, AppShared.dttxtBusNumber.Copy(), "Bus_NO", "Bus_Id", "");
            // An empty second name means no value member is set and no DISTINCT is applied. The
            // "--Select--" row is still appended.
            globalfunctionComboBind(c1fc5c75ee670122000860211f4e9f645, cae59eccc33e485790aca149a9950fcbf, "CityName", "", "");
            if (AppShared.dtPetrolPumpRoute.Rows.Count != 0)
            {
                // With no route rows this combo keeps bridator earlier data source.
                globalfunctionComboBind(cf35a6e802376bd64b2128941ebe08be9, AppShared.dtPetrolPumpRoute.Copy(), "Loc_Nm", "", "");
            }
            cb73e9a18256d73dc5eff725bdde1bc02.Visible = AppShared.Petrol_Port_Enable == 1 ? true : false;
            // This relies on the list having at least one item. The appended "--Select--" row
            // supplies one even when the city source is empty.
            c1fc5c75ee670122000860211f4e9f645.SelectedIndex = 0;
            cff120ce10bcaa44da29532f1aa4fd1cc.Visible = AppShared.User_Mode == 1 ? true : false;
            cff120ce10bcaa44da29532f1aa4fd1cc.Image = Properties.Resources.bigrotation2;
            c61af56a6b8618f8760625f17e73ef910.Text = AppShared.Diesel_Rate.ToString();
            cf1197c2cc7f8e80bacf19fde99aea91d.Enabled = true;
            c09f37c6e62ada3f1fdf73cbbdbb3308c.Text = "";
            cac9f058c7530e298c71830c21bb80d3d.Text = "1";
            c358511ed7d67375bfbba6fe180ce101c.Text = "";
            cff042861e68966b22a31f035e512c37b.Text = "";
            c2c69e6f4229a6615e36a53be03e5665c.Text = "";
            c20489d08181bde7ea13ab2d240cdf2c7.Text = "";
            c3db5319d9507908e6ab3e8bcbbf0d02c.Text = "";
            c89f10f1b841f30dc1210766aa9d55f8a.Text = "";
            c2f21d651b99c93cf58dbb31a131f12eb.Text = "0";
            c5e88dd4009c1a42974db845c68cc3b20.Text = "Save";
            c160d81eb10d5740efe1b647718dd9917.Text = "";
            cf3939b88ef136a8e153d9aedc3aca82b.Text = "";
            // The save button's Tag marks the form as being in new-record mode, alongside bridator
            // "Save" caption.
            c5e88dd4009c1a42974db845c68cc3b20.Tag = "New";
            // A bus Tag of "0" means no bus record is selected yet.
            cf9e5687aac37a587abed879216a3a974.Tag = "0";
            cf9e5687aac37a587abed879216a3a974.Focus();
            // Only the date part is kept, so the time of day on the picker is ignored.
            ScheduleDate = cce88919ed4f00885a1d13d24760b6b9e.Value.Date;
        }

        #region "User defined functions."

        /// <summary>
        /// Binds a combo box. valueMem is the column whose text is shown, and disMem, when not
        /// empty, is the column used as the selected value. A failure is logged and leaves the
        /// combo as it was.
        /// </summary>
        private void globalfunctionComboBind(ComboBox cmbbox, DataTable dt, string valueMem, string disMem, string filterCol)
        {
            try
            {
                // An empty filter skips filtering. Otherwise the filter is applied to the table's
                // DefaultView, so the caller's table gets the filter too.
                if (filterCol != "")
                {
                    dt.DefaultView.RowFilter = filterCol;
                    dt = dt.DefaultView.ToTable();
                }
                if (disMem != "")
                {
                    // This keeps only the value and display columns, with duplicates removed.
                    dt = dt.DefaultView.ToTable(true, new string[] { disMem, valueMem });

                    DataRow dr = dt.NewRow();
                    // The placeholder row has value 0 and text "--Select--", and it is sorted
                    // together with the real rows by the displayed text.
                    dr["" + disMem + ""] = 0;
                    dr["" + valueMem + ""] = "--Select--";
                    dt.Rows.Add(dr);
                    dt.DefaultView.Sort = valueMem;
                    dt = dt.DefaultView.ToTable();
                }
                else
                {
                    // Without a value column, duplicates are kept and only the display column
                    // survives.
                    dt = dt.DefaultView.ToTable(false, valueMem);

                    // A combo named "cmbbusno" gets no placeholder row. The match is exact and
                    // case-sensitive.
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
                AppShared.SetErrorLog("Petrol Pump :-" + ex.ToString());
            }
        }

        /// <summary>
        /// This is the grid-column version of the combo binding. It always adds the "--Select--"/0
        /// row and always sets ValueMember, so disMem must not be empty. Errors are not caught
        /// here.
        /// </summary>
        private void globalfunctionDataTableBind(DataGridViewComboBoxColumn cmbbox, DataTable dt, string valueMem, string disMem, string filterCol)
        {
            if (filterCol != "")
            {
                dt.DefaultView.RowFilter = filterCol;
                dt = dt.DefaultView.ToTable();
            }

            // Unlike the combo version, duplicates are not removed here.
            dt = dt.DefaultView.ToTable(false, new string[] { disMem, valueMem });

            DataRow dr = dt.NewRow();
            dr["" + disMem + ""] = 0;
            dr["" + valueMem + ""] = "--Select--";
            dt.Rows.Add(dr);
            dt.DefaultView.Sort = valueMem;
            dt = dt.DefaultView.ToTable();


            cmbbox.DataSource = dt;
            cmbbox.DisplayMember = valueMem;
            cmbbox.ValueMember = disMem;
        }

        /// <summary>
        /// This applies the theme colours. For a ThemeID matching none of the branches, the form
        /// and button keep their designer colours, and the shared assignments below copy those.
        /// </summary>
        private void objectcolor()
        {
            if (SyteVel.ThemeID == (int)FormLayout.Black)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#000000");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Yellow;
                c5e88dd4009c1a42974db845c68cc3b20.BackColor = AppShared.SearchBackColor;
                c5e88dd4009c1a42974db845c68cc3b20.ForeColor = Color.White;

                c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.ForeColor = Color.Black;
                c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor = BRIDATORPetrolPumpColor("#878787");
                cf9e5687aac37a587abed879216a3a974.BackColor = Color.White;
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlackGreen)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#433e4a");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.GreenYellow;
                c5e88dd4009c1a42974db845c68cc3b20.BackColor = Color.Black;
                c5e88dd4009c1a42974db845c68cc3b20.ForeColor = Color.White;
                cf9e5687aac37a587abed879216a3a974.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
                c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor = Color.Black;
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlueYellow)
            {
                this.BackColor = BRIDATORPetrolPumpColor("#adc7e5");
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Yellow;
                c5e88dd4009c1a42974db845c68cc3b20.BackColor = AppShared.SearchBackColor;
                c5e88dd4009c1a42974db845c68cc3b20.ForeColor = Color.White;
                cf9e5687aac37a587abed879216a3a974.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.ForeColor = Color.Black;
                c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor = BRIDATORPetrolPumpColor("#85aeb2");
            }
            else if (SyteVel.ThemeID == (int)FormLayout.LightBlue || SyteVel.ThemeID == (int)FormLayout.LightBlue_Grid || SyteVel.ThemeID == (int)FormLayout.LightGreen ||
                     SyteVel.ThemeID == (int)FormLayout.LightGreen_Grid || SyteVel.ThemeID == (int)FormLayout.LightOrange || SyteVel.ThemeID == (int)FormLayout.LightOrange_Grid)
            {
                this.BackColor = AppShared.SearchBackColor;
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.White;
                c5e88dd4009c1a42974db845c68cc3b20.BackColor = AppShared.SearchBackColor;
                c5e88dd4009c1a42974db845c68cc3b20.ForeColor = Color.White;

                c2abc0cd7ad6f167bbe049e621e5e0329.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
                c7f8f3429e4654b651589363829996e83.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
                cf9e5687aac37a587abed879216a3a974.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke; ;
                c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.ForeColor = Color.Black;
                c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor = BRIDATORPetrolPumpColor("#eee4e1");

            }

            else if (SyteVel.ThemeID == (int)FormLayout.Gray)
            {
                this.BackColor = AppShared.SearchBackColor;
                caba6d854a914f962709ff0113d21b89d.ForeColor = Color.Black;
                c5e88dd4009c1a42974db845c68cc3b20.BackColor = AppShared.SearchBackColor;
                c2abc0cd7ad6f167bbe049e621e5e0329.BackColor = AppShared.SearchBackColor;
                c7f8f3429e4654b651589363829996e83.BackColor = c2abc0cd7ad6f167bbe049e621e5e0329.BackColor;
                c5e88dd4009c1a42974db845c68cc3b20.ForeColor = Color.Black;
                cf9e5687aac37a587abed879216a3a974.BackColor = BRIDATORPetrolPumpColor("#f4f4f4");

                c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
                c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.ForeColor = Color.Black;
                c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor = BRIDATORPetrolPumpColor("#eee4e1");
            }

            // These lines run after every theme branch, so the other buttons copy the save
            // button's colours in every theme.
            cfb282f29944f718adc2dec0957ae9cde.BackColor = c5e88dd4009c1a42974db845c68cc3b20.BackColor;
            cfb282f29944f718adc2dec0957ae9cde.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
            c9217bc6fefe77799acd3d304d04142ce.BackColor = c5e88dd4009c1a42974db845c68cc3b20.BackColor;
            c9217bc6fefe77799acd3d304d04142ce.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
            c2abc0cd7ad6f167bbe049e621e5e0329.BackColor = c5e88dd4009c1a42974db845c68cc3b20.BackColor;
            c2abc0cd7ad6f167bbe049e621e5e0329.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
            c7f8f3429e4654b651589363829996e83.BackColor = c5e88dd4009c1a42974db845c68cc3b20.BackColor;
            c7f8f3429e4654b651589363829996e83.ForeColor = c5e88dd4009c1a42974db845c68cc3b20.ForeColor;
            cf9e5687aac37a587abed879216a3a974.BackColor = cf9e5687aac37a587abed879216a3a974.BackColor;
            // The location, city, route and second city combos copy the bus combo's back colour,
            // which each theme branch sets.
            ce86cd07bab4cd690dca668fb2a9abb97.BackColor = cf9e5687aac37a587abed879216a3a974.BackColor;
            cf1197c2cc7f8e80bacf19fde99aea91d.BackColor = cf9e5687aac37a587abed879216a3a974.BackColor;
            cf35a6e802376bd64b2128941ebe08be9.BackColor = cf9e5687aac37a587abed879216a3a974.BackColor;
            c1fc5c75ee670122000860211f4e9f645.BackColor = cf9e5687aac37a587abed879216a3a974.BackColor;

            // These assignments override the per-theme header and row colours set above. The
            // header ends up with the form background and the title label's fore colour.
            c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.BackColor = this.BackColor;
            c284bdb63f51de879cd3f8fafc1c2d1f2.ColumnHeadersDefaultCellStyle.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;
            c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.BackColor = c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor;
            // Selected rows keep the grid's background and only their text turns red.
            c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.SelectionBackColor = c284bdb63f51de879cd3f8fafc1c2d1f2.BackgroundColor;
            c284bdb63f51de879cd3f8fafc1c2d1f2.RowsDefaultCellStyle.SelectionForeColor = Color.Red;

            cc165b0b414c2e9d0f448bece2e478dd7.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;

            // Every Label at any depth gets the title label's fore colour.
            foreach (Control item in GetAll(this, typeof(Label)))
            {
                item.ForeColor = caba6d854a914f962709ff0113d21b89d.ForeColor;
            }
        }

        /// <summary>
        /// Returns all descendants of the control at any depth whose runtime type is exactly the
        /// given type. Subclasses are excluded because GetType() is compared for equality.
        /// </summary>
        public IEnumerable<Control> GetAll(Control control, Type type)
        {
            var controls = control.Controls.Cast<Control>();

            // Children's descendants come first, then the direct children, so the order is
            // deepest-first per level.
            return controls.SelectMany(ctrl => GetAll(ctrl, type))
                                      .Concat(controls)
                                      .Where(c => c.GetType() == type);
        }


        /// <summary>
        /// Parses a hex colour string. Null, empty or unparsable input returns Color.Black, and a
        /// parse error is logged.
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
                    // The leading '#' is stripped and re-added, so "000000" and "#000000" are
                    // parsed the same way.
                    colorhex = colorhex.Replace("#", "");
                    col = (Color)cc.ConvertFromString("#" + colorhex);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Pet_Pump-" + ex.ToString());
            }
            return col;
        }

        #endregion "User defined functions."
    }
}
