/*
 * Fills the bus trip detail area of the ITSPNRDetails form for one company, route, route time,
 * origin and start date. BusDetailsFill queries the schedule through ITSDatabase.FetchBusSchedule.
 * From the first row it writes the bus name and a time summary into labels. It then turns every
 * usable row into a numbered route description bound to dgvRouteStops, and sizes the grid and its
 * container to fit. The container c074932f32cfdcf470b6afc143dcc6f2c is hidden while it is filled
 * and becomes visible only through ShowDetails_Click; ClearDetails_Click hides the details again
 * and empties Tag, which BusDetailsFill uses as its default label text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSPNRDetails : Form
    {
        /// <summary>
        /// The arguments go unchanged into dbParameters, with the start date kept as a string. Any
        /// failure inside the try block is logged and swallowed, so the caller gets no error
        /// signal.
        /// </summary>
        private void BusDetailsFill( int p_CM_CompanyID, int p_RM_RouteID, int p_RT_RouteTimeID, int p_JM_JourneyFrom, string p_JM_JourneyStartDate, int p_PSI_IsSameDay )
        {
            ce0c234623a8e355b556f65a71e95e9c1.ForeColor = Color.Yellow;
            // The label shows the form's Tag text until a time summary replaces it. Tag must be
            // non-null here, because this line runs before the try block.
            ce0c234623a8e355b556f65a71e95e9c1.Text = this.Tag.ToString();
            ce0c234623a8e355b556f65a71e95e9c1.TextAlign = ContentAlignment.TopLeft;
            // The container stays hidden until ShowDetails_Click, so the resizing below happens
            // off screen.
            this.c074932f32cfdcf470b6afc143dcc6f2c.Visible = false;
            this.lblBusName.BackColor = Color.Purple;
            this.lblBusName.ForeColor = Color.White;
            this.lblBusName.Font = new Font("Times New Roman", 18, FontStyle.Bold);

            try
            {
                var scheduleTable = new System.Data.DataTable();

                TelsaRio.Class.Properties.dbParameters parameters = new TelsaRio.Class.Properties.dbParameters();
                parameters.CM_CompanyID = p_CM_CompanyID;
                parameters.JM_JourneyFrom = p_JM_JourneyFrom;
                parameters.RM_RouteID = p_RM_RouteID;
                parameters.RT_RouteTimeID = p_RT_RouteTimeID;
                parameters.JM_JourneyStartDate = p_JM_JourneyStartDate;
                parameters.PSI_IsSameDay = p_PSI_IsSameDay;

                // The header labels and the route rows all come from this one table. With zero
                // rows the bus name keeps its previous text and the grid is bound to an empty
                // table.
                scheduleTable = ITSDatabase.FetchBusSchedule( parameters );

                string timeText = "";

                // Only the first row supplies the bus name and the times; later rows feed only the
                // route descriptions.
                if( scheduleTable.Rows.Count > 0 )
                {
                    this.lblBusName.Text = AppShared.SafeString( scheduleTable.Rows[0]["bus_name"] ) + " " + "ITS저층버스";

                    // The departure, arrival and return fields are appended in that order, and
                    // each one after the first non-empty field is joined with " / " and its own
                    // prefix. The first non-empty field always gets the departure prefix.
                    if( AppShared.SafeString( scheduleTable.Rows[0]["departure_time"] ) != "" )
                    {
                        timeText = "출발시간 : " + AppShared.SafeString( scheduleTable.Rows[0]["departure_time"] );
                    }

                    if( AppShared.SafeString( scheduleTable.Rows[0]["arrival_time"] ) != "" )
                    {
                        if( timeText != "" )
                        {
                            timeText = timeText + " / 도착시간 : " + AppShared.SafeString( scheduleTable.Rows[0]["arrival_time"] );
                        }
                        else
                        {
                            timeText = timeText + "출발시간 : " + AppShared.SafeString( scheduleTable.Rows[0]["arrival_time"] );
                        }
                    }

                    if( AppShared.SafeString( scheduleTable.Rows[0]["return_time"] ) != "" )
                    {
                        if( timeText != "" )
                        {
                            timeText = timeText + " / 도착시간 : " + AppShared.SafeString( scheduleTable.Rows[0]["return_time"] );
                        }
                        else
                        {
                            timeText = timeText + "출발시간 : " + AppShared.SafeString( scheduleTable.Rows[0]["return_time"] );
                        }
                    }
                }

                // The Tag text is overwritten only when at least one time was found.
                if( timeText != "" )
                {
                    ce0c234623a8e355b556f65a71e95e9c1.Text = timeText;
                }

                // Both sizes are reset on every call, so heights from an earlier fill do not pile
                // up; the grid starts at one 40-pixel row.
                c074932f32cfdcf470b6afc143dcc6f2c.Size = new Size( 800, 100 );
                dgvRouteStops.Size = new Size( 780, 40 );

                System.Data.DataTable routeTable = new System.Data.DataTable();
                System.Data.DataColumn seqColumn = routeTable.Columns.Add( "seq_idx", typeof( int ) );
                System.Data.DataColumn descriptionColumn = routeTable.Columns.Add( "route_description", typeof( string ) );
                string description;
                System.Data.DataRow newRow;

                // Each schedule row becomes at most one grid row. seq_idx keeps the schedule
                // position (rowIndex + 1), so a skipped row leaves a gap in the numbering.
                for ( int rowIndex = 0; rowIndex < scheduleTable.Rows.Count; rowIndex++ )
                {
                    description = "";
                    // When fr_line_time is empty, the content part is dropped and only the times
                    // part can remain. A row whose parts are all empty is skipped.
                    if( AppShared.SafeString( scheduleTable.Rows[rowIndex]["fr_line_content"] ) != "" )
                    {
                        description = description + "출발" + AppShared.SafeString( scheduleTable.Rows[rowIndex]["fr_line_content"] );
                    }
                    
                    if( AppShared.SafeString( scheduleTable.Rows[rowIndex]["fr_line_time"] ) != "" )
                    {
                        if( description != "" )
                        {
                            description = description + " (" + AppShared.SafeString( scheduleTable.Rows[rowIndex]["fr_line_time"] );
                        }
                        else
                        {
                            description = description + AppShared.SafeString( scheduleTable.Rows[rowIndex]["fr_line_time"] );
                        }
                    }
                    else
                    {
                        description = "";
                    }

                    // For example, with empty content and time and times "3", the result is the
                    // total prefix followed by "3".
                    if( AppShared.SafeString( scheduleTable.Rows[rowIndex]["times"] ) != "" )
                    {
                        if( description != "" )
                        {
                            description = description + "/" + AppShared.SafeString( scheduleTable.Rows[rowIndex]["times"] );
                        }
                        else
                        {
                            description = description + "총 " + AppShared.SafeString( scheduleTable.Rows[rowIndex]["times"] );
                        }
                    }

                    if( description != "" )
                    {
                        newRow = routeTable.NewRow();

                        newRow["seq_idx"] = rowIndex + 1;
                        newRow["route_description"] = description;

                        routeTable.Rows.Add( newRow );

                        // The first 40 pixels already cover one row, so each kept row except the
                        // one at the schedule's last index adds 40 more. With three rows all kept,
                        // the height is 40 + 40 + 40 = 120.
                        if ( rowIndex != scheduleTable.Rows.Count - 1 )
                        {
                            dgvRouteStops.Height = dgvRouteStops.Height + 40;
                        }
                    }
                }

                // The container wraps the time label and the grid plus a 20-pixel margin. It must
                // be computed after the loop has finished growing the grid.
                c074932f32cfdcf470b6afc143dcc6f2c.Height = ce0c234623a8e355b556f65a71e95e9c1.Height + dgvRouteStops.Height + 20;

                dgvRouteStops.BorderStyle = BorderStyle.FixedSingle;
                dgvRouteStops.ReadOnly = true;
                dgvRouteStops.RowHeadersVisible = true;
                dgvRouteStops.AllowUserToAddRows = false;
                dgvRouteStops.AllowUserToDeleteRows = false;
                dgvRouteStops.AllowUserToOrderColumns = false;
                dgvRouteStops.AllowUserToResizeColumns = true;
                dgvRouteStops.AllowUserToResizeRows = true;

                dgvRouteStops.DefaultCellStyle.SelectionBackColor = Color.Purple;

                dgvRouteStops.Font = new Font( "Times New Roman", 20, FontStyle.Bold );
                dgvRouteStops.DefaultCellStyle.ForeColor = Color.Yellow;
                dgvRouteStops.DefaultCellStyle.BackColor = Color.Purple;

                dgvRouteStops.BackgroundColor = Color.Purple;

                dgvRouteStops.ColumnHeadersDefaultCellStyle.Font = new Font( "Times New Roman", 20, FontStyle.Bold );
                dgvRouteStops.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.NotSet;

                // Binding happens after all rows are added, so the grid is populated once.
                dgvRouteStops.DataSource = routeTable;

                dgvRouteStops.Columns[0].Visible = true;
                // This width is far wider than the 780-pixel grid.
                dgvRouteStops.Columns[1].Width = 2000;

                // Sorting is turned off on every column, so the rows stay in schedule order.
                foreach ( DataGridViewColumn column in dgvRouteStops.Columns )
                {
                    column.SortMode = DataGridViewColumnSortMode.NotSortable;
                }
            }
            catch ( System.Exception ex )
            {
                // The exception text is logged with a fixed prefix. The controls keep whatever
                // state they had reached before the failure.
                AppShared.SetErrorLog( "fares" + " " + ex.ToString() );
            }
        }

        private void ShowDetails_Click(object sender, EventArgs e)
        {
            // Only shows the container filled by BusDetailsFill; it does not fetch or refill
            // anything.
            c074932f32cfdcf470b6afc143dcc6f2c.Visible = true;
        }

        private void ClearDetails_Click(object sender, EventArgs e)
        {
            HideTripDetails();
            // With Tag cleared, a later BusDetailsFill that finds no times shows an empty label
            // instead of the old Tag text.
            Tag = "";
        }
    }
}
