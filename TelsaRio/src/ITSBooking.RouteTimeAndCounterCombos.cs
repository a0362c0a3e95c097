using System;
using System.Data;
using System.Windows.Forms;
using TelsaRio.Class.Properties;
using System.Drawing;
using TelsaRio.Class;

namespace TelsaRio
{
    public partial class ITSBooking : Form
    {
        /// <summary>
        /// Refreshes route, date and seat state when the departure time changes, and always
        /// refreshes the schedule label first, even when the rest is skipped.
        /// </summary>
        private void cmb_RouteTimeCount_SelectedIndexChanged(object sender, EventArgs e)
        {
            try { 
                LoadShedulelabel();
                
                // Stops after the schedule label while the time table is empty, while the form is
                // loading, or once _bRTCallowed is set. Line 56 can set it, so later changes may
                // stop here too.
                if (dtRouteTimeCount.Rows.Count == 0 || _bFormLoad || _bRTCallowed) return;

                this.pnlMergeTicket.Visible = AppProtectRun.RunTask(ProtectTask.EnableMergeSeatWithRouteWithTop) != 0 ? true : false;
                this.lblSelectMergeBus.Visible = AppProtectRun.RunTask(ProtectTask.ExtraSeat) != 0 ? true : false;

                _routeTimeCount = AppShared.ConvertToInt32(cmb_RouteTimeCount.SelectedValue);
                _CcodeCheck = AppProtectRun.RunTask(ProtectTask.ServiceNoInRouteName) != 0 ? true : false;
                lblSelectTime.Font = new Font(AppProtectRun.TaskString(ProtectTask.FontFamily), AppProtectRun.RunTask(ProtectTask.FontSize), (FontStyle)AppProtectRun.RunTask(ProtectTask.FontStyle));
                // The combo position, not its value, becomes _deskNo.
                _deskNo = cmb_RouteTimeCount.SelectedIndex;
                lblSelectCounter.Text = (_deskNo + AppProtectRun.RunTask(ProtectTask.MarginOne)).ToString() + AppProtectRun.TaskString(ProtectTask.TotalTime) + cmb_RouteTimeCount.Items.Count;

                DataTable dtTemp = new DataTable();
                // Works on a copy so the RowFilter below leaves the default view of
                // dtRouteTimeCount alone.
                dtTemp = dtRouteTimeCount.Copy();

                if (dtTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                {
                    dtTemp.DefaultView.RowFilter = "RTC_RouteTimeCode" + "=" + _routeTimeCount;
                    // ToTable applies the filter, so Rows[0] below is the first matching row.
                    dtTemp = dtTemp.DefaultView.ToTable();

                    if (dtTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                    {
                        _routeCode = AppShared.ConvertToInt32(dtTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_RouteCode"]);
                        // Called only when at least one row matches the selected route time code.
                        AddMergeSeatsWithRoute(dtTemp);
                       
                    }
                }

                // The seat table and the flags below are reset only when every earlier step
                // succeeds. An exception skips them.
                dtSeat.Rows.Clear();
                lblArrivalDateTime.Text = AppProtectRun.TaskString(ProtectTask.TaskWord);
                _bRTCchange = AppProtectRun.RunTask(ProtectTask.RTCchange ) != 0 ? true : false;
                _isBooking = AppProtectRun.RunTask(ProtectTask.IsBooking);
                _bRTCallowed = AppProtectRun.RunTask(ProtectTask.RTCallowed) != 0 ? true : false;
                _bBranchSeatallowed = AppProtectRun.RunTask(ProtectTask.BranchSeatAllow) != 0 ? true : false;
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, so the form keeps whatever state it
                // reached.
                AppShared.SetErrorLog("cmb_RouteTimeCount_SelectedIndexChanged " + ex.ToString());
            }

        }

        /// <summary>
        /// Builds the bus title label from the first row for the selected route time. It also
        /// stores the schedule date in AppShared.BusScheduleDate and reads the block time.
        /// </summary>
        private void AddMergeSeatsWithRoute(DataTable dtTemp)
        {
            try
            {
                DataTable dtRouteTemp;
                if (dtTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                {
                    dtRouteTemp = dtRouteTimeCount.Copy();
                    if (dtRouteTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                    {
                        dtRouteTemp.DefaultView.RowFilter = "RTC_RouteTimeCode" + "=" + _routeTimeCount;
                        dtRouteTemp = dtRouteTemp.DefaultView.ToTable();
                        if (dtRouteTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                            _routeCode = AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_RouteCode"]);
                    }

                }
                else
                {
                    // With no rows in dtTemp this copy is empty too, so the block below is skipped
                    // and the labels keep their old text.
                    dtRouteTemp = dtTemp.Copy();
                }

                if (dtRouteTemp.Rows.Count > AppProtectRun.RunTask(ProtectTask.RowZero))
                {
                    // RTC_OffDay picks the day offset from the journey start date for the schedule
                    // date.
                    Int32 iboadTpe = AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_OffDay"]);
                    string JMDDate = "";

                    if (iboadTpe == 0)
                    {
                        JMDDate = AppShared.BusScheduleDate = _listBookingvars.JM_JourneyStartDate.AddDays(AppProtectRun.RunTask(ProtectTask.MarginZero)).ToString(AppProtectRun.TaskString(ProtectTask.TaskTwo));
                    }
                    else if (iboadTpe == AppProtectRun.RunTask(ProtectTask.TaskOne))
                    {
                        JMDDate = AppShared.BusScheduleDate = _listBookingvars.JM_JourneyStartDate.AddDays(AppProtectRun.RunTask(ProtectTask.MarginOne)).ToString(AppProtectRun.TaskString(ProtectTask.TaskTwo));
                    }
                    else if (iboadTpe == AppProtectRun.RunTask(ProtectTask.TaskTwo))
                    {
                        JMDDate = AppShared.BusScheduleDate = _listBookingvars.JM_JourneyStartDate.AddDays(AppProtectRun.RunTask(ProtectTask.MarginZero)).ToString(AppProtectRun.TaskString(ProtectTask.TaskTwo));
                    }
                    else
                    {
                        // For any other RTC_OffDay value the shared schedule date is set, but
                        // JMDDate stays empty, so the title gets no date prefix.
                        AppShared.BusScheduleDate = _listBookingvars.JM_JourneyStartDate.ToString(AppProtectRun.TaskString(ProtectTask.TaskTwo));
                    }


                    lblBookingBusName.Text = AppShared.SafeString(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_RouteName"])
                        + AppProtectRun.TaskString(ProtectTask.TaskThree) + AppShared.SafeString(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_RouteNameNepali"]);
                    // The route code is appended only when the setting is on and the code is
                    // nonzero.
                    if (SyteVel.ShowRouteCode)
                    {
                        if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_MobileAppRouteCode"]) != 0)
                        {
                            lblBookingBusName.Text += AppProtectRun.TaskString(ProtectTask.TaskFour) + AppShared.SafeString(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_MobileAppRouteCode"]) + AppProtectRun.TaskString(ProtectTask.TaskFive);
                        }

                    }

                    // Service type suffixes apply only to positive type ids. Ids matching none of
                    // the three branches add nothing.
                    if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_serviceTypeId"]) > AppProtectRun.RunTask(ProtectTask.Zero))
                    {
                        if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_serviceTypeId"]) == AppProtectRun.RunTask(ProtectTask.RoutePrimary))
                        {
                            lblBookingBusName.Text += AppProtectRun.TaskString(ProtectTask.PrimaryService);
                        }
                        else if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_serviceTypeId"]) == AppProtectRun.RunTask(ProtectTask.RouteSecondary))
                        {
                            lblBookingBusName.Text += AppProtectRun.TaskString(ProtectTask.SecondaryService);
                        }
                        else if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_serviceTypeId"]) == AppProtectRun.RunTask(ProtectTask.TaskTwo))
                        {
                            lblBookingBusName.Text += AppProtectRun.TaskString(ProtectTask.TertiaryService);
                        }

                    }

                    if (AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_ExpressTypeId"]) == AppProtectRun.RunTask(ProtectTask.Zero))
                    {
                        lblBookingBusName.Text += AppProtectRun.TaskString(ProtectTask.OrdinaryService);
                    }

                    lbl_hide.Tag = dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_RouteTimeCode"];
                    lblSelectBusServices.Tag = AppShared.ConvertToBoolean(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_RouteTimeCode"]) ? dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RT_DefaultReservedSeat"].ToString() : AppProtectRun.TaskString(ProtectTask.Zero);
                    _blockTime = AppShared.ConvertToInt32(dtRouteTemp.Rows[AppProtectRun.RunTask(ProtectTask.RowZero)]["RTC_BlockTime"]);
                    // The date prefix is added last so it goes before every suffix built above.
                    lblBookingBusName.Text = (JMDDate != "" ? JMDDate + AppProtectRun.TaskString(ProtectTask.TaskSix) : "") + lblBookingBusName.Text;
                }
            }
            catch (Exception ie)
            {
                AppShared.SetErrorLog(AppProtectRun.TaskString(ProtectTask.TaskSeven) + ie.ToString());
            }

            
        }

        private void cmb_BCounter_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips reloading while the form is filling its combos during load.
            if (_bFormLoad) return;
            if (cmb_BCounter != null)
            {
                int counterid = AppShared.ConvertToInt32(cmb_BCounter.SelectedValue);
                // Reloads the departure times for the chosen counter, and that can raise the time
                // combo's change event again.
                FillRouteTimeCount(counterid);
            }
        }

#if false // repeat: the fuller copy is in ITSBooking.CityAndRouteComboEvents.cs
        private void cmbBranchName_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (_bFormLoad) return;
            // Loads seats only once a branch list is bound.
            if (cmbBranchName.DataSource != null)
            {
                int branchid = AppShared.ConvertToInt32(cmbBranchName.SelectedValue);
                LoadSeats(branchid);
            }
        }
#endif


    }
}
