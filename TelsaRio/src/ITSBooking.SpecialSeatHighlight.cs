/*
 * Shows a customer panel beside a seat button, and switches a seat between selected and deselected
 * on the booking chart. SpecialSeatHighlight finds the seat's booking type from its back color. It
 * then asks IsString_HighlightSpecialSeatCustom or Belongs_HighlighSpecialSeatCustomerGroup
 * whether to show PanelSeatAvailableCustomer, and places it with Cal_PanelSeatAvailableCustomer.
 * ClearViewSeatWise reads and rewrites the shared passenger field array SeatStrGood and the count
 * in TxtTotalSeat, then rebuilds the passenger entry panel. On deselect it releases the seat or
 * holds it permanently through ITSDatabase. Both methods log any exception and return without
 * rethrowing it.
 */
using System;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using CrystalDecisions.CrystalReports.Engine;
using Application = System.Windows.Forms.Application;
using MessageBox = System.Windows.Forms.MessageBox;
using Control = System.Windows.Forms.Control;
using FormCollection = System.Windows.Forms.FormCollection;
using CrystalDecisions.Shared;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region ===== Private Methods =====

        #region ===== Special Seat Highlight On Search Custom Seat Available Customer =====       
        /// <summary>
        /// Finds the seat's booking type by comparing its back color with each booking type's
        /// BTM_Color. It falls back to BookingOnline when no row matches or there is no table. The
        /// panel is shown when IsString_HighlightSpecialSeatCustom accepts that type or, failing
        /// that, when Belongs_HighlighSpecialSeatCustomerGroup accepts the button; otherwise the
        /// panel is left as it was.
        /// </summary>
        private void SpecialSeatHighlight(System.Windows.Forms.Button btnSeat)
        {
            int ButtonHeight = btnSeat.Height;
            int ButtonWidth = btnSeat.Width;

            try
            {

                int iCurBookingType = (int)AppShared.BookingType.BookingOnline;
                System.Data.DataSet ds = new System.Data.DataSet();
                // The booking types come from the encrypted XML file or, when XmlSourceMemory is
                // set, from a Copy of the cached ITSDatabase.ds_BookingType, so the cached table
                // itself is not touched.
                if (AppShared.XmlSourceMemory == false)
                {
                    ds = AppShared.Decrypt_ReadXml(AppShared.XML_BookingType);
                }
                else
                {
                    ds = ITSDatabase.ds_BookingType.Copy();
                }
                if (ds.Tables.Count > 0)
                {
                    for (int iIndexRow = 0; iIndexRow < ds.Tables[0].Rows.Count; iIndexRow++)
                    {
                        ColorConverter color = new ColorConverter();
                        // The stored color is prefixed with '#' so ColorConverter parses it as a
                        // hex color; a value it cannot parse throws and ends the method through
                        // the catch block. The first row whose color equals the button's wins.
                        Color ColorVariable = (Color)color.ConvertFromString("#" + AppShared.SafeString(ds.Tables[0].Rows[iIndexRow]["BTM_Color"]));

                        if (btnSeat.BackColor == ColorVariable)
                        {
                            iCurBookingType = AppShared.ConvertToInt32(ds.Tables[0].Rows[iIndexRow]["BTM_ID"]);
                            break;
                        }
                    }
                }                

                // The matched BTM_ID is cast back to the BookingType enum; an unmatched color
                // keeps BookingOnline.
                bool result_IsString = IsString_HighlightSpecialSeatCustom((AppShared.BookingType)iCurBookingType);

                if (result_IsString)
                {
                    Point CalPoint = Cal_PanelSeatAvailableCustomer(btnSeat);
                    // DoEvents runs pending paint and input messages here, so the chart repaints
                    // and other handlers can run in the middle of this method.
                    Application.DoEvents();
                    // Height is added to, not assigned, so each call grows the panel further.
                    // Convert.ToInt32 rounds halves to even: in the non-upper case a 35-pixel
                    // button adds 87.5, rounded to 88, and a 33-pixel button adds 82.5, rounded to
                    // 82.
                    PanelSeatAvailableCustomer.Height += bIsUpper ? Convert.ToInt32(ButtonHeight * 4.5) : Convert.ToInt32(ButtonHeight * 2.5);
                    PanelSeatAvailableCustomer.Visible = true;
                    PanelSeatAvailableCustomer.BringToFront();
                    PanelSeatCustomerUnderLine.BackColor = PanelSeatAvailableCustomer.BackColor;
                    if (this.isRightSeat)
                    {
                        // CalPoint is the seat's unclamped form position, so this placement
                        // replaces the clamped one set inside Cal_PanelSeatAvailableCustomer. For
                        // a right-side seat the panel ends 5 pixels left of the seat; otherwise it
                        // starts 5 pixels past the seat's right edge. In both cases its top is
                        // level with the seat's top.
                        PanelSeatAvailableCustomer.Location = new Point(CalPoint.X - PanelSeatAvailableCustomer.Width - 5, CalPoint.Y);
                    }
                    else
                    {
                        PanelSeatAvailableCustomer.Location = new Point(CalPoint.X + btnSeat.Width + 5, CalPoint.Y);
                    }
                    Application.DoEvents();

                }
                else
                {
                    bool check_Belongs_CustomerGroup = Belongs_HighlighSpecialSeatCustomerGroup(btnSeat);
                    if (check_Belongs_CustomerGroup)
                    {
                        Point CalPoint = Cal_PanelSeatAvailableCustomer(btnSeat);                        
                        // The customer-group case adds 5.5 button heights in upper mode, one more
                        // than the other case; the non-upper mode adds 2.5 in both cases.
                        PanelSeatAvailableCustomer.Height += bIsUpper ? Convert.ToInt32(ButtonHeight * 5.5) : Convert.ToInt32(ButtonHeight * 2.5);
                        PanelSeatAvailableCustomer.Visible = true;
                        PanelSeatAvailableCustomer.BringToFront();
                        PanelSeatCustomerUnderLine.BackColor = PanelSeatAvailableCustomer.BackColor;
                        if (this.isRightSeat)
                        {
                            PanelSeatAvailableCustomer.Location = new Point(CalPoint.X - PanelSeatAvailableCustomer.Width - 5, CalPoint.Y);
                        }
                        else
                        {
                            PanelSeatAvailableCustomer.Location = new Point(CalPoint.X + btnSeat.Width + 5, CalPoint.Y);
                        }
                    }
                }
                Application.DoEvents();

            }
            catch (System.Exception ex)
            {
                // Any failure, a bad color string included, is logged and swallowed, leaving the
                // panel as the steps before the failure left it.
                AppShared.SetErrorLog("HighlightSpecialSeatCustom(Button btnSeat)  :  " + ex.ToString());
            }
        }
     
        /// <summary>
        /// Converts the seat's location from its parent's coordinates to screen coordinates and
        /// then to form client coordinates. It places PanelSeatAvailableCustomer beside the seat
        /// with its top kept between iPanelSeatScreenStartYPosition and
        /// iPanelSeatScreenLastYPosition, and returns the unclamped seat point.
        /// </summary>
        private Point Cal_PanelSeatAvailableCustomer(System.Windows.Forms.Button btnSeat)
        {    
            Point Where_AmIPoint = btnSeat.FindForm().PointToClient(btnSeat.Parent.PointToScreen(btnSeat.Location));

            // The starting value 172 is replaced in both branches below.
            int Where_AmIPoint_Y = 172;
            
            if (this.isRightSeat)
            {
                // For a right-side seat the panel is centred vertically on the seat's top.
                // Example: seat Y 500 and panel height 200 give 400; if the last Y position is 550
                // the bottom would reach 600, so the panel moves up by 50 to 350.
                Where_AmIPoint_Y = Where_AmIPoint.Y - PanelSeatAvailableCustomer.Height / 2;
                // The top check runs first, so a panel taller than the allowed range is pinned to
                // the start position and can still reach past the last position.
                if (Where_AmIPoint_Y < iPanelSeatScreenStartYPosition)
                {
                    Where_AmIPoint_Y = iPanelSeatScreenStartYPosition;
                }
                else if (Where_AmIPoint_Y + PanelSeatAvailableCustomer.Height > iPanelSeatScreenLastYPosition)
                {
                    Where_AmIPoint_Y -= ((Where_AmIPoint_Y + PanelSeatAvailableCustomer.Height) - iPanelSeatScreenLastYPosition);
                }

                PanelSeatAvailableCustomer.Location = new Point(Where_AmIPoint.X - (PanelSeatAvailableCustomer.Width + 5), Where_AmIPoint_Y);
            }
            else
            {
                // For a left-side seat only a quarter of the panel height sits above the seat's
                // top, so the panel hangs mostly below it.
                Where_AmIPoint_Y = Where_AmIPoint.Y - PanelSeatAvailableCustomer.Height / 4;
                if (Where_AmIPoint_Y < iPanelSeatScreenStartYPosition)
                {
                    Where_AmIPoint_Y = iPanelSeatScreenStartYPosition;
                }
                else if (Where_AmIPoint_Y + PanelSeatAvailableCustomer.Height > iPanelSeatScreenLastYPosition)
                {
                    Where_AmIPoint_Y -= ((Where_AmIPoint_Y + PanelSeatAvailableCustomer.Height) - iPanelSeatScreenLastYPosition);
                }
                PanelSeatAvailableCustomer.Location = new Point(Where_AmIPoint.X + (btnSeat.Width + 5), Where_AmIPoint_Y);
            }
            // Callers get the raw seat position, not the clamped panel position.
            return Where_AmIPoint;
        }
        #endregion===== Special Seat Highlight On Search Custom Seat Available Customer =====

        /// <summary>
        /// Toggles one seat: a seat already showing a selected color is deselected, and any other
        /// seat is selected. RouteId and RouteTimeId are used only when ClearHoldBookedDetail
        /// releases the seat.
        /// </summary>
        private void ClearViewSeatWise(System.Windows.Forms.Button btnSeat, int RouteId, int RouteTimeId)
        {
            // PanelSeatScreen, whose field array is scanned in six-field blocks, is used when all
            // passenger details are shown or fetched; otherwise PanelSeatScreenDynamic, scanned in
            // five-field blocks, is used. The same test picks the panel again further down.
            System.Windows.Forms.Panel panelSeatScreenSelected = (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? PanelSeatScreen : PanelSeatScreenDynamic;

            // Whether the screen was filled is read before the toggle. It later decides whether
            // the count and the passenger arrays grow and whether the boarding point list is
            // recomputed.
            bool result = IsSeatScreenFilled(panelSeatScreenSelected);
            
            try
            {
                int iCurTotalPax = AppShared.ConvertToInt32(TxtTotalSeat.Text);
                Panel panelSeatScreen = (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? PanelSeatScreen : PanelSeatScreenDynamic;

                if (btnSeat.BackColor == IssueTicketDarkBAckButton || btnSeat.BackColor == IssueTicketOpenButton)
                {
                    #region ===== Disable Auto Seat =====
                    if (TxtTotalSeat.Text == "" || TxtTotalSeat.Text == null)
                    { 
                        TxtTotalSeat.Text = "0"; 
                    }
                    // Stays true while the deselect steps run and is set back to false after both
                    // paths.
                    isSeatDeselected = true;

                    // In full-detail mode the search for an empty block starts at
                    // AutoSeatButtonIndex. That is the index of this seat's number in the old
                    // SeatStrGood, or 1 when it is not found.
                    int AutoSeatButtonIndex = 1;
                    int indexAutoSeat = 1;

                    if (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        if (SeatStrGood != null)
                        {
                            for (indexAutoSeat = 0; indexAutoSeat < SeatStrGood.Length; indexAutoSeat = indexAutoSeat + 1)
                            {
                                if (btnSeat.Text == SeatStrGood[indexAutoSeat])
                                {
                                    AutoSeatButtonIndex = indexAutoSeat;
                                    break;
                                }
                            }
                        }
                    }

                    // SeatStrGood is rebuilt by getValues with the deselected seat number, while
                    // AutoSeatButtonIndex was taken from the array as it stood before this call.
                    SeatStrGood = getValues(iCurTotalPax, panelSeatScreen, btnSeat.Text);

                    // -1 marks that no empty block was found. The passenger count is only reduced
                    // when the start has moved off -1.
                    int iBoardingPointStart = -1;
                    int iBoardingPointEnd = -1;

                    if (!checkBoxIsShowAllPaxDetail.Checked && !SyteVel.OS_AllowToFetchAllPaxDetail && SeatStrGood != null)
                    {
                        // Dynamic mode steps through five-field blocks and drops the first block
                        // whose leading field is empty.
                        for (int i = 0; i < SeatStrGood.Length; i = i + 5)
                        {
                            if (SeatStrGood[i] == "")
                            {
                                iBoardingPointStart = i;
                                SeatStrGood[i] = "";
                                SeatStrGood[i + 4] = "";

                                iBoardingPointEnd = i + 4;
                                break;
                            }
                        }
                    } else if (SeatStrGood != null)
                    {
                        // Full-detail mode steps six fields at a time from AutoSeatButtonIndex. It
                        // drops the first block whose first field is empty and whose six fields
                        // all lie inside the array.
                        for (int i = AutoSeatButtonIndex; i < SeatStrGood.Length; i = i + 6)
                        {
                            if (SeatStrGood[i] == "" && SeatStrGood.Length > i + 5)
                            {

                                int iIndexAutoSeatMemShipNo = i + 0;
                                int iIndexAutoSeatPaxName = i + 1;
                                int iIndexAutoSeatPaxContactNo = i + 2;
                                int iIndexAutoSeatLabelRefNo = i + 3;
                                int iIndexAutoSeatTicketSales = i + 4;
                                int iIndexAutoSeatPaymentDetail = i + 5;

                                iBoardingPointStart = i;
                                SeatStrGood[iIndexAutoSeatMemShipNo] = "";
                                SeatStrGood[iIndexAutoSeatPaxName] = "";
                                SeatStrGood[iIndexAutoSeatPaxContactNo] = "";
                                SeatStrGood[iIndexAutoSeatLabelRefNo] = "";
                                SeatStrGood[iIndexAutoSeatTicketSales] = "";
                                SeatStrGood[iIndexAutoSeatPaymentDetail] = "";

                                iBoardingPointEnd = iIndexAutoSeatPaymentDetail;
                                break;
                            }
                        }
                    }

                    // Every field outside the chosen block is copied forward into a new array of
                    // the same length, so the freed slots end up as nulls at the end. Example: 12
                    // fields with the block at 0 to 5 copies fields 6 to 11 into 0 to 5 and leaves
                    // 6 to 11 null. When no block was found, start and end are -1, every index is
                    // greater than the end, and the whole array is copied.
                    int indexSeatString = 0;
                    var SeatStr_Copy = SeatStrGood;
                    // If getValues returned null, reading SeatStr_Copy.Length throws and the catch
                    // block logs it.
                    SeatStrGood = new string[SeatStr_Copy.Length];

                    for (int i = 0; i < SeatStr_Copy.Length; i = i + 1)
                    {
                        if (i < iBoardingPointStart || i > iBoardingPointEnd)
                        {
                            SeatStrGood[indexSeatString] = SeatStr_Copy[i];
                            indexSeatString = indexSeatString + 1;
                        }
                    }


                    int iCurTotalPax_Reduct = AppShared.ConvertToInt32(TxtTotalSeat.Text);
                    // The count drops by one only when a block was removed and the text is not
                    // already "0".
                    if (TxtTotalSeat.Text != "0" && iBoardingPointStart != -1)
                    {
                        iCurTotalPax_Reduct = iCurTotalPax_Reduct - 1;
                    }
                    TxtTotalSeat.Text = iCurTotalPax_Reduct.ToString();
                    // At zero the panel is emptied, the field array cleared and the boarding point
                    // list hidden before the chart is regenerated for zero passengers.
                    if (iCurTotalPax_Reduct == 0)
                    {
                        panelSeatScreen.Controls.Clear();
                        SeatStrGood = null;
                        PanelBpDpList.Visible = false;
                    }

                    
                    GenerateChartSeatWise(iCurTotalPax_Reduct, panelSeatScreen);

                    

                    SetIssueTicketScreen(btnSeat);

                    // Painting the seat back to the chart color makes the color check at the end
                    // of this method take the deselected branch.
                    btnSeat.BackColor = AppShared.ChartSeatBackColor;
                    btnSeat.ForeColor = Color.Black;
                    btnSeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Regular);                    

                    // The parameters describe this seat on the current journey and branch user,
                    // with both date bounds set to the journey date. They are used only if a
                    // permanent hold is set below.
                    Class.Properties.dbParameters BookingDataParameter = new Class.Properties.dbParameters();
                    BookingDataParameter.CM_CompanyID = PROP_CurBookingVars.CM_CompanyID;
                    BookingDataParameter.JM_JourneyStartDate = PROP_CurBookingVars.JM_JourneyStartDate.ToString("dd-MMM-yyyy");
                    BookingDataParameter.RM_RouteID = PROP_CurBookingVars.RM_RouteID;
                    BookingDataParameter.RT_RouteTimeID = PROP_CurBookingVars.RT_RouteTimeID;
                    BookingDataParameter.JM_JourneyFrom = PROP_CurBookingVars.RTM_FromCityID;
                    BookingDataParameter.JM_JourneyTo = PROP_CurBookingVars.RTM_ToCityID;
                    BookingDataParameter.JM_JourneyStartTime = PROP_CurBookingVars.JM_JourneyStartTime;
                    BookingDataParameter.JM_JourneyCityTime = PROP_CurBookingVars.JM_JourneyCityTime;
                    BookingDataParameter.BM_BranchID = AppShared.Branch_Id;
                    BookingDataParameter.UM_UserID = AppShared.Branch_User_Id;
                    BookingDataParameter.FromDate = PROP_CurBookingVars.JM_JourneyStartDate;
                    BookingDataParameter.ToDate = PROP_CurBookingVars.JM_JourneyStartDate;
                    BookingDataParameter.DayName = "";
                    BookingDataParameter.BAD_SeatNo = btnSeat.Text;
                    BookingDataParameter.TransStatus = 0;
                    BookingDataParameter.SeatBlockType = 0;
                    BookingDataParameter.JM_Remarks = "";
                    string ErrMessage = "";
                    // AccessibleDescription sets the seat kind. Seats marked "OverSeat" or "0" are
                    // held permanently only if the user has GA_AllowSetSeatAsPermanentHold and the
                    // prompt returns ZalviRen.DialogResult.Ok. Seats marked "B" are held with that
                    // right and no prompt. Any other seat is released by ClearHoldBookedDetail.
                    // Without the right, these three kinds are neither held nor released.
                    if (btnSeat.AccessibleDescription == "OverSeat" && AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold == true)
                    {
                        if (ZalviRen.Show("This seat you are deselecting is Request Seat. Are you sure you want to Deselect this seat ?\r\nNorthline/Others : YES\r\nEastway : NO", AppShared.ProductName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Information) == ZalviRen.DialogResult.Ok)
                        {
                            ITSDatabase.SetPermanentSeatHold(BookingDataParameter, ref ErrMessage);
                        }
                    }
                    else
                    if (btnSeat.AccessibleDescription == "0" && AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold == true)
                    {
                        if (ZalviRen.Show("This seat you are deselecting is Bus Operator Hold Seat. Are you sure you want to Deselect this seat ?\r\nNorthline/Others : YES\r\nEastway : NO", AppShared.ProductName, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Information) == ZalviRen.DialogResult.Ok)
                        {
                            ITSDatabase.SetPermanentSeatHold(BookingDataParameter, ref ErrMessage);
                        }
                    }
                    else if(btnSeat.AccessibleDescription == "B" && AppShared.UserRightsGA.GA_AllowSetSeatAsPermanentHold == true)
                    {
                        bool result1 = ITSDatabase.SetPermanentSeatHold(BookingDataParameter, ref ErrMessage);
                    }
                    else if (btnSeat.AccessibleDescription != "0")
                    {
                        if (btnSeat.AccessibleDescription != "OverSeat")
                        {
                            if (btnSeat.AccessibleDescription != "B")
                            {
                                ClearHoldBookedDetail(btnSeat.Text, RouteId, RouteTimeId);
                            }
                        }
                    }

                    // An empty or zero count clears whichever seat panel is active.
                    if (TxtTotalSeat.Text.ToString() == "" || TxtTotalSeat.Text == "0")
                    {
                        if (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                        {
                            PanelSeatScreen.Controls.Clear();
                        }
                        else
                        {
                            PanelSeatScreenDynamic.Controls.Clear();
                        }
                    }
                    #endregion ===== Disable Auto Seat =====
                }
                else
                {
                    // The contact number box is looked up first because the passenger caps below
                    // apply only when it is null.
                    TextBox textBoxPaxContactNo = getTxtPaxCntcNo();

                    if (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                    {
                        // Without that box, selection stops at 10 passengers in full-detail mode
                        // and 5 otherwise. At the cap the count text is reset to the cap, an empty
                        // warning is shown, and the method returns before the seat changes color.
                        if (AppShared.ConvertToInt32(TxtTotalSeat.Text) >= 10 && textBoxPaxContactNo == null)
                        {
                            chkSeatS = "";
                            ZalviRen.Show(chkSeatS, AppShared.ProductName, ZalviRen.MessageIcon.Warning);
                            TxtTotalSeat.Text = "10";
                            return;
                        }
                    }
                    else
                    {
                        if (AppShared.ConvertToInt32(TxtTotalSeat.Text.Trim()) >= 5 && textBoxPaxContactNo == null)
                        {
                            chkSeatS = "";
                            ZalviRen.Show(chkSeatS, AppShared.ProductName, ZalviRen.MessageIcon.Warning);
                            TxtTotalSeat.Text = "5";
                            return;
                        }
                    }

                    // An empty count is treated as a fresh start: zero passengers, an empty panel
                    // and no field array.
                    if (TxtTotalSeat.Text == "" || TxtTotalSeat.Text == null)
                    {
                        TxtTotalSeat.Text = "0";
                        panelSeatScreen.Controls.Clear();
                        SeatStrGood = null;
                    }
                    
                    this.chkSeatS = "";
                    // IsStringHighlightSeat reports a reason through chkSeatS, and any non-empty
                    // reason stops the selection with an error message.
                    bool bIsHighlightSeat = IsStringHighlightSeat(btnSeat.Text, out this.chkSeatS);

                    if (chkSeatS != "")
                    {
                        ZalviRen.Show(chkSeatS, AppShared.ProductName, ZalviRen.MessageIcon.Error);
                        return;
                    }

                    // Only when the screen was not already filled does the count grow by one. The
                    // five passenger arrays are then replaced by new empty arrays of the new size,
                    // which drops their earlier contents. Example: a count of 2 becomes 3 and each
                    // array gets 3 slots.
                    if (!result)
                    {
                        int totalseatchk = AppShared.ConvertToInt32(TxtTotalSeat.Text);
                        totalseatchk = totalseatchk + 1;
                        SeatPaxDetailStrGood = new string[totalseatchk];//Paxname,contactNo,refno,ticket,Payment Detail
                        SeatPaxCheckStrGood = new string[totalseatchk];//PaxName and Check
                        chartBoardingPoint = new string[totalseatchk];
                        refNoArray = new string[totalseatchk]; 
                        noOfTicket = new string[totalseatchk];

                        TxtTotalSeat.Text = totalseatchk.ToString();
                    }
                    SetIssueTicketScreen(btnSeat);

                    // The selected color both marks the seat and makes the check below take the
                    // branch that builds its passenger entry.
                    btnSeat.BackColor = IssueTicketDarkBAckButton;
                    btnSeat.ForeColor = System.Drawing.Color.Crimson;
                    btnSeat.Font = new System.Drawing.Font("Microsoft Sans Serif", 10.2F, System.Drawing.FontStyle.Italic);
                }
                // The boarding and dropping point list is recomputed for this seat only when the
                // screen was not filled before the toggle. The early returns above skip this step.
                if (!result)
                {
                    Cal_PanelBpDpBpList(btnSeat.Text);
                }

                isSeatDeselected = false;
                Panel panelSeatScreen1 = null;

                if (checkBoxIsShowAllPaxDetail.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    panelSeatScreen1 = PanelSeatScreen;
                }
                else
                {
                    panelSeatScreen1 = PanelSeatScreenDynamic;
                }

                // A seat left selected gets its passenger entry block, and SeatStrGood is re-read
                // with no seat number. A deselected seat clears all issue-ticket text fields
                // instead.
                if (btnSeat.BackColor == IssueTicketDarkBAckButton || btnSeat.BackColor == IssueTicketOpenButton)
                {
                    Cal_PanelSeatCustomer(panelSeatScreen1, btnSeat.Text);
                    iCurTotalPax = AppShared.ConvertToInt32(TxtTotalSeat.Text);
                    SeatStrGood = getValues(iCurTotalPax, panelSeatScreen, "");
                }
                else
                {
                    ClearAllIssueTicketTextScreen();
                }

                // The save button check runs last, after the arrays and panels reflect the toggle.
                bool allClear = CheckAndEnableSaveButton();


            }
            catch (System.Exception ex)
            {
                // Failures are logged and swallowed, so a partly applied toggle can stay on
                // screen.
                AppShared.SetErrorLog("ClearViewSeatWise(Button btnSeat)  :  " + ex.ToString());
            }
        }
        #endregion ===== Private Methods =====
    }
}
