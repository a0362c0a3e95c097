/*
 * Handles the fare-copy side of the route fare form. A grid cell click shows panel2 and starts
 * waitForm, which loads future rate details for the clicked row into the shared myDataSet. Its
 * completion handler then renames the columns and binds the table to dgvList. lnkOk starts
 * workerCopy with the current user id. lnkCopy switches off future rates for flagged rows and then
 * moves to the add-item tab. The link label handler loads middle city fares on the UI thread,
 * renames the columns in the same way, and fills the grid and both city combos.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using System.ComponentModel;
namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        private void dtpFromValidate_ValueChanged(object sender, EventArgs e)
        {
            // The Checked state is saved before MinDate is moved and put back afterwards, so it
            // stays as it was whatever the MinDate change does to it.
            bool chked = chkFromDate.Checked;
            chkFromDate.MinDate = dtpFromValidate.Value;
            chkFromDate.Checked = chked;
        }

        private void lcboList_MouseDown(object sender, EventArgs e)
        {
            try
            {
                // The selected items are copied into an array first, because removing them from
                // Items while enumerating SelectedItems would change that collection during the
                // loop.
                string[] strSelectedArray = new string[lcboList.SelectedItems.Count];
                int num = 0;
                foreach (object selectedItem in lcboList.SelectedItems)
                {
                    strSelectedArray[num] = selectedItem.ToString();
                    num++;
                }

                for (int i = 0; i < strSelectedArray.Length; i++)
                {
                    // Each item is removed by its string text. Any exception is swallowed, so a
                    // failure stops the loop with the earlier removals kept.
                    lcboList.Items.Remove((object)strSelectedArray[i].ToString());
                }
            }
            catch
            {
            }
        }

        private void lnkSelectAll_Click(object sender, EventArgs e)
        {
            GetCheckAll(new DataTable());
        }

        private void lnkOk_Click(object sender, EventArgs e)
        {
            int iUserId = 0;
            // When an admin login row exists, its UM_UserID is used; otherwise the branch user id
            // is used. The chosen id becomes the worker's argument.
            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
            {
                iUserId = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UM_UserID"]);
            }
            else
            {
                iUserId = AppShared.Branch_User_Id;
            }

            workerCopy.RunWorkerAsync(iUserId);
        }

        private void dataGridView1_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            panel2.Visible = true;
            // The clicked row index is passed as the argument so that DoWork knows which
            // dgvCopyList row to read.
            waitForm.RunWorkerAsync(e.RowIndex);
        }

        private void lnkCopy_Click(object sender, EventArgs e)
        {
            try
            {
                ZalviRen.DialogResult dlg = ZalviRen.Show("F0657", "M0556", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question);
                // Nothing is changed unless the user answers Yes.
                if (dlg == ZalviRen.DialogResult.Yes)
                {
                    for (int i = 0; i < dgvCopyList.Rows.Count; i++)
                    {
                        int iTariffID = AppShared.ConvertToInt32(dgvCopyList.Rows[i].Cells[colRouteCityID.Index].Value);
                        string connection = AppShared.SafeString(dgvCopyList.Rows[i].Cells[colRouteCityName.Index].Value);
                        string[] connectionSplit = connection.Split('-');
                        // Only rows with status 1 and a pair name of at least three '-' parts are
                        // switched off; other rows are skipped.
                        if (AppShared.ConvertToInt32(dgvCopyList.Rows[i].Cells[colStatus.Index].Value) == 1 && connectionSplit.Length >= 3)
                        {
                            // The pair name is rebuilt from only its first three '-' parts.
                            ITSDatabase.InActiveFutureRateDetails(clsProp.RM_RouteID, iTariffID, string.Concat(connectionSplit[0], "-", connectionSplit[1], "-", connectionSplit[2]), clsProp.CM_CompanyID);
                        }
                    }

                    // The tab Tag is set to "L" before ChangeTabPage is called.
                    tbpAddItem.Tag = "L";
                    ChangeTabPage(tbpAddItem);
                }
            }
            catch (Exception ex)
            {
                // Rows already processed before the exception stay switched off.
                ZalviRen.Show(ex.Message, "M0556", ZalviRen.MessageIcon.Error);
            }
        }

        private void waitForm_DoWork(object sender, DoWorkEventArgs e)
        {
            int iTariffID = AppShared.ConvertToInt32(dgvCopyList.Rows[(int)e.Argument].Cells[colRouteCityID.Index].Value);
            string connection = AppShared.SafeString(dgvCopyList.Rows[(int)e.Argument].Cells[colRouteCityName.Index].Value);
            // For example, "A-B-C" splits into three parts and is queried. "A-B" or "A-B-C-D" are
            // not queried, so myDataSet stays an empty table.
            string[] connectionSplit = connection.Split('-');
            // Resetting to a new table means the completion handler never sees a previous row's
            // results when no query runs.
            myDataSet = new DataTable();
            if (connectionSplit.Length == 3)
            {
                myDataSet = ITSDatabase.GetFutureRate_Detail(clsProp.RM_RouteID, iTariffID, string.Concat(connectionSplit[0], "-", connectionSplit[1], "-", connectionSplit[2]));
            }
        }

        private void waitForm_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Renaming happens only when the result has an FAmt column. An empty table has no
            // columns, so it is bound unchanged.
            if (myDataSet.Columns.Contains("FAmt"))
            {
                myDataSet.Columns["FAmt"].ColumnName = "FromCityCURRENCY";
                myDataSet.Columns["TAmt"].ColumnName = "ToCityCURRENCY";
                myDataSet.Columns["SAmt"].ColumnName = "FromCityRATE";
                myDataSet.Columns["UAmt"].ColumnName = "ToCityRATE";
                myDataSet.Columns["VAmt"].ColumnName = "FromCitySERVICE";
                myDataSet.Columns["YAmt"].ColumnName = "ToCitySERVICE";
                myDataSet.Columns["FID"].ColumnName = "SID";
                myDataSet.Columns["TID"].ColumnName = "UID";
            }

            GetCheckAll(dgvList, myDataSet, chkAllCities: true);
            // panel2 is hidden only after the grid has been filled.
            panel2.Visible = false;
        }

        private void cboFromCity_SelectionChangeCommitted(object sender, DataGridViewCellEventArgs e)
        {
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            panel2.Visible = false;
            // The panel is hidden and the language is set before the fare query runs on the UI
            // thread.
            UpdateLanguage("TelsaRio.FareRulesLib.frmSetRULFare");
            dbParameters dbPara = new dbParameters();
            dbPara.CM_CompanyID = clsProp.CM_CompanyID;
            dbPara.RM_RouteID = clsProp.RM_RouteID;
            dbPara.RT_RouteTimeID = clsProp.RT_RouteTimeID;
            // The journey start date is passed as a yyyy-MM-dd string.
            dbPara.JM_JourneyStartDate = clsProp.JM_JourneyStartDate.ToString("yyyy-MM-dd");
            dbPara.JM_JourneyFrom = clsProp.RTM_FromCityID;
            dbPara.PSI_IsSameDay = clsProp.PSI_IsSameDay;
            myDataSet = ITSDatabase.FetchMiddleCityFare(dbPara, 0);
            myDataSet.Columns["CID"].ColumnName = "FCID";
            myDataSet.Columns["CHID"].ColumnName = "FromCityCURRENCY";
            myDataSet.Columns["CNM"].ColumnName = "TCID";
            myDataSet.Columns["FRM1"].ColumnName = "ToCityCURRENCY";
            // Renaming a column to its own name changes nothing but still needs the column to
            // exist, since the indexer returns null for a missing name and the rename would throw.
            myDataSet.Columns["FromCityRATE"].ColumnName = "FromCityRATE";
            myDataSet.Columns["AMT2"].ColumnName = "ToCityRATE";
            myDataSet.Columns["Amt3"].ColumnName = "FromCitySERVICE";
            myDataSet.Columns["ToCitySERVICE"].ColumnName = "ToCitySERVICE";
            myDataSet.Columns["id1"].ColumnName = "SID";
            myDataSet.Columns["id2"].ColumnName = "UID";
            myDataSet.Columns["FierstTab"].ColumnName = "FierstTab";
            myDataSet.Columns["SecondTab"].ColumnName = "SecondTab";
            GetCheckAll(dgvList, myDataSet, chkAllCities: true);
            // Each combo gets its own copy of the table, so myDataSet stays bound to the grid.
            // cboToCity is filled from FCID/FromCityCURRENCY and cboFromCity from
            // TCID/ToCityCURRENCY.
            SetComboBoxItem(cboToCity, myDataSet.Copy(), "FCID", "FromCityCURRENCY", "");
            SetComboBoxItem(cboFromCity, myDataSet.Copy(), "TCID", "ToCityCURRENCY", "");
            panel2.Visible = false;
        }
    }
}
