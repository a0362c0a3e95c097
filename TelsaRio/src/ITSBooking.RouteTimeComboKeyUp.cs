/*
 * Handles key release on the route-time combo box: Enter loads the selected route time into the
 * booking screen and Escape backs out to the journey date. On Enter it refuses some selections,
 * may clear seat panels and passenger fields, and moves focus to an input that depends on the
 * transaction and booking type. It then filters a copy of the static dtRouteTimeCount table by the
 * selected route-time type. Only the first matching row feeds booking variables, the seat and
 * route workers, colour coding and price lookups. The fields _routeTimeID, _isRouteAndDate and
 * _curBooking are refreshed along the way.
 */
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using TelsaRio.Properties;
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace TelsaRio
{ 
	public partial class ITSBooking : Form
	{
		private void cmb_RouteTimeCount_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				// A selection whose text contains resource string 442 is rejected with a warning
				// and focus stays on the combo, so nothing below runs for it.
				if (this.cmb_RouteTimeCount.Text.Contains(Resources.all(442)))
				{
					ZalviRen.Show(Resources.all(431), Resources.all(274), ZalviRen.MessageIcon.Warning);
					this.cmb_RouteTimeCount.Focus();
					return;
				}
				// Complementry transactions keep their existing panels and passenger fields even
				// when the clear-seats-on-new-route setting is on.
				if (this._bookType != AppShared.TransactionType.Complementry && SyteVel.ES_ClearSeatsOnNewRoute)
				{
					this.pnl_Seats.Controls.Clear();
					this.pnl_Seats.Visible = false;
					this.pnlDetail.Controls.Clear();
					this.pnlDetail.Visible = false;
					this.pnl_Amenities.Visible = false;
					this.pnlBus.Visible = false;
					this.pnlTrip.Visible = false;
					this.txtGivenName.Text = "";
					this.txtMiddleName.Text = "";
					this.txtSurName.Text = "";
					this.txtPromoCode.Text = "";
					this.txtLastMobileNumber.Text = "";
					this.txtEmailAddress.Text = "";
					this.cb_PromoCode.Checked = false;
				}
				this._isHoldSeatsLoading = false;
				this.timerPassengerTyping.Stop();
				this.lblCityAllotment.Text = "";
				AppShared.BookingType bookType = (AppShared.BookingType)AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue);
				this._routeTimeType = AppShared.ConvertToInt32(this.cmb_RouteTimeCount.SelectedValue);
				// Which panel is searched for the control named by resource 383 depends on the
				// allotment checkbox or the fetch-all-pax setting. The search result may be empty.
				Panel panel = this.cb_AllotmentStatus.Checked || SyteVel.OS_AllowToFetchAllPaxDetail ? this.pnlDetail : this.pnl_Seats;
				Control[] array = panel.Controls.Find(Resources.all(383), true);
				// Focus order: a Booking of Hold, Optional or Request type goes to passenger
				// entry. Otherwise focus goes to the booking-type combo if it is enabled, then to
				// the found control, then to the given name. The casts assume the found control is
				// a TextBox.
				if (this._bookType == AppShared.TransactionType.Booking && (bookType == AppShared.BookingType.Hold || bookType == AppShared.BookingType.Optional || bookType == AppShared.BookingType.Request))
				{
					if (this._bookType == AppShared.TransactionType.Booking && SyteVel.OS_AllowToFetchAllPaxDetail)
					{
						if (array.Length > 0)
						{
							array[0].Focus();
							((TextBox)array[0]).SelectionStart = 0;
							((TextBox)array[0]).SelectionLength = ((TextBox)array[0]).Text.Length;
						}
					}
					else
					{
						this.txtGivenName.Focus();
						this.txtGivenName.SelectionStart = 0;
						this.txtGivenName.SelectionLength = this.txtGivenName.Text.Length;
					}
				}
				else if (this.cmbBookingType.Enabled)
				{
					this.cmbBookingType.Focus();
				}
				else if (array.Length > 0)
				{
					array[0].Focus();
					((TextBox)array[0]).SelectionStart = 0;
					((TextBox)array[0]).SelectionLength = ((TextBox)array[0]).Text.Length;
				}
				else
				{
					this.txtGivenName.Focus();
				}
				// With Maximum 2, this first PerformStep moves the bar to 1 and the one after the
				// workers moves it to 2. The bar is hidden again once loading ends.
				this.progressBar1.Visible = true;
				this.progressBar1.Refresh();
				this.progressBar1.Value = 0;
				this.progressBar1.Maximum = 2;
				this.progressBar1.Minimum = 0;
				this.progressBar1.Step = 1;
				this.progressBar1.ForeColor = Color.Transparent;
				this.progressBar1.PerformStep();
				this.progressBar1.Update();
				// Cleared first so that, when no row matches the filter, _routeTimeID stays 0.
				this._routeTimeID = 0;
				// The shared static table is copied so the row filter does not change it. The
				// filter is applied only when the copy has rows, and ToTable keeps just the
				// filtered rows.
				DataTable dataTable = ITSBooking.dtRouteTimeCount.Copy();
				if (dataTable.Rows.Count > 0)
				{
					dataTable.DefaultView.RowFilter = Resources.all(445) + this._routeTimeType;
				}
				dataTable = dataTable.DefaultView.ToTable();
				this.makeTableOfCurBooking();
				if (dataTable.Rows.Count > 0)
				{
					this.FillBookingVars(dataTable);
					this._routeTimeID = AppShared.ConvertToInt32(dataTable.Rows[0][Resources.all(419)]);
					// True when the route time equals the one being modified or either value is 0.
					// For example, 15 and 15 give true, 15 and 20 give false, and 0 and 20 give
					// true.
					this._isRouteAndDate = this._routeTimeID == this._modifyBookingData.RouteIDTimeID || this._routeTimeID == 0 || this._modifyBookingData.RouteIDTimeID == 0;
					this.RunWorkerSeatDetail(dataTable.Rows[0]);
					this.RunWorkerRouteDetail_xml(this._curBooking);
					this.progressBar1.PerformStep();
					this.progressBar1.Update();
					this.ApplyColorCodeWithArrangement();
					this.Get_ServerPriceInfo(dataTable.Rows[0]);
					this.Get_SortedServerPriceInfo(dataTable.Rows[0]);
					try
					{
						// In Modify mode the stored pickup and drop IDs are selected only if a
						// filtered copy of each point table holds them. Any exception is logged,
						// not rethrown.
						if (this._bookType == AppShared.TransactionType.Modify)
						{
							this._pickupID = this._modifyBookingData.PM_PickupID;
							DataTable pickupPoints = this._pickupPoints.Copy();
							if (pickupPoints.Rows.Count > 0)
							{
								pickupPoints.DefaultView.RowFilter = Resources.all(435) + this._pickupID;
							}
							pickupPoints = pickupPoints.DefaultView.ToTable();
							if (pickupPoints.Rows.Count > 0)
							{
								this.cmbPickUpPoint.SelectedValue = this._pickupID;
							}
							this._dropID = this._modifyBookingData.DM_DropID;
							DataTable dropPoints = this._dropPoints.Copy();
							if (dropPoints.Rows.Count > 0)
							{
								dropPoints.DefaultView.RowFilter = Resources.all(435) + this._dropID;
							}
							dropPoints = dropPoints.DefaultView.ToTable();
							if (dropPoints.Rows.Count > 0)
							{
								this.CmbDropPoint.SelectedValue = this._dropID;
							}
						}
					}
					catch (Exception ex)
					{
						AppShared.SetErrorLog(Resources.all(420) + ex.ToString());
					}
					Application.DoEvents();
					this.lbl_Total.BringToFront();
					this.lbl_Total.Location = new Point(4, 1);
					this.lbl_Total.AutoSize = true;
					// The company-code part is appended only when the booking's company code is
					// not empty.
					this.lbl_Total.Text = Resources.all(180) + ((this._curBooking.CM_CompanyCode != "") ? (Resources.all(68) + this._curBooking.CM_CompanyCode) : "");
					this.lbl_Total.Width = this.pnl_SeatLayout.Width - 8;
					this.lbl_Total.Height = 1;
					this.lbl_Total.BackColor = this.pnl_SeatLayout.BackColor;
					this.lbl_Total.ForeColor = this.pnlHold.BackColor;
					// Theme 2 overrides the foreground colour taken from the hold panel.
					if (SyteVel.ThemeID == 2)
					{
						this.lbl_Total.ForeColor = Color.YellowGreen;
					}
					// The label shows only for the session's own company, and the waiting count is
					// checked only in that case.
					this.lbl_Total.Visible = AppShared.Company_Id_Session == this._curBooking.CM_CompanyID;
					this._myStopwatchModify.Start();
					if (this.lbl_Total.Visible)
					{
						this.CheckWaitingCountForCompany(this._curBooking.CM_CompanyID);
					}
				}
				if (SyteVel.OS_AllowToSetAmenities && this._bookType == AppShared.TransactionType.Booking)
				{
					this.LoadAllRouteWiseAmenities();
				}
				this.progressBar1.Visible = false;
				this._isAllotmentStatusLoading = false;
				// Allotment status is fetched only when TotalWaitingCount is 0, which is also the
				// case when no route row matched.
				if (this.TotalWaitingCount == 0)
				{
					this.Get_BusTicketingAllotmentStatus(this._curBooking);
				}
			}
			// Escape remembers the selected to-city in LastToId and returns focus to the journey
			// date. Booking mode also resets the combo and zeroes the hold, block and customer
			// references and the seat counters, both Text and Tag.
			if (e.KeyCode == Keys.Escape)
			{
				this._isHoldSeatsLoading = false;
				this._isAllotmentStatusLoading = false;
				ITSBooking.LastToId = AppShared.ConvertToInt32(this.cmbToCity.SelectedValue);
				this.cmbJourneyDate.Focus();
				if (this._bookType == AppShared.TransactionType.Booking)
				{
					this.cmb_RouteTimeCount_Reset();
					this._isHoldSeatsLoading = false;
					this._isBlockSeatsLoading = false;
					this.txtMemberID.Text = Resources.all(432);
					this._holdReference = 0;
					this._blockReference = 0;
					this._customerRefId = 0;
					this.lb_Selected.Text = "0";
					this.lb_Selected.Tag = "0";
					this.lb_Booked.Text = "0";
					this.lb_Booked.Tag = "0";
					this.lb_Availale.Text = "0";
					this.lb_Availale.Tag = "0";
				}
			}
		}
	}
}
