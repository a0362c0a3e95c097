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
            bool isInvalid = false;
            int fare = 0;
            // Each block below repeats the same test for one argument. Once a block sets isInvalid
            // to true, later blocks can only set it to true again, so one bad fare marks the whole
            // set invalid.
            if (value1 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value1);
                // A limit of zero or less means that limit is not configured. With both limits
                // unset, no fare is rejected.
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    // Minimum and maximum are tested as else-if, so a fare gets at most one
                    // message. Example: with minimum 100 and maximum 500, a fare of 80 reports the
                    // minimum, 600 reports the maximum, and 100 or 500 pass because the bounds are
                    // inclusive.
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
                    {
                        ZalviRen.Show("Fare Should Be Maximum " + ITSCompanySetting.OS_MaxFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                }
                else
                {
                    // Setting false here does not clear an earlier true, because the limits are
                    // the same for every block. When both limits are unset, every block lands here
                    // and the result stays false.
                    isInvalid = false;
                }
            }
            if (value2 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value2);
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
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
            if (value3 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value3);
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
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
            if (value4 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value4);
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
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
            if (value5 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value5);
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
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
            if (value6 != (int)(0))
            {
                fare = AppShared.ConvertToInt32(value6);
                if (ITSCompanySetting.OS_MinFare > (int)(0) || ITSCompanySetting.OS_MaxFare > (int)(0))
                {
                    if (ITSCompanySetting.OS_MinFare > (int)(0) && fare < ITSCompanySetting.OS_MinFare)
                    {
                        ZalviRen.Show("Fare Should Be Minimum " + ITSCompanySetting.OS_MinFare + " Rs", "BEST ITS", ZalviRen.MessageIcon.Information);
                        isInvalid = true;
                    }
                    else if (ITSCompanySetting.OS_MaxFare > (int)(0) && fare > ITSCompanySetting.OS_MaxFare)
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
            return !isInvalid;
        }
        /// <summary>
        /// Builds a local DataTable that goes out of scope when the method returns.
        /// </summary>
        public void CreateDateWiseDatatble()
        {
            System.Data.DataTable dateWiseTable = new System.Data.DataTable();
        }
        private void btnSelectAllFromCity_Click(object sender, System.EventArgs e)
        {
            SelectAllItems(this.c678c5b04d28e79459689af42f1ebf17a);
        }
        private void btnSelectAllToCity_Click(object sender, System.EventArgs e)
        {
            SelectAllItems(this.cecc06a796bf30fcfaada9283e1ab6dcb);
        }
        /// <summary>
        /// BeginUpdate and EndUpdate wrap the loop so the list box repaints once, not once per
        /// selected item. SetSelected needs a list box that allows multiple selection. An empty
        /// list leaves the loop with nothing to do.
        /// </summary>
        private void SelectAllItems(System.Windows.Forms.ListBox listBox)
        {
            listBox.BeginUpdate();
            for (int i = 0; i < listBox.Items.Count; i += 1)
            {
                listBox.SetSelected(i, true);
            }
            listBox.EndUpdate();
        }
        private void lnkMiddleCityFare_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // The panel made visible here is hidden again at the end. If any step in between
            // throws, it stays visible, because this handler has no try block.
            this.c358168758f0d073f0f4fc29ba9404e71.Visible = true;
            ccd15154d2a74f660aca2cf470318386c("MiddleCity");
            TelsaRio.Class.Properties.dbParameters parameters = new TelsaRio.Class.Properties.dbParameters();
            parameters.CM_CompanyID = this.c1e4915858f79a5c2d57af616611bb7a2.CM_CompanyID;
            parameters.RM_RouteID = this.c1e4915858f79a5c2d57af616611bb7a2.RM_RouteID;
            parameters.RT_RouteTimeID = this.c1e4915858f79a5c2d57af616611bb7a2.RT_RouteTimeID;
            // The journey date is sent as yyyy-MM-dd text rather than a DateTime value.
            parameters.JM_JourneyStartDate = this.c1e4915858f79a5c2d57af616611bb7a2.JM_JourneyStartDate.ToString("yyyy-MM-dd");
            parameters.JM_JourneyFrom = this.c1e4915858f79a5c2d57af616611bb7a2.RTM_FromCityID;
            parameters.JM_JourneyTo = this.c1e4915858f79a5c2d57af616611bb7a2.RTM_ToCityID;
            parameters.PSI_IsSameDay = this.c1e4915858f79a5c2d57af616611bb7a2.PSI_IsSameDay;
            this.c88914af90648f8d4c453c2e882dceff3 = TelsaRio.ITSDatabase.FetchMiddleCityFare(parameters, 0);
            // The fetched columns are renamed to the names the grid and the city lists bind to,
            // such as CM_CityID and RM_StartingCityID. Each column lookup by name throws if the
            // result lacks that column. Several lines below assign a name to itself and leave that
            // column unchanged.
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_FromCityID"].ColumnName = "CM_CityID";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BTM_FromCityName"].ColumnName = "CM_CityName";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_ToCityID"].ColumnName = "RM_StartingCityID";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BTM_ToCityName"].ColumnName = "CM_CityName1";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_Dist"].ColumnName = "BSM_Dist";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_HalfTicketFare"].ColumnName = "BSM_HalfTicketFare";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_ChildFare1"].ColumnName = "BSM_ChildFare1";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_ChildFare2"].ColumnName = "BSM_ChildFare2";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSM_Fare"].ColumnName = "BSD_Fare";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["BSD_TicketFare1"].ColumnName = "BSD_TicketFare1";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["RT_RouteTimeID"].ColumnName = "RT_RouteTimeID";
            this.c88914af90648f8d4c453c2e882dceff3.Columns["RM_ToCityID"].ColumnName = "RM_ToCityID";
            // Each list is filled from its own copy of the table, so the two lists never share row
            // state with each other or with the source.
            this.c3286a46fb03e45ecec9f1928b757951e(this.c678c5b04d28e79459689af42f1ebf17a, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "RM_RouteID", "CM_CityID", "BTM_FromCityName");
            this.c3286a46fb03e45ecec9f1928b757951e(this.cecc06a796bf30fcfaada9283e1ab6dcb, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "RM_ToCityID", "RM_StartingCityID", "BTM_ToCityName");
            // The default selections assume the from-city list has at least one item; the to-city
            // list selects its third item, or its last when shorter. Setting SelectedIndex outside the item range throws.
            this.c678c5b04d28e79459689af42f1ebf17a.SelectedIndex = 0;
            this.cecc06a796bf30fcfaada9283e1ab6dcb.SelectedIndex = System.Math.Min(2, this.cecc06a796bf30fcfaada9283e1ab6dcb.Items.Count - 1);
            this.c4d744c1b9d58dc6b8e2505ef0259af4e(this.cfd73b608d72a71671ccf99bfc402aadc, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), false);
            this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
        }
        private void btnRefresh_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.c358168758f0d073f0f4fc29ba9404e71.Visible = true;
                this.c3286a46fb03e45ecec9f1928b757951e(this.c678c5b04d28e79459689af42f1ebf17a, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "RM_RouteID", "CM_CityID", "BTM_FromCityName");
                this.c3286a46fb03e45ecec9f1928b757951e(this.cecc06a796bf30fcfaada9283e1ab6dcb, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), "RM_ToCityID", "RM_StartingCityID", "BTM_ToCityName");
                ccd15154d2a74f660aca2cf470318386c("MiddleCity");
                // The table is cleared and then disposed, but the field still refers to it. The
                // Rows.Count test in btnShow_Click reads this same field, so after a refresh it
                // sees zero rows and filters the main table instead.
                this.c1c5bf6ebcea1822974aa4a02a2668e84.Clear();
                this.c1c5bf6ebcea1822974aa4a02a2668e84.Dispose();
                this.c678c5b04d28e79459689af42f1ebf17a.SelectedIndex = 0;
                this.cecc06a796bf30fcfaada9283e1ab6dcb.SelectedIndex = System.Math.Min(2, this.cecc06a796bf30fcfaada9283e1ab6dcb.Items.Count - 1);
                this.c4d744c1b9d58dc6b8e2505ef0259af4e(this.cfd73b608d72a71671ccf99bfc402aadc, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), false);
                this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
            }
            catch (System.Exception ex)
            {
                // Any failure during the refresh is shown only as its message text. Steps already
                // done stay done, and the panel may be left visible.
                System.Windows.Forms.DialogResult result = System.Windows.Forms.MessageBox.Show(ex.Message);
            }
        }
        private void btnShow_Click(object sender, System.EventArgs e)
        {
            // When this table has rows, the filter runs on a copy of it and the main table is not
            // consulted. The filtered result is not used in either branch here.
            if (this.c1c5bf6ebcea1822974aa4a02a2668e84.Rows.Count > 0)
            {
                System.Data.DataTable filteredTable = this.c9a8fa257061f6f08bc4382222dc61fb5(this.cfd73b608d72a71671ccf99bfc402aadc, this.c1c5bf6ebcea1822974aa4a02a2668e84.Copy(), this.c678c5b04d28e79459689af42f1ebf17a, this.cecc06a796bf30fcfaada9283e1ab6dcb, "BTM_FromCityName", "BTM_ToCityName");
                return;
            }
            System.Data.DataTable routeTable = this.c9a8fa257061f6f08bc4382222dc61fb5(this.cfd73b608d72a71671ccf99bfc402aadc, this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy(), this.c678c5b04d28e79459689af42f1ebf17a, this.cecc06a796bf30fcfaada9283e1ab6dcb, "BTM_FromCityName", "BTM_ToCityName");
        }
        private void btnApply_Click(object sender, System.EventArgs e)
        {
            // The apply step receives a copy of the table, so changes it makes to its argument do
            // not reach the table held by the form.
            this.c0b756cc877ad7b35b65b1a627821c5b8(this.c36e9c2026f0db370dcd8c41574dcb7b4.Copy());
        }
    }
}
