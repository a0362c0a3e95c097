/*
 * Computes a booking's per-seat charges and writes the totals back, and handles keyboard,
 * date-picker, marquee and link events on the booking form. SetTransactionChargeDetails walks the
 * seat table twice. The first pass builds net amounts with route fees and may apply a coupon or
 * bulk discount fetched from the database. The second pass runs each seat through the GST
 * calculator with a rate set chosen by transaction status, then writes the results into the first
 * seat row and the PROP_SaveTicket object, both passed by ref. The key handlers move focus along a
 * chain of entry controls, and the marquee worker loads data off the UI thread and hands it to
 * GenerateCompanyMarqueeXML when it finishes.
 */
#region

using System;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using TelsaRio.DataBase;

#endregion

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Private Variables

        private bool bookingDone;
        /// <summary>
        /// Per-seat discount amounts, indexed like the rows of dtseat; filled by the coupon block
        /// of SetTransactionChargeDetails and read in its second loop.
        /// </summary>
        private double[] bulkTotalDiscount;
        /// <summary>
        /// Discount subtracted from the fee-inclusive total and from the coupon payable amount in
        /// SetTransactionChargeDetails.
        /// </summary>
        private double currentDiscount;
        private AppShared.TransactionType edittransactionEnum;
        /// <summary>
        /// Dates offered for the journey; DtpDateTime_Validating filters a copy of it by its
        /// JM_DATE column.
        /// </summary>
        private DataTable journeyDates;
        /// <summary>
        /// Selects which AC and non-AC service tax rates are passed to the GST calculator.
        /// </summary>
        private int currentTransactionStatus;
        /// <summary>
        /// Coupon data from the last lookup; the second charge loop checks its columns again, so it
        /// must stay in step with the first.
        /// </summary>
        private DataTable fetchData;
        /// <summary>
        /// Compared against the fee-inclusive booking total when a coupon is applied, and shown in
        /// the resulting message.
        /// </summary>
        private int maxBulk;
        private TextBox pnr1_1;
        private ComboBox pnr2_2;
        private TextBox pnr2_1;
        private ComboBox pnr1_2;
        private TextBox pnr1_3;
        /// <summary>
        /// The Tag of this label and of lblADT is read with ToString for every tax call, so both
        /// tags must be set before charges are computed.
        /// </summary>
        private Label lbl_Mobile;
        private Label lblADT;
        private DateTimePicker dtpDt_Birth;
        private CheckBox cb_IsISBBooking;

        #endregion

        #region Private Subroutines

        /// <summary>
        /// Fills the seat-level totals and the ticket's payable amounts from dtseat, changing both
        /// arguments in place. dtseat needs at least one row, because row 0 carries the coupon flag
        /// and receives the booking totals. curBookingVars must already hold the route, route time,
        /// cities and company for this booking.
        /// </summary>
        private bool SetTransactionChargeDetails(
            ref DataTable dtseat,
            ref PROP_SaveTicket objSaveTicket)
        {
            var retVal = false;
            try
            {
                double pfee = 0, itstax = 0, txn = 0;

                // Reset before summing so a repeated call does not add onto a previous total.
                objSaveTicket.JM_OriginalTotalPayable = 0;
                // Both fees are fixed per route time, and the loop below adds them to every seat.
                pfee = GetPFee(curBookingVars.RT_RouteTimeID);
                itstax = GetITSTax(curBookingVars.RT_RouteTimeID);
                // Holds one net amount per seat row. The amounts are kept as strings and parsed
                // again in both loops.
                var netAmount = new string[dtseat.Rows.Count];
                for (var i = 0; i < netAmount.Length; i++)
                {
                    // Sum of the raw seat rates without fees; the coupon branch at the end uses it
                    // as the base for the payable amount.
                    objSaveTicket.JM_OriginalTotalPayable +=
                        AppShared.ConvertToDouble(
                            AppShared.ConvertToDouble(
                                dtseat.Rows[i][ConstINI.inMD_ActualRate]));

                    // For example, a rate of 500 with a fee of 10 and a tax of 5 is stored as
                    // "515".
                    netAmount[i] = AppShared.SafeString(
                        AppShared.ConvertToDouble(
                            dtseat.Rows[i][ConstINI.inMD_ActualRate])
                        + pfee + itstax);
                    // txn is the fee-inclusive booking total; two seats of 515 give 1030.
                    txn += AppShared.ConvertToDouble(
                        AppShared.SafeString(netAmount[i]));
                }

                var selectcoupon = "";
                // Only row 0's flag decides whether the whole booking gets a coupon lookup.
                if (AppShared.SafeString(
                        dtseat.Rows[0][ConstINI.inIsCouponCodeApply])
                    == ConstINI.inY)
                {
                    // The selectcoupon out value is not used further in this method.
                    fetchData = ITSDatabase.FetchCouponCodeData(
                        AppShared.Company_Id_Session,
                        AppShared.SafeString(
                            dtseat.Rows[0][ConstINI.inMD_CouponCode]),
                        0,
                        curBookingVars.RM_RouteID,
                        curBookingVars.RT_RouteTimeID,
                        curBookingVars.RTM_FromCityID,
                        curBookingVars.RTM_ToCityID,
                        AppShared.ConvertToInt32(
                            dtseat.Rows[0][ConstINI.inIsUnitIDFld]),
                        DtpDateTime.Value.ToString(ConstINI.inddmmmyyyy),
                        "", objSaveTicket.MultiBook,
                        objSaveTicket.MainArragementID, out selectcoupon);
                    // The message only informs the user; processing continues either way.
                    if (txn < maxBulk)
                    {
                        ZalviRen.Show(
                            ConstINI.inmsgBulkOrderNoMultipleTicket +
                            maxBulk.ToString(), ConstINI.inDTS,
                            ZalviRen.MessageIcon.Information);
                    }

                    // A max-discount-per-booking column selects the bulk route. That route spreads
                    // a discount over netAmount using the row-0 values of inMaxDiscountPerBooking,
                    // inDiscount and inDiscountFromTotalOrdAmt.
                    if (fetchData.Columns.Contains(ConstINI.inMaxDiscountPerBooking))
                    {
                        bulkTotalDiscount = GetConfirmBulkDiscount(
                            netAmount, AppShared.ConvertToInt32(
                                fetchData.Rows[0][ConstINI.inMaxDiscountPerBooking]
                                    .ToString()), AppShared.ConvertToDouble(
                                fetchData.Rows[0][ConstINI.inDiscount]
                                    .ToString()), AppShared.ConvertToDouble(
                                fetchData.Rows[0][ConstINI.inDiscountFromTotalOrdAmt]
                                    .ToString()));

                        // txn is reduced by the currentDiscount field rather than by the returned
                        // array; the other branch does the same.
                        txn = AppShared.ConvertToDouble(
                            txn - AppShared.ConvertToDouble(currentDiscount));
                    }
                    else
                    {
                        // The coupon rows are passed as a copy, so the discount routine works on
                        // its own table and not on fetchData.
                        bulkTotalDiscount = GetCouponCodeDiscount(
                            netAmount, fetchData.Copy());
                        txn = AppShared.ConvertToDouble(
                            txn - AppShared.ConvertToDouble(currentDiscount));
                    }
                }

                double amt = 0;
                double isTax = 0;
                double totalST = 0;
                for (var i = 0; i < netAmount.Length; i++)
                {
                    double pricewithST;
                    // Picks the price each seat is taxed on. Booking type
                    // ConstINI.indenbookingtype, and every type other than staff with coupons
                    // allowed, uses the undiscounted net amount.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue)
                        == ConstINI.indenbookingtype)
                    {
                        pricewithST = AppShared.ConvertToDouble(netAmount[i]);
                    }
                    else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue)
                             == ConstINI.instaffbooking && SyteVel.OS_AllowCouponCode)
                    {
                        // The flag here comes from the row at index ConstINI.inbookingsrno rather
                        // than row i, so that one row decides for every seat in this loop.
                        if (AppShared.SafeString(
                                dtseat.Rows[ConstINI.inbookingsrno][ConstINI.inIsCouponCodeApply])
                            == ConstINI.inY)
                        {
                            // Both branches subtract the seat's entry in bulkTotalDiscount,
                            // whichever routine filled it.
                            if (fetchData.Columns.Contains(ConstINI.inMaxDiscountPerBooking))
                            {
                                pricewithST = AppShared.ConvertToDouble(netAmount[i])
                                    - bulkTotalDiscount[i];
                            }
                            else
                            {
                                pricewithST = AppShared.ConvertToDouble(netAmount[i])
                                    - bulkTotalDiscount[i];
                            }

                            // Records the seat's discount in row i's CouponDiscount column, which
                            // must exist in dtseat.
                            dtseat.Rows[i]["CouponDiscount"] = bulkTotalDiscount[i];
                        }
                        else
                        {
                            pricewithST = AppShared.ConvertToDouble(netAmount[i]);
                        }
                    }
                    else
                    {
                        pricewithST = AppShared.ConvertToDouble(netAmount[i]);
                    }

                    // Reset for each seat, so a seat that skips the tax call adds zero to the
                    // totals.
                    double tax = 0, st = 0, octax = 0;
                    int isincludetax;

                    // Tax is computed only when the session company matches the booking's company.
                    // Otherwise tax, st and octax stay 0 for this seat.
                    if (AppShared.Company_Id_Session
                        == curBookingVars.CM_CompanyID)
                    {
                        // The four calls below differ only in the AC and non-AC rate arguments.
                        // These are the package, own-schedule and other-owned schedule rates, or
                        // the per-bus rates by default; every other argument is the same.
                        if (currentTransactionStatus == ConstINI.inTransactionStatusPackage)
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(pricewithST,
                                AppShared.ConvertToInt32(lbl_Mobile.Tag.ToString()),
                                ref tax, ref st,
                                ITS_ServiceTax.IS_ACBusServiceTax,
                                ITS_ServiceTax.IS_ACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_ACPackageServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_NonACPackageServiceTax,
                                ref octax, lblADT.Tag.ToString(),
                                AppShared.ConvertToInt32(cmbBookingType.SelectedValue),
                                (int)curBookingVars.CAM_IsOnline,
                                ITS_ServiceTax.CM_ISSTOffline,
                                ITS_ServiceTax.CM_IsSTLogin,
                                ITS_ServiceTax.CM_IsSTAPI,
                                ITS_ServiceTax.CM_IsSTB2C,
                                ITS_ServiceTax.CM_IsSTBranch,
                                ITS_ServiceTax.CM_ServiceTaxRoundUp,
                                ITS_ServiceTax.CM_IsSTBankCard,
                                ITS_ServiceTax.CM_IsSTITSPLWallet,
                                ITS_ServiceTax.CM_IsSTRemotePayment,
                                ITS_ServiceTax.CM_IsSTNonAcBranch,
                                ITS_ServiceTax.CM_IsSTNonAcOfflineAgent,
                                ITS_ServiceTax.CM_IsSTNonAcLoginAgent,
                                ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                out isincludetax);
                            // Set again for each seat, so the last seat that reaches a tax call
                            // decides which branch runs after the loop.
                            curBookingVars.RT_ISIncludeTax = isincludetax;
                        }
                        else if (currentTransactionStatus == ConstINI.inTransactionStatusMachineschedule)
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(pricewithST,
                                AppShared.ConvertToInt32(lbl_Mobile.Tag.ToString()),
                                ref tax, ref st,
                                ITS_ServiceTax.IS_ACBusServiceTax,
                                ITS_ServiceTax.IS_ACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_ACOwnScheduleServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_NonACOwnScheduleServiceTax,
                                ref octax, lblADT.Tag.ToString(),
                                AppShared.ConvertToInt32(cmbBookingType.SelectedValue),
                                (int)curBookingVars.CAM_IsOnline,
                                ITS_ServiceTax.CM_ISSTOffline,
                                ITS_ServiceTax.CM_IsSTLogin,
                                ITS_ServiceTax.CM_IsSTAPI,
                                ITS_ServiceTax.CM_IsSTB2C,
                                ITS_ServiceTax.CM_IsSTBranch,
                                ITS_ServiceTax.CM_ServiceTaxRoundUp,
                                ITS_ServiceTax.CM_IsSTBankCard,
                                ITS_ServiceTax.CM_IsSTITSPLWallet,
                                ITS_ServiceTax.CM_IsSTRemotePayment,
                                ITS_ServiceTax.CM_IsSTNonAcBranch,
                                ITS_ServiceTax.CM_IsSTNonAcOfflineAgent,
                                ITS_ServiceTax.CM_IsSTNonAcLoginAgent,
                                ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                out isincludetax);
                            curBookingVars.RT_ISIncludeTax = isincludetax;
                        }
                        else if (currentTransactionStatus == ConstINI.inTransactionStatusOtherOwned)
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(pricewithST,
                                AppShared.ConvertToInt32(lbl_Mobile.Tag.ToString()),
                                ref tax, ref st,
                                ITS_ServiceTax.IS_ACBusServiceTax,
                                ITS_ServiceTax.IS_ACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTaxIncluded,
                                ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax,
                                ref octax, lblADT.Tag.ToString(),
                                AppShared.ConvertToInt32(cmbBookingType.SelectedValue),
                                (int)curBookingVars.CAM_IsOnline,
                                ITS_ServiceTax.CM_ISSTOffline,
                                ITS_ServiceTax.CM_IsSTLogin,
                                ITS_ServiceTax.CM_IsSTAPI,
                                ITS_ServiceTax.CM_IsSTB2C,
                                ITS_ServiceTax.CM_IsSTBranch,
                                ITS_ServiceTax.CM_ServiceTaxRoundUp,
                                ITS_ServiceTax.CM_IsSTBankCard,
                                ITS_ServiceTax.CM_IsSTITSPLWallet,
                                ITS_ServiceTax.CM_IsSTRemotePayment,
                                ITS_ServiceTax.CM_IsSTNonAcBranch,
                                ITS_ServiceTax.CM_IsSTNonAcOfflineAgent,
                                ITS_ServiceTax.CM_IsSTNonAcLoginAgent,
                                ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                out isincludetax);
                            curBookingVars.RT_ISIncludeTax = isincludetax;
                        }
                        else
                        {
                            ITSGSTCalc.GETRateAndServiceTaxAmount(pricewithST,
                                AppShared.ConvertToInt32(lbl_Mobile.Tag.ToString()),
                                ref tax, ref st,
                                ITS_ServiceTax.IS_ACBusServiceTax,
                                ITS_ServiceTax.IS_ACBusServiceTaxIncluded,
                                ITS_ServiceTax.IS_ACBusServiceTaxPer,
                                ITS_ServiceTax.IS_NonACBusServiceTax,
                                ITS_ServiceTax.IS_NonACBusServiceTaxIncluded,
                                ITS_ServiceTax.IS_NonACBusServiceTaxPer,
                                ref octax, lblADT.Tag.ToString(),
                                AppShared.ConvertToInt32(cmbBookingType.SelectedValue),
                                (int)curBookingVars.CAM_IsOnline,
                                ITS_ServiceTax.CM_ISSTOffline,
                                ITS_ServiceTax.CM_IsSTLogin,
                                ITS_ServiceTax.CM_IsSTAPI,
                                ITS_ServiceTax.CM_IsSTB2C,
                                ITS_ServiceTax.CM_IsSTBranch,
                                ITS_ServiceTax.CM_ServiceTaxRoundUp,
                                ITS_ServiceTax.CM_IsSTBankCard,
                                ITS_ServiceTax.CM_IsSTITSPLWallet,
                                ITS_ServiceTax.CM_IsSTRemotePayment,
                                ITS_ServiceTax.CM_IsSTNonAcBranch,
                                ITS_ServiceTax.CM_IsSTNonAcOfflineAgent,
                                ITS_ServiceTax.CM_IsSTNonAcLoginAgent,
                                ITS_ServiceTax.CM_IsSTNonAcBankCard,
                                out isincludetax);
                            curBookingVars.RT_ISIncludeTax = isincludetax;
                        }
                    }

                    // tax is summed into amt, octax into totalST and st into isTax; these three
                    // feed the row-0 totals below.
                    amt += tax;
                    totalST += octax;
                    isTax += st;
                }

                // With flag 0, amt 1050 and totalST 50 give a row-0 total of 1000 and a service
                // tax of 50, and the payable amount is the summed st.
                if (curBookingVars.RT_ISIncludeTax == 0)
                {
                    dtseat.Rows[0][ConstINI.inTotalAmount] =
                        AppShared.ConvertToDouble(amt) - AppShared.ConvertToDouble(totalST);
                    dtseat.Rows[0][ConstINI.inServiceTaxFld1] = AppShared.ConvertToDouble(totalST);
                    objSaveTicket.JM_PayableAmount = isTax;
                }
                else
                {
                    // The old row-0 total must be read here before the next line overwrites it;
                    // isTax 1100 and a previous total of 1000 give a payable amount of 100.
                    objSaveTicket.JM_PayableAmount = isTax - AppShared.ConvertToDouble(dtseat.Rows[0][ConstINI.inTotalAmount]);
                    dtseat.Rows[0][ConstINI.inTotalAmount] = amt;
                    dtseat.Rows[0][ConstINI.inServiceTaxFld1] = totalST;
                }

                if (AppShared.SafeString(dtseat.Rows[0][ConstINI.inIsCouponCodeApply]) == ConstINI.inY)
                {
                    // A coupon replaces the payable amount set above with the raw seat total minus
                    // currentDiscount; 1000 minus 100 gives 900, with no fees or tax added.
                    objSaveTicket.JM_PayableAmount = objSaveTicket.JM_OriginalTotalPayable - AppShared.ConvertToDouble(currentDiscount);
                }
            }
            catch (Exception ex)
            {
                // Any failure is logged and swallowed; dtseat and objSaveTicket keep whatever
                // updates were made before it.
                retVal = false;
                AppShared.SetErrorLog(ConstINI.inErrorLog + ex.ToString());
            }

            return retVal;
        }

        /// <summary>
        /// Escape goes back to pnr1_1 with its text selected. Enter marks the form for booking and
        /// moves focus to the next field for the chosen booking type.
        /// </summary>
        private void cmbBookingType_KeyDown(
            object sender,
            KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                pnr1_1.SelectionStart = ConstINI.inOSSltStart;
                pnr1_1.SelectionLength = pnr1_1.Text.Length;
                pnr1_1.Focus();
            }

            if (e.KeyCode == Keys.Enter)
            {
                // Both values are set on every Enter, before any focus is chosen.
                pnr1_1.Tag = ConstINI.inwithout_apnr;
                bookingDone = ConstINI.inCheckforBooking;
                // New transactions route by booking type, while edit transactions route by whether
                // the type combo is enabled.
                if (edittransactionEnum == AppShared.TransactionType.Normal)
                {
                    // Offline staff bookings go to the net-rate combo when net rates are visible,
                    // and to pnr2_1 otherwise.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == ConstINI.instaffbooking
                        && curBookingVars.CAM_IsOnline == ConstINI.inOfflineStatus)
                    {
                        if (SyteVel.NetRateVisible)
                        {
                            pnr2_2.Focus();
                        }
                        else
                        {
                            pnr2_1.Focus();
                        }
                    }
                    else if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == ConstINI.incouperoverride)
                    {
                        pnr1_3.Focus();
                    }
                    else
                    {
                        // Any other type keeps focus on the combo itself.
                        cmbBookingType.Focus();
                    }
                }
                else if (cmbBookingType.Enabled == true)
                {
                    cmbBookingType.Focus();
                }
                else
                {
                    // A disabled type combo cannot take focus, so focus passes to the route-time
                    // count.
                    cmb_RouteTimeCount.Focus();
                }
            }
        }

        /// <summary>
        /// Selects the journey date entry that matches the picked date, and only when exactly one
        /// row matches; no match or several matches leave cmbJourneyDate unchanged.
        /// </summary>
        private void DtpDateTime_Validating(
            object sender,
            EventArgs e)
        {
            // Filtering a copy leaves the RowFilter of journeyDates' own default view untouched.
            var setfilter = journeyDates.Copy();
            var dv = setfilter.DefaultView;
            // The date is formatted with the same pattern used to build JM_DATE, so a string
            // comparison finds the same day.
            dv.RowFilter = "JM_DATE = '" + DtpDateTime.Value.ToString(ConstINI.inddmmmyyyy) + "'";
            setfilter = setfilter.DefaultView.ToTable();
            if (setfilter.Rows.Count == 1)
            {
                // The selected value comes from the ConstINI.inddmmmyyyyhhmm column of the row at
                // index ConstINI.inbookingsrno, which is 0 here only if that constant is 0.
                cmbJourneyDate.SelectedValue = setfilter.Rows[ConstINI.inbookingsrno][ConstINI.inddmmmyyyyhhmm].ToString();
            }
        }

        private void DtpDateTime_CloseUp(object sender, EventArgs e)
        {
            // Closing the calendar hands focus to the journey date combo, so keyboard entry
            // continues there.
            cmbJourneyDate.Focus();
        }

        private void OpenJourneyDatePicker_Click(object sender, EventArgs e)
        {
            // The picker must hold focus first, because SendKeys sends to whichever control is
            // focused.
            DtpDateTime.Select();
            SendKeys.Send(ConstINI.inOpenDropDownKeys);
        }

        /// <summary>
        /// Enter moves forward to cb_IsISBBooking and Escape moves back to pnr1_2, in step with
        /// pnr1_2_keydown.
        /// </summary>
        private void dtpDt_Birth_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cb_IsISBBooking.Focus();
            }

            if (e.KeyCode == Keys.Escape)
            {
                pnr1_2.Focus();
            }
        }

        /// <summary>
        /// Runs on a worker thread, so it only builds the result and touches no controls.
        /// </summary>
        private void oSDataCompMarqueTXTBackgroundWorker_DoWork(
            object sender,
            DoWorkEventArgs e)
        {
            try
            {
                e.Result = ITSDatabase.GenerateCompanyMarquee(
                    AppShared.Company_Id_Session,
                    AppShared.Branch_Id,
                    AppShared.Branch_CityId);
            }
            catch
            {
                // On any failure, the data already cached in ds_CompMarquee is returned again, so
                // the completed handler still receives a DataSet.
                e.Result = ITSDatabase.ds_CompMarquee;
            }
        }

        private void oSDataCompMarqueTXTBackgroundWorker_RunWorkerCompleted(
            object sender,
            RunWorkerCompletedEventArgs e)
        {
            // Runs on the UI thread, where the cache is replaced and the marquee rebuilt from it.
            ITSDatabase.ds_CompMarquee = (DataSet)e.Result;
            GenerateCompanyMarqueeXML();
        }

        /// <summary>
        /// Escape moves back to pnr1_1 and Enter moves on to the birth-date picker, which continues
        /// the chain.
        /// </summary>
        private void pnr1_2_keydown(
            object sender,
            KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                pnr1_1.Focus();
            }

            if (e.KeyCode == Keys.Enter)
            {
                dtpDt_Birth.Focus();
            }
        }

        private void lnkAction_LinkClicked(
            object sender,
            LinkLabelLinkClickedEventArgs e)
        {
            // The default action runs only when the allowed action does not, because the return
            // stops the method after RunLinkAction.
            if (IsLinkActionAllowed())
            {
                RunLinkAction();
                return;
            }

            RunDefaultLinkAction();
        }

        #endregion
    }
}
