/*
 * Shows a read-only grid of transfer records copied from two tables held in AppShared, one for
 * arrangement transfers and one for route transfers. The constructor applies the shared color
 * scheme. Each transfer link copies its shared table into the field dt and binds it through a
 * matching formatting method, which sets column widths and header captions by column name. The
 * clear link empties the rows of both shared tables and unbinds the grid, and the hover handlers
 * bold the row under the mouse. The Close button and the Escape key both close the form through
 * btnSearch_Click.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSHistory : Form
    {
        /// <summary>
        /// Holds the table currently bound to the grid. Each transfer link replaces it with a fresh
        /// copy, so the empty table created here is never shown.
        /// </summary>
        System.Data.DataTable dt = new System.Data.DataTable();
        public ITSHistory()
        {
            InitializeComponent();
            // The user name and every background shade are read from AppShared once, here, before
            // any data is loaded.
            lblWelcomeUser.Text =  AppShared.CurrentUserName ;
            this.BackColor = AppShared.FormBackColor;
            lblShow.BackColor = AppShared.FormBackColor;
            btnCancel.BackColor = AppShared.SearchBackColor;
            btnExport.BackColor = AppShared.SearchBackColor;
            btnSearch.BackColor = AppShared.SearchBackColor;
            btnSearch.ForeColor = System.Drawing.Color.Yellow;
            btnCancel.ForeColor = System.Drawing.Color.White;
            btnExport.ForeColor = System.Drawing.Color.White;
            lblShow.ForeColor = System.Drawing.Color.Yellow;
            label9.ForeColor = System.Drawing.Color.White;
            lblWelcomeUser.ForeColor = System.Drawing.Color.Yellow;
            lblWelcomeUser.BackColor = AppShared.SearchBackColor;
            label9.BackColor = AppShared.SearchBackColor;

            llAllArrRoData.LinkColor = System.Drawing.Color.Yellow;
            llAllIts.LinkColor = System.Drawing.Color.Yellow;
            llAllOutPf.LinkColor = System.Drawing.Color.Yellow;


            llAllArrRoData.BackColor = AppShared.SearchBackColor;
            llAllIts.BackColor = AppShared.SearchBackColor;
            llAllOutPf.BackColor = AppShared.SearchBackColor;

            /***Advance Datagrid property setting***Start***/
            dgDetails.ColumnHeadersDefaultCellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dgDetails.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            // A height of 35 leaves room for the two-line captions built with Environment.NewLine.
            // The designer disables header height resizing, so this value stays in effect.
            dgDetails.ColumnHeadersHeight = 35;
            dgDetails.BackgroundColor = AppShared.FormBackColor;
            dgDetails.DefaultCellStyle.BackColor = AppShared.FormBackColor;
            dgDetails.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
            // Selection colors match the normal cell colors, so a selected row looks unchanged.
            // The bold font set on hover is the visible cue for a row.
            dgDetails.DefaultCellStyle.SelectionBackColor = AppShared.FormBackColor;
            dgDetails.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Black;
            dgDetails.DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);
           /***Advance Datagrid property setting***End***/
         }

        /// <summary>
        /// Bound to the button captioned Close and reused by the Escape key handler. The designer
        /// hides the control box, so these are the form's own ways to close.
        /// </summary>
        private void btnSearch_Click(object sender, EventArgs e)
        {
            this.Close();
            // DoEvents processes any window messages already queued, such as repaints, before the
            // handler returns.
            Application.DoEvents();
        }



        private void showGridData(System.Data.DataTable dt)
        {
            try
           {
                dgDetails.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Maroon;
                dgDetails.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;

                dgDetails.RowHeadersVisible = false;
                dgDetails.DataSource = dt;
                dgDetails.Refresh();

                dgDetails.Columns["AUTO_ID"].Width = 60;
                dgDetails.Columns["Tag_Id"].Width = 120;
                dgDetails.Columns["check_Time"].Width = 150;
                dgDetails.Columns["TDATE"].Width = 120;
                dgDetails.Columns["DEV_NAME"].Width = 150;
                dgDetails.Columns["location"].Width = 210;
                dgDetails.Columns["MO_NO"].Width = 120;
                dgDetails.Columns["SKET_NO"].Width = 100;
                dgDetails.Columns["QTY"].Width = 90;
                dgDetails.Columns["COL"].Width = 75;
                dgDetails.Columns["SIZE"].Width = 80;
                dgDetails.Columns["PANEL"].Width = 70;
                dgDetails.Columns["SEQ"].Width = 55;

                dgDetails.Columns["AUTO_ID"].HeaderText = "SL No";
                dgDetails.Columns["Tag_Id"].HeaderText = "Tag Id";
                dgDetails.Columns["check_Time"].HeaderText = "Check Time" + Environment.NewLine + "(DT/TM)";
                dgDetails.Columns["TDATE"].HeaderText = "Reg.Date";
                dgDetails.Columns["DEV_NAME"].HeaderText = "Device & IP Address";
                dgDetails.Columns["location"].HeaderText = "Location";
                dgDetails.Columns["MO_NO"].HeaderText = "Mo No.";
                dgDetails.Columns["SKET_NO"].HeaderText = "Style No.";
                dgDetails.Columns["QTY"].HeaderText = "Mo Qty.";
                dgDetails.Columns["COL"].HeaderText = "Color";
                dgDetails.Columns["SIZE"].HeaderText = "Size";
                dgDetails.Columns["PANEL"].HeaderText = "Panal";
                dgDetails.Columns["SEQ"].HeaderText = "Seq No";

                foreach (DataGridViewColumn column in dgDetails.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                }

                foreach (DataGridViewRow row in dgDetails.Rows)
                {
                    if (row.Cells["MO_STATUS"].Value.ToString() == "OUT")
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.LightPink;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                    if (row.Cells["MO_STATUS"].Value.ToString() == "ARR")
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.Khaki;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                    if (row.Cells["MO_STATUS"].Value.ToString() == "RO")
                    {
                        row.DefaultCellStyle.BackColor = System.Drawing.Color.DarkKhaki;
                        row.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                    }
                }
                dgDetails.Refresh();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("showGridData" + ex.Message);
            }
        }

        /// <summary>
        /// Formats the grid for an arrangement-transfer table. Each column is looked up by name, so
        /// the bound table must contain every column listed here. If one is missing, the lookup
        /// yields null and the next access throws. The rest of the styling is then skipped, and the
        /// error is logged with the method name as a prefix.
        /// </summary>
        private void showGridDataARR(System.Data.DataTable dt)
        {
               try
           {
               dgDetails.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Maroon;
               dgDetails.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;

               dgDetails.RowHeadersVisible = false;
               // Binding the DataSource generates the grid columns from the table, so the lookups
               // by name below only work after this line.
               dgDetails.DataSource = dt;
               dgDetails.Refresh();

               dgDetails.Columns["Tag_Id"].Width = 120;
               dgDetails.Columns["arr_time"].Width = 120;
               dgDetails.Columns["MO_NO"].Width = 120;
               dgDetails.Columns["ITS_LOCATION"].Width = 150;
               dgDetails.Columns["SKET_NO"].Width = 100;
               dgDetails.Columns["QTY"].Width = 90;
               dgDetails.Columns["COL"].Width = 75;
               dgDetails.Columns["SIZE"].Width = 80;
               dgDetails.Columns["PANEL"].Width = 70;
               dgDetails.Columns["SEQ_NO"].Width = 55;
               dgDetails.Columns["col_key"].Width = 70;
               dgDetails.Columns["MO_LOCATION"].Width = 200;
             
               dgDetails.Columns["Tag_Id"].HeaderText = "Tag Id";
               dgDetails.Columns["arr_time"].HeaderText = "Check Time" + Environment.NewLine + "(DT/TM)";
               dgDetails.Columns["MO_NO"].HeaderText = "Mo No.";
               dgDetails.Columns["ITS_LOCATION"].HeaderText = "Location";
               dgDetails.Columns["SKET_NO"].HeaderText = "Style No.";
               dgDetails.Columns["QTY"].HeaderText = "Mo Qty.";
               dgDetails.Columns["COL"].HeaderText = "Color";
               dgDetails.Columns["SIZE"].HeaderText = "Size";
               dgDetails.Columns["PANEL"].HeaderText = "Panel";
               dgDetails.Columns["SEQ_NO"].HeaderText = "Seq No";
               dgDetails.Columns["col_key"].HeaderText = "Col Key";
               dgDetails.Columns["MO_LOCATION"].HeaderText = "MO Current Loc";
 
                // Programmatic sort mode stops a header click from sorting the grid by itself.
                // Rows keep the table's order unless code calls Sort.
                foreach (DataGridViewColumn column in dgDetails.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                }

               dgDetails.Refresh();
           }
               catch (Exception ex)
               {
                   AppShared.SetErrorLog("showGridDataARR" + ex.Message);
               } 
        }

        /// <summary>
        /// Route-transfer counterpart of showGridDataARR, with the same header colors and error
        /// handling. It expects the columns MODEL, check_Time, location and SEQ in place of
        /// arr_time, ITS_LOCATION and SEQ_NO. It relabels MODEL as STYLE and gives col_key a width
        /// of 170 instead of 70.
        /// </summary>
        private void showGridDataRO(System.Data.DataTable dt)
        {
            try
           {
               dgDetails.ColumnHeadersDefaultCellStyle.BackColor = System.Drawing.Color.Maroon;
               dgDetails.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;

               dgDetails.RowHeadersVisible = false;
               dgDetails.DataSource = dt;
               dgDetails.Refresh();

                dgDetails.Columns["Tag_Id"].Width = 120;
                dgDetails.Columns["MODEL"].Width = 150;
                dgDetails.Columns["check_Time"].Width = 120;
                dgDetails.Columns["MO_NO"].Width = 120;
                dgDetails.Columns["location"].Width = 150;
                dgDetails.Columns["SKET_NO"].Width = 100;
                dgDetails.Columns["QTY"].Width = 90;
                dgDetails.Columns["COL"].Width = 75;
                dgDetails.Columns["SIZE"].Width = 80;
                dgDetails.Columns["PANEL"].Width = 70;
                dgDetails.Columns["SEQ"].Width = 55;
                dgDetails.Columns["col_key"].Width = 170;
                dgDetails.Columns["MO_LOCATION"].Width = 200;
             

                dgDetails.Columns["Tag_Id"].HeaderText = "Tag Id";
                dgDetails.Columns["MODEL"].HeaderText = "STYLE";
                dgDetails.Columns["check_Time"].HeaderText = "Check Time" + Environment.NewLine + "(DT/TM)";
                dgDetails.Columns["MO_NO"].HeaderText = "Mo No.";
                dgDetails.Columns["location"].HeaderText = "Location";
                dgDetails.Columns["SKET_NO"].HeaderText = "Style No.";
                dgDetails.Columns["QTY"].HeaderText = "Mo Qty.";
                dgDetails.Columns["COL"].HeaderText = "Color";
                dgDetails.Columns["SIZE"].HeaderText = "Size";
                dgDetails.Columns["PANEL"].HeaderText = "Panel";
                dgDetails.Columns["SEQ"].HeaderText = "Seq No";
                dgDetails.Columns["col_key"].HeaderText = "Col Key";
                dgDetails.Columns["MO_LOCATION"].HeaderText = "MO Current Loc";
               
                foreach (DataGridViewColumn column in dgDetails.Columns)
                {
                    column.SortMode = DataGridViewColumnSortMode.Programmatic;
                }

               dgDetails.Refresh();
           }
               catch (Exception ex)
               {
                   AppShared.SetErrorLog("showGridDataRO" + ex.Message);
               }
        }


        /// <summary>
        /// Wired in the designer to the Arrangement Transfer link. Copy duplicates both the schema
        /// and the rows of the shared table. The grid therefore works on its own table, and later
        /// changes to the shared table reach the grid only when the link is clicked again.
        /// </summary>
        private void llAllOutPf_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dt = AppShared.DtArrangementXfer.Copy();
            // The caption shows the login date in AppShared.DefaultDateFormat, then the login time
            // in the short time pattern, then the word Data.
            lblShow.Text = "Login Date-" + AppShared.LoginDateTime.ToString(AppShared.DefaultDateFormat) + "  " +
            AppShared.LoginDateTime.ToShortTimeString() + "  " +
            " Data";
            showGridDataARR(dt);
        }

        /// <summary>
        /// Wired to the Route Transfer link. It follows the same steps as the arrangement handler,
        /// but copies the shared route table and formats it with showGridDataRO.
        /// </summary>
        private void llAllIts_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            dt = AppShared.DtRouteXFer.Copy();
            lblShow.Text = "Login Date-" + AppShared.LoginDateTime.ToString(AppShared.DefaultDateFormat) + "  " +
            AppShared.LoginDateTime.ToShortTimeString() + "  " +
            " Data";
            showGridDataRO(dt);
        }

        private void ITSHistory_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyPreview is on in the designer, so Escape reaches this form-level handler even
            // while the grid has focus.
            if (e.KeyCode == Keys.Escape)
            {

                btnSearch_Click(btnSearch, new EventArgs());
            }
        }

        /// <summary>
        /// Wired to the Clear Data link. It removes the rows of both shared tables, not just the
        /// grid's copy, so any code that reads those tables afterwards finds them empty while their
        /// columns remain. Setting DataSource to null then empties the grid itself.
        /// </summary>
        private void cancelData_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            AppShared.DtArrangementXfer.Rows.Clear(); 
            AppShared.DtRouteXFer.Rows.Clear(); 
               dgDetails.DataSource = null;
               dgDetails.Refresh();
        }

        /// <summary>
        /// Bolds the row under the mouse and shows a hand cursor over the whole grid. Over a column
        /// header e.RowIndex is -1, so Rows[-1] throws and the empty catch ignores it. Hovering
        /// over the header row therefore changes nothing.
        /// </summary>
        private void dgDetails_CellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
        {
            
            try
            {
              dgDetails.Rows[e.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);    
            dgDetails.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Hand;
             
            }
            catch
            {}

        }

        /// <summary>
        /// Restores the regular font and the default cursor when the mouse leaves a cell. Leaving a
        /// header cell gives a RowIndex of -1, which throws and is ignored as in the move handler.
        /// </summary>
        private void dgDetails_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            
            try
            {  dgDetails.Rows[e.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular);    
               dgDetails.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Default;
            }
            catch
            {}
        }

    }
}
