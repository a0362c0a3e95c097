/*
 * Recalculates a booking's fares when the operator confirms an edited total fare, and handles the
 * form's small input, tooltip, painting and message helpers. On Enter in the total-fare box,
 * TxtTotalFare_KeyDown builds a save-ticket request from the current booking values and passes it
 * to ITSDatabase.GetTotalFareChange. It then hands the returned rows to CalculateFareDetails,
 * which writes each row's fare into the matching price text box and sums three totals back through
 * ref parameters. The caller then writes those totals into the total, basic, payable and tax
 * boxes. The remaining handlers restrict digit entry, draw group box borders in a chosen colour,
 * set cursors and tooltips, warn about connecting routes and report bus registration lookups.
 */
namespace TelsaRio
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.Text;
    using System.Windows.Forms;

    public partial class ITSBooking : Form
    {
        private void TxtTotalFare_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape, arrow and Delete keys are swallowed, so the operator cannot move away or
            // clear the box with them.
            if (((e.KeyCode == Keys.Escape) || (e.KeyCode == Keys.Up)) || ((e.KeyCode == Keys.Down) || ((e.KeyCode == Keys.Left) || ((e.KeyCode == Keys.Right) || (e.KeyCode == Keys.Delete)))))
            {
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Enter)
            {
                bool flag;
                // The shared amount is reset on every Enter, so it stays 0 when the box is
                // read-only and no recalculation runs.
                AppShared.IsAmountModifyFromTotalFareChange = 0.0;
                if (!this.TxtTotalFare.ReadOnly)
                {
                    // Locks the original basic fare so it is not edited while it is being
                    // recomputed from the new total.
                    this.TxtOrgBasicFare.ReadOnly = true;
                    // Price boxes are looked up in PanPriceSetting for multiple tickets or when
                    // SyteVel.OS_AllowToFetchAllPaxDetail is set, and in PanPrice otherwise.
                    Control.ControlCollection controls = (this.ChcMultipleTicket.Checked || Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail)) ? this.PanPriceSetting.Controls : this.PanPrice.Controls;
                    this.txtPayableAmount.Text = AppShared.ConvertToDouble(this.TxtTotalFare.Text).ToString();
                    AppShared.IsAmountModifyFromTotalFareChange = AppShared.ConvertToDouble(this.TxtTotalFare.Text);
                    Class.Properties.PROP_SaveTicket tmS = new Class.Properties.PROP_SaveTicket();
                    tmS.JM_JourneyStartDate = this.CurBookingVars.JM_JourneyStartDate;
                    tmS.CM_CompanyID = this.CurBookingVars.CM_CompanyID;
                    tmS.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    tmS.RM_RouteID = this.CurBookingVars.RM_RouteID;
                    tmS.RT_RouteTimeID = this.CurBookingVars.RT_RouteTimeID;
                    tmS.RTM_FromCityID = this.CurBookingVars.RTM_FromCityID;
                    tmS.RTM_ToCityID = this.CurBookingVars.RTM_ToCityID;
                    tmS.MainArragementID = this.CurBookingVars.MainArragementID;
                    tmS.JM_PayableAmount = AppShared.ConvertToInt32(this.txtPayableAmount.Text);
                    tmS.JM_TotalPassengers = AppShared.ConvertToInt32(this.TxtTotalPax.Text);
                    tmS.JM_OriginalTotalPayable = AppShared.ConvertToDouble(this.txtOrginalPayableAmount.Text);
                    tmS.ServiceTaxAmt = AppShared.ConvertToDouble(this.txtOrginalServiceTaxAmount.Text);
                    // The payable box's Tag holds the round-up amount written by the previous
                    // calculation at the end of this handler, and it is sent back here.
                    tmS.ServiceTaxRoundUpAmt = AppShared.ConvertToDouble(this.txtPayableAmount.Tag);
                    int rT_BusCategoryID = this.CurBookingVars.RT_BusCategoryID;
                    int rT_ISIncludeTax = this.CurBookingVars.RT_ISIncludeTax;
                    int cM_ServiceTaxRoundUp = ITS_ServiceTax.CM_ServiceTaxRoundUp;
                    tmS.Parameters = "";
                    // MultiBook becomes 1 when ChcMultipleTicket is checked and 2 when only the
                    // fetch-all flag is set. Without that flag it is 1 or 0, following the
                    // checkbox.
                    if (Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail))
                    {
                        if (this.ChcMultipleTicket.Checked)
                        {
                            tmS.MultiBook = 1;
                        }
                        else if (Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail))
                        {
                            tmS.MultiBook = 2;
                        }
                        else
                        {
                            tmS.MultiBook = 0;
                        }
                    }
                    else
                    {
                        tmS.MultiBook = this.ChcMultipleTicket.Checked ? 1 : 0;
                    }
                    // These accumulators must start at zero, because CalculateFareDetails adds to
                    // them rather than assigning them.
                    double number = 0.0;
                    double num5 = 0.0;
                    double num6 = 0.0;
                    DataTable totalFareChange = ITSDatabase.GetTotalFareChange(tmS, rT_BusCategoryID, rT_ISIncludeTax, cM_ServiceTaxRoundUp);
                    new List<Control>();
                    this.CalculateFareDetails(totalFareChange, controls, ref number, ref num5, ref num6);
                    // When RT_ISIncludeTax is 0, the basic and round-up sums are added on top. For
                    // example, a payable of 1100, basic 1047 and round-up 5 give a total fare of
                    // 2152.00 and a basic fare of 1052.00. Otherwise the total and payable both
                    // show 1100.00.
                    if (this.CurBookingVars.RT_ISIncludeTax == 0)
                    {
                        this.TxtTotalFare.Text = (num6 + number + num5).ToString("0.00");
                        this.TxtOrgBasicFare.Text = (number + num5).ToString("0.00");
                        this.txtPayableAmount.Text = num6.ToString("0.00");
                        this.txtOrginalServiceTaxAmount.Text = number.ToString("0.00");
                        // Both Tags keep the round-up sum, which the next recalculation reads back
                        // from txtPayableAmount.Tag.
                        this.txtPayableAmount.Tag = num5.ToString("0.00");
                        this.TxtTotalFare.Tag = num5.ToString("0.00");
                    }
                    else
                    {
                        this.TxtTotalFare.Text = num6.ToString("0.00");
                        this.TxtOrgBasicFare.Text = number.ToString("0.00");
                        this.txtPayableAmount.Text = num6.ToString("0.00");
                        this.txtOrginalServiceTaxAmount.Text = number.ToString("0.00");
                        this.txtPayableAmount.Tag = num5.ToString("0.00");
                        this.TxtTotalFare.Tag = num5.ToString("0.00");
                    }
                }
                if (Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail))
                {
                    this.SetFocusOnPaxDetail();
                }
                else
                {
                    this.TxtPos05.SelectionStart = 0;
                    this.TxtPos05.SelectionLength = this.TxtPos05.Text.Length;
                    flag = this.TxtPos05.Focus();
                }
                // Inside the Enter branch this test always holds, so TxtTotalPax ends up with
                // focus and its whole text selected.
                if (e.KeyCode == Keys.Enter)
                {
                    this.TxtTotalPax.SelectionStart = 0;
                    this.TxtTotalPax.SelectionLength = this.TxtTotalPax.Text.Length;
                    flag = this.TxtTotalPax.Focus();
                }
            }
            else if (e.KeyCode == Keys.Tab)
            {
                bool flag = this.TxtTotalPax.Focus();
            }
        }

        /// <summary>
        /// Row i of the table feeds the price box named "SolbeRex" + (i + 1), so row 0 fills
        /// SolbeRex1. That box must also be a TextBox tagged "UID_PriceFields". With the fetch-all
        /// flag set, only rows with such a box are added to the totals. Without it, every row is
        /// added. For example, rows with fares 500 and 600, round-ups 2 and 3 and basics 476 and
        /// 571 give totals of 1047, 5 and 1100.
        /// </summary>
        public void CalculateFareDetails(DataTable dtTotalFareChange, Control.ControlCollection con_price, ref double TotalStrtext, ref double TotalRoundUpAmount, ref double TotalPayableAmount)
        {
            double num3 = 0.0;
            double num = 0.0;
            double num2 = 0.0;
            // Both arrays are recreated with one slot per row, so earlier per-row values are
            // discarded on each call.
            this.AppPluginService = new string[dtTotalFareChange.Rows.Count];
            this.AppPluginRefundUrl = new string[dtTotalFareChange.Rows.Count];
            for (int i = 0; i < dtTotalFareChange.Rows.Count; i++)
            {
                num = AppShared.ConvertToDouble(dtTotalFareChange.Rows[i]["FareAmount"]);
                num3 = AppShared.ConvertToDouble(dtTotalFareChange.Rows[i]["OriginalBasicFareAmount"]);
                num2 = AppShared.ConvertToDouble(dtTotalFareChange.Rows[i]["RoundUpAmount"]);
                this.AppPluginService[i] = AppShared.ConvertToDouble(num).ToString();
                foreach (Control control in con_price)
                {
                    if (control is TextBox)
                    {
                        if ((control.Tag != null) && (AppShared.SafeString(control.Tag) == "UID_PriceFields"))
                        {
                            TextBox box;
                            // Several matching boxes with the same name would each add the row
                            // again under the fetch-all flag. Under the normal path, a row is
                            // added only once, after the loop.
                            if (control.Name == ("SolbeRex" + (i + 1)))
                            {
                                box = (TextBox)control;
                                box.Text = num.ToString();
                                box.ReadOnly = true;
                                if (Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail))
                                {
                                    TotalStrtext += num3;
                                    TotalRoundUpAmount += num2;
                                    TotalPayableAmount += num;
                                }
                            }
                        }
                    }
                }
                if (!Convert.ToBoolean(SyteVel.OS_AllowToFetchAllPaxDetail))
                {
                    TotalStrtext += num3;
                    TotalRoundUpAmount += num2;
                    TotalPayableAmount += num;
                }
            }
            // OriginalFareList is given the same array instance, not a copy, so later writes to
            // AppPluginService also show through it.
            this.OriginalFareList = this.AppPluginService;
        }
        private void TxtPrice_TextChanged(object sender, EventArgs e)
        {
            TextBox box = sender as TextBox;
            int selectionStart = box.SelectionStart;
        }
        private bool IsDecimal(string value)
        {
            // Null and empty strings are rejected before parsing. Any other text is accepted only
            // if decimal.TryParse, using the current culture, succeeds.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            decimal num;
            return decimal.TryParse(value, out num);
        }
        private void TxtNumber_KeyPress(object sender, KeyPressEventArgs e)
        {
            bool flag;
            AppShared.BookingType type = (AppShared.BookingType)AppShared.ConvertToInt32(this.cmbBookingType.SelectedValue);
            // Without permission for the selected booking type, the sender is refocused and the
            // key is not filtered.
            if (!this.IsValidPermission(type, this.BookingTypeInfo.BTM_BookingTypeID))
            {
                flag = ((Control)sender).Focus();
            }
            else
            {
                // Digits and control characters such as Backspace pass through. All other
                // characters are suppressed.
                e.Handled = !char.IsDigit(e.KeyChar) && !char.IsControl(e.KeyChar);
            }
        }
        private void ShowMessagePanel(bool visible, Panel panel)
        {
            // The message panel is moved into the given panel only while the form itself does not
            // directly contain it.
            if (!base.Controls.Contains(this.MsgLblPanel) && (panel != null))
            {
                panel.Controls.Add(this.MsgLblPanel);
            }
            this.MsgLblPanel.Visible = visible;
            if (visible)
            {
                // Places the message 10 pixels right of the panel's left edge and 4 pixels above
                // its top, using the message's height before it is resized. A panel at (100, 200)
                // with a 70-high message gives (110, 126).
                this.MsgLblPanel.Location = new Point(panel.Location.X + 10, (panel.Location.Y - this.MsgLblPanel.Height) - 4);
                this.MsgLblPanel.BringToFront();
                this.MsgLblPanel.BorderStyle = BorderStyle.FixedSingle;
                this.MsgLblPanel.ForeColor = Color.Red;
                this.MsgLblPanel.BackColor = Color.Transparent;
                this.MsgLblPanel.Text = "";
                this.MsgLblPanel.Size = new Size(350, 70);
            }
        }
        private void TxtServiceDetails_Click(object sender, EventArgs e)
        {
            frmPopScreen screen = new frmPopScreen("Service Details", this.LblConfigSetting, this.PanConfigSetting.BackColor, this.label116.ForeColor);
            screen.ShowDialog();
        }
        private void TxtServiceDetails_MouseDown(object sender, MouseEventArgs e)
        {
            this.txtServiceDetails.BorderStyle = BorderStyle.None;
        }
        private void TxtServiceDetails_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Service Details";
            this.btn_ToolTip.SetToolTip(this.txtServiceDetails, "Click to view the service details");
        }
        private void Control_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }
        /// <summary>
        /// Replaces the standard group box drawing with a one-pixel frame in the box's ForeColor.
        /// The top line is left open behind the caption.
        /// </summary>
        private void GroupBox_Paint(object sender, PaintEventArgs e)
        {
            GroupBox box = sender as GroupBox;
            if (box != null)
            {
                Color c = box.ForeColor;
                Brush brush = new SolidBrush(box.ForeColor);
                // The caption's measured size sets the top line at half the text height and the
                // width of the gap left in that line.
                SizeF ef = e.Graphics.MeasureString(box.Text, box.Font);
                e.Graphics.Clear(box.BackColor);
                e.Graphics.DrawString(box.Text, box.Font, brush, (float) 5f, (float) 0f);
                // The gap runs from x = 8 to the caption width plus 8. A 60-pixel caption leaves
                // the top edge undrawn between 8 and 68.
                int x = 8;
                int num2 = ((int) ef.Width) + x;
                Pen pen = new Pen(c, 1f);
                e.Graphics.DrawLine(pen, 0, (int) (ef.Height / 2f), 0, box.Height - 2);
                e.Graphics.DrawLine(pen, 0, box.Height - 2, box.Width - 1, box.Height - 2);
                e.Graphics.DrawLine(pen, box.Width - 2, box.Height - 2, box.Width - 2, (int) (ef.Height / 2f));
                e.Graphics.DrawLine(pen, 0, (int) (ef.Height / 2f), x, (int) (ef.Height / 2f));
                e.Graphics.DrawLine(pen, num2, (int) (ef.Height / 2f), box.Width - 2, (int) (ef.Height / 2f));
            }
        }
        /// <summary>
        /// Walks the whole control tree depth first and recolours every nested group box. Each call
        /// subscribes GroupBox_Paint again, so calling it twice on the same tree attaches the
        /// handler twice.
        /// </summary>
        private void SetGroupBoxColor(Control parent, Color color)
        {
            foreach (Control control in parent.Controls)
            {
                GroupBox box;
                if (control is GroupBox)
                {
                    box = (GroupBox) control;
                    box.ForeColor = color;
                    box.Paint += new PaintEventHandler(this.GroupBox_Paint);
                    box.Invalidate();
                }
                if (control.HasChildren)
                {
                    this.SetGroupBoxColor(control, color);
                }
            }
        }

        /// <summary>
        /// The selected time is passed as a 24-hour "HH:mm" string. A non-empty reply stops the
        /// date and connecting-route flow and returns focus to the from-city box.
        /// </summary>
        private void DTPTimeChange(object sender, EventArgs e)
        {
            this.ConnectingRouteMsg = AppShared.RedirectToConnectingRoute(this.CurBookingVars, this.DtpDateTime.Value.ToString("HH:mm"));
            if (this.ConnectingRouteMsg != "")
            {
                ZalviRen.Show(this.ConnectingRouteMsg, "Bus Booking", ZalviRen.MessageIcon.Warning);
                this.IsConnectingRoute = false;
                this.IsDateChange = false;
                this.cmbFromCity.Focus();
            }
        }
        
        private void NoteReason_MouseEnter(object sender, EventArgs e)
        {
            this.btn_ToolTip.ToolTipTitle = "Note Reason";
            this.btn_ToolTip.SetToolTip((Control)sender, "Enter the reason for this note");
        }
        private void ShowRegistrationMessage(int code)
        {
            // The builder serves as a ten-character output buffer, and its capacity is passed as
            // the buffer size.
            StringBuilder sb = new StringBuilder(10);
            if (this.GetBusRegistration(code, sb, sb.Capacity))
            {
                MessageBox.Show("Bus Registration found for Bus No " + sb.ToString());
            }
            else
            {
                // When the lookup fails, only the numeric code is shown, not any text from the
                // buffer.
                MessageBox.Show("Error Message=>" + code);
            }
        }
        private void HelpTips_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            this.btn_ToolTip.ToolTipTitle = "Help Tips";
            this.btn_ToolTip.SetToolTip(this.PicHelpTips, "Click to view help tips");
        }
    }
}
