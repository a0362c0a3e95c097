/*
 * Derives booking fee parameters, tallies reserved seats into per-category counters, and totals a
 * per-seat charge from a rate table, all as members of the ITSBooking form. GetBookingFeeParameter
 * writes six fee fields, either from the first matching row of a shared online charge table or
 * from AppConstant defaults. SetReservedSeat matches entries of c6e1ba3ce430220fa2964e8d50e421e4b
 * against the seat buttons on activeFarePanel and adds one to a text counter chosen by the
 * button's four-character code. CalculateTotalTicketPrice walks seatPrices against the rows of
 * cd480b4ba3a81f1f8ed38275716d7c226, then writes the rounded sum to a label and to couponDiscount.
 */
using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    { 
        /// <summary>
        /// Every path assigns all six fee fields, so callers can read them afterwards whichever
        /// branch ran.
        /// </summary>
        private void GetBookingFeeParameter()
        {
            if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == 8)
            {
                if (((int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 0) || ((int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 2))
                {
                    // Filtering a copy leaves the DefaultView of the shared ITSDatabase table
                    // unchanged for other users of it.
                    DataTable dtOnlineAPIBookingFeeRate = ITSDatabase.dt_OnlineAPIB2CCharge.Copy();

                    if (c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline == 0)
                    {
                        // The row is matched on route time, route, and from and to city, built
                        // from the current values of c2b74b71f18f61206f2ef0788f969e3d7.
                        dtOnlineAPIBookingFeeRate.DefaultView.RowFilter = "RT_RouteTimeID = " + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID + " AND RM_RouteID = " + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID + " AND RTM_FromCityID = " + c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID + " AND RTM_ToCityID = " + c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID;
                    }
                    else
                    {
                        // CAM_IsOnline 2 uses the same route match plus a fixed CVTPT_ID of 7, so
                        // it can pick a different row than CAM_IsOnline 0.
                        dtOnlineAPIBookingFeeRate.DefaultView.RowFilter = "RT_RouteTimeID = " + c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID + " AND RM_RouteID = " + c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID + " AND RTM_FromCityID = " + c2b74b71f18f61206f2ef0788f969e3d7.RTM_FromCityID + " AND RTM_ToCityID = " + c2b74b71f18f61206f2ef0788f969e3d7.RTM_ToCityID + " AND CVTPT_ID = 7";
                    }  

                    // ToTable turns the filtered view into a table that holds only the matching
                    // rows, so Rows[0] below is the first match.
                    dtOnlineAPIBookingFeeRate = dtOnlineAPIBookingFeeRate.DefaultView.ToTable();

                    // Only the first matching row is read; any further matches are ignored.
                    if (dtOnlineAPIBookingFeeRate.Rows.Count > 0)
                    {
                        onlineFeeFractionRate = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["fractionRate"]);
                        maxAccidentFee = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["maxAccidentFeePerTicket"]);
                        onlineFeeMinCharge = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["minChargeAmount"]);
                        onlineTicketFee = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["onlineTicketFeePerTicket"]);
                        onlineTicketFeeFractionRate = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["fractionRate_onlineTicketFee"]);
                        maxAccidentFeeOnlineTicketFee = AppShared.ConvertToDouble(dtOnlineAPIBookingFeeRate.Rows[0]["maxAccidentFeePerTicket_onlineTicketFee"]);
                    }
                    else
                    {
                        // With no matching row, the fields take the same AppConstant defaults as
                        // the path used for all other cases.
                        onlineFeeFractionRate = AppConstant.fractionRate;
                        maxAccidentFee = AppConstant.maxAccidentFeePerTicket;
                        onlineFeeMinCharge = AppConstant.minChargeAmount;
                        onlineTicketFee = AppConstant.onlineTicketFeePerTicket;
                        onlineTicketFeeFractionRate = AppConstant.fractionRate_onlineTicketFee;
                        maxAccidentFeeOnlineTicketFee = AppConstant.maxAccidentFeePerTicket_onlineTicketFee;
                    }
                    return;
                }
            }

            // Reached for any booking type other than 8, or any CAM_IsOnline value other than 0 or
            // 2.
            onlineFeeFractionRate = AppConstant.fractionRate;
            maxAccidentFee = AppConstant.maxAccidentFeePerTicket;
            onlineFeeMinCharge = AppConstant.minChargeAmount;
            onlineTicketFee = AppConstant.onlineTicketFeePerTicket;
            onlineTicketFeeFractionRate = AppConstant.fractionRate_onlineTicketFee;
            maxAccidentFeeOnlineTicketFee = AppConstant.maxAccidentFeePerTicket_onlineTicketFee;
            return;
        }

        /// <summary>
        /// Each array entry adds at most one to one counter, because the inner scan stops at the
        /// first button whose seat and code both match. Any exception ends the whole count
        /// part-way, and the counters keep what was added so far.
        /// </summary>
        private void SetReservedSeat()
        {
            try
            {
                Control.ControlCollection ctrcoll = activeFarePanel.Controls;
                // ResetReservedSeat runs before the loop, so the increments below build on
                // whatever the counters hold after it.
                this.ResetReservedSeat();
                for (int i = 0; i < c6e1ba3ce430220fa2964e8d50e421e4b.Length; i++)
                {
                    // Controls that are not buttons are skipped, so labels or other controls on
                    // the panel never count.
                    foreach (Control ctr in ctrcoll)
                    {
                        if (ctr is Button)
                        {
                            string seat = (ctr as Button).Text;
                            seat = AppShared.CleanSeat(seat);

                            // The cleaned button text is split on the separator character (code
                            // 59), and the setting picks which part is the seat name. Taking part
                            // 1 of text that has no separator throws, and the catch below ends the
                            // count.
                            if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart == true)
                            {
                                seat = seat.ToString().Split((char)059)[1].ToString();
                            }
                            else
                            {
                                seat = seat.ToString().Split((char)059)[0].ToString();
                            }
                            // A null array entry never matches, so gaps in the array are skipped.
                            if (seat == c6e1ba3ce430220fa2964e8d50e421e4b[i] && c6e1ba3ce430220fa2964e8d50e421e4b[i] != null)
                            {
                                // The first four characters of AccessibleName select the counter;
                                // a name shorter than four characters throws and is logged below.
                                string str_ApplicationCode = (ctr as Button).AccessibleName.Substring(0, 4);
                                if (str_ApplicationCode == AppShared.SafeString(c886f00ed8bd72b0044fad0ba8cef849b.Tag))
                                {
                                    int ordinaryBooking = AppShared.ConvertToInt32(cb13abf58215fa60393cd4c297ca23aa3.Text) + 1;
                                    cb13abf58215fa60393cd4c297ca23aa3.Text = ordinaryBooking.ToString();
                                    // The break stops the search for this seat. When the code
                                    // matches no Tag, the scan goes on to later buttons with the
                                    // same seat name.
                                    break;
                                }
                                else if (str_ApplicationCode == AppShared.SafeString(c97305c24bc034428b12ec2e3ec055fe9.Tag))
                                {
                                    int staffCount = AppShared.ConvertToInt32(cdc9bf561b2ea3a761554e54961c0b85a.Text) + 1;
                                    cdc9bf561b2ea3a761554e54961c0b85a.Text = staffCount.ToString();
                                    break;
                                }
                                else if (str_ApplicationCode == AppShared.SafeString(c684c50b5796039b57cda93f9c2dbad77.Tag))
                                {
                                    int ticketCount = AppShared.ConvertToInt32(c8f1699a5377fcf86e9637998101ef4df.Text) + 1;
                                    c8f1699a5377fcf86e9637998101ef4df.Text = ticketCount.ToString();
                                    break;
                                }
                                else if (str_ApplicationCode == AppShared.SafeString(cfd37a142f914ce5e13e843f9293e6275.Tag))
                                {
                                    int stowageCount = AppShared.ConvertToInt32(cd80c1f0ad171156d1ffbc816ae75be8b.Text) + 1;
                                    cd80c1f0ad171156d1ffbc816ae75be8b.Text = stowageCount.ToString();
                                    break;
                                }
                                else if (str_ApplicationCode == AppShared.SafeString(c633dc173cfe8716ef6406bb2fb7ed290.Tag))
                                {
                                    int bookingCount = AppShared.ConvertToInt32(c5f388bfbbcb0c2edfe78a65ee38a7a49.Text) + 1;
                                    c5f388bfbbcb0c2edfe78a65ee38a7a49.Text = bookingCount.ToString();
                                    break;
                                }
                                else if (str_ApplicationCode == AppShared.SafeString(ce87f1e114c80737769d9dc3fd3d219e0.Tag))
                                {
                                    int totalCount = AppShared.ConvertToInt32(cf03a209e53eeb16c906f0a29355ecde7.Text) + 1;
                                    cf03a209e53eeb16c906f0a29355ecde7.Text = totalCount.ToString();
                                    break;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Errors are only logged, so the caller gets no sign that the counts are partial.
                AppShared.SetErrorLog("Error occur at SetReservedSeat((): " + e.ToString());
            }
        }

        /// <summary>
        /// The ticketPrice argument is overwritten at once, so the result depends only on
        /// seatPrices and the rate table. For each seat, the first row that applies adds its charge
        /// and ends that seat's row scan.
        /// </summary>
        private double CalculateTotalTicketPrice(double ticketPrice)
        {
            ticketPrice = 0;
            double calc_totalTicketPriceAfterDiscount = 0;
            double minTicketPrice = 0;
            try
            {
                for (int i = 0; i < seatPrices.Length; i++)
                {
                    ticketPrice = AppShared.ConvertToDouble(seatPrices[i]);
                    
                    // A seat priced 0 exits the row loop at once and adds nothing to the total.
                    for (int j = 0; j < cd480b4ba3a81f1f8ed38275716d7c226.Rows.Count; j++)
                    {
                        if (ticketPrice == 0) break;
                        int CHR_ID = AppShared.ConvertToInt32(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["CHR_ID"]);
                        int CV_CalcAccommodationFeeBasedOn = AppShared.ConvertToInt32(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["CV_CalcAccommodationFeeBasedOn"]); // 20109 = Based On TicketPrice
                        int CVCR_MinChargeType = AppShared.ConvertToInt32(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["CVCR_MinChargeType"]); // 20310 = Set Flat Charge

                        // minTicketPrice is taken from row 0 and changes only when that value is
                        // nonzero. It starts at 0 and otherwise keeps its last value across seats.
                        if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["CV_ValuePercent"]) != 0)
                        {
                            minTicketPrice = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["CV_ValuePercent"]);
                        }

                        // With CHR_ID 1, a row applies when the price falls within its From and To
                        // bounds, both inclusive. Example: bounds 10–50 and CV_Amount 5 give a
                        // seat of 40 a charge of 40 × 5 / 100 = 2. A CV_Amount of 0 adds
                        // CVCR_MaxChargePriceFigure instead.
                        if (CHR_ID == 1)
                        {
                            double min_GreaterThanAmt = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CVCR_MinPriceFigureFrom"]);
                            double max_LesserThanAmt = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CVCR_MinPriceFigureTo"]);

                            if ((ticketPrice >= min_GreaterThanAmt) && (ticketPrice <= max_LesserThanAmt) && (ticketPrice != 0))
                            {
                                double applyRateBasedOn = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CV_Amount"]);
                                double flatChargeAmt = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CVCR_MaxChargePriceFigure"]);

                                if (applyRateBasedOn != 0)
                                {
                                    calc_totalTicketPriceAfterDiscount += (ticketPrice * (applyRateBasedOn / 100));
                                    break;
                                }
                                calc_totalTicketPriceAfterDiscount += flatChargeAmt;
                                break;
                            }
                        }
                        else if (ticketPrice >= minTicketPrice)
                        {
                            // Columns that read as 0 leave the flat amount and the rate at 0, so a
                            // matching rule can add nothing.
                            double flatChargeAmt = 0;
                            double normalFractionRate = 0;

                            if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CVCR_MinPriceFigureFrom"]) != 0)
                                flatChargeAmt = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CVCR_MinPriceFigureFrom"]);

                            if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CV_Amount"]) != 0)
                                normalFractionRate = AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[j]["CV_Amount"]);

                            // Example: price 30 and CV_Amount 10 add 3. This check comes first, so
                            // a row that also has min charge type 20310 still uses the percentage.
                            if (CV_CalcAccommodationFeeBasedOn == 20109)
                            {
                                calc_totalTicketPriceAfterDiscount += ticketPrice * normalFractionRate / 100;
                                break;
                            }
                            // When neither type matches, this row adds nothing and the loop moves
                            // on to the next row.
                            if (CVCR_MinChargeType == 20310)
                            {
                                calc_totalTicketPriceAfterDiscount += flatChargeAmt;
                                break;
                            }
                        }
                    }
                }

                // Math.Round uses banker's rounding by default, so a total of 2.5 becomes 2 and
                // 3.5 becomes 4.
                calc_totalTicketPriceAfterDiscount = Math.Round(calc_totalTicketPriceAfterDiscount);

                // The format adds thousand separators and two decimals; for example, 1234 shows as
                // "RM 1,234.00".
                cdeeca7dcd096e94e95acae373ec4338d.Text = "RM " + calc_totalTicketPriceAfterDiscount.ToString("#,##0.00");

                double checkStowageFeeTotal = AppShared.ConvertToDouble(c3d010095c7369c24dfbb0c1d19fdd0ee.Text);
                // The stowage total is re-parsed and reformatted the same way, so "1200" becomes
                // "1,200.00".
                c3d010095c7369c24dfbb0c1d19fdd0ee.Text = checkStowageFeeTotal.ToString("#,##0.00");

                // couponDiscount holds the rounded total as plain text, with no currency prefix or
                // separators.
                couponDiscount = calc_totalTicketPriceAfterDiscount.ToString();
            }
            catch (Exception e)
            {
                AppShared.SetErrorLog("Error occur at CalculateTotalTicketPrice((): " + e.ToString());
            }
            // If an exception occurs before rounding, the partial sum accumulated so far is
            // returned unrounded.
            return calc_totalTicketPriceAfterDiscount;
        }
    }
}
