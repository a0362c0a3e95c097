/*
 * Handles field-level events on the booking form. When a fare box loses focus, a typed rate below
 * the stored minimum is raised to that minimum, then AppShared.IS_ApplySeatRate is recomputed. The
 * contact person's full text is shown as a tooltip, and an external login page is opened through
 * the shell using encrypted, URL-encoded session values. As booking fields gain or lose focus, the
 * seat display is refreshed through ShowOnlySelectedSeats. Coupon, stage, seat and boarding fields
 * pass the "EnterLeave" mode, and the other fields pass an empty mode. The coupon and seat Enter
 * handlers first set a zero coupon number to 1.
 */
using System;
using System.ComponentModel;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using Microsoft.Win32;
using System.Management;
using System.Net.NetworkInformation;
using ICSharpCode.SharpZipLib.Zip;
using System.Windows.Forms.VisualStyles;
using Newtonsoft.Json.Linq;
namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Raises an edited fare to its stored minimum when the user may change fares but not lower
        /// them, and the sender box is editable and enabled. The sender is matched to a rate box by
        /// comparing control names. For example, if the stored RM_ACSeatRate is 500 and the user
        /// typed 450 in txt_RM_ACSeatRate, the text becomes "500". A value at or above the minimum
        /// is left as typed.
        /// </summary>
        private void txtSeatRate_TextLeave(object sender, EventArgs e)
        {
            TextBox objTxtRate = (sender as TextBox);
            // In add mode the minimums come from Curbook.
            if (BookingType == AppShared.TransactionType.Add && (AppShared.UserRightsGA.AllowFareChange == true && AppShared.UserRightsGA.AllowLessFareChange == false) && (objTxtRate.ReadOnly == false && objTxtRate.Enabled == true))
            {
                bool chkFareChange = true;

                // Without the right to change fares in return bookings, the check is skipped when
                // RTM_FromCityID is nonzero and differs from the branch city. When RTM_FromCityID
                // is 0, the check stays on.
                if (AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking == false)
                    if (AppShared.Branch_CityId != Curbook.RTM_FromCityID)
                        if (Curbook.RTM_FromCityID != 0)
                            chkFareChange = false;

                // This early return also skips the label below, so IS_ApplySeatRate keeps its
                // previous value on this path only.
                if (chkFareChange == false) return;

                // Each block compares the converted text with one stored rate. When the text is
                // below that rate, the block writes the rate back and jumps to the label, so no
                // later block is tested.
                if (objTxtRate.Name == txt_RM_ACSeatRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_ACSeatRate)
                    {
                        objTxtRate.Text = Curbook.RM_ACSeatRate.ToString();
                        goto CheckApplySeatRate;
                    }
                if (objTxtRate.Name == txt_RM_ACSleeperRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_ACSleeperRate)
                    {
                        objTxtRate.Text = Curbook.RM_ACSleeperRate.ToString();
                        goto CheckApplySeatRate;
                    }
                if (objTxtRate.Name == txt_RM_ACSlumberRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_ACSlumberRate)
                    {
                        objTxtRate.Text = Curbook.RM_ACSlumberRate.ToString();
                        goto CheckApplySeatRate;
                    }
                if (objTxtRate.Name == txt_RM_NonACSeatRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_NonACSeatRate)
                    {
                        objTxtRate.Text = Curbook.RM_NonACSeatRate.ToString();
                        goto CheckApplySeatRate;
                    }
                if (objTxtRate.Name == txt_RM_NonACSleeperRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_NonACSleeperRate)
                    {
                        objTxtRate.Text = Curbook.RM_NonACSleeperRate.ToString();
                        goto CheckApplySeatRate;
                    }
                if (objTxtRate.Name == txt_RM_NonAcSlumberRate.Name)
                    if (AppShared.ConvertToDouble(objTxtRate.Text) < Curbook.RM_NonAcSlumberRate)
                    {
                        objTxtRate.Text = Curbook.RM_NonAcSlumberRate.ToString();
                        goto CheckApplySeatRate;
                    }
            }

            // In update mode the same rights and return-booking rules apply, but the minimums come
            // from Modify instead of Curbook. This block is reached only when BookingType is not
            // Add, because the add branch either returns early or jumps to the label.
            if (BookingType == AppShared.TransactionType.Update && (AppShared.UserRightsGA.AllowFareChange == true && AppShared.UserRightsGA.AllowLessFareChange == false) && (objTxtRate.ReadOnly == false && objTxtRate.Enabled == true))
            {
                bool chkFareChange = true;

                if (AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking == false)
                    if (AppShared.Branch_CityId != Curbook.RTM_FromCityID)
                        if (Curbook.RTM_FromCityID != 0)
                            chkFareChange = false;

                // When the return-booking rule turns the check off, control falls through to the
                // label. Unlike the add branch, the flag is still recomputed here.
                if (chkFareChange == true)
                    {
                        if (objTxtRate.Name == txt_RM_ACSeatRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_ACSeatRate)
                            {
                                objTxtRate.Text = Modify.RM_ACSeatRate.ToString();
                                goto CheckApplySeatRate;
                            }
                        if (objTxtRate.Name == txt_RM_ACSleeperRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_ACSleeperRate)
                            {
                                objTxtRate.Text = Modify.RM_ACSleeperRate.ToString();
                                goto CheckApplySeatRate;
                            }
                        if (objTxtRate.Name == txt_RM_ACSlumberRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_ACSlumberRate)
                            {
                                objTxtRate.Text = Modify.RM_ACSlumberRate.ToString();
                                goto CheckApplySeatRate;
                            }
                        if (objTxtRate.Name == txt_RM_NonACSeatRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_NonACSeatRate)
                            {
                                objTxtRate.Text = Modify.RM_NonACSeatRate.ToString();
                                goto CheckApplySeatRate;
                            }
                        if (objTxtRate.Name == txt_RM_NonACSleeperRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_NonACSleeperRate)
                            {
                                objTxtRate.Text = Modify.RM_NonACSleeperRate.ToString();
                                goto CheckApplySeatRate;
                            }
                        // This last block reaches the label by falling through, so it needs no
                        // jump.
                        if (objTxtRate.Name == txt_RM_NonAcSlumberRate.Name)
                            if (AppShared.ConvertToDouble(objTxtRate.Text) < Modify.RM_NonAcSlumberRate)
                            {
                                objTxtRate.Text = Modify.RM_NonAcSlumberRate.ToString();
                            }
                    }
            }

            // The nested conditional reduces to the boolean result of IfFareChangedApplySeatFare,
            // stored in shared state after any clamping has changed the text.
            CheckApplySeatRate:
            AppShared.IS_ApplySeatRate = (IfFareChangedApplySeatFare() == true ? 1 : 0) == 1 ? true : false;
        }
        /// <summary>
        /// Shows the whole contact person text as a tooltip with a warning icon and the title
        /// "Information", attached to txt_ContactPerson.
        /// </summary>
        private void LinkContactPerson_MouseHover(object sender, EventArgs e)
        {
            btn_ToolTip.ToolTipIcon = ToolTipIcon.Warning;
            btn_ToolTip.ToolTipTitle = "  Information";
            btn_ToolTip.SetToolTip(this.txt_ContactPerson, this.txt_ContactPerson.Text);
        }

        /// <summary>
        /// Setting empty text removes the tooltip set on hover.
        /// </summary>
        private void LinkContactPerson_MouseLeave(object sender, EventArgs e)
        {
            btn_ToolTip.SetToolTip(this.txt_ContactPerson, "");
        }

        private void pnlButton_MouseHover(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Does nothing unless SyteVel.ADLABSVISIBLE is set. An empty ADLABSURL shows a warning
        /// instead of opening anything.
        /// </summary>
        private void plnClickClear_MouseClick(object sender, EventArgs e)
        {
            if (SyteVel.ADLABSVISIBLE)
            {
                try
                {
                    if (SyteVel.ADLABSURL != "")
                    {
                        // Six session values are encrypted with AppShared.SecretKey. Each is then
                        // URL-encoded so that reserved characters in the encrypted output do not
                        // break the query string.
                        string CompanyId = AppShared.EncryptString(AppShared.Company_Id_Session.ToString(), AppShared.SecretKey);
                        string BranchCode = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);
                        string CurrentUserName = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                        string CurrentUserPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                        string Branch_Id = AppShared.EncryptString(AppShared.Branch_Id.ToString(), AppShared.SecretKey);
                        string Branch_User_Id = AppShared.EncryptString(AppShared.Branch_User_Id.ToString(), AppShared.SecretKey);
                        CompanyId = System.Web.HttpUtility.UrlEncode(CompanyId);
                        BranchCode = System.Web.HttpUtility.UrlEncode(BranchCode);
                        CurrentUserName = System.Web.HttpUtility.UrlEncode(CurrentUserName);
                        CurrentUserPassword = System.Web.HttpUtility.UrlEncode(CurrentUserPassword);
                        Branch_Id = System.Web.HttpUtility.UrlEncode(Branch_Id);
                        Branch_User_Id = System.Web.HttpUtility.UrlEncode(Branch_User_Id);
                        // The page name and query string are appended directly to ADLABSURL, so
                        // that value must end where a relative page path can follow.
                        string url = "frmLoginBis.aspx?RequestId=" + CompanyId + "&Uname=" + CurrentUserName + "&UPassword=" + CurrentUserPassword + "&Branch_User_Id=" + Branch_User_Id + "&Branch_Id=" + Branch_Id + "&Code=" + BranchCode;
                        System.Diagnostics.Process pnt = new System.Diagnostics.Process();
                        // With shell execution on, the operating system opens the combined URL
                        // with its default handler rather than treating it as an executable path.
                        pnt.StartInfo.UseShellExecute = true;
                        pnt.StartInfo.FileName = SyteVel.ADLABSURL + url;
                        bool bbt = pnt.Start();
                    }
                    else
                    {
                        ZalviRen.Show("Server link is not available. Please contact Support Team.", "Information.", ZalviRen.MessageIcon.Warning);
                    }
                }
                catch (Exception ex)
                {
                    // Any failure while building or starting the process is shown as a warning
                    // message and goes no further.
                    ZalviRen.Show(ex.Message, "Information.", ZalviRen.MessageIcon.Warning);
                }
            }
        }

        /// <summary>
        /// Shows a hand cursor over the contact link. The MouseLeave_1 handler below restores the
        /// default cursor.
        /// </summary>
        private void LinkContactPerson_MouseEnter(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Hand;
        }

        private void LinkContactPerson_MouseLeave_1(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;
        }

        /// <summary>
        /// When the coupon number converts to 0, it is set to "1" and CheckSetCoupons("") runs
        /// before the refresh. The seat display then works with at least one coupon.
        /// </summary>
        private void txt_RM_CouponNo_Enter(object sender, EventArgs e)
        {
            if (AppShared.ConvertToInt32(txt_RM_CouponNo.Text) == 0)
            {
                txt_RM_CouponNo.Text = "1";
                CheckSetCoupons("");
            }
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        /// <summary>
        /// Each Enter and Leave handler from here down hands its sender to ShowOnlySelectedSeats
        /// with a mode string. Only the coupon and seat Enter handlers do extra work first.
        /// </summary>
        private void txt_RM_CouponNo_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_StageId_Enter(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_StageId_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void SelectedSeats_EnterLeave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        /// <summary>
        /// Sets the same coupon default as the coupon Enter handler, so focusing the seat number
        /// first still leaves a coupon count of at least 1.
        /// </summary>
        private void txt_RM_SeatNo_Enter(object sender, EventArgs e)
        {
            if (AppShared.ConvertToInt32(txt_RM_CouponNo.Text) == 0)
            {
                txt_RM_CouponNo.Text = "1";
                CheckSetCoupons("");
            }
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_SeatNo_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_BoardingCity_Enter(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_BoardingCity_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_BoardingPointId_Enter(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        private void txt_RM_BoardingPointId_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "EnterLeave");

        }

        /// <summary>
        /// The destination handlers and the numbered SelectedSeats handlers pass an empty mode
        /// instead of "EnterLeave".
        /// </summary>
        private void txt_DestinationIds_Enter(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void txt_DestinationIds_Leave(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event1(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        /// <summary>
        /// When the box is left empty and its Tag is empty, the text turns silver to show a
        /// placeholder look. The seat refresh runs whether or not the box was empty.
        /// </summary>
        private void PlaceholderText_Leave(object sender, EventArgs e)
        {
            if ((sender as TextBox).Text == "")
            {
                if (AppShared.SafeString((sender as TextBox).Tag) == "")
                {
                    (sender as TextBox).Text = "";
                    (sender as TextBox).ForeColor = Color.Silver;
                }
            }
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event2(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event3(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event4(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event5(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event6(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event7(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        /// <summary>
        /// Both hovering over the title and leaving it hide pnl_Title.
        /// </summary>
        private void lbl_Title_MouseHover(object sender, EventArgs e)
        {
            pnl_Title.Visible = false;

        }

        private void lbl_Title_MouseLeave(object sender, EventArgs e)
        {
            pnl_Title.Visible = false;

        }

        private void SelectedSeats_Event8(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event9(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        private void SelectedSeats_Event10(object sender, EventArgs e)
        {
            ShowOnlySelectedSeats(sender, "");

        }

        /// <summary>
        /// Leaving the grid resets the form cursor, matching the per-cell reset below.
        /// </summary>
        private void dgv_Seats_MouseLeave(object sender, EventArgs e)
        {
            this.Cursor = Cursors.Default;

        }

        /// <summary>
        /// Restores the row the pointer just left to bold Verdana 10 with black text on white.
        /// Selection colours are set to the same values, so a selected row looks identical to an
        /// unselected one after the pointer leaves.
        /// </summary>
        private void dgv_Seats_CellMouseLeave(object sender, DataGridViewCellEventArgs e)
        {
            // Leaving a header cell gives a RowIndex of -1, which makes Rows throw. The empty
            // catch discards that error and any other, so the handler never raises.
            try
            {
                dgv_Seats.Rows[e.RowIndex].DefaultCellStyle.Font = new System.Drawing.Font("Verdana", 10.00F, System.Drawing.FontStyle.Bold);
                dgv_Seats.Rows[e.RowIndex].DataGridView.Cursor = Cursors.Default;

                dgv_Seats.Rows[e.RowIndex].DefaultCellStyle.BackColor = Color.White;
                dgv_Seats.Rows[e.RowIndex].DefaultCellStyle.ForeColor = Color.Black;
                dgv_Seats.Rows[e.RowIndex].DefaultCellStyle.SelectionBackColor = Color.White;
                dgv_Seats.Rows[e.RowIndex].DefaultCellStyle.SelectionForeColor = Color.Black;
            }
            catch { }
        }
    }
}
