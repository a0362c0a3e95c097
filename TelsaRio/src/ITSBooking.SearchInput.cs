/*
 * Runs the action picked in cmbSearchType against the text in txtSearch. Each call maps the picked
 * search type to enumSearch and then tests enumSearch against a series of branches, one per search
 * mode. The branches validate input, query ITSDatabase, open dialog forms, print, or load a
 * booking into the form through fields such as jcFetch, strPNRNo, intPNRNo and txtPNRNo. Some
 * phone branches hand off to another booking page, then put the saved search text and type back
 * and run the whole dispatch again. Branches that neither return nor loop reach a shared tail that
 * sets focus, schedules the bus data and shows availability. Loading amenities comes last, and
 * only when the loop ends through its break.
 */
using System;
using System.Data;
using System.Drawing;
using System.Diagnostics;
using System.Net;
using System.Windows.Forms;

using TelsaRio.Class;
using TelsaRio.DataBase;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs the action chosen in the search type list for the text in the search box.
        /// </summary>
        /// <returns></returns>
        private bool ProcessSearchInput()
        {
            // Value handed back to the caller. It is reloaded from the pool on every pass of the
            // loop, some branches set it again before returning, and several validation failures
            // return a separate pooled value in its place.
            bool result;
            // Passed by ref to CheckModifyRights in the seat branch, so that call can change it.
            // It is reloaded on every pass, so a value set on an earlier pass does not carry into
            // a repeated search.
            bool allowModify;
            // Starts each pass from a pooled value. The phone branches replace it with a number
            // parsed from a pooled string before GotoBookingPage, the seat branch reads it from
            // the booking row, and the shared tail reads it from cmbBookingType.
            AppShared.BookingType bookingType;

            // Runs more than once only when a phone branch reaches continue after handing off to
            // another booking page. Any return inside the loop leaves the method at once and skips
            // the amenities step after the loop. The break at the bottom is the only normal way
            // out that reaches that step.
            while (true)
            {
                // Both flags start each pass by comparing a pooled integer with zero, so a
                // repeated pass starts again from the same values.
                result = IntegerPool.Get(133440) != 0;
                allowModify = IntegerPool.Get(133444) != 0;
                // Focus goes to ctlFocusHolder at the start of every pass. The branches below then
                // place it on the control that fits their outcome.
                ctlFocusHolder.Focus();
                try
                {
                    // Any exception from this point to the end of the try is logged by the catch
                    // below and then leaves the loop through break.
                    bookingType = (AppShared.BookingType)IntegerPool.Get(133448);
                    // Form field shared with other members of this partial class. It is reset from
                    // the pool on every pass.
                    searchStateFlag = IntegerPool.Get(133452) != 0;

                    #region reset search on confirmation
                    // When the form is in the pooled mode, the search does not run directly. The
                    // user is asked first. If the answer matches the pooled button value, the form
                    // is reset and the same search is repeated. Any other answer puts focus on the
                    // seat count box and returns without searching.
                    if (currentFormMode == IntegerPool.Get(133456))
                    {
                        if ((int)ZalviRen.Show(StringPool.Get(157952), StringPool.Get(274), (ZalviRen.MessageButtons)IntegerPool.Get(133460), (ZalviRen.MessageDefaultButton)IntegerPool.Get(133464), (ZalviRen.MessageIcon)IntegerPool.Get(133468)) == IntegerPool.Get(133472))
                        {
                            // Text and type are captured here, before the panels are cleared and
                            // ResetBookingState runs, so both can be written back afterwards and
                            // searched again.
                            string lastSearchText = txtSearch.Text;
                            int lastSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                            pnlSeatLayout.Controls.Clear();
                            pnlBookingBorder.Controls.Clear();
                            // Resets the booking through the same handler shape as an event,
                            // passing this form and empty event args.
                            ResetBookingState(this, EventArgs.Empty);
                            // Both input flags are set before the combo box and text box are
                            // written back below.
                            bIsTicketInputEventOn = IntegerPool.Get(133480) != 0;
                            bIsTicketInputChangeEvent = IntegerPool.Get(133484) != 0;
                            // An exception while restoring the selection or mapping the type is
                            // swallowed, so the search text is still written back and the nested
                            // search still runs.
                            try
                            {
                                cmbSearchType.SelectedValue = lastSearchType;
                                // Maps six of the search types to a search mode. When none
                                // matches, enumSearch keeps whatever value it held before,
                                // possibly from an earlier call.
                                if (lastSearchType == IntegerPool.Get(133488)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133492);
                                else if (lastSearchType == IntegerPool.Get(133496)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133500);
                                else if (lastSearchType == IntegerPool.Get(133504)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133508);
                                else if (lastSearchType == IntegerPool.Get(133512)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133516);
                                else if (lastSearchType == IntegerPool.Get(133520)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133524);
                                else if (lastSearchType == IntegerPool.Get(133528)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133532);
                            }
                            catch { }
                            txtSearch.Text = lastSearchText;
                            // Recursive call that repeats the search on the reset form. Its return
                            // value is dropped and the outer result is returned instead. The
                            // nested call runs its own amenities step if it ends through break. If
                            // currentFormMode still equals the pooled mode after the reset, the
                            // nested call prompts again.
                            ProcessSearchInput();
                            return result;
                        }
                        // The user declined the reset, so nothing is searched and the seat count
                        // box takes focus.
                        txtNoOfSeats.Focus();
                        return result;
                    }
                    #endregion

                    #region search type to search mode
                    // Main table from the picked search type to enumSearch, with twenty-one pairs
                    // tested in order, so the first match wins. A conversion error is swallowed.
                    // An unmatched type leaves enumSearch as it was, and the branches below then
                    // act on that earlier mode.
                    try
                    {
                        int searchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                        if (searchType == IntegerPool.Get(133536)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133540);
                        else if (searchType == IntegerPool.Get(133544)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133548);
                        else if (searchType == IntegerPool.Get(133552)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133556);
                        else if (searchType == IntegerPool.Get(133560)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133564);
                        else if (searchType == IntegerPool.Get(133568)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133572);
                        else if (searchType == IntegerPool.Get(133576)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133580);
                        else if (searchType == IntegerPool.Get(133584)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133588);
                        else if (searchType == IntegerPool.Get(133592)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133596);
                        else if (searchType == IntegerPool.Get(133600)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133604);
                        else if (searchType == IntegerPool.Get(133608)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133612);
                        else if (searchType == IntegerPool.Get(133616)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133620);
                        else if (searchType == IntegerPool.Get(133624)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133628);
                        else if (searchType == IntegerPool.Get(133632)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133636);
                        else if (searchType == IntegerPool.Get(133640)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133644);
                        else if (searchType == IntegerPool.Get(133648)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133652);
                        else if (searchType == IntegerPool.Get(133656)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133660);
                        else if (searchType == IntegerPool.Get(133664)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133668);
                        else if (searchType == IntegerPool.Get(133672)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133676);
                        else if (searchType == IntegerPool.Get(133680)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133684);
                        else if (searchType == IntegerPool.Get(133688)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133692);
                        else if (searchType == IntegerPool.Get(133696)) enumSearch = (AppShared.SearchBy)IntegerPool.Get(133700);
                    }
                    catch { }
                    #endregion

                    // The input flags are set only after the mode is known and before any branch
                    // runs.
                    bIsTicketInputEventOn = IntegerPool.Get(133704) != 0;
                    bIsTicketInputChangeEvent = IntegerPool.Get(133708) != 0;
                    // Processes pending window messages so the UI repaints and queued events run
                    // before the lookups. Event handlers of this form can run at this point, while
                    // the method is in progress.
                    Application.DoEvents();

                    #region phone booking by number of passengers
                    // Every branch compares enumSearch with its own pooled value. Branches are
                    // tested in this order, and a branch that neither returns nor continues lets
                    // control reach the later tests and the shared tail. This branch returns or
                    // continues on every path.
                    if ((int)enumSearch == IntegerPool.Get(133712))
                    {
                        // Trim makes input of only spaces count as empty. The text is then fully
                        // selected and focused so the user can type over it.
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220469);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133716));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int noOfPassengers;
                        // Trimmed text must parse as a whole int. For example "12" gives 12, while
                        // "12a" or a number beyond the int range fails and shows the pooled
                        // message.
                        if (!int.TryParse(txtSearch.Text.Trim(), out noOfPassengers))
                        {
                            mstr = StringPool.Get(220574);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133728));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }

                        // Describes the current journey for the phone grid. Most fields are copied
                        // from jcFetch, the journey date comes from DtpDateTime rather than
                        // jcFetch, and the passenger count comes from the parsed text.
                        PROP_SaveTicket journeyTicket = new PROP_SaveTicket();
                        journeyTicket.CM_CompanyID = jcFetch.CM_CompanyID;
                        journeyTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        journeyTicket.RTM_FromCityID = jcFetch.RTM_FromCityID;
                        journeyTicket.RTM_ToCityID = jcFetch.RTM_ToCityID;
                        journeyTicket.RM_RouteID = jcFetch.RM_RouteID;
                        journeyTicket.RT_RouteTimeID = jcFetch.RT_RouteTimeID;
                        journeyTicket.JM_JourneyStartTime = jcFetch.JM_JourneyStartTime;
                        journeyTicket.JM_JourneyCityTime = jcFetch.JM_JourneyCityTime;
                        journeyTicket.JM_JourneyStartDate = DtpDateTime.Value;
                        journeyTicket.MainArragementID = jcFetch.MainArragementID;
                        journeyTicket.JM_TotalPassengers = noOfPassengers;
                        journeyTicket.PSI_IsSameDay = jcFetch.PSI_IsSameDay;

                        // The grid is shown modally. Its DialogResult is turned into its enum name
                        // with ToString and compared with pooled strings to pick one of four
                        // outcomes.
                        ITSPhoneGrid phoneGrid = new ITSPhoneGrid(journeyTicket, (AppShared.SearchBy)IntegerPool.Get(133736));
                        string phoneGridResult = phoneGrid.ShowDialog().ToString();
                        if (phoneGridResult == StringPool.Get(22836))
                        {
                            // First outcome: loads the booking whose number is held in the shared
                            // AppShared.mPHONE_WAIT_COUNT_PNRNO, then returns below.
                            LoadBookingByPNRNo(AppShared.mPHONE_WAIT_COUNT_PNRNO);
                        }
                        else
                        {
                            if (phoneGridResult == StringPool.Get(220175))
                            {
                                // Starts from a pooled default, so GotoBookingPage still gets a
                                // value if the conversion below throws. In that case bookingType
                                // also keeps the value it had before, because the throw comes
                                // before its assignment.
                                int waitCount = IntegerPool.Get(133740);
                                try
                                {
                                    // Reads the shared number, shows it in txtPNRNo, and sets the
                                    // booking type from a pooled numeric string. A failure is only
                                    // logged, with a pooled prefix before the exception text.
                                    waitCount = AppShared.ConvertToInt32((object)AppShared.mPHONE_WAIT_COUNT_PNRNO);
                                    txtPNRNo.Text = waitCount.ToString();
                                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(StringPool.Get(24149));
                                }
                                catch (Exception ex)
                                {
                                    AppShared.SetErrorLog(string.Concat(StringPool.Get(220186), ex.ToString()));
                                }
                                // Saved before GotoBookingPage so they can be written back when it
                                // returns true, letting the loop run the same search again.
                                string savedSearchText = txtSearch.Text;
                                int savedSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                                // When GotoBookingPage returns false the method ends here. When it
                                // returns true the loop restarts with the restored type and text.
                                if (!GotoBookingPage(waitCount, bookingType, IntegerPool.Get(133744) != 0, IntegerPool.Get(133748) != 0, IntegerPool.Get(133752) != 0))
                                {
                                    return result;
                                }
                                cmbSearchType.SelectedValue = savedSearchType;
                                txtSearch.Text = savedSearchText;
                                continue;
                            }
                            // Two outcomes share this path and differ only in the mode passed on.
                            // The outcome matching StringPool.Get(221794) passes the pooled value
                            // 133760, and the other passes 133756.
                            if (phoneGridResult == StringPool.Get(221794) || phoneGridResult == StringPool.Get(221801))
                            {
                                string savedSearchText = txtSearch.Text;
                                int savedSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                                int waitCount = AppShared.ConvertToInt32((object)AppShared.mPHONE_WAIT_COUNT_PNRNO);
                                int pastBookingMode = phoneGridResult == StringPool.Get(221794) ? IntegerPool.Get(133760) : IntegerPool.Get(133756);
                                txtPNRNo.Text = waitCount.ToString();
                                // The return value of GotoPastPhoneBooking is not checked, so this
                                // path always restores the saved search and restarts the loop.
                                GotoPastPhoneBooking(IntegerPool.Get(133764) != 0, pastBookingMode);
                                cmbSearchType.SelectedValue = savedSearchType;
                                txtSearch.Text = savedSearchText;
                                continue;
                            }
                            // Any other dialog outcome only puts the search view back before
                            // returning.
                            RestoreSearchView();
                        }
                        // Reached by every outcome that does not restart the loop.
                        return result;
                    }
                    #endregion

                    #region search by PNR
                    // The PNR lookup sets result before validating. The empty-text check returns
                    // that value, while a parse failure or a failed lookup returns separate pooled
                    // values.
                    if ((int)enumSearch == IntegerPool.Get(133768))
                    {
                        result = IntegerPool.Get(133772) != 0;
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133776));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133788));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(133796) != 0;
                        }
                        // The trimmed text becomes strPNRNo, its int value becomes intPNRNo, and
                        // txtPNRNo shows that int. For example " 0045 " trims to "0045", converts
                        // to 45 and shows as "45".
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();

                        string errorMessage;
                        // Looks up the booking for the session's company. The table gets a pooled
                        // name before it is passed to LoadBookingDetails.
                        DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(intPNRNo, AppShared.Company_Id_Session, IntegerPool.Get(133800), out errorMessage);
                        dtBooking.TableName = StringPool.Get(220878);
                        // With no rows, the database error is shown when it is not empty, and a
                        // pooled default message otherwise. The PNR fields are then cleared so no
                        // stale number stays on the form.
                        if (dtBooking.Rows.Count == 0)
                        {
                            mstr = errorMessage == "" ? StringPool.Get(220901) : errorMessage;
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133804));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(133812);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(133816) != 0;
                        }
                        // Selects the booking type from the row's booking type column. When the
                        // combo box has no item with that value, SelectedValue reads back null. A
                        // pooled index is then selected, an error is shown, and the PNR is
                        // cleared.
                        cmbBookingType.SelectedValue = dtBooking.Rows[0][StringPool.Get(30970)].ToString();
                        if (cmbBookingType.SelectedValue == null)
                        {
                            cmbBookingType.SelectedIndex = IntegerPool.Get(133824);
                            mstr = StringPool.Get(221806);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133828));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(133836);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(133840) != 0;
                        }
                        // When LoadBookingDetails fails, focus goes to cmbToCity if it is enabled,
                        // or to cmbJourneyDate if not. On success the branch falls through to the
                        // later tests and the shared tail.
                        result = IntegerPool.Get(133844) != 0;
                        if (!LoadBookingDetails(dtBooking))
                        {
                            if (cmbToCity.Enabled)
                            {
                                cmbToCity.Focus();
                            }
                            else
                            {
                                cmbJourneyDate.Focus();
                            }
                            // Makes the form visible before returning from the failed load.
                            Show();
                            return result;
                        }
                    }
                    #endregion

                    #region search by seat number
                    // Seat lookup. It rebuilds the route part of jcFetch from the picked
                    // route-time entry, then searches bookings by seat on that journey.
                    if ((int)enumSearch == IntegerPool.Get(133848))
                    {
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(221085);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133852));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            return result;
                        }

                        // Filters a copy of dtRouteTimeCount, so the shared table's DefaultView
                        // filter stays untouched. The filter is the pooled prefix followed by the
                        // picked number. When the copy has no rows, no filter is set and ToTable
                        // yields an empty table.
                        int routeTimeCount = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                        DataTable dtRouteTime = dtRouteTimeCount.Copy();
                        if (dtRouteTime.Rows.Count > 0)
                        {
                            dtRouteTime.DefaultView.RowFilter = string.Concat(StringPool.Get(156715), routeTimeCount);
                        }
                        dtRouteTime = dtRouteTime.DefaultView.ToTable();
                        // Only the first matching row is used. When nothing matches, jcFetch keeps
                        // its earlier route, city and bus category values.
                        if (dtRouteTime.Rows.Count > 0)
                        {
                            jcFetch.RTM_FromCityID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][StringPool.Get(19899)]);
                            jcFetch.RTM_ToCityID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][StringPool.Get(20010)]);
                            jcFetch.RM_RouteID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][StringPool.Get(9358)]);
                            jcFetch.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][StringPool.Get(9398)]);
                            jcFetch.JM_JourneyCityTime = AppShared.SafeString(dtRouteTime.Rows[0][StringPool.Get(20788)]);
                            jcFetch.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][StringPool.Get(40783)]);
                        }
                        // The journey date always comes from the date picker, whether or not a
                        // route row matched.
                        jcFetch.JM_JourneyStartDate = DtpDateTime.Value;

                        string seatNo = txtSearch.Text;
                        // Query parameters are taken from jcFetch as updated above, with the seat
                        // text passed untrimmed.
                        dbParameters seatParameters = new dbParameters();
                        seatParameters.CM_CompanyID = jcFetch.CM_CompanyID;
                        seatParameters.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        seatParameters.JM_JourneyFrom = jcFetch.RTM_FromCityID;
                        seatParameters.JM_JourneyTo = jcFetch.RTM_ToCityID;
                        seatParameters.RM_RouteID = jcFetch.RM_RouteID;
                        seatParameters.RT_RouteTimeID = jcFetch.RT_RouteTimeID;
                        seatParameters.JM_JourneyStartTime = jcFetch.JM_JourneyStartTime;
                        seatParameters.JM_JourneyCityTime = jcFetch.JM_JourneyCityTime;
                        // The date is sent as text in a pooled format.
                        seatParameters.JM_JourneyStartDate = jcFetch.JM_JourneyStartDate.ToString(StringPool.Get(14208));
                        seatParameters.BAM_ArrangementID = jcFetch.MainArragementID;
                        seatParameters.BAD_SeatNo = seatNo;

                        string seatError;
                        DataTable dtSeatBooking = ITSDatabase.FetchAllBookingDataBySeatNo(seatParameters, out seatError);
                        dtSeatBooking.TableName = StringPool.Get(221182);
                        // The PNR fields are cleared before the result is checked, so they end up
                        // empty on every seat-lookup outcome below.
                        strPNRNo = "";
                        intPNRNo = IntegerPool.Get(133900);
                        // With no rows, the database error is shown when it is not empty, and a
                        // pooled default otherwise. Selection and focus return to the search box.
                        if (dtSeatBooking.Rows.Count == 0)
                        {
                            mstr = seatError != "" ? seatError : StringPool.Get(221215);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133904));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }

                        // Company, branch and booking type come from the found booking, not from
                        // the session, so the rights check uses the booking's owner.
                        int branchId = AppShared.ConvertToInt32(dtSeatBooking.Rows[0][StringPool.Get(13204)]);
                        int companyId = AppShared.ConvertToInt32(dtSeatBooking.Rows[0][StringPool.Get(16305)]);
                        bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(dtSeatBooking.Rows[0][StringPool.Get(30970)]);

                        PROP_SaveTicket rightsTicket = new PROP_SaveTicket();
                        rightsTicket.CM_CompanyID = companyId;
                        rightsTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        rightsTicket.BM_BranchID = branchId;
                        rightsTicket.BTM_BookingTypeID = bookingType;
                        rightsTicket.TranType = (AppShared.TransactionType)IntegerPool.Get(133924);
                        // Without booking rights the form is reset, seats are cleared, and the
                        // search box is emptied and its enabled state set from the pool.
                        if (!CheckBookingRights(rightsTicket))
                        {
                            ResetBookingState(this, EventArgs.Empty);
                            ClearSeatSelection();
                            txtSearch.Text = "";
                            txtSearch.Enabled = IntegerPool.Get(133928) != 0;
                            return result;
                        }

                        // Modify rights are checked with a fresh ticket that has no branch id and
                        // a different pooled transaction type. CheckModifyRights can also change
                        // allowModify.
                        PROP_ModifyData modifyData = new PROP_ModifyData();
                        modifyData.BTM_BookingTypeID = bookingType;
                        rightsTicket = new PROP_SaveTicket();
                        rightsTicket.CM_CompanyID = companyId;
                        rightsTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        rightsTicket.BTM_BookingTypeID = bookingType;
                        rightsTicket.TranType = (AppShared.TransactionType)IntegerPool.Get(133932);
                        if (!CheckModifyRights(rightsTicket, modifyData, ref allowModify))
                        {
                            ResetBookingState(this, EventArgs.Empty);
                            return result;
                        }

                        // The combo box takes the enum value itself, unlike the PNR branch, which
                        // passes a string.
                        cmbBookingType.SelectedValue = bookingType;
                        int bookedFromCityId = AppShared.ConvertToInt32(dtSeatBooking.Rows[0][StringPool.Get(16345)]);
                        int bookedToCityId = AppShared.ConvertToInt32(dtSeatBooking.Rows[0][StringPool.Get(16374)]);
                        int selectedFromCityId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                        int selectedToCityId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                        // The booking's from and to cities must match the cities picked on the
                        // form. Otherwise the booked city names are shown in capitals between
                        // pooled text pieces, for example "pune" and "goa" appear as "PUNE" and
                        // "GOA". The journey details are then cleared and the method returns.
                        if (bookedFromCityId != selectedFromCityId || bookedToCityId != selectedToCityId)
                        {
                            string fromCityName = AppShared.SafeString(dtSeatBooking.Rows[0][StringPool.Get(10754)]);
                            string toCityName = AppShared.SafeString(dtSeatBooking.Rows[0][StringPool.Get(10771)]);
                            mstr = string.Concat(StringPool.Get(211370), fromCityName.ToUpper(), StringPool.Get(35621), toCityName.ToUpper(), StringPool.Get(211399));
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(133992));
                            // Here focus moves between the two flag writes, so a handler run by
                            // the focus change sees the new change flag but the earlier event
                            // flag. The other cases set both flags before moving focus.
                            if (selectedFromCityId != bookedFromCityId)
                            {
                                bIsTicketInputChangeEvent = IntegerPool.Get(133996) != 0;
                                cmbFromCity.Focus();
                                bIsTicketInputEventOn = IntegerPool.Get(134000) != 0;
                            }
                            else if (selectedToCityId != bookedToCityId)
                            {
                                bIsTicketInputChangeEvent = IntegerPool.Get(134004) != 0;
                                bIsTicketInputEventOn = IntegerPool.Get(134008) != 0;
                                cmbFromCity.Focus();
                            }
                            else
                            {
                                bIsTicketInputChangeEvent = IntegerPool.Get(134012) != 0;
                                bIsTicketInputEventOn = IntegerPool.Get(134016) != 0;
                                cmbFromCity.Focus();
                            }
                            // The PNR box is emptied and the journey details are cleared with a
                            // pooled flag before returning.
                            txtPNRNo.Text = "";
                            ClearJourneyDetails(IntegerPool.Get(134020) != 0);
                            return result;
                        }
                        // When LoadBookingDetails fails, focus goes to cmbToCity if it is enabled,
                        // or to cmbJourneyDate if not, and the method returns. On success the
                        // branch falls through to the shared tail.
                        if (!LoadBookingDetails(dtSeatBooking))
                        {
                            if (cmbToCity.Enabled)
                            {
                                cmbToCity.Focus();
                            }
                            else
                            {
                                cmbJourneyDate.Focus();
                            }
                            return result;
                        }
                    }
                    #endregion

                    #region search by phone number
                    // Phone search. ValidatePhoneNo writes its normalised number back into phoneNo
                    // through the out parameter, and that number is sent to the grid.
                    if ((int)enumSearch == IntegerPool.Get(134024))
                    {
                        string phoneNo = txtSearch.Text.ToString();
                        if (!ITSDatabase.ValidatePhoneNo(phoneNo, out phoneNo))
                        {
                            mstr = StringPool.Get(221383);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134028));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        // The shared number is reset before the grid opens, so a value left by an
                        // earlier dialog is not read by the outcomes below.
                        AppShared.mPHONE_WAIT_COUNT_PNRNO = IntegerPool.Get(134036);
                        PROP_SaveTicket phoneTicket = new PROP_SaveTicket();
                        phoneTicket.JM_PNRNO = IntegerPool.Get(134040);
                        phoneTicket.JM_Phone1 = phoneNo;
                        phoneTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        phoneTicket.PSI_IsSameDay = jcFetch.PSI_IsSameDay;

                        // Outcomes are handled as in the passenger-count branch. The only
                        // difference is that this ticket carries just the phone, the booking
                        // company, the same-day flag and a pooled PNR.
                        ITSPhoneGrid phoneGrid = new ITSPhoneGrid(phoneTicket, (AppShared.SearchBy)IntegerPool.Get(134044));
                        string phoneGridResult = phoneGrid.ShowDialog().ToString();
                        if (phoneGridResult == StringPool.Get(22836))
                        {
                            LoadBookingByPNRNo(AppShared.mPHONE_WAIT_COUNT_PNRNO);
                        }
                        else
                        {
                            if (phoneGridResult == StringPool.Get(220175))
                            {
                                // Pooled default used if the conversion below throws, so
                                // GotoBookingPage still gets a value.
                                int waitCount = IntegerPool.Get(134048);
                                try
                                {
                                    waitCount = AppShared.ConvertToInt32((object)AppShared.mPHONE_WAIT_COUNT_PNRNO);
                                    txtPNRNo.Text = waitCount.ToString();
                                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(StringPool.Get(24149));
                                }
                                catch (Exception ex)
                                {
                                    AppShared.SetErrorLog(string.Concat(StringPool.Get(220186), ex.ToString()));
                                }
                                // Saved so that, after a successful hand-off, the loop can repeat
                                // this phone search.
                                string savedSearchText = txtSearch.Text;
                                int savedSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                                if (!GotoBookingPage(waitCount, bookingType, IntegerPool.Get(134052) != 0, IntegerPool.Get(134056) != 0, IntegerPool.Get(134060) != 0))
                                {
                                    return result;
                                }
                                cmbSearchType.SelectedValue = savedSearchType;
                                txtSearch.Text = savedSearchText;
                                continue;
                            }
                            // Shares the same two-outcome handling as the passenger branch. The
                            // outcome matching StringPool.Get(221794) passes the pooled value
                            // 134068, and the other passes 134064.
                            if (phoneGridResult == StringPool.Get(221794) || phoneGridResult == StringPool.Get(221801))
                            {
                                string savedSearchText = txtSearch.Text;
                                int savedSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                                int waitCount = AppShared.ConvertToInt32((object)AppShared.mPHONE_WAIT_COUNT_PNRNO);
                                int pastBookingMode = phoneGridResult == StringPool.Get(221794) ? IntegerPool.Get(134068) : IntegerPool.Get(134064);
                                txtPNRNo.Text = waitCount.ToString();
                                GotoPastPhoneBooking(IntegerPool.Get(134072) != 0, pastBookingMode);
                                cmbSearchType.SelectedValue = savedSearchType;
                                txtSearch.Text = savedSearchText;
                                continue;
                            }
                            // Any other outcome only restores the search view.
                            RestoreSearchView();
                        }
                        return result;
                    }
                    #endregion

                    #region pending amount
                    // Pending amounts are read only with the SyteVel right. The text is converted
                    // with ConvertToInt32 and is not checked first. Every path here ends with
                    // ResetBookingState.
                    if ((int)enumSearch == IntegerPool.Get(134076))
                    {
                        if (SyteVel.RightsForSetPendingAmount)
                        {
                            // With rows, the amounts open in a modal form. With none, a pooled
                            // message is shown.
                            DataTable dtPendingAmount = ITSDatabase.GetPendingAmount(AppShared.Company_Id_Session, AppShared.ConvertToInt32(txtSearch.Text));
                            if (dtPendingAmount.Rows.Count > 0)
                            {
                                ITSPendingAmount pendingAmountForm = new ITSPendingAmount(dtPendingAmount);
                                pendingAmountForm.ShowDialog();
                            }
                            else
                            {
                                ZalviRen.Show(StringPool.Get(221432), StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134084));
                            }
                        }
                        else
                        {
                            ZalviRen.Show(StringPool.Get(221479), StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134088));
                        }
                        ResetBookingState(this, EventArgs.Empty);
                        return result;
                    }
                    #endregion

                    #region print cancelled ticket
                    // Printing cancelled tickets needs the SyteVel right. Without it, a pooled
                    // message is shown and the form is reset.
                    if ((int)enumSearch == IntegerPool.Get(134092))
                    {
                        if (SyteVel.CanPrintCancelTicket)
                        {
                            PrintCancelTicket();
                            return result;
                        }
                        ZalviRen.Show(StringPool.Get(221479), StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134096));
                        ResetBookingState(this, EventArgs.Empty);
                        return result;
                    }
                    #endregion

                    #region bus schedule by bus number
                    // Any non-empty error from the schedule query is shown and ends the branch.
                    // Otherwise the schedule opens modally, coloured like this form's header and
                    // route panel.
                    if ((int)enumSearch == IntegerPool.Get(134100))
                    {
                        string scheduleError;
                        DataTable dtBusSchedule = ITSDatabase.GetBusSchedule_By_BusNo(txtSearch.Text.ToString(), DtpDateTime.Value, out scheduleError);
                        if (scheduleError != "")
                        {
                            ZalviRen.Show(scheduleError.ToString(), StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134104));
                            return result;
                        }
                        TelsaRioSchedule busScheduleForm = new TelsaRioSchedule(dtBusSchedule, lblHeader.BackColor, pnlRouteName.BackColor);
                        busScheduleForm.ShowDialog();
                        return result;
                    }
                    #endregion

                    #region phone booking list
                    // Validates the phone as in the phone search but only shows the grid. Its
                    // dialog result is not read, so nothing loads into this form.
                    if ((int)enumSearch == IntegerPool.Get(134108))
                    {
                        string phoneNo = txtSearch.Text.ToString();
                        if (!ITSDatabase.ValidatePhoneNo(phoneNo, out phoneNo))
                        {
                            mstr = StringPool.Get(221383);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134112));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        AppShared.mPHONE_WAIT_COUNT_PNRNO = IntegerPool.Get(134120);
                        PROP_SaveTicket phoneTicket = new PROP_SaveTicket();
                        phoneTicket.JM_PNRNO = IntegerPool.Get(134124);
                        phoneTicket.JM_Phone1 = phoneNo;
                        phoneTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        phoneTicket.PSI_IsSameDay = jcFetch.PSI_IsSameDay;
                        ITSPhoneGrid phoneGrid = new ITSPhoneGrid(phoneTicket, (AppShared.SearchBy)IntegerPool.Get(134128));
                        phoneGrid.ShowDialog();
                        return result;
                    }
                    #endregion

                    #region bus tracking by bus number
                    // Bus tracking by bus number. One match opens a tracking link, several matches
                    // fill a grid to pick from, and no match shows a pooled message.
                    if ((int)enumSearch == IntegerPool.Get(134132))
                    {
                        DataTable dtBusMap = ITSDatabase.GetBusmapDetailByBusNo(txtSearch.Text.ToString());
                        if (dtBusMap.Rows.Count > 0)
                        {
                            if (dtBusMap.Rows.Count == 1)
                            {
                                try
                                {
                                    // The bus number and the company and journey date from
                                    // jcFetch, with the date formatted by a pooled pattern, fetch
                                    // the tracking detail into a form field.
                                    string busNo = AppShared.SafeString(dtBusMap.Rows[0][StringPool.Get(221897)]);
                                    dtBusTrackingDetail = GetBusTrackingDetail(busNo, jcFetch.CM_CompanyID, jcFetch.JM_JourneyStartDate.ToString(StringPool.Get(28338)));
                                    // The caption piece is taken from the current link text before
                                    // that text is rewritten below.
                                    string linkCaption = AppShared.SafeString(lnkBusTracking.Text.Split((char)IntegerPool.Get(134156))[IntegerPool.Get(134160)]);
                                    // Tag starts as an empty string, so when no tracking row
                                    // exists the encrypted link is built from empty text.
                                    lnkBusTracking.Tag = "";
                                    if (dtBusTrackingDetail.Rows.Count > 0)
                                    {
                                        DataRow trackingRow = dtBusTrackingDetail.Rows[0];
                                        string separator = StringPool.Get(32138);
                                        // Tag becomes one string of eleven row fields and then
                                        // BusSchedule, the session company, the branch and the
                                        // branch user, each followed by the separator except the
                                        // last. The four statements fix the field order.
                                        lnkBusTracking.Tag = string.Concat(AppShared.SafeString(trackingRow[StringPool.Get(25333)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175691)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175710)]), separator);
                                        lnkBusTracking.Tag = string.Concat(lnkBusTracking.Tag, AppShared.SafeString(trackingRow[StringPool.Get(175733)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175758)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175767)]), separator);
                                        lnkBusTracking.Tag = string.Concat(lnkBusTracking.Tag, AppShared.SafeString(trackingRow[StringPool.Get(175784)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175803)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175814)]), separator);
                                        lnkBusTracking.Tag = string.Concat(lnkBusTracking.Tag, AppShared.SafeString(trackingRow[StringPool.Get(175831)]), separator, AppShared.SafeString(trackingRow[StringPool.Get(175676)]), separator);
                                        lnkBusTracking.Tag = string.Concat(lnkBusTracking.Tag, jcFetch.BusSchedule, separator, AppShared.Company_Id_Session, separator, AppShared.Branch_Id, separator, AppShared.Branch_User_Id);
                                        // The link text becomes the caption piece, a pooled joiner
                                        // and the same row field that ends the row part of Tag.
                                        lnkBusTracking.Text = string.Concat(linkCaption, StringPool.Get(176164), AppShared.SafeString(trackingRow[StringPool.Get(175676)]));
                                    }

                                    // ServicePointManager settings apply to the whole process. The
                                    // certificate callback, the Expect100Continue value and the
                                    // protocol set here stay in force for later web requests made
                                    // anywhere in the application.
                                    ServicePointManager.ServerCertificateValidationCallback = ValidateServerCertificate;
                                    ServicePointManager.Expect100Continue = IntegerPool.Get(134324) != 0;
                                    ServicePointManager.SecurityProtocol = (SecurityProtocolType)IntegerPool.Get(134328);

                                    // The Tag text is encrypted with AppShared.SMS_Key, then seven
                                    // replacements run in this order, each on the output of the
                                    // one before. The result is prefixed with AppShared.DomainName
                                    // and a pooled path.
                                    string trackingUrl = AppShared.EncryptString(AppShared.SafeString(lnkBusTracking.Tag), AppShared.SMS_Key);
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32141), StringPool.Get(32144));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32151), StringPool.Get(32154));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32161), StringPool.Get(32164));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(1), StringPool.Get(32171));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32178), StringPool.Get(32181));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32188), StringPool.Get(32191));
                                    trackingUrl = trackingUrl.Replace(StringPool.Get(32198), StringPool.Get(32201));
                                    trackingUrl = string.Concat(AppShared.DomainName, StringPool.Get(217208), trackingUrl);
                                    // The search box is emptied before the link is launched.
                                    txtSearch.Text = "";

                                    // A URL given as FileName opens through the system's default
                                    // handler only when UseShellExecute is true, which here
                                    // depends on the pooled value.
                                    Process browser = new Process();
                                    browser.StartInfo.UseShellExecute = IntegerPool.Get(134332) != 0;
                                    browser.StartInfo.FileName = trackingUrl;
                                    browser.Start();
                                }
                                catch { }
                                // Reached whether or not tracking succeeded, because the empty
                                // catch drops any exception from building or launching the link.
                                return result;
                            }
                        }
                        if (dtBusMap.Rows.Count > 1)
                        {
                            // The grid is placed at the search panel's position and sized to reach
                            // the far edges of the booking area. For example, an area at X 200
                            // with width 800 gives a grid width of 1000.
                            dgvBusList.Visible = IntegerPool.Get(134340) != 0;
                            dgvBusList.Location = new Point(pnlSearch.Location.X, pnlSearch.Location.Y);
                            dgvBusList.Size = new Size(pnlBookingArea.Location.X + pnlBookingArea.Width, pnlBookingArea.Location.Y + pnlBookingArea.Height);
                            dgvBusList.DataSource = dtBusMap;
                            dgvBusList.AutoGenerateColumns = IntegerPool.Get(134344) != 0;
                            // Each width divides before it multiplies, using integer division.
                            // With a grid width of 1000 and a divisor of 3, the quotient is 333
                            // and the remainder is dropped before the multiplier applies.
                            dgvBusList.Columns[StringPool.Get(221908)].Width = Convert.ToInt32(dgvBusList.Width / IntegerPool.Get(134348) * IntegerPool.Get(134352));
                            dgvBusList.Columns[StringPool.Get(221925)].Width = Convert.ToInt32(dgvBusList.Width / IntegerPool.Get(134356) * IntegerPool.Get(134360));
                            dgvBusList.Columns[StringPool.Get(221954)].Width = Convert.ToInt32(dgvBusList.Width / IntegerPool.Get(134364) * IntegerPool.Get(134368));
                            // Switches the form into bus-list mode and gives focus to the grid so
                            // the user can pick a bus.
                            SetBusListMode(IntegerPool.Get(134372) != 0, IntegerPool.Get(134376) != 0);
                            dgvBusList.Focus();
                            return result;
                        }
                        ZalviRen.Show(StringPool.Get(221977), StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134380));
                        return result;
                    }
                    #endregion

                    #region GST details by PNR
                    // GST edit by PNR. It validates and fetches the booking as the PNR search
                    // does, then checks booking rights before opening the GST form.
                    if ((int)enumSearch == IntegerPool.Get(134384))
                    {
                        result = IntegerPool.Get(134388) != 0;
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134392));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134404));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134412) != 0;
                        }
                        // The trimmed text becomes strPNRNo, its int value becomes intPNRNo, and
                        // txtPNRNo shows that int.
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();

                        string errorMessage;
                        DataTable dtGstBooking = ITSDatabase.FetchAllBookingDataByPNRNO(intPNRNo, AppShared.Company_Id_Session, IntegerPool.Get(134416), out errorMessage);
                        dtGstBooking.TableName = StringPool.Get(222060);
                        // With no rows, the database error or a pooled default is shown, the PNR
                        // fields are cleared, and a pooled value is returned.
                        if (dtGstBooking.Rows.Count == 0)
                        {
                            mstr = errorMessage == "" ? StringPool.Get(220901) : errorMessage;
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134420));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(134428);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134432) != 0;
                        }
                        // When no booking-type item matches the row, a pooled index is selected,
                        // an error is shown, and the PNR is cleared.
                        cmbBookingType.SelectedValue = dtGstBooking.Rows[0][StringPool.Get(30970)].ToString();
                        if (cmbBookingType.SelectedValue == null)
                        {
                            cmbBookingType.SelectedIndex = IntegerPool.Get(134440);
                            mstr = StringPool.Get(221806);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134444));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(134452);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134456) != 0;
                        }
                        result = IntegerPool.Get(134460) != 0;

                        PROP_SaveTicket gstTicket = new PROP_SaveTicket();
                        gstTicket.CM_CompanyID = AppShared.ConvertToInt32(dtGstBooking.Rows[0][StringPool.Get(16305)]);
                        gstTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        gstTicket.BM_BranchID = AppShared.ConvertToInt32(dtGstBooking.Rows[0][StringPool.Get(13204)]);
                        // This direct cast unboxes the column value, so the column must hold the
                        // enum's underlying type. Otherwise it throws, and the outer catch logs
                        // the exception.
                        gstTicket.BTM_BookingTypeID = (AppShared.BookingType)dtGstBooking.Rows[0][StringPool.Get(30970)];
                        gstTicket.TranType = (AppShared.TransactionType)IntegerPool.Get(134476);
                        if (CheckBookingRights(gstTicket))
                        {
                            // The GST form starts from the registration name, number and state
                            // stored on the booking and receives the object by ref.
                            PROP_GST gstDetail = new PROP_GST();
                            gstDetail.GST_RegName = AppShared.SafeString(dtGstBooking.Rows[0][StringPool.Get(82612)]);
                            gstDetail.GST_RegNo = AppShared.SafeString(dtGstBooking.Rows[0][StringPool.Get(82647)]);
                            gstDetail.GST_StateID = AppShared.ConvertToInt32(dtGstBooking.Rows[0][StringPool.Get(82589)]);
                            frmFetchGSTDetail gstForm = new frmFetchGSTDetail(ref gstDetail);
                            gstForm.ShowDialog();
                            // The update runs only when GST_StateID is non-zero after the dialog
                            // closes. Any non-empty message from the update is shown. The branch
                            // then falls through to the shared tail, as it does when rights are
                            // refused.
                            if (gstDetail.GST_StateID != 0)
                            {
                                string gstUpdateMessage = ITSDatabase.UpdateGSTDetailByPNR(dtGstBooking, gstDetail);
                                txtSearch.Text = "";
                                if (gstUpdateMessage.ToString() != "")
                                {
                                    ZalviRen.Show(gstUpdateMessage, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134492));
                                }
                            }
                        }
                    }
                    #endregion

                    #region print invoice
                    // The PNR is validated like the other PNR actions, and the method returns
                    // whatever PrintInvoiceByPNRNo returns.
                    if ((int)enumSearch == IntegerPool.Get(134496))
                    {
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134500));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134512));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134520) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();
                        return ITSPrint.PrintInvoiceByPNRNo(intPNRNo);
                    }
                    #endregion

                    #region email / sms
                    // The text is converted without an empty or parse check, and emailSmsType is
                    // set before SendEmailSms reads the PNR back from txtPNRNo. Errors are logged
                    // with a pooled prefix, and a pooled value is returned in every case.
                    if ((int)enumSearch == IntegerPool.Get(134524))
                    {
                        // Pending messages are processed before and after sending, so the UI
                        // repaints around the call.
                        Application.DoEvents();
                        try
                        {
                            strPNRNo = txtSearch.Text.Trim();
                            intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                            txtPNRNo.Text = intPNRNo.ToString();
                            emailSmsType = (AppShared.EmailSms)IntegerPool.Get(134528);
                            SendEmailSms(AppShared.ConvertToInt32(txtPNRNo.Text));
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog(string.Concat(StringPool.Get(210289), ex.ToString()));
                        }
                        Application.DoEvents();
                        return IntegerPool.Get(134532) != 0;
                    }
                    #endregion

                    #region booking logs
                    // Two search modes share this branch. A third pooled value picks the PNR log
                    // form, and any other value opens the booking log form.
                    if ((int)enumSearch == IntegerPool.Get(134536) || (int)enumSearch == IntegerPool.Get(134540))
                    {
                        Application.DoEvents();
                        try
                        {
                            strPNRNo = txtSearch.Text.Trim();
                            intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                            txtPNRNo.Text = intPNRNo.ToString();
                            if ((int)enumSearch == IntegerPool.Get(134544))
                            {
                                FrmPNRLog pnrLogForm = new FrmPNRLog(intPNRNo, enumSearch);
                                // Location takes effect only when StartPosition is Manual, so the
                                // pooled position value decides whether the log form opens over
                                // this form's corner.
                                pnrLogForm.StartPosition = (FormStartPosition)IntegerPool.Get(134548);
                                pnrLogForm.Location = new Point(Location.X, Location.Y);
                                pnrLogForm.ShowDialog();
                            }
                            else
                            {
                                frmBookingLog bookingLogForm = new frmBookingLog(intPNRNo, enumSearch);
                                bookingLogForm.StartPosition = (FormStartPosition)IntegerPool.Get(134552);
                                bookingLogForm.Location = new Point(Location.X, Location.Y);
                                bookingLogForm.ShowDialog();
                            }
                        }
                        catch (Exception ex)
                        {
                            AppShared.SetErrorLog(string.Concat(StringPool.Get(210289), ex.ToString()));
                        }
                        Application.DoEvents();
                        return IntegerPool.Get(134556) != 0;
                    }
                    #endregion

                    #region GST invoice pdf
                    // The PNR is validated like the other PNR actions, and the method returns
                    // whatever GSTInvoicePdf returns.
                    if ((int)enumSearch == IntegerPool.Get(134560))
                    {
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134564));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134576));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134584) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();
                        return ITSPrint.GSTInvoicePdf(intPNRNo);
                    }
                    #endregion

                    #region confirm to bank card
                    // The PNR is validated and the bank card form opens modally. Focus then goes
                    // to cmb_RouteTimeCount and the branch falls through to the shared tail.
                    if ((int)enumSearch == IntegerPool.Get(134588))
                    {
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134592));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134604));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134612) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();
                        frmConfirmTobankCard bankCardForm = new frmConfirmTobankCard(intPNRNo);
                        bankCardForm.ShowDialog();
                        cmb_RouteTimeCount.Focus();
                    }
                    #endregion

                    #region update confirm to bank card
                    // The update runs with the session company, an empty string and pooled values.
                    // Its out message is shown whatever it holds, and the branch then falls
                    // through.
                    if ((int)enumSearch == IntegerPool.Get(134616))
                    {
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134620));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134632));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134640) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();
                        string confirmMessage;
                        ITSDatabase.UpdateConfirmToBankCard(intPNRNo, AppShared.Company_Id_Session, IntegerPool.Get(134644), "", IntegerPool.Get(134648), out confirmMessage);
                        ZalviRen.Show(confirmMessage, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134652));
                    }
                    #endregion

                    #region search by ticket number
                    // Ticket number lookup. The ticket text is kept in strPNRNo, its int value in
                    // intTicketNo, and that value shown in txtPNRNo.
                    if ((int)enumSearch == IntegerPool.Get(134656))
                    {
                        result = IntegerPool.Get(134660) != 0;
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134664));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedTicketNo;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedTicketNo))
                        {
                            mstr = StringPool.Get(222079);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134676));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134684) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intTicketNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intTicketNo.ToString();

                        string errorMessage;
                        // A pooled value goes in the PNR position and the ticket number in the
                        // third argument, so this call looks up by ticket.
                        DataTable dtTicketBooking = ITSDatabase.FetchAllBookingDataByPNRNO(IntegerPool.Get(134688), AppShared.Company_Id_Session, intTicketNo, out errorMessage);
                        dtTicketBooking.TableName = StringPool.Get(220878);
                        // With no rows, the database error or a pooled ticket message is shown,
                        // the ticket fields are cleared, and a pooled value is returned.
                        if (dtTicketBooking.Rows.Count == 0)
                        {
                            mstr = errorMessage == "" ? StringPool.Get(222221) : errorMessage;
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134692));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intTicketNo = IntegerPool.Get(134700);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134704) != 0;
                        }
                        // When no booking-type item matches, a pooled index is selected, an error
                        // is shown, and the ticket fields are cleared.
                        cmbBookingType.SelectedValue = dtTicketBooking.Rows[0][StringPool.Get(30970)].ToString();
                        if (cmbBookingType.SelectedValue == null)
                        {
                            cmbBookingType.SelectedIndex = IntegerPool.Get(134712);
                            mstr = StringPool.Get(221806);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134716));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intTicketNo = IntegerPool.Get(134724);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134728) != 0;
                        }
                        result = IntegerPool.Get(134732) != 0;
                        // When LoadBookingDetails fails, focus goes to cmbToCity if it is enabled,
                        // or to cmbJourneyDate if not, and the form is shown. On success the
                        // branch falls through to the shared tail.
                        if (!LoadBookingDetails(dtTicketBooking))
                        {
                            if (cmbToCity.Enabled)
                            {
                                cmbToCity.Focus();
                            }
                            else
                            {
                                cmbJourneyDate.Focus();
                            }
                            Show();
                            return result;
                        }
                    }
                    #endregion

                    #region past phone booking
                    // Validates the phone, resets the shared number, and opens the past phone
                    // bookings form modally. The branch then falls through to the shared tail.
                    if ((int)enumSearch == IntegerPool.Get(134736))
                    {
                        string phoneNo = txtSearch.Text.ToString();
                        if (!ITSDatabase.ValidatePhoneNo(phoneNo, out phoneNo))
                        {
                            mstr = StringPool.Get(221383);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134740));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        AppShared.mPHONE_WAIT_COUNT_PNRNO = IntegerPool.Get(134748);
                        PROP_SaveTicket pastPhoneTicket = new PROP_SaveTicket();
                        pastPhoneTicket.JM_PNRNO = IntegerPool.Get(134752);
                        pastPhoneTicket.JM_Phone1 = phoneNo;
                        pastPhoneTicket.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                        pastPhoneTicket.PSI_IsSameDay = jcFetch.PSI_IsSameDay;
                        frmPastPhoneBooking pastPhoneForm = new frmPastPhoneBooking(pastPhoneTicket);
                        pastPhoneForm.ShowDialog();
                    }
                    #endregion

                    #region change pickup
                    // The booking is fetched by PNR and handed to the pickup form. After that form
                    // closes, the PNR fields and the search box are cleared.
                    if ((int)enumSearch == IntegerPool.Get(134756))
                    {
                        result = IntegerPool.Get(134760) != 0;
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134764));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134776));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134784) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();

                        string errorMessage;
                        DataTable dtPickupBooking = ITSDatabase.FetchAllBookingDataByPNRNO(intPNRNo, AppShared.Company_Id_Session, IntegerPool.Get(134788), out errorMessage);
                        dtPickupBooking.TableName = StringPool.Get(220878);
                        if (dtPickupBooking.Rows.Count == 0)
                        {
                            mstr = errorMessage == "" ? StringPool.Get(220901) : errorMessage;
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134792));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(134800);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134804) != 0;
                        }
                        FrmChangePickup changePickupForm = new FrmChangePickup(dtPickupBooking);
                        changePickupForm.ShowDialog();
                        strPNRNo = "";
                        intPNRNo = IntegerPool.Get(134808);
                        txtPNRNo.Text = "";
                        txtSearch.Text = "";
                        return result;
                    }
                    #endregion

                    #region bank note entry
                    // The booking is fetched by PNR and handed to the bank note form.
                    if ((int)enumSearch == IntegerPool.Get(134812))
                    {
                        result = IntegerPool.Get(134816) != 0;
                        if (txtSearch.Text.Trim() == "")
                        {
                            mstr = StringPool.Get(220643);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134820));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return result;
                        }
                        int parsedPNR;
                        if (!int.TryParse(txtSearch.Text.Trim(), out parsedPNR))
                        {
                            mstr = StringPool.Get(220738);
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134832));
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            txtSearch.Focus();
                            return IntegerPool.Get(134840) != 0;
                        }
                        strPNRNo = txtSearch.Text.Trim();
                        intPNRNo = AppShared.ConvertToInt32(strPNRNo);
                        txtPNRNo.Text = intPNRNo.ToString();

                        string errorMessage;
                        DataTable dtBankNoteBooking = ITSDatabase.FetchAllBookingDataByPNRNO(intPNRNo, AppShared.Company_Id_Session, IntegerPool.Get(134844), out errorMessage);
                        dtBankNoteBooking.TableName = StringPool.Get(220878);
                        if (dtBankNoteBooking.Rows.Count == 0)
                        {
                            mstr = errorMessage == "" ? StringPool.Get(220901) : errorMessage;
                            ZalviRen.Show(mstr, StringPool.Get(274), (ZalviRen.MessageIcon)IntegerPool.Get(134848));
                            txtSearch.Focus();
                            txtSearch.SelectionStart = 0;
                            txtSearch.SelectionLength = txtSearch.Text.Length;
                            strPNRNo = "";
                            intPNRNo = IntegerPool.Get(134856);
                            txtPNRNo.Text = "";
                            return IntegerPool.Get(134860) != 0;
                        }
                        FrmBankNoteEntry bankNoteForm = new FrmBankNoteEntry(dtBankNoteBooking);
                        // Show is not modal, so the fields below are cleared while the bank note
                        // form may still be open. That form keeps its own reference to the fetched
                        // table.
                        bankNoteForm.Show();
                        strPNRNo = "";
                        intPNRNo = IntegerPool.Get(134864);
                        txtPNRNo.Text = "";
                        txtSearch.Text = "";
                        return result;
                    }
                    #endregion

                    // Shared tail. It is reached by the PNR, seat and ticket loads that succeed,
                    // the GST edit, both bank card actions, the past phone bookings form, and any
                    // mode that matches no branch.
                    bIsTicketInputEventOn = IntegerPool.Get(134868) != 0;
                    bIsTicketInputChangeEvent = IntegerPool.Get(134872) != 0;
                    // For five pooled booking types, focus goes to cmbBookingType when it is
                    // enabled. Every other type puts focus on the seat count with its text
                    // selected.
                    bookingType = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);
                    if ((int)bookingType == IntegerPool.Get(134876) || (int)bookingType == IntegerPool.Get(134880) || (int)bookingType == IntegerPool.Get(134884) || (int)bookingType == IntegerPool.Get(134888) || (int)bookingType == IntegerPool.Get(134892))
                    {
                        if (cmbBookingType.Enabled)
                        {
                            cmbBookingType.Focus();
                        }
                        else
                        {
                            txtNoOfSeats.Focus();
                        }
                    }
                    else
                    {
                        txtNoOfSeats.Focus();
                        txtNoOfSeats.SelectionStart = 0;
                        txtNoOfSeats.SelectionLength = txtNoOfSeats.Text.Length;
                    }

                    // Starts the bus schedule work for jcFetch, then applies the colour codes for
                    // the arrangement.
                    RunWorkerBUSSCHEDULE(jcFetch);
                    ApplyColorCodeWithArrangement();

                    // Exactly one reassignment below runs. When either setting is off, the first
                    // applies. When both are on, the else-if test holds because ShowAvailability
                    // is on.
                    AppShared.Availability_OR_StopBooking availability = (AppShared.Availability_OR_StopBooking)IntegerPool.Get(134900);
                    if (!SyteVel.ShowAvailability || !SyteVel.AutoAvailabilty)
                    {
                        availability = (AppShared.Availability_OR_StopBooking)IntegerPool.Get(134904);
                    }
                    else if (SyteVel.ShowAvailability)
                    {
                        availability = (AppShared.Availability_OR_StopBooking)IntegerPool.Get(134908);
                    }
                    ShowAvailability(availability);
                }
                catch (Exception ex)
                {
                    // Logs the failure together with a name for the picked search type. Ten types
                    // have names, and any other type logs an empty name. The exception does not
                    // reach the caller.
                    string searchTypeName = "";
                    int failedSearchType = AppShared.ConvertToInt32(cmbSearchType.SelectedValue);
                    if (failedSearchType == IntegerPool.Get(134912)) searchTypeName = StringPool.Get(221576);
                    else if (failedSearchType == IntegerPool.Get(134916)) searchTypeName = StringPool.Get(221593);
                    else if (failedSearchType == IntegerPool.Get(134920)) searchTypeName = StringPool.Get(221614);
                    else if (failedSearchType == IntegerPool.Get(134924)) searchTypeName = StringPool.Get(221637);
                    else if (failedSearchType == IntegerPool.Get(134928)) searchTypeName = StringPool.Get(221664);
                    else if (failedSearchType == IntegerPool.Get(134932)) searchTypeName = StringPool.Get(221693);
                    else if (failedSearchType == IntegerPool.Get(134936)) searchTypeName = StringPool.Get(222322);
                    else if (failedSearchType == IntegerPool.Get(134940)) searchTypeName = StringPool.Get(193467);
                    else if (failedSearchType == IntegerPool.Get(134944)) searchTypeName = StringPool.Get(222373);
                    else if (failedSearchType == IntegerPool.Get(134948)) searchTypeName = StringPool.Get(222420);
                    AppShared.SetErrorLog(string.Concat(StringPool.Get(222455), searchTypeName, StringPool.Get(221787), ex.ToString()));
                }
                // Reached after the shared tail or after the catch, ending the loop so amenities
                // can load.
                break;
            }

            // Runs only when the loop ends through break. The returns inside the loop skip it.
            if (SyteVel.OS_AllowToSetAmenities)
            {
                LoadAmenities();
            }
            return result;
        }
    }
}
