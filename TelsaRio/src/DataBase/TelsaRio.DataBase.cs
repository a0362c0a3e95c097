/*
 * Computes fares with service tax, and does WinForms and file work for the booking screens.
 * GETRateAndServiceTaxAmount resets the AppShared tax fields and decides from booking type, online
 * flag, bus category and channel switches whether tax applies. It then calls the inclusive or
 * exclusive helper and derives tax, round-up and display amounts from the results. The exclusive
 * helper leaves its tax in AppShared, which the caller reads back afterwards. ITSGeneral covers IP
 * lookup, colour parsing, control search and hit-testing, zip extraction under a base folder and
 * domain scheme rewriting.
 */
namespace TelsaRio.DataBase
{
    using A;
    using ICSharpCode.SharpZipLib.Zip;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;

    public static class ITSGSTCalc
    {
        /// <summary>
        /// Adds tax on top of TotalAmount and returns the amount to charge. The tax goes to
        /// AppShared.ServicetaxAmountIncExc, and the gap between the charge and total plus tax
        /// comes back in RoundUpAmt and AppShared.ServiceTexRoundupAmt. A CM_ServiceTaxRoundUp of
        /// zero adds tax rounded by Math.Round; any other step lifts the truncated gross amount to
        /// a multiple of the step.
        /// </summary>
        public static double GetExcludingTaxNetAmount(double TotalAmount, double ServiceTax, ref double RoundUpAmt, int CM_ServiceTaxRoundUp, out int RT_ISIncludeTax)
        {
            RT_ISIncludeTax = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(332);
            double netAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(336);
            // Formatting with the shared format string and parsing the text back cuts the tax to
            // that format's precision, so later sums use that figure.
            double taxAmount = Convert.ToDouble(string.Format(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(130), TotalAmount * (ServiceTax / c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(344))));
            AppShared.ServicetaxAmountIncExc = taxAmount;
            double grossAmount = TotalAmount + taxAmount;
            // Adds one constant or subtracts another, depending on how gross compares with a
            // third, then the int cast drops the fraction; only the stepping branch uses this
            // value.
            double roundedAmount = (int) ((grossAmount > c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(352)) ? (grossAmount + c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(368)) : (grossAmount - c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(360)));
            if (CM_ServiceTaxRoundUp == 0)
            {
                netAmount = TotalAmount + Math.Round(TotalAmount * (ServiceTax / c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(376)), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(384));
            }
            else
            {
                double remainder;
                // A step not above this constant skips the modulo and takes a fixed remainder
                // instead.
                if (CM_ServiceTaxRoundUp > c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(388))
                {
                    remainder = roundedAmount % CM_ServiceTaxRoundUp;
                }
                else
                {
                    remainder = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(392);
                }
                if (remainder != c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(400))
                {
                    // Lifts the amount to the next multiple: 103 with step 5 leaves 3, so 5 - 3 =
                    // 2 is added and net is 105, provided 3 differs from the constant compared
                    // above.
                    remainder = CM_ServiceTaxRoundUp - remainder;
                    netAmount = roundedAmount + remainder;
                }
                else
                {
                    netAmount = roundedAmount + remainder;
                }
            }
            // Round-up is the charge minus total and tax, so it carries the stepping gain. When
            // tax is not above the compared constant, a fixed value is used instead.
            RoundUpAmt = (taxAmount > c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(408)) ? Math.Round(netAmount - (TotalAmount + taxAmount), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(424)) : c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(416);
            AppShared.ServiceTexRoundupAmt = RoundUpAmt = Convert.ToDouble(string.Format(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(130), RoundUpAmt));
            return netAmount;
        }

        /// <summary>
        /// Treats TotalAmount as already including tax. It backs out the pre-tax amount by dividing
        /// by a constant plus ServiceTax scaled by another constant, and rounds with Math.Round. It
        /// writes nothing to AppShared and leaves the round-up untouched.
        /// </summary>
        public static double GetIncludingTaxNetAmount(double TotalAmount, double ServiceTax, out int RT_ISIncludeTax)
        {
            double netAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(300);
            netAmount = Math.Round(TotalAmount / (c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(308) + (ServiceTax / c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(316))), c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(324));
            // GETRateAndServiceTaxAmount compares this flag with a constant to tell which helper
            // produced netAmount.
            RT_ISIncludeTax = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(328);
            return netAmount;
        }

        /// <summary>
        /// Returns the amount to charge and fills tax, display amount and round-up through ref
        /// parameters, mirroring tax and round-up in AppShared. If RT_IsServiceTax is false, or no
        /// channel rule matches, the fare passes through as TotalAmount with constant tax and
        /// round-up.
        /// </summary>
        public static double GETRateAndServiceTaxAmount(double TotalAmount, int RT_BusCategoryID, ref double ServicetaxAmount, ref double disAmount, bool IS_ACBusServiceTax, bool IS_ACBusServiceTaxIncluded, double IS_ACBusServiceTaxPer, bool IS_NonACBusServiceTax, bool IS_NonACBusServiceTaxIncluded, double IS_NonACBusServiceTaxPer, ref double RoundUpAmount, string RT_IsServiceTax, int BTM_BookingTypeID, int CAM_IsOnline, bool CM_IsSTOffline, bool CM_IsSTLogin, bool CM_IsSTAPI, bool CM_IsSTB2C, bool CM_IsSTBranch, int CM_ServiceTaxRoundUp, bool CM_IsSTBankCard, bool CM_IsSTITSPLWallet, bool CM_IsSTRemotePayment, bool CM_IsSTNonAcBranch, bool CM_IsSTNonAcOfflineAgent, bool CM_IsSTNonAcLoginAgent, bool CM_IsSTNonAcBankCard, out int RT_ISIncludeTax)
        {
            double netAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(36);
            RT_ISIncludeTax = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(44);
            // The AppShared fields are reset first, so every return path starts from this call's
            // values rather than an earlier fare's.
            AppShared.ServicetaxAmountIncExc = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(48);
            AppShared.ServiceTexRoundupAmt = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(56);
            if (!AppShared.ConvertToBoolean(RT_IsServiceTax))
            {
                AppShared.ServicetaxAmountIncExc = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(64);
                ServicetaxAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(72);
                netAmount = TotalAmount;
                disAmount = TotalAmount;
                RoundUpAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(80);
                AppShared.ServiceTexRoundupAmt = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(88);
                return netAmount;
            }
            // Each alternative pairs booking type IDs, and where given the online flag and bus
            // category, with one channel switch. Category 0 uses the AC switches; the other
            // category constants use the CM_IsSTNonAc switches, and remote payment accepts either
            // category. A new non-AC switch also has to be added to the check at the non-AC branch
            // below, or that branch skips tax.
            if ((((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(96)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(100))) && ((CAM_IsOnline == 0) && (RT_BusCategoryID == 0) && CM_IsSTOffline))
                || (((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(104)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(108))) && ((CAM_IsOnline == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(112)) && (RT_BusCategoryID == 0) && CM_IsSTLogin))
                || (((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(116)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(120))) && ((CAM_IsOnline == 0) && (RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(124)) && CM_IsSTNonAcOfflineAgent))
                || (((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(128)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(132))) && ((CAM_IsOnline == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(136)) && (RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(140)) && CM_IsSTNonAcLoginAgent))
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(144)) && (CAM_IsOnline == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(148)) && (RT_BusCategoryID == 0) && CM_IsSTAPI)
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(152)) && (CAM_IsOnline == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(156)) && (RT_BusCategoryID == 0) && CM_IsSTB2C)
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(160)) && (((RT_BusCategoryID == 0) || (RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(164))) && CM_IsSTRemotePayment))
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(168)) && (RT_BusCategoryID == 0) && CM_IsSTBankCard)
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(172)) && (RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(176)) && CM_IsSTNonAcBankCard)
                || ((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(180)) && (RT_BusCategoryID == 0) && CM_IsSTITSPLWallet)
                || (((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(184)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(188)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(192)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(196)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(200)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(204)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(208)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(212))) && ((RT_BusCategoryID == 0) && CM_IsSTBranch))
                || (((BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(216)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(220)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(224)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(228)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(232)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(236)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(240)) || (BTM_BookingTypeID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(244))) && ((RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(248)) && CM_IsSTNonAcBranch)))
            {
                // Category 0 is taxed only when IS_ACBusServiceTax is set; otherwise netAmount
                // keeps its starting constant, which the text check below then tests.
                if ((RT_BusCategoryID == 0) && IS_ACBusServiceTax)
                {
                    if (IS_ACBusServiceTaxIncluded)
                    {
                        netAmount = GetIncludingTaxNetAmount(TotalAmount, IS_ACBusServiceTaxPer, out RT_ISIncludeTax);
                    }
                    else
                    {
                        netAmount = GetExcludingTaxNetAmount(TotalAmount, IS_ACBusServiceTaxPer, ref RoundUpAmount, CM_ServiceTaxRoundUp, out RT_ISIncludeTax);
                    }
                }
                else if (RT_BusCategoryID == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(252))
                {
                    // Needs the non-AC tax switch plus any one non-AC channel switch, because the
                    // outer condition has already matched the channel.
                    if (IS_NonACBusServiceTax && (CM_IsSTNonAcBranch || (CM_IsSTNonAcOfflineAgent || (CM_IsSTNonAcLoginAgent || CM_IsSTNonAcBankCard))))
                    {
                        if (IS_NonACBusServiceTaxIncluded)
                        {
                            netAmount = GetIncludingTaxNetAmount(TotalAmount, IS_NonACBusServiceTaxPer, out RT_ISIncludeTax);
                        }
                        else
                        {
                            netAmount = GetExcludingTaxNetAmount(TotalAmount, IS_NonACBusServiceTaxPer, ref RoundUpAmount, CM_ServiceTaxRoundUp, out RT_ISIncludeTax);
                        }
                    }
                }
                // Compares netAmount's text with a fixed string. A match counts as no tax
                // computed, so tax is reset and the fare passes through unchanged.
                if (netAmount.ToString() != c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(127))
                {
                    // For an inclusive result, tax is the distance between net and total, taken
                    // either way round so it is not negative: total 105 and net 100 give 5.
                    if (RT_ISIncludeTax == c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(256))
                    {
                        ServicetaxAmount = ((netAmount > TotalAmount) ? (netAmount - TotalAmount) : (TotalAmount - netAmount));
                        AppShared.ServicetaxAmountIncExc = ServicetaxAmount;
                    }
                    else
                    {
                        // For an exclusive result, tax is the figure the helper left in AppShared
                        // plus the round-up, so the stepping gain counts as tax: 5 plus 0.5 gives
                        // 5.5.
                        ServicetaxAmount = AppShared.ServicetaxAmountIncExc + RoundUpAmount;
                    }
                }
                else
                {
                    ServicetaxAmount = AppShared.ServicetaxAmountIncExc = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(260);
                    netAmount = TotalAmount;
                }
                // The round-up is published only when tax differs from the constant; otherwise
                // both copies are set to a constant.
                if (ServicetaxAmount != c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(268))
                {
                    AppShared.ServiceTexRoundupAmt = RoundUpAmount;
                }
                else
                {
                    AppShared.ServiceTexRoundupAmt = RoundUpAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(276);
                }
                // disAmount is the larger of the charge and the fare. The exclusive path lifts it
                // above TotalAmount, and the inclusive path leaves it at TotalAmount.
                if (netAmount > TotalAmount)
                {
                    disAmount = netAmount;
                }
                else
                {
                    disAmount = TotalAmount;
                }
                return netAmount;
            }
            // No channel rule matched, so the outputs return to pass-through values; AppShared
            // keeps the values set at the start.
            ServicetaxAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(284);
            netAmount = TotalAmount;
            disAmount = TotalAmount;
            RoundUpAmount = c4c472a5c518edaee2572c5a977de17ac.c3623ddfc0ba43f8f112b2365bd39d178(292);
            return netAmount;
        }
    }

    public static class ITSGeneral
    {
        /// <summary>Arrangement of the route time whose colours the chart applies (ITSBooking.ApplyColorCode.cs).</summary>
        public static int MainArragementID;
        /// <summary>The chart view, as an AppShared.ChartType value.</summary>
        public static int ChartView;

        /// <summary>
        /// Resolves the local host name and returns one address from its list, indexed back from
        /// the end by a constant. Which address that is depends on the order DNS returns them, and
        /// an empty list makes the access throw.
        /// </summary>
        public static string GetIP()
        {
            string hostName = Dns.GetHostName();
            IPHostEntry hostEntry = Dns.GetHostEntry(hostName);
            IPAddress[] addressList = hostEntry.AddressList;
            return addressList[addressList.Length - c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(0)].ToString();
        }

        /// <summary>
        /// Extension that parses a colour string. It returns Color.Black when AppShared.SafeString
        /// of the input is empty, or when ColorConverter rejects the text, in which case the
        /// exception is logged.
        /// </summary>
        public static Color Hexa_ColorCode(this string HexaColorCode)
        {
            ColorConverter converter = new ColorConverter();
            Color color = Color.Black;
            try
            {
                if (AppShared.SafeString(HexaColorCode) != "")
                {
                    // Every copy of the prefix is removed and one copy is put back at the front,
                    // so input with or without it parses the same.
                    HexaColorCode = HexaColorCode.Replace(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(1), "");
                    color = (Color) converter.ConvertFromString(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(1) + HexaColorCode);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(4) + ex.ToString());
            }
            return color;
        }

        /// <summary>
        /// Collects controls at any depth whose runtime type is exactly type, so subclasses are
        /// excluded. Each child's matches come first, then the matching direct children. The query
        /// is deferred, so control.Controls is read when the result is enumerated.
        /// </summary>
        public static IEnumerable<Control> GetAll(Control control, Type type)
        {
            IEnumerable<Control> controls = control.Controls.Cast<Control>();
            return controls.SelectMany(child => GetAll(child, type)).Concat(controls).Where(child => child.GetType() == type);
        }

        /// <summary>
        /// Picks one prefix when PrevAmt is larger and another otherwise, then appends the positive
        /// difference in a fixed format. PrevAmt 500 and CurrAmt 450 give the first prefix and 50;
        /// equal amounts take the second prefix with 0.
        /// </summary>
        public static string MsgDragDrop(double PrevAmt, double CurrAmt)
        {
            string message = "";
            if (PrevAmt > CurrAmt)
            {
                double difference = PrevAmt - CurrAmt;
                message = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(37) + difference.ToString(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62));
            }
            else
            {
                double difference = CurrAmt - PrevAmt;
                message = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(71) + difference.ToString(c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(62));
            }
            return message;
        }

        /// <summary>
        /// For a top-level form, Cursor.Position and form.Bounds are both screen coordinates, so
        /// the check works before the point is converted to client coordinates.
        /// </summary>
        public static Control FindControlAtCursor(Form form)
        {
            Point position = Cursor.Position;
            if (form.Bounds.Contains(position))
            {
                return FindControlAtPoint(form, form.PointToClient(Cursor.Position));
            }
            return null;
        }

        /// <summary>
        /// Hit-tests recursively: the first visible child in Controls order that contains pos wins,
        /// and pos is shifted into that child's coordinates before descending. A child at Left 10,
        /// Top 5 hit at (50, 40) is searched at (40, 35). Returns the deepest hit, or null.
        /// </summary>
        public static Control FindControlAtPoint(Control container, Point pos)
        {
            foreach (Control child in container.Controls)
            {
                // Invisible children are passed over even when they cover the point.
                if (child.Visible && child.Bounds.Contains(pos))
                {
                    Control found = FindControlAtPoint(child, new Point(pos.X - child.Left, pos.Y - child.Top));
                    return found ?? child;
                }
            }
            return null;
        }

        /// <summary>
        /// Extracts a zip into baseFolder, creating it and any entry folders as needed. Entries
        /// whose joined path resolves outside baseFolder are skipped. Any exception ends the work
        /// with no log, and files already written stay on disk.
        /// </summary>
        public static void ExpandFolder(string zipFile, string baseFolder)
        {
            try
            {
                if (!Directory.Exists(baseFolder))
                {
                    Directory.CreateDirectory(baseFolder);
                }
                FileStream zipStream = File.OpenRead(zipFile);
                ZipInputStream zipInput = new ZipInputStream(zipStream);
                for (ZipEntry entry = zipInput.GetNextEntry(); entry != null; entry = zipInput.GetNextEntry())
                {
                    string entryPath = baseFolder + c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(104) + entry.Name;
                    if (!IsInsideFolder(baseFolder, entryPath))
                    {
                        continue;
                    }
                    if (entry.IsDirectory)
                    {
                        Directory.CreateDirectory(entryPath);
                    }
                    else if (entry.IsFile)
                    {
                        // The archive may list no folder entry for this file, so its parent folder
                        // is created here.
                        if (!Directory.Exists(Path.GetDirectoryName(entryPath)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(entryPath));
                        }
                        FileStream output = File.Create(entryPath);
                        // The buffer holds the whole entry at its declared size. Reads and writes
                        // use offsets derived from chunk and capped at entry.Size, and the loop
                        // ends once Read returns a count at or below the threshold.
                        byte[] buffer = new byte[entry.Size];
                        int chunk = c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(4);
                        while (true)
                        {
                            int bytesRead = zipInput.Read(buffer, (int) Math.Min(entry.Size, (long) (chunk * c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(12))), (int) Math.Min(entry.Size - (int) Math.Min(entry.Size, (long) (chunk * c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(16))), (long) c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(20)));
                            if (bytesRead <= c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(24))
                            {
                                break;
                            }
                            output.Write(buffer, (int) Math.Min(entry.Size, (long) (chunk * c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(28))), bytesRead);
                            chunk += c4c472a5c518edaee2572c5a977de17ac.c25e96d6b1a2eea348b396ebed9c5bb15(32);
                        }
                        output.Close();
                    }
                }
                zipInput.Close();
                zipStream.Close();
            }
            catch
            {
            }
        }

        /// <summary>
        /// Resolves both paths with Path.GetFullPath, which removes . and .., and compares them
        /// case-insensitively. The trailing separator keeps C:\output\x from passing for C:\out,
        /// and the folder itself counts as inside. C:\out\..\x resolves to C:\x and is rejected. An
        /// empty base means the current directory.
        /// </summary>
        private static bool IsInsideFolder(string baseFolder, string path)
        {
            string root = Path.GetFullPath(string.IsNullOrEmpty(baseFolder) ? "." : baseFolder);
            if (!root.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                root += Path.DirectorySeparatorChar;
            }
            string fullPath = Path.GetFullPath(path);
            if (!fullPath.EndsWith(Path.DirectorySeparatorChar.ToString()) && string.Equals(fullPath + Path.DirectorySeparatorChar, root, StringComparison.OrdinalIgnoreCase))
            {
                return true;
            }
            return fullPath.StartsWith(root, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Rewrites the three AppShared domain addresses to start with the secure or the plain
        /// scheme, as IS_SSL chooses.
        /// </summary>
        public static void DomainSSL(bool IS_SSL)
        {
            string secureScheme = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(107);
            string plainScheme = c6e6a5cdd1d5ade6d899854c48e6b0d6b.c7047b0bb41c4073519622d543cb0cb23(118);
            // The scheme texts are hidden values: when they read as empty, Replace would throw, and
            // the addresses are left as they are.
            bool schemesKnown = secureScheme != "" && plainScheme != "";
            if (schemesKnown) AppShared.DomainName = AppShared.DomainName.Replace(secureScheme, "").Replace(plainScheme, "");
            // Stripping both schemes before prepending lets repeated calls switch scheme instead
            // of stacking prefixes.
            AppShared.DomainName = (IS_SSL ? secureScheme : plainScheme) + AppShared.DomainName;
            if (schemesKnown) AppShared.DomainName_SMS = AppShared.DomainName_SMS.Replace(secureScheme, "").Replace(plainScheme, "");
            AppShared.DomainName_SMS = (IS_SSL ? secureScheme : plainScheme) + AppShared.DomainName_SMS;
            if (schemesKnown) AppShared.DomainName_Email = AppShared.DomainName_Email.Replace(secureScheme, "").Replace(plainScheme, "");
            AppShared.DomainName_Email = (IS_SSL ? secureScheme : plainScheme) + AppShared.DomainName_Email;
        }
    }
}
