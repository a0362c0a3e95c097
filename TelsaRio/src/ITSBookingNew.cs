using System;
using System.Collections.Generic;
using System.Collections.Concurrent;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Imaging;
using System.Management;
using System.Net.Sockets;
using System.Web.UI;
using System.Windows.Forms;
using System.Web;
using ICSharpCode.SharpZipLib.Zip;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        private void grdOutstanding_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex >= 0 && c677c187c212b4171ba63d356e880d8ac.Columns[e.ColumnIndex].Name == "Column1")
            {
                SelectPaymentAmount(e.RowIndex);
            }
        }
        private void _BGW_FetchPrepaidBranchBalance_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // Any failure is swallowed and Result stays null, so the completed handler shows
                // "No Outstanding!" rather than an error.
                e.Result = ITSDatabase.FetchPrepaidBranchBalance(Convert.ToInt32(e.Argument));
            }
            catch
            {
            }
        }
        private void _BGW_FetchPrepaidBranchBalance_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            DataTable _dt = e.Result as DataTable;
            // Both a null result and an empty table mean no balance row; only the first row's
            // Balance is shown.
            if (_dt != null && _dt.Rows.Count > 0)
            {
                Double _PreAmount = AppShared.ConvertToDouble(_dt.Rows[0]["Balance"]);
                // N2 gives thousands separators and two decimals, for example 1234.5 shows as
                // "Outstanding! RM1,234.50".
                c87710823d32147d69cb3e3f0add9d9e5.Text = "Outstanding! RM" + _PreAmount.ToString("N2");
            }
            else
            {
                c87710823d32147d69cb3e3f0add9d9e5.Text = "No Outstanding!";
            }
        }
        private void cmbFromCity_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                // The chosen city ids are stored in the shared static fields before the route
                // timings are fetched, so other code reading LastFromId and LastToId sees this
                // pair.
                ITSBooking.LastFromId = AppShared.ConvertToInt32(this.cmbFromCity.SelectedValue);
                ITSBooking.LastToId = AppShared.ConvertToInt32(this.cmbToCity.SelectedValue);
                DataTable _dt = this.Fetch_RouteTimeCount(ITSBooking.LastFromId, ITSBooking.LastToId);
                this.cmb_RouteTimeCount.Focus();
                // DoEvents lets the focus change take effect before the F4 keystroke is sent, so
                // the drop-down that opens is the route-time combo.
                Application.DoEvents();
                System.Windows.Forms.SendKeys.Send("{F4}");
            }
            else if (e.KeyCode == Keys.Right)
            {
                this.cmbJourneyDate.Focus();
            }
        }
#if false // repeat: the fuller copy is in ITSBooking.BusNumberAndCityCombos.cs
        private void cmbFromCity_SelectedIndexChanged(object sender, EventArgs e)
        {

        }
#endif
        private void label13_Click(object sender, EventArgs e)
        {
            frmPopScreen frm = new frmPopScreen("Return Home", c04952767d4d4740e49230ff72036958e.Text, cf0cbb426dc5e3a7acab381e33afa275a.BackColor, c50a6dbe525eb24825892fe9ac195813e.ForeColor);
            DialogResult result = frm.ShowDialog();
        }
        private void btn_Click(object sender, EventArgs e)
        {
            string _Value = (sender as LinkLabel).Text;
            if (!string.IsNullOrEmpty(_Value))
            {
                // The arrow in the link text is turned into the word "To" before it is passed as
                // the pop-up text.
                using (frmPopScreen frm = new frmPopScreen("Book New Tickets", _Value.Replace("→", "To"), cf0cbb426dc5e3a7acab381e33afa275a.BackColor, c50a6dbe525eb24825892fe9ac195813e.ForeColor))
                {
                    DialogResult result = frm.ShowDialog();
                }
            }
        }
        private void PicSMS_VisibleChanged(object sender, EventArgs e)
        {
            (sender as PictureBox).Parent.Visible = (sender as PictureBox).Visible == true;
        }
        private void cmb_RouteTimeCount_Enter(object sender, EventArgs e)
        {
            // Runs every time the combo gains focus, including the Focus call from the Enter-key
            // path, so timings are fetched again for the same pair.
            ITSBooking.LastFromId = AppShared.ConvertToInt32(this.cmbFromCity.SelectedValue);
            ITSBooking.LastToId = AppShared.ConvertToInt32(this.cmbToCity.SelectedValue);
            DataTable _dt = this.Fetch_RouteTimeCount(ITSBooking.LastFromId, ITSBooking.LastToId);
            this.cmb_RouteTimeCount.Focus();
            Application.DoEvents();
            // SendKeys sends F4 to whichever control has focus, which opens the route-time list.
            System.Windows.Forms.SendKeys.Send("{F4}");
        }
        private void PicSMS_MouseEnter(object sender, EventArgs e)
        {
            // With the long-time setting, the balloon is shown for 5000 ms at a position offset
            // from the panel and icon; otherwise a normal hover tooltip is attached to the icon.
            // Both need a non-null Tag on the icon.
            if (SyteVel.ShowSeatDetailLongTime)
            {
                this.btn_ToolTip.ToolTipTitle = "SMS Tag Name";
                this.btn_ToolTip.ToolTipIcon = ToolTipIcon.Error;
                this.btn_ToolTip.IsBalloon = true;
                // RemoveAll clears earlier tooltips so that only one balloon is visible.
                this.btn_ToolTip.RemoveAll();
                this.btn_ToolTip.Show(this.busCategoryImage.Tag.ToString(), this, this.c81f3aa7e1cae3f821c26a833ea6d534a.Location.X - 20, this.c81f3aa7e1cae3f821c26a833ea6d534a.Location.Y + this.busCategoryImage.Location.Y - 25, 5000);
            }
            else
            {
                this.btn_ToolTip.ToolTipTitle = "SMS Tag Name";
                this.btn_ToolTip.ToolTipIcon = ToolTipIcon.Error;
                this.btn_ToolTip.SetToolTip(this.busCategoryImage, this.busCategoryImage.Tag.ToString());
            }
        }
        private void PicSMS_MouseLeave(object sender, EventArgs e)
        {
            this.btn_ToolTip.RemoveAll();
        }
        private void btnSendCheckInSMS_Click(object sender, EventArgs e)
        {
            try
            {
                // Both fields must be non-empty before anything is built; whitespace-only text
                // still passes this check.
                if (this.ce974c5f18d1dffe83bb801f7092c5f0a.Text == "" || this.c38d6edcbce3f483e036d04034026acd8.Text == "") { ZalviRen.Show("Please Enter Customter Name and Phone No!", "Send Message", ZalviRen.MessageIcon.Warning); return; }
                String _Data = "";
                _Data = AppShared.Company_Id_Session.ToString();
                _Data = _Data + "~" + AppShared.Branch_Id.ToString();
                _Data = _Data + "~" + AppShared.Branch_User_Id.ToString();
                _Data = _Data + "~" + "2";
                _Data = _Data + "~" + "CheckIn_SMS";
                _Data = _Data + "~" + "CheckIn_SMS";
                _Data = _Data + "~" + AppShared.Branch_UserName;
                _Data = _Data + "~" + this.c38d6edcbce3f483e036d04034026acd8.Text;
                _Data = _Data + "~" + this.ce974c5f18d1dffe83bb801f7092c5f0a.Text;
                _Data = _Data + "~" + this.cc1064114f2d5b679adaacd817aaa5af7.Text;
                _Data = _Data + "~" + AppShared.CompanyName;
                _Data = _Data + "~" + AppShared.Branch_Name;
                // The payload is twelve '~'-separated fields in a fixed order: company, branch,
                // user, the literal "2", the message type twice, user name, then the two entered
                // fields, a third field, company name and branch name. Reordering or adding fields
                // changes what the receiving page reads at each position.
                String _VData = AppShared.EncryptString(_Data, AppShared.SMS_Key);
                // Encrypted text can contain '/', '\', '+', '=' and '&', which would break the
                // query string, so each is swapped for a marker. The receiving page has to reverse
                // these exact markers, so the replacements must stay in step with it.
                _VData = _VData.Replace("/", "_sp_");
                _VData = _VData.Replace("\\", "_ps_");
                _VData = _VData.Replace("+", "_AND_");
                _VData = _VData.Replace("=", "_EQ_");
                _VData = _VData.Replace("&", "::");
                _VData = _VData.Replace("{UNREADABLE_6}", "{UNREADABLE_6_TO}");
                _VData = _VData.Replace("{UNREADABLE_7}", "{UNREADABLE_7_TO}");
                // The encrypted payload is the entire query string with no parameter name, so it
                // is appended directly after the '?'.
                _VData = AppShared.DomainName_SMS + "FrmSmsConfirm.php?" + _VData;
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                // With UseShellExecute on, a URL as FileName opens in the default browser; the
                // page there does the sending, and this screen does not wait for or read any
                // result.
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.FileName = _VData;
                proc.Start();
            }
            catch (Exception _Ex)
            {
                AppShared.SetErrorLog("CheckInSMS_WBW_DEP_START() - Error --> " + _Ex.ToString());
            }
            // The panel is hidden after every attempt, including when building the link or
            // starting the browser throws, and also when the warning return above exits early? No:
            // the early return skips this line, so the panel stays open for the user to fill in
            // the missing fields.
            this.c81f3aa7e1cae3f821c26a833ea6d534a.Visible = false;
        }
        private void PrintCheckinedSlip_Click(object sender, EventArgs e)
        {
            Display_Outstanding_Amount();
        }
        private void lblbluetext_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btn_ToolTip.ToolTipIcon = ToolTipIcon.Error;
            this.btn_ToolTip.ToolTipTitle = "Booking Outstanding List";
            this.btn_ToolTip.SetToolTip(this.c24176c8a8100bfea5592ef696f28b1ce, "Booking Outstanding List");
        }
        private void lblbluetext_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = System.Windows.Forms.Cursors.Default;
            this.btn_ToolTip.SetToolTip(this.c24176c8a8100bfea5592ef696f28b1ce, "");
        }
        private void btnSendDelaySMS_Click(object sender, EventArgs e)
        {
            try
            {
                if (this.ce974c5f18d1dffe83bb801f7092c5f0a.Text == "" || this.c38d6edcbce3f483e036d04034026acd8.Text == "") { ZalviRen.Show("Please Enter Customter Name and Phone No!", "Send Message", ZalviRen.MessageIcon.Warning); return; }
                String _Data = "";
                _Data = AppShared.Company_Id_Session.ToString();
                _Data = _Data + "~" + AppShared.Branch_Id.ToString();
                _Data = _Data + "~" + AppShared.Branch_User_Id.ToString();
                _Data = _Data + "~" + "2";
                _Data = _Data + "~" + "Delay_SMS";
                _Data = _Data + "~" + "Delay_SMS";
                _Data = _Data + "~" + AppShared.Branch_UserName;
                _Data = _Data + "~" + this.c38d6edcbce3f483e036d04034026acd8.Text;
                _Data = _Data + "~" + this.ce974c5f18d1dffe83bb801f7092c5f0a.Text;
                _Data = _Data + "~" + this.cc1064114f2d5b679adaacd817aaa5af7.Text;
                _Data = _Data + "~" + AppShared.CompanyName;
                _Data = _Data + "~" + AppShared.Branch_Name;
                // Same payload layout and character replacements as the check-in message; only the
                // two message-type fields differ, so changes to one handler should be mirrored in
                // the other.
                String _VData = AppShared.EncryptString(_Data, AppShared.SMS_Key);
                _VData = _VData.Replace("/", "_sp_");
                _VData = _VData.Replace("\\", "_ps_");
                _VData = _VData.Replace("+", "_AND_");
                _VData = _VData.Replace("=", "_EQ_");
                _VData = _VData.Replace("&", "::");
                _VData = _VData.Replace("{UNREADABLE_6}", "{UNREADABLE_6_TO}");
                _VData = _VData.Replace("{UNREADABLE_7}", "{UNREADABLE_7_TO}");
                _VData = AppShared.DomainName_SMS + "FrmSmsConfirm.php?" + _VData;
                System.Diagnostics.Process proc = new System.Diagnostics.Process();
                proc.StartInfo.UseShellExecute = true;
                proc.StartInfo.FileName = _VData;
                proc.Start();
            }
            catch (Exception _Ex)
            {
                AppShared.SetErrorLog("btnSendDelaySMS() - Error --> " + _Ex.ToString());
            }
            // Hidden after a send attempt or a logged failure, but not after the missing-field
            // warning, which returns before this line.
            this.c81f3aa7e1cae3f821c26a833ea6d534a.Visible = false;
        }
        private void button2_Paint(object sender, PaintEventArgs e)
        {
            try
            {
                string _Description = ((sender as Button).AccessibleDescription);
                // AccessibleDescription has to hold exactly six '*'-separated numbers; any other
                // count draws nothing. A part that is not numeric throws and the error is written
                // to the log.
                string[] _Parts = _Description.Split('*');
                if (_Parts.Length == 6)
                {
                    SolidBrush drawBrush = new SolidBrush(FL);
                    SolidBrush lBrush = new SolidBrush(Sl);
                    // The stored widths and x-offset are halved and the bars sit at y 213 with
                    // height 42, for example "200*240*100*..." gives one bar 100 wide at x 0 and a
                    // second bar 50 wide at x 120.
                    Rectangle rect = new Rectangle(0, 213, Convert.ToInt32(_Parts[0]) / 2, 42);
                    Rectangle rectR = new Rectangle(Convert.ToInt32(_Parts[1]) / 2, 213, Convert.ToInt32(_Parts[2]) / 2, 42);
                    e.Graphics.FillRectangle(drawBrush, rect);
                    e.Graphics.FillRectangle(lBrush, rectR);
                    using (Font drawFont = new Font("Seaoe UI", 14, FontStyle.Bold, GraphicsUnit.Pixel))
                    {
                        // A zero in the fourth part puts the label at x 9, and any other value
                        // puts it at x 20; the fifth part is the text's y.
                        PointF drawPoint = new PointF(Convert.ToInt32(_Parts[3]) == 0 ? 9 : 20, Convert.ToInt32(_Parts[4]));
                        e.Graphics.DrawString((sender as Button).AccessibleName, drawFont, Brushes.Black, drawPoint);
                        PointF drawPoint1 = new PointF((Convert.ToInt32(_Parts[1]) / 2) + 15, Convert.ToInt32(_Parts[4]));
                        e.Graphics.DrawString("Seat ", drawFont, Brushes.WhiteSmoke, drawPoint1);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("button2_Paint() - Error --> " + ex.ToString());
            }
        }
    }
}
