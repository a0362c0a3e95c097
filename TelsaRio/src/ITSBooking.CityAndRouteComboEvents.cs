/*
 * Event handlers for a booking form's from-city, to-city, journey-date, route-time, agent and
 * branch combos and their Enter/Backspace keys. The handlers share form state: the last chosen
 * city ids (LastFromId, LastToId), the AllAreBlank and bEvent flags, and the bJourneyDateCheck
 * guard. Enter moves focus forward from from-city to to-city to journey date to route time, and
 * Backspace moves it back after rebinding the combo and restoring its last id. Choosing a journey
 * date hands the booking model SBM to bw_GetBusInformationWithoutJson. Choosing a branch starts or
 * cancels the currency-rate workers, depending on the branch's country.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Windows.Forms;
using System.Management;
using System.Web;
using CrystalDecisions.Shared;
using Microsoft.CSharp;
using System.Xml.Serialization;
using System.Xml.Schema;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
{
	private void cmbToCity_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			ControlAccessNotAllowed(sender, FormAccessName);
			LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);

			// Nothing happens while AllAreBlank is true, so city lists can be loaded or cleared
			// without prompts.
			if (!AllAreBlank) {
				if (cmbToCity.Text.Contains("Select")) {
					ZalviRen.Show("Please Select From City...", "TelsaRio", ZalviRen.MessageIcon.Information);
					bool k = cmbToCity.Focus();
				}
				else {
					LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
					if (dtToCity.Rows.Count > 0) {
						// bEvent stays false until the to-city combo has been rebound to dtToCity
						// and LastToId reselected.
						bEvent = false;
						cmbToCity.DisplayMember = "to_city_name";
						cmbToCity.ValueMember = "to_city_id";
						cmbToCity.DataSource = dtToCity;
						cmbToCity.MaxDropDownItems = 20;
						cmbToCity.SelectedValue = LastToId;
						bEvent = true;
						LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
						LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
						// Route times are queried only when both ids are positive, so a
						// placeholder or unmatched city (id 0) skips the query.
						if (LastFromId > 0 && LastToId > 0) {
							DataTable dtTimes = Get_Route_TimeCount(LastFromId, LastToId);
						}
						AllAreBlank = false;
						txtCin.Text = "";
					}
				}
			}
		}
		catch (Exception ex)
		{
			AppShared.SetErrorLog("cmbFromCity_SelectedIndexChanged - " + ex.ToString());
		}
	}

	private void cmbRouteTimeCount_SelectedIndexChanged(object sender, EventArgs e)
	{
		try
		{
			cmb_RouteTimeCount.SelectedValue = RouteTimeCountID;

			AutoCloseTimer.Stop();
			panelDoNotDisturb.Visible = false;
			IsCmbTimeCountClosed = false;


		}
		catch (Exception ex)
		{
			AppShared.SetErrorLog("cmbRouteTimeCount_SelectedIndexChanged - " + ex.ToString());
		}

	}

	private void cmbJourneyDate_SelectedIndexChanged(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
		// The previous trip, bus and seat selection is cleared on every call, even when an early
		// return follows.
		SelectedTripId = 0;
		SelectedBusId = 0;
		SelectedSeatCount = 0;
		if (AllAreBlank) {
			return;
		}
		if (bJourneyDateCheck)
		{
			return;
		}

		
		bIsLostFoucus = false;

		int JourneyDateSelected = AppShared.ConvertToInt32(cmbJourneyDate.SelectedValue);
		DataTable dtFilteredJounrneys = new DataTable();
		// A DateValue of 0 marks a date with no valid journey. The list is rebound and today's row
		// on ServerDateTime is selected instead, provided it has a nonzero DateValue.
		if (JourneyDateSelected == 0)
		{
			ZalviRen.Show("No Valid Journey for selection...\nPlease select another date...", "TelsaRio", ZalviRen.MessageIcon.Information);
			bEvent = false;
			cmbJourneyDate.DataSource = DtJourneyDate;
			cmbJourneyDate.DisplayMember = "DateDisplay";
			cmbJourneyDate.ValueMember = "DateValue";
			cmbJourneyDate.MaxDropDownItems = 10;
			dtFilteredJounrneys = DtJourneyDate.Copy();

			if (dtFilteredJounrneys.Rows.Count > 0) {
				dtFilteredJounrneys.DefaultView.RowFilter = "DateValue <> 0 AND DateDay = " + ServerDateTime.Day + " AND DateMonth = " + ServerDateTime.Month + " AND DateYear = " + ServerDateTime.Year;
			}
			dtFilteredJounrneys = dtFilteredJounrneys.DefaultView.ToTable();

			if (dtFilteredJounrneys.Rows.Count > 0) {
				cmbJourneyDate.SelectedValue = AppShared.ConvertToInt32(dtFilteredJounrneys.Rows[0]["DateValue"]);
			}
		}
		bJourneyDateCheck = true;
		bool k = cmbDropPoint.Focus();
		{
			int day = 0;
			int month = 0;
			int year = 0;


			JourneyDateSelected = AppShared.ConvertToInt32(cmbJourneyDate.SelectedValue);
			// A fresh copy of DtJourneyDate is filtered to the selected DateValue, and its first
			// row supplies the day, month and year for the online docket check.
			dtFilteredJounrneys = DtJourneyDate.Copy();

			if (dtFilteredJounrneys.Rows.Count > 0)
			{
				dtFilteredJounrneys.DefaultView.RowFilter = "DateValue =" + JourneyDateSelected;
			}
			dtFilteredJounrneys = dtFilteredJounrneys.DefaultView.ToTable();


			if (dtFilteredJounrneys.Rows.Count > 0)
			{
				day = AppShared.ConvertToInt32(dtFilteredJounrneys.Rows[0][""]);
				month = AppShared.ConvertToInt32(dtFilteredJounrneys.Rows[0][""]);
				year = AppShared.ConvertToInt32(dtFilteredJounrneys.Rows[0][""]);


				CheckForOnlineDocketValid(new DateTime(year, month, day));
			}

		}
		DataTable dtFilter = dtRouteTimeCount.Copy();
		// rtmID stays 0 when dtRouteTimeCount is empty, and dtFilter is then empty too. If
		// cmb_RouteTimeCount holds 5, the filter is "RTM_ID=5", and the bus lookup runs only when
		// that row exists.
		int rtmID = 0;
		if (dtRouteTimeCount.Rows.Count > 0) {
			rtmID = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
		}
		if (dtFilter.Rows.Count > 0) {
			dtFilter.DefaultView.RowFilter = "RTM_ID=" + rtmID;
		}
		dtFilter = dtFilter.DefaultView.ToTable();

		Label_Info("Route Time ");
		if (dtFilter.Rows.Count > 0)
		{
			LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
			LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
			SBM.RTM_FromCityID = LastFromId;
			SBM.RTM_ToCityID = LastToId;
			if (SelectedBookingAs == BookingAs.AGENTBOOKING) {
				DataTable dtBOARDING = Get_Route_TimeCount(AppShared.ConvertToInt32(cmbFromCity.SelectedValue), AppShared.ConvertToInt32(cmbToCity.SelectedValue));
			}
			try
			{

				// A busy worker is only cancelled and is not restarted with the new SBM. Any
				// exception from these calls is swallowed.
				if (bw_GetBusInformationWithoutJson.IsBusy)
				{
					bw_GetBusInformationWithoutJson.CancelAsync();
				}
				else {
					bw_GetBusInformationWithoutJson.RunWorkerAsync(SBM);

				}
			}
			catch
			{ }


		}
		bJourneyDateCheck = false;
	}

	private void tmrFormLoad_Tick(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
		if (!AllAreBlank) {
			if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == (int)BookingAs.AGENTBOOKING) {
				// Application.DoEvents before and after the load lets pending UI messages run
				// around LoadTicketBookingScreen on every tick while agent booking is chosen.
				Application.DoEvents();
				LoadTicketBookingScreen();
				Application.DoEvents();
			}
		}
	}

	private void cmbAgentName_SelectedIndexChanged(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
		// The prompt appears only while a "Select" placeholder is shown and AllAreBlank is false.
		// Otherwise txtCin is cleared.
		if (cmbAgentName.Text.Contains("Select")) {
			if (!AllAreBlank) {
				ZalviRen.Show("Please Select Agent Name...", "TelsaRio", ZalviRen.MessageIcon.Information);
				cmbAgentName.Focus();
				return;
			}
		}
		txtCin.Text = "";
	}

	private void btnAgent_TravelsSelectPnrClick(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
	}

	private void txtPhoneNo_TextChanged(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
		txtCin.Text = "";
	}

	private void cmbBranchName_SelectedIndexChanged(object sender, EventArgs e)
	{
		ControlAccessNotAllowed(sender, FormAccessName);
		if (AllAreBlank) {
			return;
		}
		if ((cmbBranchName.Text.Contains("Select")) && !AllAreBlank) {
			ZalviRen.Show("Please Select Branch...", "TelsaRio", ZalviRen.MessageIcon.Information);
			cmbBranchName.Focus();
			return;
		}
		// The branch id is read before rebinding to dtBranch and reselected after it. It is then
		// read again, so the value passed on is the one the combo actually holds.
		int branchId = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);
		cmbBranchName.DataSource = dtBranch;
		cmbBranchName.DisplayMember = "BranchName";
		cmbBranchName.ValueMember = "BranchID";
		cmbBranchName.SelectedValue = branchId;
		branchId = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);

		Get_CurrencyInformation(branchId);

		lblCurrencyInfo.Visible = true;
		// The selected item is read as a DataRowView of dtBranch, and its BranchCountryID column
		// decides whether currency rates are fetched.
		if (AppShared.ConvertToInt32((((DataRowView)(cmbBranchName.SelectedItem)).Row.ItemArray[dtBranch.Columns["BranchCountryID"].Ordinal])) == Constants.INDIANCOUNTRYID)
		{
			// If bw_GetFromApi is busy, it is cancelled and bgw_GetCurrencyRateFromApi is
			// cancelled or started. Otherwise bw_GetFromApi is started with the branch id.
			if (bw_GetFromApi.IsBusy)
			{
				bw_GetFromApi.CancelAsync();
			if (bgw_GetCurrencyRateFromApi.IsBusy) {
					bgw_GetCurrencyRateFromApi.CancelAsync();
				}
				else {
					bgw_GetCurrencyRateFromApi.RunWorkerAsync(branchId);
				}
			}
			else {
				bw_GetFromApi.RunWorkerAsync(branchId);
			}
			lblCurrencyInfo.Visible = true;
		}
		else {
			// For other countries, both workers are told to cancel and the fixed rate 1.00 is
			// shown.
			bw_GetFromApi.CancelAsync();
			bgw_GetCurrencyRateFromApi.CancelAsync();
			lblCurrencyInfo.Text = "Currency  : 1.00";
		}
		txtCin.Text = "";
	}

	private void cmbJourneyDate_KeyDown(object sender, KeyEventArgs e)
	{
		if (e.KeyCode == Keys.Enter) {
			AllAreBlank = false;
			IsCmbTimeCountClosed = false;
			// On Enter, the bus type filter is applied only when ES_IsShowBusTypeFilter is set,
			// and then focus moves to the route time combo.
			if (SyteVel.ES_IsShowBusTypeFilter)
			{
				ApplyBusTypeFilter(cmbBusTypeFilter);
			}
			cmb_RouteTimeCount.Focus();
		}
		if (e.KeyCode == Keys.Back) {
			AllAreBlank = false;
			IsCmbTimeCountClosed = false;
			// On Backspace, focus returns to to-city, and LastToId is restored so the earlier
			// choice stays selected.
			bool j = cmbToCity.Focus();
			cmbToCity.SelectedValue = LastToId;
		}
	}

	private void cmbFromCity_KeyDown(object sender, KeyEventArgs e)
	{
		try
		{
			if (e.KeyCode == Keys.Enter)
			{
				if (cmbFromCity.Text.Contains("Select"))
				{
					ZalviRen.Show("Please Select From City...", "TelsaRio", ZalviRen.MessageIcon.Information);
					cmbFromCity.Focus();
					return;
				}
				// LastFromId is saved before the selection handler is called directly, so
				// Backspace can later restore it.
				LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
				cmbFromCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
				IsCmbTimeCountClosed = false;
				txtCin.Text = "";
				AllAreBlank = false;
				bool focused = cmbToCity.Focus();
			}
			if (e.KeyCode == Keys.Back)
			{
				// On Backspace, the from-city combo is rebound to dtFromCity with LastFromId
				// reselected, and focus then moves back one step.
				txtCin.Text = "";
				bEvent = false;
				cmbFromCity.DisplayMember = "city_name";
				cmbFromCity.ValueMember = "city_id";
				cmbFromCity.DataSource = dtFromCity;
				cmbFromCity.SelectedValue = LastFromId;
				bEvent = true;
				if (SyteVel.ShowRouteCode)
				{
					bool routeCodeFocused = txtRouteCode.Focus();
				}
				else if (cmbHotRoute.Visible)
				{
					cmbHotRoute.Focus();
				}
				else
				{
					// Without a route code box or hot route combo, the first press only counts.
					// The second press (count 2 > 1) resets the count to 0 and focuses
					// txtQuickSearch, selecting from 0 over the length of txtLastSearch's text.
					BackPressCount += 1;
					if (BackPressCount > 1)
					{
						BackPressCount = 0;
						txtQuickSearch.SelectionStart = 0;
						txtQuickSearch.SelectionLength = txtLastSearch.Text.Length;
						txtQuickSearch.Focus();
					}
				}
			}
		}
		catch
		{}
	}

	private void cmbToCity_KeyDown(object sender, KeyEventArgs e)
	{
		// On Enter, AllAreBlank is cleared first, so later selection handlers will prompt again.
		if (e.KeyCode == Keys.Enter) {
			AllAreBlank = false;
			IsCmbTimeCountClosed = false;
			if (cmbToCity.Text.Contains("Select")) {
				ZalviRen.Show("Please Select From City...", "TelsaRio", ZalviRen.MessageIcon.Information);
				cmbToCity.Focus();
				return;
			}
			else {
				txtCin.Text = "";
				bool focused = cmbJourneyDate.Focus();
			}
		}
		if (e.KeyCode == Keys.Back) {
			// On Backspace, the to-city combo is rebound to dtToCity and reselects LastToId before
			// focus returns to from-city.
			cmbToCity.DisplayMember = "to_city_name";
			cmbToCity.ValueMember = "to_city_id";
			cmbToCity.DataSource = dtToCity;
			cmbToCity.SelectedValue = LastToId;
			AllAreBlank = false;
			IsCmbTimeCountClosed = false;
			txtCin.Text = "";
			bool focused = cmbFromCity.Focus();
		}
	}
}
}
