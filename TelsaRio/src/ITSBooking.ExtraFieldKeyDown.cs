/*
 * Keyboard handlers for the booking form's entry controls, each reacting to Escape or Enter by
 * moving focus to another control. Several check a mandatory field first, show an error with
 * ZalviRen.Show, select the field's text and focus it so the user can retype at once. Many
 * handlers set the shared bIgnoreprePaid flag before moving focus. SyteVel settings,
 * ITSCompanySetting, the booking mode and the booking type decide which path is taken and which
 * checks run. Pax-detail navigation goes through FocusNextPaxControl, using a control's index in
 * whichever pax panel is active.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Escape sets a single border on dgvDetails1, then calls the save handler directly,
        /// passing the grid as sender and a new empty EventArgs. Enter sets bIgnoreprePaid and
        /// moves to the pickup combo. The two key tests are separate ifs, but a KeyCode matches
        /// only one of them.
        /// </summary>
        private void showNetRateTextboxTimerCalculation_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                dgvDetails1.BorderStyle = BorderStyle.FixedSingle;
                btnSave_Click(dgvDetails1, new EventArgs());
            }

            if (e.KeyCode == Keys.Enter)
            {
                // The flag is set before Focus(), so Leave and Enter events raised by the focus
                // change already see it as true.
                bIgnoreprePaid = true;
                this.cmbPickUpPoint.Focus();
            }
        }

        /// <summary>
        /// Only Escape is handled here, sending focus to the phone box. Every other key is left to
        /// default handling.
        /// </summary>
        private void btnAutoRealeseTime_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.txtPhone.Focus();
            }
        }

        /// <summary>
        /// Escape goes back to the route time combo. Enter sets bIgnoreprePaid and goes on to the
        /// from-city combo.
        /// </summary>
        private void showRouteDurationRequired_1_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.cmb_RouteTimeCount.Focus();
            }
            if (e.KeyCode == Keys.Enter)
            {
                bIgnoreprePaid = true;
                this.cmbFromCity.Focus();
            }
        }

        private void trvRouteCities_KeyDown(object sender,
               System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.txtReferenceNo.Focus();
                // Selecting the whole text after focusing means the next keystroke replaces the
                // reference number rather than appending to it.
                this.txtReferenceNo.SelectionStart = 0;
                this.txtReferenceNo.SelectionLength = this.txtReferenceNo.Text.Length;
            }

            if (e.KeyCode == Keys.Enter)
            {
                this.cmbBookingType.Focus();
            }
        }

        /// <summary>
        /// Escape moves to the payment type combo. Enter focuses cmbBookingType, whatever control
        /// raised the event.
        /// </summary>
        private void cmbBookingTypes_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                cmbPaymentType.Focus();
            }
            if (e.KeyCode == Keys.Enter)
            {
                cmbBookingType.Focus();
            }
        }

        /// <summary>
        /// Enter runs two blocks in turn. The first checks the pickup point and, when PhoneRequired
        /// is set, the phone. The second chooses the next field from the booking mode and booking
        /// type. Each failed check returns early, so the second block runs only when every check
        /// passes.
        /// </summary>
        private void cmbPickUpPoint_KeyDown(object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                bIgnoreprePaid = true;
                // A selected value that converts to 0 counts as no pickup chosen. Focus then goes
                // to the phone box, not back to the pickup combo.
                if (AppShared.ConvertToInt32(cmbPickUpPoint.SelectedValue) == 0)
                {
                    ZalviRen.Show(CustomMessage.ERR_1PICKUP_BLANK, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                    txtPhone.SelectionStart = 0;
                    txtPhone.SelectionLength = txtPhone.Text.Length;
                    txtPhone.Focus();
                    return;
                }

                if (SyteVel.PhoneRequired == true)
                {
                    // With validation turned on, a non-blank phone with an invalid first character
                    // is rejected here. A blank phone goes on to the blank check.
                    if (txtPhone.Text.Trim().Length != 0 && SyteVel.PhoneValidationNeed == true && AppShared.CheckIsValiedFirstChar(txtPhone.Text.Trim().Substring(0, 1)) == false)
                    {
                        ZalviRen.Show(CustomMessage.ERR_PHONE_INVALID, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtPhone.SelectionStart = 0;
                        txtPhone.SelectionLength = txtPhone.Text.Length;
                        txtPhone.Focus();
                        return;
                    }

                    else if (txtPhone.Text.Trim() == "")
                    {
                        ZalviRen.Show(CustomMessage.ERR_PHONE_BLANK, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtPhone.SelectionStart = 0;
                        txtPhone.SelectionLength = txtPhone.Text.Length;
                        txtPhone.Focus();
                        return;
                    }

                    // This is reached only with non-blank trimmed text. It tests the first
                    // character of the untrimmed text whatever PhoneValidationNeed is set to, so
                    // with PhoneRequired on, the first-character rule always applies.
                    if (AppShared.CheckIsValiedFirstChar(txtPhone.Text.Substring(0, 1)) == false)
                    {
                        ZalviRen.Show(CustomMessage.ERR_PHONE_INVALID, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtPhone.SelectionStart = 0;
                        txtPhone.SelectionLength = txtPhone.Text.Length;
                        txtPhone.Focus();
                        return;
                    }
                }
                // Once all checks pass, the mobile box gets focus with its text selected.
                txtMobile.SelectionStart = 0;
                txtMobile.SelectionLength = txtMobile.Text.Length;
                txtMobile.Focus();
            }

            // This second Enter test runs whenever the first block did not return, so the focus
            // just given to txtMobile is replaced by one of the targets below.
            if (e.KeyCode == Keys.Enter)
            {
                bIgnoreprePaid = true;
                // The converted integer is cast straight to the enum with no range check, so any
                // value becomes a BookingType, defined or not.
                AppShared.BookingType eBookingType = (AppShared.BookingType)AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue);
                if (eBookingMode == AppShared.BookingMode.Booking)
                {
                    // && binds tighter than ||, so Branch qualifies only when
                    // OS_IsBranchBookingAsConfirm is true, while the other four types qualify by
                    // themselves. For example, Branch with the setting off skips this block and
                    // reaches the reference-number step below.
                    if (eBookingType == AppShared.BookingType.Telephone || eBookingType == AppShared.BookingType.Email || eBookingType == AppShared.BookingType.BOOKING_CALLCENTRE || eBookingType == AppShared.BookingType.PaymentQueue9 || eBookingType == AppShared.BookingType.Branch && SyteVel.OS_IsBranchBookingAsConfirm == true)
                    {
                        // The inner tests read objCompBookingTypes.BTM_BookingTypeID, not the type
                        // chosen in the combo, except for the call-centre test just below.
                        if (objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.Agent)
                        {
                            this.cmbBookingType.Focus();
                            return;
                        }
                        else if (eBookingType == AppShared.BookingType.BOOKING_CALLCENTRE && SyteVel.OS_IsBranchBookingAsConfirm == true)
                        {
                            this.cmb_RouteTimeCount.Focus();
                            return;
                        }
                        else if (objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.BankCard || objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.Branch || objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.Guest || objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.CompanyCard || objCompBookingTypes.BTM_BookingTypeID == AppShared.BookingType.Waiting)
                        {
                            // The reference number takes focus only when it is enabled. Otherwise
                            // the route time combo is next.
                            if (this.txtReferenceNo.Enabled == true)
                            {
                                this.txtReferenceNo.Focus();
                                this.txtReferenceNo.SelectionStart = 0;
                                this.txtReferenceNo.SelectionLength = this.txtReferenceNo.Text.Length;
                                return;
                            }
                            else
                            {
                                this.cmb_RouteTimeCount.Focus();
                                return;
                            }
                        }
                        else
                        {
                            this.cmb_RouteTimeCount.Focus();
                            return;
                        }
                    }
                }

                // This fallback covers non-Booking modes and types not matched above. Unlike the
                // branch above, it also clears txtReferenceNo.Tag.
                if (this.txtReferenceNo.Enabled == true)
                {
                    this.txtReferenceNo.Focus();
                    this.txtReferenceNo.SelectionStart = 0;
                    this.txtReferenceNo.SelectionLength = this.txtReferenceNo.Text.Length;
                    txtReferenceNo.Tag = "";
                    return;
                }
                this.cmb_RouteTimeCount.Focus();
            }
        }

        /// <summary>
        /// Enter checks the mobile the same way as the phone when PhoneRequired is set, then moves
        /// to the customer name with its text selected. Escape goes back to the phone with its text
        /// selected.
        /// </summary>
        private void txtMobile_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                if (SyteVel.PhoneRequired == true)
                {
                    // As with the phone, validation rejects a non-blank mobile with an invalid
                    // first character. Blank input goes on to the next check.
                    if (txtMobile.Text.Trim().Length != 0 && SyteVel.PhoneValidationNeed == true && AppShared.CheckIsValiedFirstChar(txtMobile.Text.Trim().Substring(0, 1)) == false)
                    {
                        ZalviRen.Show(CustomMessage.ERR_MOBILE_INVALID, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtMobile.SelectionStart = 0;
                        txtMobile.SelectionLength = txtMobile.Text.Length;
                        txtMobile.Focus();
                        return;
                    }

                    // This is a plain if, unlike the else-if used for the phone. Because the check
                    // above returns, the outcome is the same.
                    if (txtMobile.Text.Trim() == "")
                    {
                        ZalviRen.Show(CustomMessage.ERR_MOBILE_BLANK, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtMobile.SelectionStart = 0;
                        txtMobile.SelectionLength = txtMobile.Text.Length;
                        txtMobile.Focus();
                        return;
                    }

                    // Non-blank text reaching this point gets its untrimmed first character
                    // checked even when PhoneValidationNeed is off, and failure shows
                    // ERR_PHONE_INVALID.
                    if (AppShared.CheckIsValiedFirstChar(txtMobile.Text.Substring(0, 1)) == false)
                    {
                        ZalviRen.Show(CustomMessage.ERR_PHONE_INVALID, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtMobile.SelectionStart = 0;
                        txtMobile.SelectionLength = txtMobile.Text.Length;
                        txtMobile.Focus();
                        return;
                    }
                }
                txtCustomerName.Focus();
                txtCustomerName.SelectionStart = 0;
                txtCustomerName.SelectionLength = this.txtCustomerName.Text.Length;
            }

            if (e.KeyCode == Keys.Escape)
            {
                txtPhone.Focus();
                txtPhone.SelectionStart = 0;
                txtPhone.SelectionLength = txtPhone.Text.Length;
            }
        }

        /// <summary>
        /// Escape requires a customer name, then either calls FetchDefaultData or picks the next
        /// focus target from static-data rights and remark state. Enter stores the name and marks
        /// the name box as mandatory.
        /// </summary>
        private void txtRouteDetail_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                // The Tag is cleared on Escape and set to PAX_NAME_MANDATORY on Enter, so it
                // reflects which of the two keys was pressed last.
                txtCustomerName.Tag = "";
                if (txtCustomerName.Text.Trim() == "")
                {
                    strErrorMessage = CustomMessage.ERR_1CUSTOMER_BLANK;
                    ZalviRen.Show(strErrorMessage, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                    txtCustomerName.SelectionStart = 0;
                    txtCustomerName.SelectionLength = this.txtCustomerName.Text.Length;
                    this.txtCustomerName.Focus();
                    return;
                }

                // Any reference text other than CustomMessage.SELECT calls FetchDefaultData. The
                // focus choices below run only when the text equals SELECT.
                if (txtReferenceNo.Text != CustomMessage.SELECT)
                {
                    FetchDefaultData();
                }
                else
                {
                    if (AppShared.UserRightsGA.NeedStaticData == false)
                    {
                        // With no static pax rows and a remarks type that converts to 0, focus
                        // goes to the free-text remarks. Any other case goes to the remarks type
                        // combo.
                        if (DsStaticPaxName.Rows.Count == 0)
                        {
                            if (AppShared.ConvertToInt32(cmbRemarksType.SelectedValue) == 0)
                            {
                                this.txtRemarks.Focus();
                            }
                            else
                            {
                                this.cmbRemarksType.Focus();
                            }
                        }
                        else
                        {
                            this.cmbRemarksType.Focus();
                        }
                    }
                    else
                    {
                        // When NeedStaticData is true, the static-data grid takes focus and
                        // dgvDetails1 gets a single border.
                        this.dgvStaticData.Focus();
                        dgvDetails1.BorderStyle = BorderStyle.FixedSingle;
                    }
                }
            }
            if (e.KeyCode == Keys.Enter)
            {
                // The trimmed name is copied to strPaxName before focus moves on to the mobile
                // box.
                strPaxName = txtCustomerName.Text.Trim();
                txtCustomerName.Tag = (object)CustomMessage.PAX_NAME_MANDATORY;
                this.txtMobile.Focus();
                this.txtMobile.SelectionStart = 0;
                this.txtMobile.SelectionLength = txtMobile.Text.Length;
            }
        }

        private void txtEmailAddress_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            // Escape only refocuses the email box itself.
            if (e.KeyCode == Keys.Escape)
            {
                this.txtEmailAddress.Focus();
            }

            if (e.KeyCode == Keys.Enter)
            {
                // The all-pax panel is used when the checkbox is ticked or
                // OS_AllowToFetchAllPaxDetail is set. Otherwise the single pax panel is used.
                System.Windows.Forms.Panel pnl = (this.chkAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail == true ? this.pnlAllPaxDetail : this.pnlPaxDetail);
                System.Windows.Forms.Control.ControlCollection ctlsToLock = pnl.Controls;

                if (cmbRemarksType.Visible == true)
                {
                    this.cmbRemarksType.Focus();
                }
                else if (ctlsToLock.Count > 2)
                {
                    // The index passed is three below the control count: a panel with 5 controls
                    // passes 2. Panels with 2 controls or fewer fall through to the reference
                    // number.
                    FocusNextPaxControl(ctlsToLock.Count - 3);
                }
                else
                {
                    this.txtReferenceNo.SelectionStart = 0;
                    this.txtReferenceNo.SelectionLength = this.txtReferenceNo.Text.Length;
                    this.txtReferenceNo.Focus();
                }
            }
        }

        private void txtPhone_KeyDown(
            object sender,
            System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                bIgnoreprePaid = true;
                // Escape goes to the pickup combo when it is enabled, otherwise to the drop combo.
                if (cmbPickUpPoint.Enabled == true)
                {
                    this.cmbPickUpPoint.Focus();
                }
                else
                {
                    this.CmbDropPoint.Focus();
                }
            }
            if (e.KeyCode == Keys.Enter)
            {
                bIgnoreprePaid = true;
                // A visible remarks box takes priority over all pax-panel navigation.
                if (this.txtRemarks.Visible == true)
                {
                    this.txtRemarks.Focus();
                    return;
                }

                System.Windows.Forms.Panel pnl = (this.chkAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail == true ? this.pnlAllPaxDetail : this.pnlPaxDetail);
                System.Windows.Forms.Control.ControlCollection ctlsToLock = pnl.Controls;

                // IndexOf returns -1 when the sender is not in the active panel's controls, and -1
                // fails the test below.
                int currentControlIdx = pnl.Controls.IndexOf(sender as System.Windows.Forms.Control);

                // Only controls at index 3 or higher move on through FocusNextPaxControl. Indices
                // 0 to 2, or -1, fall through to the reference number or the customer name.
                if (currentControlIdx > 2)
                {
                    if (currentControlIdx < ctlsToLock.Count)
                    {
                        FocusNextPaxControl(currentControlIdx);
                        return;
                    }
                }

                if ((this.chkAllPaxDetail.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true))
                {
                    this.txtReferenceNo.Focus();
                    this.txtReferenceNo.SelectionStart = 0;
                    this.txtReferenceNo.SelectionLength = this.txtReferenceNo.Text.Length;
                }
                else
                {
                    txtCustomerName.Focus();
                }
            }
        }

        /// <summary>
        /// Escape applies the agent-ticket rule, then goes to the net rate when it is visible,
        /// otherwise to the reference number. Enter sets bIgnoreprePaid and goes to the amount.
        /// </summary>
        private void txtCustName_KeyDown(object sender,
        System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                bIgnoreprePaid = true;
                // This mandatory rule is read from ITSCompanySetting rather than SyteVel. When it
                // is on, a blank agent ticket number keeps focus there with its text selected.
                if (ITSCompanySetting.OS_IsAgentTicketsMandatory)
                {
                    if (txtAgentTicketNo.Text.Trim() == "")
                    {
                        ZalviRen.Show(CustomMessage.ERR_1AGENT_TICKETNO, CustomMessage.ERR_TITLE_MANDATORY, ZalviRen.MessageIcon.Error);
                        txtAgentTicketNo.SelectionStart = 0;
                        txtAgentTicketNo.SelectionLength = txtAgentTicketNo.Text.Length;
                        txtAgentTicketNo.Focus();
                        return;
                    }
                }

                if (SyteVel.NetRateVisible == true)
                {
                    this.txtNetRate.Focus();
                }
                else
                {
                    this.txtReferenceNo.Focus();
                }
            }

            if (e.KeyCode == Keys.Enter)
            {
                bIgnoreprePaid = true;
                this.txtAmount.Focus();
            }
        }
    }
}
