/*
 * Handles keyboard, text and focus events for the booking form's passenger fields: per-character
 * filters on KeyPress, live length counters, and the seat-count handler that checks the count
 * against booking-type limits and sizes the per-seat arrays. The seat-count and mobile lost-focus
 * handlers both run fillNoOfSeat_Validate first and then stop when suppressAutoTab is set, so code
 * that sets these fields itself can skip the follow-up work. On lost focus the mobile number
 * either goes to TicketReservation through the shared c2b74b71f18f61206f2ef0788f969e3d7 object or
 * is passed to GetMemberDetail in a new PROP_SaveTicket.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region [Event Calling From Method]:...

        #region Text Changed
        private void txtPassengerMobileNo_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Both controls are looked up by name in pnlSeatsMulti; when either is missing the
                // indexer yields null, and the resulting exception is swallowed so the counter
                // simply stays unchanged.
                Label lblMob = (Label)pnlSeatsMulti.Controls["lblMob"];
                TextBox txtMobile = (TextBox)pnlSeatsMulti.Controls["txtPassengerMobileNo"];
                lblMob.Text = txtMobile.Text.Length.ToString();
            }
            catch { }
        }

        private void txtName_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // Same name lookup as the mobile counter, showing the passenger name's current
                // character count.
                Label lblName = (Label)pnlSeatsMulti.Controls["lblNameCount"];
                TextBox txtBox = (TextBox)pnlSeatsMulti.Controls["txtPassengerName"];
                lblName.Text = txtBox.Text.Length.ToString();
            }
            catch { }
        }

        void txtBookingTime_TextChanged(object sender, EventArgs e)
        {
            // Shows the character count of cd3aa8053f2cda46330376264ca49bf3c, the same field whose
            // text becomes JM_Phone1 on lost focus.
            c98c03dd7931a7cc2b9e88124d7d24a5c.Text = cd3aa8053f2cda46330376264ca49bf3c.Text.Length.ToString();
        }

        void txtEmailId_TextChanged(object sender, EventArgs e)
        {
            // Shows the character count of cddd13e2c872c66f2ac38ffde5542ad7f in its paired label.
            c7e9075574068dadea0aa59985d8c5027.Text = cddd13e2c872c66f2ac38ffde5542ad7f.Text.Length.ToString();
        }


        #endregion

        #region Key Press
        private void txtMobileNo_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Setting e.Handled to true swallows the key; digits, ':' and backspace get through
            // only when one of the booking-type conditions below holds and the form is in
            // reservation mode, and every other key or case ends with Handled set to true.
            int bIntAscii = e.KeyChar;
            if (bIntAscii >= 48 && bIntAscii <= 57 || bIntAscii == 58 || bIntAscii == 8) // integer or back space
            {
                // Since && binds tighter than ||, the CAM_IsOnline comparison combines only with
                // the hotline test, and the branch test only with OS_IsBranchBookingAsConfirm.
                if (modifyBookingData.BTM_BookingTypeID == AppShared.BookingType.BOOKING_COUNTER
                     || modifyBookingData.BTM_BookingTypeID == AppShared.BookingType.BOOKING_ALL
                     || modifyBookingData.BTM_BookingTypeID == AppShared.BookingType.BOOKING_MOBILE
                     || (int)modifyBookingData.CAM_IsOnline > (int)AppShared.BookingType.BOOKING_HOTLINE && modifyBookingData.BTM_BookingTypeID == AppShared.BookingType.BOOKING_HOTLINE
                     || (modifyBookingData.BTM_BookingTypeID == AppShared.BookingType.BOOKING_BRANCH && SyteVel.OS_IsBranchBookingAsConfirm))
                {
                    if (transactionMode == AppShared.TransactionType.Reservation)
                    {
                        e.Handled = false;
                        return;
                    }
                }

                if (bIntAscii == 13)
                {
                    if (cd441d5727eef1261333141ec2e50a891.Checked)
                    {
                        msgBoxText = FILL_ENTER_VALID_MOBILE_NO;
                        ZalviRen.Show(msgBoxText, MsgTitle, ZalviRen.MessageIcon.Information);
                        e.Handled = true;
                        return;
                    }
                }

                e.Handled = true;
            }
            else
                e.Handled = true;
        }

        private void txtName_KeyPress(object sender, KeyPressEventArgs e)
        {
            int bIntAscii = e.KeyChar;
            // Accepts ASCII letters of either case, space and backspace; digits and punctuation
            // are swallowed.
            if (bIntAscii >= 65 && bIntAscii <= 90 || (bIntAscii >= 97 && bIntAscii <= 122) || bIntAscii == 32 || bIntAscii == 8)// A to Z or a to z// Space
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }
        }
        #endregion

        #region EmailId Key Press

        void txtEmailId_KeyPress(object sender, KeyPressEventArgs e)
        {
            int bIntAscii = Convert.ToInt32(e.KeyChar);
            // Accepts letters, digits, '.', '@', '-', '_' and backspace, so only address-like
            // characters can be typed.
            if (bIntAscii >= 65 && bIntAscii <= 90 || (bIntAscii >= 97 && bIntAscii <= 122) || 
                (bIntAscii >= 48 && bIntAscii <= 57)|| bIntAscii == 46 || bIntAscii == 64 ||  bIntAscii == 8 || bIntAscii == 45 ||bIntAscii == 95)// .
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        #endregion

        #region txtPort_KeyPress

        void txtPort_KeyPress(object sender, KeyPressEventArgs e)
        {
            int bIntAscii = Convert.ToInt32(e.KeyChar);
            // Shift+Enter returns before e.Handled is touched, so it passes through; ModifierKeys
            // must equal Shift exactly, so Ctrl+Shift+Enter is filtered like a plain Enter.
            if (bIntAscii == 13)
            {
                if (ModifierKeys == System.Windows.Forms.Keys.Shift)
                {
                    return;
                }
            }

            // Apart from that, only digits, '.' and backspace are kept.
            if (bIntAscii >= 48 && bIntAscii <= 57 || bIntAscii == 46 || bIntAscii == 8)// .
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }
        #endregion

        void txtReminder_KeyPress(object sender, KeyPressEventArgs e)
        {
            int bIntAscii = Convert.ToInt32(e.KeyChar);
            // Keeps letters, parentheses, comma, period, underscore, slash, space, tab, backspace
            // and the listed digit and control codes; anything else is swallowed.
            if (bIntAscii > 48 && bIntAscii <= 57 || bIntAscii >= 65 && bIntAscii <= 90 || bIntAscii >= 97 && bIntAscii <= 122 ||
                bIntAscii == 40 || bIntAscii == 41 ||
                
                bIntAscii == 9 || bIntAscii == 14 ||
                bIntAscii == 32 || bIntAscii == 8 ||
                bIntAscii == 44 || bIntAscii == 46 || bIntAscii == 95 ||
                bIntAscii == 47)///  ( ) . / and space
            {
                e.Handled = false;
            }
            else
                e.Handled = true;
        }

        #region leave
        private void txtBookingDate_leave(object sender, System.EventArgs e)
        {
            TextBox txtDate = (TextBox)sender;
        }
        #endregion

        #region Validating
        private void txtNoOfSeat_Validating(object sender, EventArgs e)
        {
            // Runs the same seat-count validation as the text-changed handler, so leaving the
            // field re-checks the value.
            fillNoOfSeat_Validate(sender, "");
        }

        #endregion

        #region txtNoOfSeat_TextChanged
        private void txtNoOfSeat_TextChanged(object sender, EventArgs e)
        {
            fillNoOfSeat_Validate(sender, "");

            // When suppressAutoTab is set only the validation above runs, and seat filling, limits
            // and array sizing are skipped.
            if (suppressAutoTab)
            {
                return;
            }

            // Processes queued window messages, which can run other handlers before the route time
            // and seat state are read below.
            System.Windows.Forms.Application.DoEvents();

            selectedRouteTimeId = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);

            if (transactionMode == AppShared.TransactionType.Reservation)
            {
                // Seat selection is refreshed from the chart only in reservation mode.
                fillCheckedSeat();
            }


            // A count that converts to 0 becomes "1"; assigning Text raises TextChanged again, so
            // a nested call runs this whole handler with 1 before this one continues.
            if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) == 0)
            {
                ced0e3fea6ace2167feca21729f26436e.Text = "1";
            }

            if (ced0e3fea6ace2167feca21729f26436e.Text == "0")
            {
                ced0e3fea6ace2167feca21729f26436e.Text = "0";
                Panel temp = cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail ? pnlSeatsMulti : pnlSeats;
                temp.Controls.Clear();

                foreach (Control c in activeFarePanel.Controls)
                {
                    if (c is Button)
                    {
                        if ((c as Button).BackColor == ce9cce097917ad3ddd47a4f865ebe2437)
                        {
                            if ((c as Button).Enabled == true)
                            {
                                if ((c as Button).Visible == true)
                                {
                                    (c as Button).BackColor = AppShared.ChartSeatBackColor;
                                    (c as Button).ForeColor = Color.Black;
                                }
                            }
                        }
                    }
                }

                if (AppShared.UserRightsGA.NeedStaticData == false)
                {
                    if (dtRemarksType.Rows.Count == 0)
                    {
                        if (AppShared.ConvertToInt32(cmbRemarksType.SelectedValue) == 0)
                        {
                            c09f37c6e62ada3f1fdf73cbbdbb3308c.Focus();
                        }
                        else
                        {
                            cmbRemarksType.Focus();
                        }
                    }
                    else
                    {
                        cmbRemarksType.Focus();
                    }
                }
                else
                {
                    ce14a228e8cd033d61b7424ab6fe9fb78.Focus();
                    c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = BorderStyle.FixedSingle;
                }
            }

            // For own-cab bookings whose cbbc41a9d0d307a61894abee44ab9abf1.Tag is "1", a count
            // above 1 is forced back to 1 and the rest is skipped, leaving the nested TextChanged
            // call to finish the work.
            if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == (int)AppShared.BookingType.BOOKING_OWN_CAB)
            {
                if (cbbc41a9d0d307a61894abee44ab9abf1.Tag.ToString() == "1")
                {
                    if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > 1)
                    {
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.Text = "1";
                        return;
                    }
                }
            }            

            // For company bookings a count above OS_MaxCompanyCardBooking is left in place but
            // fully selected for retyping, and the arrays are not rebuilt.
            if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == (int)AppShared.BookingType.BOOKING_COMPANY)
            {
                if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > SyteVel.OS_MaxCompanyCardBooking)
                {
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                    ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                    ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                    return;
                }
            }

            // The coupon limit applies only once a coupon code has been entered in
            // c68dc84860702a575e1889ab2bcbee094.
            if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == (int)AppShared.BookingType.BOOKING_COUPONCODE)
            {
                if (c68dc84860702a575e1889ab2bcbee094.Text.Trim().ToString() != "")
                {
                    if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > SyteVel.OS_MaxCouponCodeBooking)
                    {
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                        ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                        return;
                    }
                }
            }

            // Without the checkbox or OS_AllowToFetchAllPaxDetail, counts above 60 are reset to 60
            // after a message; e.g. 75 becomes 60, and that assignment re-raises TextChanged with
            // the capped value.
            if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > 60)
            {
                if (!cd441d5727eef1261333141ec2e50a891.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    msgBoxText = SEAT_NO_MORE_THAN_60;
                    ZalviRen.Show(msgBoxText, MsgTitle, ZalviRen.MessageIcon.Information);
                    ced0e3fea6ace2167feca21729f26436e.Text = "60";
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                    ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                    ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                    return;
                }
            }

            // An empty Tag means the per-seat arrays must be rebuilt; e.g. a count of 3 gives four
            // string arrays of length 3 before fillPassengerDetail fills them.
            if (AppShared.SafeString(ced0e3fea6ace2167feca21729f26436e.Tag) == "")
            {
                c6e1ba3ce430220fa2964e8d50e421e4b = new string[AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text)];
                seatPrices = new string[AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text)];
                c6074fa915c626e80cfcc52bfe80996f3 = new string[AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text)];
                cd84d14a8895a95925df8a64faf66d950 = new string[AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text)];
                fillPassengerDetail("");
            }
            // Clearing Tag here means a non-empty Tag set elsewhere skips the rebuild for just one
            // text change.
            ced0e3fea6ace2167feca21729f26436e.Tag = "";


        }
        #endregion

        #region EnterOrExit
        private void txtReserveSeat_EnterOrExit(object sender, EventArgs e)
        {
            // Returns cd441d5727eef1261333141ec2e50a891 to the standard look whenever the
            // reserve-seat field is entered or left.
            cd441d5727eef1261333141ec2e50a891.FlatStyle = FlatStyle.Standard;
        }
        #endregion

        #region LostFocus
        private void txtMobileNo_LostFocus(object sender, EventArgs e)
        {
            fillNoOfSeat_Validate(sender, "");

            if (suppressAutoTab == true)
            {
                return;
            }

            // The shared phone and booking type are cleared first, so when auto refresh is off
            // they stay empty instead of keeping an earlier number.
            c2b74b71f18f61206f2ef0788f969e3d7.JM_Phone1 = "";
            c2b74b71f18f61206f2ef0788f969e3d7.BTM_BookingType = 0;

            // With auto chart refresh the number and booking type are placed on the shared object
            // that TicketReservation then uses.
            if (SyteVel.AllowAutoChartRefresh == true)
            {
                c2b74b71f18f61206f2ef0788f969e3d7.JM_Phone1 = cd3aa8053f2cda46330376264ca49bf3c.Text.Trim();
                c2b74b71f18f61206f2ef0788f969e3d7.BTM_BookingType = AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
                TicketReservation();
            }
            else
            {
                // Otherwise a new PROP_SaveTicket carries phone, name and booking type to
                // GetMemberDetail, and the shared object is left untouched.
                PROP_SaveTicket p_Data = new PROP_SaveTicket();
                p_Data.JM_Phone1 = cd3aa8053f2cda46330376264ca49bf3c.Text.Trim();
                p_Data.JM_PassengerName = ccb1a625f8dcd87c9d8e770680f792929.Text.Trim();
                p_Data.BTM_BookingTypeID = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
                GetMemberDetail(p_Data);
            }
        }
        #endregion

        #region City SelectedIndexChanged
        private void cmbCity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Both combos share this handler, so a change in either one records both the current
            // from and to city ids.
            LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
            LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
        }
        #endregion

        #endregion

    }
}
