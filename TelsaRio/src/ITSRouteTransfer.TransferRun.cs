/*
 * Handles the Run button of the route transfer form. It reads the source and destination company,
 * bus, route and date choices and looks up configuration IDs, then takes one of two paths: it
 * warns the user and clears staged data, or, after a Yes confirmation, it stages each row of
 * MainFormDVM in the database's temporary route transfer table one seat at a time. For each row it
 * loads a fresh copy of the shared bus arrangement data and works out the matching source seat
 * name: by seat position when FSingle is checked, and by the same seat name otherwise. It then
 * inserts the seat pair, logs it to AppShared.DtRouteXFer, and updates the counters, labels and
 * seat buttons. The run relies on form fields shared with the rest of the class, such as BusToId,
 * RouteIdValue, CountPax, TotalTransfer, IsErrorFound and IsReadyToTransfer. Staged rows are
 * deleted through DeleteTempRouteTransfer when the run is refused, declined or stopped, and a
 * finally block restores the form's controls on every path.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSRouteTransfer : Form
    {
        /// <summary>
        /// Runs the whole transfer on the UI thread, calling Application.DoEvents between steps so
        /// the loading panel, progress bar and labels can repaint while the loop works.
        /// </summary>
        private void FRun_Click(object sender, EventArgs e)
        {
            // The form timer is stopped so it does not tick during the run; nothing in this method
            // starts it again.
            timer1.Stop();
            // Both dates become text with the day, the abbreviated month name in the current
            // culture and a four-digit year. Only DateFrom keys the staged-row deletes, while the
            // insert receives both.
            string DateFrom = DateOff.Value.ToString("dd-MMM-yyyy");
            string DateTo = DateFrom1.Value.ToString("dd-MMM-yyyy");
            // Each combo's SelectedValue is turned into an int through AppShared.ConvertToInt32;
            // these IDs key both the staged-row deletes and the inserts below.
            int CompanyFromId = AppShared.ConvertToInt32(FCompanyFrom.SelectedValue);
            int BusFromId = AppShared.ConvertToInt32(FBusFrom.SelectedValue);
            int CompanyToId = AppShared.ConvertToInt32(FCompanyTo.SelectedValue);
            int BusToSelectedId = AppShared.ConvertToInt32(FBusTo.SelectedValue);
            int RouteFromId = AppShared.ConvertToInt32(FRouteFrom.SelectedValue);
            int RouteToId = AppShared.ConvertToInt32(FRouteTo.SelectedValue);
            // The two lookups differ in their third and fourth arguments and in their tag. The
            // field values BusToId and RouteIdValue are copied into locals right after each call,
            // so moving the calls or the copies changes which IDs the insert receives.
            FetchIDs(CompanyFromId, BusFromId, CompanyToId, RouteFromId, "PaxLimit");
            int RouteFromIdValue = BusToId;
            FetchIDs(CompanyFromId, BusFromId, BusToSelectedId, RouteToId, "WaitingList");
            int RouteToIdValue = RouteIdValue;
            // Station names for the insert come from the route combos' display text, passed
            // through TrimBookedBy.
            string StationFrom = TrimBookedBy(FRouteFrom.Text);
            string StationTo = TrimBookedBy(FRouteTo.Text);
            // Stays null unless a control named btnClearAll is found after the Yes confirmation;
            // the finally block checks it before renaming it.
            Control ControlBtnClicked = null;

            try
            {
                // Shows the loading panel, and DoEvents lets it paint before any database work
                // starts.
                Pnl_Loading.Visible = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);

                Application.DoEvents();

                // When the form is not ready, the method only warns the user and discards staged
                // rows for this source and destination; nothing is inserted.
                if (!IsReadyToTransfer)
                {
                    string StrMsgBox = "";

                    if (FSingle.Checked)
                        StrMsgBox = "All Seats from Destination will be Cleared then from Source will be populated to the same Number of Seat Layout in Destination.! " + Environment.NewLine;
                    else
                        StrMsgBox = "All Destination will be Populated from Source Schedule.! " + Environment.NewLine;

                    // With source rows present, the caution line is appended to the mode text;
                    // with none, the whole message is replaced and the mode text is dropped.
                    if (MainFormDVM.Rows.Count > AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No))
                        StrMsgBox += "Please proceed only if you understand the impact of this process! " + Environment.NewLine;
                    else
                        StrMsgBox = "No Retrieved Data in the Source Schedule to Copy!";

                    // The warning has a single button, so whatever the user does with it, the
                    // staged rows are deleted next.
                    ZalviRen.Show(StrMsgBox, "", ZalviRen.MessageIcon.Warning);

                    int CompanyTo = AppShared.ConvertToInt32(FCompanyTo.SelectedValue);
                    Application.DoEvents();
                    // Staged rows are deleted by session company, branch user, source company,
                    // source bus, DateFrom, destination company, source route and the current
                    // BusToId field value.
                    ITSDatabase.DeleteTempRouteTransfer(AppShared.Company_Id_Session, AppShared.Branch_User_Id, CompanyFromId, BusFromId, DateFrom, CompanyToId, RouteFromId, BusToId);
                    btnClearAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);
                    Ckbtn_SelectAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);
                }
                else
                {
                    string StrMsg = "";

                    if (FSingle.Checked)
                        StrMsg = "Are you sure you want to run ADD ON JOINING..?" + Environment.NewLine +
                                 "Please Check Source and Destination Before Proceed..?";
                    else
                        StrMsg = "Are you sure you want to run BUS TRANSFER...?" + Environment.NewLine +
                                 "Please Check Source and Destination schedule Before Proceed..?";

                    // The second button is the default, so pressing Enter does not start the run.
                    // Only Yes proceeds, while No and Cancel go to the cleanup branch further
                    // down.
                    if (ZalviRen.Show(StrMsg, "",
                                           ZalviRen.MessageButtons.YesNoCancel,
                                           ZalviRen.MessageDefaultButton.Button2,
                                           ZalviRen.MessageIcon.Question) == ZalviRen.DialogResult.Yes)
                    {
                        Application.DoEvents();
                        GC.Collect();

                        // The bar runs from the No value up to the row count and advances by the
                        // Yes value once per source row.
                        ProgressBar1.Visible = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                        ProgressBar1.Maximum = MainFormDVM.Rows.Count;
                        ProgressBar1.Minimum = AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No);
                        ProgressBar1.Step = Convert.ToInt32(AppShared.Enum.YesorNo.Yes);

                        lbInfo.Visible = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);

                        // Although Panel5 is tested, the search runs over the whole form, with
                        // child controls included through the second argument, and takes the first
                        // control named btnClearAll.
                        if (Panel5 != null)
                        {
                            Control[] BtnController =
                                this.Controls.Find("btnClearAll", (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1));

                            if (BtnController.Length > 0)
                                ControlBtnClicked = BtnController[0];
                        }

                        // While there are rows, the found button's caption becomes "0 OF "; the
                        // finally block puts "CHART" back.
                        if (ControlBtnClicked != null)
                            if (MainFormDVM.Rows.Count > AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No))
                                ControlBtnClicked.Text = "0 OF ";

                        btnClearAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);
                        Ckbtn_SelectAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);

                        // The loop walks a snapshot of MainFormDVM, so changes made to the
                        // original during the run cannot shift its row indexes.
                        DataTable MainFormDVMCopy = MainFormDVM.Copy();
                        for (int i = AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No); i < MainFormDVMCopy.Rows.Count; i++)
                        {
                            // IsErrorFound is tested at the top of each row. OK clears it, deletes
                            // the staged rows and ends the loop; Cancel goes on with this row.
                            if (IsErrorFound)
                            {
                                string StrMsgFound = "There's a problem With the Seat Layout Configuration! Process will be Stop!" + Environment.NewLine +
                                                     "Please Try to Make a Backup of this Bus Schedule if Possible!";

                                if (
                                    ZalviRen.Show(StrMsgFound, "",
                                                       ZalviRen.MessageButtons.OK_Cancel,
                                                       ZalviRen.MessageDefaultButton.Button1,
                                                       ZalviRen.MessageIcon.Information) ==
                                    ZalviRen.DialogResult.Ok)
                                {
                                    GC.Collect();
                                    IsErrorFound = false;
                                    Application.DoEvents();

                                    // Stopping on a layout error removes the staged rows for this
                                    // source and destination, using the same keys as the other
                                    // deletes.
                                    ITSDatabase.DeleteTempRouteTransfer(AppShared.Company_Id_Session, AppShared.Branch_User_Id, CompanyFromId, BusFromId, DateFrom, CompanyToId, RouteFromId, BusToId);
                                    Application.DoEvents();

                                    btnClearAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);
                                    Ckbtn_SelectAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) == 0);
                                    break; //Process will be Stop
                                }
                                else
                                {
                                    // Cancel sets the flag with the same Yes-based test the
                                    // restore block uses to enable controls, so the prompt can
                                    // come back on the next row.
                                    IsErrorFound = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                                }
                            }

                            ControlBtnClicked.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);

                            // One step per row, with Update and DoEvents forcing the bar to
                            // repaint inside the loop.
                            ProgressBar1.PerformStep();
                            ProgressBar1.Update();
                            Application.DoEvents();

                            // The row's Pax/Booked value is passed as the passenger count for this
                            // seat's insert and is logged as PaxBooked.
                            int GetPax = AppShared.ConvertToInt32(MainFormDVMCopy.Rows[i]["Pax/Booked"]);

                            // A fresh copy of the shared arrangement data is made for every row,
                            // so the RowFilter settings below act on the copy and not on
                            // ITSDatabase.ds_BusArrangement itself.
                            DataSet Ds_BusArrangement = new DataSet();
                            Ds_BusArrangement = ITSDatabase.ds_BusArrangement.Copy();

                            FilteredBusArrangement = Ds_BusArrangement.Tables[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)];
                            // Destination layout: rows of the first table whose ConfigurationID
                            // equals the BusToId field and whose State is 0. For BusToId 12 the
                            // filter reads "ConfigurationID = 12 AND State = 0", and ToTable turns
                            // the filtered view into a table of its own.
                            FilteredBusArrangement.DefaultView.RowFilter = "ConfigurationID = " + BusToId + " AND State = 0"; 
                            FilteredBusArrangement = FilteredBusArrangement.DefaultView.ToTable();

                            // The source layout is cut from the same table object, so its filter
                            // replaces the one set above. This works because ToTable has already
                            // copied out the destination rows.
                            FilteredBusArrangementFrom = Ds_BusArrangement.Tables[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)];
                            // The source layout uses the RouteIdValue field as its configuration
                            // ID.
                            FilteredBusArrangementFrom.DefaultView.RowFilter = "ConfigurationID = " + RouteIdValue + " AND State = 0";
                            FilteredBusArrangementFrom = FilteredBusArrangementFrom.DefaultView.ToTable();

                            DataTable AvFilteredBusArrangement = FilteredBusArrangement.Copy(); //Destination
                            DataTable AvFilteredBusArrangementFrom = FilteredBusArrangementFrom.Copy(); //Source

                            // Reset for every row, so a seat with no match leaves it empty and
                            // trips the stop check below.
                            curSeatFrom = "";

                            // With FSingle checked, seats are matched by place rather than by
                            // name. The row's seat name is looked up in the destination layout,
                            // and that seat's position, registry numbers and height pick out the
                            // source seat in the same spot.
                            if (FSingle.Checked)
                            {
                                string PickUpName = MainFormDVMCopy.Rows[i]["SeatName"].ToString().Trim();

                                // Single quotes are doubled for the DataView filter syntax, so a
                                // seat named O'B appears as 'O''B' in the expression.
                                AvFilteredBusArrangement.DefaultView.RowFilter = "SeatName = '" + PickUpName.Replace("'", "''") + "'";
                                AvFilteredBusArrangement = AvFilteredBusArrangement.DefaultView.ToTable();

                                if (AvFilteredBusArrangement.Rows.Count > AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No))
                                {
                                    // Only the first matching destination seat is read. Its values
                                    // build an exact-match filter on the source layout, for
                                    // example "[Position_X] = 40 And [Position_Y] = 80 And
                                    // [Registry_No_X] = 1 And [Registry_No_Y] = 2 And [SeatHeight]
                                    // = 30".
                                    int FPosX = Convert.ToInt32(AvFilteredBusArrangement.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["Position_X"]);
                                    int FPosY = Convert.ToInt32(AvFilteredBusArrangement.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["Position_Y"]);
                                    int FRegNoXValue = AppShared.ConvertToInt32(AvFilteredBusArrangement.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["Registry_No_X"]);
                                    int FRegNoYValue = AppShared.ConvertToInt32(AvFilteredBusArrangement.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["Registry_No_Y"]);
                                    int SeatHeight = AppShared.ConvertToInt32(AvFilteredBusArrangement.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["SeatHeight"]);

                                    string FilterBusArrangement = "[Position_X] = " + FPosX + " And [Position_Y] = " + FPosY +
                                                                " And [Registry_No_X] = " + FRegNoXValue +
                                                                " And [Registry_No_Y] = " + FRegNoYValue +
                                                                " And [SeatHeight] = " + SeatHeight;

                                    AvFilteredBusArrangementFrom.DefaultView.RowFilter = FilterBusArrangement;
                                    AvFilteredBusArrangementFrom = AvFilteredBusArrangementFrom.DefaultView.ToTable();
                                    // When several source seats share the position, the first one
                                    // is used; when none does, curSeatFrom stays empty.
                                    if (AvFilteredBusArrangementFrom.Rows.Count > AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No))
                                        curSeatFrom = AvFilteredBusArrangementFrom.Rows[AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No)]["SeatName"].ToString().Trim();
                                }
                            }
                            else
                            {
                                // Without FSingle, the source seat name is the row's seat name as
                                // it stands, not trimmed.
                                curSeatFrom = MainFormDVMCopy.Rows[i]["SeatName"].ToString();
                            }

                            // curSeat is always the row's own seat name, in both modes.
                            curSeat = MainFormDVMCopy.Rows[i]["SeatName"].ToString();

                            // An empty source seat stops the whole run: the user is told, the
                            // staged rows are deleted and the loop ends.
                            if (curSeatFrom == "")
                            {
                                ZalviRen.Show("Source Seat is Empty! Please Check if your Load the Same Bus Arrangement for this Scheduler.!", "", ZalviRen.MessageIcon.Error);
                                bool lastinsert = ITSDatabase.DeleteTempRouteTransfer(AppShared.Company_Id_Session, AppShared.Branch_User_Id, CompanyFromId, BusFromId, DateFrom, CompanyToId, RouteFromId, BusToId);
                                break;
                            }

                            string Message = "";
                            string ErrMsg = "";

                            // One staged row is inserted per seat. It carries curSeat and
                            // curSeatFrom along with the dates, the destination IDs, the agent and
                            // operator names, the stations and the two IDs captured after the
                            // lookups; Message and ErrMsg come back as out values.
                            bool Result = ITSDatabase.InsertTempRouteTransfer(AppShared.Company_Id_Session,
                                                                              AppShared.Branch_User_Id, GetPax, DateFrom,
                                                                              DateTo, curSeat, curSeatFrom, CompanyToId,
                                                                              BusToSelectedId, RouteFromId, RouteToId,
                                                                              AgentName, OperatorName,
                                                                              StationFrom,
                                                                              StationTo, RouteFromIdValue, RouteToIdValue,
                                                                              out Message, out ErrMsg);

                            // Message values "0" and "2113" both raise the same seat-difference
                            // warning, and any other value shows nothing. Neither warning stops
                            // the loop, because counting depends only on Result.
                            if (Message.ToString() == "0")
                            {
                                ZalviRen.Show("Source Seat: " + curSeat + Environment.NewLine  +
                                                   "Destination Seat: " + curSeatFrom + Environment.NewLine + 
                                                   Environment.NewLine +
                                                   "Source Seat is Different from Bus Arrangement for this Scheduler.? " +
                                                   "Please Check for the Major Difference!", "", ZalviRen.MessageIcon.Warning);
                            }
                            else if (Message.ToString() == "2113")
                            {
                                ZalviRen.Show("Source Seat: " + curSeat + Environment.NewLine + 
                                                    "Destination Seat: " + curSeatFrom + Environment.NewLine + 
                                                    Environment.NewLine + 
                                                    "Source Seat is Different from Bus Arrangement for this Scheduler.? " + 
                                                    "Please Check for the Major Difference!", "", ZalviRen.MessageIcon.Warning);
                            }

                            // Only a successful insert moves the counters: TotalTransfer grows by
                            // the Yes value, and IsProcessStop is set from the No value.
                            if (Result)
                            {
                                IsProcessStop = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                                CountProgressBar = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                                TotalTransfer += Convert.ToInt32(AppShared.Enum.YesorNo.Yes);
                            }


                            if (Result)
                            {
                                // The empty catch swallows any failure while building the log row,
                                // so logging problems never stop the transfer loop.
                                try
                                {
                                    // The log row's number is the current row count of
                                    // AppShared.DtRouteXFer plus the Yes value, so numbering
                                    // follows the rows already logged.
                                    DataRow newRow = AppShared.DtRouteXFer.NewRow();
                                    newRow["NoData"] = AppShared.DtRouteXFer.Rows.Count + Convert.ToInt32(AppShared.Enum.YesorNo.Yes);
                                    newRow["PaxBooked"] = GetPax;
                                    // Each log column holds combo text joined by " : " to that
                                    // combo's selected ID, while the seat pair goes into Station
                                    // and BookedBy.
                                    newRow["CusName"] = FCompanyFrom.Text + " : " + CompanyFromId;
                                    newRow["CusMobile"] = FBusFrom.Text + " : " + BusFromId;
                                    newRow["Station"] = curSeatFrom;
                                    newRow["BookedBy"] = curSeat;
                                    newRow["TicketNo"] = FCompanyTo.Text + " : " + FCompanyTo.SelectedValue.ToString();
                                    newRow["BusReg"] = FBusTo.Text + " : " + FBusTo.SelectedValue.ToString();
                                    newRow["Route"] = FRouteFrom.Text + " : " + FRouteFrom.SelectedValue.ToString();
                                    newRow["Destination"] = FRouteTo.Text + " : " + FRouteTo.SelectedValue.ToString();
                                    newRow["DateBooked"] = DateOff.Value.ToString("dd-MMM-yyyy");
                                    newRow["DepartDate"] = DateFrom1.Value.ToString("dd-MMM-yyyy");
                                    newRow["TimeBooked"] = AppShared.GetServerDateTime.ToLongTimeString();
                                    AppShared.DtRouteXFer.Rows.Add(newRow);
                                }
                                catch
                                {
                                    //Ignore Error
                                }
                            }

                            // When the remaining count reaches zero, the first button named
                            // btnClearAll among Panel5's direct children is enabled again. For
                            // example, with CountPax 40 and TotalTransfer 40 the difference is 0
                            // and the button comes back.
                            if ((CountPax - TotalTransfer) <= AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No))
                            {
                                IsProcessStop = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                                if (Panel5 != null)
                                {
                                    foreach (Control ctrl in Panel5.Controls)
                                    {
                                        if (ctrl is Button)
                                        {
                                            if (ctrl.Name == "btnClearAll")
                                            {
                                                ctrl.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                                                break;
                                            }
                                        }
                                    }
                                }
                            }

                            // btnExport follows IsProcessStop after every row, whether or not that
                            // row's insert succeeded.
                            btnExport.Enabled = IsProcessStop;

                            // The remaining count shown is clamped so it never drops below
                            // zero. For example, CountPax 40 and TotalTransfer 42 would
                            // otherwise show -2.
                            TotalLbl.Text = "Total: " +
                                (CountPax - TotalTransfer < AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) ?
                                AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) : CountPax - TotalTransfer);

                            // The transfer count is capped at CountPax; with CountPax 40 and
                            // TotalTransfer 42 the label shows "Transfer: 40".
                            CountLbl.Text = "Transfer: " +
                                (CountPax > TotalTransfer ? TotalTransfer : CountPax);

                            // Called after every row with the same tags that were given to the two
                            // FetchIDs calls at the start.
                            UpDateTitle("WaitingList");
                            UpDateLimit("PaxLimit");

                            Application.DoEvents();

                            // The seat button to mark is named after the row's seat in both modes:
                            // curSeat with FSingle, and otherwise curSeatFrom, which then holds
                            // the untrimmed row seat name.
                            string ChkSeatValue = FSingle.Checked ? curSeat : curSeatFrom;

                            if (Panel5 != null)
                            {
                                foreach (Control ctrl in Panel5.Controls)
                                {
                                    if (ctrl is Button)
                                    {
                                        // The caption is trimmed and stripped of the " - [X]"
                                        // marker, of real line breaks and of the literal text
                                        // Owner followed by backslash-r backslash-n, so "A1 - [X]"
                                        // becomes "A1" before the comparison.
                                        string btnPickUp = ctrl.Text.Trim();
                                        btnPickUp = btnPickUp.Replace(" - [X]", "");
                                        btnPickUp = btnPickUp.Replace("\r\n", "");
                                        btnPickUp = btnPickUp.Replace("Owner\\r\\n", "");

                                        // Only the first matching button is recoloured with
                                        // AppShared.ChartSeatBackColor and given the cleaned
                                        // caption.
                                        if (btnPickUp == ChkSeatValue)
                                        {
                                            ctrl.BackColor = AppShared.ChartSeatBackColor;
                                            ctrl.Text = btnPickUp;
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        GC.Collect(); // Collect all generations of memory.

                        // Choosing No or Cancel discards the staged rows, using the same keys as
                        // the other deletes.
                        bool lastinsert = ITSDatabase.DeleteTempRouteTransfer(
                                              AppShared.Company_Id_Session, AppShared.Branch_User_Id, CompanyFromId, BusFromId, DateFrom, CompanyToId, RouteFromId, BusToId);

                        Ckbtn_SelectAll.Enabled = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                        btnClearAll.Enabled = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure stops the run where it is; the user is told, and the restore block
                // below still runs.
                AppShared.SetErrorLog("Error for Method FRun_Click: " + ex);
                // The full exception text goes to the error log, while the user sees only
                // ex.Message under the application title.
                ZalviRen.Show("An error has occurred while running the transfer.\n" + ex.Message, AppShared.DisplayApplicationTitle,
                                ZalviRen.MessageIcon.Error);
            }
            finally
            {
                // This restore block runs after every path, so the form is usable again after a
                // run, a warning, a cancel or a failure.
                lbInfo.Visible = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                // The caption is reset while the label is hidden, so the next run starts by
                // showing "Operating... ".
                lbInfo.Text = "Operating... ";

                ProgressBar1.Visible = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                Pnl_Loading.Visible = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);

                if (ControlBtnClicked != null)
                {
                    // Puts back the caption that was changed to "0 OF " for the run.
                    ControlBtnClicked.Text = "CHART";
                }

                // Re-enables the run controls and panels. Because this runs last, it also
                // overrides the disabling of Ckbtn_SelectAll and btnClearAll done in the branches
                // above.
                FRun.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                btnParameter.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                Panel5.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                Panel3.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                Ckbtn_SelectAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                btnClearAll.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);
                Panel2.Enabled = (Convert.ToInt32(AppShared.Enum.YesorNo.Yes) >= 1);

                // The single-seat option is turned off after each run, using the same No-based
                // test that hides the progress controls above, so the mode has to be chosen again
                // before the next run.
                if (FSingle.Checked)
                {
                    FSingle.Checked = (AppShared.ConvertToInt32(AppShared.Enum.YesorNo.No) >= 1);
                }
            }
        }
    }
}
