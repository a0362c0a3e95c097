/*
 * Saves a booking with a chosen seat location, sends the booking's SMS notice through a web API,
 * and handles the two booking-option link events on the ITSBooking form. The three SaveAs methods
 * share one sequence: SaveData(true), set the seat-location combo and the seat-number text box,
 * then SaveBooking. SendSMSAndEmailAPI reads the booking row for currentPnrNo, builds an encrypted
 * query string and posts it. The link handlers set currentPnrNo or show a ticket, and both stop
 * early when LockedByOtherSystemUser returns true.
 */
using System;
using System.Windows.Forms;
using System.Data;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

        /// <summary>
        /// Sends the SMS notice for the booking whose PNR is in currentPnrNo.
        /// SeatNumber is not read here. Every failure ends in a message box and is never thrown to
        /// the caller.
        /// </summary>
        private void SendSMSAndEmailAPI(int SeatNumber)
       {
            try
            {
                string errorReason = "";
                // errorReason is not checked. If the fetch returns no rows, nothing is sent and no
                // message is shown.
                DataTable dataTable = ITSDatabase.FetchAllBookingDataByPNRNO(currentPnrNo, AppShared.Company_Id_Session,
                    RuleAction.BookTicket, out errorReason);
                if (dataTable.Rows.Count > 0)
                {
                    // Only the first row is read, so extra rows for the same PNR make no
                    // difference to the notice.
                    int BOOKINGID = AppShared.ConvertToInt32(dataTable.Rows[0]["BOOKINGID"]);
                    int TRIPROUTEID = AppShared.ConvertToInt32(dataTable.Rows[0]["TRIPROUTEID"]);
                    int ROUTEID = AppShared.ConvertToInt32(dataTable.Rows[0]["ROUTEID"]);
                    int BRANCHID = AppShared.ConvertToInt32(dataTable.Rows[0]["BRANCHID"]);
                    int REGISTRATIONID = AppShared.RegistrationID;
                    string PNRNO = AppShared.SafeString(dataTable.Rows[0]["PNRNO"]);
                    string Agent_Mobile_No = AppShared.CallCenterAPI.BUM_Agent_Number;



                    // Both ServicePointManager settings are process-wide, so they also apply to
                    // every later web request the application makes.
                    System.Net.ServicePointManager.Expect100Continue = true;
                    System.Net.ServicePointManager.SecurityProtocol = (System.Net.SecurityProtocolType)(0xc0 | 0x300 | 0xc00);

                    System.Net.WebClient w = new System.Net.WebClient();

                    w.Headers.Add("user-agent", "TelsaRio | " + AppShared.CurrentTelsaRioAssembly);

                    // The seven values are joined with "@@@" in a fixed order. For example,
                    // BOOKINGID 101, TRIPROUTEID 5 and ROUTEID 7 give "101@@@5@@@7@@@..." followed
                    // by branch, registration, PNR and agent number.
                    string sendString = "";
                    sendString = BOOKINGID.ToString();
                    sendString = sendString + "@@@" + TRIPROUTEID.ToString();
                    sendString = sendString + "@@@" + ROUTEID.ToString();
                    sendString = sendString + "@@@" + BRANCHID.ToString();
                    sendString = sendString + "@@@" + REGISTRATIONID.ToString();
                    sendString = sendString + "@@@" + PNRNO.ToString();
                    sendString = sendString + "@@@" + Agent_Mobile_No.ToString();

                    // The encrypted text becomes the whole query string, with no parameter name.
                    // Each character that could break a URL or a query (+, /, CR, LF, =, &) is
                    // swapped for a brace token. None of the tokens contains a character that a
                    // later Replace changes, so the order of the swaps does not matter.
                    string _url_parameters = AppShared.EncryptString(sendString, AppShared.SMS_Key);
                    _url_parameters = _url_parameters.Replace("+", "{%%P}");
                    _url_parameters = _url_parameters.Replace("/", "{%%S}");
                    _url_parameters = _url_parameters.Replace("\r", "{%%CR}");
                    _url_parameters = _url_parameters.Replace("\n", "{%%LF}");
                    _url_parameters = _url_parameters.Replace("=", "{%%EQ}");
                    _url_parameters = _url_parameters.Replace("&", "{%%MP}");
                    // IsoLogic is added after escaping so that its "&" and "=" stay real query
                    // separators. An OnDatabase value of 1 sends Valrovio, and any other value
                    // sends WELLEDEX.
                    _url_parameters = _url_parameters + "&IsoLogic=" + ((int)AppShared.OnDatabase == 1 ? "Valrovio" : "WELLEDEX");
                    string path = AppShared.DomainName_SMS + "/api/SMS/SendSMSAPI?" + _url_parameters;

                    string result = "";
                    try
                    {
                        // The request is a POST with an empty body, because all of the data
                        // travels in the URL.
                        result = w.UploadString(path, "POST", "");
                    }
                    catch (Exception p)
                    {
                        System.Windows.Forms.MessageBox.Show(p.Message);
                    }
                    // The inner catch only shows the error, so this notice and the seat refresh
                    // run whether or not the upload succeeded.
                    ZalviRen.Show("Sended", AppShared.MessageTitle, ZalviRen.MessageIcon.Information);
                    FillSeatAvailabilityLabel(true, true);
                    Application.DoEvents();
                }




            }
            catch (Exception ex)
            {
                // This catches failures outside the upload itself, such as the database fetch or
                // the encryption.
                System.Windows.Forms.MessageBox.Show(ex.Message);

            }
        }


        /// <summary>
        /// When AskForConfirmation is false, the user is asked first. Answering No (or closing the
        /// box) only refreshes the seat label and returns false without calling SaveBooking.
        /// Answering Yes goes on to the normal save below.
        /// </summary>
        bool SaveAsReserved(int Seat_Number, bool AskForConfirmation)
        {
            bool returnValue = false;
            try
            {
                // When AskForConfirmation is true, no question is asked and the method goes
                // straight to the save.
                if (!AskForConfirmation)
                {
                    msgBoxText = "Do you want to save this Reservation? ";

                    if (ZalviRen.Show(msgBoxText, AppShared.MessageTitle, ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Information) != ZalviRen.DialogResult.Yes)
                    {
                        if (!AskForConfirmation)
                        {
                            // On the No path, SaveData(true) and the seat refresh still run, but
                            // SaveBooking and LoadAmenities do not.
                            System.GC.Collect();
                            SaveData(true);
                            suppressAutoTab = false;
                            FillSeatAvailabilityLabel(true, true);
                        }
                        return returnValue;
                    }
                }

                Application.DoEvents();
                SaveData(true);

                // The seat location and seat number are set after SaveData and just before
                // SaveBooking, so these two values are the ones in place when the booking is
                // saved. DEFAULT marks this save as a reservation.
                c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = ((int)AppShared.SEAT_LOCATION.DEFAULT).ToString();
                c2ea7ff15e62dd24704036b50d6f912cc.Text = Seat_Number.ToString();

                // This passes the inverse of AskForConfirmation. A caller that asked the user
                // (false) passes true, and a caller that skipped the question passes false.
                returnValue = SaveBooking((AskForConfirmation ? 1 : 0) == 0);
                Application.DoEvents();

            }
            catch { }

            if (SyteVel.OS_AllowToSetAmenities)
                LoadAmenities();

            return returnValue;
        }


        /// <summary>
        /// Saves the seat with the BLOCKED location and returns SaveBooking's result, or false if
        /// any step throws. It asks no question and does not reload amenities.
        /// </summary>
        bool SaveAsBlocked(int Seat_Number)
        {
            bool returnValue = false;
            try
            {
                Application.DoEvents();
                SaveData(true);
                c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = ((int)AppShared.SEAT_LOCATION.BLOCKED).ToString();
                c2ea7ff15e62dd24704036b50d6f912cc.Text = Seat_Number.ToString();

                returnValue = SaveBooking();
                Application.DoEvents();

            }
            catch { }

            return returnValue;
        }



        /// <summary>
        /// Same as SaveAsBlocked, but it saves the seat with the LOCK location.
        /// </summary>
        bool SaveAsLocked(int Seat_Number)
        {
            bool returnValue = false;
            try
            {
                Application.DoEvents();
                SaveData(true);
                c31865be07ae9f07de8af5c7a035c07a8.SelectedValue = ((int)AppShared.SEAT_LOCATION.LOCK).ToString();
                c2ea7ff15e62dd24704036b50d6f912cc.Text = Seat_Number.ToString();

                returnValue = SaveBooking();
                Application.DoEvents();

            }
            catch { }

            return returnValue;
        }





        private void LinkLabelOption_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                // When another system user holds the lock, only keyActionCode is set, to the lock
                // message plus the lock colour text, and nothing is loaded.
                if (LockedByOtherSystemUser(AppShared.Session_SYSTEMUSERID))
                {
                    keyActionCode = AppShared.LCK_SEATS_MSG + " " + AppShared.DefaultSeatColorLockedByWho;
                    return;
                }

                // A text box that cannot be read as a number gives whatever ConvertToInt32
                // returns, and FetchBookingDetails then runs with that value.
                currentPnrNo = AppShared.ConvertToInt32(c10b3a9e37107045aea62ec189d11b82e.Text);
                FetchBookingDetails(currentPnrNo, (AppShared.BookingType)c96ab84b1b5bd2e8f8b8cb18f4c2b893a, false, false, false);

                // This reuses the view-ticket handler by passing the first link of that link
                // label, as if the user had clicked it.
                LinkLabelViewTicket_LinkClicked(sender, new LinkLabelLinkClickedEventArgs(c4ae837ac12e0c2cdc98905c0939fa0b1.Links[0]));

                FillSeatAvailabilityLabel(true, true);

                // The recolouring and fare labels run only when a female half-seat colour is
                // configured. An empty setting leaves the chart as FillSeatAvailabilityLabel drew
                // it.
                if (ITSCompanySetting.FemaleSeatHalfColor != "")
                {
                    ApplyColorCodeWithArrangement(dtSeatBookingData);
                    if (ITSCompanySetting.OS_ShowRateOnSeat)
                    {
                        foreach (Control ctrl in activeFarePanel.Controls)
                        {
                            // Fares are shown only on seat buttons that still have the chart's
                            // default back colour and are visible, enabled and labelled.
                            if (ctrl is Button && ctrl.BackColor == AppShared.ChartSeatBackColor)
                            {
                                if (ctrl.Visible && ctrl.Enabled)
                                {
                                    if (ctrl.Text != "" && ITSCompanySetting.OS_ShowRateOnSeat)
                                    {
                                        // The search covers only the button's parent panel, not
                                        // nested controls. For a button with text "12", it looks
                                        // for a control named "SPAN12" and uses it only if exactly
                                        // one match exists.
                                        Control[] span = ((Panel)ctrl.Parent).Controls.Find("SPAN" + ctrl.Text.ToString(), false);
                                        if (span.Length == 1)
                                        {
                                            Label spanLabel = (Label)span[0];
                                            spanLabel.Text = GetButtonNameFareValue((Button)ctrl);
                                            spanLabel.Visible = true;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                ZalviRen.Show(CommonMessage.INVALID_BOOKING_MESSAGE, AppShared.MessageTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("ITSTripChart.LinkLabelQuotaBooking_LinkClicked " + ex.ToString());
            }
        }

        void LinkLabelOption_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            try
            {
                if (LockedByOtherSystemUser(AppShared.Session_SYSTEMUSERID))
                {
                    // Unlike the LinkClicked handler, this lock message has no lock-colour text
                    // added.
                    keyActionCode = AppShared.LCK_SEATS_MSG;
                    return;
                }

                // The ticket is displayed straight from the sender, without reloading booking
                // details or refreshing the seat chart.
                DisplayTicket(sender);
            }
            catch (Exception ex)
            {
                ZalviRen.Show(CommonMessage.INVALID_BOOKING_MESSAGE, AppShared.MessageTitle, ZalviRen.MessageIcon.Error);
                AppShared.SetErrorLog("ITSTripChart.LinkLabelPayInCounter_LinkClicked " + ex.ToString());
            }
        }

    }
}
