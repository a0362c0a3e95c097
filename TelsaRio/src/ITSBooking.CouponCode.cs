/*
 * Checks a discount code on the booking form and shows its result. FetchCouponCodeDetailNAmount
 * picks a company id and category from the transaction mode, then loads matching rows into the
 * shared dtCouponCode table. It then either calls SetBusCreditCodeControl to fill the discount
 * fields, or shows a red error and clears couponDiscount. SetBusCreditCodeControl reads only row 0
 * of that table, so it must run after the fetch. The key and leave handlers move focus, or reset
 * dtCouponCode and start a new lookup with LookUpCoupon.
 */
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using ICSharpCode.SharpZipLib.Zip;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System;
using System.Data;
using System.Drawing;
using System.ComponentModel.Design;
using System.Windows.Forms;
using System.Management;
using System.Web;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Methods
        /// <summary>
        /// Returns true when the code is accepted or handed to SetBusCreditCodeControl, and false
        /// on no rows, a rejected type, an exhausted agent balance or an exception. On false,
        /// couponDiscount is left empty and the message control explains why.
        /// </summary>
        private bool FetchCouponCodeDetailNAmount(string strCouponType, int agentId, string GroupType, string stuType, int BTMBookingTypeId, int isOnline)
        {
            bool blnresult = true;
            try
            {
                // Default category comes from the session company, but every branch below
                // overwrites it, so this value is never passed to the fetch.
                int cm_cat = AppShared.CM_Cat_Nm(AppShared.Company_Id_Session);
                int cmp_id = AppShared.Company_Id_Session;
                if (transactionMode == AppShared.TransactionType.NewBooking)
                {
                    // For a new booking the session company id itself is sent as the category.
                    cm_cat = cmp_id;
                    cmp_id = AppShared.Company_Id_Session;
                }
                else if (transactionMode == AppShared.TransactionType.CounterBooking
                    && cmbBookingType.SelectedValue.ToString() == AppShared.Ctm.ToString()
                    && ((int)modifyBookingData.BTM_BookingTypeID == AppShared.Ctm || (int)modifyBookingData.BTM_BookingTypeID == AppShared.WebAgnt && modifyBookingData.CAM_IsOnline == 0 || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Ctc || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Ctm || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Mtc || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Itc))
                {
                    cm_cat = AppShared.WebAgnt;
                    cmp_id = AppShared.Company_Id_Session;
                }
                else if (transactionMode == AppShared.TransactionType.OnlineCounterBooking
                    && modifyBookingData.CM_CompanyID_BookedBY != AppShared.Company_Id_Session
                    && modifyBookingData.BTM_BookingTypeID == AppShared.Grb
                    && cmbBookingType.SelectedValue.ToString() == AppShared.Ctm.ToString())
                {
                    // A group booking made by another company is checked against that booking
                    // company with the Mtc category, not the session company.
                    cm_cat = AppShared.Mtc;
                    cmp_id = modifyBookingData.CM_CompanyID_BookedBY;
                }
                else
                {
                    // Any other mode searches across all companies, still keyed to the session
                    // company id.
                    cm_cat = AppShared.AllCompany;
                }

                string strmsg = "";
                // strmsg receives the database's own reason text, which is shown only when no rows
                // come back.
                dtCouponCode = ITSDatabase.FetchCouponCodeData(cmp_id, strCouponType, cm_cat, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID, c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID, c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID, agentId, GroupType, stuType, BTMBookingTypeId, isOnline, out strmsg);

                c16c652e78b3c7c7dee099e627f6ffad2.Text = "";
                c16c652e78b3c7c7dee099e627f6ffad2.AutoSize = true;
                // Text colour follows the theme so the message stays readable, and both controls
                // take the same background as the panel.
                if (SyteVel.ThemeID == AppShared.ITS_ThemeId)
                {
                    c16c652e78b3c7c7dee099e627f6ffad2.ForeColor = Color.WhiteSmoke;
                }
                else
                {
                    c16c652e78b3c7c7dee099e627f6ffad2.ForeColor = Color.DarkBlue;
                }
                c16c652e78b3c7c7dee099e627f6ffad2.BackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
                ceb48003e86445b093baf3febac1863dc.BackColor = cb16a666bda24332a67773a1169df3c72.BackColor;

                if ((dtCouponCode.Rows.Count > 0))
                {
                    // Only row 0 is inspected. Its BM_Type must match the booking type: "BC" for
                    // Web, and "AB" for WebAgnt, which is always treated as a balance failure.
                    if (transactionMode == AppShared.TransactionType.NewBooking
                        && cmbBookingType.SelectedValue.ToString() == AppShared.Web.ToString()
                        && dtCouponCode.Rows[0]["BM_Type"].ToString() == "BC")
                    {
                        SetBusCreditCodeControl();
                    }
                    else if (transactionMode == AppShared.TransactionType.NewBooking
                        && cmbBookingType.SelectedValue.ToString() == AppShared.WebAgnt.ToString()
                        && dtCouponCode.Rows[0]["BM_Type"].ToString() == "AB")
                    {
                        blnresult = false;
                        c16c652e78b3c7c7dee099e627f6ffad2.Text = "Insufficient Available Balance";
                        // A zero balance shows "(Available Balance: 0)" and any other value shows
                        // "(Available Balance: -)".
                        cdeeca7dcd096e94e95acae373ec4338d.Text = (AppShared.ConvertToInt32(dtCouponCode.Rows[0]["ACM_AvailableBalance"]) == 0 ? "(Available Balance: 0" : "(Available Balance: -") + ")";
                        c796eaf6daf3084223e7ed59ca66140ce.Tag = "";
                        c16c652e78b3c7c7dee099e627f6ffad2.ForeColor = Color.Red;
                        couponDiscount = "";
                        return blnresult;
                    }
                    else if (transactionMode == AppShared.TransactionType.CounterBooking
                        && cmbBookingType.SelectedValue.ToString() == AppShared.Ctm.ToString()
                        && ((int)modifyBookingData.BTM_BookingTypeID == AppShared.Ctm || (int)modifyBookingData.BTM_BookingTypeID == AppShared.WebAgnt && modifyBookingData.CAM_IsOnline == 0 || ((int)modifyBookingData.BTM_BookingTypeID == AppShared.Ctc || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Mtc || (int)modifyBookingData.BTM_BookingTypeID == AppShared.Itc))
                        && dtCouponCode.Rows[0]["BM_Type"].ToString() == "BC")
                    {
                        SetBusCreditCodeControl();
                    }
                    else if (transactionMode == AppShared.TransactionType.OnlineCounterBooking
                        && cmbBookingType.SelectedValue.ToString() == AppShared.Ctm.ToString()
                        && modifyBookingData.BTM_BookingTypeID == AppShared.Grb)
                    {
                        SetBusCreditCodeControl();
                    }
                    else
                    {
                        // Rows exist but match no accepted combination. The code box's text is
                        // selected and focused so the user can retype it directly.
                        blnresult = false;
                        c16c652e78b3c7c7dee099e627f6ffad2.Text = "Invalid Company Discount code";
                        cdeeca7dcd096e94e95acae373ec4338d.Text = "(Remaining Balance: -)";
                        c796eaf6daf3084223e7ed59ca66140ce.Tag = "";
                        c16c652e78b3c7c7dee099e627f6ffad2.ForeColor = Color.Red;
                        c68dc84860702a575e1889ab2bcbee094.SelectionStart = 0;
                        c68dc84860702a575e1889ab2bcbee094.SelectionLength = c68dc84860702a575e1889ab2bcbee094.Text.Length;
                        bool blnfocuscheck = c68dc84860702a575e1889ab2bcbee094.Focus();
                        couponDiscount = "";
                    }
                }
                else
                {
                    blnresult = false;
                    cdeeca7dcd096e94e95acae373ec4338d.Text = "(Remaining Balance: -)";
                    c796eaf6daf3084223e7ed59ca66140ce.Tag = "";
                    c16c652e78b3c7c7dee099e627f6ffad2.ForeColor = Color.Red;
                    couponDiscount = "";
                    // The database message is shown in upper case, e.g. "code expired" becomes
                    // "CODE EXPIRED". An empty message falls back to the generic text.
                    c16c652e78b3c7c7dee099e627f6ffad2.Text = strmsg == "" ? "Invalid Company Discount code" : strmsg.ToUpper();
                    c68dc84860702a575e1889ab2bcbee094.SelectionStart = 0;
                    c68dc84860702a575e1889ab2bcbee094.SelectionLength = c68dc84860702a575e1889ab2bcbee094.Text.Length;
                    bool blnfocuscheck = c68dc84860702a575e1889ab2bcbee094.Focus();
                }

            }
            catch (Exception ex)
            {
                blnresult = false;
                // The method name is prefixed so the log entry can be traced; the form is left as
                // far as it got.
                AppShared.SetErrorLog("FetchCouponCodeDetailNAmount " + ex.ToString());
            }
            return blnresult;
        }

        /// <summary>
        /// Needs at least one row in dtCouponCode; the shown caller checks this first. It sets
        /// couponItsLogin, couponDiscount, couponCodeId and the Tag values that later steps read.
        /// </summary>
        private void SetBusCreditCodeControl()
        {
            string strBMName = "";
            string strBMLogin = AppShared.SafeString(dtCouponCode.Rows[0]["ITS_Login"]);
            strBMName = strBMName + "BM Login: " + strBMLogin;
            couponItsLogin = AppShared.SafeString(dtCouponCode.Rows[0]["ITS_Login"]);
            string strBMDCode = "";
            strBMDCode = AppShared.SafeString(dtCouponCode.Rows[0]["BM_DiscountCode"]);
            strBMName = strBMName + ", Discount Code: " + strBMDCode;
            // Each text box is overwritten only when the row has a value; otherwise its current
            // text is kept, trimmed.
            cd3aa8053f2cda46330376264ca49bf3c.Text = strBMDCode == "" ? cd3aa8053f2cda46330376264ca49bf3c.Text.Trim() : strBMDCode;
            ccb1a625f8dcd87c9d8e770680f792929.Text = strBMLogin == "" ? ccb1a625f8dcd87c9d8e770680f792929.Text.Trim() : strBMLogin;
            if (dtCouponCode.Columns.Contains("UD_Amount"))
            {
                // A UD_Amount of "0" gives a discount of 0.00, shows the name with underscores
                // turned to spaces (e.g. "Bus_Credit" becomes "Bus Credit"), and skips the balance
                // logic.
                if (dtCouponCode.Rows[0]["UD_Amount"].ToString() == "0")
                {
                    double dblDDiscount = 0;
                    c796eaf6daf3084223e7ed59ca66140ce.Tag = dblDDiscount.ToString("###0.00");
                    couponDiscount = dblDDiscount.ToString("###0.00");
                    couponCodeId = AppShared.ConvertToInt32(dtCouponCode.Rows[0]["BM_CouponCodeID"]);
                    c796eaf6daf3084223e7ed59ca66140ce.Text = "(Discount Amount: 0.00)";
                    c16c652e78b3c7c7dee099e627f6ffad2.Tag = "";
                    strBMName = AppShared.SafeString(dtCouponCode.Rows[0]["BM_Name"]).Replace("_", " ");
                    c16c652e78b3c7c7dee099e627f6ffad2.Text = strBMName + " - Coupon ID: " + couponCodeId.ToString();
                    return;
                }
            }
            // Without an Allow_Minus column, the label shows the built "BM Login: …, Discount
            // Code: …" text, and the message Tag is cleared.
            if (!dtCouponCode.Columns.Contains("Allow_Minus"))
            {
                double dblTotal = AppShared.ConvertToDouble(dtCouponCode.Rows[0]["BM_Total"]);
                // BM_Total is formatted with two decimals, e.g. 150.5 gives "(Remaining Balance:
                // 150.50)". Any non-empty ACM_AvailableBalance appends "(-)".
                c796eaf6daf3084223e7ed59ca66140ce.Text = "(Remaining Balance: " + dblTotal.ToString("###0.00") + (dtCouponCode.Rows[0]["ACM_AvailableBalance"].ToString() == "" ? ")" : " )(-)");
                c796eaf6daf3084223e7ed59ca66140ce.Tag = dblTotal.ToString("###0.00");
                couponDiscount = dblTotal.ToString("###0.00");
                couponCodeId = AppShared.ConvertToInt32(dtCouponCode.Rows[0]["BM_CouponCodeID"]);
                c16c652e78b3c7c7dee099e627f6ffad2.Text = strBMName + ", Coupon ID: " + couponCodeId.ToString();
                c16c652e78b3c7c7dee099e627f6ffad2.Tag = "";
                return;
            }
            // With Allow_Minus present, the coupon code itself replaces the login text in the
            // label.
            strBMName = dtCouponCode.Rows[0]["BM_CouponCode"].ToString();
            double dblAmount = AppShared.ConvertToDouble(dtCouponCode.Rows[0]["BM_Total"]);
            c796eaf6daf3084223e7ed59ca66140ce.Text = "(Remaining Balance: " + dblAmount.ToString("###0.00") + (dtCouponCode.Rows[0]["ACM_AvailableBalance"].ToString() == "" ? ")" : " )(-)");
            c796eaf6daf3084223e7ed59ca66140ce.Tag = dblAmount.ToString("###0.00");
            couponDiscount = dblAmount.ToString("###0.00");
            couponCodeId = AppShared.ConvertToInt32(dtCouponCode.Rows[0]["BM_CouponCodeID"]);
            c16c652e78b3c7c7dee099e627f6ffad2.Text = strBMName + ", Coupon ID: " + couponCodeId.ToString();
            // Always "True" on this path, marking for later steps that the balance may go
            // negative.
            c16c652e78b3c7c7dee099e627f6ffad2.Tag = dtCouponCode.Columns.Contains("Allow_Minus").ToString();
        }

        void txtActualAmt_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // Set before moving focus so the automatic tab step is held off while focus is
                // moved here.
                suppressAutoTab = true;
                // Enter goes to the passenger-detail control when fetching all passenger details
                // is allowed, and to the discount code box otherwise.
                if (SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    bool blnfocuscheck = ced0e3fea6ace2167feca21729f26436e.Focus();
                }
                else
                {
                    bool blnfocuscheck = cd3aa8053f2cda46330376264ca49bf3c.Focus();
                }

            }
            if (e.KeyCode == Keys.Left)
            {
                suppressAutoTab = true;
                bool blnfocuscheck = cmbBookingType.Focus();
            }
        }

        /// <summary>
        /// Leaving the amount box re-runs the coupon check with type "CD".
        /// </summary>
        void txtActualAmt_Leave(object sender, EventArgs e)
        {
            // The code box's text is selected so a retype replaces it.
            c68dc84860702a575e1889ab2bcbee094.Tag = "";
            c68dc84860702a575e1889ab2bcbee094.SelectionStart = 0;
            c68dc84860702a575e1889ab2bcbee094.SelectionLength = c68dc84860702a575e1889ab2bcbee094.Text.Length;

            // A new empty table replaces the previous result, so no earlier coupon rows remain in
            // dtCouponCode when LookUpCoupon runs.
            dtCouponCode = new DataTable();
            LookUpCoupon(sender, "CD");

        }
        #endregion

    }
}
