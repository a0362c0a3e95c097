/*
 * Handles the booking form's button and timer events. Picture boxes give hover and press feedback
 * by switching the cursor, a tooltip and a one-pixel border. The next and previous handlers step
 * through the rows of dtRouteTimeCount, copy the chosen row's route, route-time and bus-category
 * IDs onto c2b74b71f18f61206f2ef0788f969e3d7, set cmb_RouteTimeCount and then call
 * ShowRouteTimeBooking. Timer1_Tick redraws the availability or stop-booking picture when
 * automatic availability is off, and Timer2_Tick rebuilds the multi-view grid from the multi-view
 * station combos and date picker. The remaining handlers toggle a panel, return focus to a text
 * box and rebind two combos during validation.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Data.OleDb;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {

        #region "Form Events"

        private void btnSchedStaff_MouseEnter(Object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "Information";
            // The tooltip text is set on every hover, together with the shared title, and it is
            // attached to cd8f33c264f76e899f5b8a87f62d10354 rather than to the sender.
            btn_ToolTip.SetToolTip(cd8f33c264f76e899f5b8a87f62d10354, "Bus Schedule");
        }

        private void btnSchedStaff_MouseLeave(Object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
        private void pbAddService_MouseUp(Object sender, MouseEventArgs e)
        {
            cf19f6a20ac87a7e8512a86b2ca4b84a3.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        private void pbAddService_MouseDown(Object sender, MouseEventArgs e)
        {
            // The border appears while the mouse button is held and pbAddService_MouseUp removes
            // it, which gives cf19f6a20ac87a7e8512a86b2ca4b84a3 a pressed look.
            cf19f6a20ac87a7e8512a86b2ca4b84a3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        private void pbAddService_MouseEnter(Object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
            btn_ToolTip.ToolTipTitle = "Information";
            btn_ToolTip.SetToolTip(cf19f6a20ac87a7e8512a86b2ca4b84a3, "Add Service");
        }

        private void pbAddService_MouseLeave(Object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }
       
        /// <summary>
        /// Moves the selection one row forward in dtRouteTimeCount, following that table's row
        /// order rather than the order of the "No" values. At the last row it stays put and hides
        /// c273a975b4d2b6baf6b58c36ab8c09697, the control whose border pbNextTime_MouseDown
        /// changes.
        /// </summary>
        private void pbNextTime_Click(object sender, EventArgs e)
        {
            try
            {
                int selectedValue = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                int nextIndex = 0;
                DataTable dtTemp = new DataTable();
                // The filter below runs on this copy, so the default view of dtRouteTimeCount
                // itself is never filtered.
                dtTemp = dtRouteTimeCount.Copy();
                if (dtTemp.Rows.Count > 0)
                {
                    // The filter keeps every row except the one with the selected "No" value. With
                    // no rows the filter is skipped and dtTemp stays empty.
                    dtTemp.DefaultView.RowFilter = "No<>" + selectedValue;
                }
                // ToTable keeps only the rows that pass the filter, so dtTemp now holds every "No"
                // except the selected one.
                dtTemp = dtTemp.DefaultView.ToTable();
                // Finds where the selected row sits: it is the first row whose "No" is missing
                // from dtTemp. Example: "No" values 1, 2, 3 with 2 selected leave 1 and 3 in
                // dtTemp, so the loop stops at i = 1. If no row matches, nextIndex ends on the
                // last index.
                for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
                {
                    int index =0;
                    index = AppShared.ConvertToInt32( dtRouteTimeCount.Rows[i]["No"]);
                    nextIndex = i;
                    Boolean noSelect = true;
                    // Duplicate "No" values are all removed by the filter, and the first of them
                    // is taken as the selected position.
                    for (int v = 0; v < dtTemp.Rows.Count; v++)
                    {
                        int tempindex = AppShared.ConvertToInt32(dtTemp.Rows[v]["No"]);
                        if (index == tempindex)
                        {
                            noSelect = false;
                            break;
                        }
                    }
                   
                    if (noSelect == true)
                        break;
                }
               
                // Continuing the example, nextIndex becomes 2, which is below the row count of 3,
                // so the third row (No 3) is chosen.
                nextIndex = nextIndex + 1;
                if (nextIndex < dtRouteTimeCount.Rows.Count)
                {

                    // The loop has the same effect as reading Rows[nextIndex] and copies the three
                    // IDs from that row.
                    for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
                    {
                        if (nextIndex == i)
                        {
                            selectedValue = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["No"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["RouteID"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["RouteTimeID"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["BusCategoryID"]);
                            break;
                        }
                    }

                    c79ed145fa456984c64f99ecc9ada9501.Visible = true;

                    // In the example the chosen row is the last one (2 == 3 - 1), so the next
                    // control is hidden. After a forward step the previous control is always
                    // shown.
                    if (nextIndex == dtRouteTimeCount.Rows.Count - 1)
                    {
                        c273a975b4d2b6baf6b58c36ab8c09697.Visible = false;
                    }
                    else
                    {
                        c273a975b4d2b6baf6b58c36ab8c09697.Visible = true;
                    }

                }
                else
                {
                    // Reached when the selected row is already last or was not found. With an
                    // empty table Count - 1 is -1, the row access throws, and the empty catch
                    // leaves the combo and the IDs as they were.
                    selectedValue = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[dtRouteTimeCount.Rows.Count - 1]["No"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[dtRouteTimeCount.Rows.Count-1]["RouteID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[dtRouteTimeCount.Rows.Count-1]["RouteTimeID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[dtRouteTimeCount.Rows.Count-1]["BusCategoryID"]);
                    c273a975b4d2b6baf6b58c36ab8c09697.Visible = false;
                    c79ed145fa456984c64f99ecc9ada9501.Visible = true;
                }
                // The combo is set only after the IDs have been copied. Any exception in these
                // steps is swallowed by the empty catch.
                cmb_RouteTimeCount.SelectedValue = selectedValue;
                ShowRouteTimeBooking();

            }
            catch
            {
            }
        }
        private void pbNextTime_MouseUp(Object sender, MouseEventArgs e)
        {
            c273a975b4d2b6baf6b58c36ab8c09697.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        private void pbNextTime_MouseDown(Object sender, MouseEventArgs e)
        {
            c273a975b4d2b6baf6b58c36ab8c09697.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }
        /// <summary>
        /// Steps one row back, using the same search as pbNextTime_Click. At the first row it stays
        /// there, and unlike the forward step it leaves both navigation controls visible in either
        /// branch.
        /// </summary>
        private void pbPrevTime_Click(object sender, EventArgs e)
        {
            try 
            {
                int selectedValue =AppShared.ConvertToInt32( cmb_RouteTimeCount.SelectedValue);
                int prevIndex =0;
                DataTable dtTemp = new DataTable();
                dtTemp = dtRouteTimeCount.Copy();
                if (dtTemp.Rows.Count > 0)
                {
                    // Same filter as in pbNextTime_Click. The loop below uses it to find the
                    // selected row's position.
                    dtTemp.DefaultView.RowFilter = "No<>" + selectedValue;
                }
                dtTemp = dtTemp.DefaultView.ToTable();
                for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
                {
                    int index = 0;
                    index = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["No"]);
                    prevIndex = i;
                    Boolean noSelect = true;
                    for (int v = 0; v < dtTemp.Rows.Count; v++)
                    {
                        int tempindex = AppShared.ConvertToInt32(dtTemp.Rows[v]["No"]);
                        if (index == tempindex)
                        {
                            noSelect = false;
                            break;
                        }
                    }
                   
                    if (noSelect == true)
                        break;
                }
               
                // Example: with "No" values 1, 2, 3 and 3 selected, the loop stops at i = 2, so
                // prevIndex becomes 1 and the row with No 2 is chosen. If the selection was not
                // found, prevIndex starts from the last index and the step lands on the
                // second-to-last row.
                prevIndex = prevIndex - 1;
                if (prevIndex > -1)
                {
                    for (int i = 0; i < dtRouteTimeCount.Rows.Count; i++)
                    {
                        if (prevIndex == i)
                        {
                            selectedValue = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["No"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["RouteID"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["RouteTimeID"]);
                            c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[i]["BusCategoryID"]);
                            break;
                        }
                    }
                    c273a975b4d2b6baf6b58c36ab8c09697.Visible = true;
                    c79ed145fa456984c64f99ecc9ada9501.Visible = true;
                }
                else
                {
                    // Reached when the first row is selected: prevIndex is 0 - 1 = -1, so the
                    // first row is chosen again. An empty table also lands here, where Rows[0]
                    // throws into the empty catch and nothing changes.
                    selectedValue = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["No"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RM_RouteID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RouteID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_RouteTimeID =AppShared.ConvertToInt32( dtRouteTimeCount.Rows[0]["RouteTimeID"]);
                    c2b74b71f18f61206f2ef0788f969e3d7.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["BusCategoryID"]);
                    c79ed145fa456984c64f99ecc9ada9501.Visible = true;
                    c273a975b4d2b6baf6b58c36ab8c09697.Visible = true;
                }
                cmb_RouteTimeCount.SelectedValue = selectedValue;


                ShowRouteTimeBooking();
            }
            catch
            {
            }
        }
        private void pbPrevTime_MouseUp(Object sender, MouseEventArgs e)
        {
            c79ed145fa456984c64f99ecc9ada9501.BorderStyle = System.Windows.Forms.BorderStyle.None;
        }

        private void pbPrevTime_MouseDown(Object sender, MouseEventArgs e)
        {
            c79ed145fa456984c64f99ecc9ada9501.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        /// <summary>
        /// MouseHover fires only after the pointer rests briefly, so this hand cursor appears later
        /// than the one set by the MouseEnter handlers.
        /// </summary>
        protected void btnSaveEdit_MouseHover(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        protected void btnSaveEdit_MouseLeave(object sender, System.EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void pbTogglePanel_Click(object sender, EventArgs e)
        {
            try
            {
                // Each click flips the visibility of c074932f32cfdcf470b6afc143dcc6f2c.
                // BringToFront runs whether it was just shown or hidden.
                c074932f32cfdcf470b6afc143dcc6f2c.Visible = !c074932f32cfdcf470b6afc143dcc6f2c.Visible;
                c074932f32cfdcf470b6afc143dcc6f2c.BringToFront();
                // When the panel is hidden, all text in cd3aa8053f2cda46330376264ca49bf3c is
                // selected and focused, so typing replaces it.
                if (!c074932f32cfdcf470b6afc143dcc6f2c.Visible)
                {
                    cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                    cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                    cd3aa8053f2cda46330376264ca49bf3c.Focus();
                }
                // Runs on every toggle, whether the panel was shown or hidden. Users with the
                // Bus_Schedule right get c72f9639d27ade7b72ef5e8ae8324b6b3 cleared and shown, and
                // all others get it hidden.
                if (AppShared.UserRightsGA.Bus_Schedule)
                {
                    c72f9639d27ade7b72ef5e8ae8324b6b3.Text = "";
                    c72f9639d27ade7b72ef5e8ae8324b6b3.Visible = true;
                }
                else
                {
                    c72f9639d27ade7b72ef5e8ae8324b6b3.Visible = false;
                }
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(ex.ToString());
            }
        }

        private void Control_KeyDown(object sender, KeyEventArgs e)
        {
            // Escape does the same select-all and focus step as hiding the panel in
            // pbTogglePanel_Click, but leaves the panel's visibility unchanged. Other keys are
            // ignored.
            if (e.KeyCode == Keys.Escape)
            {
                cd3aa8053f2cda46330376264ca49bf3c.SelectionStart = 0;
                cd3aa8053f2cda46330376264ca49bf3c.SelectionLength = cd3aa8053f2cda46330376264ca49bf3c.Text.Length;
                cd3aa8053f2cda46330376264ca49bf3c.Focus();
            }
        }
        #endregion

        #region "Availability Display"
        /// <summary>
        /// To display Availability pictureBox or Stop Booking PictureBox
        /// </summary>
        private void Timer1_Tick(Object eventSender, EventArgs eventArgs)
        {
            // When SyteVel.AutoAvailabilty is true the tick does nothing. Otherwise each tick
            // re-enables the button and resets its caption, in which the ampersand makes Alt+A its
            // access key.
            if ((SyteVel.AutoAvailabilty == false))
            {
                c7849d9b9e412cb5e07863f7c3d0514b5.Text = "Check &Availability";
                c7849d9b9e412cb5e07863f7c3d0514b5.Enabled = true;
                // Both branches below overwrite this default, so the flag passed on depends only
                // on SyteVel.ShowAvailability.
                AppShared.Availability_OR_StopBooking Availability_StopBookingUseFlag = default(AppShared.Availability_OR_StopBooking);
                if (SyteVel.ShowAvailability)
                {
                    Availability_StopBookingUseFlag = AppShared.Availability_OR_StopBooking.Availability;
                }
                else
                {
                    Availability_StopBookingUseFlag = AppShared.Availability_OR_StopBooking.StopBooking;
                }
                display_Availability_StopBooking_Picture_using_flag(Availability_StopBookingUseFlag);
            }
        }

        private void HandCursor_MouseEnter(object sender, EventArgs e)
        {
            Cursor = Cursors.Hand;
        }

        private void HandCursor_MouseLeave(object sender, EventArgs e)
        {
            Cursor = Cursors.Default;
        }

        private void dgBookingStatus_MouseEnter(object sender, EventArgs e)
        {
            // This field is true only while the pointer is over dgBookingStatus and false after it
            // leaves.
            isOverBookingStatusGrid = true;
            Cursor = Cursors.Hand;
        }

        private void dgBookingStatus_MouseLeave(object sender, EventArgs e)
        {
            isOverBookingStatusGrid = false;
            Cursor = Cursors.Default;
        }

        private void Timer2_Tick(Object eventSender, EventArgs eventArgs)
        {
            // Rebuilds the grid c2205b2e68b49aef370517fd9ddf1318d for the stations picked in
            // cmbFrom_MultiView and cmbTo_Multiview on the date in dtpDate_Multi. Any exception
            // goes to the error log with an "Error in Time TIck" prefix and ends the tick.
            try
            {
                // Detaching the data source empties the grid before the new data is loaded.
                c2205b2e68b49aef370517fd9ddf1318d.DataSource = null;
                c59363f30b871cf2a7141533275745a1b.Text = "&Multi View";
                c39099fcafbdc57603ca69c94e11e6072.BackColor = c2205b2e68b49aef370517fd9ddf1318d.BackgroundColor;
                c39099fcafbdc57603ca69c94e11e6072.Visible = false;
                c39099fcafbdc57603ca69c94e11e6072.Text = "Loading Multi View";

                cfd797c1b4d984f77f63a267cae937d44.Text = "Multi View: " + cmbFrom_MultiView.Text + " <--> " + cmbTo_Multiview.Text;
                // DoEvents lets the cleared grid and the new captions paint before the slower
                // loading calls. It also handles any other queued messages at this point, so user
                // input can run in between.
                Application.DoEvents();
                int fromStationID = AppShared.ConvertToInt32(cmbFrom_MultiView.SelectedValue);
                int toStationID = AppShared.ConvertToInt32(cmbTo_Multiview.SelectedValue);
                string DateString;
                DataTable dtMultiViewRouteTimeList;
                DateTime tempDate = dtpDate_Multi.Value;
                // "MMM" gives the current culture's abbreviated month name and "/" its date
                // separator, so the string depends on regional settings. In an English culture the
                // result is two-digit day, short month name and four-digit year, such as "05/Mar/"
                // followed by the year.
                DateString = tempDate.ToString("dd/MMM/yyyy");
                dtMultiViewRouteTimeList = new DataTable();
                // The route-time list is fetched first because the seat-amount call takes it as an
                // argument.
                dtMultiViewRouteTimeList = GetMultiViewRouteTimeList(fromStationID, toStationID);
                // The result is stored in the field multiViewSeatsAmount rather than in a local,
                // so it remains after this tick.
                multiViewSeatsAmount = GetMultiView_AvailableSeatsAmount(fromStationID, toStationID, DateString, dtMultiViewRouteTimeList);
                c2205b2e68b49aef370517fd9ddf1318d.Refresh();
                Application.DoEvents();
                // The grid is passed by reference and built after the seat amounts are stored. The
                // caption changes to "Not Multi View" only if every step so far succeeded.
                CreateMultiviewDatagridview(ref c2205b2e68b49aef370517fd9ddf1318d);
                c59363f30b871cf2a7141533275745a1b.Text = "Not Multi View";
                Application.DoEvents();

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error in Time TIck: " + ex.ToString());


            }
        }
        #endregion

        private void pbSearchShortcut_Click(object sender, EventArgs e)
        {
            // Forwards to pbSearch_Click with c7162fea24f0b12b41d6bbfe4b4b6a585 as sender and new
            // empty event args, so the shortcut runs the same search.
            pbSearch_Click(c7162fea24f0b12b41d6bbfe4b4b6a585, new EventArgs());
        }

        private void cmbTo_Validating(object sender, CancelEventArgs e)
        {
            // String.Contains with an empty string is true for any non-null text, so each
            // validation rebinds c04812b026418a0491457d761566efef1 to dtAgents with empty display
            // and value members and calls Focus on it. e.Cancel is never set.
            if (c04812b026418a0491457d761566efef1.Text.Contains(""))
            {
                c04812b026418a0491457d761566efef1.DataSource = dtAgents;
                c04812b026418a0491457d761566efef1.DisplayMember = "";
                c04812b026418a0491457d761566efef1.ValueMember = "";
                c04812b026418a0491457d761566efef1.Focus();
            }
        }

        private void cmbFrom_Validating(object sender, CancelEventArgs e)
        {
            // Same pattern as cmbTo_Validating, rebinding cec1f85beffcd589cb355b5847ff7751b to
            // c233104c7ed188d7ad167c5e6d39157c4 and focusing it.
            if (cec1f85beffcd589cb355b5847ff7751b.Text.Contains(""))
            {
                cec1f85beffcd589cb355b5847ff7751b.DataSource = c233104c7ed188d7ad167c5e6d39157c4;
                cec1f85beffcd589cb355b5847ff7751b.DisplayMember = "";
                cec1f85beffcd589cb355b5847ff7751b.ValueMember = "";
                cec1f85beffcd589cb355b5847ff7751b.Focus();
            }
        }

    }
}
