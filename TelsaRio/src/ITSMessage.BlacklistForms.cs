/*
 * Builds a message box form in one of two layouts: one with a check box under the message, the
 * other with day, month and year pickers for a birth date. Each constructor calls
 * InitializeComponent first. It then sets the title label, keeps the message text, button set and
 * default button in members, shows or hides the buttons from the SyteVel ED_IsMessageBoxButten
 * flags, and picks an icon image. The first constructor labels and shows its check box from the
 * ITSCompanySetting and SyteVel booking settings and from IsBookingType and IsDataForm. Neither
 * constructor sets a default button itself.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// Summary description for ITSMessage.
    /// </summary>
    public partial class ITSMessage : System.Windows.Forms.Form
    {
        /// <summary>
        /// Constructor
        /// <para>paraMessageName - Message string to display on messagebox</para>
        /// <para>messageTitle - Title of the formbox</para>
        /// <para>CallerMessageButton - Enumerated data that specify buttons to show on messagebox</para>
        /// <para>CallerDefaultButton - Enumerated data that specify default button of the messagebox</para>
        /// <para>CallerMessageIcon - Enumerated data that specify image icon to show on messagebox</para>
        /// </summary>
        /// <param name="paraMessageName">Message string to display on messagebox</param>
        /// <param name="messageTitle">Title of the formbox</param>
        /// <param name="CallerMessageButton">Enumerated data that specify buttons to show on messagebox</param>
        /// <param name="CallerDefaultButton">Enumerated data that specify default button of the messagebox</param>
        /// <param name="CallerMessageIcon">Enumerated data that specify image icon to show on messagebox</param>
        public ITSMessage(string paraMessageName, string messageTitle, ZalviRen.MessageButtons CallerMessageButton,
                            ZalviRen.MessageDefaultButton CallerDefaultButton, ZalviRen.MessageIcon CallerMessageIcon, bool showChkBlackList)
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // The check box serves one of two purposes. Only when agent QR booking is allowed,
            // IsBookingType is 1 and IsDataForm equals "FlightForm" does it become a "Normal
            // Booking" box. Every other combination reaches one of three identical branches. Those
            // label it "Add To BlackList" and show the box and its panel together exactly when
            // showChkBlackList is true.
            if (ITSCompanySetting.OS_IsAllowAgentQRCodeBooking)
            {
                if (IsBookingType == 1)
                {
                    // The == comparison on strings is exact and case-sensitive, so a value such as
                    // "flightform" takes the blacklist branch below.
                    if (IsDataForm == "FlightForm")
                    {
                        lblMessageTitle.Text = messageTitle;
                        // In this branch showChkBlackList is ignored. The panel's visibility is
                        // not set here, so it keeps its designer value.
                        // Only the BM_IsOfflineAgentQRShowCheckBox setting decides whether the box
                        // is shown, and any nonzero value shows it.
                        chkBlackList.Visible = (SyteVel.BM_IsOfflineAgentQRShowCheckBox == 0 ? false : true);
                        chkBlackList.Text = "Normal Booking";
                        // When BM_IsOfflineAgentQR is false, Checked and Enabled keep the values
                        // the designer gave them.
                        if (SyteVel.BM_IsOfflineAgentQR == true)
                        {
                            // Any nonzero BM_IsAutoTimeLimitBooking pre-ticks the box: 0 leaves it
                            // unticked, while 1 or 2 both tick it.
                            chkBlackList.Checked = (SyteVel.BM_IsAutoTimeLimitBooking == 0 ? false : true);
                            // A zero here disables the box, so the user cannot undo the preset
                            // tick from the line above.
                            chkBlackList.Enabled = (SyteVel.BM_OfflineAgentQRTimeLimitEditable == 0 ? false : true);
                        }
                    }
                    else
                    {
                        // Reached when the form kind is not "FlightForm". The panel and the box
                        // follow the same argument, so they show and hide as a pair.
                        panelForChkBlackList.Visible = showChkBlackList;
                        lblMessageTitle.Text = messageTitle;
                        chkBlackList.Visible = showChkBlackList;
                        chkBlackList.Text = "Add To BlackList";
                    }
                }
                else
                {
                    // Reached when IsBookingType is anything other than 1; the result matches the
                    // branch above.
                    panelForChkBlackList.Visible = showChkBlackList;
                    lblMessageTitle.Text = messageTitle;
                    chkBlackList.Visible = showChkBlackList;
                    chkBlackList.Text = "Add To BlackList";
                }
            }
            else
            {
                // Reached when agent QR booking is not allowed; the result again matches the
                // blacklist branches above.
                panelForChkBlackList.Visible = showChkBlackList;
                lblMessageTitle.Text = messageTitle;
                chkBlackList.Visible = showChkBlackList;
                chkBlackList.Text = "Add To BlackList";
            }

            // These are stored before the button checks, because the checks read
            // this.CallerMessageButton rather than the parameter.
            CallerMessageName = paraMessageName;
            this.CallerMessageButton = CallerMessageButton;
            this.CallerDefaultButton = CallerDefaultButton;

            // Each of the six branches below writes the same six Visible values from the same
            // SyteVel flags. The result therefore does not depend on which button set was passed;
            // the set only decides whether the assignments run at all. Sets outside these six,
            // such as ContinueAbort, leave every button at its designer visibility. btnIgnore is
            // never touched by this constructor. Example: ED_IsMessageBoxButten_Cancel = 0 hides
            // Cancel even for OK_Cancel.
            if (this.CallerMessageButton == ZalviRen.MessageButtons.OK)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.OK_Cancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.YesNo)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.YesNoCancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.AbortRetryIgnore)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.RetryCancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            // Only Information, Warning and Error set an image, and Warning uses the Exclamation
            // resource. Any other icon value keeps whatever image picture already holds.
            if (CallerMessageIcon == ZalviRen.MessageIcon.Information)
            {
                picture.Image = Properties.Resources.Information;
            }
            if (CallerMessageIcon == ZalviRen.MessageIcon.Warning)
            {
                picture.Image = Properties.Resources.Exclamation;
            }
            if (CallerMessageIcon == ZalviRen.MessageIcon.Error)
            {
                picture.Image = Properties.Resources.Error;
            }
        }
        /// <summary>
        /// Shows the same message box with the birth date panel in place of the check box.
        /// chkBlackList and its panel are left as the designer set them.
        /// </summary>
        public ITSMessage(string paraMessageName, string messageTitle, ZalviRen.MessageButtons CallerMessageButton,
                            ZalviRen.MessageDefaultButton CallerDefaultButton, ZalviRen.MessageIcon CallerMessageIcon, ref DateTime PaxBirthDate)
        {

            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            lblMessageTitle.Text = messageTitle;
            // CallerMessageName holds the raw message text, while the title goes straight onto the
            // label.
            CallerMessageName = paraMessageName;
            this.CallerMessageButton = CallerMessageButton;
            this.CallerDefaultButton = CallerDefaultButton;
            // The birth date panel is shown in every case, whatever the settings.
            panelPaxBirthDate.Visible = true;
            // These defaults pick the ninth day item and the first month item from the lists
            // already in the combo boxes. ComboBox.SelectedIndex throws
            // ArgumentOutOfRangeException if the day list has fewer than nine items.
            cmbDateBirth.SelectedIndex = 8;
            cmbMonth.SelectedIndex = 0;
            // DateTime is a value type, so the field receives a copy despite the ref parameter.
            // Later changes to this.PaxBirthDate do not reach the caller's variable.
            this.PaxBirthDate = PaxBirthDate;

            // Adds one string per year from OS_StartYear to OS_EndYear inclusive, after any items
            // already in the list. If the start is greater than the end, nothing is added.
            // Example: an end of start + 9 adds ten entries.
            for (int iYear = ITSCompanySetting.OS_StartYear; iYear <= ITSCompanySetting.OS_EndYear; iYear++)
            {
                int index = cmbYear.Items.Add(iYear.ToString());
            }

            // Selects the third entry. When the list was empty before the loop, that entry is
            // OS_StartYear + 2. A range of fewer than three years, with no other items, makes this
            // throw ArgumentOutOfRangeException.
            cmbYear.SelectedIndex = 2;

            // OK and OK_Cancel share one branch here. As in the other constructor, every branch
            // reads the same SyteVel flags, so the chosen set only decides whether visibility is
            // assigned. Sets not tested below leave all buttons at their designer visibility.
            if (this.CallerMessageButton == ZalviRen.MessageButtons.OK || this.CallerMessageButton == ZalviRen.MessageButtons.OK_Cancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.YesNo)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            // The Ignore sets (AbortRetryIgnore, RetryIgnore and AbortIgnore) also assign
            // btnIgnore. It takes the Abort flag, so it is visible exactly when btnAbort is.
            if (this.CallerMessageButton == ZalviRen.MessageButtons.AbortRetryIgnore)
            {
                this.btnIgnore.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.RetryIgnore)
            {
                this.btnIgnore.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.YesNoCancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.RetryCancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            // ContinueAbort leaves btnRetry and btnIgnore at their current visibility.
            // ContinueCancel, AbortRetry, YesNo, YesNoCancel, RetryCancel, OK and OK_Cancel leave
            // btnIgnore alone.
            if (this.CallerMessageButton == ZalviRen.MessageButtons.ContinueAbort)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.ContinueCancel)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.AbortRetry)
            {
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            if (this.CallerMessageButton == ZalviRen.MessageButtons.AbortIgnore)
            {
                this.btnIgnore.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnOK.Visible = (SyteVel.ED_IsMessageBoxButten_OK == 0 ? false : true);
                this.btnAbort.Visible = (SyteVel.ED_IsMessageBoxButten_Abort == 0 ? false : true);
                this.btnNo.Visible = (SyteVel.ED_IsMessageBoxButten_No == 0 ? false : true);
                this.btnYes.Visible = (SyteVel.ED_IsMessageBoxButten_Yes == 0 ? false : true);
                this.btnCancel.Visible = (SyteVel.ED_IsMessageBoxButten_Cancel == 0 ? false : true);
                this.btnRetry.Visible = (SyteVel.ED_IsMessageBoxButten_Retry == 0 ? false : true);
            }

            // Uses the same icon mapping as the first constructor; any other icon value keeps the
            // existing image.
            if (CallerMessageIcon == ZalviRen.MessageIcon.Information)
            {
                picture.Image = Properties.Resources.Information;
            }
            if (CallerMessageIcon == ZalviRen.MessageIcon.Warning)
            {
                picture.Image = Properties.Resources.Exclamation;
            }
            if (CallerMessageIcon == ZalviRen.MessageIcon.Error)
            {
                picture.Image = Properties.Resources.Error;
            }
            // As the last step, after the combo boxes are filled and selected, the day box is
            // asked for focus.
            cmbDateBirth.Focus();
        }
    }
}
