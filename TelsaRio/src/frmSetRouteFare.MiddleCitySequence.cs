/*
 * Configures the route fare form's city pickers and stop-point grids, recalculates stop departure
 * times, and saves route-time edits through two background workers in sequence. The save button
 * starts the advance-booking check worker, whose completion either starts the save worker with the
 * same PROP_RTCopy object or lists the conflicting booking dates and stops. Clicking a fare row
 * loads the dtMiddleCity field, sets dtTripTime from the first stop's time, and redraws the
 * from-cities grid through the show-all handler. Editing or clicking a stop row recomputes its
 * times relative to dtTripTime, so that field must be set first.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {
        /// <summary>
        /// Takes distinct rows over the four listed columns, keeps only the session company's rows,
        /// and adds a computed display column of the city name and UIDATA joined by a space. The
        /// start-city and end-city combo boxes each get their own copy of the table, so choosing a
        /// city in one does not move the selection in the other.
        /// </summary>
        private void SetFromCityComboBoxValue()
        {
            DataTable dtMiddleCity = ITSDatabase.ds_BusArrangement.Tables[ITSLibrary.ResQuery.ITS_RouteMiddleCity].Copy();
            string[] sViewColumn = { ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID, ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME, ITSLibrary.ResQuery.ROUTEMIDDLECITY_UIDATA, ITSLibrary.ResQuery.ROUTEMIDDLECITY_COMPANYID };
            dtMiddleCity = dtMiddleCity.DefaultView.ToTable(true, sViewColumn);

            dtMiddleCity.DefaultView.RowFilter = ITSLibrary.ResQuery.ROUTEMIDDLECITY_COMPANYID + " = " + AppShared.Company_Id_Session;
            dtMiddleCity = dtMiddleCity.DefaultView.ToTable();

            DataColumn dc = new DataColumn(ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYDISPLAYEXPRESS);
            dc.Expression = string.Format("[{0}] + ' ' + [{1}]", ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME, ITSLibrary.ResQuery.ROUTEMIDDLECITY_UIDATA);
            dtMiddleCity.Columns.Add(dc);

            m_comboBoxStartCity.DataSource = dtMiddleCity.Copy();
            m_comboBoxStartCity.DisplayMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYDISPLAYEXPRESS;
            m_comboBoxStartCity.ValueMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID;

            m_comboBoxEndCity.DataSource = dtMiddleCity.Copy();
            m_comboBoxEndCity.DisplayMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYDISPLAYEXPRESS;
            m_comboBoxEndCity.ValueMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID;
        }

        /// <summary>
        /// Runs off the UI thread. The booking lookup is skipped when ET_DateString is empty, which
        /// leaves dtAdvanceBooking as it was. The object is always passed on as the result for the
        /// completion handler.
        /// </summary>
        private void backgroundWorkerCheckAdvanceBooking_DoWork(object sender, DoWorkEventArgs e)
        {
            PROP_RTCopy objRTCopy = (PROP_RTCopy)e.Argument;

            if (objRTCopy.ET_DateString != "")
            {
                objRTCopy.dtAdvanceBooking = ITSDatabase.CheckAdvanceBooking(objRTCopy.RT_RouteTimeID, objRTCopy.ET_DateString);
            }

            e.Result = objRTCopy;
        }

        /// <summary>
        /// Starts the save only when no advance bookings came back. Otherwise it lists the booking
        /// dates, hides the saving panel and shows a message, and the save worker is not started.
        /// </summary>
        private void backgroundWorkerCheckAdvanceBooking_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            PROP_RTCopy objRTCopy = (PROP_RTCopy)e.Result;

            if (objRTCopy.dtAdvanceBooking == null || objRTCopy.dtAdvanceBooking.Rows.Count == 0)
            {
                backgroundWorkerSave.RunWorkerAsync(objRTCopy);
                return;
            }

            string strBookingDate = "";
            DataTable dt = objRTCopy.dtAdvanceBooking.Copy();
            if (dt.Rows.Count > 0)
            {
                // Reads every second row, starting with the first. For five rows, rows 0, 2 and 4
                // supply dates.
                for (int i = 0; i < dt.Rows.Count; i = i + 2)
                {
                    strBookingDate = strBookingDate + dt.Rows[i][ITSLibrary.ResQuery.JOURNEYBOOKING_BOOKINGDATE] + Environment.NewLine;
                }
                // Removes the last two characters, which are the line break added after the final
                // date.
                if (strBookingDate.EndsWith(Environment.NewLine))
                    strBookingDate = strBookingDate.Remove(strBookingDate.Length - 2);

                m_panelSaving.Visible = false;

                ZalviRen.Show( AppMessage.MSG0885 + strBookingDate, AppMessage.MSG0885_CAPTION, AppMessage.BUS_ICON);
            }
        }

        /// <summary>
        /// The result of RouteTimeEdit is held in a local and is not passed to the completion
        /// handler.
        /// </summary>
        private void backgroundWorkerSave_DoWork(object sender, DoWorkEventArgs e)
        {
            PROP_RTCopy objRTCopy = (PROP_RTCopy)e.Argument;
            DataTable dtBookingDate = ITSDatabase.RouteTimeEdit(objRTCopy);
        }

        /// <summary>
        /// Logs the worker's exception if there was one and otherwise shows the success message.
        /// The saving panel is hidden in both cases.
        /// </summary>
        private void backgroundWorkerSave_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                AppShared.SetErrorLog(e.Error.ToString());
            }
            else
            {
                ZalviRen.Show(AppMessage.MSG0108, AppMessage.MSG0108_CAPTION, AppMessage.INFORMATION_ICON);
            }

            m_panelSaving.Visible = false;
        }

        /// <summary>
        /// The save button's Tag is set to STRING_YES first and is replaced by the from-city ID
        /// only when pickup and drop rows are found for the clicked fare row. Any exception is
        /// logged, and the finally block hides the saving panel again even though it was shown at
        /// the start.
        /// </summary>
        private void m_dataGridViewRouteFare_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            try
            {
                m_panelSaving.Visible = true;
                m_buttonSave.Visible = true;
                m_checkBoxApplyToAllBookingDay.Visible = true;
                m_buttonSave.Tag = AppShared.STRING_YES;

                int iFromCityID = AppShared.ConvertToInt32(m_dataGridViewRouteFare.Rows[e.RowIndex].Cells[m_dataGridViewTextBoxColumnFromCityId.Index].Value);
                string sToCityID = AppShared.SafeString(m_dataGridViewRouteFare.Rows[e.RowIndex].Cells[m_dataGridViewTextBoxColumnToCityId.Index].Value);

                // Stores the result in the dtMiddleCity field, which the show-all handler later
                // copies and binds.
                dtMiddleCity = ITSDatabase.GetAllPickupDropDetail_ByCityID(_objSelectedJourney.RM_RouteID, _objSelectedJourney.RT_RouteTimeID, iFromCityID, sToCityID);
                if (dtMiddleCity.Rows.Count > 0)
                {
                    //To Set First City Departure Date Time For All Middle & Destintation City To See Time.
                    string sStartTime = AppShared.SafeString(dtMiddleCity.Rows[0][ITSLibrary.ResQuery.ROUTEMIDDLECITY_UIDATA]);
                    // Falls back to the journey start time when the first row's UIDATA is empty.
                    // Every later stop time is measured from this base.
                    sStartTime = sStartTime == "" ? _objSelectedJourney.JM_JourneyStartTime : sStartTime;
                    dtTripTime = GetJNDateTime(sStartTime);

                    m_buttonSave.Tag = iFromCityID.ToString();
                    m_checkBoxApplyToAllBookingDay.Visible = true;
                }

                // Calls the checkbox handler directly so the from-cities grid is rebuilt from the
                // new dtMiddleCity.
                m_checkBoxShowAll_CheckedChanged(m_checkBoxShowAll, new EventArgs());
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(AppMessage.MSG0880 + ex.ToString());
            }
            finally
            {
                m_panelSaving.Visible = false;
            }
        }

        /// <summary>
        /// Builds a two-row lookup that maps STOPPOINT_PICKUP and STOPPOINT_DROP to their labels
        /// for the grid's combo column. It then fills the middle-cities grid for the selected route
        /// and route time.
        /// </summary>
        private void SetFromCityDataGridComboBoxColumnValue()
        {
            DataTable dtRoute = new DataTable();
            DataColumn colCheckBox = dtRoute.Columns.Add(ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID, typeof(int));
            DataColumn colTerminal = dtRoute.Columns.Add(ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME);

            DataRow dr = dtRoute.NewRow();
            dr[ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID] = STOPPOINT_PICKUP;
            dr[ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME] = ITSLibrary.ResQuery.AVAILABLESEAT_PICKUP;
            dtRoute.Rows.Add(dr);

            dr = dtRoute.NewRow();
            dr[ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID] = STOPPOINT_DROP;
            dr[ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME] = ITSLibrary.ResQuery.AVAILABLESEAT_DROP;
            dtRoute.Rows.Add(dr);

            m_dataGridViewComboBoxColumnFromCity.DataSource = dtRoute;
            m_dataGridViewComboBoxColumnFromCity.DisplayMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYNAME;
            m_dataGridViewComboBoxColumnFromCity.ValueMember = ITSLibrary.ResQuery.ROUTEMIDDLECITY_CITYID;

            SetMiddleCityDataGridData(m_dataGridViewMiddleCities, ITSDatabase.GetRouteMiddlecity(_objSelectedJourney.RM_RouteID, _objSelectedJourney.RT_RouteTimeID, _objSelectedJourney.JM_JourneyStartTime), true);
        }

        /// <summary>
        /// Handling this event, even with an empty body, stops the grid from showing its default
        /// error dialog for bad cell values.
        /// </summary>
        private void m_dataGridViewRouteFare_DataError(object sender, DataGridViewDataErrorEventArgs e)
        {

        }

        /// <summary>
        /// Filters a copy, so dtMiddleCity keeps all its rows. When the box is unchecked, only rows
        /// whose visibility column equals 1 are shown. Needs dtMiddleCity to be loaded first.
        /// </summary>
        private void m_checkBoxShowAll_CheckedChanged(object sender, EventArgs e)
        {
            DataTable dtConvertedFare = dtMiddleCity.Copy();
            if (!m_checkBoxShowAll.Checked)
            {
                dtConvertedFare.DefaultView.RowFilter = ITSLibrary.ResQuery.ROUTEMIDDLECITY_IS_VISIBLE + " = 1";
                dtConvertedFare = dtConvertedFare.DefaultView.ToTable();
            }
            SetMiddleCityDataGridData(m_dataGridViewFromCities, dtConvertedFare, false);
        }

        private void m_dataGridViewStopPointSequence_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            MoveMiddleCityPosition(e.RowIndex);
        }

        /// <summary>
        /// The departure time is dtTripTime plus the row's accumulated minutes. That value is used
        /// as it is when the combo cell equals STRING_NO and is scaled by MINUTES_MULTIPLIER
        /// otherwise. The actual departure time adds the pickup/drop minutes, always scaled, to
        /// that result. Errors are logged, not thrown.
        /// </summary>
        private void MoveMiddleCityPosition(int iSelectedRowIndex)
        {
            try
            {
                DateTime dtDepartureTime;
                dtDepartureTime = new DateTime();

                if (AppShared.SafeString(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewComboBoxColumnFromCity.Index].Value) == AppShared.STRING_NO)
                {
                    dtDepartureTime = dtTripTime.AddMinutes(AppShared.ConvertToDouble(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnDepartureAccumulatedMinutes.Index].Value));
                    m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnDepartureTime.Index].Value = dtDepartureTime.ToString(ITSLibrary.ResQuery.STRING_CONVERT_HH_MM);
                }
                else
                {
                    dtDepartureTime = dtTripTime.AddMinutes(AppShared.ConvertToDouble(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnDepartureAccumulatedMinutes.Index].Value) * AppShared.MINUTES_MULTIPLIER);
                    m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnDepartureTime.Index].Value = dtDepartureTime.ToString(ITSLibrary.ResQuery.STRING_CONVERT_HH_MM);
                }

                // Starts from the departure time just computed, so the two times differ only by
                // the scaled pickup/drop minutes.
                dtDepartureTime = dtDepartureTime.AddMinutes(AppShared.ConvertToDouble(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnPickUpDropMinutes.Index].Value) * AppShared.MINUTES_MULTIPLIER);
                m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewTextBoxColumnActualDepartureTime.Index].Value = dtDepartureTime.ToString(ITSLibrary.ResQuery.STRING_CONVERT_HH_MM);

                // Sets the show-all cell to yes when the pickup or drop cell equals
                // STATUS_SHOWALL_YES. It is never cleared here.
                if (AppShared.SafeString(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewCheckBoxColumnIsPickUp.Index].Value) == AppMessage.STATUS_SHOWALL_YES || AppShared.SafeString(m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewCheckBoxColumnIsDrop.Index].Value) == AppMessage.STATUS_SHOWALL_YES)
                {
                    m_dataGridViewFromCities.Rows[iSelectedRowIndex].Cells[m_dataGridViewCheckBoxColumnShowAll.Index].Value = AppMessage.STATUS_SHOWALL_YES;
                }

            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog(AppMessage.MSG0889 + ex.ToString());
            }
        }
    

        /// <summary>
        /// Clears the from-cities grid before the combo column's lookup source is set up.
        /// </summary>
        private void frmSetRouteFare_Load(object sender, EventArgs e)
        {
            m_dataGridViewFromCities.DataSource = null;
            SetFromCityDataGridComboBoxColumnValue();
        }

        /// <summary>
        /// Gives three columns fixed widths and splits the remaining panel width 60/40 between the
        /// city name and city ID columns. With a 500-pixel panel and 200 pixels of fixed columns,
        /// the 300 pixels left give 180 and 120. Multiplying before dividing keeps the integer
        /// result exact.
        /// </summary>
        private void m_dataGridViewMiddleCities_Paint(object sender, PaintEventArgs e)
        {
            m_dataGridViewTextBoxColumnPickUpDrop.Width = AppShared.DATAGRID_PICKUPDROP_WIDTH;
            m_dataGridViewLinkColumnMoveDown.Width = AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEDOWN_WIDTH;
            m_dataGridViewLinkColumnMoveUp.Width = AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEUP_WIDTH;
            m_dataGridViewTextBoxColumnCityName.Width = (m_splitContainer.Panel2.Width - (AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEDOWN_WIDTH + AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEUP_WIDTH + AppShared.DATAGRID_PICKUPDROP_WIDTH)) * 60 / 100;
            m_dataGridViewTextBoxColumnCityId.Width = (m_splitContainer.Panel2.Width - (AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEDOWN_WIDTH + AppShared.DATAGRID_GREENLINE_MIDDLECITY_MOVEUP_WIDTH + AppShared.DATAGRID_PICKUPDROP_WIDTH)) * 40 / 100;
        }

        /// <summary>
        /// Returns the default DateTime when the string is empty. Otherwise it splits the string on
        /// colon and dot, may change one field depending on the text in another, and builds a
        /// DateTime on a fixed date from the hour and minute fields, with seconds set to
        /// SECOND_NO_OF_TIME.
        /// </summary>
        private DateTime GetJNDateTime(string sTime)
        {
            DateTime dtRetVal = new DateTime();
            if (sTime != "")
            {
                char[] cSeparator = { AppShared.DATE_TIME_SEPERATOR_COLON, AppShared.DATE_TIME_SEPERATOR_DOT };
                string[] sArrTime = sTime.Split(cSeparator);
                if (sTime.Length > AppShared.GET_TENTH_DIGIT)
                {
                    if (sArrTime[AppShared.HOUR_OR_MINUTE_OF_TIME] == ITSLibrary.ResQuery.RESQUERY_EMPTY)
                    {
                        if (AppShared.ConvertToInt32(sArrTime[AppShared.TIME_EDIT]) < AppShared.UTC_HOUR)
                        {
                            sArrTime[AppShared.TIME_EDIT] = (AppShared.ConvertToInt32(sArrTime[AppShared.TIME_EDIT]) + AppShared.TIME_EDIT).ToString();
                        }
                    }
                    else if (sArrTime[AppShared.HOUR_OR_MINUTE_OF_TIME] == ITSLibrary.ResQuery.RESQUERY_AM && AppShared.ConvertToInt32(sArrTime[AppShared.HOUR_OR_MINUTE_OF_TIME_2]) == AppShared.TWELVE_AM)
                    {
                        sArrTime[AppShared.HOUR_OR_MINUTE_OF_TIME_2] = AppShared.STRING_NO;
                    }
                }

                dtRetVal = new DateTime(AppShared.NO_OF_DAY_OFFSET_YEAR, AppShared.NO_OF_DAY_OFFSET_MONTH, AppShared.NO_OF_DAY_OFFSET_DAY, AppShared.ConvertToInt32(sArrTime[AppShared.HOUR_OR_MINUTE_OF_TIME]), AppShared.ConvertToInt32(sArrTime[AppShared.TIME_EDIT]), AppShared.SECOND_NO_OF_TIME);
            }
            return dtRetVal;
        }

        /// <summary>
        /// Any edited cell recomputes that row's times, so the departure-time columns follow
        /// changes to the minutes and stop type.
        /// </summary>
        private void m_dataGridViewFromCities_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            MoveMiddleCityPosition(e.RowIndex);
        }

        /// <summary>
        /// Shows the saving panel, which is hidden again by whichever completion handler ends the
        /// check-then-save sequence.
        /// </summary>
        private void m_buttonSave_Click(object sender, EventArgs e)
        {
            m_panelSaving.Visible = true;
            backgroundWorkerCheckAdvanceBooking.RunWorkerAsync();
        }
    }
}
