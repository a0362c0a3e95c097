/*
 * Handles mouse and hover events for the booking form's search-area buttons, combo boxes, labels
 * and links. Press handlers set a control's border to Fixed3D on MouseDown and back to FixedSingle
 * on MouseUp to give a pressed look. Enter and leave handlers switch the form cursor between Hand
 * and Default and fill the shared btn_ToolTip with text fetched through AppShared.GetValue. The
 * pick-up and drop combo handlers build richer hover text by finding the row for the selected
 * route and passing it to ShowToolTipPNL. ft_MouseMove turns the hovered control's name into a row
 * index, stores it in searchRowIndex and lastClickedControl, and opens ShowStatusPNL for that row.
 */
using System;
using System.Web;
using System.Windows.Forms;
using System.Data;
using System.Text;
using System.Drawing;
using TelsaRio;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Management;
using System.Linq;
using System.Linq.Expressions;
using WebClient = TelsaRio.StatusColumns;
using System.Collections.Concurrent;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region -------------- Page Events -------------

        /// <summary>
        /// Ignores sender and only restores the default cursor, so any control's leave or end event
        /// can be wired to it.
        /// </summary>
        private void EndButtonEvents(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// The sunken Fixed3D border stays until the matching MouseUp below restores FixedSingle.
        /// </summary>
        private void btnRouteWise_MouseDown(object sender, MouseEventArgs e)
        {
            c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnRouteWise_MouseUp(object sender, MouseEventArgs e)
        {
            c7162fea24f0b12b41d6bbfe4b4b6a585.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The title is set again on every entry because btn_ToolTip is shared by the controls in
        /// this file, and other handlers overwrite it with titles such as Failed, Status or
        /// CompanyName.
        /// </summary>
        private void btnRouteWise_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Text);
            btn_ToolTip.SetToolTip(c10f6476d6026e85d606e8f83769ef558, AppShared.GetValue(AppConstants.Refresh));
        }

        private void btnSearchFilter_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void btnSearchFilter_MouseDown(object sender, MouseEventArgs e)
        {
            c10f6476d6026e85d606e8f83769ef558.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnSearchFilter_MouseUp(object sender, MouseEventArgs e)
        {
            c10f6476d6026e85d606e8f83769ef558.BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnShowAllTickets_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void btnShowAllTickets_MouseDown(object sender, MouseEventArgs e)
        {
            cc0cb2b0315aff2197b4681308ce47ef2.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnShowAllTickets_MouseUp(object sender, MouseEventArgs e)
        {
            cc0cb2b0315aff2197b4681308ce47ef2.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// The hand cursor set here stays until the MouseLeave handler resets it to Default.
        /// </summary>
        private void btnShowAllTickets_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Text);
            btn_ToolTip.SetToolTip(cc0cb2b0315aff2197b4681308ce47ef2, AppShared.GetValue(AppConstants.reloadAllTicketReportToolTip));
        }

        private void btnShowAllTickets_Click(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Builds hover text for the drop-point combo from its displayed text, then adds " -
        /// StatusName" and " - StatusDesc" from the first matching row, skipping empty fields. For
        /// example, combo text "A" with an empty name and description "D" gives "A - D".
        /// </summary>
        private void CmbDropPoint_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Failed);
            string ToolTipText = CmbDropPoint.Text;
            try
            {
                // Filters a copy so the RowFilter set here leaves the view of dtDropPoints itself
                // unchanged.
                DataTable statusDt = dtDropPoints.Copy();
                if (statusDt.Rows.Count > 0)
                {
                    // The filter is WebClient.RouteID joined to the selected value as an integer.
                    // The joined string has to be a valid RowFilter expression. If it is not, the
                    // exception is logged and the panel shows only the combo text.
                    statusDt.DefaultView.RowFilter = WebClient.RouteID + AppShared.ConvertToInt32(CmbDropPoint.SelectedValue);
                }

                // ToTable keeps only the filtered rows, so Rows[0] below is the first match. If
                // the copy was empty, no filter was set and the table stays empty.
                statusDt = statusDt.DefaultView.ToTable();
                if (statusDt.Rows.Count > 0)
                {
                    if (AppShared.SafeString(statusDt.Rows[0][WebClient.StatusName]) != "")
                    {
                        ToolTipText = ToolTipText + " - " + AppShared.SafeString(statusDt.Rows[0][WebClient.StatusName]);
                    }
                    if (AppShared.SafeString(statusDt.Rows[0][WebClient.StatusDesc]) != "")
                    {
                        ToolTipText = ToolTipText + " - " + AppShared.SafeString(statusDt.Rows[0][WebClient.StatusDesc]);
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(AppConstants.Error + ex.ToString());
            }
            // Runs after the catch, so the panel appears even when the lookup throws, showing
            // whatever text was built so far.
            ShowToolTipPNL(AppShared.GetValue(AppConstants.Failed), ToolTipText, 0);
        }

        /// <summary>
        /// Uses DataTable.Select on dtPickUpDrop instead of a filtered copy, which changes no view.
        /// Each non-empty field is added with a label prefix through AppShared.GetValue.
        /// </summary>
        private void cmbPickUpPoint_MouseEnter(object sender, EventArgs e)
        {
            try
            {
                int index_TripData = AppShared.ConvertToInt32(cmbPickUpPoint.SelectedValue);
                DataRow[] drs = dtPickUpDrop.Select(WebClient.RouteID + index_TripData);
                StringBuilder ToolTipText = new StringBuilder();
                // Append, not AppendLine, is used here, so the first labelled field continues on
                // the same line as the combo text. Each later field starts after the newline
                // written by the previous AppendLine. For example, text "A" with only a status
                // name "X" gives "A" + prefix + "X" followed by a newline.
                ToolTipText.Append(cmbPickUpPoint.Text);
                if (drs.Length > 0)
                {
                    DataRow row_TripData = drs[0];
                    if (!string.IsNullOrEmpty(AppShared.SafeString(row_TripData[WebClient.StatusName])))
                    {
                        StringBuilder tt1 = ToolTipText.AppendLine(AppShared.GetValue(AppConstants.SLNO) + AppShared.SafeString(row_TripData[WebClient.StatusName]));
                    }
                    if (!string.IsNullOrEmpty(AppShared.SafeString(row_TripData[WebClient.CreatedByName])))
                    {
                        ToolTipText.AppendLine(AppShared.GetValue(AppConstants.Status) + AppShared.SafeString(row_TripData[WebClient.CreatedByName]));
                    }
                    if (!string.IsNullOrEmpty(AppShared.SafeString(row_TripData[WebClient.StatusDesc])))
                    {
                        StringBuilder tt3 = ToolTipText.AppendLine(AppShared.GetValue(AppConstants.CreatedByWithDots) + AppShared.SafeString(row_TripData[WebClient.StatusDesc]));
                    }
                }
                // Unlike the drop-point handler, the panel is shown inside the try. If the Select
                // expression or a column lookup throws, the error is logged and no panel appears.
                ShowToolTipPNL(AppShared.GetValue(AppConstants.PickUpPoint), ToolTipText.ToString(), 0);
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(AppConstants.Error + ex.ToString());
            }
        }

        private void btnStatus_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void btnStatus_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Chooses the ticket-box hint from the booking type selected in
        /// c31865be07ae9f07de8af5c7a035c07a8, returning after the first match. If the value matches
        /// none of the six types, the title still changes but c2ea7ff15e62dd24704036b50d6f912cc
        /// keeps whatever hint text it already had.
        /// </summary>
        private void txtTicketNo_MouseEnter(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Status);
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.Pending)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.PendingTicketsToolTip));
                return;
            }
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.Confirmed)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.ConfirmedTicketsToolTip));
                return;
            }
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.CancelTicket)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.CancelTicketsToolTip));
                return;
            }
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.TPR)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.TPRTicketsToolTip));
                return;
            }
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.OnlineQueue)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.OnlineTicketToolTip));
                return;
            }
            if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == AppConstants.BookingType.ExpressPending)
            {
                btn_ToolTip.SetToolTip(c2ea7ff15e62dd24704036b50d6f912cc, AppShared.GetValue(AppConstants.ExpressPendingTicketToolTip));
            }
        }

        private void txtTicketNo_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void PictureBox_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        /// <summary>
        /// Shared by several picture boxes, so the border change goes on the sender. Only
        /// PictureBox controls should be wired here, since the cast yields null for any other
        /// sender.
        /// </summary>
        private void PictureBox_MouseDown(object sender, MouseEventArgs e)
        {
            (sender as PictureBox).BorderStyle = BorderStyle.Fixed3D;
        }

        private void PictureBox_MouseUp(object sender, MouseEventArgs e)
        {
            (sender as PictureBox).BorderStyle = BorderStyle.FixedSingle;
        }

        private void btnAbsent_MouseDown(object sender, MouseEventArgs e)
        {
            c6264d15131e4c17bc0941d481ee89cec.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnAbsent_MouseUp(object sender, MouseEventArgs e)
        {
            c6264d15131e4c17bc0941d481ee89cec.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Same pattern as the other buttons: hand cursor on entry, then the shared tooltip's title
        /// and text for c6264d15131e4c17bc0941d481ee89cec.
        /// </summary>
        private void btnAbsent_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Text);
            btn_ToolTip.SetToolTip(c6264d15131e4c17bc0941d481ee89cec, AppShared.GetValue(AppConstants.AbsentToolTip));
        }

        private void btnAbsent_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void btnSeatLayout_MouseDown(object sender, MouseEventArgs e)
        {
            c8d63edfee0bccd626224fb2522c53407.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnSeatLayout_MouseUp(object sender, MouseEventArgs e)
        {
            c8d63edfee0bccd626224fb2522c53407.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Attaches the seat-layout hint to c8d63edfee0bccd626224fb2522c53407. The matching
        /// MouseLeave restores the default cursor.
        /// </summary>
        private void btnSeatLayout_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Text);
            btn_ToolTip.SetToolTip(c8d63edfee0bccd626224fb2522c53407, AppShared.GetValue(AppConstants.SeatLayoutToolTip));
        }

        private void btnSeatLayout_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lblCompanyName_Click(object sender, EventArgs e)
        {

        }

        private void ResetCursor(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        private void lblCompanyName_MouseEnter(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.CompanyName);
            btn_ToolTip.SetToolTip(c90fa3ec86faf75b4aec54955b091d838, AppShared.GetValue(AppConstants.CompanyNameToolTip));
        }

        /// <summary>
        /// Clears the hint with an empty string and resets the title to the generic Text value, so
        /// the company-name hint shows only while the pointer is over the label.
        /// </summary>
        private void lblCompanyName_MouseLeave(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipTitle = AppShared.GetValue(AppConstants.Text);
            btn_ToolTip.SetToolTip(c90fa3ec86faf75b4aec54955b091d838, "");
        }

        private void lblCompanyName_MouseDown(object sender, MouseEventArgs e)
        {
            c90fa3ec86faf75b4aec54955b091d838.BorderStyle = BorderStyle.Fixed3D;
        }

        private void lblCompanyName_MouseUp(object sender, MouseEventArgs e)
        {
            c90fa3ec86faf75b4aec54955b091d838.BorderStyle = BorderStyle.FixedSingle;
        }

        /// <summary>
        /// Does nothing when the cursor is still at c590d365a226ed90f09293c83b1450b91 and
        /// c6b82db0d7720a3963efbb0249f52e99e is true. This avoids repeating the lookup and
        /// ShowStatusPNL for events at an unchanged position.
        /// </summary>
        private void ft_MouseMove(object sender, EventArgs e)
        {
            if (c590d365a226ed90f09293c83b1450b91 == Cursor.Position && c6b82db0d7720a3963efbb0249f52e99e == true)
            {
                return;
            }
            // The sender is stored only so its name can be read. The row's txt control replaces it
            // further down.
            lastClickedControl = sender as Control;
            try
            {
                string type = "";
                // The checks run one after another with no else. When a name contains more than
                // one prefix, the last matching check wins; for example, a name holding both the
                // DropPoint and txt values is treated as txt.
                if (lastClickedControl.Name.Contains(AppConstants.Search))
                {
                    type = AppConstants.Search;
                }
                if (lastClickedControl.Name.Contains(AppConstants.Stat))
                {
                    type = AppConstants.Stat;
                }
                if (lastClickedControl.Name.Contains(AppConstants.show))
                {
                    type = AppConstants.show;
                }
                if (lastClickedControl.Name.Contains(AppConstants.tripData))
                {
                    type = AppConstants.tripData;
                }
                if (lastClickedControl.Name.Contains(AppConstants.DropPoint))
                {
                    type = AppConstants.DropPoint;
                }
                if (lastClickedControl.Name.Contains(AppConstants.txt))
                {
                    type = AppConstants.txt;
                }
                string index = lastClickedControl.Name;
                // Removing the prefix leaves the row number: a name of AppConstants.Search
                // followed by "3" gives "3" and searchRowIndex 3. If no prefix matched, type stays
                // empty, String.Replace throws for an empty search value, and the catch logs the
                // error.
                index = index.Replace(type, "");
                searchRowIndex = AppShared.ConvertToInt32(index);

                // Both controls for the row are found by name in
                // ca5355b80f11848774576952f141295d5.Controls, whose string indexer returns null
                // for a missing key. A row without a search control opens no panel, and
                // lastClickedControl becomes the row's txt control, or null if it is missing.
                Control btn_search = this.ca5355b80f11848774576952f141295d5.Controls[AppConstants.Search + searchRowIndex];
                lastClickedControl = this.ca5355b80f11848774576952f141295d5.Controls[AppConstants.txt + searchRowIndex];
                if (btn_search != null)
                {
                    ShowStatusPNL(searchRowIndex);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(AppConstants.Error + ex.ToString());
            }
        }

        /// <summary>
        /// Keeps the link colour readable for the theme: white under the Dark theme, black
        /// otherwise. Any error, such as a sender that is not a LinkLabel, is swallowed and the
        /// colour stays as it was.
        /// </summary>
        private void HelpHyperlink_LinkVisitedChanged(object sender, EventArgs e)
        {
            try
            {
                if (SyteVel.ThemeID == AppConstants.Theme.Dark)
                {
                    (sender as LinkLabel).LinkColor = Color.White;
                    return;
                }
                (sender as LinkLabel).LinkColor = Color.Black;
            }
            catch
            {
            }
        }

        /// <summary>
        /// suppressAutoTab stays true only while the mouse button is held on the link.
        /// </summary>
        private void ls_link_MouseDown(object sender, MouseEventArgs e)
        {
            suppressAutoTab = true;
        }

        private void ls_link_MouseUp(object sender, MouseEventArgs e)
        {
            suppressAutoTab = false;
        }

        /// <summary>
        /// Also clears the flag on leave, so moving off the link while the button is pressed ends
        /// the suppression as well.
        /// </summary>
        private void ls_link_MouseLeave(object sender, EventArgs e)
        {
            suppressAutoTab = false;
        }

        /// <summary>
        /// Gives the pressed look to cd8f33c264f76e899f5b8a87f62d10354 until the MouseUp below
        /// restores the flat border.
        /// </summary>
        private void btnStatus_MouseDown(object sender, MouseEventArgs e)
        {
            cd8f33c264f76e899f5b8a87f62d10354.BorderStyle = BorderStyle.Fixed3D;
        }

        private void btnStatus_MouseUp(object sender, MouseEventArgs e)
        {
            cd8f33c264f76e899f5b8a87f62d10354.BorderStyle = BorderStyle.FixedSingle;
        }

        #endregion
    }
}
