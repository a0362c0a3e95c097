/*
 * Resets the booking form to a fresh state for the next ticket. A single method clears the
 * per-ticket fields and text boxes, then reapplies agent and general settings through
 * AppShared.DefaultValue to decide which controls are visible, enabled or read-only. It also
 * applies theme colours and restores the default selections. It then calls other form methods to
 * reload cities, route times, agent branches, fare data and user rights. Any exception stops the
 * reset where it happened and is written to the error log instead of being raised to the caller.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.DataBase;
using System.Data.SqlClient;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing.Imaging;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Converters;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Every step runs inside one try block. If a step throws, the steps after it are skipped,
        /// so the form can be left only partly reset. Later steps read values set by earlier ones:
        /// TransactionType, the theme colours, the booking type selection and the agent branch.
        /// Keep the order when adding or moving lines.
        /// </summary>
        private void ClearControlData()
        {
            try
            {
                // Drops the references to the previous ticket so that no later step or handler can
                // reuse the last booking's data.
                TicketData = null;
                objTicketInfo = null;
                m_gender = "";
                lblCancelTicket.Visible = false;
                txtJourneyCancelTicketNo.JM_Phone1 = "";

                // The read-only flags on the next lines come from agent or general settings rather
                // than fixed values, so which fields can be edited depends on configuration.
                txtSMSCancelRequestNo.Text = AppShared.SMS_CANCEL_REQUEST;
                txtSMSCancelRequestNo.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.HideBtnNotAllowCancel);
                m_PaymentModeID = AppShared.ConvertToInt32(AppShared.AgentInfoSetting.UseAlwaysCardPaymentYes);
                txtGSTPAN.ReadOnly = AppShared.DefaultValue(AppShared.GeneralInfoSetting.HideReferenceNoSearchWindow);
                cmbHotel.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.DisableHotelName);
                cmbGSTState.ReadOnly = AppShared.DefaultValue(AppShared.GeneralInfoSetting.HideCitySearchWindow);
                // cmbHotel and cmbGSTState copy their colours from txtGSTPAN, so txtGSTPAN has to
                // be coloured first. Changing its colour here changes all three.
                txtGSTPAN.BackColor = Color.White;
                cmbHotel.BackColor = txtGSTPAN.BackColor;
                cmbGSTState.BackColor = txtGSTPAN.BackColor;
                txtGSTPAN.ForeColor = Color.Black;
                cmbHotel.ForeColor = txtGSTPAN.ForeColor;
                cmbGSTState.ForeColor = txtGSTPAN.ForeColor;
                m_IsClearAfterPrint = AppShared.DefaultValue(AppShared.GeneralInfoSetting.ClearAfterFinishEx);
                m_IsPrint = AppShared.DefaultValue(AppShared.GeneralInfoSetting.PrintAfterGenerateEx);
                m_IsEmail = AppShared.DefaultValue(AppShared.GeneralInfoSetting.EmailAfterGenerateEx);
                m_IsSMS = AppShared.DefaultValue(AppShared.GeneralInfoSetting.SMSAfterGenerateEx);

                m_IsSMS = AppShared.DefaultValue(AppShared.GeneralInfoSetting.IsSMS);
                m_IsCardPayment = AppShared.DefaultValue(AppShared.AgentInfoSetting.UseAlwaysCardPaymentYes);
                m_IsAmountPay = AppShared.DefaultValue(AppShared.GeneralInfoSetting.AmountPayEx);
                m_IsPrintPrintPaper = AppShared.DefaultValue(AppShared.GeneralInfoSetting.IsPrintPrintPaper);
                lblSaveTicket.Image = Properties.Resources.SaveTicket;
                // The setting is stored as an integer and cast straight to the WinForms
                // BorderStyle enum, so its value has to match one of that enum's members.
                lblSaveTicket.BorderStyle = (BorderStyle)AppShared.AgentInfoSetting.BtnSaveControlEx;

                // TransactionType is read from settings here and checked later, before the last
                // From city is restored. This line must stay ahead of that check.
                TransactionType = (AppShared.TransactionType)AppShared.AgentInfoSetting.TransactionTypeEx;
                lblTransType.Text = AppShared.SMS_BOOKED;
                chkAllowSeatRenewal.Checked = AppShared.DefaultValue(AppShared.AgentInfoSetting.IsAllowSeatRenewalYes);
                txtFare.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkBlockRenewalTimeIsChecked);
                lblMinute.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblMinuteIsEnabled);
                m_IsAmountPay = AppShared.DefaultValue(AppShared.AgentInfoSetting.UseAlwaysCardPaymentYes);
                m_SeatNo = "";
                m_SeatNos = "";
                // Both timestamps start from the application's shared GlobalDateTime, passed
                // through SafeDate, rather than from the local clock.
                m_CreateDatetime = AppShared.SafeDate(AppShared.GlobalDateTime);
                m_BoardingTime = AppShared.SafeDate(AppShared.GlobalDateTime);
                // The message label is placed at X/Y coordinates taken from agent settings, so its
                // position is set by configuration and not by the designer layout.
                lblMessage.Location = new Point(AppShared.AgentInfoSetting.LblMessageLocationX, AppShared.AgentInfoSetting.LblMessageLocationY);
                lblCorrection.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblCorrectionIsVisibleEx);
                m_IsCardPayment = AppShared.DefaultValue(AppShared.AgentInfoSetting.UseAlwaysCardPaymentYes);
                grpSeatDetail.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblPostedSeatIsVisible);
                grpJourney.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblPreviousBookingIsVisible);
                lblPrint.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblPrintIsVisible);
                lblNextSeatBooking.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblNextSeatBooking);
                lblFinalBooking.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblFinalBooking);
                lblSendTicket.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblSendTicketIsVisible);
                lblEMailSMS.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblEMailSMSIsVisible);
                lblSearch.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblSearchIsVisible);
                lblCancel.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblCancelIsVisible);
                lblNotAllowCancel.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblNotAllowCancelIsVisible);
                btnSaveAsTicket.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.BtnSaveAsTicketIsVisible);
                chkWaybill.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkWaybillIsVisible);
                lblAllowSeatRenewal.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkAllowSeatRenewalIsVisible);
                chkBlockRenewalTime.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkBlockRenewalTimeIsVisible);
                txtBlockRenewalTime.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtBlockRenewalTimeIsVisible);
                lblRenewalMinute.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblMinuteIsVisible);
                btnSendReportMail.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.BtnSendReportMailIsVisible);
                chkCardPayment.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkCardPaymentIsVisible);
                lblFinalBooking.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblEMailSMSIsEnabled);
                chkTopSheet.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkTopSheetIsEnabled);
                pnlChild.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkLogSheetIsEnabled);
                chkBookingSeatList.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkBookingSeatListIsEnabled);
                txtSelectedSeats.Text = "";
                txtSelectedSeats.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtSelectedSeatsShowInBookingEx);

                // Only the three named themes change txtPrintPaper's colours. Under any other
                // theme it keeps its current colours, and the buttons below copy those.
                if (SyteVel.ThemeID == typeTheme.Modern_Theme)
                {
                    txtPrintPaper.ForeColor = Color.Black;
                    txtPrintPaper.BackColor = pnlBusSeat.BackColor;
                }
                else if (SyteVel.ThemeID == typeTheme.Black_Theme || SyteVel.ThemeID == typeTheme.White_Theme)
                {
                    txtPrintPaper.ForeColor = Color.Wheat;
                    txtPrintPaper.BackColor = Color.Black;
                }
                // All toolbar buttons take their colours from txtPrintPaper, which was just
                // themed. btnDepartStatus, btnCallCenterMob, btnInFormation and btnTariffRule copy
                // btnHotelBooking instead. btnHotelBooking must therefore get its colours before
                // those four lines run.
                btnEdit.ForeColor = txtPrintPaper.ForeColor;
                btnPrint.ForeColor = txtPrintPaper.ForeColor;
                btnViewSetting.ForeColor = txtPrintPaper.ForeColor;
                btnPrintSetting.ForeColor = txtPrintPaper.ForeColor;
                btnNotes.ForeColor = txtPrintPaper.ForeColor;
                btnHotelBooking.ForeColor = txtPrintPaper.ForeColor;
                btnDepartStatus.ForeColor = btnHotelBooking.ForeColor;
                btnCallCenterMob.ForeColor = btnHotelBooking.ForeColor;
                btnInFormation.ForeColor = btnHotelBooking.ForeColor;
                btnTariffRule.ForeColor = btnHotelBooking.ForeColor;
                btnEdit.BackColor = txtPrintPaper.BackColor;
                btnPrint.BackColor = txtPrintPaper.BackColor;
                btnViewSetting.BackColor = txtPrintPaper.BackColor;
                btnPrintSetting.BackColor = txtPrintPaper.BackColor;
                btnNotes.BackColor = txtPrintPaper.BackColor;
                btnHotelBooking.BackColor = txtPrintPaper.BackColor;
                btnDepartStatus.BackColor = btnHotelBooking.BackColor;
                btnCallCenterMob.BackColor = btnHotelBooking.BackColor;
                btnTariffRule.BackColor = btnHotelBooking.BackColor;
                btnInFormation.BackColor = btnHotelBooking.BackColor;

                lblTotFare.ForeColor = Color.Red;
                // Removes whatever the previous booking put in the child panel. The next calls
                // then size the panel and set it up again from settings.
                pnlChild.Controls.Clear();

                // Event handlers are called directly with setting values instead of through UI
                // events, so the panel's size, child type and font follow configuration on every
                // reset.
                pnlChild_SizeChanged(AppShared.DefaultValue(AppShared.AgentInfoSetting.pnlChildSize));

                // ChildType1IsVisible is passed as both arguments.
                ChildType1_SelectedIndexChanged(AppShared.DefaultValue(AppShared.AgentInfoSetting.ChildType1IsVisible), AppShared.DefaultValue(AppShared.AgentInfoSetting.ChildType1IsVisible));
                FontChildPanel(AppShared.DefaultValue(AppShared.AgentInfoSetting.IsFontChildPanel));
                // Clearing the temporary and previous transaction IDs and the temporary reference
                // number means the next save starts a new transaction instead of continuing the
                // last one.
                m_TempTransID = 0;
                m_PreviousTransID = 0;
                m_TempRefNo = "";
                txtTempRefNo.Text = "";
                chkDiscount.Checked = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkDiscountIsChecked);
                ucGSTDetail.GST_TransType = AppShared.ConvertToInt32(AppShared.AgentInfoSetting.GSTTransType);
                // Many captions and texts are set from AppShared message constants rather than
                // cleared. Those fields show the constants' text after a reset, not an empty
                // string.
                txtFare.Text = AppShared.SMS_CANCEL_REQUEST;
                txtPrintPaper.Text = AppShared.SMS_PRINT_PREVIEW;
                btnEdit.Text = AppShared.SMS_CANCEL_REQUEST;
                btnPrint.Text = AppShared.SMS_CANCEL_REQUEST;
                btnViewSetting.Text = AppShared.SMS_CANCEL_REQUEST;
                btnPrintSetting.Text = AppShared.SMS_CANCEL_REQUEST;
                btnNotes.Text = AppShared.SMS_CANCEL_REQUEST;
                btnDepartStatus.Text = AppShared.SMS_BUTTON_TEXT;
                btnHotelBooking.Text = AppShared.SMS_BUTTON_TEXT;
                btnCallCenterMob.Text = AppShared.SMS_BUTTON_TEXT;
                btnInFormation.Text = AppShared.SMS_BUTTON_TEXT;
                btnTariffRule.Text = AppShared.SMS_BUTTON_TEXT;
                btnSearch.Text = AppShared.SMS_CANCEL_REQUEST;
                // The Tag values set here hold AppShared constants rather than labels.
                // btnDepartStatus and btnRouteMap get SMS_BUTTON_TAG, while btnCallCenterMob and
                // btnInFormation get SMS_BUTTON_TEXT.
                btnDepartStatus.Tag = AppShared.SMS_BUTTON_TAG;
                btnCallCenterMob.Tag = AppShared.SMS_BUTTON_TEXT;
                btnInFormation.Tag = AppShared.SMS_BUTTON_TEXT;
                btnRouteMap.Tag = AppShared.SMS_BUTTON_TAG;
                txtGSTName.Text = "";
                cmbExtraChg.Text = AppShared.SMS_EXTRA_CHARGES;
                m_CreateTime = "";
                txtBookingNo.Text = "";
                lblRecord.Text = AppShared.SMS_REFRESH;
                txtExtraChg.Text = "";
                txtGSTName.Text = "";
                txtSearchIDValue.Text = "";
                txtSearchIDValue.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtSearchIDValueEnabled);
                txtFrom.Text = AppShared.SMS_FROM;
                txtSeatNo.Text = AppShared.SMS_CUSTOMERSEATNO;
                txtSearchIDValue.Text = "";
                lblSeatStatus.Text = AppShared.SMS_SEAT_STATUS;
                txtDiscount.Text = "";
                cmbHotel.Text = "";
                cmbGSTState.Text = "";
                txtGSTPAN.Tag = AppShared.SMS_GSTPAN_TAG;
                lblTotFare.Text = "";
                txtEmailAddress.Text = "";
                lblFromCity.Text = AppShared.SMS_CANCEL_REQUEST;
                lblToCity.Text = AppShared.SMS_CANCEL_REQUEST;
                m_TempRefNo = "";
                txtGSTPAN.Text = "";
                txtTempRefNo.Text = "";
                txtCancelTicketNo.Text = "";
                m_BookingNo = "";
                txtRemarks.Text = "";

                // From here, enabled, visible and read-only states for the city, branch, remarks,
                // extra-charge and GST controls all come from agent settings. A control with no
                // such setting keeps the state it had before the reset.
                chkExtraCharges.Checked = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkExtraChargesIsChecked);
                cmbFromCity.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbFromCityIsEnabled);
                cmbToCity.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbToCityIsEnabled);
                cmbBookingType.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbBookingTypeIsEnabled);
                pnlExtraCharges.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.PnlExtraChargesIsVisible);
                picSalesQuery.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.PicSalesQueryIsEnabled);
                txtRemarks.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtRemarksIsEnabled);
                txtCCREmailAddress.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtCCREmailAddressIsEnabled);
                txtSpecialRemarks.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtSpecialRemarksIsEnabled);
                cmbExtraChg.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbExtraChgIsEnabled);
                txtExtraChg.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtExtraChgIsReadOnly);
                cmbAgentBranch.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbAgentBranchIsEnabled);
                picSummaryReport.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.PicSummaryReportIsEnabled);
                cmbBranchName.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbBranchNameIsEnabled);
                cmbBranchUser.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbBranchUserIsEnabled);
                txtGSTName.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtGSTNameIsReadOnly);
                // SelectedValue is given the setting converted to a string. This matches the
                // combo's value member only if that member compares equal as a string.
                cmbSalesType.SelectedValue = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbSalesTypeValue).ToString();
                picPrintSetting.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.PicPrintSettingIsEnabled);
                txtExtraChg.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtExtraChgIsReadOnly);
                txtGSTPAN.ReadOnly = AppShared.DefaultValue(AppShared.GeneralInfoSetting.HideReferenceNoSearchWindow);
                txtDiscount.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtDiscountIsEnabled);

                // txtFare borrows cmb_RouteTimeCount's background colour, so its colour follows
                // whatever colour that combo already has.
                txtFare.ReadOnly = AppShared.DefaultValue(AppShared.AgentInfoSetting.TxtFareIsReadOnlyEx);
                txtFare.BackColor = cmb_RouteTimeCount.BackColor;
                txtFare.ForeColor = Color.Black;
                AdditionalFareList = null; //To importing additional fare if multiple seat selected in with in same segment
                btnApprovalFare.Enabled = AppShared.DefaultValue(AppShared.AgentInfoSetting.BtnApprovalFareIsEnabled);

                // Picks the background colour for cmbFromCity by theme. Black and White themes use
                // the same hex colour, which ITSGeneral.Hexa_ColorCode converts. Under any other
                // theme the combo keeps its current colour.
                if (SyteVel.ThemeID == typeTheme.Modern_Theme)
                {
                    cmbFromCity.BackColor = Color.White;
                }
                else if (SyteVel.ThemeID == typeTheme.Black_Theme)
                {
                    cmbFromCity.BackColor = ITSGeneral.Hexa_ColorCode("#0076a5");
                }
                else if (SyteVel.ThemeID == typeTheme.White_Theme)
                {
                    cmbFromCity.BackColor = ITSGeneral.Hexa_ColorCode("#0076a5");
                }
                // The other input controls copy cmbFromCity's background, so the theme choice
                // above is applied to all of them at once.
                cmbToCity.BackColor = cmbFromCity.BackColor;
                cmbBookingType.BackColor = cmbFromCity.BackColor;
                txtCCREmailAddress.BackColor = cmbFromCity.BackColor;
                txtSpecialRemarks.BackColor = cmbFromCity.BackColor;
                cmbExtraChg.BackColor = cmbFromCity.BackColor;
                txtExtraChg.BackColor = cmbFromCity.BackColor;
                cmbBranchName.BackColor = cmbFromCity.BackColor;
                cmbBranchUser.BackColor = cmbFromCity.BackColor;
                txtGSTName.BackColor = cmbFromCity.BackColor;
                // The last used From city is restored only for reservations. For other transaction
                // types the combo keeps whatever selection it has.
                if (TransactionType == AppShared.TransactionType.Reservation)
                {
                    cmbFromCity.SelectedValue = LastFromId;
                }
                // The booking type index set from settings is only a starting point. The loop
                // below can replace it with the program-wide default booking type.
                cmbBookingType.SelectedIndex = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbBookingTypeIndex);
                cmbSalesType.SelectedValue = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbSalesTypeValue).ToString();
                // The search mode, e-mail/SMS mode and operation type are stored as numbers in
                // settings and cast to AppShared enums, so each stored number must be a defined
                // member.
                m_SearchBy = (AppShared.SearchBy)AppShared.DefaultValue(AppShared.AgentInfoSetting.SearchByType);
                m_IsSendMail = (AppShared.EmailSms)AppShared.DefaultValue(AppShared.AgentInfoSetting.EmailSmsType);
                m_OperationType = (AppShared.OperationType)AppShared.DefaultValue(AppShared.AgentInfoSetting.OperationTypeEx);
                // Starts the timer that updates the date and time. It is started again on every
                // reset.
                tmrChangeDateTime.Start();

                // Fills both the From and To combos with cities through the same helper.
                AddCityInCombo(cmbFrom);
                AddCityInCombo(cmbTo);
                lblOverbook.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.LblBookingOverbook);
                lblOverbook.Text = AppShared.OVERBOOK_NAME;
                // The cast yields null if the combo is not bound to a DataTable. Reading Rows
                // would then throw, and the outer catch would skip every step after this one.
                DataTable USERTBL = cmbBookingType.DataSource as DataTable;
                for (int i = 0; i <= USERTBL.Rows.Count - 1; i++)
                {
                    // Stops at the first row whose BookingTypeID equals
                    // SyteVel.DefaultBookingType. For example, with a default of 2 and rows 1, 2,
                    // 3, the second row matches and SelectedValue becomes 2. If no row matches,
                    // the settings-based index stays selected.
                    if (AppShared.ConvertToInt32(USERTBL.Rows[i]["BookingTypeID"]) == SyteVel.DefaultBookingType)
                    {
                        cmbBookingType.SelectedValue = SyteVel.DefaultBookingType;
                        break;
                    }
                }
                PrepairDisplayRecord = AppShared.DefaultValue(AppShared.AgentInfoSetting.PrepairDisplayRecord);

                // Calls the booking type handler directly because setting SelectedValue in code
                // may not raise the change event the way the reset needs. Controls that depend on
                // the booking type then follow the final selection made above.
                cmbBookingType_SelectedIndexChanged(cmbBookingType, new EventArgs());
                SelectCityByDepartAt(AppShared.DefaultValue(AppShared.AgentInfoSetting.SelectCityByDepartAt));
                ShowRouteTimeInCombo();
                Get_AgentName();
                // LoadAgentBranch has to run before the next line, because OpenTicketFareClient is
                // given the branch that cmbAgentBranch has selected after the load.
                LoadAgentBranch();
                OpenTicketFareClient(AppShared.ConvertToInt32(cmbAgentBranch.SelectedValue));
                GetUserRights();
                cmbRemarksType.SelectedIndex = AppShared.DefaultValue(AppShared.AgentInfoSetting.CmbRemarksTypeIndex);
                // Clears the form's cmbCity reference as part of the per-ticket state.
                cmbCity = null;
                ChkTaxInvoice.Visible = AppShared.DefaultValue(AppShared.AgentInfoSetting.ChkTaxInvoiceVisibleEx);
                // This flag is set on AppShared rather than on this form, so other code that reads
                // it sees the value restored here.
                AppShared.IsAmountModifyFromTotalFareChange = AppShared.DefaultValue(AppShared.AgentInfoSetting.IsAmountModifyFromTotalFareChangeEx);

                // Only text boxes whose Tag is the string "000" are cleared, so the Tag marks
                // which journey fields are reset. Other controls, and text boxes with any other
                // Tag, keep their text.
                foreach (Control ctl in grpJourney.Controls)
                {
                    // The empty catch keeps one failing control from stopping the loop. Any
                    // remaining controls in the group are still checked.
                    try
                    {
                        if (ctl is TextBox == true)
                        {
                            if (AppShared.SafeString((ctl as TextBox).Tag) == "000")
                            {
                                ctl.Text = "";
                            }
                        }
                    }
                    catch
                    {
                    }
                }

                // Applies the same "000" Tag rule to the seat detail group. Its own empty catch
                // again lets the loop go on past a failing control.
                foreach (Control ctl1 in grpSeatDetail.Controls)
                {
                    try
                    {
                        if (ctl1 is TextBox == true)
                        {
                            if (AppShared.SafeString((ctl1 as TextBox).Tag) == "000")
                            {
                                ctl1.Text = "";
                            }
                        }
                    }
                    catch
                    {
                    }

                }
            }
            catch (Exception ex)
            {
                // The whole exception, including its stack trace, is logged under a fixed prefix.
                // The method then returns normally, so callers cannot tell that the reset stopped
                // early.
                AppShared.SetErrorLog("Error ClearControlData : " + ex.ToString());
            }
        }
    }
}
