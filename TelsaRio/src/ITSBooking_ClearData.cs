/*
 * Resets the booking form to a fresh-entry state after a booking is saved or cleared. Most of the
 * values it writes come from per-branch settings read with AppShared.GetColumnValue on
 * SyteVel.BranchRow, where a nonzero integer means on. Colours are set on one reference control
 * per theme and then copied to the others. The other-charges group is emptied and rebuilt, and the
 * dependent refresh routines run in a fixed order near the end. Any exception stops all remaining
 * steps and is only logged.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.DataBase;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// oControl is read only in Add mode, where its Name is compared with StrInvoice to decide
        /// whether the sender fields survive the reset; a null oControl throws there and lands in
        /// the outer catch.
        /// </summary>
        void ClearData(Control oControl)
        {
            // One try wraps the whole body, so the first failing step leaves every later control
            // untouched and the form only partly reset.
            try
            {

                // Cached lookups from the previous booking are dropped so the handlers called
                // further down do not reuse them.
                ZipCode = null;
                locationData = null;
                strEmailAddress = "";
                // Each setting is read as an integer and any nonzero value counts as true:
                // AllowJourneyMasterCash 1 shows the group, and 0 hides it.
                gbxJourneyMaster.Visible = (AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowJourneyMasterCash").ToInt32() != 0 ? true : false);
                JourneyMasterInfo.JM_Phone1 = "";
                grpSenderDetails_Sub.Text = Properties.LanguageResources.strZero;
                // The same AllowSenderNameLock setting drives both this group and txtSenderName
                // below, so both lock or unlock together.
                grpSenderDetails_Sub.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSenderNameLock").ToInt32() == 0 ? false : true;
                this.Opr_BookingType = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.DefaultBookingTypeID").ToInt32();
                txtSenderName.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSenderNameLock").ToInt32() == 0 ? false : true;
                txtSenderMobile.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSenderMobileLock").ToInt32() == 0 ? false : true;
                txtAddress.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSenderAddressLock").ToInt32() == 0 ? false : true;
                // Mobile and address copy the name box colours, so changing these two reference
                // lines recolours all three boxes.
                txtSenderName.BackColor = Color.White;
                txtSenderMobile.BackColor = txtSenderName.BackColor;
                txtAddress.BackColor = txtSenderName.BackColor;
                txtSenderName.ForeColor = Color.Black;
                txtSenderMobile.ForeColor = txtSenderName.ForeColor;
                txtAddress.ForeColor = txtSenderName.ForeColor;
                
                // Weight-slab flags; IsFiveKg and IsFiveKgItem are both read from the same Is_5KG
                // setting and always end up equal here.
                IsVolumetric = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.DefaultIsVolumetricValue").ToInt32() == 0 ? false : true;
                IsFiveKg = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.Is_5KG").ToInt32() == 0 ? false : true;
                IsFiveKgItem = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.Is_5KG").ToInt32() == 0 ? false : true;
                IsTenKg = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.Is_10KG").ToInt32() == 0 ? false : true;
                IsTwentyFiveKg = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.Is_25KG").ToInt32() == 0 ? false : true;
                IsFortyKg = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.Is_40KG").ToInt32() == 0 ? false : true;
                // These flags are cleared first; IsCreditBooking is set again further down from
                // UsersSettings.IsCreditBooking, and that later value is the one kept.
                IsCreditBooking = false;
                IsQuickBooking = false;
                picBar.Image = Properties.Resources.SaveTicket;
                // The stored integer is cast straight to the WinForms BorderStyle enum, where 0 is
                // None, 1 is FixedSingle and 2 is Fixed3D.
                picBar.BorderStyle = (BorderStyle)(AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.BordStyle").ToInt32());
                // CurrentOperation decides further down whether the sender fields are wiped, so it
                // must be set before that check.
                CurrentOperation = (AppShared.TransactionType)(AppShared.GetColumnValue(SyteVel.BranchRow, "ITSCancellationChargesView.TransactionType").ToInt32());
                lblTitle.Text = Properties.LanguageResources.lbl_Booking;
                // The same UsersSettings.IsCreditBooking value pre-checks this box and, a few
                // lines on, sets IsCreditBooking.
                chk_ForJourneyMaster.Checked = AppShared.GetColumnValue(SyteVel.BranchRow, "UsersSettings.IsCreditBooking").ToInt32() == 0 ? false : true;
                cmb_ToBranchEws.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowBookingDestinationBranch").ToInt32() == 0 ? false : true;
                cmb_BottLayoutEws.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowBooking_BottomLayoutSetting").ToInt32() == 0 ? false : true;
                IsCreditBooking = AppShared.GetColumnValue(SyteVel.BranchRow, "UsersSettings.IsCreditBooking").ToInt32() == 0 ? false : true;
                Operations_BookingNo = "";
                Ruoting_BookingNo = "";
                // The source defaults to the branch's own BranchMasterID, and the destination
                // defaults to the branch's configured default.
                Opr_FromCity = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.BranchMasterID").ToInt32();
                Opr_Tobranch = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.DefaultDestinationBranchID").ToInt32();
                // The timer panel is placed at pixel coordinates taken from the AwbTimer_X and
                // AwbTimer_Y settings, relative to its parent.
                pnlAwbTimer.Location = new Point(AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AwbTimer_X").ToInt32(), AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AwbTimer_Y").ToInt32());
                gbxRouteDetails.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowRouteBookingGroup").ToInt32() == 0 ? false : true;
                IsAutoPaymentType = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsAutoPaymentType").ToInt32() == 0 ? false : true;
                // Core groups are always made visible, while the optional groups below depend on
                // their IsShow settings.
                pnl_ComPROCommodityList.Visible = true;
                pnl_CommodityList.Visible = true;
                gbxHomeDelivery.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowHomeDeliveryGroup").ToInt32() == 0 ? false : true;
                gbReval.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowRevalidationGroup").ToInt32() == 0 ? false : true;
                gropHOC.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowHOCGroup").ToInt32() == 0 ? false : true;
                gbxParticularInformation.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowParticularInformationGroup").ToInt32() == 0 ? false : true;
                gbxInvoiceDetails.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowInvoiceDetailsGroup").ToInt32() == 0 ? false : true;
                gbxEwayBill.Visible = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsShowEwayBillDetailsGroup").ToInt32() == 0 ? false : true;
                gbxPaymentDetails.Visible = true;
                gbxPickupDetails.Visible = true;
                gbxDimensionDetails.Visible = true;
                gbxCommodityDetails.Visible = true;
                gbxDeliveryDetails.Visible = true;
                gbxChargeDetails.Visible = true;
                gbxReturnDetails.Visible = true;
                gbxBarcodeDetails.Visible = true;
                gbxRemarksDetails.Visible = true;
                gropHOC.Enabled = true;
                // Sender and receiver GSTIN boxes are enabled only when IsMandatoryGstinNoBksng is
                // nonzero, and both follow that one setting.
                txtGSTINNo.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsMandatoryGstinNoBksng").ToInt32() == 0 ? false : true;
                gbxOtherCharges.Enabled = true;
                txtReceiverGSTINNo.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsMandatoryGstinNoBksng").ToInt32() == 0 ? false : true;
                // NORMAL_THEME uses black text on gbxPROCourier's back colour, and HIGH_CONTRAST
                // or Compact use wheat on black. Any other theme ID leaves
                // gbRouteAndBookingDetails unchanged, and the lines below copy whatever colours it
                // already holds.
                if (SyteVel.ThemeID == (int)ThemeID.NORMAL_THEME)
                {
                    gbRouteAndBookingDetails.ForeColor = Color.Black;
                    gbRouteAndBookingDetails.BackColor = gbxPROCourier.BackColor;
                }
                else if (SyteVel.ThemeID == (int)ThemeID.HIGH_CONTRAST || SyteVel.ThemeID == (int)ThemeID.Compact)
                {
                    gbRouteAndBookingDetails.ForeColor = Color.Wheat;
                    gbRouteAndBookingDetails.BackColor = Color.Black;
                }
                // Colours spread from gbRouteAndBookingDetails. The star labels copy from
                // gbxRecieverDetails, so that group must be assigned before them.
                gbxSenderDetails.ForeColor = gbRouteAndBookingDetails.ForeColor;
                gbxComPROQueu.ForeColor = gbRouteAndBookingDetails.ForeColor;
                txtFromStateName.ForeColor = gbRouteAndBookingDetails.ForeColor;
                txtToStateName.ForeColor = gbRouteAndBookingDetails.ForeColor;
                lblExpectedDelDate.ForeColor = gbRouteAndBookingDetails.ForeColor;
                gbxRecieverDetails.ForeColor = gbRouteAndBookingDetails.ForeColor;
                lblStarSender.ForeColor = gbxRecieverDetails.ForeColor;
                lblStarReciever.ForeColor = gbxRecieverDetails.ForeColor;
                lblStarMobileReciever.ForeColor = gbxRecieverDetails.ForeColor;
                lblStarName.ForeColor = gbxRecieverDetails.ForeColor;
                gbxSenderDetails.BackColor = gbRouteAndBookingDetails.BackColor;
                gbxComPROQueu.BackColor = gbRouteAndBookingDetails.BackColor;
                txtFromStateName.BackColor = gbRouteAndBookingDetails.BackColor;
                txtToStateName.BackColor = gbRouteAndBookingDetails.BackColor;
                lblExpectedDelDate.BackColor = gbRouteAndBookingDetails.BackColor;
                gbxRecieverDetails.BackColor = gbRouteAndBookingDetails.BackColor;
                lblStarSender.BackColor = gbxRecieverDetails.BackColor;
                lblStarReciever.BackColor = gbxRecieverDetails.BackColor;
                lblStarMobileReciever.BackColor = gbxRecieverDetails.BackColor;
                lblStarName.BackColor = gbxRecieverDetails.BackColor;
                txtError.ForeColor = Color.Red;
                // Children are disposed from the last index down, because disposing a control
                // removes it from its parent's Controls. A forward loop would skip every other
                // item.
                for (int i = gbxOtherCharges.Controls.Count - 1; i >= 0; i--)
                    gbxOtherCharges.Controls[i].Dispose();
                // The group is empty before OtherChargCollectedFromAwblHeader runs, so whatever
                // that call adds starts from nothing and does not pile up across resets.
                gbxOtherCharges.Controls.Clear(); // #02
                OtherChargCollectedFromAwblHeader(SyteVel.IsCollectedFromAwblHeaderForOC); //#02
                // Both auto-save flags are passed as booleans, where nonzero means true.
                SetEnableDisabel(AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsAutoSaveBooking").ToInt32() != 0, AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsAutoSaveBookingAfterReset").ToInt32() != 0);
                NormailNameON(AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.IsAutoNormal").ToInt32() != 0);
                ContolType = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.ContolType").ToInt32();
                PanControlType = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.PanControlType").ToInt32();
                // Text fields return to their defaults, some empty and some set to localized
                // resource strings, such as zero, a star, or the Non Packed, Paid and Company
                // labels.
                StrBookingType = "";
                txtBookingNumber.Text = "";
                cmb_ToBranchEws.Text = Properties.LanguageResources.strZero;
                gbRouteAndBookingDetails.Text = Properties.LanguageResources.strZero;
                gbxSenderDetails.Text = Properties.LanguageResources.strZero;
                gbxComPROQueu.Text = Properties.LanguageResources.strZero;
                txtFromStateName.Text = Properties.LanguageResources.strZero;
                txtToStateName.Text = Properties.LanguageResources.strZero;
                lblExpectedDelDate.Text = Properties.LanguageResources.strZero;
                lblStarSender.Text = Properties.LanguageResources.StrStar;
                gbxRecieverDetails.Text = Properties.LanguageResources.StrStar;
                lblStarReciever.Text = Properties.LanguageResources.StrStar;
                lblStarMobileReciever.Text = Properties.LanguageResources.StrStar;
                lblStarName.Text = Properties.LanguageResources.StrStar;
                txtGrossWeight.Text = Properties.LanguageResources.strZero;
                // The Tag of the sender and address star labels holds the StrMandatory text, while
                // the receiver stars hold the star string.
                lblStarSender.Tag = Properties.LanguageResources.StrMandatory;
                lblStarReciever.Tag = Properties.LanguageResources.StrStar;
                lblStarMobileReciever.Tag = Properties.LanguageResources.StrStar;
                lblStarAddress.Tag = Properties.LanguageResources.StrMandatory;
                txtDFNo.Text = "";
                txtPacking.Text = Properties.LanguageResources.StrNonPacked;
                StrReferenceNumber = "";
                txtHomeDeliveryCharges.Text = "";
                txt_comPROWaybillNO.Text = Properties.LanguageResources.strWaybill;
                txtChequeIssueDate.Text = "";
                txtDFNo.Text = "";
                txtPickupAddress.Text = "";
                txtPickupAddress.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowPickupAddress").ToInt32() == 0 ? false : true;
                txtServiceTaxPaidBy.Text = Properties.LanguageResources.StrCompany;
                txtPaidBooking.Text = Properties.LanguageResources.StrPaid;
                txtPickupAddress.Text = "";
                lbl_HCByCompany.Text = Properties.LanguageResources.StrByCompany;
                txtCC_Charges.Text = "";
                txtPickUP_CNTC.Text = Properties.LanguageResources.strZero;
                txtVolumeric.Text = Properties.LanguageResources.strZero;
                StrBookingType = "";
                txtBookingNumber.Text = "";
                txt_invoiceNo.Text = "";
                strInvoiceMessage = "";
                // Sender fields are wiped only in Add mode and only when oControl's name is not
                // StrInvoice, so a reset triggered from the invoice control keeps the sender
                // details. The enum values are compared as integers.
                if ((int)CurrentOperation == (int)AppShared.TransactionType.Add)
                {
                    if (oControl.Name.ToString() != Properties.LanguageResources.StrInvoice)
                    {
                        txtSenderMobile.Text = "";
                        txtAddress.Text = "";
                        // The sender name Tag is reset to the StrSelectState resource string along
                        // with the text fields.
                        txtSenderName.Tag = Properties.LanguageResources.StrSelectState;
                        txtError.Text = "";
                        txtEmailAddress.Text = "";
                        txtSenderName.Text = "";
                    }
                }
                // Route and type pickers are enabled or locked per branch through their Allow
                // settings.
                cmbFromCity.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSourceCity").ToInt32() == 0 ? false : true;
                cmbToCity.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowDestinationCity").ToInt32() == 0 ? false : true;
                cmbBookingType.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowBookingType").ToInt32() == 0 ? false : true;
                cmbTransportMode.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowTransportMode").ToInt32() == 0 ? false : true;
                lbl_GST_Registration_NO.Text = "";
                cmbCityHdc.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowHomeDeliveryCity").ToInt32() == 0 ? false : true;
                cmbReceiverState.Enabled = true;
                txtPacking.Enabled = true;
                txtChequeIssueDate.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowBookingChequeNoReadOnly").ToInt32() == 0 ? false : true;
                cmbDlvy_ReceiverCity.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowHomeDeliveryReceiverCity").ToInt32() == 0 ? false : true;
                cmbServiceType.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowServiceType").ToInt32() == 0 ? false : true;
                cmbBranchName.Enabled = true;
                cmbBranchUser.Enabled = true;
                txtDFNo.ReadOnly = false;
                // The country is chosen by matching the CountryMasterID setting as a string
                // against the combo's values.
                cmbCountry.SelectedValue = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.CountryMasterID").ToString();
                txtChequeIssueDate.ReadOnly = false;
                txtSenderName.ReadOnly = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowSenderNameLock").ToInt32() == 0 ? false : true;
                txtCC_Charges.Enabled = true;
                cmb_ToBranchEws.ReadOnly = false;
                cmb_ToBranchEws.BackColor = cmb_RouteTimeCount.BackColor;
                cmb_ToBranchEws.ForeColor = Color.Black;
                DenominationData = null;
                cmbPaymentType.Enabled = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.AllowPaymentType").ToInt32() == 0 ? false : true;
                // Only these three themes set cmbFromCity's back colour. The nine controls below
                // copy it, so under any other theme they take whatever cmbFromCity already had.
                if (SyteVel.ThemeID == (int)ThemeID.NORMAL_THEME)
                {
                    cmbFromCity.BackColor = Color.White;
                }
                else if (SyteVel.ThemeID == (int)ThemeID.HIGH_CONTRAST)
                {
                    cmbFromCity.BackColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode("#000000");
                }
                else if (SyteVel.ThemeID == (int)ThemeID.Compact)
                {
                    cmbFromCity.BackColor = TelsaRio.DataBase.ITSGeneral.Hexa_ColorCode("#000000");
                }
                cmbToCity.BackColor = cmbFromCity.BackColor;
                cmbBookingType.BackColor = cmbFromCity.BackColor;
                cmbCityHdc.BackColor = cmbFromCity.BackColor;
                cmbReceiverState.BackColor = cmbFromCity.BackColor;
                txtPacking.BackColor = cmbFromCity.BackColor;
                txtChequeIssueDate.BackColor = cmbFromCity.BackColor;
                cmbBranchName.BackColor = cmbFromCity.BackColor;
                cmbBranchUser.BackColor = cmbFromCity.BackColor;
                txtDFNo.BackColor = cmbFromCity.BackColor;
                // UsersSettings.TransactionTypeID is used as a list position, not an ID. A value
                // below -1 or at or past the item count makes the ComboBox throw, which ends the
                // reset through the outer catch.
                cmbBookingType.SelectedIndex = AppShared.GetColumnValue(SyteVel.BranchRow, "UsersSettings.TransactionTypeID").ToInt32();
                cmbCountry.SelectedValue = AppShared.GetColumnValue(SyteVel.BranchRow, "BranchSettings.CountryMasterID").ToString();
                // AWB search, notification and operation filters go back to self search, no email
                // or SMS, and all operations.
                AwbSearchBy = AppShared.SearchBy.Self_Search;
                AwbEmailSms = AppShared.EmailSms.None;
                AwbOperationType = AppShared.OperationType.All;
                // Starting a WinForms Timer that is already running only keeps it enabled, so
                // repeated resets do not stack timers.
                tmrTime.Start();
                // Both city combos are rebound from their cached tables.
                m_SetComboBox(FromCityData);
                m_SetComboBox(ToCityData);
                QualityCheckBox.Visible = SyteVel.IsShowQualityCheck;
                QualityCheckBox.Text = Properties.LanguageResources.strQulityCheckbox;
                // If the booking type source is not a DataTable, the cast gives null and reading
                // Rows throws into the outer catch.
                System.Data.DataTable cmbTypeDataTable = cmbBookingType.DataSource as System.Data.DataTable;
                // The loop looks for a row whose TransactionTypeID equals
                // SyteVel.DefaultBookingType and sets SelectedValue only on a match. With a
                // default of 3 and rows 1, 2 and 3, it stops at the third row. With no match, the
                // index chosen above stays in place.
                for (int i = 0; i < cmbTypeDataTable.Rows.Count; i++)
                {
                    if (AppShared.ConvertToInt32(cmbTypeDataTable.Rows[i]["TransactionTypeID"]) == SyteVel.DefaultBookingType)
                    {
                        cmbBookingType.SelectedValue = SyteVel.DefaultBookingType;
                        break;
                    }
                }
                // The flag is cleared and the handler is called directly, because
                // SelectionChangeCommitted fires only on user changes, not on the programmatic
                // selection above.
                IsChkBoxClickedOnBookingType = false;
                cmbBookingType_SelectionChangeCommitted(cmbBookingType, new EventArgs());
                // The dependent refreshes run after the booking type is settled: commit criteria,
                // pickup conditions, agent name, transit count, then the transit lookup for the
                // delivery city.
                CheckBookingCommitCriteria(SyteVel.IsAutoPickupBooking);
                PickUpCondi();
                Get_AgentName();
                BookingTransitTimeCount();
                // The selected delivery city is converted to an integer before it is passed to
                // callTransit.
                callTransit(AppShared.ConvertToInt32(cmbDlvy_ReceiverCity.SelectedValue));
                ClearComboData();
                // Setting index 0 requires the remarks combo to hold at least one item; otherwise
                // it throws into the outer catch.
                cmbRemarksType.SelectedIndex = 0;
                ddPickupCityName = null;
                // The booked-by label shows only when SyteVel.IsOnline is true.
                lblBookedByModeName.Visible = SyteVel.IsOnline;
                // Only text boxes whose Tag reads "Volumetric Length" are cleared. SafeString is
                // applied to the Tag before the comparison.
                foreach (Control control in pnl_CommodityList.Controls)
                {
                    // A try around each control means one failing control does not stop the rest
                    // of the panel from being cleared.
                    try
                    {
                        if (control is TextBox)
                        {
                            if (AppShared.SafeString((control as TextBox).Tag) == "Volumetric Length")
                            {
                                control.Text = "";
                            }
                        }
                    }
                    catch { }
                }
                // The same clearing is repeated for the second commodity panel.
                foreach (Control control in pnl_ComPROCommodityList.Controls)
                {
                    try
                    {
                        if (control is TextBox)
                        {
                            if (AppShared.SafeString((control as TextBox).Tag) == "Volumetric Length")
                            {
                                control.Text = "";
                            }
                        }
                    }
                    catch { }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the method prefix and the full exception text. Nothing is
                // rethrown, so the caller cannot tell that the reset stopped part way.
                AppShared.SetErrorLog("ITSBooking.ClearData(): " + ex.ToString());
            }
        }
    }
}
