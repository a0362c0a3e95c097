/*
 * Loads a booking into the form by its PNR number, clears the search and seat panels, and carries
 * out the print or cancel action chosen in the c31865be07ae9f07de8af5c7a035c07a8 selector. The
 * selector, the phone text box c2ea7ff15e62dd24704036b50d6f912cc and the shared fields
 * currentPnrNo and msgBoxText link these steps. LoadBookingByPNRNo fills them in. BookAction later
 * reads them back, checks rights and the booking status, and then prints or calls DoCancelTicket.
 * Two grid handlers open a ticket-summary report for a row's trip and refresh the seat view when
 * the pointer moves over the grid.
 */
using System;
using System.Drawing;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using TelsaRio.DataBase;
using TelsaRio.Class;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Management;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Events-->TxtPhoneNo

        #region Events-->LoadBookingByPNRNo
         
        /// <summary>
        /// Always resets the form first. Only a positive pnrNo is then loaded, so zero or a
        /// negative number leaves an empty form. For example, with 1234 the field pnrNoText becomes
        /// "1234", currentPnrNo becomes 1234, both text boxes show "1234" and the selector is set
        /// to 3.
        /// </summary>
        private void LoadBookingByPNRNo(int pnrNo)
        {
            try
            {
                // The reset runs before the range check, so earlier data is cleared even when no
                // booking is loaded.
                this.ResetBookingForm(false, false);

                if (pnrNo > 0)
                {
                    //Assign PNRNO for printing and cancelling 
                    pnrNoText = pnrNo.ToString();
                    // The value goes to a string and back, so currentPnrNo ends up equal to pnrNo.
                    currentPnrNo = AppShared.ConvertToInt32(pnrNoText);
                    AppShared.mPHONE_WAIT_COUNT_PNRNO = 0;
                    c10b3a9e37107045aea62ec189d11b82e.Text = currentPnrNo.ToString();

                    // With the selector on 3, BookAction reaches its not-print, not-cancel branch
                    // and shows the disallow warning until the user picks print or cancel.
                    c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = 3; //Refresh Seat

                    // Copies the PNR into the phone text box, which BookAction trims and parses as
                    // the PNR.
                    c2ea7ff15e62dd24704036b50d6f912cc.Text = c10b3a9e37107045aea62ec189d11b82e.Text;

                    //Get all Booking Detail
                    bool isLoaded = LoadRecentBooking(true);

                }
            }
            catch (Exception errOp)
            {
                // Exceptions are logged and not rethrown, so the caller cannot tell a failed load
                // from a successful one.
                AppShared.SetErrorLog("TxtPhoneWaitPNRNo_KeyUp() " + errOp.ToString());
            }
        }
        #endregion
        #region Events-->ResetControls
        private void ResetControls()
        {
            try
            {
                //Reset controls before searching...
                ResetSearchData();
                ResetPhoneWaitFormData();
                
                // The ToArray snapshot is needed because disposing a child removes it from
                // pnlSeats.Controls, and changing the collection while enumerating it directly
                // would throw.
                foreach (Control ctl in pnlSeats.Controls.Cast<Control>().ToArray()) ctl.Dispose();
                // Clear runs after the loop to empty the collection even if a child was not
                // removed by Dispose.
                pnlSeats.Controls.Clear();

                foreach (Control ctl in pnlSeatsMulti.Controls.Cast<Control>().ToArray()) ctl.Dispose();
                pnlSeatsMulti.Controls.Clear();

                cmbFromCity.Focus();
                // Makes the form visible again once its panels and search data are cleared.
                base.Show();

                c9d9d24613b1efb5e187dd041ba00e8ca = true;
                suppressAutoTab = false;

            }
            catch
            {

            }
        }
        #endregion
        #region Events-->BookAction
        /// <summary>
        /// Checks run in order: selector value, empty text, numeric text, then the branch for the
        /// chosen action. Selector value 1 prints after rights and status checks, and value 2
        /// passes currentPnrNo to DoCancelTicket. Any failed check shows a warning and returns
        /// early.
        /// </summary>
        private void BookAction()
        {
            try
            {
                // The two nested tests let only selector values 1 and 2 through. Every other value
                // shows the combined disallow message and resets the phone-wait data.
                if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) != 1)
                {
                    if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) != 2)
                    {
                        // Reached only when the action selector is neither 1 (print) nor 2
                        // (cancel), for example 3 (refresh). The cancel line appears in the
                        // message only when SyteVel.CanPrintCancelTicket is set.
                        msgBoxText = Constants.Common.BOOKING_DISALLOW + (SyteVel.CanPrintCancelTicket ? " \r\n" + Constants.Common.BOOKING_DISALLOW_CANCEL : "") + " \r\n" + Constants.Common.BOOKING_DISALLOW_REFRESH;
                        ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageIcon.Warning);
                        ResetPhoneWaitFormData();
                        return;
                    }
                }

                //Phone TextBox is Empty
                if (c2ea7ff15e62dd24704036b50d6f912cc.Text.Trim() == "")
                {
                    // Empty or whitespace-only text warns and returns the focus to the text box
                    // without resetting the form, so the user can retype.
                    msgBoxText = Constants.Common.SEAT_EMPTY_MSG;
                    ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageIcon.Warning);
                    c2ea7ff15e62dd24704036b50d6f912cc.Focus();
                    return;
                }

                //Phone No Reservation 
                if (Int32.TryParse(c2ea7ff15e62dd24704036b50d6f912cc.Text.Trim(), out currentPnrNo) == false)
                {
                    // TryParse stores the result in currentPnrNo and sets it to 0 on failure. Text
                    // like "12a" or a number beyond the Int32 range, such as "9999999999", lands
                    // here.
                    msgBoxText = Constants.Common.PNRNO_EMPTY_ERR;
                    ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageIcon.Warning);
                    c2ea7ff15e62dd24704036b50d6f912cc.Focus();
                    return;
                }

                //if Print Selected then execute
                if (AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == 1)
                {
                    //Print Rights 
                    if (AppShared.UserRightsGA.AllowRePrint == false)
                    {
                        // A user without the reprint right is stopped here, before any database
                        // call.
                        msgBoxText = Constants.Common.PRINT_RIGHTS_MSG;
                        ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageIcon.Warning);
                        ResetPhoneWaitFormData();
                        return;
                    }

                    //Declare variables..
                    string sRecentPNROStatus = "";

                    //Assign Journey Arrangement ID for Printing Purpose... 
                    DataTable dt = ITSDatabase.FetchAllBookingDataByPNRNO(currentPnrNo, AppShared.Company_Id_Session, DBQueryValue.Dispatch, out sRecentPNROStatus);
                    
                    //Declare ...
                    int mPNROStatus = DBQueryValue.Dispatch;
             
                    // Rows come from ITSDatabase.FetchAllBookingDataByPNRNO, called with
                    // currentPnrNo, the session company id and DBQueryValue.Dispatch. The out
                    // string sRecentPNROStatus supplies the error text when no rows come back. The
                    // default of mPNROStatus is only replaced when a row exists.
                    if (dt.Rows.Count > 0)
                    {
                        // Only the first row's status decides whether printing is blocked.
                        mPNROStatus = AppShared.ConvertToInt32(dt.Rows[0][Definitions.clmnPNROStatus]);
                        //if Dispatch or Arrived 
                        if (mPNROStatus == DBQueryValue.Dispatch || mPNROStatus == DBQueryValue.Arrived || mPNROStatus == DBQueryValue.Hold || mPNROStatus == DBQueryValue.Cancelled)
                        {
                            // The outer condition ensures exactly one of the four tests below sets
                            // sMsg, so the message always names a status.
                            string sMsg = "";
                            if (mPNROStatus == DBQueryValue.Dispatch)
                            {
                                sMsg = Constants.Common.DISPATCH_MSG;
                            }
                            if (mPNROStatus == DBQueryValue.Arrived)
                            {
                                sMsg = Constants.Common.ARRIVED_MSG;
                            }
                            if(mPNROStatus == DBQueryValue.Hold)
                            {
                                sMsg = Constants.Common.HOLD_MSG;
                            }
                            if (mPNROStatus == DBQueryValue.Cancelled)
                            {
                                sMsg = Constants.Common.CANCELLED_MSG;
                            }
                            //..
                            msgBoxText = "Ticket cannot be printed because " + (sMsg != "" ? "ticket's status is set to " + sMsg : "");
                            // For example, a Hold status gives "Ticket cannot be printed because
                            // ticket's status is set to " followed by HOLD_MSG.
                            ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageIcon.Warning);
                            c2ea7ff15e62dd24704036b50d6f912cc.Focus();
                            return;
                        }
                        //..

                        //Confirmation Message 
                        msgBoxText = Constants.Common.PRINT_MSG;
                        // The second button, No, is the default, so pressing Enter does not print.
                        // Choosing No resets the phone-wait data and returns.
                        if (ZalviRen.Show(msgBoxText, Constants.Common.CAPTION, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                        {
                            ResetPhoneWaitFormData();
                            return;
                        }

                        // Lets pending UI messages run, such as repainting after the dialog
                        // closes, before the print call. PrintTicketByPNRNo receives the PNR and
                        // whether the selector value equals DBQueryValue.Booking.
                        Application.DoEvents();

                        //Print Tickets 
                        bool isPrint = TelsaRio.DataBase.ITSPrint.PrintTicketByPNRNo(currentPnrNo , AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == DBQueryValue.Booking);

                    } //if found..
                    else
                    {
                        //Record Not Found 
                        ZalviRen.Show(sRecentPNROStatus == "" ? Constants.Common.PRINT_RECORD_MSG : sRecentPNROStatus, Constants.Common.CAPTION, ZalviRen.MessageIcon.Error);
                        // An empty sRecentPNROStatus falls back to PRINT_RECORD_MSG. After the
                        // error, the form is reset and its colour codes are applied again.
                        ResetPhoneWaitFormData();
                        ApplyColorCode();
                        Application.DoEvents();
                    }
                } //if Print

                //if Cancel Ticket Selected
                else if(AppShared.ConvertToInt32(c31865be07ae9f07de8af5c7a035c07a8.SelectedValue) == 2)
                {
                   
                    //..
                    bool isSaved = DoCancelTicket(currentPnrNo);

                }//if Cancel Ticket
                
                
            }
            catch (Exception errOp)
            {
                // Every exception from the checks, the fetch, printing or cancelling is logged and
                // swallowed here.
                AppShared.SetErrorLog("BookAction(): " + errOp.ToString());
            }
        }
        #endregion

        #region Events-->lblManageFare_Click()
        private void lblManageFare_Click(object sender, EventArgs e)
        {
           
        }
        #endregion
        #region Events-->GetInformation_Click
        /// <summary>
        /// When transactionMode is Void, the user must first confirm clearing the form. Yes resets
        /// it and goes on. No refocuses cd3aa8053f2cda46330376264ca49bf3c and returns without
        /// opening the information form.
        /// </summary>
        private void GetInformation_Click()
        {
            try
            {
                //If booking Been Done then Clear
                if (transactionMode == AppShared.TransactionType.Void)
                {
                    if (ZalviRen.Show(Constants.Common.CANCEL_MSG, Constants.Common.CAPTION, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        ResetPhoneWaitFormData();
                    }
                    else
                    {
                        cd3aa8053f2cda46330376264ca49bf3c.Focus();
                        return;
                    }
                }

                ITSInformation frmInfo = new ITSInformation();

                //Set Location & Show Dialog..
                frmInfo.StartPosition = FormStartPosition.Manual;
                // Places the modal ITSInformation form at this form's top-left corner, so it
                // overlays the booking window.
                frmInfo.Location = new System.Drawing.Point(Location.X, Location.Y);
                frmInfo.ShowDialog();


            }
            catch (Exception errOp)
            {
                AppShared.SetErrorLog("Information_Click()(" + errOp.ToString());
            }

            // This line runs after the dialog closes and also after a caught exception.
            cd3aa8053f2cda46330376264ca49bf3c.Focus();
        }
        #endregion
        #endregion

        #region Events-->cmbChartName_SelectionChangeCommitted
        /// <summary>
        /// Sets the chart mode before ResetFormData, so the reset runs with the ViewBookingChart
        /// mode already set.
        /// </summary>
        private void cmbChartName_SelectionChangeCommitted(object sender, EventArgs e)
        {
            loadChartMode = AppShared.LoadChart.ViewBookingChart;
            
            ResetFormData();
        }
        #endregion
        #region dg_CellContentClick()
        /// <summary>
        /// Header-row clicks have RowIndex -1 and are ignored. The Print and SeatView columns are
        /// each checked separately against the clicked column index.
        /// </summary>
        private void dg_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex >= 0)
            {
                // This field is cleared on every data-row click, before either action runs.
                c85925175bd15d2f0e09fa359d06f106f = "";
                if (e.ColumnIndex == grdButtons.Print.Index)
                {
                    PrintTic(e.RowIndex);
                }

                if (e.ColumnIndex == grdButtons.SeatView.Index)
                {
                    TelsaRio.Class.Properties.PROP_CurBookingVars curTripValues = new TelsaRio.Class.Properties.PROP_CurBookingVars();

                    // The arrangement, route, route time and times come from the clicked row.
                    // ConvertToInt32 and SafeString turn the cell objects into int and string
                    // values.
                    int ArragementID = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells[clmnArrangementID].Value);

                    // The from and to cities and the journey date come from the multi-view filter
                    // controls, not from the row.
                    int mFrmCity = AppShared.ConvertToInt32(cmbFrom_MultiView.SelectedValue);
                    int mToCity = AppShared.ConvertToInt32(cmbTo_Multiview.SelectedValue);
                    int mRouteID = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells[clmnRouteID].Value);
                    string mCarDepartureTime = AppShared.SafeString(c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells[clmnRouteTime].Value);
                    int mRouteTimeID = AppShared.ConvertToInt32(c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells[clmnRouteTimeID].Value);
                    string mCarJourneyCityTime = AppShared.SafeString(c2205b2e68b49aef370517fd9ddf1318d.Rows[e.RowIndex].Cells[clmnJourneyCityTime].Value);
                    curTripValues.CM_CompanyID = AppShared.Company_Id_Session;  //Company ID
                    curTripValues.RT_RouteTimeID = mRouteTimeID;  //Route Time ID
                    curTripValues.RM_RouteID = mRouteID;  //Route ID
                    curTripValues.RTM_FromCityID = mFrmCity;   //City ID
                    curTripValues.RTM_ToCityID = mToCity;    //City ID
                    curTripValues.JM_JourneyStartDate = dtpDate_Multi.Value;   //Journey Date      
                    curTripValues.JM_JourneyStartTime = mCarDepartureTime; //Journey Start Time
                    curTripValues.JM_JourneyCityTime = mCarJourneyCityTime;  //Journey City Time
                    curTripValues.MainArragementID = ArragementID;
                    // Selects the ticket-summary report with value 1. ITSCrystalReports receives
                    // the whole trip object and is shown without blocking, as a non-modal window.
                    curTripValues.ReportName = "ReportTicketSum";
                    curTripValues.ReportValue = 1;

                    ITSCrystalReports report = new ITSCrystalReports(curTripValues); //Journey Arrangement ID    
                    report.Show();
                }
            }

        }
        #endregion
        #region dg_CellMouseEnter()

        /// <summary>
        /// Every column except the route-time column refreshes the seat view, passing the grid by
        /// reference. Errors are logged rather than raised.
        /// </summary>
        private void dg_CellMouseEnter(object sender, DataGridViewCellMouseEventArgs e)
        {
            try
            {
                if (c2205b2e68b49aef370517fd9ddf1318d.Columns[e.ColumnIndex].Name != clmnRouteTime)
                {
                    SeatViewBeforeJourney(ref c2205b2e68b49aef370517fd9ddf1318d);
                }
            }
            catch (Exception errOp)
            {
                AppShared.SetErrorLog("dg_CellMouseEnter() " + errOp.ToString());
            }
        }
        #endregion
    }
}
