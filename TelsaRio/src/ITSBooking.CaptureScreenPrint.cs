/*
 * Prints a snapshot of the booking form's seat panel with journey details above it, and gives
 * several form buttons cursor, tooltip and border feedback. CaptureScreen prepares activeFarePanel
 * for paper by hiding the print icon and some picture boxes, whitening the background and showing
 * certain labels. It then copies the panel's on-screen pixels into the shared capturedScreenImage
 * and opens the print preview. Each PrintPage handler draws route, time, coach and arrival text
 * from c2b74b71f18f61206f2ef0788f969e3d7 above that bitmap, then shows the hidden controls again
 * and restores the colours, so CaptureScreen must have filled the bitmap first.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using System.Data.OleDb;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region "Common Utility"

        /// <summary>
        /// Parses "RRGGBB" or "AARRGGBB", with or without '#'; for example "#80FF0000" gives alpha
        /// 128 and red 255, and "00FF00" gives opaque green. Strings shorter than six characters
        /// make Substring throw, non-hex digits make byte.Parse throw, and any length other than 8
        /// is read as RGB from its first six characters.
        /// </summary>
        public Color ConvertStringToColor(String hex)
        {
            //remove the # at the front
            hex = hex.Replace("#", "");

            byte a = 255;
            byte r = 255;
            byte g = 255;
            byte b = 255;

            int start = 0;

            //handle ARGB strings (8 characters long)
            if (hex.Length == 8)
            {
                // Only an 8-character string carries alpha; start then moves past those two digits
                // so the RGB reads below line up.
                a = byte.Parse(hex.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
                start = 2;
            }

            //convert RGB characters to bytes
            r = byte.Parse(hex.Substring(start, 2), System.Globalization.NumberStyles.HexNumber);
            // Each channel is two hex digits, so green and blue sit at start+2 and start+4.
            g = byte.Parse(hex.Substring(start + 2, 2), System.Globalization.NumberStyles.HexNumber);
            b = byte.Parse(hex.Substring(start + 4, 2), System.Globalization.NumberStyles.HexNumber);

            // Without an alpha pair, a stays 255 and the colour is fully opaque.
            return Color.FromArgb(a, r, g, b);
        }

        #endregion "Common Utility"

        private void btn_AddAgent_Click(object sender, EventArgs e)
        {
            // Opens a new modeless window on every click; earlier instances stay open.
            var frmAA = new ITSAgentAdd();
            frmAA.Show();
            
        }

        private void btn_AddAgent_MouseHover(object sender, EventArgs e)
        {
            // Cursor.Current is reset by later mouse messages, unlike the this.Cursor set by the
            // other hover handlers, which lasts until MouseLeave.
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Hand;
        }

        #region "Print"

        #region "Print Method 1"

        /// <summary>
        /// print bus seat and related elements or labels
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CaptureScreen(object sender, EventArgs e)
        {
            // Errors go to ZalviRen.Show; any visibility or colour changes made before the failure
            // stay as they are, since the restore code runs only in the PrintPage handlers.
            try
            {
                //** 0) 隐藏'打印'图标
                cef6fc30091a6255656c2b390e537bf2e.Visible = false;
                //现将底色改白
                activeFarePanel.BackColor = Color.White;

                #region "指定当前的'座位'打印尺寸"

                // Only direct children of activeFarePanel are checked; controls nested inside them
                // are left alone.
                foreach (Control item in activeFarePanel.Controls) 
                {
                    if (item is PictureBox) 
                    {
                        String strTag = AppShared.SafeString(item.Tag).ToUpper();
                        String strName = AppShared.SafeString(item.Name).ToUpper();
                        // Both sides are upper-cased, so the tag and name matches ignore case.
                        if (strTag == ("图片1").ToUpper() || strTag == ("ImageButton1B").ToUpper()
                            || strName == ("PB_SeatHolderLimitationWarn").ToUpper())
                        {
                            item.Visible = false;
                        }
                    }
                    else if (item is Label && item.Name.Contains("IBLB"))
                    {
                        // Labels whose name contains "IBLB" are shown for the printout.
                        item.Visible = true;
                    }
                    else if (item.Name == "btn_BookSeat")
                    {
                        // btn_BookSeat is made visible here, but the restore code does not change
                        // it back.
                        item.Visible = true;
                    }
                }

                #endregion

                #region "设置打印座位"

                //保存当前座位界面
                Size bounds = activeFarePanel.Size;
                //新建图片，准备在图片上绘制
                capturedScreenImage = new Bitmap(bounds.Width, bounds.Height);
                //将图片作为绘制背景
                Graphics g;
                // The bitmap has the panel's size in pixels, so the copy below fills it exactly.
                g = Graphics.FromImage(capturedScreenImage);

                #region "Test Case"

                // CopyFromScreen works in screen coordinates, so the panel's client origin is
                // converted first.
                Point screenPoint = this.activeFarePanel.PointToScreen(Point.Empty);
                // The panel is repainted first, so the copy shows the visibility and colour
                // changes made above.
                this.activeFarePanel.Refresh();
                // This copies whatever pixels are on screen at that spot, so anything covering the
                // panel at that moment is copied too.
                g.CopyFromScreen(screenPoint.X, screenPoint.Y, 0, 0, bounds);
                
                #endregion

                #endregion

                #region "数据准备"

                //打印设置-----------------------------------------------------------
                printPreviewDialog.Document = screenPrintDocument;
                // Opens the preview at 90% zoom.
                printPreviewDialog.PrintPreviewControl.Zoom = (float)0.9;
                printPreviewDialog.Name = "打印预订";
                printPreviewDialog.ClientSize = new System.Drawing.Size(800, 600);
                // ShowDialog blocks until the preview closes; rendering the preview raises the
                // document's PrintPage event, which also runs the restore code.
                DialogResult dr = printPreviewDialog.ShowDialog(); //查看---------

                #endregion

            }
            catch (Exception exc)
            {
                ZalviRen.Show(exc.Message, "Error", ZalviRen.MessageIcon.Error);
            }
        }



        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            #region 打印Terminal

            try
            {
                // These four strings come straight from c2b74b71f18f61206f2ef0788f969e3d7 and are
                // printed without formatting.
                String strStart_Route1 = c2b74b71f18f61206f2ef0788f969e3d7.RouteNameDisplay;
                String strTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
                String strCoachNo = c2b74b71f18f61206f2ef0788f969e3d7.CoachNo; 
                String strArrivalTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyCityTime;

                // The header lines are spaced by the font's line height, starting at 0.8 cm, and
                // the bitmap starts below them, at 1.4 cm at the earliest.
                Font f2a = new Font("Times New Roman", 17, FontStyle.Bold);
                float lineHeight = f2a.GetHeight(e.Graphics);
                float headerTop = AppShared.CmToPrint(0.8);
                e.Graphics.DrawString("Route: " + strStart_Route1, f2a, Brushes.Black, 
                    AppShared.CmToPrint(0.95), headerTop);
                e.Graphics.DrawString("Time: " + strTime +" Bus No: " + strCoachNo, f2a, Brushes.Black,
                    AppShared.CmToPrint(0.95), headerTop + lineHeight);
                e.Graphics.DrawString("Arrived: " + strArrivalTime, f2a, Brushes.Black,
                    AppShared.CmToPrint(0.95), headerTop + 2 * lineHeight);
                // Keeps the image at least at 1.4 cm and always below the third header line, so a
                // taller font moves the image down instead of overlapping the text.
                float imageTop = Math.Max((float)AppShared.CmToPrint(1.4), headerTop + 3 * lineHeight);
            
                // HasMorePages is never set, so the document stays one page and anything below the
                // page edge is cut off.
                e.Graphics.DrawImage(capturedScreenImage, (float)AppShared.CmToPrint(0.95), imageTop);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }
            #endregion

            #region Reset Picture States etc.


            // This restore runs after the try/catch, so it happens even when drawing fails, and it
            // runs again on every PrintPage, for example once for preview and once for the real
            // print.
            cef6fc30091a6255656c2b390e537bf2e.Visible = true;
            activeFarePanel.BackColor = c48a73a7bb39b92115a5690f27a37555b.BackColor;
            c81c4ed73547a08f9719833ebc84d5f47.BackColor = cb16a666bda24332a67773a1169df3c72.BackColor;
            
            // Shows the same three picture boxes and IBLB labels that CaptureScreen changed; this
            // uses separate ifs per tag with the same effect as the combined test.
            foreach (Control c in activeFarePanel.Controls)
            {
                if (c is PictureBox)
                {
                    if (AppShared.SafeString(c.Tag).ToUpper() == ("图片1").ToUpper())
                    {
                        (c as PictureBox).Visible = true;
                    }
                    if (AppShared.SafeString(c.Tag).ToUpper() == ("ImageButton1B").ToUpper())
                    {
                        (c as PictureBox).Visible = true;
                    }
                    if (AppShared.SafeString(c.Name).ToUpper() == ("PB_SeatHolderLimitationWarn").ToUpper())
                    {
                        (c as PictureBox).Visible = true;
                    }
                }
                if (c is Label)
                {
                    if ((c as Label).Name.Contains("IBLB"))
                    {
                        (c as Label).Visible = true;
                    }
                }
            }

            #endregion


        }


        #endregion "Print Method 1"

        #region "Print Method 2"


        private void Page_Load(object sender, EventArgs e)
        {
        }

        private void lbl_PrintRoute_MouseDown(object sender, MouseEventArgs e)
        {
            c239e8822ac05300e93355685eb62cfe6.BorderStyle = BorderStyle.FixedSingle;
        }

        private void lbl_PrintRoute_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "您可以：";
            btn_ToolTip.SetToolTip(c239e8822ac05300e93355685eb62cfe6, "打印预订");
        }

        private void lbl_PrintRoute_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        /// <summary>
        /// Stores the paint surface's horizontal DPI in printDpiX; nothing in this file reads it.
        /// </summary>
        private void printForm1_Paint(object sender, PaintEventArgs e)
        {
            printDpiX = e.Graphics.DpiX;

        }




        /// <summary>
        /// Same layout as printDocument1_PrintPage but with fixed offsets: 40-unit line spacing
        /// from y=80 and the image at y=200, in the page Graphics' default units, regardless of
        /// font height.
        /// </summary>
        private void printDoc_PrintPage_1(object sender, PrintPageEventArgs e)
        {
            try
            {
                //读取打印界面显示的数据
                String strStart_Route1 = c2b74b71f18f61206f2ef0788f969e3d7.RouteNameDisplay;
                String strTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartTime;
                String strCoachNo = c2b74b71f18f61206f2ef0788f969e3d7.CoachNo;
                String strDrv = c2b74b71f18f61206f2ef0788f969e3d7.DriverName;
                String strArrivalTime = c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyCityTime;

                string strRouteN = "Route: " + strStart_Route1;
                //系统设置打印字体格式
                Font fRauteMsg = new Font("Times New Roman", 17, FontStyle.Bold);

                //打印上车时间,汽车号,到达时间
                e.Graphics.DrawString(strRouteN, fRauteMsg, Brushes.Black, 100, 80);
                e.Graphics.DrawString("Time: " + strTime + " Bus No: " + strCoachNo, fRauteMsg, Brushes.Black, 100, 120);
                e.Graphics.DrawString("Arrived: " + strArrivalTime, fRauteMsg, Brushes.Black, 100, 160);
                // capturedScreenImage must already be filled by CaptureScreen; if it is null,
                // DrawImage throws and the catch shows the message.
                e.Graphics.DrawImage(capturedScreenImage, 100, 200);
            }
            catch (Exception err)
            {
                MessageBox.Show(err.Message);
            }

            //恢复座位界面
            cef6fc30091a6255656c2b390e537bf2e.Visible = true;
            // The colours come back by copying them from c48a73a7bb39b92115a5690f27a37555b and
            // cb16a666bda24332a67773a1169df3c72, so those two controls decide the restored look.
            activeFarePanel.BackColor = c48a73a7bb39b92115a5690f27a37555b.BackColor;
            c81c4ed73547a08f9719833ebc84d5f47.BackColor = cb16a666bda24332a67773a1169df3c72.BackColor;

            foreach (Control ctl in activeFarePanel.Controls)
            {
                // The as-casts yield null for other control types, so each control is tested once
                // as a PictureBox and once as a Label.
                PictureBox pb = ctl as PictureBox;
                if (pb != null)
                {
                    String strTag = AppShared.SafeString(pb.Tag).ToUpper();
                    if (strTag == ("图片1").ToUpper() || strTag == ("ImageButton1B").ToUpper()
                        || AppShared.SafeString(pb.Name).ToUpper() == ("PB_SeatHolderLimitationWarn").ToUpper())
                    {
                        pb.Visible = true;
                    }
                }

                Label lbl = ctl as Label;
                if (lbl != null && lbl.Name.Contains("IBLB"))
                {
                    lbl.Visible = true;
                }
            }

        }

        #endregion


        #endregion

        private void btnPdf_B_MouseDown(object sender, MouseEventArgs e)
        {
            // Sets a border on mouse down; no handler here clears it again.
            c704990eee49f08a166e3ad21f6dc7a72.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnPdf_B_MouseHover(object sender, EventArgs e)
        {
            // The tooltip is attached on first hover and stays registered for that control.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "您可以：";
            btn_ToolTip.SetToolTip(c704990eee49f08a166e3ad21f6dc7a72, "打印预订");
        }

        private void btnPdf_B_MouseLeave(object sender, EventArgs e)
        {
            // Puts back the default cursor set by the matching hover handler.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void btn_Finish_MouseDown(object sender, MouseEventArgs e)
        {
            // Same mouse-down border feedback, applied to c4bfef501e85f14db9dee4360a0cf9c4e.
            c4bfef501e85f14db9dee4360a0cf9c4e.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btn_Finish_MouseHover(object sender, EventArgs e)
        {
            // btn_ToolTip is shared, so each hover rewrites its single title for all controls.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "您可以：";
            btn_ToolTip.SetToolTip(c4bfef501e85f14db9dee4360a0cf9c4e, "关闭窗口");
        }

        private void btn_Finish_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }


        private void ImageButtonM_MouseDown(object sender, MouseEventArgs e)
        {
            // Border on mouse down for c35c898e0f29c9ff23f145582b873406b.
            c35c898e0f29c9ff23f145582b873406b.BorderStyle = BorderStyle.FixedSingle;
        }

        private void ImageButtonM_MouseHover(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "您可以：";
            btn_ToolTip.SetToolTip(c35c898e0f29c9ff23f145582b873406b, "处理事项");
        }

        private void ImageButtonM_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }

        private void ImageButtonF_MouseDown(object sender, MouseEventArgs e)
        {
            // Border on mouse down for c7c718380e961f9aa6f264c8790475bb7.
            c7c718380e961f9aa6f264c8790475bb7.BorderStyle = BorderStyle.FixedSingle;
        }

        private void ImageButtonF_MouseHover(object sender, EventArgs e)
        {
            // Hand cursor and tooltip, as in the other hover handlers.
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "您可以：";
            btn_ToolTip.SetToolTip(c7c718380e961f9aa6f264c8790475bb7, "处理若干事项");
        }

        private void ImageButtonF_MouseLeave(object sender, EventArgs e)
        {
            // Resets the form-wide cursor that the hover handler changed.
            this.Cursor = System.Windows.Forms.Cursors.Default;
        }
    }
}
