/*
 * Handles focus entry into the booking form's seat, ticket, point and passenger text boxes, and
 * loads route data into the form. On entry each box first goes through FormTextControl with
 * "OnEnter". Then, depending on its Tag and on multi-passenger mode
 * (cd441d5727eef1261333141ec2e50a891 checked or SyteVel.OS_AllowToFetchAllPaxDetail), the box may
 * be marked occupied, record the seat-row suffix in seatBoxNameSuffix, trigger a passenger fetch,
 * or copy bill and print serial numbers from the previous row. GenerateDataFromXML rebuilds the
 * distinct trip list from the pickup/drop data and extra sub-routes, binds routes and the
 * from-city combo, then sets the intro label.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Data.SqlClient;
using System.Media;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Enter handler for ticket and point boxes: checks a typed ticket number against the
        /// booked-seat cache, and preselects the text of pickup, boarding, dropping and alighting
        /// boxes.
        /// </summary>
        protected void txt_SeatNo_Enter(object sender, EventArgs e)
        {
            FormTextControl(sender, "OnEnter");

            if (sender is TextBox)
            {
                if (((TextBox)sender).Text.ToString() != "")
                {
                    long ticketNoValue;
                    if (((TextBox)sender).Tag.ToString().ToUpper() == "TICKETNO" && long.TryParse(((TextBox)sender).Text.ToString(), out ticketNoValue))
                    {
                        // The filter text is built by concatenating the box's raw text, so it is
                        // only applied when the ticket number is numeric. Working on a copy leaves
                        // the cached table's own view filter untouched.
                        DataTable dttbl = dtBookedSeats.Copy();
                        dttbl.DefaultView.RowFilter = "ticket_no=" + ((TextBox)sender).Text.ToString() + " and trans_no <> 0";
                        dttbl = dttbl.DefaultView.ToTable();
                        // No booked row has this ticket with a nonzero trans_no, so the box is
                        // passed to SetControleProperty as "ShowAlreadyOccupied".
                        if (dttbl.Rows.Count == 0)
                        {
                            SetControleProperty(sender, "ShowAlreadyOccupied");
                        }
                    }
                }
            }

            if(sender is TextBox)
            {
                if (((TextBox)sender).Text.ToString() != "")
                {
                    // Selecting the whole text means the next keystroke replaces the stored point
                    // name instead of appending to it.
                    if (((TextBox)sender).Tag.ToString().ToUpper() == "PICKUPPOINT" || ((TextBox)sender).Tag.ToString().ToUpper() == "BOARDINGPOINT" ||
                        ((TextBox)sender).Tag.ToString().ToUpper() == "DROPPINGPOINT" || ((TextBox)sender).Tag.ToString().ToUpper() == "ALIGHTINGPOINT")
                    {
                        ((TextBox)sender).SelectionStart = 0;
                        ((TextBox)sender).SelectionLength=((TextBox)sender).Text.Length;
                    }
                }
            }
        }

        /// <summary>
        /// Enter handler shared by the passenger-row boxes. The Tag decides the action, and boxes
        /// whose Tag matches none of the multi-mode cases return early. After that, entering the
        /// panel's last box can run the no-door validation, and a TxtSNo box can inherit serial
        /// numbers from the row above.
        /// </summary>
        void TextBoxEnter(object cntrl, EventArgs e)
        {
            FormTextControl(cntrl, "OnEnter");
            string lastTextBoxName = "";
            if (cntrl is TextBox)
            {
                if (cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
                {
                    // A TICKETNO box only seeds seatBoxNameSuffix when the booking summary has
                    // rows and no suffix is stored yet. The suffix is the name from character 10
                    // on, so a 14-character name yields its last 4 characters.
                    if (((TextBox)cntrl).Tag.ToString().ToUpper() == "TICKETNO".ToUpper() && dtBookingSummary != null)
                    {
                        if (dtBookingSummary.Rows.Count > 0)
                        {
                            
                            if (seatBoxNameSuffix == "")
                            {
                                seatBoxNameSuffix = ((TextBox)cntrl).Name.ToString().Substring(10, ((TextBox)cntrl).Name.Length - 10);
                            }
                        }
                    }

                    // In multi mode a PARTY box is marked occupied and skips the last-box and
                    // serial-number steps below.
                    if (((TextBox)cntrl).Tag.ToString() == "PARTY")
                    {
                        SetControleProperty(cntrl, "ShowAlreadyOccupied");
                        return;
                    }
                    else if (((TextBox)cntrl).Tag.ToString() == "SEATNO")
                    {
                        lastTextBoxName = ((TextBox)cntrl).Name.ToString();
                        if (seatBoxNameSuffix != lastTextBoxName)
                        {
                            // The stored value becomes the name's tail from character 10, the same
                            // form the TICKETNO branch uses. The comparison above is against the
                            // full name.
                            seatBoxNameSuffix = lastTextBoxName.Substring(10, lastTextBoxName.Length - 10);
                        }
                    }
                    else if (((TextBox)cntrl).Tag.ToString() == "MOBILE")
                    {
                        // Remove(13, 6) drops six characters starting at index 13, so the name
                        // must be at least 19 characters long or Remove throws. The remainder,
                        // prefixed with "button_Passenger", names the fetch button for the same
                        // row.
                        Button btnfetch = FindControlMe("button_Passenger" + ((TextBox)cntrl).Name.ToString().Remove(13, 6), typeof(Button));
                        if (btnfetch != null)
                        {
                            fetchPassengerDetail(btnfetch, e);
                        }
                    }
                    else
                    {
                        return;
                    }
                }
                else
                {
                    // Outside multi mode, a MOBILE box at booking-type index 0 reruns the
                    // booking-type change handler and stops. Every other case is marked occupied
                    // and continues.
                    if (cmbBookingType.SelectedIndex == 0)
                    {
                        if (((TextBox)cntrl).Tag.ToString() == "MOBILE")
                        {
                            cmbBookingType_SelectedIndexChanged(cntrl, new EventArgs());
                            return;
                       }
                        else
                        {
                            SetControleProperty(cntrl, "ShowAlreadyOccupied");
                        }
                    }
                    else
                    {
                        SetControleProperty(cntrl, "ShowAlreadyOccupied");
                    }
                }
            }
            else
            {
                return;
            }

            // The panel must match the mode, because the box's position is taken from this panel's
            // control collection.
            Panel pnlAll = null;
            if (cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail)
            {
                pnlAll = this.pnlSeatsMulti;
            }
            else
            {
                pnlAll = this.pnlSeats;
            }

            //IN CASE OF ARRANGEMENT WITHOUT DOOR
            Control.ControlCollection CtrlColl = pnlAll.Controls;
            int Ctrcount = CtrlColl.Count;
            
            int index = pnlAll.Controls.IndexOf(cntrl as Control);
            
            // In multi mode the last box index is countEndIndex * AppControlInPnlCollection - 1.
            // For example, 3 rows of 5 controls give index 14. Otherwise the last index is the
            // panel's control count minus 1.
            int countEndIndex = AppShared.ConvertToInt32(ced0e3fea6ace2167feca21729f26436e.Text);

             //IF LAST TEXTBOX THEN
            if (index == (((cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail) ? (countEndIndex * AppControlInPnlCollection) : Ctrcount) - 1))
            {
                // Booking type value "1" on a trip whose first row has Door_Closing other than 1
                // triggers ValidateBookingWithOutDoor with "BEFORE_SAVE_NONADVANCED".
                if (cmbBookingType.SelectedValue.ToString() == "1")
                {
                    if (AppShared.ConvertToDouble(cd480b4ba3a81f1f8ed38275716d7c226.Rows[0]["Door_Closing"]) != 1)
                    {
                        string err = ValidateBookingWithOutDoor("BEFORE_SAVE_NONADVANCED");
                    }
                }
            }

           // Substring(10, 6) throws ArgumentOutOfRangeException for names shorter than 16
           // characters, so every box reaching this line needs a name at least that long. The copy
           // runs only when the check box itself is checked.
           if(((Control)cntrl).Name.ToString().Substring(10,6) == "TxtSNo" &&  cd441d5727eef1261333141ec2e50a891.Checked)
            {
                Panel pnlAll2 = cd441d5727eef1261333141ec2e50a891.Checked || SyteVel.OS_AllowToFetchAllPaxDetail ? this.pnlSeatsMulti : this.pnlSeats;
                // Remove(10, 6) drops the box-kind characters, and Convert.ToInt32 must be able to
                // parse the rest, otherwise it throws. The previous row's boxes are found at that
                // number minus 1, so the first row has no source box.
                Control[] CtrlToBillSNo = pnlAll2.Controls.Find("TxtBillSNo" + Convert.ToInt32(((Control)cntrl).Name.Remove(10, 6)).ToString(), ((Control)cntrl).Name.Remove(10, 6) != "" ? true : false);
                Control[] CtrlFromBillSNo = pnlAll2.Controls.Find("TxtBillSNo" + (Convert.ToInt32(((Control)cntrl).Name.Remove(10, 6)) - 1).ToString(), ((Control)cntrl).Name.Remove(10, 6) != "" ? true : false);

                Control[] CtrlToPrintSNo = pnlAll2.Controls.Find("TxtPrintSNo" + Convert.ToInt32(((Control)cntrl).Name.Remove(10, 6)).ToString(), ((Control)cntrl).Name.Remove(10, 6) != "" ? true : false);
                Control[] CtrlFromPrintSNo = pnlAll2.Controls.Find("TxtPrintSNo" + (Convert.ToInt32(((Control)cntrl).Name.Remove(10, 6)) - 1).ToString(), ((Control)cntrl).Name.Remove(10, 6) != "" ? true : false);

                // Existing serial numbers are kept. Only an empty or whitespace bill or print box
                // takes the previous row's value.
                if (CtrlToBillSNo.Length > 0 && CtrlFromBillSNo.Length > 0)

                {
                    if (((TextBox)CtrlToBillSNo[0]).Text.ToString().Trim() == "")
                    {
                        ((TextBox)CtrlToBillSNo[0]).Text = ((TextBox)CtrlFromBillSNo[0]).Text;
                    }
                    if (((TextBox)CtrlToPrintSNo[0]).Text.ToString().Trim() == "")
                    {
                        ((TextBox)CtrlToPrintSNo[0]).Text = ((TextBox)CtrlFromPrintSNo[0]).Text;
                    }
                  
                }
            }
        }
       
        /// <summary>
        /// F11 on the form calls SubSubSmartUtilityReset.
        /// </summary>
        void ITSDownloadForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F11)
            {
                SubSubSmartUtilityReset();
            }
        }
        /// <summary>
        /// Disposes the nine shared ITSDatabase datasets and clears their references so they can be
        /// reloaded. Exceptions are swallowed, so if one Dispose throws (for example on a dataset
        /// that is already null), the later datasets are neither disposed nor set to null.
        /// </summary>
        void DisposeAllTable()
        {
            try
            {
                ITSDatabase.ds_AllAgent.Dispose();
                ITSDatabase.ds_AllBranch.Dispose();
                ITSDatabase.ds_BookingType.Dispose();
                ITSDatabase.ds_BranchUsers.Dispose();
                ITSDatabase.ds_BusArrangement.Dispose();
                ITSDatabase.ds_CompMarquee.Dispose();
                ITSDatabase.ds_GuestType.Dispose();
                ITSDatabase.ds_ITSMarquee.Dispose();
                ITSDatabase.ds_RTPickUpDrop.Dispose();

                ITSDatabase.ds_AllAgent = null;
                ITSDatabase.ds_AllBranch = null;
                ITSDatabase.ds_BookingType = null;
                ITSDatabase.ds_BranchUsers = null;
                ITSDatabase.ds_BusArrangement = null;
                ITSDatabase.ds_CompMarquee = null;
                ITSDatabase.ds_GuestType = null;
                ITSDatabase.ds_ITSMarquee = null;
                ITSDatabase.ds_RTPickUpDrop = null;
            }
            catch
            {
              
            }
        }
        /// <summary>
        /// Loads trip and route data and selects the starting city. Any exception is written to the
        /// error log and the form keeps whatever state it reached.
        /// </summary>
        public void GenerateDataFromXML()
        {
            try
            {
                // from xml file
                if (!AppShared.XmlSourceMemory)
                {
                    // In file mode the cached datasets are released before rtPickUpDropData is
                    // read again from the decrypted XML.
                    intWhichProcedure = 1;
                    DisposeAllTable();
                    GC.Collect();
                }

                if (!AppShared.XmlSourceMemory)
                {
                    rtPickUpDropData = AppShared.Decrypt_ReadXml(ITSDatabase.RTPickUpDroppt);
                }
                else
                {
                    rtPickUpDropData = ITSDatabase.ds_RTPickUpDrop.Copy();
                }
                // DoEvents lets the form repaint between the slow loading steps.
                Application.DoEvents();

                iSmartUtilityTimer();

                cd7b96b28236fb15d452b906a0159003e = rtPickUpDropData.Tables[0];
                String[] Selectedfields = new String[] { "Trip_Id", "Route_Id", "Trip_Code", "Trip_Name" };
                // ToTable(true, ...) keeps one row per distinct combination of trip id, route id,
                // trip code and trip name.
                cd7b96b28236fb15d452b906a0159003e = cd7b96b28236fb15d452b906a0159003e.DefaultView.ToTable(true, Selectedfields);

                DataTable dtExtraSubRoute = ITSDatabase.dtExtraSubRoute.Copy();
                DataTable dtTemp = new DataTable();
                // Without extra sub-routes the table holds only the city columns of its query.
                if (dtExtraSubRoute.Rows.Count > 0)
                    dtTemp = dtExtraSubRoute.DefaultView.ToTable(true, Selectedfields);
                // Merge adds the source columns to a table that has none, so the merge also works
                // when there are no extra sub-routes. Then a second distinct pass collapses trips
                // present in both sources.
                dtTemp.Merge(cd7b96b28236fb15d452b906a0159003e);
                cd7b96b28236fb15d452b906a0159003e = dtTemp.DefaultView.ToTable(true, Selectedfields);


                LoadRoute(cd7b96b28236fb15d452b906a0159003e);
                Application.DoEvents();
                
                // A LastFromId of 0 falls back to the branch's own city.
                if (LastFromId == 0)
                {
                    LastFromId = AppShared.Branch_CityId;
                }

                DataTable dttbl = dtFromCity.Copy();
                if (dttbl.Rows.Count > 0)
                {
                    // The combo is only set when that city id exists in dtFromCity. Is_Binding is
                    // false during the assignment so the combo's handlers can tell it apart from a
                    // user change.
                    dttbl.DefaultView.RowFilter = "city_Id=" + LastFromId;
                    dttbl = dttbl.DefaultView.ToTable();
                }


                if (dttbl.Rows.Count > 0)
                {
                    Is_Binding = false;
                    cmbFromCity.SelectedValue = LastFromId;
                    Is_Binding = true;
                }
               
                Is_Binding = false;

                Application.DoEvents();
                // The from-city handler is called explicitly, so the dependent lists are refreshed
                // even when the selected value did not change.
                cmbFromCity_SelectedIndexChanged(cmbFromCity, new EventArgs());
                Application.DoEvents();

                if (dtFromCity.Rows.Count > 0)
                {
                    int it = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                }

                if (dtToCity.Rows.Count > 0)
                {
                    int it = AppShared.ConvertToInt32(cmbToCity.SelectedValue);
                }

                int pickupdropid = 0;
                // The first route-time row's PickupDropId is then used as a Trip_Id filter. With
                // no rows the id stays 0, and AppSetIntroLabel is only called when a matching row
                // exists.
                if (dtRouteTimeCount.Rows.Count > 0)
                {
                    pickupdropid = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["PickupDropId"]);
                }

                dttbl = dtRouteTimeCount.Copy();
                if (dttbl.Rows.Count > 0)
                {
                    dttbl.DefaultView.RowFilter = "Trip_Id=" + pickupdropid;
                    dttbl = dttbl.DefaultView.ToTable();
                }
                
                if (dttbl.Rows.Count > 0)
                {
                   AppSetIntroLabel(dttbl.Rows[0]);
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("function GenerateDataFromXML " + ex.ToString());
            }
        }
        /// <summary>
        /// Adds the passenger, seat, fare, point, status, city, journey-date and print-block
        /// columns to the given table and returns that same instance. Calling it on a table that
        /// already has any of these column names throws DuplicateNameException. from_city_id is
        /// typed string, while from_city and to_city are int.
        /// </summary>
        DataTable getDataTableStructureFROM(DataTable mtable)
        {
            DataColumn dc_Passenger_Name = mtable.Columns.Add("Passenger_Name", typeof(string));
            DataColumn dc_Seat_No = mtable.Columns.Add("Seat_No", typeof(string));
            DataColumn dc_Mobile_No = mtable.Columns.Add("Mobile_No", typeof(string));
            DataColumn dc_Address = mtable.Columns.Add("Address", typeof(string));
            DataColumn dc_Fare = mtable.Columns.Add("Fare", typeof(string));
            DataColumn dc_MPoint_Earn = mtable.Columns.Add("MPoint_Earn", typeof(int));
            DataColumn dc_MPoint_Adjust = mtable.Columns.Add("MPoint_Adjust", typeof(int));
            mtable.Columns.Add("Seat_Status", typeof(string));
            mtable.Columns.Add("Booking_Status", typeof(string));
            DataColumn dc_from_city_id = mtable.Columns.Add("from_city_id", typeof(string));
            DataColumn dc_from_city = mtable.Columns.Add("from_city", typeof(int));
            DataColumn dc_to_city = mtable.Columns.Add("to_city", typeof(int));
            mtable.Columns.Add("DateOfJourney", typeof(DateTime));
            DataColumn dc_PrintBlocked = mtable.Columns.Add("PrintBlocked", typeof(int));

            return mtable;
        }
    }
}
