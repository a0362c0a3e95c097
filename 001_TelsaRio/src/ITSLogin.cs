using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSLogin : global::System.Windows.Forms.Form
	{
		public void Compnay_BranchSelection()
		{
			DataTable dt_branch = new DataTable();

			var serverName = AppShared.SafeString(SystemInformation.ComputerName);
			var machineName = AppShared.SafeString(System.Environment.MachineName);
			var domainName = AppShared.SafeString(System.Environment.UserDomainName);

			dt_branch = ITSDatabase.FetchBranch_Company_Registration(AppShared.MACAddress, AppShared.MACAddress_2, serverName, machineName, domainName);
			// The copy is sorted and filtered below, while dt_branch keeps fetch order; the
			// registration number is read from dt_branch's first row, not from the sorted list.
			c119b9ca08d93abe4f8ba498b6ec4dd2b = dt_branch.Copy();

			// Takes the first visible row in fetch order, before sorting. This can differ from the
			// branch selected further down, which is the first one after sorting by name.
			for (int i = 0; i < c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows.Count; i++)
			{
				if (AppShared.ConvertToInt32(c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows[i]["Is_Hide_From_Login"]) == 0)
				{
					c30b4a5aa010eefe0e068a1b26a177cca = AppShared.ConvertToInt32(c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows[i]["Branch_Id"]);
					c493e934fe543eb227bc7c7e7c9ffd541 = AppShared.ConvertToInt32(c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows[i]["Id"]);
					break;
				}
			}
			c2f8670ad4d4c0cf9a303aed8e370e467.Text = "";
			if (dt_branch.Rows.Count > 0)
			{
				c2f8670ad4d4c0cf9a303aed8e370e467.Text = dt_branch.Rows[0]["Registration_Id"].ToString();

				c119b9ca08d93abe4f8ba498b6ec4dd2b.DefaultView.Sort = "Branch_Name";
				// ToTable fixes the sort order into a new table, so the filter applied next works
				// on rows already ordered by Branch_Name.
				c119b9ca08d93abe4f8ba498b6ec4dd2b = c119b9ca08d93abe4f8ba498b6ec4dd2b.DefaultView.ToTable();

				// The selection handler below returns at once while this flag is true, so binding
				// the list does not run it halfway through setup.
				cb2da8946bbabe70c74799c61f5f75d0f = true;

				c119b9ca08d93abe4f8ba498b6ec4dd2b.DefaultView.RowFilter = "Is_Hide_From_Login=0";
				c119b9ca08d93abe4f8ba498b6ec4dd2b = c119b9ca08d93abe4f8ba498b6ec4dd2b.DefaultView.ToTable();
				c92d504295255596d05e79eeda5e41e12.DataSource = c119b9ca08d93abe4f8ba498b6ec4dd2b;
				c92d504295255596d05e79eeda5e41e12.DisplayMember = "Branch_Name";
				c92d504295255596d05e79eeda5e41e12.ValueMember = "Id";

				cb2da8946bbabe70c74799c61f5f75d0f = false;
				if (c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows.Count > 0)
				{
					var Branch_Id = 0;
					// After sorting and filtering, row 0 is the alphabetically first visible
					// branch; it becomes the default session company.
					Branch_Id = AppShared.ConvertToInt32(c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows[0]["Id"]);
					var tmp_Table = c119b9ca08d93abe4f8ba498b6ec4dd2b.Copy();
					tmp_Table.DefaultView.RowFilter = "Id=" + Branch_Id;
					tmp_Table = tmp_Table.DefaultView.ToTable();
					if (tmp_Table.Rows.Count > 0)
					{
						AppShared.Branch_Name = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						c4b694e887e844a2fc7397a8c1206466d.Text = AppShared.Branch_Name;
						AppShared.Branch_Id = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
						AppShared.Company_Id_Session = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Id"]);
						AppShared.Branch_CityId = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
						AppShared.CompanyName = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						AppShared.CompanyCode = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Code"]);
						AppShared.DoNotAllowExeLogin = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Is_Web_Based"]);
						c1377f9efb2d14434bf7c4adb0fd9e83a.Rows.Clear();
						DataRow row = c1377f9efb2d14434bf7c4adb0fd9e83a.NewRow();
						row["City_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
						row["Branch_Name"] = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
						row["Branch_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
						c1377f9efb2d14434bf7c4adb0fd9e83a.Rows.Add(row);

						// The flag is set again so binding and preselecting the single-row branch
						// list does not run the handler.
						cb2da8946bbabe70c74799c61f5f75d0f = true;
						c2e78d4fa2f28609a9ffe9351e52bc185.DataSource = c1377f9efb2d14434bf7c4adb0fd9e83a;
						c2e78d4fa2f28609a9ffe9351e52bc185.ValueMember = "Branch_Id";
						c2e78d4fa2f28609a9ffe9351e52bc185.DisplayMember = "Branch_Name";
						c2e78d4fa2f28609a9ffe9351e52bc185.SelectedValue = AppShared.Branch_Id;
						cb2da8946bbabe70c74799c61f5f75d0f = false;
						c2e78d4fa2f28609a9ffe9351e52bc185.Enabled = false;

						AfterLoginBackgroundWorkerMethod();
					}
				}
			}
		}

		private void AfterLoginBackgroundWorkerMethod()
		{
			try
			{
				#region After Login BackgroundWorker
				// If the first worker is still busy, it is asked to cancel. The second worker is
				// then stopped if it is running, or started if it is idle.
				if (cb63aefa2fbedb21317a595d40aeb750d.IsBusy)
				{
					cb63aefa2fbedb21317a595d40aeb750d.CancelAsync();
					if (c8cb27d67e0ec5171ef24e10b783951b5.IsBusy)
					{
						c8cb27d67e0ec5171ef24e10b783951b5.CancelAsync();
					}
					else
					{
						c8cb27d67e0ec5171ef24e10b783951b5.RunWorkerAsync();
					}
				}
				else
				{
					cb63aefa2fbedb21317a595d40aeb750d.RunWorkerAsync();
				}
				#endregion
			}
			catch (Exception ex)
			{
				// RunWorkerAsync throws when the worker is already busy; the error is logged and
				// login continues.
				AppShared.SetErrorLog("Backup BackgroundWorker Error: " + ex.ToString());
			}
		}

		/// <summary>
		/// Re-selects the session company from the chosen list item. Does nothing during
		/// programmatic binding or when no visible rows exist.
		/// </summary>
		private void c8824a48997186627c04ef56a14dbb3b7(object sender, EventArgs e)
		{
			if (cb2da8946bbabe70c74799c61f5f75d0f || c119b9ca08d93abe4f8ba498b6ec4dd2b.Rows.Count == 0)
				return;

			c728c81767e5c420526cd45c7fcbd41b3 = true;
			// The two saved values are restored only when both are non-empty; otherwise both
			// fields are cleared together.
			if (ce4f1ec379fac02d37d1da1ee08c1d2e4 != "" && c0ae7da12afe987484a1ff17a4684d0b0 != "")
			{
				c6613200199d99ba0c8a165d7be4da851.Text = ce4f1ec379fac02d37d1da1ee08c1d2e4;
				c3e3bc090cffd0cbf6e956bde2b6657fe.Text = c0ae7da12afe987484a1ff17a4684d0b0;
			}
			else
			{
				c6613200199d99ba0c8a165d7be4da851.Text = "";
				c3e3bc090cffd0cbf6e956bde2b6657fe.Text = "";
			}
			// Session values are reset first, so if no row matches the selected Id they stay at 0
			// or empty.
			AppShared.Branch_Id = 0;
			AppShared.Branch_CityId = 0;
			AppShared.Company_Id_Session = 0;
			AppShared.CompanyName = "";
			AppShared.CompanyCode = "";
			var tmp_Table = c119b9ca08d93abe4f8ba498b6ec4dd2b.Copy();
			// SelectedValue is the row's Id, giving a filter such as "Id=5"; a null or
			// unconvertible value goes through ConvertToInt32.
			tmp_Table.DefaultView.RowFilter = "Id=" + AppShared.ConvertToInt32(c92d504295255596d05e79eeda5e41e12.SelectedValue);
			tmp_Table = tmp_Table.DefaultView.ToTable();
			if (tmp_Table.Rows.Count > 0)
			{
				AppShared.Branch_Name = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				c4b694e887e844a2fc7397a8c1206466d.Text = AppShared.Branch_Name;
				AppShared.RegistrationID= AppShared.ConvertToInt32(tmp_Table.Rows[0]["Registration_Id"]);
				c2f8670ad4d4c0cf9a303aed8e370e467.Text = AppShared.RegistrationID.ToString();
				AppShared.Branch_Id = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
				AppShared.Company_Id_Session = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Id"]);
				AppShared.Branch_CityId = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
				AppShared.CompanyName = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				AppShared.CompanyCode = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Code"]);
				AppShared.DoNotAllowExeLogin = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Is_Web_Based"]);
				c1377f9efb2d14434bf7c4adb0fd9e83a.Rows.Clear();
				DataRow row = c1377f9efb2d14434bf7c4adb0fd9e83a.NewRow();
				row["City_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["City_Id"]);
				row["Branch_Name"] = AppShared.SafeString(tmp_Table.Rows[0]["Branch_Name"]);
				row["Branch_Id"] = AppShared.ConvertToInt32(tmp_Table.Rows[0]["Branch_Id"]);
				c1377f9efb2d14434bf7c4adb0fd9e83a.Rows.Add(row);
				DataTable tmp_Table1 = c1377f9efb2d14434bf7c4adb0fd9e83a.Copy();
				// Stays 0 if the branch table ends up empty, and that value is then passed to
				// SelectedValue.
				c30b4a5aa010eefe0e068a1b26a177cca = 0;
				if (tmp_Table1.Rows.Count > 0)
				{
					c30b4a5aa010eefe0e068a1b26a177cca = AppShared.ConvertToInt32(tmp_Table1.Rows[0]["Branch_Id"]);

					DataTable tmp_Table2 = c119b9ca08d93abe4f8ba498b6ec4dd2b.Copy();
					if (tmp_Table2.Rows.Count > 0)
					{
						tmp_Table2.DefaultView.RowFilter = "Id=" + AppShared.ConvertToInt32(c92d504295255596d05e79eeda5e41e12.SelectedValue);
						tmp_Table2 = tmp_Table2.DefaultView.ToTable();

						if (tmp_Table2.Rows.Count > 0)
						{
							tmp_Table1.DefaultView.RowFilter = "Branch_Id=" + tmp_Table2.Rows[0]["Branch_Id"];
							tmp_Table1 = tmp_Table1.DefaultView.ToTable();
							if (tmp_Table2.Rows.Count > 0)
							{
								c30b4a5aa010eefe0e068a1b26a177cca = AppShared.ConvertToInt32(tmp_Table1.Rows[0]["Branch_Id"]);
							}
						}
					}
				}
				cb2da8946bbabe70c74799c61f5f75d0f = true;
				c2e78d4fa2f28609a9ffe9351e52bc185.DataSource = tmp_Table1;
				c2e78d4fa2f28609a9ffe9351e52bc185.ValueMember = "Branch_Id";
				c2e78d4fa2f28609a9ffe9351e52bc185.DisplayMember = "Branch_Name";
				cb2da8946bbabe70c74799c61f5f75d0f = false;
				c728c81767e5c420526cd45c7fcbd41b3 = false;
				// The flag is already cleared here, so setting SelectedValue can raise the list's
				// own change handling.
				c2e78d4fa2f28609a9ffe9351e52bc185.SelectedValue = c30b4a5aa010eefe0e068a1b26a177cca;
				c2e78d4fa2f28609a9ffe9351e52bc185.Enabled = false;

				AfterLoginBackgroundWorkerMethod();

				// An Is_Web_Based value of 2 hides both controls; any other value shows them.
				if (AppShared.ConvertToInt32(AppShared.DoNotAllowExeLogin) == 2)
				{
					ccf4e3ca905a0b7beb5c3987d9f4386ad.Visible = false;
					cd448c4f53b4782f9e48fb95c4c967346.Visible = false;
				}
				else
				{
					ccf4e3ca905a0b7beb5c3987d9f4386ad.Visible = true;
					cd448c4f53b4782f9e48fb95c4c967346.Visible = true;
				}
			}
		}

		/// <summary>
		/// Returns true only when the first matching row has Is_Registration_Done = 1. If no rows
		/// match or an error occurs, it returns false. As a side effect it sets
		/// AppShared.RegistrationID from that first row.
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
				// Errors are shown to the user instead of being logged, and the result is forced
				// to false.
				string s_ErrMsg = "Error:-" + ex.Message;
				ZalviRen.Show(s_ErrMsg, "ITS", ZalviRen.MessageIcon.Error);
				b_result = false;
			}

			return b_result;
		}
	}
}
