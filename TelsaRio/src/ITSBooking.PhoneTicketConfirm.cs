/*
 * Puts a phone-booked ticket on hold and relabels its seats on the fare chart, either after
 * checking a PNR typed into c10b3a9e37107045aea62ec189d11b82e or straight from a supplied booking
 * table. The first PH_Phoneticket_Confirm overload loads the booking through ITSDatabase and stops
 * on a voided ticket or a route mismatch; it calls ITSDatabase.PutPhoneTicketOnHold only when the
 * dialog that follows does not return Ok. On a successful hold, both overloads rewrite the Text of
 * matching buttons in activeFarePanel and recolour them with ApplyColorCode. Each overload moves a
 * local message string forward stage by stage, so its one catch reports the stage that failed.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// When bSkipReload is false, a successful hold also rebuilds the chart through
        /// PH_ReloadChart before recolouring; when it is true, the chart is only recoloured.
        /// ph_type_code goes to PutPhoneTicketOnHold and picks "PNR No." (0) or "Ticket No." (any
        /// other value) for the invalid-number message. Returns true only when the hold call
        /// reports success.
        /// </summary>
        private bool PH_Phoneticket_Confirm(bool bSkipReload, int ph_type_code)
        {
            bool result = false;
            // Stage message for the catch. It changes to the chart message only after the button
            // loop, so an exception inside that loop still shows a hold error even though the hold
            // has already succeeded.
            string text = "[O] Error in holding Phone Ticket";
            try
            {
                this.currentPnrNo = AppShared.ConvertToInt32(this.c10b3a9e37107045aea62ec189d11b82e.Text.Trim());
                string text2 = "";
                // text2 receives a message from the fetch; when no rows come back, a non-empty
                // text2 is shown instead of the default "Invalid PNR No.".
                DataTable dataTable = ITSDatabase.FetchAllBookingDataByPNRNO(this.currentPnrNo, AppShared.Company_Id_Session, 0, out text2);
                if (dataTable.Rows.Count > 0)
                {
                    int seatChartStatus = 0;
                    int seatChartStatus2 = 0;
                    int id = 0;
                    int id2 = 0;
                    // The booking's SeatTo value is later compared with the from-city selection,
                    // and SeatFrom with the to-city selection.
                    seatChartStatus = AppShared.ConvertToInt32(dataTable.Rows[0]["SeatTo"]);
                    seatChartStatus2 = AppShared.ConvertToInt32(dataTable.Rows[0]["SeatFrom"]);
                    id = AppShared.ConvertToInt32(this.cmbFromCity.SelectedValue);
                    id2 = AppShared.ConvertToInt32(this.cmbToCity.SelectedValue);
                    string str = "";
                    // Codes 1 to 7 map to status labels, and any other code leaves the label
                    // empty. Only code 5 stops processing here: for PNR 1234 the user sees "This
                    // Ticket cannot be processed. PNR No. 1234 is Already Voided".
                    int num3 = AppShared.ConvertToInt32(dataTable.Rows[0]["Phoneticket_Status"]);
                    if (num3 == 1)
                    {
                        str = "Sold";
                    }
                    else if (num3 == 2)
                    {
                        str = "Cancelled";
                    }
                    else if (num3 == 3)
                    {
                        str = "Hold";
                    }
                    else if (num3 == 4)
                    {
                        str = "Ticket Printed";
                    }
                    else if (num3 == 5)
                    {
                        str = "Voided";
                    }
                    else if (num3 == 6)
                    {
                        str = "Lucky Draw(Won)";
                    }
                    else if (num3 == 7)
                    {
                        str = "Lucky Draw(Not Won)";
                    }
                    if (num3 == 5)
                    {
                        string statusText = (str != "") ? string.Concat(new object[]
                        {
                            "PNR No. ",
                            this.currentPnrNo,
                            " is Already ",
                            str
                        }) : "";
                        ZalviRen.Show("This Ticket cannot be processed. " + statusText, "Phone Ticket", ZalviRen.MessageIcon.Error);
                        return false;
                    }
                    // The booking is rejected when either comparison differs. Execution falls
                    // through only when both values match.
                    if (seatChartStatus != id || seatChartStatus2 != id2)
                    {
                        // The booking's own route names go upper-cased into the prompt, for
                        // example "This Ticket is doing X to Y. Please Select the same Route and
                        // Continue!".
                        string text3 = AppShared.SafeString(dataTable.Rows[0]["oFromCity"]);
                        string text4 = AppShared.SafeString(dataTable.Rows[0]["oToCity"]);
                        this.PH_Refresh(false);
                        this.msgBoxText = string.Concat(new string[]
                        {
                            "This Ticket is doing ",
                            text3.ToUpper(),
                            " to ",
                            text4.ToUpper(),
                            ". Please Select the same Route and Continue!"
                        });
                        ZalviRen.Show(this.msgBoxText, "Phone Ticket", ZalviRen.MessageIcon.Information);
                        // Focus returns to cmbFromCity for either mismatch. suppressAutoTab is set
                        // true only when the first comparison differs, while
                        // c9d9d24613b1efb5e187dd041ba00e8ca is set true in both mismatch cases.
                        if (seatChartStatus != id)
                        {
                            this.suppressAutoTab = true;
                            this.cmbFromCity.Focus();
                            this.c9d9d24613b1efb5e187dd041ba00e8ca = true;
                        }
                        else if (seatChartStatus2 != id2)
                        {
                            this.suppressAutoTab = false;
                            this.c9d9d24613b1efb5e187dd041ba00e8ca = true;
                            this.cmbFromCity.Focus();
                        }
                        else
                        {
                            this.suppressAutoTab = false;
                            this.cmbFromCity.Focus();
                            this.c9d9d24613b1efb5e187dd041ba00e8ca = false;
                        }
                        // The PNR box is emptied and the form refreshed, so the number must be
                        // entered again after the route is chosen; the method returns false.
                        this.c10b3a9e37107045aea62ec189d11b82e.Text = "";
                        this.PH_Refresh(false);
                        return result;
                    }
                    this.msgBoxText = "Invalid " + ((ph_type_code == 0) ? "PNR No." : "Ticket No.") + " ";
                    // An Ok answer clears the form and returns false, so the hold below runs only
                    // when this dialog returns any other result.
                    bool flag2 = ZalviRen.Show(this.msgBoxText, "Phone Ticket", ZalviRen.MessageButtons.OK, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Error) == ZalviRen.DialogResult.Ok;
                    if (flag2)
                    {
                        GC.Collect();
                        this.suppressAutoTab = false;
                        this.PH_Clear();
                        return result;
                    }
                    Application.DoEvents();
                    text = "[O] Error in holding Phone Ticket.";
                    string branch_Code = AppShared.Branch_Code;
                    string loggedInUserName = AppShared.CurrentUserName;
                    // createdBy joins the branch code and the current user name, so branch "B01"
                    // and user "clerk" give "B01: clerk".
                    string createdBy = branch_Code + ": " + loggedInUserName;
                    result = ITSDatabase.PutPhoneTicketOnHold(AppShared.Branch_User_Id, this.currentPnrNo, ph_type_code, createdBy);
                    Control.ControlCollection controls = this.activeFarePanel.Controls;
                    if (result)
                    {
                        this.RunToolTipWorker(this.c2b74b71f18f61206f2ef0788f969e3d7);
                        foreach (Control control in controls)
                        {
                            // A button matches when its Tag text contains the PNR digits; the
                            // non-empty check then leaves untagged buttons alone.
                            if (control is Button && AppShared.SafeString((control as Button).Tag).Contains(this.currentPnrNo.ToString()) && AppShared.SafeString((control as Button).Tag) != "")
                            {
                                string text5 = (control as Button).Text;
                                text5 = AppShared.CleanSeat(text5);
                                // The cleaned text is split on line breaks. With "A1\n250", the
                                // fare setting keeps "250" and otherwise keeps "A1", and "_" is
                                // appended. Text without a line break throws at index 1, which
                                // sends control to the catch.
                                if (ITSCompanySetting.OS_DisplayBookSeatFareOnChart)
                                {
                                    text5 = text5.Split(new char[]
                                    {
                                        '\n'
                                    })[1].ToString();
                                }
                                else
                                {
                                    text5 = text5.Split(new char[]
                                    {
                                        '\n'
                                    })[0].ToString();
                                }
                                (control as Button).Text = text5 + "_";
                            }
                        }
                        text = "[E] Error while updating Chart configuration.";
                        // A full reload is skipped when the caller asks for it, but the colours
                        // are refreshed in both cases so the relabelled buttons are recoloured.
                        if (!bSkipReload)
                        {
                            this.PH_ReloadChart();
                            this.ApplyColorCode();
                        }
                        else
                        {
                            this.ApplyColorCode();
                        }
                    }
                }
                else
                {
                    // Reached when the fetch returns no rows. The form is cleared and recoloured
                    // before the method returns false.
                    this.msgBoxText = ((text2 == "") ? "Invalid PNR No." : text2);
                    ZalviRen.Show(this.msgBoxText, "Phone Ticket", ZalviRen.MessageIcon.Error);
                    this.PH_Clear();
                    this.ApplyColorCode();
                    return result;
                }
            }
            catch
            {
                ZalviRen.Show(text, "Phone Ticket", ZalviRen.MessageIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// Holds the booking in the first row of dtPhoneBooking without the status or route checks
        /// of the other overload, and records the creator from Branch_UserName instead of
        /// CurrentUserName. An empty table throws at Rows[0], and the catch shows the hold error.
        /// On success it relabels the seats, recolours them and confirms the save.
        /// </summary>
        private bool PH_Phoneticket_Confirm(System.Data.DataTable dtPhoneBooking, int ph_type_code)
        {
            bool result = false;
            string text = "[O] Error in holding Phone Ticket";
            try
            {
                System.Windows.Forms.Application.DoEvents();
                this.currentPnrNo = AppShared.ConvertToInt32(dtPhoneBooking.Rows[0]["PNRNo"]);
                text = "[O] Error in holding Phone Ticket.";
                string text2 = AppShared.Branch_Code + ": " + AppShared.Branch_UserName;
                result = ITSDatabase.PutPhoneTicketOnHold(AppShared.Branch_User_Id, this.currentPnrNo, ph_type_code, text2);
                Control.ControlCollection controls = this.activeFarePanel.Controls;
                if (result)
                {
                    this.RunToolTipWorker(this.c2b74b71f18f61206f2ef0788f969e3d7);
                    foreach (Control control in controls)
                    {
                        if (control is Button && AppShared.SafeString((control as Button).Tag).Contains(this.currentPnrNo.ToString()) && AppShared.SafeString((control as Button).Tag) != "")
                        {
                            string text3 = (control as Button).Text;
                            // Unlike the other overload, the cleaned text is not split on line
                            // breaks; "_" is appended to all of it.
                            text3 = AppShared.CleanSeat(text3);
                            (control as Button).Text = text3 + "_";
                        }
                    }
                    text = "[E] Error while updating Chart configuration.";
                    this.ApplyColorCode();
                    // The success message appears only after the hold has succeeded and the
                    // buttons have been recoloured; a failed hold returns false without any
                    // message.
                    ZalviRen.Show("Phone Ticket data has been saved successfully.", "Phone Ticket", ZalviRen.MessageIcon.Information);
                }
            }
            catch
            {
                ZalviRen.Show(text, "Phone Ticket", ZalviRen.MessageIcon.Error);
            }
            return result;
        }

        /// <summary>
        /// A true result from PH_ValidateFormData sets keyActionCode to "[I]" and skips saving;
        /// PH_Save(false) runs only when validation returns false.
        /// </summary>
        private void N_PH_btnSave_Click(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Application.DoEvents();
            if (this.PH_ValidateFormData(""))
            {
                this.keyActionCode = "[I]";
                return;
            }
            this.PH_Save(false);
        }
    }
}
