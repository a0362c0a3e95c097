/*
 * Runs the route-transfer form's passenger booking report, route search, transfer removal and
 * background tooltip queries. The report link picks a Crystal Reports file by company, downloads
 * it if it is missing, and fills both the main report and its remarks subreport from two database
 * queries that use the same combo selections and date. Typed letters build up a search string in
 * lblRouteSearch that filters a copy of dtSourceRoutes into cmbSourceRoute. When the combo loses
 * focus, the full table is bound again and the chosen route is kept by its value. Removing or
 * deleting a transfer refreshes both the target and source views by calling their handlers
 * directly, and both background workers store their result in the shared field dtToolTipData.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {

        #region GetInfo

        void lnkView_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // The status label reads "with filter..." while the queries run, and DoEvents lets
                // it repaint before the blocking work starts.
                lblFilterState.Text = "with filter...";
                Application.DoEvents();

                string RPT_TktName = AppShared.ReportFilePath + "rptPassengerBookingMulti.rpt";
                // Company 2 uses the HL layout, company 6 uses the Zalleno layout, and every other
                // company keeps the default file name set just above.
                if (AppShared.Company_Id_Session.Equals(2))
                {
                    RPT_TktName = AppShared.ReportFilePath + "rptPassengerBookingMultiHL.rpt";
                }
                else if (AppShared.Company_Id_Session.Equals(6))
                {
                    RPT_TktName = AppShared.ReportFilePath + "rptPassengerBookingMultiZalleno.rpt";
                }
                // A missing layout is fetched by appending its bare file name to DownloadReportUrl
                // and saving it to the local report path.
                if (!System.IO.File.Exists(RPT_TktName))
                {
                    Application.DoEvents();
                    Boolean result = AppShared.DownloadFile(AppShared.DownloadReportUrl + System.IO.Path.GetFileName(RPT_TktName), RPT_TktName);
                    Application.DoEvents();
                }

                ReportDocument crypt = new ReportDocument();
                crypt.FileName = RPT_TktName;

                // The date is passed as a fixed yyyy-MM-dd string, not in the machine's date
                // format.
                string fromDate = dtpSourceDate.Value.ToString("yyyy-MM-dd");
                // The two fetches take the same values in different orders: the main report wants
                // route, time, from city, to city, and the subreport wants from city, to city,
                // route, time, plus two extra zeros. Keep these orders when editing either call.
                DataTable dtBooking = ITSDatabase.FetchPassengerBookingReport(AppShared.Company_Id_Session, AppShared.Company_Id_Session, AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue),
                            AppShared.ConvertToInt32(cmbSourceTime.SelectedValue), AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue), AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue),
                            fromDate, AppShared.Branch_User_Id, c8a8458792a350c9acb0bc0e0c289f5fa.PSI_IsSameDay);

                DataTable dtBookingSub = ITSDatabase.FetchPassengerBooking_SubReport(AppShared.Company_Id_Session, AppShared.Company_Id_Session, AppShared.ConvertToInt32(cmbTransferFromCity.SelectedValue),
                            AppShared.ConvertToInt32(cmbTransferToCity.SelectedValue), AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue), AppShared.ConvertToInt32(cmbSourceTime.SelectedValue),
                            fromDate, 0, 0, AppShared.Branch_User_Id, c8a8458792a350c9acb0bc0e0c289f5fa.PSI_IsSameDay);

                // Only the main table decides whether the report shows. An empty remarks table
                // still lets the report display.
                if (dtBooking.Rows.Count == 0)
                {
                    lblFilterState.Text = "with no filter...";
                    Application.DoEvents();
                    ZalviRen.Show("No Availabe Data Found for Filter.", "Information", ZalviRen.MessageIcon.Information);
                    return;
                }

                pnlTransferReport.BringToFront();
                pnlTransferReport.Visible = true;
                // The report panel is placed at a fixed size of 824 by 500 at location 180,150.
                pnlTransferReport.Size = new Size(824, 500);
                pnlTransferReport.Location = new Point(180, 150);

                // Load is called after FileName is set. The subreport is found by its embedded
                // name and gets its own table, so the ReportDocument created for it is replaced by
                // what OpenSubreport returns.
                crypt.Load(RPT_TktName);
                crypt.SetDataSource(dtBooking);
                ReportDocument subReport = new ReportDocument();
                subReport = crypt.OpenSubreport("rptPassengerBooking_Remarks.rpt");
                subReport.SetDataSource(dtBookingSub);
                crvTransferReport.ReportSource = crypt;
                crvTransferReport.Refresh();

                lblFilterState.Text = "with no filter...";
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                // Failures are only logged. The user sees no message, and the status label stays
                // at "with filter...".
                AppShared.SetErrorLog("Error on lnkView_LinkClicked -> " + ex.ToString());
            }
        }

        /// <summary>
        /// Escape hides the report panel if it is showing. Ctrl+P opens the filter dialog and then
        /// reruns the report whatever the dialog returned.
        /// </summary>
        private void ITSRouteTransfer_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                if (pnlTransferReport.Visible == true)
                {
                    pnlTransferReport.Visible = false;
                }
            }
            if (e.Control == true)
            {
                if (e.KeyCode == Keys.P) // CRTL + P
                {
                    try
                    {
                        ITSRouteTransferFilter frmFilter = new ITSRouteTransferFilter();
                        DialogResult result = frmFilter.ShowDialog();

                        // Null event arguments are fine here because lnkView_LinkClicked never
                        // reads sender or e.
                        lnkView_LinkClicked(frmFilter, null);
                    }
                    catch
                    {
                    }
                }
            }
        }

        #region Form ie Combo Event
        /// <summary>
        /// Sets the drop-down width to the widest upper-cased RM_RouteName, never less than 60. For
        /// example, names measuring 45 and 130 give 130, and names all under 60 give 60. Items must
        /// be DataRowViews with that column, otherwise the error is swallowed and the width stays
        /// unchanged.
        /// </summary>
        private void cmbCommon_DropDown(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                int width = 60;
                Graphics g = cb.CreateGraphics();
                Font font = cb.Font;

                int newWidth;
                foreach (System.Data.DataRowView item in cb.Items)
                {
                    newWidth = (int)g.MeasureString(AppShared.SafeString(item["RM_RouteName"]).ToUpper(), font).Width;
                    if (width < newWidth) width = newWidth;
                }
                cb.DropDownWidth = width;
                cb.ForeColor = Color.Maroon;
            }
            catch
            { }
        }

        /// <summary>
        /// Restores the black text that the drop-down handlers change to a colour.
        /// </summary>
        private void cmbBoardingTop_Leave(object sender, EventArgs e)
        {
            cmbSourceRoute.ForeColor = Color.Black;
        }

        private void cmbCategories_KeyPress(object sender, KeyPressEventArgs e)
        {
            int asci = Convert.ToInt32(e.KeyChar);
            // Only digits (48–57), upper-case letters (65–90), lower-case letters (97–122) and
            // space (32) extend the search. Because of this, a quote can never reach the RowFilter
            // string below.
            if ((asci >= 48 && asci <= 57) || ((asci >= 65 && asci <= 90) || (asci >= 97 && asci <= 122) || (asci == 32)))
            {
                lblRouteSearch.Text += e.KeyChar.ToString();

                if (lblRouteSearch.Text.Trim() != "")
                {
                    // Filtering works on a copy so that dtSourceRoutes stays complete for the
                    // Escape and Leave handlers, which bind it again.
                    DataTable dt = dtSourceRoutes.Copy();
                    cmbSourceRoute.DropDownStyle = ComboBoxStyle.Simple;
                    // A table with one row or fewer is shown without filtering.
                    if (dt.Rows.Count > 1)
                    {
                        // The accumulated text is matched anywhere in the name. For example,
                        // typing P then U gives the filter "RM_RouteName Like '%PU%'".
                        dt.DefaultView.RowFilter = "RM_RouteName Like '%" + lblRouteSearch.Text + "%'";
                        dt = dt.DefaultView.ToTable();
                    }

                    // With no match, a placeholder row with route id 0 is added so the list is
                    // never empty. cmbFromCity_LeaveOnly checks for this text.
                    if (dt.Rows.Count == 0)
                    {
                        DataRow dr = dt.NewRow();
                        dr["RM_RouteName"] = "---No Available Boarding---";
                        dr["RM_RouteId"] = 0;
                        dt.Rows.Add(dr);
                    }

                    cmbSourceRoute.DataSource = dt;
                    cmbSourceRoute.DisplayMember = "RM_RouteName";
                    cmbSourceRoute.ValueMember = "RM_RouteId";

                    cmbSourceRoute.SelectedIndex = 0;
                }
                return;
            }
            else if (asci == 27)  //ESC
            {
                lblRouteSearch.Text = "";
                cmbSourceRoute.DataSource = dtSourceRoutes;
                cmbSourceRoute.MaxDropDownItems = 20;
                cmbSourceRoute.DisplayMember = "RM_RouteName";
                cmbSourceRoute.ValueMember = "RM_RouteId";
                cmbSourceRoute.Refresh();
                Application.DoEvents();
                SendKeys.Send("{DOWN}");
                Application.DoEvents();
                if (cmbSourceRoute.Items.Count > 1)
                {
                    cmbSourceRoute.SelectedIndex = 1;
                }
            }
        }

        /// <summary>
        /// On leaving the combo, a placeholder selection shows a message, resets to index 0 and
        /// keeps focus. Otherwise the selected route id is saved before the full table is bound
        /// again, and is then restored by value. Is_Binding is false for the whole rebinding.
        /// </summary>
        private void cmbFromCity_LeaveOnly(object sender, EventArgs e)
        {
            try
            {
                if (cmbSourceRoute.Text.Contains("---No Available Boarding---"))
                {
                    ZalviRen.Show("Pleease enter some character to filter.", "Information", ZalviRen.MessageIcon.Information);
                    cmbSourceRoute.SelectedIndex = 0;
                    cmbSourceRoute.Focus();
                }
                else
                {
                    int SeletedId = AppShared.ConvertToInt32(cmbSourceRoute.SelectedValue);

                    Is_Binding = false;
                    cmbSourceRoute.DataSource = dtSourceRoutes;
                    cmbSourceRoute.DisplayMember = "RM_RouteName";
                    cmbSourceRoute.ValueMember = "RM_RouteId";
                    cmbSourceRoute.MaxDropDownItems = 25;
                    cmbSourceRoute.SelectedValue = SeletedId;
                    Is_Binding = true;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error on cmbRoutes_Leave -> " + ex.ToString());
            }
        }

        private void lnkRemove_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                LinkLabel lnk = sender as LinkLabel;
                // The link's Tag must hold exactly two parts separated by "|". For example,
                // "15|ABC" gives transfer id 15 and key "ABC". Any other shape does nothing.
                string tagValue = AppShared.SafeString(lnk.Tag);
                string[] tagParts = tagValue.Split(new char[] { '|' });
                if (tagParts.Length == 2)
                {
                    int transferId = AppShared.ConvertToInt32(tagParts[0]);
                    string transferKey = AppShared.SafeString(tagParts[1]);
                    bool removed = ITSDatabase.RemoveFromTempRouteXfer(transferId, transferKey);
                    if (removed)
                    {
                        // After a successful removal, cf9f5634670c8f0e1df2dc92fc511b72d is hidden.
                        // Then the target list is refreshed through btnSearch_Click, followed by
                        // the source list through cmbBusType_SelectedIndexChanged.
                        cf9f5634670c8f0e1df2dc92fc511b72d.Visible = false;
                        Application.DoEvents();
                        btnSearch_Click(btnShowTarget, new EventArgs());
                        Application.DoEvents();
                        cmbBusType_SelectedIndexChanged(btnShowSource, new EventArgs());
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error on lnkRemove_LinkClicked -> " + ex.ToString());
            }
        }

        #region Binding Methods

        /// <summary>
        /// Cancellation is checked only once, before the query. The result goes into the shared
        /// field dtToolTipData rather than e.Result, so code should read it only after the worker
        /// has finished.
        /// </summary>
        private void backgroundWorkerJourneyInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }
                TelsaRio.Class.Properties.dbParameters dbParams = new TelsaRio.Class.Properties.dbParameters();
                dbParams.CM_CompanyID = AppShared.Company_Id_Session;
                dbParams.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                // This assignment overwrites the session company id set two lines above, so the
                // query uses sourceTrip.CM_CompanyID.
                dbParams.CM_CompanyID = sourceTrip.CM_CompanyID;
                dbParams.JM_JourneyFrom = sourceTrip.RTM_FromCityID;
                dbParams.JM_JourneyTo = sourceTrip.RTM_ToCityID;
                dbParams.JM_JourneyStartDate = sourceTrip.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                dbParams.JM_JourneyStartTime = sourceTrip.JM_JourneyStartTime;
                dbParams.RM_RouteID = sourceTrip.RM_RouteID;
                dbParams.RT_RouteTimeID = sourceTrip.RT_RouteTimeID;
                dbParams.BAM_ArrangementID = sourceTrip.MainArragementID;
                dbParams.JM_JourneyCityTime = sourceTrip.JM_JourneyCityTime;
                dtToolTipData = ITSDatabase.FetchAllToolTipData(dbParams);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error on backgroundWorkerJourneyInfo_DoWork -> " + ex.ToString());
            }
        }

        /// <summary>
        /// Runs the same query from the same sourceTrip into the same dtToolTipData field as
        /// backgroundWorkerJourneyInfo_DoWork. Its log entry uses that worker's name, so the log
        /// cannot tell the two apart.
        /// </summary>
        private void backgroundWorkerSJourneyInfo_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                BackgroundWorker worker = sender as BackgroundWorker;
                if (worker.CancellationPending == true)
                {
                    e.Cancel = true;
                    return;
                }

                TelsaRio.Class.Properties.dbParameters dbParams = new TelsaRio.Class.Properties.dbParameters();
                dbParams.CM_CompanyID = AppShared.Company_Id_Session;
                dbParams.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                dbParams.CM_CompanyID = sourceTrip.CM_CompanyID;
                dbParams.JM_JourneyFrom = sourceTrip.RTM_FromCityID;
                dbParams.JM_JourneyTo = sourceTrip.RTM_ToCityID;
                dbParams.JM_JourneyStartDate = sourceTrip.JM_JourneyStartDate.ToString("yyyy-MM-dd");
                dbParams.JM_JourneyStartTime = sourceTrip.JM_JourneyStartTime;
                dbParams.RM_RouteID = sourceTrip.RM_RouteID;
                dbParams.RT_RouteTimeID = sourceTrip.RT_RouteTimeID;
                dbParams.BAM_ArrangementID = sourceTrip.MainArragementID;
                dbParams.JM_JourneyCityTime = sourceTrip.JM_JourneyCityTime;
                dtToolTipData = ITSDatabase.FetchAllToolTipData(dbParams);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error on backgroundWorkerJourneyInfo_DoWork -> " + ex.ToString());
            }
        }
        #endregion

        #region Form Combo Event
        /// <summary>
        /// Uses the same width calculation as cmbCommon_DropDown, but colours the text dark blue
        /// instead of maroon.
        /// </summary>
        private void cbCommon_DropDown(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                int width = 60;
                Graphics g = cb.CreateGraphics();
                Font font = cb.Font;

                int newWidth;
                foreach (System.Data.DataRowView item in cb.Items)
                {
                    newWidth = (int)g.MeasureString(AppShared.SafeString(item["RM_RouteName"]).ToUpper(), font).Width;
                    if (width < newWidth) width = newWidth;
                }
                cb.DropDownWidth = width;
                cb.ForeColor = Color.DarkBlue;
            }
            catch
            { }
        }

        /// <summary>
        /// Any combo wired to this handler goes back to black text when it loses focus. Errors,
        /// such as a sender that is not a ComboBox, are ignored.
        /// </summary>
        private void cmbCommon_Leave(object sender, EventArgs e)
        {
            try
            {
                ComboBox cb = (ComboBox)sender;
                cb.ForeColor = Color.Black;
            }
            catch
            { }
        }

        private void btnAdd_Click(object sender, MouseEventArgs e)
        {
            // The delete runs only when the confirmation returns 0, and the second button is the
            // default. It removes the transfer for the start date, route and route time of
            // c8a8458792a350c9acb0bc0e0c289f5fa. It then refreshes the source list before the
            // target list, the reverse of the order in lnkRemove_LinkClicked, and finally reports
            // the route time id.
            if (ZalviRen.Show("Are you sure to delete this current route time...?", "Information", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Information) == 0)
            {
                ITSDatabase.DeleteRoutetransfer(c8a8458792a350c9acb0bc0e0c289f5fa.JM_JourneyStartDate.ToString("yyyy-MM-dd"), c8a8458792a350c9acb0bc0e0c289f5fa.RM_RouteID, c8a8458792a350c9acb0bc0e0c289f5fa.RT_RouteTimeID);
                cmbBusType_SelectedIndexChanged(btnShowSource, new EventArgs());
                btnSearch_Click(btnShowTarget, new EventArgs());
                ZalviRen.Show(c8a8458792a350c9acb0bc0e0c289f5fa.RT_RouteTimeID.ToString() + " Route Time is already deleted...!", "Information", ZalviRen.MessageIcon.Information);
            }
        }

        private void txtFilterJourney_KeyPress(object sender, KeyPressEventArgs e)
        {
        }
        #endregion


        #endregion


        #endregion


    }
}
