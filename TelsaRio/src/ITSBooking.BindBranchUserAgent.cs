/*
 * Fills the booking form's branch, branch-user, guest-type, remarks-type and agent lists from
 * lookup DataSets. The DataSets come from AppShared.Decrypt_ReadXml or from copies of
 * ITSDatabase's, depending on AppShared.XmlSourceMemory. Each method copies its source table and
 * substitutes a one-row " Select" table when no data is found. It then narrows the rows by branch,
 * city or user rights, binds the result with display and value members, and picks a default
 * selection. BindBranch calls BindUser with the chosen branch's Bus_Id, and BindAgent passes its
 * chosen Id to c11b703f364790747b11f87d2ecb663b8. Every method logs exceptions through
 * AppShared.SetErrorLog instead of rethrowing, so a failure leaves the list partly bound.
 */
namespace TelsaRio
{
    using System;
    using System.Data;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class ITSBooking : Form
    {
        private void BindBranch()
        {
            try
            {
                DataSet ds_AllBranch = new DataSet();
                // When XmlSourceMemory is false the branches are read from AllBranch.xml.
                // Otherwise the in-memory DataSet is copied, so the filtering and ToTable calls
                // below never change ITSDatabase.ds_AllBranch itself.
                if (!AppShared.XmlSourceMemory)
                {
                    ds_AllBranch = AppShared.Decrypt_ReadXml(@"AllBranch.xml");
                }
                else
                {
                    ds_AllBranch = ITSDatabase.ds_AllBranch.Copy();
                }
                dtBranches = new DataTable();
                if (ds_AllBranch.Tables.Count > 0)
                {
                    dtBranches = ds_AllBranch.Tables[0].Copy();
                }
                // With no branch rows, a placeholder table is built whose single row has Bus_Id 0
                // and Branch_Code 0. Because of that id, the row survives the Bus_Id=0 filters
                // further down.
                if (dtBranches.Rows.Count == 0)
                {
                    dtBranches = new DataTable();
                    var _with4 = dtBranches;
                    var _with5 = _with4.Columns;
                    var DataTextField = _with5.Add(@"Branch_Name", typeof(string));
                    var DataValueField = _with5.Add(@"Bus_Id", typeof(int));
                    var DataCodeField = _with5.Add(@"Branch_Code", typeof(int));
                    var _with6 = _with4;
                    DataRow dr = _with6.NewRow();
                    dr[@"Branch_Name"] = @" Select";
                    dr[@"Bus_Id"] = 0;
                    dr[@"Branch_Code"] = 0;
                    _with6.Rows.Add(dr);
                }
                // The & operator evaluates both operands. This case applies only to a prepaid
                // branch while making a new booking.
                if (AppShared.Branch_IsPrepaid & transactionMode == AppShared.TransactionType.Booking)
                {
                    // DefaultView.ToTable copies just the rows passing the filter, and reassigning
                    // dtBranches makes every later step see only that subset. Example: with
                    // Branch_Id 7, only rows with Bus_Id 7 remain.
                    dtBranches.DefaultView.RowFilter = @"Bus_Id=" + AppShared.Branch_Id + "";
                    dtBranches = dtBranches.DefaultView.ToTable();
                    // The second filter runs on the already narrowed table. Example: with
                    // Branch_Id 7 it keeps no rows, and then nothing is selected and BindUser is
                    // not called.
                    if (!AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPrepaidBranchBooking))
                    {
                        dtBranches.DefaultView.RowFilter = @"Bus_Id=0";
                        dtBranches = dtBranches.DefaultView.ToTable();
                    }
                }
                else if (AppShared.Branch_IsPrepaid & transactionMode == AppShared.TransactionType.Amendment && !modifyBookingData.IsPrepaidBranch_PNRNo)
                {
                    // When amending, a prepaid branch is limited to itself unless the booking's
                    // IsPrepaidBranch_PNRNo flag is set. No rights check is made here.
                    dtBranches.DefaultView.RowFilter = @"Bus_Id=" + AppShared.Branch_Id + "";
                    dtBranches = dtBranches.DefaultView.ToTable();
                }
                else if (AppShared.Branch_IsPrepaid == false)
                {
                    // For a non-prepaid branch, a user without GA_AllowPrepaidBranchBooking keeps
                    // only rows whose Bus_Id is 0. With the placeholder table that is its "
                    // Select" row.
                    if (!AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPrepaidBranchBooking))
                    {
                        dtBranches.DefaultView.RowFilter = @"Bus_Id=0";
                        dtBranches = dtBranches.DefaultView.ToTable();
                    }
                }
                // Is_Binding is set before the combo is bound, because assigning DataSource and
                // SelectedValue can raise the ComboBox's selection-change events.
                Is_Binding = true;

                cmbBranchName.DataSource = dtBranches;
                cmbBranchName.DisplayMember = @"Branch_Name";
                cmbBranchName.ValueMember = @"Bus_Id";
                DataTable dt_result = dtBranches.Copy();
                if (dt_result.Rows.Count > 1)
                {
                    // Only a list of two or more rows is filtered; a single row is taken as is.
                    // Example: rows with Branch_Code 3 and 5 and Branch_Id 5 leave the second row,
                    // whose Bus_Id becomes the selection.
                    dt_result.DefaultView.RowFilter = @"Branch_Code=" + AppShared.Branch_Id;
                }

                dt_result = dt_result.DefaultView.ToTable();
                if (dt_result.Rows.Count > 0)
                {
                    cmbBranchName.SelectedValue = AppShared.ConvertToInt32(dt_result.Rows[0]["Bus_Id"]);
                }
                else if (dtBranches.Rows.Count > 0)
                {
                    cmbBranchName.SelectedValue = AppShared.ConvertToInt32(dtBranches.Rows[0]["Bus_Id"]);
                }

                if (dtBranches.Rows.Count > 0)
                {
                    // The id is read back from the combo, so BindUser receives whatever value the
                    // combo actually accepted.
                    int intSelBranch = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);
                    BindUser(intSelBranch);
                }
                Is_Binding = true;
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"Error in booking.BindBranch: " + ex.ToString());
            }
        }
        /// <summary>
        /// Binds the branch-user combo for the given Bus_Id and stores the logged-in user's
        /// AgentNumber in AppShared.CallCenterAPI.BUM_Agent_Number.
        /// </summary>
        private void BindUser(int branchId)
        {
            try
            {
                DataSet ds_AllBranch = new DataSet();
                // The source choice matches BindBranch: BranchUsers.xml, or a copy of
                // ITSDatabase.ds_BranchUsers.
                if (!AppShared.XmlSourceMemory)
                {
                    ds_AllBranch = AppShared.Decrypt_ReadXml(@"BranchUsers.xml");
                }
                else
                {
                    ds_AllBranch = ITSDatabase.ds_BranchUsers.Copy();
                }
                c92823fa9c65560818936cd6b523e32ac = new DataTable();
                if (ds_AllBranch.Tables.Count > 0)
                {
                    c92823fa9c65560818936cd6b523e32ac = ds_AllBranch.Tables[0].Copy();
                    // The rows are filtered to the branch first, then sorted by Name. Each ToTable
                    // call turns the view into a real table, so the sorted order is the order the
                    // combo shows.
                    c92823fa9c65560818936cd6b523e32ac.DefaultView.RowFilter = @"Bus_Id=" + branchId + "";
                    c92823fa9c65560818936cd6b523e32ac = c92823fa9c65560818936cd6b523e32ac.DefaultView.ToTable();
                    c92823fa9c65560818936cd6b523e32ac.DefaultView.Sort = "Name";
                    c92823fa9c65560818936cd6b523e32ac = c92823fa9c65560818936cd6b523e32ac.DefaultView.ToTable();
                }
                // If the branch has no users, a one-row table is bound with Name " Select" and Id
                // 0.
                if (c92823fa9c65560818936cd6b523e32ac.Rows.Count == 0)
                {
                    c92823fa9c65560818936cd6b523e32ac = new DataTable();
                    var _with7 = c92823fa9c65560818936cd6b523e32ac;
                    var _with8 = _with7.Columns;
                    var DataTextField = _with8.Add("Name", typeof(string));
                    var DataValueField = _with8.Add("Id", typeof(int));
                    var _with9 = _with7;
                    DataRow dr = _with9.NewRow();
                    dr["Name"] = " Select";
                    dr["Id"] = 0;
                    _with9.Rows.Add(dr);
                }
                cmbBranchUser.DataSource = c92823fa9c65560818936cd6b523e32ac;
                cmbBranchUser.DisplayMember = "Name";
                cmbBranchUser.ValueMember = "Id";
                if (transactionMode == AppShared.TransactionType.Booking)
                {
                    // Only a new booking preselects the logged-in user. If that Id is not in the
                    // list, SelectedValue stays null and the next check falls back to the first
                    // row.
                    cmbBranchUser.SelectedValue = AppShared.Branch_User_Id;
                }
                if (transactionMode == AppShared.TransactionType.Booking & cmbBranchUser.SelectedValue == null)
                {
                    cmbBranchUser.SelectedIndex = 0;
                }
                DataSet ds_BranchUsers = ITSDatabase.ds_BranchUsers.Copy();
                DataTable dtResult = new DataTable();
                if (ds_BranchUsers.Tables.Count > 0)
                {
                    dtResult = ds_AllBranch.Tables[0].Copy();
                    // The logged-in user's row is looked up by Id. If no row matches, Rows[0]
                    // throws, the catch logs it, and BUM_Agent_Number keeps its previous value.
                    dtResult.DefaultView.RowFilter = @"Id=" + AppShared.Branch_User_Id + "";
                    dtResult = dtResult.DefaultView.ToTable();
                    AppShared.CallCenterAPI.BUM_Agent_Number = AppShared.SafeString(dtResult.Rows[0]["AgentNumber"]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"Error in booking.bindUser: " + ex.ToString());
            }
        }

        /// <summary>
        /// Binds table 0 of the guest-type DataSet to cdea185756b137c60b87e52c8119e35cc, showing
        /// "Generic Type" and using Id as the value.
        /// </summary>
        private void BindGeneric()
        {
            DataSet ds_GuestType = new DataSet();
            try
            {
                if (!AppShared.XmlSourceMemory)
                {
                    ds_GuestType = AppShared.Decrypt_ReadXml(@"GuestType.xml");
                }
                else
                {
                    ds_GuestType = ITSDatabase.ds_GuestType.Copy();
                }
                // The placeholder is added only when the DataSet has no table at all. An existing
                // but empty table is bound unchanged.
                if (ds_GuestType.Tables.Count == 0)
                {
                    DataTable dt = new DataTable();
                    // Type.GetType with these names returns the same types as typeof(string) and
                    // typeof(int).
                    DataColumn DataTextField = dt.Columns.Add(@"Generic Type", System.Type.GetType(@"System.String"));
                    DataColumn DataValueField = dt.Columns.Add(@"Id", System.Type.GetType(@"System.Int32"));
                    DataRow dr = dt.NewRow();
                    dr[@"Generic Type"] = " Select";
                    dr["Id"] = 0;
                    dt.Rows.Add(dr);
                    ds_GuestType.Tables.Add(dt);
                }
                cdea185756b137c60b87e52c8119e35cc.DataSource = ds_GuestType.Tables[0];
                cdea185756b137c60b87e52c8119e35cc.DisplayMember = @"Generic Type";
                cdea185756b137c60b87e52c8119e35cc.ValueMember = "Id";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"Error in bookingBindGeneric: " + ex.ToString());
            }
        }
        /// <summary>
        /// Shows two controls according to the special-remarks rights. It then binds the
        /// remarks-type combo and moves three controls to one of two fixed layouts depending on the
        /// remarks rows.
        /// </summary>
        private void BindRemarksType()
        {
            try
            {
                c27146eccbf4cf3a22fc75f9f90a05ac8.Visible = AppShared.UserRightsGA.GA_AllowSpecialRemarks;
                c09f37c6e62ada3f1fdf73cbbdbb3308c.Visible = AppShared.UserRightsGA.GA_ShowRemarksInExe;
                // Copying keeps ITSDatabase.dt_RemarksType unchanged when the local table is
                // replaced or bound.
                dtRemarksType = ITSDatabase.dt_RemarksType.Copy();
                if (dtRemarksType.Rows.Count == 0)
                {
                    dtRemarksType = new DataTable();
                    DataRow dr = dtRemarksType.NewRow();
                    dtRemarksType.Columns.Add("Rem_Id", typeof(int));
                    DataColumn DataTextField = dtRemarksType.Columns.Add("Rem_Name", typeof(string));
                    dr["Rem_Id"] = 0;
                    dr["Rem_Name"] = " Select";
                    dtRemarksType.Rows.Add(dr);
                }
                // Example: rows (4, "Urgent") and (0, " Select") give exactly two rows with a
                // second Rem_Id of 0. The combo is then hidden, ce47921d7994102c3b457401c0aa90c95
                // shows "*" at (407, 36), and c09f37c6e62ada3f1fdf73cbbdbb3308c grows to 60 pixels
                // high at (417, 41).
                if (dtRemarksType.Rows.Count == 2)
                {
                    if (AppShared.ConvertToInt32(dtRemarksType.Rows[1]["Rem_Id"]) == 0)
                    {
                        ce47921d7994102c3b457401c0aa90c95.Location = new Point(407, 36);
                        ce47921d7994102c3b457401c0aa90c95.Text = "*";
                        c09f37c6e62ada3f1fdf73cbbdbb3308c.Location = new Point(417, 41);
                        c09f37c6e62ada3f1fdf73cbbdbb3308c.Size = new Size(189, 60);
                        cmbRemarksType.Visible = false;
                    }
                    else
                    {
                        // Any other two-row table gets the same layout as the else branch below:
                        // the combo visible at (417, 16) and c09f37c6e62ada3f1fdf73cbbdbb3308c 80
                        // pixels high.
                        ce47921d7994102c3b457401c0aa90c95.Location = new Point(407, 2);
                        ce47921d7994102c3b457401c0aa90c95.Text = "";
                        c09f37c6e62ada3f1fdf73cbbdbb3308c.Location = new Point(417, 20);
                        c09f37c6e62ada3f1fdf73cbbdbb3308c.Size = new Size(189, 80);
                        cmbRemarksType.Visible = true;
                        cmbRemarksType.Location = new Point(417, 16);
                    }
                }
                else
                {
                    ce47921d7994102c3b457401c0aa90c95.Location = new Point(407, 2);
                    ce47921d7994102c3b457401c0aa90c95.Text = "";
                    c09f37c6e62ada3f1fdf73cbbdbb3308c.Location = new Point(417, 20);
                    c09f37c6e62ada3f1fdf73cbbdbb3308c.Size = new Size(189, 80);
                    cmbRemarksType.Visible = true;
                    cmbRemarksType.Location = new Point(417, 16);
                }
                // The combo is bound in every layout case, even when it is hidden.
                cmbRemarksType.DataSource = dtRemarksType;
                cmbRemarksType.DisplayMember = "Rem_Name";
                cmbRemarksType.ValueMember = "Rem_Id";
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"Error in bookingBindGeneric: " + ex.ToString());
            }
        }
        /// <summary>
        /// Binds the agent list to c430162dd787f51c7f09ec67e5c89a9d7, optionally restricted to the
        /// branch's city. It selects a default agent and passes that Id on to
        /// c11b703f364790747b11f87d2ecb663b8.
        /// </summary>
        private void BindAgent()
        {
            DataSet ds_Agent = new DataSet();
            try
            {
                if (!AppShared.XmlSourceMemory)
                {
                    ds_Agent = AppShared.Decrypt_ReadXml(@"AllAgent.xml");
                }
                else
                {
                    ds_Agent = ITSDatabase.ds_AllAgent.Copy();
                }
                DataTable dt_AgentTBL = new DataTable();
                if (ds_Agent.Tables.Count > 0)
                {
                    // The agent table goes through CopyAgentTable rather than DataTable.Copy.
                    dt_AgentTBL = CopyAgentTable(ds_Agent.Tables[0]);
                }
                if (dt_AgentTBL.Rows.Count == 0)
                {
                    dt_AgentTBL = new DataTable();
                    var _with19 = dt_AgentTBL;
                    var _with20 = _with19.Columns;
                    var DataTextField = _with20.Add(@"Name", typeof(string));
                    var DataValueField = _with20.Add(@"Id", typeof(int));
                    var _with21 = _with19;
                    DataRow dr = _with21.NewRow();
                    dr[@"Name"] = " Select";
                    dr["Id"] = 0;
                    _with21.Rows.Add(dr);
                }
                // Users with ShowOnlyBranchCityAgent see only agents whose CityId_fk equals
                // AppShared.Branch_CityId.
                if (dt_AgentTBL.Rows.Count > 0 && AppShared.UserRightsGA.ShowOnlyBranchCityAgent)
                {
                    dt_AgentTBL.DefaultView.RowFilter = @"CityId_fk=" + AppShared.Branch_CityId;
                    dt_AgentTBL = dt_AgentTBL.DefaultView.ToTable();
                }
                Is_Binding = true;

                c430162dd787f51c7f09ec67e5c89a9d7.DataSource = dt_AgentTBL;
                c430162dd787f51c7f09ec67e5c89a9d7.DisplayMember = @"Name";
                c430162dd787f51c7f09ec67e5c89a9d7.ValueMember = @"Id";
                DataTable dt_result = dt_AgentTBL.Copy();
                // As in BindBranch, a single row is not filtered. A non-empty result sets
                // SelectedValue to the Id of its first agent.
                if (dt_result.Rows.Count > 1)
                {
                    dt_result.DefaultView.RowFilter = @"CityId_fk=" + AppShared.Branch_CityId;
                }

                dt_result = dt_result.DefaultView.ToTable();
                if (dt_result.Rows.Count > 0)
                {
                    c430162dd787f51c7f09ec67e5c89a9d7.SelectedValue = AppShared.ConvertToInt32(dt_result.Rows[0]["Id"]);
                }
                Is_Binding = true;
                // The combo's SelectedValue is converted with AppShared.ConvertToInt32 before
                // being passed on, including when no agent was selected.
                c11b703f364790747b11f87d2ecb663b8(AppShared.ConvertToInt32(c430162dd787f51c7f09ec67e5c89a9d7.SelectedValue));
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(@"Error in booking.BindAgent: " + ex.ToString());
            }
        }
    }
}
