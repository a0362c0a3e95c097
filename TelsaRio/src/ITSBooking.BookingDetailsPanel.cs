/*
 * Shows a booking's details panel for a PNR number inside the booking form. It fetches the booking
 * rows for the session company and maps the first row's transaction status to a localized label.
 * For a known status it puts the booking id in the PNR textbox, selected and focused. Otherwise it
 * shows an error, refills the dropdowns and focuses the from-city combo. It writes form state on
 * the way: `_oSelectedEmailSms`, `strBookingId` and `picLogo.Tag`.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.Shared;
using System.Management;
using ICSharpCode.SharpZipLib.Zip;

namespace TelsaRio
{
    #region Master Pages
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        #region Events
        /// <summary>
        /// Any exception is logged and swallowed, so the panel can be left partly configured with
        /// no message to the user.
        /// </summary>
        private void ShowBookingDetailsPanelByPNR(int pintpnrno, AppShared.EmailSms poSelectedEemailSms)
        {
            try
            {
                // Both city panels appear only when the company's city-wise booking setting is
                // nonzero; the PNR panel depends on the hard-search setting.
                pnlFromCity.Visible = (AppShared.CompanyAllowCityWiseBooking != 0);
                pnlDestCity.Visible = (AppShared.CompanyAllowCityWiseBooking != 0);
                pnlPnrDetails.Visible = (AppShared.CompanySearchHard != 0);
                _oSelectedEmailSms = poSelectedEemailSms;
                txtPnrNo.MaxLength = AppShared.SeatPNRMaxLenght;
                lblMessage.Text = LocalizeControl.GetLanguageWord(310);

                // The panel sits one logo-width right of the logo when the seat details form is
                // disabled, otherwise one logo-width left, at the logo's Y. For example, a logo at
                // X=10 and width 120 gives X=130 or X=-110.
                if (cblnSeatDetailsFormEnable == false)
                    pnlPnrDetails.Location = new Point(pnlLogo.Location.X + pnlLogo.Width, pnlLogo.Location.Y);
                else
                    pnlPnrDetails.Location = new Point(pnlLogo.Location.X - pnlLogo.Width, pnlLogo.Location.Y);

                string strMsg = "";
                // `strMsg` is filled by the lookup and is only used for the error shown when no
                // rows come back.
                DataTable dtPnr = ITSDatabase.FetchAllBookingDataByPNRNO(pintpnrno, AppShared.Company_Id_Session, AppShared.SeatPNRStartsFrom, out strMsg);

                // Only the first row is read for status, agent type and booking id.
                if (dtPnr.Rows.Count > 0)
                {
                    int intPnrStatus = AppShared.ConvertToInt32(dtPnr.Rows[0]["s_tran_status"]);
                    AppShared.AgentType enumAgentType = (AppShared.AgentType)AppShared.ConvertToInt32(dtPnr.Rows[0]["SMuserType"]);
                    Boolean blnShow = true;
                    string strStatus = "";
                    blnShow = true;

                    // Most statuses map to an uppercased localized word. A plain cancellation is
                    // worded by agent type without uppercasing. If the agent type is none of the
                    // four, `strStatus` stays empty while `blnShow` is still true.
                    if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Blocked)
                        strStatus = LocalizeControl.GetLanguageWord(88).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Booked)
                        strStatus = LocalizeControl.GetLanguageWord(31).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Cancelled)
                    {
                        if (enumAgentType == AppShared.AgentType.Accounts)
                            strStatus = LocalizeControl.GetLanguageWord(227);
                        else if (enumAgentType == AppShared.AgentType.Admin)
                            strStatus = LocalizeControl.GetLanguageWord(224);
                        else if (enumAgentType == AppShared.AgentType.Agent)
                            strStatus = LocalizeControl.GetLanguageWord(225);
                        else if (enumAgentType == AppShared.AgentType.Backoffice)
                            strStatus = LocalizeControl.GetLanguageWord(226);
                    }
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Recycled)
                        strStatus = LocalizeControl.GetLanguageWord(150).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.PartialBooked)
                        strStatus = LocalizeControl.GetLanguageWord(63).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Offered)
                        strStatus = LocalizeControl.GetLanguageWord(94).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Cancelled_By_Agent)
                        strStatus = LocalizeControl.GetLanguageWord(253).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Cancelled_By_Admin)
                        strStatus = LocalizeControl.GetLanguageWord(251).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Cancelled_By_Backoffice)
                        strStatus = LocalizeControl.GetLanguageWord(252).ToUpper();
                    else if (intPnrStatus == (int)ITSDatabase.enumSeatStatus.Cancelled_By_Accounts)
                        strStatus = LocalizeControl.GetLanguageWord(254).ToUpper();
                    else
                    {
                        // An unrecognised status blocks the panel and routes to the error branch
                        // below.
                        blnShow = false;
                        strStatus = "PNR No " + intPnrStatus + " is invalid. PNR No must be greater then ";
                    }

                    if (blnShow)
                    {
                        // The textbox shows the row's booking id, not the PNR number passed in.
                        strBookingId = AppShared.SafeString(dtPnr.Rows[0]["s_book_id"]);
                        pnlPnrDetails.BackColor = pnlMiddle.BackColor;
                        pnlPnrDetails.BringToFront();
                        txtPnrNo.Text = strBookingId;
                        // Selecting the whole text lets the user overwrite it by typing straight
                        // away.
                        txtPnrNo.SelectionStart = 0;
                        txtPnrNo.SelectionLength = txtPnrNo.Text.Length;
                        // The PNR number, not the booking id, is kept as a string on the logo's
                        // `Tag`.
                        picLogo.Tag = AppShared.SafeString(pintpnrno);
                        txtPnrNo.Focus();
                    }
                    else
                    {
                        // The message wraps `strStatus` between two localized words and repeats it
                        // after the second.
                        ZalviRen.Show(LocalizeControl.GetLanguageWord(255) + strStatus + LocalizeControl.GetLanguageWord(256) + strStatus, LocalizeControl.GetLanguageWord(5), (ZalviRen.MessageIcon)(MessageBoxIcon)ITSEnum.MessageBoxIcon.Errors);
                        FillDropDown(false);
                        cmbFromCity.Focus();
                    }
                }
                else
                {
                    // An empty lookup message falls back to a fixed "PNR does not exist." text.
                    ZalviRen.Show(strMsg == "" ? "PNR does not exist." : strMsg, LocalizeControl.GetLanguageWord(5), (ZalviRen.MessageIcon)(MessageBoxIcon)ITSEnum.MessageBoxIcon.Errors);
                    FillDropDown(false);
                    cmbFromCity.Focus();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error On Show PnrPanel : " + ex.ToString());
            }
        }
        #endregion
    }
    #endregion
}
