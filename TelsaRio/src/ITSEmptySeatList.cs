/*
 * Shows a modal grid of booked seat numbers pivoted from
 * ITSDatabase.Fetch_MiddlecitywiseEmptySeatist, with one row per TotalSeats value and one column
 * per distinct BP_ID. The constructor stores the company, route, route time and journey date, then
 * calls ShowDialog. The Load handler therefore runs inside that call, reads those fields to query
 * and pivot the data, and builds the grid in code. It colours the grid by TelsaRio.SyteVel.ThemeID
 * through GetColorFromString. Closing the form posts a Dispose, so each instance is shown once.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public class ITSEmptySeatList : Form
    {
        /// <summary>
        /// These are the query arguments copied in by the constructor and read only by the Load
        /// handler; the DateTime.Now default of _JourneystartDate is overwritten before the form is
        /// shown.
        /// </summary>
        private int _RouteID;
        private int _RT_TimeID;
        private int _CM_CompanyID;
        private System.ComponentModel.IContainer components = null;
        DateTime _JourneystartDate = DateTime.Now;
        /// <summary>
        /// Initializes a new instance of the <see cref="ITSEmptySeatList"/> class.
        /// </summary>
        /// <param name="para_CM_CompanyID">The company ID.</param>
        /// <param name="Para_RouteID">The route ID.</param>
        /// <param name="para_RT_TimeID">The route time ID.</param>
        /// <param name="Para_JourneystartDate">The journey start date.</param>
        public ITSEmptySeatList(int para_CM_CompanyID, int Para_RouteID, int para_RT_TimeID, DateTime Para_JourneystartDate)
        {
            InitializeComponent();
            _CM_CompanyID = para_CM_CompanyID;
            _RouteID = Para_RouteID;
            _RT_TimeID = para_RT_TimeID;
            _JourneystartDate = Para_JourneystartDate;
            // This blocks until the form closes, so the constructor returns only after the modal
            // session ends; the fields must be assigned before this call because Load reads them
            // during it.
            this.ShowDialog();
        }


        #region events

        private void ITSEmptySeatList_Load(object sender, EventArgs e)
        {
            DataTable dt1 = new DataTable();
            // dtFinal is the pivot: an Int32 ID column holding each TotalSeats value, plus one
            // string column per BP_ID, added in the loop below.
            DataTable dtFinal = new DataTable();
            dtFinal.Columns.Add("ID", typeof(Int32));

            dt1 = ITSDatabase.Fetch_MiddlecitywiseEmptySeatist(_CM_CompanyID, _RouteID, _RT_TimeID, _JourneystartDate);

            //refine the columns
            DataTable dt2 = new DataTable(), dtFiltered = new DataTable();
            DataView viewDestinaion = dt1.DefaultView;
            // Passing true gives the distinct BP_ID values; each becomes one dtFinal column whose
            // header is the raw BP_ID text.
            dt2 = viewDestinaion.ToTable(true, "BP_ID");

            foreach (DataRow dr2 in dt2.Rows)
            {
                dt1.DefaultView.RowFilter = "BP_ID" + " IN (" + dr2["BP_ID"].ToString() + ")";
                // This is a snapshot taken before the inner loop rewrites the same DefaultView
                // filter, so enumerating it is not affected by that change.
                dtFiltered = dt1.DefaultView.ToTable();
                // Only TotalSeats is kept and duplicates remain, so a value repeated under one
                // BP_ID is handled again and rewrites its cell with the same string.
                dtFiltered = dtFiltered.DefaultView.ToTable(false, "TotalSeats");

                String strTerimnalName = Convert.ToString(dr2["BP_ID"]);
                DataColumn col2 = dtFinal.Columns.Add(strTerimnalName, typeof(String));

                foreach (DataRow dr5 in dtFiltered.Rows)
                {
                    // This checks whether a pivot row for this TotalSeats already exists; dt3 is
                    // used only for its row count.
                    dtFinal.DefaultView.RowFilter = "ID" + "=" + dr5["TotalSeats"];
                    DataTable dt3 = dtFinal.DefaultView.ToTable();
                    String strSeatNos = "";

                    DataView viewDestinaion2 = dt1.DefaultView;
                    viewDestinaion2.RowFilter = "BP_ID " + " IN (" + dr2["BP_ID"].ToString() + ")" + " and " + "TotalSeats" + " =" + dr5["TotalSeats"];
                    DataTable dt4 = dt1.DefaultView.ToTable();


                    // For example, rows (BP_ID 5, TotalSeats 10, "1,2") and (5, 10, "7") give
                    // strSeatNos "1,2,7" for the cell at ID 10, column "5".
                    for (int i = 0; i < dt4.Rows.Count; i++)
                    {

                        if (strSeatNos != "")
                            strSeatNos = strSeatNos + "," + AppShared.SafeString(dt4.Rows[i]["BookingSeatNos"]);
                        else
                            strSeatNos = AppShared.SafeString(dt4.Rows[i]["BookingSeatNos"]);
                    }

                    if (dt3.Rows.Count == 0)
                    {
                        DataRow newrow = dtFinal.NewRow();
                        newrow["ID"] = AppShared.ConvertToInt32(dr5["TotalSeats"]);
                        newrow[Convert.ToString(dr2["BP_ID"])] = strSeatNos;
                        dtFinal.Rows.Add(newrow);
                    }
                    else
                    {
                        string str = "ID" + '=' + AppShared.ConvertToInt32(dr5["TotalSeats"]);
                        // Select ignores the DefaultView filter set above; the zero-count check
                        // already showed a row with this ID exists, so rows[0] is valid.
                        DataRow[] rows = dtFinal.Select(str);
                        rows[0][Convert.ToString(dr2["BP_ID"])] = strSeatNos;
                    }

                    dtFinal.AcceptChanges();
                }

            }

            // The sort is on the Int32 ID, so it is numeric (9 before 10), and ToTable
            // materializes that order for the grid.
            DataTable dtsorted = dtFinal.Copy();
            dtsorted.DefaultView.Sort = "ID";
            dtsorted = dtsorted.DefaultView.ToTable();

            DataGridView dg = new DataGridView();

            this.Controls.Add(dg);
            dg.Dock = System.Windows.Forms.DockStyle.Fill;
            dg.DataSource = dtsorted;
            // ID only keys the pivot rows; the visible columns are the BP_ID columns.
            dg.Columns["ID"].Visible = false;


            #region Theme Related Color Pallets
            // The black and white IDs get their own colours; any other theme ID falls through to
            // the sandy brown set.
            if (TelsaRio.SyteVel.ThemeID == AppShared.BLACK_THEME_ID)
            {
                dg.ColumnHeadersDefaultCellStyle.BackColor = GetColorFromString("BackgroundBlack");
                dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.WHITE_THEME_ID)
            {
                dg.ColumnHeadersDefaultCellStyle.BackColor = GetColorFromString("White");
                dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.White;
            }
            else
            {
                dg.ColumnHeadersDefaultCellStyle.BackColor = GetColorFromString("SandyBrown");
                dg.ColumnHeadersDefaultCellStyle.ForeColor = Color.WhiteSmoke;
            }

            dg.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;


            if (TelsaRio.SyteVel.ThemeID == AppShared.BLACK_THEME_ID)
            {
                dg.RowsDefaultCellStyle.BackColor = GetColorFromString("BackgroundBlack");
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.WHITE_THEME_ID)
            {
                dg.RowsDefaultCellStyle.BackColor = GetColorFromString("BackgroundWhite");
            }
            else
            {
                dg.RowsDefaultCellStyle.BackColor = GetColorFromString("Cream");
            }

            // There is no final else here, so a theme ID matching none of the three keeps the
            // grid's default row text colour.
            if (TelsaRio.SyteVel.ThemeID == AppShared.BLACK_THEME_ID)
            {
                dg.RowsDefaultCellStyle.ForeColor = Color.Black;
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.WHITE_THEME_ID)
            {
                dg.RowsDefaultCellStyle.ForeColor = Color.WhiteSmoke;
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.SANDYBROWN_THEME_ID)
            {
                dg.RowsDefaultCellStyle.ForeColor = Color.Black;
            }


            if (TelsaRio.SyteVel.ThemeID == AppShared.BLACK_THEME_ID)
            {
                dg.BackgroundColor = GetColorFromString("BackgroundBlack");
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.WHITE_THEME_ID)
            {
                dg.BackgroundColor = GetColorFromString("BackgroundWhite");
            }
            else
            {
                dg.BackgroundColor = GetColorFromString("Cream");
            }


            // Selected cells reuse the grid background as their back colour.
            dg.DefaultCellStyle.SelectionBackColor = dg.BackgroundColor;

            // As with row text, a theme ID outside the three keeps the default selection text
            // colour.
            if (TelsaRio.SyteVel.ThemeID == AppShared.BLACK_THEME_ID)
            {
                dg.DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.WHITE_THEME_ID)
            {
                dg.DefaultCellStyle.SelectionForeColor = Color.WhiteSmoke;
            }
            else if (TelsaRio.SyteVel.ThemeID == AppShared.SANDYBROWN_THEME_ID)
            {
                dg.DefaultCellStyle.SelectionForeColor = Color.Black;
            }

            #endregion

            // Read-only cells, no blank add row and Fill sizing spread the BP_ID columns across
            // the docked grid.
            dg.RowHeadersVisible = false;
            dg.AllowUserToAddRows = false;
            dg.ReadOnly = true;
            dg.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;

        }

        /// <summary>
        /// Handles the FormClosing event of the ITSEmptySeatList control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.FormClosingEventArgs"/> instance containing the event data.</param>
        private void ITSEmptySeatList_FormClosing(object sender, FormClosingEventArgs e)
        {

            // Disposing once it has closed releases the form; the instance must not be shown again.
            // Mono: the form is disposed after its modal loop ends, as that loop, when the form is
            // disposed inside it, can wait for a quit message that never comes.
            this.BeginInvoke(new MethodInvoker(this.Dispose));
        }

        #endregion


        #region Colors
        /// <summary>
        /// Falls back to black when the input is empty or the converter throws; a leading "#" is
        /// removed, known color names are resolved by name, and other codes are added back a "#"
        /// so hex codes with or without it both reach the converter.
        /// </summary>
        private System.Drawing.Color GetColorFromString(string strColorCode)
        {
            System.Drawing.ColorConverter colorConvert = new System.Drawing.ColorConverter();
            System.Drawing.Color color;

            color = new System.Drawing.Color();
            color = System.Drawing.Color.Black;

            try
            {
                if (AppShared.SafeString(strColorCode) != "")
                {
                    // Replace strips every "#", not only a leading one; for example "#1A2B3C"
                    // becomes "1A2B3C", FromName finds no known colour, and the converter receives
                    // "#1A2B3C".
                    strColorCode = strColorCode.Replace("#", "");
                    // A known color name such as "White" is resolved by name; anything else is
                    // passed in hex form, which may throw and so log and return black.
                    System.Drawing.Color namedColor = System.Drawing.Color.FromName(strColorCode);
                    if (namedColor.IsKnownColor)
                        color = namedColor;
                    else
                        color = (System.Drawing.Color)colorConvert.ConvertFromString("#" + strColorCode);
                }

            }
            catch (Exception ex)
            {
                // The exception is only logged, so color keeps the black assigned before the try.
                AppShared.SetErrorLog("Error : " + ex.ToString());
            }
            return color;
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // components is assigned nowhere but its null initializer, so here only base.Dispose
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// This sets the initial client size and hooks Load and FormClosing; no controls are added
        /// because the grid is created in the Load handler.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 261);
            this.Name = "ITSEmptySeatList";
            this.Text = "ITSEmptySeatList";
            this.Load += new System.EventHandler(this.ITSEmptySeatList_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ITSEmptySeatList_FormClosing);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
