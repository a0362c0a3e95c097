/*
 * Drives the seat buttons of a seat-chart form: hovering a seat copies its text, position, size,
 * colours and tag onto the floating toolButton so it sits over that seat, and a click toggles the
 * pnlToolButton panel beside the seat. Buttons painted AppShared.ChartSeatBackColor are treated as
 * places with no seat, so they get a fixed message or are ignored. The hover, press and leave
 * handlers share selectedSeatNo, btnSelectSeat, selectedSeatID, btnSaveSeat and the isSelectSeat
 * flag. The tooltip builder reads the booking rows of one seat from dtSeat, and ValidSelectNumber
 * pulls a number out of comma-separated text.
 */
using System;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using ICSharpCode.SharpZipLib.Zip;
using System.Drawing.Imaging;


namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Sets the ToolTip.
        /// </summary>
        /// <param name="ctl">The CTL.</param>
        /// <param name="seatNo">The seat_no.</param>
        private void ITSRouteTransfer_Tools_ToolTip(Control ctl, string seatNo)
        {
            try
            {
                string strToolTip = "";
                // Starts empty so that, if copying or filtering dtSeat throws, the loop below has
                // no rows and an empty tooltip is set.
                DataTable dt = new DataTable();
                try
                {
                    dt = dtSeat.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        // The filter runs whenever the copy holds any row, so only rows of this
                        // seat are kept; with none the loop below adds nothing.
                        dt.DefaultView.RowFilter = "seat_no" + "='" + seatNo + "'";
                    }
                    dt = dt.DefaultView.ToTable();
                }
                catch { }

                if (dt != null)
                {
                    // Several bookings on one seat get a header line followed by a numbered
                    // "station,time" entry for each row.
                    if (dt.Rows.Count > 1)
                    {
                        if (strToolTip == "")
                        {
                            strToolTip = "公司還有其它旅次:";
                            strToolTip += Environment.NewLine;
                        }
                    }

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        string strSeat = "座位:" + AppShared.SafeString(dt.Rows[i]["seat_no"]) + "號";
                        string strSeatArea = AppShared.SafeString(dt.Rows[i]["seat_area"]).ToUpper().ToUpper();
                        string strRemark = AppShared.SafeString(dt.Rows[i]["remark"]);
                        double dstall_price = AppShared.ConvertToDouble(dt.Rows[i]["stall_price"]);

                        //當資料有複數只提出車站和時間以列出明細
                        if (dt.Rows.Count > 1)
                        {
                            if (strToolTip != "") strToolTip += Environment.NewLine;
                            strToolTip += (i + 1) + ". " + AppShared.SafeString(dt.Rows[i]["end_station_name"]).ToUpper() + "," + AppShared.SafeString(dt.Rows[i]["etime"]).ToUpper();
                        }
                        else
                        {
                            // This branch only runs when there is a single row, so i is 0 here and
                            // the row's header is followed by one extra line break.
                            if (i != 0)
                            {
                                strToolTip += Environment.NewLine;
                            }

                            // Takes the marker from the control's own text rather than from the
                            // data row.
                            string IsOldSeatnoAlloc = ctl.Text.Contains("已派位") ? Environment.NewLine + "（已派位）" : "";

                            //指提公司資料，不顯示日期和車次(因為已經知道了)
                            strToolTip += AppShared.SafeString(dt.Rows[i]["end_station_name"]).ToUpper() + "," + AppShared.SafeString(dt.Rows[i]["etime"]).ToUpper() + IsOldSeatnoAlloc;
                            if (i == 0)
                            {
                                strToolTip += Environment.NewLine;
                            }
                        }

                        if (strSeatArea != "")
                        {
                            strToolTip += Environment.NewLine + strSeatArea;
                        }

                        if (strRemark != "")
                        {
                            strToolTip += Environment.NewLine + strRemark;
                        }

                        strToolTip += Environment.NewLine + strSeat;
                        // The format rounds to whole units with thousands separators, e.g. 12345.6
                        // becomes "12,346" and 0 becomes "0".
                        strToolTip += Environment.NewLine + "座位票價金額:" + dstall_price.ToString("###,###,##0");

                        strToolTip += Environment.NewLine + AppShared.SafeString(dt.Rows[i]["bustype"]).ToUpper();

                        try
                        {
                            // A value that cannot be converted, including DBNull, throws here, and
                            // the catch then writes the raw value after a local-time label.
                            DateTime dtBook_DateTime = Convert.ToDateTime(dt.Rows[i]["OpeningTime"]);
                            strToolTip += Environment.NewLine + dtBook_DateTime.ToString("yyyy/MM/dd") + " " + dtBook_DateTime.ToShortTimeString();
                        }
                        catch
                        {
                            strToolTip += Environment.NewLine + "訂票日期(當地時間):" + AppShared.SafeString(dt.Rows[i]["OpeningTime"]);//為了保留公司出票原格式而簡單判斷
                        }
                        strToolTip += Environment.NewLine + "訂票人姓名:" + AppShared.SafeString(dt.Rows[i]["cstName74"]).ToUpper() + "號";
                        strToolTip += Environment.NewLine + "聯絡電話:" + dt.Rows[i]["cstPhone"];

                        // Adds a blank line between bookings but not after the last one.
                        if (i != dt.Rows.Count - 1)
                        {
                            strToolTip += Environment.NewLine;
                        }
                    }

                    // The balloon style follows the app-wide setting; the icon and title are set
                    // again on each call.
                    ToolTip1.IsBalloon = SyteVel.DefaultToolTip ? true : false;
                    ToolTip1.ToolTipIcon = ToolTipIcon.Info;
                    ToolTip1.ToolTipTitle = "提示訊息";
                    ToolTip1.SetToolTip(ctl, strToolTip);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Handles the MouseMove event of the StationButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void StationButton_MouseMove(object sender, MouseEventArgs e)
        {
            Button btn = sender as Button;
            try
            {
                //當按下按鈕製作工具物件
                if (btn.BackColor == AppShared.ChartSeatBackColor)
                {
                    toolButton.Visible = true;
                    string strMessage = "此位置無座位設定，無法調整。";
                    ToolTip1.SetToolTip(btn, strMessage);
                    return;
                }

                isSelectSeat = false;
                if (btnSelectSeat != null)
                {
                    // Compares against the previous hover's values, because both fields are
                    // overwritten just below.
                    if (selectedSeatNo == btnSelectSeat.Text)
                    {
                        toolButton.Visible = true;
                    }
                }
                try
                {
                    // Copying these properties makes toolButton an exact overlay of the hovered
                    // seat, and its Tag carries the seat's identity with it.
                    selectedSeatNo = btn.Text;
                    btnSelectSeat = btn;
                    toolButton.Text = btn.Text;
                    toolButton.Location = btn.Location;
                    toolButton.Size = btn.Size;
                    toolButton.BackColor = btn.BackColor;
                    toolButton.ForeColor = btn.ForeColor;
                    toolButton.Tag = btn.Tag;
                    toolButton.BringToFront();
                }
                catch
                {
                }

            }
            catch
            {
            }
        }

        private void StationButton_MouseDown(object sender, MouseEventArgs e)
        {
            // Does nothing unless isSelectSeat is set; the hover handler clears it on every move
            // over a real seat.
            if (isSelectSeat)
            {
                Button btn = sender as Button;
                btnSaveSeat = btn;
                selectedSeatID = btn.Text;
                int theX = 0;
                int theY = 0;
                Point pt;
                pt = btn.Location;
                // Places toolButton to the right of the chart panel, e.g. a seat at (40,100) with
                // a 300-wide pnlChartSeat lands at (365,105).
                theX = pt.X + pnlChartSeat.Width + 25;
                theY = btn.Location.Y + 5;
                toolButton.Location = new Point(theX, theY);
                toolButton.Size = btn.Size;
            }
        }

        private void btnSeat_MouseLeave(object sender, EventArgs e)
        {
            toolButton.Visible = false;
            // Puts back the number of the last hovered seat, since the hover handler copies each
            // seat's text onto toolButton.
            toolButton.Text = selectedSeatNo;
        }

        private void StationButton_MouseLeave(object sender, EventArgs e)
        {
            if (isSelectSeat)
            {
                toolButton.Visible = false;
                // Only while selecting, records the seat being left as the current selection ID.
                selectedSeatID = (sender as Button).Text;
            }
        }

        /// <summary>
        /// Handles the Click event of the StationButton control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="T:System.EventArgs"/> instance containing the event data.</param>
        private void StationButton_Click(object sender, EventArgs e)
        {
            try
            {
                Button btn = sender as Button;
                // Clicks on positions with no seat are ignored.
                if (btn.BackColor != AppShared.ChartSeatBackColor)
                {
                    // Clicking a real seat toggles the panel: while it is hidden the click opens
                    // it next to that seat, and while it is open any seat click closes it.
                    if (!pnlToolButton.Visible)
                    {
                        pnlToolButton.Visible = true;
                        int theX = 0;
                        int theY = 0;
                        Point pt;
                        pt = btn.Location;
                        theX = pt.X + 25;
                        theY = btn.Location.Y + 5;
                        pnlToolButton.Location = new Point(theX, theY);
                        pnlToolButton.BringToFront();
                        // The tag joins the seat's Tag and text, e.g. Tag "A" and text "12" give
                        // "A_12"; a null Tag gives "_12".
                        LinkLabel_MoveTool.Tag = btn.Tag + "_" + btn.Text;
                    }
                    else
                    {
                        // Clearing the tag on close means a stale seat key is not left on the move
                        // link.
                        LinkLabel_MoveTool.Tag = "";
                        pnlToolButton.Visible = false;
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Valids the select number.
        /// </summary>
        /// <param name="txt">The text.</param>
        /// <returns></returns>
        private string ValidSelectNumber(string txt)
        {
            string str = txt;
            string[] Arrtxt;
            // txt must not be null, because Split is called with no try block around it.
            Arrtxt = str.Split(',');
            // With three parts the middle one is returned, so "A, 12 ,B" gives "12".
            if (Arrtxt.Length == 3)
            {
                return Arrtxt[1].Trim();
            }

            if (Arrtxt.Length == 2)
            {
                // With two parts the first is returned, so "12 ,B" gives "12".
                return Arrtxt[0].Trim();
            }

            // Any other count, including one part or four or more, returns the whole input
            // trimmed.
            return txt.Trim();
        }
    }
}
