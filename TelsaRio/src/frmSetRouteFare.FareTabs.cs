/*
 * Handles the fare form's stop list, fare-type panels, route-time grid actions and tab switching,
 * and loads fare tab data in the background. Grid clicks write the chosen route and route-time IDs
 * into panel Tags and may start a background worker. Tab switches either move focus or ask
 * LoadTabData to fetch that tab's data once. While any worker runs, picLoading is kept visible,
 * and its VisibleChanged handler disables the tab control until the completion handler hides it
 * again.
 */
#region Namespaces
using System;
using System.Windows.Forms;
using System.Data;
using System.Web;// For HttpUtility.UrlEncode()
using System.Linq;
using System.ComponentModel;
#endregion

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private void btnAddStop_Click(object sender, EventArgs e)
        {
            // Duplicate stops are ignored, so re-adding the same text only refreshes the count
            // label.
            if (!lstStops.Items.Contains(cboStop.Text))
            {
                if (lstStops.Items.Count <= 500)
                {
                    lstStops.Items.Add(cboStop.Text);
                }
            }
            lblStopCount.Text = lstStops.Items.Count.ToString() + " Stops Added";
        }

        private void btnRemoveStop_Click(object sender, EventArgs e)
        {
            try
            {
                // With nothing selected, SelectedIndex is -1 and RemoveAt throws; the catch shows
                // the exception text instead of letting it escape, and the count label below is
                // still refreshed.
                lstStops.Items.RemoveAt(lstStops.SelectedIndex);
            }
            catch (Exception ex)
            {
                DialogResult result = MessageBox.Show(ex.ToString());
            }
            lblStopCount.Text = lstStops.Items.Count.ToString() + " Stops Added";
        }

        private void cboFareType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // All three panels are hidden first, so at most one is visible afterwards; an index
            // outside 0–2, including -1 for no selection, leaves every panel hidden.
            pnlFareType1.Visible = false;
            pnlFareType2.Visible = false;
            pnlFareType3.Visible = false;
            if (cboFareType.SelectedIndex == 0)
            {
                pnlFareType1.Visible = true;
            }
            else if (cboFareType.SelectedIndex == 1)
            {
                pnlFareType2.Visible = true;
            }
            else if (cboFareType.SelectedIndex == 2)
            {
                pnlFareType3.Visible = true;
            }
        }

        private void dgvRouteTimes_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // These resets run on every cell click, header clicks included, before the row check
            // returns early.
            pnlDetails.Visible = false;
            btnSave.Tag = "0";
            if (e.RowIndex < 0)
            {
                return;
            }
            // The three action columns share one pattern: store the row's route ID in pnlRoute.Tag
            // and its route-time ID in pnlRouteTime.Tag, then show the panels the action needs.
            // Edit only prepares the panels and focuses the name box, Copy loads route-time
            // details in the background, and Route Details hides the route-time panel and loads by
            // route ID instead.
            if (e.ColumnIndex == colEdit.Index)
            {
                pnlRoute.Visible = true;
                pnlRouteTime.Visible = true;
                pnlActions.Visible = true;
                pnlTimeEntry.Tag = "";
                pnlRoute.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteID.Index].Value);
                pnlRouteTime.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteTimeID.Index].Value);
                btnSave.Text = "Save";
                txtRouteTimeName.Focus();
            }
            else if (e.ColumnIndex == colCopy.Index)
            {
                pnlRoute.Visible = true;
                pnlRouteTime.Visible = true;
                pnlTimeEntry.Tag = "";
                pnlRoute.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteID.Index].Value);
                pnlRouteTime.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteTimeID.Index].Value);
                pnlDetails.Visible = true;
                // Showing picLoading before RunWorkerAsync disables tabFare through
                // picLoading_VisibleChanged, which keeps the user away from other tab actions
                // while the worker runs.
                picLoading.Visible = true;
                pnlActions.Visible = true;
                bgwRouteTimeDetails.RunWorkerAsync(pnlRouteTime.Tag);
            }
            else if (e.ColumnIndex == colRouteDetails.Index)
            {
                pnlRoute.Visible = true;
                pnlRoute.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteID.Index].Value);
                pnlRouteTime.Tag = AppShared.SafeString(dgvRouteTimes.Rows[e.RowIndex].Cells[colRouteTimeID.Index].Value);
                pnlDetails.Visible = true;
                pnlActions.Visible = true;
                picLoading.Visible = true;
                pnlRouteTime.Visible = false;
                bgwRouteDetails.RunWorkerAsync(pnlRoute.Tag);
            }
        }

        private void btnClear_Click(object sender, EventArgs e)
        {
            pnlRoute.Visible = false;
            // The "0" Tags return the route and route-time selection to its reset value. Setting
            // cboFareType to index 0 raises its SelectedIndexChanged event when it was on another
            // entry, which leaves only pnlFareType1 visible.
            pnlRoute.Tag = "0";
            pnlRouteTime.Tag = "0";
            pnlDetails.Visible = false;
            cboMinute.SelectedIndex = 0;
            cboHour.SelectedIndex = 0;
            cboAmPm.SelectedIndex = 0;
            cboDay.SelectedIndex = 0;
            cboFareType.SelectedIndex = 0;
            chkNextDay.Checked = false;
            btnSave.Text = "Save";
            lstStops.Items.Clear();
        }

        private void bgwCopyRouteTime_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread, so it only passes the copy parameters to the database
            // call and hands back its table through e.Result.
            e.Result = ITSDatabase.RouteTime_Copy((PROP_RTCopy)e.Argument);
        }

        private void bgwCopyRouteTime_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The loading picture is hidden before the error check, so the tab control is
            // re-enabled on failure as well as on success.
            picLoading.Visible = false;
            if (e.Error != null)
            {
                MessageBox.Show(e.Error.Message);
                return;
            }
            DataTable result = (DataTable)e.Result;
            // Only the first row is read: its Message is always shown, and a STATUS of 1 also
            // resets the form through btnClear_Click. An empty table shows nothing.
            if (result.Rows.Count > 0)
            {
                ZalviRen.Show(AppShared.SafeString(result.Rows[0]["Message"]), "ITS Bus", ZalviRen.MessageIcon.Information);
                if (AppShared.ConvertToInt32(result.Rows[0]["STATUS"]) == 1)
                {
                    btnClear_Click(btnClear, new EventArgs());
                }
            }
        }

        private void picLoading_VisibleChanged(object sender, EventArgs e)
        {
            // RunWorkerAsync throws InvalidOperationException on a worker that is already busy, so
            // disabling the tabs while loading stops a second tab switch from starting bgwFareTabs
            // again.
            tabFare.Enabled = picLoading.Visible == false;
        }

        private void cboMinute_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The next-day box appears only when the minute value is outside 0–59 and the AM/PM
            // text is exactly "Pm". For example, 75 with "Pm" shows it, while 75 with "Am" or 30
            // with either value hides it.
            if (AppShared.ConvertToInt32(cboMinute.Text) >= 60 || AppShared.ConvertToInt32(cboMinute.Text) < 0)
            {
                if (cboAmPm.Text == "Pm")
                {
                    chkNextDay.Visible = true;
                }
                else
                {
                    chkNextDay.Visible = false;
                    return;
                }
            }
            else
            {
                chkNextDay.Visible = false;
            }
        }

        private void tabFare_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Tabs are matched by Name. The general, route-time and route-list tabs only move
            // focus, and the four fare tabs go through LoadTabData.
            if (tabFare.SelectedTab.Name == tabGeneral.Name)
            {
                cboRoute.Focus();
                return;
            }
            if (tabFare.SelectedTab.Name == tabRouteTime.Name)
            {
                cboRouteTime.Focus();
                return;
            }
            if (tabFare.SelectedTab.Name == tabDateWiseFare.Name)
            {
                LoadTabData(tabFare.SelectedTab);
                return;
            }
            if (tabFare.SelectedTab.Name == tabDayWiseFare.Name)
            {
                LoadTabData(tabFare.SelectedTab);
                return;
            }
            if (tabFare.SelectedTab.Name == tabStopBooking.Name)
            {
                LoadTabData(tabFare.SelectedTab);
                return;
            }
            if (tabFare.SelectedTab.Name == tabFutureRate.Name)
            {
                LoadTabData(tabFare.SelectedTab);
                return;
            }
            if (tabFare.SelectedTab.Name == tabRouteList.Name)
            {
                dgvRouteTimes.Focus();
                return;
            }
            if (tabFare.SelectedTab.Name == tabWebPage.Name && AppShared.SecretKey != "")
            {
                string userName = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                string password = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                string branchCode = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
                userName = HttpUtility.UrlEncode(userName);
                password = HttpUtility.UrlEncode(password);
                branchCode = HttpUtility.UrlEncode(branchCode);
                string url = string.Concat(new object[]
                {
                    AppShared.DomainName, "&", userName, "&", password, "&", branchCode, "&",
                    AppShared.Company_Id_Session, "&", AppShared.RegistrationID, "&", 0, "&", 0, "&",
                    DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"), "&",
                    AppShared.GetServerDateTime.ToString("yyyy-MM-dd HH:mm:ss"), ""
                });
                wbWebPage.Navigate(url);
            }
        }

        private void LoadTabData(TabPage page)
        {
            // A Tag of "0" marks a tab whose data has not been loaded. Each tab sends its own code
            // to bgwFareTabs: "0" for date-wise fare, "1" for day-wise fare, "3" for stop booking
            // and "4" for future rate. A tab whose Tag is anything else is not reloaded.
            if (page.Name == tabDateWiseFare.Name)
            {
                if (tabDateWiseFare.Tag.ToString() == "0")
                {
                    // picLoading is shown before the worker starts so that tabFare is already
                    // disabled when the background call begins.
                    picLoading.Visible = true;
                    bgwFareTabs.RunWorkerAsync("0");
                    return;
                }
            }
            else if (page.Name == tabDayWiseFare.Name)
            {
                if (tabDayWiseFare.Tag.ToString() == "0")
                {
                    picLoading.Visible = true;
                    bgwFareTabs.RunWorkerAsync("1");
                    return;
                }
            }
            else if (page.Name == tabStopBooking.Name)
            {
                if (tabStopBooking.Tag.ToString() == "0")
                {
                    picLoading.Visible = true;
                    bgwFareTabs.RunWorkerAsync("3");
                    return;
                }
            }
            else if (page.Name == tabFutureRate.Name && tabFutureRate.Tag.ToString() == "0")
            {
                picLoading.Visible = true;
                bgwFareTabs.RunWorkerAsync("4");
            }
        }

        private void bgwFareTabs_DoWork(object sender, DoWorkEventArgs e)
        {
            // The codes match the ones sent by LoadTabData. Each branch reads selectedRoute on the
            // worker thread, and a code with no branch leaves e.Result null.
            if (e.Argument.ToString() == "0")
            {
                e.Result = ITSDatabase.GetDateWiseFare(selectedRoute.RM_RouteID, selectedRoute.RT_RouteTimeID, selectedRoute.CM_CompanyID);
                return;
            }
            if (e.Argument.ToString() == "1")
            {
                e.Result = ITSDatabase.GetDayWiseFare(selectedRoute.RM_RouteID, selectedRoute.RT_RouteTimeID, selectedRoute.CM_CompanyID);
                return;
            }
            if (e.Argument.ToString() == "3")
            {
                e.Result = ITSDatabase.GetStopBooking(selectedRoute.RM_RouteID, selectedRoute.RT_RouteTimeID);
                return;
            }
            if (e.Argument.ToString() == "4")
            {
                // Future rates are fetched by company only, without the route or route-time IDs
                // used by the other three tabs.
                e.Result = ITSDatabase.GetFutureRate(selectedRoute.CM_CompanyID);
            }
        }
    }
}
