/*
 * Moves and resets on-screen labels, switches a label colour, shows or hides a screen-saver
 * picture and the RTMB_IsActive control, and exits the program after an idle limit, all in
 * Booking_Form_Load. The key handlers move focus between the password, confirm-password and
 * comments boxes. The Up key in the password box sets its Tag to "Force", which
 * DorveLin_FormClosing reads to require the current user's password. Panel1_Paint and Panel1's
 * Paint clear that tag again. The paint handlers refresh seat availability and the bottom row.
 * BtnStopBooking_Click either shows an entry control or removes an existing stop through
 * ITSDatabase, keeping isBookingStopped and stopBookingId in step.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Each call steps several labels by fixed pixel amounts and runs the idle checks, so
        /// repeated calls give scrolling and timeouts. Any exception is logged under the Gen1 tag
        /// and not rethrown.
        /// </summary>
        private void Booking_Form_Load(System.Object sender, System.EventArgs e)
        {
            try
            {
                Int32 labelNameX = 0;
                Int32 labelNameY = 0;
                Int32 labelNameXAbs = 0;

                // When caef309714a792b6c63761bd47ec857b5 is true the label is centred rather than
                // moved. Convert.ToInt32(2.5) rounds to even and gives 2, so a 1024-wide container
                // and a 400-wide label put X at 312.
                if (caef309714a792b6c63761bd47ec857b5 == true)
                {
                    c04952767d4d4740e49230ff72036958e.Location = new Point((c795fddd8d6b2f29dda4ce30086f09316.Width - c04952767d4d4740e49230ff72036958e.Width) / Convert.ToInt32(2.5), c04952767d4d4740e49230ff72036958e.Location.Y);
                }
                else
                {
                    labelNameXAbs = c04952767d4d4740e49230ff72036958e.Location.X;
                    labelNameXAbs = labelNameXAbs - Convert.ToInt32(8);
                    labelNameY = c04952767d4d4740e49230ff72036958e.Location.Y;
                    // The two subtractions move the label 31 pixels left per call, keeping Y
                    // unchanged.
                    c04952767d4d4740e49230ff72036958e.Location = new Point(labelNameXAbs - Convert.ToInt32(23), (labelNameY));

                    // The label counts as visible while its right edge is still right of zero.
                    // With width 200, X of -21 keeps scrolling, while -211 fails the test and the
                    // label jumps back to 742,27.
                    if ((-(c04952767d4d4740e49230ff72036958e.Width)) < c04952767d4d4740e49230ff72036958e.Location.X)
                    {
                        ce977180b46744414f28c776c07c2104c = (ce977180b46744414f28c776c07c2104c - Convert.ToInt32(8));
                    }
                    else
                    {
                        c04952767d4d4740e49230ff72036958e.Location = new Point(Convert.ToInt32(742), Convert.ToInt32(27));
                    }
                }

                labelNameX = c553578cf33bb29cff9da21b4532c17ac.Location.X;
                labelNameX = labelNameX - Convert.ToInt32(10);
                labelNameY = c553578cf33bb29cff9da21b4532c17ac.Location.Y;
                // This label moves 18 pixels left per call (10 then 8) and wraps to 800,32 once it
                // is fully past the left edge.
                c553578cf33bb29cff9da21b4532c17ac.Location = new Point(labelNameX - Convert.ToInt32(8), labelNameY);

                if ((-(c553578cf33bb29cff9da21b4532c17ac.Width)) < c553578cf33bb29cff9da21b4532c17ac.Location.X)
                {
                    c7257f81f71144c49e8936188db4b916f = (c7257f81f71144c49e8936188db4b916f - Convert.ToInt32(10));
                }
                else
                {
                    c553578cf33bb29cff9da21b4532c17ac.Location = new Point(Convert.ToInt32(800), Convert.ToInt32(32));
                }

                // The colours are compared by name. Only a Transparent colour turns red; any other
                // colour, red included, becomes white.
                if (c3f54229c5761a4819f6f27cde56cb930.ForeColor.Name.ToString() == Color.Transparent.Name.ToString())
                {
                    c3f54229c5761a4819f6f27cde56cb930.ForeColor = Color.Red;
                }
                else
                {
                    c3f54229c5761a4819f6f27cde56cb930.ForeColor = Color.White;
                }

                // Only labels wider than 200 pixels move. Each call shifts the label 5 pixels left
                // and lowers cf235e58c2a0eae72399820e49ba6d31e by 10.
                if (c13ef6ab7d11926f7adcdcda30d428536.Width > 200)
                {
                    labelNameX = c13ef6ab7d11926f7adcdcda30d428536.Location.X;
                    labelNameX = labelNameX - Convert.ToInt32(5);
                    cf235e58c2a0eae72399820e49ba6d31e = (cf235e58c2a0eae72399820e49ba6d31e - 10);
                    labelNameY = c13ef6ab7d11926f7adcdcda30d428536.Location.Y;
                    c13ef6ab7d11926f7adcdcda30d428536.Location = new Point(labelNameX, labelNameY);

                    // When the counter drops below 29, the label is put at
                    // cfce2283b364f963e37e29fea10a5e3a5's X and Y 30, and the counter is rebuilt.
                    // With width 300 and X 50 it becomes 250 when placePopupsLeft is set,
                    // otherwise 350.
                    if ((cf235e58c2a0eae72399820e49ba6d31e < 29))
                    {
                        c13ef6ab7d11926f7adcdcda30d428536.Location = new Point(cfce2283b364f963e37e29fea10a5e3a5.Location.X, Convert.ToInt32(30));

                        if (placePopupsLeft)
                        {
                            cf235e58c2a0eae72399820e49ba6d31e = System.Math.Abs((c13ef6ab7d11926f7adcdcda30d428536.Width - c13ef6ab7d11926f7adcdcda30d428536.Location.X));
                        }
                        else
                        {
                            cf235e58c2a0eae72399820e49ba6d31e = (c13ef6ab7d11926f7adcdcda30d428536.Width + c13ef6ab7d11926f7adcdcda30d428536.Location.X);
                        }
                    }
                }

                if ((c25ffbf01d5b2bfc6aaf78e24ca52289b.Height > 0))
                {
                    // The label rises only for booking types 1 or 3, only while
                    // isOverBookingStatusGrid is set, and only if it has a height.
                    if (((AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 1) | (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 3)))
                    {
                        if (isOverBookingStatusGrid)
                        {
                            labelNameY = c25ffbf01d5b2bfc6aaf78e24ca52289b.Location.Y;
                            labelNameY = labelNameY - Convert.ToInt32(2);
                            scrollingLabelBottom = (scrollingLabelBottom - 2);
                            labelNameX = c25ffbf01d5b2bfc6aaf78e24ca52289b.Location.X;
                            c25ffbf01d5b2bfc6aaf78e24ca52289b.Location = new Point(labelNameX, labelNameY);

                            // scrollingLabelBottom drops by 2 in step with the label. Below 65 the
                            // label resets to 15,75, and the bottom becomes height plus 75, for
                            // example 115 for a 40-high label.
                            if ((scrollingLabelBottom < 65))
                            {
                                c25ffbf01d5b2bfc6aaf78e24ca52289b.Location = new Point(15, 75);
                                scrollingLabelBottom = (c25ffbf01d5b2bfc6aaf78e24ca52289b.Height + c25ffbf01d5b2bfc6aaf78e24ca52289b.Location.Y);
                            }
                        }
                    }
                }

                // Any cursor movement since lastCursorPosition hides the screen-saver picture and
                // restarts mouseIdleTime.
                if (((Cursor.Position != lastCursorPosition) && (c5439606dab27c368edddc8794d116159.Visible == true)))
                {
                    mouseIdleTime = 0;
                    c5439606dab27c368edddc8794d116159.Visible = false;
                }

                // An OS_IdleAllowToExit of zero or less turns the idle exit off. Application.Exit
                // is followed by killing the process, so the program ends even if shutdown would
                // otherwise continue.
                if (((IsIdleLimitReached(SyteVel.OS_IdleAllowToExit)) && (SyteVel.OS_IdleAllowToExit > 0)))
                {
                    Application.Exit();
                    Process.GetCurrentProcess().Kill();
                }

                if (((IsIdleLimitReached(SyteVel.OS_ScreenSaverMinute)) && (SyteVel.OS_AllowToShowScreenSaver)))
                {
                    if (c5439606dab27c368edddc8794d116159.Visible == false)
                    {
                        // Failures here are logged on their own, so the RTMB_IsActive update below
                        // still runs.
                        try
                        {
                            // A shared AppShared.ScreenSaverIMG takes priority; the built-in
                            // ScreenSaver resource is used only when it is null.
                            if (AppShared.ScreenSaverIMG != null)
                            {
                                c5439606dab27c368edddc8794d116159.Image = AppShared.ScreenSaverIMG;
                            }
                            else
                            {
                                c5439606dab27c368edddc8794d116159.Image = ((System.Drawing.Image)(TelsaRio.Properties.Resources.ScreenSaver));
                            }

                            c5439606dab27c368edddc8794d116159.Visible = true;
                            c5439606dab27c368edddc8794d116159.Size = new Size(1024, 670);
                            c5439606dab27c368edddc8794d116159.BringToFront();

                            // If the cursor has already moved, the picture is hidden again at once
                            // and the idle count restarts.
                            if (Cursor.Position != lastCursorPosition)
                            {
                                mouseIdleTime = 0;
                                c5439606dab27c368edddc8794d116159.Visible = false;
                            }
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog(("Error : Screen saver : in DorveLin" + ex.ToString()));
                        }
                    }
                }

                // The control is shown only when RTMB_IsActive converts to true and it is hidden.
                // It is hidden when the value converts to false, and left as it is otherwise.
                if ((AppShared.ConvertToBoolean(c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive)) && (!(ce0f37e8760f7de789cafc70b28f45f60.Visible == true)))
                {
                    ce0f37e8760f7de789cafc70b28f45f60.Visible = AppShared.ConvertToBoolean(c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive);
                }
                else if ((!AppShared.ConvertToBoolean(c2b74b71f18f61206f2ef0788f969e3d7.RTMB_IsActive)))
                {
                    ce0f37e8760f7de789cafc70b28f45f60.Visible = false;
                }
                // It is brought to the front on every call, so it stays above the labels that
                // move.
                ce0f37e8760f7de789cafc70b28f45f60.BringToFront();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error : Gen1(DorveLin) : " + ex.ToString());
            }
        }

        /// <summary>
        /// Stopping the timer first makes it fire only once. The TAB keystroke then moves focus to
        /// the next control in tab order.
        /// </summary>
        private void Label_Clock_TimeExpire_Tick(System.Object sender, System.EventArgs e)
        {
            c957b6e143fe7d29baf91e48bdb9d3235.Stop();
            SendKeys.Send("{TAB}");
        }

        /// <summary>
        /// Up marks the password box with Tag "Force" before moving focus away, so
        /// DorveLin_FormClosing will check the password. Any other key clears the mark.
        /// </summary>
        private void TextBox_Password_KeyDown(System.Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Up)
            {
                caf3ab4aa9591804d3972757f51bf9e99.Tag = "Force";
                c99a50a3e9858635890b1dcf3408c9bbc.Focus();
            }
            else
            {
                caf3ab4aa9591804d3972757f51bf9e99.Tag = "";
            }
        }

        /// <summary>
        /// Down and Up move focus like a list. The Focus results are not used.
        /// </summary>
        private void TextBox_ConfirmPassword_KeyDown(System.Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                bool fc = cfac4ee4b0048bc644b9a7248463ff00a.Focus();
            }

            if (e.KeyCode == Keys.Up)
            {
                bool fp = caf3ab4aa9591804d3972757f51bf9e99.Focus();
            }
        }

        /// <summary>
        /// Up goes back to the same control that Down reaches from the confirm-password box.
        /// </summary>
        private void TextBox_InstructionComments_KeyDown(System.Object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Down)
            {
                bool fb = c46320aadac1839e2783e1c2407ca0f4f.Focus();
            }

            if (e.KeyCode == Keys.Up)
            {
                bool fc = cfac4ee4b0048bc644b9a7248463ff00a.Focus();
            }
        }

        /// <summary>
        /// Because this clears the password box's Tag, a "Force" set by the Up key is dropped
        /// whenever this panel paints before DorveLin_FormClosing runs.
        /// </summary>
        private void Panel1_Paint(System.Object sender, System.EventArgs e)
        {
            c10078810fadab06cffe8afad1fa67868.Visible = false;
            caf3ab4aa9591804d3972757f51bf9e99.Tag = "";
            FillSeatAvailabilityLabel(false, false);
            FillBottomRow();
        }

        /// <summary>
        /// Checks run only when the password box is tagged "Force". A password matching
        /// AppShared.CurrentUserPassword after trimming lets the event go ahead untouched.
        /// </summary>
        private void DorveLin_FormClosing(System.Object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Both failure branches clear the tag, so a later event passes unchecked unless Up is
            // pressed in the password box again.
            if (AppShared.SafeString(caf3ab4aa9591804d3972757f51bf9e99.Tag) == "Force")
            {
                if (caf3ab4aa9591804d3972757f51bf9e99.Text.Trim() == "")
                {
                    caf3ab4aa9591804d3972757f51bf9e99.Tag = "";
                    msgBoxText = "Enter your login password for changing to direct booking";
                    ZalviRen.Show(msgBoxText, "LANROVEX", ZalviRen.MessageIcon.Information);
                    bool f = caf3ab4aa9591804d3972757f51bf9e99.Focus();
                    caf3ab4aa9591804d3972757f51bf9e99.SelectionStart = 0;
                    // Selecting the whole text lets the user type over what was entered.
                    caf3ab4aa9591804d3972757f51bf9e99.SelectionLength = caf3ab4aa9591804d3972757f51bf9e99.Text.ToString().Length;
                    // Closing is cancelled so the password can be typed again.
                    e.Cancel = true;
                    return;
                }
                else if (!(caf3ab4aa9591804d3972757f51bf9e99.Text.Trim() == AppShared.CurrentUserPassword))
                {
                    caf3ab4aa9591804d3972757f51bf9e99.Tag = "";
                    msgBoxText = "Incorrect password, Enter your login password for changing to direct booking";
                    ZalviRen.Show(msgBoxText, "LANROVEX", ZalviRen.MessageIcon.Warning);
                    bool f = caf3ab4aa9591804d3972757f51bf9e99.Focus();
                    caf3ab4aa9591804d3972757f51bf9e99.SelectionStart = 0;
                    caf3ab4aa9591804d3972757f51bf9e99.SelectionLength = caf3ab4aa9591804d3972757f51bf9e99.Text.ToString().Length;
                    // As with an empty password, cancelling keeps the user on the form.
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// This hides c9c26baa00fb5f0865b9d0eb14066fc15, the same control BtnStopBooking_Click
        /// shows, on each paint of the form.
        /// </summary>
        private void DorveLin_Paint(object sender, System.EventArgs e)
        {
            FillSeatAvailabilityLabel(true, true);
            c9c26baa00fb5f0865b9d0eb14066fc15.Visible = false;
            FillBottomRow();
        }

        /// <summary>
        /// There are three cases: another company's route without AllowStopBooking is refused, a
        /// route that is not stopped shows the entry control, and a stopped route asks before its
        /// stop is removed.
        /// </summary>
        private void BtnStopBooking_Click(object sender, System.EventArgs e)
        {
            if ((c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID != AppShared.Company_Id_Session) && (!c2b74b71f18f61206f2ef0788f969e3d7.AllowStopBooking))
            {
                // The wording follows isBookingStopped, so the refusal names the action the button
                // would have taken.
                msgBoxText = "This route belongs to another company. " + (isBookingStopped ? "Start booking" : "Stop booking") + " is not allowed on this route";
                ZalviRen.Show(msgBoxText, "LANROVEX", ZalviRen.MessageIcon.Information);
            }
            else if ((!isBookingStopped))
            {
                c9c26baa00fb5f0865b9d0eb14066fc15.Visible = true;
                // DoEvents lets the newly shown control draw before focus and the availability
                // label change.
                System.Windows.Forms.Application.DoEvents();
                c66465b6c78031b79e792d1e59479a902.Text = "";
                c66465b6c78031b79e792d1e59479a902.Focus();
                FillSeatAvailabilityLabel(false, false);
            }
            else
            {
                msgBoxText = "This option is avaliable only for working on the same date";

                // Button2, No, is the default, so pressing Enter leaves the stop in place and only
                // refreshes the bottom row.
                if ((ZalviRen.Show(msgBoxText, "LANROVEX", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Information) == ZalviRen.DialogResult.No))
                {
                    System.GC.Collect();
                    FillBottomRow();
                }
                else
                {
                    System.Windows.Forms.Application.DoEvents();
                    stopBookingLabel.Text = "Sending Command...Pl Wait...";
                    // Starts as true so that a stopBookingId of 0, meaning no stored stop, counts
                    // as already removed without calling the database.
                    bool isStopBookingRemoved = true;

                    if (stopBookingId != 0)
                    {
                        // The removal is tied to the selected date, route time, route and company
                        // of the current route.
                        isStopBookingRemoved = ITSDatabase.DeleteStopBooking(stopBookingId, DtpDateTime.Value, c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID, c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID, c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID);
                    }

                    // This flag is set from the result: false on success; on failure it stays
                    // true, because the result was false.
                    isBookingStopped = (isStopBookingRemoved == false);

                    if (isStopBookingRemoved)
                    {
                        stopBookingLabel.Text = "Stop Booking On";
                        c24176c8a8100bfea5592ef696f28b1ce.SendToBack();
                        isBookingStopped = false;
                        // Zeroing stopBookingId means a later click will not try to delete the
                        // same stop again.
                        stopBookingId = 0;

                        FillBottomRow();
                    }
                    else
                    {
                        stopBookingLabel.Text = "Stop Booking Off";
                    }
                }
            }
        }

        /// <summary>
        /// This resets the cursor that LblStopBookingOnOff_MouseHover changes to a hand.
        /// </summary>
        private void DorveLin_Activated(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The tooltip is set again on each hover, always with the stop-booking text.
        /// </summary>
        void LblStopBookingOnOff_MouseHover(object sender, System.EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "Information";
            btn_ToolTip.SetToolTip(stopBookingLabel, "Click here to stop booking for this route");
        }
    }

}
