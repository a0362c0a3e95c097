/*
 * Event handlers for a multi-purpose message dialog. Each action button closes the form with its
 * own DialogResult (OK, Yes, Retry or No), and the caller reads that value to decide what to do
 * next. RefundChange_Click writes the refund charge, refund type, remarks and modifying branch and
 * user into the static AppShared and ZalviRen fields before returning OK. Which of those fields it
 * writes depends on which panel is visible: chkCancel, gbxDOB or panelRecall. The remaining
 * handlers enlarge button fonts on hover, move focus between buttons and date combo boxes with the
 * arrow keys, and keep the refund charge and receivable amount consistent.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSMessage : Form
    {
        private void RefundChange_Click(object sender, EventArgs e)
        {
            // The charge and refund type are stored before any validation below, so they are
            // already written even when an invalid birth date makes the method return early.
            AppShared.JM_RefundCharges = AppShared.ConvertToDouble(txtRefundCharges.Text.ToString());
            // The refund type is stored as the enum's int value: RefundCreditAccount when the
            // credit-account radio is checked, RefundDues otherwise.
            AppShared.AgentRefundType = rdoCreditAccount.Checked ? (int)JM_AppEnums.JM_RefundType.RefundCreditAccount : (int)JM_AppEnums.JM_RefundType.RefundDues;
            // The branches are checked in priority order. A visible chkCancel wins, gbxDOB is
            // checked only if it is hidden, and the branch/user assignment runs only when neither
            // is shown.
            if (chkCancel.Visible)
            {
                // The same checkbox means different things. With the company QR setting on, an
                // AgentQRCode booking and the IssueVoucher purpose (compared by enum name), it
                // sets the QR flag. In every other case it sets the blacklist flag.
                if (ITSCompanySetting.OS_IsAllowAgentQRCodeBooking 
                    && IsBookingType == (int)JM_AppEnums.JM_BookingType.AgentQRCode 
                    && IsDataForm == JM_AppEnums.JM_ITSMessagePurpose.IssueVoucher.ToString() )
                    AppShared.IsAgentQRCode = chkCancel.Checked;
                else
                    AppShared.IsBlackList = chkCancel.Checked;
                AppShared.JM_RefundRemarks = txtRemarks.Text.ToString().Trim();
            }
            else if (gbxDOB.Visible)
            {
                try
                {
                    // The DateTime constructor throws for impossible combinations such as day 31
                    // in month 4. The catch then shows a message and returns, which leaves the
                    // dialog open with no DialogResult set.
                    PaxBirthDate = new DateTime(AppShared.ConvertToInt32((cmbYear.Text)), AppShared.ConvertToInt32((cmbMonth.Text)), AppShared.ConvertToInt32((cmbDay.Text)));
                    // Outside the chkCancel branch, the remarks are always taken from
                    // txtCreditCardNo rather than txtRemarks.
                    AppShared.JM_RefundRemarks = txtCreditCardNo.Text.ToString().Trim();
                }
                catch (Exception)
                {
                    DialogResult dglresult = MessageBox.Show("Invalid Date.Please Enter Valid Date ");
                    cmbDay.Focus();
                    return;
                }
            }
            else
            {
                // For a recall, the modifying branch and user come from the two combo boxes the
                // operator picked.
                if (panelRecall.Visible && RdoRecall.Checked)
                {
                    ZalviRen.ModifyBranchID = AppShared.ConvertToInt32(cmbBranch.SelectedValue);
                    ZalviRen.ModifyUserID = AppShared.ConvertToInt32(cmbUser.SelectedValue);
                    AppShared.JM_RefundRemarks = txtCreditCardNo.Text.ToString().Trim();
                }
                else if (rdoCreditAccount.Checked)
                {
                    // Crediting the account attributes the change to the branch and user that made
                    // the original booking.
                    ZalviRen.ModifyBranchID = ZalviRen.BookedBranchID;
                    ZalviRen.ModifyUserID = ZalviRen.BookedUserID;
                    AppShared.JM_RefundRemarks = txtCreditCardNo.Text.ToString().Trim();
                }
                else
                {
                    // Otherwise, the change is attributed to the branch and user held in
                    // AppShared.
                    ZalviRen.ModifyBranchID = AppShared.Branch_Id;
                    ZalviRen.ModifyUserID = AppShared.Branch_User_Id;
                    AppShared.JM_RefundRemarks = txtCreditCardNo.Text.ToString().Trim();
                }
            }
            // For a modal form, setting DialogResult is what the caller receives from ShowDialog.
            DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// Yes is the result the caller receives for "print and exit".
        /// </summary>
        private void PrintExit_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            this.Close();
        }

        /// <summary>
        /// Retry is the result returned for "print all".
        /// </summary>
        private void PrintAll_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Retry;
            this.Close();
        }

        /// <summary>
        /// Escape is ignored when the dialog title contains "Notification". Otherwise it closes the
        /// form and reports OK.
        /// </summary>
        private void ITSMessage_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_title.Contains( "Notification"))
            {
                if (e.KeyCode == Keys.Escape)
                {
                    this.Close();
                    DialogResult = DialogResult.OK;
                    Application.DoEvents();
                }
            }
        }

        /// <summary>
        /// Every activation moves the focus to txtFocus, so keyboard input starts there rather than
        /// on one of the buttons.
        /// </summary>
        private void ITSMessage_Activated(object sender, EventArgs e)
        {
           txtFocus.Focus();
        }

        /// <summary>
        /// No is the cancel result returned by the exit button.
        /// </summary>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
            DialogResult = DialogResult.No;
        }

        /// <summary>
        /// Each hover/leave pair swaps the font between 14pt and 12pt bold, creating a new Font on
        /// every event.
        /// </summary>
        private void btnPrintExit_MouseHover(object sender, EventArgs e)
        {
            btnPrintExit.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        }

        private void btnPrintAll_MouseHover(object sender, EventArgs e)
        {
            btnPrintAll.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        }

        private void btnPrintAll_MouseLeave(object sender, EventArgs e)
        {
            btnPrintAll.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        }

        private void btnPrintExit_MouseLeave(object sender, EventArgs e)
        {
            btnPrintExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        }

        /// <summary>
        /// Unlike RefundChange_Click, this handler returns OK without storing any refund values.
        /// </summary>
        private void btnRefundChange_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.OK;
            this.Close();
        }

        private void btnExit_MouseHover(object sender, EventArgs e)
        {
            btnExit.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        }

        private void btnExit_MouseLeave(object sender, EventArgs e)
        {
            btnExit.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        }

        /// <summary>
        /// Right and Left arrows move focus to btnPrintAll and btnExit respectively.
        /// </summary>
        private void btnRefundChange_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                btnPrintAll.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                btnExit.Focus();
            }
        }

        /// <summary>
        /// From btnPrintExit, Right goes to btnExit and Left goes to btnPrintAll.
        /// </summary>
        private void btnPrintExit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                btnExit.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                btnPrintAll.Focus();
            }
        }

        /// <summary>
        /// Right moves focus from btnPrintAll to btnPrintExit.
        /// </summary>
        private void btnPrintAll_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                btnPrintExit.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                btnPrintAll.Focus();
            }
        }

        private void btnProceed_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Yes;
            this.Close();
        }

        private void btnProceed_MouseHover(object sender, EventArgs e)
        {
            btnProceed.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        }

        private void btnProceed_MouseLeave(object sender, EventArgs e)
        {
            btnProceed.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        }

        /// <summary>
        /// From btnProceed, Right goes to btnPrintExit and Left goes to btnPrintAll.
        /// </summary>
        private void btnProceed_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Right)
            {
                btnPrintExit.Focus();
            }
            if (e.KeyCode == Keys.Left)
            {
                btnPrintAll.Focus();
            }
        }

        /// <summary>
        /// This applies the same mapping as btnProceed_KeyDown, but tests KeyChar in the KeyPress
        /// event instead.
        /// </summary>
        private void btnProceed_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == (char)Keys.Right)
            {
                btnPrintExit.Focus();
            }
            if (e.KeyChar == (char)Keys.Left)
            {
                btnPrintAll.Focus();
            }
        }

        private void btnPrint_MouseHover(object sender, EventArgs e)
        {
            btnPrint.Font = new Font("Microsoft Sans Serif", 14F, FontStyle.Bold);
        }

        private void btnPrint_MouseLeave(object sender, EventArgs e)
        {
            btnPrint.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
        }

        /// <summary>
        /// Left goes to btnPrintAll and Right goes to btnPrintExit, matching the mapping used by
        /// btnProceed.
        /// </summary>
        private void btnPrint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                btnPrintAll.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
               btnPrintExit.Focus();
            }
        }

        /// <summary>
        /// Keystroke filtering is delegated to AppShared.Numeric_KeyPress, the same helper used by
        /// inputBox.
        /// </summary>
        private void txtCreditCardNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppShared.Numeric_KeyPress(sender, e);
        }

        /// <summary>
        /// lblRecivableNow.Tag holds the total and txtRefundCharges.Tag holds the minimum charge,
        /// and both must be non-null or ToString throws. For example, with a total of 1000 and a
        /// minimum of 200, an entry of 150 gives 850 if the user is allowed lower charges. Without
        /// that right, 150 is raised to 200 and the receivable becomes 800. Any entry above 1000 is
        /// likewise reset to 200, giving 800.
        /// </summary>
        private void txtRefundCharges_Leave(object sender, EventArgs e)
        {
            // A blank field is treated as a zero charge before the comparisons.
            if (txtRefundCharges.Text.ToString().Trim() == "")
            {
                txtRefundCharges.Text = "0";
            }
            if (AppShared.ConvertToDouble(txtRefundCharges.Text.ToString()) <= AppShared.ConvertToDouble(lblRecivableNow.Tag.ToString()))
            {
                // The user right decides whether a charge below the minimum in
                // txtRefundCharges.Tag is accepted.
                if (AppShared.ConvertToBoolean(AppShared.UserRightsGA.GA_AllowLessRefundChangees))
                {
                    double refundCharges = AppShared.ConvertToDouble(txtRefundCharges.Text.ToString());
                    lblRecivableNow.Text = Convert.ToString(AppShared.ConvertToDouble(lblRecivableNow.Tag) - refundCharges);
                }
                else
                {
                    if (AppShared.ConvertToDouble(txtRefundCharges.Text.ToString()) < AppShared.ConvertToDouble(txtRefundCharges.Tag.ToString()))
                    {
                        txtRefundCharges.Text = txtRefundCharges.Tag.ToString();
                        double refundCharges = AppShared.ConvertToDouble(txtRefundCharges.Text.ToString());
                        lblRecivableNow.Text = Convert.ToString(AppShared.ConvertToDouble(lblRecivableNow.Tag) - refundCharges);
                        // Focus returns to the field so the operator sees the corrected charge.
                        txtRefundCharges.Focus();
                    }
                    else
                    {
                        double refundCharges = AppShared.ConvertToDouble(txtRefundCharges.Text.ToString());
                        lblRecivableNow.Text = Convert.ToString(AppShared.ConvertToDouble(lblRecivableNow.Tag) - refundCharges);
                    }
                }
            }
            else
            {
                // A charge larger than the total is replaced by the minimum, not capped at the
                // total.
                txtRefundCharges.Text = txtRefundCharges.Tag.ToString();
                double refundCharges = AppShared.ConvertToDouble(txtRefundCharges.Text.ToString());
                lblRecivableNow.Text = Convert.ToString(AppShared.ConvertToDouble(lblRecivableNow.Tag) - refundCharges);
                txtRefundCharges.Focus();
            }
        }

        /// <summary>
        /// Moving to the next control is handled by the shared AppShared.SetFocusNextControl
        /// helper.
        /// </summary>
        private void txtRefundCharges_KeyDown(object sender, KeyEventArgs e)
        {
            AppShared.SetFocusNextControl(sender, e);
        }

        /// <summary>
        /// Left moves from the year combo to the month combo.
        /// </summary>
        private void cmbYear_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                cmbMonth.Focus();
            }
        }

        /// <summary>
        /// From the month combo, Left goes back to the year combo.
        /// </summary>
        private void cmbMonth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                cmbYear.Focus();
            }
            if (e.KeyCode == Keys.Right)
            {
                cmbMonth.Focus();
            }
        }

        /// <summary>
        /// Left leaves the date group for btnPrint when it is shown, or btnPrintExit otherwise.
        /// Right goes to the month combo.
        /// </summary>
        private void cmbDay_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Left)
            {
                if (btnPrint.Visible)
                {
                    btnPrint.Focus();
                }
                else
                {
                    btnPrintExit.Focus();
                }
            }
            if (e.KeyCode == Keys.Right)
            {
                cmbMonth.Focus();
            }
        }

        private void inputBox_KeyPress(object sender, KeyPressEventArgs e)
        {
            AppShared.Numeric_KeyPress(sender, e);
        }

        /// <summary>
        /// When the day combo loses focus and the year converts to less than 1, the first year item
        /// is selected and focus moves to the year combo.
        /// </summary>
        private void cmbDay_Leave(object sender, EventArgs e)
        {
            if (AppShared.ConvertToInt32(cmbYear.Text) < 1)
            {
               cmbYear.SelectedIndex=0;
                cmbYear.Focus();
            }
        }

        /// <summary>
        /// This validates the birth date the same way as RefundChange_Click. It then sets OK
        /// without closing explicitly or storing remarks, relying on the modal DialogResult to
        /// close the form.
        /// </summary>
        private void btnOk_Click(object sender, EventArgs e)
        {
            if (this.gbxDOB.Visible)
            {
                try
                {
                    PaxBirthDate = new DateTime(AppShared.ConvertToInt32((cmbYear.Text)), AppShared.ConvertToInt32((cmbMonth.Text)), AppShared.ConvertToInt32((cmbDay.Text)));

                }
                catch (Exception)
                {
                    // Returning here leaves DialogResult unset, so the dialog stays open for
                    // correction.
                    DialogResult dglresult = MessageBox.Show("Invalid Date.Please Enter Valid Date ");
                    cmbDay.Focus();
                    return;
                }
            }
            DialogResult = DialogResult.OK;
        }
    }
}
