using System;
using System.Drawing;
using System.Windows.Forms;
using System.Web;
using System.Management;
using System.Data.OleDb;
using ICSharpCode.SharpZipLib.Zip;
using Microsoft.Win32;
using Newtonsoft.Json;
namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Moves a status label by sp pixels each call, right when running is true and left
        /// otherwise, and wraps it to the far side once it passes an 850-pixel limit. Any
        /// exception, such as a disposed label, is swallowed so one failed frame never stops the
        /// timer.
        /// </summary>
        private void StatusBlinkOutput(Label lbl, Panel panl, int sp, bool running)
        {
            try
            {
                if (running)
                {
                    if (lbl.Location.X + lbl.Width <= 850)
                    {
                        // Wrap point: once the label's right edge is at or left of x=850, it is
                        // placed at -lbl.Width (panl.Width - lbl.Width - panl.Width), so it starts
                        // fully hidden past the left edge.
                        lbl.Invoke(new MethodInvoker(delegate { lbl.Location = new Point(((panl.Width - lbl.Width) - panl.Width), lbl.Location.Y); }));
                    }
                    else
                    {
                        lbl.Invoke(new MethodInvoker(delegate { lbl.Location = new Point(lbl.Location.X + sp, lbl.Location.Y); }));
                    }
                }
                else
                {
                    // Leftward scroll: once the label's left edge is 850 or more left of the panel's
                    // right edge it jumps back to x = panl.Width, just off the right side, and
                    // moves in again.
                    if ((panl.Width - lbl.Location.X) >= 850)
                    {
                        lbl.Invoke(new MethodInvoker(delegate { lbl.Location = new Point(panl.Width, lbl.Location.Y); }));
                    }
                    else
                    {
                        lbl.Invoke(new MethodInvoker(delegate { lbl.Location = new Point(lbl.Location.X - sp, lbl.Location.Y); }));
                    }
                }
            }
            catch (Exception) { }
        }

        /// <summary>
        /// One tick drives every animation; each block runs only while its panel is visible, and
        /// any exception is logged and ends this tick only.
        /// </summary>
        private void panelTimer_Tick(object sender, EventArgs e)
        {
            try
            {
                foreach (Control c in pnlDataEntry.Controls)
                {
                    if (c.Visible)
                    {
                        if (c.Name == "pvsr")
                        {
                            Control[] ctrl = ((Panel)c).Controls.Find("lblPStatus", true);
                            // Only acts when exactly one lblPStatus is found in the visible pvsr
                            // panel; it always scrolls left at 5 pixels per tick.
                            if (ctrl.Length == 1) { StatusBlinkOutput((Label)ctrl[0], (Panel)c, 5, false); }
                        }
                    }
                }

                if (pnlTransactionSummary.Visible)
                {
                    // holdTop picks which label is highlighted and holdLeft picks its colour; the
                    // colours step through ten slots, e.g. holdLeft 3 gives c5, not c4.
                    Label lblbus = pnlTransactionSummary.Controls[holdTop] as Label;
                    if (holdLeft == 0) { lblbus.ForeColor = c1; }
                    if (holdLeft == 1) { lblbus.ForeColor = c2; }
                    if (holdLeft == 2) { lblbus.ForeColor = c3; }
                    if (holdLeft == 3) { lblbus.ForeColor = c5; }
                    if (holdLeft == 4) { lblbus.ForeColor = c4; }
                    if (holdLeft == 5) { lblbus.ForeColor = c9; }
                    if (holdLeft == 6) { lblbus.ForeColor = c10; }
                    if (holdLeft == 7) { lblbus.ForeColor = c6; }
                    if (holdLeft == 8) { lblbus.ForeColor = c8; }
                    if (holdLeft == 9) { lblbus.ForeColor = c7; }

                    holdLeft += 1;
                    if (holdLeft == 10) { holdLeft = 0; }
                    lblbus.Font = new Font("Maiandra GD", 18, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));

                    // holdTop bounces between the ends: past the last index it drops to Count-2
                    // and reverses, and below 0 it goes to 1 and reverses, so with 4 labels the
                    // sequence is 0,1,2,3,2,1,0,1.
                    if (flag) { holdTop += 1; } else { holdTop -= 1; }
                    if (holdTop > (pnlTransactionSummary.Controls.Count - 1))
                    {
                        holdTop = pnlTransactionSummary.Controls.Count - 2;
                        flag = false;
                    }
                    if (holdTop < 0) { holdTop = 1; flag = true; }

                    foreach (Control c in pnlTransactionSummary.Controls)
                    {
                        // Every label other than the highlighted one is reset to lime at 15 px.
                        // The cast assumes every child is a Label; any other control throws and
                        // ends the tick.
                        if ((c as Label).Name != lblbus.Name)
                        {
                            (c as Label).ForeColor = Color.Lime;
                            (c as Label).Font = new Font("Maiandra GD", 15, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
                        }
                    }
                }

                if (pnlBusStation.Visible)
                {
                    // The station panel is forced to the front on every tick.
                    pnlBusStation.BringToFront();
                    pnlBusStation.BackColor = Color.DimGray;
                    Label lblStation = pnlBusStation.Controls[tag_left] as Label;
                    if (tag_top == 0) { lblStation.ForeColor = c1; }
                    if (tag_top == 1) { lblStation.ForeColor = c2; }
                    if (tag_top == 2) { lblStation.ForeColor = c3; }
                    if (tag_top == 3) { lblStation.ForeColor = c5; }
                    if (tag_top == 4) { lblStation.ForeColor = c4; }
                    if (tag_top == 5) { lblStation.ForeColor = c9; }
                    if (tag_top == 6) { lblStation.ForeColor = c10; }
                    if (tag_top == 7) { lblStation.ForeColor = c6; }
                    if (tag_top == 8) { lblStation.ForeColor = c8; }
                    if (tag_top == 9) { lblStation.ForeColor = c7; }
                    tag_top += 1;
                    if (tag_top == 10) { tag_top = 0; }

                    lblStation.Font = new Font("Maiandra GD", 19, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));

                    // Same bounce rule as the summary panel, using tag_left with flag1 as
                    // direction.
                    if (flag1) { tag_left += 1; } else { tag_left -= 1; }
                    if (tag_left > (pnlBusStation.Controls.Count - 1))
                    { tag_left = pnlBusStation.Controls.Count - 2; flag1 = false; }
                    if (tag_left < 0) { tag_left = 1; flag1 = true; }

                    pnlBusStation.BackColor = Color.Black;

                    foreach (Control c in pnlBusStation.Controls)
                    {
                        if ((c as Label).Name != lblStation.Name)
                        {
                            (c as Label).BorderStyle = BorderStyle.None;
                            (c as Label).ForeColor = Color.White;
                            (c as Label).Font = new Font("Maiandra GD", 15, FontStyle.Regular, GraphicsUnit.Pixel, ((byte)(0)));
                        }
                    }
                }

                if (pnlBusChoice.Visible)
                {
                    // oneChkd covers only this tick, while isChecked stays set across ticks once
                    // any box has been checked.
                    bool oneChkd = false;

                    foreach (Control ctrl in pnlBusChoice.Controls)
                    {
                        if (ctrl is CheckBox)
                        {
                            if ((ctrl as CheckBox).Checked)
                            {
                                ctrl.ForeColor = Color.Red;
                                ctrl.Font = new Font("Maiandra GD", 11, FontStyle.Bold);
                                oneChkd = true;
                                isChecked = true;
                            }
                            else { ctrl.ForeColor = Color.GreenYellow; ctrl.Font = new Font("Maiandra GD", 11, FontStyle.Regular); }
                        }
                    }

                    // After any box has ever been checked, both back links follow whether a box is
                    // checked now, so unchecking all of them disables the links again.
                    if (isChecked)
                    {
                        foreach (Control ctrl in pnlBusChoice.Controls)
                        {
                            if (ctrl is LinkLabel)
                            {
                                // Both sides are upper-cased, so link text matches regardless of
                                // case.
                                if ((ctrl).Text.ToUpper() == "BACK TO BOOK".ToUpper())
                                {
                                    ctrl.Enabled = (oneChkd == true);
                                }
                            }
                            if (ctrl is LinkLabel)
                            {
                                if ((ctrl).Text.ToUpper() == "BACK".ToUpper())
                                {
                                    ctrl.Enabled = (oneChkd == true);
                                }
                            }
                        }
                    }
                }

                if (pnlEncriptHelper.Visible)
                {
                    // Elapsed.Milliseconds is only the millisecond part of the elapsed time
                    // (0-999), not the total, so a gap of 1.05 s reads as 50 and does not toggle.
                    if (sw.Elapsed.Milliseconds > 100 && lblCurrentTimerBlink != null)
                    {
                        sw.Reset();
                        sw.Start();
                        // Toggles the link colour between WhiteSmoke and LightGreen; any other
                        // starting colour becomes WhiteSmoke first.
                        if ((lblCurrentTimerBlink as LinkLabel).LinkColor == Color.WhiteSmoke)
                            (lblCurrentTimerBlink as LinkLabel).LinkColor = Color.LightGreen;
                        else (lblCurrentTimerBlink as LinkLabel).LinkColor = Color.WhiteSmoke;
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Document Summary Page pnlTransactionSummary_Tick  " + ex.ToString());
            }
        }

#if false // repeat: the fuller copy is in ITSBooking.FormClosing.cs
        private void ITSBooking_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Stops the timer before the form goes away so no tick touches controls that are being
            // disposed.
            panelTimer.Enabled = false; panelTimer.Stop();
        }
#endif
    }
}
