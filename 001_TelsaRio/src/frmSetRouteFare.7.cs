using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Builds one row per selected fare per day in the chosen date range and sends them all in
        /// a single bulk insert. Rows whose fares fail ValidateFareValue are skipped without a
        /// message.
        /// </summary>
        private void btnSaveDatewiseFare_Click(object sender, EventArgs e)
        {
            try
            {
                this.c358168758f0d073f0f4fc29ba9404e71.Visible = true;
                // The start date is rebuilt from year, month and day so its time of day is
                // midnight. Without this, a start picker carrying a later time than the end picker
                // would drop the last day from the loop.
                DateTime dtFrom = new DateTime(this.c3090f3eb21382401177be11b8312bea5.Value.Year, this.c3090f3eb21382401177be11b8312bea5.Value.Month, this.c3090f3eb21382401177be11b8312bea5.Value.Day);
                DateTime dtTo = this.c367863d3fcd5be43a6f67805363687e8.Value;
                String CommaDate = String.Empty;
                // A range of up to 90 days passes, which gives at most 91 dates because both ends
                // are included. For example, 1 to 31 January is 30 days apart and yields 31 dates.
                // If the end is before the start, the difference is negative, the check passes and
                // no dates are produced.
                if ((dtTo - dtFrom).Days > 90)
                {
                    ZalviRen.Show("Difference between Date(s) should not be more then 90 Days.", "Error", ZalviRen.MessageIcon.Warning);
                    return;
                }
                // Each date is written as dd-MMM-yyyy and separated by a comma. For 1 to 3 January
                // the result is "01-Jan-yyyy,02-Jan-yyyy,03-Jan-yyyy".
                while (dtFrom <= dtTo)
                {
                    CommaDate = CommaDate + dtFrom.ToString("dd-MMM-yyyy") + ",";
                    dtFrom = dtFrom.AddDays(1);
                }
                // The trailing comma is removed so that Split does not yield an empty last entry.
                // An empty range leaves the string empty and nothing is removed.
                if (CommaDate.EndsWith(","))
                    CommaDate = CommaDate.Remove(CommaDate.Length - 1);
                // The column names and types are those expected by the bulk insert procedure
                // below, so a rename here must match it.
                DataTable dtFareList = new DataTable();
                dtFareList.Columns.Add("CM_CompanyID", typeof(int));
                DataColumn RM_RouteID = dtFareList.Columns.Add("RM_RouteID", typeof(int));
                DataColumn RT_RouteTimeID = dtFareList.Columns.Add("RT_RouteTimeID", typeof(int));
                DataColumn TranType = dtFareList.Columns.Add("TranType", typeof(int));
                dtFareList.Columns.Add("RFSD_ToCityID", typeof(int));
                DataColumn RFSD_FromCityID = dtFareList.Columns.Add("RFSD_FromCityID", typeof(int));
                DataColumn RFSD_AcSeat = dtFareList.Columns.Add("RFSD_AcSeat", typeof(int));
                DataColumn RFSD_AcSleep = dtFareList.Columns.Add("RFSD_AcSleep", typeof(int));
                dtFareList.Columns.Add("RFSD_AcSlumb", typeof(int));
                DataColumn RFSD_NonAcSeat = dtFareList.Columns.Add("RFSD_NonAcSeat", typeof(int));
                DataColumn RFSD_NonAcSleep = dtFareList.Columns.Add("RFSD_NonAcSleep", typeof(int));
                DataColumn RFSD_NonAcSlumb = dtFareList.Columns.Add("RFSD_NonAcSlumb", typeof(int));
                DataColumn IsAc = dtFareList.Columns.Add("IsAc", typeof(int));
                dtFareList.Columns.Add("Commadate", typeof(string));
                DataColumn RFSD_IsActive = dtFareList.Columns.Add("RFSD_IsActive", typeof(int));
                dtFareList.Columns.Add("CUM_UserID", typeof(int));
                DataColumn CreatedByMachine = dtFareList.Columns.Add("CreatedByMachine", typeof(string));
                DataColumn CreatedByApplication = dtFareList.Columns.Add("CreatedByApplication", typeof(string));

                // Rows are built for every grid row times every date. For example, 4 selected rows
                // over 31 dates give 124 rows.
                foreach (DataGridViewRow row in this.c3a412ff952b014ed884dd98241a7bf42.Rows)
                {
                    // The date string is split again for every grid row even though it does not
                    // change inside this loop.
                    CommaDate = CommaDate.Trim().ToString();
                    string[] Days;
                    Days = CommaDate.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Empty entries are dropped, so an empty date string yields no dates and no
                    // rows for this grid row.
                    for (int i = 0; i < Days.Count<string>(); i += 1)
                    {

                        // Only rows whose flag cell reads "Y" are saved. The check runs once per
                        // date, so its result is the same for every date of that row.
                        if(AppShared.SafeString(row.Cells[c7f3e16c99b84036785b73ee00da1722b.Index].Value) == "Y")
                        {
                            Boolean IsOk = false;
                            PROP_RouteFareSettingDatewise RouteFare = new PROP_RouteFareSettingDatewise();
                            RouteFare.RFSD_FromCityID = AppShared.ConvertToInt32(row.Cells[c1b16ced0adfb5e900876fdfbb20b169f.Index].Value);
                            RouteFare.RFSD_ToCityID = AppShared.ConvertToInt32(row.Cells[cf79efce2374380f798a2c5cbb8421de2.Index].Value);
                            RouteFare.RFSD_AcSeat = AppShared.ConvertToInt32(row.Cells[cb1bce7e6d17e2fb128e01dfb25ceee2d.Index].Value);
                            RouteFare.RFSD_AcSleep = AppShared.ConvertToInt32(row.Cells[ca24a117efe40b5eb325eb92c3731ba18.Index].Value);
                            RouteFare.RFSD_AcSlumb = AppShared.ConvertToInt32(row.Cells[c1cd0a11c150f2b719b98986388775739.Index].Value);
                            RouteFare.RFSD_NonAcSeat = AppShared.ConvertToInt32(row.Cells[cb99fee065c3841892f07adf161455ac2.Index].Value);
                            RouteFare.RFSD_NonAcSleep = AppShared.ConvertToInt32(row.Cells[ce8a6d6b1fcdb54eb599ff4174676573a.Index].Value);
                            RouteFare.RFSD_NonAcSlumb = AppShared.ConvertToInt32(row.Cells[c932b25deaeb058ee90704bbb5d6e77f6.Index].Value);
                            IsOk = ValidateFareValue(RouteFare.RFSD_AcSeat, RouteFare.RFSD_AcSleep, RouteFare.RFSD_AcSlumb, RouteFare.RFSD_NonAcSeat, RouteFare.RFSD_NonAcSleep, RouteFare.RFSD_NonAcSlumb);
                            if (IsOk)
                            {
                                RouteFare.Commadate = Days[i];
                                RouteFare.RFSD_IsActive = 1;
                                // When an admin login row is present, its user ID is recorded.
                                // Otherwise the branch user ID is used.
                                if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                                {
                                    RouteFare.CUM_UserID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["CUM_UserID"]);
                                }
                                else
                                {
                                    RouteFare.CUM_UserID = AppShared.Branch_User_Id;
                                }
                                DataRow dr = dtFareList.NewRow();
                                dr["CM_CompanyID"] = c1e4915858f79a5c2d57af616611bb7a2.CM_CompanyID;
                                dr["RM_RouteID"] = c1e4915858f79a5c2d57af616611bb7a2.RM_RouteID;
                                dr["RT_RouteTimeID"] = c1e4915858f79a5c2d57af616611bb7a2.RT_RouteTimeID;
                                // TranType 3 and IsAc 1 are written as constants for every row on
                                // this screen.
                                dr["TranType"] = 3;
                                dr["RFSD_ToCityID"] = RouteFare.RFSD_ToCityID;
                                dr["RFSD_FromCityID"] = RouteFare.RFSD_FromCityID;
                                dr["RFSD_AcSeat"] = RouteFare.RFSD_AcSeat;
                                dr["RFSD_AcSleep"] = RouteFare.RFSD_AcSleep;
                                dr["RFSD_AcSlumb"] = RouteFare.RFSD_AcSlumb;
                                dr["RFSD_NonAcSeat"] = RouteFare.RFSD_NonAcSeat;
                                dr["RFSD_NonAcSleep"] = RouteFare.RFSD_NonAcSleep;
                                dr["RFSD_NonAcSlumb"] = RouteFare.RFSD_NonAcSlumb;
                                dr["Commadate"] = RouteFare.Commadate;
                                dr["IsAc"] = 1;
                                dr["RFSD_IsActive"] = RouteFare.RFSD_IsActive;
                                dr["CUM_UserID"] = RouteFare.CUM_UserID;
                                // The machine and application audit strings are built from the
                                // shared session values.
                                dr["CreatedByMachine"] = AppShared.LiveIP + " / " + AppShared.RegistrationID;
                                dr["CreatedByApplication"] = "USER : " + AppShared.RegistrationID;
                                dtFareList.Rows.Add(dr);
                            }
                        }
                    }
                }
                // The return value is kept in SuccessMsg; when the insert did not work the user is
                // told and the grid is not reloaded.
                Boolean SuccessMsg = ITSDatabase.BulkInsertData(dtFareList, "CustomSP_SetRouteFareSettingDatewiseBulk", "RouteFareSettingDatewise", 10000000, AppShared.Company_Id_Session);
                dtFareList.Rows.Clear();
                dtFareList.Dispose();
                if (!SuccessMsg)
                {
                    ZalviRen.Show("Fare(s) could not be saved.", "Error", ZalviRen.MessageIcon.Warning);
                    this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
                    return;
                }
                // The fare grid is reset and refilled so that it shows the saved values.
                this.c24801408ee57846aa0ed58cef2ffa846.Tag = 0;
                this.cac904a6aec4c84426b242d5ac598281c.Checked = false;
                this.LoadTabData(this.c24801408ee57846aa0ed58cef2ffa846);
                this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
            }
            catch (Exception ex)
            {
                // The log text names a different form and handler than this one, so search the log
                // by exception rather than by this label.
                AppShared.SetErrorLog("ErrorRC - frmRouteSettingNewVersion.cs : _ColumnHeaderMouseClick : " + ex.ToString());
                // The progress indicator is hidden on failure so the screen is not left looking
                // busy.
                c358168758f0d073f0f4fc29ba9404e71.Visible = false;
            }
        }



        /// <summary>
        /// Loads the fares between the route's intermediate cities for the current route, trip and
        /// journey date.
        /// </summary>
        private void lnkLoadMiddleCityFare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.c358168758f0d073f0f4fc29ba9404e71.Visible = true;
            ccd15154d2a74f660aca2cf470318386c("MiddleCity");
            TelsaRio.Class.Properties.dbParameters db1 = new TelsaRio.Class.Properties.dbParameters();
            db1.CM_CompanyID = c1e4915858f79a5c2d57af616611bb7a2.CM_CompanyID;
            db1.RM_RouteID = c1e4915858f79a5c2d57af616611bb7a2.RM_RouteID;
            db1.RT_RouteTimeID = c1e4915858f79a5c2d57af616611bb7a2.RT_RouteTimeID;
            db1.JM_JourneyStartDate = c1e4915858f79a5c2d57af616611bb7a2.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
            db1.JM_JourneyFrom = c1e4915858f79a5c2d57af616611bb7a2.RTM_FromCityID;
            db1.PSI_IsSameDay = c1e4915858f79a5c2d57af616611bb7a2.PSI_IsSameDay;
            cc566cbcb413931ee94cd0ec09658d7f1 = ITSDatabase.FetchMiddleCityFare(db1, 1);
            // The column renames are applied in this order. Several target names match source
            // names that are renamed elsewhere in the list, for example CM_CompanyID becomes
            // CTM_CityID before the existing CTM_CityID is renamed to itself. Reordering these
            // lines can raise a duplicate-name error.
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["CM_CompanyID"].ColumnName = "CTM_CityID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["TK_TicketID"].ColumnName = "RFSD_FromCityID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["dgvRouteDetail"].ColumnName = "CTM_ToCityID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["CTM_SrNo"].ColumnName = "RFSD_ToCityID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["CTM_CityID"].ColumnName = "CTM_CityID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["Fare"].ColumnName = "Fare";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["RM_RouteID"].ColumnName = "RM_RouteID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["RT_RouteTimeID"].ColumnName = "RT_RouteTimeID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["TranType"].ColumnName = "MD_MiddleDropID";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["CityName"].ColumnName = "CityName";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["RomanName"].ColumnName = "RomanName";
            cc566cbcb413931ee94cd0ec09658d7f1.Columns["CityCode"].ColumnName = "CityCode";
            // Each list box and the grid get their own copy of the table, so a change in one does
            // not show in the others or in the loaded table.
            c3286a46fb03e45ecec9f1928b757951e(c73346171423f6c0923270f71610fa7ab, cc566cbcb413931ee94cd0ec09658d7f1.Copy(), "CityName", "CTM_CityID", "RFSD_FromCityID");
            c3286a46fb03e45ecec9f1928b757951e(c04a38dd6f214730cd24449bcb4c5a667, cc566cbcb413931ee94cd0ec09658d7f1.Copy(), "RomanName", "CTM_ToCityID", "RFSD_ToCityID");
            // Index 0 is selected only when the list has entries.
            if (c73346171423f6c0923270f71610fa7ab.Items.Count > 0)
                c73346171423f6c0923270f71610fa7ab.SelectedIndex = 0;
            if (c04a38dd6f214730cd24449bcb4c5a667.Items.Count > 0)
                c04a38dd6f214730cd24449bcb4c5a667.SelectedIndex = 0;
            c4d744c1b9d58dc6b8e2505ef0259af4e(c3a412ff952b014ed884dd98241a7bf42, cc566cbcb413931ee94cd0ec09658d7f1.Copy(), false);
            this.c358168758f0d073f0f4fc29ba9404e71.Visible = false;
        }

        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            // Works on a copy of the loaded fare table, so the loaded table itself is not changed.
            this.SaveConsolidatedRouteFare(this.cc566cbcb413931ee94cd0ec09658d7f1.Copy());
        }

        private void btnSaveCityList_Click(object sender, EventArgs e)
        {
            this.SaveConsolidatedSubAgentCommission((DataTable)this.c6c8cf27324199f440549a1c28e52a69c.DataSource);
        }

        private void btnApplyDays_Click(object sender, EventArgs e)
        {
            // One entry per weekday checkbox, in this fixed order. A checked box passes its Tag
            // and an unchecked box passes "no-change". The background worker depends on this order
            // and on that literal.
            string[] strArray = new string[] { this.c759902ce38d6b425a05f83a962780902.Checked ? this.c759902ce38d6b425a05f83a962780902.Tag.ToString() : "no-change", this.c1cd48826d7d6401f40c838a1e86d497f.Checked ? this.c1cd48826d7d6401f40c838a1e86d497f.Tag.ToString() : "no-change", this.cc40672c70012845d5afce659e7d5060b.Checked ? this.cc40672c70012845d5afce659e7d5060b.Tag.ToString() : "no-change", this.c39eca2447a6a28e9efe83565cbe6d699.Checked ? this.c39eca2447a6a28e9efe83565cbe6d699.Tag.ToString() : "no-change", this.cce1b9eedeb0febc1abb73a9c2620e18d.Checked ? this.cce1b9eedeb0febc1abb73a9c2620e18d.Tag.ToString() : "no-change", this.c49e406729c2433a2211da231cb6d1d01.Checked ? this.c49e406729c2433a2211da231cb6d1d01.Tag.ToString() : "no-change", this.c4495c721de7d4800ba0682ab5c2d3eb0.Checked ? this.c4495c721de7d4800ba0682ab5c2d3eb0.Tag.ToString() : "no-change" };
            this.c23f767bed4ab139e939c9cec16a96f5f.RunWorkerAsync(strArray);
        }

    }
}
