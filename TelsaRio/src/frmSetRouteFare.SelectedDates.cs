/*
 * Handles fare and stop-booking actions on the route fare form. A click on a dgvList row narrows
 * the shared fare table to that ID's 'Rate' rows and rebinds dgvFares. A click in the delete
 * column, once confirmed, removes day-wise entries for each listed journey and then searches
 * again. SelectedDates_Changed clears the inputs of one date mode, chosen by comparing uppercased
 * text. The middle city link loads fares from ITSDatabase, renames their columns and binds two
 * combo boxes and the grid. The add-dates handlers delete or insert stop bookings, then clear a
 * search button's Tag and call SearchData.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class frmSetRouteFare : System.Windows.Forms.Form
    {
        private void dgvList_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Header clicks give RowIndex -1, and returning here keeps the Rows[e.RowIndex]
            // lookups below from running.
            if (e.RowIndex < 0)
            {
                return;
            }
            // The filter runs on a copy, so dtFareList keeps all its rows. ToTable returns only
            // the rows that pass the RowFilter; for an ID of 12 that means rows with ID=12 and
            // Type 'Rate'.
            dtSelectedFareList = dtFareList.Copy();
            // The cell value is joined into the filter expression without quotes.
            dtSelectedFareList.DefaultView.RowFilter = "ID=" + dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value + " AND Type='Rate'";
            dtSelectedFareList = dtSelectedFareList.DefaultView.ToTable();
            // A day box is checked only when the clicked row's ID text matches its caption. Both
            // sides are uppercased, so the match ignores case.
            chk0.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk0.Text.ToUpper();
            chk1.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk1.Text.ToUpper();
            chk2.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk2.Text.ToUpper();
            chk3.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk3.Text.ToUpper();
            chk4.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk4.Text.ToUpper();
            chk5.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk5.Text.ToUpper();
            chk6.Checked = AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() == chk6.Text.ToUpper();

            // The fares grid is editable only when the click landed in the fare column, and that
            // same flag is passed on to BindFareList.
            dgvFares.ReadOnly = e.ColumnIndex == ColFare.Index ? false : true;
            BindFareList(dgvFares, dtSelectedFareList, dgvFares.ReadOnly == false);

            // dgvFares has just been rebound to this ID's rows, so after a Yes answer each of
            // those rows is passed to RemoveDayWise.
            if (e.ColumnIndex == ColDelete.Index)
            {
                ZalviRen.DialogResult Result = ZalviRen.Show("Are you sure you want to set unbooked out of Range seat of Coach No \"" + AppShared.SafeString(dgvList.Rows[e.RowIndex].Cells[ColID.Index].Value).ToUpper() + "\" as booked?", FixedValues.CompanyNameMessageBox, Class.ZalviRen.MessageButtons.YesNo, Class.ZalviRen.MessageDefaultButton.Button1, Class.ZalviRen.MessageIcon.Question);
                if (Result == Class.ZalviRen.DialogResult.Yes)
                {
                    // The branch comes from the first admin login row when that table has rows,
                    // and from Branch_User_Id otherwise.
                    int intBranchID = 0;
                    if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                    {
                        intBranchID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["Branch_ID"]);
                    }
                    else
                    {
                        intBranchID = AppShared.Branch_User_Id;
                    }
                    for (int i = 0; i < dgvFares.Rows.Count; i++)
                    {
                        int JM_JourneyId = AppShared.ConvertToInt32(dgvFares.Rows[i].Cells[ColJourneyIdFare.Index].Value);
                        bool IsSaved = ITSDatabase.RemoveDayWise(JM_JourneyId, intBranchID, CurrentParameters.CM_CompanyID);
                    }
                    // Resetting the button's Tag and passing the button to SearchData reloads the
                    // list after the removals.
                    btnSearch.Tag = FixedValues.Blank;
                    SearchData(btnSearch);
                }
            }
        }

        /// <summary>
        /// Only the mode whose text matches RadioButtonContent, ignoring case, is cleared; any
        /// other text changes nothing. The available-dates mode also checks all seven day boxes.
        /// </summary>
        private void SelectedDates_Changed(string RadioButtonContent)
        {
            if (RadioButtonContent.ToUpper() == RdoAvailableDates.ToUpper())
            {
                chk0.Checked = true;
                chk1.Checked = true;
                chk2.Checked = true;
                chk3.Checked = true;
                chk4.Checked = true;
                chk5.Checked = true;
                chk6.Checked = true;
                dtpStartDate.Text = "";
                dtpStartTime.Text = "";
                dtpPassLowerDate.Text = "";
                dtpPassUpperDate.Text = "";
                dtpPassLowerTime.Text = "";
                dtpPassUpperTime.Text = "";
            }
            else if (RadioButtonContent.ToUpper() == RdoDuration.ToUpper())
            {
                dtpDurStartDate.Text = "";
                dtpDurEndDate.Text = "";
                dtpDurPassLowerDate.Text = "";
                dtpDurPassUpperDate.Text = "";
                dtpDurPassLowerTime.Text = "";
                dtpDurPassUpperTime.Text = "";
            }
            else if (RadioButtonContent.ToUpper() == RdoIndividual.ToUpper())
            {
                // This empties the list that chkSP_CheckedChanged fills and that
                // btnAddDates_Click1 reads.
                lvwIndividualDates.Items.Clear();
                dtpIndividual.Text = "";
                chkIndividualSpecifyRange.Checked = false;
            }
            else if (RadioButtonContent.ToUpper() == RdoSpecial.ToUpper())
            {
                txtFareNameSp.Text = "";
                chkFareSp.Text = "";
                txtLowerDateSp.Text = "";
                txtUpperDateSp.Text = "";
                txtLowerTimeSp.Text = "";
                txtUpperTimeSp.Text = "";
            }
            else if (RadioButtonContent.ToUpper() == RdoDayWise.ToUpper())
            {
                txtFareNameDw.Text = "";
                txtFareDw.Text = "";
                txtLowerDateDw.Text = "";
                txtUpperDateDw.Text = "";
                txtLowerTimeDw.Text = "";
                txtUpperTimeDw.Text = "";
            }
        }

        private void lnkMiddleCityFare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The label stays visible while the fares load and is hidden at the end. The
            // available-dates inputs are reset before loading.
            lblMessage.Visible = true;
            SelectedDates_Changed(RdoAvailableDates);

            TelsaRio.Class.Properties.dbParameters dbParameters = new TelsaRio.Class.Properties.dbParameters();
            dbParameters.CM_CompanyID = CurrentParameters.CM_CompanyID;
            dbParameters.RM_RouteID = CurrentParameters.RM_RouteID;
            dbParameters.RT_RouteTimeID = CurrentParameters.RT_RouteTimeID;
            // The start date is sent as text: a two-digit day, a three-letter month and a
            // four-digit year, joined by hyphens.
            dbParameters.JM_JourneyStartDate = CurrentParameters.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
            dbParameters.JM_JourneyFrom = CurrentParameters.RTM_FromCityID;
            dbParameters.PSI_IsSameDay = CurrentParameters.PSI_IsSameDay;
            dtSelectedFareList = ITSDatabase.FetchMiddleCityFare(dbParameters, 2);
            // Each name looked up must exist in the returned table. A missing column makes the
            // indexer return null, and setting ColumnName on null then throws. Some of these
            // renames keep the same name.
            dtSelectedFareList.Columns["CM_CityName"].ColumnName = "City Name";
            dtSelectedFareList.Columns["JM_DisplayJourneyStartTime"].ColumnName = "Time";
            dtSelectedFareList.Columns["FareAdult"].ColumnName = "Adult";
            dtSelectedFareList.Columns["FareChild"].ColumnName = "Child";
            dtSelectedFareList.Columns["FareInfant"].ColumnName = "FareInfant";
            dtSelectedFareList.Columns["FareSubAdult"].ColumnName = "SubAdult";
            dtSelectedFareList.Columns["FareOldAdult"].ColumnName = "OldAdult";
            dtSelectedFareList.Columns["FareStudentFemale"].ColumnName = "FareStudentFemale";
            dtSelectedFareList.Columns["FareStudentMale"].ColumnName = "StudentMale";
            dtSelectedFareList.Columns["FareChildHalf"].ColumnName = "ChildHalf";
            dtSelectedFareList.Columns["FareOldAdultHalf"].ColumnName = "FareOldAdultHalf";
            dtSelectedFareList.Columns["TM_ToCityName"].ColumnName = "TM_ToCityName";
            // Each combo box and the grid get their own copy, so they do not share one table.
            BindComboBox(cmbMiddleCityFareFDep, dtSelectedFareList.Copy(), "CM_CityName", "City Name", "Time");
            BindComboBox(cmbMiddleCityFareTDep, dtSelectedFareList.Copy(), "TM_ToCityName", "Adult", "Child");
            // Index 1 selects the second item, so each combo needs at least two items or the
            // setter throws.
            cmbMiddleCityFareFDep.SelectedIndex = 1;
            cmbMiddleCityFareTDep.SelectedIndex = 1;

            BindFareList(dgvFares, dtSelectedFareList.Copy(), false);
            lblMessage.Visible = false;
        }

        /// <summary>
        /// For each dgvDep row whose select cell converts to 1, the stop-booking date text is split
        /// on commas and its first three parts are joined with hyphens. For example, parts a,b,c
        /// become a-b-c before ConvertToDateTime parses them. A value with fewer than three parts
        /// throws on the index.
        /// </summary>
        private void btnAddDates_Click(object sender, EventArgs e)
        {
            foreach (DataGridViewRow drR in dgvDep.Rows)
            {
                if (AppShared.ConvertToInt32(drR.Cells[ColSelectDep.Index].Value) == 1)
                {
                    int intJourneyId = AppShared.ConvertToInt32(drR.Cells[ColJourneyIdDep.Index].Value);
                    string[] SBDates = AppShared.SafeString(drR.Cells[ColSBDatesDep.Index].Value).Split(new Char[] { ',' });
                    DateTime StartDate = AppShared.ConvertToDateTime(SBDates[0] + "-" + SBDates[1] + "-" + SBDates[2]);
                    bool blnDeleted = ITSDatabase.DeleteStopBooking(intJourneyId, StartDate, CurrentParameters.RT_RouteTimeID, CurrentParameters.RM_RouteID, CurrentParameters.CM_CompanyID);
                }
            }
            // Clearing the Tag and searching the selected tab reloads the stop bookings after the
            // deletions.
            btnSearchStopBooking.Tag = FixedValues.Blank;
            SearchData(tabMain.SelectedTab);
        }

        /// <summary>
        /// A stop booking is inserted for each listed date, using the time text from dtpIndividual.
        /// An empty picker shows a prompt and focuses it instead. The refresh below runs in both
        /// branches.
        /// </summary>
        private void btnAddDates_Click1(object sender, EventArgs e)
        {
            string strMsg = "";
            string strIndividualTime = AppShared.SafeString(dtpIndividual.Text).Trim();
            if (strIndividualTime != "")
            {
                bool blnSaved = true;
                foreach (object objItem in lvwIndividualDates.Items)
                {
                    // Each item is split on spaces, and parts 2, 1 and 0 are read as year, month
                    // and day for a midnight DateTime.
                    string[] strList = objItem.ToString().Split(new Char[] { ' ' });
                    DateTime IndividualDate = new DateTime(AppShared.ConvertToInt32(strList[2]), AppShared.ConvertToInt32(strList[1]), AppShared.ConvertToInt32(strList[0]), 0, 0, 0);
                    blnSaved = ITSDatabase.InsertStopBooking(CurrentParameters.CM_CompanyID, CurrentParameters.RM_RouteID, CurrentParameters.RT_RouteTimeID, CurrentParameters.RTM_FromCityID, IndividualDate.ToString("dd-MMM-yyyy"), strIndividualTime, AppShared.Branch_User_Id, out strMsg);
                    // A failed insert adds a notice for that date, led by FixedValues.Exclamation.
                    strMsg += blnSaved ? (strMsg != "" ? strMsg : "") : FixedValues.Exclamation + IndividualDate.ToString("dd MMM yyyy") + " could not be set due to technical issues.";
                }
                // Any text left in strMsg is shown as the result; otherwise the success message
                // appears.
                if (strMsg != "")
                {
                    strMsg = (strMsg != "" ? FixedValues.Exclamation + strMsg : "");
                    ZalviRen.Show(strMsg, FixedValues.CompanyNameMessageBox, ZalviRen.MessageIcon.Information);
                }
                else
                {
                    ZalviRen.Show("The data is saved successfully.", FixedValues.CompanyNameMessageBox, ZalviRen.MessageIcon.Information);
                }
            }
            else
            {
                ZalviRen.Show("Select a date from the date picker.", FixedValues.CompanyNameMessageBox, ZalviRen.MessageIcon.Information);
                dtpIndividual.Focus();
            }
            btnSearchStopBooking.Tag = FixedValues.Blank;
            SearchData(tabMain.SelectedTab);
        }

        /// <summary>
        /// With the range box checked, every day from dtpInd through the range control's value is
        /// added; otherwise only the picker's text is added. Duplicates are skipped by comparing
        /// text. Add runs only while Count is at most 6, so the list never grows past seven
        /// entries.
        /// </summary>
        private void chkSP_CheckedChanged(object sender, EventArgs e)
        {
            if (chkIndividualSpecifyRange.Checked)
            {
                DateTime LowerDate = dtpInd.Value;
                DateTime UpperDate = chkIndividualSpecifyRange.Value;

                // The loop steps 24 hours at a time and includes UpperDate. If LowerDate is later
                // than UpperDate, nothing is added.
                for (System.DateTime Date = LowerDate; Date <= UpperDate; Date = Date.AddHours(24))
                {
                    if (!lvwIndividualDates.Items.Contains(Date.ToString("dd MMM yyyy")))
                    {
                        if (lvwIndividualDates.Items.Count <= 6)
                        {
                            lvwIndividualDates.Items.Add(Date.ToString("dd MMM yyyy"));
                        }
                    }
                }
            }
            else
            {
                if (!lvwIndividualDates.Items.Contains(dtpInd.Text))
                {
                    if (lvwIndividualDates.Items.Count <= 6)
                    {
                        lvwIndividualDates.Items.Add(dtpInd.Text);
                    }
                }
            }
        }
    }
}
