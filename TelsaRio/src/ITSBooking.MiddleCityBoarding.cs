/*
 * Builds the middle-city boarding panel on the ITSBooking form, plus two small handlers for a
 * tooltip and a new-version notice. Middlecityboardingview fetches empty-seat rows for the
 * selected company, route, route time and journey start date. It pivots them into a table with one
 * column per middle city, then shows that table in a read-only grid inside the panel
 * cf4056e0171bd0775c8cbaa5d3ce5da27. The panel is cleared and rebuilt on every call, and its
 * generated close button runs itsbtn_middlecityclose, which hides the panel and moves focus back
 * to the route-time combo.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
#region Tooltip

        /// <summary>
        /// Uses one tooltip component, btn_ToolTip, for whichever control raised the event, so the
        /// same handler can be attached to several controls.
        /// </summary>
        private void itsbt_ToolTipBptoolpress(object sender, EventArgs e)
        {
            this.btn_ToolTip.ToolTipTitle = "Tooltip for ITS BUS SOFTWARE";
            this.btn_ToolTip.SetToolTip(sender as Control, 
                
            "Create or Modify Boarding point for your Company here."
                            
                            );
        }

#endregion

        #region Version Check
        private void itsbtn_newversion(object sender, EventArgs e)
        {
            // Only the first returned row is read; any further rows are ignored, and an empty
            // table shows no message.
            DataTable dtnewversion = ITSDatabase.FetNewVersion();
            if (dtnewversion.Rows.Count > 0)
            {
                ZalviRen.Show(AppShared.SafeString(dtnewversion.Rows[0]["VersionMessage"] + " Current Version: " + AppShared.Currentexe_assemblyInfo), Application_shared.TitelMess, ZalviRen.MessageIcon.Warning);
            }
        }
        #endregion

        #region  Middle City Seat Availability
        private void Middlecityboardingview()
        {
            // Clears the panel first so repeated calls replace the earlier button, grid and title
            // instead of stacking new ones under them.
            cf4056e0171bd0775c8cbaa5d3ce5da27.Controls.Clear();
            DataTable dtfetchmiddlecityseatavail = new DataTable();

            DataTable dt1 = new DataTable();

            int dtrowscount = 0;

            // dt1 is the pivot table: a hidden integer serial column that orders the rows, plus
            // one string column per middle city added inside the loop below.
            DataColumn colcount = dt1.Columns.Add(ConstVariablesUI.COULMNSERIALNO, typeof(System.Int32));

            dtfetchmiddlecityseatavail = ITSDatabase.Fetch_MiddlecitywiseEmptySeatist(c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID,
                                                                                                    c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate);
            // With no seat rows there is nothing to pivot, so the panel is left cleared and hidden
            // state unchanged apart from the warning.
            if (dtfetchmiddlecityseatavail.Rows.Count == 0)
            {
                ZalviRen.Show("Execution Failed,Kindly set the Source Destination here again to calculate the right column", Application_shared.TitelMess, ZalviRen.MessageIcon.Warning);
                return;
            }




            DataTable dt2 = new DataTable();
            // Distinct middle-city IDs; each one becomes a column of dt1, in the order DataView
            // returns them.
            DataTable dt_DownrouteMiddlecityID = new DataView(dtfetchmiddlecityseatavail).ToTable(true, ConstVariablesUI.COLUMN_MIDDLECITY_ID);
            int i;
            for (i = Convert.ToInt32(COUNTVALUE.ZEROS); i < dt_DownrouteMiddlecityID.Rows.Count; i++)
            {
                dtfetchmiddlecityseatavail.DefaultView.RowFilter = Convert.ToString(RN_Columns.CN_MIDDLECITYID) + ConstVariablesUI.EQUALTO + dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID] + "";
                // Rows for the current middle city only, used to find which seat categories it
                // has.
                dt2 = dtfetchmiddlecityseatavail.DefaultView.ToTable();
                DataTable dt_Downrouteseatcategoryidfirstseats = new DataView(dt2).ToTable(true, ConstVariablesUI.COLUMN_NORMALSEATCATEGORY_ID);
                // Column names are the raw middle-city ID values, so duplicate IDs cannot occur
                // here because the list above is distinct.
                dt1.Columns.Add(dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID].ToString(), typeof(System.String));
                int j;
                for (j = Convert.ToInt32(COUNTVALUE.ZEROS); j < dt_Downrouteseatcategoryidfirstseats.Rows.Count; j++)
                {
                    dt1.DefaultView.RowFilter = Convert.ToString(RN_Columns.CN_MIDDLECITYID) + "=" + dt_Downrouteseatcategoryidfirstseats.Rows[j][ConstVariablesUI.COLUMN_NORMALSEATCATEGORY_ID];
                    DataTable dtms2 = dt1.DefaultView.ToTable();

                    string middlecitycount = ""; // used to calculate seat
                    DataView dataview4 = dtfetchmiddlecityseatavail.DefaultView;
                    // This reuses the source table's DefaultView, narrowing its filter to both the
                    // current city and the current seat category, so dt3 holds just that pair's
                    // seats.
                    dataview4.RowFilter = Convert.ToString(RN_Columns.CN_MIDDLECITYID) + ConstVariablesUI.EQUALTO + dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID] + ConstVariablesUI.AND +
                        Convert.ToString(RN_Columns.CN_NORMALSEATCATEGORY_ID) + ConstVariablesUI.EQUALTO + dt_Downrouteseatcategoryidfirstseats.Rows[j][ConstVariablesUI.COLUMN_NORMALSEATCATEGORY_ID];
                    DataTable dt3 = dataview4.ToTable();
                    int k;

                    for (k = (int)COUNTVALUE.ZEROS; k < dt3.Rows.Count; k++)
                    {
                        // Joins the seat details with commas, for example seats "3", "4" and "7"
                        // give "3,4,7". The empty-string check keeps a comma from appearing before
                        // the first entry.
                        middlecitycount += middlecitycount == "" ? AppShared.SafeString(dt3.Rows[k][ConstVariablesUI.COLUMN_SEAT_DETAILS]) : ConstVariablesUI.COMMA + AppShared.SafeString(dt3.Rows[k][ConstVariablesUI.COLUMN_SEAT_DETAILS]);

                    }
                    // Rows are matched by category position, not category ID. The j-th category of
                    // every city fills the same row. The first city creates rows. Later cities
                    // reuse a row that already exists and append a new one only when they have
                    // more categories than any city seen so far. dtrowscount holds the highest
                    // serial created.
                    if (ConstVariablesUI.COUNTVALUE_ZERO == i)
                    {
                        dtrowscount = j + (int)COUNTVALUE.ONE;
                        DataRow colcountvalue = dt1.NewRow();

                        colcountvalue[ConstVariablesUI.COULMNSERIALNO] = j + (int)COUNTVALUE.ONE;
                        colcountvalue[dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID].ToString()] = middlecitycount;
                        dt1.Rows.Add(colcountvalue);

                    }
                    else if (dtrowscount >= j + (int)COUNTVALUE.ONE)
                    {


                        // Builds a Select filter from the MIDDLECITYID constant and the serial
                        // number. The first match receives this city's seat string.
                        string middlecityround = ConstVariablesUI.MIDDLECITYID + (j + (int)COUNTVALUE.ONE);
                        DataRow[] middlecitydr = dt1.Select(middlecityround);
                        middlecitydr[ConstVariablesUI.COUNTVALUE_ZERO][(dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID].ToString())] = middlecitycount;
                    }
                    else
                    {
                        dtrowscount = j + (int)COUNTVALUE.ONE;
                        DataRow colcountvalue1 = dt1.NewRow();
                        colcountvalue1[ConstVariablesUI.COULMNSERIALNO] = j + (int)COUNTVALUE.ONE;
                        colcountvalue1[dt_DownrouteMiddlecityID.Rows[i][ConstVariablesUI.COLUMN_MIDDLECITY_ID].ToString()] = middlecitycount;
                        dt1.Rows.Add(colcountvalue1);

                    }
                    // Commits each added or edited row so later Select and view calls work on
                    // accepted data.
                    dt1.AcceptChanges();

                }

            }
            //////for load gvmiddlecity
            Button btn_middlecity = new Button();
            btn_middlecity.Dock = DockStyle.Top;
            btn_middlecity.AutoSize = true;
            btn_middlecity.Text = ConstVariablesUI.CLOSETITEL;
            btn_middlecity.Font = c9ad2665711a1aa67ad7e64d20f671550.Font;
            btn_middlecity.ForeColor = c9ad2665711a1aa67ad7e64d20f671550.ForeColor;
            btn_middlecity.BackColor = c9ad2665711a1aa67ad7e64d20f671550.BackColor;
            // The close button is created fresh on each rebuild and wired to hide the panel.
            btn_middlecity.Click += itsbtn_middlecityclose;
            cf4056e0171bd0775c8cbaa5d3ce5da27.Controls.Add(btn_middlecity);


            DataTable dtdesc = new DataTable();
            // Works on a copy sorted by serial number, so the grid shows category rows in order no
            // matter how they were added.
            dtdesc = dt1.Copy();
            dtdesc.DefaultView.Sort = ConstVariablesUI.COULMNSERIALNO;
            dtdesc = dtdesc.DefaultView.ToTable();
            DataGridView dg_middlecity = new DataGridView();
            cf4056e0171bd0775c8cbaa5d3ce5da27.Controls.Add(dg_middlecity);
            dg_middlecity.Dock = DockStyle.Fill;
            dg_middlecity.DataSource = dtdesc;
            dg_middlecity.Height = Application_shared.LINERECTANGLE;

            dg_middlecity.BorderStyle = BorderStyle.Fixed3D;


            // The serial column is only for ordering and row lookup, so it is hidden from the
            // user.
            dg_middlecity.Columns[ConstVariablesUI.COULMNSERIALNO].Visible = false;
            dg_middlecity.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
            dg_middlecity.ColumnHeadersDefaultCellStyle.ForeColor = c50a6dbe525eb24825892fe9ac195813e.ForeColor;
            dg_middlecity.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.None;
            dg_middlecity.RowsDefaultCellStyle.BackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
            // Row text is white when ThemeID equals EnumBVal.NO and black otherwise. It is drawn
            // over the row background borrowed from cb16a666bda24332a67773a1169df3c72.
            if (Convert.ToInt32(SyteVel.ThemeID) == Convert.ToInt32(AppConfig.EnumBVal.NO))
            {
                dg_middlecity.RowsDefaultCellStyle.ForeColor = Color.White;
            }
            else
            {
                dg_middlecity.RowsDefaultCellStyle.ForeColor = Color.Black;
            }
            dg_middlecity.BackgroundColor = dg_middlecity.RowsDefaultCellStyle.BackColor;
            // Selection colours equal the normal cell colours, so a selected cell looks the same
            // as any other.
            dg_middlecity.DefaultCellStyle.SelectionBackColor = dg_middlecity.BackgroundColor;
            dg_middlecity.DefaultCellStyle.SelectionForeColor = dg_middlecity.RowsDefaultCellStyle.ForeColor;
            dg_middlecity.RowHeadersVisible = false;




            dg_middlecity.AllowUserToAddRows = false;
            dg_middlecity.ReadOnly = true;
            dg_middlecity.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            Label title = new Label();
            title.Dock = DockStyle.Top;
            title.AutoSize = true;
            title.Text = ConstVariablesUI.TitelMiddlecitybording;
            title.Font = c9ad2665711a1aa67ad7e64d20f671550.Font;
            title.ForeColor = c9ad2665711a1aa67ad7e64d20f671550.ForeColor;
            title.BackColor = c9ad2665711a1aa67ad7e64d20f671550.BackColor;
            // The title is added after the button and grid, and it docks to the top of the same
            // panel.
            cf4056e0171bd0775c8cbaa5d3ce5da27.Controls.Add(title);


            cf4056e0171bd0775c8cbaa5d3ce5da27.Size = new Size(Application_shared.LINERECTANGLE, -5);
            cf4056e0171bd0775c8cbaa5d3ce5da27.Visible = true;
            // Focus goes to the grid once the panel is visible, so the keyboard starts there.
            dg_middlecity.Focus();
        }
        #endregion

        #region Close Click Event
       
        private void itsbtn_middlecityclose(object sender, EventArgs e)
        {
            // Hides the panel without clearing it. The next call to Middlecityboardingview clears
            // and rebuilds its contents.
            cf4056e0171bd0775c8cbaa5d3ce5da27.Visible = false;
            bool checkfocus = cmb_RouteTimeCount.Focus();
        }
        #endregion
    }
}
