/*
 * Looks up the branch and company registration rows for this machine by its two MAC addresses and
 * its computer, machine and domain names, and exposes them on the login form. The chosen branch's
 * details are copied into shared AppShared fields, and two combo boxes are bound to it. The
 * Is_Binding flag is raised while combo boxes are rebound so that the selection handler ignores
 * those changes. Once a branch is applied, a background download worker is started or cancelled. A
 * separate check reports whether the first registration row is marked as registered.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSLogin : global::System.Windows.Forms.Form
	{
		/// <summary>
		/// Loads the registration rows, then binds the visible ones to the registered-branch combo
		/// sorted by Branch_Name and applies the first of them. With no rows it only leaves the
		/// registration label empty.
		/// </summary>
		public void Compnay_BranchSelection()
		{
			DataTable dt_branch = new DataTable();

			var serverName = AppShared.SafeString(SystemInformation.ComputerName);
			var machineName = AppShared.SafeString(System.Environment.MachineName);
			var domainName = AppShared.SafeString(System.Environment.UserDomainName);

			dt_branch = ITSDatabase.FetchBranch_Company_Registration(AppShared.MACAddress, AppShared.MACAddress_2, serverName, machineName, domainName);
			dt_RegisteredBranch = dt_branch.Copy();

			// Takes the first visible row in fetched order, not in sorted order. For example,
			// fetched rows "B" then "A", both visible, set these ids from "B", while the code
			// below applies "A".
			for (int i = 0; i < dt_RegisteredBranch.Rows.Count; i++)
			{
				if (AppShared.ConvertToInt32(dt_RegisteredBranch.Rows[i]["Is_Hide_From_Login"]) == 0)
				{
					int_SelectedBranchId = AppShared.ConvertToInt32(dt_RegisteredBranch.Rows[i]["Branch_Id"]);
					int_SelectedCompanyId = AppShared.ConvertToInt32(dt_RegisteredBranch.Rows[i]["Id"]);
					break;
				}
			}
			lblRegistrationId.Text = "";
			if (dt_branch.Rows.Count > 0)
			{
				// Read from the first fetched row even when that row is hidden from login.
				lblRegistrationId.Text = dt_branch.Rows[0]["Registration_Id"].ToString();

				dt_RegisteredBranch.DefaultView.Sort = "Branch_Name";
				dt_RegisteredBranch = dt_RegisteredBranch.DefaultView.ToTable();

				// Raised before DataSource is assigned so that
				// cmbRegisteredBranch_SelectedIndexChanged returns early during binding.
				Is_Binding = true;

				dt_RegisteredBranch.DefaultView.RowFilter = "Is_Hide_From_Login=0";
				dt_RegisteredBranch = dt_RegisteredBranch.DefaultView.ToTable();
				cmbRegisteredBranch.DataSource = dt_RegisteredBranch;
				cmbRegisteredBranch.DisplayMember = "Branch_Name";
				cmbRegisteredBranch.ValueMember = "Id";

				Is_Binding = false;
				// If every row is hidden, nothing is applied to AppShared and no worker is
				// started.
				if (dt_RegisteredBranch.Rows.Count > 0)
				{
					var Branch_Id = 0;
					Branch_Id = AppShared.ConvertToInt32(dt_RegisteredBranch.Rows[0]["Id"]);
					var tmp_Table = dt_RegisteredBranch.Copy();
					// Id is the column bound as the combo's ValueMember and is kept separate from
					// Branch_Id. Filtering on it finds this same first row again.
					tmp_Table.DefaultView.RowFilter = "Id=" + Branch_Id;
					tmp_Table = tmp_Table.DefaultView.ToTable();
					if (tmp_Table.Rows.Count > 0)
					{
						AppShared.Branch_Name = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						lblSelectedBranch.Text = AppShared.Branch_Name;
						AppShared.Branch_Id = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
						AppShared.Company_Id_Session = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Id"]);
						AppShared.Branch_CityId = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
						AppShared.CompanyName = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						AppShared.CompanyCode = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Code"]);
						AppShared.DoNotAllowExeLogin = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Is_Web_Based"]);
						// dt_BranchList always ends up holding only the chosen branch, so the
						// disabled login-branch combo shows exactly that branch.
						dt_BranchList.Rows.Clear();
						DataRow row = dt_BranchList.NewRow();
						row["City_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
						row["Branch_Name"] = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						row["Branch_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
						dt_BranchList.Rows.Add(row);

						Is_Binding = true;
						cmbLoginBranch.DataSource = dt_BranchList;
						cmbLoginBranch.ValueMember = "Branch_Id";
						cmbLoginBranch.DisplayMember = "Branch_Name";
						cmbLoginBranch.SelectedValue = AppShared.Branch_Id;
						Is_Binding = false;
						cmbLoginBranch.Enabled = false;

						AfterLoginBackgroundWorkerMethod();
					}
				}
			}
		}

		/// <summary>
		/// Starts the first worker when it is idle. When it is busy, asks it to cancel, then starts
		/// the second worker, or asks the second to cancel if it is busy too. Any exception thrown
		/// here is written to the error log and not shown to the user.
		/// </summary>
		private void AfterLoginBackgroundWorkerMethod()
		{
			try
			{
				#region After Login BackgroundWorker
				if (DownloadUrlWorker.IsBusy)
				{
					DownloadUrlWorker.CancelAsync();
					if (DownloadUrlWorker2.IsBusy)
					{
						DownloadUrlWorker2.CancelAsync();
					}
					else
					{
						DownloadUrlWorker2.RunWorkerAsync();
					}
				}
				else
				{
					DownloadUrlWorker.RunWorkerAsync();
				}
				#endregion
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("Backup BackgroundWorker Error: " + ex.ToString());
			}
		}

		private void cmbRegisteredBranch_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Skips selection changes made while the combo boxes are being rebound, and skips them
			// when there are no registered rows.
			if (Is_Binding || dt_RegisteredBranch.Rows.Count == 0)
				return;

			Is_Company_Change = true;
			// Puts the saved values back into the two text controls only when both are non-empty.
			// Otherwise it clears both.
			if (str_SavedUserName != "" && str_SavedPassword != "")
			{
				c6613200199d99ba0c8a165d7be4da851.Text = str_SavedUserName;
				c3e3bc090cffd0cbf6e956bde2b6657fe.Text = str_SavedPassword;
			}
			else
			{
				c6613200199d99ba0c8a165d7be4da851.Text = "";
				c3e3bc090cffd0cbf6e956bde2b6657fe.Text = "";
			}
			// These are reset first, so a selected Id with no matching row leaves zeros and empty
			// strings in AppShared.
			AppShared.Branch_Id = 0;
			AppShared.Branch_CityId = 0;
			AppShared.Company_Id_Session = 0;
			AppShared.CompanyName = "";
			AppShared.CompanyCode = "";
			var tmp_Table = dt_RegisteredBranch.Copy();
			// SelectedValue holds the row's Id column because that column is the ValueMember.
			tmp_Table.DefaultView.RowFilter = "Id=" + AppShared.ConvertToInt32(cmbRegisteredBranch.SelectedValue);
			tmp_Table = tmp_Table.DefaultView.ToTable();
			if (tmp_Table.Rows.Count > 0)
			{
				AppShared.Branch_Name = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				lblSelectedBranch.Text = AppShared.Branch_Name;
				AppShared.RegistrationID= AppShared.ConvertToInt32(tmp_Table.Rows[0]["Registration_Id"]);
				lblRegistrationId.Text = AppShared.RegistrationID.ToString();
				AppShared.Branch_Id = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
				AppShared.Company_Id_Session = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Id"]);
				AppShared.Branch_CityId = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
				AppShared.CompanyName = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				AppShared.CompanyCode = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Code"]);
				AppShared.DoNotAllowExeLogin = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Is_Web_Based"]);
				dt_BranchList.Rows.Clear();
				DataRow row = dt_BranchList.NewRow();
				row["City_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
				row["Branch_Name"] = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				row["Branch_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
				dt_BranchList.Rows.Add(row);
				// This copy, which holds one row, becomes the login combo's data source. Its
				// Branch_Id becomes the value selected below.
				DataTable tmp_Table1 = dt_BranchList.Copy();
				int_SelectedBranchId = 0;
				if (tmp_Table1.Rows.Count > 0)
				{
					int_SelectedBranchId = AppShared.ConvertToInt32(tmp_Table1.Rows[0]["Branch_Id"]);

					DataTable tmp_Table2 = dt_RegisteredBranch.Copy();
					if (tmp_Table2.Rows.Count > 0)
					{
						tmp_Table2.DefaultView.RowFilter = "Id=" + AppShared.ConvertToInt32(cmbRegisteredBranch.SelectedValue);
						tmp_Table2 = tmp_Table2.DefaultView.ToTable();

						if (tmp_Table2.Rows.Count > 0)
						{
							tmp_Table1.DefaultView.RowFilter = "Branch_Id=" + tmp_Table2.Rows[0]["Branch_Id"];
							tmp_Table1 = tmp_Table1.DefaultView.ToTable();
							if (tmp_Table2.Rows.Count > 0)
							{
								int_SelectedBranchId = AppShared.ConvertToInt32(tmp_Table1.Rows[0]["Branch_Id"]);
							}
						}
					}
				}
				Is_Binding = true;
				cmbLoginBranch.DataSource = tmp_Table1;
				cmbLoginBranch.ValueMember = "Branch_Id";
				cmbLoginBranch.DisplayMember = "Branch_Name";
				Is_Binding = false;
				// Both flags are cleared before SelectedValue is set, so the change of selection
				// made on the next line is not suppressed.
				Is_Company_Change = false;
				cmbLoginBranch.SelectedValue = int_SelectedBranchId;
				cmbLoginBranch.Enabled = false;

				AfterLoginBackgroundWorkerMethod();

				// A value of 2 hides the checkbox and its label. Any other value shows them.
				if (AppShared.ConvertToInt32(AppShared.DoNotAllowExeLogin) == 2)
				{
					chkIsDisableLoginScreen.Visible = false;
					lblDisableLoginScreen.Visible = false;
				}
				else
				{
					chkIsDisableLoginScreen.Visible = true;
					lblDisableLoginScreen.Visible = true;
				}
			}
		}

		/// <summary>
		/// Runs the same machine lookup and returns true only when the first row's
		/// Is_Registration_Done is 1, storing its Registration_Id as it does so. It returns false
		/// when there are no rows. On any exception it shows the message and also returns false.
		/// </summary>
		public bool IsRegistrationDone()
		{
			bool b_result = false;
			try
			{
				DataTable dt_branch = new DataTable();

				var serverName = AppShared.SafeString(SystemInformation.ComputerName);
				var machineName = AppShared.SafeString(System.Environment.MachineName);
				var domainName = AppShared.SafeString(System.Environment.UserDomainName);

				dt_branch = ITSDatabase.FetchBranch_Company_Registration(AppShared.MACAddress, AppShared.MACAddress_2, serverName, machineName, domainName);

				#region IsRegistrationDone
				if (dt_branch.Rows.Count > 0)
				{
					AppShared.RegistrationID = AppShared.ConvertToInt32(dt_branch.Rows[0]["Registration_Id"]);

					if (AppShared.ConvertToInt32(dt_branch.Rows[0]["Is_Registration_Done"]) == 1)
						b_result = true;
				}
				#endregion
			}
			catch (Exception ex)
			{
				ZalviRen.Show("Error:-" + ex.Message, "ITS", ZalviRen.MessageIcon.Error);
				b_result = false;
			}

			return b_result;
		}
	}
}
