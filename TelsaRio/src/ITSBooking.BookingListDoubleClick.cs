/*
 * Reloads a listed booking into the booking form for editing when its Edit cell is double-clicked.
 * The handler reads the booking's values from the grid row, then picks the journey date,
 * from-city, to-city and route-time count in that order, because each later selection depends on
 * data the earlier one fills in. It then lays out the seats, fills the passenger, fare and
 * booking-type fields and reselects the booked seats through InitSelectSeats. Any exception along
 * the way is caught and shown as a warning, and fields already filled stay as they are.
 */
using Newtonsoft.Json;
using System;
using System.Data;
using System.Management;
using System.Text;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        #region Non-Pre Booking
        /// <summary>
        /// Only a double-click in the column whose header equals the localized GridEdit text, on a
        /// row whose Status converts to 0, goes past the reset of strArrangementCode. Every other
        /// cell is ignored.
        /// </summary>
        private void dgvBookingList_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                // strArrangementCode is a form field that keeps its value between calls. It is
                // cleared on every double-click and set again from the row only when the edit goes
                // ahead.
                strArrangementCode = "";
                if (dgvBookingList.Columns[e.ColumnIndex].HeaderText == ITSResMan.GetString("GridEdit"))
                {
                    int status = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["Status"].Value);
                    if (status == 0)
                    {
                        // Answering No cancels before any form control has been changed. Yes
                        // continues with the reload.
                        if (ZalviRen.Show(ITSResMan.GetString("BookingAvailablecannotedit"), ITSResMan.GetString("msgBoxCaption"), ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
                            return;
                        // These start as empty arrays and are reallocated once the number of
                        // schedule segments is known.
                        string[] Scheduleid = new string[0], tripid = new string[0], BusID = new string[0], NoOfSeats = new string[0];
                        var schID = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["Schedule ID"].Value);
                        // Schedule ID holds '|'-separated segments, each a comma-separated list of
                        // fields. GSTFlag decides how many fields a segment must have: with
                        // GstFlag 0, "12,3,7,A1|15,4,7,A2" gives two four-field segments.
                        var scheduleid = schID.Split('|'); int GstFlag = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["GSTFlag"].Value);
                        int fcity = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["FromID"].Value); int tcity = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["ToID"].Value);
                        int routetimecountid = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["RouteTimeCountID"].Value); int schtripID = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["schtripid"].Value);
                        string NoOfSeat = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["NoOfSeats"].Value);
                        var Department = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["Department"].Value);
                        var BookingType = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["BookingType"].Value); var Doj = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["DOJ"].Value);
                        int typeuser = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["TypeUser"].Value); int typeid = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["TypeID"].Value);
                        var ticketno = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["TicketNo"].Value);
                        int Igst = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["IGST"].Value);
                        int branchid = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["BranchID"].Value); int branchuser = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["BranchUser"].Value);
                        var branchamt = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["BranchAmount"].Value);
                        int ptoint = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["Pickuppoint"].Value); int drpopint = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["Dropingpoint"].Value);
                        var passengername = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["PassengerName"].Value); var phone = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["Phone"].Value);
                        var ptaddress = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["PTAddress"].Value); var remarks = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["Remarks"].Value);
                        var mail = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["Email"].Value); int availableid = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["AvBookingID"].Value);
                        // The arrangement code is kept on the form, so later steps in this
                        // handler, such as ApplyColorCodeWithArrangement, run after it has been
                        // set.
                        strArrangementCode = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["ArrangementCode"].Value);
                        var agentname = AppShared.SafeString(dgvBookingList.Rows[e.RowIndex].Cells["AgentName"].Value);
                        var TicketCost = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["TicketCost"].Value);
                        var ServiceTaxAMount = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["ServiceTaxAMount"].Value); var ROAmount = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["ROAMount"].Value);
                        var ServiceCharge = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["ServiceCharge"].Value); var TollTaxAmount = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["TollTaxAmount"].Value);
                        var ConvienceToll = AppShared.ConvertToDouble(dgvBookingList.Rows[e.RowIndex].Cells["ConvienceToll"].Value);
                        var Reduction = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["Reduction"].Value); var NetAmt = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["NetAmt"].Value);
                        var Paymode = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["Payment Mode"].Value);
                        var emailsendmode = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["EmailSendMode"].Value);
                        var mobilesendmode = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["MobileSendMode"].Value);
                        var EarnPer = AppShared.ConvertToInt32(dgvBookingList.Rows[e.RowIndex].Cells["EarnPer"].Value);
                        int yr, mon, day;
                        // DOJ is read as day/month/year split on '/'. For example, "05/11/2023"
                        // gives day 5, month 11, year 2023. If there are fewer than three parts,
                        // or the numbers make an invalid date, this throws and the catch ends
                        // the edit with a warning.
                        day = AppShared.ConvertToInt32(Doj.Split('/')[0]);
                        mon = AppShared.ConvertToInt32(Doj.Split('/')[1]);
                        yr = AppShared.ConvertToInt32(Doj.Split('/')[2]);
                        // Doclick gets the journey date before any city or route is selected.
                        Doclick(new DateTime(yr, mon, day));
                        Scheduleid = new string[scheduleid.Length];
                        tripid = new string[scheduleid.Length];
                        BusID = new string[scheduleid.Length];
                        NoOfSeats = new string[scheduleid.Length];
                        // sche gets four slots per segment when GstFlag is 0 and five otherwise.
                        // Slots that are not written stay null. For example, two GST segments give
                        // 10 slots, of which 8 are filled.
                        string[] sche = new string[scheduleid.Length * (GstFlag == 0 ? 4 : 5)];
                        var cnt = 0;
                        // A segment whose field count does not match the flag is skipped. Its
                        // index in the per-segment arrays stays null, and it adds nothing to sche.
                        for (int p = 0; p < scheduleid.Length; p++)
                        {
                            var ssid = scheduleid[p].Split(',');
                            if (GstFlag == 0 && ssid.Length == 4)
                            {
                                // A non-GST segment adds only its first two fields to sche.
                                Scheduleid[p] = ssid[0];
                                tripid[p] = ssid[1];
                                BusID[p] = ssid[2];
                                NoOfSeats[p] = ssid[2] + ssid[3];
                                // The post-increment means the first write lands at index 0.
                                sche[cnt++] = ssid[0];sche[cnt++] = ssid[1];
                            }
                            else if (GstFlag == 1 && ssid.Length == 5)
                            {
                                // A GST segment adds its first four fields to sche. For
                                // "12,3,7,A1,B1", sche receives 12, 3, 7 and A1.
                                Scheduleid[p] = ssid[0];
                                tripid[p] = ssid[1];
                                BusID[p] = ssid[2];
                                NoOfSeats[p] = ssid[3] + ssid[4];
                                sche[cnt++] = ssid[0]; sche[cnt++] = ssid[1];
                                sche[cnt++] = ssid[2]; sche[cnt++] = ssid[3];
                            }
                        }
                        DataTable ldtScheduleDetails1 = new DataTable();
                        // The from-city list is rebound from dtFromCity before its value is
                        // chosen.
                        cmbBranchName1(dtFromCity);
                        // IsBindEvent is set true around each programmatic combo selection in this
                        // handler.
                        IsBindEvent = true;
                        cmbFromCity.SelectedValue = fcity;
                        IsBindEvent = true;
                        if (objDataset.Tables.Count > 0)
                        {
                            // This reads Tables[1] when Count is only known to be greater than 0.
                            // A dataset with a single table throws here, and the catch shows a
                            // warning.
                            if (objDataset.Tables[1].Rows.Count > 0)
                            {
                                // The filter works on a copy, so the table inside objDataset is
                                // left unfiltered. An empty copy skips the filter and passes
                                // through as it is.
                                dtToCity = objDataset.Tables[1].Copy();
                                if (dtToCity.Rows.Count > 0)
                                {
                                    // This keeps only destinations whose FROMCITYID equals the
                                    // chosen origin. For example, fcity 3 gives "FROMCITYID=3".
                                    dtToCity.DefaultView.RowFilter = "FROMCITYID=" + fcity;
                                }
                                // ToTable turns the filtered view into a new table. Without it,
                                // dtToCity would still hold every row.
                                dtToCity = dtToCity.DefaultView.ToTable();
                            }
                        }
                        cmbToCityBind1(dtToCity);
                        IsBindEvent = true;
                        cmbToCity.SelectedValue = tcity;
                        // The schedule lookup below reads the form field dtRouteTimeCount, not the
                        // returned dt.
                        var dt = ReadRouteTimeCount1(fcity, tcity);
                        // IsTrip is reset first, so it stays 0 when no route row is found.
                        IsTrip = 0;
                        ldtScheduleDetails1 = dtRouteTimeCount.Copy();
                        // The filter compares ROUTETIMECOUNTID, FROMCITYID and TOCITIID against
                        // the row's RouteTimeCountID, schtripid and Department values. Department
                        // is put into the expression as raw text, so an empty value leaves
                        // "TOCITIID =" with nothing after it, the filter throws, and the
                        // catch ends the refill with a warning.
                        string ldtExpression1 = "ROUTETIMECOUNTID= " + routetimecountid + " and FROMCITYID =" + schtripID + " and TOCITIID =" + Department;
                        // This count is taken before the filter. If the table has rows but none
                        // match, Rows[0] throws and the catch shows the exception text instead of
                        // the BookingInvalidNDCntc message.
                        if (ldtScheduleDetails1.Rows.Count > 0)
                        {
                            ldtScheduleDetails1.DefaultView.RowFilter = ldtExpression1;
                            ldtScheduleDetails1 = ldtScheduleDetails1.DefaultView.ToTable();
                            IsBindEvent = true;
                            // The first matching row drives the route-time selection, IsTrip, the
                            // drop sequence, the route and the seat layout.
                            cbo_RouteTimeCount = AppShared.ConvertToInt32(ldtScheduleDetails1.Rows[0]["ROUTETIMECOUNTID"]);
                            cmb_RouteTimeCount.SelectedValue = cbo_RouteTimeCount;
                            // TRIPFROM and TRIPTO are joined as text and then converted. TRIPFROM
                            // 1 and TRIPTO 2 give 12.
                            IsTrip = AppShared.ConvertToInt32(AppShared.SafeString(ldtScheduleDetails1.Rows[0]["TRIPFROM"]) + (AppShared.SafeString(ldtScheduleDetails1.Rows[0]["TRIPTO"])));
                            ReadDropSeqofSchedule(ldtScheduleDetails1);
                            DataRow row = ldtScheduleDetails1.Rows[0];
                            ReadRouteByRouteTimeCountID(row);
                            SeatLayout1(row);
                            IsBindEvent = true;
                        }
                        else
                        {
                            // An empty route table ends the edit here. The cities already selected
                            // stay in the form.
                            ZalviRen.Show(ITSResMan.GetString("BookingInvalidNDCntc"), ITSResMan.GetString("msgBoxCaption"), ZalviRen.MessageIcon.Warning);
                            return;
                        }
                        // Pickup and drop points are set once the route row has been read. They
                        // are set again near the end, after the seat-selection calls.
                        cmbPickUpPoint.SelectedValue = ptoint;
                        CmbDropPoint.SelectedValue = drpopint;
                        IsBindEvent = true;
                        // The route-time value is read back from the combo, so the field matches
                        // what the combo actually holds after the selection.
                        cbo_RouteTimeCount = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                        txtAvBooking.Text = availableid.ToString();
                        txtPassengerName.Text = passengername;
                        txtMobileNo.Text = phone;
                        txtAddress.Text = ptaddress;
                        txttktcost.Text = TicketCost.ToString();
                        txtservicetax.Text = ServiceTaxAMount.ToString();
                        txtroamt.Text = ROAmount.ToString();
                        txtservicechrge.Text = ServiceCharge.ToString();
                        txttolltax.Text = TollTaxAmount.ToString();
                        txtconvntoll.Text = ConvienceToll.ToString();
                        cmbBookingType.SelectedValue = BookingType;
                        // BookingType decides which extra controls are filled. Values other than
                        // 4, 2, 5, 6 and 7 fill none of them. Value 6 resets the payment type to
                        // its first item and clears the payment string.
                        if (BookingType == 4)
                        {
                            cmbTicketStock.SelectedValue = typeid;
                            cmbTicketUser.SelectedValue = typeuser;
                            txtTicketNo.Text = ticketno;
                        }
                        else if (BookingType == 2)
                        {
                            cmbBranchName.SelectedValue = branchid;
                            cmbBranchUser.SelectedValue = branchuser;
                            txtBranchAmt.Text = branchamt;
                        }
                        else if (BookingType == 5)
                        {
                            cmbCardType.SelectedValue = typeid;
                            cmbCardTypeUser.SelectedValue = typeuser;
                        }
                        else if (BookingType == 6)
                        {
                            cmbPaymentType.SelectedIndex = 0;
                            txtPaymenteString.Text = "";
                        }
                        else if (BookingType == 7)
                        {
                            txtagentname.Text = agentname;
                        }
                        SetPaymentTypeMode(false, false);
                        // GstFlag is carried into cmb_DownPoint.Checked through ConvertToBoolean.
                        cmb_DownPoint.Checked = AppShared.ConvertToBoolean(GstFlag);
                        // IsAvBookingEvent is cleared first. The text-changed handler is then
                        // called directly, with the available-booking ID written to txtAvBooking
                        // above.
                        IsAvBookingEvent = false;
                        txtAvBooking_TextChanged(txtAvBooking, new EventArgs());
                        // The seat details from sche go to InitSelectSeats. The callback is
                        // AfterSearchSeats_NonGst when GstFlag is 0 and AfterSearchSeats for any
                        // other flag value.
                        InitBookingTripDet = sche;
                        if (GstFlag == 0)
                        {                          
                            InitSelectSeats(InitBookingTripDet, AfterSearchSeats_NonGst);
                        }
                        else
                        {
                            InitSelectSeats(InitBookingTripDet, AfterSearchSeats);
                        }
                        // The text-changed call and the seat selection run a second time with the
                        // same inputs. IsAvBookingEvent is not changed between the two runs.
                        txtAvBooking_TextChanged(txtAvBooking, new EventArgs());
                        InitBookingTripDet = sche;
                        if (GstFlag == 0)
                        {
                            InitSelectSeats(InitBookingTripDet, AfterSearchSeats_NonGst);
                        }
                        else
                        {
                            InitSelectSeats(InitBookingTripDet, AfterSearchSeats);
                        }
                        LblRemarks.Text = remarks;
                        txtEmailAddress.Text = mail;
                        cmbPickUpPoint.SelectedValue = ptoint;
                        CmbDropPoint.SelectedValue = drpopint;
                        // The reaccommodate panel is shown. Then bgwBusSchedule is started and
                        // color codes are applied, using the strArrangementCode set from the row.
                        pnlReaccomodate.Visible = true;
                        RunWorkerBUSSCHEDULE(bgwBusSchedule);
                        ApplyColorCodeWithArrangement();
                        // For non-GST bookings, focus goes to the mobile number with its whole
                        // text selected, so typing replaces it. GST bookings go on to
                        // GridSeat_Click instead.
                        if (GstFlag == 0)
                        {
                            txtMobileNo.SelectionStart = 0;
                            txtMobileNo.SelectionLength = txtMobileNo.Text.Length;
                            txtMobileNo.Focus();
                        }
                        else
                        {
                            GridSeat_Click();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure in the handler lands here, including a bad DOJ, a failing row
                // filter or a missing table. Only the exception message is shown.
                ZalviRen.Show(ex.Message, ITSResMan.GetString("msgBoxCaption"), ZalviRen.MessageIcon.Warning);
            }
        }
        #endregion
    }
}
