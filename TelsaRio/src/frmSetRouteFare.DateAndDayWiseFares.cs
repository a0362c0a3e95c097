/*
 * Saves date-wise fares and loads middle-city fares for the route fare form. The save expands a
 * date range into one row for each selected grid row and each day, then hands all the rows to a
 * single bulk insert and reloads the tab. The middle-city load fetches fares and renames the
 * result's columns. It then binds two city lists and the grid, each from its own copy of the
 * table. The remaining buttons pass the form's stored fare tables, or a per-weekday array, on to
 * other methods or to a background worker. objBookingVars supplies the company, route and route
 * time IDs to both the save and the load, and lblWait is shown while they work.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private void btnSaveDatewiseFare_Click(object sender, EventArgs e)
        {
            try
            {
                this.lblWait.Visible = true;
                // Only the From date is cut to midnight. Each generated day is therefore at
                // midnight and is at or before dtTo, so the To day is included whatever its time
                // of day.
                DateTime dtFrom = new DateTime(this.dtpDatewiseFrom.Value.Year, this.dtpDatewiseFrom.Value.Month, this.dtpDatewiseFrom.Value.Day);
                DateTime dtTo = this.dtpDatewiseTo.Value;
                String CommaDate = String.Empty;
                // Days counts whole days only. A From at midnight and a To 90 days and 15 hours
                // later gives 90, which passes and yields 91 dates.
                if ((dtTo - dtFrom).Days > 90)
                {
                    ZalviRen.Show("Difference between Date(s) should not be more then 90 Days.", "Error", ZalviRen.MessageIcon.Warning);
                    return;
                }
                // Builds a comma-joined list of days using the current culture's month
                // abbreviations. With three days the list is "d1,d2,d3," until the trailing comma
                // is cut below.
                while (dtFrom <= dtTo)
                {
                    CommaDate = CommaDate + dtFrom.ToString("dd-MMM-yyyy") + ",";
                    dtFrom = dtFrom.AddDays(1);
                }
                if (CommaDate.EndsWith(","))
                    CommaDate = CommaDate.Remove(CommaDate.Length - 1);
                // The column names are the keys filled for each row below. A column added here but
                // left unfilled stays DBNull in every row.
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

                // Each selected grid row gets one table row per day. For example, 3 selected rows
                // over 7 days give 21 rows, all sent in one insert.
                foreach (DataGridViewRow row in this.grdSeatAddition.Rows)
                {
                    CommaDate = CommaDate.Trim().ToString();
                    string[] Days;
                    Days = CommaDate.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                    // Empty entries are dropped, so an empty date string yields no dates and no
                    // rows for this grid row.
                    for (int i = 0; i < Days.Count<string>(); i += 1)
                    {

                        // Only rows whose Select cell reads "Y" are saved. Other rows are skipped
                        // for every day.
                        if(AppShared.SafeString(row.Cells[colRFSD_Select.Index].Value) == "Y")
                        {
                            Boolean IsOk = false;
                            PROP_RouteFareSettingDatewise RouteFare = new PROP_RouteFareSettingDatewise();
                            RouteFare.RFSD_FromCityID = AppShared.ConvertToInt32(row.Cells[colRFSD_FromCityID.Index].Value);
                            RouteFare.RFSD_ToCityID = AppShared.ConvertToInt32(row.Cells[colRFSD_ToCityID.Index].Value);
                            RouteFare.RFSD_AcSeat = AppShared.ConvertToInt32(row.Cells[colRFSD_AcSeat.Index].Value);
                            RouteFare.RFSD_AcSleep = AppShared.ConvertToInt32(row.Cells[colRFSD_AcSleep.Index].Value);
                            RouteFare.RFSD_AcSlumb = AppShared.ConvertToInt32(row.Cells[colRFSD_AcSlumb.Index].Value);
                            RouteFare.RFSD_NonAcSeat = AppShared.ConvertToInt32(row.Cells[colRFSD_NonAcSeat.Index].Value);
                            RouteFare.RFSD_NonAcSleep = AppShared.ConvertToInt32(row.Cells[colRFSD_NonAcSleep.Index].Value);
                            RouteFare.RFSD_NonAcSlumb = AppShared.ConvertToInt32(row.Cells[colRFSD_NonAcSlumb.Index].Value);
                            // A row whose fares fail ValidateFareValue is left out without any
                            // message, and the loop goes on to the next day.
                            IsOk = ValidateFareValue(RouteFare.RFSD_AcSeat, RouteFare.RFSD_AcSleep, RouteFare.RFSD_AcSlumb, RouteFare.RFSD_NonAcSeat, RouteFare.RFSD_NonAcSleep, RouteFare.RFSD_NonAcSlumb);
                            if (IsOk)
                            {
                                RouteFare.Commadate = Days[i];
                                RouteFare.RFSD_IsActive = 1;
                                // The user ID comes from the first row of the admin login table
                                // when it has any rows; otherwise the branch user ID is used.
                                if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                                {
                                    RouteFare.CUM_UserID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["CUM_UserID"]);
                                }
                                else
                                {
                                    RouteFare.CUM_UserID = AppShared.Branch_User_Id;
                                }
                                DataRow dr = dtFareList.NewRow();
                                // Company, route and route time come from objBookingVars, so every
                                // row in one save carries the same three IDs.
                                dr["CM_CompanyID"] = objBookingVars.CM_CompanyID;
                                dr["RM_RouteID"] = objBookingVars.RM_RouteID;
                                dr["RT_RouteTimeID"] = objBookingVars.RT_RouteTimeID;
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
                                // The machine stamp joins LiveIP and RegistrationID with " / ",
                                // and the application stamp prefixes RegistrationID with "USER :
                                // ".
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
                // The table is cleared and disposed before the result is checked, so it is freed
                // on both the success and the failure path.
                dtFareList.Rows.Clear();
                dtFareList.Dispose();
                if (!SuccessMsg)
                {
                    ZalviRen.Show("Fare(s) could not be saved.", "Error", ZalviRen.MessageIcon.Warning);
                    this.lblWait.Visible = false;
                    return;
                }
                // The tab Tag and the fare-setting checkbox are reset before LoadTabData runs, so
                // the reload sees the new values.
                this.tabDateWiseFare.Tag = 0;
                this.chkFareSetting.Checked = false;
                this.LoadTabData(this.tabDateWiseFare);
                this.lblWait.Visible = false;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ErrorRC - frmRouteSettingNewVersion.cs : _ColumnHeaderMouseClick : " + ex.ToString());
                lblWait.Visible = false;
            }
        }



        /// <summary>
        /// Fetches fares for the current company, route, route time, journey start date, start city
        /// and same-day flag. The results are shown in the city lists and the seat grid, and the
        /// table is kept in dtConsolidatedFare.
        /// </summary>
        private void lnkLoadMiddleCityFare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.lblWait.Visible = true;
            SelectTabByName("MiddleCity");
            TelsaRio.Class.Properties.dbParameters db1 = new TelsaRio.Class.Properties.dbParameters();
            db1.CM_CompanyID = objBookingVars.CM_CompanyID;
            db1.RM_RouteID = objBookingVars.RM_RouteID;
            db1.RT_RouteTimeID = objBookingVars.RT_RouteTimeID;
            // The journey start date is sent as text in dd-MMM-yyyy form, the same format the
            // date-wise save uses.
            db1.JM_JourneyStartDate = objBookingVars.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
            db1.JM_JourneyFrom = objBookingVars.RTM_FromCityID;
            db1.PSI_IsSameDay = objBookingVars.PSI_IsSameDay;
            dtConsolidatedFare = ITSDatabase.FetchMiddleCityFare(db1, 1);
            // Columns are renamed in place, and the binding calls below look them up by the new
            // names, such as CTM_ToCityID and RFSD_FromCityID. Each old name must exist in the
            // fetched table, or the indexer gives null and the rename throws.
            dtConsolidatedFare.Columns["CM_CompanyID"].ColumnName = "CTM_CityID";
            dtConsolidatedFare.Columns["TK_TicketID"].ColumnName = "RFSD_FromCityID";
            dtConsolidatedFare.Columns["dgvRouteDetail"].ColumnName = "CTM_ToCityID";
            dtConsolidatedFare.Columns["CTM_SrNo"].ColumnName = "RFSD_ToCityID";
            dtConsolidatedFare.Columns["CTM_CityID"].ColumnName = "CTM_CityID";
            dtConsolidatedFare.Columns["Fare"].ColumnName = "Fare";
            dtConsolidatedFare.Columns["RM_RouteID"].ColumnName = "RM_RouteID";
            dtConsolidatedFare.Columns["RT_RouteTimeID"].ColumnName = "RT_RouteTimeID";
            dtConsolidatedFare.Columns["TranType"].ColumnName = "MD_MiddleDropID";
            dtConsolidatedFare.Columns["CityName"].ColumnName = "CityName";
            dtConsolidatedFare.Columns["RomanName"].ColumnName = "RomanName";
            dtConsolidatedFare.Columns["CityCode"].ColumnName = "CityCode";
            // Each list and the grid receive a separate Copy, so the lists and grid bind to
            // separate tables and dtConsolidatedFare is not the table they are bound to.
            BindCityList(lstCountry, dtConsolidatedFare.Copy(), "CityName", "CTM_CityID", "RFSD_FromCityID");
            BindCityList(lstDestination, dtConsolidatedFare.Copy(), "RomanName", "CTM_ToCityID", "RFSD_ToCityID");
            // Index 0 is selected only when the list has entries.
            if (lstCountry.Items.Count > 0)
                lstCountry.SelectedIndex = 0;
            if (lstDestination.Items.Count > 0)
                lstDestination.SelectedIndex = 0;
            ShowTableInGrid(grdSeatAddition, dtConsolidatedFare.Copy(), false);
            this.lblWait.Visible = false;
        }

        /// <summary>
        /// dtConsolidatedFare is filled by lnkLoadMiddleCityFare_LinkClicked, so that load has to
        /// run before this button for there to be fares to save.
        /// </summary>
        private void btnApplyAll_Click(object sender, EventArgs e)
        {
            // Works on the loaded fare table, so the fares entered stay in it.
            this.SaveConsolidatedRouteFare(this.dtConsolidatedFare);
        }

        /// <summary>
        /// Passes the dtMiddleCityFare field as it stands to SaveConsolidatedSubAgentCommission.
        /// </summary>
        private void btnSaveCityList_Click(object sender, EventArgs e)
        {
            this.SaveConsolidatedSubAgentCommission(this.dtMiddleCityFare);
        }

        private void btnApplyDays_Click(object sender, EventArgs e)
        {
            // The array runs from Sunday at index 0 to Saturday at index 6. A checked day
            // contributes its checkbox Tag text and an unchecked day contributes "no-change". With
            // only Monday and Friday checked, indexes 1 and 5 hold Tag text and the other five
            // hold "no-change".
            string[] strArray = new string[] { this.chkSun.Checked ? this.chkSun.Tag.ToString() : "no-change", this.chkMon.Checked ? this.chkMon.Tag.ToString() : "no-change", this.chkTue.Checked ? this.chkTue.Tag.ToString() : "no-change", this.chkWed.Checked ? this.chkWed.Tag.ToString() : "no-change", this.chkThu.Checked ? this.chkThu.Tag.ToString() : "no-change", this.chkFri.Checked ? this.chkFri.Tag.ToString() : "no-change", this.chkSat.Checked ? this.chkSat.Tag.ToString() : "no-change" };
            // The array reaches the worker's DoWork handler as e.Argument. RunWorkerAsync throws
            // InvalidOperationException if the worker is still busy from an earlier click.
            this.bgwDayWiseFare.RunWorkerAsync(strArray);
        }

    }
}
