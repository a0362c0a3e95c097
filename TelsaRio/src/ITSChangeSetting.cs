/*
 * Fills a settings dialog from the current SyteVel values and paints a fifteen-entry legend of
 * booking-chart colours. The constructor creates two empty tables, builds the controls, fills the
 * booking list and adds one theme entry per step of nine up to AppShared.NoOfTheme. It then maps
 * the stored theme, date format, report mode, check-box flags and HTTP or HTTPS choice onto the
 * controls. Last, inside one try block, it gives each legend label its back colour from the
 * caller's array and its fore colour from AppShared.BookingChartTextColor, then its text and
 * alignment. The fore-colour step rewrites the shared BookingChartTextColor strings in place, so
 * later readers of that array see the stripped names.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSChangeSetting : System.Windows.Forms.Form
    {
        
        /// <summary>
        /// Fills the settings form from the current SyteVel values and paints the
        /// booking-chart legend. bookinBackgcolor must hold at least 15 colours, one per legend
        /// label in index order 0 to 14; a shorter array stops the legend part partway, and the
        /// empty catch hides it.
        /// </summary>
        public ITSChangeSetting(Color[] bookinBackgcolor)
        {
            // Both tables exist before InintialComponents and FiilBooking run, so any use of them
            // during those calls finds an empty table rather than null.
            dtbtype = new DataTable();
            dtlTakenBy = new DataTable();

            InintialComponents();
            FiilBooking();

             // i takes the values 0, 9, 18 and so on while below NoOfTheme, and each multiple of
             // nine up to 81 adds one entry. For example, NoOfTheme 90 gives i = 0 to 81 and ten
             // entries, Crimson at index 0 to Gray at index 9. NoOfTheme 27 gives only three
             // entries. Any i past 81 adds nothing.
             for (int i = 0; i < AppShared.NoOfTheme; i = i + 9)
             {
                    if (i == 0)
                    {
                        // Items.Add returns the new item's index. Entries are added in loop order,
                        // so this one always sits at index 0, the index ThemeID 1 selects below.
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.Crimson;");
                    }
                    else if (i == (9 * 1))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.LightCoral;");
                    }
                    else if (i == (9 * 2))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.DarkGreen;"); ;
                    }
                    else if (i == (9 * 3))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.SeaGreen;");
                    }
                    else if (i == (9 * 4))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.ForestGreen;");
                    }
                    else if (i == (9 * 5))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.CadetBlue;");
                    }
                    else if (i == (9 * 6))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.BurlyWood;;");
                    }
                    else if (i == (9 * 7))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.DarkSlateGray;");
                    }
                    else if (i == (9 * 8))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.IndianRed;");
                    }
                    else if (i == (9 * 9))
                    {
                        int r = cmbTheme.Items.Add("grbbooking.BackColor = Color.Gray;");
                    }
             }

            // ThemeID n from 1 to 10 selects index n - 1. For example, ThemeID 4 selects index 3,
            // SeaGreen, which exists only when the loop ran at least four times (NoOfTheme above
            // 27). An index past the item count throws ArgumentOutOfRangeException outside the
            // try. A ThemeID outside 1 to 10 leaves the selection as it is.
            if (SyteVel.ThemeID == 1)
            {

                cmbTheme.SelectedIndex = 0;
            }
            else if (SyteVel.ThemeID == 2)
            {
                cmbTheme.SelectedIndex = 1;
            }
            else if (SyteVel.ThemeID == 3)
            {
                 cmbTheme.SelectedIndex = 2;
            }
            else if (SyteVel.ThemeID == 4)
            {
                cmbTheme.SelectedIndex = 3;
            }
            else if (SyteVel.ThemeID == 5)
            {
                cmbTheme.SelectedIndex = 4;
            }
            else if (SyteVel.ThemeID == 6)
            {
                cmbTheme.SelectedIndex = 5;
            }
            else if (SyteVel.ThemeID == 7)
            {
                cmbTheme.SelectedIndex = 6;
            }
            else if (SyteVel.ThemeID == 8)
            {
                cmbTheme.SelectedIndex = 7;
            }
            else if (SyteVel.ThemeID == 9)
            {
                 cmbTheme.SelectedIndex = 8;
            }
            else if (SyteVel.ThemeID == 10)
            {
                cmbTheme.SelectedIndex = 9;
            }

            // Chooses the booking-status item by its value, not its position, so FiilBooking's
            // items must carry values that can equal DefaultBookingType.
            cmbBookingStatus.SelectedValue = SyteVel.DefaultBookingType;

            // DateSet 0 picks the Set2Digit item, and any other value, such as 1 or 5, picks
            // Set4Digit. The enum's integer values serve directly as indexes, so they must match
            // the item order in cmbDateSet.
            cmbDateSet.SelectedIndex = (SyteVel.DateSet == 0) ? (Int32)AppShared.DateSets.Set2Digit : (Int32)AppShared.DateSets.Set4Digit;


            // PrintReport 0 selects Crystal_Alternative and any other value selects
            // Provision_Crytal. As with the date set, the enum values must equal the combo's item
            // positions.
            cmbCrystalUse.SelectedIndex = (SyteVel.PrintReport == 0) ? (Int32)AppShared.PrintReports.Crystal_Alternative : (Int32)AppShared.PrintReports.Provision_Crytal;


            chkRoutePopUp.Checked = SyteVel.RoutePopUpNeed;
            chkPhoneValidation.Checked = SyteVel.PhoneValidationNeed;
            chkDefaultToolTip.Checked = SyteVel.DefaultToolTip;
            chkShowSeatDetailLongTime.Checked = SyteVel.ShowSeatDetailLongTime;
            chkShowCalender.Checked = SyteVel.ES_IsShowCalender;
            chkShowBusTypeFilter.Checked = SyteVel.ES_IsShowBusTypeFilter;
            
            // Only one of the two boxes is set to true here. The other keeps whatever checked
            // state it had after InintialComponents.
            if (!SyteVel.ES_IsHTTPS)
            {
                this.chkESBookingUseHTTP.Checked = true;
            }
            else
            {
                this.chkESBookingUseHTTPS.Checked = true;
            }

            chkClearSeatsOnNewRoute.Checked = SyteVel.ES_ClearSeatsOnNewRoute;

            // The name is upper-cased before the comparison, so "super" and "Super" also count as
            // SUPER. For every other user, chkClearSeat shows only on the On_ITS64 database. For
            // SUPER its visibility is left as it was.
            if (AppShared.CurrentUserName.ToString().ToUpper() != "SUPER")
            {
                chkClearSeat.Visible = ((int)AppShared.OnDatabase == (int)AppShared.OnDatabases.On_ITS64);
            }
            // Any exception stops the block where it occurs, and the empty catch swallows it.
            // Examples are a short colour array, a missing text-colour entry or a string the
            // converter rejects. Labels styled before the failure keep their new values, and the
            // rest keep their earlier state.
            try
            {
                // Array position decides the label: index 0 is the first legend entry and index 14
                // the last. The caller must fill the array in this same order.
                BookingLastCancelTicket.BackColor = bookinBackgcolor[0];
                BookingTransit.BackColor = bookinBackgcolor[1];
                BookingTransitConfimed.BackColor = bookinBackgcolor[2];
                WBookingLastCancelTicket.BackColor = bookinBackgcolor[3];
                BookingAgencyCapacity.BackColor = bookinBackgcolor[4];
                BookingSelectedPersonCancelTkt.BackColor = bookinBackgcolor[5];
                BookingSelectedItem.BackColor = bookinBackgcolor[6];
                BookingProvisionalSoldUnpaid.BackColor = bookinBackgcolor[7];
                BookingPassengerSeats.BackColor = bookinBackgcolor[8];
                BookingProvisionalFreeSeats.BackColor = bookinBackgcolor[9];
                BookingFeeder.BackColor = bookinBackgcolor[10];
                BookingProvisionalSoldPaid.BackColor = bookinBackgcolor[11];
                BookingfixedSeats.BackColor = bookinBackgcolor[12];
                BookingOnlineBookedTickets.BackColor = bookinBackgcolor[13];
                BookingReservedSeats.BackColor = bookinBackgcolor[14];

                // Each Replace writes its result back into the shared AppShared array. A stored
                // "Color [Red]" becomes "Red]" and stays that way for every later reader. Opening
                // the form again is harmless, because the prefix is already gone and Replace then
                // changes nothing.
                AppShared.BookingChartTextColor[0] = AppShared.BookingChartTextColor[0].Replace("Color [", "");
                AppShared.BookingChartTextColor[1] = AppShared.BookingChartTextColor[1].Replace("Color [", "");
                AppShared.BookingChartTextColor[2] = AppShared.BookingChartTextColor[2].Replace("Color [", "");
                AppShared.BookingChartTextColor[3] = AppShared.BookingChartTextColor[3].Replace("Color [", "");
                AppShared.BookingChartTextColor[4] = AppShared.BookingChartTextColor[4].Replace("Color [", "");
                AppShared.BookingChartTextColor[5] = AppShared.BookingChartTextColor[5].Replace("Color [", "");
                AppShared.BookingChartTextColor[6] = AppShared.BookingChartTextColor[6].Replace("Color [", "");
                AppShared.BookingChartTextColor[7] = AppShared.BookingChartTextColor[7].Replace("Color [", "");
                AppShared.BookingChartTextColor[8] = AppShared.BookingChartTextColor[8].Replace("Color [", "");
                AppShared.BookingChartTextColor[9] = AppShared.BookingChartTextColor[9].Replace("Color [", "");
                AppShared.BookingChartTextColor[10] = AppShared.BookingChartTextColor[10].Replace("Color [", "");
                AppShared.BookingChartTextColor[11] = AppShared.BookingChartTextColor[11].Replace("Color [", "");
                AppShared.BookingChartTextColor[12] = AppShared.BookingChartTextColor[12].Replace("Color [", "");
                AppShared.BookingChartTextColor[13] = AppShared.BookingChartTextColor[13].Replace("Color [", "");
                AppShared.BookingChartTextColor[14] = AppShared.BookingChartTextColor[14].Replace("Color [", "");
                

                // One converter serves all fifteen labels. It accepts colour names such as "Red",
                // and a string in a form it does not accept throws, which ends the try block.
                System.Drawing.ColorConverter colorConverter = new System.Drawing.ColorConverter();

                // The closing "]" is trimmed here, so a stored value of "Color [Red]" becomes
                // "Red" before conversion. Keep this in step with the Replace calls above, which
                // remove "Color [".
                BookingLastCancelTicket.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[0].TrimEnd(']'));
                BookingTransit.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[1].TrimEnd(']'));
                BookingTransitConfimed.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[2].TrimEnd(']'));
                WBookingLastCancelTicket.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[3].TrimEnd(']'));
                BookingAgencyCapacity.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[4].TrimEnd(']'));
                BookingSelectedPersonCancelTkt.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[5].TrimEnd(']'));
                BookingSelectedItem.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[6].TrimEnd(']'));
                BookingProvisionalSoldUnpaid.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[7].TrimEnd(']'));
                BookingPassengerSeats.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[8].TrimEnd(']'));
                BookingProvisionalFreeSeats.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[9].TrimEnd(']'));
                BookingFeeder.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[10].TrimEnd(']'));
                BookingProvisionalSoldPaid.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[11].TrimEnd(']'));
                BookingfixedSeats.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[12].TrimEnd(']'));
                BookingOnlineBookedTickets.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[13].TrimEnd(']'));
                BookingReservedSeats.ForeColor = (System.Drawing.Color)colorConverter.ConvertFromString(AppShared.BookingChartTextColor[14].TrimEnd(']'));

                // The text is set only after all fifteen fore colours convert, so one bad colour
                // string leaves every label with its earlier text.
                BookingLastCancelTicket.Text = "Betël Transit Bereit";
                BookingTransit.Text = "Transit Bereit";
                BookingTransitConfimed.Text = "Transit";
                WBookingLastCancelTicket.Text = "Last Cancel Tkt";
                BookingAgencyCapacity.Text = "Agency Capacity";
                BookingSelectedPersonCancelTkt.Text = "Cancell Tkt";
                BookingSelectedItem.Text = "Booking Area";
                BookingProvisionalSoldUnpaid.Text = "Prov Unpaid";
                BookingPassengerSeats.Text = "Paid";
                BookingProvisionalFreeSeats.Text = "Free Seats";
                BookingFeeder.Text = "Revenue PNL";
                BookingProvisionalSoldPaid.Text = "Prov Paid";
                BookingfixedSeats.Text = "Fixed Rev";
                BookingOnlineBookedTickets.Text = "MCB,  Online";
                BookingReservedSeats.Text = "Reserved";

                // Alignment comes last, so it is applied only when every step above succeeded.
                BookingLastCancelTicket.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingTransit.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingTransitConfimed.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                WBookingLastCancelTicket.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingAgencyCapacity.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingSelectedPersonCancelTkt.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingSelectedItem.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingProvisionalSoldUnpaid.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingPassengerSeats.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingProvisionalFreeSeats.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingFeeder.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingProvisionalSoldPaid.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingfixedSeats.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingOnlineBookedTickets.TextAlign = System.Drawing.ContentAlignment.TopLeft;
                BookingReservedSeats.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            }
            catch
            {
            }
        }

        
      
    }
}
