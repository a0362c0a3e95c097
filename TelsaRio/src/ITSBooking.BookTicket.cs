/*
 * Handles the seat count and per-seat entries on the ITSBooking form. Check_TextBox validates the
 * count typed into ced0e3fea6ace2167feca21729f26436e against the booking type and seat limits, and
 * picks pnlSeatsMulti or pnlSeats. It then saves the current entries into prevControlValue through
 * BookTicket and rebuilds the panel with GenerateSeatControls. BookTicket and ReverseBookingTicket
 * copy control values to and from a flat string array in the panel's control order, so both rely
 * on that order. ModifyTextBox puts a chosen seat into the first empty normal seat box, or refills
 * the boxes from prevControlValue when none is empty.
 */
using System;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Builds a snapshot of the panel's text boxes and combo boxes as one string per control,
        /// in the order of panelBusSeat.Controls. The i argument is a seat count, not a slot count.
        /// The text box whose text equals sender is stored as an empty string, so that seat is left
        /// out of the snapshot.
        /// </summary>
        private string[] BookTicket(int i, Panel panelBusSeat, string sender)
        {
            // Scales the seat count by the number of controls per seat in each layout: 15 when
            // cd441d5727eef1261333141ec2e50a891 is checked, 10 when OS_AllowToFetchAllPaxDetail is
            // set, and 4 otherwise. For example, 3 seats with neither option on gives 12 slots.
            if (cd441d5727eef1261333141ec2e50a891.Checked == true)
            { i = i * 15; }
            else
            {
                if (SyteVel.OS_AllowToFetchAllPaxDetail == true)
                { i = i * 10; }
                else
                { i = i * 4; }
            }
            string[] ticketsNo = new string[i];
            try
            {
                int j = 0;
                // Controls that are neither text boxes nor combo boxes take no slot. Once j
                // reaches i, later controls are ignored, so a panel with more controls than slots
                // is cut short rather than overflowing the array.
                foreach (Control ctl in panelBusSeat.Controls)
                {
                    if (ctl is TextBox && j < i)
                    {
                        if ((ctl as TextBox).Text == sender)
                        {
                            ticketsNo[j] = "";
                            j = j + 1;
                        }
                        else
                        {
                            // Non-matching seat text goes through SafeString and then CleanSeat
                            // before it is stored, so the snapshot holds the cleaned value, not
                            // the raw control text.
                            ticketsNo[j] = AppShared.SafeString(ctl.Text);
                            ticketsNo[j] = AppShared.CleanSeat(ticketsNo[j]);
                            j = j + 1;
                        }
                    }
                    else if (ctl is ComboBox && j < i)
                    {
                        if (ticketsNo[j] == null)
                        { ticketsNo[j] = "F"; }
                        ticketsNo[j] = (ctl as ComboBox).Text;
                        j = j + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ModifyBooking.cs - BookTicket(): " + ex.ToString());
            }
            // If an exception is logged, the array is still returned. Slots that the loop never
            // reached stay null.
            return ticketsNo;
        }
        /// <summary>
        /// Writes a snapshot from BookTicket back into the panel, walking the controls in the same
        /// order with one index for text boxes and combo boxes together. Controls beyond the end of
        /// the array are left unchanged.
        /// </summary>
        private void ReverseBookingTicket(string[] ticketsNo, Panel panelBusSeat)
        {
            try
            {
                int k = 0;
                foreach (Control ctl in panelBusSeat.Controls)
                {
                    if (ctl is TextBox)
                    {
                        if (k <= ticketsNo.Length - 1)
                        {
                            // Null entries are replaced in the caller's array itself: text boxes
                            // get an empty string and combo boxes get "F". After this call, the
                            // array passed in holds no nulls up to the last control written.
                            if (ticketsNo[k] == null) { ticketsNo[k] = ""; }
                            (ctl as TextBox).Text = ticketsNo[k];
                            k = k + 1;
                        }
                    }
                    else if (ctl is ComboBox)
                    {
                        if (k <= ticketsNo.Length - 1)
                        {
                            if (ticketsNo[k] == null) { ticketsNo[k] = "F"; }
                            (ctl as ComboBox).Text = ticketsNo[k];
                            k = k + 1;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ModifyBooking.cs - BookTicket(): " + ex.ToString());
            }
        }
        /// <summary>
        /// Runs when the seat count changes. Each validation failure selects the whole count text
        /// and returns early, so no snapshot is taken and no seat controls are rebuilt.
        /// </summary>
        private void Check_TextBox(string sender)
        {
            try
            {
                int i = 0;
                bool fl = false;
                ced0e3fea6ace2167feca21729f26436e.Text = ced0e3fea6ace2167feca21729f26436e.Text.Trim();
                i = 0;
                // TryParse rejects empty or non-numeric text, so anything after this point can
                // rely on the count being a valid integer string.
                fl = int.TryParse(ced0e3fea6ace2167feca21729f26436e.Text, out i);
                if (fl == false)
                {
                    msgBoxText = "Invalid Seat Book";
                    ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Error);
                    ced0e3fea6ace2167feca21729f26436e.Focus();
                    ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                    ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                    return;
                }
                // Booking type 1 allows a single seat only when the Tag of
                // cbbc41a9d0d307a61894abee44ab9abf1 is "1". Type 2 is capped at
                // OS_MaxCompanyCardBooking. Type 6 is capped at OS_MaxCouponCodeBooking, but only
                // while c68dc84860702a575e1889ab2bcbee094 has text.
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1)
                {
                    if (cbbc41a9d0d307a61894abee44ab9abf1.Tag.ToString() == "1")
                    {
                        if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > 1)
                        {
                            msgBoxText = "Corporate Client(Card) Booking Not Allow To More Then 1 Seat in One Ticket";
                            ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Error);
                            ced0e3fea6ace2167feca21729f26436e.Focus();
                            ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                            ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                            return;
                        }
                    }
                }
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 2)
                {
                    if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > SyteVel.OS_MaxCompanyCardBooking)
                    {
                        msgBoxText = "You are only allowed to book maximum " + SyteVel.OS_MaxCompanyCardBooking.ToString() + " ticket with this agent.";
                        ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Error);
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                        ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                        return;
                    }
                }
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 6)
                {
                    if (c68dc84860702a575e1889ab2bcbee094.Text.Trim().ToString() != "")
                    {
                        if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > SyteVel.OS_MaxCouponCodeBooking)
                        {
                            msgBoxText = "You are only allowed to book maximum " + SyteVel.OS_MaxCouponCodeBooking.ToString() + " ticket with Coupon Code.";
                            ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Error);
                            ced0e3fea6ace2167feca21729f26436e.Focus();
                            ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                            ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                            return;
                        }
                    }
                }
                ced0e3fea6ace2167feca21729f26436e.Text = (ced0e3fea6ace2167feca21729f26436e.Text == "" || ced0e3fea6ace2167feca21729f26436e.Text == string.Empty) ? "0" : ced0e3fea6ace2167feca21729f26436e.Text;
                // In the single-seat layout a count of 0 is rejected silently, with focus and no
                // message. Because of this, the i == 0 branch further down can only be reached in
                // the multi layout.
                if (cd441d5727eef1261333141ec2e50a891.Checked == false && SyteVel.OS_AllowToFetchAllPaxDetail == false)
                {
                    if (ced0e3fea6ace2167feca21729f26436e.Text == "0")
                    {
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                        ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                        return;
                    }
                }
                // When cd441d5727eef1261333141ec2e50a891 is checked, a count of exactly 1 is
                // refused and the user is warned to select multiple seats.
                if (cd441d5727eef1261333141ec2e50a891.Checked == true)
                {
                    if (ced0e3fea6ace2167feca21729f26436e.Text == "1")
                    {
                        msgBoxText = "Please Select Multiple Seat";
                        ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Warning);
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                        ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                        return;
                    }
                }
                // The 40-seat cap applies only to the multi layout. When it is exceeded,
                // pnlSeatsMulti is emptied as well as the error being shown.
                if (cd441d5727eef1261333141ec2e50a891.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true)
                {
                    if (AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text) > 40)
                    {
                        msgBoxText = "Maximum allowed seat is 40";
                        ZalviRen.Show(msgBoxText, "Error", ZalviRen.MessageIcon.Error);
                        pnlSeatsMulti.Controls.Clear();
                        ced0e3fea6ace2167feca21729f26436e.Focus();
                        ced0e3fea6ace2167feca21729f26436e.SelectionStart = 0;
                        ced0e3fea6ace2167feca21729f26436e.SelectionLength = ced0e3fea6ace2167feca21729f26436e.Text.Length;
                        return;
                    }
                }
                // The same checkbox-or-flag test that chose the slot multiplier in BookTicket
                // chooses the panel here, so the snapshot size matches the layout it was read
                // from.
                Panel panelBusSeat = null;
                if (cd441d5727eef1261333141ec2e50a891.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true)
                { panelBusSeat = pnlSeatsMulti; }
                else { panelBusSeat = pnlSeats; }
                i = AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text);
                // The snapshot is taken only while this flag is false. Otherwise the existing
                // snapshot in prevControlValue is kept.
                if (c933f74c95f5ad07edeaf9f1538e32d8a == false)
                {
                    prevControlValue = BookTicket(i, panelBusSeat, sender);
                }
                // A non-zero count rebuilds the panel with that many seats. Example: text "3"
                // gives i = 3, so BookTicket reserves 3 × 4, 3 × 10 or 3 × 15 slots, and
                // GenerateSeatControls receives 3.
                if (i != 0)
                {
                    GenerateSeatControls(i, panelBusSeat);
                }
                else if (i == 0)
                {
                    // When the route text does not contain "TR:GP", a count of 0 shows "1" in the
                    // box. The snapshot and the rebuild still use i = 0, and BookTicket then
                    // returns an empty array because 0 × any multiplier is 0.
                    if (!(cmb_RouteTimeCount.Text.Contains("TR:GP") == true))
                    {
                        ced0e3fea6ace2167feca21729f26436e.Text = "1";
                        i = 0;
                        prevControlValue = BookTicket(i, panelBusSeat, string.Empty);
                        GenerateSeatControls(i, panelBusSeat);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ModifyBooking.cs - Check_TextBox(): " + ex.ToString());
            }
        }
        /// <summary>
        /// Places seat into the first empty text box in panelBusSeat whose Tag is "NORMAL_SEAT".
        /// Text boxes with any other tag are never filled or restored here.
        /// </summary>
        private void ModifyTextBox(Panel panelBusSeat, string seat)
        {
            try
            {
                TextBox txtBox = null;
                int i = 0;
                foreach (Control ctl in panelBusSeat.Controls)
                {
                    if (ctl is TextBox)
                    {
                        if (AppShared.SafeString((ctl as TextBox).Tag) == "NORMAL_SEAT")
                        {
                            if ((ctl as TextBox).Text == "")
                            {
                                txtBox = ctl as TextBox;
                                break;
                            }
                        }
                    }
                }
                if (txtBox != null)
                {
                    txtBox.Text = seat;
                    // After a seat is placed, focus goes to cd3aa8053f2cda46330376264ca49bf3c
                    // while that box is empty, so it gets filled next. Otherwise focus stays on
                    // the seat box that was just filled.
                    if (AppShared.SafeString(cd3aa8053f2cda46330376264ca49bf3c.Text) == "")
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                        cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                    }
                    else { txtBox.Focus(); }
                }
                else
                {
                    // When no normal seat box is empty, the chosen seat is not placed. Instead the
                    // normal seat boxes are refilled from prevControlValue, and only non-null
                    // entries within the array's length are written.
                    i = 0;
                    foreach (Control ctl in panelBusSeat.Controls)
                    {
                        if (ctl is TextBox)
                        {
                            if (i <= prevControlValue.Length - 1)
                            {
                                if (AppShared.SafeString((ctl as TextBox).Tag) == "NORMAL_SEAT")
                                {
                                    if (prevControlValue[i] != null)
                                    {
                                        ctl.Text = AppShared.SafeString(prevControlValue[i]);
                                    }
                                }
                            }
                        }
                        i = i + 1;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("ModifyBooking.cs - Check_TextBox(): " + ex.ToString());
            }
        }

    }
}
