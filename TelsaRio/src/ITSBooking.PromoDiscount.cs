/*
 * Caps a promo coupon discount at a quota, shows or hides the promo banner panel, and labels a
 * sub-booking seat range on the booking form. ApplyPromoDiscount reads the quota and the discount
 * type from the first row of cd480b4ba3a81f1f8ed38275716d7c226 and calls ApplyAllowPromo. It then
 * reads couponDiscount back and caps it. In two of its paths it moves the amount over the cap into
 * c6a770ab12dfc945a771c99f1b65ba393. The RelApplyQuota mode shares couponDiscount and the text of
 * c3323a802fb44f7b37ee675b8afd5b6bc with the other paths, and picks its branch by whether that
 * text is empty.
 */
using System;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using static TelsaRio.AppShared;
using Newtonsoft.Json;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns "Y" only when part of couponDiscount was moved into
        /// c6a770ab12dfc945a771c99f1b65ba393; other ApplyType values and unmet conditions return an
        /// empty string. Every branch needs a row in cd480b4ba3a81f1f8ed38275716d7c226, a booking
        /// type value of "1" and a DP_DiscountTypeID above zero. It also needs transactionMode 0,
        /// or mode 2 with one of the listed BTM_BookingTypeID values.
        /// </summary>
        private string ApplyPromoDiscount(string ApplyType)
        {
            string str = "";
            if (ApplyType == "ApplyQuota")
            {
                if (this.cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count > 0)
                {
                    if (this.cmbBookingType.SelectedValue.ToString() == "1" && ((int)this.transactionMode == 0 || (int)this.transactionMode == 2 && ((int)this.modifyBookingData.BTM_BookingTypeID == 202 || (int)this.modifyBookingData.BTM_BookingTypeID == 201 || (int)this.modifyBookingData.BTM_BookingTypeID == 200 || (int)this.modifyBookingData.BTM_BookingTypeID == 195 || (int)this.modifyBookingData.BTM_BookingTypeID == 203 || (int)this.modifyBookingData.BTM_BookingTypeID == 204 || (int)this.modifyBookingData.BTM_BookingTypeID == 190)) && ConvertToInt32(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_DiscountTypeID"]) > 0)
                    {
                        // The quota comes from DP_ProcesseMoney, and couponDiscount is compared
                        // only after the ApplyAllowPromo call.
                        double discQuota = ConvertToDouble(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_ProcesseMoney"].ToString());
                        this.ApplyAllowPromo();
                        // Example: with quota 500, couponDiscount 800 and
                        // c6a770ab12dfc945a771c99f1b65ba393 showing 1,000, the 300 excess is added
                        // to give 1,300 and couponDiscount becomes 500, both formatted with N0.
                        if (discQuota < ConvertToDouble(this.couponDiscount))
                        {
                            str = "Y";
                            this.c6a770ab12dfc945a771c99f1b65ba393.Text = (ConvertToDouble(this.c6a770ab12dfc945a771c99f1b65ba393.Text) + (ConvertToDouble(this.couponDiscount) - discQuota)).ToString("N0");
                            this.couponDiscount = discQuota.ToString("N0");
                        }
                        // This path writes the capped value to both Text and Tag, whereas the
                        // RelApplyQuota paths update only Text.
                        this.c3323a802fb44f7b37ee675b8afd5b6bc.Text = this.couponDiscount;
                        this.c3323a802fb44f7b37ee675b8afd5b6bc.Tag = this.couponDiscount;
                    }
                }
            }
            if (ApplyType == "RelApplyQuota")
            {
                if (this.cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count > 0)
                {
                    // Its booking type ID list is the same as the lists in the ApplyQuota and
                    // second RelApplyQuota checks.
                    if (this.cmbBookingType.SelectedValue.ToString() == "1" && (this.c3323a802fb44f7b37ee675b8afd5b6bc.Text == "" && ((int)this.transactionMode == 0 || (int)this.transactionMode == 2 && ((int)this.modifyBookingData.BTM_BookingTypeID == 202 || (int)this.modifyBookingData.BTM_BookingTypeID == 201 || (int)this.modifyBookingData.BTM_BookingTypeID == 200 || (int)this.modifyBookingData.BTM_BookingTypeID == 195 || (int)this.modifyBookingData.BTM_BookingTypeID == 203 || (int)this.modifyBookingData.BTM_BookingTypeID == 204 || (int)this.modifyBookingData.BTM_BookingTypeID == 190))) && ConvertToInt32(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_DiscountTypeID"]) > 0)
                    {
                        // Runs only while the discount text is empty, and clamps couponDiscount to
                        // the quota without moving any excess, so 800 against a quota of 500 gives
                        // 500.
                        double _DiscQuota = ConvertToDouble(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_ProcesseMoney"].ToString());
                        this.ApplyAllowPromo();
                        this.couponDiscount = ((double)((ConvertToDouble(this.couponDiscount) < _DiscQuota ? ConvertToDouble(this.couponDiscount) : _DiscQuota))).ToString("N0");
                        this.c3323a802fb44f7b37ee675b8afd5b6bc.Text = this.couponDiscount;
                        // The early return is needed because the discount text was just filled,
                        // which would otherwise satisfy the next RelApplyQuota block on the same
                        // call.
                        return str;
                    }
                }
            }
            if (ApplyType == "RelApplyQuota")
            {
                if (this.cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count > 0)
                {
                    if (this.cmbBookingType.SelectedValue.ToString() == "1" && this.c3323a802fb44f7b37ee675b8afd5b6bc.Text != "" && ((int)this.transactionMode == 0 || (int)this.transactionMode == 2 && ((int)this.modifyBookingData.BTM_BookingTypeID == 202 || (int)this.modifyBookingData.BTM_BookingTypeID == 201 || (int)this.modifyBookingData.BTM_BookingTypeID == 200 || (int)this.modifyBookingData.BTM_BookingTypeID == 195 || (int)this.modifyBookingData.BTM_BookingTypeID == 203 || (int)this.modifyBookingData.BTM_BookingTypeID == 204 || (int)this.modifyBookingData.BTM_BookingTypeID == 190)) && ConvertToInt32(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_DiscountTypeID"]) > 0)
                    {
                        // The discount already shown is the baseline, and anything above it in
                        // couponDiscount after ApplyAllowPromo is moved into
                        // c6a770ab12dfc945a771c99f1b65ba393.
                        double _Discount = ConvertToDouble(this.c3323a802fb44f7b37ee675b8afd5b6bc.Text);
                        this.ApplyAllowPromo();
                        double _DiscQuota = ConvertToDouble(this.cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["DP_ProcesseMoney"].ToString());
                        if (_Discount < ConvertToDouble(this.couponDiscount))
                        {
                            str = "Y";
                            this.c6a770ab12dfc945a771c99f1b65ba393.Text = (ConvertToDouble(this.c6a770ab12dfc945a771c99f1b65ba393.Text) + (ConvertToDouble(this.couponDiscount) - _Discount)).ToString("N0");
                            this.couponDiscount = _Discount.ToString("N0");
                        }
                        // After the step above, couponDiscount is no larger than _Discount, so
                        // this keeps the smaller of the two, reformatted.
                        this.couponDiscount = (_Discount > ConvertToDouble(this.couponDiscount) ? this.couponDiscount : _Discount.ToString("N0"));
                        // Trace: text 400, couponDiscount 700, quota 300. Here 300 is moved to
                        // c6a770ab12dfc945a771c99f1b65ba393 and couponDiscount becomes 400, then
                        // this clamp leaves 300.
                        this.couponDiscount = ((ConvertToDouble(this.couponDiscount) < _DiscQuota ? ConvertToDouble(this.couponDiscount) : _DiscQuota)).ToString("N0");
                        this.c3323a802fb44f7b37ee675b8afd5b6bc.Text = this.couponDiscount;
                    }
                }
            }
            return str;
        }

        private void Bind_PromoBanner(DataTable dtPromoBanner)
        {
            this.c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive = 0;
            // RTMB_IsActive falls back to 0 when the banner table has no rows.
            this.c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive = dtPromoBanner.Rows.Count > 0 ? ConvertToInt32(dtPromoBanner.Rows[0]["RTMB_IsActive"]) : 0;
            foreach (Control c in this.activeFarePanel.Controls)
            {
                if (!(c.Name == "pnlPromoMessage"))
                {
                    continue;
                }
                // Only direct children are searched (second argument false), so a panel without a
                // direct lblPromoMessage child is skipped.
                Control[] ctrlLbl = ((Panel)c).Controls.Find("lblPromoMessage", false);
                if (ctrlLbl.Length <= 0)
                {
                    continue;
                }
                Label lblp = (Label)ctrlLbl[0];
                // The panel is hidden when there is no banner row or the description is empty.
                if (dtPromoBanner.Rows.Count <= 0)
                {
                    c.Visible = false;
                }
                else
                {
                    if (SafeString(dtPromoBanner.Rows[0]["RTMB_Banner_Description"]) == "")
                    {
                        c.Visible = false;
                    }
                    else
                    {
                        // Line breaks in the description become a run of spaces, so the banner
                        // text is a single line.
                        lblp.Text = SafeString(dtPromoBanner.Rows[0]["RTMB_Banner_Description"]).Replace("\r\n", "                                     ");
                        c.Visible = true;
                        c.BringToFront();
                        // The close picture box is brought to the front after the panel is, so it
                        // sits above the label inside the panel.
                        Control[] ctrlBtn = ((Panel)c).Controls.Find("btnClose", false);
                        ((PictureBox)ctrlBtn[0]).BringToFront();
                    }
                }
            }
        }

        /// <summary>
        /// Shows the lowest and highest numeric Seat_No as a sub-booking range, and writes any
        /// exception to SetErrorLog instead of raising it.
        /// </summary>
        private void LoadBookingNo(Label lblBookBNo, DataTable dtGetBookingNoSm)
        {
            try
            {
                if (lblBookBNo != null && dtGetBookingNoSm != null && dtGetBookingNoSm.Rows.Count != 0)
                {
                    // These extreme starting values show that no Seat_No parsed. Rows that fail
                    // decimal.TryParse are skipped, so "3", "7", "x" and "5" give 3 and 7.
                    decimal Mincont = decimal.MaxValue;
                    decimal MaxCont = decimal.MinValue;
                    // The label is made visible before parsing, so it stays visible with its
                    // earlier text if no Seat_No parses.
                    lblBookBNo.Visible = true;
                    CultureInfo brazilCulture = new CultureInfo("pt-BR");
                    foreach (DataRow dr in dtGetBookingNoSm.Rows)
                    {
                        decimal value;
                        if (decimal.TryParse(dr["Seat_No"].ToString(), out value))
                        {
                            Mincont = Math.Min(Mincont, value);
                            MaxCont = Math.Max(MaxCont, value);
                        }
                    }
                    if (Mincont != decimal.MaxValue && MaxCont != decimal.MinValue)
                    {
                        if (dtGetBookingNoSm.Rows.Count > 0)
                        {
                            lblBookBNo.Visible = true;
                            // pt-BR formatting writes a fraction with a comma, so 12.5 shows as
                            // 12,5, while whole numbers print unchanged, as in "Sub-Booking: 3 -
                            // 7".
                            lblBookBNo.Text = string.Format(brazilCulture, "Sub-Booking: {0} - {1}", Mincont, MaxCont);
                            lblBookBNo.Font = new Font("Verdana", 11f, FontStyle.Bold);
                            // The colours are copied from c2c86ecf96b22da6ea5a0074c54ae6d7d so the
                            // label matches it.
                            lblBookBNo.BackColor = c2c86ecf96b22da6ea5a0074c54ae6d7d.BackColor;
                            lblBookBNo.ForeColor = c2c86ecf96b22da6ea5a0074c54ae6d7d.ForeColor;
                        }
                        else
                        {
                            lblBookBNo.Visible = false;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                SetErrorLog("LoadBookingNo : " + ex.Message);
            }
        }
    }
}
