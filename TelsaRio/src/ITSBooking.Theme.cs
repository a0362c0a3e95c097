/*
 * Applies one colour theme to the booking form from a set of hex colour strings, in a single pass.
 * Each string is turned into a Color by ITSGeneral.Hexa_ColorCode and assigned to groups of
 * controls, and some colours are also published to AppShared for other code to read. Many later
 * assignments read colours back from controls that were set earlier, mainly
 * tlsProcessStrip.BackColor and pnlSeatLegend.ForeColor. That makes the order of statements part
 * of the result. SyteVel.ThemeID picks black (when 0) or a themed colour for several texts, and
 * SyteVel.DefaultToolTip picks the tooltip style.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.DataBase;

namespace TelsaRio
{
		public partial class ITSBooking : Form
		{
            /// <summary>
            /// Each argument is a hex colour string parsed by ITSGeneral.Hexa_ColorCode. When a
            /// control is assigned more than once, the last assignment decides its colour, so move
            /// lines with care. For example, lblProcessName.ForeColor first gets AppLabelForColor2
            /// and is later replaced by pnlSeatLegend.ForeColor.
            /// </summary>
            private void SharedThemeSetting(string AppBackColor, string PanelBackColor, string PanelFromBackColor, string PanelToBackColor, string SearchBackColor, string FormBackColor, string ButtonForeColor, string ButtonBackColor, string ButtonMouseOverForColor, string AppLabelForColor, string StatusForeColor, string AppTextBoxBorderColor, string ButtonMouseOverBackColor, string SearchForeColor, string DataGridBackColor, string AppLabelForColor2, string LicenseForeColor)
            {
                // Any exception, from parsing or from a control, is logged below and stops the
                // pass. Controls already recoloured keep their new colours and the rest keep their
                // old ones.
                try
                {
                    // AppBackColor is the main app colour. tlsProcessStrip.BackColor holds it from
                    // here on, and later lines copy it from that control instead of reparsing the
                    // string.
                    Color appBackColor = ITSGeneral.Hexa_ColorCode(AppBackColor);
				    this.tlsProcessName.BackColor = appBackColor;
				    this.tlsProcessStrip.BackColor = appBackColor;
				    this.tsUCustomer.BackColor = appBackColor;
				    // This publishes the app colour, not the SearchBackColor argument, to
				    // AppShared.SearchBackColor. tlsButtonClose_Form reads it back further down.
				    AppShared.SearchBackColor = appBackColor;
				    this.UC_Process.BackColor = appBackColor;
				    this.UC_DateDraft.BackColor = appBackColor;
				    this.UC_PickupFrom.BackColor = appBackColor;
				    this.UC_PickUpTo.BackColor = appBackColor;
				    this.UC_KM_Steppage.BackColor = appBackColor;
				    this.DtpDateTime.CalendarTitleBackColor = appBackColor;

				    // AppLabelForColor2 only reaches UC_InvoiceType and the first value of
				    // lblProcessName. lblProcessName is recoloured later from the seat legend.
				    Color appLabelForeColor = ITSGeneral.Hexa_ColorCode(AppLabelForColor2);
				    // The compress code box is fixed to white, and the slip code box and
				    // UC_DateDraft copy it, so all three change together if this line changes.
				    this.txt_CompressCode.ForeColor = Color.White;
				    this.txt_SlipCode.ForeColor = this.txt_CompressCode.ForeColor;
				    this.UC_DateDraft.ForeColor = this.txt_CompressCode.ForeColor;
				    this.UC_InvoiceType.ForeColor = appLabelForeColor;
				    this.lblProcessName.ForeColor = appLabelForeColor;
				    this.lblProcessName.BackColor = appBackColor;
				    // The search fore colour is only published to AppShared. The grid colour is
				    // used for the header cells of dgvRouteTimeList, while its cell text stays
				    // black whatever the theme.
				    Color SearchForColor = ITSGeneral.Hexa_ColorCode(SearchForeColor);
				    Color DataGridColor = ITSGeneral.Hexa_ColorCode(DataGridBackColor);
				    AppShared.SearchForeColor = SearchForColor;
				    this.dgvRouteTimeList.ColumnHeadersDefaultCellStyle.BackColor = DataGridColor;
				    this.dgvRouteTimeList.RowHeadersDefaultCellStyle.BackColor = DataGridColor;
				    this.dgvRouteTimeList.DefaultCellStyle.ForeColor = Color.Black;
				    this.dgvRouteTimeList.ColumnHeadersDefaultCellStyle.ForeColor = Color.Black;

				    // PanelBackColor is used both for the route panel and ticket group and, below,
				    // for the form itself. Both AppShared panel colours receive this same value.
				    Color PanelFrom = ITSGeneral.Hexa_ColorCode(PanelBackColor);
				    this.pnl_Route.BackColor = PanelFrom;
				    this.grpTicket.BackColor = PanelFrom;
				    this.DtpDateTime.CalendarMonthBackground = PanelFrom;
				    AppShared.PanelFromBackColor = PanelFrom;
				    AppShared.PanelToBackColor = PanelFrom;
				    // Pick-up button text is fixed black, and the dropping, station and fare
				    // buttons copy both colours from btnPickUp so they always match it.
				    Color defaultFontColor = Color.Black;

				    // FormBackColor is the background for the menu buttons and, further down, for
				    // most labels, the status strip and the licence panel.
				    Color FromBackColor = ITSGeneral.Hexa_ColorCode(FormBackColor);
				    this.tlsBackButton.BackColor = FromBackColor;
				    this.toolStripButton1.BackColor = FromBackColor;
				    this.tlsCloseButton.BackColor = FromBackColor;
				    this.btnLogin.BackColor = FromBackColor;
				    this.tlsSettings.BackColor = FromBackColor;
				    this.btnPassword.BackColor = FromBackColor;
				    this.btnBulkData.BackColor = FromBackColor;
				    this.tlsData.BackColor = FromBackColor;
				    this.btnBranch.BackColor = FromBackColor;
				    this.btnBranchUser.BackColor = FromBackColor;
				    this.btnClient.BackColor = FromBackColor;
				    this.btnPager.BackColor = FromBackColor;
				    this.btnSeatType.BackColor = FromBackColor;
				    this.btnDevice.BackColor = FromBackColor;
				    this.btnClientPrinter.BackColor = FromBackColor;
				    this.btnRouteMaster.BackColor = FromBackColor;
				    this.btnPickUp.BackColor = FromBackColor;
				    this.btnPickUp.ForeColor = defaultFontColor;
				    this.btnDropping.BackColor = this.btnPickUp.BackColor;
				    this.btnDropping.ForeColor = this.btnPickUp.ForeColor;
				    this.btnStation.BackColor = this.btnPickUp.BackColor;
				    this.btnStation.ForeColor = this.btnPickUp.ForeColor;
				    this.btnFare.BackColor = this.btnPickUp.BackColor;
				    this.btnFare.ForeColor = this.btnPickUp.ForeColor;
				    this.pnl_SeatType.BackColor = FromBackColor;
				    this.btnMileage.BackColor = FromBackColor;
				    // UCControl_Transparent gets the form colour here. Its 2-pixel edge labels are
				    // recoloured to the app colour in the loop near the end.
				    this.UCControl_Transparent.BackColor = FromBackColor;
				    this.btnRoute.BackColor = FromBackColor;
				    this.btnRouteServices.BackColor = FromBackColor;
				    this.btnClientRoute.BackColor = FromBackColor;
				    this.btnReports.BackColor = FromBackColor;
				    this.btnSettings.BackColor = FromBackColor;
				    this.btnTicket.BackColor = FromBackColor;
				    this.btnRouteView.BackColor = FromBackColor;
				    this.btnRouteFare.BackColor = FromBackColor;
				    this.btnRouteTimes.BackColor = FromBackColor;
				    this.btnUnit.BackColor = FromBackColor;
				    this.btnReportList.BackColor = FromBackColor;
				    this.btnLogout.BackColor = FromBackColor;
				    // This value is written again near the end from btnTicket.BackColor. That
				    // control was set to FromBackColor above, so AppShared.FormBackColor ends up
				    // with the same colour.
				    AppShared.FormBackColor = FromBackColor;

				    // AppLabelForColor is the text colour for most labels and user controls. The
				    // dgvRouteTimeList background also takes it.
				    Color labelForeColor = ITSGeneral.Hexa_ColorCode(AppLabelForColor);
				    this.lblContactNumber.ForeColor = labelForeColor;
				    this.lblPaidType.ForeColor = labelForeColor;
				    this.dgvRouteTimeList.BackgroundColor = labelForeColor;
				    this.UC_Process.ForeColor = labelForeColor;
				    this.UC_JourenyDate.ForeColor = labelForeColor;
				    this.lblNationality.ForeColor = labelForeColor;
				    this.lblGuiderName.ForeColor = labelForeColor;
				    this.DtpDateTime.CalendarForeColor = labelForeColor;
				    this.lblContactPerson.ForeColor = labelForeColor;
				    this.lblProcessDoccument.ForeColor = labelForeColor;
				    this.lblBus.ForeColor = labelForeColor;
				    this.lblRouteSearch.ForeColor = labelForeColor;
				    this.lblDepatures.ForeColor = labelForeColor;
				    this.lblPickUp.ForeColor = labelForeColor;
				    this.lblDropping.ForeColor = labelForeColor;
				    this.lblBy.ForeColor = labelForeColor;
				    this.lblTotalFare.ForeColor = labelForeColor;
				    this.lblTaxAmount.ForeColor = labelForeColor;
				    this.lblPayType.ForeColor = labelForeColor;
				    this.lblSlipNo.ForeColor = labelForeColor;
				    this.lblOperatorCode.ForeColor = labelForeColor;
				    this.lblTotalSeat.ForeColor = labelForeColor;
				    this.lblDiscount.ForeColor = labelForeColor;
				    this.lblExchange.ForeColor = labelForeColor;
				    this.lblExpiryNo.ForeColor = labelForeColor;
				    this.lblProducts.ForeColor = labelForeColor;
				    this.lblCurrentTime.ForeColor = labelForeColor;
				    this.lblJourenyDate.ForeColor = labelForeColor;
				    this.lblDepartureTime.ForeColor = labelForeColor;
				    this.lblExpectedArrivalTime.ForeColor = labelForeColor;
				    this.UC_Branch.ForeColor = labelForeColor;
				    this.UC_SeatType.ForeColor = labelForeColor;
				    this.UC_VehicleRegNo.ForeColor = labelForeColor;
				    this.UC_MobilePhone.ForeColor = labelForeColor;
				    this.UC_BookingEmail.ForeColor = labelForeColor;
				    this.UC_ClientCode.ForeColor = labelForeColor;
				    this.UC_FeroNumber.ForeColor = labelForeColor;
				    this.UC_KM.ForeColor = labelForeColor;
				    this.UC_TemperatureCondition.ForeColor = labelForeColor;
				    this.UC_TemperatureCondition1.ForeColor = labelForeColor;
				    this.lblTicketNo.ForeColor = labelForeColor;
				    this.lblGenderType.ForeColor = labelForeColor;
				    this.lblNationalType.ForeColor = labelForeColor;
				    this.lblSMS.ForeColor = labelForeColor;
				    this.lblPayment.ForeColor = labelForeColor;
				    this.lblTotalAmount.ForeColor = labelForeColor;
				    this.lblDiscountAmount.ForeColor = labelForeColor;
				    this.lblTotalPaymentAmount.ForeColor = labelForeColor;
				    this.lblProduct.ForeColor = labelForeColor;
				    this.lblRemarks.ForeColor = labelForeColor;
				    this.lblServicesFerrol.ForeColor = labelForeColor;
				    this.lblTotalSeatForward.ForeColor = labelForeColor;
				    this.lblTotalSeatReturn.ForeColor = labelForeColor;
				    this.lblBalanceSeatForward.ForeColor = labelForeColor;
				    this.lblBalanceSeatReturn.ForeColor = labelForeColor;
				    this.lblLastPrintDate.ForeColor = labelForeColor;
				    // These three labels briefly get the app colour, but the lines from 161 on
				    // replace it with lblGuiderMobileNo's colour, which equals labelForeColor.
				    this.lblBookingSlip.ForeColor = this.tlsProcessStrip.BackColor;
				    this.lblCustomerName.ForeColor = this.tlsProcessStrip.BackColor;
				    this.lblTicketHeader.ForeColor = this.tlsProcessStrip.BackColor;
				    // lblServicesFerrol.ForeColor is set three times. The value that remains comes
				    // from lblMainCityOrgEmail near the end: black when ThemeID is 0, otherwise
				    // the app colour.
				    this.lblServicesFerrol.ForeColor = this.tlsProcessStrip.BackColor;
				    // With ThemeID 0 these two labels get black text. Any other theme gives them
				    // the app colour.
				    this.lblMainCityDetails.ForeColor = (SyteVel.ThemeID == 0) ? Color.Black : this.tlsProcessStrip.BackColor;
				    this.lblMainCityOrgEmail.ForeColor = (SyteVel.ThemeID == 0) ? Color.Black : this.tlsProcessStrip.BackColor;
				    // The chain runs lblTicketNo to lblGuiderMobileNo to lblPassengersInfo, so
				    // every passenger label and the lookup link colours resolve to labelForeColor.
				    this.lblGuiderMobileNo.ForeColor = this.lblTicketNo.ForeColor;
				    this.lblSeatCapacity.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblBookedSeat.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblAvailableSeat.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblWaitingSeat.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblCancelledSeat.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblBookingSlip.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblCustomerName.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblTicketHeader.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblPassengersInfo.ForeColor = this.lblGuiderMobileNo.ForeColor;
				    this.lblPassengersInfo.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerName.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerAge.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerGender.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerMobile.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerSeat.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblPassengerFare.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblGuider.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblNationType.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lblGender.ForeColor = this.lblPassengersInfo.ForeColor;
				    this.lookup_GuiderName.LinkColor = this.lblPassengersInfo.ForeColor;
				    this.ret_UserList.LinkColor = this.lblPassengersInfo.ForeColor;
				    this.coach_SeatType.LinkColor = this.lblPassengersInfo.ForeColor;
				    this.cinf_Vehicle.LinkColor = this.lblPassengersInfo.ForeColor;
				    // The route time labels get labelForeColor here, but the seat legend block
				    // below replaces it with black or white.
				    this.lblForwardTime.ForeColor = labelForeColor;
				    this.lblReturnTime.ForeColor = labelForeColor;
				    this.lblRouteName.ForeColor = labelForeColor;
				    this.lblRouteTimeCount.ForeColor = labelForeColor;
				    this.lblSeatRemark.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblAvailable.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblAssigned.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblWaitting.ForeColor = this.lblRouteTimeCount.ForeColor;
				    // Other forms can pick up the label text colour through
				    // AppShared.LabelForColor.
				    AppShared.LabelForColor = labelForeColor;

				    // Label backgrounds mostly take the form colour, so their text reads against
				    // FromBackColor rather than the panel colour.
				    this.lblMainCityOrgEmail.BackColor = FromBackColor;
				    this.lblContactNumber.BackColor = FromBackColor;
				    this.lblPaidType.BackColor = FromBackColor;
				    this.lblProcessDoccument.BackColor = FromBackColor;
				    this.lblBus.BackColor = FromBackColor;
				    this.lblRouteSearch.BackColor = FromBackColor;
				    this.lblDepatures.BackColor = FromBackColor;
				    this.lblPickUp.BackColor = FromBackColor;
				    this.lblBy.BackColor = FromBackColor;
				    this.lblTotalFare.BackColor = FromBackColor;
				    this.lblTaxAmount.BackColor = FromBackColor;
				    this.lblPayType.BackColor = FromBackColor;
				    this.lblSlipNo.BackColor = FromBackColor;
				    this.lblTotalSeat.BackColor = FromBackColor;
				    this.lblDiscount.BackColor = FromBackColor;
				    this.lblExchange.BackColor = FromBackColor;
				    this.lblExpiryNo.BackColor = FromBackColor;
				    this.lblProducts.BackColor = FromBackColor;
				    this.lblCurrentTime.BackColor = FromBackColor;
				    this.lblJourenyDate.BackColor = FromBackColor;
				    this.lblDepartureTime.BackColor = FromBackColor;
				    this.lblExpectedArrivalTime.BackColor = FromBackColor;
				    this.UC_Branch.BackColor = FromBackColor;
				    this.UC_SeatType.BackColor = FromBackColor;
				    this.UC_VehicleRegNo.BackColor = FromBackColor;
				    this.UC_MobilePhone.BackColor = FromBackColor;
				    this.UC_BookingEmail.BackColor = FromBackColor;
				    this.UC_ClientCode.BackColor = FromBackColor;
				    this.UC_TemperatureCondition.BackColor = FromBackColor;
				    this.UC_TemperatureCondition1.BackColor = FromBackColor;
				    this.UC_FeroNumber.BackColor = FromBackColor;
				    this.UC_KM.BackColor = FromBackColor;
				    this.lblTicketNo.BackColor = FromBackColor;
				    this.lblMainCityDetails.BackColor = FromBackColor;
				    this.lblGenderType.BackColor = FromBackColor;
				    this.lblNationalType.BackColor = FromBackColor;
				    this.lblSMS.BackColor = FromBackColor;
				    this.lblPayment.BackColor = FromBackColor;
				    this.lblTotalAmount.BackColor = FromBackColor;
				    this.lblDiscountAmount.BackColor = FromBackColor;
				    this.lblTotalPaymentAmount.BackColor = FromBackColor;
				    this.lblProduct.BackColor = FromBackColor;
				    // The total seat box copies its label's background, giving it FromBackColor.
				    this.txtTotalSeat.BackColor = this.lblTotalSeat.BackColor;
				    this.lblGuiderMobileNo.BackColor = FromBackColor;
				    this.lblRemarks.BackColor = FromBackColor;
				    this.lblSeatCapacity.BackColor = FromBackColor;
				    this.lblBookedSeat.BackColor = FromBackColor;
				    // The three ticket text boxes use the app colour as background. Near the end
				    // their text is set to the process label colour, which contrasts with it.
				    this.txtTicketStatus.BackColor = this.tlsProcessStrip.BackColor;
				    this.txtTicketPayType.BackColor = this.tlsProcessStrip.BackColor;
				    this.txtPaymentType.BackColor = this.tlsProcessStrip.BackColor;
				    this.lblServicesFerrol.BackColor = FromBackColor;
				    this.lblTotalSeatForward.BackColor = FromBackColor;
				    this.lblTotalSeatReturn.BackColor = FromBackColor;
				    this.lblBalanceSeatForward.BackColor = FromBackColor;
				    this.lblBalanceSeatReturn.BackColor = FromBackColor;
				    this.lblLastPrintDate.BackColor = FromBackColor;
				    // tlsBackButton carries FromBackColor, so lblBookingSlip gets the same
				    // background as the neighbouring labels set through lblGuiderMobileNo.
				    this.lblBookingSlip.BackColor = this.tlsBackButton.BackColor;
				    this.lblCustomerName.BackColor = this.lblGuiderMobileNo.BackColor;
				    this.lblTicketHeader.BackColor = this.lblGuiderMobileNo.BackColor;
				    // These panels share the app colour. pnlSeatLegend becomes the reference that
				    // route time labels, seat view buttons and action buttons copy below.
				    this.pnlTicket.BackColor = this.tlsProcessStrip.BackColor;
				    this.pnlPassengerList.BackColor = this.tlsProcessStrip.BackColor;
				    this.pnlSeatLegend.BackColor = this.tlsProcessStrip.BackColor;
				    this.pnlRouteTime.BackColor = this.pnlSeatLegend.BackColor;
				    this.pnlSeatView.BackColor = this.pnlSeatLegend.BackColor;
				    this.lblForwardTime.BackColor = this.pnlSeatLegend.BackColor;
				    this.lblReturnTime.BackColor = this.pnlSeatLegend.BackColor;
				    this.lblRouteName.BackColor = this.pnlSeatLegend.BackColor;
				    this.lblRouteTimeCount.BackColor = this.pnlSeatLegend.BackColor;
				    // The seat legend text colour is the main contrast choice: black for ThemeID 0
				    // and white for any other theme. Many later controls copy it, including
				    // lblProcessName and the issue, search, save and date buttons.
				    if (SyteVel.ThemeID == 0)
				    {
					    this.pnlSeatLegend.ForeColor = Color.Black;
				    }
				    else
				    {
					    this.pnlSeatLegend.ForeColor = Color.White;
				    }
				    this.pnlRouteTime.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.pnlSeatView.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.lblForwardTime.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.lblReturnTime.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.lblRouteName.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.lblRouteTimeCount.ForeColor = this.pnlSeatLegend.ForeColor;
				    // This gives the four seat legend labels a colour again. It is replaced once
				    // more just below with the same value, taken through
				    // dgvRouteTimeListBackColor.
				    this.lblSeatRemark.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblAvailable.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblAssigned.ForeColor = this.lblRouteTimeCount.ForeColor;
				    this.lblWaitting.ForeColor = this.lblRouteTimeCount.ForeColor;

				    // These buttons and the seat view items blend into the legend panel by taking
				    // both of its colours.
				    this.btn_NewRoute.BackColor = this.pnlSeatLegend.BackColor;
				    this.btn_NewRoute.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.btn_EditRoute.BackColor = this.pnlSeatLegend.BackColor;
				    this.btn_EditRoute.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.RTSSeatView_Available.BackColor = this.pnlSeatLegend.BackColor;
				    this.RTSSeatView_Available.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.RTSSeatView_Waitting.BackColor = this.pnlSeatLegend.BackColor;
				    this.RTSSeatView_Waitting.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.RTSSeatView_Assigned.BackColor = this.pnlSeatLegend.BackColor;
				    this.RTSSeatView_Assigned.ForeColor = this.pnlSeatLegend.ForeColor;
				    this.dgvRouteTimeListBackColor.BackColor = this.pnlSeatLegend.BackColor;
				    this.dgvRouteTimeListBackColor.ForeColor = this.pnlSeatLegend.ForeColor;

				    // These are the final colours for the four seat remark labels. Both come from
				    // dgvRouteTimeListBackColor, which was just set to the legend panel's pair.
				    this.lblSeatRemark.ForeColor = dgvRouteTimeListBackColor.ForeColor;
				    this.lblAvailable.ForeColor = dgvRouteTimeListBackColor.ForeColor;
				    this.lblAssigned.ForeColor = dgvRouteTimeListBackColor.ForeColor;
				    this.lblWaitting.ForeColor = dgvRouteTimeListBackColor.ForeColor;
				    this.lblSeatRemark.BackColor = dgvRouteTimeListBackColor.BackColor;
				    this.lblAvailable.BackColor = dgvRouteTimeListBackColor.BackColor;
				    this.lblAssigned.BackColor = dgvRouteTimeListBackColor.BackColor;
				    this.lblWaitting.BackColor = dgvRouteTimeListBackColor.BackColor;

				    // The status strip takes the form colour as background and StatusForeColor for
				    // its text.
				    this.statusStrip1.BackColor = FromBackColor;
				    Color statusForeColor = ITSGeneral.Hexa_ColorCode(StatusForeColor);
				    this.statusStrip1.ForeColor = statusForeColor;
				    this.PanelLicense.BackColor = FromBackColor;
				    this.lblLicenseInfo.BackColor = FromBackColor;

				    // The button colours are only stored in AppShared here. On this form the
				    // passenger and message buttons instead copy lblProduct's text colour, which
				    // is labelForeColor.
				    Color buttonBackColor = ITSGeneral.Hexa_ColorCode(ButtonBackColor);
				    AppShared.ButtonBackColor = buttonBackColor;
				    Color buttonForeColor = ITSGeneral.Hexa_ColorCode(ButtonForeColor);
				    this.btnPassengers.ForeColor = lblProduct.ForeColor;
				    this.btnMsgDisplay.ForeColor = lblProduct.ForeColor;
				    AppShared.ButtonForeColor = buttonForeColor;
				    // The form background is reparsed from PanelBackColor, so it equals the colour
				    // of the route panel and ticket group.
				    this.BackColor = ITSGeneral.Hexa_ColorCode(PanelBackColor);

				    // The menu buttons have FromBackColor backgrounds and use the app colour for
				    // their text. btnReports, btnRouteFare and btnSettings switch to black when
				    // ThemeID is 0.
				    this.tlsBackButton.ForeColor = tlsProcessStrip.BackColor;
				    this.UCControl_Transparent.ForeColor = tlsProcessStrip.BackColor;
				    this.btnRouteServices.ForeColor = tlsProcessStrip.BackColor;
				    this.btnClientRoute.ForeColor = tlsProcessStrip.BackColor;
				    this.btnReports.ForeColor = (SyteVel.ThemeID == 0) ? Color.Black : tlsProcessStrip.BackColor;
				    this.btnTicket.ForeColor = tlsProcessStrip.BackColor;
				    this.btnRouteFare.ForeColor = (SyteVel.ThemeID == 0) ? Color.Black : tlsProcessStrip.BackColor;
				    this.btnRouteTimes.ForeColor = tlsProcessStrip.BackColor;
				    this.btnUnit.ForeColor = tlsProcessStrip.BackColor;
				    this.btnReportList.ForeColor = tlsProcessStrip.BackColor;
				    this.btnLogout.ForeColor = tlsProcessStrip.BackColor;
				    this.btnRoute.ForeColor = tlsProcessStrip.BackColor;
				    // btnSettings loses the FromBackColor it got earlier and now matches the
				    // settings panels, which also use the app colour.
				    this.btnSettings.BackColor = tlsProcessStrip.BackColor;
				    this.btnSettings.ForeColor = (SyteVel.ThemeID == 0) ? Color.Black : tlsProcessStrip.BackColor;
				    this.pnlSettings.BackColor = tlsProcessStrip.BackColor;
				    this.pnlPosPrintSetting.BackColor = tlsProcessStrip.BackColor;
				    // This blue is temporary. The guider mobile box is set to black further down,
				    // and that value remains.
				    this.txtGuiderMobileNo.ForeColor = Color.Blue;
				    this.lblAvailableColor.ForeColor = pnlSeatLegend.ForeColor;
				    this.lblAssignedColor.ForeColor = pnlSeatLegend.ForeColor;
				    this.lblWaittingColor.ForeColor = pnlSeatLegend.ForeColor;
				    // Borders keep the legend swatch labels visible when their fill matches the
				    // panel behind them.
				    this.lblAvailableColor.BorderStyle = BorderStyle.FixedSingle;
				    this.lblAssignedColor.BorderStyle = BorderStyle.FixedSingle;
				    this.lblWaittingColor.BorderStyle = BorderStyle.FixedSingle;
                    // The DefaultToolTip setting decides whether btn_ToolTip shows as a balloon or
                    // as a plain rectangle.
                    if (SyteVel.DefaultToolTip)
                    {
					    btn_ToolTip.IsBalloon = true;
				    }
				    else
				    {
					    btn_ToolTip.IsBalloon = false;
				    }
				    // lblWaittingColor.ForeColor is the legend text colour set just above, so the
				    // print count follows the theme's black or white.
				    this.lblPrintCount.ForeColor = lblWaittingColor.ForeColor;
				    this.lblVersion.LinkColor = lblNationType.ForeColor;
				    this.btnLogout.ForeColor = tlsProcessStrip.BackColor;
				    // lblNationType resolves to labelForeColor, so these two labels keep the value
				    // they got earlier.
				    this.lblNationalType.ForeColor = lblNationType.ForeColor;
				    this.lblSMS.ForeColor = lblNationType.ForeColor;
				    this.pnlSms.BackColor = tlsBackButton.BackColor;
				    this.btnMileage.ForeColor = Color.Red;

				    // These combos and text boxes copy cmbFromCity's background as it is before
				    // this pass changes it. On a first call they get its existing colour, and on a
				    // later call they get the colour set by the previous call.
				    this.cmbToCity.BackColor = cmbFromCity.BackColor;
				    this.cmbJourneyDate.BackColor = cmbFromCity.BackColor;
				    this.cmb_RouteTimeCount.BackColor = cmbFromCity.BackColor;
				    this.cmbBookingType.BackColor = cmbFromCity.BackColor;
				    this.CmbReports.BackColor = cmbFromCity.BackColor;
				    this.cmbPickUpPoint.BackColor = cmbFromCity.BackColor;
				    this.CmbDropPoint.BackColor = cmbFromCity.BackColor;
				    this.CmbBusName.BackColor = cmbFromCity.BackColor;
				    this.CmbFromMainCity.BackColor = cmbFromCity.BackColor;
				    this.cbo_PayType.BackColor = cmbFromCity.BackColor;
				    this.cmbPrinterList.BackColor = cmbFromCity.BackColor;
				    this.cmb_SeatType.BackColor = cmbFromCity.BackColor;
				    this.cmb_VehicleRegNo.BackColor = cmbFromCity.BackColor;
				    this.cmbBranchName.BackColor = cmbFromCity.BackColor;
				    this.cmbBranchUser.BackColor = cmbFromCity.BackColor;
				    this.txtMobilePhone.BackColor = cmbFromCity.BackColor;
				    this.txt_MobilePhone.BackColor = cmbFromCity.BackColor;
				    this.txt_ForwardTime.BackColor = cmbFromCity.BackColor;
				    this.txt_ReturnTime.BackColor = cmbFromCity.BackColor;
				    this.Txt_RouteDiscount.BackColor = cmbFromCity.BackColor;
				    this.txtInsuranceAmount.BackColor = cmbFromCity.BackColor;
				    this.txtCurrentSystem.BackColor = cmbFromCity.BackColor;
				    this.txtEmailAddress.BackColor = cmbFromCity.BackColor;
				    this.txtBookingEmail.BackColor = cmbFromCity.BackColor;
				    this.txtSpecialAddCharge.BackColor = cmbFromCity.BackColor;
				    this.txtSpecialRemark.BackColor = cmbFromCity.BackColor;
				    this.txtDeviceNo.BackColor = cmbFromCity.BackColor;
				    // The journey details panel and the other panels given
				    // tlsProcessStrip.BackColor all share the app colour.
				    this.pnlJourneyDetails.BackColor = tlsProcessStrip.BackColor;
				    this.btn_cityDatabase.BackColor = tlsBackButton.BackColor;
				    this.btn_cityDatabase.ForeColor = lblNationType.ForeColor;
                    // txtTotalFare is recoloured again a few lines down to match btnIssueTicket,
                    // so those later values are the ones that take effect.
                    this.txtTotalFare.BackColor = tlsProcessStrip.BackColor;
                    this.txtTotalFare.ForeColor = Color.White;
				    this.pnl_Route.BorderStyle = BorderStyle.FixedSingle;
				    this.pnlLicense.BorderStyle = BorderStyle.FixedSingle;
				    // This reads back the app colour published to AppShared at the start. The
				    // button is then placed at the origin with a size of 0 by 0.
				    this.tlsButtonClose_Form.BackColor = AppShared.SearchBackColor;
				    this.tlsButtonClose_Form.Location = new System.Drawing.Point(0, 0);
				    this.tlsButtonClose_Form.Size = new System.Drawing.Size(0, 0);
				    // The licence panel text colour comes from LicenseForeColor, and
				    // lblLicenseInfo copies it. Labels directly inside pnlLicense are set to red
				    // in a loop below.
				    this.PanelLicense.ForeColor = ITSGeneral.Hexa_ColorCode(LicenseForeColor);
				    this.lblLicenseInfo.ForeColor = PanelLicense.ForeColor;
				    this.btn_ToolTip.BackColor = tlsProcessStrip.BackColor;
				    this.btn_ToolTip.ForeColor = pnlSeatLegend.ForeColor;
                    this.tlpIssueTicket.BackColor = tlsProcessStrip.BackColor;
                    this.tlpIssueTicket.ForeColor = pnlSeatLegend.ForeColor;
				    this.lblMsgDisplay.ForeColor = Color.Black;
				    // cmbFromCity is given SimpleGreenColor only after the other inputs have
				    // copied its old background.
				    this.cmbFromCity.BackColor = ITSGeneral.Hexa_ColorCode(SimpleGreenColor);
				    this.pnlChild.BackColor = tlsProcessStrip.BackColor;
				    this.txt_TicketStatus.ForeColor = Color.Black;
				    this.btnIssueTicket.BackColor = tlsProcessStrip.BackColor;
				    this.btnIssueTicket.ForeColor = pnlSeatLegend.ForeColor;
				    this.btnSearchRoute.BackColor = tlsProcessStrip.BackColor;
				    this.btnSearchRoute.ForeColor = pnlSeatLegend.ForeColor;
				    this.btnSaveData.BackColor = tlsProcessStrip.BackColor;
				    this.btnSaveData.ForeColor = pnlSeatLegend.ForeColor;
				    this.btnSearchDate.BackColor = tlsProcessStrip.BackColor;
				    this.btnSearchDate.ForeColor = pnlSeatLegend.ForeColor;
				    // rtt_lblUncheck and lblCounterVAT are set again from processForeColor below,
				    // so red and black here do not last.
				    this.rtt_lblUncheck.ForeColor = Color.Red;
				    this.lblCounterVAT.ForeColor = Color.Black;
				    this.pnl_SeatType.ForeColor = Color.Black;
				    // From this point lblProcessName.ForeColor is the legend colour, black or
				    // white. The company labels and processForeColor are derived from it.
				    this.lblProcessName.ForeColor = pnlSeatLegend.ForeColor;
                    // The total fare box ends up with the same colours as the issue ticket button:
                    // app colour background and legend text colour.
                    this.txtTotalFare.BackColor = btnIssueTicket.BackColor;
                    this.txtTotalFare.ForeColor = btnIssueTicket.ForeColor;
				    this.pnlPassenger.BackColor = tlsProcessStrip.BackColor;
				    this.btn_OpenPrintShowDesigner.BackColor = tlsBackButton.BackColor;
				    this.btn_OpenPrintShowDesigner.ForeColor = lblDiscountAmount.ForeColor;

				    // Ticket grid cells use yellow text on the app colour. The headers use the
				    // route panel colour with labelForeColor text, taken through
				    // lblDiscountAmount.
				    this.dgvTicket.BackgroundColor = tlsProcessStrip.BackColor;
				    this.dgvTicket.DefaultCellStyle.ForeColor = Color.Yellow;
				    this.dgvTicket.DefaultCellStyle.BackColor = tlsProcessStrip.BackColor;
				    this.dgvTicket.ColumnHeadersDefaultCellStyle.BackColor = pnl_Route.BackColor;
				    this.dgvTicket.ColumnHeadersDefaultCellStyle.ForeColor = lblDiscountAmount.ForeColor;

				    // Customer list cells keep the FromBackColor background when selected, so only
				    // the red text shows the selection. Cell text is black, taken through
				    // lblMsgDisplay.
				    this.CustomerListDetails.BackgroundColor = tlsBackButton.BackColor;
				    this.CustomerListDetails.DefaultCellStyle.BackColor = tlsBackButton.BackColor;
				    this.CustomerListDetails.DefaultCellStyle.ForeColor = lblMsgDisplay.ForeColor;
				    this.CustomerListDetails.DefaultCellStyle.SelectionBackColor = tlsBackButton.BackColor;
				    this.CustomerListDetails.DefaultCellStyle.SelectionForeColor = Color.Red;
				    this.CustomerListDetails.ColumnHeadersDefaultCellStyle.BackColor = tlsProcessStrip.BackColor;
				    this.CustomerListDetails.ColumnHeadersDefaultCellStyle.ForeColor = lblWaittingColor.ForeColor;

				    // Only labels directly inside UCControl_Transparent are checked. A name
				    // containing LBLTRANSPARENTTOP, in any case, becomes a 2-pixel-high bar in the
				    // app colour, and LBLTRANSPARENTLEFT a 2-pixel-wide bar. A name containing
				    // both gets both.
				    foreach (Control conlbl in UCControl_Transparent.Controls)
				    {
					    if (conlbl is Label)
					    {
						    if (conlbl.Name.ToUpper().Contains("LBLTRANSPARENTTOP".ToUpper()))
						    {
							    conlbl.BackColor = tlsProcessStrip.BackColor;
							    conlbl.Height = 2;
							    (conlbl as Label).BorderStyle = BorderStyle.None;
						    }

						    if (conlbl.Name.ToUpper().Contains("LBLTRANSPARENTLEFT".ToUpper()))
						    {
							    conlbl.BackColor = tlsProcessStrip.BackColor;
							    conlbl.Width = 2;
							    (conlbl as Label).BorderStyle = BorderStyle.None;
						    }

					    }
				    }

				    // Direct child labels of pnl_Route whose Text is exactly TOTAL FARE or TAX
				    // AMOUNT, matched case-sensitively, turn red. This overrides any colour set
				    // above for them.
				    foreach (Control CTRLUCMain in pnl_Route.Controls)
				    {
					    if (CTRLUCMain is Label)
					    {
						    if (((CTRLUCMain as Label).Text == "TOTAL FARE") || ((CTRLUCMain as Label).Text == "TAX AMOUNT"))
						    {
							    Label CheckLbl = (CTRLUCMain as Label);
							    CheckLbl.ForeColor = Color.Red;
						    }
					    }
				    }

				    // Every direct child label of pnlLicense is set to red, whatever colour it was
				    // given above.
				    foreach (Control ucl in pnlLicense.Controls)
				    {
					    if (ucl is Label)
					    {
						    Label ucl2 = (ucl as Label);
						    ucl2.ForeColor = Color.Red;
					    }
				    }

				    // Labels inside pnl_SeatType whose name contains lbl, case-sensitive, take the
				    // panel's own background, which is FromBackColor.
				    foreach (Control control in pnl_SeatType.Controls)
				    {
					    if (control is Label)
					    {
						    if ((control as Label).Name.Contains("lbl") || (control as Label).Name.Contains("lblAmount"))
						    {
							    (control as Label).BackColor = pnl_SeatType.BackColor;
						    }
					    }
				    }

				    // pnlSalesDetails takes the app colour, and pnlColorCode copies it. The
				    // company labels use the legend text colour on that background.
				    this.pnlSalesDetails.BackColor = tlsProcessStrip.BackColor;
				    this.pnlColorCode.BackColor = pnlSalesDetails.BackColor;
				    this.lblCompanyName.ForeColor = lblProcessName.ForeColor;
				    this.lblCompanyName.BackColor = tlsProcessStrip.BackColor;
				    this.lblCompanyAddress.ForeColor = lblProcessName.ForeColor;
				    this.lblCompanyAddress.BackColor = lblCompanyName.BackColor;
				    this.lblCompanyPhone.ForeColor = lblCompanyName.ForeColor;
				    this.lblCompanyPhone.BackColor = lblCompanyName.BackColor;
				    // These links and the guider mobile box are fixed black whatever the theme.
				    // This replaces the passenger colour and the blue set earlier.
				    this.lnkGuiderName.LinkColor = Color.Black;
				    this.txtGuiderMobileNo.ForeColor = Color.Black;
				    this.lookup_DelayType.LinkColor = Color.Black;
				    this.lookup_TicketPrint.LinkColor = Color.Black;
				    this.lblZedModeAnnouncement.ForeColor = lblCompanyName.ForeColor;

				    // processForeColor is the legend black or white. The ticket status, pay type,
				    // payment type and counter VAT texts use it against their app colour
				    // backgrounds.
				    Color processForeColor = lblProcessName.ForeColor;
				    this.txtTicketStatus.ForeColor = processForeColor;
				    this.txtTicketPayType.ForeColor = processForeColor;
				    this.txtPaymentType.ForeColor = processForeColor;
				    this.UC_PickupFrom.ForeColor = processForeColor;
				    this.rtt_lblUncheck.ForeColor = processForeColor;
				    this.lblCounterVAT.ForeColor = processForeColor;
				    // Controls below copy lblCounterVAT, which was just set from processForeColor,
				    // so they follow the same black or white.
				    this.txtCounterVAT.ForeColor = lblCounterVAT.ForeColor;
				    this.UC_Barcord.ForeColor = lblCounterVAT.ForeColor;
				    this.UC_TablePanel.ForeColor = lblCounterVAT.ForeColor;
				    this.lblShowPrintAdvice.ForeColor = lblCounterVAT.ForeColor;
				    this.lblShowDesignerAdvice.ForeColor = lblCounterVAT.ForeColor;
				    this.lbl_GetPrintShow.LinkColor = lblCounterVAT.ForeColor;
				    // lnkGuiderName.BackColor is not changed in this method, so these two controls
				    // take whatever background that link currently has.
				    this.tlpbtnPrintShowDesAdvice.BackColor = lnkGuiderName.BackColor;
				    this.lbldgvTicketColor.BackColor = lnkGuiderName.BackColor;
				    this.lblCompanyName.TextAlign = ContentAlignment.MiddleCenter;
				    this.lblCompanyPhone.TextAlign = ContentAlignment.MiddleCenter;
				    // btnTicket was given FromBackColor above, so this stores the same colour as
				    // the earlier write to AppShared.FormBackColor.
				    AppShared.FormBackColor = btnTicket.BackColor;
				    this.lblMainCity.ForeColor = lblMainCityOrgEmail.ForeColor;
				    // This is the last assignment to lblServicesFerrol.ForeColor, tying it to
				    // lblMainCityOrgEmail: black for ThemeID 0, otherwise the app colour.
				    this.lblServicesFerrol.ForeColor = lblMainCityOrgEmail.ForeColor;

				    // The panel's fore colour comes from tlsProcessStrip.ForeColor, which this
				    // method does not set. Its direct children then get the announcement label's
				    // colour and font.
				    this.tlpZedModeAnnouncement.BackColor = tlsProcessStrip.BackColor;
				    this.tlpZedModeAnnouncement.ForeColor = tlsProcessStrip.ForeColor;
				    foreach (Control control in tlpZedModeAnnouncement.Controls)
				    {
					    control.ForeColor = lblZedModeAnnouncement.ForeColor;
					    control.Font = lblZedModeAnnouncement.Font;
				    }
			    }
			    catch (Exception e)
			    {
				    // The method name is prefixed to the full exception text, so the log shows
				    // where the theme pass stopped.
				    AppShared.SetErrorLog("SharedThemeSetting(): " + e.ToString());
			    }

		    }
        }
}
