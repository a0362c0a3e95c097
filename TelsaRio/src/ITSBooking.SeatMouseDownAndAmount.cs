/*
 * Handles a right click on a seat button in the booking chart, reads rate, amount and quantity
 * text boxes picked by their Tag, and handles F2/F3 in the seat-number box. On right click, the
 * handler hides the seat menu and re-enables controls in several panels. It then either opens the
 * seat arrangement form, when the user has the SeatCopy right, or loads the booking for the number
 * in txtSeatNoLine1. That booking goes through city and rights checks, is bound onto the form
 * through BindUIMouseDown, and the chart is then recolored. Shared form fields such as CommonSeat,
 * ChartSeat, SeatCategory, FromSeatType, ToSeatType, PNRSeatEDID and CurrentSeatEDID steer those
 * checks.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;


namespace TelsaRio
{
    /// <summary>
    /// Main Booking screen responsible for handling the end-to-end booking process.
    /// </summary>
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Seat button mouse down handler: on right click, re-enables the booking controls and copies the booking onto the clicked seat.
        /// </summary>
        void btnKhali_MouseDown(object sender, MouseEventArgs e)
        {
            // Only a right click does anything; every other mouse button leaves the form
            // unchanged.
            if (e.Button == MouseButtons.Right)
            {
                // The seat menu is hidden first so it does not stay over the chart while the
                // booking is copied or the arrangement form opens.
                this.pnlSeatMenu.Visible = false;

                // The flag is set before any check below, so it stays true even when the copy is
                // later refused.
                isUserLeftRightClick = true;

                // Each of these loops visits only the direct children of its panel, so controls
                // inside nested containers keep their enabled state.
                foreach (Control ctl in this.UserDetail.Controls)
                {
                    // Only ComboBox, CheckBox and Button controls are enabled.
                    if (!(ctl is ComboBox) && !(ctl is CheckBox))
                    {
                        if (!(ctl is Button))
                        {
                            continue;
                        }
                    }

                    // Enable the control in UI panel while loop.
                    ctl.Enabled = true;
                }

                // FlightDetail gets its combo boxes enabled, ControlSection and PanPNRActions
                // their buttons, and UCPayment its text and combo boxes.
                foreach (Control ctl in this.FlightDetail.Controls)
                {
                    if (ctl is ComboBox)
                    {                        
                        ctl.Enabled = true;
                    }
                }

                foreach (Control ctl in this.ControlSection.Controls)
                {
                    if (ctl is Button)
                    {
                        ctl.Enabled = true;
                    }
                }

                foreach (Control ctl in this.UCPayment.Controls)
                {
                    if (ctl is TextBox || ctl is ComboBox)
                    {
                        ctl.Enabled = true;
                    }
                }

                foreach (Control ctl in this.PanPNRActions.Controls)
                {
                    if (ctl is Button)
                    {
                        ctl.Enabled = true;
                    }
                }

                // Verify both seat numbers refer to the same physical seat (ignores seat line/prefix).
                CommonSeat = AppShared.CleanSeat(CommonSeat);
                // Seat keeps the cleaned common seat text; it is matched later against each chart
                // control's Text to find the button to recolor.
                string Seat = CommonSeat;

                ChartSeat = AppShared.CleanSeat(ChartSeat);
                // The two cleaned seat values are compared only when BusHaveGender is true; a
                // mismatch shows ChartSeat, closes the arrangement form and ends the handler
                // without copying.
                if (BusHaveGender)
                {
                    if (CommonSeat != ChartSeat)
                    {
                        _input = "Sorry! Chart Seat Number is " + ChartSeat + ", Unable to Copy.";
                        ZalviRen.Show(_input, "Information", ZalviRen.MessageIcon.Information);

                        // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                        HideSeatArrangmentForm();

                        return;
                    }
                }

                int SeatNo = 0;
                // TryParse leaves SeatNo at 0 when the box is empty or not numeric, and that 0 is
                // still passed to the booking lookup below.
                int.TryParse(txtSeatNoLine1.Text, out SeatNo);

                // With the SeatCopy right the booking lookup is skipped: the arrangement form is
                // placed just under the clicked button and shown instead. Example: a button at
                // (120, 40) with height 30 puts the form at (120, 70).
                if (CheckRights("SeatCopy"))
                {
                    Button btnSeat = sender as Button;

                    int ButtonHeight = btnSeat.Height;

                    BArrangmentSeat.Location = new System.Drawing.Point(btnSeat.Location.X, btnSeat.Location.Y + ButtonHeight);
                    ITSRights = "S";

                    // After the mouse-down, show arrangement form
                    Show_Seat_Arrangment_Form(false, false);
                    return;
                }

                string ErrorMsg = "";
                // The lookup takes the parsed number, the session company id and 0; a non-empty
                // ErrorMsg closes the arrangement form, moves focus to cmbFromCity and ends the
                // handler.
                DataTable dtBooking = ITSDatabase.FetchAllBookingDataByPNRNO(SeatNo, AppShared.Company_Id_Session, 0, out ErrorMsg);
                if (ErrorMsg != "")
                {
                    ZalviRen.Show(ErrorMsg, "Information", ZalviRen.MessageIcon.Information);

                    // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                    HideSeatArrangmentForm();

                    // DoEvents lets pending window messages, such as the focus change, be
                    // processed before the handler returns.
                    cmbFromCity.Focus(); Application.DoEvents(); return;
                }

                if (dtBooking.Rows.Count > 0)
                {
                    // Only the first row of the result is read, for these six values and for the
                    // flags checked below.
                    double SeatEDID = AppShared.ConvertToInt32(dtBooking.Rows[0]["SEATEDID"]);
                    double farebasic = AppShared.ConvertToInt32(dtBooking.Rows[0]["farebasic"]);
                    double Sales_Tax = AppShared.ConvertToInt32(dtBooking.Rows[0]["Sales_Tax"]);
                    double adc_amt = AppShared.ConvertToInt32(dtBooking.Rows[0]["adc_amt"]);
                    double rol_amt_3 = AppShared.ConvertToInt32(dtBooking.Rows[0]["rol_amt_3"]);
                    double InsurancePer = AppShared.ConvertToInt32(dtBooking.Rows[0]["InsurancePer"]);

                    // CurrentSeatEDID is taken from one of six columns, chosen by the pair
                    // (SeatCategory, FromSeatType); for example SeatCategory 1 with FromSeatType 1
                    // takes rol_amt_3. Any other pair leaves CurrentSeatEDID at its earlier value.
                    if (SeatCategory == 0 && FromSeatType == 0)
                    {
                        CurrentSeatEDID = SeatEDID;
                    }
                    else if (SeatCategory == 0 && FromSeatType == 1)
                    {
                        CurrentSeatEDID = Sales_Tax;
                    }
                    else if (SeatCategory == 0 && FromSeatType == 2)
                    {
                        CurrentSeatEDID = farebasic;
                    }
                    else if (SeatCategory == 1 && FromSeatType == 0)
                    {
                        CurrentSeatEDID = adc_amt;
                    }
                    else if (SeatCategory == 1 && FromSeatType == 1)
                    {
                        CurrentSeatEDID = rol_amt_3;
                    }
                    else if (SeatCategory == 1 && FromSeatType == 2)
                    {
                        CurrentSeatEDID = InsurancePer;
                    }

                    // AllowSeatChange becomes true only when the user answers Yes to the change
                    // prompt below, and it is passed to BindUIMouseDown.
                    bool AllowSeatChange = false;
                    Boolean IsBookingUpdateAtMobile = AppShared.ConvertToBoolean(dtBooking.Rows[0]["TB_IsBookingUpdateAtMobile"]);

                    // The city checks run when any one of these holds: the service type is not
                    // ADVANCE_AND_ON_BOARD, the user lacks AllowFareChange or
                    // GA_AllowBookWithNewFare, the booking is flagged as updated at mobile, or it
                    // belongs to a company other than the session's. When none holds, the booking
                    // is bound directly.
                    if (AppShared.ConvertToInt32(dtBooking.Rows[0]["GA_ServiceType_Id"]) != ITSCode.ClsDefination.ServiceType.ADVANCE_AND_ON_BOARD ||
                        !AppShared.UserRightsGA.AllowFareChange || !AppShared.UserRightsGA.GA_AllowBookWithNewFare
                        || IsBookingUpdateAtMobile || AppShared.Company_Id_Session != AppShared.ConvertToInt32(dtBooking.Rows[0]["ITSCompanyId"]))
                    {
                        // Users with AllowModifyToCity skip every check below.
                        if (AppShared.UserRightsGA.AllowModifyToCity == false)
                        {
                            // When from and to types differ and neither is COMPLETED, a current
                            // value equal to a non-zero PNRSeatEDID brings up a Yes/No prompt. No
                            // closes the form and returns; Yes sets AllowSeatChange.
                            if (FromSeatType != ToSeatType && FromSeatType != (int)ITSCode.ClsDefination.TripStatus.COMPLETED && ToSeatType != (int)ITSCode.ClsDefination.TripStatus.COMPLETED && CurrentSeatEDID == PNRSeatEDID && (PNRSeatEDID != 0))
                            {
                                _input = "Sorry! Booking Already Exist on Seat No. " + PNRSeatEDID.ToString() + ", Do You want to change?";
                                if (ZalviRen.Show(_input, "Information", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                                {
                                    // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                                    HideSeatArrangmentForm();

                                    return;
                                }
                                else
                                {
                                    AllowSeatChange = true;
                                }
                            }
                            else if (FromSeatType != ToSeatType && FromSeatType != (int)ITSCode.ClsDefination.TripStatus.COMPLETED && ToSeatType != (int)ITSCode.ClsDefination.TripStatus.COMPLETED)
                            {
                                // Same type difference but no match with PNRSeatEDID: the change
                                // is refused outright.
                                _input = "Sorry! Unable To Change from " + CurrentSeatEDID.ToString() + " city to other city. How ever you can change seat on same city Seat No. " + PNRSeatEDID.ToString();
                                ZalviRen.Show(_input, "Information", ZalviRen.MessageIcon.Information);

                                // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                                HideSeatArrangmentForm();

                                return;
                            }

                            // This is reached after a Yes above, which already required a match
                            // and a non-zero PNRSeatEDID, so it passes. It is also reached when
                            // the types are equal or one is COMPLETED. Then a mismatch or a zero
                            // PNRSeatEDID refuses the copy. Example: 5 and 5 passes, while 5 and
                            // 7, or PNRSeatEDID 0, refuses.
                            if (CurrentSeatEDID != PNRSeatEDID || PNRSeatEDID == 0)
                            {
                                _input = "Sorry! Booking Already Exist on Seat No. " + CurrentSeatEDID.ToString() + " city to other city. How ever you can change seat on same city Seat No. " + PNRSeatEDID.ToString();
                                ZalviRen.Show(_input, "Information", ZalviRen.MessageIcon.Information);

                                // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                                HideSeatArrangmentForm();

                                return;
                            }
                        }
                    }

                    // Binding happens only after every check has passed, and the chart recoloring
                    // below runs after it.
                    BindUIMouseDown(dtBooking, AllowSeatChange);

                    // The first chart control whose Text equals the cleaned seat is handled, and
                    // the break stops the scan there.
                    foreach (Control _Control in this.pnlSeatChart.Controls)
                    {
                        if (Seat == _Control.Text.ToString())
                        {
                            // With a non-empty FemaleSeatHalfColor setting, the arrangement colors
                            // are reapplied. When OS_ShowRateOnSeat is also on, the seats' rate
                            // labels are refreshed.
                            if (ITSCompanySetting.FemaleSeatHalfColor != "")
                            {
                                ApplyColorCodeWithArrangement(IsBookingDownload);

                                if (ITSCompanySetting.OS_ShowRateOnSeat == true)
                                {
                                    foreach (Control ctlSeat in this.pnlSeatChart.Controls)
                                    {
                                        if (ctlSeat is Button)
                                        {
                                            // Only visible, enabled buttons with non-empty text
                                            // and exactly the chart seat back color get a rate
                                            // label.
                                            if (ctlSeat.BackColor == AppShared.ChartSeatBackColor && ctlSeat.Visible == true)
                                            {
                                                if (ctlSeat.Enabled == true)
                                                {
                                                    if (ctlSeat.Text != "")
                                                    {
                                                        if (ITSCompanySetting.OS_ShowRateOnSeat)
                                                        {
                                                            // The label is searched for by name, recursively
                                                            // under the button's parent, and updated only when
                                                            // exactly one is found; seat "12" looks for
                                                            // "LBLRATE12".
                                                            Control[] ctn = ctlSeat.Parent.Controls.Find("LBLRATE" + ctlSeat.Text.ToString(), true);
                                                            if (ctn.Length == 1)
                                                            {
                                                                System.Windows.Forms.Label LBLCTRL = (System.Windows.Forms.Label)ctn[0];
                                                                LBLCTRL.Text = BookingRatePNRSeat((Button)ctlSeat);
                                                                LBLCTRL.Visible = true;
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // The matched seat's text turns black whether or not the color setting
                            // applied.
                            _Control.ForeColor = Color.Black;
                            break;
                        }
                    }
                }
                else
                {
                    // An empty result shows this message, closes the arrangement form and ends the
                    // handler.
                    _input = ErrorMsg == "" ? "Booking Not Found !" : ErrorMsg;
                    ZalviRen.Show(_input, "Information", ZalviRen.MessageIcon.Information);

                    // HideSeatArrangmentForm: centralized Seat Arrangement close handler.
                    HideSeatArrangmentForm();

                    return;
                }


                // This runs only after a successful bind, since every refusal above returns first.
                SetComboBoxTPTDVisibility();
            }
        }

        /// <summary>
        /// Returns the numeric value of the text box whose Tag equals CtrlValue, out of three base
        /// boxes and their Final counterparts. Each box falls back to its partner when it reads
        /// zero; for example txtRate "0" with txtRateFinal "150" gives 150. The checks are separate
        /// ifs, so if two boxes share a tag, the later one wins.
        /// </summary>
        double GetCtrlAmount(string CtrlValue)
        {
            // The value stays -1 when no tag matches; if an exception is thrown, whatever value
            // was set before it is returned.
            double Tmp_Amount = -1;
            try
            {
                if (CtrlValue == AppShared.SafeString(txtRate.Tag))
                {
                    Tmp_Amount = AppShared.ConvertToDouble(txtRate.Text.Trim());

                    if (Tmp_Amount == 0)
                    {
                        Tmp_Amount = AppShared.ConvertToDouble(txtRateFinal.Text.Trim());
                    }
                }
                if (CtrlValue == AppShared.SafeString(txtAmount.Tag))
                {
                    Tmp_Amount = AppShared.ConvertToDouble(txtAmount.Text.Trim());

                    if (Tmp_Amount == 0)
                    {
                        Tmp_Amount = AppShared.ConvertToDouble(txtAmountFinal.Text.Trim());
                    }
                }
                if (CtrlValue == AppShared.SafeString(txtQty.Tag))
                {
                    Tmp_Amount = AppShared.ConvertToDouble(txtQty.Text.Trim());

                    if (Tmp_Amount == 0)
                    {
                        // The Final quantity, and the quantity used as its fallback, are read
                        // through ConvertToInt32, so fractions are dropped. For example, a Final
                        // quantity of "2.5" is read as 2 or 3, depending on how ConvertToInt32
                        // rounds, while a base quantity is read as 2.5.
                        Tmp_Amount = AppShared.ConvertToInt32(txtQtyFinal.Text.Trim());
                    }
                }


                //******** Final START

                if (CtrlValue == AppShared.SafeString(txtRateFinal.Tag))
                {
                    // The Final boxes mirror the base ones in reverse, falling back to the base
                    // box when the Final one reads zero.
                    Tmp_Amount = AppShared.ConvertToDouble(txtRateFinal.Text.Trim());
                    if (Tmp_Amount == 0)
                    {
                        Tmp_Amount = AppShared.ConvertToDouble(txtRate.Text.Trim());
                    }
                }
                if (CtrlValue == AppShared.SafeString(txtAmountFinal.Tag))
                {
                    Tmp_Amount = AppShared.ConvertToDouble(txtAmountFinal.Text.Trim());
                    if (Tmp_Amount == 0)
                    {
                        Tmp_Amount = AppShared.ConvertToDouble(txtAmount.Text.Trim());
                    }
                }
                if (CtrlValue == AppShared.SafeString(txtQtyFinal.Tag))
                {
                    Tmp_Amount = AppShared.ConvertToInt32(txtQtyFinal.Text.Trim());
                    if (Tmp_Amount == 0)
                    {
                        Tmp_Amount = AppShared.ConvertToInt32(txtQty.Text.Trim());
                    }
                }


                //******** Final END




            }
            catch (Exception ex)
            {
                // The exception is logged under the method's label and not rethrown, so callers
                // always get a number back.
                AppShared.SetErrorLog("ITSBooking:frmITSBooking_GetCtrlAmount: " + ex.ToString());
            }

            return Tmp_Amount;
        }
        /// <summary>
        /// F2 looks for the PNR box through SearchBoxControl and falls back to SetPNR when none is
        /// found; F3 always calls SetPNR.
        /// </summary>
        void txtSeatNoLine1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F2)
            {
                var txtFound = SearchBoxControl("txtPNRNO", sender as TextBox);
                if (txtFound != null)
                {
                    // When the paging box is checked or OS_AllowToFetchAllPaxDetail is on, an
                    // empty found box sends focus to PanPNRInfo and then to its txtPNRNO child.
                    // Otherwise focus goes straight to the found box.
                    if (cbSualPaging.Checked == true || SyteVel.OS_AllowToFetchAllPaxDetail == true)
                    {
                        if (txtFound.Text == "")
                        {
                            PanPNRInfo.Focus();

                            foreach (Control ctl in PanPNRInfo.Controls)
                            {
                                // Only direct children of PanPNRInfo of the found box's type are
                                // checked; if none is named txtPNRNO, focus stays on the panel.
                                if (ctl.GetType() == txtFound.GetType())
                                {
                                    if (ctl.Name == "txtPNRNO")
                                    {
                                        ctl.Focus();
                                        return;
                                    }
                                }
                            }
                        }
                        else
                        {
                            ((TextBox)txtFound).Focus();
                        }
                    }
                    else
                    {
                        ((TextBox)txtFound).Focus();
                    }
                }
                else
                {
                    SetPNR(sender, e);
                }
            }

            // This is a separate test from F2, and since an event carries one KeyCode, at most one
            // of the two branches runs.
            if (e.KeyCode == Keys.F3)
            {
                SetPNR(sender, e);
            }
        }
    }
}
