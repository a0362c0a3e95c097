/*
 * Runs the ticket hold/release screen of the form. Choosing a ticket number looks it up in
 * dtTicketBookings, fills the mobile and contact fields, and sets the action button's caption and
 * enabled state. The button click checks the number, asks for confirmation and sends a status code
 * with a branch/user tag to ITSDatabase.PutPhoneTicketOnHold. GetSortedTable adds helper columns
 * to a bookings table, derives four-digit-year dates and 24-hour times from AppointmentDate, and
 * orders rows by a computed SortKey. A timer grows or shrinks pnlHoldRelease in 30-pixel steps,
 * with the shared AppShared.UpDown string choosing the direction and being flipped when a slide
 * ends.
 */
namespace TelsaRio
{
    using System;
    using System.Data;
    using System.Globalization;
    using System.Linq;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;

    public partial class ITSCrystalReports : Form
    {
        private void Refresh_Tick(object sender, EventArgs e)
        {
            // Lets queued window messages be processed on each tick of the timer this handler is
            // attached to.
            Application.DoEvents();
        }

        private void Form_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape moves focus back to the ticket combo.
            if (e.KeyCode == Keys.Escape)
            {
                this.cmbTicketNo.Focus();
            }
        }

        private void HoldReleaseButton_Click(object sender, EventArgs e)
        {
            // Empty or whitespace-only input is rejected here, before any parsing is tried.
            if (this.cmbTicketNo.Text.Trim() == "")
            {
                ZalviRen.Show("Please enter Ticket No to Release.", "TELSARIO", ZalviRen.MessageIcon.Warning);
                return;
            }
            int num = 0;
            // num holds the parsed ticket number, so " 105 " gives 105 and "10A" is rejected; flag
            // is reused below to hold the database result.
            bool flag = int.TryParse(this.cmbTicketNo.Text.Trim(), out num);
            if (!flag)
            {
                ZalviRen.Show("Please enter Valid Ticket No to Release.", "TELSARIO", ZalviRen.MessageIcon.Warning);
                return;
            }
            // The question uses the button's current caption, so it asks about Hold or Release.
            // Button2 (No) is the default, and answering No leaves everything unchanged.
            if (ZalviRen.Show("Do you want to " + this.btnHoldRelease.Text + " this ticket?", "TELSARIO", ZalviRen.MessageButtons.YesNo, ZalviRen.MessageDefaultButton.Button2, ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.No)
            {
                GC.Collect();
                return;
            }
            // Tag sent with the update: the branch code and user name joined by a slash, so code
            // B1 and name op1 give "B1/op1".
            string text3 = AppShared.Branch_Code + "/" + AppShared.Branch_UserName;
            // The caption picks the code that is passed: 13 for "Hold" and 17 for "Release". With
            // any other caption no call is made, flag keeps its true value from the parse, and the
            // method carries on to the reset.
            if (this.btnHoldRelease.Text == "Hold")
            {
                flag = ITSDatabase.PutPhoneTicketOnHold(AppShared.Branch_User_Id, num, 13, text3);
            }
            else if (this.btnHoldRelease.Text == "Release")
            {
                flag = ITSDatabase.PutPhoneTicketOnHold(AppShared.Branch_User_Id, num, 17, text3);
            }
            if (!flag)
            {
                ZalviRen.Show("Unable to " + this.btnHoldRelease.Text + " this ticket.", "TELSARIO", ZalviRen.MessageIcon.Warning);
                return;
            }
            // The timer is restarted only when the refresh box is ticked.
            if (this.chkRefresh.Checked)
            {
                this.cf4cbfc14fe89b1c929d18091b017ae9d.Start();
            }
            // Clears the ticket details and resets the caption so the screen is ready for the next
            // ticket.
            this.txtMobileNo.Text = "";
            this.txtContactPerson.Text = "";
            this.btnHoldRelease.Text = "Hold";
            base.Show();
            // Returns the combo to its "-Select-" entry.
            this.cmbTicketNo.Text = "-Select-";
            this.cmbTicketNo.Focus();
        }

        private void TicketCombo_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Does nothing while Is_Binding is set or when no bookings are loaded, leaving the
            // fields as they are.
            if (this.Is_Binding || this.dtTicketBookings.Rows.Count == 0)
            {
                return;
            }
            if (this.cmbTicketNo.Text != "-Select-")
            {
                // Filters a copy so the view of dtTicketBookings stays unchanged. Single quotes
                // are doubled, so the text 12'3 becomes the valid filter JNo='12''3'.
                DataTable dataTable = this.dtTicketBookings.Copy();
                dataTable.DefaultView.RowFilter = "JNo='" + this.cmbTicketNo.Text.Trim().Replace("'", "''") + "'";
                dataTable = dataTable.DefaultView.ToTable();
                if (dataTable.Rows.Count > 0)
                {
                    this.txtMobileNo.Text = dataTable.Rows[0]["MobileNo"].ToString();
                    this.txtContactPerson.Text = dataTable.Rows[0]["ContactPerson"].ToString();
                    // A Status of "4" gives the caption "Release"; any other value gives "Hold".
                    if (dataTable.Rows[0]["Status"].ToString() == "4")
                    {
                        this.btnHoldRelease.Text = "Release";
                    }
                    else
                    {
                        this.btnHoldRelease.Text = "Hold";
                    }
                    // The button is enabled only when the booking's User_Id equals the logged-in
                    // branch user id, compared as strings.
                    this.btnHoldRelease.Enabled = (dataTable.Rows[0]["User_Id"].ToString() == AppShared.Branch_User_Id.ToString());
                }
                else
                {
                    // No booking matches the typed number, so the fields are cleared and the
                    // button is disabled.
                    this.txtMobileNo.Text = "";
                    this.txtContactPerson.Text = "";
                    this.btnHoldRelease.Text = "Hold";
                    this.btnHoldRelease.Enabled = false;
                }
                return;
            }
            // The "-Select-" entry resets the screen in the same way as a failed lookup.
            this.txtMobileNo.Text = "";
            this.txtContactPerson.Text = "";
            this.btnHoldRelease.Text = "Hold";
            this.btnHoldRelease.Enabled = false;
        }

        private void TicketCombo_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter moves focus to the action button, so the next key press can activate it.
            if (e.KeyCode == Keys.Enter)
            {
                this.btnHoldRelease.Focus();
            }
        }

        private DataTable GetSortedTable(DataTable table)
        {
            try
            {
                // Columns.Add throws if a column name already exists. Passing the same table twice
                // therefore ends in the catch, and the table comes back unsorted.
                DataColumn dataColumn = table.Columns.Add("DateP", typeof(string));
                DataColumn dataColumn2 = table.Columns.Add("TimeP", typeof(string));
                table.Columns.Add("Sort", typeof(string));
                DataColumn dataColumn3 = table.Columns.Add("SortKey", typeof(int));
                int num = 0;
                while (num < table.Rows.Count)
                {
                    DataRow dataRow = table.Rows[num];
                    string columnName = "Sort";
                    string text;
                    // Rows whose AppointmentDate text contains "NEW" are marked NEW; every other
                    // row is marked Past.
                    if (!AppShared.SafeString(table.Rows[num]["AppointmentDate"]).Contains("NEW"))
                    {
                        text = "Past";
                    }
                    else
                    {
                        text = "NEW";
                    }
                    dataRow[columnName] = text;
                    string text2 = table.Rows[num]["AppointmentDate"].ToString();
                    char[] array = new char[1];
                    array[0] = '-';
                    string[] array2 = text2.Split(array);
                    string text3 = table.Rows[num]["AppointmentDate"].ToString();
                    // When the first dash-separated piece is two characters long, "20" is put in
                    // front of the whole text, which turns a two-digit year into four digits.
                    if (array2 != null && array2.Length >= 3 && array2[0].Length == 2)
                    {
                        text3 = "20" + table.Rows[num]["AppointmentDate"].ToString();
                    }
                    table.Rows[num]["DateP"] = text3;
                    // DateSort and TimeSort are written to but never added here, so the incoming
                    // table must already have both columns.
                    table.Rows[num]["DateSort"] = text3;
                    num++;
                }
                int num2 = 0;
                while (num2 < table.Rows.Count)
                {
                    string text2 = table.Rows[num2]["AppointmentDate"].ToString();
                    char[] array = new char[1];
                    array[0] = ' ';
                    // Splits on spaces: piece 1 is the hour and piece 2 is the minutes with any
                    // NEW or Past suffix removed. Rows with fewer than three pieces get no TimeP.
                    string[] array3 = text2.Split(array);
                    string text4 = table.Rows[num2]["Sort"].ToString();
                    if (array3.Length >= 3)
                    {
                        int num4 = AppShared.ConvertToInt32(array3[1]);
                        string text5 = array3[2].ToString().Replace("NEW", "");
                        text5 = text5.ToString().Replace("Past", "");
                        int num5 = AppShared.ConvertToInt32(text5);
                        // NEW hours are used as they are. Past hours go through hour % 12 + 12, so
                        // 3 becomes 15 and 9 becomes 21.
                        num4 = ((text4 == "NEW") ? num4 : (num4 % 12 + 12));
                        // The constructor throws for an hour above 23 or minutes above 59. The
                        // catch then logs the error and returns the table unsorted.
                        DateTime dateTime = new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, num4, num5, 0);
                        // A NEW hour of 0 is written as 12:mm, so 0 hours and 5 minutes give
                        // "12:05"; every other time is formatted HH:mm.
                        if (text4 == "NEW" && num4 == 0)
                        {
                            table.Rows[num2]["TimeP"] = "12:" + num5.ToString("00");
                        }
                        else
                        {
                            table.Rows[num2]["TimeP"] = dateTime.ToString("HH:mm");
                        }
                    }
                    num2++;
                }
                int num3 = 0;
                while (num3 < table.Rows.Count)
                {
                    string text6 = table.Rows[num3]["Sort"].ToString();
                    string text7;
                    string[] array4;
                    int num6;
                    int num7;
                    string[] array5;
                    // NEW rows get SortKey 9 when the TimeP hour is 9 to 24, otherwise 8. So
                    // "07:30" gives key 8 with TimeSort 3, and "12:05" gives key 9. An empty TimeP
                    // makes Convert.ToInt32 throw into the catch.
                    if (text6 == "NEW")
                    {
                        text7 = table.Rows[num3]["TimeP"].ToString();
                        char[] array = new char[1];
                        array[0] = ':';
                        array4 = text7.Split(array);
                        num6 = Convert.ToInt32(array4[0]);
                        int num8 = Convert.ToInt32(array4[1]);
                        if (num6 > 8 && num6 <= 24)
                        {
                            table.Rows[num3][dataColumn3] = 9;
                            table.Rows[num3]["TimeSort"] = 1;
                        }
                        else if (num6 == 0)
                        {
                            table.Rows[num3][dataColumn3] = 8;
                            table.Rows[num3]["TimeSort"] = 2;
                        }
                        else
                        {
                            table.Rows[num3][dataColumn3] = 8;
                            table.Rows[num3]["TimeSort"] = 3;
                        }
                    }
                    if (text6 == "Past")
                    {
                        text7 = table.Rows[num3]["TimeP"].ToString();
                        char[] array = new char[1];
                        array[0] = ':';
                        array5 = text7.Split(array);
                        num7 = Convert.ToInt32(array5[0]);
                        int num9 = Convert.ToInt32(array5[1]);
                        // Past hours are 12 to 23 here (0 and 12 both became 12): hour 13 or
                        // more gets 300, after hour 12 at 200, so every Past row gets a SortKey
                        // and sorts after the NEW rows.
                        if (num7 > 12)
                        {
                            table.Rows[num3][dataColumn3] = 300;
                            table.Rows[num3]["TimeSort"] = 4;
                        }
                        if (num7 == 12)
                        {
                            table.Rows[num3][dataColumn3] = 200;
                            table.Rows[num3]["TimeSort"] = 5;
                        }
                    }
                    num3++;
                }
                // Sorts ascending on the integer SortKey (8, then 9, 200, 300). ToTable builds a
                // new table in that order, and that table is what the method returns.
                table.DefaultView.Sort = "SortKey Asc";
                table = table.DefaultView.ToTable();
            }
            catch (Exception ex)
            {
                // On any exception the error is logged and the table is returned as it stands,
                // possibly with the added columns but without the sort.
                AppShared.SetErrorLog("ITS Bus/GetSortedTable: Error \n" + ex.ToString());
            }
            return table;
        }

        private void SlidePanel_Click(object sender, EventArgs e)
        {
            // Stop then Start restarts the interval. The panel stays hidden until the Hide branch
            // of SlideTimer_Tick shows it again.
            this.tmrSlide.Enabled = true;
            this.tmrSlide.Stop();
            this.tmrSlide.Start();
            this.pnlHoldRelease.Visible = false;
        }

        private void SlideTimer_Tick(object sender, EventArgs e)
        {
            if (AppShared.UpDown == "Show")
            {
                // Grows 30 pixels per tick while the height is 600 or less. Starting from 23 it
                // stops at 623 after 20 ticks, then switches UpDown to "Hide" so the next slide
                // shrinks the panel.
                if (this.pnlHoldRelease.Height <= 600)
                {
                    this.picSlideOpen.Visible = false;
                    this.pnlHoldRelease.Height += 30;
                    return;
                }
                AppShared.UpDown = "Hide";
                this.tmrSlide.Stop();
                return;
            }
            else
            {
                // Shrinks 30 pixels per tick while the height is above 30, so 623 falls to 23 in
                // 20 ticks. The height is then pinned at 23 and UpDown goes back to "Show".
                if (this.pnlHoldRelease.Height > 30)
                {
                    this.pnlHoldRelease.Height -= 30;
                    return;
                }
                AppShared.UpDown = "Show";
                this.pnlHoldRelease.Height = 23;
                this.picSlideOpen.Visible = true;
                this.pnlHoldRelease.Visible = true;
                this.tmrSlide.Stop();
            }
        }

        private void RestartSlideTimer(object sender, EventArgs e)
        {
            // Restarts the slide timer's interval from zero.
            this.tmrSlide.Stop();
            this.tmrSlide.Start();
        }

        private void SlideIcon_MouseDown(object sender, MouseEventArgs e)
        {
            // Pressing the icon leaves it without a border.
            this.picSlideOpen.BorderStyle = BorderStyle.None;
        }

        private void SlideIcon_MouseUp(object sender, MouseEventArgs e)
        {
            // Releasing the mouse also leaves the icon without a border.
            this.picSlideOpen.BorderStyle = BorderStyle.None;
        }
    }
}
