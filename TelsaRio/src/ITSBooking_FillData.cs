/*
 * Sets up the booking form when an existing booking is reopened, and resets small pieces of form
 * state. SetModifyControls acts only when transactionMode matches one transaction type. In that
 * case it enables or restricts the booking-type, city, branch, passenger and fare controls
 * according to the booking type, the companies on the booking and the user's rights, and loads the
 * six rate boxes and the passenger count from modifyBookingData. In every mode it then focuses one
 * text box and re-formats the rates. CheckSeatSelection scans the fare panel for a visible seat
 * button in the chart seat colour and records the result in a flag, while ResetTimer clears the
 * stopwatch and sets one control's visibility.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace TelsaRio;

public partial class ITSBooking : Form
{
    /// <summary>
    /// Any exception is written to the database error log with a fixed prefix and swallowed, so the
    /// form stays open with whatever controls were set before the failure.
    /// </summary>
    private void SetModifyControls()
    {
        try
        {
            if (transactionMode == (AppShared.TransactionType)ITSCrypto.DecryptInt(107526))
            {
                cd441d5727eef1261333141ec2e50a891.Enabled = ITSCrypto.DecryptInt(107530) != 0;
                cd1c5144e8d4628a96c4ca0c7cb69a994.Checked = ITSCrypto.DecryptInt(107534) != 0;
                // First group of booking types plus two conditional cases: one type counts only
                // when CAM_IsOnline is above a threshold, another only when
                // SyteVel.OS_IsBranchBookingAsConfirm is set. Three controls then follow
                // cmbBookingType.Enabled, and the text box below takes that same value as
                // ReadOnly, so it is read-only exactly when the booking type combo is enabled.
                if ((int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107538) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107542) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107546) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107550) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107554) || ((int)modifyBookingData.CAM_IsOnline > ITSCrypto.DecryptInt(107558) && (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107562)) || ((int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107566) && SyteVel.OS_IsBranchBookingAsConfirm) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107570) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107574))
                {
                    cmbBookingType.SelectedValue = modifyBookingData.BTM_BookingTypeID;
                    cmbBookingType.Enabled = ITSCrypto.DecryptInt(107578) != 0;
                    cmbFromCity.Enabled = AppShared.UserRightsGA.AllowModifyFromCity;
                    cmbToCity.Enabled = AppShared.UserRightsGA.AllowModifyToCity;
                    ced0e3fea6ace2167feca21729f26436e.Enabled = cmbBookingType.Enabled;
                    c93fa872a5203a2b3ebf7054f30cc4d7f.Enabled = cmbBookingType.Enabled;
                    cec1f85beffcd589cb355b5847ff7751b.Enabled = cmbBookingType.Enabled;
                    cb1e3068c35e63ebfef7b27c2a95d62b8.ReadOnly = cmbBookingType.Enabled;
                }
                else if ((int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107582) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107586) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107590) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107594) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107598) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107602) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107606) || (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107610))
                {
                    // The inner setup applies only to prepaid-branch PNRs, or to bookings made by
                    // another company for the session's company; other bookings of these types
                    // leave the controls as they were.
                    if (modifyBookingData.IsPrepaidBranch_PNRNo || (modifyBookingData.CM_CompanyID != modifyBookingData.CM_CompanyID_BookedBY && AppShared.Company_Id_Session == modifyBookingData.CM_CompanyID))
                    {
                        cmbBookingType.SelectedValue = modifyBookingData.BTM_BookingTypeID;
                        // Within this group the combo stays enabled only for one booking type, and
                        // for the rest it shows the stored type without allowing a change.
                        cmbBookingType.Enabled = (int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107614);
                        cmbFromCity.Enabled = AppShared.UserRightsGA.AllowModifyFromCity;
                        cmbToCity.Enabled = AppShared.UserRightsGA.AllowModifyToCity;
                        ced0e3fea6ace2167feca21729f26436e.ReadOnly = ITSCrypto.DecryptInt(107618) != 0;
                        c93fa872a5203a2b3ebf7054f30cc4d7f.Enabled = ITSCrypto.DecryptInt(107622) != 0;
                        cec1f85beffcd589cb355b5847ff7751b.Enabled = ITSCrypto.DecryptInt(107626) != 0;
                        cb1e3068c35e63ebfef7b27c2a95d62b8.ReadOnly = ITSCrypto.DecryptInt(107630) != 0;
                        cmbBranchName.Enabled = ITSCrypto.DecryptInt(107634) != 0;
                        cmbBranchUser.Enabled = ITSCrypto.DecryptInt(107638) != 0;
                        c78f14fb50da1e3071a30aa1cf19b37d0.ReadOnly = ITSCrypto.DecryptInt(107642) != 0;
                        // Fare editing follows the user's AllowFareChange right only when the
                        // company of c2b74b71f18f61206f2ef0788f969e3d7 is the session company;
                        // otherwise LockFareWithReason is called with a message from ITSStrings.
                        if (c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID == AppShared.Company_Id_Session)
                        {
                            SetFareChangeAllowed(AppShared.UserRightsGA.AllowFareChange);
                        }
                        else
                        {
                            LockFareWithReason(ITSStrings.Get(194711));
                        }
                    }
                }
                // Coming after both branches, this setting overrides whatever they chose for the
                // booking type combo for this one type.
                if ((int)modifyBookingData.BTM_BookingTypeID == ITSCrypto.DecryptInt(107646))
                {
                    cmbBookingType.Enabled = ITSCrypto.DecryptInt(107650) != 0;
                }
                // The same fare rule applied to every booking type in this mode, so bookings
                // outside both groups get it too; for bookings that passed the inner block it
                // repeats the earlier result.
                if (c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID == AppShared.Company_Id_Session)
                {
                    SetFareChangeAllowed(AppShared.UserRightsGA.AllowFareChange);
                }
                else
                {
                    LockFareWithReason(ITSStrings.Get(194711));
                }
                // Rates and passenger count come from the stored booking; the rate text is parsed
                // and rewritten again at the end of the method.
                c886f00ed8bd72b0044fad0ba8cef849b.Text = modifyBookingData.RM_ACSeatRate.ToString();
                c684c50b5796039b57cda93f9c2dbad77.Text = modifyBookingData.RM_ACSleeperRate.ToString();
                c97305c24bc034428b12ec2e3ec055fe9.Text = modifyBookingData.RM_ACSlumberRate.ToString();
                cfd37a142f914ce5e13e843f9293e6275.Text = modifyBookingData.RM_NonACSeatRate.ToString();
                ce87f1e114c80737769d9dc3fd3d219e0.Text = modifyBookingData.RM_NonACSleeperRate.ToString();
                c633dc173cfe8716ef6406bb2fb7ed290.Text = modifyBookingData.RM_NonACSlumberRate.ToString();
                ced0e3fea6ace2167feca21729f26436e.Text = modifyBookingData.JM_TotalPassengers.ToString();
                // Placed after the branches so that, for a booking owned by a company other than
                // the session's, its settings for the route, date, time, bus type and passenger
                // controls and its call to LockFareWithReason win over anything set above; the
                // passenger box is also drawn in red.
                if (AppShared.Company_Id_Session != modifyBookingData.CM_CompanyID)
                {
                    cmbFromCity.Enabled = ITSCrypto.DecryptInt(107654) != 0;
                    cmbToCity.Enabled = ITSCrypto.DecryptInt(107658) != 0;
                    cmbJourneyDate.Enabled = ITSCrypto.DecryptInt(107662) != 0;
                    cmb_RouteTimeCount.Enabled = ITSCrypto.DecryptInt(107666) != 0;
                    cmbBusType.Enabled = ITSCrypto.DecryptInt(107670) != 0;
                    ced0e3fea6ace2167feca21729f26436e.ReadOnly = ITSCrypto.DecryptInt(107674) != 0;
                    ced0e3fea6ace2167feca21729f26436e.ForeColor = System.Drawing.Color.Red;
                    LockFareWithReason(ITSStrings.Get(194711));
                }
                // Each of the three boxes becomes read-only when the AllowModifyNamephone right,
                // taken as 1 or 0, equals a fixed value, so all three follow that right together.
                ccb1a625f8dcd87c9d8e770680f792929.ReadOnly = ((AppShared.UserRightsGA.AllowModifyNamephone ? 1 : 0) == ITSCrypto.DecryptInt(107678));
                cd3aa8053f2cda46330376264ca49bf3c.ReadOnly = ((AppShared.UserRightsGA.AllowModifyNamephone ? 1 : 0) == ITSCrypto.DecryptInt(107682));
                cddd13e2c872c66f2ac38ffde5542ad7f.ReadOnly = ((AppShared.UserRightsGA.AllowModifyNamephone ? 1 : 0) == ITSCrypto.DecryptInt(107686));
            }
            // Runs in every transaction mode: selects all text in this box and focuses it, so
            // typing replaces the existing text.
            cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = ITSCrypto.DecryptInt(107690);
            cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
            cd3aa8053f2cda46330376264ca49bf3c.Focus();
            // Each rate box is parsed to a number and written back through SafeString, so every
            // box shows its rate in one format whatever text it held.
            double value = AppShared.ConvertToDouble(c886f00ed8bd72b0044fad0ba8cef849b.Text);
            double value2 = AppShared.ConvertToDouble(c684c50b5796039b57cda93f9c2dbad77.Text);
            double value3 = AppShared.ConvertToDouble(c97305c24bc034428b12ec2e3ec055fe9.Text);
            double value4 = AppShared.ConvertToDouble(cfd37a142f914ce5e13e843f9293e6275.Text);
            double value5 = AppShared.ConvertToDouble(ce87f1e114c80737769d9dc3fd3d219e0.Text);
            double value6 = AppShared.ConvertToDouble(c633dc173cfe8716ef6406bb2fb7ed290.Text);
            c886f00ed8bd72b0044fad0ba8cef849b.Text = AppShared.SafeString(value);
            c684c50b5796039b57cda93f9c2dbad77.Text = AppShared.SafeString(value2);
            c97305c24bc034428b12ec2e3ec055fe9.Text = AppShared.SafeString(value3);
            cfd37a142f914ce5e13e843f9293e6275.Text = AppShared.SafeString(value4);
            ce87f1e114c80737769d9dc3fd3d219e0.Text = AppShared.SafeString(value5);
            c633dc173cfe8716ef6406bb2fb7ed290.Text = AppShared.SafeString(value6);
        }
        catch (Exception ex)
        {
            ITSDatabase.SetErrorLog(ITSStrings.Get(194742) + ex);
        }
    }

    /// <summary>
    /// The flag gets a fixed starting value, and the red font and waiting image are applied before
    /// the scan, so they remain even if the scan throws.
    /// </summary>
    private void CheckSeatSelection()
    {
        cd9cec4724659581382a4e881eaa0e91a = ITSCrypto.DecryptInt(107694) != 0;
        c7e25204b6abc17b16a6bea382495dc94.Font = new Font(ITSStrings.Get(9606), ITSCrypto.DecryptFloat(107698), (FontStyle)ITSCrypto.DecryptInt(107702));
        c7e25204b6abc17b16a6bea382495dc94.ForeColor = Color.Red;
        c8a225f3ddfe56e7fee073c5d3f0c3c9d.Image = Properties.Resources.waiting;
        try
        {

            // The scan runs only when the grid has more rows than a fixed threshold; otherwise the
            // flag keeps its starting value.
            if (c599657bdb61827d82baceb654d9da4ca.Rows.Count > ITSCrypto.DecryptInt(107706))
            {
                foreach (Control control in activeFarePanel.Controls)
                {
                    if (control is Button)
                    {
                        Color backColor = control.BackColor;
                        // A button counts only if it is visible and painted in
                        // AppShared.ChartSeatBackColor; the first match sets the flag and ends the
                        // loop, so later buttons are not checked.
                        if (backColor == AppShared.ChartSeatBackColor && control.Visible)
                        {
                            cd9cec4724659581382a4e881eaa0e91a = ITSCrypto.DecryptInt(107710) != 0;
                            break;
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            // Errors go to AppShared's log, and the styling set above stays in place.
            AppShared.SetErrorLog(ITSStrings.Get(194775) + ex);
        }
    }

    private void ShowLocalMessage(string message)
    {
        try
        {
        }
        catch (Exception)
        {
        }
    }

    private void ResetTimer()
    {
        // Stopwatch.Reset zeroes the elapsed time and stops the watch, so it is left stopped at
        // zero until started again; the control's visibility is then set to a fixed value.
        compressionStopwatch.Reset();
        compressionStopwatch.Stop();
        c9ff069f944ac62317ffea412d9abf78a.Visible = ITSCrypto.DecryptInt(107714) != 0;
    }
}
