namespace TelsaRio
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Runs on every resize, so the tab rules in CheckTabPageVisible are applied again each
        /// time. 0x400 is 1024 and 0x274 is 628; every size below passes the form's width with 1024
        /// and its height with 628 to MulDiv.
        /// </summary>
        private void frmSetRouteFare_Resize(object Sender, EventArgs e)
        {
            System.Drawing.Point Position = this.FindForm().PointToClient(this.PointToScreen(this.Location));
            this.lblWait.Size = new Size((int)(AppShared.MulDiv(600, this.Width, 0x400)), (int)AppShared.MulDiv(380, this.Height, 0x274));
            // Centres lblWait: half the form's width and height, less half the label's own,
            // shifted by Position.
            this.lblWait.Location = new System.Drawing.Point(((Position.X + (this.Width / 2)) - (this.lblWait.Width / 2)), ((Position.Y + (this.Height / 2)) - (this.lblWait.Height / 2)));
            // These three sizes take the form's size less Position on both sides; they differ only
            // in the height figure (270, 120, 200).
            this.c6e0d17ba0850d5f33c2f0a8710061660.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(270, (this.Height - (Position.Y * 2)), 0x274));
            this.c05099df094d433e74a7e67eb8afc6fbb.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(120, (this.Height - (Position.Y * 2)), 0x274));
            this.c15d75a7ac1950135f5f03ea3b727c26b.Size = new Size((int)AppShared.MulDiv(580, (this.Width - (Position.X * 2)), 0x400), (int)AppShared.MulDiv(200, (this.Height - (Position.Y * 2)), 0x274));
            // Tabs are removed first, so the SelectedTab passed on is one still on the control.
            this.CheckTabPageVisible();
            this.SetSelectedTabPage(this.tabRouteFare.SelectedTab);
        }

        /// <summary>
        /// Removes pages whose key equals the translated word for a number, so each page's Name
        /// must match that word in the current language. Several rules name the same page and this
        /// runs on every resize; nothing here puts a removed page back.
        /// </summary>
        private void CheckTabPageVisible()
        {

            if (!(AppShared.UserRightsGA.GA_AllowBusScheduleOnEXE))
            {
                string[] tabRemove = { UP.GetLanguageWord(793) };
                this.RemoveTab(tabRemove);
            }

            if (!AppShared.UserRightsGA.GA_AllowCopyTime_Exe)
            {
                string[] tabRemove = { UP.GetLanguageWord(796), UP.GetLanguageWord(803), UP.GetLanguageWord(801) };

                this.RemoveTab(tabRemove);
            }

            if (!AppShared.UserRightsGA.GA_AllowSetRouteFareFromExe)
            {
                string[] tabRemove = { UP.GetLanguageWord(793), UP.GetLanguageWord(803), UP.GetLanguageWord(804), UP.GetLanguageWord(794), UP.GetLanguageWord(795) };

                this.RemoveTab(tabRemove);
            }

            // A booking of another company than the session's loses these pages whatever the
            // user's rights.
            if (this.objBookingVars.CM_CompanyID != AppShared.Company_Id_Session)
            {
                string[] tabRemove = { UP.GetLanguageWord(796), UP.GetLanguageWord(803), UP.GetLanguageWord(801), UP.GetLanguageWord(793), UP.GetLanguageWord(791) };
                this.RemoveTab(tabRemove);
            }

            if (AppShared.UserRightsGA.AllowFareChange)
            {

                bool IsReturnRouteBooking;
                // A from city equal to the branch city is never a return booking, even when it is
                // 2; otherwise only from city 2 counts as one.
                if (AppShared.Branch_CityId == this.objBookingVars.RTM_FromCityID)
                {
                    IsReturnRouteBooking = false;
                }
                else if (this.objBookingVars.RTM_FromCityID == 2)
                {
                    IsReturnRouteBooking = true;
                }
                else
                {
                    IsReturnRouteBooking = false;
                }

                // Applies only to users allowed to change fares who lack the return-booking right.
                if ((!AppShared.UserRightsBoooking.GA_AllowFareChangeInReturnBooking))
                {
                    if (IsReturnRouteBooking)
                    {
                        string[] tabRemove = { UP.GetLanguageWord(793), UP.GetLanguageWord(795), UP.GetLanguageWord(794), UP.GetLanguageWord(791) };
                        this.RemoveTab(tabRemove);
                    }
                }

            }
        }
        /// <summary>
        /// Keys not on the control are skipped, so a key may sit in several lists or be removed
        /// twice.
        /// </summary>
        private void RemoveTab(string[] tabRemove)
        {

            foreach (string Tab in tabRemove)
            {

                if (tabRouteFare.TabPages.ContainsKey(Tab))
                    tabRouteFare.TabPages.RemoveByKey(Tab);
            }

        }

        /// <summary>
        /// Shared by both allow boxes: the box's Name picks the column, and every row of grdFare
        /// takes the box's state.
        /// </summary>
        private void allowCheckbox_CheckedChanged(object sender, EventArgs e)
        {
            string checkBoxName = ((CheckBox)sender).Name.ToString();
            string columnName = "";
            if (checkBoxName == "ChkAllowWalking")
            {
                columnName = colAllowWalking.Name.ToString();
            }
            else if (checkBoxName == "ChkAllowBooking")
            {
                columnName = colAllowBooking.Name.ToString();
            }

            int i = 0;
            while (i < grdFare.Rows.Count)
            {
                DataGridViewCheckBoxCell checkBox = grdFare.Rows[i].Cells[columnName] as DataGridViewCheckBoxCell;
                checkBox.Value = ((CheckBox)sender).Checked;
                i = i + 1;

            }
        }

        /// <summary>
        /// Ending an edit, validating and a value change all rerun the same calculation, so one
        /// edit may run it more than once; it must give the same result each time.
        /// </summary>
        private void grdFare_CellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);

        }

        /// <summary>
        /// Recomputes a route time row's day offset from the row above, then its halt hours and
        /// minutes from journeyStartTime. Only the hour, minute and day type columns trigger it.
        /// </summary>
        private void GridViewcellEdit(int ColmnIndex, int RowIndex)
        {
            try
            {
                // The row above supplies the day text and offset built on; row 0 has none and
                // starts from offset 0.
                int Departure = RowIndex - 1;
                if ((ColmnIndex == colHour.Index || ColmnIndex == colMinute.Index || ColmnIndex == colDayType.Index))
                {
                    string Strtimetype = "";
                    int Time = 0;
                    int hour = 0;
                    int Minute = 0;
                    string StrDaytype = "";
                    int Daytype = 0;
                    if (RowIndex == 0)
                    {
                        Strtimetype = journeyStartTime.ToString("yyyy-MM-dd");
                        Time = 0;
                    }
                    else
                    {
                        Strtimetype = AppShared.SafeString(grdRouteTime.Rows[Departure].Cells[colDayText.Index].Value);
                        Time = AppShared.ConvertToInt32(grdRouteTime.Rows[Departure].Cells[colDayType.Index].Value);
                    }
                    hour = AppShared.ConvertToInt32(grdRouteTime.Rows[RowIndex].Cells[colHour.Index].Value);
                    Minute = AppShared.ConvertToInt32(grdRouteTime.Rows[RowIndex].Cells[colMinute.Index].Value);
                    StrDaytype = AppShared.SafeString(grdRouteTime.Rows[RowIndex].Cells[colDayText.Index].Value);
                    // Reset to the row above's offset first, so the branches adjust from it and a
                    // rerun gives the same result.
                    grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time;
                    // A "Before" hour other than 0 is pushed a day on: 3 becomes 27.
                    if ((StrDaytype == "Before") && (hour != 0))
                    {
                        hour = hour + 24;
                    }
                    // An "After" hour of 24 becomes 0.
                    if ((StrDaytype == "After") && (hour == 24))
                    {
                        hour = 0;
                    }
                    if ((RowIndex == 0) && (Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(journeyStartTime.ToString("HH"))) && (hour == 0))
                    {
                        grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time + 1;
                        hour = 0;
                    }
                    else if ((RowIndex == 0) && (Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(journeyStartTime.ToString("HH"))))
                    {
                        grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time + 1;
                        hour = hour + 24;
                    }
                    else if ((Strtimetype == "Before") && (Strtimetype == StrDaytype) && (hour < AppShared.ConvertToInt32(journeyStartTime.ToString("HH"))))
                    {
                        grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time;
                    }
                    else if ((Strtimetype == "Before") && (Strtimetype != StrDaytype))
                    {
                        grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time + 1;
                    }
                    else if ((Strtimetype == "After") && (Strtimetype != StrDaytype))
                    {
                        grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value = Time;
                    }
                    // A "Before" hour of 0 counts as 24 (0x18).
                    if ((StrDaytype == "Before") && (hour == 0))
                    {
                        hour = 0x18;
                    }
                    Daytype = AppShared.ConvertToInt32(grdRouteTime.Rows[RowIndex].Cells[colDayType.Index].Value);
                    // Built from the 1st of the month and then added to, so hours of 24 or more
                    // and offsets past the month's end roll over instead of throwing: hour 27
                    // lands at 03:00 the next day.
                    System.DateTime DepartureTime = new System.DateTime(journeyStartTime.Year, journeyStartTime.Month, 1, 0, Minute, 0).AddHours(hour).AddDays(journeyStartTime.Day - 1 + Daytype);
                    System.TimeSpan DepTime = DepartureTime - journeyStartTime;
                    // Whole hours come from TotalHours, so a 26h30m halt shows 26 and 30. A
                    // departure before journeyStartTime gives a negative span: -1h30m shows -2 and
                    // -30.
                    grdRouteTime.Rows[RowIndex].Cells[colHaltHours.Index].Value = Math.Floor(DepTime.TotalHours);
                    grdRouteTime.Rows[RowIndex].Cells[colHaltMinutes.Index].Value = DepTime.Minutes;
                 }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.ToString());

            }


        }

        private void grdFare_CellValidated(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);
        }

        private void grdFare_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            GridViewcellEdit(e.ColumnIndex, e.RowIndex);
        }

        /// <summary>
        /// An attached handler, even an empty one, keeps the grid from showing its default error
        /// dialog.
        /// </summary>
        private void grdFare_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        private void SaveBtn_Click(object sender, EventArgs e)
        {

            try
            {
                PROP_FareCaption FareCaptionProperty = new PROP_FareCaption();
                // The first admin login row's user is saved when there is one, else the branch
                // user.
                if (AppShared.dtAdminUserLogin.Rows.Count > 0)
                {

                    FareCaptionProperty.UM_UserID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["UM_userId"]);

                }

                else
                {
                    FareCaptionProperty.UM_UserID = AppShared.Branch_User_Id;

                }
                FareCaptionProperty.CM_CompanyID = AppShared.Company_Id_Session;
                FareCaptionProperty.RT_RouteTimeID = AppShared.ConvertToInt32(lblHead.Tag);
                FareCaptionProperty.FC_ACFare = txtCaptionACFare.Text;
                FareCaptionProperty.FC_NonACFare = txtCaptionNonACFare.Text;
                FareCaptionProperty.FC_ACSeat = txtCaptionACSeat.Text;
                FareCaptionProperty.FC_ACSLP = txtCaptionACSLP.Text;
                FareCaptionProperty.FC_ACSlmb = txtCaptionACSlmb.Text;
                FareCaptionProperty.FC_NonACSeat = txtCaptionNonACSeat.Text;
                FareCaptionProperty.FC_NonACSLP = txtCaptionNonACSLP.Text;
                FareCaptionProperty.FC_NonACSlmb = txtCaptionNonACSlmb.Text;
                // Set to 0 only when all eight caption boxes are empty; an all-empty save still
                // goes to FareCaption_Insert.
                FareCaptionProperty.IsCaptionChange = 1;
                if (txtCaptionACFare.Text == "" && txtCaptionNonACFare.Text == "" && txtCaptionACSeat.Text == "" && txtCaptionACSLP.Text == "" && txtCaptionACSlmb.Text == "" && txtCaptionNonACSeat.Text == "" && txtCaptionNonACSLP.Text == "" && txtCaptionNonACSlmb.Text=="")
                {
                    FareCaptionProperty.IsCaptionChange = 0;
                }
                bool Result = ITSDatabase.FareCaption_Insert(FareCaptionProperty);
                if (Result)
                {
                    ZalviRen.Show(UP.GetLanguageWord(9126),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                }
                else
                {
                    ZalviRen.Show(UP.GetLanguageWord(9180),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                }
            }
            catch (Exception ex)
            {
                ZalviRen.Show(UP.GetLanguageWord(9257),UP.GetLanguageWord(274),ZalviRen.MessageIcon.Information);
                // The user sees a general message; the exception's detail goes only to the error
                // log.
                AppShared.SetErrorLog("SaveBtn_Click():" + ex.ToString());
            }

        }

        /// <summary>
        /// The defaults let this be called outside an event. lblWait is hidden before the run
        /// starts.
        /// </summary>
        private void OncloseMouse(object sender=null,EventArgs e=null)
        {
            this.lblWait.Visible = false;
            this.ceb548830bad8f507713c885a1d866042.RunWorkerAsync();
        }
    }
}
