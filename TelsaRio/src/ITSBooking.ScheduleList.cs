/*
 * Fetches the pick-up and drop points for the booked route, time and date, then rebuilds
 * panSchedule as a vertical list: a pick-up title, one bold heading per distinct route, city and
 * Dist row, and a bordered clickable label for each point under it, followed by the same layout
 * for drop points. A running y coordinate and the panel height are advanced together as labels are
 * added, so the panel grows to fit the list. Every point label, pick-up or drop, is wired to
 * lblDropNames_Click and carries its route id in Tag. The search panel's progress label and wheel
 * images are then positioned, and the panel is left hidden but in front.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region User-Defined Methods

        /// <summary>
        /// Lays out pick-up and drop points for the selected route, time and date as clickable
        /// labels in panSchedule, then sets up the search panel. Any exception is written to the error
        /// log, and a failed fetch leaves the panel in whatever partial state it reached.
        /// </summary>
        private void ShowScheduleList()
        {
            try
            {
                lblSearching.Text = "Searching schedule please wait.";
                // Query inputs come from the session company and the booking properties already
                // chosen on the form, so those must be set before this runs.
                TelsaRio.Class.Properties.dbParameters objParam = new TelsaRio.Class.Properties.dbParameters();
                objParam.CM_CompanyID = AppShared.Company_Id_Session;
                objParam.RM_RouteID = objClsBookingProp.RM_RouteID;
                objParam.RT_RouteTimeID = objClsBookingProp.RT_RouteTimeID;
                objParam.JM_JourneyFrom = objClsBookingProp.RTM_FromCityID;
                objParam.JM_JourneyTo = objClsBookingProp.RTM_ToCityID;
                // The quoted hyphens keep them literal, so the date is always yyyy-MM-dd whatever
                // the culture's date separator is.
                objParam.JM_JourneyStartDate = objClsBookingProp.JM_JourneyStartDate.ToString("yyyy'-'MM'-'dd");
                objParam.RT_IsOneDayRoot = objClsBookingProp.RT_IsOneDayRoot;

                DataTable dtPickDrop = ITSDatabase.FetchPickUpDrop_AllRoute(objParam);
                // Wheel images are shown only when DemoType is not 0.
                pbWheel.Visible = CommonMessage.DemoType != 0;
                pbWheel1.Visible = CommonMessage.DemoType != 0;

                // Copy() lets the pick-up and drop filters each work on their own table without
                // changing the shared fetch result.
                DataTable dtPick = dtPickDrop.Copy();
                if (dtPick.Rows.Count > 0)
                    dtPick.DefaultView.RowFilter = "RTM_IsPickUpPoint=1";
                // dtPickAll keeps every pick-up row with all columns, for the per-route lookups
                // below; dtPick then becomes one row per distinct RM_RouteID, CM_CityName and
                // Dist, each giving one heading.
                dtPick = dtPick.DefaultView.ToTable();
                DataTable dtPickAll = dtPick.Copy();
                dtPick = dtPick.DefaultView.ToTable(true, "RM_RouteID", "CM_CityName", "Dist");

                DataTable dtDrop = dtPickDrop.Copy();
                if (dtDrop.Rows.Count > 0)
                    dtDrop.DefaultView.RowFilter = "RTM_IsDropPoint=1";
                dtDrop = dtDrop.DefaultView.ToTable();
                DataTable dtDropAll = dtDrop.Copy();
                dtDrop = dtDrop.DefaultView.ToTable(true, "RM_RouteID", "CM_CityName", "Dist");

                    pbScheduleList.Size = new Size(470,410);
                    pbScheduleList.AutoScroll = true;
                    panSchedule.Size = new Size(470, 80);

                    panSearch.BackColor = AppShared.SearchBackColor;

                    panSearch.Size = new Size(470, 30);
                    // Clearing first keeps labels from an earlier call from stacking under the new
                    // ones.
                    panSchedule.Controls.Clear();
                    panSchedule.BackColor = AppShared.FormBackColor;
                // Fixed x for headings; point labels are indented 10 px to its right.
                int irtm_RoudId = 85;
                // Running y for the next label; it starts at the panel's starting height of 80.
                int ipRtm_RoundId = 80;
                int iKj = 80;
                    Label lblFrom = new Label();
                    lblFrom.Name = "ShowScheduleList";
                    lblFrom.Text ="[Pick Up Points]";

                    lblFrom.AutoSize = true;
                    lblFrom.Font = new Font(AppShared.DataFormFontFamily, AppShared.DataFormFontSize, FontStyle.Bold);
                    // X puts the title's centre at one third of the panel width.
                    lblFrom.Location = new Point(panSchedule.Width / 3 - lblFrom.Width / 2, 0);
                  
                        lblFrom.ForeColor = Color.Blue;

                    panSchedule.Controls.Add(lblFrom);

                    // Pushes the first heading below the title; the starting offset of 80 matches
                    // the panel's starting height.
                    ipRtm_RoundId += lblFrom.Height + 0;
                   

                    panSchedule.Height += lblFrom.Height + 0;

                    // Reused for each heading to hold that route's points.
                    DataTable dt = new DataTable();
                    foreach (DataRow dR in dtPick.Rows)
                    {
                        Label lblFromCityName = new Label();
                        lblFromCityName.Name = "ShowScheduleList";
						// CityNametime is set for every heading, so after the method it holds the
						// text of the last heading built.
						CityNametime = lblFromCityName.Text = AppShared.SafeString(dR["CM_CityName"]) + " at "+ AppShared.SafeString(dR["Dist"]);
                        lblFromCityName.Font = new Font(AppShared.PanelCityFontFamily, AppShared.PanelCityFontSize, FontStyle.Bold);
                        lblFromCityName.AutoSize = true;
                        lblFromCityName.Location = new Point(irtm_RoudId, ipRtm_RoundId);
                        // Only ThemeID 2 gives a white heading; every other value gives black.
                        if (SyteVel.ThemeID == 1)
                            lblFromCityName.ForeColor = Color.Black;
                        else if (SyteVel.ThemeID == 2)
                            lblFromCityName.ForeColor = Color.White;
                        else if (SyteVel.ThemeID == 3)
                            lblFromCityName.ForeColor = Color.Black;
                        else if (SyteVel.ThemeID == 4)
                            lblFromCityName.ForeColor = Color.Black;
                        else
                            lblFromCityName.ForeColor = Color.Black;
                        panSchedule.Controls.Add(lblFromCityName);
                        dt = dtPickAll.Copy();
                        if (dt.Rows.Count > 0)
                        {
                            // The filter uses only the route id, so headings that share a route
                            // list the same set of points. The heading's own row always matches,
                            // so the set is never empty.
                            dt.DefaultView.RowFilter = "RM_RouteID=" + AppShared.ConvertToInt32(dR["RM_RouteID"]);
                        }
                        dt = dt.DefaultView.ToTable();

                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            Label lblFromCityAreaName = new Label();
                            lblFromCityAreaName.Name = "ShowScheduleList";
                            lblFromCityAreaName.AutoSize = true;
                            lblFromCityAreaName.MaximumSize = new Size(150, 150);
                            lblFromCityAreaName.MinimumSize = new Size(70, 25);
                            lblFromCityAreaName.Click +=new EventHandler(lblDropNames_Click);
                            lblFromCityAreaName.TextAlign = ContentAlignment.MiddleCenter;
                            lblFromCityAreaName.Text = AppShared.SafeString(dt.Rows[i]["CM_CityName"]);
                            // Tag starts as null, so this concatenation yields just the route id
                            // as a string.
                            lblFromCityAreaName.Tag = lblFromCityAreaName.Tag + AppShared.SafeString(dt.Rows[i]["RM_RouteID"]);
                            // Y moves down one heading height before each point, so the first
                            // point sits below its heading, with a heading-sized gap before each
                            // later one.
                            ipRtm_RoundId += lblFromCityName.Height;
                            lblFromCityAreaName.BorderStyle = BorderStyle.FixedSingle;
                            lblFromCityAreaName.Cursor = Cursors.Hand;
                            lblFromCityAreaName.Location = new Point(irtm_RoudId + 10, ipRtm_RoundId);
                            lblFromCityAreaName.Font = new Font(AppShared.TextFontFamily, AppShared.TextFontSize, FontStyle.Regular);
                            if (SyteVel.ThemeID == 1)
                                lblFromCityAreaName.ForeColor = Color.Black;
                            else
                                lblFromCityAreaName.ForeColor = Color.White;
                            lblFromCityAreaName.BackColor = AppShared.SearchBackColor;
                            panSchedule.Controls.Add(lblFromCityAreaName);
                            iKj = lblFromCityAreaName.Height + lblFromCityName.Height;
                            // The panel grows by heading plus point height, the same amount y
                            // advances, so its height tracks y. Example: title 20 high gives y =
                            // 100; heading at 100; a point with heading 20 and label 25 goes to y
                            // 120, y ends at 145, and the height is 80 + 20 + 45 = 145.
                            panSchedule.Height += iKj + 0;
                            ipRtm_RoundId += lblFromCityAreaName.Height + 0;
                        }
                    }

                    // Adds height without moving y, so the drop title is drawn right under the
                    // last pick-up point and the panel keeps 15 px of spare room at the bottom.
                    panSchedule.Height += 15;
                    Label lblTo = new Label();
                    lblTo.Name = "ShowScheduleList";
                    lblTo.Text = "[Drop Points]";
                    lblTo.Font = new Font(AppShared.DataFormFontFamily, AppShared.DataFormFontSize, FontStyle.Bold);
                    lblTo.AutoSize = true;
                    // Centred on one third of the width like the pick-up title, at the current
                    // running y.
                    lblTo.Location = new Point(panSchedule.Width / 3 - lblTo.Width / 2, ipRtm_RoundId);
                    lblTo.ForeColor = Color.Magenta;
                    panSchedule.Controls.Add(lblTo);
                    panSchedule.Height += lblTo.Height + 0;
                    ipRtm_RoundId += lblTo.Height + 0;

                    // Same grouping as the pick-up loop, using the distinct drop rows and
                    // dtDropAll.
                    foreach (DataRow dR in dtDrop.Rows)
                    {
                        Label lblFromCityName = new Label();
                        lblFromCityName.Name = "ShowScheduleList";
                        CityNametime = lblFromCityName.Text = AppShared.SafeString(dR["CM_CityName"]) + " at " + AppShared.SafeString(dR["Dist"]);
                        lblFromCityName.Font = new Font(AppShared.PanelCityFontFamily, AppShared.PanelCityFontSize, FontStyle.Bold);
                        lblFromCityName.AutoSize = true;
                        lblFromCityName.Location = new Point(irtm_RoudId, ipRtm_RoundId);
                        if (SyteVel.ThemeID == 1)
                            lblFromCityName.ForeColor = Color.Black;
                        else if (SyteVel.ThemeID == 2)
                            lblFromCityName.ForeColor = Color.White;
                        else if (SyteVel.ThemeID == 3)
                            lblFromCityName.ForeColor = Color.Black;
                        else if (SyteVel.ThemeID == 4)
                            lblFromCityName.ForeColor = Color.Black;
                        else
                            lblFromCityName.ForeColor = Color.Black;
                        panSchedule.Controls.Add(lblFromCityName);
                        dt = dtDropAll.Copy();
                        if (dt.Rows.Count > 0)
                        {
                            dt.DefaultView.RowFilter = "RM_RouteID=" + AppShared.ConvertToInt32(dR["RM_RouteID"]);
                        }
                        dt = dt.DefaultView.ToTable();
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {

                            Label lblFromCityAreaName = new Label();
                            lblFromCityAreaName.Name = "ShowScheduleList";
                            lblFromCityAreaName.AutoSize = true;
                            if (SyteVel.ThemeID == 1)
                                lblFromCityAreaName.ForeColor = Color.Black;
                            else
                                lblFromCityAreaName.ForeColor = Color.White;
                            lblFromCityAreaName.BackColor = AppShared.SearchBackColor;
                            // Drop labels are capped at 60 px high, against 150 for pick-up
                            // labels.
                            lblFromCityAreaName.MaximumSize = new Size(150, 60);
                            lblFromCityAreaName.MinimumSize = new Size(70, 20);
                            lblFromCityAreaName.TextAlign = ContentAlignment.MiddleCenter;
                            // The label is new and empty, so this ends up as just the city name.
                            lblFromCityAreaName.Text += AppShared.SafeString(dt.Rows[i]["CM_CityName"]);
                            lblFromCityAreaName.Tag = lblFromCityAreaName.Tag + AppShared.SafeString(dt.Rows[i]["RM_RouteID"]);
                            lblFromCityAreaName.BorderStyle = BorderStyle.FixedSingle;
                            lblFromCityAreaName.Cursor = Cursors.Hand;
                            // Unlike the pick-up loop, y is not moved first; the point is offset
                            // by heading height plus 5. Example with heading 20 and label 25:
                            // heading at Y, first point at Y + 25, y becomes Y + 45, second point
                            // at Y + 70.
                            lblFromCityAreaName.Location = new Point(irtm_RoudId + 10, ipRtm_RoundId + lblFromCityName.Height + 5);
                            lblFromCityAreaName.Font = new Font(AppShared.TextFontFamily, AppShared.TextFontSize, FontStyle.Regular);
                            lblFromCityAreaName.Click +=new EventHandler(lblDropNames_Click);
                            panSchedule.Controls.Add(lblFromCityAreaName);
                            iKj = lblFromCityAreaName.Height + lblFromCityName.Height;
                            panSchedule.Height += iKj + 0;
                            // Advances by the same amount the panel grew just above, so height and
                            // y stay in step.
                            ipRtm_RoundId += lblFromCityAreaName.Height + lblFromCityName.Height + 0;
                        }

                        
                        // Processes pending window messages after each heading group, so the list
                        // can repaint while the loop is still running.
                        Application.DoEvents();

                    }
                    Application.DoEvents();
                    lblSearching.ForeColor = Color.GreenYellow;
                    // Centres the progress label horizontally in panSearch, 5 px from its top.
                    lblSearching.Location = new Point(panSearch.Width / 2 - lblSearching.Width / 2, 5);
                    lblSearching.Font = new Font(AppShared.DataFormFontFamily, 10, FontStyle.Regular);
                    // The two wheel images sit 25 px to the left of the label's left edge and 25
                    // px to the right of its right edge, on the same row.
                    pbWheel.Location = new Point(lblSearching.Location.X - 25, lblSearching.Location.Y);
                    pbWheel1.Location = new Point(lblSearching.Location.X + lblSearching.Width + 25, lblSearching.Location.Y);

                    ShowPB(true, false);

                    VisiblePBH(false);
                
                    // Hidden here, but raised in z-order so it appears above panSchedule when it
                    // is shown.
                    panSearch.Visible = false;
                    panSearch.BringToFront();
                    // A 100 by 20 bordered box at (50, 50) inside panSearch, in the panel's back
                    // colour.
                    TextBox txt = new TextBox();
                    bool b = txt.Focus();
                    txt.BorderStyle = BorderStyle.FixedSingle;
                    txt.Size = new Size(100, 20);
                    txt.Location = new Point(50, 50);
                    txt.BackColor = panSearch.BackColor;
                    panSearch.Controls.Add(txt);
                    bool bb = txt.Focus();

            }
            catch (Exception ex)
            {
                // The method name is put before the full exception text; nothing is rethrown, so
                // the caller goes on as if the call returned normally.
                AppShared.SetErrorLog("ShowScheduleList : " + ex.ToString());
            }
        }
        #endregion
    }
}
