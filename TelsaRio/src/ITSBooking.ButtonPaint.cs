/*
 * Handles the booking form's button, link, picture-box and combo events. Button_LayoutPaints
 * restyles a button and pins the matching named button to where the sender already sits; for
 * function 3 it also builds a tooltip. That tooltip either summarises reservation counters or
 * lists booking types and amounts grouped by BK_Hour from the company's booking table. If any step
 * fails, the catch block resets every button in MainPanel to the standard style and a fixed column
 * of positions. The other handlers toggle the search section, close or exit, refresh city and
 * passenger lookups, and route printing.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;


namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Reads the function number from the sender's Tag, gives the button a hand cursor, flat
        /// style and 11-point font, then moves the named button for that number to the sender's
        /// saved location. Only function 3 also builds a tooltip, and only after clearing every
        /// tooltip on btn_ToolTip with RemoveAll. Any exception, including a sender that is not a
        /// Button, reaches the catch block, which restyles the whole panel.
        /// </summary>
        private void Button_LayoutPaints(object sender, EventArgs e)
        {
            try
            {
                // Size and location are captured before restyling so they can be put back
                // afterwards.
                Button bt = (sender as Button);
                Size si = bt.Size;
                Point poi = bt.Location;

                bt.BringToFront();
                bt.Cursor = Cursors.Hand; bt.FlatStyle = FlatStyle.Flat; bt.Font = new Font("ms sans serif", 11, FontStyle.Regular);

                int FunctionID = AppShared.ConvertToInt32(bt.Tag);

                // Puts back the saved size and location, so any resize or shift caused by the new
                // font or flat style is undone.
                bt.Size = si; bt.Location = poi;

                if (FunctionID == 1)
                {
                    Btn_New.Location = poi;
                }
                else if (FunctionID == 2)
                {
                    Btn_Modify.Location = poi;
                }
                else if (FunctionID == 3)
                {
                    Btn_Cancel.Location = poi;
                    // Subtracts the absolute value of the three summed counters from
                    // MDIRemainBottom; the result appears after "T-Res:" in the tooltip.
                    Int32 i = MDIRemainBottom - Math.Abs(ReservationResult + NoOfBookings + OB);
                    string Tool = "";
                    // With no rows in the company booking table, the tooltip shows the reservation
                    // counters on one line, and the capacity part only when MaxSeatingCapacity is
                    // above zero.
                    if (dt_Booking_Info_Company.Rows.Count == 0)
                    {
                        btn_ToolTip.RemoveAll();
                        this.btn_ToolTip.SetToolTip(bt, "  T-Res:" + i + "   " + ReservationResult + (MaxSeatingCapacity > 0 ? "T-Cap:" + MaxSeatingCapacity : "") + "   Left:" + NoOfBookings + "   OB:" + OB);
                    }
                    else
                    {

                        btn_ToolTip.RemoveAll();
                        // Works on a copy of the first booking-type table, or on a new empty table
                        // when the dataset has none, so filtering does not change the shared
                        // dataset.
                        DataTable dt_BTagCol = ITSDatabase.ds_BookingType_Other.Tables.Count > 0 ? ITSDatabase.ds_BookingType_Other.Tables[0].Copy() : new DataTable();
                        // Only active rows of the rights company match, so its own rights
                        // decide the tooltip display.
                        dt_BTagCol.DefaultView.RowFilter = "BM_Status='1' and CM_CompanyID = " + CompanyRights.CM_CompanyID.ToString();
                        dt_BTagCol = dt_BTagCol.DefaultView.ToTable();

                        PROP_OtherCompanyRights PropRights = new PROP_OtherCompanyRights();

                        // Only the first matching rights row is used; with no match, a default
                        // PROP_OtherCompanyRights instance is kept.
                        if (dt_BTagCol.Rows.Count > 0) { PropRights = GetInstance_OtherCompanyRights(dt_BTagCol.Rows[0]); }

                        // The booking breakdown is shown to the session's own company, or to
                        // another company only when its rights row sets
                        // OCBR_DisplayBookingTagToolTip.
                        if ((AppShared.Company_Id_Session != CompanyRights.CM_CompanyID && PropRights.OCBR_DisplayBookingTagToolTip) || AppShared.Company_Id_Session == CompanyRights.CM_CompanyID)
                        {
                            btn_ToolTip.ToolTipTitle = "Booking";

                            // z runs through 0, 1000, 2000, 3000 and 4000, filtering the booking
                            // rows once per BK_Hour value; the branches below add a section only
                            // for the first four values.
                            for (int z = 0; z < 5000; z = z + 1000)
                            {
                                // Each pass copies the table again, so one pass's filter does not
                                // narrow the rows the next pass sees.
                                DataTable dt = dt_Booking_Info_Company.Copy();
                                // Keeps rows whose BI_ADt is not '1' and whose BK_Hour equals the
                                // current z.
                                dt.DefaultView.RowFilter = "BI_ADt <> '1' and BK_Hour = " + z.ToString();
                                dt = dt.DefaultView.ToTable();

                                int BookingTypeAmount = 0;
                                string Booking = "";
                                // Builds one "type:amount" line per row and adds the amounts up.
                                // For example, two rows with amounts 3 and 4 give a count of 7 and
                                // two listed lines.
                                for (int a = 0; a < dt.Rows.Count; a++)
                                {
                                    Booking = Booking + "\n"
                                    + AppShared.SafeString(dt.Rows[a]["BT_Type"])
                                    + ":"
                                    + AppShared.SafeString(dt.Rows[a]["BT_Amount"]);

                                    BookingTypeAmount += AppShared.ConvertToInt32(dt.Rows[a]["BT_Amount"].ToString());
                                }


                                // The 0 group is labelled "E.Gate"; the others are labelled with
                                // their number, and each section after the first starts with a
                                // blank line.
                                if (z == 0)
                                {

                                    Tool += "E.Gate :  "
                                    + "\n Booking : " + BookingTypeAmount
                                    + "  \n " + Booking;
                                }
                                else if (z == 1000)
                                {
                                    Tool += "\n\n1000 :  "
                                    + "\n Booking : " + BookingTypeAmount
                                    + "  \n "
                                    + Booking;
                                }
                                else if (z == 2000)
                                {
                                    Tool += "\n\n2000 :  "
                                    + "\n Booking : " + BookingTypeAmount
                                    + "  \n "
                                    + Booking;
                                }
                                else if (z == 3000)
                                {
                                    Tool += "\n\n3000 :  "
                                    + "\n Booking : " + BookingTypeAmount
                                    + "  \n "
                                    + Booking;
                                }
                            }
                            btn_ToolTip.SetToolTip(bt, Tool);
                        }
                    }
                }
                else if (FunctionID == 4)
                {
                    Btn_Close.Location = poi;
                }
                else if (FunctionID == 5)
                {
                    Btn_WaitList.Location = poi;
                }
                else if (FunctionID == 6)
                {
                    Btn_Preview.Location = poi;
                }
                else if (FunctionID == 7)
                {
                    Btn_Print.Location = poi;
                }
                else if (FunctionID == 8)
                {
                    Btn_Label.Location = poi;
                }
                else if (FunctionID == 9)
                {
                    Btn_Extend.Location = poi;
                }
                else if (FunctionID == 10)
                {
                    Btn_RecdPayment.Location = poi;
                }
                else if (FunctionID == 11)
                {
                    Btn_RecdPayExit.Location = poi;
                }
                else if (FunctionID == 12)
                {
                    Btn_More.Location = poi;
                }
            }
            catch
            {
                // Fallback layout: each button in MainPanel gets the default cursor, a 10-point
                // font and standard style. It is then placed 130 pixels left of MenuWidth, at a
                // height fixed by its function number.
                foreach (Control ctl in MainPanel.Controls)
                {
                    if (ctl is System.Windows.Forms.Button)
                    {
                        (ctl as System.Windows.Forms.Button).Cursor = Cursors.Default; (ctl as System.Windows.Forms.Button).Font = new Font("ms sans serif", 10, FontStyle.Regular);
                        (ctl as System.Windows.Forms.Button).FlatStyle = FlatStyle.Standard;

                        int FunctionID = AppShared.ConvertToInt32(ctl.Tag);

                        if (FunctionID == 1)
                        {
                            // Heights go up in steps of 60. Function 1 sits at 60, 2 at 120 and 3
                            // at 180, while Close, function 4, sits at 360, between Preview at 300
                            // and Print at 420.
                            Btn_New.Location = new Point(MenuWidth - 130, 60);
                        }
                        else if (FunctionID == 2)
                        {
                            Btn_Modify.Location = new Point(MenuWidth - 130, 120);
                        }
                        else if (FunctionID == 3)
                        {
                            Btn_Cancel.Location = new Point(MenuWidth - 130, 180);
                        }
                        else if (FunctionID == 4)
                        {
                            Btn_Close.Location = new Point(MenuWidth - 130, 360);
                        }
                        else if (FunctionID == 5)
                        {
                            Btn_WaitList.Location = new Point(MenuWidth - 130, 240);
                        }
                        else if (FunctionID == 6)
                        {
                            Btn_Preview.Location = new Point(MenuWidth - 130, 300);
                        }
                        else if (FunctionID == 7)
                        {
                            Btn_Print.Location = new Point(MenuWidth - 130, 420);
                        }
                        else if (FunctionID == 8)
                        {
                            Btn_Label.Location = new Point(MenuWidth - 130, 480);
                        }
                        else if (FunctionID == 9)
                        {
                            Btn_Extend.Location = new Point(MenuWidth - 130, 540);
                        }
                        else if (FunctionID == 10)
                        {
                            Btn_RecdPayment.Location = new Point(MenuWidth - 130, 600);
                        }
                        else if (FunctionID == 11)
                        {
                            Btn_RecdPayExit.Location = new Point(MenuWidth - 130, 660);
                        }
                        else if (FunctionID == 12)
                        {
                            Btn_More.Location = new Point(MenuWidth - 130, 720);
                        }
                    }
                }
            }
        }

        private void Button_Paint(object sender, EventArgs e)
        {
        }

        private void SettingMessageLn3_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Toggles the search section. The new visibility is then passed on, so
            // SetSearchSection always gets the state that was just set.
            SearchSection.Visible = SearchSection.Visible == true ? false : true;
            SetSearchSection(SearchSection.Visible == true ? true : false, false);
            // Lets queued window messages run before the From City combo takes focus.
            Application.DoEvents();
            bool B = cmbFromCity.Focus();
        }

        private void SettingMessageLn1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link acts like the close action by passing its sender to CloseBooking with new
            // empty event arguments.
            CloseBooking(sender, new EventArgs());
        }

        private void Form_Closed(object sender, EventArgs e)
        {

        }

        private void Error_pictureBox_DoubleClick(object sender, EventArgs e)
        {
            // Exits only after the user answers Yes.
            if (ZalviRen.Show("Do You Wand To Close the Calendar?", "Message", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button1, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
            {
                Application.Exit();
                // Kill ends the process at once after Exit, without waiting for remaining threads
                // or close handlers.
                Process.GetCurrentProcess().Kill();
            }
        }


        private void CMB_Bus_Client_LocationChanged(object sender, EventArgs e)
        {
            // Every time this handler runs, the form is maximized again.
            WindowState = FormWindowState.Maximized;
        }
        private void CMB_Bus_Client_ComparisonChanged(object sender, EventArgs e)
        {
            // Reruns the destination-city selection each time the handler fires.
            bool B = SelectToCity();
        }

        private void maskedTextBox1_TextChanged(object sender, EventArgs e)
        {
            // Copies the masked text into the client name box and then refreshes the passenger
            // list, so the list follows each edit.
            txt_ClientName.Text = maskedTextBox1.Text.ToString();
            SelectPassengerList();
        }

        private void CloseReservation(object sender, EventArgs e)
        {
            CloseDateandTimeForm();
        }

        private void Btn_Print_Click(object sender, EventArgs e)
        {
            // In multiple-row mode, printing asks for confirmation first. OK leads to
            // LoadPrintType, and any other answer returns focus to the grid. In other modes
            // ProcessPrint runs without asking.
            if (GridSelectMode == GridSelectModes.MultipleRows)
            {
                if (ZalviRen.Show("Print For Selected Rows\nDo You want to Continue.", "Message", ZalviRen.MessageButtons.OK_Cancel, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Ok)
                {
                    LoadPrintType();
                }
                else
                {
                    bool B = DataGridView1.Focus();
                }
            }
            else
            {
                ProcessPrint();
            }
        }


    }
}
