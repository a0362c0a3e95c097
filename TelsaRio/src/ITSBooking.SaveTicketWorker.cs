/*
 * Computes a per-person fare from the fare-settings table and runs the booking form's background
 * work: storing amenities against PNRs, fetching amenities for a PNR, and loading pickup
 * variations for the current route time. The first settings row's pass type picks the fare rule,
 * and some rules read and write txt_fare so that a typed fare takes precedence. Background workers
 * get their inputs either as the worker argument (the PNR, the save properties) or by reading
 * _OprCurBkg, and return tables through e.Result. The booking button either confirms and saves, or
 * opens print options and starts the service-type worker, and key shortcuts move focus between
 * entry fields.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using TelsaRio.Class.Properties;
using PropBus = TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

        #region Events
        /// <summary>
        /// Returns the fare for getValue under the rules in dt_TrnFareSettings. The first row's
        /// TFS_PASSTYPE picks the rule: "N" for slab or percentage rules, "P" for rules tied to the
        /// seat percentage or base fare. With no rows or any other pass type, no branch runs and 0
        /// is returned.
        /// </summary>
        double FareCalculation(double getValue)
        {
            double returnAmt = 0;
            double MinFare = 0;
            // Reset first because every branch reports its result only through this field, which
            // the return statement converts back.
            ToatalfareperPerson = "0";
            try
            {
                if (dt_TrnFareSettings.Rows.Count > 0 && dt_TrnFareSettings.Rows[0]["TFS_PASSTYPE"].ToString() == "N")
                {
                    // Each row is one slab, but the exclusion flags and MinFare below are always
                    // read from row 0, so only the row-specific amounts change from one iteration
                    // to the next.
                    for (int i = 0; i < dt_TrnFareSettings.Rows.Count; i = i + 1)
                    {
                        // A zero amount matches no rule, so the loop stops and the result stays 0.
                        if (getValue == 0)
                            break;

                        int TransExcServiceType = AppShared.ConvertToInt32(dt_TrnFareSettings.Rows[0]["TFS_EXCSERVICETYPE"]);
                        int TransExcVehicleType = AppShared.ConvertToInt32(dt_TrnFareSettings.Rows[0]["TFS_EXCVEHICLETYPE"]);
                        int TransExcPickupCity = AppShared.ConvertToInt32(dt_TrnFareSettings.Rows[0]["TFS_EXCPICKUPCITY"]);

                        if (AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_FROMPAX"]) != 0)
                            MinFare = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_FROMPAX"]);

                        // With the service-type flag at 0, rows are matched as inclusive ranges.
                        // For example, getValue 500 against a row with TFS_FROMPAX 1, TFS_TOPAX
                        // 1000 and TFS_MINPCT 10 gives 50, while a zero TFS_MINPCT returns that
                        // row's TFS_FIXAMT instead.
                        if (TransExcServiceType == 0)
                        {
                            double FromAmt = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_FROMPAX"]);
                            double ToAmt = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_TOPAX"]);

                            if (getValue >= FromAmt && getValue <= ToAmt && getValue != 0)
                            {
                                double MinAmt = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_MINPCT"]);
                                double FixAmt = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_FIXAMT"]);
                                if (MinAmt != 0)
                                {
                                    returnAmt = getValue * ((MinAmt) / 100);
                                    break;
                                }
                                else
                                {
                                    returnAmt = FixAmt;
                                    break;
                                }
                            }
                        }
                        else if (getValue >= MinFare)
                        {
                            // Reached when the service-type flag is set and getValue is at least
                            // row 0's TFS_FROMPAX. Vehicle-type flag 1 takes TFS_MAXPCT percent of
                            // getValue (1000 at 5 gives 50). Otherwise pickup-city flag 2 returns
                            // TFS_MINPCT as a flat amount, and in any other case the next row is
                            // tried.
                            double Min = 0;
                            double Max = 0;

                            if (AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_MINPCT"]) != 0)
                            {
                                Min = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_MINPCT"]);
                            }
                            if (AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_MAXPCT"]) != 0)
                            {
                                Max = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[i]["TFS_MAXPCT"]);
                            }

                            if (TransExcVehicleType == 1)
                            {
                                returnAmt = getValue * Max / 100;
                                break;
                            }
                            else if (TransExcPickupCity == 2)
                            {
                                returnAmt = Min;
                                break;
                            }
                        }
                    }//for loop end

                    // Math.Round without a mode rounds halves to the nearest even number, so 12.5
                    // becomes 12 and 13.5 becomes 14.
                    returnAmt = Math.Round((double)returnAmt);
                    double RoundAmt = AppShared.ConvertToDouble(txt_TotalAmt.Text);
                    ToatalfareperPerson = returnAmt.ToString();
                }
                else if (dt_TrnFareSettings.Rows.Count > 0 && dt_TrnFareSettings.Rows[0]["TFS_PASSTYPE"].ToString() == "P" && AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_SEATPER"]) != 0)
                {
                    // Only reached for pass type "P" with a nonzero TFS_SEATPER; the branches
                    // below handle "P" when it is zero.
                    double Seatper = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_SEATPER"]);
                    double basefare = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["RTM_BASEFARE"]);// Basefare 
                    returnAmt = Math.Round((double)(getValue * Seatper / 100));
                    double RoundAmt = AppShared.ConvertToDouble(txt_TotalAmt.Text);
                    // The lower of the percentage amount and the base fare wins: getValue 800 at
                    // TFS_SEATPER 10 gives 80, and with RTM_BASEFARE 60 the result is 60.
                    ToatalfareperPerson = basefare > returnAmt ? returnAmt.ToString() : basefare.ToString();
                }
                else if (dt_TrnFareSettings.Rows.Count > 0 && dt_TrnFareSettings.Rows[0]["TFS_PASSTYPE"].ToString() == "P" && AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_FIXAMT"]) > 0)
                {
                    // Here TFS_FIXAMT is used as a percentage of RTM_BASEFARE, not as a fixed
                    // amount, so a base fare of 400 at 5 gives 20.
                    double Seatper = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_FIXAMT"]);
                    double basefare = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["RTM_BASEFARE"]);
                    returnAmt = Math.Round((double)(basefare * Seatper / 100));
                    double RoundAmt = AppShared.ConvertToDouble(txt_TotalAmt.Text);
                    // The computed amount only fills an empty fare box. The result is then read
                    // back from the box, so a fare already typed there overrides the calculation.
                    // Because it touches txt_fare, this method must run on the thread that owns
                    // the control.
                    if (txt_fare.Text.ToString().Trim() == "")
                    {
                        txt_fare.Text = returnAmt.ToString("0.00");
                    }
                    returnAmt = AppShared.ConvertToDouble(txt_fare.Text.ToString().Trim());
                    ToatalfareperPerson = returnAmt.ToString();
                }
                else if (dt_TrnFareSettings.Rows.Count > 0 && dt_TrnFareSettings.Rows[0]["TFS_PASSTYPE"].ToString() == "P" && AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_FIXAMT"]) <= 0)
                {
                    // Same as the branch above, but uses TFS_MAXPCT as the percentage of the base
                    // fare when TFS_FIXAMT is zero or negative.
                    double Maxper = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["TFS_MAXPCT"]);
                    double basefare = AppShared.ConvertToDouble(dt_TrnFareSettings.Rows[0]["RTM_BASEFARE"]);
                    returnAmt = Math.Round((double)(basefare * Maxper / 100));
                    if (txt_fare.Text.ToString().Trim() == "")
                    {
                        txt_fare.Text = returnAmt.ToString("0.00");
                    }
                    returnAmt = AppShared.ConvertToDouble(txt_fare.Text.ToString().Trim());
                    double RoundAmt = AppShared.ConvertToDouble(txt_TotalAmt.Text);
                    ToatalfareperPerson = returnAmt.ToString();
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error ITSBooking.FareCalculation=>" + ex.ToString());
            }
            // The result is read back from ToatalfareperPerson, so if an exception is caught or no
            // branch assigns it, 0 is returned, not the value left from the previous call.
            return AppShared.ConvertToDouble(ToatalfareperPerson);
        }

        private void ITSBooking_Enter(object sender, EventArgs e)
        {
            // Refreshes the server date label each time the form is entered.
            Cs_showDate();
        }
        /// <summary>
        /// Fetches the server date and time for the session's company into ServerDate and
        /// ServerDateTime. It then shows the weekday in upper case, the time taken from ServerDate,
        /// and the date taken from ServerDateTime as d/M/yyyy with no leading zeros.
        /// </summary>
        void Cs_showDate()
        {
            ITSDatabase.FetchDateByCompanyDayHour_ServerTime(AppShared.Company_Id_Session, ref ServerDate, ref ServerDateTime);
            int date = ServerDateTime.Day;
            int month = ServerDateTime.Month;
            int year = ServerDateTime.Year;
            // Rebuilding from day, month and year drops the time part, so only the calendar date
            // is formatted.
            DateTime Sys_datetime = new DateTime(year, month, date);
            // The weekday name follows the current culture before it is upper-cased.
            string dateFormat = string.Format("{0:dddd}", Sys_datetime).ToUpper();
            String ServerTim = ServerDate.ToString("HH:mm:ss");
            lblSysDate.Text = dateFormat + " - " + ServerTim + " ** " + Sys_datetime.ToString("d/M/yyyy");
        }

        /// <summary>
        /// Stores the chosen amenities against the booked PNRs; the save properties arrive as the
        /// worker's argument.
        /// </summary>
        private void bgwSaveTicket_DoWork(object sender, DoWorkEventArgs e)
        {
            PropBus.PROP_SaveTicket saveprop = new PropBus.PROP_SaveTicket();
            saveprop = (PropBus.PROP_SaveTicket)e.Argument;
            if (saveprop.MultiBook.ToString() == AppShared.CommonFuntion.c_Yes)
            {
                if (saveprop.Amenities != "")
                {
                    string Frompnr = "";
                    // Joins every PNRNO entry with commas, so 101, 102 and 103 become
                    // "101,102,103", and stores the amenities for all of them in one call.
                    for (int j = 0; j < PNRNO.Length; j++)
                    {
                        Frompnr = Frompnr + ((j == 0) ? "" : ",") + PNRNO[j].ToString();
                    }
                    bool ret = SelvoLin.AddPNRWiseAmenities_multiBook(Frompnr, saveprop.Amenities, (int)saveprop.BTM_BookingTypeID);
                }
            }
            else
            {
                // A single booking uses the PNR from the save response and also passes
                // AmenitiesStatus. Unlike the multi-booking path, this call is made even when
                // Amenities is empty.
                bool ret = SelvoLin.AddPNRWiseAmenities(saveprop.SaveResp.JM_PNRNO, saveprop.Amenities, (int)saveprop.BTM_BookingTypeID,saveprop.AmenitiesStatus);
            }
        }

        private void bgwSaveTicket_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            
        }

        private void txt_PNRNo_SelectValue()
        {
            try
            {
                // When the first fetch worker is busy, it is asked to cancel and the second worker
                // runs the same fetch. If both are busy, the second is cancelled as well. The PNR
                // is read here, on the window's thread, and handed to the worker.
                if (!bgw_FetchDatas.IsBusy)
                {
                    bgw_FetchDatas.RunWorkerAsync(AppShared.ConvertToInt32(txt_PNRNo.Text));
                }
                else
                {
                    bgw_FetchDatas.CancelAsync();
                    if (!bgw_FetchData.IsBusy)
                    {
                        bgw_FetchData.RunWorkerAsync(AppShared.ConvertToInt32(txt_PNRNo.Text));
                    }
                    else
                    {
                        bgw_FetchData.CancelAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                bool ret = ITSDatabase.SetErrorLog("Error ITSBooking.txt_PNRNo_SelectValue=>" + ex.ToString());
            }
        }

        private void bgw_FetchDatas_DoWork(object sender, DoWorkEventArgs e)
        {
            // The PNR comes as the worker's argument, and the table goes back as its result:
            // bgw_FetchData_RunWorkerCompleted keeps it on the window's thread.
            e.Result = SelvoLin.FetchAmenitiesByPNRNO((int)e.Argument,
                _OprCurBkg.RM_RouteID,_OprCurBkg.RT_RouteTimeID,_OprCurBkg.CM_CompanyID);
        }

        /// <summary>
        /// Runs the same fetch as bgw_FetchDatas_DoWork, so whichever worker txt_PNRNo_SelectValue
        /// starts, the result is the same table for that PNR. Both read _OprCurBkg from the worker
        /// thread.
        /// </summary>
        private void bgw_FetchData_DoWork(object sender, DoWorkEventArgs e)
        {
            e.Result = SelvoLin.FetchAmenitiesByPNRNO((int)e.Argument,
                _OprCurBkg.RM_RouteID, _OprCurBkg.RT_RouteTimeID, _OprCurBkg.CM_CompanyID);

        }

        /// <summary>
        /// If the worker's DoWork threw, reading e.Result throws TargetInvocationException, so
        /// dt_Amenities keeps its previous value.
        /// </summary>
        private void bgw_FetchData_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            dt_Amenities = (DataTable)e.Result;
        }


        /// <summary>
        /// F2 and F3 move focus and select the whole text so that typing replaces it; both also set
        /// proceed.
        /// </summary>
        private void txt_EntryPoint_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                proceed = (true);
                txt_EntryPoint.Focus();
                txt_EntryPoint.SelectionStart = 0;
                txt_EntryPoint.SelectionLength = txt_EntryPoint.Text.Length;
            }
            // F3 goes to the fare box when it is visible and otherwise skips to the drop point.
            if (e.KeyCode == Keys.F3)
            {
                proceed = (true);
                if (txt_fare.Visible)
                {
                    txt_fare.Focus();
                    txt_fare.SelectionStart = 0;
                    txt_fare.SelectionLength = txt_fare.Text.Length;
                }
                else
                {
                    txt_DropPoint.Focus();
                    txt_DropPoint.SelectionStart = 0;
                    txt_DropPoint.SelectionLength = txt_DropPoint.Text.Length;
                }
            }
        }

        /// <summary>
        /// For body operations, asks for confirmation with No as the default button and saves only
        /// on Yes. Otherwise it shows the print options panel above other controls and starts
        /// loading service types.
        /// </summary>
        private void btn_Booking_Click(object sender, EventArgs e)
        {
            try
            {
                if (_OperationType == AppShared.TransactionType.opr_Body)
                {
                    if (ZalviRen.Show(AppShared.CommonFuntion.c_SaveRok, "CONFIRMATION", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        save_Booking();
                    }
                    else
                    {
                        txt_CustomerName.Focus();
                        return;
                    }
                }
                else
                {
                    pnlPrintOptions.Visible = true;
                    pnlPrintOptions.BringToFront();
                    if (!bgw_ServiceType.IsBusy)
                    {
                        bgw_ServiceType.RunWorkerAsync();
                    }
                    else
                    {
                        // When the service-type worker is still busy, it is asked to cancel and
                        // BgwGetNearPlaces starts instead. If that worker is busy too,
                        // RunWorkerAsync throws InvalidOperationException, which the catch below
                        // logs.
                        bgw_ServiceType.CancelAsync();
                        BgwGetNearPlaces.RunWorkerAsync();
                    }
                }
            }
            catch (Exception ex)
            {
                bool ret = ITSDatabase.SetErrorLog("Error ITSBooking.btn_Booking_Click=>" + ex.ToString());
            }
        }




        #region Event handler for ServiceType
        /// <summary>
        /// Loads the pickup variations for the current company, route, route time, journey date and
        /// city pair. The journey date is sent formatted with c_DateFormat, LclJournyDt is written
        /// by reference from the worker thread, and the table is returned through e.Result.
        /// </summary>
        private void bgw_ServiceType_DoWork(object sender, DoWorkEventArgs e)
        {
            int companyid = _OprCurBkg.CM_CompanyID;
            int routeid = _OprCurBkg.RM_RouteID;
            int routetimeid = _OprCurBkg.RT_RouteTimeID;
            DataTable dt = new DataTable();
            DateTime JourneyDt = _OprCurBkg.JM_JourneyStartDate;
            dt = ITSDatabase.GetRouteTimePickupVariation(companyid, routeid, routetimeid, JourneyDt.ToString(AppShared.CommonFuntion.c_DateFormat), _OprCurBkg.RTM_FromCityID, _OprCurBkg.RTM_ToCityID,_OprCurBkg.PSI_IsSameDay,ref LclJournyDt);
            e.Result = dt;
        }

        #endregion Event handler for ServiceType

        #region Event handler for GetPickupVariationDetails

        /// <summary>
        /// Makes the same GetRouteTimePickupVariation call with the same _OprCurBkg values as
        /// bgw_ServiceType_DoWork, so both workers return the same kind of table.
        /// </summary>
        private void bgw_PickupVariations_DoWork(object sender, DoWorkEventArgs e)
        {
           DataTable dt1 = ITSDatabase.GetRouteTimePickupVariation(_OprCurBkg.CM_CompanyID, _OprCurBkg.RM_RouteID, _OprCurBkg.RT_RouteTimeID, _OprCurBkg.JM_JourneyStartDate.ToString(AppShared.CommonFuntion.c_DateFormat),_OprCurBkg.RTM_FromCityID, _OprCurBkg.RTM_ToCityID,_OprCurBkg.PSI_IsSameDay,ref LclJournyDt);
            e.Result = dt1;
        }

        #endregion Event handler for GetPickupVariationDetails

        #endregion Events

    }
}
