/*
 * Lets a user pick from-cities and to-cities on a route fare form, shows the matching city pairs
 * in the fare grid, and applies the fares. ValidateFareValue checks entered fares against the
 * company minimum and maximum. The other handlers fill the two city lists from copies of
 * dtRouteTimeMatrix, preselect defaults and redraw grdFare. btnShow_Click reads from
 * dtFilteredFare while it holds rows and otherwise from the full matrix, so clearing that table in
 * btnRefresh_Click sends later Show clicks back to the whole matrix.
 */
namespace TelsaRio
{
    public partial class frmSetRouteFare : System.Windows.Forms.Form
    {
        /// <summary>
        /// Checks up to six fares against the company minimum and maximum and returns true when all
        /// of them are within the range (false when any falls outside it). A zero argument is skipped, so zero means "no fare
        /// entered". Every out-of-range fare shows its own message box, so one call can raise
        /// several prompts before returning.
        /// </summary>
        public static bool ValidateFareValue(int value1, int value2, int value3, int value4, int value5, int value6)
        {
            // isInvalid carries over all six checks. Once one fare fails, later fares that pass
            // leave it set, so a single failure makes the method return false.
            bool isInvalid = false;
            int fare = 0;
            // Each of the six blocks below repeats this same check on its own argument. For
            // example, with minimum 100 and maximum 500, the values 50, 600, 0, 200, 0, 0 raise a
            // minimum prompt and then a maximum prompt, skip the zeros, accept 200 and return
            // false.
            if (value1 != 0)
            {
                fare = AppShared.ConvertToInt32(value1);
                // A limit counts only when it is positive. When neither limit is positive, no
                // range applies and the fare passes without a prompt.
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    // The minimum is tested before the maximum, and the else-if means each fare
                    // raises at most one prompt, even if the two limits overlap.
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            if (value2 != 0)
            {
                fare = AppShared.ConvertToInt32(value2);
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            if (value3 != 0)
            {
                fare = AppShared.ConvertToInt32(value3);
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            if (value4 != 0)
            {
                fare = AppShared.ConvertToInt32(value4);
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            if (value5 != 0)
            {
                fare = AppShared.ConvertToInt32(value5);
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            if (value6 != 0)
            {
                fare = AppShared.ConvertToInt32(value6);
                if (ITSCompanySetting.OS_MinFare > 0 || ITSCompanySetting.OS_MaxFare > 0)
                {
                    if (ITSCompanySetting.OS_MinFare > 0 && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > 0 && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    isInvalid = false;
                }
            }
            // The method tracks failure, so its result is inverted to give true for a passing set
            // of fares.
            return !isInvalid;
        }
        public void CreateDateWiseDatatble()
        {
            System.Data.DataTable dateWiseTable = new System.Data.DataTable();
        }
        private void btnSelectAllFromCity_Click(object sender, System.EventArgs e)
        {
            SelectAllItems(this.lstFromCity);
        }
        private void btnSelectAllToCity_Click(object sender, System.EventArgs e)
        {
            SelectAllItems(this.lstToCity);
        }
        /// <summary>
        /// BeginUpdate and EndUpdate hold back repainting, so the list redraws once after the loop
        /// instead of after every item. Several items stay selected only in a multi-select mode. In
        /// single-select mode each SetSelected call replaces the previous one, and in None mode it
        /// throws.
        /// </summary>
        private void SelectAllItems(System.Windows.Forms.ListBox listBox)
        {
            listBox.BeginUpdate();
            // Indexes run from 0 to Count minus 1. An empty list skips the loop and changes
            // nothing.
            for (int i = 0; i < listBox.Items.Count; i += 1)
            {
                listBox.SetSelected(i, true);
            }
            listBox.EndUpdate();
        }
        private void lnkMiddleCityFare_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The wait label made visible here is hidden again at the end. If any step in between
            // throws, it stays visible, because this handler has no try block.
            this.lblWait.Visible = true;
            SelectTabByName("MiddleCity");
            TelsaRio.Class.Properties.dbParameters parameters = new TelsaRio.Class.Properties.dbParameters();
            parameters.CM_CompanyID = this.objBookingVars.CM_CompanyID;
            parameters.RM_RouteID = this.objBookingVars.RM_RouteID;
            parameters.RT_RouteTimeID = this.objBookingVars.RT_RouteTimeID;
            // The journey date goes into the parameters as a yyyy-MM-dd string, not as a DateTime.
            parameters.JM_JourneyStartDate = this.objBookingVars.JM_JourneyStartDate.ToString("yyyy-MM-dd");
            parameters.JM_JourneyFrom = this.objBookingVars.RTM_FromCityID;
            parameters.JM_JourneyTo = this.objBookingVars.RTM_ToCityID;
            parameters.PSI_IsSameDay = this.objBookingVars.PSI_IsSameDay;
            // The fetched table replaces dtMiddleCityFare completely, and the renames below depend
            // on the source column names; a missing column makes the Columns indexer return null
            // and the rename throws.
            this.dtMiddleCityFare = TelsaRio.ITSDatabase.FetchMiddleCityFare(parameters, 0);
            // The from-city and to-city ID and name columns are renamed to CM_CityID, CM_CityName,
            // RM_StartingCityID and CM_CityName1, and the base fare column becomes BSD_Fare. The
            // remaining lines set names equal to the current ones.
            this.dtMiddleCityFare.Columns["BSM_FromCityID"].ColumnName = "CM_CityID";
            this.dtMiddleCityFare.Columns["BTM_FromCityName"].ColumnName = "CM_CityName";
            this.dtMiddleCityFare.Columns["BSM_ToCityID"].ColumnName = "RM_StartingCityID";
            this.dtMiddleCityFare.Columns["BTM_ToCityName"].ColumnName = "CM_CityName1";
            this.dtMiddleCityFare.Columns["BSM_Dist"].ColumnName = "BSM_Dist";
            this.dtMiddleCityFare.Columns["BSM_HalfTicketFare"].ColumnName = "BSM_HalfTicketFare";
            this.dtMiddleCityFare.Columns["BSM_ChildFare1"].ColumnName = "BSM_ChildFare1";
            this.dtMiddleCityFare.Columns["BSM_ChildFare2"].ColumnName = "BSM_ChildFare2";
            this.dtMiddleCityFare.Columns["BSM_Fare"].ColumnName = "BSD_Fare";
            this.dtMiddleCityFare.Columns["BSD_TicketFare1"].ColumnName = "BSD_TicketFare1";
            this.dtMiddleCityFare.Columns["RT_RouteTimeID"].ColumnName = "RT_RouteTimeID";
            this.dtMiddleCityFare.Columns["RM_ToCityID"].ColumnName = "RM_ToCityID";
            // Each list is bound to its own Copy of dtRouteTimeMatrix, which copies both structure
            // and rows. Changes made through a list binding therefore do not reach the shared
            // matrix or the other list.
            this.BindCityList(this.lstFromCity, this.dtRouteTimeMatrix.Copy(), "RM_RouteID", "CM_CityID", "BTM_FromCityName");
            this.BindCityList(this.lstToCity, this.dtRouteTimeMatrix.Copy(), "RM_ToCityID", "RM_StartingCityID", "BTM_ToCityName");
            // The default selections assume the from-city list has at least one item; the to-city
            // list selects its third item, or its last when shorter. Setting SelectedIndex outside the item range throws.
            this.lstFromCity.SelectedIndex = 0;
            // For example, with five to-cities the index is 2, so the third city is selected. With
            // two it is 1, and with none it is -1, which clears the selection.
            this.lstToCity.SelectedIndex = System.Math.Min(2, this.lstToCity.Items.Count - 1);
            // The grid also gets a fresh copy, so editing it leaves dtRouteTimeMatrix unchanged
            // for later Refresh, Show and Apply clicks.
            this.ShowTableInGrid(this.grdFare, this.dtRouteTimeMatrix.Copy(), false);
            this.lblWait.Visible = false;
        }
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.lblWait.Visible = true;
                // Both lists are rebound before their SelectedIndex is set, because the default
                // indexes depend on how many items the new binding holds.
                this.BindCityList(this.lstFromCity, this.dtRouteTimeMatrix.Copy(), "RM_RouteID", "CM_CityID", "BTM_FromCityName");
                this.BindCityList(this.lstToCity, this.dtRouteTimeMatrix.Copy(), "RM_ToCityID", "RM_StartingCityID", "BTM_ToCityName");
                SelectTabByName("MiddleCity");
                // Emptying dtFilteredFare makes its row count zero, so the next Show click filters
                // the full route matrix instead of an earlier filtered set.
                this.dtFilteredFare.Clear();
                this.dtFilteredFare.Dispose();
                this.lstFromCity.SelectedIndex = 0;
                this.lstToCity.SelectedIndex = System.Math.Min(2, this.lstToCity.Items.Count - 1);
                // Like the link handler, the grid is refilled from a copy of the matrix, so it
                // returns to the full unfiltered table.
                this.ShowTableInGrid(this.grdFare, this.dtRouteTimeMatrix.Copy(), false);
                this.lblWait.Visible = false;
            }
            catch (System.Exception ex)
            {
                // Any failure during the refresh is shown only as its message text. Steps already
                // done stay done, and the wait label may be left visible.
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        private void btnShow_Click(object sender, System.EventArgs e)
        {
            // A filtered table with rows takes priority. The return stops the method from running
            // a second filter over the full matrix.
            if (this.dtFilteredFare.Rows.Count > 0)
            {
                System.Data.DataTable filteredTable = this.FilterCityPairs(this.grdFare, this.dtFilteredFare.Copy(), this.lstFromCity, this.lstToCity, "BTM_FromCityName", "BTM_ToCityName");
                return;
            }
            // This path runs when dtFilteredFare has no rows, for example after a refresh. It
            // filters a copy of the whole route matrix using the cities currently selected in the
            // two lists.
            System.Data.DataTable routeTable = this.FilterCityPairs(this.grdFare, this.dtRouteTimeMatrix.Copy(), this.lstFromCity, this.lstToCity, "BTM_FromCityName", "BTM_ToCityName");
        }
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // ApplyRouteFare gets a copy, so changes it makes to the table do not show up in
            // dtRouteTimeMatrix.
            this.ApplyRouteFare(this.dtRouteTimeMatrix.Copy());
        }
    }
}
