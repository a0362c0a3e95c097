/*
 * Runs the booking form's full data load behind a spinner, and decides whether a modification or
 * rebooking may go ahead by comparing the stored payable amount with the fare on screen. Loading
 * fetches the server date and company day hour, loads the grid, then loads route, pickup/drop,
 * report and seat data, calling Initialization_of_Values once before and once after that data.
 * Booking_ReBook_Operator_Alert reads TransactionType and _PROP_ModifyData and compares them with
 * lblTotalFare. It may rewrite the fare controls or show a message. It returns false only when a
 * Booking fare mismatch is found.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Shows a centred spinner, loads the server date, grid, route, pickup/drop, report and
        /// seat data, and then enables the panels. Any exception is logged and reported. The
        /// spinner is then hidden, and the panels and the save button are disabled.
        /// </summary>
        private void Loading(bool IsLoad)
        {
            // A new PictureBox is created and added on every call. It is hidden at the end of the
            // load, or when the load fails.
            PictureBox pictureBox1 = new PictureBox();

            pictureBox1.Image = BusResources.bus_loader;
            // The spinner has a fixed 86 x 86 size, so the centring below can use its size before
            // it is added.
            pictureBox1.Size = new Size(86, 86);
            // Clips the spinner to a rounded rectangle with a 10 px corner radius.
            // Mono: Gdi32.dll is Windows only; there the spinner stays square.
            try { pictureBox1.Region = Region.FromHrgn(CreateRoundRectRgn(0, 0, pictureBox1.Width, pictureBox1.Height, 10, 10)); } catch (DllNotFoundException) { }
            // Centres the spinner in the current client area; for an 800 x 600 client this gives
            // (400 - 43, 300 - 43) = (357, 257). AnchorStyles.None keeps it roughly centred when
            // the form is resized.
            pictureBox1.Location = new Point(ClientSize.Width / 2 - pictureBox1.Size.Width / 2, ClientSize.Height / 2 - pictureBox1.Size.Height / 2);
            pictureBox1.Anchor = AnchorStyles.None;
            pictureBox1.BackColor = AppShared.SearchBackColor;
            Controls.Add(pictureBox1);
            // Brought to the front so it draws above the panels already on the form.
            pictureBox1.BringToFront();
            pictureBox1.Visible = true;
            try
            {
                // Stays false if Load_Grid throws. It becomes true only after Load_Grid returns,
                // which is before the remaining data is loaded.
                Is_Loaded_All = false;
                NoNetwork = false;
                pictureBox1.Visible = true;
                // The server date and the company day hour are read before Load_Grid, so both are
                // already set when the grid loads.
                CheckingDate = AppShared.GetServerDateTime;
                CompanyDayHour = ITSDatabase.FetchDateByCompanyDayHour(AppShared.Company_Id_Session);
                Load_Grid();
                Is_Loaded_All = true;
                // The first initialisation runs with both flags false, before the route,
                // pickup/drop and seat data exist. The (true, true) call after Load_Seats repeats
                // it once that data is present.
                Initialization_of_Values(false, false);
                Panel_RightPassenger.Enabled = true;
                groupBox2General.Enabled = true;
                panel_PaymentDues.Enabled = true;
                Panel_PaymentReceipt.Enabled = true;
                panel_PaymentArea.Enabled = true;
                // DoEvents lets pending paint messages run, so the spinner and the enabled panels
                // appear while the UI thread is busy with the synchronous calls that follow.
                System.Windows.Forms.Application.DoEvents();
                this.Cursor = Cursors.WaitCursor;// Cursor-Change
                // IsFutureDate simply takes the caller's IsLoad argument.
                IsFutureDate = IsLoad;
                btnCancel.Enabled = true;
                btnSave.Enabled = true;
                panel2.BringToFront();
                System.Windows.Forms.Application.DoEvents();
                // The current-login check runs only for users without the multiple-login right.
                if (!AppShared.UserRightsGA.GA_AllowMultipleLogin)
                {
                    ITSDatabase.CurrentLogin_Check();
                }
                // These calls fill ITSDatabase data (route times, the pickup/drop set, extra sub
                // routes, reports) before GenerateDataFromXML and Load_Seats run.
                ITSDatabase.ITS_GetRouteTimeForALLXML();
                ITSDatabase.ds_RTPickUpDrop = ITSDatabase.GenerateRouteTimePickupDrop(AppShared.Company_Id_Session, AppShared.Branch_Id);
                ITSDatabase.dtExtraSubRoute = ITSDatabase.GET_ExtraSubRoute();
                ITSDatabase.Reports_Inquiry();
                ITSDatabase.CompanyReport();
                ITS_Career_Rating_Update();
                GenerateDataFromXML();
                Load_Seats();
                Initialization_of_Values(true, true);
                btnCancel.Enabled = true;
                btnSave.Enabled = true;
                panel_PaymentArea.Enabled = true;
                // On success the spinner is only hidden; the PictureBox stays in Controls.
                pictureBox1.Visible = false;
            }
            catch (Exception ex)
            {
                // Logs the inner exception when there is one, otherwise the whole exception.
                if (ex.InnerException != null)
                    AppShared.SetErrorLog("Loading(): " + ex.InnerException.ToString());
                else
                    AppShared.SetErrorLog("Loading():" + ex.ToString());
                pictureBox1.Visible = false;
                Panel_RightPassenger.Enabled = false;
                groupBox2General.Enabled = false;
                panel_PaymentDues.Enabled = false;
                Panel_PaymentReceipt.Enabled = false;
                panel_PaymentArea.Enabled = false;
                btnSave.Enabled = false;
                ZalviRen.Show("Unable to load the booking data.", this.Text, ZalviRen.MessageIcon.Error);
            }

        }
        /// <summary>
        /// Checks run in order and the first match returns. Pass is never changed, so every early
        /// exit, every fall-through and any caught exception returns true; only the Booking
        /// fare-mismatch branch returns false.
        /// </summary>
        private bool Booking_ReBook_Operator_Alert(AppShared.BookingType For_BT_ID, AppShared.BookingType Current_BT_ID)
        {
            bool Pass = true;
            try
            {
                if (TransactionType == AppShared.TransactionType.None)
                    return Pass;

                if (TransactionType == AppShared.TransactionType.Booking)
                {
                    // A Booking whose stored type is Mobile and whose IsBalanceDeduct is 0 skips
                    // every fare check.
                    if (_PROP_ModifyData.IsBalanceDeduct == 0 && _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Mobile)
                        return Pass;
                }

                // Users with the new-fare right pass without checks when the booking is not a
                // prepaid PNR, its stored type equals For_BT_ID and it belongs to the session
                // company.
                if (AppShared.UserRightsGA.GA_AllowBookWithNewFare && !(_PROP_ModifyData.IsPrepaidBranch_PNRNo) && _PROP_ModifyData.BTM_BookingTypeID == For_BT_ID && AppShared.Company_Id_Session == _PROP_ModifyData.CM_CompanyID)
                    return Pass;

                if (TransactionType == AppShared.TransactionType.Rebooking)
                {
                    // The rebooking checks run when For_BT_ID is one of the listed types, or when
                    // it meets its Mobile, Person or Branch condition, or whenever the stored type
                    // is Mobile.
                    if (For_BT_ID == AppShared.BookingType.System || For_BT_ID == AppShared.BookingType.Calls || For_BT_ID == AppShared.BookingType.Counter || For_BT_ID == AppShared.BookingType.Web || For_BT_ID == AppShared.BookingType.Net
                        || (For_BT_ID == AppShared.BookingType.Mobile && _PROP_ModifyData.CAM_IsOnline > 0)
                        || (For_BT_ID == AppShared.BookingType.Person && _PROP_ModifyData.IsPrepaidBranch_PNRNo)
                        || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Mobile
                        || (For_BT_ID == AppShared.BookingType.Branch && SyteVel.OS_IsBranchBookingAsConfirm)
                        || For_BT_ID == AppShared.BookingType.BusOperator)
                    {
                        if (TransactionType == AppShared.TransactionType.Rebooking)
                        {
                            if (_PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Calls || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Counter || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Web || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Net || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Admin || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.BusAssistant ||
                                    (_PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Mobile && _PROP_ModifyData.CAM_IsOnline > 0) || (For_BT_ID == AppShared.BookingType.Person && _PROP_ModifyData.IsPrepaidBranch_PNRNo) || (For_BT_ID == AppShared.BookingType.Branch && SyteVel.OS_IsBranchBookingAsConfirm) || _PROP_ModifyData.BTM_BookingTypeID == AppShared.BookingType.Branch || AppShared.BookingType.BusOperator == _PROP_ModifyData.BTM_BookingTypeID)
                            {
                                // With the modify-to-city right, the fare is reset to the stored
                                // payable amount. For example, a stored 450.5 shows as "450.50" in
                                // both labels and the textbox. The method then returns true
                                // without a message.
                                if (AppShared.UserRightsGA.AllowModifyToCity)
                                {
                                    txtTotalFare.ReadOnly = AppShared.ConvertToBoolean(SyteVel.CDH_AllowTotalFareChange);
                                    // When the total fare becomes read-only, the less-amount box
                                    // is made editable instead, and
                                    // IsAmountModifyFromTotalFareChange is set to 1.
                                    if (txtTotalFare.ReadOnly)
                                    {
                                        txtLessAmount.ReadOnly = false;
                                        AppShared.IsAmountModifyFromTotalFareChange = 1;
                                    }
                                    lblPartAmount.Text = _PROP_ModifyData.JM_PayableAmount.ToString("0.00");
                                    lblTotalFare.Text = _PROP_ModifyData.JM_PayableAmount.ToString("0.00");
                                    txtTotalFare.Text = lblTotalFare.Text;
                                    _PROP_ModifyData_TotalFareReadOnly = _PROP_ModifyData_TotalFareReadOnlyBackUp;
                                    return true;
                                }
                            }
                        }
                        // Returns true without a message when none of the confirmed-type
                        // conditions apply to Current_BT_ID and the stored record. It also returns
                        // true when the stored amount equals the displayed total, for example
                        // 450.00 against "450.00".
                        if (Current_BT_ID != AppShared.BookingType.System && Current_BT_ID != AppShared.BookingType.Calls && Current_BT_ID != AppShared.BookingType.Counter &&
                            Current_BT_ID != AppShared.BookingType.Web && Current_BT_ID != AppShared.BookingType.Net &&
                            (_PROP_ModifyData.BTM_BookingTypeID != AppShared.BookingType.Mobile && (Current_BT_ID != AppShared.BookingType.Mobile || _PROP_ModifyData.CAM_IsOnline <= 0) &&
                            ((For_BT_ID != AppShared.BookingType.Person || !_PROP_ModifyData.IsPrepaidBranch_PNRNo) && (For_BT_ID != AppShared.BookingType.Branch || !SyteVel.OS_IsBranchBookingAsConfirm))) ||
                            _PROP_ModifyData.JM_PayableAmount == AppShared.ConvertToDouble(lblTotalFare.Text))
                        {
                            return true;
                        }
                        // With CAM_IsOnline 3 this reads "booked on 'Mobile - 3' on 'System' ".
                        // The prepaid and confirm-branch cases below replace it.
                        string BookedBy = "booked" + (_PROP_ModifyData.CAM_IsOnline > 0 ? " on 'Mobile - " + _PROP_ModifyData.CAM_IsOnline + "'" : "") + " on 'System' ";
                        if (_PROP_ModifyData.IsPrepaidBranch_PNRNo)
                        {
                            BookedBy = "booked" + (_PROP_ModifyData.CAM_IsOnline > 0 ? " on 'Mobile - " + _PROP_ModifyData.CAM_IsOnline + "'" : "") + " from of 'Prepaid Ticket Office";
                        }
                        else if (For_BT_ID == AppShared.BookingType.Branch && SyteVel.OS_IsBranchBookingAsConfirm)
                        {
                            BookedBy = "booked from of 'Confirm-Booking Ticket Office";
                        }
                        Alert_Message = string.Concat(new string[]
                        {
                            "The Current selected fare ",
                            BookedBy,
                            " and New Fare - Difference from the optional recommended price will be calculated based on time of booking [",
                            _PROP_ModifyData.JM_PayableAmount.ToString("0.00"),
                            "]"
                        });
                        // The message is informational only; the rebooking still proceeds with
                        // true.
                        ZalviRen.Show(Alert_Message, this.Text, ZalviRen.MessageIcon.Information);
                        return true;
                    }
                }
                if (TransactionType == AppShared.TransactionType.Booking)
                {
                    // Entered for a prepaid PNR, a booking made by another company for the session
                    // company, or any booking whose company differs from the session company.
                    if (_PROP_ModifyData.IsPrepaidBranch_PNRNo || ((_PROP_ModifyData.CM_CompanyID_BookedBY != _PROP_ModifyData.CM_CompanyID && AppShared.Company_Id_Session == _PROP_ModifyData.CM_CompanyID) || _PROP_ModifyData.CM_CompanyID != AppShared.Company_Id_Session))
                    {
                        if (For_BT_ID == AppShared.BookingType.System || For_BT_ID == AppShared.BookingType.Calls || For_BT_ID == AppShared.BookingType.Counter || For_BT_ID == AppShared.BookingType.Web || For_BT_ID == AppShared.BookingType.Branch)
                        {
                            // A mismatch is an exact double comparison between the stored amount
                            // and the parsed label. For example, 500 against "480.00" fails.
                            if (_PROP_ModifyData.JM_PayableAmount != AppShared.ConvertToDouble(lblTotalFare.Text))
                            {
                                string BookedBy = "not matching with 'System' ";
                                // Wording precedence: prepaid first, then booked by another
                                // company, then a company that differs from the session company.
                                if (_PROP_ModifyData.IsPrepaidBranch_PNRNo)
                                {
                                    BookedBy = "not matching with PrepaidTicketOffice ";
                                }
                                else if (_PROP_ModifyData.CM_CompanyID_BookedBY != _PROP_ModifyData.CM_CompanyID && AppShared.Company_Id_Session == _PROP_ModifyData.CM_CompanyID)
                                {
                                    BookedBy = "not matching with Branch ";
                                }
                                else if (AppShared.Company_Id_Session != _PROP_ModifyData.CM_CompanyID)
                                {
                                    BookedBy = "not matching with Counter Counter ";
                                }

                                Alert_Message = string.Concat(new string[]
                                {
                                    "The Current selected fare ",
                                    BookedBy,
                                    "from the fare stored in the database. Unable to Modify/Change to City [",
                                    _PROP_ModifyData.JM_PayableAmount.ToString("0.00"),
                                    "]"
                                });
                                ZalviRen.Show(Alert_Message, this.Text, ZalviRen.MessageIcon.Error);

                                // The only path that returns false, after the error message has
                                // been shown.
                                return false;
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is logged without any message to the user, and the method falls
                // through to return true.
                AppShared.SetErrorLog("Booking_ReBook_Operator_Alert(): " + ex.ToString());
            }

            return Pass;
        }
    }
}
