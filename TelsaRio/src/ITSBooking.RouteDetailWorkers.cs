/*
 * Starts the form's background jobs and turns a fetched route detail into the route notice,
 * trip-time list and route-stop tables. Most start methods pair a primary worker with a second
 * one. An idle primary is started. A busy primary gets a cancel request, and the second worker
 * takes the job if idle; otherwise it too is asked to cancel and the request is dropped. Route
 * detail goes from RunWorkerRouteDetail_xml to RouteDetailWorker_DoWork or
 * RouteDetailWorker2_DoWork, which call FetchRouteDetail on a pool thread. BackgroundWorker's
 * completion handlers then pass the result to ShowRouteDetail. ShowRouteDetail writes shared form
 * fields such as dtRouteDetail, dsTripTime, dtTripTime, dtRouteStops, curBookingVars and
 * selectedTripTimeId. Most caught exceptions are logged through AppShared.SetErrorLog with a
 * per-method prefix instead of being rethrown.
 */
namespace TelsaRio
{
    public partial class ITSBooking : System.Windows.Forms.Form
    {
        /// <summary>
        /// Runs when the progress worker ends. The panel's visibility comes from a coded number, so
        /// this handler ignores e.Result, e.Error and e.Cancelled.
        /// </summary>
        private void ProgressWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            pnlProgress.Visible = Encoded.Numbers.Get(144369) != 0;
        }

        /// <summary>
        /// RefreshData runs on the worker's pool thread here, so anything it does to controls
        /// happens off the UI thread.
        /// </summary>
        private void RefreshWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            RefreshData();
        }

        private void RefreshWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
        }

        /// <summary>
        /// Only the idle case starts bwBusStopTime. A call while it runs just requests cancellation
        /// and queues nothing, so the caller has to call again after it finishes.
        /// </summary>
        private void StartBusStopTimeWorker()
        {
            try
            {
                // IsBusy is checked first because RunWorkerAsync throws InvalidOperationException
                // on a busy worker; such a throw would land in the catch below and only be logged.
                if (bwBusStopTime.IsBusy)
                {
                    bwBusStopTime.CancelAsync();
                }
                else
                {
                    // Builds a text from the current time in a coded format, a coded text,
                    // SyteVel.RefreshDataMins and another coded text. It is stored in the shared
                    // AppShared.Time4 before the worker starts, so it is already in place when the
                    // worker begins. The array size and slot indexes are coded numbers.
                    object[] parts = new object[Encoded.Numbers.Get(144373)];
                    parts[Encoded.Numbers.Get(144377)] = System.DateTime.Now.ToString(Encoded.Texts.Get(51190));
                    parts[Encoded.Numbers.Get(144381)] = Encoded.Texts.Get(238967);
                    parts[Encoded.Numbers.Get(144385)] = SyteVel.RefreshDataMins;
                    parts[Encoded.Numbers.Get(144389)] = Encoded.Texts.Get(238974);
                    AppShared.Time4 = string.Concat(parts);
                    bwBusStopTime.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(238979) + ex.ToString());
            }
        }

        /// <summary>
        /// Example of the two-worker flow. A first call starts bwBusSchedule. A second call during
        /// that run cancels it and starts bwBusSchedule2 with the new args. A third call while both
        /// still run only sends cancel requests, and its args are not passed to any worker.
        /// </summary>
        public void RunWorkerBUSSCHEDULE(object args)
        {
            try
            {
                if (bwBusSchedule.IsBusy)
                {
                    bwBusSchedule.CancelAsync();
                    if (bwBusSchedule2.IsBusy)
                    {
                        bwBusSchedule2.CancelAsync();
                    }
                    else
                    {
                        bwBusSchedule2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwBusSchedule.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239026) + ex.ToString());
            }
        }

        /// <summary>
        /// Same two-worker pattern as RunWorkerBUSSCHEDULE. Both workers call FetchRouteDetail, so
        /// a cancelled job still finishing may show its result after the newer one.
        /// </summary>
        public void RunWorkerRouteDetail_xml(object args)
        {
            try
            {
                // args has to be a PROP_CurBookingVars, because FetchRouteDetail casts it. A wrong
                // type fails inside FetchRouteDetail on the worker thread and gives an empty
                // DataSet, not an exception here.
                if (bwRouteDetail.IsBusy)
                {
                    bwRouteDetail.CancelAsync();
                    if (bwRouteDetail2.IsBusy)
                    {
                        bwRouteDetail2.CancelAsync();
                    }
                    else
                    {
                        bwRouteDetail2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwRouteDetail.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239069) + ex.ToString());
            }
        }

        /// <summary>
        /// Build the route detail parameters from the current booking
        /// and fetch the route detail
        /// </summary>
        private System.Data.DataSet FetchRouteDetail(object args)
        {
            // Starts as an empty DataSet, so a failed cast or database call still returns a
            // non-null result with zero tables, which ShowRouteDetail tests through Tables.Count.
            System.Data.DataSet dsRouteDetail = new System.Data.DataSet();
            try
            {
                TelsaRio.Class.Properties.PROP_CurBookingVars bookingVars = (TelsaRio.Class.Properties.PROP_CurBookingVars)args;
                TelsaRio.Class.Properties.dbParameters parameters = new TelsaRio.Class.Properties.dbParameters();
                parameters.CM_CompanyID = bookingVars.CM_CompanyID;
                parameters.JM_JourneyFrom = bookingVars.RTM_FromCityID;
                parameters.RM_RouteID = bookingVars.RM_RouteID;
                parameters.RT_RouteTimeID = bookingVars.RT_RouteTimeID;
                System.DateTime journeyDate = bookingVars.JM_JourneyStartDate;
                // The journey date goes to the database call as text in a coded format, not as a
                // DateTime.
                parameters.JM_JourneyStartDate = journeyDate.ToString(Encoded.Texts.Get(14208));
                parameters.PSI_IsSameDay = bookingVars.PSI_IsSameDay;
                parameters.JM_JourneyTo = bookingVars.RTM_ToCityID;
                // Runs on the worker's thread; the DataSet returned from here becomes e.Result for
                // the completion handler.
                dsRouteDetail = ITSDatabase.FetchRouteDetail_xml(parameters);
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239120) + ex.ToString());
            }
            return dsRouteDetail;
        }

        private void ShowRouteDetail(System.Data.DataSet routeDetail)
        {
            try
            {
                // The previous selection text and link colour are reset before anything can fail,
                // so even a failed load leaves them cleared.
                selectedTripText = "";
                lnkTripTime.LinkColor = System.Drawing.Color.White;
                // With too few tables, for instance the empty DataSet FetchRouteDetail returns on
                // failure, dtRouteDetail keeps the table it held before. That older table then
                // feeds the trip-time worker and the notice check below.
                if (routeDetail.Tables.Count > Encoded.Numbers.Get(144393))
                {
                    // Copy detaches the table from the returned DataSet, so ShowRouteDetail can
                    // read dtRouteDetail while the DataSet's tables are copied again separately.
                    // This field is written on the UI thread from this result.
                    dtRouteDetail = routeDetail.Tables[Encoded.Numbers.Get(144397)].Copy();
                }
                // Unlike the other pairs, when both trip-time workers are busy nothing starts and
                // bwTripTime2 gets no cancel request; only bwTripTime is asked to cancel.
                if (bwTripTime.IsBusy)
                {
                    bwTripTime.CancelAsync();
                    if (!bwTripTime2.IsBusy)
                    {
                        bwTripTime2.RunWorkerAsync(dtRouteDetail);
                    }
                }
                else
                {
                    bwTripTime.RunWorkerAsync(dtRouteDetail);
                }
                // The route notice depends only on the first row's coded column, passed through
                // AppShared.SafeString and compared with a coded text. A table with too few rows
                // takes the else branch.
                if (dtRouteDetail.Rows.Count > Encoded.Numbers.Get(144401)
                    && AppShared.SafeString(dtRouteDetail.Rows[Encoded.Numbers.Get(144405)][Encoded.Texts.Get(238043)].ToString()) == Encoded.Texts.Get(2866))
                {
                    pnlRouteNotice.Visible = Encoded.Numbers.Get(144409) != 0;
                }
                else
                {
                    pnlRouteNotice.Visible = Encoded.Numbers.Get(144413) != 0;
                }
                // hasTripTimes starts from a coded default and changes below only when the route
                // detail carries the trip tables. selectedTripTimeId and dsTripTime are reset so
                // an earlier route's trips don't survive a failure in the next block.
                hasTripTimes = Encoded.Numbers.Get(144417) != 0;
                try
                {
                    selectedTripTimeId = Encoded.Numbers.Get(144421);
                    dsTripTime = new System.Data.DataSet();
                    // Works on a copy of dtRouteTimeCount, so setting DefaultView.RowFilter does
                    // not change the view of the shared table.
                    System.Data.DataTable dtRouteTime = dtRouteTimeCount.Copy();
                    if (dtRouteTime.Rows.Count > Encoded.Numbers.Get(144425))
                    {
                        // The filter is a coded prefix followed by selectedRouteTime converted to
                        // an integer. DefaultView.ToTable then builds a new table holding only the
                        // matching rows.
                        dtRouteTime.DefaultView.RowFilter = string.Concat(Encoded.Texts.Get(156715), AppShared.ConvertToInt32(selectedRouteTime));
                        dtRouteTime = dtRouteTime.DefaultView.ToTable();
                    }
                    // Only the first matching row's route, route-time and bus-category IDs are
                    // copied into the shared curBookingVars. With no match, the old values stay.
                    if (dtRouteTime.Rows.Count > Encoded.Numbers.Get(144429))
                    {
                        curBookingVars.RM_RouteID = AppShared.ConvertToInt32(dtRouteTime.Rows[Encoded.Numbers.Get(144433)][Encoded.Texts.Get(9358)]);
                        curBookingVars.RT_RouteTimeID = AppShared.ConvertToInt32(dtRouteTime.Rows[Encoded.Numbers.Get(144437)][Encoded.Texts.Get(9398)]);
                        curBookingVars.RT_BusCategoryID = AppShared.ConvertToInt32(dtRouteTime.Rows[Encoded.Numbers.Get(144441)][Encoded.Texts.Get(40783)]);
                    }
                    if (routeDetail.Tables.Count > Encoded.Numbers.Get(144445))
                    {
                        // The two tables are copied into a fresh dsTripTime, so later changes to
                        // routeDetail don't reach the bound data. dtTripTime then points at one of
                        // them, and hasTripTimes becomes true only when it has more rows than the
                        // coded threshold.
                        dsTripTime.Tables.Add(routeDetail.Tables[Encoded.Numbers.Get(144449)].Copy());
                        dsTripTime.Tables.Add(routeDetail.Tables[Encoded.Numbers.Get(144453)].Copy());
                        dtTripTime = dsTripTime.Tables[Encoded.Numbers.Get(144457)];
                        hasTripTimes = dtTripTime.Rows.Count > Encoded.Numbers.Get(144461);
                    }
                }
                catch (System.Exception ex)
                {
                    AppShared.SetErrorLog(Encoded.Texts.Get(176453) + ex.ToString());
                }
                // The cursor is restored after the trip lookups whether or not the inner block
                // failed, since that block catches its own exceptions.
                this.Cursor = System.Windows.Forms.Cursors.Default;
                // dsTripTime is still empty when the trip tables were missing or the inner block
                // failed before adding them, so BindTripTime is skipped then.
                if (dsTripTime.Tables.Count > Encoded.Numbers.Get(144465))
                {
                    BindTripTime(dsTripTime.Tables[Encoded.Numbers.Get(144469)]);
                }
                // With trips present, the list is brought to the front. The search box text is
                // fully selected so typing replaces it, and the first trip row's ID becomes
                // selectedTripTimeId.
                if (hasTripTimes)
                {
                    pnlTripTime.Visible = hasTripTimes;
                    pnlTripTime.BringToFront();
                    lstTripTime.Visible = hasTripTimes;
                    lstTripTime.BringToFront();
                    txtTripSearch.SelectionStart = Encoded.Numbers.Get(144473);
                    txtTripSearch.SelectionLength = txtTripSearch.Text.Length;
                    selectedTripTimeId = AppShared.ConvertToInt32(dtTripTime.Rows[Encoded.Numbers.Get(144477)][Encoded.Texts.Get(97023)]);
                }
                if (hasTripTimes)
                {
                    lblTripStatus.Text = Encoded.Texts.Get(228573);
                }
                else
                {
                    lblTripStatus.Text = Encoded.Texts.Get(113689);
                }
                try
                {
                    // Asking for a table index the DataSet lacks throws here. The inner catch logs
                    // only ex.Message, and btnRouteStops and dtRouteStops are left as they were.
                    if (routeDetail.Tables[Encoded.Numbers.Get(144481)].Rows.Count > Encoded.Numbers.Get(144485))
                    {
                        dtRouteStops = routeDetail.Tables[Encoded.Numbers.Get(144489)].Copy();
                        // Two columns are added to the copy, with a column type resolved by name
                        // at run time through System.Type.GetType. The loop fills both before
                        // BindRouteStops reads the table.
                        dtRouteStops.Columns.Add(Encoded.Texts.Get(236365), System.Type.GetType(Encoded.Texts.Get(145777)));
                        dtRouteStops.Columns.Add(Encoded.Texts.Get(236378), System.Type.GetType(Encoded.Texts.Get(145777)));
                        int rowIndex = Encoded.Numbers.Get(144493);
                        // For each visited row, the first new column joins two existing columns
                        // with a coded separator. The second new column gets the same coded text
                        // in every row. The loop starts and steps by coded numbers.
                        while (rowIndex < dtRouteStops.Rows.Count)
                        {
                            dtRouteStops.Rows[rowIndex][Encoded.Texts.Get(236365)] = string.Concat(AppShared.SafeString(dtRouteStops.Rows[rowIndex][Encoded.Texts.Get(19049)]), Encoded.Texts.Get(35621), AppShared.SafeString(dtRouteStops.Rows[rowIndex][Encoded.Texts.Get(19074)]));
                            dtRouteStops.Rows[rowIndex][Encoded.Texts.Get(236378)] = Encoded.Texts.Get(21697);
                            rowIndex += Encoded.Numbers.Get(144497);
                        }
                        btnRouteStops.Enabled = Encoded.Numbers.Get(144501) != 0;
                        BindRouteStops();
                    }
                    else
                    {
                        // With no stops, the button is disabled and the existing stops table is
                        // emptied in place instead of replaced. The null check covers a table that
                        // was never created.
                        btnRouteStops.Enabled = false;
                        if (dtRouteStops != null)
                        {
                            dtRouteStops.Clear();
                        }
                    }
                }
                catch (System.Exception ex)
                {
                    AppShared.SetErrorLog(Encoded.Texts.Get(239181) + ex.Message);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239264) + ex.ToString());
            }
        }

        /// <summary>
        /// CancellationPending is read once, before the fetch, and the fetch runs whatever that
        /// check finds. When e.Cancel ends up true, BackgroundWorker discards e.Result and reports
        /// the run as cancelled.
        /// </summary>
        private void RouteDetailWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                // The empty catch swallows any error from the check, for example a null worker
                // when sender is not a BackgroundWorker, so the fetch below still runs.
                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = Encoded.Numbers.Get(144505) != 0;
                }
            }
            catch
            {
            }
            e.Result = FetchRouteDetail(e.Argument);
        }

        /// <summary>
        /// Same body as RouteDetailWorker_DoWork, wired to bwRouteDetail2; the two have to stay
        /// alike for both workers to behave the same.
        /// </summary>
        private void RouteDetailWorker2_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            try
            {
                System.ComponentModel.BackgroundWorker worker = sender as System.ComponentModel.BackgroundWorker;
                if (worker.CancellationPending)
                {
                    e.Cancel = Encoded.Numbers.Get(144509) != 0;
                }
            }
            catch
            {
            }
            e.Result = FetchRouteDetail(e.Argument);
        }

        /// <summary>
        /// Reading e.Result throws when DoWork ended in an exception or set e.Cancel to true. The
        /// catch logs that, ShowRouteDetail is not called, and the form keeps the previous route
        /// detail.
        /// </summary>
        private void RouteDetailWorker_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                ShowRouteDetail((System.Data.DataSet)e.Result);
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239329) + ex.ToString());
            }
        }

        /// <summary>
        /// Mirrors the primary completion handler for bwRouteDetail2, with its own log prefix.
        /// </summary>
        private void RouteDetailWorker2_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
        {
            try
            {
                ShowRouteDetail((System.Data.DataSet)e.Result);
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239438) + ex.ToString());
            }
        }

        /// <summary>
        /// Same pair flow with no argument and the inner branches in the opposite order:
        /// bwRouteTime2 starts only when idle and is otherwise asked to cancel.
        /// </summary>
        private void StartRouteTimeWorker()
        {
            try
            {
                if (bwRouteTime.IsBusy)
                {
                    bwRouteTime.CancelAsync();
                    if (!bwRouteTime2.IsBusy)
                    {
                        bwRouteTime2.RunWorkerAsync();
                    }
                    else
                    {
                        bwRouteTime2.CancelAsync();
                    }
                }
                else
                {
                    bwRouteTime.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239547) + ex.ToString());
            }
        }

        /// <summary>
        /// Unlike the other pairs, when both seat-check workers are busy the user also sees a
        /// warning through ZalviRen.Show, so the dropped request is not silent.
        /// </summary>
        private void StartSeatCheckWorker(object args)
        {
            try
            {
                if (bwSeatCheck.IsBusy)
                {
                    bwSeatCheck.CancelAsync();
                    if (!bwSeatCheck2.IsBusy)
                    {
                        bwSeatCheck2.RunWorkerAsync(args);
                    }
                    else
                    {
                        bwSeatCheck2.CancelAsync();
                        ZalviRen.Show(Encoded.Texts.Get(239592), Encoded.Texts.Get(274), ZalviRen.MessageIcon.Warning);
                    }
                }
                else
                {
                    bwSeatCheck.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239701) + ex.ToString());
            }
        }

        /// <summary>
        /// Tooltip requests use the same pair flow; a call made while both tooltip workers run
        /// cancels both and its args are lost.
        /// </summary>
        public void RunToolTipWorker(object args)
        {
            try
            {
                if (bwToolTip.IsBusy)
                {
                    bwToolTip.CancelAsync();
                    if (bwToolTip2.IsBusy)
                    {
                        bwToolTip2.CancelAsync();
                    }
                    else
                    {
                        bwToolTip2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwToolTip.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239734) + ex.ToString());
            }
        }

        /// <summary>
        /// Service-title lookups follow the pair flow; args reach whichever worker starts as its
        /// e.Argument.
        /// </summary>
        private void StartServiceTitleWorker(object args)
        {
            try
            {
                if (bwServiceTitle.IsBusy)
                {
                    bwServiceTitle.CancelAsync();
                    if (bwServiceTitle2.IsBusy)
                    {
                        bwServiceTitle2.CancelAsync();
                    }
                    else
                    {
                        bwServiceTitle2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwServiceTitle.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239769) + ex.ToString());
            }
        }

        /// <summary>
        /// Single worker and no cancel request. A busy worker refuses the request with a warning,
        /// and the returned flag tells the caller which branch ran. The starting value and both
        /// branch values are coded numbers.
        /// </summary>
        private bool StartRemoveStationWorker(object args)
        {
            bool started = Encoded.Numbers.Get(144517) != 0;
            try
            {
                if (bwRemoveStation.IsBusy)
                {
                    ZalviRen.Show(Encoded.Texts.Get(239804), Encoded.Texts.Get(274), ZalviRen.MessageIcon.Warning);
                    started = Encoded.Numbers.Get(144525) != 0;
                }
                else
                {
                    bwRemoveStation.RunWorkerAsync(args);
                    started = Encoded.Numbers.Get(144529) != 0;
                }
            }
            catch (System.Exception ex)
            {
                // If RunWorkerAsync throws, started keeps its starting value, and that value is
                // returned.
                AppShared.SetErrorLog(Encoded.Texts.Get(239879) + ex.ToString());
            }
            return started;
        }

        /// <summary>
        /// Calendar loads use the pair flow; when both workers are busy the call only sends cancel
        /// requests.
        /// </summary>
        private void StartCalendarWorker(object args)
        {
            try
            {
                if (bwCalendar.IsBusy)
                {
                    bwCalendar.CancelAsync();
                    if (bwCalendar2.IsBusy)
                    {
                        bwCalendar2.CancelAsync();
                    }
                    else
                    {
                        bwCalendar2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwCalendar.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239922) + ex.ToString());
            }
        }

        /// <summary>
        /// Series-fare loads use the pair flow; the args of a call made while both workers run are
        /// not used.
        /// </summary>
        private void StartSeriesFareWorker(object args)
        {
            try
            {
                if (bwSeriesFare.IsBusy)
                {
                    bwSeriesFare.CancelAsync();
                    if (bwSeriesFare2.IsBusy)
                    {
                        bwSeriesFare2.CancelAsync();
                    }
                    else
                    {
                        bwSeriesFare2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwSeriesFare.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(239955) + ex.ToString());
            }
        }

        /// <summary>
        /// Started with no argument, so the version-check DoWork handlers receive a null
        /// e.Argument.
        /// </summary>
        private void StartVersionCheckWorker()
        {
            try
            {
                if (bwVersionCheck.IsBusy)
                {
                    bwVersionCheck.CancelAsync();
                    if (bwVersionCheck2.IsBusy)
                    {
                        bwVersionCheck2.CancelAsync();
                    }
                    else
                    {
                        bwVersionCheck2.RunWorkerAsync();
                    }
                }
                else
                {
                    bwVersionCheck.RunWorkerAsync();
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(240000) + ex.ToString());
            }
        }

        /// <summary>
        /// Payout jobs use the pair flow. When both workers are busy the call only sends cancel
        /// requests and, unlike the seat check, shows nothing to the user.
        /// </summary>
        private void StartPayoutWorker(object args)
        {
            try
            {
                if (bwPayout.IsBusy)
                {
                    bwPayout.CancelAsync();
                    if (bwPayout2.IsBusy)
                    {
                        bwPayout2.CancelAsync();
                    }
                    else
                    {
                        bwPayout2.RunWorkerAsync(args);
                    }
                }
                else
                {
                    bwPayout.RunWorkerAsync(args);
                }
            }
            catch (System.Exception ex)
            {
                AppShared.SetErrorLog(Encoded.Texts.Get(240029) + ex.ToString());
            }
        }
    }
}
