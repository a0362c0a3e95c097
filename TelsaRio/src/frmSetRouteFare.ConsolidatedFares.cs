using System;
using System.Data;
using System.Text;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {

        private DataTable PrepareDataView(DataGridView dgv, DataTable dt, ListBox lstDepC, ListBox lstDesC, string filterCol ,string sortCol)
        {
            // Filtering runs on a copy, so the caller's table keeps every row. The copy is also
            // what gets returned if an error stops it part way.
            DataTable dtReturn = dt.Copy();

            try
            {

                string selectedDepCities = GetSelectedFilterValues(lstDepC);
                string selectedDesCities = GetSelectedFilterValues(lstDesC);

                // An empty selection puts no limit on that side, so every city passes. The
                // departure filter runs first and its result is the table the destination filter
                // works on.
                if (!String.IsNullOrEmpty(selectedDepCities))
                {
                    // The selected ids are joined straight into the filter expression. They work
                    // only as plain numbers; a text id with no quotes would make the expression
                    // fail.
                    dtReturn.DefaultView.RowFilter = filterCol + " IN (" + selectedDepCities + ")";

                    // ToTable turns the filtered view into a new table, so the second RowFilter
                    // narrows these rows instead of replacing the first filter.
                    dtReturn = dtReturn.DefaultView.ToTable();
                }

                if (!String.IsNullOrEmpty(selectedDesCities))
                {
                    // In spite of its name, sortCol is the destination column used for filtering
                    // here. No sort is applied.
                    dtReturn.DefaultView.RowFilter = sortCol + " IN (" + selectedDesCities + ")";

                    dtReturn = dtReturn.DefaultView.ToTable();
                }

                ShowTableInGrid(dgv, dtReturn, true);

            }
            catch (Exception ex)
            {
                // Errors are shown, not thrown. The caller still gets the copy, filtered as far as
                // it got.
                DialogResult result = MessageBox.Show("Error in preparing data to show. " + ex.Message);
            }

            return dtReturn;

        }

        /// <summary>
        /// Builds a comma list from the first column of each selected row, for example "3,7,12".
        /// Items that are not DataRowView are skipped, and no selection gives "".
        /// </summary>
        private string GetSelectedFilterValues(ListBox lstC)
        {

            StringBuilder sb = new StringBuilder();

            foreach (object item in lstC.SelectedItems)
            {
                DataRowView rowView = item as DataRowView;
                if (rowView != null)
                {
                    sb.Append(rowView[0].ToString()).Append(",");
                }
            }

            // The check keeps an empty result at length 0 instead of going negative.
            if (sb.Length > 0)
            {
                sb.Length -= 1; // 1 characters = length of ","
            }

            return sb.ToString();
        }

#if REPEAT // repeat: frmSetRouteFare.MiddleCitySequence.cs holds the fuller frmSetRouteFare_Load
        private void frmSetRouteFare_Load(object sender, EventArgs e)
        {
        }
#endif



        private void lstCountry_SelectedIndexChanged(object sender, EventArgs e)
        {


            try
            {
                // The result is dropped, since the call is made to rebind the grid. Any error is
                // swallowed, so the grid can keep its old rows.
                DataTable dt = FilterCityPairs(grdSeatAddition, dtConsolidatedFare.Copy(), lstCountry, lstDestination, "DepartCityId", "DestinationCityId");
            }
            catch
            {
            }

        }

        private void btnUpdateRFareKeyIn_Click(object sender, EventArgs e)
        {
            SaveConsolidatedRouteFare(dtConsolidatedFare);
        }

        /// <summary>
        /// Only the rows the city lists allow get the entered values; they are edited in the table
        /// given (the stored full table), so a later rebind keeps them. A blank box keeps a row's
        /// own value, read back through ConvertToInt32.
        /// </summary>
        private void SaveConsolidatedRouteFare(DataTable dtTarget)
        {
            // Each field changes only when its box has text. Whatever ConvertToInt32 returns for
            // text that is not a number is what gets stored.
            foreach (DataRow dr in dtTarget.Rows)
            {
                if (!IsListed(lstCountry, dr["DepartCityId"]) || !IsListed(lstDestination, dr["DestinationCityId"]))
                { continue; }

                if (c76844d6cd729cebbe86292edf381b5d0.Text.Trim() != "")
                { dr["AdultCounterId"] = AppShared.ConvertToInt32(c76844d6cd729cebbe86292edf381b5d0.Text.Trim()); }
                else { dr["AdultCounterId"] = AppShared.ConvertToInt32(dr["AdultCounterId"]); }

                if (c7cc692fd4ee8c46155f5653b20ddacd6.Text.Trim() != "")
                { dr["ChildrenCounterId"] = AppShared.ConvertToInt32(c7cc692fd4ee8c46155f5653b20ddacd6.Text.Trim()); }
                else { dr["ChildrenCounterId"] = AppShared.ConvertToInt32(dr["ChildrenCounterId"]); }

                if (c8e8b7cdc224ba0bd48e6639830ae88ba.Text.Trim() != "")
                { dr["AdultSeatTypeID"] = AppShared.ConvertToInt32(c8e8b7cdc224ba0bd48e6639830ae88ba.Text.Trim()); }
                else { dr["AdultSeatTypeID"] = AppShared.ConvertToInt32(dr["AdultSeatTypeID"]); }

                if (c1a327d5f7b8566f0b13d32856613723b.Text.Trim() != "")
                { dr["ChildrenSeatTypeID"] = AppShared.ConvertToInt32(c1a327d5f7b8566f0b13d32856613723b.Text.Trim()); }
                else { dr["ChildrenSeatTypeID"] = AppShared.ConvertToInt32(dr["ChildrenSeatTypeID"]); }

                if (c670ff574dc418960b03886cf17306f99.Text.Trim() != "")
                { dr["StaffNetFare"] = AppShared.ConvertToInt32(c670ff574dc418960b03886cf17306f99.Text.Trim()); }
                else { dr["StaffNetFare"] = AppShared.ConvertToInt32(dr["StaffNetFare"]); }

                if (cf607f97e44f25544a1c376dac1eec762.Text.Trim() != "")
                { dr["ResidentAdultFare"] = AppShared.ConvertToInt32(cf607f97e44f25544a1c376dac1eec762.Text.Trim()); }
                else { dr["ResidentAdultFare"] = AppShared.ConvertToInt32(dr["ResidentAdultFare"]); }
                // AcceptChanges runs after each row and clears the change state. Nothing here can
                // later tell which rows were edited.
                dtTarget.AcceptChanges();
            }
            // The grid shows a copy of the rows the city lists allow, with the values entered.
            ShowTableInGrid(grdSeatAddition, FilterCityPairs(grdSeatAddition, dtTarget.Copy(), lstCountry, lstDestination, "DepartCityId", "DestinationCityId"), true);
        }



        /// <summary>
        /// Same steps as the route fare save, but using the commission grid, its city lists and its
        /// own entry boxes: the listed rows are edited in the table given (the stored commission
        /// table), so a later rebind keeps them.
        /// </summary>
        private void SaveConsolidatedSubAgentCommission(DataTable dtTarget)
        {
            foreach (DataRow dr in dtTarget.Rows)
            {
                if (!IsListed(lstPkgCountry, dr["DepartCityId"]) || !IsListed(lstPkgDestination, dr["DestinationCityId"]))
                { continue; }

                if (txtPkgAdultCounterId.Text.Trim() != "")
                { dr["AdultCounterId"] = AppShared.ConvertToInt32(txtPkgAdultCounterId.Text.Trim()); }
                else { dr["AdultCounterId"] = AppShared.ConvertToInt32(dr["AdultCounterId"]); }

                if (txtPkgChildrenCounterId.Text.Trim() != "")
                { dr["ChildrenCounterId"] = AppShared.ConvertToInt32(txtPkgChildrenCounterId.Text.Trim()); }
                else { dr["ChildrenCounterId"] = AppShared.ConvertToInt32(dr["ChildrenCounterId"]); }

                if (txtPkgAdultSeatTypeID.Text.Trim() != "")
                { dr["AdultSeatTypeID"] = AppShared.ConvertToInt32(txtPkgAdultSeatTypeID.Text.Trim()); }
                else { dr["AdultSeatTypeID"] = AppShared.ConvertToInt32(dr["AdultSeatTypeID"]); }

                if (txtPkgChildrenSeatTypeID.Text.Trim() != "")
                { dr["ChildrenSeatTypeID"] = AppShared.ConvertToInt32(txtPkgChildrenSeatTypeID.Text.Trim()); }
                else { dr["ChildrenSeatTypeID"] = AppShared.ConvertToInt32(dr["ChildrenSeatTypeID"]); }

                if (txtPkgStaffNetFare.Text.Trim() != "")
                { dr["StaffNetFare"] = AppShared.ConvertToInt32(txtPkgStaffNetFare.Text.Trim()); }
                else { dr["StaffNetFare"] = AppShared.ConvertToInt32(dr["StaffNetFare"]); }

                if (txtPkgResidentAdultFare.Text.Trim() != "")
                { dr["ResidentAdultFare"] = AppShared.ConvertToInt32(txtPkgResidentAdultFare.Text.Trim()); }
                else { dr["ResidentAdultFare"] = AppShared.ConvertToInt32(dr["ResidentAdultFare"]); }
                dtTarget.AcceptChanges();
            }
            ShowTableInGrid(grdCommission, FilterCityPairs(grdCommission, dtTarget.Copy(), lstPkgCountry, lstPkgDestination, "DepartCityId", "DestinationCityId"), true);
        }

        private void btnUpdatePCommKeyIn_Click(object sender, EventArgs e)
        {
            // Like the route fare save, this works on the stored full table, the one the city
            // choice shows again.
            SaveConsolidatedSubAgentCommission(dtMiddleCityFare);
        }

        private void lstPkgCountry_SelectedIndexChanged(object sender, EventArgs e)
        {
            FilterCityPairs(grdCommission, dtMiddleCityFare.Copy(), lstPkgCountry, lstPkgDestination, "DepartCityId", "DestinationCityId");
        }

        private void pnlRouteFare_Paint(object sender, PaintEventArgs e)
        {
        }

        private void chkAllDepCities_CheckedChanged(object sender, EventArgs e)
        {
            // Each row is selected one at a time. The checked state is never read, so clearing the
            // box does not deselect anything.
            for (int i = 0; i < lstCountry.Items.Count; i++)
            {
                lstCountry.SetSelected(i, true);
                lstCountry.EndUpdate();
            }
        }

        private void chkAllDestCities_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstDestination.Items.Count; i++)
            {
                lstDestination.SetSelected(i, true);
                lstDestination.EndUpdate();
            }

        }

        private void chkPkgAllDepCities_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstPkgCountry.Items.Count; i++)
            {
                lstPkgCountry.SetSelected(i, true);
                lstPkgCountry.EndUpdate();
            }
        }

        private void chkPkgAllDestCities_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < lstPkgDestination.Items.Count; i++)
            {
                lstPkgDestination.SetSelected(i, true);
                lstPkgDestination.EndUpdate();
            }
        }
    }
}
