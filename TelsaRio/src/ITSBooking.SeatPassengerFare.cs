/*
 * Works out the fare for one passenger's chosen seat on the booking form and records it in the
 * form's shared per-passenger arrays (blockedfaredata, currentRates, currentTicketNos, itemname)
 * and in that passenger's fare textbox. The seat type ID is matched against the Tag of each
 * fare-type textbox. The matching branch calls one or more of the Set...Fare helpers, which read
 * the rate textboxes and apply boarding charge and discount. The result may then be replaced by a
 * seat-wise fare table entry, restored to the old fare when modifying, or overridden by a fare
 * typed into the all-passenger panel. The return value is the next free passenger index, or 0 when
 * every slot is already filled.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;


namespace TelsaRio
{
    /// <summary>
    /// Booking Form Class. For New Online and Counter Booking Purpose.
    /// </summary>
    public partial class ITSBooking : Form
    {

       /*Function to Which Calculate amount of seat*/
        private int CalculateSeatPsgFare(string strSeatTypeID, string strSeatNo, int intPax, string strSeatTypeName, out string strImage)
        {
            /*IF WANT TO ADD CHANGE AND LOGIC SO LAST VARIABLE USE TO WHAT IMAGE TO DIPLAY ON ROW HEADER */
            strImage = "";
            // Set only when the seat-wise fare table has a row for this seat, and later used to
            // decide whether a modified booking keeps its old fare.
            bool boolIsSeatWiseFare = false;
            // Nothing assigns this before the seat-type branches, so their "dblTotalFare != 0"
            // tests are false and the Set...Fare helpers always run; the final value is recomputed
            // from blockedfaredata after the try block.
            double dblTotalFare = 0;

            // Any exception in here is logged at the catch below and swallowed, and the code after
            // it still runs with whatever the shared arrays hold at that point.
            try
            {
                // intPax is a zero-based slot index into currentTicketNos, so with three tickets
                // an intPax of 3 returns 0 with strImage left empty and nothing changed.
                if (intPax > currentTicketNos.Length - 1)
                {
                    return 0;
                }

                strSeatNo = strSeatNo.Trim();
                string strDiscountSeat;

                try
                {
                    // FindAll returns an empty array when the seat is not in the discount list, so
                    // indexing [0] throws and the catch below sets the empty string; a null list
                    // also throws ArgumentNullException and ends up there.
                    strDiscountSeat = Array.FindAll(strDiscountSeatNos, Lan => Lan == strSeatNo)[0]; //Get the first value.
                }
                catch
                {
                    strDiscountSeat = "";
                }

                // Reallocating at the same length clears every value captured on an earlier call
                // before the panel's textbox texts are read again.
                ResetControls();
                blockedputdata = new string[blockedputdata.Length];
                // The same condition picks the panel here, at the reconciliation step and in both
                // later loops, so values are read from and written back to one panel.
                Panel pnlFareBoxes = (gchkSPAC.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? pnlAllPaxFare : pnlPaxFare;

                int ind = 0;

                // Copies the text of each textbox in the panel, in control order, into
                // blockedputdata; the later comparison at index intPax - 1 pairs these captured
                // texts with passengers by that order.
                foreach (Control objRow in pnlFareBoxes.Controls)
                {
                    if (objRow is TextBox)
                    {
                        Control.ControlCollection ctrls = pnlFareBoxes.Controls;
                        // Replace strips every "txt", so a box named "txt2" searches for "txt2"
                        // again; Find searches recursively and the first match is used.
                        string strSearchKeyBoardName = "txt" + objRow.Name.Replace("txt", "");

                        Control[] arrCLocation = ctrls.Find(strSearchKeyBoardName, true);
                        if (arrCLocation.Length > 0)
                        {
                            blockedputdata[ind] = (arrCLocation[0] as TextBox).Text;

                            // Rewritten with the same seat number on every pass of the loop, which
                            // claims the slot before the fare is known.
                            currentTicketNos[intPax] = strSeatNo;
                            // When the main fare box is locked and red, or is maroon, each
                            // captured box is locked as well and coloured maroon for online
                            // bookings or red otherwise, with yellow text; in the other case only
                            // the senior citizen and CAM count text colours go back to bookstage's
                            // colour.
                            if ((txtTicketFare.ReadOnly && txtTicketFare.BackColor == Color.Red) || txtTicketFare.BackColor == Color.Maroon)
                            {
                                if (txtSeniorCitizen.Visible)
                                {
                                    txtSeniorCitizen.ForeColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                                }
                                if (txtCAMCount.Visible)
                                {
                                    txtCAMCount.ForeColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                                }
                                (arrCLocation[0] as TextBox).ReadOnly = true;
                                (arrCLocation[0] as TextBox).BackColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                                (arrCLocation[0] as TextBox).ForeColor = System.Drawing.Color.Yellow;
                            }
                            else
                            {
                                if (txtSeniorCitizen.Visible)
                                {
                                    txtSeniorCitizen.ForeColor = bookstage.ForeColor;
                                }
                                if (txtCAMCount.Visible)
                                {
                                    txtCAMCount.ForeColor = bookstage.ForeColor;
                                }
                            }
                            // Advanced only when a box is found, so blockedputdata gets one entry
                            // per textbox in the panel.
                            ind = ind + 1;
                        }
                    }
                }

                //Agent Discount
                bool boolIsDiscountSeat = strDiscountSeat == strSeatNo;

                // The first fare textbox whose Tag equals the seat type ID decides the branch.
                // With OS_IsCheckFareAsBusSeatType set, only that type's helper is tried and
                // itemname gets the type ID. Without it, helpers are tried in a fallback order
                // until one finds a non-zero rate, and itemname gets the type name.
                if (AppShared.SafeString(txtTicketFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // In this strict branch a zero rate makes SetACSeatFare return false and
                    // leaves blockedfaredata[intPax] holding whatever an earlier call wrote.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSeatFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    // Advancing here is why everything after the branches addresses this passenger
                    // as intPax - 1, and why the method returns the next slot.
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtTicketFare.Tag) == strSeatTypeID)
                {
                    // Fallback chain: the && short-circuits at the first helper that finds a
                    // non-zero rate box. For example, with the AC seat box at 0 and the non-AC
                    // seat box at 450 with boarding 20 and no discount, the second helper writes
                    // "470". If all the others fail, the last helper is called unconditionally.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSeatFare(intPax, boolIsDiscountSeat) && !SetNonACSeatFare(intPax, boolIsDiscountSeat)
                        && !SetACSleeperFare(intPax, boolIsDiscountSeat) && !SetNonACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetACSlumberFare(intPax, boolIsDiscountSeat))
                        SetNonACSlumberFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    // A helper writes "0" when the rate master has no rate for its type, so the
                    // charged fare is copied in and the rate is not left at zero.
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtSlumberFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // Strict AC slumber branch: only the AC slumber box is consulted.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSlumberFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtSlumberFare.Tag) == strSeatTypeID)
                {
                    // The fallback order starts from slumber types, then sleepers, then seats, so
                    // a slumber seat falls back to a sleeper fare before a seat fare.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSlumberFare(intPax, boolIsDiscountSeat) && !SetNonACSlumberFare(intPax, boolIsDiscountSeat)
                        && !SetACSleeperFare(intPax, boolIsDiscountSeat) && !SetNonACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetACSeatFare(intPax, boolIsDiscountSeat))
                        SetNonACSeatFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtACSleeperFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // Strict AC sleeper branch: only the AC sleeper box is consulted.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSleeperFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtACSleeperFare.Tag) == strSeatTypeID)
                {
                    // AC sleeper fallback: the non-AC sleeper, then slumber, then seat boxes are
                    // tried in turn.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetACSleeperFare(intPax, boolIsDiscountSeat) && !SetNonACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetACSlumberFare(intPax, boolIsDiscountSeat) && !SetNonACSlumberFare(intPax, boolIsDiscountSeat)
                        && !SetACSeatFare(intPax, boolIsDiscountSeat))
                        SetNonACSeatFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACTicketFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // Strict non-AC seat branch: only the non-AC seat box is consulted.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSeatFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACTicketFare.Tag) == strSeatTypeID)
                {
                    // Non-AC seat fallback: AC seat first, then sleepers, then non-AC slumber, and
                    // AC slumber unconditionally last.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSeatFare(intPax, boolIsDiscountSeat) && !SetACSeatFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSleeperFare(intPax, boolIsDiscountSeat) && !SetACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSlumberFare(intPax, boolIsDiscountSeat))
                        SetACSlumberFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACSlumberFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // Strict non-AC slumber branch: only the non-AC slumber box is consulted.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSlumberFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACSlumberFare.Tag) == strSeatTypeID)
                {
                    // Non-AC slumber fallback: AC slumber, then sleepers, then non-AC seat, and AC
                    // seat unconditionally last.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSlumberFare(intPax, boolIsDiscountSeat) && !SetACSlumberFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSleeperFare(intPax, boolIsDiscountSeat) && !SetACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSeatFare(intPax, boolIsDiscountSeat))
                        SetACSeatFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACSleeperFare.Tag) == strSeatTypeID && ITSCompanySetting.OS_IsCheckFareAsBusSeatType)
                {
                    // Strict non-AC sleeper branch: only the non-AC sleeper box is consulted.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSleeperFare(intPax, boolIsDiscountSeat))
                        dblTotalFare = 0;
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeID;
                    intPax = intPax + 1;
                }
                else if (AppShared.SafeString(txtNonACSleeperFare.Tag) == strSeatTypeID)
                {
                    // Non-AC sleeper fallback: AC sleeper, then both slumber boxes, then non-AC
                    // seat, and AC seat unconditionally last.
                    if (dblTotalFare != 0)
                        blockedfaredata[intPax] = dblTotalFare.ToString();
                    else if (!SetNonACSleeperFare(intPax, boolIsDiscountSeat) && !SetACSleeperFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSlumberFare(intPax, boolIsDiscountSeat) && !SetACSlumberFare(intPax, boolIsDiscountSeat)
                        && !SetNonACSeatFare(intPax, boolIsDiscountSeat))
                        SetACSeatFare(intPax, boolIsDiscountSeat);
                    currentTicketNos[intPax] = strSeatNo;
                    itemname[intPax] = strSeatTypeName;
                    if (AppShared.ConvertToDouble(currentRates[intPax]) == 0)
                        currentRates[intPax] = blockedfaredata[intPax];
                    intPax = intPax + 1;
                }

                // A seat-wise fare overrides the rate-box fare for this passenger.
                if (ITSDatabase.dtSeatWiseFare != null)
                {
                    if (ITSDatabase.dtSeatWiseFare.Rows.Count > 0)
                    {
                        // Filtering a copy leaves the shared table's DefaultView filter untouched
                        // for other readers.
                        DataTable dt = ITSDatabase.dtSeatWiseFare.Copy();
                        // Keeps rows whose OS_BoardingLocationID equals this seat number.
                        dt.DefaultView.RowFilter = "OS_BoardingLocationID=" + strSeatNo + "";
                        dt = dt.DefaultView.ToTable();

                        if (dt.Rows.Count > 0)
                        {
                            boolIsSeatWiseFare = true;
                            // The first matching row's Amount replaces the fare. The boarding
                            // charge is then added, and the discount subtracted on a discount
                            // seat, for the type whose Tag matches, chosen by Tag alone whatever
                            // the strict setting. For example, Amount 500, AC seat boarding 30 and
                            // AC seat discount 50 on a discount seat give "480".
                            blockedfaredata[intPax - 1] = AppShared.ConvertToDouble(dt.Rows[0]["Amount"]).ToString();

                            if (AppShared.SafeString(txtTicketFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblACSeatBoarding - (boolIsDiscountSeat ? dblACSeatDiscount : 0)).ToString();
                            else if (AppShared.SafeString(txtSlumberFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblACSlumberBoarding - (boolIsDiscountSeat ? dblACSlumberDiscount : 0)).ToString();
                            else if (AppShared.SafeString(txtACSleeperFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblACSleeperBoarding - (boolIsDiscountSeat ? dblACSleeperDiscount : 0)).ToString();
                            else if (AppShared.SafeString(txtNonACTicketFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblNonACSeatBoarding - (boolIsDiscountSeat ? dblNonACSeatDiscount : 0)).ToString();
                            else if (AppShared.SafeString(txtNonACSlumberFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblNonACSlumberBoarding - (boolIsDiscountSeat ? dblNonACSlumberDiscount : 0)).ToString();
                            else if (AppShared.SafeString(txtNonACSleeperFare.Tag) == strSeatTypeID)
                                blockedfaredata[intPax - 1] = (AppShared.ConvertToDouble(blockedfaredata[intPax - 1]) + dblNonACSleeperBoarding - (boolIsDiscountSeat ? dblNonACSleeperDiscount : 0)).ToString();

                            // The rate is set to the same amount so rate and fare agree for a
                            // seat-wise fare.
                            currentRates[intPax - 1] = blockedfaredata[intPax - 1];
                            currentTicketNos[intPax - 1] = strSeatNo;
                        }
                    }
                }

                // When a Confirmed, Phone, offline Agent, Guest or BankCard booking is being
                // modified, a seat-wise fare is replaced by the passenger's old fare, provided the
                // journey's passenger count equals the number of ticket slots.
                if (borstatus == (int)EnumJourneyBook.Modify)
                {
                    if ((int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Confirmed
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Phone
                        || ((int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Agent && (int)currentJourney.CAM_IsOnline == 0)
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Guest
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.BankCard)
                    {
                        if (boolIsSeatWiseFare && currentJourney.JM_TotalPassengers == currentTicketNos.Length)
                        {
                            blockedfaredata[intPax - 1] = strOldFares[intPax - 1];
                        }
                    }
                }

                // Second restore, without the seat-wise condition, when not fetching all passenger
                // details and total fare change is allowed; if both restores apply they write the
                // same old fare.
                if (!SyteVel.OS_AllowToFetchAllPaxDetail && borstatus == (int)EnumJourneyBook.Modify && SyteVel.CDH_AllowTotalFareChange == 1)
                {
                    if ((int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Confirmed
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Phone
                        || ((int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Agent && (int)currentJourney.CAM_IsOnline == 0)
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.Guest
                        || (int)currentJourney.BTM_BookingTypeID == (int)EnumBookingType.BankCard)
                    {
                        if (currentJourney.JM_TotalPassengers == currentTicketNos.Length)
                        {
                            blockedfaredata[intPax - 1] = strOldFares[intPax - 1];
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The log entry carries the method name and full exception text.
                AppShared.SetErrorLog("CalculateSeatPsgFare : " + ex.ToString());
            }

            // In the all-passenger panel, a positive typed fare beats the computed one and is
            // written back. For example, computed "470" with "450" typed gives 450 and
            // blockedfaredata becomes "450", while an empty or "0" box keeps 470. An exact
            // case-insensitive string match simply keeps the computed value.
            if (gchkSPAC.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
            {
                if (string.Equals(blockedfaredata[intPax - 1], blockedputdata[intPax - 1], StringComparison.OrdinalIgnoreCase))
                {
                    dblTotalFare = AppShared.ConvertToDouble(blockedfaredata[intPax - 1]);
                }
                else if (AppShared.ConvertToDouble(blockedputdata[intPax - 1]) > 0 && blockedputdata[intPax - 1] != blockedfaredata[intPax - 1])
                {
                    dblTotalFare = AppShared.ConvertToDouble(blockedputdata[intPax - 1]);
                    blockedfaredata[intPax - 1] = dblTotalFare.ToString();
                }
                else
                {
                    dblTotalFare = AppShared.ConvertToDouble(blockedfaredata[intPax - 1]);
                }
            }
            else
            {
                // Outside the all-passenger panel, typed fares are ignored and the computed fare
                // is used.
                dblTotalFare = AppShared.ConvertToDouble(blockedfaredata[intPax - 1]);
            }

            // Rebuilt on every call and sized by ticket count; each slot is filled with the
            // selected item of the "cmb" combo that pairs with each textbox, in panel order.
            strPaxComboValues = new string[currentTicketNos.Length];
            Panel pnlComboBoxes = (gchkSPAC.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? pnlAllPaxFare : pnlPaxFare;
            int intComboIndex = 0;

            foreach (Control ctrlPax in pnlComboBoxes.Controls)
            {
                if (ctrlPax is TextBox)
                {
                    Control[] arrCombo = pnlComboBoxes.Controls.Find("cmb" + ctrlPax.Name.Replace("txt", ""), true);
                    if (arrCombo.Length > 0)
                    {
                        // SelectedItem is converted with ToString, so each passenger combo is
                        // expected to have a selection here.
                        strPaxComboValues[intComboIndex] = (arrCombo[0] as ComboBox).SelectedItem.ToString();
                        intComboIndex = intComboIndex + 1;
                    }
                }
            }

            Panel pnlFareTextBoxes = (gchkSPAC.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? pnlAllPaxFare : pnlPaxFare;

            foreach (Control ctrlFare in pnlFareTextBoxes.Controls)
            {
                if (ctrlFare is TextBox)
                {
                    TextBox txtFare = ctrlFare as TextBox;
                    // Because intPax was already advanced, the box written is the one-based "txt"
                    // name: the passenger in slot 0 gets "txt1". The box must also have the Tag
                    // "Fare".
                    if (txtFare.Tag.ToString() == "Fare" && txtFare.Name == "txt" + intPax)
                    {
                        // The box shows the final fare after reconciliation, not necessarily the
                        // computed one.
                        txtFare.Text = AppShared.ConvertToDouble(dblTotalFare).ToString();
                        // A locked red or maroon fare box stays locked and is recoloured maroon
                        // for online or red otherwise; any other box only gets the senior citizen
                        // and CAM count colours reset.
                        if (txtFare.ReadOnly && (txtFare.BackColor == Color.Red || txtFare.BackColor == Color.Maroon))
                        {
                            if (txtSeniorCitizen.Visible)
                            {
                                txtSeniorCitizen.ForeColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                            }
                            if (txtCAMCount.Visible)
                            {
                                txtCAMCount.ForeColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                            }
                            txtFare.ReadOnly = true;
                            txtFare.BackColor = borstatus == (int)EnumJourneyBook.Online ? System.Drawing.Color.Maroon : System.Drawing.Color.Red;
                            txtFare.ForeColor = System.Drawing.Color.Yellow;
                        }
                        else
                        {
                            if (txtSeniorCitizen.Visible)
                            {
                                txtSeniorCitizen.ForeColor = bookstage.ForeColor;
                            }
                            if (txtCAMCount.Visible)
                            {
                                txtCAMCount.ForeColor = bookstage.ForeColor;
                            }
                        }
                    }
                }
            }

            // Only a zero fare sets an image name, by seat type ID; IDs 3 and 6 share "Image3",
            // and any other ID or a non-zero fare leaves it empty.
            if (dblTotalFare == 0)
            {
                if (strSeatTypeID == "1")
                    strImage = "Image1";
                else if (strSeatTypeID == "2")
                    strImage = "Image2";
                else if (strSeatTypeID == "3")
                    strImage = "Image3";
                else if (strSeatTypeID == "4")
                    strImage = "Image4";
                else if (strSeatTypeID == "5")
                    strImage = "Image5";
                else if (strSeatTypeID == "6")
                    strImage = "Image3";
            }

            // The advanced index when a seat-type branch matched; if no Tag matched, the index
            // passed in comes back unchanged.
            return intPax;
        }

        /// <summary>
        /// All six helpers share one pattern. A rate box that parses to 0 returns false, so the
        /// caller's chain moves on to the next type. Otherwise the fare is the box value plus that
        /// type's boarding charge, minus its discount on a discount seat, and the rate is the
        /// master rate plus boarding, or "0" when the master rate is 0. For example, 450 with
        /// boarding 20 and discount 25 gives "445"; a master rate of 400 gives "420".
        /// </summary>
        private bool SetACSeatFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtTicketFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtTicketFare.Text) + dblACSeatBoarding - (boolIsDiscountSeat ? dblACSeatDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_ACSeatRate == 0 ? 0 : ratearr.RM_ACSeatRate + dblACSeatBoarding).ToString();
            return true;
        }

        /// <summary>
        /// Non-AC seat version, using the non-AC seat box, boarding, discount and master rate.
        /// </summary>
        private bool SetNonACSeatFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtNonACTicketFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtNonACTicketFare.Text) + dblNonACSeatBoarding - (boolIsDiscountSeat ? dblNonACSeatDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_NonACSeatRate == 0 ? 0 : ratearr.RM_NonACSeatRate + dblNonACSeatBoarding).ToString();
            return true;
        }

        /// <summary>
        /// AC sleeper version, using the AC sleeper box and its boarding, discount and master rate.
        /// </summary>
        private bool SetACSleeperFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtACSleeperFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtACSleeperFare.Text) + dblACSleeperBoarding - (boolIsDiscountSeat ? dblACSleeperDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_ACSleeperRate == 0 ? 0 : ratearr.RM_ACSleeperRate + dblACSleeperBoarding).ToString();
            return true;
        }

        /// <summary>
        /// Non-AC sleeper version, using the non-AC sleeper box and its boarding, discount and
        /// master rate.
        /// </summary>
        private bool SetNonACSleeperFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtNonACSleeperFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtNonACSleeperFare.Text) + dblNonACSleeperBoarding - (boolIsDiscountSeat ? dblNonACSleeperDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_NonACSleeperRate == 0 ? 0 : ratearr.RM_NonACSleeperRate + dblNonACSleeperBoarding).ToString();
            return true;
        }

        /// <summary>
        /// AC slumber version; its rate box is txtSlumberFare.
        /// </summary>
        private bool SetACSlumberFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtSlumberFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtSlumberFare.Text) + dblACSlumberBoarding - (boolIsDiscountSeat ? dblACSlumberDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_ACSlumberRate == 0 ? 0 : ratearr.RM_ACSlumberRate + dblACSlumberBoarding).ToString();
            return true;
        }

        /// <summary>
        /// Non-AC slumber version, using the non-AC slumber box and its boarding, discount and
        /// master rate.
        /// </summary>
        private bool SetNonACSlumberFare(int intPax, bool boolIsDiscountSeat)
        {
            if (AppShared.ConvertToDouble(txtNonACSlumberFare.Text) == 0)
                return false;
            blockedfaredata[intPax] = (AppShared.ConvertToDouble(txtNonACSlumberFare.Text) + dblNonACSlumberBoarding - (boolIsDiscountSeat ? dblNonACSlumberDiscount : 0)).ToString();
            currentRates[intPax] = (ratearr.RM_NonAcSlumberRate == 0 ? 0 : ratearr.RM_NonAcSlumberRate + dblNonACSlumberBoarding).ToString();
            return true;
        }
    }
}
