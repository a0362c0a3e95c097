/*
 * Works out a booking's total with tax for the ITSBooking form, and resets the booking type when
 * no online wallets are set up. TotalTax walks the amounts in arrReturn and derives a taxable base
 * for each one from the booking type and any coupon. It then calls
 * ITSGSTCalc.GETRateAndServiceTaxAmount with rate settings from ITS_ServiceTax, or from a filtered
 * copy of ITSDatabase.ds_BookingType_Other when the session company differs from
 * c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID. The TaxableAmount each call returns is summed
 * and added to totalAmt. The event handler shows a warning and restores SyteVel.DefaultBookingType
 * when c2761dba11e574db6d77fa5ff26537178 is visible and ITSDatabase.dtOnlineWallets has no rows.
 */
using TelsaRio.DataBase;
using TelsaRio.Properties;
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Returns totalAmt plus the sum of the TaxableAmount values that
        /// GETRateAndServiceTaxAmount produces, one per arrReturn entry; an empty arrReturn returns
        /// totalAmt unchanged. Each computed entry also overwrites
        /// c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax, so the flag from the last computed
        /// entry is the one that stays.
        /// </summary>
        private double TotalTax(string[] arrReturn, double totalAmt)
        {
            double taxableAmt = Convert.ToDouble(0);
            double Total = Convert.ToDouble(0);
            double TaxableAmount;
            // The iterator adds TaxableAmount before advancing, and a continue statement also runs
            // the iterator. Skipped entries therefore add the zero set a few lines below rather
            // than a stale value.
            for (int i = 0; i < arrReturn.Length; Total += TaxableAmount, i++)
            {
                // The booking type is read again on every pass, so every entry takes the same
                // branch.
                if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Convert.ToInt32(1))
                {
                    // For booking type 1 every pass uses arrReturn[0], not arrReturn[i]. With
                    // arrReturn {"500","300"} and totalAmt 100, both passes get 500 minus
                    // ConvertToTwoDecimal(100).
                    taxableAmt = AppShared.ConvertToDouble(arrReturn[0]) - ConvertToTwoDecimal(totalAmt);
                }
                else
                {
                    // The coupon branch needs booking type 22, SyteVel.OS_AllowCouponCode switched
                    // on and a non-empty c68dc84860702a575e1889ab2bcbee094 text box; otherwise the
                    // raw entry is taxed.
                    if (AppShared.ConvertToInt32(cmbBookingType.SelectedValue) == Convert.ToInt32(22) && SyteVel.OS_AllowCouponCode && c68dc84860702a575e1889ab2bcbee094.Text != "")
                    {
                        // When dtCouponCode has an ST_Amount column, the deduction is made entry
                        // by entry, so ca7ce5eb7271c6bab912b1c658fe41700 needs at least as many
                        // items as arrReturn.
                        if (dtCouponCode.Columns.Contains("ST_Amount"))
                        {
                            taxableAmt = AppShared.ConvertToDouble(arrReturn[i]) - ca7ce5eb7271c6bab912b1c658fe41700[i];
                        }
                        else
                        {
                            // Without ST_Amount, every pass uses arrReturn[4] less couponDiscount,
                            // so arrReturn must hold at least five entries here.
                            taxableAmt = AppShared.ConvertToDouble(arrReturn[4]) - AppShared.ConvertToDouble(couponDiscount);
                        }
                    }
                    else
                    {
                        taxableAmt = AppShared.ConvertToDouble(arrReturn[i]);
                    }
                }

                // Reset on every pass, before any continue can run, so a skipped entry adds 0 to
                // Total.
                TaxableAmount = Convert.ToDouble(0);
                double CalculatedTaxAmount = Convert.ToDouble(0);
                double totalTax = Convert.ToDouble(0);
                int IsIncludeTax = 0;
                // When the session company matches, rates come from the in-memory ITS_ServiceTax
                // settings; otherwise they are looked up in the booking-type table below.
                if (AppShared.Company_Id_Session == c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID)
                {
                    // Together these two tests skip the entry unless either the Tag reads false
                    // and IS_ACBusServiceTax is on but not included, or the Tag reads true and
                    // IS_NonACBusServiceTax is on but not included. For example, Tag "False" with
                    // AC tax on and not included goes on to the calculation.
                    if (AppShared.ConvertToBoolean(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()) == true || ITS_ServiceTax.IS_ACBusServiceTax == false || ITS_ServiceTax.IS_ACBusServiceTaxIncluded == true)
                    {
                        if (AppShared.ConvertToBoolean(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()) == false || ITS_ServiceTax.IS_NonACBusServiceTax == false || ITS_ServiceTax.IS_NonACBusServiceTaxIncluded == true)
                        {
                            continue;
                        }
                    }

                    // Route codes 3, 5 and 7 each pass their own pair of rate fields; any other
                    // code uses IS_ACBusServiceTaxPer and IS_NonACBusServiceTaxPer. The other
                    // arguments are the same in all four calls.
                    if (selectedRouteCode == 3)
                    {
                        // TaxableAmount, CalculatedTaxAmount and totalTax are passed by ref, and
                        // only TaxableAmount goes into Total.
                        CalculatedTaxAmount = ITSGSTCalc.GETRateAndServiceTaxAmount(taxableAmt, AppShared.ConvertToInt32(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()), ref TaxableAmount, ref CalculatedTaxAmount, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax, ref totalTax, c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsIncludeTax);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax = IsIncludeTax;
                    }
                    else if (selectedRouteCode == 5)
                    {
                        CalculatedTaxAmount = ITSGSTCalc.GETRateAndServiceTaxAmount(taxableAmt, AppShared.ConvertToInt32(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()), ref TaxableAmount, ref CalculatedTaxAmount, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax, ref totalTax, c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsIncludeTax);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax = IsIncludeTax;
                    }
                    else if (selectedRouteCode == 7)
                    {
                        CalculatedTaxAmount = ITSGSTCalc.GETRateAndServiceTaxAmount(taxableAmt, AppShared.ConvertToInt32(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()), ref TaxableAmount, ref CalculatedTaxAmount, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax, ref totalTax, c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsIncludeTax);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax = IsIncludeTax;
                    }
                    else
                    {
                        double ServiceTax = ITSGSTCalc.GETRateAndServiceTaxAmount(taxableAmt, AppShared.ConvertToInt32(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()), ref TaxableAmount, ref CalculatedTaxAmount, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer, ref totalTax, c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out IsIncludeTax);

                        c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax = IsIncludeTax;
                    }
                }
                else
                {
                    // Defaults used when the lookup finds no row; in that case nothing is
                    // calculated and the entry adds 0.
                    bool IS_CompanyGSTCalculation = false;
                    bool IS_ACGSTInclude = false;
                    double ACPer = 0;
                    bool IS_NonACGSTInclude = false;
                    bool IS_NonACCompanyGSTCalculation = false;
                    double NonACPer = 0;
                    int ICBdukGSTCalculation = 0;

                    bool IS_ServiceTaxOffline = false;
                    bool IS_ServiceTaxLogin = false;
                    bool IS_ServiceTaxAPI = false;
                    bool IS_ServiceTaxB2C = false;
                    bool IS_ServiceTaxBranch = false;
                    bool IS_ServiceTaxBankCard = false;
                    bool IS_ServiceTaxWELTATOWallet = false;
                    bool IS_ServiceTaxRemotePayment = false;
                    bool IS_NonAcBranch = false;
                    bool IS_NonAcOfflineAgent = false;
                    bool IS_NonAcLoginAgent = false;
                    bool IS_NonAcBankCard = false;

                    DataTable dtTempGSTCal;
                    // Copy() puts the row filter on a private table, so the DefaultView of the
                    // shared ds_BookingType_Other table stays as it is. A DataSet with no tables
                    // yields an empty table instead.
                    dtTempGSTCal = ITSDatabase.ds_BookingType_Other.Tables.Count > 0 ? ITSDatabase.ds_BookingType_Other.Tables[0].Copy() : new DataTable();
                    // Keeps rows whose CM_BookingType equals
                    // c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID and whose CM_Company_Id
                    // equals the session company. ToTable then turns the filtered view into a new
                    // table.
                    dtTempGSTCal.DefaultView.RowFilter = "CM_BookingType = " + c2b74b71f18f61206f2ef0788f969e3d7.CM_CompanyID + " and CM_Company_Id = " + AppShared.Company_Id_Session + "";
                    dtTempGSTCal = dtTempGSTCal.DefaultView.ToTable();

                    // Only the first matching row is read; any further matches are ignored.
                    if (dtTempGSTCal.Rows.Count > 0)
                    {
                        IS_CompanyGSTCalculation = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["IS_CompanyGSTCalculation"]);
                        IS_ACGSTInclude = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["IS_ACGSTInclude"]);
                        IS_NonACCompanyGSTCalculation = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["IS_NonACCompanyGSTCalculation"]);
                        IS_NonACGSTInclude = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["IS_NonACGSTInclude"]);

                        // Same skip rule as the ITS_ServiceTax branch, but driven by this row's
                        // company-GST and include flags.
                        if (AppShared.ConvertToBoolean(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()) == true || IS_CompanyGSTCalculation == false || IS_ACGSTInclude == true)
                        {
                            if (AppShared.ConvertToBoolean(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()) == false || IS_NonACCompanyGSTCalculation == false || IS_NonACGSTInclude == true)
                            {
                                continue;
                            }
                        }

                        // The route code selects which pair of AC and non-AC percentage columns is
                        // read, matching the ITS_ServiceTax field choice above.
                        if (selectedRouteCode == 3)
                        {
                            NonACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["NonACPackageGST"]);
                            ACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["ACPackageGST"]);
                        }
                        else if (selectedRouteCode == 5)
                        {
                            NonACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_NonACOwnScheduleServiceTaxPer"]);
                            ACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_ACOwnScheduleServiceTaxPer"]);
                        }
                        else if (selectedRouteCode == 7)
                        {
                            NonACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_NonACOtherOwnScheduleServiceTaxPer"]);
                            ACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_ACOtherOwnScheduleServiceTaxPer"]);
                        }
                        else
                        {
                            NonACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_NonACBusServiceTaxPer"]);
                            ACPer = AppShared.ConvertToDouble(dtTempGSTCal.Rows[0]["CM_ACBusServiceTaxPer"]);
                        }

                        // The channel and payment-mode flags all come from the same row and go to
                        // the calculator in the same order as the ITS_ServiceTax fields.
                        IS_ServiceTaxOffline = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_ISSTOffline"]);
                        IS_ServiceTaxLogin = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTLogin"]);
                        IS_ServiceTaxAPI = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTAPI"]);
                        IS_ServiceTaxB2C = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTB2C"]);
                        IS_ServiceTaxBranch = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTBranch"]);
                        IS_ServiceTaxBankCard = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTBankCard"]);
                        IS_ServiceTaxWELTATOWallet = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTITSPLWallet"]);
                        IS_ServiceTaxRemotePayment = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTRemotePayment"]);
                        // ICBdukGSTCalculation is passed in the position where the other branch
                        // passes CM_ServiceTaxRoundUp.
                        ICBdukGSTCalculation = AppShared.ConvertToInt32(dtTempGSTCal.Rows[0]["ICBdukGSTCalculation"]);
                        IS_NonAcBranch = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTNonAcBranch"]);
                        IS_NonAcOfflineAgent = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTNonAcOfflineAgent"]);
                        IS_NonAcLoginAgent = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTNonAcLoginAgent"]);
                        IS_NonAcBankCard = AppShared.ConvertToBoolean(dtTempGSTCal.Rows[0]["CM_IsSTNonAcBankCard"]);

                        double ServiceTax = ITSGSTCalc.GETRateAndServiceTaxAmount(taxableAmt, AppShared.ConvertToInt32(cd00061acd7dcb7f64e6d5e06f49f6b79.Tag.ToString()), ref TaxableAmount, ref CalculatedTaxAmount, IS_CompanyGSTCalculation, IS_ACGSTInclude, ACPer, IS_NonACCompanyGSTCalculation, IS_NonACGSTInclude, NonACPer, ref totalTax, c6e08b45e4b5e1a2d557f99c3c6d878b0.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), (int)c2b74b71f18f61206f2ef0788f969e3d7.CAM_IsOnline, IS_ServiceTaxOffline, IS_ServiceTaxLogin, IS_ServiceTaxAPI, IS_ServiceTaxB2C, IS_ServiceTaxBranch, ICBdukGSTCalculation, IS_ServiceTaxBankCard, IS_ServiceTaxWELTATOWallet, IS_ServiceTaxRemotePayment, IS_NonAcBranch, IS_NonAcOfflineAgent, IS_NonAcLoginAgent, IS_NonAcBankCard, out IsIncludeTax);
                        c2b74b71f18f61206f2ef0788f969e3d7.RT_ISIncludeTax = IsIncludeTax;
                    }
                }
            }
            // Total holds only the TaxableAmount outputs, so the result is the original totalAmt
            // plus those amounts.
            return totalAmt + Total;
        }

        /// <summary>
        /// Only c2761dba11e574db6d77fa5ff26537178's visibility and the wallet table are read;
        /// sender and the check state are not used.
        /// </summary>
        private void TVchkSelectAll_CheckedChanged(object sender, EventArgs e)
        {
            if (c2761dba11e574db6d77fa5ff26537178.Visible)
            {
                // An empty dtOnlineWallets table leaves no wallet to pay through, so the choice is
                // turned back.
                if (ITSDatabase.dtOnlineWallets.Rows.Count == 0)
                {
                    ZalviRen.Show("Online Payment is not allowed because there are no available Wallet options to configure. To enable Online Payment, please either add a Payment Mode to an existing Wallet or add a new Onlne Wallet", "-##-", ZalviRen.MessageIcon.Warning);
                    // Runs after the warning is shown, which puts the combo box back to the
                    // configured default booking type.
                    cmbBookingType.SelectedValue = SyteVel.DefaultBookingType;
                }
            }
        }
    }
}
