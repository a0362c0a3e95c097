/*
 * Computes a fare total from the fare-rule table and moves keyboard focus through the
 * passenger-entry panels of the booking form. cFare checks each entry of fareRuleIDString against
 * the rows of tblFare, adds percentage or amount charges, writes the result into lblChange and
 * lblFare, and keeps it in stringResult. A later agent "Change" booking call returns that stored
 * value instead of recomputing. focusSeat and mfocusSeat choose their panel the same way:
 * panelDetail, unless auto capture is checked or SyteVel.OS_AllowToFetchAllPaxDetail is set, in
 * which case panelAllPax.
 */
using System;
using System.Media;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private double cFare()
        {
            double result = 0.0;
            // 99999.0 marks "no value" throughout. num2 keeps the last non-sentinel
            // ChargeUntilSeatNo across all entries, so while none is set only entries above 99999
            // reach the threshold branch.
            double num = 99999.0;
            double num2 = 99999.0;
            try
            {
                for (int i = 0; i < this.fareRuleIDString.Length; i++)
                {
                    num = AppShared.ConvertToDouble(this.fareRuleIDString[i]);
                    for (int j = 0; j < this.tblFare.Rows.Count; j++)
                    {
                        // A sentinel entry stops the row scan for that entry only, and the outer
                        // loop moves on to the next entry.
                        if (num == 99999.0)
                        {
                            break;
                        }

                        // The rule kind, both flags and the seat threshold are read from the first
                        // row whatever j is; only the ranges and values come from row j.
                        int num3 = AppShared.ConvertToInt32(this.tblFare.Rows[0]["DetailIDTinyInt"]);
                        int num4 = AppShared.ConvertToInt32(this.tblFare.Rows[0]["ValueIsPercentageBit"]);
                        int num5 = AppShared.ConvertToInt32(this.tblFare.Rows[0]["ValueIsAmountBit"]);
                        if (AppShared.ConvertToDouble(this.tblFare.Rows[0]["ChargeUntilSeatNo"]) != 99999.0)
                        {
                            num2 = AppShared.ConvertToDouble(this.tblFare.Rows[0]["ChargeUntilSeatNo"]);
                        }

                        if (num3 == 1)
                        {
                            var num6 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["SeatNoFrom"]);
                            var num7 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["SeatNoTo"]);
                            // The range match is inclusive, and the first matching row is charged
                            // before the scan stops. Example: entry 50 in a row covering 1–60 with
                            // ValueIsPercentage 5 adds 50 × 5 / 100 = 2.5.
                            if (num >= num6 & num <= num7 & num != 99999.0)
                            {
                                var num8 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["ValueIsPercentage"]);
                                var num9 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["ValueIsAmount"]);
                                if (num8 != 99999.0)
                                {
                                    result = result + num * (num8 / 100.0);
                                    break;
                                }

                                // When no percentage is set, the row's ValueIsAmount is added
                                // instead.
                                result = result + num9;
                                break;
                            }

                            continue;
                        }

                        // The threshold rule charges only once the entry reaches
                        // ChargeUntilSeatNo. The percentage flag is checked before the amount
                        // flag, and the amount added is the row's SeatNoFrom value. If neither
                        // flag is set, every row is scanned and nothing is added.
                        if (num >= num2)
                        {
                            var num10 = 99999.0;
                            var num11 = 99999.0;
                            if (AppShared.ConvertToDouble(this.tblFare.Rows[j]["SeatNoFrom"]) != 99999.0)
                                num10 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["SeatNoFrom"]);
                            if (AppShared.ConvertToDouble(this.tblFare.Rows[j]["ValueIsPercentage"]) != 99999.0)
                                num11 = AppShared.ConvertToDouble(this.tblFare.Rows[j]["ValueIsPercentage"]);
                            if (num4 == 1)
                            {
                                result = result + num * num11 / 100.0;
                                break;
                            }

                            if (num5 == 1)
                            {
                                result = result + num10;
                                break;
                            }
                        }
                    }
                }

                if (this.trans == AppShared.TransactionType.Booking && this.tc.BTM_BookingTypeID == AppShared.BookingType.Agent && this.tblFare.Rows.Count > 0 && this.tblFare.Rows[0]["DetailName"].ToString() == "Change")
                {
                    // When the first two rows are both Change rows and the change box is shown,
                    // the value kept in stringResult by the last normal-path call is shown as the
                    // change and returned unrounded.
                    if (this.tblFare.Rows.Count > 1 && this.tblFare.Rows[1]["DetailName"].ToString() == "Change" && this.tbxChange.Visible)
                    {
                        result = AppShared.ConvertToDouble(stringResult);
                        this.lblChange.Text = "Change: " + result.ToString("F2");
                        this.lblFare.Text = AppShared.ConvertToDouble(this.lblFare.Text).ToString("F2");
                        return result;
                    }
                }

                // Math.Round rounds halves to even by default, so the 2.5 from the example above
                // becomes 2, while 3.5 becomes 4.
                result = Math.Round(result);
                this.lblChange.Text = "Total: " + result.ToString("F2");
                this.lblFare.Text = AppShared.ConvertToDouble(this.lblFare.Text).ToString("F2");
                // This is the value the agent Change path above returns on a later call.
                this.stringResult = result.ToString();
            }
            catch (Exception ex)
            {
                // On any failure the partial sum is returned, and the labels may keep their old
                // text.
                AppShared.SetErrorLog("clsModify" + ex.ToString());
            }

            return result;
        }

        /// <summary>
        /// Focuses the first TextBox in the chosen panel's control order and selects all of its
        /// text. If the panel has no TextBox, focus is left where it was.
        /// </summary>
        private void focusSeat()
        {
            try
            {
                Panel panel = !this.chbAutoCapture.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail ? this.panelDetail : this.panelAllPax;
                foreach (Control control in panel.Controls)
                {
                    if (control is TextBox)
                    {
                        (control as TextBox).SelectionStart = 0;
                        (control as TextBox).SelectionLength = (control as TextBox).Text.Length;
                        control.Focus();
                        // The flag is cleared only when a TextBox is actually focused.
                        this.flagMobileNoEnterered = false;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Focus Seat: " + ex.ToString());
            }
        }

        /// <summary>
        /// Searches backward from position i-1, two controls at a time, for a visible TextBox or
        /// ComboBox to focus.
        /// </summary>
        private void mfocusSeat(int i)
        {
            try
            {
                Panel panel = !this.chbAutoCapture.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail ? this.panelDetail : this.panelAllPax;
                Control.ControlCollection controls = panel.Controls;
                // Each step subtracts two, so i = 5 checks positions 4, 2 and 0 and then stops at
                // -2. A start at or beyond Controls.Count skips the loop entirely and goes
                // straight to the fallback.
                for (int index = i - 1; index >= 0 && index < controls.Count; i = index -= 2)
                {
                    if (panel.Controls[index].Visible && (panel.Controls[index] is TextBox || panel.Controls[index] is ComboBox))
                    {
                        panel.Controls[index].Focus();
                        if (panel.Controls[index] is TextBox)
                        {
                            (panel.Controls[index] as TextBox).SelectionStart = 0;
                            (panel.Controls[index] as TextBox).SelectionLength = (panel.Controls[index] as TextBox).Text.Length;
                            return;
                        }

                        return;
                    }
                }

                // When nothing matched, focus falls back in all-pax mode to the destination box
                // with its text selected, and otherwise to the seat number box.
                if (this.chbAutoCapture.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    bool flag = this.tbDestination.Focus();
                    this.tbDestination.SelectionStart = 0;
                    this.tbDestination.SelectionLength = this.tbDestination.Text.Length;
                }
                else
                    this.txbSeatNo.Focus();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Focus Seat: " + ex.ToString());
            }
        }
    }
}
