/*
 * Handles the fare and link-label actions of the booking form. It saves a per-seat fare typed into
 * a panel, reopens the form after fare-rule changes, and opens a web page that carries encrypted
 * login values. It also switches or describes a route time count depending on the mouse button,
 * and loads booking data by an id taken from a link's Tag. Several handlers reset the form the
 * same way: BookingRefresh, clearing c9d9d24613b1efb5e187dd041ba00e8ca, setting suppressAutoTab
 * and focusing cmbFromCity. Fields such as propSeatWiseFare, selectedRouteTimeId,
 * lastClickedControl, activeFarePanel and loadChartMode are shared with the rest of the partial
 * class.
 */
using TelsaRio.Class;
using TelsaRio.Class.Properties;

using Newtonsoft.Json;

using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Net.NetworkInformation;
using System.Web;
using System.Windows.Forms;
using TelsaRio.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Saves the seat fare held in propSeatWiseFare, which must already carry the seat number
        /// and other keys; this handler only fills in SF_SeatRate.
        /// </summary>
        public void SaveFare(object sender, EventArgs e)
        {
            try
            {
                // The text box is found by name inside c3b3520a42047a08888e5c49bc878ff19. If no
                // such TextBox exists, the cast gives null and reading Text throws, which the
                // catch below reports.
                propSeatWiseFare.SF_SeatRate = AppShared.ConvertToInt32((c3b3520a42047a08888e5c49bc878ff19.Controls["txtSeatFare"] as TextBox).Text);
                // Only a true result counts as saved; SF_SeatNo from the prepared object appears
                // in both the success and failure messages.
                if (ITSDatabase.InsertSeatwiseRate(propSeatWiseFare) == true)
                {
                    // The fare panel is hidden only on success, so after a failed save the typed
                    // value stays visible for another try.
                    c3b3520a42047a08888e5c49bc878ff19.Visible = false;
                    ZalviRen.Show("Set Fare Successfully for Seat No : " + propSeatWiseFare.SF_SeatNo, "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Information));
                    // BookingRefresh runs before ApplyColorCode, so colouring is applied to the
                    // refreshed booking state before focus moves to the route time combo.
                    BookingRefresh();
                    ApplyColorCode();
                    cmb_RouteTimeCount.Focus();
                }
                else
                {
                    ZalviRen.Show("Not Set Fare Successfully for Seat No : " + propSeatWiseFare.SF_SeatNo, "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Information));
                }
            }
            catch (Exception ex)
            {
                // Parse and database failures alike end here and are shown by their message text,
                // not logged.
                ZalviRen.Show(ex.Message, "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Information));
            }
        }
        /// <summary>
        /// Returns the form to its entry state and restores the default cursor.
        /// </summary>
        private void llSetDefaultFare_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BookingRefresh();
            Cursor = Cursors.Default;
            c9d9d24613b1efb5e187dd041ba00e8ca = false;
            suppressAutoTab = true;
            cmbFromCity.Focus();
        }
        private void llblChangeFareLog_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
        }
        /// <summary>
        /// Performs the same reset as llSetDefaultFare without touching the cursor, then gives
        /// focus to the form itself after cmbFromCity.
        /// </summary>
        private void btnAdvanceSettings_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BookingRefresh();
            suppressAutoTab = true;
            c9d9d24613b1efb5e187dd041ba00e8ca = false;
            cmbFromCity.Focus();
            this.Focus();
        }
        /// <summary>
        /// Opens frmFareChangeModify for the route id parsed from
        /// c10b3a9e37107045aea62ec189d11b82e.Text, or refuses when no route is chosen.
        /// </summary>
        private void btnChangeFareRule_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                // Cleared first so keyActionCode holds a message only when this click was refused.
                keyActionCode = "";
                // A true result means the route is blank; the same text is then kept in
                // keyActionCode.
                if (SetErrorWhenRouteBlank("Select Any Route then do Change-Rule."))
                {
                    keyActionCode = "Select Any Route then do Change-Rule.";
                }
                else
                {
                    frmFareChangeModify frm = new frmFareChangeModify(AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text));
                    // ShowDialog blocks until the dialog closes, so the refresh and reset below
                    // run only after any rule changes are done.
                    frm.ShowDialog();
                    BookingRefresh();
                    Cursor = Cursors.Default;
                    c9d9d24613b1efb5e187dd041ba00e8ca = false;
                    suppressAutoTab = true;
                    cmbFromCity.Focus();
                    this.Focus();
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show("Error - Change Fare Rule", "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Information));
                // The user sees a fixed message while the log records the method name and
                // exception text.
                AppShared.SetErrorLog("ITSBooking.cs - btnChangeFareRule_LinkClicked Show: " + ex.Message);
            }
            Application.DoEvents();
        }
        /// <summary>
        /// Builds a query string for AppShared.DomainName from the login values, company,
        /// registration, route, route time, journey date and server date. It then opens it
        /// according to the user's SiteAccess right.
        /// </summary>
        private void btnReplicateAllSeats_LinkClicked(object sender, EventArgs e)
        {
            // An empty SecretKey is treated as having no site access: a message is shown and focus
            // is reset instead.
            if (AppShared.SecretKey != "")
            {
                string myUsername, myPassword, myBranchI ;
                myUsername = AppShared.EncryptString(AppShared.CurrentUserName, AppShared.SecretKey);
                myPassword = AppShared.EncryptString(AppShared.CurrentUserPassword, AppShared.SecretKey);
                myBranchI = AppShared.EncryptString(AppShared.Branch_Code, AppShared.SecretKey);

                // URL-encoding after encryption stops any '&', '=', '+' or '/' in the encrypted
                // text from splitting or altering the query parameters.
                myUsername = HttpUtility.UrlEncode(myUsername);
                myPassword = HttpUtility.UrlEncode(myPassword);
                myBranchI = HttpUtility.UrlEncode(myBranchI);
                string url;

                // The journey date comes from DtpDateTime and today's date from the server clock,
                // not the local one, both in dd-MMM-yyyy form.
                url = AppShared.DomainName +
                     "?setlogin=" + myUsername +
                     "&setpass=" + myPassword +
                     "&logincode=" + myBranchI +
                     "&CompanyID=" + AppShared.Company_Id_Session +
                     "&IsRegisteredUser=" + AppShared.RegistrationID +
                     "&fp_RouteID=" + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID +
                     "&fp_RouteTimeID=" + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID +
                     "&CompanyID=" + AppShared.Company_Id_Session +
                     "&JourneyDate=" + DtpDateTime.Value.ToString("dd-MMM-yyyy") +
                     "&TodayDate=" + AppShared.GetServerDateTime.ToString("dd-MMM-yyyy");
                string sCommand = url;
                // For Default access, an "IE" or empty OS_SetDefaultBrowser lets the shell open
                // the URL; any other value is started as a program with the URL as its argument.
                // For Ex1_WBC an ITSWebAccess dialog opens. Any other access value does nothing.
                if (AppShared.UserRightsGA.SiteAccess == ITS_New_UC_ALL.Access_MethodName.Default)
                {
                    if (ITSCompanySetting.OS_SetDefaultBrowser == "IE" || ITSCompanySetting.OS_SetDefaultBrowser == "")
                    {
                        System.Diagnostics.Process.Start(sCommand);
                    }
                    else
                    {
                        Process Browser = Process.Start(ITSCompanySetting.OS_SetDefaultBrowser, sCommand);
                    }
                }
                else if ((int)AppShared.UserRightsGA.SiteAccess == (int)ITS_New_UC_ALL.Access_MethodName.Ex1_WBC)
                {
                    // ITSWebAccess receives the route object c2b74b71f18f61206f2ef0788f969e3d7,
                    // not the URL built above.
                    ITSWebAccess frm = new ITSWebAccess(c2b74b71f18f61206f2ef0788f969e3d7);
                    DialogResult drm = frm.ShowDialog();
                }
            }
            else
            {
                msgBoxText = "Your Transport Software not have right to Site Access, if you need then call our Customer Service Unit.";
                ZalviRen.Show(msgBoxText, "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Information));
                c9d9d24613b1efb5e187dd041ba00e8ca = false;
                suppressAutoTab = true;
                cmbFromCity.Focus();
            }
        }
        /// <summary>
        /// The link's Tag holds a route time id, and the combo is synced to it for either button. A
        /// left click loads that time count's chart; a right click shows its attributes in a
        /// group-menu panel.
        /// </summary>
        private void btnChangeTimeCount_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                LinkLabelShortDetailsShow(Resources.BtnChangeTimeCount.ToString());
                lastClickedControl = sender as LinkLabel;
                selectedRouteTimeId = AppShared.ConvertToInt32(lastClickedControl.Tag);
                cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
                if (e.Button == MouseButtons.Left)
                {
                    c4c0f137350ca86817182f11b81a25871.Visible = false;
                    ca5355b80f11848774576952f141295d5.Controls.Clear();
                    ShowRouteTimeCount(false, false);
                    c9d9d24613b1efb5e187dd041ba00e8ca = false;
                    LinkLabelShortDetailsShow(Resources.BtnChangeTimeCount.ToString());
                    Application.DoEvents();
                    cmbBookingType.Focus();
                    // loadChartMode must be TimeCount before ShowBookingChartOnly runs so the
                    // chart loads in time-count mode.
                    loadChartMode = AppShared.LoadChart.TimeCount;
                    ShowBookingChartOnly();
                    Application.DoEvents();
                }
                else if (e.Button == MouseButtons.Right)
                {
                    // Working on a copy keeps the row filter off the shared static
                    // dtRouteTimeCount. For an id of 12 the filter is "RT_RouteTimeID=12", and
                    // ToTable keeps only matching rows; with no match nothing is shown.
                    DataTable dt = ITSBooking.dtRouteTimeCount.Copy();
                    if (dt.Rows.Count > 0)
                    {
                        dt.DefaultView.RowFilter = "RT_RouteTimeID=" + selectedRouteTimeId;
                    }
                    dt = dt.DefaultView.ToTable(); if (dt.Rows.Count > 0)
                    {
                        ShowTimeCountAttributes(dt.Rows[0]);
                        c64399a7bd05e4e9080dbf2b5d0479f3e.Location = new Point(1, 28);
                        c64399a7bd05e4e9080dbf2b5d0479f3e.BackColor = ce2c3f5fd65229d932e8a8fe63f535ac6.BackColor;
                        // WhiteSmoke gives white text, Green and Sky_Blue give wheat, and any
                        // other theme keeps the current ForeColor.
                        if (SyteVel.ThemeID == (int)Access_MethodName.Themes_Base_Color._WhiteSmoke)
                        {
                            c64399a7bd05e4e9080dbf2b5d0479f3e.ForeColor = Color.White;
                        }
                        else if (SyteVel.ThemeID == (int)Access_MethodName.Themes_Base_Color._Green)
                        {
                            c64399a7bd05e4e9080dbf2b5d0479f3e.ForeColor = Color.Wheat;
                        }
                        else if (SyteVel.ThemeID == (int)Access_MethodName.Themes_Base_Color._Sky_Blue)
                        {
                            c64399a7bd05e4e9080dbf2b5d0479f3e.ForeColor = Color.Wheat;
                        }
                        // The placeholder text is replaced further down by the clicked link's own
                        // text.
                        c64399a7bd05e4e9080dbf2b5d0479f3e.Text = "GROUP-MENU";
                        c64399a7bd05e4e9080dbf2b5d0479f3e.Size = new Size(148, 58);
                        c05f4521fa5b11ba76b3061cc202b8e2e.Visible = true;
                        c64399a7bd05e4e9080dbf2b5d0479f3e.Visible = true;
                        c4c0f137350ca86817182f11b81a25871.Enabled = false;
                        // The panel takes c81c4ed73547a08f9719833ebc84d5f47's size, then narrows
                        // by 10 pixels, so a 300-wide source gives 290.
                        c05f4521fa5b11ba76b3061cc202b8e2e.Size = c81c4ed73547a08f9719833ebc84d5f47.Size;
                        c05f4521fa5b11ba76b3061cc202b8e2e.Width = c81c4ed73547a08f9719833ebc84d5f47.Width - 10;
                        // activeFarePanel is set before ApplyColorCodeWithArrangement so that call
                        // works on this panel.
                        activeFarePanel = c05f4521fa5b11ba76b3061cc202b8e2e;
                        ApplyColorCodeWithArrangement();
                        c64399a7bd05e4e9080dbf2b5d0479f3e.Text = (sender as LinkLabel).Text;
                        c4140fa17886ef520f416b62f9606263b.Enabled = true;
                        // The timer c4140fa17886ef520f416b62f9606263b is enabled and started only
                        // after the panel is fully laid out.
                        c4140fa17886ef520f416b62f9606263b.Start();
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures here are logged in full with ToString and never shown to the user.
                AppShared.SetErrorLog("PROCESS FOR TAG LINK DATA - " + ex.ToString());
            }
        }
        private void btnShowBalanceSheet_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                // Any exception from the balance check is only logged, so the link click never
                // fails visibly.
                CheckBalanceAccountsAndShow();
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("AppShared.cs CheckBalanceAccountsAndShow()" + ex.ToString());
            }
        }
        private void btnChangeTimeCountGroups_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // A Tag that converts to 0 is ignored and no lookup is made.
            if (AppShared.ConvertToInt32((sender as LinkLabel).Tag) != 0)
            {
                ShowCountCoachInformation(AppShared.ConvertToInt32((sender as LinkLabel).Tag));
            }
        }
        /// <summary>
        /// In Edit_Booking mode the user chooses between refreshing into booking mode and staying
        /// in edit mode with focus on cd3aa8053f2cda46330376264ca49bf3c.
        /// </summary>
        private void ShowCountCoachInformation(int _rt_count_id)
        {
            try
            {
                if (transactionMode == AppShared.TransactionType.Edit_Booking)
                {
                    if ((int)ZalviRen.Show("Currently You have Selected EDIT MODE, If You press Yes Button then " +
                        "all information populate Booking Mode, else press No and Operation Mode will be " +
                        "Edit and procees for editing information.", "ITSBooking", (ZalviRen.MessageButtons)(MessageBoxButtons.YesNo),
                        (ZalviRen.MessageDefaultButton)(MessageBoxDefaultButton.Button2), (ZalviRen.MessageIcon)(MessageBoxIcon.Warning)) == (int)DialogResult.Yes)
                    {
                        BookingRefresh();
                    }
                    else
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                    }
                }
                else if ((int)ZalviRen.Show("Do you want to show the booking information?", "ITSBooking", (ZalviRen.MessageButtons)(MessageBoxButtons.YesNo),
                    (ZalviRen.MessageDefaultButton)(MessageBoxDefaultButton.Button2), (ZalviRen.MessageIcon)(MessageBoxIcon.Question)) == (int)DialogResult.None)
                {
                    string sms = "";
                    // On failure, sms receives a message from the lookup, shown when no rows come
                    // back.
                    DataTable dtSeatDetails = ITSDatabase.FetchAllBookingDataByPNRNO(_rt_count_id, AppShared.Company_Id_Session, ITS_Booking_Mode.New_Booking, out sms);
                    if (dtSeatDetails.Rows.Count > 0)
                    {
                        c2ea7ff15e62dd24704036b50d6f912cc.Text = AppShared.SafeString(dtSeatDetails.Rows[0]["PNR_NO"]);
                        // The combo's SelectedValue is set to the string form of PayType.Cash's
                        // number, so its values must be stored as strings to match.
                        c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = ((int)PayType.Cash).ToString();
                        DisplayTripSeatInformation(false);
                        Application.DoEvents();
                    }
                    else
                    {
                        ZalviRen.Show((sms != "") ? sms : "Information not found", "ITSBooking", (ZalviRen.MessageIcon)(MessageBoxIcon.Exclamation));
                        // After the message the form is refreshed and the method returns early,
                        // skipping the text selection below.
                        BookingRefresh();
                        Application.DoEvents();
                        return;
                    }
                    // All text in cd3aa8053f2cda46330376264ca49bf3c is selected before focusing,
                    // so the next keystroke replaces it.
                    cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                    cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                    cd3aa8053f2cda46330376264ca49bf3c.Focus();
                }
            }
            catch 
            {
            }
        }
    }
}
