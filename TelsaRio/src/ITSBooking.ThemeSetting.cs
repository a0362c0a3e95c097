/*
 * Applies a theme to the booking form. Each color string parameter is turned into a Color by
 * ITSGeneral.Hexa_ColorCode and set as the BackColor, ForeColor or LinkColor of the form's panels,
 * labels, inputs, grids, buttons and tooltip, and several of these colors are also stored on
 * AppShared. Two local Color variables are reassigned from one parameter after another, so the
 * parameter a line applies depends on the most recent reassignment above it. Many later lines copy
 * a color from a control themed earlier, chiefly btn_LoadValueSearch and pnlRoundTripReturnDate,
 * so the order of the steps matters. Some elements get fixed colors or colors chosen by
 * SyteVel.ThemeID, and any exception is logged and ends the pass.
 */
using TelsaRio.DataBase;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        //Color Schema
        /// <summary>
        /// Set Theme Setting For Booking Page
        /// </summary>
        /// <param name="FormBackColor"></param>
        /// <param name="BackMasterPnl"></param>
        /// <param name="HeaderBack"></param>
        /// <param name="BodyFroColor"></param>
        /// <param name="PanelToBack"></param>
        /// <param name="PanelFromBack"></param>
        /// <param name="ButtonFriColor"></param>
        /// <param name="ButtonBack"></param>
        /// <param name="ForeMasterPnl"></param>
        /// <param name="HeaderFroColor"></param>
        /// <param name="SearchFroColor"></param>
        /// <param name="SearchBack"></param>
        /// <param name="BodyBack"></param>
        /// <param name="DugoveryBack"></param>
        /// <param name="ActionButtonBack"></param>
        /// <param name="CalfroColor"></param>
        private void ThemeSetting(string FormBackColor, string BackMasterPnl, string HeaderBack, string BodyFroColor, string PanelToBack, string PanelFromBack, string ButtonFriColor, string ButtonBack, string ForeMasterPnl, string HeaderFroColor, string SearchFroColor, string SearchBack, string BodyBack, string DugoveryBack, string ActionButtonBack, string CalfroColor)
        {
            // Everything runs inside one try block. If any step throws, the catch logs it and the
            // remaining assignments are skipped, so controls themed before the failing line keep
            // their new colors and the rest keep their previous ones.
            try
            {
                // frmbackcolr and sparebackcolor are scratch variables reused throughout.
                // frmbackcolr holds, in turn, the FormBackColor, ActionButtonBack, BackMasterPnl,
                // PanelFromBack and ButtonBack colors. sparebackcolor holds CalfroColor,
                // DugoveryBack, HeaderFroColor, ForeMasterPnl, SearchFroColor and ButtonFriColor.
                // Check the last reassignment above a line before editing it.
                Color frmbackcolr = new Color();
                Color sparebackcolor = new Color();
                frmbackcolr = ITSGeneral.Hexa_ColorCode(FormBackColor);
                // btn_LoadValueSearch.BackColor is not reassigned anywhere further down this
                // method. Later lines therefore read it back as the FormBackColor color after
                // frmbackcolr has moved on, and moving or removing this line changes every one of
                // those copies.
                btn_LoadValueSearch.BackColor = frmbackcolr;
                grbFromAndToCity.BackColor = frmbackcolr;
                pnl_Example_Login.BackColor = frmbackcolr;
                // The same color is kept on AppShared.SearchBackColor, which this method reads
                // again for pnlSearchResult and for the dgvAvailipnr column headers.
                AppShared.SearchBackColor = frmbackcolr;
                pnl_StudentDiscountPlane.BackColor = frmbackcolr;
                // The open-booking grid gets a fixed white background whatever the parameters are.
                // Its header colors are set further down, once frmbackcolr holds ActionButtonBack.
                dgvGetOpenBooking.BackgroundColor = System.Drawing.Color.White;
                pnl_SMaster.BackColor = frmbackcolr;
                pnl_SMaster.ForeColor = System.Drawing.Color.White;
                LblFromCity.ForeColor = System.Drawing.Color.White;
                pnl_JourneyDate.ForeColor = System.Drawing.Color.White;
                lbl_PassegnerName.ForeColor = System.Drawing.Color.White;
                pnl_ReleseSeat.BackColor = frmbackcolr;
                // pnl_Top gets the BackMasterPnl color here, but the later assignment with the
                // PanelFromBack color replaces it, so this is not the value the panel ends with.
                pnl_Top.BackColor = ITSGeneral.Hexa_ColorCode(BackMasterPnl);
                pnl_Header.BackColor = frmbackcolr;
                DtpDateTime.CalendarTitleBackColor = frmbackcolr;
                // sparebackcolor now carries CalfroColor. It is used only for the route-time
                // heading and lblAmount before being reassigned from DugoveryBack.
                sparebackcolor = ITSGeneral.Hexa_ColorCode(CalfroColor);
                lblConcession.ForeColor = System.Drawing.Color.White;
                cmbEditConcession.ForeColor = System.Drawing.Color.White;
                pnl_ReleseSeat.ForeColor = System.Drawing.Color.White;
                lbl_RouteTimeHeading.ForeColor = sparebackcolor;
                lblAmount.ForeColor = sparebackcolor;
                lblAmount.BackColor = frmbackcolr;
                // For themes 4 and 5, lblAmount's text is forced to red, overriding the
                // CalfroColor color set just above. Other theme IDs keep CalfroColor.
                if (SyteVel.ThemeID == 5 || SyteVel.ThemeID == 4)
                {
                    lblAmount.ForeColor = System.Drawing.Color.Red;
                }
                // From here the action buttons use ActionButtonBack for their background and
                // DugoveryBack for their text. The DugoveryBack color is also stored as
                // AppShared.SearchForeColor.
                sparebackcolor = ITSGeneral.Hexa_ColorCode(DugoveryBack);
                frmbackcolr = ITSGeneral.Hexa_ColorCode(ActionButtonBack);
                btnSave.BackColor = frmbackcolr;
                btnSave.ForeColor = sparebackcolor;
                btnEdit.BackColor = frmbackcolr;
                btnEdit.ForeColor = sparebackcolor;
                btnPrint.BackColor = frmbackcolr;
                btnPrint.ForeColor = sparebackcolor;
                btnSearchSold.BackColor = frmbackcolr;
                btnSearchSold.ForeColor = sparebackcolor;
                AppShared.SearchForeColor = sparebackcolor;
                // The open-booking grid's column and row headers take the ActionButtonBack color
                // with black text, and the cells get black text on whatever cell background they
                // already have.
                dgvGetOpenBooking.ColumnHeadersDefaultCellStyle.BackColor = frmbackcolr;
                dgvGetOpenBooking.RowHeadersDefaultCellStyle.BackColor = frmbackcolr;
                dgvGetOpenBooking.DefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                dgvGetOpenBooking.ColumnHeadersDefaultCellStyle.ForeColor = System.Drawing.Color.Black;
                // frmbackcolr switches to BackMasterPnl. Both AppShared.PanelFromBackColor and
                // AppShared.PanelToBackColor receive this BackMasterPnl color, not the
                // PanelFromBack parameter.
                frmbackcolr = ITSGeneral.Hexa_ColorCode(BackMasterPnl);
                pnlBackgoroundOfControls.BackColor = frmbackcolr;
                InnerTop.BackColor = frmbackcolr;
                DtpDateTime.CalendarMonthBackground = frmbackcolr;
                AppShared.PanelFromBackColor = frmbackcolr;
                AppShared.PanelToBackColor = frmbackcolr;
                // frmbackcolr now holds the PanelFromBack color and keeps it until ButtonBack
                // replaces it much further down. After this block,
                // pnlRoundTripReturnDate.BackColor serves as a stored copy of this color that
                // later lines read.
                frmbackcolr = ITSGeneral.Hexa_ColorCode(PanelFromBack);
                pnlRoundTripReturnDate.BackColor = frmbackcolr;
                panel1.BackColor = frmbackcolr;
                pnlStudentControls.BackColor = frmbackcolr;
                pnlControlsOfJournery.BackColor = frmbackcolr;
                pnl_ToolTip.BackColor = frmbackcolr;
                pnl_ConcessionControl.BackColor = frmbackcolr;
                lbl_Concession.BackColor = frmbackcolr;
                pnl_ReqAncProhAnc.BackColor = frmbackcolr;
                panel2.BackColor = frmbackcolr;
                panel3.BackColor = frmbackcolr;
                panel4.BackColor = frmbackcolr;
                panel5.BackColor = frmbackcolr;
                panel6.BackColor = frmbackcolr;
                panel8.BackColor = frmbackcolr;
                // These two copy pnlRoundTripReturnDate's back color, which at this point equals
                // frmbackcolr, so they match the PanelFromBack panels above.
                pancenteradcontrols.BackColor = pnlRoundTripReturnDate.BackColor;
                pnl_FilterControls.BackColor = pnlRoundTripReturnDate.BackColor;
                pnlpnrmainright.BackColor = frmbackcolr;
                // Themes 9 and 10 give the PNR side panel black text. For any other theme its
                // ForeColor is left as it was.
                if (SyteVel.ThemeID == 9)
                {
                    pnlpnrmainright.ForeColor = System.Drawing.Color.Black;
                }
                else if (SyteVel.ThemeID == 10)
                {
                    pnlpnrmainright.ForeColor = System.Drawing.Color.Black;
                }
                pnlAvailableSeat.BackColor = frmbackcolr;
                // Only direct children of pnlpnrmainright are checked. A Label whose Name contains
                // "Heading" or "Caption" gets the panel's back color; the match is case-sensitive,
                // so a name like "TopHeading" matches and "topheading" does not.
                foreach (Control ctrl in pnlpnrmainright.Controls)
                {
                    if (ctrl is Label)
                    {
                        if ((ctrl as Label).Name.Contains("Heading") || (ctrl as Label).Name.Contains("Caption"))
                        {
                            (ctrl as Label).BackColor = pnlpnrmainright.BackColor;
                        }
                    }
                }
                // These panels and group boxes all share the PanelFromBack background, along with
                // the panels set in the block just above.
                pnlSpread.BackColor = frmbackcolr;
                pnl_ControlsSeat.BackColor = frmbackcolr;
                pnlMain.BackColor = frmbackcolr;
                pnlMiddle.BackColor = frmbackcolr;
                pnl_Top.BackColor = frmbackcolr;
                groupBox3.BackColor = frmbackcolr;
                panel7.BackColor = frmbackcolr;
                pnlLeft.BackColor = frmbackcolr;
                pnlLeftInto.BackColor = frmbackcolr;
                groupBox1.BackColor = frmbackcolr;
                groupBox2.BackColor = frmbackcolr;
                panel9.BackColor = frmbackcolr;
                pnlFareDetails.BackColor = frmbackcolr;
                // AppShared.FormBackColor receives the PanelFromBack color held in frmbackcolr
                // here, not the FormBackColor parameter.
                AppShared.FormBackColor = frmbackcolr;
                // The foreground of the same containers is set to HeaderFroColor. Most of these
                // are overwritten with the FormBackColor color further down. pnlLeft is not in
                // that later list, so it keeps HeaderFroColor.
                sparebackcolor = ITSGeneral.Hexa_ColorCode(HeaderFroColor);
                pnlSpread.ForeColor = sparebackcolor;
                pnl_ControlsSeat.ForeColor = sparebackcolor;
                pnlMain.ForeColor = sparebackcolor;
                pnlMiddle.ForeColor = sparebackcolor;
                pnl_Top.ForeColor = sparebackcolor;
                groupBox3.ForeColor = sparebackcolor;
                panel7.ForeColor = sparebackcolor;
                pnlLeft.ForeColor = sparebackcolor;
                pnlLeftInto.ForeColor = sparebackcolor;
                pnlExtraDetails.ForeColor = sparebackcolor;
                groupBox1.ForeColor = sparebackcolor;
                groupBox2.ForeColor = sparebackcolor;
                panel9.ForeColor = sparebackcolor;
                pnl_Top.ForeColor = sparebackcolor;
                pnlFareDetails.ForeColor = sparebackcolor;
                // sparebackcolor becomes ForeMasterPnl, the text color for most of the form's
                // labels and the calendar. Several of these labels are later changed to red,
                // yellow or crimson, so a label's final color depends on the last assignment to
                // it.
                sparebackcolor = ITSGeneral.Hexa_ColorCode(ForeMasterPnl);
                label23.ForeColor = sparebackcolor;
                lblPassedTimeLbl.ForeColor = sparebackcolor;
                DtpDateTime.CalendarForeColor = sparebackcolor;
                label27.ForeColor = sparebackcolor;
                label17.ForeColor = sparebackcolor;
                label13.ForeColor = sparebackcolor;
                label9.ForeColor = sparebackcolor;
                label8.ForeColor = sparebackcolor;
                label7.ForeColor = sparebackcolor;
                label6.ForeColor = sparebackcolor;
                label5.ForeColor = sparebackcolor;
                label4.ForeColor = sparebackcolor;
                label3.ForeColor = sparebackcolor;
                lbl_TotalAmount.ForeColor = sparebackcolor;
                label15.ForeColor = sparebackcolor;
                label14.ForeColor = sparebackcolor;
                lblEmailSyncLbl.ForeColor = sparebackcolor;
                lblMobileSyncLbl.ForeColor = sparebackcolor;
                label25.ForeColor = sparebackcolor;
                lblToCentralSync.ForeColor = sparebackcolor;
                label11.ForeColor = sparebackcolor;
                label42.ForeColor = sparebackcolor;
                label41.ForeColor = sparebackcolor;
                label40.ForeColor = sparebackcolor;
                label48.ForeColor = sparebackcolor;
                label45.ForeColor = sparebackcolor;
                label43.ForeColor = sparebackcolor;
                label51.ForeColor = sparebackcolor;
                label20.ForeColor = sparebackcolor;
                label21.ForeColor = sparebackcolor;
                label28.ForeColor = sparebackcolor;
                lblJourneyDate.ForeColor = sparebackcolor;
                label16.ForeColor = sparebackcolor;
                label18.ForeColor = sparebackcolor;
                lbl_RouteFare.ForeColor = sparebackcolor;
                label53.ForeColor = sparebackcolor;
                lbl_TotalAmountLbl.ForeColor = sparebackcolor;
                label57.ForeColor = sparebackcolor;
                label58.ForeColor = sparebackcolor;
                label19.ForeColor = sparebackcolor;
                lblpassengerAge.ForeColor = sparebackcolor;
                lblSeat.ForeColor = sparebackcolor;
                label24.ForeColor = sparebackcolor;
                label26.ForeColor = sparebackcolor;
                label30.ForeColor = sparebackcolor;
                label32.ForeColor = sparebackcolor;
                label10.ForeColor = sparebackcolor;
                label12.ForeColor = sparebackcolor;
                // These three message labels always get yellow text, whatever the parameters.
                // Their background comes from btn_LoadValueSearch in the back-color block below.
                lbl_AmendmentDetails.ForeColor = Color.Yellow;
                lbl_BreackfastNchSplanto.ForeColor = Color.Yellow;
                lbl_Message.ForeColor = Color.Yellow;
                label29.ForeColor = sparebackcolor;
                lbl_Basic.ForeColor = sparebackcolor;
                lbl_Elevy.ForeColor = sparebackcolor;
                lbl_Service.ForeColor = sparebackcolor;
                lbl_MessageText.ForeColor = sparebackcolor;
                lbl_totalMessageText.ForeColor = sparebackcolor;
                lbl_VatPercent.ForeColor = sparebackcolor;
                // These first give the conflict and bus labels the FormBackColor color as text. A
                // few lines down, lblBudsnm, lblBudsno and lblConflictService are set to red, so
                // only lblConflictingStation and lblConflictingTime keep this color.
                lblBudsnm.ForeColor = btn_LoadValueSearch.BackColor;
                lblBudsno.ForeColor = btn_LoadValueSearch.BackColor;
                lblConflictService.ForeColor = btn_LoadValueSearch.BackColor;
                lblConflictingStation.ForeColor = btn_LoadValueSearch.BackColor;
                lblConflictingTime.ForeColor = btn_LoadValueSearch.BackColor;
                // lblDriverMobNo's red is the source for the other driver, message and revision
                // labels, so changing this one line recolors the whole group. label29, given
                // ForeMasterPnl above, also ends up red here.
                lblDriverMobNo.ForeColor = System.Drawing.Color.Red;
                lblDrivermobTitle.ForeColor = lblDriverMobNo.ForeColor;
                lblDrivernam.ForeColor = lblDriverMobNo.ForeColor;
                lblDrivernmTitle.ForeColor = lblDriverMobNo.ForeColor;
                lblExtraMessage.ForeColor = lblDriverMobNo.ForeColor;
                lblReservationMessage.ForeColor = lblDriverMobNo.ForeColor;
                lblBudsnm.ForeColor = lblDriverMobNo.ForeColor;
                lblBudsno.ForeColor = lblDriverMobNo.ForeColor;
                lblConflictService.ForeColor = lblDriverMobNo.ForeColor;
                label29.ForeColor = lblDriverMobNo.ForeColor;
                lblRevisionMessage.ForeColor = lblDriverMobNo.ForeColor;
                // Crimson is set once on label2 and copied to the availability and seat-rule
                // labels. It also goes, through LinkColor, to four link labels.
                label2.ForeColor = System.Drawing.Color.Crimson;
                lbl_Available.ForeColor = label2.ForeColor;
                label31.ForeColor = label2.ForeColor;
                lbl_Available_Deck2.ForeColor = label2.ForeColor;
                label50.ForeColor = label2.ForeColor;
                lbl_RoundTripConcession.ForeColor = label2.ForeColor;
                lbl_RoundTripAvailable.ForeColor = label2.ForeColor;
                lbl_ReqAndProh.ForeColor = label2.ForeColor;
                lbl_ProhibitedSeat.ForeColor = label2.ForeColor;
                lbl_LSA1.ForeColor = label2.ForeColor;
                LblUser.LinkColor = label2.ForeColor;
                label22.LinkColor = label2.ForeColor;
                lblBasicName.LinkColor = label2.ForeColor;
                lnk_ContactDetails.LinkColor = label2.ForeColor;
                // The night-charge and bus labels get ForeMasterPnl here. The Pnl_Conflict block
                // below resets lbl_Bb, lbl_Bnm, lbl_Eln and lbl_NchSpln to white, and the four
                // labels copied from lbl_NchSpln follow it to white again.
                lbl_Bb.ForeColor = sparebackcolor;
                lbl_Bnm.ForeColor = sparebackcolor;
                lbl_Eln.ForeColor = sparebackcolor;
                lbl_NchSpln.ForeColor = sparebackcolor;
                lbl_NtSvc.ForeColor = lbl_NchSpln.ForeColor;
                lbl_DayInch.ForeColor = lbl_NchSpln.ForeColor;
                lbl_Conducter.ForeColor = lbl_NchSpln.ForeColor;
                lbl_ContactNo.ForeColor = lbl_NchSpln.ForeColor;
                // ForeMasterPnl is stored as AppShared.LabelForColor for use outside this method.
                AppShared.LabelForColor = sparebackcolor;
                // frmbackcolr still holds PanelFromBack, so these labels get the same background
                // as the panels around them. The exceptions in this block copy from
                // btn_LoadValueSearch, which holds the FormBackColor color.
                lblConflictingTime.BackColor = frmbackcolr;
                label23.BackColor = frmbackcolr;
                lblPassedTimeLbl.BackColor = frmbackcolr;
                label27.BackColor = frmbackcolr;
                label17.BackColor = frmbackcolr;
                label13.BackColor = frmbackcolr;
                label9.BackColor = frmbackcolr;
                label8.BackColor = frmbackcolr;
                label6.BackColor = frmbackcolr;
                label5.BackColor = frmbackcolr;
                label4.BackColor = frmbackcolr;
                label3.BackColor = frmbackcolr;
                lbl_TotalAmount.BackColor = frmbackcolr;
                lblMobileSyncLbl.BackColor = frmbackcolr;
                label57.BackColor = frmbackcolr;
                label25.BackColor = frmbackcolr;
                lblToCentralSync.BackColor = frmbackcolr;
                label11.BackColor = frmbackcolr;
                label42.BackColor = frmbackcolr;
                label41.BackColor = frmbackcolr;
                label40.BackColor = frmbackcolr;
                label48.BackColor = frmbackcolr;
                label45.BackColor = frmbackcolr;
                label43.BackColor = frmbackcolr;
                label51.BackColor = frmbackcolr;
                label20.BackColor = frmbackcolr;
                label21.BackColor = frmbackcolr;
                label28.BackColor = frmbackcolr;
                lblJourneyDate.BackColor = frmbackcolr;
                label16.BackColor = frmbackcolr;
                label18.BackColor = frmbackcolr;
                lbl_RouteFare.BackColor = frmbackcolr;
                label53.BackColor = frmbackcolr;
                label58.BackColor = frmbackcolr;
                lblConflictingStation.BackColor = frmbackcolr;
                label19.BackColor = frmbackcolr;
                lblpassengerAge.BackColor = frmbackcolr;
                lblSeat.BackColor = frmbackcolr;
                label24.BackColor = frmbackcolr;
                label26.BackColor = frmbackcolr;
                label30.BackColor = frmbackcolr;
                label32.BackColor = frmbackcolr;
                label10.BackColor = frmbackcolr;
                lblDriverMobNo.BackColor = frmbackcolr;
                label12.BackColor = frmbackcolr;
                lblDrivermobTitle.BackColor = frmbackcolr;
                lblDrivernam.BackColor = frmbackcolr;
                lbl_AmendmentDetails.BackColor = btn_LoadValueSearch.BackColor;
                lbl_BreackfastNchSplanto.BackColor = btn_LoadValueSearch.BackColor;
                lbl_Message.BackColor = btn_LoadValueSearch.BackColor;
                label29.BackColor = frmbackcolr;
                lbl_Basic.BackColor = frmbackcolr;
                lbl_Elevy.BackColor = frmbackcolr;
                lbl_Service.BackColor = frmbackcolr;
                lbl_MessageText.BackColor = frmbackcolr;
                lbl_VatPercent.BackColor = frmbackcolr;
                // lblBudsnm reads pnlRoundTripReturnDate and the next two read lblDriverMobNo.
                // Both sources hold the PanelFromBack color at this point, so all three end up
                // with the same background.
                lblBudsnm.BackColor = pnlRoundTripReturnDate.BackColor;
                lblBudsno.BackColor = lblDriverMobNo.BackColor;
                lblConflictService.BackColor = lblDriverMobNo.BackColor;
                // The reservation, revision, conflict, extra-message and night-charge panels sit
                // on the FormBackColor background with white text, as do the four labels copied
                // from Pnl_Conflict. Because of the chained copies, changing Pnl_Conflict here
                // changes all of them.
                Pnl_ReservationLabels.BackColor = btn_LoadValueSearch.BackColor;
                Pnl_Revision.BackColor = btn_LoadValueSearch.BackColor;
                Pnl_Conflict.BackColor = btn_LoadValueSearch.BackColor;
                Pnl_ExtraMessage.BackColor = Pnl_Conflict.BackColor;
                Pnl_NightChargeAndSpecial.BackColor = Pnl_Conflict.BackColor;
                lbl_Bb.BackColor = Pnl_Conflict.BackColor;
                lbl_Bnm.BackColor = Pnl_Conflict.BackColor;
                lbl_Eln.BackColor = Pnl_Conflict.BackColor;
                lbl_NchSpln.BackColor = Pnl_Conflict.BackColor;
                Pnl_Conflict.ForeColor = System.Drawing.Color.White;
                Pnl_ExtraMessage.ForeColor = Pnl_Conflict.ForeColor;
                Pnl_NightChargeAndSpecial.ForeColor = Pnl_Conflict.ForeColor;
                lbl_Bb.ForeColor = Pnl_Conflict.ForeColor;
                lbl_Bnm.ForeColor = Pnl_Conflict.ForeColor;
                lbl_Eln.ForeColor = Pnl_Conflict.ForeColor;
                lbl_NchSpln.ForeColor = Pnl_Conflict.ForeColor;
                lbl_NtSvc.ForeColor = lbl_NchSpln.ForeColor;
                lbl_DayInch.ForeColor = lbl_NchSpln.ForeColor;
                lbl_Conducter.ForeColor = lbl_NchSpln.ForeColor;
                lbl_ContactNo.ForeColor = lbl_NchSpln.ForeColor;
                // pnl_CounterControls takes the PanelFromBack background and SearchFroColor text.
                // lbl_Date and lbl_Time get the same background; their text color is chosen per
                // theme further down.
                pnl_CounterControls.BackColor = frmbackcolr;
                sparebackcolor = ITSGeneral.Hexa_ColorCode(SearchFroColor);
                pnl_CounterControls.ForeColor = sparebackcolor;
                lbl_Date.BackColor = frmbackcolr;
                lbl_Time.BackColor = frmbackcolr;
                // ButtonBack and ButtonFriColor are not applied to any control in this method.
                // They are only stored on AppShared as ButtonBackColor and ButtonForeColor.
                frmbackcolr = ITSGeneral.Hexa_ColorCode(ButtonBack);
                AppShared.ButtonBackColor = frmbackcolr;
                sparebackcolor = ITSGeneral.Hexa_ColorCode(ButtonFriColor);
                // The phone labels copy label10's text color, which is ForeMasterPnl.
                lbl_Phone1.ForeColor = label10.ForeColor;
                lbl_Phone2.ForeColor = label10.ForeColor;
                AppShared.ButtonForeColor = sparebackcolor;
                // The form background is parsed from BackMasterPnl again because neither scratch
                // variable still holds that color.
                this.BackColor = ITSGeneral.Hexa_ColorCode(BackMasterPnl);
                // This block replaces the HeaderFroColor text set earlier with the FormBackColor
                // color read from btn_LoadValueSearch, and adds pnlRoundTripReturnDate.
                // pnlExtraDetails and pnlFareDetails also switch their background to that color,
                // so pnlFareDetails no longer shows PanelFromBack.
                pnlRoundTripReturnDate.ForeColor = btn_LoadValueSearch.BackColor;
                pnlSpread.ForeColor = btn_LoadValueSearch.BackColor;
                pnlMain.ForeColor = btn_LoadValueSearch.BackColor;
                pnlMiddle.ForeColor = btn_LoadValueSearch.BackColor;
                groupBox3.ForeColor = btn_LoadValueSearch.BackColor;
                panel7.ForeColor = btn_LoadValueSearch.BackColor;
                pnlLeftInto.ForeColor = btn_LoadValueSearch.BackColor;
                pnlExtraDetails.ForeColor = btn_LoadValueSearch.BackColor;
                groupBox1.ForeColor = btn_LoadValueSearch.BackColor;
                groupBox2.ForeColor = btn_LoadValueSearch.BackColor;
                panel9.ForeColor = btn_LoadValueSearch.BackColor;
                pnl_Top.ForeColor = btn_LoadValueSearch.BackColor;
                pnl_ControlsSeat.ForeColor = btn_LoadValueSearch.BackColor;
                pnlFareDetails.ForeColor = btn_LoadValueSearch.BackColor;
                pnl_Top.ForeColor = btn_LoadValueSearch.BackColor;
                pnlExtraDetails.BackColor = btn_LoadValueSearch.BackColor;
                pnlFareDetails.BackColor = btn_LoadValueSearch.BackColor;
                // label1 is yellow for themes 3 and 9 and red for theme 10. Any other theme leaves
                // its color unchanged.
                if (3 == SyteVel.ThemeID)
                {
                    label1.ForeColor = System.Drawing.Color.Yellow;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    label1.ForeColor = System.Drawing.Color.Yellow;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    label1.ForeColor = System.Drawing.Color.Red;
                }
                // The two table layouts take the FormBackColor background. The passenger-count
                // labels get white text and a single-line border, and label55 is always red.
                tableLayoutPanel2.BackColor = btn_LoadValueSearch.BackColor;
                tableLayoutPanel11.BackColor = btn_LoadValueSearch.BackColor;
                label55.ForeColor = System.Drawing.Color.Red;
                lbl_Male.ForeColor = System.Drawing.Color.White;
                lbl_Female.ForeColor = System.Drawing.Color.White;
                lbl_TotalPassengers.ForeColor = System.Drawing.Color.White;
                lbl_PassengerCaption.ForeColor = System.Drawing.Color.White;
                lbl_Male.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                lbl_Female.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                lbl_TotalPassengers.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                // Whether the tooltip is drawn as a balloon comes from SyteVel.DefaultToolTip, not
                // from a theme parameter.
                btn_ToolTip.IsBalloon = SyteVel.DefaultToolTip;
                // Only themes 3, 9 and 10 color the tooltip and the clear, cancel, reprint and
                // release buttons; theme 9 differs only in its black tooltip background. For other
                // themes these keep their previous colors. btnClear's colors are copied to the PNR
                // buttons at the end of the method, so those buttons inherit whatever btnClear
                // has.
                if (3 == SyteVel.ThemeID)
                {
                    btn_ToolTip.BackColor = btn_LoadValueSearch.BackColor;
                    btn_ToolTip.ForeColor = System.Drawing.Color.White;
                    btnClear.BackColor = btn_LoadValueSearch.BackColor;
                    btnClear.ForeColor = System.Drawing.Color.White;
                    btnCancelTicket.BackColor = btn_LoadValueSearch.BackColor;
                    btnCancelTicket.ForeColor = System.Drawing.Color.White;
                    btnReprint.BackColor = btn_LoadValueSearch.BackColor;
                    btnReprint.ForeColor = System.Drawing.Color.White;
                    btnRelease.BackColor = btn_LoadValueSearch.BackColor;
                    btnRelease.ForeColor = System.Drawing.Color.White;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    btn_ToolTip.BackColor = System.Drawing.Color.Black;
                    btn_ToolTip.ForeColor = System.Drawing.Color.White;
                    btnClear.BackColor = btn_LoadValueSearch.BackColor;
                    btnClear.ForeColor = System.Drawing.Color.White;
                    btnCancelTicket.BackColor = btn_LoadValueSearch.BackColor;
                    btnCancelTicket.ForeColor = System.Drawing.Color.White;
                    btnRelease.BackColor = btn_LoadValueSearch.BackColor;
                    btnRelease.ForeColor = System.Drawing.Color.White;
                    btnReprint.BackColor = btn_LoadValueSearch.BackColor;
                    btnReprint.ForeColor = System.Drawing.Color.White;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    btn_ToolTip.BackColor = btn_LoadValueSearch.BackColor;
                    btn_ToolTip.ForeColor = System.Drawing.Color.White;
                    btnClear.BackColor = btn_LoadValueSearch.BackColor;
                    btnClear.ForeColor = System.Drawing.Color.White;
                    btnCancelTicket.BackColor = btn_LoadValueSearch.BackColor;
                    btnCancelTicket.ForeColor = System.Drawing.Color.White;
                    btnReprint.BackColor = btn_LoadValueSearch.BackColor;
                    btnReprint.ForeColor = System.Drawing.Color.White;
                    btnRelease.BackColor = btn_LoadValueSearch.BackColor;
                    btnRelease.ForeColor = System.Drawing.Color.White;
                }
                grpFilter.ForeColor = System.Drawing.Color.Red;
                // Theme 3 uses a fixed brown for the chart-group label. Every other theme,
                // including 9 and 10, uses the FormBackColor color.
                if (3 == SyteVel.ThemeID)
                {
                    lbl_ChartGroup.BackColor = System.Drawing.Color.SaddleBrown;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    lbl_ChartGroup.BackColor = btn_LoadValueSearch.BackColor;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    lbl_ChartGroup.BackColor = btn_LoadValueSearch.BackColor;
                }
                else
                {
                    lbl_ChartGroup.BackColor = btn_LoadValueSearch.BackColor;
                }
                LabelLogMessage.LinkColor = System.Drawing.Color.Red;
                lbl_lblLoginUserDetails.LinkColor = System.Drawing.Color.Red;
                pnl_Top.ForeColor = btn_LoadValueSearch.BackColor;
                // lbl_Date and lbl_Time get fixed per-theme text colors for themes 3, 9 and 10
                // only. For other themes they keep what they had.
                if (3 == SyteVel.ThemeID)
                {
                    lbl_Date.ForeColor = System.Drawing.Color.Maroon;
                    lbl_Time.ForeColor = System.Drawing.Color.Blue;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    lbl_Date.ForeColor = System.Drawing.Color.Wheat;
                    lbl_Time.ForeColor = System.Drawing.Color.LimeGreen;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    lbl_Date.ForeColor = System.Drawing.Color.Purple;
                    lbl_Time.ForeColor = System.Drawing.Color.LimeGreen;
                }
                // lblpassengerAge and lblSeat are switched to red, replacing the ForeMasterPnl
                // color given to them earlier. Their backgrounds stay PanelFromBack.
                lblpassengerAge.ForeColor = System.Drawing.Color.Red;
                lblSeat.ForeColor = System.Drawing.Color.Red;
                pnlSeatLayout.BackColor = pnlRoundTripReturnDate.BackColor;
                pnlAvailableSeat.ForeColor = System.Drawing.Color.Red;
                // The first combo's background is chosen per theme: white for theme 3, and the
                // literal color string for themes 9 and 10. It is then copied to all the input
                // boxes below. For other themes cmbFromCity keeps its current background, and that
                // is what gets copied.
                if (3 == SyteVel.ThemeID)
                {
                    cmbFromCity.BackColor = System.Drawing.Color.White;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    cmbFromCity.BackColor = ITSGeneral.Hexa_ColorCode("#EE3B01");
                }
                else if (10 == SyteVel.ThemeID)
                {
                    cmbFromCity.BackColor = ITSGeneral.Hexa_ColorCode("#EE3B01");
                }
                cmbToCity.BackColor = cmbFromCity.BackColor;
                cmbJourneyDate.BackColor = cmbFromCity.BackColor;
                cmb_RouteTimeCount.BackColor = cmbFromCity.BackColor;
                cmbBookingType.BackColor = cmbFromCity.BackColor;
                CmbReports.BackColor = cmbFromCity.BackColor;
                cmbPickUpPoint.BackColor = cmbFromCity.BackColor;
                CmbDropPoint.BackColor = cmbFromCity.BackColor;
                Txt_Name.BackColor = cmbFromCity.BackColor;
                TxtMobileNo.BackColor = cmbFromCity.BackColor;
                TxtAgeOfPassenger.BackColor = cmbFromCity.BackColor;
                cmbConcession.BackColor = cmbFromCity.BackColor;
                cmbRateCode.BackColor = cmbFromCity.BackColor;
                TxtWithoutPnrReceiptNo.BackColor = cmbFromCity.BackColor;
                cmbBranchName.BackColor = cmbFromCity.BackColor;
                cmbBranchUser.BackColor = cmbFromCity.BackColor;
                cmbPointofsale.BackColor = cmbFromCity.BackColor;
                TxtAgentCode.BackColor = cmbFromCity.BackColor;
                CmbAgentLoginID.BackColor = cmbFromCity.BackColor;
                txtgstdetails.BackColor = cmbFromCity.BackColor;
                TxtBasicName.BackColor = cmbFromCity.BackColor;
                TxtCardNo.BackColor = cmbFromCity.BackColor;
                TxtAmountPaid.BackColor = cmbFromCity.BackColor;
                txtEmailAddress.BackColor = cmbFromCity.BackColor;
                cmb_count.BackColor = cmbFromCity.BackColor;
                cmbBookingPaymentType.BackColor = cmbFromCity.BackColor;
                TxtBalToBePaid.BackColor = cmbFromCity.BackColor;
                cmb_count.BackColor = cmbFromCity.BackColor;
                txt_PansNo.BackColor = cmbFromCity.BackColor;
                // pnlCODetails and the two message strips sit on the FormBackColor background.
                // lbl_ErrMsg instead matches the PanelFromBack panels and shows red text.
                pnlCODetails.BackColor = btn_LoadValueSearch.BackColor;
                lbl_ErrMsg.BackColor = pnlRoundTripReturnDate.BackColor;
                lbl_ErrMsg.ForeColor = System.Drawing.Color.Red;
                lbl_SocialDistanceMessage.BackColor = btn_LoadValueSearch.BackColor;
                lblSocialDistanceMessage.BackColor = lbl_SocialDistanceMessage.BackColor;
                lbl_MarqueeMessage.BackColor = btn_LoadValueSearch.BackColor;
                lbl_SocialDistanceMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                lbl_MarqueeMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
                // Themes 3, 9 and 10 set fixed colors for the social-distance and marquee
                // messages. For other themes these keep their previous colors, which matters
                // because lbl_PnrHeading and the PNR status labels below copy
                // lbl_SocialDistanceMessage.ForeColor.
                if (3 == SyteVel.ThemeID)
                {
                    lbl_SocialDistanceMessage.ForeColor = System.Drawing.Color.GreenYellow;
                    lblSocialDistanceMessage.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                    lbl_MarqueeMessage.ForeColor = System.Drawing.Color.Yellow;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    lbl_SocialDistanceMessage.ForeColor = System.Drawing.Color.Yellow;
                    lblSocialDistanceMessage.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                    lbl_MarqueeMessage.ForeColor = System.Drawing.Color.Red;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    lbl_SocialDistanceMessage.ForeColor = System.Drawing.Color.Yellow;
                    lblSocialDistanceMessage.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                    lbl_MarqueeMessage.ForeColor = System.Drawing.Color.Red;
                }
                // lbl_PnrHeading is white for theme 3. Otherwise it borrows the social-distance
                // text color, which is yellow for themes 9 and 10.
                if (3 == SyteVel.ThemeID)
                {
                    lbl_PnrHeading.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    lbl_PnrHeading.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                }
                // The Excel links are black for themes 9 and 10. Otherwise they follow
                // lbl_PnrHeading, so for theme 3 they are white.
                if (9 == SyteVel.ThemeID || 10 == SyteVel.ThemeID)
                {
                    lnk_ExcelSheet.LinkColor = System.Drawing.Color.Black;
                }
                else
                {
                    lnk_ExcelSheet.LinkColor = lbl_PnrHeading.ForeColor;
                }
                lnk_ExcelSheet1.LinkColor = lnk_ExcelSheet.LinkColor;
                picPnrLoader.Image = Properties.Resources.pnr_loader;
                // lblPnrStatus and lblPnrCaption follow the social-distance text color, while the
                // number, date, seats and amount labels and the PNR details link follow
                // lbl_PnrHeading. For theme 3 these are green-yellow and white respectively.
                lblPnrStatus.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                lblPnrNo.ForeColor = lbl_PnrHeading.ForeColor;
                lblPnrDate.ForeColor = lbl_PnrHeading.ForeColor;
                lblPnrSeats.ForeColor = lbl_PnrHeading.ForeColor;
                lblPnrAmount.ForeColor = lbl_PnrHeading.ForeColor;
                lnk_PnrDetails.LinkColor = lbl_PnrHeading.ForeColor;
                lblPnrCaption.ForeColor = lbl_SocialDistanceMessage.ForeColor;
                pnl_NewPaymentScreen.BackColor = btn_LoadValueSearch.BackColor;
                pnl_NewPaymentScreen.ForeColor = System.Drawing.Color.White;
                // Labels directly inside pnlSpread act as rule lines, matched case-insensitively
                // through ToUpper. A name containing HorizontalLine becomes 1 pixel tall and a
                // name containing VerticalLine becomes 1 pixel wide, both filled with the
                // FormBackColor color. A name containing both words passes both checks and ends up
                // 1 by 1.
                foreach (Control ctrl in pnlSpread.Controls)
                {
                    if (ctrl is Label)
                    {
                        if (ctrl.Name.ToUpper().Contains("HorizontalLine".ToUpper()))
                        {
                            ctrl.BackColor = btn_LoadValueSearch.BackColor;
                            ctrl.Height = 1;
                            (ctrl as Label).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                        if (ctrl.Name.ToUpper().Contains("VerticalLine".ToUpper()))
                        {
                            ctrl.BackColor = btn_LoadValueSearch.BackColor;
                            ctrl.Width = 1;
                            (ctrl as Label).BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                        }
                    }
                }
                // Separator labels in pnlBackgoroundOfControls are recognized by Text that is
                // exactly ":" or "-". They get white text for theme 3, red for theme 10 and black
                // for every other theme. A label reading " :" with a leading space does not match.
                foreach (Control ctrl in pnlBackgoroundOfControls.Controls)
                {
                    if (ctrl is Label)
                    {
                        if ((ctrl as Label).Text == ":" || (ctrl as Label).Text == "-")
                        {
                            Label lbl = ctrl as Label;
                            if (3 == SyteVel.ThemeID)
                            {
                                lbl.ForeColor = System.Drawing.Color.White;
                            }
                            else if (10 == SyteVel.ThemeID)
                            {
                                lbl.ForeColor = System.Drawing.Color.Red;
                            }
                            else
                            {
                                lbl.ForeColor = System.Drawing.Color.Black;
                            }
                        }
                    }
                }
                // InnerTop's text is white for theme 3 and black for every other theme.
                if (3 == SyteVel.ThemeID)
                {
                    InnerTop.ForeColor = System.Drawing.Color.White;
                }
                else
                {
                    InnerTop.ForeColor = System.Drawing.Color.Black;
                }
                // Every Label directly in pnlTopSearch is recolored with the same theme rule as
                // the separators above, whatever its name or text.
                foreach (Control ctrl in pnlTopSearch.Controls)
                {
                    if (ctrl is Label)
                    {
                        Label lbl = ctrl as Label;
                        if (3 == SyteVel.ThemeID)
                        {
                            lbl.ForeColor = System.Drawing.Color.White;
                        }
                        else if (10 == SyteVel.ThemeID)
                        {
                            lbl.ForeColor = System.Drawing.Color.Red;
                        }
                        else
                        {
                            lbl.ForeColor = System.Drawing.Color.Black;
                        }
                    }
                }
                pnlBackgoroundOfControls.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                pnlTopSearch.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
                // The search-result panel reuses the FormBackColor color saved on AppShared
                // earlier. It is placed at (3, 40) with a fixed 260 by 200 size, so this method
                // also sets its layout, not just its colors.
                pnlSearchResult.BackColor = AppShared.SearchBackColor;
                pnlSearchResult.Location = new System.Drawing.Point(3, 40);
                pnlSearchResult.Size = new System.Drawing.Size(260, 200);
                // lblNetFare is white for theme 3 and black for themes 9 and 10. lblBrDiscount and
                // the dgvAvailipnr cell text copy it, so for other themes they inherit
                // lblNetFare's existing color.
                if (3 == SyteVel.ThemeID)
                {
                    lblNetFare.ForeColor = System.Drawing.Color.White;
                }
                else if (9 == SyteVel.ThemeID)
                {
                    lblNetFare.ForeColor = System.Drawing.Color.Black;
                }
                else if (10 == SyteVel.ThemeID)
                {
                    lblNetFare.ForeColor = System.Drawing.Color.Black;
                }
                lblBrDiscount.ForeColor = lblNetFare.ForeColor;
                // pnl_LifeCycle takes the FormBackColor background. lbl_Concessionvat takes the
                // PanelFromBack background and label30's ForeMasterPnl text.
                pnl_LifeCycle.BackColor = btn_LoadValueSearch.BackColor;
                lbl_Concessionvat.BackColor = pnlRoundTripReturnDate.BackColor;
                lbl_Concessionvat.ForeColor = label30.ForeColor;
                // The breakdown grid shows yellow cell text on the FormBackColor background. Its
                // headers use the BackMasterPnl color taken from pnlBackgoroundOfControls and the
                // ForeMasterPnl text color from label30.
                dgvBreakDown1.BackgroundColor = btn_LoadValueSearch.BackColor;
                dgvBreakDown1.DefaultCellStyle.ForeColor = System.Drawing.Color.Yellow;
                dgvBreakDown1.DefaultCellStyle.BackColor = btn_LoadValueSearch.BackColor;
                dgvBreakDown1.ColumnHeadersDefaultCellStyle.BackColor = pnlBackgoroundOfControls.BackColor;
                dgvBreakDown1.ColumnHeadersDefaultCellStyle.ForeColor = label30.ForeColor;
                // dgvAvailipnr matches the PanelFromBack panels. Because the selection background
                // equals the normal cell background, a selected row is marked only by its red
                // text. The headers use AppShared.SearchBackColor with the white text of
                // lbl_TotalPassengers.
                dgvAvailipnr.BackgroundColor = pnlRoundTripReturnDate.BackColor;
                dgvAvailipnr.DefaultCellStyle.BackColor = pnlRoundTripReturnDate.BackColor;
                dgvAvailipnr.DefaultCellStyle.ForeColor = lblNetFare.ForeColor;
                dgvAvailipnr.DefaultCellStyle.SelectionBackColor = pnlRoundTripReturnDate.BackColor;
                dgvAvailipnr.DefaultCellStyle.SelectionForeColor = System.Drawing.Color.Red;
                dgvAvailipnr.ColumnHeadersDefaultCellStyle.BackColor = AppShared.SearchBackColor;
                dgvAvailipnr.ColumnHeadersDefaultCellStyle.ForeColor = lbl_TotalPassengers.ForeColor;
                dgvStationandvalues.BackColor = btn_LoadValueSearch.BackColor;
                // lblRevisionMessage copies label29, which is red at this point. The four labels
                // copy lbl_NchSpln's white text and FormBackColor background, which keeps them
                // aligned with that label.
                lblRevisionMessage.ForeColor = label29.ForeColor;
                lbl_NtSvc.ForeColor = lbl_NchSpln.ForeColor;
                lbl_DayInch.ForeColor = lbl_NchSpln.ForeColor;
                lbl_Conducter.ForeColor = lbl_NchSpln.ForeColor;
                lbl_ContactNo.ForeColor = lbl_NchSpln.ForeColor;
                lbl_NtSvc.BackColor = lbl_NchSpln.BackColor;
                lbl_DayInch.BackColor = lbl_NchSpln.BackColor;
                lbl_Conducter.BackColor = lbl_NchSpln.BackColor;
                lbl_ContactNo.BackColor = lbl_NchSpln.BackColor;
                pnl_GST.BackColor = btn_LoadValueSearch.BackColor;
                // label57 takes lblMobileSyncLbl's ForeMasterPnl text color.
                label57.ForeColor = lblMobileSyncLbl.ForeColor;
                // The Excel panels take lnk_ExcelSheet's back color so they match that link's
                // background.
                pnl_Excel.BackColor = lnk_ExcelSheet.BackColor;
                pnl_Excel1.BackColor = lnk_ExcelSheet.BackColor;
                // The PNR details group takes the FormBackColor background.
                grbPnrDetails.BackColor = btn_LoadValueSearch.BackColor;
                grbPnrDetails.ForeColor = btn_LoadValueSearch.ForeColor;
                // Every child of grbPnrDetails, of any control type, is cast to Control and given
                // lblPnrCaption's text color and font. As a result, labels, buttons and inputs in
                // the group all share that caption's look.
                foreach (object item in grbPnrDetails.Controls)
                {
                    Control ctrl = (Control)item;
                    ctrl.ForeColor = lblPnrCaption.ForeColor;
                    ctrl.Font = lblPnrCaption.Font;
                }
                // The agent labels copy LblUser.ForeColor, its plain text color, not the crimson
                // LinkColor assigned earlier.
                lblAgentName.ForeColor = LblUser.ForeColor;
                lblAgentBalance.ForeColor = lblAgentName.ForeColor;
                lblAgentLimit.ForeColor = lblAgentName.ForeColor;
                lblAgentCode.ForeColor = lblAgentName.ForeColor;
                lblAgentType.ForeColor = lblAgentName.ForeColor;
                // The PNR buttons copy btnClear's colors and font, so their look depends on the
                // theme branch that set btnClear. lblAgentBalance is then styled like a button,
                // replacing the LblUser-based color it was just given.
                btnSearchPnr.BackColor = btnClear.BackColor;
                btnSearchPnr.ForeColor = btnClear.ForeColor;
                btnSearchPnr.Font = btnClear.Font;
                btnPnrCancel.BackColor = btnSearchPnr.BackColor;
                btnPnrCancel.ForeColor = btnSearchPnr.ForeColor;
                btnPnrCancel.Font = btnSearchPnr.Font;
                lblAgentBalance.BackColor = btnClear.BackColor;
                lblAgentBalance.ForeColor = btnClear.ForeColor;
                lblAgentBalance.Font = btnClear.Font;
                btnPnrPrint.BackColor = btnSearchPnr.BackColor;
                btnPnrPrint.ForeColor = btnSearchPnr.ForeColor;
                btnPnrPrint.Font = btnSearchPnr.Font;
                btnPnrSms.BackColor = btnSearchPnr.BackColor;
                btnPnrSms.ForeColor = btnSearchPnr.ForeColor;
                btnPnrSms.Font = btnSearchPnr.Font;
            }
            catch (Exception ex)
            {
                // The full exception text, prefixed with "ThemeSetting-", goes to
                // AppShared.SetErrorLog. Nothing is rethrown, so the caller gets no error and the
                // form keeps whatever colors were applied before the failure.
                AppShared.SetErrorLog("ThemeSetting-" + ex.ToString());
            }
        }
    }
}
