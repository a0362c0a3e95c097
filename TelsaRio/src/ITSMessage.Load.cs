/*
 * Prepares the message dialog just before it is shown, driven entirely by shared flags, the
 * message text and the layout key in AppShared.ControlPic. Unless the message comes from login, it
 * first applies the current theme colours to the labels, header, footer and the buttons in
 * panRightBottom. It then picks the cancel-by radio default and sets the form height from which
 * optional panels are visible. Next it sizes the form width to the widest message line, and places
 * and relabels the buttons for the chosen layout. Finally it positions the window, picks the
 * focused control, lays out the visible option panels and calls Show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSMessage: Form
    {
        /// <summary>
        /// Runs as the form's Load handler. ControlPickMessage must be non-null, because Contains
        /// and Split are called on it directly. Every step reads and writes controls of this form,
        /// and later steps read sizes and positions that earlier steps set. Reordering blocks
        /// changes the result, for example the button X positions computed from panMain.Width,
        /// which is only set near the middle.
        /// </summary>
        private void frmITSMessage_Load(System.Object sender, System.EventArgs e)
        {
            // Lets pending window messages be processed before the form is recoloured and resized
            // below.
            Application.DoEvents();

            // Theme colours are only applied when the message does not come from login. For login
            // messages the labels, panels and buttons keep their designer colours.
            if (! AppShared.MessageFromLogin)
            {

                if (SyteVel.ThemeID == (int)enumTheme.ThemeOrange)
                {
                    lblMessage.ForeColor = Color.White;
                    lblMessage.BackColor = AppShared.SearchBackColor;

                    lblInputDateTime.ForeColor = Color.White;
                    lblInputDateTime.BackColor = AppShared.SearchBackColor;

                    LblInputNumb.ForeColor = Color.White;
                    LblInputNumb.BackColor = AppShared.SearchBackColor;

                    lblHKID.ForeColor = Color.White;
                    lblHKID.BackColor = AppShared.SearchBackColor;

                    panHeader.BackColor = AppShared.SearchBackColor;
                    
                }

                 if (SyteVel.ThemeID == (int)enumTheme.ThemeBlack)
                {
                    lblMessage.ForeColor = Color.White;
                    lblMessage.BackColor = Color.Black;

                    lblInputDateTime.ForeColor = Color.White;
                    lblInputDateTime.BackColor = Color.Black;

                    LblInputNumb.ForeColor = Color.White;
                    LblInputNumb.BackColor = Color.Black;

                    lblHKID.ForeColor = Color.White;
                    lblHKID.BackColor = Color.Black;

                    panHeader.BackColor = Color.Black;
                    
                }

                 if (SyteVel.ThemeID == (int)enumTheme.ThemeBlue)
                {
                    lblMessage.ForeColor = Color.White;
                    lblMessage.BackColor = AppShared.SearchBackColor;

                    lblInputDateTime.ForeColor = Color.White;
                    lblInputDateTime.BackColor = AppShared.SearchBackColor;

                    LblInputNumb.ForeColor = Color.White;
                    LblInputNumb.BackColor = AppShared.SearchBackColor;

                    lblHKID.ForeColor = Color.White;
                    lblHKID.BackColor = AppShared.SearchBackColor;

                    panHeader.BackColor = AppShared.SearchBackColor;
                    
                }

                // Six themes share one branch with the same look as Orange and Blue: white text on
                // AppShared.SearchBackColor.
                if(SyteVel.ThemeID == (int)enumTheme.ThemePink || SyteVel.ThemeID == (int)enumTheme.ThemePurple 
                    || SyteVel.ThemeID == (int)enumTheme.ThemeGreen  || SyteVel.ThemeID == (int)enumTheme.ThemeYellow
                    || SyteVel.ThemeID == (int)enumTheme.ThemeLightBlue || SyteVel.ThemeID == (int)enumTheme.themePalePink)
                {
                    lblMessage.ForeColor = Color.White;
                    lblMessage.BackColor = AppShared.SearchBackColor;

                    lblInputDateTime.ForeColor = Color.White;
                    lblInputDateTime.BackColor = AppShared.SearchBackColor;

                    LblInputNumb.ForeColor = Color.White;
                    LblInputNumb.BackColor = AppShared.SearchBackColor;

                    lblHKID.ForeColor = Color.White;
                    lblHKID.BackColor = AppShared.SearchBackColor;

                    panHeader.BackColor = AppShared.SearchBackColor;
                    
                }

                 // The one themed case with black text on the search colour. Every other themed
                 // case uses white text.
                 if (SyteVel.ThemeID == (int)enumTheme.ThemeBlueNew)
                {
                    lblMessage.ForeColor = Color.Black;
                    lblMessage.BackColor = AppShared.SearchBackColor;

                    lblInputDateTime.ForeColor = Color.Black;
                    lblInputDateTime.BackColor = AppShared.SearchBackColor;

                    LblInputNumb.ForeColor = Color.Black;
                    LblInputNumb.BackColor = AppShared.SearchBackColor;

                    lblHKID.ForeColor = Color.Black;
                    lblHKID.BackColor = AppShared.SearchBackColor;

                    panHeader.BackColor = AppShared.SearchBackColor;
                    
                }
                // Runs for any theme while not from login. The footer and panel3 always take the
                // search colour, even under the Black theme, where the header is black.
                panFooter.BackColor = AppShared.SearchBackColor;
                panel3.BackColor = AppShared.SearchBackColor;
                // Copies LblInputNumb's fore colour, just set by the theme branch above, so these
                // labels follow the theme without a per-theme branch of their own.
                lblReservedNo.ForeColor = LblInputNumb.ForeColor;
                lblInputTime.ForeColor = LblInputNumb.ForeColor;
                label2.ForeColor = LblInputNumb.ForeColor;
                lblDocTypeName.ForeColor = LblInputNumb.ForeColor;
                lblHKID_EC.ForeColor = LblInputNumb.ForeColor;
                lblBoardingDateTime.ForeColor = LblInputNumb.ForeColor;

            }

            // Selects the default cancel-by radio from the configured enum value, and any value
            // other than the email or mobile cases falls to the ICPP-or-mobile option. Each case
            // shows the email panel exactly when the message comes from login. The height logic
            // below depends on that visibility.
            switch (SyteVel.CDH_CancelByOptionSetDefault)
            {
                case enumCDH_CancelByOptionSetDefault.rdoCancelByEmail:
                    rdoCancelByEmail.Checked = true;
                    panCancelByEmail.Visible = AppShared.MessageFromLogin;
                    break;
                case enumCDH_CancelByOptionSetDefault.rdoCancelByMobile:
                    rdoCancelByMobile.Checked = true;
                    panCancelByEmail.Visible  = AppShared.MessageFromLogin;
                    break;
                default:
                    rdoCancelByICPPOrMobile.Checked = true;
                    panCancelByEmail.Visible = AppShared.MessageFromLogin;
                    break;
            }

            // The handlers are attached only after the default Checked value has been set above.
            // Setting the default therefore does not raise rdoCancelBy_CheckedChanged. Only later
            // user changes do.
            this.rdoCancelByICPPOrMobile.CheckedChanged += new System.EventHandler(this.rdoCancelBy_CheckedChanged);
            this.rdoCancelByEmail.CheckedChanged += new System.EventHandler(this.rdoCancelBy_CheckedChanged);
            this.rdoCancelByMobile.CheckedChanged += new System.EventHandler(this.rdoCancelBy_CheckedChanged);

            // Form height is chosen from a fixed chain of panel visibilities, and the first
            // matching condition wins. With the email panel visible, the height depends on the
            // option and reservation panels: both visible gives 357, option only 321, reservation
            // only 289, neither 251. If no condition in the chain holds, the height keeps its
            // designer value.
            if  (panCancelByEmail.Visible)
            {
                if  (panCancelByOptionSetDefault.Visible)
                {
                    if (panTTIReservationNo.Visible)
                    {
                        this.Height = 357;
                    }
                    else
                    {
                        this.Height = 321;
                    }
                }
                else
                {
                    if (panTTIReservationNo.Visible)
                    {
                        this.Height = 289;
                    }
                    else
                    {
                        this.Height = 251;
                    }
                }

            }
            else if (panCancelByOptionSetDefault.Visible)
            {
                this.Height = 254;
            }

            else if(panCaller.Visible)
            {
                // Converts panCaller's position to screen coordinates through its parent, then
                // back into this form's client coordinates, so panController can be placed at
                // panCaller's X relative to the form. The Y is taken straight from
                // panCaller.Location.Y, which is relative to its own parent. panCaller must have a
                // parent here.
                System.Windows.Forms.Form f = panCaller.FindForm();
                System.Drawing.Point p = panCaller.Parent.PointToScreen(panCaller.Location);
                System.Drawing.Point point = f.PointToClient(p);
                panController.Location = new Point(point.X, panCaller.Location.Y);
                this.Height = 297;
            }
            else if (txtCallerTel.Visible)
            {
                // When the reservation panel is visible, the phone box is placed 30 px below the
                // bottom edge of lblTTIReservationNo, and the height becomes 231.
                if (panTTIReservationNo.Visible)
                {
                    this.Height = 231;
                    txtCallerTel.Location = new Point(txtCallerTel.Location.X, lblTTIReservationNo.Location.Y + lblTTIReservationNo.Height + 30);
                }
                else
                {
                    // Without the reservation panel, the phone box moves to panCaller's Y.
                    // panController takes the rest of panCaller's width to the right of the phone
                    // box and sits 25 px higher. The name box fills panController minus its label
                    // and a 30 px margin, with input capped at 30 characters.
                    System.Windows.Forms.Form f = panCaller.FindForm();
                    System.Drawing.Point p = panCaller.Parent.PointToScreen(panCaller.Location);
                    System.Drawing.Point point = f.PointToClient(p);
                    txtCallerTel.Location = new Point(txtCallerTel.Location.X, panCaller.Location.Y);
                    panController.Width = panCaller.Width - txtCallerTel.Width;
                    panController.Location = new Point(point.X + txtCallerTel.Width, panCaller.Location.Y - 25);
                    txtCallerName.Width = panController.Width - lblCallerName.Width - 30;
                    txtCallerName.MaxLength = 30;
                    this.Height = 275;
                }
            }
            else if(panTTIReservationNo.Visible)
            {
                if (panCancelByEmail.Visible)
                {
                    this.Height = 251;
                }
                else if (panCancelByOptionSetDefault.Visible)
                {
                    this.Height = 214;
                }
                else if (panCancelByICCardBalance.Visible)
                {
                    this.Height = 196;
                }
                else if (this.DefaultMessageHight > 194)
                {
                    this.Height = this.DefaultMessageHight;
                    lblMessage.Size = new Size(432, this.DefaultMessageHight - 62);
                }
                else
                {
                    this.Height = 194;
                }
            }

            // Only direct children of panRightBottom that are Buttons are recoloured, and only
            // when not from login. The same theme-to-colour mapping as the labels above is applied
            // to each button.
            foreach (Control ctrlRightPanel in panRightBottom.Controls)
            {
                if (ctrlRightPanel is System.Windows.Forms.Button && !AppShared.MessageFromLogin)
                {
                    if (SyteVel.ThemeID == (int)enumTheme.ThemeOrange)
                    {
                        ctrlRightPanel.BackColor = AppShared.SearchBackColor;
                        ctrlRightPanel.ForeColor = Color.White;
                    }

                    if (SyteVel.ThemeID == (int)enumTheme.ThemeBlack)
                    {
                        ctrlRightPanel.BackColor = Color.Black;
                        ctrlRightPanel.ForeColor = Color.White;
                    }

                    if (SyteVel.ThemeID == (int)enumTheme.ThemeBlue)
                    {
                        ctrlRightPanel.BackColor = AppShared.SearchBackColor;
                        ctrlRightPanel.ForeColor = Color.White;
                    }

                    if (SyteVel.ThemeID == (int)enumTheme.ThemePink || SyteVel.ThemeID == (int)enumTheme.ThemePurple
                        || SyteVel.ThemeID == (int)enumTheme.ThemeGreen || SyteVel.ThemeID == (int)enumTheme.ThemeYellow
                        || SyteVel.ThemeID == (int)enumTheme.ThemeLightBlue || SyteVel.ThemeID == (int)enumTheme.themePalePink)
                    {
                        ctrlRightPanel.BackColor = AppShared.SearchBackColor;
                        ctrlRightPanel.ForeColor = Color.White;
                    }

                    if (SyteVel.ThemeID == (int)enumTheme.ThemeBlueNew)
                    {
                        ctrlRightPanel.BackColor = AppShared.SearchBackColor;
                        ctrlRightPanel.ForeColor = Color.Black;
                    }
                    
                }
            }
            
            // The message text decides whether the hidden text box txtFocus is shown. Later, the
            // focus logic gives it focus when it is visible.
            if (ControlPickMessage.Contains("COLONLESS_V160930SAMPLE"))
            {
                txtFocus.Visible = true;
            }
            else
            {
                txtFocus.Visible = false;
            }

            // Splitting on '\n' always yields at least one element. A message without a newline
            // gives exactly one, and that single-line message is centred in the label.
            string[] strMsg = ControlPickMessage.Split(new char[] { '\n' });

            if (strMsg.Length ==1)
            {
                lblMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            }

            // The display font is set before measuring. lblTTIReservationNo is given the same font
            // so the widths measured with it match what lblMessage will draw.
            lblMessage.Font = new Font("宋体", (float)10.5, System.Drawing.FontStyle.Regular);            
            lblTTIReservationNo.Font   = lblMessage.Font;
            // lblTTIReservationNo is borrowed as a hidden measuring label. It stays invisible, and
            // after the loop its Text holds the last trimmed line.
            lblTTIReservationNo.Visible = false;

            int i;
            // Starts at 300, so a short message never makes the layout narrower than that minimum.
            int lenString = 300;

            if (strMsg != null)
            {
                // With AutoSize on, assigning each trimmed line resizes the label to that line's
                // rendered width. The loop keeps the widest. For lines measuring 250, 410 and 320
                // px, lenString ends at 410.
                for (i = 0; i < strMsg.Length; i++)
                {
                    lblTTIReservationNo.AutoSize = true;
                    lblTTIReservationNo.Text = strMsg[i].Trim();
                    if (lblTTIReservationNo.Width > lenString)
                        lenString = lblTTIReservationNo.Width;
                }
            }
            // Baseline sizes, applied before any widening: the form is 515 wide and the message
            // label 436. myH is a fixed offset used only in the button row's Y below.
            this.Width = 515;
            lblMessage.Width = 436;
            panHeader.Width = 430;
            int myH = 12;
            lblMessage.Text = ControlPickMessage;
            panMain.BorderStyle = BorderStyle.None;
            lblMessage.BorderStyle = System.Windows.Forms.BorderStyle.None;

            // This exact message text is drawn in red, overriding the theme colour set above. Any
            // other text keeps the theme colour.
            if (lblMessage.Text.ToString() == "無法注銷'失敗'" || lblMessage.Text.ToString() == "無法注銷'失敗'")
            {
                lblMessage.ForeColor = Color.Red;
            }

            // Multi-line messages get 30 px extra width on top of the widest measured line.
            if (ControlPickMessage.Contains("\n"))
            {
                lenString = lenString + 30;
            }

            // The form widens only when the measured width exceeds the label's baseline 436. For
            // example, a widest line of 450 with a newline gives 480, so the label becomes 480,
            // the header 510 and the form 530. A widest line of 380 with a newline gives 410, and
            // the 515 width stays.
            if (lenString > lblMessage.Width)
            {
                lblMessage.Width = lenString;
                panHeader.Width = lenString + 30;
                this.Width = lenString + 50;
            }

            // panMain follows the final form width, 35 px narrower: 480 for the baseline 515. Most
            // of the centred button layouts below start from panMain.Width / 2.
            panMain.Width = this.Width - 35;
            // Puts every standard button on the same row, at Y = 138 + 12 + 28 = 178. Layout
            // branches below that do not set a Y inherit this row.
            btnCancel.Location = new Point(btnCancel.Location.X, 138 + myH + 28);
            btnCancel2nd.Location = new Point(btnCancel2nd.Location.X, 138 + myH + 28);
            btnYes.Location = new Point(btnYes.Location.X, 138 + myH + 28);
            btnNo.Location = new Point(btnNo.Location.X, 138 + myH + 28);
            btnNotAutoApply.Location = new Point(btnNotAutoApply.Location.X, 138 + myH + 28);
            btnOK.Location = new Point(btnOK.Location.X, 138 + myH + 28);
            btnPrintTicket.Location = new Point(btnPrintTicket.Location.X, 138 + myH + 28);
           

            // The layout branches compare ControlPic against distinct literals, so at most one of
            // them runs. Branches that assign myHSpaceControl change a member, not a local, so the
            // new spacing stays on this form after this method returns.
            if (AppShared.ControlPic == "htttfADA" ||
                AppShared.ControlPic == "ynntfADA" ||
                AppShared.ControlPic == "ttfADAClosePage" ||
                AppShared.ControlPic == "htttfADAClosePage")
            {
                btnCancel.Size = new Size(135, 35);
                btnCancel2nd.Size = btnCancel.Size;
                btnYes.Size = new Size(135, 35);
                btnNo.Size = new Size(135, 35);
                btnNotAutoApply.Size = new Size(135, 35);
                btnOK.Size = new Size(135, 35);
                btnPrintTicket.Size = new Size(135, 35);
                
                // Centres a row of three 135-wide buttons. With panMain 480 and spacing h,
                // btnCancel2nd starts at 240 − 67 − h − 67 = 106 − h. btnCancel starts at 241 and
                // btnClosePage at 376 + h, each one button width plus h to the right of the
                // previous one.
                btnCancel2nd.Location = new Point((panMain.Width / 2) - (btnCancel.Width / 2) - myHSpaceControl - btnCancel.Width / 2, btnCancel.Location.Y);
                btnCancel.Location = new Point(btnCancel2nd.Location.X + btnCancel.Width + myHSpaceControl, btnCancel.Location.Y);
                btnClosePage.Location = new Point(btnCancel.Location.X + btnCancel.Width + myHSpaceControl, btnCancel.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
            }
            if (AppShared.ControlPic == "highOKClosePage")
            {
                // Centres two buttons of btnCancel's width, plus one gap, in panMain. It then adds
                // 20 and subtracts AppShared.MoveMessageToLeft. For example, with panMain 480,
                // 100-wide buttons and spacing 20: 240 − 110 + 20 = 150, before the shift.
                int panBottomLocation = panMain.Width / 2 - (btnCancel.Width * 2 + myHSpaceControl) / 2 + 20 - AppShared.MoveMessageToLeft;
                btnOK.Location = new Point(panBottomLocation, btnOK.Location.Y);
                btnCancel.Text = "關閉視窗(Ｃ)";
                btnCancel.Location = new Point(btnCancel.Width + btnOK.Location.X + myHSpaceControl, btnOK.Location.Y);
                // txtFocus goes just past btnCancel's right edge, pulled back by one spacing, so
                // it stays on the row beside the last button.
                txtFocus.Location = new Point(btnCancel.Width + btnCancel.Location.X - myHSpaceControl, txtFocus.Location.Y);
            }
            if (AppShared.ControlPic == "highYNPrintClosePage")
            {
                // Centres room for three buttons and two gaps, then adds 40 and subtracts the
                // shift. btnNo goes one button width plus one gap after btnYes, leaving the middle
                // slot empty in this layout.
                int panBottomLocation = panMain.Width / 2 - (btnYes.Width * 3 + myHSpaceControl * 2) / 2 + 40 - AppShared.MoveMessageToLeft;
                btnYes.Location = new Point(panBottomLocation, btnYes.Location.Y);
                btnNo.Text = "關閉視窗(Ｃ)";
                btnNo.Location = new Point(btnNo.Width + btnYes.Location.X + myHSpaceControl, btnYes.Location.Y);
                txtFocus.Location = new Point(btnNo.Width + btnNo.Location.X - myHSpaceControl, txtFocus.Location.Y);
            }
            if (AppShared.ControlPic == "YNntf")
            {
                // Only btnYes's own width is centred here, so btnYes sits just left of the middle
                // and btnNo starts one width plus one gap to its right.
                int panBottomLocation = panMain.Width / 2 - btnYes.Width / 2 - AppShared.MoveMessageToLeft;
                btnYes.Location = new Point(panBottomLocation, btnYes.Location.Y);
                btnNo.Text = "關閉視窗(Ｃ)";
                btnNo.Location = new Point(btnNo.Width + btnYes.Location.X + myHSpaceControl, btnYes.Location.Y);
                txtFocus.Location = new Point(btnNo.Width + btnNo.Location.X - myHSpaceControl, txtFocus.Location.Y);
            }
            if (AppShared.ControlPic == "YNPrintClosePage")
            {
                // Three-button row, Yes then Print then No, built left to right from btnYes's X.
                // The gap before btnNo is reduced by MoveMessageToLeft rather than shifting the
                // whole row.
                int panBottomLocation = panMain.Width / 2 - (btnYes.Width * 3 + myHSpaceControl * 2) / 2 + 40 - AppShared.MoveMessageToLeft;
                btnYes.Location = new Point(panBottomLocation, btnYes.Location.Y);

                btnYes.TabIndex = 47;
                btnYes.Text = "確 定(Ｙ)";
                btnPrintTicket.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnYes.Location.Y);
                btnPrintTicket.TabIndex = 48;
                btnPrintTicket.Text = "列印憑單";

                btnNo.Text = "關閉視窗(Ｃ)";
                btnNo.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width +( myHSpaceControl - AppShared.MoveMessageToLeft), btnYes.Location.Y);
                txtFocus.Location = new Point(btnNo.Width + btnNo.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YNPrintClosePageTTI")
            {
                // Uses 30 px gaps and 140×70 buttons. With panMain 480: 240 − (420 + 60) / 2 + 40
                // = 40, then MoveMessageToLeft is subtracted. btnPrintTicket goes at 210 and btnNo
                // at 380, before that gap adjustment.
                myHSpaceControl = 30;
                btnYes.Size = new Size(140, 70);
                btnPrintTicket.Size = btnYes.Size;
                btnCancel.Size = btnYes.Size;
                int panBottomLocation = panMain.Width / 2 - (btnYes.Width * 3 + myHSpaceControl * 2) / 2 + 40 - AppShared.MoveMessageToLeft;
                btnYes.Location = new Point(panBottomLocation, btnYes.Location.Y);

                btnYes.Text = "確 定(Ｙ)";
                btnPrintTicket.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnYes.Location.Y);
                btnPrintTicket.TabIndex = 48;
                btnPrintTicket.Text = "列印憑單";

                btnNo.Text = "關閉視窗(Ｃ)";
                btnNo.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + (myHSpaceControl - AppShared.MoveMessageToLeft), btnYes.Location.Y);
                txtFocus.Location = new Point(btnNo.Width + btnNo.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            // btnYes keeps its current X and Y, and btnNo is placed one button width plus a gap to
            // its right.
            if (AppShared.ControlPic == "YNClosePage")
            {
                btnYes.TabIndex = 49;
                btnYes.Text = "確 定(Ｙ)";
                btnNo.Text = "關閉視窗(Ｃ)";
                btnNo.Location = new Point(btnNo.Width + btnYes.Location.X + myHSpaceControl, btnYes.Location.Y);
                txtFocus.Location = new Point(btnNo.Width + btnNo.Location.X - myHSpaceControl, txtFocus.Location.Y);
            }

            if (AppShared.ControlPic == "highOKClosePageTTI")
            {
                // Two 140×70 buttons with 40 px gaps. With panMain 480: 240 − (280 + 40) / 2 + 20
                // = 100, minus MoveMessageToLeft, for btnOK. btnCancel goes at 280 on the same
                // basis.
                myHSpaceControl = 40;
                btnOK.Size = new Size(140, 70);
                btnNotAutoApply.Size = btnOK.Size;
                btnCancel.Size = btnOK.Size;

                int panBottomLocation = panMain.Width / 2 - (btnOK.Width * 2 + myHSpaceControl) / 2 + 20 - AppShared.MoveMessageToLeft;
                btnOK.Location = new Point(panBottomLocation, btnOK.Location.Y);

                btnCancel.Text = "關閉視窗(Ｃ)";
                btnCancel.Location = new Point(btnOK.Location.X + btnOK.Width + myHSpaceControl, btnOK.Location.Y);
                txtFocus.Location = new Point(btnCancel.Width + btnCancel.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            // btnOK keeps its current position. Only btnCancel is placed, one 140 width plus 40 px
            // after it, with txtFocus the same distance further on.
            if (AppShared.ControlPic == "YNClosePageTTI")
            {
                myHSpaceControl = 40;
                btnNotAutoApply.Size = new Size(140, 70);
                btnOK.Size = btnNotAutoApply.Size;
                btnCancel.Size = btnNotAutoApply.Size;

                btnOK.TabIndex = 49;
                btnOK.Text = "確 定(Ｙ)";
                btnCancel.Text = "關閉視窗(Ｃ)";
                btnCancel.Location = new Point(btnCancel.Width + btnOK.Location.X + myHSpaceControl, btnOK.Location.Y);
                txtFocus.Location = new Point(btnCancel.Width + btnCancel.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            // Same as the previous layout, but btnNotAutoApply is the confirm button and keeps its
            // current position.
            if (AppShared.ControlPic == "YNClosePageTTINotAutoApply")
            {
                myHSpaceControl = 40;
                btnNotAutoApply.Size = new Size(140, 70);
                btnOK.Size = btnNotAutoApply.Size;
                btnCancel.Size = btnNotAutoApply.Size;

                btnNotAutoApply.TabIndex = 49;
                btnNotAutoApply.Text = "確 定(Ｙ)";
                btnCancel.Text = "關閉視窗(Ｃ)";
                btnCancel.Location = new Point(btnCancel.Width + btnNotAutoApply.Location.X + myHSpaceControl, btnNotAutoApply.Location.Y);
                txtFocus.Location = new Point(btnCancel.Width + btnCancel.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YNC")
            {
                // Three 140×70 buttons with 40 px gaps are centred. btnYes is placed 20 px further
                // left than the computed start. btnNo keeps its X and only takes btnYes's Y, and
                // btnCancel follows btnNo.
                myHSpaceControl = 40;
                btnYes.Size = new Size(140, 70);
                btnNo.Size = btnYes.Size;
                btnCancel.Size = btnYes.Size;

                int panBottomLocation = panMain.Width / 2 - (btnYes.Width * 3 + myHSpaceControl * 2) / 2 + 20 - AppShared.MoveMessageToLeft;

                btnYes.Location = new Point(panBottomLocation - 20, btnYes.Location.Y);
                btnNo.Location = new Point(btnNo.Location.X, btnYes.Location.Y);
                btnCancel.Location = new Point(btnNo.Location.X + btnNo.Width + myHSpaceControl, btnYes.Location.Y);

                txtFocus.Location = new Point(btnCancel.Width + btnCancel.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YNPrintClosePageNew")
            {
                // Only the sizes of btnCancel2nd, btnYes and btnPrintTicket are set here. The row
                // starts where btnCancel2nd currently is: Yes, then Print, then Cancel2nd, then
                // ClosePage, each one 135 width plus one gap apart.
                btnCancel2nd.Size = new Size(135, 35);
                btnYes.Size = new Size(135, 35);
                btnPrintTicket.Size = new Size(135, 35);

                btnYes.Location = new Point(btnCancel2nd.Location.X, btnYes.Location.Y);
                btnPrintTicket.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnYes.Location.Y);
                btnCancel2nd.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                int lastBtnX = btnCancel2nd.Width + btnCancel2nd.Location.X;
                btnClosePage.Location = new Point(lastBtnX + myHSpaceControl, btnCancel2nd.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                txtFocus.Location = new Point(lastBtnX + btnClosePage.Width + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YNPrintClosePageNewTTI")
            {
                btnCancel2nd.Size = new Size(135, 35);
                btnYes.Size = new Size(135, 35);
                btnPrintTicket.Size = new Size(135, 35);

                // Right-aligns the row inside panRightBottom's width W with 24 px gaps. Cancel2nd
                // starts at W − 294, Yes at W − 453 and Print at W − 135. ClosePage begins 24 px
                // past Print's right edge.
                myHSpaceControl = 24;

                btnCancel2nd.Location = new Point(panRightBottom.Width - btnCancel2nd.Width - myHSpaceControl - btnPrintTicket.Width, btnCancel2nd.Location.Y);
                btnYes.Location = new Point(btnCancel2nd.Location.X - btnYes.Width - myHSpaceControl, btnCancel2nd.Location.Y);                
                btnPrintTicket.Location = new Point(btnCancel2nd.Location.X + btnCancel2nd.Width + myHSpaceControl, btnCancel2nd.Location.Y);

                int lastBtnX = btnPrintTicket.Width + btnPrintTicket.Location.X;
                btnClosePage.Location = new Point(lastBtnX + myHSpaceControl, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                txtFocus.Location = new Point(lastBtnX + btnClosePage.Width + myHSpaceControl, txtFocus.Location.Y);

            }

            if (AppShared.ControlPic == "YNPrintClosePageNewNotFirst" )
            {
                // Uses 50 px gaps with all buttons 135×35. With panMain 480, btnCancel2nd starts
                // at 240 − 67 − 150 + 50 = 73, centred vertically in panRightTop. The row's Y is
                // taken from btnPrintTicketInit's current Y before that button is moved.
                myHSpaceControl = 50;
                btnCancel2nd.Size = new Size(135, 35);
                btnYes.Size = btnCancel2nd.Size;
                btnNo.Size = btnCancel2nd.Size;
                btnResend.Size = btnCancel2nd.Size;
                btnPrintTicketInit.Size = btnCancel2nd.Size;
                btnPrintTicket.Size = btnCancel2nd.Size;

                int panBottomLocation = panMain.Width / 2 - btnCancel2nd.Width / 2 - myHSpaceControl * 3 + 50 ;
                btnCancel2nd.Location = new Point(panBottomLocation, (panRightTop.Height / 2) - (btnCancel2nd.Height / 2));
                btnYes.TabIndex = 45;
                btnYes.Text = "單卡／票號操作";
                btnYes.Location = new Point(btnCancel2nd.Location.X + btnPrintTicketInit.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnResend.TabIndex = 46;
                btnResend.Text = "連同下一程一併操作";
                btnResend.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnYes.Location.Y);
                btnPrintTicketInit.TabIndex = 47;
                btnPrintTicketInit.Text = "未取票列印";
                btnPrintTicketInit.Location = new Point(btnResend.Location.X + btnResend.Width + myHSpaceControl, btnResend.Location.Y);
                btnPrintTicket.TabIndex = 48;
                btnPrintTicket.Text = "列印憑單";
                btnPrintTicket.Location = new Point(btnPrintTicketInit.Location.X + btnPrintTicketInit.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                btnClosePage.TabIndex = 49;
                txtFocus.Location = new Point(btnClosePage.Width + btnClosePage.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }

            if (AppShared.ControlPic == "YNPrintClosePageNewNotFirstTTI" && ITSCompanySetting.OS_IsAllowQRCodeBooking )
            {
                // Requires the QR-code booking setting as well as the layout key. The four small
                // buttons are 70×70 and the two print buttons 165×70, with 24 px gaps. With
                // panMain 480, btnCancel2nd starts at 240 − 72 + 50 = 218, and btnYes at 218 + 165
                // + 24 = 407.
                myHSpaceControl = 24;
                btnCancel2nd.Size = new Size(70, 70);
                btnYes.Size = btnCancel2nd.Size;
                btnNo.Size = btnCancel2nd.Size;
                btnResend.Size = btnCancel2nd.Size;
                btnPrintTicketInit.Size = new Size(165, 70);
                btnPrintTicket.Size = btnPrintTicketInit.Size;

                int panBottomLocation = panMain.Width / 2 -   myHSpaceControl * 3 + 50;
                btnCancel2nd.Location = new Point(panBottomLocation, (panRightTop.Height / 2) - (btnCancel2nd.Height / 2));
                btnYes.TabIndex = 45;
                btnYes.Text = "主要卡面／票號申請";
                btnYes.Location = new Point(btnCancel2nd.Location.X + btnPrintTicketInit.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnResend.TabIndex = 46;
                btnResend.Text = "連同下一程一併申請";
                btnResend.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnYes.Location.Y);
                btnPrintTicketInit.TabIndex = 47;
                btnPrintTicketInit.Text = "未掃描條碼領票證列印";
                btnPrintTicketInit.Location = new Point(btnResend.Location.X + btnResend.Width + myHSpaceControl, btnResend.Location.Y);
                btnPrintTicket.TabIndex = 48;
                btnPrintTicket.Text = "列印憑單";
                btnPrintTicket.Location = new Point(btnPrintTicketInit.Location.X + btnPrintTicketInit.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl - 4, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                btnClosePage.TabIndex = 49;
                txtFocus.Location = new Point(btnClosePage.Width + btnClosePage.Location.X + myHSpaceControl, txtFocus.Location.Y);

            }

            if (AppShared.ControlPic == "YesNoNew")
            {
                // With spacing h and panMain 480, btnCancel2nd starts at 240 − 67 − 3h − 50 = 123
                // − 3h. Yes, Resend and Print follow, with the gap before Print reduced by 10.
                // btnResend is raised to the front so it draws over any overlapping control.
                btnCancel2nd.Size = new Size(135, 35);
                btnYes.Size = new Size(135, 35);
                btnPrintTicket.Size = new Size(135, 35);

                int panBottomLocation = panMain.Width / 2 - btnCancel2nd.Width / 2 - myHSpaceControl * 3 - 50;
                btnCancel2nd.Location = new Point(panBottomLocation, (panRightTop.Height / 2) - (btnCancel2nd.Height / 2));

                btnYes.TabIndex = 45;
                btnYes.Location = new Point(btnCancel2nd.Location.X + btnPrintTicket.Width + myHSpaceControl, btnCancel2nd.Location.Y);
                btnResend.TabIndex = 46;
                btnResend.Text = "回未取票列印";
                btnResend.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnCancel2nd.Location.Y);
                btnResend.BringToFront();
                btnPrintTicket.Location = new Point(btnResend.Location.X + btnResend.Width + (myHSpaceControl - 10), btnCancel2nd.Location.Y);
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                txtFocus.Location = new Point(btnClosePage.Location.X + btnClosePage.Width + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YesNoNewTTI" && ITSCompanySetting.OS_IsAllowQRCodeBooking )
            {
                
                // Requires the QR-code booking setting. Four 140×70 buttons with 24 px gaps: with
                // panMain 480, btnYes starts at 240 − 70 − 72 − 50 = 48. btnClosePage is narrowed
                // to 16×65 and placed after Print with an 18 px gap. The row uses btnPrintTicket's
                // current Y.
                myHSpaceControl = 24;
                btnYes.Size = new Size(140, 70);
                btnNo.Size = new Size(140, 70);
                
                btnResend.Size = new Size(140, 70);
                btnPrintTicket.Size = new Size(140, 70);
                int panBottomLocation = panMain.Width / 2 - btnYes.Width / 2 - myHSpaceControl * 3 - 50;
                btnClosePage.Size = new Size(16, 65);

                btnYes.Location = new Point(panBottomLocation, btnPrintTicket.Location.Y);
                btnNo.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                btnResend.TabIndex = 46;
                btnResend.Text = "未完成申請前列印";
                btnResend.Location = new Point(btnNo.Location.X + btnNo.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                btnResend.BringToFront();
                btnPrintTicket.Location = new Point(btnResend.Location.X + btnResend.Width + (myHSpaceControl - 10), btnPrintTicket.Location.Y);
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + (myHSpaceControl - 6), btnNo.Location.Y);
                btnClosePage.BringToFront();
                txtFocus.Location = new Point(btnClosePage.Location.X + btnClosePage.Width + myHSpaceControl, txtFocus.Location.Y);
            }
            if (AppShared.ControlPic == "YNNotFirstClosePage")
            {
                // Uses 50 px gaps. The row starts at panMain.Width / 2 − btnYes.Width / 2 − 30,
                // minus MoveMessageToLeft, on btnCancel2nd's current Y. Yes, PrintInit, Print and
                // ClosePage then follow left to right.
                myHSpaceControl = 50;

                int panBottomLocation = panMain.Width / 2 - btnYes.Width / 2 - (myHSpaceControl - 20);

                btnYes.Location = new Point(panBottomLocation - AppShared.MoveMessageToLeft, btnCancel2nd.Location.Y);
                btnYes.TabIndex = 45;
                btnYes.Text = "單卡／票號操作";
                btnPrintTicketInit.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnCancel2nd.Location.Y);                
                btnPrintTicketInit.TabIndex = 47;
                btnPrintTicketInit.Text = "未取票列印";
                btnPrintTicket.Location = new Point(btnPrintTicketInit.Location.X + btnPrintTicketInit.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnPrintTicket.TabIndex = 48;
                btnPrintTicket.Text = "列印憑單";
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                btnClosePage.TabIndex = 49;
                txtFocus.Location = new Point(btnClosePage.Location.X + btnClosePage.Width + myHSpaceControl, txtFocus.Location.Y);

            }
            if (AppShared.ControlPic == "YNNotFirstClosePageTTI" && ITSCompanySetting.OS_IsAllowQRCodeBooking )
            {
                
                // Requires the QR-code booking setting. With panMain 480 and 24 px gaps, btnYes
                // starts at 240 − 35 − 4 = 201, minus the shift. Three 70×70 buttons are followed
                // by two 170-wide print buttons, pulled 20 px left before Print, and a 16-wide
                // ClosePage.
                myHSpaceControl = 24;
                btnYes.Size = new Size(70, 70);
                btnNo.Size = btnYes.Size;
                btnResend.Size = btnYes.Size;
                btnClosePage.Size = new Size(16, 65);
                btnPrintTicketInit.Size = new Size(170, 70);
                btnPrintTicket.Size = btnPrintTicketInit.Size;

                int panBottomLocation = panMain.Width / 2 - btnYes.Width / 2 - (myHSpaceControl - 20);

                btnYes.Location = new Point(panBottomLocation - AppShared.MoveMessageToLeft, btnPrintTicketInit.Location.Y);
                btnYes.TabIndex = 45;
                btnYes.Text = "主要卡面／票號申請";
                btnNo.Location = new Point(btnYes.Location.X + btnYes.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnNo.TabIndex = 46;
                btnNo.Text = "連同下一程一併申請";
                btnResend.Location = new Point(btnNo.Location.X + btnNo.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnResend.TabIndex = 47;
                btnResend.Text = "離場前才列印";
                btnPrintTicketInit.Location = new Point(btnResend.Location.X + btnResend.Width + myHSpaceControl, btnPrintTicketInit.Location.Y);
                btnPrintTicketInit.TabIndex = 48;
                btnPrintTicketInit.Text = "未掃描條碼領票證列印";
               
                btnPrintTicket.Location = new Point(btnPrintTicketInit.Location.X + btnPrintTicketInit.Width + myHSpaceControl - 20, btnPrintTicketInit.Location.Y);
                btnPrintTicket.TabIndex = 49;
                btnClosePage.Location = new Point(btnPrintTicket.Location.X + btnPrintTicket.Width + myHSpaceControl - 4, btnPrintTicket.Location.Y);
                btnClosePage.BringToFront();
                btnClosePage.Text = "關閉視窗(Ｃ)";
                btnClosePage.TabIndex = 50;
                txtFocus.Location = new Point(btnClosePage.Location.X + btnClosePage.Width + myHSpaceControl - 20, txtFocus.Location.Y);

            }
            // Manual placement: centred on the primary screen's working area, then moved 100 px
            // left.
            if (SyteVel.OS_IsFirstYesAndPrint)
            {
                // Manual placement only takes effect with StartPosition set to Manual. With a
                // 1920×1040 working area and a 515×297 form, the location is (702 − 100, 371) =
                // (602, 371).
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                int setMessageLeft = (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Width - (this.Width)) / 2;

                Location = new Point(setMessageLeft - 100, (System.Windows.Forms.Screen.PrimaryScreen.WorkingArea.Height - (this.Height)) / 2);
            }
            
            // Checked after the block above, so when both settings are on, this placement wins. It
            // centres the form within the configured message area and adds
            // AppShared.ScreenLocationWidth to X. With a 1280 area width and a 515 form, X is 382
            // plus that offset.
            if (ITSCompanySetting.OS_IsLocationMessagesCenterOfScreen)
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                Location = new Point(((ITSCompanySetting.OS_MessageWidth - (this.Width)) / 2) + AppShared.ScreenLocationWidth, (ITSCompanySetting.OS_MessageHeight - (this.Height)) / 2);
            }

            // The first visible candidate in this chain gets focus: txtFocus, then the Yes/No
            // pair, then OK, then ClosePage, then NotAutoApply. The email panel step below can
            // still move focus to txtCallerTel afterwards.
            if (txtFocus.Visible)
            {
                txtFocus.Visible = true;
                this.txtFocus.Focus();
            }
            else if ( this.btnYes.Visible)
            {
                // With the first-yes-and-print setting btnYes receives the default focus;
                // otherwise btnNo does.
                if (SyteVel.OS_IsFirstYesAndPrint)
                {
                    this.btnYes.TabIndex = 45;
                    this.btnYes.Focus();
                }
                else
                {
                    this.btnNo.TabIndex = 45; // for focus default button; not really tab index
                    this.btnNo.Focus();
                }
            }
            else if ( this.btnOK.Visible)
            {
                // When OK is visible, the marker text in the message decides the focus. With the
                // marker, txtFocus gets focus; without it, btnNo does.
                if (this.ControlPickMessage.Contains("COLONLESS_V160930SAMPLE"))
                {
                    this.txtFocus.Focus();
                }
                else
                {
                    this.btnNo.Focus();

                }
            }
            else if (this.btnClosePage.Visible)
            {
                this.btnClosePage.Focus();
            }
            else if (this.btnNotAutoApply.Visible)
            {
                this.btnNotAutoApply.Focus();
            }

            if (panCancelByEmail.Visible)
            {
                // Docking the email panel to the top after the height was chosen stretches it
                // across the form. Its label aligns with lblMessage's X, and the inputs start 165
                // px further right. txtEmail1 is shifted 85 px from its current X and widened to
                // end 10 px short of the panel's right edge.
                panCancelByEmail.Width = this.Width;
                panCancelByEmail.Dock = DockStyle.Top;
                lblCaller.Location = new Point(lblMessage.Location.X, lblCaller.Location.Y);
                txtCallerTel.Location = new Point(lblCaller.Location.X + 165, txtCallerTel.Location.Y);
                lblCallerName.Location = new Point(lblCaller.Location.X + 165, lblCallerName.Location.Y);
                txtCallerName.Location = new Point(lblCaller.Location.X + 165, txtCallerName.Location.Y);


                lblEmail.Location = new Point(lblMessage.Location.X, lblEmail.Location.Y);
                txtEmail1.Location = new Point(txtEmail1.Location.X + 85, txtEmail1.Location.Y);
                txtEmail1.Width = panCancelByEmail.Width - txtEmail1.Location.X - 10;                                
                txtCallerTel.Focus();
            }

            if (panCancelByOptionSetDefault.Visible)
            {                
                // The cancel-by option panel is docked to the top like the email panel. Its three
                // radios share one X, 10 px right of the label's right edge, so they stack in one
                // column at their designer Y values.
                panCancelByOptionSetDefault.Width = this.Width;
                panCancelByOptionSetDefault.Dock = DockStyle.Top;
                lblCancelBy.Location = new Point(lblMessage.Location.X, lblCancelBy.Location.Y);
                rdoCancelByICPPOrMobile.Location = new Point(lblCancelBy.Location.X + lblCancelBy.Width+10, rdoCancelByICPPOrMobile.Location.Y);
                rdoCancelByEmail.Location = new Point(lblCancelBy.Location.X + lblCancelBy.Width+10, rdoCancelByEmail.Location.Y);
                rdoCancelByMobile.Location = new Point(lblCancelBy.Location.X + lblCancelBy.Width+10, rdoCancelByMobile.Location.Y);
            }

            if (panCancelByICCardBalance.Visible)
            {
                // The refund options sit side by side: the cash radio 10 px after the label, and
                // the card-balance radio 10 px after the cash radio.
                panCancelByICCardBalance.Width = this.Width;
                panCancelByICCardBalance.Dock = DockStyle.Top;
                lblICCardRefundOption.Location = new Point(lblMessage.Location.X, lblICCardRefundOption.Location.Y);
                rdoRefundCashOption.Location = new Point(lblICCardRefundOption.Location.X + lblICCardRefundOption.Width + 10, rdoRefundCashOption.Location.Y);
                rdoRefundICCardBalanceOption.Location = new Point(rdoRefundCashOption.Location.X + rdoRefundCashOption.Width + 10, rdoRefundICCardBalanceOption.Location.Y);                
            }

            // Show is called once everything is sized and placed, so the form first appears with
            // its final layout and focus.
            this.Show();
        }
    }
}
