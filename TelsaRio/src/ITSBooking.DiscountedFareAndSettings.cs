/*
 * Decides whether the fare, discount and reference inputs on the booking form are editable and
 * colours them to match, checks a customer phone number, finds the next empty tagged text box in a
 * passenger panel, and searches the seat layout for a free seat near a given seat number.
 * AllowToModifyDiscountedFare writes AppShared.BusScheduleDate and then uses it in its own date
 * filter. CheckButtonBackColor and GetSinglePositionSeatNo both read _BookedSeats and the buttons
 * in pnlSeatLayout. GetSinglePositionSeatNo also sets the _isBackword field, which is not reset in
 * this code and so carries over to later calls.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio;
using TelsaRio.Class;
using System.Drawing;
using System.Globalization;
using Newtonsoft.Json;
using CrystalDecisions.CrystalReports.Engine;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Sets ReadOnly and colours on the fare, PAN, reference and discount controls. The passed
        /// isReadOnly holds unless a matching row in dt_DoNotAllowFareChange makes the fields
        /// editable, and the time-limit window can make them read-only again.
        /// </summary>
        private void AllowToModifyDiscountedFare(bool isReadOnly)
        {
            // isReadOnly1 only decides whether the time-limit window is checked; it starts equal
            // to the argument.
            bool isReadOnly1 = isReadOnly;
            #region CheckSettings
            // The fields are opened and the window check is turned on when all of these hold: fare
            // change is allowed, fare change in return bookings is not, and the route's non-zero
            // origin city differs from the branch's city.
            if (AppShared.UserRightsGA.AllowFareChange == true)
            {
                if (AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking == false)
                {
                    if (AppShared.Branch_CityId != PROP_ITSBP.RTM_FromCityID)
                    {
                        if (PROP_ITSBP.RTM_FromCityID != 0)
                        {

                            isReadOnly1 = true;
                            isReadOnly = false;
                        }
                    }
                }
            }
            #endregion
            try
            {

                int intHours = 0;
                bool isTimeLimitChange = false;

                // Works on a copy so that setting RowFilter does not change the view of
                // dtRouteTimeCount itself.
                DataTable dt_tmp = dtRouteTimeCount.Copy();

                #region
                
                    // The table is filtered by _RouteTimeID only when it has more than one row; a
                    // single row is used whatever its route time.
                    if (dt_tmp.Rows.Count > 1)
                    {
                        dt_tmp.DefaultView.RowFilter = "RT_RouteTimeID=" + _RouteTimeID;
                        dt_tmp = dt_tmp.DefaultView.ToTable();

                    }

                    if (dt_tmp.Rows.Count > 0)
                    {
                        // TripCount shifts the schedule date. With 0, 1 or any value other than -1
                        // the journey start date is used unchanged. With -1 it is moved back two
                        // days, because dayCnt - 1 gives -2.
                        Int32 dayCnt = AppShared.ConvertToInt32(dt_tmp.Rows[0]["TripCount"]);

                        if (dayCnt == 0)
                        {
                            DateTime dtJny = PROP_ITSBP.JM_JourneyStartDate;
                            DateTime dt = dtJny.AddDays(dayCnt);
                            AppShared.BusScheduleDate = dt.ToString("dd/MM/yyyy");
                        }
                        else if (dayCnt == -1 || dayCnt == 1)
                        {
                            DateTime dtJny = PROP_ITSBP.JM_JourneyStartDate;
                            DateTime dt = dtJny.AddDays(dayCnt - 1);
                            AppShared.BusScheduleDate = dt.ToString("dd/MM/yyyy");

                        }
                        else
                        {
                            DateTime dtJny = PROP_ITSBP.JM_JourneyStartDate;
                            AppShared.BusScheduleDate = dtJny.ToString("dd/MM/yyyy");
                        }



                        // Runs only in the return-booking case set above and when a positive hour
                        // limit is configured.
                        if (isReadOnly1)
                        {
                            intHours = ITSCompanySetting.OS_DisableDoNotAllowFareChangeHours;
                            if (intHours > 0)
                            {



                                string FormDt = AppShared.SafeString(AppShared.BusScheduleDate);
                                string TimeLimit = AppShared.SafeString(dt_tmp.Rows[0]["RT_TimeLimit"]);


                                string strTravelDt = string.Format("{0} {1}", FormDt, TimeLimit);
                                // The date is read with the same "dd/MM/yyyy" pattern it was
                                // written with, and the time of day is taken from the time limit.
                                DateTime FromDt = DateTime.ParseExact(FormDt, "dd/MM/yyyy", CultureInfo.CurrentCulture).Add(DateTime.Parse(TimeLimit).TimeOfDay);
                                // The window runs from the time limit back by intHours. With a
                                // limit of 18:30 and intHours = 2, FromDt is 18:30 and ToToDt is
                                // 16:30 on the schedule date.
                                DateTime ToToDt = FromDt.AddHours(-(intHours));
                                // isTimeLimitChange is true when the server time passes IsBetween
                                // for these two bounds. It is what makes the fields read-only
                                // again in both bypass branches below.
                                isTimeLimitChange = AppShared.IsBetween(AppShared.GetServerDateAndTime, FromDt, ToToDt);

                            }
                        }
                    }

                    #region Check bypass in setting tble
                    // A row for this route and route time makes the fields editable, unless the
                    // time-limit window was hit.
                    DataTable dtTimeLimitBypass = ITSDatabase.dt_DoNotAllowFareChange.Copy();
                    dtTimeLimitBypass.DefaultView.RowFilter = "CF_RouteID=" + PROP_ITSBP.RM_RouteID.ToString()
                                                              + " AND ( CF_RouteTimeID=" + PROP_ITSBP.RT_RouteTimeID.ToString()
                                                             + ")";
                    dtTimeLimitBypass = dtTimeLimitBypass.DefaultView.ToTable();


                    if (dtTimeLimitBypass.Rows.Count >= 1)
                    {
                        isReadOnly = false;
                        if (isTimeLimitChange)
                        {
                            isReadOnly = true;
                        }
                    }
                    else
                    {
                        #region Check Every RouteID
                        // Otherwise a row for the route alone counts when it has no CF_Date or its
                        // CF_Date text equals BusScheduleDate. Both are compared as strings, so
                        // the date text must match the dd/MM/yyyy format exactly.
                        dtTimeLimitBypass = ITSDatabase.dt_DoNotAllowFareChange.Copy();
                        dtTimeLimitBypass.DefaultView.RowFilter = "CF_RouteID=" + PROP_ITSBP.RM_RouteID.ToString()
                                                                 + " AND ( CF_Date IS NULL OR ( CF_Date IS NOT NULL AND CF_Date='" + AppShared.BusScheduleDate + "' ) )";
                        dtTimeLimitBypass = dtTimeLimitBypass.DefaultView.ToTable();


                        if (dtTimeLimitBypass.Rows.Count >= 1)
                        {
                            isReadOnly = false;
                            if (isTimeLimitChange)
                            {
                                isReadOnly = true;
                            }
                        }
                        #endregion
                    }

                    #endregion


                    // When no bypass row matched, isReadOnly is still the argument, or false in
                    // the return-booking case.
                    txtBookedFareByPAN1.ReadOnly = isReadOnly;
                    TxtAdult.ReadOnly = isReadOnly;

                    TxtDiscountedFare.ReadOnly = isReadOnly;
                    txtPAN1.ReadOnly = isReadOnly;

                    TxtReferenceNo.ReadOnly = isReadOnly;
                    cmbBookedReference.ReadOnly = isReadOnly;
                    // DiscType.ReadOnly is set after SetDiscountTypeReadOnly, so its final value
                    // comes from isReadOnly.
                    SetDiscountTypeReadOnly();
                    DiscType.ReadOnly = isReadOnly;
                    // Remarks are locked together with the discount type, and the amount-modify
                    // flag is cleared. Nothing here unlocks TxtRemarks when the discount type is
                    // editable.
                    if (DiscType.ReadOnly)
                    {
                        TxtRemarks.ReadOnly = true;
                        AppShared.IsAmountModifyFromTotalFareChange = 0;
                    }
                #endregion
                // Read-only fields get yellow text on maroon for seat transactions and on red
                // otherwise. Editable fields take the search back colour and the label's text
                // colour.
                if (TxtDiscountedFare.ReadOnly == true)
                {
                    TxtDiscountedFare.BackColor = _TransType == AppShared.TransactionType.Seats ? Color.Maroon : Color.Red;
                    TxtAdult.BackColor = TxtDiscountedFare.BackColor;
                    TxtReferenceNo.BackColor = TxtDiscountedFare.BackColor;
                    txtPAN1.BackColor = TxtDiscountedFare.BackColor;
                    txtBookedFareByPAN1.BackColor = TxtDiscountedFare.BackColor;
                    cmbBookedReference.BackColor = TxtDiscountedFare.BackColor;


                    TxtDiscountedFare.ForeColor = Color.Yellow;
                    TxtAdult.ForeColor = TxtDiscountedFare.ForeColor;
                    TxtReferenceNo.ForeColor = TxtDiscountedFare.ForeColor;
                    txtPAN1.ForeColor = TxtDiscountedFare.ForeColor;
                    txtBookedFareByPAN1.ForeColor = TxtDiscountedFare.ForeColor;
                    cmbBookedReference.ForeColor = TxtDiscountedFare.ForeColor;
                }
                else
                {
                    TxtDiscountedFare.BackColor = AppShared.SearchBackColor;
                    TxtAdult.BackColor = TxtDiscountedFare.BackColor;
                    TxtReferenceNo.BackColor = TxtDiscountedFare.BackColor;
                    txtPAN1.BackColor = TxtDiscountedFare.BackColor;
                    txtBookedFareByPAN1.BackColor = TxtDiscountedFare.BackColor;
                    cmbBookedReference.BackColor = TxtDiscountedFare.BackColor;


                    TxtDiscountedFare.ForeColor = lblDiscountedFare.ForeColor;
                    TxtAdult.ForeColor = TxtDiscountedFare.ForeColor;
                    TxtReferenceNo.ForeColor = TxtDiscountedFare.ForeColor;
                    txtPAN1.ForeColor = TxtDiscountedFare.ForeColor;
                    txtBookedFareByPAN1.ForeColor = TxtDiscountedFare.ForeColor;
                    cmbBookedReference.ForeColor = TxtDiscountedFare.ForeColor;

                }


            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so controls set before the failure keep their
                // new state.
                AppShared.SetErrorLog("AllowToModifyDiscountedFare:" + ex.ToString());
            }

        }

        /// <summary>
        /// strCustomerPhoneNo is always returned equal to the input. The result says whether the
        /// number has at least ten characters and parses as a number. PhoneNo must not be null, or
        /// StartsWith throws.
        /// </summary>
        private bool CheckCustomerPhoneNo(string PhoneNo, out string strCustomerPhoneNo)
        {
            bool isValid = true;
            strCustomerPhoneNo = PhoneNo;
            // With or without a leading zero, at least ten characters are needed. "012345678" (9
            // characters) fails, "9876543210" passes the length test.
            if (PhoneNo.StartsWith("0"))
            {
                if (PhoneNo.Length <= 9)
                {
                    isValid = false;
                }
            }
            else
            {
                if (PhoneNo.Length < 10)
                {
                    isValid = false;
                }
                else if (PhoneNo.Length == 10)
                {
                    strCustomerPhoneNo = PhoneNo;
                }
            }

            if (isValid)
            {
                double x = 0;
                // A non-numeric character such as in "98765x4321" makes the parse fail.
                isValid = double.TryParse(PhoneNo, out x);
            }
            return isValid;
        }


        /// <summary>
        /// Returns the first TextBox, in the panel's control order, whose Tag is "&amp;" and whose
        /// text is empty. It returns null when there is none or when an error is logged.
        /// </summary>
        private TextBox SetTxtBox()
        {
            TextBox _txt = null;
            try
            {
                // The single-passenger panel is used when chkFetchOne is ticked or the setting
                // allows fetching all passenger details; otherwise the multiple panel is searched.
                Panel _pnlctrl = chkFetchOne.Checked || (SyteVel.OS_AllowToFetchAllPaxDetail == true) ? pnlLoadPAN : pnlLoadPANMutiple;

                foreach (Control _ctrl in _pnlctrl.Controls)
                {
                    if (_ctrl is TextBox)
                    {
                        if (AppShared.SafeString((_ctrl as TextBox).Tag) == "&")
                        {
                            if ((_ctrl as TextBox).Text == "")
                            {
                                _txt = _ctrl as TextBox;
                                break;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("SetTxtBox Event:" + ex.ToString());
            }
            return _txt;
        }


        /// <summary>
        /// With status "BP", it reports whether seatNo is among the booked seats. With any other
        /// status, it reports whether a non-blank layout button with that text has a back colour
        /// other than the chart seat colour.
        /// </summary>
        private bool CheckButtonBackColor(string seatNo, string _Status)
        {
            bool RetVal = false;
            if (_Status == "BP")
            {
                if (_BookedSeats != null)
                {
                    // Only even indices are compared, so _BookedSeats holds seat numbers at even
                    // positions. A null array gives false.
                    for (int i = 0; i < _BookedSeats.Length; i += 2)
                    {
                        if (AppShared.SafeString(_BookedSeats[i]) == seatNo.ToString())
                        {
                            RetVal = true;
                            break;
                        }
                    }
                }
            }
            else
            {
                foreach (Control _ctrl in pnlSeatLayout.Controls)
                {
                    if (_ctrl is Button)
                    {
                        if (_ctrl.Text.ToString() == seatNo)
                        {
                            if (_ctrl.Text.Trim() != "")
                            {
                                // The first matching button with a different colour counts as
                                // taken.
                                if (_ctrl.BackColor != AppShared.ChartSeatBackColor)
                                {

                                    RetVal = true;
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            return RetVal;
        }



        /// <summary>
        /// Searches for a seat whose button still has the chart seat colour, starting three seats
        /// after seatNo for "Backword" and three before it otherwise. It returns the seat text, or
        /// an empty string when a bound is reached first or an error is swallowed.
        /// </summary>
        private string GetSinglePositionSeatNo(string strColMaxNo, string seatNo, string Type)
        {
            string strColNo = "";
            int intRowNo = 0;
            int intColMaxNo = 0;
            bool ColBreak = false;

            try
            {
                // A failed parse leaves the value at 0. With a maximum of 0, an upward search
                // stops at its first step past the start.
                bool isColMaxNo = int.TryParse(strColMaxNo, out intColMaxNo);
                bool isRowNo = int.TryParse(seatNo, out intRowNo);

                if (Type == "Backword")
                {
                    intRowNo = intRowNo + 3;
                }
                else
                {
                    intRowNo = intRowNo - 3;
                }
                // Each branch moves intRowNo in one direction toward a bound (above intColMaxNo or
                // at or below 0), so the loop ends.
                while (true)
                {
                    // Seats listed in _BookedSeats are skipped without looking at the layout.
                    bool IsExist = CheckButtonBackColor(intRowNo.ToString(), "BP");
                    if (IsExist == false)
                    {
                        foreach (Control _ctrl in pnlSeatLayout.Controls)
                        {
                            if (_ctrl is Button)
                            {
                                if (_ctrl.Text.ToString() == intRowNo.ToString())
                                {
                                    if (_ctrl.Text.Trim() != "")
                                    {
                                        // ColBreak is never reset, so once a free button is found
                                        // it stays true for the rest of the loop.
                                        if (_ctrl.BackColor == AppShared.ChartSeatBackColor)
                                        {
                                            strColNo = _ctrl.Text.Trim();
                                            ColBreak = true;
                                            break;
                                        }
                                    }
                                }

                            }

                        }
                        if (ColBreak == false)
                        {
                            // Example with seatNo "10", max "40", "Backword" and nothing free: it
                            // checks 13, 14 … 40, then 41 turns the search downward to 39, 37, 35
                            // … and stops after 1.
                            if (Type == "Backword" && _isBackword == false)
                            {
                                intRowNo = intRowNo + 1;
                                if (intRowNo > intColMaxNo)
                                {
                                    _isBackword = true;
                                    intRowNo = intRowNo - 2;
                                    if (intRowNo <= 0)
                                    {
                                        break;
                                    }
                                }
                            }
                            else
                            {
                                // A forward search goes 7, 5, 3, 1 from seat 10 and stops at -1.
                                // It also sets _isBackword, so later "Backword" calls step down at
                                // once.
                                _isBackword = true;
                                intRowNo = intRowNo - 2;
                                if (intRowNo <= 0)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            // Normally the button just found has the chart colour, so it is not
                            // taken and the search ends with that seat.
                            bool IsTaken = CheckButtonBackColor(strColNo, "Layout");
                            if (IsTaken == false)
                            {
                                break;
                            }
                            if (Type == "Backword")
                            {
                                intRowNo = intRowNo + 1;
                                if (intRowNo > intColMaxNo)
                                {
                                    break;
                                }
                            }
                            else
                            {
                                _isBackword = true;
                                intRowNo = intRowNo - 2;
                                if (intRowNo <= 0)
                                {
                                    break;
                                }
                            }
                        }
                    }
                    else if (Type == "Backword" && _isBackword == false)
                    {
                        // A booked seat in an upward search keeps going up and stops past the
                        // maximum without turning downward.
                        intRowNo = intRowNo + 1;
                        if (intRowNo > intColMaxNo)
                        {
                            break;
                        }
                    }
                    else
                    {
                        _isBackword = true;
                        intRowNo = intRowNo - 2;
                        if (intRowNo <= 0)
                        {
                            break;
                        }
                    }
                }



            }
            catch
            {
            }
            // The empty catch means any exception returns whatever strColNo held at that moment.
            return strColNo;
        }
    }
}
