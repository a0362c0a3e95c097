/*
 * Builds a printable picture of an ITSArrangementReport window by redrawing its caption bar and
 * some of its child controls onto a PrintDocument, then shows that document in a print preview
 * dialog. Print sets up the page, margins and dialog from the VB6.DefInstance settings and
 * attaches the BeginPrint and PrintPage handlers. For each page, document_PrintPage splits the
 * window into tiles the size of the margin bounds and calls DrawForm with the current tile shifted
 * to the page origin. The pagecount field, reset at BeginPrint, selects the tile and ends printing
 * after the last one.
 */
using System;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;
using System.Drawing;
using System.Drawing.Printing;
using PaperSize = System.Drawing.Printing.PaperSize;


namespace TelsaRio
{
    public class PrintForm
    {
        /// <summary>
        /// The window being printed; every drawing method reads its size, font, icon and controls,
        /// so it must be set before the document renders.
        /// </summary>
        private ITSArrangementReport frmContainer;
        /// <summary>
        /// One preview dialog per instance, reused across Print calls with its Document replaced
        /// each time.
        /// </summary>
        private PrintPreviewDialog previewDialog = new PrintPreviewDialog();

        public PrintForm()
        {
        }

        /// <summary>
        /// Blanks the window's caption text, so the printed caption bar shows only the icon and the
        /// buttons.
        /// </summary>
        public PrintForm(ITSArrangementReport frm)
        {
            frmContainer = frm;
            frmContainer.Text="";            
        }

        /// <summary>
        /// Prints the window given to the constructor; after the parameterless constructor the
        /// field is null and Print returns without doing anything.
        /// </summary>
        public void Print()
        {            
            Print(frmContainer);            
        }

        public void Print(ITSArrangementReport frm)
        {
            if (frm == null)
                return;
            frmContainer = frm;

            PrintDocument document = new PrintDocument();
            
            // Only small grids (17 rows or fewer) or wide ones (more than 80 columns) take the
            // landscape setting from VB6.DefInstance; other sizes keep the document's default
            // orientation.
            if (frmContainer.m_MaxRow <= 17 || frmContainer.m_MaxCol > 80)
                document.DefaultPageSettings.Landscape = VB6.DefInstance.prciLandscape == 1;                                                           
            // PaperSize is measured in hundredths of an inch, so this page is 8.27 by 11.69 inches.
            document.DefaultPageSettings.PaperSize = new PaperSize("A4", 827, 1169); // A4

            document.BeginPrint += new PrintEventHandler(document_BeginPrint);
            // Margins are in hundredths of an inch, so each side is 0.1 inch and the portrait
            // printable area is 807 by 1149.
            document.DefaultPageSettings.Margins.Top = 10;
            document.DefaultPageSettings.Margins.Bottom = 10;
            document.DefaultPageSettings.Margins.Right = 10;
            document.DefaultPageSettings.Margins.Left = 10;
            document.PrintPage += new PrintPageEventHandler(document_PrintPage);


            previewDialog.Document = document;
            previewDialog.MinimizeBox = VB6.DefInstance.prcMinimizeBox == 1;
            previewDialog.MaximizeBox = VB6.DefInstance.prcMaximizeBox == 1;
            previewDialog.ShowInTaskbar = VB6.DefInstance.prciShowInTaskbar == 1;
            previewDialog.Refresh();
            previewDialog.Text = " إستعراض وطباعة المصفوفة";

            // The border style comes in as a number from VB6.DefInstance and is cast straight to
            // the FormBorderStyle enum.
            previewDialog.FormBorderStyle = (FormBorderStyle)VB6.DefInstance.prciBorderStyle;
            previewDialog.KeyPreview = VB6.DefInstance.prciKeyPreview == 1;
            previewDialog.Width = VB6.DefInstance.prclPrintW;
            previewDialog.Height = VB6.DefInstance.prclPrintH;
            // The form is closed only after the dialog is closed, because each page is drawn from
            // frmContainer's size and controls.
            previewDialog.DesktopLocation = new Point(VB6.DefInstance.prclPrintX, VB6.DefInstance.prciPrintY);
            previewDialog.ShowDialog();
            // Closing the window here ends its use for this print job, so the same window cannot
            // be printed again afterwards.
            frm.Close();
        }

        /// <summary>
        /// Returns the top-left corner of each page-sized tile that covers the window, in row-major
        /// order. For example, a 1200 by 900 window on 807 by 1149 tiles gives 2 columns and 1 row,
        /// so the corners are (0,0) and (807,0).
        /// </summary>
        private Point[] GetPagingPoints(Rectangle clipRect)
        {
            int cols = (int)Math.Ceiling((double)frmContainer.Width / (double)clipRect.Width);
            int rows = (int)Math.Ceiling((double)frmContainer.Height / (double)clipRect.Height);
            Point[] points = new Point[cols * rows];
            for (int r = 0; r < rows; r += 1)
            {
                for (int c = 0; c < cols; c += 1)
                {
                    // Row r, column c is stored at index r*cols+c, which matches pagecount
                    // counting up through each row.
                    points[r * cols + c] = new Point(c * clipRect.Width, r * clipRect.Height);
                }
            }
            return points;
        }
        /// <summary>
        /// Draws a caption bar of font height plus 2 pixels at p, then the body below it, so the
        /// whole picture is that much taller than the window itself.
        /// </summary>
        private void DrawForm(Graphics e, Point p)
        {
            int sz = (int)frmContainer.Font.GetHeight(e);
            Rectangle top = new Rectangle(p.X, p.Y, frmContainer.Width, sz + 2);

            // From here on p is the top of the body, and the caption geometry below subtracts
            // top.Height to reach the bar again.
            p.Offset(0, top.Height);

            // The body background is AppShared.SearchBackColor, not the window's own BackColor.
            e.FillRectangle(new SolidBrush(AppShared.SearchBackColor), p.X, p.Y, frmContainer.Width, frmContainer.Height);
            DrawObjects(frmContainer, p, e);

            Bitmap b = Bitmap.FromHicon(frmContainer.Icon.Handle);
            // The caption is filled after the child controls are drawn, so it paints over any
            // control that extends into the bar area.
            e.FillRectangle(new SolidBrush(SystemColors.ActiveCaption), top);
            e.DrawImage(b, top.X, top.Y, top.Height, top.Height);
            e.DrawString(frmContainer.Text, frmContainer.Font, new SolidBrush(SystemColors.ActiveCaptionText), top.X + top.Height, top.Y + top.Height / 2 - e.MeasureString(VB6.DefInstance.prcDialogStyle.Text, frmContainer.Font).Height / 2);

            Size cursize = new Size(16, 14);
            // The three buttons are 16 by 14 and are placed right to left from the window's right
            // edge: Close, then Maximize or Restore depending on the live WindowState, then
            // Minimize.
            ControlPaint.DrawCaptionButton(e, p.X + frmContainer.Width - cursize.Width, p.Y + top.Height / 2 - cursize.Height / 2 - top.Height, cursize.Width, cursize.Height, CaptionButton.Close, ButtonState.Normal);
            ControlPaint.DrawCaptionButton(e, p.X + frmContainer.Width - cursize.Width * 2 - 1, p.Y + top.Height / 2 - cursize.Height / 2 - top.Height, cursize.Width, cursize.Height, (frmContainer.WindowState == FormWindowState.Maximized ? CaptionButton.Restore : CaptionButton.Maximize), ButtonState.Normal);
            ControlPaint.DrawCaptionButton(e, p.X + frmContainer.Width - (cursize.Width * 3 - 2), p.Y + top.Height / 2 - cursize.Height / 2 - top.Height, cursize.Width, cursize.Height, CaptionButton.Minimize, ButtonState.Normal);

            // Drawing a page also changes the window's ShowIcon and ShowInTaskbar, so these
            // settings apply as soon as the first page renders.
            frmContainer.ShowIcon = VB6.DefInstance.prciShowIcon == 1;
            frmContainer.ShowInTaskbar = VB6.DefInstance.prciShowInTaskbar == 1;

            // The black frame starts at the caption top and is window height plus caption height
            // tall, enclosing both parts.
            e.DrawRectangle(Pens.Black, p.X, p.Y - top.Height, frmContainer.Width, frmContainer.Height + top.Height);
        }

        /// <summary>
        /// Visits only the direct children of c, without descending into containers, and draws the
        /// GroupBox and Label controls among them.
        /// </summary>
        private void DrawObjects(System.Windows.Forms.Control c, Point p, System.Drawing.Graphics e)
        {
            foreach (System.Windows.Forms.Control thisC in c.Controls)
            {
                if (thisC.Visible)
                {
                    // Children whose text equals the text of prcDialogStyle or prcAccessForm are
                    // skipped entirely, so an empty-text child is skipped when either of those
                    // texts is empty.
                    if (thisC.Text != VB6.DefInstance.prcDialogStyle.Text)
                    {
                        if (thisC.Text != VB6.DefInstance.prcAccessForm.Text)
                        {
                            if (thisC is System.Windows.Forms.Form)
                            {
                                (thisC as System.Windows.Forms.Form).FormBorderStyle = (FormBorderStyle)VB6.DefInstance.prciFixedDialog;
                            }

                            // The child's position is relative to its parent, so adding p turns it
                            // into a page coordinate.
                            Point np = new Point(thisC.Left, thisC.Top);
                            np.Offset(p.X, p.Y);
                            if (thisC is GroupBox)
                                DrawGroupBox((GroupBox)thisC, np, e);
                            else if (thisC is System.Windows.Forms.Label)
                                DrawLabel((System.Windows.Forms.Label)thisC, np, e);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Draws a frame whose top line breaks to make room for the caption. With width 200 and
        /// text width 50, the top runs from x+8 to the left edge and from the right edge back to
        /// x+74, the caption starts at x+16, and the gap lies between x+8 and x+74.
        /// </summary>
        private void DrawGroupBox(System.Windows.Forms.GroupBox o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            e.FillRectangle(new SolidBrush(o.BackColor), p.X, p.Y, o.Width, o.Height);

            // Half the text height puts the top line at the vertical middle of the caption.
            int border = (int)e.MeasureString(o.Text, o.Font).Height;
            Point[] PTS = new Point[6];
            PTS[0].X = p.X + 8;
            PTS[0].Y = p.Y + border / 2;
            PTS[1].X = p.X;
            PTS[1].Y = p.Y + border / 2;
            PTS[2].X = p.X;
            PTS[2].Y = p.Y + o.Height;
            PTS[3].X = p.X + o.Width;
            PTS[3].Y = p.Y + o.Height;
            PTS[4].X = p.X + o.Width;
            PTS[4].Y = p.Y + border / 2;
            PTS[5].X = p.X + (int)e.MeasureString(o.Text, o.Font).Width + 8 + 16;

            if (PTS[5].X < p.X)
            {
                PTS[5].X = p.X;
            }
            PTS[5].Y = p.Y + border / 2;
            e.DrawLines(new Pen(new SolidBrush(o.ForeColor), 0.1F), PTS);
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), p.X + 8 + 8, p.Y, new StringFormat());

        }

        /// <summary>
        /// Paints a 2-pixel outset border, fills the inside with BackColor and draws the text
        /// left-aligned and vertically centered.
        /// </summary>
        private void DrawTextBox(System.Windows.Forms.TextBox o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            int border = 2;
            ControlPaint.DrawBorder(e, new Rectangle(p.X, p.Y, o.Width, o.Height), SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset);
            e.FillRectangle(new SolidBrush(o.BackColor), p.X + border, p.Y + border, o.Width - (border * 2), o.Height - (border * 2));
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), p.X + border, p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
        }

        /// <summary>
        /// Same as the text box plus a 16 by 16 drop button placed 2 pixels inside the right border
        /// and centered vertically.
        /// </summary>
        private void DrawComboBox(System.Windows.Forms.ComboBox o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            int border = 2;
            ControlPaint.DrawBorder(e, new Rectangle(p.X, p.Y, o.Width, o.Height), SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset, SystemColors.Control, border, ButtonBorderStyle.Outset);
            e.FillRectangle(new SolidBrush(o.BackColor), p.X + border, p.Y + border, o.Width - (border * 2), o.Height - (border * 2));
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), p.X + border, p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
            ControlPaint.DrawComboButton(e, p.X + o.Width - 16 - border, p.Y + o.Height / 2 - 16 / 2, 16, 16, ButtonState.Normal);
        }

        /// <summary>
        /// Fills the label's bounds and centers the text both ways, whatever its TextAlign setting.
        /// </summary>
        private void DrawLabel(System.Windows.Forms.Label o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            e.FillRectangle(new SolidBrush(o.BackColor), p.X, p.Y, o.Width, o.Height);
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), p.X + (o.Width / 2 - e.MeasureString(o.Text, o.Font).Width / 2), p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
        }

        private void DrawButton(System.Windows.Forms.Button o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            ControlPaint.DrawButton(e, p.X, p.Y, o.Width, o.Height, ButtonState.Normal);
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), p.X + (o.Width / 2 - e.MeasureString(o.Text, o.Font).Width / 2), p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
        }

        /// <summary>
        /// Draws a 14 by 14 box centered vertically in the control's height, followed by the text 3
        /// pixels to its right; the radio button below uses the same layout.
        /// </summary>
        private void DrawCheckBox(System.Windows.Forms.CheckBox o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            System.Drawing.Rectangle rct = new Rectangle(p.X, p.Y, 14, 14);
            ControlPaint.DrawCheckBox(e, p.X, p.Y + (o.Height / 2 - rct.Height / 2), rct.Width, rct.Height, o.Checked ? ButtonState.Checked : ButtonState.Normal);
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), rct.Right + 3, p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
        }

        private void DrawRadioButton(System.Windows.Forms.RadioButton o, System.Drawing.Point p, System.Drawing.Graphics e)
        {
            System.Drawing.Rectangle rct = new Rectangle(p.X, p.Y, 14, 14);
            ControlPaint.DrawRadioButton(e, p.X, p.Y + (o.Height / 2 - rct.Height / 2), rct.Width, rct.Height, o.Checked ? ButtonState.Checked : ButtonState.Normal);
            e.DrawString(o.Text, o.Font, new SolidBrush(o.ForeColor), rct.Right + 3, p.Y + (o.Height / 2 - e.MeasureString(o.Text, o.Font).Height / 2));
        }

        /// <summary>
        /// Zero-based index of the tile that the next PrintPage call draws.
        /// </summary>
        private int pagecount = 0;

        /// <summary>
        /// The reset lets the preview render the document again (for example, when it prints after
        /// previewing) starting from the first tile.
        /// </summary>
        private void document_BeginPrint(object sender, PrintEventArgs e)
        {
            pagecount = 0;
        }

        private void document_PrintPage(object sender, PrintPageEventArgs e)
        {
            Rectangle z = e.MarginBounds;
            Rectangle r = new Rectangle(z.Location, e.MarginBounds.Size);

            // The tiles are recomputed on every page from the same window size and margins, so the
            // count stays the same across one print run.
            Point[] pgpoints = GetPagingPoints(r);
            e.Graphics.SetClip(r);

            // Negating the tile corner moves the window so that this tile lands at the page
            // origin, and the clip hides the rest.
            Point pgpoint = new Point(-pgpoints[pagecount].X, -pgpoints[pagecount].Y);
            // The drawing is shifted 10 right and 10 up from the margin corner; the upward shift
            // lets the caption bar start above the clip.
            pgpoint.Offset(r.X + 10, r.Y - 10);
            DrawForm(e.Graphics, pgpoint);

            // More pages follow until the index reaches the last tile; a window fitting one tile
            // gives exactly one page.
            e.HasMorePages = pagecount < (pgpoints.Length - 1);
            pagecount += 1;
        }
    }
}
