/*
 * Prices one seat button on the booking form and returns the fare, rate and tax together as one
 * text line. A base fare is chosen first. When SyteVel.OS_IsSeatWiseFare is true it comes from the
 * button's Name. Otherwise it is the first non-zero amount box, in an order set by matching
 * seat-type Tags, less a paired half-rate field depending on whether the seat is the first
 * selected one. A per-seat fare table, when loaded and enabled, then replaces that base.
 * ITSGSTCalc.GETRateAndServiceTaxAmount is called with settings picked by company and bank, and
 * SyteVel.RT_ISIncludeTax receives the flag it returns.
 */
using System;
using System.Data;
using System.Web;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO.Ports;
using Microsoft.VisualBasic;
using System.Diagnostics.CodeAnalysis;
using CrystalDecisions.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using CrystalDecisions.Shared;


using System.Drawing.Imaging;
using System.Management;
using TelsaRio.DataBase;
using System.Linq.Expressions;
using Newtonsoft.Json;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

        /// <summary>
        /// sender is the seat button being priced. Its Name picks the amount box in seat-wise mode,
        /// or is matched against seat-type Tags otherwise. Its Text is the seat number, which is
        /// compared with the first selected seat and looked up in the per-seat fare table.
        /// ServiceTaxAmt ends with whatever the tax calculation leaves in it. The return value is a
        /// composite string rather than a bare number, so a caller needing the fare has to take the
        /// part before the first comma.
        /// </summary>
        private string GetTotal_SeatFareAmt(Button sender, out string RateYN,out double ServiceTaxAmt)
        {
            // RetValue carries the fare as text through every stage below, and each stage either
            // overwrites it or parses it back to a number. If the button matches no branch, or
            // every amount box a branch tries is zero, it keeps its empty starting value until it
            // is parsed into SeatRateP before tax is worked out.
            string RetValue = "";
            Button _btnSeat = sender;
            string strRateYN="";
            // dRate holds the numeric rate last set by a fare branch and is then passed by ref to
            // the tax calculation. The Rate figure in the returned text is therefore whatever that
            // call leaves in it, and it need not equal the fare figure at the front of the string.
            double dRate = 0;
            double dRoundUpAmount = 0;
            RetValue = "";
            int _RT_ISIncludeTax = 0;
            RetValue = "";
            string _SeatText = "";
            try
            {
                // Array.FindAll keeps every entry that is not the empty string, and [0] takes the
                // first one, so _SeatText is the first selected seat in array order; a null entry
                // also passes the filter. With no such entry, [0] on the empty result throws
                // IndexOutOfRangeException, and a null array makes FindAll throw
                // ArgumentNullException. The catch turns both into an empty _SeatText, which then
                // equals the text of no button whose text is non-empty.
                _SeatText = Array.FindAll(SelectedSeatNoButtonName, s => s != "")[0];
            }
            catch
            {
                _SeatText ="";
            }

            // SeatRateP is the numeric base fare handed to the tax calculation. It is parsed from
            // RetValue only after both the Tag-based stage and the per-seat table stage have run.
            double SeatRateP;
            SeatRateP=0;
            // When the seat-wise flag converts to true, the fare is picked purely from the
            // button's Name, checked against six literal names that are each tied to one amount
            // box. No half-rate field is subtracted at this stage. A name outside the six leaves
            // RetValue empty, since this chain has no final else.
            if (AppShared.ConvertToBoolean(SyteVel.OS_IsSeatWiseFare))
            {
                if (_btnSeat.Name == "SeatPType1")
                {
                    // A zero amount here is reported as "0" instead of falling back to another
                    // box. The Tag-matched branches further down behave differently: there a zero
                    // box simply passes the choice to the next box in line.
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
                else if (_btnSeat.Name == "SeatPType2")
                {
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
                else if (_btnSeat.Name == "SeatPType3")
                {
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
                else if (_btnSeat.Name == "Split_SeatPType1")
                {
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
                else if (_btnSeat.Name == "Split_SeatPType2")
                {
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
                else if (_btnSeat.Name == "Split_SeatPType3")
                {
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text);
                        RetValue = dRate.ToString();
                    }
                    else
                        RetValue = "0";
                }
            }
            else
            {
                    // In this mode the clicked button is recognised by comparing its Name with the
                    // Tag of each seat-type button, so the matching seat-type button's Tag must
                    // hold that button's name. The first Tag that matches wins and later ones are
                    // not checked. When none match, this chain leaves RetValue as it was.
                    string nameBtn = _btnSeat.Name.ToString();
                // Inside each Tag branch the boxes are tried in a fixed order and the first
                // non-zero one sets the fare, so an empty box for this type falls through to
                // another type's price. Each box is paired with its own half-rate field: PType1
                // with STaxHalfAmt, PType2 with SeatTypeSHalfRate, PType3 with SeatTypeVHalfRate,
                // and the Split boxes with the matching Seat_Spit fields. In this PType1 branch
                // the field is subtracted only for the first selected seat. Example: box 1000 and
                // STaxHalfAmt 50 give 950 for the first selected seat and 1000 for the rest.
                if (AppShared.SafeString(PType1Seat.Tag) == nameBtn)
                        {
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt :0);
                        RetValue = dRate.ToString();
                            }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        // PType3 is tried before PType2. So when the PType1 box is zero, a PType1
                        // seat takes the PType3 fare less SeatTypeVHalfRate, even if a PType2 fare
                        // is also set.
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }
                else if (AppShared.SafeString(PType3Seat.Tag) == nameBtn)
                        {
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }
                else if (AppShared.SafeString(PType2Seat.Tag) == nameBtn)
                        {
                    if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }
                else if (AppShared.SafeString(Split_PType1Seat.Tag) == nameBtn)
                        {
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }
                else if (AppShared.SafeString(Split_PType3Seat.Tag) == nameBtn)
                        {
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }
                else if (AppShared.SafeString(Split_PType2Seat.Tag) == nameBtn)
                        {
                    // This branch tries five boxes in the order Split 2, Split 1, PType1, PType3,
                    // PType2.
                    if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                    {
                        dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                        }

            // This second chain still belongs to the non-seat-wise mode and runs right after the
            // first. Instead of the clicked button's Name, it compares each Tag with its own
            // button's name. So whenever one of these Tags holds its own name and a box it tries
            // is non-zero, the fare chosen above is overwritten. Checks run in the order PType3,
            // PType2, Split_PType1, Split_PType3, Split_PType2, and only the first match applies.
            // PType1Seat has no entry here.
            if (AppShared.SafeString(PType3Seat.Tag) == "PType3Seat")
            {
                // Unlike the PType3 branch of the first chain, this one tries the Split boxes 3,
                // 2, 1 before falling back to PType1 and PType2, while keeping the not-first-seat
                // subtraction. Example: PType3 zero and Split_Txt_Amount_PType3 700 give 700 to
                // the first selected seat and 700 less Seat_SpitTypeVHalfRate to the others.
                if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? SeatTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? STaxHalfAmt : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? SeatTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
            }
            else if (AppShared.SafeString(PType2Seat.Tag) == "PType2Seat")
            {
                if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? SeatTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? STaxHalfAmt : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? SeatTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText != _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
            }
            else if (AppShared.SafeString(Split_PType1Seat.Tag) == "Split_PType1Seat")
            {
                if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
            }
            else if (AppShared.SafeString(Split_PType3Seat.Tag) == "Split_PType3Seat")
            {
                if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
            }
            else if (AppShared.SafeString(Split_PType2Seat.Tag) == "Split_PType2Seat")
            {
                if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.Split_Txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType1.Text) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType3.Text) - (_SeatText == _btnSeat.Text ? SeatTypeVHalfRate : 0);
                    RetValue = dRate.ToString();
                }
                else if (AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) != 0)
                {
                    dRate = AppShared.ConvertToDouble(this.txt_Amount_PType2.Text) - (_SeatText == _btnSeat.Text ? SeatTypeSHalfRate : 0);
                    RetValue = dRate.ToString();
                }
            }
                    }

            // This stage runs after either mode. When ITSDatabase.dtSeatWiseFare holds rows and
            // AppShared.IS_ApplySeatRate is true, the SM_Amount of the row whose SM_SeatNo equals
            // the button text replaces whatever fare was chosen above. The shared table is copied
            // before its RowFilter is set, so the shared DefaultView is left alone, and ToTable
            // turns the filtered view into a standalone table. A seat with no row keeps the fare
            // from the earlier stage.
            if (ITSDatabase.dtSeatWiseFare != null && ITSDatabase.dtSeatWiseFare.Rows.Count > 0 && AppShared.IS_ApplySeatRate)
                    {
                DataTable dtSeatWiseFareTemp = ITSDatabase.dtSeatWiseFare.Copy();
                dtSeatWiseFareTemp.DefaultView.RowFilter = "SM_SeatNo = '" + _btnSeat.Text + "' ";
                dtSeatWiseFareTemp = dtSeatWiseFareTemp.DefaultView.ToTable();
                if (dtSeatWiseFareTemp.Rows.Count > 0)
                        {
                    // Only the first matching row is read, so any further rows for the same seat
                    // number have no effect.
                    dRate = AppShared.ConvertToDouble(dtSeatWiseFareTemp.Rows[0]["SM_Amount"]);

                    RetValue = dRate.ToString();
                    // The half-rate deduction is then reapplied to the table amount, even in
                    // seat-wise mode. Each Tag is checked against its own button's name in the
                    // order PType3, PType2, Split_PType1, Split_PType3, Split_PType2, PType1. The
                    // first match picks the half-rate field, with the same first-seat or
                    // not-first-seat rule used for that type above. Example: SM_Amount 900,
                    // PType3Seat.Tag equal to its own name and SeatTypeVHalfRate 45 give 855 for
                    // any seat but the first. If no Tag holds its own name, the table amount
                    // stands.
                    if (AppShared.SafeString(PType3Seat.Tag) == "PType3Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText != _btnSeat.Text ? SeatTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.SafeString(PType2Seat.Tag) == "PType2Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText != _btnSeat.Text ? SeatTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.SafeString(Split_PType1Seat.Tag) == "Split_PType1Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.SafeString(Split_PType3Seat.Tag) == "Split_PType3Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeVHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.SafeString(Split_PType2Seat.Tag) == "Split_PType2Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText == _btnSeat.Text ? Seat_SpitTypeSHalfRate : 0);
                        RetValue = dRate.ToString();
                    }
                    else if (AppShared.SafeString(PType1Seat.Tag) == "PType1Seat")
                        {
                        dRate = AppShared.ConvertToDouble(RetValue) - (_SeatText == _btnSeat.Text ? STaxHalfAmt : 0);
                        RetValue = dRate.ToString();
                    }

                }
            }
            // The fare text is parsed back into the pre-tax base here, once every fare stage is
            // done.
            SeatRateP = AppShared.ConvertToDouble(RetValue);
            // ServiceTaxAmt is an out parameter, and C# requires it to be assigned before it can
            // be passed by ref to the tax calculation. Zero is what it keeps if that call leaves
            // it untouched.
            ServiceTaxAmt = 0;


            #region "Service Tax"
                // For a session whose company equals AppShared.TITSCompanyID, the settings come
                // from the preloaded ITS_ServiceTax values. Only the AC and non-AC percentage
                // arguments change with AppShared.Company_Bank: each of the three bank codes
                // checked here has its own pair of fields, and any other bank uses
                // IS_ACBusServiceTaxPer and IS_NonACBusServiceTaxPer. Every other argument is
                // identical across the four calls, including the constant 1 after the booking
                // type.
                if (AppShared.Company_Id_Session == AppShared.TITSCompanyID)
                {
                    if (AppShared.Company_Bank == "SBI")
                    {
                    // SeatRateP goes in by value, while dRate, ServiceTaxAmt and dRoundUpAmount go
                    // by ref, so the figures reported at the end are those this call leaves
                    // behind. ddlAcNonAc.Tag and lblUserName.Tag are dereferenced with ToString,
                    // so both must be set before this method runs; otherwise a
                    // NullReferenceException is thrown before the calculation starts.
                    double returnValue = ITSGSTCalc.GETRateAndServiceTaxAmount(SeatRateP, AppShared.ConvertToInt32(ddlAcNonAc.Tag.ToString()), ref dRate, ref ServiceTaxAmt, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACPackageServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACPackageServiceTax, ref dRoundUpAmount, lblUserName.Tag.ToString(), AppShared.ConvertToInt32( cmbBookingType.SelectedValue), 1, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out _RT_ISIncludeTax);
                    // The include-tax flag is written to the shared SyteVel after every
                    // call. It therefore always reflects the last seat priced.
                    SyteVel.RT_ISIncludeTax = _RT_ISIncludeTax;
                }
                    else if (AppShared.Company_Bank == "HDFC")
                    {
                    ITSGSTCalc.GETRateAndServiceTaxAmount(SeatRateP, AppShared.ConvertToInt32(ddlAcNonAc.Tag.ToString()), ref dRate, ref ServiceTaxAmt, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOwnScheduleServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOwnScheduleServiceTax, ref dRoundUpAmount, lblUserName.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), 1, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out _RT_ISIncludeTax);
                    SyteVel.RT_ISIncludeTax = _RT_ISIncludeTax;
                }
                    else if (AppShared.Company_Bank == "ITS")
                    {
                    double tax =  ITSGSTCalc.GETRateAndServiceTaxAmount(SeatRateP, AppShared.ConvertToInt32(ddlAcNonAc.Tag.ToString()), ref dRate, ref ServiceTaxAmt, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.CM_ACOtherOwnScheduleServiceTax, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.CM_NonACOtherOwnScheduleServiceTax, ref dRoundUpAmount, lblUserName.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), 1, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out _RT_ISIncludeTax);
                    SyteVel.RT_ISIncludeTax = _RT_ISIncludeTax;
                }
                    else
                    {
                    // The fallback pair is used for any bank value that is not one of the three
                    // codes above, including an empty or null one.
                    double tax = ITSGSTCalc.GETRateAndServiceTaxAmount(SeatRateP, AppShared.ConvertToInt32(ddlAcNonAc.Tag.ToString()), ref dRate,ref ServiceTaxAmt, ITS_ServiceTax.IS_ACBusServiceTax, ITS_ServiceTax.IS_ACBusServiceTaxIncluded, ITS_ServiceTax.IS_ACBusServiceTaxPer, ITS_ServiceTax.IS_NonACBusServiceTax, ITS_ServiceTax.IS_NonACBusServiceTaxIncluded, ITS_ServiceTax.IS_NonACBusServiceTaxPer, ref dRoundUpAmount, lblUserName.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue),1, ITS_ServiceTax.CM_ISSTOffline, ITS_ServiceTax.CM_IsSTLogin, ITS_ServiceTax.CM_IsSTAPI, ITS_ServiceTax.CM_IsSTB2C, ITS_ServiceTax.CM_IsSTBranch, ITS_ServiceTax.CM_ServiceTaxRoundUp, ITS_ServiceTax.CM_IsSTBankCard, ITS_ServiceTax.CM_IsSTITSPLWallet, ITS_ServiceTax.CM_IsSTRemotePayment, ITS_ServiceTax.CM_IsSTNonAcBranch, ITS_ServiceTax.CM_IsSTNonAcOfflineAgent, ITS_ServiceTax.CM_IsSTNonAcLoginAgent, ITS_ServiceTax.CM_IsSTNonAcBankCard, out _RT_ISIncludeTax);
                    SyteVel.RT_ISIncludeTax = _RT_ISIncludeTax;
                }


                }
                else
                {
                    // Outside that company session, the tax settings are rebuilt from the company
                    // service-tax table rather than taken from ITS_ServiceTax. Every flag starts
                    // false, and both rates and the round-up value start at zero. So when no
                    // matching row is found, the calculation is still called with all of those
                    // false and zero values.
                    bool ACBusServiceTaxCAM_IsOnline, ACBusServiceTaxIncludedCAM_IsOnline, NonACBusServiceTaxCAM_IsOnline, NonACBusServiceTaxIncludedCAM_IsOnline;
                    double ACBusServiceTaxPerCAM_IsOnline, NonACBusServiceTaxPerCAM_IsOnline;
                    int CM_ServiceTaxRoundUp;

                    bool CM_TokenSTOfflineCAM_IsOnline, CM_TokenSTLoginCAM_IsOnline, CM_TokenSTAPICAM_IsOnline, CM_TokenSTB2CCAM_IsOnline,
                        CM_TokenSTBranchCAM_IsOnline, CM_TokenSTBankCardCAM_IsOnline, CM_TokenSTITSPLWalletCAM_IsOnline,
                        CM_TokenSTRemotePaymentCAM_IsOnline, CM_TokenSTNonAcBranchCAM_IsOnline, CM_TokenSTNonAcOfflineAgentCAM_IsOnline,
                        CM_TokenSTNonAcLoginAgentCAM_IsOnline, CM_TokenSTNonAcBankCardCAM_IsOnline;
                    DataTable ds_CompServiceTaxCAM_IsOnline;

                    ACBusServiceTaxCAM_IsOnline = false;
                    ACBusServiceTaxIncludedCAM_IsOnline = false;
                    ACBusServiceTaxPerCAM_IsOnline = 0;
                    NonACBusServiceTaxCAM_IsOnline = false;
                    NonACBusServiceTaxIncludedCAM_IsOnline = false;
                    NonACBusServiceTaxPerCAM_IsOnline = 0;
                    CM_ServiceTaxRoundUp = 0;

                    CM_TokenSTOfflineCAM_IsOnline = false;
                    CM_TokenSTLoginCAM_IsOnline = false;
                    CM_TokenSTAPICAM_IsOnline = false;
                    CM_TokenSTB2CCAM_IsOnline = false;
                    CM_TokenSTBranchCAM_IsOnline = false;
                    CM_TokenSTBankCardCAM_IsOnline = false;
                    CM_TokenSTITSPLWalletCAM_IsOnline = false;
                    CM_TokenSTRemotePaymentCAM_IsOnline = false;
                    CM_TokenSTNonAcBranchCAM_IsOnline = false;
                    CM_TokenSTNonAcOfflineAgentCAM_IsOnline = false;
                    CM_TokenSTNonAcLoginAgentCAM_IsOnline = false;
                    CM_TokenSTNonAcBankCardCAM_IsOnline = false;

                    // Only the first table of ITSDatabase.ds_CompService is used. It is copied so
                    // that setting RowFilter does not disturb the shared table's view, and when
                    // the set holds no tables an empty DataTable is used instead.
                    ds_CompServiceTaxCAM_IsOnline = ITSDatabase.ds_CompService.Tables.Count > 0 ? ITSDatabase.ds_CompService.Tables[0].Copy() : new DataTable();
                    // The filter tests CM_BankName twice, once against a literal gateway name and
                    // once against AppShared.Company_Bank, so a row can match only when
                    // Company_Bank equals that literal exactly. The company ID compared is
                    // AppShared.TITSCompanyID, not the session's company, and it is placed into
                    // the expression without quotes.
                    ds_CompServiceTaxCAM_IsOnline.DefaultView.RowFilter = "CM_BankName = '" + "CCAVENUE" + "' and CM_CompanyID = " + AppShared.TITSCompanyID + " and CM_BankName = '" + AppShared.Company_Bank + "'";
                    ds_CompServiceTaxCAM_IsOnline = ds_CompServiceTaxCAM_IsOnline.DefaultView.ToTable();
                    if (ds_CompServiceTaxCAM_IsOnline.Rows.Count > 0)
                    {
                    // The minutes table named "Table" in ITSDatabase.ds_Minutes4Route is read only
                    // when a company row was found. This path needs that table to have at least
                    // one row, since Rows[0] is read without a count check.
                    DataTable dt_Convert_Minutes_4_PerRoute_Temp = new DataTable(); dt_Convert_Minutes_4_PerRoute_Temp = ITSDatabase.ds_Minutes4Route.Tables["Table"].Copy();

                    // Both minute values come from that first row and are used only in the rate
                    // comparison below.
                    int I_Master_Minutes = AppShared.ConvertToInt32(dt_Convert_Minutes_4_PerRoute_Temp.Rows[0]["dblPublicFromSales_Master_Minutes"]);
                    int I_Route_Minutes = AppShared.ConvertToInt32(dt_Convert_Minutes_4_PerRoute_Temp.Rows[0]["dblPublicFromSales_Route_Minutes"]);

                    // All flags and the round-up value come from the first matching row only, so
                    // further rows for the same bank and company are ignored.
                    ACBusServiceTaxCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_ACBusServiceTax"]);
                    ACBusServiceTaxIncludedCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_ACBusServiceTaxIncluded"]);
                    NonACBusServiceTaxCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_NonACBusServiceTax"]);
                    NonACBusServiceTaxIncludedCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_NonACBusServiceTaxIncluded"]);
                    CM_TokenSTOfflineCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTOffline"]);
                    CM_TokenSTLoginCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTLogin"]);
                    CM_TokenSTAPICAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTAPI"]);
                    CM_TokenSTB2CCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTB2C"]);
                    CM_TokenSTBranchCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTBranch"]);
                    CM_ServiceTaxRoundUp = AppShared.ConvertToInt32(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_ServiceTaxRoundUp"]);
                    CM_TokenSTBankCardCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTBankCard"]);
                    CM_TokenSTITSPLWalletCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTITSPLWallet"]);
                    CM_TokenSTRemotePaymentCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTRemotePayment"]);
                    CM_TokenSTNonAcBranchCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTNonAcBranch"]);
                    CM_TokenSTNonAcOfflineAgentCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTNonAcOfflineAgent"]);
                    CM_TokenSTNonAcLoginAgentCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTNonAcLoginAgent"]);
                    CM_TokenSTNonAcBankCardCAM_IsOnline = AppShared.ConvertToBoolean(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_TokenSTNonAcBankCard"]);

                    // Each percentage argument takes the company row's rate only when
                    // I_Master_Minutes does not exceed I_Route_Minutes. Otherwise the master
                    // minutes figure itself is passed for both the AC and non-AC percentage.
                    // Example: master 30 and route 20 pass 30 twice, while master 20 and route 30
                    // pass CM_ACBusServiceTaxRate and CM_NonACBusServiceTaxRate. Equal values also
                    // take the row's rates.
                    if (I_Master_Minutes > I_Route_Minutes)
                    {
                        ACBusServiceTaxPerCAM_IsOnline = I_Master_Minutes;
                    }
                    else
                    {
                        ACBusServiceTaxPerCAM_IsOnline = AppShared.ConvertToDouble(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_ACBusServiceTaxRate"]);
                    }
                    if (I_Master_Minutes > I_Route_Minutes)
                    {
                        NonACBusServiceTaxPerCAM_IsOnline = I_Master_Minutes;
                    }
                    else
                    {
                        NonACBusServiceTaxPerCAM_IsOnline = AppShared.ConvertToDouble(ds_CompServiceTaxCAM_IsOnline.Rows[0]["CM_NonACBusServiceTaxRate"]);
                    }
                }

                    // This call differs from the company-session calls only in where its settings
                    // come from. Every flag, both rates and the round-up value are locals filled
                    // from the filtered row, or left at their defaults when none matched. The
                    // include-tax flag it returns is stored in SyteVel in the same way.
                    ITSGSTCalc.GETRateAndServiceTaxAmount(SeatRateP, AppShared.ConvertToInt32(ddlAcNonAc.Tag.ToString()), ref dRate, ref ServiceTaxAmt, ACBusServiceTaxCAM_IsOnline, ACBusServiceTaxIncludedCAM_IsOnline, ACBusServiceTaxPerCAM_IsOnline, NonACBusServiceTaxCAM_IsOnline, NonACBusServiceTaxIncludedCAM_IsOnline, NonACBusServiceTaxPerCAM_IsOnline, ref dRoundUpAmount, lblUserName.Tag.ToString(), AppShared.ConvertToInt32(cmbBookingType.SelectedValue), 1, CM_TokenSTOfflineCAM_IsOnline, CM_TokenSTLoginCAM_IsOnline, CM_TokenSTAPICAM_IsOnline, CM_TokenSTB2CCAM_IsOnline, CM_TokenSTBranchCAM_IsOnline, CM_ServiceTaxRoundUp, CM_TokenSTBankCardCAM_IsOnline, CM_TokenSTITSPLWalletCAM_IsOnline, CM_TokenSTRemotePaymentCAM_IsOnline, CM_TokenSTNonAcBranchCAM_IsOnline, CM_TokenSTNonAcOfflineAgentCAM_IsOnline, CM_TokenSTNonAcLoginAgentCAM_IsOnline, CM_TokenSTNonAcBankCardCAM_IsOnline, out _RT_ISIncludeTax);
                    SyteVel.RT_ISIncludeTax = _RT_ISIncludeTax;
            }
            #endregion

            // Tax is added into the fare figure only for the first selected seat. Every other
            // seat's fare stays net of tax, though ServiceTaxAmt is still returned for it. Leading
            // spaces on the button text are trimmed for this test, which the earlier first-seat
            // tests do not do. Example: base 1000 and tax 50 give 1050 for the first selected seat
            // and 1000 for the others.
            RetValue = _SeatText == _btnSeat.Text.ToString().TrimStart() ? (AppShared.ConvertToDouble(RetValue) + ServiceTaxAmt).ToString() : RetValue;
            // RateYN is the empty string on every path, since strRateYN is set once at the start
            // and never changed.
            RateYN = strRateYN;
            // Three figures are packed into one string, each double formatted with the current
            // culture. Example: RetValue 1050, dRate 1000 and ServiceTaxAmt 50 give "1050, Rate
            // :1000, Service Tax : 50".
            RetValue = RetValue + ", Rate :" + dRate + ", Service Tax : " + ServiceTaxAmt;

            return RetValue;
        }


    }
}
