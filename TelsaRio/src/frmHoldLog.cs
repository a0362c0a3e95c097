/*
 * A form for listing hold-log records: it fills route, time and city drop-downs from the shared
 * pick-up/drop table in ITSDatabase.ds_RTPickUpDrop, then queries ITSDatabase.GetTempHoldLog with
 * the chosen filters and shows the result in dgIssue. Load runs BindCompany first, because it
 * creates the empty schema copies (dtFromCity, dtToCity, dtRouteList) that the other bind methods
 * fill. Choosing a route rebuilds the time list, and choosing a time narrows the city lists.
 * Typing into a city or route combo filters its list through a shared hidden search box. The
 * booking object passed to the constructor supplies the default cities and route time.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ListItem = System.Web.UI.WebControls.ListItem;
namespace TelsaRio
{
	public partial class frmHoldLog:Form
	{
		#region Variable Declarations

		/// <summary>
		/// Full from-city list with its "-Select All-" row; backspace in the from-city combo
		/// rebinds to it.
		/// </summary>
		private DataTable dtTempFromCity = new DataTable();
		/// <summary>
		/// Full to-city list built by BindToCity; backspace in the to-city combo rebinds to it.
		/// </summary>
		private DataTable dtTempToCity = new DataTable();
		/// <summary>
		/// Sorted copy of the route list made in BindRoute; backspace in the route combo rebinds to
		/// it.
		/// </summary>
		private DataTable dtTempRouteTime = new DataTable();
		/// <summary>
		/// Created by BindCompany as an empty copy of the pick-up table's columns;
		/// BindCityForRouteTime refills it and replaces it with a sorted copy.
		/// </summary>
		private DataTable dtFromCity;
		private DataTable dtToCity;
		private DataTable dtPickUpDrop;
		/// <summary>
		/// De-duplicated routes bound to cmbRoute; its columns come from BindCompany, so it is null
		/// until that has run on a non-empty source.
		/// </summary>
		private DataTable dtRouteList;
		/// <summary>
		/// Hold the ID of the first match after a type-ahead filter, which the key-press handler
		/// then selects.
		/// </summary>
		private int SelectFromCityID;
		private int SelectToCityID;
		private bool CityFilter = false;
		private DataTable dt = new DataTable();
		/// <summary>
		/// Last route list shown by the type-ahead filter, or the restored list after backspace.
		/// </summary>
		private DataTable dtRouteTime = new DataTable();
		/// <summary>
		/// Result of the last search, bound to the grid.
		/// </summary>
		private DataTable dtFinal = new DataTable();

		//Properties Class
		private Class.Properties.PROP_CurBookingVars CurObj = new Class.Properties.PROP_CurBookingVars();

		#endregion

		/// <summary>
		/// The caller's booking object is kept so that Load can read its city IDs and route time
		/// ID.
		/// </summary>
		public frmHoldLog(Class.Properties.PROP_CurBookingVars Paraobj)
		{
			InitializeComponent();
			// Takes the size of whichever form is active when this one is built.
			this.Size = Form.ActiveForm.Size;
			// Setting the values raises ValueChanged, which rewrites the picker text in
			// dd-MMM-yyyy form.
			dtpfromdate.Value = DateTime.Now;
			dtptodate.Value = DateTime.Now;
			CurObj = Paraobj;
		}
		/// <summary>
		/// Parses a hex colour string, with or without a leading "#", into a Color, and falls back
		/// to black.
		/// </summary>
		private Color getColorFromString(string strColor)
		{
			System.Drawing.ColorConverter cc = new System.Drawing.ColorConverter();
			Color value = new Color();
			value = Color.Black;

			try
			{
				if (AppShared.SafeString(strColor) != "")
				{
					// Stripping and re-adding "#" means "333333" and "#333333" both parse the same
					// way.
					strColor = strColor.Replace("#", "");
					value = (Color)cc.ConvertFromString("#" + strColor);
				}
			}
			catch (Exception ex)
			{
				AppShared.SetErrorLog("getColorFromString : " + ex.ToString());
			}
			return value;
		}
		/// <summary>
		/// This applies the theme colours from SyteVel.ThemeID. Every label and radio button
		/// takes label3's colour, and the close button copies the search button. An unlisted theme
		/// keeps the designer colours.
		/// </summary>
		private void setFormColor()
		{
			// In each branch label3's colour is set first and then copied, so changing the palette
			// means editing only that one line per branch.
			if (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_1)
			{
				this.BackColor = getColorFromString("#333333");
				label3.ForeColor = Color.Yellow;
				label4.ForeColor = label3.ForeColor;
				label5.ForeColor = label3.ForeColor;
				label8.ForeColor = label3.ForeColor;
				label1.ForeColor = label3.ForeColor;
				label2.ForeColor = label3.ForeColor;
				label7.ForeColor = label3.ForeColor;
				label6.ForeColor = label3.ForeColor;
				rbUnCheckedPrint.ForeColor = label3.ForeColor;
				rbPrinted.ForeColor = label3.ForeColor;
				cmdSearch.BackColor = AppShared.SearchBackColor;
				cmdSearch.ForeColor = Color.White;
				btnClose.BackColor = cmdSearch.BackColor;
				btnClose.ForeColor = cmdSearch.ForeColor;
			}
			else if (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_2)
			{
				this.BackColor = getColorFromString("#292929");
				label3.ForeColor = Color.GreenYellow;
				label4.ForeColor = label3.ForeColor;
				label5.ForeColor = label3.ForeColor;
				label8.ForeColor = label3.ForeColor;
				label1.ForeColor = label3.ForeColor;
				label2.ForeColor = label3.ForeColor;
				label7.ForeColor = label3.ForeColor;
				label6.ForeColor = label3.ForeColor;
				rbUnCheckedPrint.ForeColor = label3.ForeColor;
				rbPrinted.ForeColor = label3.ForeColor;
				cmdSearch.BackColor = Color.Black;
				cmdSearch.ForeColor = Color.White;
				btnClose.BackColor = cmdSearch.BackColor;
				btnClose.ForeColor = cmdSearch.ForeColor;
			}
			else if (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_3)
			{
				this.BackColor = getColorFromString("#262626");
				label3.ForeColor = Color.Yellow;
				label4.ForeColor = label3.ForeColor;
				label5.ForeColor = label3.ForeColor;
				label8.ForeColor = label3.ForeColor;
				label1.ForeColor = label3.ForeColor;
				label2.ForeColor = label3.ForeColor;
				label7.ForeColor = label3.ForeColor;
				label6.ForeColor = label3.ForeColor;
				rbUnCheckedPrint.ForeColor = label3.ForeColor;
				rbPrinted.ForeColor = label3.ForeColor;
				cmdSearch.BackColor = AppShared.SearchBackColor;
				cmdSearch.ForeColor = Color.White;
				btnClose.BackColor = cmdSearch.BackColor;
				btnClose.ForeColor = cmdSearch.ForeColor;

			}
			else if (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_4)
			{
				this.BackColor = AppShared.SearchBackColor;
				label3.ForeColor = getColorFromString("#FFA97E");
				label4.ForeColor = label3.ForeColor;
				label5.ForeColor = label3.ForeColor;
				label8.ForeColor = label3.ForeColor;
				label1.ForeColor = label3.ForeColor;
				label2.ForeColor = label3.ForeColor;
				label7.ForeColor = label3.ForeColor;
				label6.ForeColor = label3.ForeColor;
				rbUnCheckedPrint.ForeColor = label3.ForeColor;
				rbPrinted.ForeColor = label3.ForeColor;
				cmdSearch.BackColor = AppShared.SearchBackColor;
				cmdSearch.ForeColor = Color.Black;
				btnClose.BackColor = cmdSearch.BackColor;
				btnClose.ForeColor = cmdSearch.ForeColor;
			}

			else if (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_5 ||
					 (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_6) ||
					 (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_7) ||
					 (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_8) ||
					 (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_9) ||
					 (SyteVel.ThemeID == (int)AppShared.CompanyTheme.Theme_10))

			{
				this.BackColor = AppShared.SearchBackColor;
				label3.ForeColor = getColorFromString("#FFA97E");
				label4.ForeColor = label3.ForeColor;
				label5.ForeColor = label3.ForeColor;
				label8.ForeColor = label3.ForeColor;
				label1.ForeColor = label3.ForeColor;
				label2.ForeColor = label3.ForeColor;
				label7.ForeColor = label3.ForeColor;
				label6.ForeColor = label3.ForeColor;
				rbUnCheckedPrint.ForeColor = label3.ForeColor;
				rbPrinted.ForeColor = label3.ForeColor;
				cmdSearch.BackColor = AppShared.SearchBackColor;
				cmdSearch.ForeColor = Color.White;
				btnClose.BackColor = cmdSearch.BackColor;
				btnClose.ForeColor = cmdSearch.ForeColor;
			}
		}

		private void dtpfromdate_ValueChanged(object sender, EventArgs e)
		{
			// Fixes the text in dd-MMM-yyyy form; BindGrid parses this text rather than Value.
			dtpfromdate.Text = Convert.ToDateTime(dtpfromdate.Value).ToString("dd-MMM-yyyy");
		}

		private void dtptodate_ValueChanged(object sender, EventArgs e)
		{
			dtptodate.Text = Convert.ToDateTime(dtptodate.Value).ToString("dd-MMM-yyyy");
		}

		private void frmHoldLog_Load(object sender, EventArgs e)
		{
			// BindCompany must run before BindRoute and the city binders, because it creates the
			// tables they clear and fill.
			setFormColor();
			BindCompany();
			BindRoute();
			BindFromCity();
			cmbRoute.Focus();
			// Unprinted is the default, so a search with no change sends print status 0.
			rbUnCheckedPrint.Checked = true;
			// Setting the text raises TextChanged when the value differs, and that handler selects
			// the route and time matching the booking's route time ID.
			txtRTID.Text = AppShared.SafeString(CurObj.RT_RouteTimeID);
		}

		/// <summary>
		/// Fills cmbRoute with one entry per RT_RouteMasterID whose rows match the booking's from
		/// and to city, the company, and a date range covering the to-date.
		/// </summary>
		public void BindRoute()
		{
			DataTable dt;
			try
			{	
				//Clear Temp Route Table
				dtTempRouteTime.Rows.Clear();
				
				//Get RouteTime Table 
				dt = new DataTable();
				int Company_Id = AppShared.Company_Id_Session;
				DataTable dtSource = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();

				//Clear Route List Table
				dtRouteList.Rows.Clear();

				int DateYM = 0;
				// int plus string concatenates, so 7 March 2024 gives "2024"+"03"+"07", which is
				// 20240307. The effective-date and to-date columns are compared against this
				// yyyyMMdd number.
				DateYM = AppShared.ConvertToInt32(dtptodate.Value.Year + dtptodate.Value.Month.ToString("00") + dtptodate.Value.Day.ToString("00"));

				string filterExpression = "RTM_FromCityID = " + CurObj.RTM_FromCityID
										+ " AND RTM_ToCityID = " + CurObj.RTM_ToCityID
										+ " AND RT_EffectiveDate <= " + DateYM
										+ " AND RT_ToDate >= " + DateYM
										+ " AND RT_CompanyID = " + Company_Id + "";

				dt = dtSource.DefaultView.ToTable();
				if (dt.Rows.Count > 0)
				{
					dt.DefaultView.RowFilter = filterExpression;
				}
				// ToTable applies the row filter and produces a new table, so later row indexes
				// refer only to matching rows.
				dt = dt.DefaultView.ToTable();


				//Check Route is already exist or not
				for (int i = 0; i < dt.Rows.Count; i++)
				{
					bool IsAdded = false;

					// checking Duplicates
					for (int j = 0; j < dtRouteList.Rows.Count; j++)
					{
						int RouteMasterID = AppShared.ConvertToInt32(dtRouteList.Rows[j]["RT_RouteMasterID"]);
						int RouteMasterID1 = AppShared.ConvertToInt32(dt.Rows[i]["RT_RouteMasterID"]);
						if (RouteMasterID == RouteMasterID1)
						{
							IsAdded = true;
							break;
						}
					}
					if (IsAdded == false)
					{
						//Add Row In Route List Table 
						AddRow(dtRouteList, dt, i);
					}
				}

				//Add Row In Route List Table 
				if (dtRouteList.Rows.Count > 0)
				{
					// Route ID 0 stands for all routes; BindGrid passes it through as the route
					// filter.
					DataRow dr = dtRouteList.NewRow();
					dr["RT_Name"] = "-Select All-";
					dr["RT_RouteMasterID"] = 0;
					dtRouteList.Rows.Add(dr);
					dtRouteList.DefaultView.Sort = "RT_Name";
					DataTable dvdt = dtRouteList.DefaultView.ToTable();
					dtTempRouteTime = dvdt;

					// The combo binds through the table's DefaultView, so it shows the order set
					// by Sort above, and SelectedIndex 0 is the first entry in that order.
					cmbRoute.DataSource = dtRouteList;
					cmbRoute.DisplayMember = "RT_Name";
					cmbRoute.ValueMember = "RT_RouteMasterID";
					cmbRoute.SelectedIndex = 0;
				}
				else
				{
					cmbRoute.Items.Clear();
					cmbRoute.Items.Insert(0, new ListItem("--Select--", "0"));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Binds cmbFromCity to the distinct city name and ID pairs in the full pick-up table, plus
		/// a "-Select All-" row with ID 0.
		/// </summary>
		public void BindFromCity()
		{
			try
			{
				dtPickUpDrop = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
				string[] Col = new string[] { "CM_CityName", "CM_CityID"};
			
				dtTempFromCity = new DataTable();
				DataTable dtff = dtPickUpDrop.Copy();

				// ToTable(true, ...) keeps one row per distinct name and ID pair. A city listed
				// under two IDs therefore appears twice.
				dtTempFromCity = dtff.DefaultView.ToTable(true, Col);

				//Add Row in Temp DataTable
				DataRow dr = dtTempFromCity.NewRow();
				dr["CM_CityName"] = "-Select All-";
				dr["CM_CityID"] = 0;
				dtTempFromCity.Rows.Add(dr);
				dtTempFromCity.DefaultView.Sort = "CM_CityName";
				DataTable dtff2 = dtTempFromCity.DefaultView.ToTable();

				if (dtTempFromCity.Rows.Count > 0)
				{
					cmbFromCity.DataSource = dtTempFromCity;
					cmbFromCity.DisplayMember = "CM_CityName";
					cmbFromCity.ValueMember = "CM_CityID";
					cmbFromCity.SelectedIndex = 0;
				}
				else
				{
					cmbFromCity.Items.Clear();
					cmbFromCity.Items.Insert(0, new ListItem("--Select--", "0"));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Same as BindFromCity but for the to-city columns. The "-Select All-" row is added only
		/// when the source has at least one pair.
		/// </summary>
		public void BindToCity()
		{
			try
			{
				dtPickUpDrop = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
				string[] Col = new string[] { "CM_ToCityName", "CM_ToCityID" };

				DataTable dtCopy = dtPickUpDrop.Copy();
				dtTempToCity = dtCopy.DefaultView.ToTable(true, Col);

				if (dtTempToCity.Rows.Count > 0)
				{
					//Add Row in Temp DataTable

					DataRow dr = dtTempToCity.NewRow();
					dr["CM_ToCityName"] = "-Select All-";
					dr["CM_ToCityID"] = 0;
					dtTempToCity.Rows.Add(dr);
					dtTempToCity.DefaultView.Sort = "CM_ToCityName";
					DataTable dvdt1 = dtTempToCity.DefaultView.ToTable();

					cmbToCity.DataSource = dtTempToCity;
					cmbToCity.DisplayMember = "CM_ToCityName";
					cmbToCity.ValueMember = "CM_ToCityID";
					cmbToCity.SelectedIndex = 0;
				}
				else
				{
					cmbToCity.Items.Clear();
					cmbToCity.Items.Insert(0, new ListItem("--Select--", "0"));
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Rebuilds the time list for the chosen route using the booking's cities, not the city
		/// combos, then resets both city combos to their full lists.
		/// </summary>
		private void cmbRoute_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				//Get From and ToCityID To Be Selected As SelectedValue
				int RTM_FromCityID = AppShared.ConvertToInt32(CurObj.RTM_FromCityID);
				int RTM_ToCityID = AppShared.ConvertToInt32(CurObj.RTM_ToCityID);

				//Get Where ComboBox selected Value
				int RouteTimeid = AppShared.ConvertToInt32(cmbRoute.SelectedValue);

				//Bind Datatable with Route Filter
				BindRouteWithTime(RTM_FromCityID, RTM_ToCityID, RouteTimeid);

				//BindFromCity
				BindFromCity();

				//BindToCity
				BindToCity();
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void cmdSel_Click(object sender, EventArgs e)
		{
			BindGrid();
		}

		/// <summary>
		/// Gathers every filter from the controls and runs the hold-log query. A value of 0 in any
		/// ID means the "-Select All-" or "No Record Found" row is selected.
		/// </summary>
		public void BindGrid()
		{
			try
			{
				int print_Status = 0;
				int Branch_Id = 0;
				int Branch_User_ID = 0;

				//Company Id From Session
				int Company_Id = AppShared.ConvertToInt32(AppShared.Company_Id_Session);

				//From and To Date
				string Date1 = AppShared.ConvertToDateTime(dtpfromdate.Text).ToString("yyyy-MM-dd");
				string Date2 = AppShared.ConvertToDateTime(dtptodate.Text).ToString("yyyy-MM-dd");

				//Get Checkbox as Selected for Print Status
				if (rbUnCheckedPrint.Checked)
				{
					print_Status = 0;
				}
				else if (rbPrinted.Checked)
				{
					print_Status = 1;
				}

				//Get Selected Value
				int RouteTimeid = AppShared.ConvertToInt32(cmbRoute.SelectedValue);
				//Time ID
				int Timeid = AppShared.ConvertToInt32(cmb_rttime.SelectedValue);

				//From City ID
				int FromCityID = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);

				//To City ID
				int ToCityID = AppShared.ConvertToInt32(cmbToCity.SelectedValue);

				//Branch ID
				Branch_Id = AppShared.ConvertToInt32(AppShared.Branch_Id);
				Branch_User_ID = AppShared.ConvertToInt32(AppShared.Branch_User_Id);
				//Binding Datatable
				dtFinal = ITSDatabase.GetTempHoldLog(Company_Id, Date1, Date2, print_Status, RouteTimeid, Timeid, FromCityID, ToCityID, Branch_Id,Branch_User_ID);

				if (dtFinal.Rows.Count > 0)
				{
					// Columns the designer has not defined are generated from the result table and
					// added next to the designer columns.
					dgIssue.AutoGenerateColumns = true;
					dgIssue.DataSource = dtFinal;
				}
				else
				{
					// When the query returns no rows, the grid keeps the data from the previous
					// search and only the message is shown.
					ZalviRen.Show(Variable.msgNoRecordFound, Variable.MessageHeading,
							(ZalviRen.MessageIcon)ZalviRen.MessageIcon.Information);
					cmbRoute.Focus();
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void cmbFromCity_SelectedIndexChanged(object sender, EventArgs e)
		{
		}

		/// <summary>
		/// Finds the typed route time in the pick-up table, selects its route, then selects the
		/// time itself. Empty text and "0" are ignored.
		/// </summary>
		private void txtRTID_TextChanged(object sender, EventArgs e)
		{
			try
			{
				if (txtRTID.Text != "" && txtRTID.Text != "0" && txtRTID.Text != null)
				{
					DataTable dt = new DataTable();

					int RT_RouteTimeID = AppShared.ConvertToInt32(txtRTID.Text);

					// Select Selected Route from Text
					DataTable dtSource = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
					string filterCopy = "RT_RouteTimeID = " + RT_RouteTimeID;
					dt = dtSource.Copy();
					dt.DefaultView.RowFilter = filterCopy;
					dt = dt.DefaultView.ToTable();

					if(dt.Rows.Count > 0)
                    {
						cmbRoute.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["RT_RouteMasterID"]);
						// The handler is called directly so that cmb_rttime is rebound with this
						// route's times before its value is set on the next line.
						cmbRoute_SelectedIndexChanged(cmbRoute, new EventArgs());
						cmb_rttime.SelectedValue = AppShared.ConvertToInt32(dt.Rows[0]["RT_RouteTimeID"]);
					}
					else
					{
						// When no route time matches, a string "0" is assigned as the selected
						// value.
						cmbRoute.SelectedValue = "0";
						cmb_rttime.SelectedValue = "0";
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		private void cmb_rttime_SelectedIndexChanged(object sender, EventArgs e)
		{
			try
			{
				//Bind From and To City for the Route Time
				BindCityForRouteTime(AppShared.ConvertToInt32(cmb_rttime.SelectedValue), CurObj.RTM_FromCityID, CurObj.RTM_ToCityID);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Returns true when a selection is missing, after showing a message and moving focus.
		/// Route, time, from city and to city are checked in that order. Index 0 and below count as
		/// missing, so "-Select All-" at the top fails the check.
		/// </summary>
		private bool validCMB()
		{
			bool valid = false;
			string msg = null;

			//Show Validate Message For Combobox
			if (cmbRoute.SelectedIndex <= 0)
			{
				valid = true;
				msg = "Please Select Route !";
				cmbRoute.Focus();
			}
			else if (cmb_rttime.SelectedIndex <= 0)
			{
				valid = true;
				msg = "Please Select Time !";
				cmbRoute.Focus();
			}
			else if (cmbFromCity.SelectedIndex <= 0)
			{
				valid = true;
				msg = "Please Select citymaster !";
				cmbFromCity.Focus();
			}
			else if (cmbToCity.SelectedIndex <= 0)
			{
				valid = true;
				msg = "Please Select citymaster !";
				cmbToCity.Focus();
			}

			if (valid)
			{
				ZalviRen.Show(msg, Variable.MessageHeading,
							(ZalviRen.MessageIcon)ZalviRen.MessageIcon.Information);
			}
			return valid;
		}

		/// <summary>
		/// Escapes text for a DataView LIKE pattern: the wildcard and bracket characters are
		/// wrapped in brackets and single quotes are doubled. For example, a*b's becomes a[*]b''s.
		/// Null becomes an empty string.
		/// </summary>
		private static string EscapeLikeValue(string value)
		{
			if (value == null)
			{
				return "";
			}
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			foreach (char ch in value)
			{
				if (ch == '*' || ch == '%' || ch == '[' || ch == ']')
				{
					sb.Append('[').Append(ch).Append(']');
				}
				else if (ch == '\'')
				{
					sb.Append("''");
				}
				else
				{
					sb.Append(ch);
				}
			}
			return sb.ToString();
		}

		/// <summary>
		/// Type-ahead for the city and route combos. Each accepted key is appended to the hidden
		/// txtSearch, and the combo named by the sender's Tag is rebound to rows whose name
		/// contains that text. The Tag match ignores case. txtSearch is shared by all three combos
		/// and is cleared only by backspace.
		/// </summary>
		private void cmbFromlocation_KeyPress(object sender, KeyPressEventArgs e)
		{
			int ascii = System.Convert.ToInt32(e.KeyChar);
			try
			{
				//Combobox Tag name To Bind To City
				if (AppShared.SafeString(((ComboBox)sender).Tag).ToUpper() == Variable.ToLocation.ToUpper())
				{
					// Accepts A–Z, a–z, '#', and the range from '&' through '9', which includes
					// the digits and punctuation such as '(', '-', '.' and '/'.
					if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || (ascii >= 38 && ascii <= 57) || ascii == 35)
					{
						//Add Character
						this.txtSearch.Text = txtSearch.Text + e.KeyChar;
						// Lets pending window messages run so the appended text is in place before
						// filtering.
						Application.DoEvents();

						//Text length >0
						if (txtSearch.Text.Trim() != "")
						{
							if (txtSearch.Text.Length > 0)
							{
								DataTable data = dtTempToCity.Copy();

								if (data.Rows.Count > 0)
								{
									data.DefaultView.RowFilter = "CM_ToCityName like '%" + EscapeLikeValue(txtSearch.Text) + "%'";
								}
								data = data.DefaultView.ToTable();

								//When No Record Found then Add Row 
								if (data.Rows.Count == 0)
								{
									DataRow dr = data.NewRow();
									dr["CM_ToCityName"] = "No Record Found";
									dr["CM_ToCityID"] = 0;
									data.Rows.Add(dr);
								}
								CityFilter = true;
								cmbToCity.DataSource = data;
								cmbToCity.DisplayMember = "CM_ToCityName";
								cmbToCity.ValueMember = "CM_ToCityID";

								//Select First Row As by Default
								if (data.Rows.Count > 0)
								{
									SelectToCityID = AppShared.ConvertToInt32(data.Rows[0]["CM_ToCityID"]);
									cmbToCity.SelectedValue = SelectToCityID;
								}
								CityFilter = false;
							}
						}

					}
					//Backspace
					else if (ascii == 8)
					{
						//Clear Textbox
						this.txtSearch.Text = "";

						//Assign To City 
						cmbToCity.DataSource = dtTempToCity;
						cmbToCity.DisplayMember = "CM_ToCityName";
						cmbToCity.ValueMember = "CM_ToCityID";
					}
					Application.DoEvents();
				}
				//Combobox Tag name To Bind From City
				if (AppShared.SafeString(((ComboBox)sender).Tag).ToUpper() == Variable.FromLocation.ToUpper())
				{
					if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || (ascii >= 38 && ascii <= 57) || ascii == 35)
					{
						//Add Character
						this.txtSearch.Text = txtSearch.Text + e.KeyChar;
						Application.DoEvents();
						//Text length >0
						if (txtSearch.Text.Trim() != "")
						{
							DataTable data = dtTempFromCity.Copy();

							if (data.Rows.Count > 0)
							{
								data.DefaultView.RowFilter = "CM_CityName like '%" + EscapeLikeValue(txtSearch.Text) + "%'";
							}
							data = data.DefaultView.ToTable();

							//Add Row when no Record found
							if (data.Rows.Count == 0)
							{
								DataRow dr = data.NewRow();
								dr["CM_CityName"] = "No Record Found";
								dr["CM_CityID"] = 0;
								data.Rows.Add(dr);
							}

							CityFilter = true;
							cmbFromCity.DataSource = data;
							cmbFromCity.DisplayMember = "CM_CityName";
							cmbFromCity.ValueMember = "CM_CityID";

							//Select First Row As by Default
							if (data.Rows.Count > 0)
							{
								SelectFromCityID = AppShared.ConvertToInt32(data.Rows[0]["CM_CityID"]);
								cmbFromCity.SelectedValue = SelectFromCityID;
							}
							CityFilter = false;
						}

					}
					//Backspace :8
					else if (ascii == 8)
					{
						//Clear Textbox
						this.txtSearch.Text = "";

						//Assign Default FromCity In Cmb
						cmbFromCity.DataSource = dtTempFromCity;
						cmbFromCity.DisplayMember = "CM_CityName";
						cmbFromCity.ValueMember = "CM_CityID";
						cmbFromCity.MaxDropDownItems = 8;
					}
					Application.DoEvents();

				}
				//Combobox Tag To Bind Route
				if (AppShared.SafeString(((ComboBox)sender).Tag).ToUpper() == Variable.RouteTime.ToUpper())
				{
					if ((ascii >= 65 && ascii <= 90) || (ascii >= 97 && ascii <= 122) || (ascii >= 38 && ascii <= 57) || ascii == 35)
					{
						this.txtSearch.Text = txtSearch.Text + e.KeyChar;
						if (txtSearch.Text.Trim() != "")
						{
							// Filters dtRouteList, whose RT_Name holds "short name - name", so the
							// typed text can match either part.
							DataTable data = dtRouteList.Copy();

							// Switches the route combo to the editable style once filtering
							// starts.
							cmbRoute.DropDownStyle = ComboBoxStyle.DropDown;

							if (data.Rows.Count > 0)
							{
								data.DefaultView.RowFilter = "RT_Name like '%" + EscapeLikeValue(txtSearch.Text) + "%'";
							}
							data = data.DefaultView.ToTable();

							//When No record Found then Add Row
							if (data.Rows.Count == 0)
							{
								DataRow dr = data.NewRow();
								dr["RT_Name"] = "No Record Found";
								dr["RT_RouteMasterID"] = 0;
								data.Rows.Add(dr);
							}

							data = AppShared.GetDataTableWithDistinctRecords(data);

							dtRouteTime = data.Copy();

							cmbRoute.DataSource = data;
							cmbRoute.DisplayMember = "RT_Name";
							cmbRoute.ValueMember = "RT_RouteMasterID";
						}
					}
					//Back space
					else if (ascii == 8)
					{
						this.txtSearch.Text = "";

						dtTempRouteTime = AppShared.GetDataTableWithDistinctRecords(dtTempRouteTime);
						dtRouteTime = dtTempRouteTime;

						cmbRoute.DataSource = dtTempRouteTime;
						cmbRoute.DisplayMember = "RT_Name";
						cmbRoute.ValueMember = "RT_RouteMasterID";
					}
				}
			}
			catch (Exception ex)
			{
				// Errors here are logged with the sender's Tag instead of being shown.
				AppShared.SetErrorLog("combobox_KeyPress   : " + ((ComboBox)sender).Tag.ToString() + "   : " + ex.ToString());
			}
		}

		/// <summary>
		/// Ctrl or Down moves focus forward, wrapping at the end. Enter sends a Tab keystroke.
		/// </summary>
		private void Control_KeyDown(object sender, KeyEventArgs e)
		{
			//Cntrl Key or Down Key
			if (e.KeyCode == Keys.ControlKey || e.KeyCode == Keys.Down)
			{
				bool b = this.SelectNextControl((Control)sender, true, true, true, true);
			}

			//Press To Set Focus To Control
			if (e.KeyCode.Equals(Keys.Return))
			{
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// Used by txtRTID: Up sends Shift+Tab and Enter sends Tab. In both cases the key is marked
		/// handled and the box background is reset to white.
		/// </summary>
		public void SetFocusNextControl(object sender, KeyEventArgs e)
		{
			if (e.KeyCode.Equals(Keys.Up))
			{
				e.Handled = true;
				((Control)sender).BackColor = Color.White;
				SendKeys.Send("+{TAB}");
			}

			if (e.KeyCode.Equals(Keys.Return))
			{
				e.Handled = true;
				// Compares the sender's type with cmdSearch's type, so any Button sender keeps its
				// colour.
				if (sender.GetType() != cmdSearch.GetType())
				{
					((Control)sender).BackColor = Color.White;
				}
				SendKeys.Send("{TAB}");
			}
		}

		/// <summary>
		/// Rebuilds the from-city list from the rows of one route time, de-duplicated by city name.
		/// It then derives the to-city list from the rows for the chosen or first from city.
		/// </summary>
		private void BindCityForRouteTime(int RouteTimeID, int FromCityID, int ToCityID)
		{
			// The copy is taken before clearing. If dtPickUpDrop has no rows, dt keeps these
			// earlier rows and the loop below reuses them.
			DataTable dt = dtFromCity.Copy();
			dtFromCity.Rows.Clear();
			string filterExpression = "RT_RouteTimeID = " + RouteTimeID;

			if (dtPickUpDrop.Rows.Count > 0)
			{
				dt = dtPickUpDrop.Copy();
				dt.DefaultView.RowFilter = filterExpression;
				dt = dt.DefaultView.ToTable();
			}

			//Check From City is already exist or not
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				bool IsAdded = false;
				for (int j = 0; j < dtFromCity.Rows.Count; j++)
				{
					if (dtFromCity.Rows[j]["CM_CityName"].ToString() == dt.Rows[i]["CM_CityName"].ToString())
					{
						IsAdded = true;
						break;
					}
				}
				if (IsAdded == false)
				{
					AddRow(dtFromCity, dt, i);
				}
			}

			DataRow dr = dtFromCity.NewRow();
			dr["CM_CityName"] = "-Select All-";
			dr["CM_CityID"] = 0;
			dtFromCity.Rows.Add(dr);
			dtFromCity.DefaultView.Sort = "CM_CityName";
			// Sorting through the view and calling ToTable replaces dtFromCity with a new sorted
			// table, so the combo is bound to that new table.
			dtFromCity = dtFromCity.DefaultView.ToTable();

			CityFilter = true;
			cmbFromCity.DataSource = dtFromCity;
			cmbFromCity.DisplayMember = "CM_CityName";
			cmbFromCity.ValueMember = "CM_CityID";
			CityFilter = false;

			// Rebinds the to-city combo with the to-city list from the previous call before it is
			// recomputed below.
			if (dtToCity.Rows.Count > 0)
			{
				BindToCityForRouteTime(ToCityID);
			}

			if (dt.Rows.Count > 0)
			{
				//Use Given From City Or First From City Of List
				int SelectedFromCityID = FromCityID != 0 ? FromCityID : Convert.ToInt32(dtFromCity.Rows[0]["CM_CityID"].ToString());
				dt.DefaultView.RowFilter = "RTM_FromCityID = " + SelectedFromCityID;
				dtToCity = dt.DefaultView.ToTable();
				// Clears the view filters, so later code that reads these tables through their
				// views sees all rows.
				dtPickUpDrop.DefaultView.RowFilter = "";
				dt.DefaultView.RowFilter = "";

				if (dtToCity.Rows.Count > 0)
				{
					BindToCityForRouteTime(ToCityID);
				}
			}
		}

		/// <summary>
		/// De-duplicates dtToCity by numeric CM_ToCityID, adds a "-Select All-" row with ID 0,
		/// sorts by name and binds the result to cmbToCity.
		/// </summary>
		private void BindToCityForRouteTime(int ToCityID)
		{
			// The copy keeps the rows while the emptied original is rebuilt with one row per
			// to-city.
			DataTable dt = dtToCity.Copy();
			dtToCity.Rows.Clear();

			//Check To City is already exist or not
			for (int i = 0; i < dt.Rows.Count; i++)
			{
				bool IsAdded = false;
				for (int j = 0; j < dtToCity.Rows.Count; j++)
				{
					if (AppShared.ConvertToInt32(dtToCity.Rows[j]["CM_ToCityID"]) == AppShared.ConvertToInt32(dt.Rows[i]["CM_ToCityID"]))
					{
						IsAdded = true;
						break;
					}
				}
				if (IsAdded == false)
				{
					AddRow(dtToCity, dt, i);
				}
			}

			DataRow dr = dtToCity.NewRow();
			dr["CM_ToCityName"] = "-Select All-";
			dr["CM_ToCityID"] = 0;
			dtToCity.Rows.Add(dr);
			dtToCity.DefaultView.Sort = "CM_ToCityName";
			dtToCity = dtToCity.DefaultView.ToTable();

			CityFilter = true;
			cmbToCity.DataSource = dtToCity;
			cmbToCity.DisplayMember = "CM_ToCityName";
			cmbToCity.ValueMember = "CM_ToCityID";
			CityFilter = false;
		}

		/// <summary>
		/// Appends a copy of row i of the source to the target. Both tables need every column named
		/// here, which holds for clones of the pick-up table.
		/// </summary>
		private void AddRow(DataTable dtempco, DataTable dtselectco, int i)
		{
			DataRow dg = dtempco.NewRow();

			dg["Route_ShortName"] = dtselectco.Rows[i]["Route_ShortName"];
			dg["RT_CompanyID"] = dtselectco.Rows[i]["RT_CompanyID"];
			dg["RT_EffectiveDate"] = dtselectco.Rows[i]["RT_EffectiveDate"];
			// Combines the short name and the name, so "R1" and "Express" become "R1 - Express".
			// The type-ahead filter searches this combined text.
			dg["RT_Name"] = dtselectco.Rows[i]["Route_ShortName"].ToString() + " - " + dtselectco.Rows[i]["RT_Name"];
			dg["RT_ToDate"] = dtselectco.Rows[i]["RT_ToDate"];
			dg["RT_IsLadiesOnly"] = dtselectco.Rows[i]["RT_IsLadiesOnly"];
			dg["RT_TempTime"] = dtselectco.Rows[i]["RT_TempTime"];
			dg["CM_CityID"] = dtselectco.Rows[i]["CM_CityID"];
			dg["CM_CityName"] = dtselectco.Rows[i]["CM_CityName"];
			dg["CM_ToCityID"] = dtselectco.Rows[i]["CM_ToCityID"];
			dg["CM_ToCityName"] = dtselectco.Rows[i]["CM_ToCityName"];
			dg["RT_PriceRule"] = dtselectco.Rows[i]["RT_PriceRule"];
			dg["RT_IsPickupMandatory"] = dtselectco.Rows[i]["RT_IsPickupMandatory"];
			dg["RT_RouteTimeID"] = dtselectco.Rows[i]["RT_RouteTimeID"];
			dg["RT_RouteTimeDesc"] = dtselectco.Rows[i]["RT_RouteTimeDesc"];
			dg["RTM_ID"] = dtselectco.Rows[i]["RTM_ID"];
			dg["RT_Time"] = dtselectco.Rows[i]["RT_Time"];
			dg["RTM_RouteID"] = dtselectco.Rows[i]["RTM_RouteID"];
			dg["RTM_FromCityID"] = dtselectco.Rows[i]["RTM_FromCityID"];
			dg["RTM_ToCityID"] = dtselectco.Rows[i]["RTM_ToCityID"];
			dg["RTM_ISActive"] = dtselectco.Rows[i]["RTM_ISActive"];
			dg["RTM_IsExpress"] = dtselectco.Rows[i]["RTM_IsExpress"];
			dg["RTM_CompanyID"] = dtselectco.Rows[i]["RTM_CompanyID"];
			dg["RTM_Priority"] = dtselectco.Rows[i]["RTM_Priority"];
			dg["RT_RouteMasterID"] = dtselectco.Rows[i]["RT_RouteMasterID"];

			dtempco.Rows.Add(dg);
		}

		/// <summary>
		/// Makes column-only copies of the pick-up table for the city and route lists. When the
		/// source has no rows, these fields stay null.
		/// </summary>
		private void BindCompany()
		{
			dtPickUpDrop = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
			if (dtPickUpDrop.Rows.Count > 0)
			{
				//Same structure for From City, To City and Route tables
				dtFromCity = dtPickUpDrop.Clone();
				dtToCity = dtPickUpDrop.Clone();
				dtRouteList = dtPickUpDrop.Clone();
			}
		}

		/// <summary>
		/// Binds cmb_rttime to the times of one route between two cities that are valid on the
		/// to-date. The third argument is matched against RT_RouteMasterID, and the value each
		/// entry carries is RT_RouteTimeID.
		/// </summary>
		private void BindRouteWithTime(int FromCityID, int ToCityID, int RouteTimeID)
		{
			try
			{
				DataTable dt = new DataTable();

				// Uses the same yyyyMMdd number as BindRoute, for example 20240307.
				int DateYM = AppShared.ConvertToInt32(dtptodate.Value.Year + dtptodate.Value.Month.ToString("00") + dtptodate.Value.Day.ToString("00"));

				string filterExpression = "RTM_FromCityID = " + FromCityID
										+ " AND RTM_ToCityID = " + ToCityID
										+ " AND RT_EffectiveDate <= " + DateYM
										+ " AND RT_ToDate >= " + DateYM
										+ " AND RT_RouteMasterID = " + RouteTimeID;

				//Copy TimeTableData 
				DataTable dtSource = ITSDatabase.ds_RTPickUpDrop.Tables[0].Copy();
				dt = dtSource.Copy();

				if (dt.Rows.Count > 0)
				{
					dt.DefaultView.RowFilter = filterExpression;
					dt = dt.DefaultView.ToTable();

					//Add Extra Two Column for New Display Name
					DataColumn routeName = dt.Columns.Add("Route_Name", typeof(string));
					DataColumn RoutePriority = dt.Columns.Add("Route_Priority", typeof(string));

					for (int i = 0; i < dt.Rows.Count; i++)
					{
						//Concate With Route Time ID and Time as : "RouteTimeID - Time"
						dt.Rows[i]["RT_Time"] = AppShared.SafeString(dt.Rows[i]["RT_RouteTimeID"]) + " - " + AppShared.SafeString(dt.Rows[i]["RT_Time"]);
						dt.Rows[i]["Route_Name"] = AppShared.SafeString(dt.Rows[i]["RT_Time"]);
					}
					DataRow dr = dt.NewRow();
					// The "-Select All-" entry carries route time ID 0, which BindGrid passes as
					// "all times".
					dr["Route_Name"] = "-Select All-";
					dr["RT_RouteTimeID"] = 0;
					dt.Rows.Add(dr);
					dt.DefaultView.Sort = "Route_Name";
					DataTable dvdt = dt.DefaultView.ToTable();

					if (dt.Rows.Count > 0)
					{
						// The table's DefaultView is sorted by display name, so the combo lists
						// entries in that order. When the source table is empty, cmb_rttime is
						// left unchanged.
						cmb_rttime.DataSource = dt;
						cmb_rttime.DisplayMember = "Route_Name";
						cmb_rttime.ValueMember = "RT_RouteTimeID";
					}
					else
					{
						cmb_rttime.Items.Clear();
						cmb_rttime.Items.Insert(0, new ListItem("--Select--", "0"));
					}
				}
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message);
			}
		}
    }
}
