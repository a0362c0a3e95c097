using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using System.Data.SqlClient;
using TelsaRio.Class.Properties;
using System.Linq;
using Newtonsoft.Json;
using System.Timers;
using TelsaRio.Class;
using System.Windows.Input;
using System.Security.Cryptography;
namespace TelsaRio
{
	public partial class ITSBooking : Form
	{

        /// <summary>
        /// Handles keydown on textboxes related to passenger age detail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Up arrow: moves focus to the passenger name box found from this field. If no such
            // name box is found, handling falls through to the age-field navigation instead.
            if (e.KeyCode == Keys.Up)
            {
                TextBox currentControl = FindControlRecursive("txtName",sender as TextBox) as TextBox;
                if (currentControl != null)
                {
                    // The empty-name jump applies only when details are fetched for all
                    // passengers, either by the checkbox or by the exe setting. Otherwise focus
                    // simply goes to the found name box.
                    if (chkForAll.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        // An empty name box means the row has no entry yet. Focus then goes to the
                        // first TextBox named "txtName" directly inside pnlpara, in control
                        // collection order.
                        if (currentControl.Text== "")
                        {
                            // Focusing the panel first moves focus off the current row before the
                            // target box inside it takes focus.
                            pnlpara.Focus();
                            foreach (Control existingControl in pnlpara.Controls)
                            {
                                if (existingControl.GetType() == currentControl.GetType())
                                {
                                    if (existingControl.Name == "txtName")
                                    {
                                        existingControl.Focus();
                                        return;
                                    }
                                }
                            }
                            // Also returns when no matching name box exists in pnlpara, so focus
                            // stays on the panel.
                            return;
                        }
                    }
                   currentControl.Focus();
                }
                else
                {
                    txt_age_KeyDown(sender, e);
                }
            }
            // Down arrow always goes to the age-field navigation, whichever branch Up took. This
            // handler does no navigation of its own for Down.
            if (e.KeyCode == Keys.Down)
            {
                txt_age_KeyDown(sender, e);
            }
        }
         
        /// <summary>
        /// Handles keydown on textboxes related to passenger age detail
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtBox_KeyDown_FirstCell(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Same Up/Down navigation as txtBox_KeyDown, wired to the first cell of a row. A
            // change to one handler must be repeated in the other four copies.
            if (e.KeyCode == Keys.Up)
            {
                TextBox currentControl = FindControlRecursive("txtName", sender as TextBox) as TextBox;
                if (currentControl != null)
                {
                    if (chkForAll.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (currentControl.Text == "")
                        {
                            pnlpara.Focus();
                            foreach (Control existingControl in pnlpara.Controls)
                            {
                                if (existingControl.GetType() == currentControl.GetType())
                                {
                                    if (existingControl.Name == "txtName")
                                    {
                                        existingControl.Focus();
                                        return;
                                    }
                                }
                            }
                            return;
                        }
                    }
                    currentControl.Focus();
                }
                else
                {
                    txt_age_KeyDown(sender, e);
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                txt_age_KeyDown(sender, e);
            }
        }
#if false // repeat: the fuller copy is in ITSBooking.ExtraFieldKeyDown.cs
        /// <summary>
        /// Handles keydown on textboxes related to user details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMobile_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Same navigation rules as the passenger field handlers. The lookup starts from the
            // mobile box rather than an age box.
            if (e.KeyCode == Keys.Up)
            {
                TextBox currentControl = FindControlRecursive("txtName", sender as TextBox) as TextBox;
                if (currentControl != null)
                {
                    if (chkForAll.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (currentControl.Text == "")
                        {
                            pnlpara.Focus();
                            foreach (Control existingControl in pnlpara.Controls)
                            {
                                if (existingControl.GetType() == currentControl.GetType())
                                {
                                    if (existingControl.Name == "txtName")
                                    {
                                        existingControl.Focus();
                                        return;
                                    }
                                }
                            }
                            return;
                        }
                    }
                    currentControl.Focus();
                }
                else
                {
                    txt_age_KeyDown(sender, e);
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                txt_age_KeyDown(sender, e);
            }
        }
#endif
        /// <summary>
        /// Handles keydown on textboxes related to user details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtMobile_KeyDown_FirstCell(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // First-cell copy of txtMobile_KeyDown with identical logic.
            if (e.KeyCode == Keys.Up)
            {
                TextBox currentControl = FindControlRecursive("txtName", sender as TextBox) as TextBox;
                if (currentControl != null)
                {
                    if (chkForAll.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (currentControl.Text == "")
                        {
                            pnlpara.Focus();
                            foreach (Control existingControl in pnlpara.Controls)
                            {
                                if (existingControl.GetType() == currentControl.GetType())
                                {
                                    if (existingControl.Name == "txtName")
                                    {
                                        existingControl.Focus();
                                        return;
                                    }
                                }
                            }
                            return;
                        }
                    }
                    currentControl.Focus();
                }
                else
                {
                    txt_age_KeyDown(sender, e);
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                txt_age_KeyDown(sender, e);
            }
        }

        /// <summary>
        /// Handles keydown on textboxes related to passenger and user details
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtSeat_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // Seat field copy of the same Up/Down navigation.
            if (e.KeyCode == Keys.Up)
            {
                TextBox currentControl = FindControlRecursive("txtName", sender as TextBox) as TextBox;
                if (currentControl != null)
                {
                    if (chkForAll.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (currentControl.Text == "")
                        {
                            pnlpara.Focus();
                            foreach (Control existingControl in pnlpara.Controls)
                            {
                                if (existingControl.GetType() == currentControl.GetType())
                                {
                                    if (existingControl.Name == "txtName")
                                    {
                                        existingControl.Focus();
                                        return;
                                    }
                                }
                            }
                            return;
                        }
                    }
                    currentControl.Focus();
                }
                else
                {
                    txt_age_KeyDown(sender, e);
                }
            }
            if (e.KeyCode == Keys.Down)
            {
                txt_age_KeyDown(sender, e);
            }
        }

        /// <summary>
        /// Starts a phone (hold) booking from the selected route and time. If the grid returns
        /// Selected, the ticket is saved. If it returns FillByOption, route times are reloaded with
        /// the configured stop count.
        /// </summary>
        private void FillByOption()
        {
            try
            {
                if (SyteVel.OS_AllowAutoStopCount)
                {
                    // With auto stop count on and a count of 3, the user must confirm before
                    // continuing. Answering No focuses the search button and returns. Answering
                    // Yes continues to the phone grid.
                    if (mPHONE_WAIT_COUNT_PNRNO == 3)
                    {
                        if (ZalviRen.Show("Default Stop Count is 3 ,Do you want to continue ??", "Message", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                        {
                            cmd_av_search.Focus();

                            return;
                        }
                    }
                }
                // The journey date is stored before route validation, so it is updated even when
                // the method returns early.
                oBJ_BookingManager.JM_JourneyStartDate = DtpDateTime.Value;
                // The placeholder text means no real route time has been chosen yet. The auto-stop
                // flag is cleared so later steps do not treat this as a phone booking.
                if (cmb_RouteTimeCount.Text.Contains("Select Route"))
                {
                    mstrMsgCommon = "Please Select Route";
                    ZalviRen.Show(mstrMsgCommon, mstrTitleCommon, ZalviRen.MessageIcon.Information);
                    cmbJourneyDate.Focus();
                    isAutoStopForPhoneBooking = false;
                    return;
                }
                int iCommission;
                iCommission = 0;


                // Despite the variable name, this holds the selected route time id and is used as
                // the filter key below.
                iCommission = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);

                System.Data.DataTable dtColCheck = dtRouteTimeCount.Copy();
                // The filter is set only when rows exist. On an empty table, ToTable yields zero
                // rows and the manager keeps its previous route values.
                if (dtColCheck.Rows.Count > 0)
                {
                    // The id is quoted, so the comparison relies on DataView converting the string
                    // to the column type. For example, an id of 57 gives the filter
                    // RT_RouteTimeID='57'.
                    dtColCheck.DefaultView.RowFilter = "RT_RouteTimeID='" + iCommission + "'";
                }

                dtColCheck = dtColCheck.DefaultView.ToTable();

                // Only the first matching row is used. Duplicate route time ids would be resolved
                // by table order.
                if (dtColCheck.Rows.Count > 0)
                {

                    oBJ_BookingManager.RTM_FromCityID = AppShared.ConvertToInt32(dtColCheck.Rows[0]["RTM_FromCityID"]);
                    oBJ_BookingManager.RTM_ToCityID = AppShared.ConvertToInt32(dtColCheck.Rows[0]["RTM_ToCityID"]);
                    oBJ_BookingManager.RM_RouteID = AppShared.ConvertToInt32(dtColCheck.Rows[0]["RM_RouteID"]);
                    oBJ_BookingManager.RT_RouteTimeID = AppShared.ConvertToInt32(dtColCheck.Rows[0]["RT_RouteTimeID"]);
                    oBJ_BookingManager.JM_JourneyCityTime = AppShared.SafeString(dtColCheck.Rows[0]["JM_JourneyCityTime"]);
                    oBJ_BookingManager.RT_BusCategoryID = AppShared.ConvertToInt32(dtColCheck.Rows[0]["RT_BusCategoryID"]);
                }
                // Set before the grid opens, so the save or reload paths see a phone booking in
                // progress.
                isAutoStopForPhoneBooking = true;
                TelsaRio.Class.Properties.PROP_SaveTicket prop_SaveTicket = new TelsaRio.Class.Properties.PROP_SaveTicket();
                prop_SaveTicket.CM_CompanyID = oBJ_BookingManager.CM_CompanyID;
                prop_SaveTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                prop_SaveTicket.RTM_FromCityID = oBJ_BookingManager.RTM_FromCityID;
                prop_SaveTicket.RTM_ToCityID = oBJ_BookingManager.RTM_ToCityID;
                prop_SaveTicket.RM_RouteID = oBJ_BookingManager.RM_RouteID;
                prop_SaveTicket.RT_RouteTimeID = oBJ_BookingManager.RT_RouteTimeID;
                prop_SaveTicket.JM_JourneyStartTime = oBJ_BookingManager.JM_JourneyStartTime;
                prop_SaveTicket.JM_JourneyCityTime = oBJ_BookingManager.JM_JourneyCityTime;
                prop_SaveTicket.JM_JourneyStartDate = oBJ_BookingManager.JM_JourneyStartDate;
                prop_SaveTicket.MainArragementID = oBJ_BookingManager.MainArragementID;
                prop_SaveTicket.PSI_IsSameDay = oBJ_BookingManager.PSI_IsSameDay;
                TelsaRio.ITSPhoneGrid frm = new TelsaRio.ITSPhoneGrid(prop_SaveTicket, AppShared.SearchBy.Timings);
                // The dialog result is compared by its string form against the ITSPhoneGrid
                // constants, so those constants must match DialogResult names.
                string dialog_result = frm.ShowDialog().ToString();
                if (dialog_result == ITSPhoneGrid.Selected)
                {
                    btn_Save_Click(new object(), new EventArgs());
                }
                else if (dialog_result == ITSPhoneGrid.FillByOption)
                {
                    // If conversion throws, count stays 0 and the seat count box keeps its old
                    // text. The reload then runs with a count of 0.
                    int count = 0;
                    try
                    {
                        count = AppShared.ConvertToInt32(AppShared.mPHONE_WAIT_COUNT_PNRNO);
                        txt_mPnrSeatCount.Text = count.ToString();
                    }
                    catch (System.Exception ex)
                    {
                        AppShared.SetErrorLog("mPnrSeatCount conversion Error=>" + ex.ToString());
                    }
                    // The ticket number and billing service are saved so they can be restored if
                    // the reload fails, leaving the screen as it was.
                    string strPrevPNRNo = txtTicketNo.Text;
                    int iPrevCommission = AppShared.ConvertToInt32(cmbBusServiceBilling.SelectedValue);

                    if (!callRouteTimeCount(count, AppShared.BookingType.Phone, true, true, true))
                    {
                        cmbBusServiceBilling.SelectedValue = iPrevCommission;
                        txtTicketNo.Text = strPrevPNRNo;
                        return;
                    }
                }
            }
            catch { }
        }
        /// <summary>
        /// Prepares and shows the schedule view for the chosen cities and date. It returns early on
        /// an empty schedule, or when the user declines the stop count of 1. Any exception is
        /// swallowed, so failures leave the view partly set up.
        /// </summary>
        private void LoadRouteTimeCount()
        {
            try
            {
                // Cleared first so an early return never leaves a stale phone-booking state.
                isAutoStopForPhoneBooking = false;

                // With no schedule rows, the message tells apart "no route chosen" from "no
                // services on this date".
                if (dtRouteTimeCount.Rows.Count == 0)
                {
                    if (cmb_RouteTimeCount.Text.Contains("Select Route"))
                    {
                        ZalviRen.Show("Please Select Route", mstrTitleCommon, ZalviRen.MessageIcon.Information);
                    }
                    else
                    {
                        ZalviRen.Show("No Schedule for this date & route", mstrTitleCommon, ZalviRen.MessageIcon.Information);
                    }
                    return;
                }
                // A stop count of 1 needs confirmation. Declining returns with the flag still
                // false.
                if (mPHONE_WAIT_COUNT_PNRNO == 1)
                {

                    if (ZalviRen.Show("Default Stop Count is 1 ,Do you want to continue ??", "Message", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                    {
                        cmd_av_search.Focus();
                        return;
                    }
                }
                isAutoStopForPhoneBooking = true;
                cmd_av_search.Text = "Loading ...";
                cmd_av_search.Visible = true;
                btn_av_search.Visible = true;
                pnlselect.BackColor = this.BackColor;
                btn_av_search.BackColor = cmd_av_search.BackColor;
                cmd_av_search.ForeColor = Color.Black;
                cmd_av_search.BringToFront();
                txtService.BackColor = Color.WhiteSmoke;
                txtService.Visible = true;
                txtService.Text = "0 Service(s) Available.";
                // The DoEvents calls let the "Loading ..." text and the reset service count paint
                // before the slower loading below runs on the UI thread.
                txtService.ForeColor = Color.Red; Application.DoEvents();
                pnlselect.DataSource = null;
                cmd_av_search.BringToFront();

                pnlselect.Height = 200;
                pnlselect.Width = 949;
                Application.DoEvents();
                Check_template_searchByValidity(false, true);

                string strSelectCity;
                string strDate;
                int iFromCity, iToCity;
                DateTime DATE = DtpDateTime.Value;

                // This is the date text passed to Check_template_Timings. For example, 5 March
                // 2024 becomes "05-Mar-24".
                strDate = DATE.ToString("dd-MMM-yy");
                iFromCity = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                iToCity = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                cmd_av_search.Text = cmbFromCity.Text + " ==> " + cmbToCity.Text;

                cmb_checkdate(dtpDate_Multi);
                // The schedule view binds to copies of the city tables, so selection changes there
                // do not move the main city combos.
                dtFromCity_Multiview = dtFromCity.Copy();
                cmbFrom_MultiView.DataSource = dtFromCity_Multiview;
                cmbFrom_MultiView.DisplayMember = "FromCity";
                cmbFrom_MultiView.ValueMember = "RT_FromCityID";
                // The dropdown handler runs before the To combo is bound and before either
                // selection is set. Moving it later could overwrite the chosen values.
                cmbFrom_MultiView_DropDown(cmbFrom_MultiView, new EventArgs());
                dtToCity_Multiview = dtToCity.Copy();
                cmbTo_Multiview.DataSource = dtToCity_Multiview;
                cmbTo_Multiview.DisplayMember = "ToCity";
                cmbTo_Multiview.ValueMember = "RT_ToCityID";
                // The city ids are captured before rebinding and then reapplied, so both views
                // show the same pair.
                cmbFrom_MultiView.SelectedValue = (object)iFromCity;
                cmbTo_Multiview.SelectedValue = (object)iToCity;

                cmbFromCity.SelectedValue = (object)iFromCity;
                dtpDate_Multi.CustomFormat = "ddd dd MMM";
                dtpDate_Multi.Format = DateTimePickerFormat.Custom;
                // The schedule date picker starts on the main booking date.
                dtpDate_Multi.Value = DtpDateTime.Value;
                dtpDate_Multi.Font = new Font("Verdana", 8.45F, System.Drawing.FontStyle.Bold);
                // The result records whether the timings view was shown. It is stored in
                // is_Showed_from_cb.
                is_Showed_from_cb = Check_template_Timings(iFromCity, iToCity, strDate, dtRouteTimeCount);
                Application.DoEvents();
                pnlselect.Refresh();
            }
            catch
            {
            }

        }
	}
}
