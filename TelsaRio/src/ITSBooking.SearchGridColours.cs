/*
 * Colours the booking search grid row by row from each row's cell values, then repaints it. Rows
 * whose "bHold" cell converts to true get one fixed hex background across the seat columns, plus a
 * balance/sold sub-style. All other rows get one of three balance/sold tiers, then an optional
 * blend colour from company settings. Rows whose "cUsername" contains strKKIDstart always end with
 * a red background and white text on that cell, whether held or not. Any exception is logged
 * rather than thrown, so the grid may be left only partly styled.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using Newtonsoft.Json;
using ICSharpCode.SharpZipLib.Zip;
using TelsaRio.DataBase;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Grid field of the form; inside AppRGBBookGridCompute the parameter of the same name
        /// hides it, so only "this.dgvSearchResult" reaches this field there.
        /// </summary>
        private DataGridView dgvSearchResult;
        /// <summary>
        /// Only writes cell Style colours on the grid passed in; cells a branch does not touch keep
        /// whatever style they already had from earlier calls.
        /// </summary>
        private void AppRGBBookGridCompute(ref DataGridView dgvSearchResult)
        {
            // Every cell lookup is by column name, so a missing column throws here and ends the
            // loop early, skipping the Refresh at the end.
            try
            {
                foreach (DataGridViewRow theRow in dgvSearchResult.Rows)
                {
                    bool HasHold = AppShared.ConvertToBoolean(theRow.Cells["bHold"].Value);
                    bool HasKKID = AppShared.SafeString(theRow.Cells["cUsername"].Value).Contains(strKKIDstart);
                    // Rows that are not held take this branch and reach "continue", so the
                    // held-row styling below runs only for held rows.
                    if (!HasHold)
                    {
                        theRow.Cells["nTotalSeat"].Style.BackColor = this.dgvSearchResult.BackgroundColor;
                        theRow.Cells["nTotalSeat"].Style.ForeColor = Color.Maroon;

                        // Tier one needs both a balance above ColShowhalfBalval and sold above
                        // ColFullsoldSeat; it is tested first, so it wins over tier two when both
                        // could match.
                        if (AppShared.ConvertToInt32(theRow.Cells["nBalance"].Value) > ColShowhalfBalval && AppShared.ConvertToInt32(theRow.Cells["nSold"].Value) > ColFullsoldSeat)
                        {
                            theRow.Cells["cSeatNo"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FFBFCD");
                            // The username cell follows the tier colour unless it contains
                            // strKKIDstart, in which case it is forced red with white text.
                            if (!HasKKID)
                            {
                                theRow.Cells["cUsername"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FFBFCD");
                            }
                            else
                            {
                                theRow.Cells["cUsername"].Style.BackColor = Color.Red;
                            }
                            theRow.Cells["nBalance"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FFBFCD");
                            theRow.Cells["nSold"].Style.BackColor = Color.Maroon;
                            theRow.Cells["cSeatNo"].Style.ForeColor = Color.Black;
                            if (!HasKKID)
                            {
                                theRow.Cells["cUsername"].Style.ForeColor = Color.Black;
                            }
                            else
                            {
                                theRow.Cells["cUsername"].Style.ForeColor = Color.White;
                            }
                            theRow.Cells["nBalance"].Style.ForeColor = Color.Black;
                            theRow.Cells["nSold"].Style.ForeColor = Color.White;
                        }
                        else if (AppShared.ConvertToInt32(theRow.Cells["nBalance"].Value) > ColShowhalfBalval1 && AppShared.ConvertToInt32(theRow.Cells["nSold"].Value) == 0)
                        {
                            theRow.Cells["cSeatNo"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FB6736");
                            if (!HasKKID)
                            {
                                theRow.Cells["cUsername"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FB6736");
                            }
                            else
                            {
                                theRow.Cells["cUsername"].Style.BackColor = Color.Red;
                            }
                            theRow.Cells["nSold"].Style.BackColor = ITSGeneral.Hexa_ColorCode("FB6736");
                            theRow.Cells["nBalance"].Style.BackColor = dgvSearchResult.BackgroundColor;
                            theRow.Cells["cSeatNo"].Style.ForeColor = Color.Black;
                            if (!HasKKID)
                            {
                                theRow.Cells["cUsername"].Style.ForeColor = Color.Black;
                            }
                            else
                            {
                                theRow.Cells["cUsername"].Style.ForeColor = Color.White;
                            }
                            theRow.Cells["nBalance"].Style.ForeColor = Color.Black;
                            theRow.Cells["nSold"].Style.ForeColor = Color.White;
                        }
                        else if (AppShared.ConvertToInt32(theRow.Cells["nBalance"].Value) == 0)
                        {
                            theRow.Cells["nBalance"].Style.BackColor = ITSGeneral.Hexa_ColorCode("1F85DE");
                            theRow.Cells["nBalance"].Style.ForeColor = Color.Blue;
                            theRow.Cells["nSold"].Style.ForeColor = Color.White;
                        }
                        // When this company setting is on, it runs after the tiers and overwrites
                        // the username, balance and sold backgrounds with one blended colour.
                        if (ITSCompanySetting.OS_IsMultiViewColorSet)
                        {
                            // The blend weight scales balance by ColShowhalfBalval2 over the
                            // vehicle's total seats; for example, balance 10 and total 40 with a
                            // multiplier of 100 gives 25.
                            float BalanceSeatPercentage1 = (float)(AppShared.ConvertToDouble(theRow.Cells["nBalance"].Value) * ColShowhalfBalval2 / AppShared.ConvertToDouble(theRow.Cells["nveh_TotalSeat"].Value));
                            // Floating-point 0/0 yields NaN, which is replaced by
                            // ColShowhalfBalval3; a zero total with a nonzero balance gives
                            // infinity instead and is passed on unchanged.
                            if (float.IsNaN(BalanceSeatPercentage1))
                            {
                                BalanceSeatPercentage1 = ColShowhalfBalval3;
                            }
                            Color theColor = AppShared.MixTowColor(Color.White, ITSGeneral.Hexa_ColorCode(ITSCompanySetting.OS_MultiViewColorCode), BalanceSeatPercentage1);
                            theRow.Cells["cUsername"].Style.BackColor = theColor;
                            theRow.Cells["nBalance"].Style.BackColor = theColor;
                            theRow.Cells["nSold"].Style.BackColor = theColor;
                            theRow.Cells["nSold"].Style.ForeColor = Color.Black;
                        }
                        // Applied last so the red username marker overrides both the tier colour
                        // and the blend colour set above.
                        if (HasKKID)
                        {
                            theRow.Cells["cUsername"].Style.BackColor = Color.Red;
                        }
                        if (HasKKID)
                        {
                            theRow.Cells["cUsername"].Style.ForeColor = Color.White;
                        }
                        continue;
                    }
                    // Held rows share one fixed background across the seat-total, seat,
                    // passageway, username and vehicle-total columns; the blend setting is never
                    // applied to them.
                    theRow.Cells["nTotalSeat"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                    theRow.Cells["cSeatNo"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                    theRow.Cells["cPassageWay"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                    if (!HasKKID)
                    {
                        theRow.Cells["cUsername"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                    }
                    else
                    {
                        theRow.Cells["cUsername"].Style.BackColor = Color.Red;
                    }
                    theRow.Cells["nveh_TotalSeat"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                    // Same order of tests as the foreground block below: zero balance first, then
                    // zero sold, then everything else, so a row with both at zero is treated as
                    // zero balance.
                    if (AppShared.ConvertToInt32(theRow.Cells["nBalance"].Value) == 0)
                    {
                        theRow.Cells["nBalance"].Style.BackColor = ITSGeneral.Hexa_ColorCode("1F85DE");
                        theRow.Cells["nSold"].Style.BackColor = Color.Maroon;
                        theRow.Cells["nSold"].Style.ForeColor = Color.White;
                    }
                    else if (AppShared.ConvertToInt32(theRow.Cells["nSold"].Value) == 0)
                    {
                        theRow.Cells["nSold"].Style.BackColor = Color.Maroon;
                        theRow.Cells["nBalance"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                        theRow.Cells["nBalance"].Style.ForeColor = Color.Black;
                    }
                    else
                    {
                        theRow.Cells["nBalance"].Style.BackColor = ITSGeneral.Hexa_ColorCode("AE4000");
                        theRow.Cells["nSold"].Style.BackColor = Color.Maroon;
                    }
                    // Foreground colours are set in a second pass that mirrors the background
                    // branches, keeping text readable on the backgrounds chosen above.
                    theRow.Cells["nTotalSeat"].Style.ForeColor = Color.Black;
                    theRow.Cells["cSeatNo"].Style.ForeColor = Color.Black;
                    theRow.Cells["cPassageWay"].Style.ForeColor = Color.Black;
                    if (!HasKKID)
                    {
                        theRow.Cells["cUsername"].Style.ForeColor = Color.Black;
                    }
                    else
                    {
                        theRow.Cells["cUsername"].Style.ForeColor = Color.White;
                    }
                    theRow.Cells["nveh_TotalSeat"].Style.ForeColor = Color.Black;
                    // Must repeat the balance/sold test of the background block; changing one
                    // without the other pairs text and background colours from different cases.
                    if (AppShared.ConvertToInt32(theRow.Cells["nBalance"].Value) == 0)
                    {
                        theRow.Cells["nBalance"].Style.ForeColor = Color.Blue;
                    }
                    else if (AppShared.ConvertToInt32(theRow.Cells["nSold"].Value) == 0)
                    {
                        theRow.Cells["nSold"].Style.ForeColor = Color.White;
                    }
                    else
                    {
                        theRow.Cells["nBalance"].Style.ForeColor = Color.Black;
                        theRow.Cells["nSold"].Style.ForeColor = Color.White;
                    }
                }
                // Repaints the grid so the new cell styles show at once.
                dgvSearchResult.Refresh();
            }
            catch (Exception ex)
            {
                // The full exception text is logged, tagged with the method name; nothing is
                // rethrown, so callers cannot tell the styling stopped early.
                AppShared.SetErrorLog("AppRGBBookGridCompute.Err:" + ex.ToString());
            }
        }
    }
}
