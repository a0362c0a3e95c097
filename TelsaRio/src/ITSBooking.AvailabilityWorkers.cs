/*
 * Runs the booking form's background-worker handlers and a few small UI events. A route-time
 * worker checks for cancellation, then calls Load_Next12Hour with the from and to city IDs. Its
 * completion handler runs on the thread that started the worker and works on the shared
 * dtRouteTimeCount table. It removes duplicate rows, binds them to the route-time combo and picks
 * selectedRouteTimeId. It then loads that row, restarts a timer, styles a field by whether "Pass"
 * appears and chooses the bus-list mode. A second worker handles item copying, and its completion
 * clears a flag.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Drawing;
using TelsaRio.Class;
using TelsaRio.Class.Properties;
using System.ComponentModel;

namespace TelsaRio
{
    public partial class ITSBooking : Form 
    {

        #region Backgrond Worker 
        private void Wrk_ItemCopy_DoWork(object sender, DoWorkEventArgs e)
        {
            // If sender is not a BackgroundWorker, wrk is null and the exception is swallowed, so
            // processing still goes ahead.
            try
            {
                BackgroundWorker wrk = sender as BackgroundWorker;
                if (wrk.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
            }
            catch
            { }
            // This call sits outside the try, so its exceptions reach the worker's completion
            // event instead of being swallowed.
            Wrk_ItemCopy_DoWork_Process();
        }

        private void Wrk_ItemCopy_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            cf7dcdcb340afffc0f52425d92c88d1e3 = false;
        }
        private void Pnl_Main_Scroll(object sender, ScrollEventArgs e)
        {          
            mainScrollPosition = e.NewValue;            

            // Clamps the position to at least 90: a NewValue of 40 becomes 90, while 120 stays
            // 120.
            if (mainScrollPosition < 90)
            {
                mainScrollPosition = 90;
            }
            c031e2898cb2b53a354efd71bfc6a1f6a.AutoScrollPosition = new Point (0, mainScrollPosition);
        }

        private void lnk_AvailabilityShow_Click(object sender, EventArgs e)
        {
            if (lastClickedControl != null)
            {
                // Replays the last link click with a blank Link, so the availability view reopens
                // for the same control.
                lnkLbl_Click(lastClickedControl,new LinkLabelLinkClickedEventArgs(new LinkLabel.Link()));
            }
        }

        #endregion
        private void Wrk_AvailRoute_DoWork(object sender, DoWorkEventArgs e)
        {
            try
            {
                // e.Argument must be a PROP_CurBookingVars; any other value makes the cast throw,
                // and the catch logs it.
                TelsaRio.Class.Properties.PROP_CurBookingVars CurBookingVars = (TelsaRio.Class.Properties.PROP_CurBookingVars)e.Argument;

                BackgroundWorker wrk = sender as BackgroundWorker;
                if (wrk.CancellationPending)
                {
                    e.Cancel = true;
                    return;
                }
                Load_Next12Hour(CurBookingVars.RTM_FromCityID, CurBookingVars.RTM_ToCityID);
            }
            catch (Exception er) { AppShared.SetErrorLog("Wrk_AvailRoute_DoWork:" + er.ToString()); }
        }

        private void Wrk_AvailRoute_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            try
            {
                bool isfocus = cmb_RouteTimeCount.Focus();
                Is_Binding = false;
                // Duplicates are removed before the saved copy is taken and the table is bound, so
                // the combo and dtRouteTimeCountSaved hold the same rows.
                dtRouteTimeCount = AppShared.GetDataTableWithDistinctRecords(dtRouteTimeCount);

                dtRouteTimeCountSaved = dtRouteTimeCount.Copy();
                cmb_RouteTimeCount.DataSource = dtRouteTimeCount;
                cmb_RouteTimeCount.DisplayMember = "DisplayTime";
                cmb_RouteTimeCount.ValueMember = "RTM_ID";
                Is_Binding = false;

                // Records which cities the route times were loaded for, as they stand when the
                // worker completes.
                LastFromId = AppShared.ConvertToInt32(cmbFromCity.SelectedValue);
                LastToId = AppShared.ConvertToInt32(cmbToCity.SelectedValue);

                // Selection works on copies, so setting RowFilter and calling ToTable never
                // changes the table bound to the combo.
                DataTable dtt = dtRouteTimeCount.Copy();
                DataTable dt = dtRouteTimeCount.Copy();
                // When this flag is false, the previous selectedRouteTimeId is kept if a non-zero
                // row still has it; otherwise the first row's RTM_ID is used.
                if (!c3dedd4e7e59b1a2de88f1872cc94951f)
                {
                    dt = dtRouteTimeCount.Copy();
                    if(dt.Rows.Count > 0)
                        dt.DefaultView.RowFilter = "(RTM_ID<>0)and (RTM_ID=" + selectedRouteTimeId + ")";
                    dt = dt.DefaultView.ToTable();
                    if (dt.Rows.Count > 0)
                    {
                        cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
                    }
                    else if (dtRouteTimeCount.Rows.Count > 0)
                    {
                       
                        selectedRouteTimeId = AppShared.ConvertToInt32(dtRouteTimeCount.Rows[0]["RTM_ID"]);
                        cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
                    }
                }
                else
                {
                    // When the text field holds a non-zero number, the first row whose RouteNo
                    // contains it is chosen. For example, 12 matches "112" as well as "12A".
                    if (AppShared.ConvertToInt32(c2627e1cfb6767f7df6f5569c1eb5d255.Text) != 0)
                    {
                        if (dt.Rows.Count > 0)
                        {
                            dt.DefaultView.RowFilter = "RouteNo like'%" + AppShared.ConvertToInt32(c2627e1cfb6767f7df6f5569c1eb5d255.Text) + "%'";
                            dt = dt.DefaultView.ToTable();
                        }
                        if (dt.Rows.Count > 0)
                        {
                            selectedRouteTimeId = AppShared.ConvertToInt32(dt.Rows[0]["RTM_ID"]);
                            cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
                        }
                        else if (dtRouteTimeCount.Rows.Count > 0)
                        {
                            // If no RouteNo matches, the first non-zero row is used whose RAM_ID
                            // is null or equals the current selectedRouteTimeId. If none is found,
                            // the selection stays unchanged.
                            dt = dtRouteTimeCount.Copy();
                            if(dt.Rows.Count>0)
                                dt.DefaultView.RowFilter = "(RTM_ID<>0)and ((RAM_ID is null) or (RAM_ID=" + selectedRouteTimeId + "))";
                            dt = dt.DefaultView.ToTable();
                            if (dt.Rows.Count > 0)
                            {
                                selectedRouteTimeId = AppShared.ConvertToInt32(dt.Rows[0]["RTM_ID"]);
                                cmb_RouteTimeCount.SelectedValue = selectedRouteTimeId;
                            }
                            
                        }
                    }
                }


                if (dtt.Rows.Count > 0)
                {
                    // Looks up the chosen id in the full table; only when a row is found is it
                    // selected and passed to Load_SelectedRouteTime.
                    dtt.DefaultView.RowFilter = "RTM_ID=" + selectedRouteTimeId;
                    dtt = dtt.DefaultView.ToTable();
                    if (dtt.Rows.Count > 0)
                    {
                        cmb_RouteTimeCount.SelectedValue = AppShared.ConvertToInt32(dtt.Rows[0]["RTM_ID"]);
                        Load_SelectedRouteTime(dtt.Rows[0]);
                    }
                }
                // Stop followed by Start restarts the countdown, so a timer left running from an
                // earlier load does not fire early.
                if (SyteVel.RoutePopUpNeed && !suppressAutoTab)
                {
                    c957b6e143fe7d29baf91e48bdb9d3235.Enabled = true;
                    c957b6e143fe7d29baf91e48bdb9d3235.Interval = 50000;
                    c957b6e143fe7d29baf91e48bdb9d3235.Stop();
                    c957b6e143fe7d29baf91e48bdb9d3235.Start();
                }

                if (dtRouteTimeCount.Rows.Count > 0)
                {
                    // Only the first row's DisplayTime is checked. Without "Pass" the field is
                    // read-only, black on white. With "Pass", or when the table is empty, it is
                    // set to "Pass", made editable in white on red, and the other control is
                    // shown.
                    if (!AppShared.SafeString(dtRouteTimeCount.Rows[0]["DisplayTime"]).Contains("Pass"))
                    {
                        ced0e3fea6ace2167feca21729f26436e.ReadOnly = true;
                        ced0e3fea6ace2167feca21729f26436e.ForeColor = Color.Black;
                        ced0e3fea6ace2167feca21729f26436e.BackColor = Color.White;
                    }
                    else
                    {
                        ced0e3fea6ace2167feca21729f26436e.Text = "Pass";
                        ced0e3fea6ace2167feca21729f26436e.ReadOnly = false;
                        ced0e3fea6ace2167feca21729f26436e.ForeColor = Color.White;
                        ced0e3fea6ace2167feca21729f26436e.BackColor = Color.Red;
                        ce0c234623a8e355b556f65a71e95e9c1.Visible = true;
                    }
                }
                else
                {
                    ced0e3fea6ace2167feca21729f26436e.Text = "Pass";
                    ced0e3fea6ace2167feca21729f26436e.ReadOnly = false;
                    ced0e3fea6ace2167feca21729f26436e.ForeColor = Color.White;
                    ced0e3fea6ace2167feca21729f26436e.BackColor = Color.Red;
                    ce0c234623a8e355b556f65a71e95e9c1.Visible = true;
                }

                c29813e6aa6dd9505522500c606cb3336.Text = "";
                btn_ToolTip.ToolTipTitle = "Selected Bus Services";
                btn_ToolTip.SetToolTip(cmb_RouteTimeCount, "");



                c2b74b71f18f61206f2ef0788f969e3d7.JM_JourneyStartDate = DtpDateTime.Value;

                AppShared.Availability_OR_StopBooking IsAvailability_OR_StopBooking = AppShared.Availability_OR_StopBooking.SimpleRouteList;
                // The mode becomes Availability_OR_StopBooking if ShowAvailability or
                // AutoAvailabilty is false; it is SimpleRouteList only when both are true.
                if (!SyteVel.ShowAvailability || !SyteVel.AutoAvailabilty)
                {
                    IsAvailability_OR_StopBooking = AppShared.Availability_OR_StopBooking.Availability_OR_StopBooking;
                }
                else if (SyteVel.ShowAvailability)
                {
                    IsAvailability_OR_StopBooking = AppShared.Availability_OR_StopBooking.SimpleRouteList;
                }
                IsBusListFilled(IsAvailability_OR_StopBooking);
            }
            catch (Exception er) { AppShared.SetErrorLog("Wrk_AvailRoute_RunWorkerCompleted:" + er.ToString()); }
        }

    }
}
