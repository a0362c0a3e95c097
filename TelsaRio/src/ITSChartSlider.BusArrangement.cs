/*
 * Builds the seat-map tile for one route row of the chart slider. BusArrangement finds the row's
 * panel by index, clears it, and sizes and places it in a grid four tiles across. It adds the
 * route and time links and a bus-type label, then one seat button and one hidden fare label per
 * row of the bus arrangement table that matches the ID GetArrangementID returns for the row. That
 * ID also goes back to the caller through the out parameter.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSChartSlider : System.Windows.Forms.Form
    {
        /// <summary>
        /// Lays out the tile of route paraIndex (panel "ctrlRouteMove" + paraIndex made by
        /// CreateRouteStatus): the route and time links, the "AvailCount" label, and one "Seat"
        /// button with its "lblFare" label per arrangement row, placed by BAM_Left and BAM_Top.
        /// The arrangement is the one GetArrangementID finds for the row.
        /// </summary>
        public void BusArrangement(int paraIndex, DataRow paraDR, out int paraBAM_ArrangementID)
        {
            // Set first, so the out value is defined on every exit, including the early returns
            // and the catch.
            paraBAM_ArrangementID = 0;
            try
            {
                Panel pn = (Panel)pnlRoute.Controls["ctrlRouteMove" + paraIndex];
                // With no panel of that name, nothing is drawn and the caller gets 0.
                if (pn == null) return;
                // Clearing first makes a repeat call rebuild the tile rather than stack a second
                // set of controls on the old one.
                pn.Controls.Clear();
                pn.BorderStyle = BorderStyle.Fixed3D;
                pn.BackColor = AppShared.FormBackColor;
                pn.Size = new Size(304, 230);
                // Tiles sit four to a row on a 306 by 232 pitch, which is 304 by 230 plus a
                // 2-pixel gap. paraIndex 1 lands at (0, 0), 4 at (918, 0), and 6 at (306, 232),
                // because (6-1)%4 is 1 and (6-1)/4 is 1.
                pn.Location = new Point(((paraIndex - 1) % 4) * 306, ((paraIndex - 1) / 4) * 232);
                pn.AutoScroll = true;

                paraBAM_ArrangementID = GetArrangementID(paraDR);
                int routeID = AppShared.ConvertToInt32(paraDR["RM_RouteID"]);
                int scheduleID = AppShared.ConvertToInt32(paraDR["RT_RouteTimeID"]);

                LinkLabel lnkRoute = new LinkLabel();
                lnkRoute.Name = "lnkRoute" + paraIndex;
                lnkRoute.Text = AppShared.SafeString(paraDR["RouteName"]);
                // Packs route ID, route-time ID and arrangement ID separated by $, for example
                // 12$40$3. The time link below carries only the first two.
                lnkRoute.Tag = routeID + "$" + scheduleID + "$" + paraBAM_ArrangementID;
                lnkRoute.Location = new Point(2, 2);
                lnkRoute.Size = new Size(200, 16);
                lnkRoute.LinkClicked += new LinkLabelLinkClickedEventHandler(lnkRoute_LinkClicked);
                pn.Controls.Add(lnkRoute);

                LinkLabel lnkTime = new LinkLabel();
                lnkTime.Name = "lnkTime" + paraIndex;
                lnkTime.Text = AppShared.SafeString(paraDR["JM_JourneyStartTime"]);
                lnkTime.Tag = routeID + "$" + scheduleID;
                lnkTime.Location = new Point(204, 2);
                lnkTime.Size = new Size(90, 16);
                lnkTime.LinkClicked += new LinkLabelLinkClickedEventHandler(btnRouteTime_Click);
                pn.Controls.Add(lnkTime);

                Label lblAvail = new Label();
                lblAvail.Name = "AvailCount" + paraIndex;
                lblAvail.Text = AppShared.SafeString(paraDR["BusTypeName"]) + " (";
                lblAvail.Location = new Point(2, 20);
                lblAvail.Size = new Size(290, 16);
                pn.Controls.Add(lblAvail);

                // Both sources are copied before filtering, so the RowFilter below does not change
                // the in-memory set.
                DataSet ds = !AppShared.XmlSourceMemory ? AppShared.Decrypt_ReadXml("BusArrangement") : ITSDatabase.ds_BusArrangement.Copy();
                // With no tables, the tile keeps its links and label but gets no seats.
                if (ds.Tables.Count == 0) return;
                DataTable dtSeats = ds.Tables[0].Copy();
                // Keeps only this arrangement's seats. An ID of 0 matches only rows whose
                // BAM_ArrangementID is 0.
                dtSeats.DefaultView.RowFilter = "BAM_ArrangementID = " + paraBAM_ArrangementID;
                dtSeats = dtSeats.DefaultView.ToTable();
                foreach (DataRow dr in dtSeats.Rows)
                {
                    string seatName = AppShared.SafeString(dr["BAM_Name"]);
                    Button btnSeat = new Button();
                    btnSeat.Name = paraIndex + "_" + seatName;
                    btnSeat.Text = seatName;
                    btnSeat.AccessibleName = AppShared.SafeString(dr["BAT_AccessibleName"]);
                    btnSeat.Font = new Font("Verdana", 7F, FontStyle.Bold);
                    btnSeat.BackColor = AppShared.ChartSeatBackColor;
                    btnSeat.Size = new Size(34, 26);
                    // Cells are 36 by 28 pixels below a 40-pixel header, and a 34 by 26 button
                    // leaves a 2-pixel gap. BAM_Left 2 and BAM_Top 3 give (76, 124).
                    btnSeat.Location = new Point(4 + 36 * AppShared.ConvertToInt32(dr["BAM_Left"]), 40 + 28 * AppShared.ConvertToInt32(dr["BAM_Top"]));
                    pn.Controls.Add(btnSeat);

                    Label lblFare = new Label();
                    lblFare.Name = "lblFare" + seatName;
                    lblFare.Visible = false;
                    lblFare.Font = new Font("Verdana", 6F);
                    lblFare.Size = new Size(34, 10);
                    // Sits directly under its seat button and stays hidden until code shows it.
                    lblFare.Location = new Point(btnSeat.Left, btnSeat.Bottom);
                    pn.Controls.Add(lblFare);
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so the tile can be left half built and the
                // out value keeps whatever was set before the failure.
                AppShared.SetErrorLog("ITSChartSlider,BusArrangement:" + ex.ToString());
            }
        }
    }
}
