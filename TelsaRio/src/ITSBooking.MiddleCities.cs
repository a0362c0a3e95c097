/*
 * Part of the booking form: it shows a seat table for the selected route, builds a tooltip of
 * middle cities, keeps a panel and an end-date picker in line with their controls, and loads admin
 * feedback questions in the background. UpdateSeatsRedia reads the route, time, date and origin
 * from propVars, fetches a DataTable and rebuilds a grid inside panel3 on every call.
 * SetMiddleCities turns a table of middle cities into one tooltip string on btnBack. The feedback
 * questions load in a BackgroundWorker, and only its completion handler touches controls: it binds
 * the city combo and then calls SelectCities and InitializeAdminQuestions.
 */
using TelsaRio.Class.Properties;
using TelsaRio.Class;
using TelsaRio.Properties;
using System;
using System.Linq;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using Newtonsoft.Json;
using System.IO.Compression;



namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Rebuilds the seat table from scratch each time: panel3 is cleared, and a new grid bound
        /// to the fetched table is added. Any exception ends the method in the empty catch with
        /// nothing logged, so the panels can be left half set up.
        /// </summary>
        private void UpdateSeatsRedia(){
            try

            {
                lblSeatUpdation.Text = R.GetRM(TermId.SeatUpdation);
                // The journey date goes to the query as a string in the SQL date format from R,
                // not as a DateTime, and the filter always uses the route's origin city from
                // propVars.
                dbParameters seatsparameters = new dbParameters() { CM_CompanyID = AppShared.Company_Id_Session, RM_RouteID = propVars.RM_RouteID, RT_RouteTimeID = propVars.RT_RouteTimeID, 
                    JM_JourneyStartDate = propVars.JM_JourneyStartDate.ToString(R.GetDateFormatForSQL()), JM_JourneyFrom = propVars.RTM_FromCityID,PSI_IsSameDay = propVars.PSI_IsSameDay };
                DataTable dtInventoryDetail = ITSDatabase.FetchMiddleCityFare(seatsparameters, 0);

                // The increase and decrease images show only when the query returned at least one
                // row.
                imgincre.Visible = dtInventoryDetail.Rows.Count > 0;
                imgdecre.Visible = dtInventoryDetail.Rows.Count > 0;

                // All three heights come from GetallLabelHeight: panel3 and the grid area get 10
                // px extra, and SeatsUpdatePanel gets 6 px.
                SeatUpdatePanel.Size = new Size(Width, GetallLabelHeight());
                SeatUpdatePanel.AutoScroll = SeatUpdatePanel.VerticalScroll.Visible;

                panel3.Size = new Size(TableLayout.Width, GetallLabelHeight() + 10);
                // Clearing panel3 removes the grid and text box from the last call, so repeated
                // calls do not stack controls.
                panel3.Controls.Clear();

                panel3.BackColor = SeatUpdatePanel.BackColor;
                SeatsUpdatePanel.BackColor = AppShared.SearchBackColor;
                SeatsUpdatePanel.Size = new Size(Width - 2, GetallLabelHeight() + 6);

                DataGridView myGridView = new DataGridView() { Name = "myGridView", Dock = DockStyle.Top };
                panel3.Controls.Add(myGridView);
                myGridView.DataSource = dtInventoryDetail;
                myGridView.Refresh();

                myGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
                myGridView.RowHeadersVisible = false;
                myGridView.AllowUserToAddRows = false;

                // This first theme block chooses the header text color. The block below then sets
                // the header background to SummaryPnl.BackColor in every branch, so that is the
                // color the grid ends with.
                if (SyteVel.ThemeID == (int)xThemeID.Theme_Eternizing)
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = GridHead.BackColor;
                    myGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
                }
                else if (SyteVel.ThemeID == (int)xThemeID.Theme_Metro)
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = GridHead.BackColor;
                    myGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = SummaryPnl.BackColor;
                    myGridView.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
                }

                myGridView.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Raised;
                myGridView.RowsDefaultCellStyle.BackColor = Editinformation.BackColor;
                if (SyteVel.ThemeID == (int)xThemeID.Theme_Eternizing)
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = SummaryPnl.BackColor;
                    myGridView.RowsDefaultCellStyle.ForeColor = System.Drawing.Color.Black;

                }
                else if (SyteVel.ThemeID == (int)xThemeID.Theme_Metro)
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = SummaryPnl.BackColor;
                    myGridView.RowsDefaultCellStyle.ForeColor = System.Drawing.Color.WhiteSmoke;
                }
                else
                {
                    myGridView.ColumnHeadersDefaultCellStyle.BackColor = SummaryPnl.BackColor;
                    myGridView.RowsDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                }

                myGridView.BackgroundColor = Editinformation.BackColor;
                myGridView.DefaultCellStyle.SelectionBackColor = Color.White;
                myGridView.DefaultCellStyle.SelectionForeColor = Color.Red;
                myGridView.AllowUserToResizeRows = false;
                myGridView.AllowUserToResizeColumns = false;
                myGridView.ReadOnly = true;
                // These column names must come back from FetchMiddleCityFare. If one is missing,
                // this access throws and the empty catch silently skips the label, image and panel
                // setup that follows.
                myGridView.Columns["FromStation"].Width = 600;
                myGridView.Columns["Toroute"].Width = 600;
                myGridView.Columns["DepartureTime"].Width = 930;
                myGridView.Columns["ArrivalTime"].Width = 930;
                myGridView.Columns["TotalSeats"].Width = 785;
                myGridView.Columns["TotalBooking"].Width = 855;
                myGridView.Columns["Balanceseats"].Width = 843;

                panel3.Height = GetallLabelHeight() + 10;
                this.Refresh();
                lblSeatUpdation.ForeColor = Color.GreenYellow;
                // Centers the label across SeatsUpdatePanel. For example, a panel 800 px wide and
                // a label 200 px wide give X = 400 - 100 = 300, at Y = 4.
                lblSeatUpdation.Location = new Point((SeatsUpdatePanel.Width / 2) - (lblSeatUpdation.Width / 2), 4);
                lblSeatUpdation.Font = new Font("Arial Black", 15, FontStyle.Bold);
                // The increase image sits 13 px left of the label's left edge, and the decrease
                // image 5 px past its right edge, both level with the label. This uses the label's
                // width after the new text and location, but before the larger font is applied.
                imgincre.Location = new Point(lblSeatUpdation.Location.X - 13, lblSeatUpdation.Location.Y);
                imgdecre.Location = new Point(lblSeatUpdation.Location.X + lblSeatUpdation.Width + 5, lblSeatUpdation.Location.Y);
                // PublishList runs twice in this order, first with (false, true) and then with
                // (true), before the panel is shown and brought to the front.
                PublishList(false, true);
                PublishList(true);
                SeatsUpdatePanel.Visible = true;
                SeatsUpdatePanel.BringToFront();
                // A read-only, borderless text box in panel3's back color covers the panel from
                // its origin and then takes focus, so the new grid does not keep keyboard focus.
                TextBox transparentTextBox = new TextBox();
                transparentTextBox.ReadOnly = true;
                transparentTextBox.BorderStyle = BorderStyle.None;
                transparentTextBox.BackColor = panel3.BackColor;
                transparentTextBox.Size = new Size( Width - 10, GetallLabelHeight() + 10);
                transparentTextBox.Location = new Point(0, 0);
                panel3.Controls.Add(transparentTextBox);
                transparentTextBox.Focus();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Builds the tooltip string. Row 0 supplies the route's own middle-city columns, and rows
        /// 1 onward use the RT_ columns. With no rows, the tooltip is set to an empty string.
        /// </summary>
        private void SetMiddleCities(DataTable dtMiddle){
            string sToolTipStr = "";
            try
            {
                if (dtMiddle.Rows.Count > 0)
                {
                    // Only the first non-empty name in row 0 gets the TOOMiddleCity prefix, and
                    // later ones get their language prefix. For example, MiddleCity "",
                    // MiddleARCity "" and MiddleEnCity "B" give TOOMiddleCity + "B". MiddleCity
                    // "A" with the same English value gives TOOMiddleCity + "A" + TOOMiddleEnCity
                    // + "B".
                    if (AppShared.SafeString(dtMiddle.Rows[0]["MiddleCity"]) != "")
                    {
                        sToolTipStr = R.GetRM(RM_FARE.TOOMiddleCity) + AppShared.SafeString(dtMiddle.Rows[0]["MiddleCity"]);
                    }
                    if (AppShared.SafeString(dtMiddle.Rows[0]["MiddleARCity"]) != "")
                    {
                        if (sToolTipStr != "")
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.TOOMiddleArCity) + AppShared.SafeString(dtMiddle.Rows[0]["MiddleARCity"]);
                        else
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.TOOMiddleCity) + AppShared.SafeString(dtMiddle.Rows[0]["MiddleARCity"]);
                    }
                    if (AppShared.SafeString(dtMiddle.Rows[0]["MiddleEnCity"]) != "")
                    {
                        if (sToolTipStr != "")
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.TOOMiddleEnCity) + AppShared.SafeString(dtMiddle.Rows[0]["MiddleEnCity"]);
                        else
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.TOOMiddleCity) + AppShared.SafeString(dtMiddle.Rows[0]["MiddleEnCity"]);
                    }

                    // Two "~" marks always follow the row-0 part whenever the table has rows, even
                    // when all three names were empty.
                    sToolTipStr = sToolTipStr + "~";
                    sToolTipStr = sToolTipStr + "~";

                    int iC = 1;

                    // The loop starts at index 1 because row 0 was already handled above with
                    // different columns.
                    while (iC < dtMiddle.Rows.Count)
                    {
                        if (AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCity"]) != "")
                        {
                            // A non-empty RT_MiddleCity is appended twice, once after SB_TO_CITY
                            // and once after SB_Y.
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.SB_TO_CITY) + AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCity"]) ;
                            sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.SB_Y) + AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCity"]);

                        }

                        if (AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityAr"]) != "")
                        {
                            // The Arabic name gets the SB_TO_CITY_AR prefix only when the same
                            // row's RT_MiddleCity is non-empty. Otherwise it is appended with no
                            // separator.
                            if (AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCity"]) != "")
                            {
                                sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.SB_TO_CITY_AR) + AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityAr"]);
                            }
                            else
                            {
                                sToolTipStr += AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityAr"]);
                            }

                        }

                        if (AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityEn"]) != "")
                        {
                            // The English name's prefix depends on whether the Arabic name, not
                            // RT_MiddleCity, was present in this row.
                            if (AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityAr"]) != "")
                            {
                                sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.SB_TO_CITY_EN) + AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityEn"]);
                            }
                            else
                            {
                                sToolTipStr = sToolTipStr + R.GetRM(RM_FARE.TOOMiddleEnCity) + AppShared.SafeString(dtMiddle.Rows[iC]["RT_MiddleCityEn"]);
                            }

                        }

                        iC = iC + 1;
                    }
                }


                btn_ToolTip.ToolTipIcon = ToolTipIcon.Info;
                btn_ToolTip.ToolTipTitle = R.GetRM(RM_SHARED.Middle_Cities_Description);
                // The tooltip is attached to btnBack. Any exception is written to the error log
                // with the booking-API prefix instead of being shown.
                btn_ToolTip.SetToolTip(btnBack, sToolTipStr);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(R.GetRM(RM_FARE.BOOKINGAPICALLING_EXCEPTION) + ex.ToString());

            }
        }
        private void FromCity_Control_Changed(object sender, EventArgs e)
        {
            // Keeps the end-date picker from allowing a date earlier than the start picker's
            // current value.
            endDateTime.MinDate = DtpDateTime.Value;
            if (isComboReset || dtFromCity.Rows.Count == 0)
                return;

        }
        /// <summary>
        /// Runs on every text change. When PnlFrom is visible, it is resized and moved to line up
        /// with SummaryPnl. In every case boradingpointsCb.Tag is set to the kiosk id.
        /// </summary>
        private void FromCity_TextChanged(object sender, EventArgs e)
        {
            if (PnlFrom.Visible)
            {
                PnlFrom.Width = SummaryPnl.Width;
                // SummaryPnl.Location is in its parent's coordinates, so it goes to screen
                // coordinates and then to this form's client coordinates. For example, (10,20)
                // inside a parent whose origin is at client (5,40) becomes (15,60), and PnlFrom is
                // placed at (15,135).
                var Point = this.PointToClient(SummaryPnl.Parent.PointToScreen(SummaryPnl.Location));
                PnlFrom.Location = new Point(Point.X, Point.Y + 75);
                PnlFrom.BringToFront();

                this.boradingpointsCb.Tag = AppShared.PKioskID;
                return;
            }
            this.boradingpointsCb.Tag = AppShared.PKioskID;
        }
        private void os(object sender, EventArgs e)
        {
           // Event handler that just calls boradingpoints.
           boradingpoints();
        }
        /// <summary>
        /// Runs on the BackgroundWorker thread, so it touches no controls. Exceptions are swallowed
        /// here, so RunWorkerCompleted never sees them as e.Error.
        /// </summary>
        private void GetAdminFbQuestions_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                ITSDatabase.GetAdminFeedBackQuestions();
            }
            catch
            {

            }
        }
        /// <summary>
        /// Binds controls only after the question load has finished. It decides what to do from the
        /// row count of AppShared.dtAdminQuestions, not from e.Error or e.Result.
        /// </summary>
        private void GetAdminFbQuestions_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                if (AppShared.dtAdminQuestions.Rows.Count > 0)
                {
                    this.boradingpointsCb.DataSource = null;

                    if (AppShared.dtExecutiveMaster.Rows.Count > 0)
                    {
                        string[] strColumns = {"RM_CityID", "RM_CityName" };
                        // ToTable with distinct set to true keeps one row per city id and name
                        // pair from dtExecutiveMaster. The copy is then bound to the combo, and
                        // the branch's city is preselected.
                        DataTable GetNewTable = AppShared.dtExecutiveMaster.DefaultView.ToTable("dtCity", true, strColumns).Copy();
                        this.dropingpointsCb.DataSource = GetNewTable;
                        this.dropingpointsCb.DisplayMember = "RM_CityName";
                        this.dropingpointsCb.ValueMember = "RM_CityID";
                        this.dropingpointsCb.SelectedValue = AppShared.Branch_CityId;

                    }
                    else
                        dropingpointsCb.Items.Insert(0, R.GetRM(RM_FARE.COMBO_DEFAULTVALUE));

                    // SelectCities runs before InitializeAdminQuestions, and both run only when
                    // questions were found.
                    SelectCities();
                    InitializeAdminQuestions();
                }
                else
                {
                    // When no questions came back, a warning is shown and the from-city panel is
                    // hidden. The city combo is left unchanged, apart from boradingpointsCb, which
                    // was only unbound in the other branch.
                    ZalviRen.Show(R.GetRM(RM_SHARED.MSG_AFB_QUENOTFOUND), string.Empty, ZalviRen.MessageIcon.Warning);
                    PnlFrom.Visible = false;
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(R.GetRM(RM_FARE.BOOKINGAPICALLING_EXCEPTION) + ex.ToString());
            }
        }
         
}
}
