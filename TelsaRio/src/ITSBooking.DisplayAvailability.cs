/*
 * Looks up existing bookings from the search box of the booking form and loads the ticket it
 * finds, or opens a follow-up dialog. The kind of search comes from the journey-type combo. In
 * phone-booking mode the user must first confirm, and the whole lookup is then run again with the
 * search text kept. Otherwise the selected journey type is mapped to a search mode and the
 * matching branch handles it. PNR and seat searches fetch booking rows, check company ownership,
 * booking existence and the route-time booking window, and fill the form; waiting-count and phone
 * searches show a grid dialog, while pending-amount and cancel-ticket searches depend on user
 * rights. A PNR or seat load that succeeds falls through to a shared tail that sets focus, starts
 * the bus schedule worker, colours the seat arrangement and starts the availability check, and
 * errors are logged rather than thrown.
 */
using System;
using System.Windows.Forms;
using System.Data;
using System.Data.SqlClient;
using System.Media; 
using TelsaRio.Class.Properties;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns true only when a PNR search gets past the ownership, existence and route-time
        /// checks; every other path returns false, including a successful seat search and every
        /// dialog-based search. Focus decides whether failure paths clear the form and move focus,
        /// but warnings about empty or invalid input are shown either way.
        /// </summary>
        private bool DisplayAvailabilty(bool Focus)
        {
            // Result flag; only the PNR branch sets it to true, so it stays false for every other
            // search.
            bool lsvalue = false;
            // Filled by reference by RouteTimeMinBeforeBookingCheck; the seat branch reads it
            // before any such call, so it is still false when copied there.
            bool allowModifingCharge = false;

            try
            {
                // Booking type of the found ticket: set from the fetched row in PNR and seat
                // searches, and from the booking-type combo in the shared tail.
                AppShared.BookingType booking_Typeid = AppShared.BookingType.None;
                withoutPNR = false;

                // In phone-booking mode the lookup does not run directly: the user must confirm,
                // and No (the default button) returns false with focus moved to the phone box.
                if (booking_Type == AppShared.BookingType.Phone)
                {
                    ZalviRen.DialogResult dialog_rslt = ZalviRen.Show("Are you sure you want to check details of waiting list passenger and book seat by SA employee ?", Application.ProductName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question);

                    if (dialog_rslt == ZalviRen.DialogResult.Yes)
                    {
                        #region ***************Save Old Value *********************

                        // The search text and journey type are saved before the form is cleared,
                        // so both can be put back before the lookup is repeated.
                        string OldSearchText = txtPNR.Text;
                        int oldJourneyType = AppShared.ConvertToInt32(cmbJourneyType.SelectedValue);

                        ClearTheControlFiled();

                        // Both validation flags are turned off, as the non-phone path also does
                        // before it searches.
                        fltTo_Item_DataUpdating = false;
                        flt_RouteTime_Validating = false;

                        #endregion

                        try
                        {
                            // Restores the journey type and derives srchBy from it again; a type
                            // outside the six listed leaves srchBy unchanged, and an exception
                            // here is ignored so the text is still restored.
                            cmbJourneyType.SelectedValue = oldJourneyType;

                            if (oldJourneyType == (int)AppShared.JourneyType.WaitingCount)
                                srchBy = AppShared.SearchBy.WaitingCount;
                            else if (oldJourneyType == (int)AppShared.JourneyType.PNRNo)
                                srchBy = AppShared.SearchBy.PNRNO;
                            else if (oldJourneyType == (int)AppShared.JourneyType.SeatNo)
                                srchBy = AppShared.SearchBy.SeatNo;
                            else if (oldJourneyType == (int)AppShared.JourneyType.PhoneNo)
                                srchBy = AppShared.SearchBy.PhoneNo;
                            else if (oldJourneyType == (int)AppShared.JourneyType.PendingAmount)
                                srchBy = AppShared.SearchBy.PendingAmount;
                            else if (oldJourneyType == (int)AppShared.JourneyType.CancelTicket)
                                srchBy = AppShared.SearchBy.CancelTicket;
                        }
                        catch { }

                        txtPNR.Text = OldSearchText;

                        // Runs the lookup again with focus handling on; its result is discarded,
                        // and this call returns false either way.
                        bool result = DisplayAvailabilty(true);

                        return lsvalue;
                    }
                    else
                    {
                        bool stf = txtPhoneNo.Focus();
                    }

                    return lsvalue;
                }

                try
                {
                    // Maps the selected journey type to a search mode; for example,
                    // JourneyType.SeatNo sets srchBy to SearchBy.SeatNo. An unmatched value keeps
                    // the previous srchBy, and conversion errors are swallowed.
                    int journeyType = AppShared.ConvertToInt32(cmbJourneyType.SelectedValue);

                    if (journeyType == (int)AppShared.JourneyType.WaitingCount)
                        srchBy = AppShared.SearchBy.WaitingCount;
                    else if (journeyType == (int)AppShared.JourneyType.PNRNo)
                        srchBy = AppShared.SearchBy.PNRNO;
                    else if (journeyType == (int)AppShared.JourneyType.SeatNo)
                        srchBy = AppShared.SearchBy.SeatNo;
                    else if (journeyType == (int)AppShared.JourneyType.PhoneNo)
                        srchBy = AppShared.SearchBy.PhoneNo;
                    else if (journeyType == (int)AppShared.JourneyType.PendingAmount)
                        srchBy = AppShared.SearchBy.PendingAmount;
                    else if (journeyType == (int)AppShared.JourneyType.CancelTicket)
                        srchBy = AppShared.SearchBy.CancelTicket;
                }
                catch { }

                // The validation flags stay off while the search runs; the shared tail turns both
                // back on.
                fltTo_Item_DataUpdating = false;
                flt_RouteTime_Validating = false;

                // Lets pending window messages be processed before the database and dialog work
                // below.
                Application.DoEvents();

                // Waiting-count search: the search box holds a passenger count, not a PNR.
                if (srchBy == AppShared.SearchBy.WaitingCount)
                {
                    // Empty or whitespace-only input is rejected first, and the text is selected
                    // so the user can type over it.
                    if (txtPNR.Text.Trim() == "")
                    {
                        strMsg = "Enter No of Passengers to Find";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);
                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;

                        bool s = txtPNR.Focus();
                        return lsvalue;
                    }

                    int passengerCount = 0;
                    // Text that int.TryParse rejects, such as "3a" or a value above int.MaxValue,
                    // is reported as an invalid count; a signed value such as "-2" parses and is
                    // passed on.
                    bool isValidCount = int.TryParse(txtPNR.Text.Trim(), out passengerCount);

                    if (!isValidCount)
                    {
                        strMsg = "Invalid No of Passengers";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);

                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;
                        bool s = txtPNR.Focus();

                        return lsvalue;
                    }

                    // The request copies the current trip context (company, cities, route, times,
                    // arrangement, same-day flag) from propSaveTicket, and takes the date from the
                    // date picker and the count just parsed.
                    PROP_SaveTicket propWaiting = new PROP_SaveTicket();
                    propWaiting.CM_CompanyID = propSaveTicket.CM_CompanyID;
                    propWaiting.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    propWaiting.RTM_FromCityID = propSaveTicket.RTM_FromCityID;
                    propWaiting.RTM_ToCityID = propSaveTicket.RTM_ToCityID;
                    propWaiting.RM_RouteID = propSaveTicket.RM_RouteID;
                    propWaiting.RT_RouteTimeID = propSaveTicket.RT_RouteTimeID;
                    propWaiting.JM_JourneyStartTime = propSaveTicket.JM_JourneyStartTime;
                    propWaiting.JM_JourneyCityTime = propSaveTicket.JM_JourneyCityTime;
                    propWaiting.JM_JourneyStartDate = DtpDateTime.Value;
                    propWaiting.MainArragementID = propSaveTicket.MainArragementID;
                    propWaiting.JM_TotalPassengers = passengerCount;
                    propWaiting.PSI_IsSameDay = propSaveTicket.PSI_IsSameDay;

                    ITSPhoneGrid waitingGrid = new ITSPhoneGrid(propWaiting, AppShared.SearchBy.WaitingCount);

                    // Only an OK result from the grid continues, passing
                    // AppShared.mPHONE_WAIT_COUNT_PNRNO to FindByPNRNo; the branch returns false
                    // either way.
                    if (waitingGrid.ShowDialog() == DialogResult.OK)
                    {
                        FindByPNRNo(AppShared.mPHONE_WAIT_COUNT_PNRNO);
                    }

                    return lsvalue;
                }

                // PNR search: the only branch that can make the method return true.
                if (srchBy == AppShared.SearchBy.PNRNO)
                {
                    lsvalue = false;

                    if (txtPNR.Text.Trim() == "")
                    {
                        strMsg = "Enter PNR No to Find";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);
                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;

                        bool s = txtPNR.Focus();
                        return lsvalue;
                    }

                    int pnrNo = 0;
                    // The PNR must parse as an int: "0012" gives 12, while letters or a value
                    // above int.MaxValue are rejected.
                    bool isValidPNR = int.TryParse(txtPNR.Text.Trim(), out pnrNo);

                    if (!isValidPNR)
                    {
                        strMsg = "Invalid PNR No";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);

                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;
                        bool s = txtPNR.Focus();

                        return false;
                    }

                    // The trimmed text and its integer form are kept in form fields; for input "
                    // 0012 ", currenttPNRNo is "0012", currentPNR is 12 and the label shows "12".
                    currenttPNRNo = txtPNR.Text.Trim();

                    currentPNR = AppShared.ConvertToInt32(currenttPNRNo);
                    lblPNRNO.Text = currentPNR.ToString();

                    DataTable pmdsUserBooking = new DataTable();
                    String Server_MsgBookingOnline = "";

                    // Fetches the booking rows for this PNR for the session company; when no rows
                    // come back, any server message is used as the warning text.
                    pmdsUserBooking = ITSDatabase.FetchAllBookingDataByPNRNO(currentPNR, AppShared.Company_Id_Session, 0, out Server_MsgBookingOnline);
                    pmdsUserBooking.TableName = "Table1";

                    if (pmdsUserBooking.Rows.Count == 0)
                    {
                        strMsg = Server_MsgBookingOnline == "" ? "Invalid PNR No" : Server_MsgBookingOnline;

                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);

                        // With Focus on, the PNR state set above is cleared again, so a failed
                        // lookup leaves no current PNR.
                        if (Focus)
                        {
                            txtPNR.Focus();
                            txtPNR.SelectionStart = 0;
                            txtPNR.SelectionLength = txtPNR.Text.Length;
                            currenttPNRNo = "";
                            currentPNR = 0;
                            lblPNRNO.Text = "";
                        }

                        return false;
                    }

                    // Only the first row is read for booking-level values; agent type, branch,
                    // company, booking type and prepaid flag go into a SELECT request used by the
                    // checks below.
                    AppShared.AgentType CAM_IsOnline = (AppShared.AgentType)AppShared.ConvertToInt32(pmdsUserBooking.Rows[0][_SETItsConstant.CAM_IsOnline]);
                    int Branch_Id = AppShared.ConvertToInt32(pmdsUserBooking.Rows[0][_SETItsConstant.BM_BranchID]);
                    int company_ID = AppShared.ConvertToInt32(pmdsUserBooking.Rows[0][_SETItsConstant.CM_CompanyID]);

                    booking_Typeid = (AppShared.BookingType)AppShared.ConvertToInt32(pmdsUserBooking.Rows[0][_SETItsConstant.BTM_BookingTypeID]);

                    PROP_SaveTicket newConstant = new PROP_SaveTicket();
                    newConstant.CM_CompanyID = company_ID;
                    newConstant.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    newConstant.BM_BranchID = Branch_Id;
                    newConstant.BTM_BookingTypeID = booking_Typeid;
                    newConstant.TranType = AppShared.TransactionType.SELECT;
                    newConstant.CAM_IsOnline = CAM_IsOnline;
                    newConstant.IsBookingTypePrepaid = AppShared.ConvertToBoolean(pmdsUserBooking.Rows[0][_SETItsConstant.IsBookingTypePrepaid]);

                    // A ticket owned by another company is blocked only when its booking type is
                    // neither Phone nor Agent and CAM_AllowModify reads exactly "False". For
                    // example, company 5 viewed from session company 3, booked as Branch with that
                    // flag "False", clears the form and returns false.
                    if (company_ID != AppShared.Company_Id_Session)
                    {
                        if (newConstant.BTM_BookingTypeID != AppShared.BookingType.Phone)
                        {
                            if (newConstant.BTM_BookingTypeID != AppShared.BookingType.Agent)
                            {
                                if (AppShared.SafeString(pmdsUserBooking.Rows[0][_SETItsConstant.CAM_AllowModify]) == "False")
                                {
                                    lsvalue = false;
                                    ZalviRen.Show("This ticket is booked by another company and cannot be modified.", Application.ProductName, ZalviRen.MessageIcon.Warning);
                                    ClearTheControlFiled();
                                    return lsvalue;
                                }
                            }
                        }
                    }

                    // Existence check on the request; on failure with Focus on, the form is reset
                    // to an empty, editable search box.
                    if (this.Error_PNRNotFound(newConstant) == false)
                    {
                        lsvalue = false;
                        if (Focus)
                        {
                            ClearTheControlFiled();
                            Fill_JourneyTypeChange();
                            txtPNR.Text = "";
                            txtPNR.Enabled = true;
                        }
                        return lsvalue;
                    }

                    // Carries the booking type into the route-time check, which also sets
                    // allowModifingCharge by reference.
                    PROP_ModifyData pROP_ModifyData = new PROP_ModifyData();
                    pROP_ModifyData.BTM_BookingTypeID = booking_Typeid;

                    // The ticket is rejected when RouteTimeMinBeforeBookingCheck returns false;
                    // the form is cleared only when Focus is on.
                    if (RouteTimeMinBeforeBookingCheck(newConstant, pROP_ModifyData, ref allowModifingCharge) == false)
                    {
                        lsvalue = false;

                        if (Focus)
                        {
                            ClearTheControlFiled();
                        }

                        return lsvalue;
                    }

                    // Set before the form is filled, so from here the method returns true even if
                    // FillBookingTicket fails or a later step throws.
                    lsvalue = true;

                    // If filling fails, focus goes to the destination city when it is enabled,
                    // otherwise to the journey date, and the shared tail is skipped. If filling
                    // succeeds, control passes the other search branches and reaches the shared
                    // tail.
                    if (FillBookingTicket(pmdsUserBooking) == false)
                    {
                        if (Focus)
                        {
                            if (cmbToCity.Enabled)
                            {
                                cmbToCity.Focus();
                            }
                            else
                            {
                                bool s = cmbJourneyDate.Focus();
                            }
                        }

                        return lsvalue;
                    }
                }

                // Seat search: unlike the PNR path it never sets the result to true, so the method
                // returns false even when the seat's ticket is loaded.
                if (srchBy == AppShared.SearchBy.SeatNo)
                {
                    if (txtPNR.Text.Trim() == "")
                    {
                        strMsg = "Enter Seat No to Find";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);
                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;
                        bool s = txtPNR.Focus();
                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;
                        return lsvalue;
                    }

                    // Works on a copy of dtRouteTimeCount so the row filter leaves the view of the
                    // form's own table unchanged; for example, a selected count of 2 gives the
                    // filter "RT_RouteTimeCount = 2".
                    int routeTimeCount = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                    DataTable dtRouteTime = dtRouteTimeCount.Copy();

                    if (dtRouteTime.Rows.Count > 0)
                    {
                        dtRouteTime.DefaultView.RowFilter = "RT_RouteTimeCount = " + routeTimeCount;
                    }

                    // ToTable keeps only the rows that pass the filter; if none match,
                    // propSaveTicket keeps the route values it already had.
                    dtRouteTime = dtRouteTime.DefaultView.ToTable();

                    if (dtRouteTime.Rows.Count > 0)
                    {
                        propSaveTicket.RTM_FromCityID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][_SETItsConstant.JM_JourneyFrom]);
                        propSaveTicket.RTM_ToCityID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][_SETItsConstant.JM_JourneyTo]);
                        propSaveTicket.RM_RouteID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][_SETItsConstant.RM_RouteID]);
                        propSaveTicket.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][_SETItsConstant.RT_RouteTimeID]);
                        propSaveTicket.JM_JourneyCityTime = AppShared.SafeString(dtRouteTime.Rows[0][_SETItsConstant.JM_JourneyCityTime]);
                        propSaveTicket.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTime.Rows[0][_SETItsConstant.RT_BusCategoryID]);
                    }

                    propSaveTicket.JM_JourneyStartDate = DtpDateTime.Value;

                    // The seat number is taken untrimmed, although the emptiness check above
                    // trimmed it.
                    string seatNo = txtPNR.Text;

                    dbParameters dbParam = new dbParameters();
                    dbParam.CM_CompanyID = propSaveTicket.CM_CompanyID;
                    dbParam.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    dbParam.JM_JourneyFrom = propSaveTicket.RTM_FromCityID;
                    dbParam.JM_JourneyTo = propSaveTicket.RTM_ToCityID;
                    dbParam.RM_RouteID = propSaveTicket.RM_RouteID;
                    dbParam.RT_RouteTimeID = propSaveTicket.RT_RouteTimeID;
                    dbParam.JM_JourneyStartTime = propSaveTicket.JM_JourneyStartTime;
                    dbParam.JM_JourneyCityTime = propSaveTicket.JM_JourneyCityTime;
                    // The date is sent as text in dd-MMM-yyyy form, with month abbreviations from
                    // the current culture.
                    dbParam.JM_JourneyStartDate = propSaveTicket.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                    dbParam.BAM_ArrangementID = propSaveTicket.MainArragementID;
                    dbParam.BAD_SeatNo = seatNo;

                    string Server_MsgSeatNo = "";
                    DataTable pmdsSeatBooking = ITSDatabase.FetchAllBookingDataBySeatNo(dbParam, out Server_MsgSeatNo);
                    pmdsSeatBooking.TableName = "Table";

                    // Any PNR from an earlier search is dropped before the seat lookup.
                    currenttPNRNo = "";
                    currentPNR = 0;

                    if (pmdsSeatBooking.Rows.Count == 0)
                    {
                        strMsg = Server_MsgSeatNo != "" ? Server_MsgSeatNo : "Invalid Seat No";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);

                        if (Focus)
                        {
                            txtPNR.SelectionStart = 0;
                            txtPNR.SelectionLength = txtPNR.Text.Length;
                            bool s = txtPNR.Focus();
                        }

                        return lsvalue;
                    }

                    // Branch, company and booking type come from the first returned row.
                    int seatBranchId = AppShared.ConvertToInt32(pmdsSeatBooking.Rows[0][_SETItsConstant.BM_BranchID]);
                    int seatCompanyId = AppShared.ConvertToInt32(pmdsSeatBooking.Rows[0][_SETItsConstant.CM_CompanyID]);
                    booking_Typeid = (AppShared.BookingType)AppShared.ConvertToInt32(pmdsSeatBooking.Rows[0][_SETItsConstant.BTM_BookingTypeID]);

                    PROP_SaveTicket seatConstant = new PROP_SaveTicket();
                    seatConstant.CM_CompanyID = seatCompanyId;
                    seatConstant.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    seatConstant.BM_BranchID = seatBranchId;
                    seatConstant.BTM_BookingTypeID = booking_Typeid;
                    // allowModifingCharge is still false here, because no route-time check has run
                    // in this branch.
                    seatConstant.OS_AllowModifyCharge = allowModifingCharge;
                    seatConstant.TranType = AppShared.TransactionType.SELECT;

                    // Same existence check and form reset as in the PNR branch.
                    if (this.Error_PNRNotFound(seatConstant) == false)
                    {
                        if (Focus)
                        {
                            ClearTheControlFiled();
                            Fill_JourneyTypeChange();
                            txtPNR.Text = "";
                            txtPNR.Enabled = true;
                        }
                        return lsvalue;
                    }

                    PROP_ModifyData seatModifyData = new PROP_ModifyData();
                    seatModifyData.BTM_BookingTypeID = booking_Typeid;

                    // A fresh request without the branch id replaces the one above for the
                    // route-time check.
                    seatConstant = new PROP_SaveTicket();
                    seatConstant.CM_CompanyID = seatCompanyId;
                    seatConstant.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    seatConstant.BTM_BookingTypeID = booking_Typeid;
                    seatConstant.TranType = AppShared.TransactionType.SELECT;

                    if (RouteTimeMinBeforeBookingCheck(seatConstant, seatModifyData, ref allowModifingCharge) == false)
                    {
                        if (Focus)
                        {
                            ClearTheControlFiled();
                        }
                        return lsvalue;
                    }

                    // The booking-type combo is switched to the found ticket's type before the
                    // cities are compared.
                    this.cmbBookingType.SelectedValue = booking_Typeid;

                    int oldFltFromCity, oldFlttoCity;

                    oldFltFromCity = AppShared.ConvertToInt32(pmdsSeatBooking.Rows[0][_SETItsConstant.RTM_FromCityID]);
                    oldFlttoCity = AppShared.ConvertToInt32(pmdsSeatBooking.Rows[0][_SETItsConstant.RTM_ToCityID]);

                    int newFltFromCity, newFlttoCity;
                    newFltFromCity = AppShared.ConvertToInt32(this.cmbFromCity.SelectedValue);
                    newFlttoCity = AppShared.ConvertToInt32(this.cmbToCity.SelectedValue);

                    // The ticket's saved boarding and dropping cities must match the current From
                    // and To selections; for example, a ticket saved from city 10 to 20 while the
                    // form shows 10 to 25 triggers the warning and returns false.
                    if (oldFltFromCity != newFltFromCity || oldFlttoCity != newFlttoCity)
                    {
                        string strRouteName = AppShared.SafeString(pmdsSeatBooking.Rows[0][_SETItsConstant.RM_ROUTE_NAME]);
                        string strRT_RouteTimeNo = AppShared.SafeString(pmdsSeatBooking.Rows[0][_SETItsConstant.RT_RouteTimeNo]);

                        this.strMsg = "Ticket of Route " + strRouteName.ToUpper() + ", Time " + strRT_RouteTimeNo.ToUpper() + " has already been saved.\nYou cannot change the boarding point/dropping point.";

                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);

                        // Each case moves focus to the From city, with route-time validation off
                        // and the To-item update flag on; only the order of these steps differs.
                        if (newFltFromCity != oldFltFromCity)
                        {
                            flt_RouteTime_Validating = false;
                            this.cmbFromCity.Focus();
                            fltTo_Item_DataUpdating = true;
                        }
                        else if (newFlttoCity != oldFlttoCity)
                        {
                            flt_RouteTime_Validating = false;
                            fltTo_Item_DataUpdating = true;
                            this.cmbFromCity.Focus();
                        }
                        else
                        {
                            flt_RouteTime_Validating = false;
                            fltTo_Item_DataUpdating = true;
                            this.cmbFromCity.Focus();
                        }

                        lblPNRNO.Text = "";
                        rbtFareTotal(true);
                        return lsvalue;
                    }

                    // Same fill-and-focus handling as the PNR branch; a successful fill continues
                    // to the shared tail.
                    if (FillBookingTicket(pmdsSeatBooking) == false)
                    {
                        if (Focus)
                        {
                            if (cmbToCity.Enabled)
                            {
                                bool s = cmbToCity.Focus();
                            }
                            else
                            {
                                bool s = cmbJourneyDate.Focus();
                            }
                        }

                        return lsvalue;
                    }
                }

                // Phone search: ValidatePhoneNo checks the text and replaces phoneNo with the
                // value it outputs, and that value is what the grid receives.
                if (srchBy == AppShared.SearchBy.PhoneNo)
                {
                    string phoneNo = txtPNR.Text.ToString();

                    if (!ITSDatabase.ValidatePhoneNo(phoneNo, out phoneNo))
                    {
                        strMsg = "Invalid Phone No";
                        ZalviRen.Show(strMsg, Application.ProductName, ZalviRen.MessageIcon.Warning);
                        txtPNR.SelectionStart = 0;
                        txtPNR.SelectionLength = txtPNR.Text.Length;
                        bool s = txtPNR.Focus();
                        return lsvalue;
                    }

                    // Only company, booking company, phone and same-day flag are passed, and the
                    // grid opens in SearchBy.Phone mode.
                    PROP_SaveTicket propPhone = new PROP_SaveTicket();
                    propPhone.CM_CompanyID = propSaveTicket.CM_CompanyID;
                    propPhone.CM_CompanyID_BookBy = AppShared.Company_Id_Session;
                    propPhone.JM_Phone1 = phoneNo;
                    propPhone.PSI_IsSameDay = propSaveTicket.PSI_IsSameDay;

                    ITSPhoneGrid phoneGrid = new ITSPhoneGrid(propPhone, AppShared.SearchBy.Phone);

                    // As in the waiting-count branch, OK leads to FindByPNRNo with the shared PNR
                    // value, and the branch returns false.
                    if (phoneGrid.ShowDialog() == DialogResult.OK)
                    {
                        FindByPNRNo(AppShared.mPHONE_WAIT_COUNT_PNRNO);
                    }

                    return lsvalue;
                }

                // Pending-amount search needs the RightsForSetPendingAmount permission; the search
                // text is converted to an int and sent with the session company.
                if (srchBy == AppShared.SearchBy.PendingAmount)
                {
                    if (SyteVel.RightsForSetPendingAmount)
                    {
                        DataTable dtPendingAmount = ITSDatabase.GetPendingAmount(AppShared.Company_Id_Session, AppShared.ConvertToInt32(txtPNR.Text));

                        // The pending-amount dialog opens only when rows come back, and its result
                        // is not used.
                        if (dtPendingAmount.Rows.Count > 0)
                        {
                            ITSPendingAmount pendingAmount = new ITSPendingAmount(dtPendingAmount);
                            DialogResult pendingResult = pendingAmount.ShowDialog();
                        }
                        else
                        {
                            ZalviRen.Show("No Pending Amount Found", Application.ProductName, ZalviRen.MessageIcon.Information);
                        }
                    }
                    else
                    {
                        ZalviRen.Show("You do not have rights for this operation", Application.ProductName, ZalviRen.MessageIcon.Warning);
                    }

                    // The form is cleared after every pending-amount search, whether the right was
                    // held or not.
                    ClearTheControlFiled();
                    return lsvalue;
                }

                // Cancel-ticket search: with the print right, PrintCancelTicket runs and the form
                // is left as it is; without it, the user is warned and the form is cleared.
                if (srchBy == AppShared.SearchBy.CancelTicket)
                {
                    if (SyteVel.CanPrintCancelTicket)
                    {
                        PrintCancelTicket();
                        return lsvalue;
                    }

                    ZalviRen.Show("You do not have rights for this operation", Application.ProductName, ZalviRen.MessageIcon.Warning);
                    ClearTheControlFiled();
                    return lsvalue;
                }

                // Shared tail, reached after a successful PNR or seat load or when srchBy matches
                // none of the branches above; it turns both validation flags back on.
                fltTo_Item_DataUpdating = true;
                flt_RouteTime_Validating = true;

                // Focus depends on the booking-type combo. Phone, Agent, Guest, Branch and ONLINE
                // go to the booking-type combo if it is enabled, else to the phone box. Other
                // types go to the first passenger name box when fetching all passenger details is
                // allowed, and otherwise to the phone box with its text selected.
                booking_Typeid = (AppShared.BookingType)AppShared.ConvertToInt32(cmbBookingType.SelectedValue);

                if (booking_Typeid == AppShared.BookingType.Phone || booking_Typeid == AppShared.BookingType.Agent || booking_Typeid == AppShared.BookingType.Guest || booking_Typeid == AppShared.BookingType.Branch || booking_Typeid == AppShared.BookingType.ONLINE)
                {
                    if (cmbBookingType.Enabled)
                    {
                        bool s = cmbBookingType.Focus();
                    }
                    else
                    {
                        bool s = txtPhoneNo.Focus();
                    }
                }
                else if (SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    // Controls.Find searches child controls recursively and may find none, hence
                    // the length check.
                    Control[] ctrl = pnlPassengerDetail.Controls.Find("txtPassengerName", true);

                    if (ctrl.Length > 0)
                    {
                        ctrl[0].Focus();
                    }
                }
                else
                {
                    bool s = txtPhoneNo.Focus();
                    txtPhoneNo.SelectionStart = 0;
                    txtPhoneNo.SelectionLength = txtPhoneNo.Text.Length;
                }

                // Starts the bus schedule worker with the current trip context, then applies seat
                // colour codes for the arrangement.
                RunWorkerBUSSCHEDULE(propSaveTicket);
                ApplyColorCodeWithArrangement();

                AppShared.Availability_OR_StopBooking availability = AppShared.Availability_OR_StopBooking.Availability;

                // Availability mode is used only when both ShowAvailability and AutoAvailabilty
                // are on; if either is off, for example ShowAvailability on and AutoAvailabilty
                // off, StopBooking is passed.
                if (!SyteVel.ShowAvailability || !SyteVel.AutoAvailabilty)
                {
                    availability = AppShared.Availability_OR_StopBooking.StopBooking;
                }
                else if (SyteVel.ShowAvailability)
                {
                    availability = AppShared.Availability_OR_StopBooking.Availability;
                }

                StartAvailabilityCheck(availability);
            }
            catch (Exception ex)
            {
                // Errors are logged, not rethrown; the log names the search from the journey-type
                // combo, and an unmatched type leaves the name empty.
                string searchName = "";

                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.WaitingCount)
                {
                    searchName = "Waiting Count";
                }
                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.PNRNo)
                {
                    searchName = "PNR No";
                }
                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.SeatNo)
                {
                    searchName = "Seat No";
                }
                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.PhoneNo)
                {
                    searchName = "Phone No";
                }
                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.PendingAmount)
                {
                    searchName = "Pending Amount";
                }
                if (AppShared.ConvertToInt32(cmbJourneyType.SelectedValue) == (int)AppShared.JourneyType.CancelTicket)
                {
                    searchName = "Cancel Ticket";
                }

                AppShared.SetErrorLog("Error while finding booking by " + searchName + " : " + ex.ToString());
            }

            // Amenities are shown only when the try block ends without an early return or ends in
            // an exception; each early return above skips this step.
            if (SyteVel.OS_AllowToSetAmenities)
            {
                VisibleAmenities();
            }

            // Returns the result flag, which is already true if an exception came after the PNR
            // checks passed.
            return lsvalue;
        }
    }
}
