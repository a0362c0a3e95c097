/*
 * Builds route fare rows from the form's fare grids and bulk-writes them to the database from
 * BackgroundWorker DoWork handlers, with a matching completion handler for each that marks and
 * reloads a tab. The day-wise path crosses the numbers in the worker's string-array argument with
 * the checked rows of dgvRouteFare. The date-wise path crosses every row of dgvRouteFareDate with
 * each selected time row of dgvFareTime and stamps each result with dtFrom's value. Both paths
 * collect rows into one DataTable and send it in a single BulkInsertData call, so a fare row that
 * fails ValidateFareValue cancels the whole batch. A further handler fetches route time details,
 * and a checkbox handler selects or clears every time row.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.ComponentModel;
using TelsaRio.Class.Properties;

namespace TelsaRio
{
    public partial class frmSetRouteFare : Form
    {

        /// <summary>
        /// DoWork handler for day-wise fares. Expects e.Argument to be a string array, which is
        /// read in steps of two, each read entry being a day number.
        /// </summary>
        private void BulkInsertRouteMatrix(object sender, DoWorkEventArgs e)
        {
            // The same 18 columns, in the same order, are built again in
            // BulkInsertRouteMatrix_Date, and both tables go to the same BulkInsertData target, so
            // any column change must be made in both places.
            DataTable dtRouteMatrix = new DataTable();
            dtRouteMatrix.Columns.Add("CM_CompanyID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RM_RouteID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RT_RouteTimeID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RTM_RouteTimeMatrixID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_ToCityID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_FromCityID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSeat", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSleep", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSlumb", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSeat", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSleep", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSlumb", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_Day", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("ModifyDate", typeof(System.String));
            dtRouteMatrix.Columns.Add("RFSD_IsActive", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("CUM_UserID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("CreatedPlace", typeof(System.String));
            dtRouteMatrix.Columns.Add("CreatedUserIP", typeof(System.String));

            // This cast sits outside the try, so an argument that is not a string array throws
            // here and surfaces through the worker's completed event rather than the message box
            // below.
            string[] arrDay = (string[])e.Argument;
            int userID = 0;
            // The first admin login row's user ID wins; when no admin row exists, the branch user
            // ID is used instead.
            if (AppShared.dtAdminUserLogin.Rows.Count > 0)
            {
                userID = AppShared.ConvertToInt32(AppShared.dtAdminUserLogin.Rows[0]["CUM_UserID"]);
            }
            else
            {
                userID = AppShared.Branch_User_Id;
            }



            try
            {
                // Only even indexes are read and odd entries are skipped. For example, with {"1",
                // a, "0", b, "3", c}, days 1 and 3 each produce rows, while day 0 is skipped by
                // the check below.
                for (int dayCount = 0; dayCount < arrDay.Length; dayCount += 2)
                {
                    // Day values below 1 add no rows.
                    if (AppShared.ConvertToInt32(arrDay[dayCount]) >= 1)
                    {
                        // Every checked grid row is added once per accepted day, so 3 checked rows
                        // and 2 days give 6 table rows.
                        for (int row = 0; row < dgvRouteFare.Rows.Count; row++)
                        {
                            // The checkbox is tested through its string form, so only a value that
                            // reads exactly "True" selects the row.
                            if (AppShared.SafeString(dgvRouteFare.Rows[row].Cells["colRouteFareChk"].Value) == "True")
                            {
                                bool Val = true;
                                PROP_RouteFareSettingDaywise objSR = new PROP_RouteFareSettingDaywise();
                                objSR.RM_RouteID = objBookingVars.RM_RouteID;
                                objSR.RT_RouteTimeID = objBookingVars.RT_RouteTimeID;
                                // The route time matrix ID is always written as zero for these
                                // rows.
                                objSR.RTM_RouteTimeMatrixID = 0;
                                objSR.RFSD_ToCityID = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareToCityTo"].Value);
                                objSR.RFSD_FromCityID = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareToCityFrom"].Value);
                                objSR.RFSD_AcSeat = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareAcSeat"].Value);
                                objSR.RFSD_AcSleep = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareAcSleep"].Value);
                                objSR.RFSD_AcSlumb = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareAcSlumb"].Value);
                                objSR.RFSD_NonAcSeat = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareNonAcSeat"].Value);
                                objSR.RFSD_NonAcSleep = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareNonAcSleep"].Value);
                                objSR.RFSD_NonAcSlumb = AppShared.ConvertToInt32(dgvRouteFare.Rows[row].Cells["colRouteFareNonAcSlumb"].Value);
                                objSR.RFSD_Day = AppShared.ConvertToInt32(arrDay[dayCount]);
                                objSR.RRSD_IsActive = 1;
                                objSR.CUM_UserID = userID;

                                // All six fare columns are validated together. One rejected row
                                // stops the whole method.
                                Val = ValidateFareValue(objSR.RFSD_AcSeat, objSR.RFSD_AcSleep, objSR.RFSD_AcSlumb, objSR.RFSD_NonAcSeat, objSR.RFSD_NonAcSleep, objSR.RFSD_NonAcSlumb);
                                if (Val)
                                {
                                    // Every value except the company ID and the audit text is
                                    // copied from objSR, which is built fresh for each grid row.
                                    DataRow dr = dtRouteMatrix.NewRow();
                                    dr["CM_CompanyID"] = objBookingVars.CM_CompanyID;
                                    dr["RM_RouteID"] = objSR.RM_RouteID;
                                    dr["RT_RouteTimeID"] = objSR.RT_RouteTimeID;
                                    dr["RTM_RouteTimeMatrixID"] = 0;
                                    dr["RFSD_ToCityID"] = objSR.RFSD_ToCityID;
                                    dr["RFSD_FromCityID"] = objSR.RFSD_FromCityID;
                                    dr["RFSD_AcSeat"] = objSR.RFSD_AcSeat;
                                    dr["RFSD_AcSleep"] = objSR.RFSD_AcSleep;
                                    dr["RFSD_AcSlumb"] = objSR.RFSD_AcSlumb;
                                    dr["RFSD_NonAcSeat"] = objSR.RFSD_NonAcSeat;
                                    dr["RFSD_NonAcSleep"] = objSR.RFSD_NonAcSleep;
                                    dr["RFSD_NonAcSlumb"] = objSR.RFSD_NonAcSlumb;
                                    dr["RFSD_Day"] = objSR.RFSD_Day;
                                    // Day-wise rows carry an empty ModifyDate, while date-wise
                                    // rows carry dtFrom's formatted value.
                                    dr["ModifyDate"] = "";
                                    dr["RFSD_IsActive"] = objSR.RRSD_IsActive;
                                    dr["CUM_UserID"] = objSR.CUM_UserID;
                                    // Both audit columns are built from shared AppShared values,
                                    // so every row in one batch gets the same text.
                                    dr["CreatedPlace"] = AppShared.LiveIP + "-" + AppShared.RegistrationID;
                                    dr["CreatedUserIP"] = "LAN-" + AppShared.RegistrationID;
                                    dtRouteMatrix.Rows.Add(dr);
                                }
                                else
                                {
                                    // Returning here skips the bulk insert, so rows already
                                    // collected for earlier days or grid rows are dropped. The
                                    // method still ends normally, so the completion handler runs
                                    // as it would after a save.
                                    return;
                                }

                            }


                        }

                    }

                }

                // Reached only after every accepted day and checked row has been turned into a
                // table row.
                ITSDatabase.BulkInsertData(dtRouteMatrix, "RouteFareSetting_New", "ValvaVel_Fenlario", 2000, AppShared.Company_Id_Session);
                // Skipped when the insert throws, because control jumps to the catch.
                dtRouteMatrix.Dispose();

            }
            catch (Exception ex)
            {
                // Errors are shown to the user and swallowed, so the worker still completes
                // without an error and the completion handler reloads the tab.
                ZalviRen.Show(ex.Message, "REDBUS SYSTEM", ZalviRen.MessageIcon.Error);
            }
        }

        /// <summary>
        /// Runs after the day-wise worker finishes. It tags the day-wise tab "Saved", ticks
        /// chkaction and reloads that tab's data.
        /// </summary>
        private void BulkInsertRouteMatrix_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {

            tpDayWise.Tag = "Saved";
            chkaction.Checked = true;
            LoadTabData(tpDayWise);
        }

        /// <summary>
        /// DoWork handler for date-wise fares. ea.Argument must be a boxed int holding the user ID.
        /// </summary>
        private void BulkInsertRouteMatrix_Date(object sender, DoWorkEventArgs ea)
        {
            DataTable dtRouteMatrix = new DataTable();
            dtRouteMatrix.Columns.Add("CM_CompanyID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RM_RouteID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RT_RouteTimeID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RTM_RouteTimeMatrixID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_ToCityID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_FromCityID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSeat", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSleep", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_AcSlumb", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSeat", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSleep", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_NonAcSlumb", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("RFSD_Day", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("ModifyDate", typeof(System.String));
            dtRouteMatrix.Columns.Add("RFSD_IsActive", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("CUM_UserID", typeof(System.Int32));
            dtRouteMatrix.Columns.Add("CreatedPlace", typeof(System.String));
            dtRouteMatrix.Columns.Add("CreatedUserIP", typeof(System.String));

            // Declared outside both loops and overwritten by each validation call.
            bool Val = true;
            try
            {

                // Unlike the day-wise grid, there is no per-row check here, so every fare row is
                // used.
                for (int row = 0; row < dgvRouteFareDate.Rows.Count; row++)
                {
                    PROP_RouteFareSettingDatewise objSR = new PROP_RouteFareSettingDatewise();
                    objSR.RM_RouteID = objBookingVars.RM_RouteID;
                    objSR.RTM_RouteTimeMatrixID = 0;
                    objSR.RFSD_ToCityID = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareToCityToD"].Value);
                    objSR.RFSD_FromCityID = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareFromCityToD"].Value);
                    objSR.RFSD_AcSeat = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareAcSeatD"].Value);
                    objSR.RFSD_AcSleep = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareAcSleepD"].Value);
                    objSR.RFSD_AcSlumb = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareAcSlumbD"].Value);
                    objSR.RFSD_NonAcSeat = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareNonAcSeatD"].Value);
                    objSR.RFSD_NonAcSleep = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareNonAcSleepD"].Value);
                    objSR.RFSD_NonAcSlumb = AppShared.ConvertToInt32(dgvRouteFareDate.Rows[row].Cells["colRouteFareNonAcSlumbD"].Value);
                    // Unboxing a non-int argument throws InvalidCastException inside the try,
                    // where it is logged.
                    objSR.CUM_UserID = (int)ea.Argument;
                    // One timestamp, taken from dtFrom, is used for every row of the batch and
                    // stored in ModifyDate.
                    objSR.Commadate = dtFrom.Value.ToString("dd-MMM-yyyy hh:mm tt");
                    objSR.RFSD_IsActive = 1;
                    // Each fare row is repeated for each selected time row, so 4 fare rows and 2
                    // selected times give 8 table rows.
                    for (int r = 0; r < dgvFareTime.Rows.Count; r++)
                    {
                        int hfRT_RouteTimeID = AppShared.ConvertToInt32(dgvFareTime.Rows[r].Cells["colRouteTimeID"].Value);
                        // Selection is read as an integer 1, matching the 1 or 0 that
                        // chkRouteSelect_CheckedChanged writes into this cell.
                        if (AppShared.ConvertToInt32(dgvFareTime.Rows[r].Cells["chk_select"].Value) == 1)
                        {
                            // objSR is shared across the inner loop, and only its route time ID
                            // changes for each selected time.
                            objSR.RT_RouteTimeID = hfRT_RouteTimeID;

                            // The same six fares are checked again for every selected time row.
                            // With no time row selected, the fare row adds nothing and is never
                            // validated.
                            Val = ValidateFareValue(objSR.RFSD_AcSeat, objSR.RFSD_AcSleep, objSR.RFSD_AcSlumb, objSR.RFSD_NonAcSeat, objSR.RFSD_NonAcSleep, objSR.RFSD_NonAcSlumb);
                            if (Val)
                            {
                                DataRow dr = dtRouteMatrix.NewRow();
                                dr["CM_CompanyID"] = objBookingVars.CM_CompanyID;
                                dr["RM_RouteID"] = objSR.RM_RouteID;
                                dr["RT_RouteTimeID"] = objSR.RT_RouteTimeID;
                                dr["RTM_RouteTimeMatrixID"] = 0;
                                dr["RFSD_ToCityID"] = objSR.RFSD_ToCityID;
                                dr["RFSD_FromCityID"] = objSR.RFSD_FromCityID;
                                dr["RFSD_AcSeat"] = objSR.RFSD_AcSeat;
                                dr["RFSD_AcSleep"] = objSR.RFSD_AcSleep;
                                dr["RFSD_AcSlumb"] = objSR.RFSD_AcSlumb;
                                dr["RFSD_NonAcSeat"] = objSR.RFSD_NonAcSeat;
                                dr["RFSD_NonAcSleep"] = objSR.RFSD_NonAcSleep;
                                dr["RFSD_NonAcSlumb"] = objSR.RFSD_NonAcSlumb;
                                // Date-wise rows always store day 0, while the day-wise path only
                                // writes days of 1 or more.
                                dr["RFSD_Day"] = 0;
                                dr["ModifyDate"] = objSR.Commadate;
                                dr["RFSD_IsActive"] = objSR.RFSD_IsActive;
                                dr["CUM_UserID"] = objSR.CUM_UserID;
                                dr["CreatedPlace"] = AppShared.LiveIP + "-" + AppShared.RegistrationID;
                                dr["CreatedUserIP"] = "LAN-" + AppShared.RegistrationID;
                                dtRouteMatrix.Rows.Add(dr);
                            }
                            else
                            {
                                // As in the day-wise path, this drops all collected rows and skips
                                // the insert, while the worker still completes normally.
                                return;
                            }
                        }
                    }
                }

                bool i = ITSDatabase.BulkInsertData(dtRouteMatrix, "RouteFareSetting_New", "ValvaVel_Fenlario", 2000, AppShared.Company_Id_Session);
                dtRouteMatrix.Dispose();

            }
            catch (Exception ex)
            {
                // Failures here are only written to the error log, and the user sees no message.
                AppShared.SetErrorLog("Date Fare Insert" + ex.ToString());
            }
        }

        /// <summary>
        /// Runs after the date-wise worker. It tags the date-wise tab "Date" and reloads it whether
        /// or not rows were inserted.
        /// </summary>
        private void BulkInsertRouteMatrix_RunWorkerCompleted_Date(object sender, RunWorkerCompletedEventArgs e)
        {
            tpDateWise.Tag = "Date";
            LoadTabData(tpDateWise);
        }

        /// <summary>
        /// Writes 1 or 0 into every time row's selection cell, following the header checkbox. This
        /// sets which times the date-wise save will use.
        /// </summary>
        private void chkRouteSelect_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0; i < dgvFareTime.Rows.Count; i++)
            {
                dgvFareTime.Rows[i].Cells["chk_select"].Value = (chkRouteSelect.Checked == true) ? 1 : 0;
            }
        }

        /// <summary>
        /// DoWork handler that converts the argument to an int route ID and hands the fetched route
        /// time detail back through ea.Result to the worker's completion handler.
        /// </summary>
        private void BringRouteTime(object sender, DoWorkEventArgs ea)
        {
            ea.Result = ITSDatabase.GetRouteTimeDetail(AppShared.ConvertToInt32(ea.Argument));

        }
    }
}
