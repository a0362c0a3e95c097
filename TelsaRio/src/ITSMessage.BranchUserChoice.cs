using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
	public partial class ITSMessage : Form
	{
		private void ApplyControlLocations()
		{
			this.c4651f7db3dc1f7995a69ea2100e65502.Location = new System.Drawing.Point(26, -1);
			this.c7372a733e7c773b9aa9c7200a67299e7.Location = new System.Drawing.Point(211, 927);
			this.c8cb9d2311e500ad20522af4073eee6ed.Location = new System.Drawing.Point(270, 927);
			this.c7eaa51262858f57943f8bdd129375cef.Location = new System.Drawing.Point(9, 927);
			this.txtFocus.Location = new System.Drawing.Point(25, 990);
			this.c56f90c9f1e958be0d7daf20d1f2f1854.Location = new System.Drawing.Point(10, 833);
			this.c68a5bece2b8150f18236beba10002abf.Location = new System.Drawing.Point(538, 458);
			this.ce0fd2a9bccb827de775928e749f0af3b.Location = new System.Drawing.Point(564, 641);
			this.lblMessage.Location = new System.Drawing.Point(11, 963);
			this.cd0dd001748fbdac92ea76c418b885d4f.Location = new System.Drawing.Point(10, 118);
			this.cbad290c7c81a0c9ffa4fc9e3784a1ab0.Location = new System.Drawing.Point(7, 2);
			this.cfd85dd7135636a9558b7f31b93cf77ce.Location = new System.Drawing.Point(10, 855);
			this.c9f4c1bedc79004ed9440a36dfd823ef6.Location = new System.Drawing.Point(0, 0);
			this.panRefund.Location = new System.Drawing.Point(10, 145);
			this.ccc683f2e41650a4dff04a2044b2048f3.Location = new System.Drawing.Point(301, 276);
			this.ccd238abd9d0c5da22c4230ecc6be6d05.Location = new System.Drawing.Point(194, 646);
			this.c2b40462c4ab6f9a15e28471404152211.Location = new System.Drawing.Point(10, 719);
			this.lblRefundAmount.Location = new System.Drawing.Point(10, 745);
			this.c00095a5557a7f226223f3bc685e8a043.Location = new System.Drawing.Point(16, 281);
			this.cd7921924c07d5ce0671d13d9548ef45e.Location = new System.Drawing.Point(10, 649);
			this.cca320d06ce8df3fdb98423dca66d1e95.Location = new System.Drawing.Point(19, 167);
			this.c63426f2bad8e4fcc5a3e0e5259debed7.Location = new System.Drawing.Point(301, 160);
			this.cd322f49bad13ee2912408ee29dd41c97.Location = new System.Drawing.Point(13, 1157);
			this.panRefundBy.Location = new System.Drawing.Point(28, 826);
			this.c888a957ae38768ecd41724ef063a7c0a.Location = new System.Drawing.Point(17, -28);
			this.rdoMyAccount.Location = new System.Drawing.Point(236, -32);
			this.cde19584532b3964adcbf829de519adf4.Location = new System.Drawing.Point(19, 24);
			this.c960283c9fa0db25e759a138232c19774.Location = new System.Drawing.Point(29, 256);
			this.c29813e6aa6dd9505522500c606cb3336.Location = new System.Drawing.Point(572, 61);
			this.cef6660e482088408ec4cd6c949d90286.Location = new System.Drawing.Point(301, 120);
			this.c834d3a28df04408df2fa65ccc1ee7116.Location = new System.Drawing.Point(13, 127);
			this.c03da78b879cfd4bf71cd20bec56bc713.Location = new System.Drawing.Point(301, 42);
			this.cba0293d4ea49100e5f0bb409320244d7.Location = new System.Drawing.Point(19, 49);
			this.c12fb568385e22c01b7c9f10d713a84c8.Location = new System.Drawing.Point(301, 198);
			this.cd6b8d66c31de43b6df1281cbcfbe8dba.Location = new System.Drawing.Point(293, 238);
		}
		private void SetDecisionConnectHistory()
		{
			try
			{
				System.Data.DataSet dataSet = new System.Data.DataSet();
				if (!AppShared.XmlSourceMemory)
				{
					dataSet = AppShared.Decrypt_ReadXml("Branchs\\TBL_BOOKING_HISTORY_UPDATEDATE.xml");
				}
				else
				{
					// Copy the shared in-memory set so filtering here never changes the cache
					// other screens read.
					dataSet = ITSDatabase.ds_AllBranch.Copy();
				}
				this.dtBranches = new DataTable();
				if (dataSet.Tables.Count > 0)
				{
					this.dtBranches = dataSet.Tables[0].Copy();
				}
				// An empty result gets a one-row placeholder with BRANCH_ID 0, so the combo box
				// always has an item and the staff list is filled for branch 0.
				if (this.dtBranches.Rows.Count == 0)
				{
					this.dtBranches = new DataTable();
					this.dtBranches.Columns.Add("BOOKING_CODE", typeof(string));
					DataColumn dataColumn = this.dtBranches.Columns.Add("BRANCH_ID", typeof(int));
					DataColumn item = this.dtBranches.Columns.Add("BOOKING_COUNTER_NO_USERID", typeof(int));
					DataRow dataRow = this.dtBranches.NewRow();
					dataRow["BOOKING_CODE"] = "No connection to server...";
					dataRow["BRANCH_ID"] = 0;
					dataRow["BOOKING_COUNTER_NO_USERID"] = 0;
					this.dtBranches.Rows.Add(dataRow);
				}
				if (AppShared.Branch_IsPrepaid)
				{
					// Prepaid branch: keep only rows with TRIP_ID above zero and drop the current
					// branch, so it cannot book against itself. The filter names TRIP_ID, so the
					// placeholder table built above (which has no TRIP_ID) would make this throw
					// and end in the error log.
					this.dtBranches.DefaultView.RowFilter = "TRIP_ID> 0 AND BRANCH_ID <> " + AppShared.Branch_Id;
					// ToTable materialises the filtered view, so later filters and the combo box
					// work on the reduced rows only, not the full cached copy.
					this.dtBranches = this.dtBranches.DefaultView.ToTable();
					if (!AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPrepaidBranchBooking))
					{
						// Without the prepaid-booking right, narrow the already filtered copy
						// again; TRIP_ID >= 0 adds nothing after TRIP_ID > 0 and only matters on a
						// table that still has negative ids.
						this.dtBranches.DefaultView.RowFilter = "TRIP_ID>= 0";
						this.dtBranches = this.dtBranches.DefaultView.ToTable();
					}
				}
				else if (!AppShared.Branch_IsPrepaid && !AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowPrepaidBranchBooking))
				{
					this.dtBranches.DefaultView.RowFilter = "TRIP_ID>= 0";
					this.dtBranches = this.dtBranches.DefaultView.ToTable();
				}
				this.ce6e5e73dbd16bc37bcdde11be35d5bf4.DataSource = this.dtBranches;
				this.ce6e5e73dbd16bc37bcdde11be35d5bf4.DisplayMember = "BOOKING_CODE";
				this.ce6e5e73dbd16bc37bcdde11be35d5bf4.ValueMember = "BRANCH_ID";
				// SelectedValue is set after DataSource and ValueMember; set earlier it would not
				// match any row. If the booked branch is not in the list, SelectedValue is null
				// and ConvertToInt32 below decides which branch the staff list uses.
				this.ce6e5e73dbd16bc37bcdde11be35d5bf4.SelectedValue = ZalviRen.BookedBranchID;
				// Refills the staff list for the selected branch; binding the data source may also
				// raise SelectedValueChanged, so the staff list can be filled more than once.
				if (this.dtBranches.Rows.Count > 0)
				{
					this.SetDecisionConnectHistory(AppShared.ConvertToInt32(this.ce6e5e73dbd16bc37bcdde11be35d5bf4.SelectedValue));
				}
			}
			catch (Exception ex)
			{
				// The prefix tells this method's errors apart from the staff-list loader's in the
				// shared log.
				AppShared.SetErrorLog("frmITSMessage8:" + ex.ToString());
			}
		}
		private void SetDecisionConnectHistory(int nBranchID)
		{
			try
			{
				System.Data.DataSet dataSet = new System.Data.DataSet();
				if (AppShared.XmlSourceMemory)
				{
					dataSet = ITSDatabase.ds_BranchUsers.Copy();
				}
				else
				{
					dataSet = AppShared.Decrypt_ReadXml("Users\\tblusers.xml");
				}
				this.c92823fa9c65560818936cd6b523e32ac = new DataTable();
				if (dataSet.Tables.Count > 0)
				{
					this.c92823fa9c65560818936cd6b523e32ac = dataSet.Tables[0].Copy();
					// The filter is built by string concatenation of an int, so no quoting is
					// needed; a branch with no users yields an empty table and the placeholder
					// below.
					this.c92823fa9c65560818936cd6b523e32ac.DefaultView.RowFilter = "USER_BRANCH_ID=" + nBranchID;
					this.c92823fa9c65560818936cd6b523e32ac = this.c92823fa9c65560818936cd6b523e32ac.DefaultView.ToTable();
					// Sort, then materialise again, so the bound table itself is ordered by
					// USER_NAME, not just its view.
					this.c92823fa9c65560818936cd6b523e32ac.DefaultView.Sort = "USER_NAME";
					this.c92823fa9c65560818936cd6b523e32ac = this.c92823fa9c65560818936cd6b523e32ac.DefaultView.ToTable();
				}
				// Placeholder with USER_ID 0 keeps the staff combo box non-empty for a branch with
				// no users or when no user data could be read.
				if (this.c92823fa9c65560818936cd6b523e32ac.Rows.Count == 0)
				{
					this.c92823fa9c65560818936cd6b523e32ac = new DataTable();
					this.c92823fa9c65560818936cd6b523e32ac.Columns.Add("USER_NAME", typeof(string));
					this.c92823fa9c65560818936cd6b523e32ac.Columns.Add("USER_ID", typeof(int));
					DataRow dataRow = this.c92823fa9c65560818936cd6b523e32ac.NewRow();
					dataRow["USER_NAME"] = "No staff available...";
					dataRow["USER_ID"] = 0;
					this.c92823fa9c65560818936cd6b523e32ac.Rows.Add(dataRow);
				}
				this.cf934429da2a24664f5d9e32fb41f05e8.DataSource = this.c92823fa9c65560818936cd6b523e32ac;
				this.cf934429da2a24664f5d9e32fb41f05e8.DisplayMember = "USER_NAME";
				this.cf934429da2a24664f5d9e32fb41f05e8.ValueMember = "USER_ID";
				this.cf934429da2a24664f5d9e32fb41f05e8.SelectedValue = ZalviRen.BookedUserID;
				// The booked user may not belong to the chosen branch; fall back to the first row,
				// which always exists because of the placeholder above.
				if (this.cf934429da2a24664f5d9e32fb41f05e8.SelectedValue == null)
				{
					this.cf934429da2a24664f5d9e32fb41f05e8.SelectedIndex = 0;
				}
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("frmITSMessage9:" + ex.ToString());
			}
		}
		/// <summary>
		/// Each change of branch reloads and refilters the whole user source, from the cache or the
		/// encrypted file.
		/// </summary>
		private void cmb_BranchList_SelectedValueChanged(object sender, EventArgs e)
		{
			this.SetDecisionConnectHistory(AppShared.ConvertToInt32(this.ce6e5e73dbd16bc37bcdde11be35d5bf4.SelectedValue));
		}
		private void Rb_CheckedChanged(object sender, EventArgs e)
		{
			RadioButton radioButton = sender as RadioButton;
			// CheckedChanged fires for both the radio button being cleared and the one being set;
			// only the checked one acts, so SetBookingCode runs once per switch.
			if (radioButton != null && radioButton.Checked)
			{
				this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = 0 != 0;
				if (this.c1cc03be6626a0a7fc56b83d94b9b7b8a.Checked)
				{
					this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = (0 != 0);
					this.SetBookingCode();
				}
				else if (this.rdoMyAccount.Checked)
				{
					this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = (0 != 0);
					this.SetBookingCode();
				}
				else if (this.c888a957ae38768ecd41724ef063a7c0a.Checked)
				{
					this.c1e2b6a0d20c70d36fceb0e066c49ed85.Visible = (0 != 0);
					this.SetBookingCode();
				}
			}
		}
		private void btnCheckList_Click(object sender, EventArgs e)
		{
			this.SetDecisionConnectHistory();
		}
#if OUTDUP // repeat of the fuller btnExit_Click in ITSMessage.ButtonEvents.cs
		private void btnExit_Click(object sender, EventArgs e)
		{
			// Closing the dialog with OK; the caller reads the result from DialogResult.
			this.DialogResult = DialogResult.OK;
		}
#endif
		private void btnExit1_Click(object sender, EventArgs e)
		{
			this.c62281c8ddfae03e11a24872de7daf8f1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
		}
		private void txtNewBookingCode_KeyDown(object sender, KeyEventArgs e)
		{
			// Enter moves focus to the next control instead of submitting; Escape moves it
			// elsewhere.
			if (e.KeyCode == Keys.Return)
			{
				this.ce0fd2a9bccb827de775928e749f0af3b.Focus();
			}
			if (e.KeyCode == Keys.Escape)
			{
				this.c68a5bece2b8150f18236beba10002abf.Focus();
			}
		}
		private void btnNewBooking_Click(object sender, EventArgs e)
		{
			this.c62281c8ddfae03e11a24872de7daf8f1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular);
		}
	}
}
