/*
 * Drives seat-booking transfers between two bus arrangements on a Windows Forms screen. The
 * Transfer button loads the seat layout for the chosen source arrangement. The Stop/Cancel button
 * either marks the running transfer as cancelled or re-enables the screen and rescans the target
 * bookings to set IsStopTransfer before restarting tmr_Transfer. The handlers share form fields
 * such as Arrangement_Id, IsStopTransfer, IsCancelTransfer and dtbl_ToChart.
 * GetArrangementDataForID and the stop handler read the arrangement data the same way: decrypted
 * XML when AppShared.XmlSourceMemory is false, otherwise a copy of ITSDatabase.ds_BusArrangement.
 */
using System;
using System.Data;
using System.Windows.Forms;

namespace TelsaRio
{
    public partial class ITSArrangementTransfer : Form
    {
        #region Control Events
        /// <summary>
        /// Refuses to run when ActivationStatus() is true, showing the localized activation warning
        /// instead. Otherwise it reads the selections, loads the seat layout and values, and fills
        /// the seat plan check details only when ds_source ended up with at least one table. Any
        /// exception is written to the error log and not rethrown, so the form stays in whatever
        /// state it reached.
        /// </summary>
        private void cmd_Transfer_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActivationStatus()) 
                {
                    string strActMsg;
                    strActMsg = Application_Language.XmlResourceInstance.GetResourceString("ACTIVATION_MSG");
                    ZalviRen.Show(strActMsg, Application_Language.XmlResourceInstance.GetResourceString("ACTIVATION"), ZalviRen.MessageIcon.Warning);
                    return;
                }

                int FromOperator = AppShared.ConvertToInt32(cmb_From_Operator.SelectedValue);
                int FromRoute = AppShared.ConvertToInt32(cmb_From_Route.SelectedValue);
                int ToOperator = AppShared.ConvertToInt32(cmb_To_Operator.SelectedValue);
                int ToRoute = AppShared.ConvertToInt32(cmb_To_Route.SelectedValue);
                // Arrangement_Id is a form field, so the arrangement chosen here also becomes the
                // current arrangement for the other handlers until they re-read the combo.
                Arrangement_Id = AppShared.ConvertToInt32(cmb_From_Arrangement.SelectedValue);
                Arrangement_Id = AppShared.ConvertToInt32(cmb_From_Arrangement.SelectedValue);
                FillSeatLayout(Arrangement_Id, FromOperator, "");
                FillValues();
                if (ds_source.Tables.Count > 0)
                {
                    FillfillSeatPlanCheckDetails();
                }
   
            }
            catch (Exception ex)
            {
                AppShared.SetErrorLog("Error in  " + ex.ToString());
            }
        }

        /// <summary>
        /// Returns a new table holding only the rows of the first arrangement table whose
        /// SeatPlan_ArrangementID equals arrangementID. Index 0 is read directly, so the loaded
        /// dataset must contain at least one table.
        /// </summary>
        public DataTable GetArrangementDataForID(int arrangementID)
        {
            DataSet ds_BusScheduled_BookingsTransfer = new DataSet();
            if (!AppShared.XmlSourceMemory)
            {
                ds_BusScheduled_BookingsTransfer = AppShared.Decrypt_ReadXml("");
            }
            else
            {
                // Copying keeps the row filter below from changing the view of the shared
                // in-memory dataset.
                ds_BusScheduled_BookingsTransfer = ITSDatabase.ds_BusArrangement.Copy();
            }
            // On an empty table no filter is set, and ToTable below simply returns an empty table
            // with the same columns.
            if (ds_BusScheduled_BookingsTransfer.Tables[0].Rows.Count > 0)
            {
                ds_BusScheduled_BookingsTransfer.Tables[0].DefaultView.RowFilter = "SeatPlan_ArrangementID=" + arrangementID;
            }
            // ToTable copies only the rows that pass the current DefaultView filter into a
            // detached table, for example only the rows with SeatPlan_ArrangementID=7 when
            // arrangementID is 7.
            DataTable dtbl_SeatBookings = ds_BusScheduled_BookingsTransfer.Tables[0].DefaultView.ToTable();
            return dtbl_SeatBookings;
        }

        /// <summary>
        /// The same button cancels or stops a transfer, depending on the caption of the
        /// lbl_Transfer_StopBtn button in the source chart. Like the Transfer handler, it is
        /// blocked by ActivationStatus() and logs any exception.
        /// </summary>
        private void cmd_StopTransfer_Click(object sender, EventArgs e)
        {
            try
            {
                if (ActivationStatus()) 
                {
                    string strActMsg;
                    strActMsg = Application_Language.XmlResourceInstance.GetResourceString("ACTIVATION_MSG");
                    ZalviRen.Show(strActMsg, Application_Language.XmlResourceInstance.GetResourceString("ACTIVATION"), ZalviRen.MessageIcon.Warning);
                    return;
                }

                Control ctrl_Cancel_TransferUpdater = null;
                if (pnl_FromChart != null)
                {
                    foreach (Control ctrl in pnl_FromChart.Controls)
                    {
                        if (ctrl is Button && (ctrl as Button).Name == "lbl_Transfer_StopBtn")
                        {
                            ctrl_Cancel_TransferUpdater = ctrl;
                            break;
                        }
                    }
                }
                // Defaults to true, so when no such button exists the handler takes the cancel
                // path and only sets IsCancelTransfer.
                Boolean blnIsCancel = true;
                if (ctrl_Cancel_TransferUpdater != null)
                {
                    blnIsCancel = ctrl_Cancel_TransferUpdater.Text == Application_Language.XmlResourceInstance.GetResourceString("CANCEL_UPDATE");
                }
                if (!blnIsCancel)
                {
                    grp_Transfer_From.Enabled = true;
                    grp_Transfer_To.Enabled = true;
                    pnl_Transfer_From.Enabled = true;
                    pnl_Transfer_From_Buses.Enabled = true;
                    pnl_FromChart.Enabled = true;
                    pnl_ToChart.Enabled = true;
                    btn_Transfer.Enabled = true;
                    // Set to true before the scan, so if the fetched booking table has no rows,
                    // IsStopTransfer stays true.
                    IsStopTransfer = true;
                    pnl_TransferUpdater.Visible = false;
                    // Processes pending window messages so the re-enabled groups and the hidden
                    // updater panel repaint before the slower data fetch below.
                    Application.DoEvents();
                    DataSet ds_transferBooking = new DataSet();
                    if (!AppShared.XmlSourceMemory)
                    {
                        ds_transferBooking = AppShared.Decrypt_ReadXml("");
                    }
                    else
                    {
                        ds_transferBooking = ITSDatabase.ds_BusArrangement.Copy();
                    }
                    Arrangement_Id = AppShared.ConvertToInt32(cmb_From_Arrangement.SelectedValue);
                    DataTable dtbl_Arrangement = new DataTable();
                    // Everything below, including the timer restart, is skipped when the loaded
                    // dataset has no tables.
                    if (ds_transferBooking.Tables.Count > 0)
                    {
                        dtbl_Arrangement = ds_transferBooking.Tables[0].DefaultView.ToTable();
                        if (dtbl_Arrangement.Rows.Count > 0)
                        {
                            dtbl_Arrangement.DefaultView.RowFilter = "SeatPlan_ArrangementID=" + Arrangement_Id;
                        }
                        dtbl_Arrangement = dtbl_Arrangement.DefaultView.ToTable();
                        int FromOperator = AppShared.ConvertToInt32(cmb_From_Operator.SelectedValue);
                        int FromRoute = 0;
                        int ToOperator = 0;
                        int ToRoute = 0;
                        ToRoute = AppShared.ConvertToInt32(cmb_To_Route.SelectedValue);
                        string strServiceDate = "";
                        string strService = "";
                        int ServiceID = 0;
                        int ServiceRefID = 0;
                        // ServiceID stays 0 unless the source chart has arrangement rows, and then
                        // comes from the selected bus service.
                        if (dtbl_FromChartArrangements.Rows.Count > 0)
                        {
                            ServiceID = Convert.ToInt32(cmb_BusService.SelectedValue.ToString());
                        }
                        strService = cmb_BusService.Text;
                        strService = GetServiceCode(cmb_BusService.Text);
                        DateTime dt_Service = AppShared.ConvertToDateTime(dtp_ServiceDate.Value);
                        strServiceDate = dt_Service.ToString("");
                        DataTable dtbl_Service = dtbl_FromChartArrangements.Copy();
                        dtbl_Service.DefaultView.RowFilter = "" + ServiceID;
                        dtbl_Service = dtbl_Service.DefaultView.ToTable();
                        // ServiceRefID stays 0 when no service row matches the filter, and 0 is
                        // what gets passed to the booking fetch.
                        if (dtbl_Service.Rows.Count > 0)
                        {
                            ServiceRefID = AppShared.ConvertToInt32(dtbl_Service.Rows[0][""]);
                        }
                        FromRoute = AppShared.ConvertToInt32(cmb_From_Route.SelectedValue);
                        ToOperator = AppShared.ConvertToInt32(cmb_To_Operator.SelectedValue);
                        dtbl_ToChart = new DataTable();
                        // dtbl_ToChart is replaced with the bookings for the target operator and
                        // route, and its row count sizes the progress bar below.
                        dtbl_ToChart = ITSDatabase.FetchBookingDataForArrangement(AppShared.Company_Id_Session, FromRoute, ToOperator, strServiceDate, ServiceDate, strService, ToRoute, b_CompanyID, RouteID, ServiceRefID);
                        pgb_Transfer.Maximum = dtbl_ToChart.Rows.Count;
                        pgb_Transfer.Minimum = 0;
                        pgb_Transfer.Step = 1;
                        // Two ways to decide IsStopTransfer: by matching seat numbers against the
                        // buttons drawn in the target chart, or by matching seat rows between
                        // arrangement data when chk_ByArrangement is checked.
                        if (!chk_ByArrangement.Checked)
                        {
                            // For each booking row, IsStopTransfer is reset to false and set back
                            // to true only if a target chart button shows the same seat number.
                            // The loop stops at the first unmatched seat. Example: bookings A, B,
                            // C with buttons only for A and C; A matches, B does not, so the loop
                            // breaks on B with IsStopTransfer false and C is never checked.
                            for (int row = 0; row < dtbl_ToChart.Rows.Count; row++)
                            {
                                IsStopTransfer = false;
                                pgb_Transfer.Update();
                                string strSeatNo = dtbl_ToChart.Rows[row][""].ToString().Trim();
                                if (pnl_ToChart != null)
                                {
                                    foreach (Control ctrl in pnl_ToChart.Controls)
                                    {
                                        if (ctrl is Button)
                                        {
                                            // The button caption is trimmed and cleaned before
                                            // comparison because the seat number is compared as
                                            // plain trimmed text.
                                            string strButtonSeat = (ctrl as Button).Text.Trim().Replace("", "").Replace("", "").Replace("", "");
                                            if (ctrl.BackColor == AppShared.ChartSeatBackColor || ctrl.BackColor != AppShared.ChartSeatBackColor)
                                            {
                                                if (strButtonSeat == strSeatNo)
                                                {
                                                    IsStopTransfer = true;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                }
                                if (!IsStopTransfer)
                                {
                                    break;
                                }
                            }
                        }
                        else
                        {
                            DataSet ds_Arrangement = new DataSet();
                            ds_Arrangement = ITSDatabase.ds_BusArrangement.Copy();
                            // dtbl_ServiceBookingFrom and dtbl_ArrangementToChart both start as
                            // the same Tables[0]. The ToTable call below must run before the
                            // filter is replaced, because it snapshots the route-filtered rows
                            // into a separate table.
                            dtbl_ServiceBookingFrom = ds_Arrangement.Tables[0];
                            dtbl_ServiceBookingFrom.DefaultView.RowFilter = "" + RouteID;
                            dtbl_ServiceBookingFrom = dtbl_ServiceBookingFrom.DefaultView.ToTable();
                            dtbl_ArrangementToChart = ds_Arrangement.Tables[0];
                            dtbl_ArrangementToChart.DefaultView.RowFilter = "" + Arrangement_Id;
                            dtbl_ArrangementToChart = dtbl_ArrangementToChart.DefaultView.ToTable();
                            // For each booking seat, the matching source row supplies five values.
                            // These values are combined into a filter on the arrangement table. A
                            // match sets IsStopTransfer true and refreshes the progress bar. No
                            // match sets it false and ends the loop. Seats with no source row are
                            // skipped and leave IsStopTransfer as it was.
                            for (int row = 0; row < dtbl_ToChart.Rows.Count; row++)
                            {
                                string strSeatNo = dtbl_ToChart.Rows[row][""].ToString().Trim();
                                DataTable dtbl_FromSeat = dtbl_ServiceBookingFrom.Copy();
                                dtbl_FromSeat.DefaultView.RowFilter = "" + strSeatNo + "";
                                dtbl_FromSeat = dtbl_FromSeat.DefaultView.ToTable();
                                if (dtbl_FromSeat.Rows.Count > 0)
                                {
                                    int SeatValue1 = AppShared.ConvertToInt32(dtbl_FromSeat.Rows[0][""]);
                                    int SeatValue2 = AppShared.ConvertToInt32(dtbl_FromSeat.Rows[0][""]);
                                    int SeatValue3 = AppShared.ConvertToInt32(dtbl_FromSeat.Rows[0][""]);
                                    int SeatValue4 = AppShared.ConvertToInt32(dtbl_FromSeat.Rows[0][""]);
                                    int SeatValue5 = AppShared.ConvertToInt32(dtbl_FromSeat.Rows[0][""]);
                                    DataTable dtbl_ToSeat = dtbl_ArrangementToChart.Copy();
                                    string strFilter = "" + SeatValue1 + "" + SeatValue2 + "" + SeatValue3 + "" + SeatValue4 + "" + SeatValue5 + "";
                                    dtbl_ToSeat.DefaultView.RowFilter = strFilter;
                                    dtbl_ToSeat = dtbl_ToSeat.DefaultView.ToTable();
                                    if (dtbl_ToSeat.Rows.Count > 0)
                                    {
                                        IsStopTransfer = true;
                                        pgb_Transfer.Update();
                                    }
                                    else
                                    {
                                        IsStopTransfer = false;
                                    }
                                    if (!IsStopTransfer)
                                    {
                                        break;
                                    }
                                }
                            }
                        }
                        // Stopping before starting restarts the timer's interval from zero instead
                        // of letting an earlier countdown fire early.
                        FillValues();
                        tmr_Transfer.Stop();
                        tmr_Transfer.Start();
                    }
                }
                else
                {
                    // Only raises the flag; whatever code watches IsCancelTransfer is responsible
                    // for acting on it.
                    IsCancelTransfer = true;
                }
            }
            catch (Exception ex)
            {
                // The error is logged and swallowed, so a failure partway through can leave
                // controls enabled and the timer not restarted.
                AppShared.SetErrorLog("Error in Transfer passenger cmd_StopTransfer_Click_Event() " + ex.ToString());
            }
        }

        #endregion
    }
}
