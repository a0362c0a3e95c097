/*
 * Switches the booking form's panels between a search-ticket layout and a booking layout, and
 * toggles the initial result and booking views. Every visibility flag, position, size and style is
 * read from ConstantTable.GetInt by key, and each location picks one of two key pairs depending on
 * siticonehColcomponent. ShowInitialResultMode also stores two combined label-plus-group-box
 * widths in fields and restarts reportFontWidthCalcTimer when shown.
 */
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void SearchTicketMode(bool searchTicketMode)
        {
            // These two panels are visible only when the mode flag, taken as 0 or 1, equals the
            // table integer; a stored 0 shows them outside search mode and a stored 1 shows them
            // in it.
            tikBookingPanel.Visible = (searchTicketMode ? 1 : 0) == ConstantTable.GetInt(92038);
            tikResultInitialPanel.Visible = (searchTicketMode ? 1 : 0) == ConstantTable.GetInt(92042);
            tikInitialPanel.Visible = searchTicketMode;
            tikResultContentPanel.Visible = searchTicketMode;
            // Only the panels belonging to the chosen mode are repositioned; the other mode's
            // panels keep their last location and size.
            if (!searchTicketMode)
            {
                // siticonehColcomponent chooses between two location key pairs, while both
                // branches share the same size keys.
                if (siticonehColcomponent)
                {
                    tikResultInitialPanel.Location = new Point(ConstantTable.GetInt(92046), ConstantTable.GetInt(92050));
                }
                else
                {
                    tikResultInitialPanel.Location = new Point(ConstantTable.GetInt(92054), ConstantTable.GetInt(92058));
                }
                tikResultInitialPanel.Size = new Size(ConstantTable.GetInt(92062), ConstantTable.GetInt(92066));
                if (siticonehColcomponent)
                {
                    tikBookingPanel.Location = new Point(ConstantTable.GetInt(92070), ConstantTable.GetInt(92074));
                }
                else
                {
                    tikBookingPanel.Location = new Point(ConstantTable.GetInt(92078), ConstantTable.GetInt(92082));
                }
                tikBookingPanel.Size = new Size(ConstantTable.GetInt(92086), ConstantTable.GetInt(92090));
            }
            else
            {
                if (siticonehColcomponent)
                {
                    tikResultContentPanel.Location = new Point(ConstantTable.GetInt(92094), ConstantTable.GetInt(92098));
                }
                else
                {
                    tikResultContentPanel.Location = new Point(ConstantTable.GetInt(92102), ConstantTable.GetInt(92106));
                }
                tikResultContentPanel.Size = new Size(ConstantTable.GetInt(92110), ConstantTable.GetInt(92114));
                if (siticonehColcomponent)
                {
                    tikInitialPanel.Location = new Point(ConstantTable.GetInt(92118), ConstantTable.GetInt(92122));
                }
                else
                {
                    tikInitialPanel.Location = new Point(ConstantTable.GetInt(92126), ConstantTable.GetInt(92130));
                }
                tikInitialPanel.Size = new Size(ConstantTable.GetInt(92134), ConstantTable.GetInt(92138));
            }
            // Runs after either branch so the result content panel ends up behind overlapping
            // controls and tikFindGroupBox stays on top.
            tikResultContentPanel.SendToBack();
            tikFindGroupBox.BringToFront();
        }
        private void ShowInitialResultMode(bool iVisible)
        {
            tikResultInitialPanel.Visible = iVisible;
            tikResultHeaderPanel.Visible = iVisible;
            // The table integer is cast straight to the enum, with no range check in this method.
            tikResultHeaderPanel.BorderStyle = (BorderStyle)ConstantTable.GetInt(92142);
            if (siticonehColcomponent)
            {
                tikResultHeaderPanel.Location = new Point(ConstantTable.GetInt(92146), ConstantTable.GetInt(92150));
            }
            else
            {
                tikResultHeaderPanel.Location = new Point(ConstantTable.GetInt(92154), ConstantTable.GetInt(92158));
            }
            tikResultHeaderPanel.Size = new Size(ConstantTable.GetInt(92162), ConstantTable.GetInt(92166));
            phoneGroupBox.Size = new Size(ConstantTable.GetInt(92170), ConstantTable.GetInt(92174));
            guestGroupBox.Size = new Size(ConstantTable.GetInt(92178), ConstantTable.GetInt(92182));
            phoneGroupBox.FlatStyle = (FlatStyle)ConstantTable.GetInt(92186);
            guestGroupBox.FlatStyle = (FlatStyle)ConstantTable.GetInt(92190);
            // These sums are taken after the group boxes are resized, so they include the new
            // group box widths plus the labels' current widths.
            okApersonsubje = lblMyName.Width + guestGroupBox.Width;
            thehiereconowihader = lblMyPhone.Width + phoneGroupBox.Width;
            lblMyPhone.TextAlign = (ContentAlignment)ConstantTable.GetInt(92194);
            lblMyName.TextAlign = (ContentAlignment)ConstantTable.GetInt(92198);
            // When hiding, the timer is left in whatever state it already had.
            if (iVisible)
            {
                // Stop then Start restarts the interval from zero, and the Enabled assignment
                // afterwards turns the timer off again if the table value is 0.
                reportFontWidthCalcTimer.Stop();
                reportFontWidthCalcTimer.Start();
                reportFontWidthCalcTimer.Enabled = ConstantTable.GetInt(92202) != 0;
            }
        }
        private void ShowInitialBookingMode(bool state)
        {
            resultHeaderSplitContainer1.Visible = state;
            resultContentSplitContainer1.Visible = state;
            // mviandelperc mirrors the split containers' visibility.
            mviandelperc = state;
        }
        private void InitializeBookingPickup()
        {
            // The integer's text form is used, so an item is selected only when its value equals
            // that string.
            pickUpPlacesCombobox.SelectedValue = ConstantTable.GetInt(92206).ToString();
            txtMyPhone.Enabled = ConstantTable.GetInt(92210) != 0;
        }
    }
}
