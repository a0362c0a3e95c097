/*
 * Checks the seat numbers typed for each passenger against the buttons on the seat chart. When
 * that check passes, it works out the fare, discount and tax figures shown on the booking form.
 * ValidateSeatsAndCalculateFare first counts the tagged seat text boxes to size six shared seat
 * arrays. It then pairs each text box with a chart button and calls GetSeatMaxFareValueFromDb for
 * it; a non-empty message from that call is shown as a warning, and when controlMatched ends up
 * false the method focuses the named seat box and returns early. Otherwise each entry of
 * addSeatNosDefault gets route add-ons, surcharge, optional extra fare and the fare adjustment,
 * and the total then loses agent commission, discount or coupon amounts chosen by booking type.
 * Per-seat tax comes from ITSGSTCalc.GETRateAndServiceTaxAmount in whichever booking-mode branches
 * apply, so later branches can overwrite labels written by earlier ones. Any exception is logged
 * and makes the method return false.
 */
using System;
using System.Data;
using System.Windows.Forms;
using Crystal = CrystalDecisions.Shared;
using CrystalDecisions.CrystalReports;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns isValid, which holds the seat-match result, possibly replaced by the
        /// coupon-minimum literal, or false after an exception. Besides that result it replaces six
        /// seat arrays, may assign couponDiscounts and selectedRouteTime.RT_ISIncludeTax, and
        /// writes several labels and txtNetAmount. The arrays are reallocated near the start, so no
        /// seat values carry over from an earlier call.
        /// </summary>
        private bool ValidateSeatsAndCalculateFare()
        {
            // The total label is set to the same string that later serves as the number format,
            // before anything else runs. It keeps that text whenever the seat check fails and the
            // method returns early, or an exception is thrown before the total is written.
            lblTotalFare.Text = Literals.Strings.Get(62);
            // Every path through the try block either reaches the assignment from controlMatched
            // or ends in the catch block, so this starting value is replaced before the method
            // returns.
            bool isValid = Literals.Numbers.Int(96254) != 0;
            try
            {
                // Passenger seat boxes are read from fGroup unless chk_ShowAcPaxDetails is checked
                // or SyteVel.OS_AllowToFetchAllPaxDetail is set, in which case fGroupAC is used.
                // The same collection drives both the counting pass and the matching pass below,
                // so the two passes see the same boxes.
                Control.ControlCollection controlCollection = (!chk_ShowAcPaxDetails.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail)
                    ? fGroup.Controls
                    : fGroupAC.Controls;

                // seatCount starts at a literal and grows by a literal step for each TextBox whose
                // Tag, read through AppShared.SafeString, equals the Literals.Strings.Get(18932)
                // marker. Controls of other types and text boxes with another tag are not counted.
                // The matching pass uses the same tag test, so only counted boxes can reach the
                // fare lookup.
                int seatCount = Literals.Numbers.Int(96258);
                foreach (Control paxControl in controlCollection)
                {
                    // The type test comes before the cast, so the "as TextBox" on the next line
                    // cannot yield null here.
                    if (paxControl is TextBox)
                    {
                        if (AppShared.SafeString((paxControl as TextBox).Tag) == Literals.Strings.Get(18932)) seatCount += Literals.Numbers.Int(96262);
                    }
                }
                // All six arrays get seatCount new elements, each starting as null. This method
                // writes none of them before the fare loop reads addSeatNosDefault, so any values
                // they hold by then were put there by the methods called in between.
                adeSeatNosGent = new String[seatCount];
                addSeatNosLady = new String[seatCount];
                addSeatNosDefault = new String[seatCount];
                // Of the other five arrays, adeSeatFareLadyMale is the only one this method reads
                // again; it feeds the base-fare total at the end.
                adeSeatFareLadyMale = new String[seatCount];
                addSeatFareLady = new String[seatCount];
                addTempSeatFareLadyMale = new String[seatCount];

                // Only Button children of the seat chart panel take part in matching; the panel's
                // other controls are skipped.
                Control.ControlCollection chartControls = pnlSeatChart.Controls;
                // maxFareValue is threaded through every GetSeatMaxFareValueFromDb call: each call
                // receives the value the previous call returned. The order in which seats are
                // matched can therefore change what later calls receive.
                int maxFareValue = Literals.Numbers.Int(96266);
                // controlMatched changes only when a tagged box matches a button. A pax control
                // that matches nothing leaves the previous value, or this starting literal, in
                // place for the check after the inner loop.
                bool controlMatched = Literals.Numbers.Int(96270) != 0;
                // Holds the button-name slice of the seat whose lookup returned a message; the
                // failure branch uses it to pick which txtBusSeat box gets focus.
                String A_Str_Control_Name = "";

                // Every pax control is compared with the chart buttons in panel order. The outer
                // loop stops as soon as controlMatched is false after a pax control has been
                // processed.
                foreach (Control paxControl in controlCollection)
                {
                    foreach (Control chartControl in chartControls)
                    {
                        // Non-button chart controls are skipped. A pax control that isn't a
                        // TextBox ends the inner loop at the first button, so labels or other
                        // controls in the passenger group neither match nor change controlMatched.
                        if (!(chartControl is Button)) continue;
                        if (!(paxControl is TextBox)) break;

                        // The caption is trimmed and passed through AppShared.CleanSeat before
                        // splitting, so the comparison below uses the cleaned text rather than the
                        // raw caption.
                        String A_Str_Remove_Index_Seat = chartControl.Text.Trim();
                        A_Str_Remove_Index_Seat = AppShared.CleanSeat(A_Str_Remove_Index_Seat);
                        char[] separators;
                        // ITSCompanySetting.OS_DisplayBookSeatFareOnChart chooses which literals
                        // build the separator array and which split part is kept. In both branches
                        // the array is sized by a literal with one element set from a literal. If
                        // the kept part's index is not less than the number of pieces Split
                        // returns, an IndexOutOfRangeException ends in the catch block and the
                        // method returns false.
                        if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
                        {
                            separators = new char[Literals.Numbers.Int(96274)];
                            separators[Literals.Numbers.Int(96278)] = (char)Literals.Numbers.Int(96282);
                            A_Str_Remove_Index_Seat = A_Str_Remove_Index_Seat.Split(separators)[Literals.Numbers.Int(96286)];
                        }
                        else
                        {
                            separators = new char[Literals.Numbers.Int(96290)];
                            separators[Literals.Numbers.Int(96294)] = (char)Literals.Numbers.Int(96298);
                            A_Str_Remove_Index_Seat = A_Str_Remove_Index_Seat.Split(separators)[Literals.Numbers.Int(96302)];
                        }
                        // String == compares exactly, case-sensitive and ordinal, so the trimmed
                        // typed seat has to equal the cleaned button part character for character.
                        // A box holding " 12 " matches a part "12", but "012" does not.
                        if (A_Str_Remove_Index_Seat == (paxControl as TextBox).Text.Trim())
                        {
                            // The same tag marker as in the counting pass is required here. A text
                            // box with another tag never triggers a lookup, even when its text
                            // matches a seat.
                            if (AppShared.SafeString((paxControl as TextBox).Tag) == Literals.Strings.Get(18932))
                            {
                                String buttonName = (chartControl as Button).Name;
                                // Both the button Name and the seat text must be non-empty before
                                // the substring and the lookup run; otherwise the button is passed
                                // over and the scan goes on.
                                if (buttonName != "" && A_Str_Remove_Index_Seat != "")
                                {
                                    // A fixed slice of the button name, with start and length from
                                    // literals, is both the index passed to the lookup and the key
                                    // used to focus a box on failure. Substring throws
                                    // ArgumentOutOfRangeException when the name is shorter than
                                    // start plus length, and the catch block then returns false.
                                    String A_Str_Temp_index = buttonName.Substring(Literals.Numbers.Int(96306), Literals.Numbers.Int(96310));

                                    // Message, controlMatched and A_Str_Control_Name are all reset
                                    // before each lookup, so only the most recent lookup decides
                                    // the outcome.
                                    String Message = "";
                                    controlMatched = Literals.Numbers.Int(96314) != 0;
                                    A_Str_Control_Name = "";

                                    // The button's AccessibleName is passed as text; calling
                                    // ToString on a null AccessibleName throws
                                    // NullReferenceException, which ends in the catch block.
                                    // Message comes back through the out parameter and decides
                                    // which of the two branches below runs.
                                    maxFareValue = GetSeatMaxFareValueFromDb(A_Str_Temp_index, A_Str_Remove_Index_Seat, maxFareValue, (chartControl as Button).AccessibleName.ToString(), out Message);

                                    // With a non-empty Message the name slice is kept for focusing
                                    // and controlMatched takes its own literal. The text is then
                                    // shown through ZalviRen.Show with the
                                    // Literals.Strings.Get(274) title and a warning icon, and the
                                    // scan of buttons for this pax box ends.
                                    if (Message != "")
                                    {
                                        A_Str_Control_Name = A_Str_Temp_index;
                                        controlMatched = Literals.Numbers.Int(96318) != 0;
                                        ZalviRen.Show(Message, Literals.Strings.Get(274), ZalviRen.MessageIcon.Warning);
                                        break;
                                    }
                                    // With no message, WhileSeatAssignResetSeatValues runs and the
                                    // inner loop stops. Each pax text box is therefore paired with
                                    // at most one button, the first matching one in panel order.
                                    WhileSeatAssignResetSeatValues();
                                    break;
                                }
                            }
                        }
                    }
                    // Leaving the outer loop here means later pax boxes get no lookup and no
                    // WhileSeatAssignResetSeatValues call.
                    if (!controlMatched) break;
                }
                // The seat check result becomes the method result. On the fare path it can still
                // be replaced by the coupon-minimum check or by the catch block.
                isValid = controlMatched;
                if (!controlMatched)
                {
                    // The failing slice is compared with six strings to choose which of txtBusSeat
                    // through txtBusSeat5 receives focus. A slice that matches none of them leaves
                    // focus where it is. Either way the method returns before any fare is
                    // computed.
                    if (A_Str_Control_Name == Literals.Strings.Get(36113))
                    {
                        // SelectionStart comes from a literal and SelectionLength covers the whole
                        // text, then Focus is called, so the user can retype the seat at once; the
                        // same three steps repeat for each box below.
                        txtBusSeat.SelectionStart = Literals.Numbers.Int(96326);
                        txtBusSeat.SelectionLength = txtBusSeat.Text.Length;
                        txtBusSeat.Focus();
                    }
                    else if (A_Str_Control_Name == Literals.Strings.Get(11800))
                    {
                        txtBusSeat1.SelectionStart = Literals.Numbers.Int(96330);
                        txtBusSeat1.SelectionLength = txtBusSeat1.Text.Length;
                        txtBusSeat1.Focus();
                    }
                    else if (A_Str_Control_Name == Literals.Strings.Get(11837))
                    {
                        txtBusSeat2.SelectionStart = Literals.Numbers.Int(96334);
                        txtBusSeat2.SelectionLength = txtBusSeat2.Text.Length;
                        txtBusSeat2.Focus();
                    }
                    else if (A_Str_Control_Name == Literals.Strings.Get(19556))
                    {
                        txtBusSeat3.SelectionStart = Literals.Numbers.Int(96338);
                        txtBusSeat3.SelectionLength = txtBusSeat3.Text.Length;
                        txtBusSeat3.Focus();
                    }
                    else if (A_Str_Control_Name == Literals.Strings.Get(36108))
                    {
                        txtBusSeat4.SelectionStart = Literals.Numbers.Int(96342);
                        txtBusSeat4.SelectionLength = txtBusSeat4.Text.Length;
                        txtBusSeat4.Focus();
                    }
                    else if (A_Str_Control_Name == Literals.Strings.Get(36103))
                    {
                        txtBusSeat5.SelectionStart = Literals.Numbers.Int(96346);
                        txtBusSeat5.SelectionLength = txtBusSeat5.Text.Length;
                        txtBusSeat5.Focus();
                    }

                    // Returning here skips every fare, tax and label update. All labels except
                    // lblTotalFare keep the figures from the previous calculation.
                    return (isValid);
                }

                // Fare stage, reached only when the seat check passed. totalFare starts from a
                // literal and accumulates the adjusted price of each entry the loop visits.
                double totalFare = Literals.Numbers.Real(96350);
                // The route-time add-on and surcharge are looked up once for
                // selectedRouteTime.RT_RouteTimeID and added alike to each visited seat.
                double routeFareAddOn = GetRouteTimeFareAddOn(selectedRouteTime.RT_RouteTimeID);
                double routeSurcharge = GetRouteTimeSurcharge(selectedRouteTime.RT_RouteTimeID);
                int adjustType;
                int adjustValue;
                // The adjustment kind and amount come back through out parameters. The same pair
                // is applied both to addSeatNosDefault here and to adeSeatFareLadyMale at the end
                // of the method.
                GetFareAdjustment(out adjustType, out adjustValue);

                // Each visited entry gets add-on and surcharge, then the optional extra fare, then
                // the adjustment, and only then is added to totalFare. The order matters because
                // the percentage steps apply to the amount already built up. Entries are kept as
                // strings, so each step converts with AppShared.ConvertToDouble and stores back
                // with AppShared.SafeString.
                for (int i = Literals.Numbers.Int(96382); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(96454))
                {
                    // For example, a stored fare of 500 with add-on 20 and surcharge 10 becomes
                    // 530 before any percentage step sees it.
                    addSeatNosDefault[i] = AppShared.SafeString(AppShared.ConvertToDouble(addSeatNosDefault[i]) + routeFareAddOn + routeSurcharge);
                    if (ITSCompanySetting.OS_GetExtraValueOnFare)
                    {
                        // C# evaluates && before ||. The test reads as bookingMode equal to 0, or
                        // bookingMode and currentBooking.BTM_BookingTypeID both equal to their
                        // literals, so mode 0 qualifies whatever the stored booking type.
                        if ((int)bookingMode == 0 || (int)bookingMode == Literals.Numbers.Int(96386) && (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(96390))
                        {
                            // The shared ITSDatabase.dt_RouteTimeExtraFare is copied before
                            // filtering, so setting RowFilter leaves the shared table's default
                            // view as it was. The filter does not depend on i, so each pass of the
                            // seat loop finds the same first row.
                            DataTable dtExtraFare = ITSDatabase.dt_RouteTimeExtraFare.Copy();
                            object[] filterParts = new object[Literals.Numbers.Int(96394)];
                            filterParts[Literals.Numbers.Int(96398)] = Literals.Strings.Get(146799);
                            filterParts[Literals.Numbers.Int(96402)] = selectedRouteTime.RT_RouteTimeID;
                            filterParts[Literals.Numbers.Int(96406)] = Literals.Strings.Get(171252);
                            filterParts[Literals.Numbers.Int(96410)] = selectedRouteTime.RM_RouteID;
                            // The row filter is a string literal, the route time ID, another
                            // literal and the route ID concatenated in that order. ToTable then
                            // turns the filtered view into a table holding only the matching rows.
                            dtExtraFare.DefaultView.RowFilter = string.Concat(filterParts);
                            dtExtraFare = dtExtraFare.DefaultView.ToTable();
                            // With no matching extra-fare row the seat keeps the fare it had after
                            // add-on and surcharge.
                            if (dtExtraFare.Rows.Count > Literals.Numbers.Int(96414))
                            {
                                // Only the first matching row is read. The extra fare applies when
                                // the value in the Literals.Strings.Get(171289) column is at least
                                // seatCount, or whenever chk_ShowAcPaxDetails is checked. With
                                // that value 4, a booking of 3 seats qualifies but one of 5 does
                                // not.
                                int minSeats = AppShared.ConvertToInt32(dtExtraFare.Rows[Literals.Numbers.Int(96418)][Literals.Strings.Get(171289)]);
                                if (minSeats >= seatCount || chk_ShowAcPaxDetails.Checked)
                                {
                                    int extraType = AppShared.ConvertToInt32(dtExtraFare.Rows[Literals.Numbers.Int(96422)][Literals.Strings.Get(171302)]);
                                    int extraValue = AppShared.ConvertToInt32(dtExtraFare.Rows[Literals.Numbers.Int(96426)][Literals.Strings.Get(171321)]);
                                    // When the type column equals the literal, the added amount is
                                    // the current fare times extraValue divided by a literal
                                    // divisor, left unrounded. With fare 530, extraValue 10 and
                                    // divisor D the seat becomes 530 + 5300 / D. Otherwise
                                    // extraValue is added as a flat amount, so 530 becomes 540.
                                    if (extraType == Literals.Numbers.Int(96430))
                                    {
                                        addSeatNosDefault[i] = AppShared.SafeString(AppShared.ConvertToDouble(addSeatNosDefault[i]) + AppShared.ConvertToDouble(addSeatNosDefault[i]) * extraValue / Literals.Numbers.Real(96434));
                                    }
                                    else
                                    {
                                        addSeatNosDefault[i] = AppShared.SafeString(AppShared.ConvertToDouble(addSeatNosDefault[i]) + extraValue);
                                    }
                                }
                            }
                        }
                    }
                    // The adjustment comes after the extra fare. In the first branch the added
                    // share goes through Math.Round, which by default rounds halves to the nearest
                    // even number. With fare 540, adjustValue 5 and divisor D the seat becomes 540
                    // + Math.Round(2700 / D).
                    if (adjustType == Literals.Numbers.Int(96442))
                    {
                        addSeatNosDefault[i] = AppShared.SafeString(AppShared.ConvertToDouble(addSeatNosDefault[i]) + Math.Round(AppShared.ConvertToDouble(addSeatNosDefault[i]) * adjustValue / Literals.Numbers.Real(96446)));
                    }
                    else
                    {
                        // A flat adjustValue of -20 turns 540 into 520, and zero leaves the fare
                        // as it is.
                        addSeatNosDefault[i] = AppShared.SafeString(AppShared.ConvertToDouble(addSeatNosDefault[i]) + adjustValue);
                    }
                    // The stored string is converted back to a double for the running total, so
                    // totalFare is the sum of the stored seat strings.
                    totalFare += AppShared.ConvertToDouble(AppShared.SafeString(addSeatNosDefault[i]));
                }

                // The selected cmbBookingType value chooses at most one of three deductions: agent
                // commission, discount or coupon. Other booking types leave totalFare as summed
                // above.
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96458))
                {
                    // agentCommission starts from a literal and is subtracted from totalFare
                    // whichever path runs below, including when no agent code was typed.
                    double agentCommission = Literals.Numbers.Real(96462);
                    if (txtAgentCode.Text.Trim() != "")
                    {
                        // LoadAgentDetails refills dtAgentDetails. The next line reads its first
                        // row only when the agent resolves to at least one row.
                        LoadAgentDetails(txtAgentCode.Text.Trim());
                        // The agent path depends on whether the first row's
                        // Literals.Strings.Get(169267) value, as text, equals
                        // Literals.Strings.Get(2866). The same test recurs in the tax branches
                        // below to decide where commission is taken.
                        if (dtAgentDetails.Rows.Count > 0
                            && dtAgentDetails.Rows[Literals.Numbers.Int(96470)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                        {
                            // Same precedence as the extra-fare test: mode 0 alone is enough;
                            // otherwise the mode, the stored booking type and the selected booking
                            // type must all equal their literals. When this fails, agentCommission
                            // keeps its starting value even though the agent row matched.
                            if ((int)bookingMode == 0 || (int)bookingMode == Literals.Numbers.Int(96474) && (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(96478) && AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96482))
                            {
                                // For this case commission is computed once, on
                                // GetAgentTotalFare's result for the whole seat array and the
                                // current total.
                                double agentFare = GetAgentTotalFare(addSeatNosDefault, totalFare);
                                agentCommission = GetAgentCommission(agentFare);
                            }
                        }
                        else
                        {
                            // Reached when the agent row is missing or doesn't match. Commission
                            // is then computed per visited seat from its stored fare and summed,
                            // so seats of 500 and 600 give GetAgentCommission(500) +
                            // GetAgentCommission(600).
                            for (int i = Literals.Numbers.Int(96486); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(96490))
                            {
                                agentCommission += GetAgentCommission(AppShared.ConvertToDouble(addSeatNosDefault[i]));
                            }
                        }
                    }
                    // totalFare drops by the commission, and the difference goes through
                    // AppShared.ConvertToDouble before being stored.
                    totalFare = AppShared.ConvertToDouble(totalFare - agentCommission);
                }
                else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96494))
                {
                    // LoadAgentDetails runs before GetDiscountAmount. The discount is computed on
                    // the full total and subtracted once. With an empty agent code nothing is
                    // deducted.
                    if (txtAgentCode.Text.Trim() != "")
                    {
                        LoadAgentDetails(txtAgentCode.Text.Trim());
                        totalFare = AppShared.ConvertToDouble(totalFare - GetDiscountAmount(totalFare));
                    }
                }
                else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96498) && SyteVel.OS_AllowCouponCode)
                {
                    if (txtCouponCode.Text != "")
                    {
                        // A total below couponMinimumAmount shows a warning with the minimum
                        // appended, moves focus to txtCouponCode, selects the text of
                        // txtCouponValue and sets isValid from a literal. The method doesn't
                        // return here: the coupon discount is still computed and the labels are
                        // still written.
                        if (totalFare < couponMinimumAmount)
                        {
                            ZalviRen.Show(string.Concat(Literals.Strings.Get(171342), couponMinimumAmount.ToString()), Literals.Strings.Get(274), ZalviRen.MessageIcon.Warning);
                            txtCouponCode.Focus();
                            txtCouponValue.SelectionStart = Literals.Numbers.Int(96506);
                            txtCouponValue.SelectionLength = txtCouponValue.Text.Length;
                            isValid = Literals.Numbers.Int(96510) != 0;
                        }
                        // dtCouponDetails is read here but not loaded. With no rows, no coupon
                        // amount is subtracted and couponDiscounts keeps whatever it held before.
                        if (dtCouponDetails.Rows.Count > Literals.Numbers.Int(96514))
                        {
                            // The bulk path runs when dtCouponDetails has the
                            // Literals.Strings.Get(171443) column and the first row's
                            // Literals.Strings.Get(171474) value converts to 0.
                            // GetConfirmBulkDiscount receives the seat fares and three first-row
                            // values. Its result goes into couponDiscounts, which the tax loops
                            // later index by seat.
                            if (dtCouponDetails.Columns.Contains(Literals.Strings.Get(171443))
                                && AppShared.ConvertToInt32(dtCouponDetails.Rows[Literals.Numbers.Int(96518)][Literals.Strings.Get(171474)].ToString()) == 0)
                            {
                                couponDiscounts = GetConfirmBulkDiscount(addSeatNosDefault,
                                    AppShared.ConvertToInt32(dtCouponDetails.Rows[Literals.Numbers.Int(96522)][Literals.Strings.Get(171521)].ToString()),
                                    AppShared.ConvertToDouble(dtCouponDetails.Rows[Literals.Numbers.Int(96526)][Literals.Strings.Get(171552)].ToString()),
                                    AppShared.ConvertToDouble(dtCouponDetails.Rows[Literals.Numbers.Int(96530)][Literals.Strings.Get(171571)].ToString()));
                                // couponDiscountTotal is read but not assigned in this method, so
                                // the amount subtracted is whatever that field holds after the
                                // call above.
                                totalFare = AppShared.ConvertToDouble(totalFare - AppShared.ConvertToDouble(couponDiscountTotal));
                            }
                            else
                            {
                                // The discount is recomputed for mode 0. It is also recomputed for
                                // one literal mode when the stored and selected booking types
                                // match their literals, or for another literal mode when the
                                // coupon row's value converts to 0. The callee gets a copy of
                                // dtCouponDetails, so changes it makes to that table don't reach
                                // the shared one.
                                if ((int)bookingMode == 0
                                    || ((int)bookingMode == Literals.Numbers.Int(96534) && ((int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(96538) && AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96542))
                                    || (int)bookingMode == Literals.Numbers.Int(96546) && AppShared.ConvertToInt32(dtCouponDetails.Rows[Literals.Numbers.Int(96550)][Literals.Strings.Get(171474)].ToString()) == 0))
                                {
                                    couponDiscounts = GetCouponCodeDiscount(addSeatNosDefault, dtCouponDetails.Copy());
                                }
                                // This subtraction runs whether or not GetCouponCodeDiscount was
                                // called just above. When the call was skipped,
                                // couponDiscountTotal still holds its earlier value.
                                totalFare = AppShared.ConvertToDouble(totalFare - AppShared.ConvertToDouble(couponDiscountTotal));
                            }
                        }
                    }
                }

                // The total and net labels both get the deducted total, formatted with
                // Literals.Strings.Get(62). Both can be replaced by the tax branches below.
                lblTotalFare.Text = totalFare.ToString(Literals.Strings.Get(62));
                lblNetFare.Text = totalFare.ToString(Literals.Strings.Get(62));
                // txtNetAmount follows the total only when
                // AppShared.IsAmountModifyFromTotalFareChange equals this literal; otherwise it
                // keeps its current text.
                if (AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(96554))
                {
                    txtNetAmount.Text = totalFare.ToString(Literals.Strings.Get(62));
                }

                // First tax branch: mode 0, a non-empty GST percentage in lblGstPercent.Tag, and
                // one of thirteen listed booking types. Tag.ToString throws if the tag is null,
                // which ends in the catch block. When the flag check at the end passes, the summed
                // per-seat figures replace the untaxed total in the net labels.
                if ((int)bookingMode == 0 && lblGstPercent.Tag.ToString().Trim() != ""
                    && (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96562)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96566)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96570)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96574)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96578)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96582)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96586)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96590)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96594)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96598)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96602)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96606)
                        || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96610)))
                {
                    // The round-up tag is cleared first, so it stays empty if the flag check after
                    // the loop doesn't pass.
                    lblNetFare.Tag = "";
                    double taxTotal = Literals.Numbers.Real(96614);
                    double netTotal = Literals.Numbers.Real(96622);
                    double roundUpTotal = Literals.Numbers.Real(96630);
                    // Each visited seat is taxed separately and its tax, net and round-up results
                    // are summed, so the totals are sums of per-seat results rather than one
                    // calculation on the total.
                    for (int i = Literals.Numbers.Int(96646); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(96934))
                    {
                        double seatFare;
                        // The pre-tax fare depends on booking type. In the discount case it is the
                        // element at a fixed literal index minus GetDiscountAmount of the whole
                        // total, so each pass uses that same element and the full-total discount.
                        if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96650))
                        {
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[Literals.Numbers.Int(96654)]) - GetDiscountAmount(totalFare);
                        }
                        else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96658) && SyteVel.OS_AllowCouponCode && txtCouponCode.Text != "")
                        {
                            // With coupon rows present, each seat loses its own couponDiscounts
                            // entry, which needs couponDiscounts to have an entry for each index
                            // the loop visits. With no rows the stored fare is used unchanged.
                            if (dtCouponDetails.Rows.Count > Literals.Numbers.Int(96662))
                            {
                                seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]) - couponDiscounts[i];
                            }
                            else
                            {
                                seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]);
                            }
                        }
                        else
                        {
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]);
                        }

                        double seatTax = Literals.Numbers.Real(96666);
                        double seatNet = Literals.Numbers.Real(96674);
                        double seatRoundUp = Literals.Numbers.Real(96682);
                        int includeTax;
                        // When the session company owns the route time, tax settings come from
                        // ITS_ServiceTax. scheduleTypeId chooses the AC and non-AC percentage
                        // pair: the Package pair, the OwnSchedule pair, the OtherOwnSchedule pair,
                        // or the IS_ per-bus pair as fallback. Each call receives tax, net and
                        // round-up by reference and writes includeTax into
                        // selectedRouteTime.RT_ISIncludeTax, so the last seat taxed sets that
                        // field.
                        if (AppShared.Company_Id_Session == selectedRouteTime.CM_CompanyID)
                        {
                            if (scheduleTypeId == Literals.Numbers.Int(96694))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(96698))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(96702))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                        }
                        else
                        {
                            // For a route time owned by another company, tax settings come from
                            // the booking-type-other table. It is copied before filtering so the
                            // shared dataset's view is left alone, and a dataset with no tables
                            // gives an empty table. With no matching row no tax call is made for
                            // the seat: its figures stay at their starting literals and
                            // RT_ISIncludeTax is not updated.
                            DataTable dtBookingTypeOther = ITSDatabase.ds_BookingType_Other.Tables.Count > Literals.Numbers.Int(96790)
                                ? ITSDatabase.ds_BookingType_Other.Tables[Literals.Numbers.Int(96794)].Copy()
                                : new DataTable();
                            // The filter concatenates a literal, the route time's CM_CompanyID,
                            // another literal and AppShared.Company_Id_Session, so the row
                            // selected depends on both companies.
                            object[] filterParts = new object[Literals.Numbers.Int(96798)];
                            filterParts[Literals.Numbers.Int(96802)] = Literals.Strings.Get(171600);
                            filterParts[Literals.Numbers.Int(96806)] = selectedRouteTime.CM_CompanyID;
                            filterParts[Literals.Numbers.Int(96810)] = Literals.Strings.Get(171637);
                            filterParts[Literals.Numbers.Int(96814)] = AppShared.Company_Id_Session;
                            dtBookingTypeOther.DefaultView.RowFilter = string.Concat(filterParts);
                            dtBookingTypeOther = dtBookingTypeOther.DefaultView.ToTable();
                            if (dtBookingTypeOther.Rows.Count > Literals.Numbers.Int(96818))
                            {
                                bool acServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96822)][Literals.Strings.Get(54366)]);
                                bool acServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96826)][Literals.Strings.Get(54401)]);
                                bool nonAcServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96830)][Literals.Strings.Get(54471)]);
                                bool nonAcServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96834)][Literals.Strings.Get(54512)]);
                                double acServiceTaxPer;
                                double nonAcServiceTaxPer;
                                // The percentage columns are chosen by scheduleTypeId in the same
                                // order as the ITS_ServiceTax fields in the same-company branch,
                                // with the Literals.Strings.Get(54440) and (54557) columns as the
                                // fallback pair.
                                if (scheduleTypeId == Literals.Numbers.Int(96838))
                                {
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96842)][Literals.Strings.Get(54680)]);
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96846)][Literals.Strings.Get(54635)]);
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(96850))
                                {
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96854)][Literals.Strings.Get(54784)]);
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96858)][Literals.Strings.Get(54731)]);
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(96862))
                                {
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96866)][Literals.Strings.Get(54906)]);
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96870)][Literals.Strings.Get(54843)]);
                                }
                                else
                                {
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96874)][Literals.Strings.Get(54557)]);
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(96878)][Literals.Strings.Get(54440)]);
                                }
                                // The remaining flags and roundUpType come from the same first row
                                // and fill the argument positions that the ITS_ServiceTax fields
                                // fill in the same-company calls.
                                bool isOffline = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96882)][Literals.Strings.Get(54975)]);
                                bool isLogin = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96886)][Literals.Strings.Get(55004)]);
                                bool isApi = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96890)][Literals.Strings.Get(55029)]);
                                bool isB2C = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96894)][Literals.Strings.Get(55050)]);
                                bool isBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96898)][Literals.Strings.Get(55071)]);
                                bool isBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96902)][Literals.Strings.Get(55098)]);
                                bool isWallet = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96906)][Literals.Strings.Get(55129)]);
                                bool isRemotePayment = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96910)][Literals.Strings.Get(55166)]);
                                int roundUpType = AppShared.ConvertToInt32(dtBookingTypeOther.Rows[Literals.Numbers.Int(96914)][Literals.Strings.Get(54594)]);
                                bool isNonAcBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96918)][Literals.Strings.Get(58165)]);
                                bool isNonAcOfflineAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96922)][Literals.Strings.Get(58202)]);
                                bool isNonAcLoginAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96926)][Literals.Strings.Get(58251)]);
                                bool isNonAcBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(96930)][Literals.Strings.Get(58296)]);
                                // roundUpType takes the position of
                                // ITS_ServiceTax.CM_ServiceTaxRoundUp in the same-company calls.
                                // Every other argument keeps the order used there.
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    acServiceTax, acServiceTaxIncluded, acServiceTaxPer, nonAcServiceTax, nonAcServiceTaxIncluded, nonAcServiceTaxPer,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    isOffline, isLogin, isApi, isB2C, isBranch, roundUpType, isBankCard, isWallet, isRemotePayment,
                                    isNonAcBranch, isNonAcOfflineAgent, isNonAcLoginAgent, isNonAcBankCard, out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                        }
                        // The seat's figures are added even when no tax call was made for it; in
                        // that case its starting literals are what gets added.
                        taxTotal += seatTax;
                        roundUpTotal += seatRoundUp;
                        netTotal += seatNet;
                    }
                    // When the flag matches this literal, the net fare and net amount get the
                    // summed net and both service-tax labels get the summed tax. The net label's
                    // Tag keeps the summed round-up as formatted text.
                    if (AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(96938))
                    {
                        lblNetFare.Text = netTotal.ToString(Literals.Strings.Get(62));
                        txtNetAmount.Text = netTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTax.Text = taxTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTaxTotal.Text = lblServiceTax.Text;
                        lblNetFare.Tag = roundUpTotal.ToString(Literals.Strings.Get(62));
                    }
                }
                else if ((int)bookingMode == 0 && lblGstPercent.Tag.ToString().Trim() != ""
                    && AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96946))
                {
                    lblNetFare.Tag = "";
                    double taxTotal = Literals.Numbers.Real(96950);
                    double netTotal = Literals.Numbers.Real(96958);
                    double roundUpTotal = Literals.Numbers.Real(96966);
                    // The inner check compares the same selection with its own literal. If it
                    // doesn't match, the loop is skipped, and the totals keep their starting
                    // literals yet are still written out if the flag check passes.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(96982))
                    {
                        // Inside this loop totalFare is reused as the current seat's fare and
                        // overwritten on each pass. After the loop it holds the last visited
                        // seat's fare rather than the booking total, and later code that reads
                        // totalFare sees that value.
                        totalFare = Literals.Numbers.Real(96986);
                        for (int i = Literals.Numbers.Int(97002); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(97282))
                        {
                            totalFare = AppShared.ConvertToDouble(AppShared.SafeString(addSeatNosDefault[i]));
                            double seatFare;
                            // dtAgentDetails is not reloaded here and holds what the last
                            // LoadAgentDetails call left. For a matching agent row, each seat is
                            // taxed on its whole fare and commission is taken once from the summed
                            // net after the loop. Otherwise commission comes off each seat before
                            // tax, so a 500 seat with commission 50 is taxed on 450.
                            if (dtAgentDetails.Rows.Count > Literals.Numbers.Int(97006)
                                && dtAgentDetails.Rows[Literals.Numbers.Int(97010)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                            {
                                seatFare = totalFare;
                            }
                            else
                            {
                                double agentCommission = GetAgentCommission(totalFare);
                                seatFare = totalFare - agentCommission;
                            }

                            double seatTax = Literals.Numbers.Real(97014);
                            double seatNet = Literals.Numbers.Real(97022);
                            double seatRoundUp = Literals.Numbers.Real(97030);
                            int includeTax;
                            // Tax selection matches the first tax branch: ITS_ServiceTax settings
                            // by schedule type for the session company's route time, and the
                            // filtered booking-type-other row otherwise.
                            if (AppShared.Company_Id_Session == selectedRouteTime.CM_CompanyID)
                            {
                                if (scheduleTypeId == Literals.Numbers.Int(97042))
                                {
                                    TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                        ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax,
                                        ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax,
                                        ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                        ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                        ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                        ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                        out includeTax);
                                    selectedRouteTime.RT_ISIncludeTax = includeTax;
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(97046))
                                {
                                    TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                        ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                        ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                        ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                        ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                        ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                        ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                        out includeTax);
                                    selectedRouteTime.RT_ISIncludeTax = includeTax;
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(97050))
                                {
                                    TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                        ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                        ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                        ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                        ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                        ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                        ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                        out includeTax);
                                    selectedRouteTime.RT_ISIncludeTax = includeTax;
                                }
                                else
                                {
                                    TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                        ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                        ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                        ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                        ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                        ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                        ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                        out includeTax);
                                    selectedRouteTime.RT_ISIncludeTax = includeTax;
                                }
                            }
                            else
                            {
                                DataTable dtBookingTypeOther = ITSDatabase.ds_BookingType_Other.Tables.Count > Literals.Numbers.Int(97138)
                                    ? ITSDatabase.ds_BookingType_Other.Tables[Literals.Numbers.Int(97142)].Copy()
                                    : new DataTable();
                                object[] filterParts = new object[Literals.Numbers.Int(97146)];
                                filterParts[Literals.Numbers.Int(97150)] = Literals.Strings.Get(171600);
                                filterParts[Literals.Numbers.Int(97154)] = selectedRouteTime.CM_CompanyID;
                                filterParts[Literals.Numbers.Int(97158)] = Literals.Strings.Get(171637);
                                filterParts[Literals.Numbers.Int(97162)] = AppShared.Company_Id_Session;
                                dtBookingTypeOther.DefaultView.RowFilter = string.Concat(filterParts);
                                dtBookingTypeOther = dtBookingTypeOther.DefaultView.ToTable();
                                if (dtBookingTypeOther.Rows.Count > Literals.Numbers.Int(97166))
                                {
                                    bool acServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97170)][Literals.Strings.Get(54366)]);
                                    bool acServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97174)][Literals.Strings.Get(54401)]);
                                    bool nonAcServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97178)][Literals.Strings.Get(54471)]);
                                    bool nonAcServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97182)][Literals.Strings.Get(54512)]);
                                    double acServiceTaxPer;
                                    double nonAcServiceTaxPer;
                                    if (scheduleTypeId == Literals.Numbers.Int(97186))
                                    {
                                        nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97190)][Literals.Strings.Get(54680)]);
                                        acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97194)][Literals.Strings.Get(54635)]);
                                    }
                                    else if (scheduleTypeId == Literals.Numbers.Int(97198))
                                    {
                                        nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97202)][Literals.Strings.Get(54784)]);
                                        acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97206)][Literals.Strings.Get(54731)]);
                                    }
                                    else if (scheduleTypeId == Literals.Numbers.Int(97210))
                                    {
                                        // Here the AC percentage is read before the non-AC one.
                                        // The reading order doesn't change which column feeds
                                        // which argument.
                                        acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97214)][Literals.Strings.Get(54843)]);
                                        nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97218)][Literals.Strings.Get(54906)]);
                                    }
                                    else
                                    {
                                        nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97222)][Literals.Strings.Get(54557)]);
                                        acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97226)][Literals.Strings.Get(54440)]);
                                    }
                                    bool isOffline = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97230)][Literals.Strings.Get(54975)]);
                                    bool isLogin = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97234)][Literals.Strings.Get(55004)]);
                                    bool isApi = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97238)][Literals.Strings.Get(55029)]);
                                    bool isB2C = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97242)][Literals.Strings.Get(55050)]);
                                    bool isBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97246)][Literals.Strings.Get(55071)]);
                                    bool isBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97250)][Literals.Strings.Get(55098)]);
                                    bool isWallet = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97254)][Literals.Strings.Get(55129)]);
                                    bool isRemotePayment = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97258)][Literals.Strings.Get(55166)]);
                                    int roundUpType = AppShared.ConvertToInt32(dtBookingTypeOther.Rows[Literals.Numbers.Int(97262)][Literals.Strings.Get(54594)]);
                                    bool isNonAcBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97266)][Literals.Strings.Get(58165)]);
                                    bool isNonAcOfflineAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97270)][Literals.Strings.Get(58202)]);
                                    bool isNonAcLoginAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97274)][Literals.Strings.Get(58251)]);
                                    bool isNonAcBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97278)][Literals.Strings.Get(58296)]);
                                    TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                        acServiceTax, acServiceTaxIncluded, acServiceTaxPer, nonAcServiceTax, nonAcServiceTaxIncluded, nonAcServiceTaxPer,
                                        ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                        isOffline, isLogin, isApi, isB2C, isBranch, roundUpType, isBankCard, isWallet, isRemotePayment,
                                        isNonAcBranch, isNonAcOfflineAgent, isNonAcLoginAgent, isNonAcBankCard, out includeTax);
                                    selectedRouteTime.RT_ISIncludeTax = includeTax;
                                }
                            }
                            // Per-seat results are summed as in the first tax branch, including
                            // starting literals for a seat that found no other-company row.
                            taxTotal += seatTax;
                            roundUpTotal += seatRoundUp;
                            netTotal += seatNet;
                        }
                        // Commission on the summed net is deducted once, after tax, and only for
                        // the matching-agent case that skipped per-seat commission above.
                        if (dtAgentDetails.Rows.Count > Literals.Numbers.Int(97286)
                            && dtAgentDetails.Rows[Literals.Numbers.Int(97290)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                        {
                            double agentCommission = GetAgentCommission(netTotal);
                            netTotal -= agentCommission;
                        }
                    }
                    // Same flag-gated writes as the first tax branch, so a flag mismatch leaves
                    // the labels with the untaxed figures written earlier.
                    if (AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(97294))
                    {
                        lblNetFare.Text = netTotal.ToString(Literals.Strings.Get(62));
                        txtNetAmount.Text = netTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTax.Text = taxTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTaxTotal.Text = lblServiceTax.Text;
                        lblNetFare.Tag = roundUpTotal.ToString(Literals.Strings.Get(62));
                    }
                }

                // This is a new if rather than part of the chain above, so it can run after either
                // tax branch. When its flag check passes, it overwrites their labels. It needs
                // both fare-change rights, a non-prepaid-branch booking of the literal type, and
                // the session company owning both the current booking and the route time.
                if (AppShared.UserRightsGA.AllowFareChange && AppShared.UserRightsGA.GA_AllowBookWithNewFare
                    && !currentBooking.IsPrepaidBranch_PNRNo && (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97302)
                    && AppShared.Company_Id_Session == currentBooking.CM_CompanyID
                    && AppShared.Company_Id_Session == selectedRouteTime.CM_CompanyID)
                {
                    lblNetFare.Tag = "";
                    double taxTotal = Literals.Numbers.Real(97306);
                    double netTotal = Literals.Numbers.Real(97314);
                    double roundUpTotal = Literals.Numbers.Real(97322);
                    // Each visited seat is priced and taxed on its own and the results summed, as
                    // in the branches above.
                    for (int i = Literals.Numbers.Int(97354); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(97418))
                    {
                        double seatFare;
                        // For these two booking types totalFare is overwritten with each seat's
                        // fare. Commission is either deducted per seat here or once on the summed
                        // net after the loop, depending on the agent row test.
                        if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97358) || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97362))
                        {
                            totalFare = AppShared.ConvertToDouble(AppShared.SafeString(addSeatNosDefault[i]));
                            if (dtAgentDetails.Rows.Count > Literals.Numbers.Int(97366)
                                && dtAgentDetails.Rows[Literals.Numbers.Int(97370)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                            {
                                seatFare = totalFare;
                            }
                            else
                            {
                                double agentCommission = GetAgentCommission(totalFare);
                                seatFare = totalFare - agentCommission;
                            }
                        }
                        else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97374) && SyteVel.OS_AllowCouponCode && txtCouponCode.Text != "")
                        {
                            // The coupon case converts couponDiscounts[i] with
                            // AppShared.ConvertToDouble before subtracting it from the stored
                            // fare.
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]) - AppShared.ConvertToDouble(couponDiscounts[i]);
                        }
                        else
                        {
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]);
                        }

                        double seatTax = Literals.Numbers.Real(97378);
                        double seatNet = Literals.Numbers.Real(97386);
                        double seatRoundUp = Literals.Numbers.Real(97394);
                        int includeTax;
                        // This test always holds here, because the block's entry condition
                        // requires the session company to own the route time. Every seat is
                        // therefore taxed with ITS_ServiceTax settings chosen by scheduleTypeId.
                        if (AppShared.Company_Id_Session == selectedRouteTime.CM_CompanyID)
                        {
                            if (scheduleTypeId == Literals.Numbers.Int(97406))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(97410))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(97414))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                        }
                        taxTotal += seatTax;
                        roundUpTotal += seatRoundUp;
                        netTotal += seatNet;
                    }
                    // Commission on the summed net is deducted once when the selected type equals
                    // this literal and the agent row matches the string test.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97422) && dtAgentDetails.Rows.Count > Literals.Numbers.Int(97426)
                        && dtAgentDetails.Rows[Literals.Numbers.Int(97430)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                    {
                        netTotal -= GetAgentCommission(netTotal);
                    }
                    // The same flag gate decides whether these sums replace the figures the
                    // earlier branches wrote.
                    if (AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(97434))
                    {
                        lblNetFare.Text = netTotal.ToString(Literals.Strings.Get(62));
                        txtNetAmount.Text = netTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTax.Text = taxTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTaxTotal.Text = lblServiceTax.Text;
                        lblNetFare.Tag = roundUpTotal.ToString(Literals.Strings.Get(62));
                    }
                }
                else if ((int)bookingMode == Literals.Numbers.Int(97442)
                    && ((int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97446)
                        || ((int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97450) && (int)currentBooking.CAM_IsOnline > Literals.Numbers.Int(97454))
                        || ((int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97458) && SyteVel.OS_IsBranchBookingAsConfirm)
                        || ((int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97462) && currentBooking.IsPrepaidBranch_PNRNo)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97466)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97470)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97474)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97478)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97482)
                        || (int)currentBooking.BTM_BookingTypeID == Literals.Numbers.Int(97486)))
                {
                    // No tax is computed here. When the stored booking has JM_IsIncludeTax equal
                    // to 0 and the flag check passes, net fare and net amount are rebuilt from the
                    // label texts.
                    if (currentBooking.JM_IsIncludeTax == 0 && AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(97490))
                    {
                        // The total and service-tax labels are parsed back from their formatted
                        // text and added. lblServiceTax isn't written in this branch, so its
                        // current text is what gets added: a total of 1000 and a tax of 50 give
                        // 1050 in both fields.
                        double amountWithTax = AppShared.ConvertToDouble(lblTotalFare.Text.ToString()) + AppShared.ConvertToDouble(lblServiceTax.Text.ToString());
                        lblNetFare.Text = amountWithTax.ToString(Literals.Strings.Get(62));
                        amountWithTax = AppShared.ConvertToDouble(lblTotalFare.Text.ToString()) + AppShared.ConvertToDouble(lblServiceTax.Text.ToString());
                        txtNetAmount.Text = amountWithTax.ToString(Literals.Strings.Get(62));
                    }
                }
                else if ((int)bookingMode == Literals.Numbers.Int(97498))
                {
                    lblNetFare.Tag = "";
                    double taxTotal = Literals.Numbers.Real(97502);
                    double netTotal = Literals.Numbers.Real(97510);
                    double roundUpTotal = Literals.Numbers.Real(97518);
                    for (int i = Literals.Numbers.Int(97550); i < addSeatNosDefault.Length; i += Literals.Numbers.Int(97846))
                    {
                        double seatFare;
                        // The two agent booking types are handled as in the fare-change block,
                        // with totalFare overwritten per seat.
                        if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97554) || AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97558))
                        {
                            totalFare = AppShared.ConvertToDouble(AppShared.SafeString(addSeatNosDefault[i]));
                            if (dtAgentDetails.Rows.Count > Literals.Numbers.Int(97562)
                                && dtAgentDetails.Rows[Literals.Numbers.Int(97566)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                            {
                                seatFare = totalFare;
                            }
                            else
                            {
                                double agentCommission = GetAgentCommission(totalFare);
                                seatFare = totalFare - agentCommission;
                            }
                        }
                        else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97570) && SyteVel.OS_AllowCouponCode && txtCouponCode.Text != "")
                        {
                            // In the coupon case the fare is the element at a fixed literal index
                            // minus couponDiscountTotal. Those values are the same on every pass,
                            // where the other tax loops subtract per-seat couponDiscounts entries.
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[Literals.Numbers.Int(97574)]) - AppShared.ConvertToDouble(couponDiscountTotal);
                        }
                        else
                        {
                            seatFare = AppShared.ConvertToDouble(addSeatNosDefault[i]);
                        }

                        double seatTax = Literals.Numbers.Real(97578);
                        double seatNet = Literals.Numbers.Real(97586);
                        double seatRoundUp = Literals.Numbers.Real(97594);
                        int includeTax;
                        if (AppShared.Company_Id_Session == selectedRouteTime.CM_CompanyID)
                        {
                            if (scheduleTypeId == Literals.Numbers.Int(97606))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(97610))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else if (scheduleTypeId == Literals.Numbers.Int(97614))
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                            else
                            {
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                    ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch,
                                    ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment,
                                    ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                    out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                        }
                        else
                        {
                            DataTable dtBookingTypeOther = ITSDatabase.ds_BookingType_Other.Tables.Count > Literals.Numbers.Int(97702)
                                ? ITSDatabase.ds_BookingType_Other.Tables[Literals.Numbers.Int(97706)].Copy()
                                : new DataTable();
                            object[] filterParts = new object[Literals.Numbers.Int(97710)];
                            filterParts[Literals.Numbers.Int(97714)] = Literals.Strings.Get(171600);
                            filterParts[Literals.Numbers.Int(97718)] = selectedRouteTime.CM_CompanyID;
                            filterParts[Literals.Numbers.Int(97722)] = Literals.Strings.Get(171637);
                            filterParts[Literals.Numbers.Int(97726)] = AppShared.Company_Id_Session;
                            dtBookingTypeOther.DefaultView.RowFilter = string.Concat(filterParts);
                            dtBookingTypeOther = dtBookingTypeOther.DefaultView.ToTable();
                            if (dtBookingTypeOther.Rows.Count > Literals.Numbers.Int(97730))
                            {
                                bool acServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97734)][Literals.Strings.Get(54366)]);
                                bool acServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97738)][Literals.Strings.Get(54401)]);
                                bool nonAcServiceTax = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97742)][Literals.Strings.Get(54471)]);
                                bool nonAcServiceTaxIncluded = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97746)][Literals.Strings.Get(54512)]);
                                double acServiceTaxPer;
                                double nonAcServiceTaxPer;
                                // The AC column is read first here. The column pairs for each
                                // schedule type are the ones used in the first tax branch.
                                if (scheduleTypeId == Literals.Numbers.Int(97750))
                                {
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97754)][Literals.Strings.Get(54635)]);
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97758)][Literals.Strings.Get(54680)]);
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(97762))
                                {
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97766)][Literals.Strings.Get(54731)]);
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97770)][Literals.Strings.Get(54784)]);
                                }
                                else if (scheduleTypeId == Literals.Numbers.Int(97774))
                                {
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97778)][Literals.Strings.Get(54843)]);
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97782)][Literals.Strings.Get(54906)]);
                                }
                                else
                                {
                                    acServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97786)][Literals.Strings.Get(54440)]);
                                    nonAcServiceTaxPer = AppShared.ConvertToDouble(dtBookingTypeOther.Rows[Literals.Numbers.Int(97790)][Literals.Strings.Get(54557)]);
                                }
                                bool isOffline = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97794)][Literals.Strings.Get(54975)]);
                                bool isLogin = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97798)][Literals.Strings.Get(55004)]);
                                bool isApi = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97802)][Literals.Strings.Get(55029)]);
                                bool isB2C = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97806)][Literals.Strings.Get(55050)]);
                                bool isBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97810)][Literals.Strings.Get(55071)]);
                                bool isBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97814)][Literals.Strings.Get(55098)]);
                                bool isWallet = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97818)][Literals.Strings.Get(55129)]);
                                bool isRemotePayment = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97822)][Literals.Strings.Get(55166)]);
                                int roundUpType = AppShared.ConvertToInt32(dtBookingTypeOther.Rows[Literals.Numbers.Int(97826)][Literals.Strings.Get(54594)]);
                                bool isNonAcBranch = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97830)][Literals.Strings.Get(58165)]);
                                bool isNonAcOfflineAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97834)][Literals.Strings.Get(58202)]);
                                bool isNonAcLoginAgent = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97838)][Literals.Strings.Get(58251)]);
                                bool isNonAcBankCard = AppShared.ConvertToBoolean(dtBookingTypeOther.Rows[Literals.Numbers.Int(97842)][Literals.Strings.Get(58296)]);
                                TelsaRio.DataBase.ITSGSTCalc.GETRateAndServiceTaxAmount(seatFare, AppShared.ConvertToInt32(lblGstPercent.Tag.ToString()), ref seatTax, ref seatNet,
                                    acServiceTax, acServiceTaxIncluded, acServiceTaxPer, nonAcServiceTax, nonAcServiceTaxIncluded, nonAcServiceTaxPer,
                                    ref seatRoundUp, lblServiceTax.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)selectedRouteTime.CAM_IsOnline,
                                    isOffline, isLogin, isApi, isB2C, isBranch, roundUpType, isBankCard, isWallet, isRemotePayment,
                                    isNonAcBranch, isNonAcOfflineAgent, isNonAcLoginAgent, isNonAcBankCard, out includeTax);
                                selectedRouteTime.RT_ISIncludeTax = includeTax;
                            }
                        }
                        taxTotal += seatTax;
                        roundUpTotal += seatRoundUp;
                        netTotal += seatNet;
                    }
                    // Commission on the summed net is taken once for the literal booking type with
                    // a matching agent row, as in the fare-change block.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Literals.Numbers.Int(97850) && dtAgentDetails.Rows.Count > Literals.Numbers.Int(97854)
                        && dtAgentDetails.Rows[Literals.Numbers.Int(97858)][Literals.Strings.Get(169267)].ToString() == Literals.Strings.Get(2866))
                    {
                        netTotal -= GetAgentCommission(netTotal);
                    }
                    // Flag-gated writes of the summed net, tax and round-up, as in the other tax
                    // branches.
                    if (AppShared.IsAmountModifyFromTotalFareChange == Literals.Numbers.Real(97862))
                    {
                        lblNetFare.Text = netTotal.ToString(Literals.Strings.Get(62));
                        txtNetAmount.Text = netTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTax.Text = taxTotal.ToString(Literals.Strings.Get(62));
                        lblServiceTaxTotal.Text = lblServiceTax.Text;
                        lblNetFare.Tag = roundUpTotal.ToString(Literals.Strings.Get(62));
                    }
                }
                else if ((int)bookingMode == Literals.Numbers.Int(97870) && !cmbToCity.Enabled)
                {
                    lblNetFare.Tag = AppShared.ConvertToDouble(currentBooking.JM_RoundUp).ToString(Literals.Strings.Get(62));
                    // The tax is passed through AppShared.ConvertToInt32 before the addition, and
                    // totalFare is whatever the steps above left in it. With totalFare 1000 and a
                    // stored tax of 50, all three fields show 1050.
                    double amountWithTax = totalFare + AppShared.ConvertToInt32(currentBooking.ServiceTaxAmount);
                    lblTotalFare.Text = amountWithTax.ToString(Literals.Strings.Get(62));
                    amountWithTax = totalFare + AppShared.ConvertToInt32(currentBooking.ServiceTaxAmount);
                    lblNetFare.Text = amountWithTax.ToString(Literals.Strings.Get(62));
                    amountWithTax = totalFare + AppShared.ConvertToInt32(currentBooking.ServiceTaxAmount);
                    txtNetAmount.Text = amountWithTax.ToString(Literals.Strings.Get(62));
                }

                // Base-fare stage, which runs whichever branch above was taken. totalFare restarts
                // from a literal and is rebuilt from adeSeatFareLadyMale with the same adjustment
                // kind and value. No add-on, surcharge or extra fare is applied here.
                totalFare = Literals.Numbers.Real(97874);
                for (int i = Literals.Numbers.Int(97882); i < adeSeatFareLadyMale.Length; i += Literals.Numbers.Int(97898))
                {
                    if (adjustType == Literals.Numbers.Int(97886))
                    {
                        // Unlike the addSeatNosDefault loop, the percentage share here is not
                        // rounded. An entry of 500 with adjustValue 5 and divisor D becomes 500 +
                        // 2500 / D, fraction kept.
                        adeSeatFareLadyMale[i] = AppShared.SafeString(AppShared.ConvertToDouble(adeSeatFareLadyMale[i]) + AppShared.ConvertToDouble(adeSeatFareLadyMale[i]) * adjustValue / Literals.Numbers.Real(97890));
                    }
                    else
                    {
                        adeSeatFareLadyMale[i] = AppShared.SafeString(AppShared.ConvertToDouble(adeSeatFareLadyMale[i]) + adjustValue);
                    }
                    // The adjusted string is stored back into the field before being summed, so
                    // the adjusted values remain in adeSeatFareLadyMale after the method returns.
                    totalFare += AppShared.ConvertToDouble(AppShared.SafeString(adeSeatFareLadyMale[i]));
                }
                // lblTotalBaseFare is the only label this stage writes; the net and tax labels
                // keep what the branches above set.
                lblTotalBaseFare.Text = totalFare.ToString(Literals.Strings.Get(62));
            }
            catch (Exception ex)
            {
                // Any exception is logged and the method then reports the seats as not valid.
                // Labels keep any values already written.
                AppShared.SetErrorLog(string.Concat(Literals.Strings.Get(171680), ex.ToString()));
                isValid = false;
            }

            // The catch block falls through to this return instead of rethrowing, so a logged
            // exception reaches the caller only as false.
            return (isValid);
        }
    }
}
