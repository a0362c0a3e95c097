/*
 * Builds a fixed-size notice dialog from a title, a message and two colours. The title appears
 * both in the caption bar and in a coloured bold band across the top, and OK closes the dialog.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TelsaRio
{
    /// <summary>
    /// A small notice window in the booking window's colours: a title bar, the message and OK.
    /// </summary>
    public class frmPopScreen : Form
    {
        public frmPopScreen(string strTitle, string strMessage, Color backColor, Color foreColor)
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MaximizeBox = false;
            MinimizeBox = false;
            Text = strTitle;
            ClientSize = new Size(420, 170);
            Label lblTitle = new Label { Text = strTitle, Dock = DockStyle.Top, Height = 28, BackColor = backColor, ForeColor = foreColor, TextAlign = ContentAlignment.MiddleCenter, Font = new Font(Font, FontStyle.Bold) };
            Label lblMessage = new Label { Text = strMessage, Location = new Point(12, 40), Size = new Size(396, 80), TextAlign = ContentAlignment.MiddleCenter };
            // A button whose DialogResult is OK closes the form when the form is shown modally,
            // and AcceptButton lets Enter press it.
            Button btnOK = new Button { Text = "OK", Location = new Point(172, 130), DialogResult = DialogResult.OK };
            AcceptButton = btnOK;
            // The message label starts at y 40, just below the 28-pixel title band docked at the
            // top.
            Controls.AddRange(new Control[] { lblMessage, btnOK, lblTitle });
        }
    }
}
